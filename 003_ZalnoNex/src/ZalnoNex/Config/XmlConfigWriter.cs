/*
 * Writes configuration bytes as XML to a TextWriter, a stream or a file. Each overload wraps its
 * destination in an indented XmlTextWriter and then delegates to the shared Write overload that
 * takes that writer.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using OS;

namespace ZalnoNex.Config
{
	public partial class XmlConfigWriter
	{
		#region Constructor

		public XmlConfigWriter()
		{
		}

        public void Write(byte[] configData, TextWriter output)
        {
            Write(configData, InitTextWriter(new XmlTextWriter(output)));
        }

        public void Write(byte[] configData, Stream output, Encoding encoding)
        {
            Write(configData, InitTextWriter(new XmlTextWriter(output, encoding)));
        }

        public void Write(byte[] configData, String filename, Encoding encoding)
        {
            // XmlTextWriter creates the file, or overwrites it if it exists. A null encoding gives
            // UTF-8.
            Write(configData, InitTextWriter(new XmlTextWriter(filename, encoding)));
        }

        #endregion

        #region private methods

        /// <summary>
        /// Only formatting is set. The same instance is returned so it can be used inline.
        /// </summary>
        private XmlTextWriter InitTextWriter(XmlTextWriter textWriter)
        {
            textWriter.Formatting = Formatting.Indented;

            return textWriter;
        }

        #endregion

        private static PublicObject m_pPublicObject = new PublicObject();
	}
}
