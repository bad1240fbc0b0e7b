/*
 * Defines an ApplicationException with two public Time fields, beside the usual message and inner
 * exception constructors.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;

    public class TimeIntervalsOverlapException : ApplicationException
    {
        #region Public Members

        /// <summary>
        /// No constructor sets either field; assign both after construction.
        /// </summary>
        public Time PreviousTimeIntervalEndTime;
        public Time CurrentTimeIntervalStartTime;

        #endregion

        public TimeIntervalsOverlapException() { }

        public TimeIntervalsOverlapException( string message ) : base( message ) { }

        public TimeIntervalsOverlapException( String message, Exception innerException )
            : base( message, innerException ) { }
    }
}
