/*
 * Signals a duplicate name as an ApplicationException, with the usual empty, message, and
 * message-with-inner-exception constructors.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class DuplicateNameException : ApplicationException
    {
        public DuplicateNameException()
        {
        }
        public DuplicateNameException(String message)
            : base(message)
        {
        }

        public DuplicateNameException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
