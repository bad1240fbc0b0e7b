using System;
using System.Text;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Conversions for panel data: UTC seconds since 1970 and byte dumps.
    /// </summary>
    public static class Convert
    {
        private static readonly DateTime s_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Converts a local time to seconds since 1970-01-01 UTC.
        /// </summary>
        public static uint ToUtcTime(DateTime localTime)
        {
            return (uint)(localTime.ToUniversalTime() - s_Epoch).TotalSeconds;
        }

        /// <summary>
        /// Converts seconds since 1970-01-01 UTC to local time.
        /// </summary>
        public static DateTime FromUtcTime(uint utcTime)
        {
            return s_Epoch.AddSeconds(utcTime).ToLocalTime();
        }

        /// <summary>
        /// Shows bytes as hexadecimal pairs separated by spaces, e.g. "0A FF 10".
        /// </summary>
        public static string ByteArrayToString(byte[] data)
        {
            if (data == null)
            {
                return string.Empty;
            }

            StringBuilder text = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
            {
                if (text.Length > 0)
                {
                    text.Append(' ');
                }
                text.Append(b.ToString("X2"));
            }

            return text.ToString();
        }
    }
}
