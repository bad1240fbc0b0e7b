using System;
using System.Xml.Serialization;
using log4net;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// A MultiDevicePort is an abstract class that allows more than one device to be connected to a port.
	/// </summary>
	public abstract class MultiDevicePort : Port
	{
		#region constructors

        /// <summary>
        /// Protected constructor to satisfy serializer
        /// </summary>
		protected MultiDevicePort()
		{

		}

        /// <summary>
        /// Public constructor with required parameters.
        /// </summary>
        /// <param name="portName">The port name</param>
        /// <param name="siType">The SI type of the port</param>
        /// <param name="staticIdentifier">The static identifier (hardware identifier) of the port</param>
        /// <param name="staticPosition">The static position number of the port</param>
        public MultiDevicePort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
		{

		}
		#endregion

		#region internal methods

        ////////////////////////////// AddDevice /////////////////////////////////
        /// <summary>
        /// Adds a device to this port.
        /// </summary>
        /// <param name="device">The device to be added</param>
        internal override void AddDevice(Device device)
        {
			// The guard skips the formatting and reflection work when debug logging is off.
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Attempting to add device {0} ({1}) to port {2} ({3})",
									 device.Name,
									 Reflection.GetType(device),
									 Name,
									 Reflection.GetType(this));
			}
			// Adding a device that is already connected does nothing: no exception, no hooks.
			if (ConnectedDeviceList.Contains(device) == false)
			{
				if (Locked)
				{
					if (m_Logger.IsWarnEnabled)
					{
						m_Logger.WarnFormat("Attempt to add device to locked port {0}", Name);
					}
					throw new ApplicationException("Port is locked");
				}

				// Type rules apply only to ports that implement IHasDeviceTypeConstraints. Other
				// ports accept any device, apart from the lock check above.
				IHasDeviceTypeConstraints entity = this as IHasDeviceTypeConstraints;
				if (entity != null)
				{
					Type addDeviceType = Reflection.GetType(device);
					if (!entity.CanAddDeviceType(addDeviceType))
					{
						if (m_Logger.IsErrorEnabled)
						{
							m_Logger.Error("Cannot add type " + Reflection.GetType(device).ToString() + " to " + this.Name);
						}

						throw new ApplicationException("Cannot add this type of device to port");
					}
				}

                base.AddDevice(device);

				// Runs only after the base add returns, so the device sees itself as already
				// connected.
				device.AfterDeviceConnected();
            }
        }

        #endregion

        #region private fields

        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion
	}
}
