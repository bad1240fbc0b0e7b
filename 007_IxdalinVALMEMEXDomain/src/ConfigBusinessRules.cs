using System.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Static rules that decide which devices count in reports, in area lists and in the reporting
    /// number. The LD and area rules currently pass straight through to the MHF rule.
    /// </summary>
    public static class ConfigBusinessRules
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Gets state wether a device should be returned for reports based on the mhf (i.e. 950.01.9A-MHF-Wartung.pdf)
        /// 
        /// </summary>
        /// <returns></returns>
        public static bool IncludeDeviceInMHF(Device device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("IncludeDeviceInMHF({0}", device);
            }

            // Starts as true, so any device that no branch below rejects is included.
            bool includeDevice = true;

            // An unconnected device is always left out, whatever its type.
            if (!device.IsConnected())
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Device is not connected");
                }
                includeDevice = false;
            }
            else if ((device is BuzzerOutputDevice) ||
                (device is SmartkeyDoorOpenerDevice) ||
                (device is SmartkeyErrorIndicatorDevice) ||
                (device is SmartkeyLocalDevice) ||
                (device is SmartkeyFaultDoorE43Device) ||
                (device is SmartkeyFaultDoorE44Device) ||
                (device is CaldelioOutputDevice))
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Device is an omitted device");
                }
                includeDevice = false;
            }
            else if (device is CanDDIFDevice)
            {
                // only include location 3 (internal) boards with connected Peripheral devices
                if ((device as CanDDIFDevice).ConnectedTo.StaticPosition == 3)
                {
                    if ((device as CanDDIFDevice).InternalPeripheralBus.ConnectedDeviceList.Count == 0)
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Device is an Empty Internal Can Bus");
                        }
                        includeDevice = false;
                    }
                }
                else
                {
                    // Only include external Boards with connected Peripheral devices
                    if ((device as CanDDIFDevice).ExternalPeripheralBus.ConnectedDeviceList.Count == 0)
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Device is an Empty External Can Bus");
                        }
                        includeDevice = false;
                    }
                }

            }
            else if (device.ContainedDeviceType != ContainedDeviceTypes.NotContainedDevice)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Device is CaldelioArmingDevice (true)");
                }

                // Arming devices are kept no matter what container holds them.
                if (device.IsCaldelioArmingDevice())
                {
                    // mhf requests Smartkey Points devices from badged Smartkeys.
                    includeDevice = true;
                }
                else
                {
                    // Point and tamper devices are kept only when their container is an
                    // ExtendedPoint; any other contained device is dropped.
                    if ((device.DeviceContainer is ExtendedPoint) &&
                        (device is PointDevice || device is TamperDevice))
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Device is Point or Tamper from ExtendedPoint (true)");
                        }

                        includeDevice = true;
                    }
                    else
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Device is a non-arming, non-extendedPoint Point or Tamper from DeviceContainer");
                        }

                        includeDevice = false;
                    }
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("includeDevice: {0}", includeDevice);
            }
            return includeDevice;
        }

        /// <summary>
        /// Gets state wether a device should be returned for reports based on the 
        /// legacy document (i.e. P910_NWChanges_950-03_9.0.1.3.ver1.doc)
        /// </summary>
        /// <returns></returns>
        public static bool IncludeDeviceInLD(Device device)
        {
            // Currently the same rule as IncludeDeviceInMHF; it is kept separate so the two can
            // change independently.
            return IncludeDeviceInMHF(device);
        }

        /// <summary>
        /// Gets a device wether a device should be returned by Port.Device for an areaList (i.e. 950-08_RAZ-AAZ.doc)
        /// </summary>
        /// <returns></returns>
        public static bool IncludeDeviceInArea(Device device)
        {
            // Area lists currently use the LD rule, and so in the end the MHF rule.
            return IncludeDeviceInLD(device);
        }

        /// <summary>
        /// Gets wether a device should be considered for the reporting number (i.e. 950-08_RAZ-AAZ.doc)
        /// </summary>
        /// <returns></returns>
        public static bool IncludeDeviceReportingNumberInLD(Device device)
        {
            // Starts as false, so a device is counted only when it reaches a branch that includes
            // it.
            bool includeDevice = false;

            // The DDIF checks come before the general rule, so these boards are never counted even
            // when IncludeDeviceInLD would include them.
            if (device is OnboardDDIFDevice)
            {
                // DDIF devices are not counted
                includeDevice = false;
            }
            else if (device is CanDDIFDevice)
            {
                // in general all board devices are not counted as DDIF devices
                includeDevice = false;
            }
            else if ((device is VirtualPointDevice) ||
                    (device is VirtualOutputDevice) ||
                    (device is VirtualKeySwitchDevice) ||
                    (device is EthernetDevice) ||
                    (device is WirelessModemDevice) ||
                    (device is UserSupervisionDevice))
            {
                // these virtual devices are extendedpoints or extendedsmartkeys and then can be always
                // considered
                includeDevice = true;
            }
            else if (ConfigBusinessRules.IncludeDeviceInLD(device))
            {
                includeDevice = true;
            }

            return includeDevice;
        }
    }
}
