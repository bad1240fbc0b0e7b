/*
 * Round-trips a small zalnoNex XML configuration. XmlConfigReader turns the XML into a byte array
 * and writes a .bin file beside the source, and XmlConfigWriter turns the bytes back into XML. A
 * byte array cut short must be refused with InvalidDataException.
 */
using System.IO;
using System.Text;
using System.Xml;
using Xunit;
using ZalnoNex.Config;

namespace Ixdalin.VALMEMEX.Tests.ZalnoNex
{
    public class ZalnoNexConfigTests
    {
        /// <summary>
        /// The sample has padded element text, an empty element, an escaped ampersand and line
        /// breaks. The round trip expects the padding around EMIL120 trimmed, while the ampersand
        /// and the empty element survive.
        /// </summary>
        const string Config =
            "<?xml version=\"1.0\"?>\n<zalnoNex>\n  <physicalLayer>\n    <device>  EMIL120 \n</device>\n    <empty />\n  </physicalLayer>\n  <logicalLayer><name>Hall &amp; Door</name></logicalLayer>\n</zalnoNex>";

        /// <summary>
        /// XmlDocument drops whitespace-only nodes by default, and the root's OuterXml leaves out
        /// the declaration, so the comparison ignores both.
        /// </summary>
        static string Reformat(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement.OuterXml;
        }

        [Fact]
        public void ConfigurationFileConvertsToBinaryBesideItAndBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string xmlFile = Path.Combine(folder, "Gateway_Config-1.xml");
            File.WriteAllText(xmlFile, Config);

            byte[] data = new XmlConfigReader().Read(xmlFile);

            // the reader writes the binary beside the XML, its length first
            string binFile = Path.Combine(folder, "Gateway_Config-1.bin");
            // The .bin file has the XML file's name with its extension swapped. It starts with a
            // 32-bit length, followed by exactly the bytes Read returned.
            using (BinaryReader binReader = new BinaryReader(File.OpenRead(binFile)))
            {
                Assert.Equal(data.Length, binReader.ReadInt32());
                Assert.Equal(data, binReader.ReadBytes(data.Length));
            }

            string backFile = Path.Combine(folder, "back.xml");
            new XmlConfigWriter().Write(data, backFile, Encoding.UTF8);
            Assert.Equal("<zalnoNex><physicalLayer><device>EMIL120</device><empty /></physicalLayer><logicalLayer><name>Hall &amp; Door</name></logicalLayer></zalnoNex>",
                Reformat(File.ReadAllText(backFile)));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TruncatedBinaryIsRefused()
        {
            byte[] data = new XmlConfigReader().Read(new StringReader(Config));
            // Copies all but the last three bytes, so the writer gets data that ends early and
            // must throw.
            byte[] cut = new byte[data.Length - 3];
            System.Array.Copy(data, cut, cut.Length);
            Assert.Throws<InvalidDataException>(() => new XmlConfigWriter().Write(cut, new StringWriter()));
        }
    }
}
