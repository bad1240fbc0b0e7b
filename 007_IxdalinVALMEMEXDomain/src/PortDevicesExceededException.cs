/*
 * Defines an ApplicationException subclass carrying only a message and optional inner exception,
 * so catch blocks identify it by type.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PortDevicesExceededException : ApplicationException
    {
        public PortDevicesExceededException() {}

        public PortDevicesExceededException(String message) : base(message) {}

        public PortDevicesExceededException(String message, Exception innerException) : base(message, innerException) { }
    }
}
