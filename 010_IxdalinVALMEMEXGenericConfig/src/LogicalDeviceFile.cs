/*
 * Internal class with no fields or behaviour; constructing it does nothing.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    class LogicalDeviceFile
    {
        public LogicalDeviceFile()
        {
        }
    }
}
