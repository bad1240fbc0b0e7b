/*
 * Defines a plain ApplicationException with the three usual constructors and no extra data, so
 * callers can tell this case apart only by type.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class ManagedItemsExceededException : ApplicationException
    {
        public ManagedItemsExceededException() { }

        public ManagedItemsExceededException( string message ) : base( message ) { }

        public ManagedItemsExceededException( String message, Exception innerException )
            : base( message, innerException ) { }
    }
}
