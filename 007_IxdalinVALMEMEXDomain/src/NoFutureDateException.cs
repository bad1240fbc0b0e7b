using System;
using System.Security.Permissions;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Raised when a date value is rejected by the no-future-date check. It derives from
    /// ApplicationException, so handlers that catch that base type will also catch it.
    /// </summary>
    public class NoFutureDateException : ApplicationException
    {
        /// <summary> Initializes a new instance of the NoFutureDateException class. </summary>
        public NoFutureDateException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NoFutureDateException class with a
        /// specified error message.
        /// </summary>
        public NoFutureDateException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NoFutureDateException class with a
        /// specified error message and a reference to the inner exception that
        /// is the cause of this exception.
        /// </summary>
        public NoFutureDateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
