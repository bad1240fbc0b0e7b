/*
 * Decides, for one property row in a SmartPropertyGrid, whether that row is shown, editable or
 * struck out, based on the object behind the row and on the current panel in ValmemexSession.
 * Every method takes a PropertyEnumerator and returns early if it, its Property or Property.Value
 * is null. It then identifies the target object by its type and branches on the property name. The
 * IP communicator, IP receiver, logging event and AT3000 rules read the agency standard and the
 * event reporting mode from the session panel. The three firmware methods compare the panel
 * firmware version with a threshold only while connected. They then set the font style and the
 * enabled state together. No method returns a value; the effect is left on the grid through
 * ParentGrid and the Font setter.
 */
using System;
using System.Drawing;

using VisualHint.SmartPropertyGrid;

using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public static partial class DomainBusinessRules
    {
        #region "Public Methods"
        /// <summary>
        /// Sets visibility or editability for one IPCommunicator row. The target is matched by
        /// equality of Reflection.GetType with typeof(IPCommunicator), not with "is". Most cases
        /// read the agency standard from ValmemexSession.CurrentPanel.IPCommunicator rather than
        /// from the row's own ipCommunicator. The VDSSecureIP block runs after the switch, so a
        /// hide there overrides anything the switch decided for the same row.
        /// </summary>
        private static void ProcessIPCommunicatorRelationship(PropertyEnumerator propertyEnum)
        {
            //CR : 4240
            if (propertyEnum == null)
                return;
            if (propertyEnum.Property == null)
                return;
            if (propertyEnum.Property.Value == null)
                return;

            if (Reflection.GetType((object)propertyEnum.Property.Value.TargetInstance) == typeof(IPCommunicator))
            {
                IPCommunicator ipCommunicator = propertyEnum.Property.Value.TargetInstance as IPCommunicator;
                switch (propertyEnum.Property.Name)
                {
                    case "CyclicSupTimeDisplay":
                        // The display field is editable only while CyclicSupTimeEachDay is false.
                        // For example, CyclicSupTimeEachDay = true disables it, but it stays
                        // visible.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, !ipCommunicator.CyclicSupTimeEachDay);
                        break;
                    case "IPCProcedureTypeString":
                        // The procedure type is shown only for the VDS2465s2 standard. Under
                        // VDSSecureIP it is hidden both here and again in the block below.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDS2465s2);
                        break;
                    case "IPReceiverForShutdownReporting":
                        // Shown for the None and VDSSecureIP standards, and hidden for every other
                        // standard.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum,
                            ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.None
                            || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDSSecureIP);
                        break;
                    case "HeartbeatRate":
                        // The heartbeat rate is shown only for ENGrade3, AFNOR and INCERT. For
                        // example, the None standard hides it.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum,
                            ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.ENGrade3
                            || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.AFNOR
                            || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.INCERT);
                        break;
                }

                #region VdsSecureIP

                //VDSSecureIP
                if (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDSSecureIP)
                {
                    // Under VDSSecureIP these seven rows are hidden whatever the switch above did.
                    // For example, CyclicSupTimeDisplay was only enabled or disabled there, and it
                    // is hidden here. This check must stay after the switch for the hide to win.
                    switch (propertyEnum.Property.Name)
                    {
                        case "SimultaneousSupervision":
                        case "IPCProcedureTypeString":
                        case "CyclicSupTimeDisplay":
                        case "CyclicSupTimeEachDay":
                        case "CyclicTestStartTimeDisplay":
                        case "MaxRetryCount":
                        case "AcknowledgementTimer":
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                            break;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Sets visibility or editability for one IPReceiver row. Some rules use the receiver's own
        /// protocol format and flags, while others use the agency standard of the session panel's
        /// IPCommunicator, so a receiver row can change when the communicator's standard changes.
        /// </summary>
        private static void ProcessIPReceiverRelationship(PropertyEnumerator propertyEnum)
        {
            //CR : 4240
            if (propertyEnum == null)
                return;
            if (propertyEnum.Property == null)
                return;
            if (propertyEnum.Property.Value == null)
                return;

            if (Reflection.GetType((object)propertyEnum.Property.Value.TargetInstance) == typeof(IPReceiver))
            {
                IPReceiver ipReceiver = propertyEnum.Property.Value.TargetInstance as IPReceiver;
                switch (propertyEnum.Property.Name)
                {
                    case "IPCProtocolFormatString":
                        // The protocol format is editable only for the ENGrade3, AFNOR and INCERT
                        // standards. Under any other standard it is shown but locked.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.ENGrade3
                            || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.AFNOR
                            || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.INCERT);
                        break;
                    case "EncryptionNameString":
                    case "EncryptionKeyLengthString":
                    case "EncryptionModeString":
                    case "EncryptionKey":
                        // The encryption details need both EncryptionEnabled == Yes and a protocol
                        // other than VdsSecureIP. For example, Yes with VdsSecureIP hides all
                        // four, and No hides them for any protocol.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ipReceiver.EncryptionEnabled == YesNoTypes.Yes && ipReceiver.IPCProtocolFormat != IPCProtocolFormatTypes.VdsSecureIP);
                        break;
                    case "EncryptionKeyNumber"://CR-18
                        // Unlike the other encryption rows, the key number ignores the protocol
                        // format. It needs encryption on and the VDS2465s2 standard on the session
                        // communicator.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ipReceiver.EncryptionEnabled == YesNoTypes.Yes && ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDS2465s2);
                        break;
                    case "CommunicationProtocolFormatString":
                        // Editable only when the receiver protocol is SIA_DC_09. Otherwise it is
                        // visible but disabled.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, ipReceiver.IPCProtocolFormat == IPCProtocolFormatTypes.SIA_DC_09);
                        break;
                    case "FrameTypeString":
                    case "UseConettixNNCAccNumberString":
                        // Both the frame type and the toggle for the NNC account number appear
                        // only for the Contact_ID protocol.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ipReceiver.IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID);
                        break;
                    case "ConettixNNCAccNumber":
                        // The account number value row checks its own toggle and excludes
                        // VdsSecureIP. It does not check Contact_ID, so with the toggle left at
                        // Yes and another non-VdsSecureIP protocol the value stays visible while
                        // the toggle row is hidden.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ipReceiver.UseConettixNNCAccNumber == YesNoTypes.Yes && ipReceiver.IPCProtocolFormat != IPCProtocolFormatTypes.VdsSecureIP);
                        break;
                    case "AccountNumber":
                        // AccountNumber and DeviceIdentifier use opposite conditions, so exactly
                        // one of the two is visible for any protocol format.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ipReceiver.IPCProtocolFormat != IPCProtocolFormatTypes.VdsSecureIP);
                        break;
                    case "DeviceIdentifier":
                        //VDSSecureIP
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ipReceiver.IPCProtocolFormat == IPCProtocolFormatTypes.VdsSecureIP);
                        break;
                    // These three rows are hidden under VdsSecureIP. The session key rows below
                    // use the opposite condition.
                    case "EncryptionEnabledString":
                    case "DiscardEventAckString":
                    case "CyclicTestEnabledString":
                        //VDSSecureIP
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ipReceiver.IPCProtocolFormat != IPCProtocolFormatTypes.VdsSecureIP);
                        break;
                    // The session key length, initial key and checksum appear only when the
                    // receiver protocol is VdsSecureIP.
                    case "SessionKeyLengthString":
                    case "InitialKey":
                    case "InitialKeyChecksum":
                        //VDSSecureIP
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ipReceiver.IPCProtocolFormat == IPCProtocolFormatTypes.VdsSecureIP);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets visibility for the IPC reporting fields of one LoggingEvent row. showProp starts
        /// false and becomes true only when the panel reports events over IP or AT3000 and
        /// ReportingValidations accepts this event type for IPC. After the switch, a fixed list of
        /// event types (area armed/disarmed, program enabled/disabled, restart, failures, walk
        /// test, tamper, holdup, duress and amok alarms and their restorals) hides
        /// TransmissionDelayForIPCDisplay again. That hide runs last, so it wins even when showProp
        /// is true.
        /// </summary>
        private static void ProcessLoggingEventRelationshipForIPC(PropertyEnumerator propertyEnum)
        {
            //CR : 4240
            bool showProp = false;
            if (propertyEnum == null)
                return;
            if (propertyEnum.Property == null)
                return;
            if (propertyEnum.Property.Value == null)
                return;

            if (Reflection.GetType((object)propertyEnum.Property.Value.TargetInstance) == typeof(LoggingEvent))
            {
                LoggingEvent le = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                if (le != null)
                {
                    // Any other AllowPanelEventReporting value leaves showProp false, which hides
                    // all five IPC fields in the switch.
                    if ((ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP) || (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT3000))
                    {
                        if (ReportingValidations.IsEventIsReportingForIPC(le.LoggingEventType))
                        {
                            showProp = true;
                        }
                    }
                }

                switch (propertyEnum.Property.Name)
                {
                    // These five fields share one decision. Either all are shown or all are hidden
                    // for this event.
                    case "IsReportedForIPC":
                    case "IsInstallerModeReportingForIPC":
                    case "TransmissionDelayForIPCDisplay":
                    case "CIDCode":
                    case "VDSCode":
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, showProp);
                        break;
                    case "LineNumber":
                        // LineNumber needs the event to be reported for IPC and the agency
                        // standard to be None. Only then does ReportLineNumber in LPRMiscOptions
                        // decide. For example, if the event is reported, the standard is None and
                        // ReportLineNumber is false, the row is hidden.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, (le.IsReportedForIPC && ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.None) ?
                            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportLineNumber : false);
                        break;
                }

                // CR 11725
                if (le.LoggingEventType == LoggingEventTypes.AreaArmed ||
                             le.LoggingEventType == LoggingEventTypes.AreaDisarmed ||
                             le.LoggingEventType == LoggingEventTypes.EnabledInternalProgram ||
                             le.LoggingEventType == LoggingEventTypes.DisabledInternalProgram ||
                             le.LoggingEventType == LoggingEventTypes.PanelRestartReporting ||
                             le.LoggingEventType == LoggingEventTypes.AlarmReportingFailure ||
                             le.LoggingEventType == LoggingEventTypes.ReportingFailure ||
                             le.LoggingEventType == LoggingEventTypes.PrintingFailure ||
                             le.LoggingEventType == LoggingEventTypes.WalkTestStarted ||
                             le.LoggingEventType == LoggingEventTypes.WalkTestEnded ||
                             le.LoggingEventType == LoggingEventTypes.UserCodeTamper ||
                             le.LoggingEventType == LoggingEventTypes.HoldupAlarm ||
                             le.LoggingEventType == LoggingEventTypes.HoldUpAlarmRestored ||
                             le.LoggingEventType == LoggingEventTypes.DuressAlarm ||
                             le.LoggingEventType == LoggingEventTypes.DuressAlarmRestored ||
                             le.LoggingEventType == LoggingEventTypes.AmokAlarm ||
                             le.LoggingEventType == LoggingEventTypes.AmokAlarmRestoral)
                    {
                    //CR for Mantis # 12141
                    if (propertyEnum.Property.Name == "TransmissionDelayForIPCDisplay")
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                }
            }
        }

        /// <summary>
        /// Handles CommunicationsDevice rows for the AT3000 path. The target is matched by equality
        /// of Reflection.GetType with typeof(CommunicationsDevice).
        /// </summary>
        private static void ProcessAT3000CommunicatorRelationship(PropertyEnumerator propertyEnum)
        {
            //CR : 4240
            if (propertyEnum == null)
                return;
            if (propertyEnum.Property == null)
                return;
            if (propertyEnum.Property.Value == null)
                return;

            if (Reflection.GetType((object)propertyEnum.Property.Value.TargetInstance) == typeof(CommunicationsDevice))
            {
                switch (propertyEnum.Property.Name)
                {
                    case "BaudRateString":
                        // The baud rate is shown only while the panel reports events through
                        // AT3000.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT3000);
                        break;
                    case "DeviceInterface":
                        // DeviceInterface is always read-only here, whatever the reporting mode.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                        break;
                }
            }
        }

        /// <summary>
        /// Marks features that need firmware 1.2 or later. falg is true unless the session is
        /// connected and the panel is older, so offline editing leaves everything editable. The
        /// blocks are separate ifs, and more than one can apply to the same row. Each block sets
        /// Strikeout or Regular and the enabled state together, so a row that was struck out is
        /// restored when the condition flips.
        /// </summary>
        public static void DisableControlsForLowerFirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null)
                return;
            if (propertyEnum.Property == null)
                return;
            if (propertyEnum.Property.Value == null)
                return;

            System.Type type = Reflection.GetType((object)propertyEnum.Property.Value.TargetInstance);
            bool falg = true;
            // For example, a connected panel whose PanelFirmwareVersionType is below ver_1dot2
            // gives falg = false. The same panel while disconnected gives true.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < Constants.FirmwareVersionTypes.ver_1dot2) && ValmemexSession.Connected)
            {
                falg = false;
            }
            //EventGroups
            if (type == typeof(EventGroups) || type == typeof(LoggingEvent) || type == typeof(ReportingEvents) || type == typeof(LSPointTypes) || type == typeof(ReportingOutputSet))
            {
                // A non-custom LSPointTypes row is always disabled, whatever the firmware, and the
                // method returns at once. Its font is not touched, and none of the later blocks
                // run for it.
                if (type == typeof(LSPointTypes))
                {
                    if (!((LSPointTypes)propertyEnum.Property.Value.TargetInstance).Custom)
                    {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false); //Disables the property
                        return;
                    }
                }

                if (falg)
                {
                    // Building the new Font from the current one keeps its family and size and
                    // changes only the style. That lets a later call switch the row back from
                    // Strikeout to Regular.
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, falg);
            }
            // MapSecurityPanel            

            if (type == typeof(MapSecurityPanel))
            {
                // On MapSecurityPanel, every property whose name begins with InternalProgram is
                // gated, along with the two named settings. Other panel properties are untouched
                // here.
                if ((propertyEnum.Property.Name.StartsWith("InternalProgram")) || (propertyEnum.Property.Name == "InstallerModeTimeOut") || (propertyEnum.Property.Name == "CanStartEntryDelayOnPowerCycleString"))
                {
                    if (falg)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);

                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, falg);
                }// end if
            }//end if

            // LPRMiscOptions
            if (propertyEnum.Property.Value.TargetInstance is LPRMiscOptions
                && (propertyEnum.Property.Name != "LogCapacity")
                && (propertyEnum.Property.Name != "LogforThersholdEvent"))
            {
                // Matched with "is" rather than exact type. Every LPRMiscOptions property except
                // LogCapacity and LogforThersholdEvent follows the firmware flag.
                if (falg)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);

                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, falg);
            }
            // These two names are matched on any target type, not just one class.
            if (propertyEnum.Property.Name == "RunOnRefDate" || propertyEnum.Property.Name == "RunAtRefTime")
            {
                if (falg)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);

                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, falg);
            }

            //CR 11835
            if (propertyEnum.Property.Name == "KeypadLEDScopeString")
            {
                // KeypadLEDScopeString is also matched by name alone, for any target type.
                if (falg)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, falg);
            }//end if
        }

        /// <summary>
        /// Same pattern as the 1.2 method, with ver_1dot3 as the threshold. flag is false only
        /// while connected to an older panel. Each block sets the font style and the enabled state
        /// together, and the blocks are independent.
        /// </summary>
        public static void DisableControlsFor_1_dot_3_FirmwarePanel(PropertyEnumerator propertyEnum)
        {           
            if (propertyEnum == null)
                return;
            if (propertyEnum.Property == null)
                return;
            if (propertyEnum.Property.Value == null)
                return;

            System.Type type = Reflection.GetType((object)propertyEnum.Property.Value.TargetInstance);
            bool flag = true;
            // For example, a connected panel below ver_1dot3 gives flag = false. A disconnected
            // session always gives true.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < Constants.FirmwareVersionTypes.ver_1dot3) && ValmemexSession.Connected)
            {
                flag = false;
            }
            // MapSecurityPanel
            if (type == typeof(MapSecurityPanel))
            {
                // Only these two MapSecurityPanel properties are tied to the 1.3 threshold.
                if ((propertyEnum.Property.Name == "InterfaceSupervisoryLatchable") || (propertyEnum.Property.Name == "InterfaceSupervisoryConsiderReadyToARM"))
                {
                    if (flag)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);

                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
                }// end if
            }//end if

            // BIS 
            if (type == typeof(BISDevice))
            {
                // Every property of a BISDevice follows the flag, with no name filter. On an older
                // connected panel the whole device is struck out and locked.
                if (flag)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
            }//end if


            //LoggingEvent           //BIS CR-5231
            if (type == typeof(LoggingEvent))
            {
                LoggingEvent le = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                if (le != null)
                {
                    // Only the two management system trouble event types are gated. Every other
                    // logging event row is left as it was.
                    if (le.LoggingEventType == LoggingEventTypes.ManagementSystemTrouble || le.LoggingEventType == LoggingEventTypes.ManagementSystemTroubleRestoral)
                    {
                        if (flag)
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        }
                        else
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        }
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
                    }//end if
                }//end if
            }//end if
        }

        /// <summary>
        /// Gates features that need firmware 1.3.5, with the same connected-and-older test as the
        /// other firmware methods. It also has a separate rule for outputs wired to a
        /// DEModuleDevice, and that rule enables or disables the row even when the panel is
        /// offline.
        /// </summary>
        public static void DisableControlsFor_1_dot_3_5_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null)
                return;
            if (propertyEnum.Property == null)
                return;
            if (propertyEnum.Property.Value == null)
                return;

            System.Type type = Reflection.GetType((object)propertyEnum.Property.Value.TargetInstance);
            bool flag = true;
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < Constants.FirmwareVersionTypes.ver_1dot3_5) && ValmemexSession.Connected)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }

            // CR 10420
            OutputDevice outputDevice = null;
            // Resolves the owning OutputDevice from three kinds of target: the device itself, a
            // collection's Output, or a function's collection's Output. An OutputFunction with no
            // collection is skipped entirely, so its row keeps its current state.
            if ((propertyEnum.Property.Value.TargetInstance is OutputDevice) || (propertyEnum.Property.Value.TargetInstance is OutputFunctionCollection) || ((propertyEnum.Property.Value.TargetInstance is OutputFunction) && (propertyEnum.Property.Value.TargetInstance as OutputFunction).OutputFunctionCollection != null))
            {
                if (propertyEnum.Property.Value.TargetInstance is OutputDevice)
                    outputDevice = propertyEnum.Property.Value.TargetInstance as OutputDevice;
                else if (propertyEnum.Property.Value.TargetInstance is OutputFunctionCollection)
                    outputDevice = (propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection).Output;
                else
                    outputDevice = (propertyEnum.Property.Value.TargetInstance as OutputFunction).OutputFunctionCollection.Output;

                if (outputDevice != null)
                {
                    // The output row is disabled only when connected, the firmware is below 1.3.5,
                    // and the output is connected to a DEModuleDevice at a StaticPosition between
                    // CardReader and ELR inclusive. In every other case the row is explicitly
                    // enabled with a Regular font, which overrides any earlier disable of that
                    // row.
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < Constants.FirmwareVersionTypes.ver_1dot3_5) && ValmemexSession.Connected && outputDevice.ConnectedTo != null
                        && (outputDevice.ConnectedTo.ParentDevice as DEModuleDevice) != null
                         && outputDevice.ConnectedTo.StaticPosition >= (int)DEModuleControlledDevice.CardReader
                           && outputDevice.ConnectedTo.StaticPosition <= (int)DEModuleControlledDevice.ELR)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false); //Disables the property
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                    }
                }
            }

            // MapSecurityPanel
            if (type == typeof(MapSecurityPanel))
            {
                // PresentAbsentArea and ClearEventsInArmedState on MapSecurityPanel are gated by
                // the 1.3.5 flag.
                if ((propertyEnum.Property.Name == "PresentAbsentArea") || (propertyEnum.Property.Name == "ClearEventsInArmedState"))
                {
                    if (flag)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);

                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
                }// end if
            }//end if

            if (type == typeof(Level2Area) || type == typeof(ControlPanelArea))
            {
                // BlockingTimeModel is gated the same way on both Level2Area and ControlPanelArea.
                if (propertyEnum.Property.Name == "BlockingTimeModel")
                {
                    if (flag)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);

                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
                }// end if
            }//end if

            // This name is matched on any target type.
            if ((propertyEnum.Property.Name == "SupportsDelayedTransmissionString"))
            {
                if (flag)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);

                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
            }

            //OperationsCategoryOperationSet
            if (type == typeof(OperationsCategoryOperationSet) && (propertyEnum.Property.Name == "MayEditBlockingTime")
                || (type == typeof(StatusCategoryOperationSet) && (propertyEnum.Property.Name == "MayViewDuressAndHoldupAlarms")))
            {
                // Reached for MayEditBlockingTime on an OperationsCategoryOperationSet, or for
                // MayViewDuressAndHoldupAlarms on a StatusCategoryOperationSet. Because && binds
                // tighter than ||, each name is paired only with its own type.
                if (flag)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
            }

            // Only the TransmissionDelayDisplay of ReportingEvents is gated. Other ReportingEvents
            // properties are left as they are.
            if (type == typeof(ReportingEvents) && (propertyEnum.Property.Name == "TransmissionDelayDisplay"))
            {
                if (flag)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
            }

            // LoggingEvent  

            if (type == typeof(LoggingEvent))
            {
                LoggingEvent le = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                if (le != null)
                {
                    // Only the PanelSummaryIntrusionTroubleRestoral event type is gated by the
                    // 1.3.5 flag. Other logging events are not changed here.
                    if (le.LoggingEventType == LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral)
                    {
                        if (flag)
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        }
                        else
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        }
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, flag);
                    }//end if
                }//end if
            }//end if
        }
        #endregion

    }
}
