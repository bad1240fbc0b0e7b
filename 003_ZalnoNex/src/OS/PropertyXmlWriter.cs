/*
 * Forwards native null-terminated element names and values to an XmlWriter, turning each sbyte
 * pointer into a managed string, and exposes the native writer as an interface pointer. Calls must
 * arrive in properly nested start/value/end order, because the XmlWriter tracks which element is
 * open.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace OS
{
    #region Property Xml Writer

    partial class PropertyXmlWriter
    {
        #region Construction / Destruction

        public void Destroy()
        {
            GC.SuppressFinalize(this);
            Cleanup();
        }

        #endregion

        #region Element

        unsafe public void StartElement(sbyte* a_pName)
        {
            m_writer.WriteStartElement(new String(a_pName));
        }

        /// <summary>
        /// The name is ignored, so the innermost open element is the one that gets closed.
        /// </summary>
        unsafe public void EndElement(sbyte* a_pName)
        {
            m_writer.WriteEndElement();
        }

        #endregion

        #region Value

        /// <summary>
        /// WriteString escapes XML special characters, so raw values cannot inject markup.
        /// </summary>
        unsafe public void WriteValue(sbyte* a_pValue)
        {        
            m_writer.WriteString(new String(a_pValue));
        }

        #endregion

        #region Member data

        private XmlWriter m_writer;

        [StructLayout(LayoutKind.Sequential)]
        unsafe struct NestedPropertyTextWriterC
        {
        }

        private unsafe NestedPropertyTextWriterC* m_pPropertyTextWriter;

        #endregion

        #region Native Objects

        public unsafe PropertyTextWriterIFC* UnmanagedPropertyTextWriter
        {
            get
            {
                return (PropertyTextWriterIFC*)m_pPropertyTextWriter;
            }
        }

        #endregion
    }

    #endregion
}
