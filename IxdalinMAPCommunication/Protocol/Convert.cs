// Conversions for the binary parts of panel messages.
namespace Ixdalin.MAP.Communication.Protocol
{
    public static class Convert
    {
        /// <summary>
        /// An 8-byte SIID as the panel packs it (network and panel 2 bytes each, type 1, two
        /// numbers of 2 and 1 bytes) in its dotted text form.
        /// </summary>
        public static string ByteArrayToSiid(byte[] data)
        {
            return string.Format("{0}.{1}.{2}.{3}.{4}", (data[0] << 8) | data[1], (data[2] << 8) | data[3], data[4], (data[5] << 8) | data[6], data[7]);
        }
    }
}
