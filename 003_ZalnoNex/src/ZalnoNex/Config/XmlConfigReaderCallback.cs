/*
 * Exposes a native callback pointer and keeps three static tables that map byte error codes to
 * message texts, plus line info for positions. GetErrorText turns a code into a message by
 * searching one of those tables. FireException rethrows whatever exception it is given.
 */
using System;
using System.Xml;

namespace ZalnoNex.Config
{
    class XmlConfigReaderCallback
    {
        IXmlLineInfo m_lineInfo;

        private static ErrorInfo[] m_readErrors;

        private unsafe ConfigReaderCallbackIFC* m_pCallback;

        private static ErrorInfo[] m_physicalConfigErrors;

        private static ErrorInfo[] m_logicalConfigErrors;

        public unsafe ConfigReaderCallbackIFC* UnmanagedConfigReaderCallback
		{
			get
			{
				return m_pCallback;
			}
		}

        struct ErrorInfo
        {
            private byte m_error;

            private string m_text;

            public ErrorInfo(byte a_error, string text)
            {
                m_error = a_error; 
                m_text = text;
            }

            public byte get_Error()
            {
                return m_error;
            }

            public string get_Text()
            {
                return m_text;
            }
        }

        /// <summary>
        /// The exception is thrown as is, with no wrapping.
        /// </summary>
        void FireException(Exception exception)
        {
            throw exception;
        }

        static String GetErrorText(ErrorInfo[] errors, byte a_error, String defaultText)
        {
            int i;
            // Linear search with an empty body that stops at the first matching code, so with
            // duplicate codes the earliest entry wins.
            for (i = 0; i < errors.Length && errors[i].get_Error() != a_error ; ++i);
            // An index equal to the length means no match. For example, in a table holding codes 1
            // and 2, a lookup of code 5 ends at i = 2 and yields defaultText.
            String text = (i >= errors.Length) ? defaultText : errors[i].get_Text();
            return text;
        }
	}
}
