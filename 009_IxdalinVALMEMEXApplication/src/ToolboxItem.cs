using System;
using Ixdalin.VALMEMEX.Domain;
using System.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Application
{
    /// <summary>
    /// Simple class for representing an item that can stored in the VALMEMEX toolbox.
    /// </summary>
    public class ToolboxItem
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // Used to cache the string displayed for the item
        private string m_DisplayText;
        private string m_DisplayToolTip;

        //current type
        private Type m_Type;

        /// <summary>
        /// Constructor used in all cases.
        /// </summary>
        /// <param name="displayText">A string to display to the user in the toolbox.</param>
        /// <param name="type">The type that the user may instantiatestore.</param>
        public ToolboxItem(string displayText, Type type)
            : this(displayText, displayText, type)
        { }

        public ToolboxItem(string displayText, string displayToolTip, Type type)
        {
            m_DisplayText = displayText;
            m_DisplayToolTip = displayToolTip;
            m_Type = type;
        }

        // String displayed in the TreeNode
        public string DisplayText
        {
            get { return m_DisplayText; }
        }

        // String displayed in the TreeNode Tool Tips for the methodologies
        public string DisplayToolTip
        {
            get { return m_DisplayToolTip; }
        }

        /// <summary>
        /// Used to provide a format string for the sorting of devices on the toolbox.
        /// Id's are grouped in the format "99zzzzzzzzzz" where 99 is a number representing
        /// the device type
        /// 00 - SmartKey general sensors
        /// 10 - Point devices
        /// 20 - Control Outputs devices
        /// 25 - CALDELIO output devices
        /// 30 - Blocking unit, SE50, SE100
        /// 40 - SE050, SE150, SE150S, SE250
        /// 99 - All others
        /// zzzzzzz = DisplayText
        /// </summary>
        public string TypeDisplayTextSortString
        {
            get
            {
                string id;

                switch (Type.Name)
                {
                    case "TamperDevice":
                    case "GenericLogicalDevice":
                    case "CodedArmingDevice":
                    case "GlassBreakDevice":
                        id = "00";
                        break;
                    case "PointDevice":
                        id = "10";
                        break;
                    case "ControlOutputDevice":
                    case "LEDOutputDevice":
                    case "StrobeOutputDevice":
                    case "BellOutputDevice":
                    case "SpeakerOutputDevice":
                    case "BuzzerOutputDevice":
                        id = "20";
                        break;
                    case "CaldelioOutputDevice":
                    case "LEDOutputDeviceforATG420":
                        id = "25";
                        break;
                    case "Blocklock":
                    case "BlockingUnit":
                    case "SE50Blocklock":
                    case "SE100Blocklock":
                        id = "30";
                        break;
                    case "SE0x0Smartkey":
                    case "SE1x0Smartkey":
                    case "SE2x0Smartkey":
                    case "SE3x0Smartkey":
                        id = "40";
                        break;
                    default:
                        id = "99";
                        break;
                }

                // Example: type id "10" with display text "Point" gives "10Point", so items sort
                // by group first and then by name.
                return string.Format("{0}{1}", id, DisplayText);
            }
        }

        // Icon index displayed in the treenode.
        public int IconIndex
        {
            get { return DisplayInfo.GetActiveIconIndex(m_Type); }
        }

        /// <summary>
        /// The type this item represents.
        /// </summary>
        public Type Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Return a boolean to stipulate a connection between two objects.
        /// </summary>
        /// <param name="connectTo">
        /// An object of any type that can be connected to.
        /// </param>
        /// <returns>
        /// A boolean stipulating a connection between two objects.
        /// </returns>
        public bool CanConnectTo(IHasDeviceTypeConstraints connectTo)
        {
            // A null target never accepts a connection.
            return (connectTo != null) && (connectTo.CanAddDeviceType(m_Type));
        }

        /// <summary>
        /// Retrieve the specified object.
        /// </summary>
        /// <param name="connectTo">
        /// An object of any type that can be connected to.
        /// </param>
        /// <returns>
        /// An object from the connection.
        /// </returns>
        public object CreateConnect(object connectTo)
        {
            return CreateConnect(connectTo, CaldelioChipCurrentTypes.Undecided);
        }

        /// <summary>
        /// Retrieve the specified object.
        /// </summary>
        /// <param name="connectTo">
        /// An object of any type that can be connected to.
        /// </param>
        /// <param name="caldelioChipCurrent">
        /// Specified CALDELIO chip current type.
        /// </param>
        /// <returns>
        /// An object from the connection.
        /// </returns>
        public object CreateConnect(object connectTo, CaldelioChipCurrentTypes caldelioChipCurrent)
        {
            // NOTE: It is ESSENTIAL that the order in which properties are set be maintained.
            //       The object must be setup to a specific state before a port can be properly
            //       assigned. The port may then initialize the object for completion.

            object things = null;

            try
            {
                // The device type must have a constructor taking (string, panel). If it doesn't,
                // or if that constructor throws, the error is logged and rethrown unchanged.
                things = Activator.CreateInstance(m_Type, m_DisplayText, ValmemexSession.CurrentPanel);
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error creating instance", ex);
                }

                throw;
            }

            // Virtual devices finish their own setup here, before output functions are added and
            // before any connection is made.
            if (things is VirtualPointDevice || things is VirtualOutputDevice)
                ((Device)things).AfterVirtualDeviceCreated();

            // This runs before the connection, so default output functions depend only on the type
            // and display text, not on the port.
            AddOutputFunctionsforSirenStrobe(things, DisplayText);

            //Check GW rule before connect ATx100 Device , we should avoid device count more than 252
            ATx100Device atx100 = things as ATx100Device;
            CALDELIOPort caldelioPort = connectTo as CALDELIOPort;
            if (atx100 != null && caldelioPort != null)
            {
                ZalnoNexDevice caldelioGW = caldelioPort.ParentDevice as ZalnoNexDevice;
                // Capacity example: a device with 3 ports on a gateway already managing 249 items
                // needs 1 + 3 + 249 = 253 slots, which exceeds a limit of 252 and throws. The
                // device itself counts as one item and each of its ports counts as one more.
                if ((1 + atx100.PortList.Count + caldelioGW.TotalManagedItemCount()) > caldelioGW.TotalAllowedManagedItemCount)
                {
                    throw new ManagedItemsExceededException(string.Format("Adding device would exceed Gateway's maximum number of managed items ({0})", caldelioGW.TotalAllowedManagedItemCount));
                }

            }

            //Check GW rule to avoid device count more than 252
            ATG420Device atg420 = things as ATG420Device;
            CALDELIOPort caldelioPortForATG420 = connectTo as CALDELIOPort;
            if (atg420 != null && caldelioPortForATG420 != null)
            {
                ZalnoNexDevice caldelioGWForATG420 = caldelioPortForATG420.ParentDevice as ZalnoNexDevice;
                // This is the same capacity rule as for ATx100 (1 for the device plus one per port
                // plus the items already managed), applied to ATG420 devices on an CALDELIO port.
                if ((1 + atg420.PortList.Count + caldelioGWForATG420.TotalManagedItemCount()) > caldelioGWForATG420.TotalAllowedManagedItemCount)
                {
                    throw new ManagedItemsExceededException(string.Format("Adding device would exceed Gateway's maximum number of managed items ({0})", caldelioGWForATG420.TotalAllowedManagedItemCount));
                }
            }

            //Check GW rule before connect ATB420 Device , we should avoid device count more than 252
            ATB420Device atb420 = things as ATB420Device;
            CALDELIOPort caldelioPortATB420 = connectTo as CALDELIOPort;
            if (atb420 != null && caldelioPortATB420 != null)
            {
                ZalnoNexDevice caldelioGWForATB420 = caldelioPortATB420.ParentDevice as ZalnoNexDevice;
                // This is the same capacity rule again, for ATB420 devices. All three checks throw
                // ManagedItemsExceededException before the device has been named or connected.
                if ((1 + atb420.PortList.Count + caldelioGWForATB420.TotalManagedItemCount()) > caldelioGWForATB420.TotalAllowedManagedItemCount)
                {
                    throw new ManagedItemsExceededException(string.Format("Adding device would exceed Gateway's maximum number of managed items ({0})", caldelioGWForATB420.TotalAllowedManagedItemCount));
                }
            }

            // Set default name
            if (things is Device && connectTo is Port)
            {
                Device thisDevice = things as Device;
                // The name is generated before ConnectTo, following the ordering rule in the note
                // above.
                thisDevice.Name = thisDevice.Panel.GenerateNewDeviceName(thisDevice);

                // For repeaters only
                if (connectTo is MultiDevicePort)
                {
                    // When connected to a MultiDevicePort, the serial number is fixed at "0"
                    // before the connection.
                    thisDevice.SerialNumber = "0";
                }

                // Additional initializations for the CaldelioStandardDevice method
                if (thisDevice is ICaldelioStandardDevice)
                    (thisDevice as ICaldelioStandardDevice).CaldelioChipCurrent = caldelioChipCurrent;

                try
                {
                    // NOTE: Because objects vary greatly, we have pushed the actual connection down the
                    //      connection hierarchiey by having physical types set a port, instead of a port
                    //      being set.
                    thisDevice.ConnectTo(connectTo as Port);

                    /// To make output device name as same for CALDELIO panel
                    if (thisDevice is CaldelioOutputDevice)
                    {
                        try
                        {
                            // The coupler name is taken from the text after the first '#'. If
                            // there is no '#', IndexOf returns -1 and the whole name is used. Any
                            // failure here leaves the generated name in place.
                            string displayDeviceName = thisDevice.ConnectedTo.Name.Substring(thisDevice.ConnectedTo.Name.IndexOf('#') + 1, thisDevice.ConnectedTo.Name.Length - thisDevice.ConnectedTo.Name.IndexOf('#') - 1);
                            thisDevice.Name = string.Format("[{0} {1}]", thisDevice.DeviceTypeName, displayDeviceName); ;
                        }
                        catch
                        {
                        }
                    }

                    /// If we added a gateway, prefix the names of its loop or its two stubs with the gateway's name.
                    /// This is done after calling ConnectTo, because only when the gateway is connected to a port
                    /// are its loop or stubs known.
                    if (thisDevice is ZalnoNexDevice)
                    {
                        ZalnoNexDevice gateway = thisDevice as ZalnoNexDevice;
                        if (gateway != null)
                        {
                            char[] charactersToTrim = { '[', ']' };
                            if (gateway.Loop != null)
                            {
                                // This requires ConnectTo to have run, because Loop and the stubs
                                // are only known once the gateway is connected. If Loop is null,
                                // both stubs must be non-null. Example: gateway "[GW 1]" with loop
                                // "L1" gives "[GW 1/L1]".
                                gateway.Loop.Name = "[" + gateway.Name.Trim(charactersToTrim) + "/" + gateway.Loop.Name + "]";
                            }
                            else
                            {
                                //G1
                                gateway.FirstStub.Name = "[" + gateway.Name.Trim(charactersToTrim) + "/" + gateway.FirstStub.Name + "]";
                                //G2
                                gateway.SecondStub.Name = "[" + gateway.Name.Trim(charactersToTrim) + "/" + gateway.SecondStub.Name + "]";
                            }
                        }
                    }

                    // Default ports are populated only after a successful connection.
                    if (things as PortedDevice != null)
                    {
                        (things as PortedDevice).PopulateDefaultPorts();
                    }
                }
                catch (Exception)
                {
                    // If any step of the connection fails, the partly built device is destroyed
                    // before the exception is rethrown, so it does not linger in the panel.
                    thisDevice.Destroy();
                    throw;
                }

                //Considering the CALDELIO protocol panel, the Auto Identify Devices request should be send out when a device(except GW and expansion board)
                //is connected with GW with proper Extended Coupler.
                //If the connected module has a parent, the relative LSNGW need be re-generated
                if (thisDevice.IsConnectedToZalnoNex == true)
                {
                    // Identifiers are regenerated for the gateway that owns the port. When the
                    // device hangs off another CALDELIO device, the gateway is found one level further
                    // up, through that device's own connection.
                    if (thisDevice.ConnectedTo != null &&
                        thisDevice.ConnectedTo.ParentDevice != null &&
                        thisDevice.ConnectedTo.ParentDevice is ZalnoNexDevice)
                    {
                        (thisDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                        (thisDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(thisDevice);
                    }
                    else if (thisDevice.ConnectedTo != null &&
                        thisDevice.ConnectedTo.ParentDevice != null &&
                        thisDevice.ConnectedTo.ParentDevice is ILSNDevice)
                    {
                        (
                            (thisDevice.ConnectedTo.ParentDevice as Device)
                            .ConnectedTo.ParentDevice as ZalnoNexDevice
                        ).GenerateAllDeviceIdentifiers();
                        (
                            (thisDevice.ConnectedTo.ParentDevice as Device)
                            .ConnectedTo.ParentDevice as ZalnoNexDevice
                        ).GenerateDeviceIdentifiers(thisDevice);
                    }
                }

                // Special processing for smartkey, add its first allowed device automatically after set a port.
                SmartkeyDevice smartKey = thisDevice as SmartkeyDevice;
                if (smartKey != null)
                {
                    // A smartkey gets its first allowed device type added automatically through a
                    // recursive CreateConnect. The allowed list must contain at least one type.
                    ToolboxItem smartItem = new ToolboxItem(DisplayInfo.GetDisplayName(smartKey.GetAllowedDeviceTypeList()[0]),
                        DisplayInfo.GetDisplayToolTip(smartKey.GetAllowedDeviceTypeList()[0]),
                        smartKey.GetAllowedDeviceTypeList()[0]);
                    smartItem.CreateConnect(smartKey);
                }

                // Add item to singleton areas
                DEModuleDevice expBoard = things as DEModuleDevice;
                if (expBoard != null)
                    ValmemexSession.CurrentPanel.ControlPanelArea.AddDevice(expBoard);

                SystemKeypadDevice backboxKeypad = things as SystemKeypadDevice;
                if (backboxKeypad != null)
                {
                    ValmemexSession.CurrentPanel.ControlPanelArea.AddDevice(backboxKeypad);

                    // Only the first system keypad becomes the installer control center. Later
                    // ones keep the existing assignment.
                    if (ValmemexSession.CurrentPanel.InstallerControlCenter == null)
                    {
                        ValmemexSession.CurrentPanel.InstallerControlCenter = backboxKeypad;
                    }

                    // The keypad's default printer is the printer on the first DE module that has
                    // one connected.
                    foreach (Device expbdDevice in ValmemexSession.CurrentPanel.GetConnectedDEModuleList())
                    {
                        if ((expbdDevice as DEModuleDevice).PrinterPort.ConnectedDevice != null)
                        {
                            backboxKeypad.DefaultPrinter = (expbdDevice as DEModuleDevice).PrinterPort.ConnectedDevice as PrinterDevice;
                            break;
                        }
                    }
                }

                // Default joint power supply
                PowerSupplyDevice pwrSpy = things as PowerSupplyDevice;
                if (pwrSpy != null)
                {
                    // Only the first power supply added becomes the ground-faulted supply.
                    if (ValmemexSession.CurrentPanel.GroundFaultedPowerSupply == null)
                        ValmemexSession.CurrentPanel.GroundFaultedPowerSupply = pwrSpy;
                }
                // Set glasssmashdetectorstyle to depend on location: ISL: If it is added to module 6 or 5 then  
                // it is a internal glass break.
                GlassBreakDevice glassDetect = things as GlassBreakDevice;
                if (glassDetect != null && glassDetect.ConnectedTo != null && glassDetect.ConnectedTo.ParentDevice != null &&
                    glassDetect.ConnectedTo.ParentDevice is EMIL120Device)
                {
                    // A glass break detector on position 5 or 6 of an EMIL120 is set to the Fire
                    // point type.
                    if( (glassDetect.ConnectedTo.StaticPosition == 6 ) ||
                        (glassDetect.ConnectedTo.StaticPosition == 5) )
                    {
                    glassDetect.FirstTime = true;
                    glassDetect.PointType = PointTypes.Fire;
                }
                }

            }
            else if (things is IDeviceContainer && connectTo is CALDELIOExtendedCoupler)
            {
                try
                {
                    IDeviceContainer devBlock = things as IDeviceContainer;
                    // A device block connects only to an CALDELIOExtendedCoupler. Its devices are
                    // renamed only when the connection succeeded and a current panel exists.
                    devBlock.ConnectTo(connectTo as CALDELIOExtendedCoupler);

                    if (devBlock.ConnectedTo != null)
                    {
                        foreach (Device eachDevice in devBlock.DeviceList)
                        {
                            if (ConfigBusinessRules.IncludeDeviceInLD(eachDevice) && ValmemexSession.CurrentPanel != null)
                            {
                                eachDevice.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(eachDevice);
                            }
                        }
                    }

                    //Update the area for device block because inside the function SetLocation, haven't handle this case.
                    Area blockArea = (connectTo as Device).Area;
                    // Setting the area to null and back forces it to be reapplied to the newly
                    // connected block.
                    if (blockArea != null)
                    {
                        (connectTo as Device).Area = null;
                        (connectTo as Device).Area = blockArea;
                    }
                }
                catch (Exception)
                {
                    (things as IDeviceContainer).Destroy();
                    throw;
                }

                // Generate CALDELIO based device address based on the new device connection
                (((connectTo as Device).ConnectedTo.ParentDevice as ZalnoNexDevice)).GenerateAllDeviceIdentifiers();
                // This assumes the coupler is connected directly under an ZalnoNexDevice. All
                // identifiers are regenerated first, then those for each device in the block.
                if ((things as IDeviceContainer).DeviceList != null)
                {
                    foreach (var eachDevice in (things as IDeviceContainer).DeviceList)
                    {
                        (((connectTo as Device).ConnectedTo.ParentDevice as ZalnoNexDevice)).GenerateDeviceIdentifiers(eachDevice);
                    }
                }
            }

            return things;
        }

        /// <summary>
        /// Defaults are added only to a siren or strobe whose output function list is still empty,
        /// so a device that already has functions is left unchanged. The display text picks between
        /// the report-failure defaults and the standard defaults, either in its plain form or in
        /// its "New ..." form.
        /// </summary>
        public static void AddOutputFunctionsforSirenStrobe(object obj, string displayText)
        {
            // set output funtion for Siren
            BellOutputDevice siren = obj as BellOutputDevice;
            if (siren != null && siren.OutputFunctions != null && siren.OutputFunctions.OutputFunctions != null &&
                siren.OutputFunctions.OutputFunctions.Count == 0)
            {
                // for Intrusion report fail
                if (displayText.Equals(GlobalizedResourceManager.GetString("SirenOnReportFailure")) ||
                    displayText.Equals(string.Format(GlobalizedResourceManager.GetString("New ITEM_NAME"), GlobalizedResourceManager.GetString("SirenOnReportFailure"))))
                {
                    // Siren functions are capped at 180 before automatic deactivation. The strobe
                    // functions below set no such limit.
                    OutputFunction func = OutputFunctionFactory.Make(OutputFunctionType.ExternalPanelIntrAndTamperAlarmReportFailureFunctionType, OutputFunctionScopeTypes.CommonMapping);
                    func.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalPanelIntrAndTamperAlarmReportFailure");
                    func.SilentRule = OutputSilentRuleTypes.None;
                    func.MaximumTimeBeforeDeactivation = 180;
                    func.OutputPattern = OutputPatternTypes.Continuous;
                    siren.OutputFunctions.AddOutputFunction(func);

                    func = OutputFunctionFactory.Make(OutputFunctionType.ExternalPanelAlarmReportFailureFunctionType, OutputFunctionScopeTypes.CommonMapping);
                    func.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalPanelAlarmReportFailure");
                    func.SilentRule = OutputSilentRuleTypes.None;
                    func.MaximumTimeBeforeDeactivation = 180;
                    func.OutputPattern = OutputPatternTypes.Continuous;
                    siren.OutputFunctions.AddOutputFunction(func);
                }
                else if (displayText.Equals(GlobalizedResourceManager.GetString("DeviceTypeName.BellOutputDevice")) ||
                    displayText.Equals(string.Format(GlobalizedResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(BellOutputDevice)))))
                {
                    OutputFunction func = OutputFunctionFactory.Make(OutputFunctionType.ExternalIntrusionAlarmFunctionType, OutputFunctionScopeTypes.CommonMapping);
                    func.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalIntrusionAlarm");
                    func.SilentRule = OutputSilentRuleTypes.None;
                    func.MaximumTimeBeforeDeactivation = 180;
                    func.OutputPattern = OutputPatternTypes.Continuous;
                    siren.OutputFunctions.AddOutputFunction(func);

                    func = OutputFunctionFactory.Make(OutputFunctionType.ExternalSystemTamperFunctionType, OutputFunctionScopeTypes.CommonMapping);
                    func.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalSystemTamper");
                    func.SilentRule = OutputSilentRuleTypes.None;
                    func.MaximumTimeBeforeDeactivation = 180;
                    func.OutputPattern = OutputPatternTypes.Continuous;
                    siren.OutputFunctions.AddOutputFunction(func);
                }
                // The bell test flag and the onboard tamper setting are applied even when the
                // display text matched neither set of defaults.
                siren.OutputFunctions.IncludeBellTest = true;
                siren.OutputFunctions.ActivateForOnboardTamper = ValmemexSession.CurrentPanel.OnboardTamperTobeReported;
            }

            // set output funtion fos Strobe
            StrobeOutputDevice strobe = obj as StrobeOutputDevice;
            if (strobe != null && strobe.OutputFunctions != null && strobe.OutputFunctions.OutputFunctions != null &&
                strobe.OutputFunctions.OutputFunctions.Count == 0)
            {
                // for Intrusion report fail
                if (displayText.Equals(GlobalizedResourceManager.GetString("StrobeOnReportFailure")) ||
                    displayText.Equals(string.Format(GlobalizedResourceManager.GetString("New ITEM_NAME"), GlobalizedResourceManager.GetString("StrobeOnReportFailure"))))
                {
                    OutputFunction func = OutputFunctionFactory.Make(OutputFunctionType.ExternalPanelIntrAndTamperAlarmReportFailureFunctionType, OutputFunctionScopeTypes.CommonMapping);
                    func.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalPanelIntrAndTamperAlarmReportFailure");
                    func.SilentRule = OutputSilentRuleTypes.None;
                    func.OutputPattern = OutputPatternTypes.Continuous;
                    strobe.OutputFunctions.AddOutputFunction(func);

                    func = OutputFunctionFactory.Make(OutputFunctionType.ExternalPanelAlarmReportFailureFunctionType, OutputFunctionScopeTypes.CommonMapping);
                    func.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalPanelAlarmReportFailure");
                    func.SilentRule = OutputSilentRuleTypes.None;
                    func.OutputPattern = OutputPatternTypes.Continuous;
                    strobe.OutputFunctions.AddOutputFunction(func);

                    strobe.OutputFunctions.IncludeBellTest = true;
                }
                else if (displayText.Equals(GlobalizedResourceManager.GetString("DeviceTypeName.StrobeOutputDevice")) ||
                         displayText.Equals(GlobalizedResourceManager.GetString("DeviceTypeName.FNS420RDevice")) ||
                    displayText.Equals(string.Format(GlobalizedResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(StrobeOutputDevice)))))
                {
                    OutputFunction func = OutputFunctionFactory.Make(OutputFunctionType.ExternalIntrusionAlarmFunctionType, OutputFunctionScopeTypes.CommonMapping);
                    func.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalIntrusionAlarm");
                    func.SilentRule = OutputSilentRuleTypes.None;
                    func.OutputPattern = OutputPatternTypes.Continuous;
                    strobe.OutputFunctions.AddOutputFunction(func);

                    func = OutputFunctionFactory.Make(OutputFunctionType.ExternalSystemTamperFunctionType, OutputFunctionScopeTypes.CommonMapping);
                    func.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalSystemTamper");
                    func.SilentRule = OutputSilentRuleTypes.None;
                    func.OutputPattern = OutputPatternTypes.Continuous;
                    strobe.OutputFunctions.AddOutputFunction(func);
                }

                strobe.OutputFunctions.IncludeBellTest = true;
            }
        }

        public override string ToString()
        {
            return m_DisplayText;
        }
    }
}
