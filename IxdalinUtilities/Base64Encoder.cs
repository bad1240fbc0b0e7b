using System;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Writes a Guid as 22 base64 characters (the 16 bytes without padding) and back.
    /// </summary>
    public static class Base64Encoder
    {
        /// <summary>
        /// Converts a Guid to its 22-character base64 text.
        /// </summary>
        public static string ConvertGuidToBase64(Guid guid)
        {
            return System.Convert.ToBase64String(guid.ToByteArray()).Substring(0, 22);
        }

        /// <summary>
        /// Converts a 22-character base64 text back to the Guid.
        /// </summary>
        public static Guid ConvertBase64ToGuid(string base64)
        {
            return new Guid(System.Convert.FromBase64String(base64 + "=="));
        }
    }
}
