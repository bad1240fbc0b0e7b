using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ixdalin.VALMEMEX.Application
{
    /// <summary>
    /// There is only 1 Toolbox per MAP client
    /// </summary>
    public static class Toolbox
    {

        #region Fields
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion


        /// <summary>
        /// Gets all available tools for a passed ported device.
        /// </summary>
        /// <param name="portedDevice">The ported device to return Available Tools for</param>
        /// <returns>Available tools for the ported device</returns>
        /// <param name="browsableLevel">The current browsable level</param>
        public static List<ToolboxItem> GetAvailableTools(PortedDevice portedDevice, BrowsableLevelTypes browsableLevel)
        {
            List<ToolboxItem> availableTools = new List<ToolboxItem>();
            if (portedDevice is IHasDeviceTypeConstraints)
            {
                availableTools.AddRange(GetConnectableDevices((IHasDeviceTypeConstraints)portedDevice));
            }

            // If the port contains other ports, any of their allowed devices
            // are also considered available when the port is selected in order to
            // allow the user to define a port by its contents.
            foreach (Port tempPort in portedDevice.PortList)
            {
                if (tempPort.Visible && tempPort is IHasDeviceTypeConstraints)
                {
                    // Only ports that implement IHasDeviceTypeConstraints are passed
                    // through the "as" cast to GetConnectableDevices.
                    List<ToolboxItem> deviceItems = GetConnectableDevices(tempPort as IHasDeviceTypeConstraints);
                    foreach (ToolboxItem tool in deviceItems)
                    {
                        if (!availableTools.Exists(delegate(ToolboxItem t) { return t.Type == tool.Type && t.DisplayText == tool.DisplayText; }))
                        {

                            availableTools.Add(tool);
                        }
                    }
                }
            }

            availableTools.Sort(new GenericComparer<ToolboxItem>("TypeDisplayTextSortString", 0));
            return availableTools;
        }

        /// <summary>
        /// Lists a second item for strobe and bell types with the same type and a different display
        /// text, so the same device type can be placed in two ways.
        /// </summary>
        public static List<ToolboxItem> GetAllowedDevices(IHasDeviceTypeConstraints port)
        {
            List<ToolboxItem> tools = new List<ToolboxItem>();
            foreach (System.Type deviceType in port.GetAllowedDeviceTypeList())
            {
                tools.Add(new ToolboxItem(DisplayInfo.GetDisplayName(deviceType),
                                            DisplayInfo.GetDisplayToolTip(deviceType), deviceType));
                if (deviceType == typeof(StrobeOutputDevice))
                {
                    tools.Add(new ToolboxItem(GlobalizedResourceManager.GetString("StrobeOnReportFailure"),
                                             DisplayInfo.GetDisplayToolTip(deviceType), deviceType));
                }
                if (deviceType == typeof(BellOutputDevice))
                {
                    tools.Add(new ToolboxItem(GlobalizedResourceManager.GetString("SirenOnReportFailure"),
                                             DisplayInfo.GetDisplayToolTip(deviceType), deviceType));
                }
            }
            return tools;
        }

        /// <summary>
        /// Gets a list of devices that can be connected 'inside' the device passed
        /// </summary>
        /// <param name="item">Port device</param>
        /// <returns>List of available tools for this device</returns>
        private static List<ToolboxItem> GetConnectableDevices(IHasDeviceTypeConstraints item)
        {
            List<ToolboxItem> deviceItems = new List<ToolboxItem>();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Processing IPortHasDeviceTypeConstraints for port {0}", Reflection.GetType(item));
            }
            foreach (System.Type deviceType in item.GetAvailableDeviceTypeList())
            {

                // Creates a throwaway instance, including through a non-public constructor, just
                // to test the type; glass break devices are offered only inside an EMIL120Device
                // or a GlassBreakPort.
                if (deviceType.IsClass && ((Activator.CreateInstance(deviceType, true) is GlassBreakDevice)))
                {
                    if (item is EMIL120Device || item is GlassBreakPort)
                    {
                        deviceItems.Add(new ToolboxItem(DisplayInfo.GetDisplayName(deviceType),
                                                        DisplayInfo.GetDisplayToolTip(deviceType), deviceType));
                    }
                }
                else
                {
                    deviceItems.Add(new ToolboxItem(DisplayInfo.GetDisplayName(deviceType),
                                                    DisplayInfo.GetDisplayToolTip(deviceType), deviceType));
                    if (deviceType == typeof(StrobeOutputDevice))
                    {
                        deviceItems.Add(new ToolboxItem(GlobalizedResourceManager.GetString("StrobeOnReportFailure"),
                                                 DisplayInfo.GetDisplayToolTip(deviceType), deviceType));
                    }
                    if (deviceType == typeof(BellOutputDevice))
                    {
                        deviceItems.Add(new ToolboxItem(GlobalizedResourceManager.GetString("SirenOnReportFailure"),
                                                 DisplayInfo.GetDisplayToolTip(deviceType), deviceType));
                    }
                }
            }

            return deviceItems;
        }
    }
}
