using System;

namespace Ixdalin.Utilities.Cryptography
{
    /// <summary>
    /// Raised when data cannot be decrypted; MessageKey names the resource text to show.
    /// </summary>
    public class CryptoHelperException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the CryptoHelperException class.
        /// </summary>
        /// <param name="messageKey">Resource key of the message for the user.</param>
        /// <param name="innerException">The cause.</param>
        public CryptoHelperException(string messageKey, Exception innerException)
            : base(messageKey, innerException)
        {
            MessageKey = messageKey;
        }

        /// <summary>
        /// Gets the resource key of the message for the user.
        /// </summary>
        public string MessageKey { get; private set; }
    }
}
