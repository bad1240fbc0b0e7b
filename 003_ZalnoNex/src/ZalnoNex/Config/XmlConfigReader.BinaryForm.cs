using System;
using System.IO;
using System.Text;
using System.Xml;
using OS;

namespace ZalnoNex.Config
{
    public partial class XmlConfigReader
    {
        /// <summary>
        /// The binary configuration is the document's nodes in order, each a tag byte
        /// (PropertyNodeType) and its zero-terminated text. Read from a file, the reader also writes
        /// the binary beside it: "Gateway_Config-1.xml" gives "Gateway_Config-1.bin", its length
        /// first (Int32) and then the data.
        /// </summary>
        private byte[] Read(XmlTextReader reader)
        {
            string baseUri = reader.BaseURI;
            MemoryStream configData = new MemoryStream();
            PropertyXmlReader propertyReader = new PropertyXmlReader(reader);
            try
            {
                PropertyNodeType type;
                byte[] text;
                while (propertyReader.ReadNode(out type, out text))
                {
                    configData.WriteByte((byte)type);
                    configData.Write(text, 0, text.Length);
                    configData.WriteByte(0);
                }
            }
            finally
            {
                propertyReader.Destroy();
                reader.Close();
            }

            byte[] result = configData.ToArray();
            if (!String.IsNullOrEmpty(baseUri))
            {
                Uri uri = new Uri(baseUri);
                if (uri.IsFile)
                {
                    using (BinaryWriter binWriter = new BinaryWriter(File.Create(Path.ChangeExtension(uri.LocalPath, ".bin"))))
                    {
                        binWriter.Write(result.Length);
                        binWriter.Write(result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// CRC-32 over the description of the binary layout: the node tags and their text form.
        /// </summary>
        private static uint GetChecksumOverConfigDataStructureInternal()
        {
            StringBuilder layout = new StringBuilder();
            foreach (PropertyNodeType type in Enum.GetValues(typeof(PropertyNodeType)))
            {
                layout.AppendFormat("{0}={1};", (byte)type, type);
            }
            layout.Append("text=zero-terminated");

            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.ASCII.GetBytes(layout.ToString()))
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
