/*
 * Reads XML configuration from a text reader, a stream or a URL into a byte array. Each source is
 * wrapped in an XmlTextReader with external resolution turned off, and then handed to one shared
 * Read overload. The platform is fixed at construction and defaults to Target. The checksum comes
 * from a static internal routine, so it does not depend on the instance.
 */
using System.IO;
using System.Xml;
using OS;

namespace ZalnoNex.Config
{
    public partial class XmlConfigReader
    {
        private PlatformType m_platform;

        /// <summary>
        /// Created once for the type when it is first used, and shared by every instance.
        /// </summary>
        private static PublicObject m_pPublicObject = new PublicObject();

        public XmlConfigReader(PlatformType platform)
        {
            this.m_platform = platform;
        }

        public XmlConfigReader()
        {
            this.m_platform = PlatformType.Target;
        }

        public PlatformType Platform
        {
            get
            {
                return this.m_platform;
            }
        }

        public byte[] Read(TextReader input)
        {
            XmlTextReader reader = new XmlTextReader(input);
            // With no resolver, external DTDs and entities are not fetched, so only the given
            // input is parsed.
            reader.XmlResolver = null;
            byte[] t = this.Read(reader);
            return t;
        }

        public byte[] Read(Stream input)
        {
            XmlTextReader reader = new XmlTextReader(input);
            reader.XmlResolver = null;
            byte[] t = this.Read(reader);
            return t;
        }

        public byte[] Read(string url)
        {
            // The url may be a local path or a URI that the XmlTextReader opens itself.
            XmlTextReader reader = new XmlTextReader(url);
            reader.XmlResolver = null;
            byte[] t = this.Read(reader);
            return t;
        }

        public uint GetChecksumOverConfigDataStructure()
        {
            uint t = XmlConfigReader.GetChecksumOverConfigDataStructureInternal();
            return t;
        }
    }
}
