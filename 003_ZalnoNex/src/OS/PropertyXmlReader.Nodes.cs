/*
 * Turns an XmlReader into a stream of element starts, values and element ends. Each node's text is
 * handed back as a byte array and is also kept in unmanaged memory as a zero-terminated string,
 * addressed by the NodeInfoS block. The constructor allocates that block, and every SetNode
 * replaces the text it points to. Cleanup, reached from the finalizer, frees both and sets the
 * pointer to null, so a second call does nothing.
 */
using System;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;

namespace OS
{
    partial class PropertyXmlReader
    {
        public unsafe PropertyXmlReader(XmlReader a_reader)
        {
            m_reader = a_reader;
            m_state = ReadState.Next;
            m_pNodeInfo = (PropertyTextReaderIFC.NodeInfoS*)Marshal.AllocHGlobal(sizeof(PropertyTextReaderIFC.NodeInfoS));
            m_pNodeInfo->type = PropertyNodeType.None;
            m_pNodeInfo->data = 0;
        }

        ~PropertyXmlReader()
        {
            Cleanup();
        }

        unsafe void Cleanup()
        {
            if (m_pNodeInfo != null)
            {
                ResetData();
                Marshal.FreeHGlobal(new IntPtr(m_pNodeInfo));
                m_pNodeInfo = null;
            }
        }

        /// <summary>
        /// Moves to the next element start, value or element end and returns its kind and its text
        /// (the element's name, or the value trimmed of whitespace). An empty element gives a start
        /// and an end. Returns false at the end of the document.
        /// </summary>
        public unsafe bool ReadNode(out PropertyNodeType a_type, out byte[] a_text)
        {
            while (Read())
            {
                if (m_emptyElement)
                {
                    // The empty element handed out again: this time as its end.
                    m_emptyElement = false;
                    return SetNode(PropertyNodeType.EndElement, m_reader.LocalName, out a_type, out a_text);
                }
                switch (m_reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_reader.IsEmptyElement)
                        {
                            // An empty element such as <a/> is one XmlReader node but gives two
                            // results. This call returns its start "a" after setting the flag and
                            // m_state Current, and the next call returns it as an end.
                            m_emptyElement = true;
                            m_state = ReadState.Current;
                        }
                        return SetNode(PropertyNodeType.StartElement, m_reader.LocalName, out a_type, out a_text);
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                        return SetNode(PropertyNodeType.Value, m_reader.Value, out a_type, out a_text);
                    case XmlNodeType.EndElement:
                        return SetNode(PropertyNodeType.EndElement, m_reader.LocalName, out a_type, out a_text);
                }
            }
            // Comments, whitespace and other node kinds fall through the switch and are skipped.
            // The end is reported only when Read finds no more nodes.
            m_state = ReadState.End;
            a_type = PropertyNodeType.None;
            a_text = null;
            return false;
        }

        unsafe bool SetNode(PropertyNodeType a_nodeType, string a_text, out PropertyNodeType a_type, out byte[] a_data)
        {
            ResetData();
            // The text is encoded with Encoding.Default and copied with one extra byte for the
            // terminating zero that Strlen needs.
            byte[] bytes = Encoding.Default.GetBytes(a_text);
            IntPtr data = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, data, bytes.Length);
            Marshal.WriteByte(data, bytes.Length, 0);
            m_pNodeInfo->type = a_nodeType;
            m_pNodeInfo->data = data.ToInt64();
            if (a_nodeType == PropertyNodeType.Value)
            {
                NormalizeData((sbyte*)data);
            }
            a_type = a_nodeType;
            // The length is measured after NormalizeData, so the returned array follows any
            // shortening done in place. A zero byte inside the text would also cut it short at
            // that point.
            a_data = new byte[Strlen((sbyte*)data)];
            Marshal.Copy(data, a_data, 0, a_data.Length);
            return true;
        }

        static unsafe int Strlen(sbyte* a_pData)
        {
            int length = 0;
            while (a_pData[length] != 0)
                length++;
            return length;
        }
    }
}
