using System;
using System.Linq;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Strength rules for operator passwords, panel passcodes and user names, plus the CRC-16
    /// check of hexadecimal keys.
    /// </summary>
    public static class PasswordAdvisor
    {
        /// <summary>
        /// Operator password: at least 8 characters with an upper-case letter, a lower-case
        /// letter, a digit and a character that is neither.
        /// </summary>
        public static bool CheckStrength(string password)
        {
            return password != null && password.Length >= 8 && HasAllCharacterKinds(password);
        }

        /// <summary>
        /// Passcode of up to 16 characters: 8 to 16 characters with an upper-case letter, a
        /// lower-case letter, a digit and a character that is neither.
        /// </summary>
        public static bool CheckStrengthBISPasscode16(string passcode)
        {
            return passcode != null && passcode.Length >= 8 && passcode.Length <= 16 && HasAllCharacterKinds(passcode);
        }

        /// <summary>
        /// Passcode of the older firmware: 6 to 8 characters mixing letters and digits only.
        /// </summary>
        public static bool CheckStrengthBISPasscode(string passcode)
        {
            return passcode != null && passcode.Length >= 6 && passcode.Length <= 8
                && passcode.All(char.IsLetterOrDigit) && passcode.Any(char.IsLetter) && passcode.Any(char.IsDigit);
        }

        /// <summary>
        /// Remote programming passcode. Variable length: 8 to 16 characters mixing letters and
        /// digits. Fixed length: 6 digits. Either way not one repeated character nor a plain
        /// ascending or descending run (e.g. "999999", "123456").
        /// </summary>
        public static bool CheckStrengthVALMEMEXPasscode(string passcode, bool variableLength)
        {
            if (string.IsNullOrEmpty(passcode) || IsRunOrRepeat(passcode))
            {
                return false;
            }

            if (variableLength)
            {
                return passcode.Length >= 8 && passcode.Length <= 16 && passcode.Any(char.IsLetter) && passcode.Any(char.IsDigit);
            }

            return passcode.Length == 6 && passcode.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// User name: 8 to 16 letters and digits, at least one of them a letter.
        /// </summary>
        public static bool CheckStrengthOIIUserName(string userName)
        {
            return userName != null && userName.Length >= 8 && userName.Length <= 16
                && userName.All(char.IsLetterOrDigit) && userName.Any(char.IsLetter);
        }

        /// <summary>
        /// Converts hexadecimal text ("0A3F...") to bytes.
        /// </summary>
        /// <returns>The bytes, or null when the text has an odd length or a non-hex character.</returns>
        public static byte[] ConvertHexStringToByteArray(string hex)
        {
            if (hex == null || hex.Length % 2 != 0 || !hex.All(Uri.IsHexDigit))
            {
                return null;
            }

            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = System.Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            return bytes;
        }

        /// <summary>
        /// CRC-16/CCITT (polynomial 0x1021, start value 0xFFFF) of the bytes.
        /// </summary>
        public static ushort ComputeCRC16(byte[] data)
        {
            ushort crc = 0xFFFF;

            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }

            return crc;
        }

        private static bool HasAllCharacterKinds(string text)
        {
            return text.Any(char.IsUpper) && text.Any(char.IsLower) && text.Any(char.IsDigit)
                && text.Any(c => !char.IsLetterOrDigit(c));
        }

        private static bool IsRunOrRepeat(string text)
        {
            bool repeat = true, ascending = true, descending = true;

            for (int i = 1; i < text.Length; i++)
            {
                int step = text[i] - text[i - 1];
                repeat &= step == 0;
                ascending &= step == 1;
                descending &= step == -1;
            }

            return repeat || ascending || descending;
        }
    }
}
