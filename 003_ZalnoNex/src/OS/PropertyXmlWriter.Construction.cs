/*
 * Holds the XmlWriter that the other parts use. Cleanup flushes and releases it once, and later
 * calls do nothing.
 */
using System;
using System.Xml;

namespace OS
{
    partial class PropertyXmlWriter
    {
        public PropertyXmlWriter(XmlWriter a_writer)
        {
            m_writer = a_writer;
        }

        ~PropertyXmlWriter()
        {
            Cleanup();
        }

        void Cleanup()
        {
            if (m_writer != null)
            {
                m_writer.Flush();
                m_writer = null;
            }
        }
    }
}
