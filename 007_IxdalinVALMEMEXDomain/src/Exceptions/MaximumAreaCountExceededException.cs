using System;

namespace Ixdalin.VALMEMEX.Domain.Exceptions
{
    /// <summary>
    /// This is thrown when the number of configured areas goes past the allowed maximum. The three
    /// constructors follow the standard ApplicationException pattern.
    /// </summary>
    public class MaximumAreaCountExceededException : ApplicationException
    {
        #region Contructos
        
        /// <summary>
        /// Constructor of MaximumAreaCountExceededException.
        /// </summary>
        public MaximumAreaCountExceededException()
            :base()
        { }

        /// <summary>
        /// Constructor of MaximumAreaCountExceededException.
        /// </summary>
        /// <param name="message">The message to be shown.</param>        
        public MaximumAreaCountExceededException(string message)
            : base(message)
        { }

        /// <summary>
        /// Constructor of MaximumAreaCountExceededException.
        /// </summary>
        /// <param name="message">The message to be shown.</param>
        /// <param name="innerException">The inner exception.</param>
        public MaximumAreaCountExceededException(string message, Exception innerException)
            : base(message, innerException)
        { }
        #endregion Constructors
    }
}
