/*
 * Turns one configured output device into the nested ConfigPackage tree that is sent to a panel.
 * The tree holds a header, flat Yes/No and numeric items, a DirectCommand sub-package, optional
 * list sub-packages, and one or more behavior entries for each output function. Almost every block
 * is gated on the current panel's firmware level read from ValmemexSession, so the same device
 * yields different packages for different firmware. The output-function list is exploded through
 * ConfigWriterHelper, filtered for keypad-mounted outputs, and then routed by scope and category
 * to the shared Create...Package builders of LDCfgManager. Items are appended in a fixed order and
 * state numbers come from list positions, so moving a step changes what the panel receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        /// <summary>
        /// Builds the configuration package for one output device, or returns null when the device
        /// is not an OutputDevice. Throughout this method, a disconnected session
        /// (!ValmemexSession.Connected) passes every "firmware at least X" check and fails every
        /// "firmware below X" check. Offline configuration is therefore built for the newest
        /// firmware feature set.
        /// </summary>
        private static ConfigPackage CreateOutputPackage(Device device)
        {
            #region Enable / Disable Outputs

            // Stays null for any device that is not an OutputDevice, and that null is what the
            // method returns, so a caller must be ready to receive no package at all.
            ConfigPackage outputPackage = null;
            // The as-cast gives null instead of throwing for other device kinds, and that is what
            // drives the null result. Later code mixes this typed reference with the untyped
            // device parameter; both refer to the same object, so a property read through either
            // one gives the same value.
            OutputDevice outputDevice = device as OutputDevice;
            // Set when the device matches any of the four sounder types checked in the
            // DirectCommand block. It does not record which type matched. It is then handed
            // unchanged to the function builders further down, except the onboard tamper item,
            // which passes false in that position.
            bool isFNB420ABOutput = false;
            // Only a BellOutputDevice at firmware 2.80 or above sets this. It is passed only to
            // the CreateOutputFunctionPackage calls, so the area-wide, user-specific,
            // internal-program-armed and recurring-condition builders never see it.
            bool isFireOutput = false;

            // Everything below runs only for output devices; for any other device, control goes
            // straight to the return with a null package and nothing is logged.
            if (outputDevice != null)
            {
                // Checking IsInfoEnabled first avoids formatting the message when info logging is
                // off. The debug messages further down use the same guard with IsDebugEnabled.
                if (m_Logger.IsInfoEnabled){
                    m_Logger.InfoFormat("Create output package for output {0} ({1})", outputDevice.SIID, outputDevice.Name);
                }

                // Output header
                if ((outputPackage = new ConfigPackage(GetLDType(outputDevice.DeviceType), outputDevice.NameSentToPanel, "0.1.1")) != null)
                {
                    // The header is built from the LD type derived from the device type, the
                    // panel-facing name and a fixed format string; the SIID is set afterwards
                    // because this constructor overload does not take it.
                    outputPackage.SIID = outputDevice.SIID;

                    // Append the Output type
                    outputPackage.AddItem(new VALMEMEXItem("OutputType", Reflection.GetType(device).Name));

                    // General device information
                    outputPackage.AddItems(CreateDeviceInfoPackages("OutputDeviceInfo", "OutputStateMap", new DeviceInfo(device), outputDevice.SerialNumberPanelFormat, "0000"));

                    // Append the 'DetectOutputTrigger' value
                    outputPackage.AddItem(new ConfigItem("DetectOutputTrigger", (outputDevice.DetectOutputTrigger ? "Yes" : "No")));

                    // Append the 'IncludeBellTest' flag
                    outputPackage.AddItem(new VALMEMEXItem("IncludeBellTest", (outputDevice.OutputFunctions.IncludeBellTest ? "Yes" : "No")));

                    // Append the 'ReverseLogic' flag
                    outputPackage.AddItem(new ConfigItem("ReverseLogic", (outputDevice.OutputFunctions.LogicLevelDefinition == LogicLevelDefinitionTypes.Normal ? "No" : "Yes")));

                    // Append the 'ActivateForOnboardTamper' flag
                    if (outputDevice is BellOutputDevice)
                        outputPackage.AddItem(new VALMEMEXItem("ActivateForOnboardTamper", (outputDevice.OutputFunctions.ActivateForOnboardTamper ? "Yes" : "No")));

                    // Direct command properties
                    ConfigPackage directCommand;
                    // Builds the DirectCommand sub-package in three stages: fixed settings, then
                    // sounder-type settings, then an optional keypad-speaker pattern. It becomes
                    // part of the output package only when it is added at the end of this block.
                    if ((directCommand = new ConfigPackage("DirectCommand", "")) != null)
                    {
                        // MaxOnTime is filled from OffTimerPeriod through plain ToString, so the
                        // panel receives the stored number exactly as the device model holds it,
                        // with no unit conversion here.
                        directCommand.AddItem(new ConfigItem("MaxOnTime", outputDevice.OffTimerPeriod.ToString()));
                        // Enum-valued settings are converted by the matching ConvertToConfigString
                        // helper rather than by ToString, so the silent rule and the default
                        // pattern use the config spelling those helpers define.
                        directCommand.AddItem(new ConfigItem("SilentAlarmRule", OutputSilentRuleOptions.ConvertToConfigString(outputDevice.SilentAlarmRule)));
                        directCommand.AddItem(new ConfigItem("DefaultActivationPattern", OutputPatternOptions.ConvertToConfigString(outputDevice.DefaultActivation)));

                        // The four sounder checks are separate if statements, not an else-if
                        // chain. Each matching check appends its own ActivationPattern and
                        // SounderVolume pair, and all four write the same two item names.
                        if (outputDevice is FNB420ABDevice)
                        {
                            directCommand.AddItem(new ConfigItem("ActivationPattern", OutputPatternOptions.ConvertToConfigString((outputDevice as FNB420ABDevice).OutputPattern)));

                            directCommand.AddItem(new ConfigItem("SounderVolume", (outputDevice as FNB420ABDevice).SounderVolume.ToString()));
                            // Marks the output as a sounder for the builders below; the three
                            // checks that follow set the same flag, so the value says only that
                            // some sounder type matched.
                            isFNB420ABOutput = true;
                        }

                        if (outputDevice is FNB420BSDevice)
                        {
                            directCommand.AddItem(new ConfigItem("ActivationPattern", OutputPatternOptions.ConvertToConfigString((outputDevice as FNB420BSDevice).OutputPattern)));
                            directCommand.AddItem(new ConfigItem("SounderVolume", (outputDevice as FNB420BSDevice).SounderVolume.ToString()));
                            isFNB420ABOutput = true;
                        }

                        if (outputDevice is FNB420UBSDevice)
                        {
                            directCommand.AddItem(new ConfigItem("ActivationPattern", OutputPatternOptions.ConvertToConfigString((outputDevice as FNB420UBSDevice).OutputPattern)));
                            directCommand.AddItem(new ConfigItem("SounderVolume", (outputDevice as FNB420UBSDevice).SounderVolume.ToString()));
                            isFNB420ABOutput = true;
                        }

                        // Same pair as the three checks above; the only difference is which typed
                        // OutputPattern and SounderVolume property is read after the cast.
                        if (outputDevice is FNB420UABDevice)
                        {
                            directCommand.AddItem(new ConfigItem("ActivationPattern", OutputPatternOptions.ConvertToConfigString((outputDevice as FNB420UABDevice).OutputPattern)));
                            directCommand.AddItem(new ConfigItem("SounderVolume", (outputDevice as FNB420UABDevice).SounderVolume.ToString()));
                            isFNB420ABOutput = true;
                        }

                        // bell outputs are treated as fire outputs from 2.80 on,
                        // or when the panel hasn't been connected yet
                        if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV280) || !ValmemexSession.Connected)
                        {
                            // isFireOutput is set inside the DirectCommand block but adds no
                            // DirectCommand item. Only the later CreateOutputFunctionPackage calls
                            // read it.
                            if (outputDevice is BellOutputDevice)
                                isFireOutput = true;
                        }

                        // in 2.20 or newer
                        if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV220) || !ValmemexSession.Connected)
                        {
                            // and if it is a speaker connected to a keypad
                            if (outputDevice is SpeakerOutputDevice && outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice != null && outputDevice.ConnectedTo.ParentDevice is SystemKeypadDevice)
                            {
                                // send down a soft beep activation pattern
                                directCommand.AddItem(new ConfigItem("ActivationPattern", OutputPatternOptions.ConvertToConfigString(OutputPatternTypes.LightAcousticPattern)));
                            }
                        }

                        // Attaches the finished DirectCommand as a nested item. All of its items
                        // must be added before this point, because nothing in the method adds to
                        // directCommand afterwards.
                        outputPackage.AddItem(directCommand);
                    }

                    // Activation delay
                    outputPackage.AddItem(new VALMEMEXItem("ActivationDelay", outputDevice.ActivationDelay.ToString()));

                    // For 0.80 or newer
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV80) || !ValmemexSession.Connected)
                    {
                        // Activation flag
                        outputPackage.AddItem(new ConfigItem("TurnOffOnlyWhenMaxTimerExpires", string.Format(m_YesNoFormatter, "{0:YES/NO}", outputDevice.TurnOffOnlyWhenMaxTimerExpires)));

                        // The AND-ING flag
                        if (outputDevice.OutputTurnOnLogic == AndOrTypes.AND)
                            outputPackage.AddItem(new ConfigItem("OutputANDLogic", string.Format(m_YesNoFormatter, "{0:YES/NO}", true)));
                        else
                            outputPackage.AddItem(new ConfigItem("OutputANDLogic", string.Format(m_YesNoFormatter, "{0:YES/NO}", false)));

                        // Activation Delay Time
                        outputPackage.AddItem(new ConfigItem("OutputActivationDelay", outputDevice.ActivationDelayTime.ToString()));

                        // For outputs on a PowerSupplyDevice, IsPanelWideLD takes the power
                        // supply's own PanelWideLD flag. The three onboard speaker positions are
                        // excluded, so outputs there get no IsPanelWideLD item from this test.
                        if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is PowerSupplyDevice
                            && (device.ConnectedTo.StaticPosition != (int)OUTPORT_MAP.ONBOARD_DDIF_SPEAKER_1
                            && device.ConnectedTo.StaticPosition != (int)OUTPORT_MAP.ONBOARD_DDIF_SPEAKER_2
                            && device.ConnectedTo.StaticPosition != (int)OUTPORT_MAP.ONBOARD_DDIF_SPEAKER_3
                            ))
                        {
                            // The value is read from the parent cast to PowerSupplyDevice, not
                            // from the output, so every output on the same power supply reports
                            // the same flag.
                            outputPackage.AddItem(new ConfigItem("IsPanelWideLD", string.Format(m_YesNoFormatter, "{0:YES/NO}", (device.ConnectedTo.ParentDevice as PowerSupplyDevice).PanelWideLD)));
                        }

                        // For a DEModuleDevice only outports 4, 5 and 6 qualify. Here the value is
                        // the output's own PanelWideLD rather than the parent's, and an output on
                        // any other kind of parent gets no IsPanelWideLD item at all.
                        if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is DEModuleDevice
                                && (device.ConnectedTo.StaticPosition == (int)OUTPORT_MAP.DEM_DEVICE_OUTPORT_4
                                || device.ConnectedTo.StaticPosition == (int)OUTPORT_MAP.DEM_DEVICE_OUTPORT_5
                                || device.ConnectedTo.StaticPosition == (int)OUTPORT_MAP.DEM_DEVICE_OUTPORT_6
                                ))
                        {
                            outputPackage.AddItem(new ConfigItem("IsPanelWideLD", string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                device.PanelWideLD)));
                        }

                        // The virtual point list is written inside the firmware 0.80 block. The
                        // virtual area list follows later under its own, higher firmware
                        // threshold, so a 0.80 to 1.40 panel receives the points but not the
                        // areas.
                        if (device is VirtualOutputDevice)
                        {
                            VirtualOutputDevice virtualOutput = device as VirtualOutputDevice;
                            if (virtualOutput != null)
                            {
                                // A null or empty point list produces no VirtualPtsList package at
                                // all rather than an empty one, so the panel cannot tell "no
                                // points" from "not a virtual output" by this package alone.
                                if (
                                    virtualOutput.VirtualPointListPP != null
                                    && virtualOutput.VirtualPointListPP.Count > 0
                                )
                                {
                                    ConfigPackage virtualPtsListPackage = new ConfigPackage("VirtualPtsList", "Virtual Pt List");
                                    if (virtualPtsListPackage != null)
                                    {
                                        // Writes one VirtualPointID item per point, in list order.
                                        // For example, a list of three points gives three
                                        // VirtualPointID items carrying the first, second and
                                        // third point's SIID.
                                        for (int i = 0; i < virtualOutput.VirtualPointListPP.Count; i++)
                                        {
                                            virtualPtsListPackage.AddItem(new ConfigItem("VirtualPointID", virtualOutput.VirtualPointListPP[i].SIID));
                                        }

                                        // The list package is attached only after it holds at
                                        // least one point, which the Count test above guarantees.
                                        outputPackage.AddItem(virtualPtsListPackage);
                                    }
                                }
                            }
                        }
                    }

                    // if greater than 1.00 firmware revision, Append isFeedback device info
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV100) || !ValmemexSession.Connected)
                    {
                        // From firmware 1.00 the two older sounder types also get top-level
                        // SounderDeviceVolume and SounderDevicePatternType items. These carry the
                        // same OutputPattern and SounderVolume values already written as
                        // ActivationPattern and SounderVolume in DirectCommand.
                        if (device is FNB420ABDevice || device is FNB420BSDevice)
                        {
                            // The empty pattern and zero volume are only starting values; the
                            // outer type test guarantees that at least one of the two assignments
                            // below replaces them.
                            string OutputPatternType = "";
                            int SounderVolume = 0;
                            if (device is FNB420ABDevice)
                            {
                                OutputPatternType = OutputPatternOptions.ConvertToConfigString((device as FNB420ABDevice).OutputPattern);
                                SounderVolume = (device as FNB420ABDevice).SounderVolume;
                            }
                            // Checked after the first type, so for an object that matched both
                            // type tests, the values from this second cast are the ones written.
                            if (device is FNB420BSDevice)
                            {
                                OutputPatternType = OutputPatternOptions.ConvertToConfigString((device as FNB420BSDevice).OutputPattern);
                                SounderVolume = (device as FNB420BSDevice).SounderVolume;
                            }
                            outputPackage.AddItem(new VALMEMEXItem("SounderDeviceVolume", SounderVolume.ToString()));
                            outputPackage.AddItem(new VALMEMEXItem("SounderDevicePatternType", OutputPatternType));
                        }

                        // Feedback items apply only to outputs on an FLM420RHVDevice. The parent's
                        // settings for the output's position decide whether a timeout and a
                        // feedback input are written, and a position other than PL01 or PL02 adds
                        // nothing.
                        if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is FLM420RHVDevice)
                        {
                            if (device.ConnectedTo.StaticPosition == (int)FLM420RHVChildFields.PL01)
                            {
                                // FeedbackTimeOut is written whenever Feedback1 is set to Input.
                                // FeedbackInput is written only when PL01Port exists and holds a
                                // PointDevice, so the timeout can appear without an input.
                                if ((device.ConnectedTo.ParentDevice as FLM420RHVDevice).Feedback1 == FeedbackTypes.Input)
                                {
                                    outputPackage.AddItem(new ConfigItem("FeedbackTimeOut", (device.ConnectedTo.ParentDevice as FLM420RHVDevice).Input1FeedbackTimeout.ToString()));
                                    if ((device.ConnectedTo.ParentDevice as FLM420RHVDevice).PL01Port != null && (device.ConnectedTo.ParentDevice as FLM420RHVDevice).PL01Port.ConnectedDevice is PointDevice)
                                    {
                                        // The feedback input is named by the SIID of the point
                                        // device on the paired port, not by the port itself.
                                        outputPackage.AddItem(new ConfigItem("FeedbackInput", (device.ConnectedTo.ParentDevice as FLM420RHVDevice).PL01Port.ConnectedDevice.SIID));
                                    }
                                }
                            }

                            // Mirrors the PL01 branch using Feedback2, Input2FeedbackTimeout and
                            // PL02Port. One output sits at one static position, so at most one of
                            // the two branches runs.
                            if (device.ConnectedTo.StaticPosition == (int)FLM420RHVChildFields.PL02)
                            {
                                if ((device.ConnectedTo.ParentDevice as FLM420RHVDevice).Feedback2 == FeedbackTypes.Input)
                                {
                                    outputPackage.AddItem(new ConfigItem("FeedbackTimeOut", (device.ConnectedTo.ParentDevice as FLM420RHVDevice).Input2FeedbackTimeout.ToString()));
                                    if ((device.ConnectedTo.ParentDevice as FLM420RHVDevice).PL02Port != null && (device.ConnectedTo.ParentDevice as FLM420RHVDevice).PL02Port.ConnectedDevice is PointDevice)
                                    {
                                        outputPackage.AddItem(new ConfigItem("FeedbackInput", (device.ConnectedTo.ParentDevice as FLM420RHVDevice).PL02Port.ConnectedDevice.SIID));
                                    }
                                }
                            }
                        }
                    }

                    // Outputs Areas
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV140) || !ValmemexSession.Connected)
                    {
                        // The areas of a virtual output are written as AreasList from firmware
                        // 1.40. As with the point list, a null or empty area list emits no
                        // package.
                        if (device is VirtualOutputDevice)
                        {
                            VirtualOutputDevice virtualOutput = device as VirtualOutputDevice;
                            if (virtualOutput != null)
                            {
                                if (
                                    virtualOutput.VirtualOutputAreaListPP != null
                                    && virtualOutput.VirtualOutputAreaListPP.Count > 0
                                )
                                {
                                    ConfigPackage areaListPackage = new ConfigPackage("AreasList", "Area List");
                                    if (areaListPackage != null)
                                    {
                                        for (int i = 0; i < virtualOutput.VirtualOutputAreaListPP.Count; i++)
                                        {
                                            // Each area contributes one AreaSIID item in list
                                            // order; two areas give two AreaSIID items.
                                            areaListPackage.AddItem(new ConfigItem("AreaSIID", virtualOutput.VirtualOutputAreaListPP[i].SIID));
                                        }

                                        outputPackage.AddItem(areaListPackage);
                                    }
                                }
                            }
                        }
                    }

                    // The two remaining sounder types get the same top-level volume and pattern
                    // pair as the 1.00 block, but only from firmware 1.80. Between 1.00 and 1.80
                    // these two types therefore carry the values only inside DirectCommand.
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV180) || !ValmemexSession.Connected)
                    {
                        if (device is FNB420UBSDevice || device is FNB420UABDevice)
                        {
                            string OutputPatternType = "";
                            int SounderVolume = 0;
                            // UAB is checked before UBS here, the reverse of their order in the
                            // DirectCommand block; for an object matching both, the UBS values
                            // assigned second are kept.
                            if (device is FNB420UABDevice)
                            {
                                OutputPatternType = OutputPatternOptions.ConvertToConfigString((device as FNB420UABDevice).OutputPattern);
                                SounderVolume = (device as FNB420UABDevice).SounderVolume;
                            }
                            if (device is FNB420UBSDevice)
                            {
                                OutputPatternType = OutputPatternOptions.ConvertToConfigString((device as FNB420UBSDevice).OutputPattern);
                                SounderVolume = (device as FNB420UBSDevice).SounderVolume;
                            }
                            outputPackage.AddItem(new VALMEMEXItem("SounderDeviceVolume", SounderVolume.ToString()));
                            outputPackage.AddItem(new VALMEMEXItem("SounderDevicePatternType", OutputPatternType));
                        }
                    }
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV280) || !ValmemexSession.Connected)
                    {
                        // From firmware 2.80, only outputs whose parent is a SystemKeypadDevice
                        // get ModifyBehaviorItems, formatted through m_YesNoFormatter like the
                        // other YES/NO items.
                        if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is SystemKeypadDevice)
                        {
                            outputPackage.AddItem(new VALMEMEXItem("ModifyBehaviorItems", string.Format(m_YesNoFormatter, "{0:YES/NO}", outputDevice.ModifyBehaviorItems)));
                        }
                    }

                    // Get a list of all functions
                    // Append the 'OutputFunctions' info
                    IList<OutputFunction> functions = ConfigWriterHelper.ExplodeOutputFunctions(outputDevice.OutputFunctions.OutputFunctionList);
					
                    // The logged count is the count of the generic explosion. For keypad outputs
                    // the list may be replaced just below, so the number actually processed can
                    // differ from the number logged.
                    if( m_Logger.IsDebugEnabled ){
                        m_Logger.DebugFormat("Create {0} behavior items for output {1} ({2})", functions.Count, outputDevice.Name, outputDevice.SIID);
                    }

                    // These three values are worked out once, before the loop, and read both
                    // inside it and after it for the keypad-only steps, including the keypad
                    // speaker chime at the end.
                    bool device_is_on_keypad = false;
                    bool keypad_use_advanced_led_scope_feature = false;
                    SystemKeypadDevice keypad_device = null;
                    // An output with no ConnectedTo is treated as a non-keypad output, keeps the
                    // generic explosion and goes through the non-keypad branches below.
                    if (outputDevice.ConnectedTo != null)
                    {
                        // The as-cast keeps the keypad reference itself. A non-keypad parent
                        // leaves keypad_device null and device_is_on_keypad false, which is what
                        // lets later code read keypad_device whenever device_is_on_keypad is true.
                        keypad_device = outputDevice.ConnectedTo.ParentDevice as SystemKeypadDevice;
                        if (keypad_device != null)
                        {
                            device_is_on_keypad = true;
                            // Below firmware 0.40 on a connected panel, keypad outputs keep the
                            // generic explosion and KeypadLEDScope is never read.
                            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV40) || !ValmemexSession.Connected)
                            {
                                // Only the Advanced scope turns the flag on; every other
                                // KeypadLEDScope value leaves it false.
                                if (keypad_device.KeypadLEDScope == KeypadLEDScopeTypes.Advanced){
                                    keypad_use_advanced_led_scope_feature = true;
                                } else{
                                    keypad_use_advanced_led_scope_feature = false;
                                }
                                // Replaces the whole function list. From here on every use of
                                // functions, including the loop bound and the Bell Test and tamper
                                // state numbers, works on the keypad explosion.
                                functions = ConfigWriterHelper.ExplodeOutputFunctionsKeypad(outputDevice.OutputFunctions.OutputFunctionList, keypad_device, keypad_use_advanced_led_scope_feature);
                            }
                        }
                    }

                    // Each pass either skips the function with continue or appends one or more
                    // packages. A skipped function still uses up its index, so state numbers
                    // follow list positions, not the number of entries written.
                    for (int count = 0; count < functions.Count; count++)
                    {
                        // The state number is the one-based list position: the first function gets
                        // 1 and the fifth gets 5. For some alarm types, keypad speakers and
                        // third-LED outputs override it to 1 further down.
                        int power_available_output_function_state = count + 1;

                        if (device_is_on_keypad)
                        {
                            // Below firmware 0.40 on a connected panel, the four summary and
                            // external-panel report types are dropped for keypad outputs, and
                            // their state number is left unused.
                            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.ModStatusV40) && ValmemexSession.Connected)
                            {
                                if (functions[count].FunctionType == OutputFunctionType.SummaryBypassFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.SummaryBlockFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.ExternalPanelIntrAndTamperAlarmReportFailureFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.ExternalPanelAlarmReportFailureFunctionType
                                    )
                                {
                                    // do not build advanced output functions that are not supported on older firmware
                                    continue;
                                }
                            }

                            // Below firmware 1.00 the four fire alarm and fire trouble types are
                            // also dropped for keypad outputs. These checks apply to every output
                            // on the keypad, not only speakers.
                            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.ModStatusV100) && ValmemexSession.Connected)
                            {
                                if (functions[count].FunctionType == OutputFunctionType.ExternalFireAlarmFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.InternalFireAlarmFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.ExternalFireTroubleFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.InternalFireTroubleFunctionType
                                    )
                                {
                                    continue;
                                }
                            }

                            // For keypad speakers, hold-up and amok functions each face two gates:
                            // a firmware minimum and a switch on the keypad. If either one fails,
                            // the function is skipped.
                            if (outputDevice is SpeakerOutputDevice)
                            {
                                if (functions[count].FunctionType == OutputFunctionType.HoldUpAlarmFunctionType
                                    )
                                {
                                    // Hold-up needs firmware 1.40 when connected.
                                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.ModStatusV140) && ValmemexSession.Connected)
                                    {
                                        continue;
                                    }

                                    // The null test cannot fail here, because keypad_device is set
                                    // whenever device_is_on_keypad is true, so only
                                    // EnableOutputsOnHoldUp decides.
                                    if (keypad_device != null && !keypad_device.EnableOutputsOnHoldUp)
                                    {
                                        continue;
                                    }
                                }

                                // Amok needs firmware 3.20 when connected, plus the keypad's
                                // EnableSpeakerOnAmokAlarm switch.
                                if (functions[count].FunctionType == OutputFunctionType.AmokAlarmFunctionType
                                    )
                                {
                                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.ModStatusV320) && ValmemexSession.Connected)
                                    {
                                        continue;
                                    }

                                    if (keypad_device != null && !keypad_device.EnableSpeakerOnAmokAlarm)
                                        continue;
                                }
                            }

                            // This second speaker block changes the function objects themselves by
                            // overwriting SilentRule on functions[count]. The builders below
                            // therefore read the keypad's rule instead of the one set on the
                            // function.
                            if (outputDevice is SpeakerOutputDevice)
                            {
                                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV140 ) || !ValmemexSession.Connected)
                                {
                                    if (keypad_device != null)
                                        functions[count].SilentRule = keypad_device.KeypadSilentRule;
                                }
                                else
                                {
                                    // pre 1.40, forces the keypad silent rule to be 'Disabled'
                                    functions[count].SilentRule = OutputSilentRuleTypes.Disabled;
                                }

                                // Runs after the general assignment, so for amok functions from
                                // firmware 3.20 KeypadSilentRuleAmok replaces the KeypadSilentRule
                                // just set. Swapping the two blocks would leave amok with the
                                // general keypad rule.
                                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV320 ) || !ValmemexSession.Connected)
                                {
                                    if( keypad_device != null ){
                                        if (functions[count].FunctionType == OutputFunctionType.AmokAlarmFunctionType)
                                        {
                                            functions[count].SilentRule = keypad_device.KeypadSilentRuleAmok;
                                        }
                                    }
                                }

                                // These six alarm-class types on a keypad speaker all use state 1
                                // instead of their list position. For example, a hold-up alarm at
                                // index 3 is written with state "1", not "4".
                                if (functions[count].FunctionType == OutputFunctionType.ExternalFireAlarmFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.InternalFireAlarmFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.HoldUpAlarmFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.ExternalSystemTamperFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.InternalSystemTamperFunctionType
                                    || functions[count].FunctionType == OutputFunctionType.AmokAlarmFunctionType
                                    )
                                {
                                    power_available_output_function_state = 1;
                                }
                            }

                            // LED outputs get the same state-1 override for the same six types,
                            // but only when wired to the keypad's ThirdLedPort; other LED ports
                            // keep their list position.
                            if (outputDevice is LEDOutputDevice || outputDevice is LEDOutputDeviceforATG420)
                            {
                                if (outputDevice.ConnectedTo != null
                                    && outputDevice.ConnectedTo == keypad_device.ThirdLedPort)
                                {
                                    if (functions[count].FunctionType == OutputFunctionType.ExternalFireAlarmFunctionType
                                        || functions[count].FunctionType == OutputFunctionType.InternalFireAlarmFunctionType
                                        || functions[count].FunctionType == OutputFunctionType.HoldUpAlarmFunctionType
                                        || functions[count].FunctionType == OutputFunctionType.ExternalSystemTamperFunctionType
                                        || functions[count].FunctionType == OutputFunctionType.InternalSystemTamperFunctionType
                                        || functions[count].FunctionType == OutputFunctionType.AmokAlarmFunctionType
                                        )
                                    {
                                        power_available_output_function_state = 1;
                                    }
                                }
                            }
                        }

                        // Per-function inputs for the builders, reset on every pass. areas starts
                        // empty, sourceIID empty and systemKeypads empty, and the switch fills
                        // only the one that its scope uses.
                        List<Area> areas = new List<Area>();
                        string sourceIID = string.Empty;
                        List<SystemKeypadDevice> systemKeypads = new List<SystemKeypadDevice>();

                        // The scope decides where areas or keypads come from. Any scope not listed
                        // throws, which abandons the whole output package rather than just this
                        // function.
                        switch (functions[count].Scope)
                        {
                            #region Panel

                            // Both panel-level scopes use the panel's ControlPanelArea as their
                            // single area.
                            case OutputFunctionScopeTypes.PanelWide:
                            case OutputFunctionScopeTypes.PanelTriggeringDevice:
                                areas.Add(outputDevice.Panel.ControlPanelArea);

                                break;

                            #endregion Panel

                            #region Area

                            case OutputFunctionScopeTypes.AreaWide:
                                // Copies the function's SourceAreaListPP into a new list after
                                // casting the function to AreaWideOutputFunction, the subclass
                                // that carries it for this scope.
                                areas = new List<Area>(((functions[count] as AreaWideOutputFunction).SourceAreaListPP));
                                break;       

                            #endregion Area

                            #region Device

                            case OutputFunctionScopeTypes.DeviceSpecific:
                                // must have a source to source device
                                DeviceSpecificOutputFunction deviceSpecificFunction = functions[count] as DeviceSpecificOutputFunction;
                                // A device-specific function without a SourceDevice is skipped.
                                // Inside a switch, continue moves to the next pass of the
                                // enclosing for loop, so nothing at all is written for it.
                                if (deviceSpecificFunction.SourceDevice == null)
                                    continue;

                                // The source device supplies both the SIID passed on as sourceIID
                                // and the single area added to the list.
                                sourceIID = deviceSpecificFunction.SourceDevice.SIID;
                                areas.Add(deviceSpecificFunction.SourceDevice.Area);
                                break;
                            #endregion Device

                            #region IPA

                            case OutputFunctionScopeTypes.InternalProgramSpecific:
                                // IPA functions read their areas through
                                // KeypadSpecificOutputFunction. The dispatch below still requires
                                // the first area to be non-null before it writes their alarm
                                // packages.
                                areas = new List<Area>(((functions[count] as KeypadSpecificOutputFunction).SourceAreaListPP));
                                break;            
                            #endregion IPA
                            
                            #region User
                            
                            case OutputFunctionScopeTypes.UserSpecific:
                                // UserSpecific fills systemKeypads and leaves areas empty. Only
                                // the user-specific builder reads the keypad list.
                                systemKeypads = new List<SystemKeypadDevice>((functions[count] as UserSpecificOutputFunction).SystemKeypadDeviceListPP);
                                break;

                            #endregion  User
                            default:
                                // A scope value that is not handled here must be added to this
                                // switch before any device using it can be exported.
                                throw new ApplicationException("Unhandled Scope");
                        };

                        if( m_Logger.IsDebugEnabled ){
                            m_Logger.DebugFormat("Calling CreateOutputFunctionPackage for function {0} of type {1}", functions[count].Name, functions[count].FunctionType);
                        }

                        // InternalProgramArmed is tested before scope, so any function of this
                        // type that gets past the switch takes this path whatever its scope. It
                        // produces one item that uses the function's Priority and the panel's
                        // ControlPanelArea instead of the areas worked out above.
                        if (functions[count].FunctionType == OutputFunctionType.InternalProgramArmedFunctionType)
                        {
                            IPSpecificOutputFunction IPSpecific = functions[count] as IPSpecificOutputFunction;

                            outputPackage.AddItem(CreateInternalProgramArmedBehaviorItem(
                                IPSpecific.Name
                                , IPSpecific.MaximumTimeBeforeDeactivation.ToString()
                                , IPSpecific.SilentRule
                                , IPSpecific.OutputPattern
                                , IPSpecific.SingleRingEnabled
                                , IPSpecific.FunctionType.Name
                                , IPSpecific.Category
                                , outputDevice.Panel.ControlPanelArea
                                , IPSpecific.InternalPrograms.InternalProgram
                                , IPSpecific.Priority.ToString()
                                , Reflection.GetType(outputDevice)
                                , IPSpecific.Guid.ToString()
                                , IPSpecific.LogicLevelDefinition
                                , IPSpecific.SounderVolume,isFNB420ABOutput
                                ));
                        } else if (functions[count].Scope == OutputFunctionScopeTypes.AreaWide && functions[count].Category == OutputFunctionCategoryTypes.AlarmNonAlarm)
                        {
                            // Area-wide alarm functions expand into several packages through
                            // AddPackages. From firmware 1.10 the 1375 builder replaces the
                            // standard one, but only for the types that
                            // IsChangedFunctionTypein1375 accepts. The true argument is what
                            // separates this path from the IPA path below, which passes false.
                            if (((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV110) || !ValmemexSession.Connected)
                                && IsChangedFunctionTypein1375(functions[count].FunctionType.Name))
                            {
                                outputPackage.AddPackages(
                                          CreateAreaWideAlarmOutputFunctionPackagesfor1375(
                                          functions[count].Name
                                          , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                          , functions[count].SilentRule
                                          , functions[count].OutputPattern
                                          , functions[count].SingleRingEnabled
                                          , functions[count].FunctionType.Name
                                          , areas
                                          , power_available_output_function_state.ToString()
                                          , Reflection.GetType(outputDevice)
                                          , functions[count].Guid.ToString()
                                          , true
                                          , functions[count].LogicLevelDefinition,functions[count].SounderVolume,isFNB420ABOutput)
                                          );
                            }
                            else
                            {
                                outputPackage.AddPackages(
                                          CreateAreaWideAlarmOutputFunctionPackages(
                                          functions[count].Name
                                          , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                          , functions[count].SilentRule
                                          , functions[count].OutputPattern
                                          , functions[count].SingleRingEnabled
                                          , functions[count].FunctionType.Name
                                          , areas
                                          , power_available_output_function_state.ToString()
                                          , Reflection.GetType(outputDevice)
                                          , functions[count].Guid.ToString()
                                          , true
                                          , functions[count].LogicLevelDefinition,functions[count].SounderVolume,isFNB420ABOutput)
                                          );
                            }
                        }
                        else if (functions[count].Scope == OutputFunctionScopeTypes.InternalProgramSpecific && functions[count].Category == OutputFunctionCategoryTypes.AlarmNonAlarm)
                        {
                            // IPA alarm functions with no areas, or with a null first area,
                            // produce nothing in the dispatch. The same test guards the pre-1.10
                            // extra items further down.
                            if (areas != null && areas.Count > 0 && areas[0] != null)
                            {
                                if (((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV110) || !ValmemexSession.Connected)
                                    && IsChangedFunctionTypein1375(functions[count].FunctionType.Name))
                                {
                                    outputPackage.AddPackages(
                                              CreateAreaWideAlarmOutputFunctionPackagesfor1375(
                                              functions[count].Name
                                              , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                              , functions[count].SilentRule
                                              , functions[count].OutputPattern
                                              , functions[count].SingleRingEnabled
                                              , functions[count].FunctionType.Name
                                              , areas
                                              , power_available_output_function_state.ToString()
                                              , Reflection.GetType(outputDevice)
                                              , functions[count].Guid.ToString()
                                              , false
                                              , functions[count].LogicLevelDefinition,functions[count].SounderVolume,isFNB420ABOutput)
                                              );
                                }
                                else
                                {
                                    outputPackage.AddPackages(
                                              CreateAreaWideAlarmOutputFunctionPackages(
                                              functions[count].Name
                                              , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                              , functions[count].SilentRule
                                              , functions[count].OutputPattern
                                              , functions[count].SingleRingEnabled
                                              , functions[count].FunctionType.Name
                                              , areas
                                              , power_available_output_function_state.ToString()
                                              , Reflection.GetType(outputDevice)
                                              , functions[count].Guid.ToString()
                                              , false
                                              , functions[count].LogicLevelDefinition, functions[count].SounderVolume, isFNB420ABOutput)
                                              );
                                }
                            }
                        }
                        else if (functions[count].Scope == OutputFunctionScopeTypes.UserSpecific)
                        {
                            // User-specific functions pass the scope as its ToString text, plus
                            // the function's UserActiveOutputFunctionUser and the keypad list.
                            // Neither areas nor sourceIID is used.
                            outputPackage.AddPackages(
                                                    CreateUserSpecificOutputFunctionPackages(
                                                    functions[count].Name
                                                    , functions[count].FunctionType.Name
                                                    , OutputFunctionScopeTypes.UserSpecific.ToString()
                                                    , functions[count].Guid.ToString()                        
                                                    , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                    , functions[count].SilentRule
                                                    , functions[count].OutputPattern
                                                    , systemKeypads
                                                    , power_available_output_function_state.ToString()
                                                    , (functions[count] as UserSpecificOutputFunction).UserActiveOutputFunctionUser
                                                    , functions[count].LogicLevelDefinition,functions[count].SounderVolume,isFNB420ABOutput)
                                                    );
                        }
                        else
                        {

                            // Every other combination becomes a single item built from areas and
                            // sourceIID. This covers panel-wide and device-specific functions, and
                            // area-wide or IPA functions outside the AlarmNonAlarm category.
                            outputPackage.AddItem(CreateOutputFunctionPackage(
                                                         functions[count].Name
                                                         , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                         , functions[count].SilentRule
                                                         , functions[count].OutputPattern
                                                         , functions[count].SingleRingEnabled
                                                         , functions[count].FunctionType.Name
                                                         , functions[count].Category
                                                         , functions[count].Scope
                                                         , areas
                                                         , sourceIID
                                                         , power_available_output_function_state.ToString()
                                                         , Reflection.GetType(outputDevice)
                                                         , functions[count].Guid.ToString()
                                                         , functions[count].LogicLevelDefinition, functions[count].SounderVolume, isFNB420ABOutput,isFireOutput)
                                                         );
                        }

                        // The following Output Functions need to be included in the generic configuration on the system keypad device
                        // that the output resides on in addition to generic configuration on the panel.
                        // ------------------------
                        //  1.	Device Fire Alarm Reset
                        //  2.	Device Watch(Chime)
                        //  3.	Disable System Speaker
                        //  4.	Silence Lockout Reset
                        if (device_is_on_keypad)
                        {
                            // For keypad outputs, panel-wide functions in these three categories
                            // get a second entry besides the one from the dispatch above; which
                            // kind depends on whether the output is on the keypad's speaker port.
                            if (functions[count].Scope == OutputFunctionScopeTypes.PanelWide
                                && (functions[count].Category == OutputFunctionCategoryTypes.AlarmNonAlarm
                                    || functions[count].Category == OutputFunctionCategoryTypes.Behaviors
                                    || functions[count].Category == OutputFunctionCategoryTypes.ResetSilence))
                            {
                                // Outputs on the keypad's SpeakerPort get a recurring-condition
                                // entry. Any other keypad port gets a further plain function
                                // package, built with the extra true argument and the same state
                                // number as the dispatch entry.
                                if (outputDevice.ConnectedTo == keypad_device.SpeakerPort)
                                {
                                    // From firmware 0.80 the recurring condition is merged into
                                    // the BehaviorItem package that already carries the function's
                                    // name. Before 0.80 a separate recurring package is added
                                    // instead.
                                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV80) || !ValmemexSession.Connected)
                                    {
                                        // The lookup is by the package kind BehaviorItem and the
                                        // function name, and it is repeated as the first argument
                                        // below. When nothing matches, this step adds nothing, so
                                        // it depends on the dispatch above having written that
                                        // package first.
                                        if (outputPackage.GetConfigPackage("BehaviorItem", functions[count].Name) != null)
                                        {
                                            CreateRecurConditionPanelWideOutputFunctionAndAppendONPackage(
                                                                outputPackage.GetConfigPackage("BehaviorItem", functions[count].Name)
                                                                , functions[count].Name
                                                                , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                                , functions[count].SilentRule
                                                                , functions[count].OutputPattern
                                                                , functions[count].SingleRingEnabled
                                                                , functions[count].FunctionType.Name
                                                                , functions[count].Category
                                                                , power_available_output_function_state.ToString()
                                                                , Reflection.GetType(outputDevice)
                                                                , functions[count].Guid.ToString()
                                                                , outputDevice.Panel.ControlPanelArea.SIID);
                                        }
                                    }
                                    else
                                    {
                                        // On the pre-0.80 path a standalone recurring package is
                                        // built. It carries the logic level and sounder arguments
                                        // that the merge call does not take.
                                        outputPackage.AddItem(
                                                                CreateRecurConditionPanelWideOutputFunctionPackage(
                                                                functions[count].Name
                                                                , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                                , functions[count].SilentRule
                                                                , functions[count].OutputPattern
                                                                , functions[count].SingleRingEnabled
                                                                , functions[count].FunctionType.Name
                                                                , functions[count].Category
                                                                , power_available_output_function_state.ToString()
                                                                , Reflection.GetType(outputDevice)
                                                                , functions[count].Guid.ToString()
                                                                , outputDevice.Panel.ControlPanelArea.SIID
                                                                , functions[count].LogicLevelDefinition, functions[count].SounderVolume,isFNB420ABOutput)
                                                                );
                                    }
                                }
                                else
                                {
                                    outputPackage.AddItem(CreateOutputFunctionPackage(
                                                        functions[count].Name
                                                         , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                         , functions[count].SilentRule
                                                         , functions[count].OutputPattern
                                                         , functions[count].SingleRingEnabled
                                                         , functions[count].FunctionType.Name
                                                         , functions[count].Category
                                                         , functions[count].Scope
                                                         , areas
                                                         , sourceIID
                                                         , power_available_output_function_state.ToString()
                                                         , Reflection.GetType(outputDevice)
                                                         , functions[count].Guid.ToString()
                                                         , true
                                                         , functions[count].LogicLevelDefinition, functions[count].SounderVolume, isFNB420ABOutput, isFireOutput)
                                                         );
                                }
                            }

                            // before 1.10, also append internal program behaviors and
                            // reset/silence functions as non-recurring items
                            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.ModStatusV110) && ValmemexSession.Connected)
                            {
                                // Only before firmware 1.10 on a connected panel, IPA behavior and
                                // reset/silence functions get an extra item, and only when the
                                // first area is present.
                                if (functions[count].Scope == OutputFunctionScopeTypes.InternalProgramSpecific
                                    && (functions[count].Category == OutputFunctionCategoryTypes.Behaviors
                                        || functions[count].Category == OutputFunctionCategoryTypes.ResetSilence))
                                {
                                    if (areas != null && areas.Count > 0 && areas[0] != null)
                                    {
                                        outputPackage.AddItem(CreateOutputFunctionPackage(
                                                            functions[count].Name
                                                             , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                             , functions[count].SilentRule
                                                             , functions[count].OutputPattern
                                                             , functions[count].SingleRingEnabled
                                                             , functions[count].FunctionType.Name
                                                             , functions[count].Category
                                                             , functions[count].Scope
                                                             , areas
                                                             , sourceIID
                                                             , power_available_output_function_state.ToString()
                                                             , Reflection.GetType(outputDevice)
                                                             , functions[count].Guid.ToString()
                                                             , true
                                                             , functions[count].LogicLevelDefinition, functions[count].SounderVolume, isFNB420ABOutput, isFireOutput));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 1. panelwide alarms, behaviors, and reset and silence functions
                            if (functions[count].Scope == OutputFunctionScopeTypes.PanelWide
                                && (functions[count].Category == OutputFunctionCategoryTypes.AlarmNonAlarm 
                                    || functions[count].Category == OutputFunctionCategoryTypes.Behaviors
                                    || functions[count].Category == OutputFunctionCategoryTypes.ResetSilence))
                            {
                                // Non-keypad outputs run the same panel-wide logic with no
                                // speaker-port test: a merge into the existing BehaviorItem from
                                // 0.80, and a standalone recurring package before that.
                                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV80) || !ValmemexSession.Connected)
                                {
                                    if (outputPackage.GetConfigPackage("BehaviorItem", functions[count].Name) != null)
                                    {
                                        CreateRecurConditionPanelWideOutputFunctionAndAppendONPackage(
                                                            outputPackage.GetConfigPackage("BehaviorItem", functions[count].Name)
                                                            , functions[count].Name
                                                            , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                            , functions[count].SilentRule
                                                            , functions[count].OutputPattern
                                                            , functions[count].SingleRingEnabled
                                                            , functions[count].FunctionType.Name
                                                            , functions[count].Category
                                                            , power_available_output_function_state.ToString()
                                                            , Reflection.GetType(outputDevice)
                                                            , functions[count].Guid.ToString()
                                                            , outputDevice.Panel.ControlPanelArea.SIID);
                                    }
                                }
                                else
                                {
                                    outputPackage.AddItem(
                                                            CreateRecurConditionPanelWideOutputFunctionPackage(
                                                            functions[count].Name
                                                            , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                            , functions[count].SilentRule
                                                            , functions[count].OutputPattern
                                                            , functions[count].SingleRingEnabled
                                                            , functions[count].FunctionType.Name
                                                            , functions[count].Category
                                                            , power_available_output_function_state.ToString()
                                                            , Reflection.GetType(outputDevice)
                                                            , functions[count].Guid.ToString()
                                                            , outputDevice.Panel.ControlPanelArea.SIID
                                                            , functions[count].LogicLevelDefinition, functions[count].SounderVolume, isFNB420ABOutput)
                                                            );
                                }
                            }

                            // 2. append panelwide summary bypass and block functions
                            if (functions[count].Scope == OutputFunctionScopeTypes.PanelWide
                                && (functions[count].FunctionType.Name == OutputFunctionType.SummaryBypassFunctionType.Name
                                    || functions[count].FunctionType.Name == OutputFunctionType.SummaryBlockFunctionType.Name))
                            {
                                // Summary bypass and block are matched by comparing FunctionType
                                // names rather than by category, and are then handled exactly like
                                // step 1, with a merge from 0.80 and a standalone package before.
                                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV80) || !ValmemexSession.Connected)
                                {
                                    if (outputPackage.GetConfigPackage("BehaviorItem", functions[count].Name) != null)
                                    {
                                        CreateRecurConditionPanelWideOutputFunctionAndAppendONPackage(
                                                            outputPackage.GetConfigPackage("BehaviorItem", functions[count].Name)
                                                            , functions[count].Name
                                                            , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                            , functions[count].SilentRule
                                                            , functions[count].OutputPattern
                                                            , functions[count].SingleRingEnabled
                                                            , functions[count].FunctionType.Name
                                                            , functions[count].Category
                                                            , power_available_output_function_state.ToString()
                                                            , Reflection.GetType(outputDevice)
                                                            , functions[count].Guid.ToString()
                                                            , outputDevice.Panel.ControlPanelArea.SIID);
                                    }
                                }
                                else
                                {
                                    outputPackage.AddItem(
                                                            CreateRecurConditionPanelWideOutputFunctionPackage(
                                                            functions[count].Name
                                                            , functions[count].MaximumTimeBeforeDeactivation.ToString()
                                                            , functions[count].SilentRule
                                                            , functions[count].OutputPattern
                                                            , functions[count].SingleRingEnabled
                                                            , functions[count].FunctionType.Name
                                                            , functions[count].Category
                                                            , power_available_output_function_state.ToString()
                                                            , Reflection.GetType(outputDevice)
                                                            , functions[count].Guid.ToString()
                                                            , outputDevice.Panel.ControlPanelArea.SIID
                                                            , functions[count].LogicLevelDefinition, functions[count].SounderVolume, isFNB420ABOutput)
                                                            );
                                }
                            }
                        }
                    }

                    // Append the 'Bell Test'
                    if (outputDevice.OutputFunctions.IncludeBellTest)
                    {
                        if (m_Logger.IsDebugEnabled){
                            m_Logger.DebugFormat("Create Bell Test for output {0} ({1})", outputDevice.Name, outputDevice.SIID);
                        }
                        List<Area> areas = new List<Area>();
                        areas.Add(outputDevice.Area);
                        // The Bell Test state is the processed list's count plus one, one past the
                        // last function position. For example, five functions give "6". The area
                        // passed to it is the output's own Area.
                        outputPackage.AddItem(CreateBellTestOutputFunctionPackage((functions.Count + 1).ToString(), outputDevice.Area, Reflection.GetType(outputDevice), outputDevice));     // add one for Bell Test
                    }

                    // Start 1.60 enhancement - Report Getac Inputs as failed if Internal tamper detected
                    // if greater than 1.60 firmware revision,
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV160) || !ValmemexSession.Connected)
                    {
                        // TestCtrl_1 flag set
                        if (ValmemexSession.CurrentPanel.OnboardTamperTobeReported && outputDevice is BellOutputDevice)
                        {
                            // Both the panel's OnboardTamperTobeReported switch and the output's
                            // ActivateForOnboardTamper flag must be set, and only bell outputs
                            // reach this test.
                            if (outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.ActivateForOnboardTamper)
                            {
                                List<Area> areas = new List<Area>();
                                // This function object is created here rather than taken from the
                                // device's configuration, with device-specific scope, a fixed name
                                // and a maximum time of 2.
                                OutputFunction outputFunction = OutputFunctionFactory.Make(OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType, OutputFunctionScopeTypes.DeviceSpecific);
                                outputFunction.Name = "Hidden.Int.Ext.Tmp.Alarm.Disarmed";
                                outputFunction.MaximumTimeBeforeDeactivation = 2;
                                // The source is whatever device is connected to the onboard DDIF
                                // tamper port. Its SIID becomes sourceIID, and its Area, when set,
                                // becomes the only area.
                                Device dev = ValmemexSession.CurrentPanel.OnboardDDIF.TamperPort.ConnectedDevice;
                                (outputFunction as DeviceSpecificOutputFunction).SourceDevice = dev;
                                if (dev.Area != null)
                                    areas.Add(dev.Area);

                                // The state number is the exploded function count plus 2, which
                                // leaves the count plus 1 for the Bell Test. For example, 4
                                // functions in the list give state "6". The base count comes from
                                // the list actually looped over, including the keypad expansion.
                                outputPackage.AddItem(CreateOutputFunctionPackage(outputFunction.Name
                                                                                    , outputFunction.MaximumTimeBeforeDeactivation.ToString()
                                                                                    , outputFunction.SilentRule
                                                                                    , outputFunction.OutputPattern
                                                                                    , outputFunction.SingleRingEnabled
                                                                                    , outputFunction.FunctionType.Name
                                                                                    , outputFunction.Category
                                                                                    , outputFunction.Scope
                                                                                    , areas
                                                                                    , (outputFunction as DeviceSpecificOutputFunction).SourceDevice.SIID
                                                                                    , (functions.Count + 2).ToString()
                                                                                    , Reflection.GetType(outputDevice)
                                                                                    , "3bc05378-163e-4629-8ee5-82dafc46099e"
                                                                                    , outputFunction.LogicLevelDefinition, outputFunction.SounderVolume, false, isFireOutput));
                            }
                        }
                    }// End 1.60 enhancement
                    // From firmware 2.90 every output carries this Yes/No flag, taken from
                    // ActivationDuringInsatallerMode.
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV290) || !ValmemexSession.Connected)
                    {
                        outputPackage.AddItem(new ConfigItem("AllowActivationDuringInsatallerMode", (outputDevice.ActivationDuringInsatallerMode ? "Yes" : "No")));
                    }

                    // A keypad speaker whose keypad has a LocalArea gets one extra watch/chime
                    // function. It has a fixed name, state 7, maximum time "1", the
                    // KeypadSounderLocalDA pattern and the keypad's local area as its single area.
                    if (device_is_on_keypad)
                    {
                        // Without a LocalArea no chime entry is added. Outputs on other keypad
                        // ports are skipped by the speaker-port test inside.
                        if (keypad_device.LocalArea != null)
                        {
                            // 3. Add some special local processing for the KeypadSpeaker
                            if (outputDevice.ConnectedTo == keypad_device.SpeakerPort)
                            {
                                List<Area> areas = new List<Area>();
                                areas.Add(keypad_device.LocalArea);

                                // From firmware 1.40 the chime uses the keypad's KeypadSilentRule;
                                // below 1.40 it is forced to Disabled, which matches the speaker
                                // silent-rule handling inside the loop.
                                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ModStatusV140) || !ValmemexSession.Connected)
                                {
                                    outputPackage.AddItem(CreateOutputFunctionPackage(
                                                "Device Watch(Chime) - Audible Device - Keypad Speaker"
                                                , "1"
                                                , keypad_device.KeypadSilentRule
                                                , OutputPatternTypes.KeypadSounderLocalDA
                                                , false
                                                , OutputFunctionType.WatchChimeFunctionType.Name
                                                , OutputFunctionType.WatchChimeFunctionType.Category
                                                , OutputFunctionScopeTypes.AreaWide
                                                , areas
                                                , string.Empty
                                                , (7).ToString()
                                                , Reflection.GetType(outputDevice)
                                                , "73967975-0ebe-4488-912b-343d1808992c"                         // sync this with C:\ProgramData\Ixdalin Security Systems\VALMEMEX\VALMEMEX_Data\TranslationTables\06.00 - Output Function.xml
                                                , LogicLevelDefinitionTypes.Normal
                                                , 0, isFNB420ABOutput, isFireOutput));
                                }
                                else
                                {
                                    outputPackage.AddItem(CreateOutputFunctionPackage(
                                                "Device Watch(Chime) - Audible Device - Keypad Speaker"
                                                , "1"
                                                , OutputSilentRuleTypes.Disabled
                                                , OutputPatternTypes.KeypadSounderLocalDA
                                                , false
                                                , OutputFunctionType.WatchChimeFunctionType.Name
                                                , OutputFunctionType.WatchChimeFunctionType.Category
                                                , OutputFunctionScopeTypes.AreaWide
                                                , areas
                                                , string.Empty
                                                , (7).ToString()
                                                , Reflection.GetType(outputDevice)
                                                , "73967975-0ebe-4488-912b-343d1808992c"                         // sync this with C:\ProgramData\Ixdalin Security Systems\VALMEMEX\VALMEMEX_Data\TranslationTables\06.00 - Output Function.xml
                                                , LogicLevelDefinitionTypes.Normal
                                                , 0, isFNB420ABOutput, isFireOutput));
                                }
                            }
                        }
                    }
                }

                #endregion Enable / Disable Outputs
            }

            // Returns the filled package, or null when the device was not an OutputDevice.
            return outputPackage;           
        }
    }
}
