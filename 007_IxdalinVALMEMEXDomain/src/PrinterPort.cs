using System.Xml.Serialization;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// A PrinterPort is a SingleDevicePort that allows a PrinterDevice to be connected to it.
	/// One Na400 device has this port.
	/// </summary>
	public class PrinterPort : SingleDevicePort
    {
		#region constructors

        /// <summary>
        /// Protected constructor to satisfy serializer
        /// </summary>
        protected PrinterPort()
        {
            // During serialization, the allowable devices won't be restored so we do it here.
            m_AllowedDevicesList.Add(typeof(PrinterDevice));
        }

        /// <summary>
        /// Public constructor with required parameters.
        /// </summary>
        /// <param name="portName">The port name</param>
        /// <param name="siType">The SI type of the port</param>
        /// <param name="staticIdentifier">The static identifier (hardware identifier) of the port</param>
        /// <param name="staticPosition">The static position number of the port</param>
        public PrinterPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base (portName, siType, staticIdentifier, staticPosition)
		{
            // Printer devices are the only type this port accepts, and the serializer constructor
            // above adds the same type.
            m_AllowedDevicesList.Add(typeof(PrinterDevice));
		}
		#endregion
    }
}
