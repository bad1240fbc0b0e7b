/*
 * Defines an ApplicationException that can carry an interval's start and end Time with the usual
 * message and inner exception.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;

    public class InvalidTimeIntervalException : ApplicationException
    {
        #region Public Members

        /// <summary>
        /// No constructor sets these; assign them after construction.
        /// </summary>
        public Time StartTime;
        public Time EndTime;
        #endregion

        public InvalidTimeIntervalException() { }

        public InvalidTimeIntervalException( string message ) : base( message ) { }

        public InvalidTimeIntervalException( String message, Exception innerException )
            : base( message, innerException )
        {
        }
    }
}
