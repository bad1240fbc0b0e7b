/*
 * Defines an ApplicationException with no extra fields; beyond its type, it carries only the
 * message and optional inner exception.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;

    public class OverloadedPortException : ApplicationException
    {
        public OverloadedPortException() { }

        public OverloadedPortException( string message ) : base( message ) { }

        public OverloadedPortException( String message, Exception innerException ) : base( message, innerException)
        {
        }
    }
}
