using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Ixdalin.Utilities.Cryptography
{
    /// <summary>
    /// CRC-32 (IEEE 802.3) as a hash algorithm; the hash is the CRC in big-endian byte order.
    /// </summary>
    public class CRC32 : HashAlgorithm
    {
        private static readonly uint[] s_Table = BuildTable();
        private uint m_Crc;

        /// <summary>
        /// Initializes a new instance of the CRC32 class.
        /// </summary>
        public CRC32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        /// <summary>
        /// CRC-32 of an object's XML form (the config packages written to the panel).
        /// </summary>
        public static uint CalcCRC32ForObject(object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);

                CRC32 crc32 = new CRC32();
                crc32.HashCore(stream.GetBuffer(), 0, (int)stream.Length);
                return ~crc32.m_Crc;
            }
        }

        /// <summary>
        /// Starts a new CRC.
        /// </summary>
        public override void Initialize()
        {
            m_Crc = 0xFFFFFFFF;
        }

        /// <summary>
        /// Adds bytes to the CRC.
        /// </summary>
        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                m_Crc = s_Table[(m_Crc ^ array[i]) & 0xFF] ^ (m_Crc >> 8);
            }
        }

        /// <summary>
        /// Gives the CRC, most significant byte first.
        /// </summary>
        protected override byte[] HashFinal()
        {
            uint crc = ~m_Crc;
            return new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc };
        }

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];

            for (uint i = 0; i < 256; i++)
            {
                uint entry = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    entry = (entry & 1) != 0 ? (entry >> 1) ^ 0xEDB88320 : entry >> 1;
                }
                table[i] = entry;
            }

            return table;
        }
    }
}
