using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ixdalin.Utilities.Cryptography
{
    /// <summary>
    /// Password hashing (SHA-256 over password and salt) and AES encryption of stored values and
    /// export files. The key is the program's own, so data written on one machine reads on another.
    /// </summary>
    public static class CryptoHelper
    {
        #region Fields
        private const int SaltSize = 16;
        private static readonly byte[] s_KeySalt = Encoding.ASCII.GetBytes("Ixdalin.Utilities.CryptoHelper");
        private static readonly byte[] s_Key = new Rfc2898DeriveBytes("VALMEMEX stored data key", s_KeySalt, 10000).GetBytes(32);
        #endregion

        #region Hashing

        /// <summary>
        /// Makes a random salt to append to a password before hashing.
        /// </summary>
        public static string GenerateSalt()
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }

            return System.Convert.ToBase64String(salt);
        }

        /// <summary>
        /// Hashes the text (the password followed by its salt) with SHA-256, as base64.
        /// </summary>
        public static string GenerateHash(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return System.Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }
        #endregion

        #region Encryption

        /// <summary>
        /// Encrypts a text; the result (random IV and cipher text) is base64.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            using (MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(plainText)))
            using (MemoryStream output = new MemoryStream())
            {
                Encrypt(input, output);
                return System.Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>
        /// Decrypts a text made by <see cref="Encrypt(string)"/>.
        /// </summary>
        /// <exception cref="CryptoHelperException">The text is not a value this program encrypted.</exception>
        public static string Decrypt(string cipherText)
        {
            byte[] data;
            try
            {
                data = System.Convert.FromBase64String(cipherText);
            }
            catch (FormatException ex)
            {
                throw new CryptoHelperException("CryptoHelperDecryptionFailed", ex);
            }

            using (MemoryStream input = new MemoryStream(data))
            using (MemoryStream output = new MemoryStream())
            {
                Decrypt(input, output);
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }

        /// <summary>
        /// Encrypts the whole input stream (read from its start) into the output stream.
        /// </summary>
        public static void Encrypt(Stream input, Stream output)
        {
            if (input.CanSeek)
            {
                input.Position = 0;
            }

            using (Aes aes = Aes.Create())
            {
                aes.Key = s_Key;
                aes.GenerateIV();
                output.Write(aes.IV, 0, aes.IV.Length);

                CryptoStream cryptoStream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write);
                input.CopyTo(cryptoStream);
                // Writes the last block without closing the caller's output stream.
                cryptoStream.FlushFinalBlock();
            }
        }

        /// <summary>
        /// Decrypts the whole input stream into the output stream, which is left at its start.
        /// </summary>
        /// <exception cref="CryptoHelperException">The data is not something this program encrypted.</exception>
        public static void Decrypt(Stream input, Stream output)
        {
            if (input.CanSeek)
            {
                input.Position = 0;
            }

            try
            {
                using (Aes aes = Aes.Create())
                {
                    byte[] iv = new byte[aes.BlockSize / 8];
                    if (input.Read(iv, 0, iv.Length) != iv.Length)
                    {
                        throw new CryptographicException("The data is too short.");
                    }

                    aes.Key = s_Key;
                    aes.IV = iv;

                    using (MemoryStream plain = new MemoryStream())
                    {
                        CryptoStream cryptoStream = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read);
                        cryptoStream.CopyTo(plain);
                        plain.WriteTo(output);
                    }
                }
            }
            catch (Exception ex) when (ex is CryptographicException || ex is ArgumentException)
            {
                // Data of the wrong length or padding: Mono reports some of it as ArgumentException.
                throw new CryptoHelperException("CryptoHelperDecryptionFailed", ex);
            }

            if (output.CanSeek)
            {
                output.Position = 0;
            }
        }
        #endregion
    }
}
