/*
 * Wraps an XmlReader so that a node the reader is already on can be handed back once more by the
 * next Read call, and it manages the native node-info block whose text data lives in unmanaged
 * memory. The ReadState field decides whether Read advances the underlying reader or replays the
 * current node. ResetData frees that node text. NormalizeData trims it in place. The native reader
 * is exposed through a pointer cast.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace OS
{
    #region Managed Property Text Reader

    partial class PropertyXmlReader
    {
        #region Member data

        XmlReader m_reader;

        #endregion

        #region Constructor / Finalizer

        /// <summary>
        /// The finalizer is suppressed before Cleanup runs, so the object is not finalized again
        /// after this explicit teardown.
        /// </summary>
        public void Destroy()
        {
            GC.SuppressFinalize(this);
            Cleanup();
        }

        #endregion

        #region Read

        protected enum ReadState
        {
            Next = 0,
            Current,
            End,
        }

        /// <summary>
        /// In Next the underlying reader advances. In Current the node already under the reader
        /// counts as freshly read once, and the state drops back to Next. In End, or any other
        /// value, false is returned and the reader is left untouched.
        /// </summary>
        bool Read()
        {
            bool returnValue = false;
            switch (m_state)
            {
            case ReadState.Next:
                returnValue = m_reader.Read();
                break;
            case ReadState.Current:
                {
                    returnValue = true;
                    m_state = ReadState.Next;
                    break;
                }
            }
            return returnValue;
        }

        ReadState m_state;

        #endregion

        #region Member data

        private bool m_emptyElement;

        unsafe NestedPropertyTextReaderC* m_pPropertyTextReader;

        unsafe PropertyTextReaderIFC.NodeInfoS* m_pNodeInfo;

        #endregion

        #region Node data helpers

        /// <summary>
        /// Requires m_pNodeInfo to be valid. Zeroing data after the free means a repeated call
        /// finds 0 and frees nothing twice.
        /// </summary>
        unsafe void ResetData()
        {
            if (m_pNodeInfo->data != 0)
            {
                Marshal.FreeHGlobal(new IntPtr(m_pNodeInfo->data));
                m_pNodeInfo->data = 0;
            }
        }

        /// <summary>
        /// Trims whitespace in place from a null-terminated string: skip leading whitespace, copy
        /// the rest down, then back off over trailing whitespace. For example, "  ab \n" becomes
        /// "ab". An all-whitespace string becomes empty, because the output pointer never leaves
        /// the start.
        /// </summary>
        static unsafe void NormalizeData(sbyte* a_pData)
        {
            sbyte* a_pDataOut = a_pData;
            sbyte* a_pDataIn = a_pData;

            while (IsWhitespace(*a_pDataIn))
                a_pDataIn++;

            while (*a_pDataIn != 0)
                *a_pDataOut++ = *a_pDataIn++;

            while (a_pDataOut != a_pData && IsWhitespace(*(a_pDataOut-1)))
                a_pDataOut--;

            *a_pDataOut = 0;
        }

        /// <summary>
        /// Only space, CR, LF and tab count as whitespace here.
        /// </summary>
        static unsafe bool IsWhitespace(sbyte a_char)
        {
            bool isWhitespace = false;

            switch ((char)a_char) {
                case ' ':
                case '\r':
                case '\n':
                case '\t':
                    isWhitespace = true;
                    break;
                default:
                    break;
            }

            return isWhitespace;
        }

        #endregion

        #region Native PRopertyTextReader

        [StructLayout(LayoutKind.Sequential)]
        struct NestedPropertyTextReaderC
        {
        }

        /// <summary>
        /// Reinterprets the nested native struct pointer as the interface pointer without any
        /// conversion.
        /// </summary>
        public unsafe PropertyTextReaderIFC* UnmanagedPropertyTextReader
        {
            get
            {
                return (PropertyTextReaderIFC*)m_pPropertyTextReader;
            }
        }

        #endregion
    }

    #endregion
}
