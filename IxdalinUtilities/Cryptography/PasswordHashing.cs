using System;
using System.Security.Cryptography;
using System.Text;

namespace Ixdalin.Utilities.Cryptography
{
    /// <summary>
    /// Hashes user passcodes written into the panel's configuration, so the file never holds them readable.
    /// </summary>
    public static class PasswordHashing
    {
        /// <summary>
        /// SHA-256 of the passcode (UTF-8) in lower-case hex; an empty passcode stays empty.
        /// </summary>
        public static string HashPassword(string passcode)
        {
            if (string.IsNullOrEmpty(passcode))
            {
                return string.Empty;
            }

            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(passcode))).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}
