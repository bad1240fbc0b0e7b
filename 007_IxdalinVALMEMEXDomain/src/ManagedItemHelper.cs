/*
 * Counts the managed items a device contributes, as a number that feeds the licence requirement. A
 * point device counts once. A ported device counts once for itself and once for each device on its
 * single-device ports that sits in no device container. The count then drops by one for a
 * blocklock coupler with a buzzer attached. An extended coupler tied to a device container adds
 * its own share on top. Debug and info logging is guarded by level checks, so messages are only
 * formatted when that level is on.
 */
using log4net;
using System.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This is a helper class used to get the ManagedItem count given a devices connections..
    /// </summary>
    public static class ManagedItemHelper
    {
        #region Fields (1)

        /// <summary>
        /// One logger for the class, named after the declaring type.
        /// </summary>
        private static readonly ILog m_Logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Fields

        #region Methods (1)

        // Public Methods (1) 

        /// <summary>
        /// Calculate the managed item count which helps drive the required lic
        /// for a given device
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public static int GetManagedItemCount(IContainsManagedItems device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Calculating Managed Item Count for {0}", device);
            }

            // Stays 0 for null and for any device that is neither a point device nor a ported
            // device.
            int managedItemCount = 0;

            if (device is PointDevice)
            {
                managedItemCount = 1;
            }
            else if (device is PortedDevice)
            {
                PortedDevice portedDevice = device as PortedDevice;
                managedItemCount = 1;
                
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Ported device is a managed item. managedItemCount is now {0}", managedItemCount);
                }
                // Example: a ported device with three connected devices, two of them with no
                // DeviceContainer, gives 1 + 2 = 3.
                foreach (SingleDevicePort port in portedDevice.GetSingleDevicePortsWithConnectedDevices())
                {
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("Processing Device {0} on singleDevicePort {1}", port.ConnectedDevice, port);
                    }
                    // Devices placed by a DeviceContainer are not counted here; the
                    // extended-coupler block below handles them.
                    if (port.ConnectedDevice.DeviceContainer == null)         
                    {
                        managedItemCount += 1;

                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Connected Device was connected manually (not by DeviceContainer. managedItemCount is now {0}", managedItemCount);
                        }
                    }
    
                }

                //Decrement if this is a blocklock coupler with buzzer connected
                IBlocklockCoupler blocklockCoupler = portedDevice as IBlocklockCoupler;
                // Continuing the example, the same device as a blocklock coupler with something on
                // BuzzerPort gives 3 - 1 = 2.
                if (blocklockCoupler != null && blocklockCoupler.BuzzerPort.ConnectedDevice != null)
                {
                    managedItemCount--;

                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("device is IBlocklockCoupler with Buzzer connected. managedItemCount is now {0}", managedItemCount);
                    }

                }

                //Update managedItemCount if it's connected with a device container
                CALDELIOExtendedCoupler extendedCoupler = portedDevice as CALDELIOExtendedCoupler;
                if (extendedCoupler != null && extendedCoupler.ConnectedDeviceContainer != null)
                {
                    // An ExtendedPoint container is counted per point port; any other container
                    // type counts as a single item.
                    if (extendedCoupler.ConnectedDeviceContainer is ExtendedPoint)
                    {
                        foreach (SingleDevicePort port in extendedCoupler.GetSingleDevicePortsWithConnectedDevices())
                        {
                            // Both checks must pass: the connected device's container is an
                            // ExtendedPoint and the port is a PointPort. Other ports add nothing.
                            if (port.ConnectedDevice.DeviceContainer is ExtendedPoint)
                            {
                                if (port is PointPort)
                                {
                                    managedItemCount += 1;

                                    if (m_Logger.IsDebugEnabled)
                                    {
                                        m_Logger.DebugFormat("ExtendedPoint point port. managedItemCount is now {0}", managedItemCount);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-ExtendedPoint container adds exactly one, however many devices it
                        // holds.
                        managedItemCount += 1;
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("device is CALDELIOExtendedCoupler with a ConnectedDeviceContainer and Container is not an ExtendedPoint. managedItemCount is now {0}", managedItemCount);
                        }
                    }
                }
               
            }
            return managedItemCount;
        }
        #endregion Methods
    }
}
