/*
 * Decides, for one row of the property grid, whether that row stays editable, using IPC and
 * firmware rules. Each private method takes a PropertyEnumerator and returns early when it, its
 * Property or the Property's Value is null. It then resolves the type of the object behind the row
 * and computes one flag from shared session state: ValmemexSession.Connected, plus either the
 * current panel's IsIPCEnabled or its PanelFirmwareVersionType compared with one
 * FirmwareVersionTypes threshold. When the row's type and property name match a rule, the method
 * sets the row's font to Regular or Strikeout and passes the same flag to the grid's
 * EnableProperty, so the look and the editability change together. A matching rule can re-enable a
 * row as well as disable it, so when several of these methods run on the same row, the last one
 * that matches decides the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VisualHint.SmartPropertyGrid;

using Ixdalin.VALMEMEX;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// class which implements the business rules
    /// </summary>
    public static partial class DomainBusinessRules
    {
        #region Private Methods

        /// <summary>
        /// This method will disable the editable controls for EnableIPC is true
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsForComValueChanges(PropertyEnumerator propertyEnum)
        {
            // Rows with no property or no value behind them have no TargetInstance to inspect, and
            // every later step dereferences Property.Value.TargetInstance, so such rows are left
            // exactly as they are.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            // The flag starts as editable, and only one case turns it off: an online session whose
            // current panel has IPC switched off. Offline, or with IPC on, every matched row is
            // set back to editable and Regular, even if another rule had disabled it.
            bool chkboxStatus = true;
            // IsIPCEnabled is compared with 0, so any non-zero value counts as enabled. Example:
            // Connected true and IsIPCEnabled 0 give false, while Connected false and IsIPCEnabled
            // 0 give true.
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == 0 && ValmemexSession.Connected == true)
            {
                chkboxStatus = false;
            }
            else
            {
                chkboxStatus = true;
            }
            // Type equality matches only that exact resolved type, not derived types. The names
            // are compared with ==, which is an exact, case-sensitive string match, so each
            // literal or CommonString constant must equal the grid's property name character for
            // character.
            if (targetinstanceType == typeof(IPCommunicator))
            {
                if (propertyEnum.Property.Name == CommonString.PropNameAllowPanelEventReportingString ||
                    propertyEnum.Property.Name == "UseNNCAccountNumberString" ||
                    propertyEnum.Property.Name == "CyclicSupTimeDisplay" ||
                    propertyEnum.Property.Name == "CyclicSupTimeEachDay" ||
                    propertyEnum.Property.Name == CommonString.PropHeartbeatRate ||
                    propertyEnum.Property.Name == "PrimaryIPReceiver" ||
                    propertyEnum.Property.Name == "BackupIPReceiver" ||
                    propertyEnum.Property.Name == "AcknowledgementTimer" ||
                    propertyEnum.Property.Name == "MaxRetryCount" ||
                    propertyEnum.Property.Name == "PreventArmingAfterTimeInterval" ||
                    propertyEnum.Property.Name == "IPCProcedureTypeString" ||
                    propertyEnum.Property.Name == "CyclicTestStartTimeDisplay" ||
                    propertyEnum.Property.Name == "IPReceiverForShutdownReporting" ||
                    propertyEnum.Property.Name == "AgencyStandardTypeString" ||
                    propertyEnum.Property.Name == "IPCTransmissionTypeString" ||
                    propertyEnum.Property.Name == CommonString.PropEnableEventSuspension ||
                    propertyEnum.Property.Name == CommonString.PropSimultaneousSupervision)
                {
                    // Both branches build the new Font from the row's current font with only the
                    // chosen style. Any other style already on the row, such as bold, is therefore
                    // replaced, not combined.
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    // This runs after the font change and gets the same flag. In every rule of
                    // this file the strikeout and the enabled state therefore agree.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }

            // Receiver rows follow the same IPC flag for the listed addressing, protocol,
            // encryption, cyclic-test and account settings. Properties not on the list keep
            // whatever state they already had.
            if (targetinstanceType == typeof(IPReceiver))
            {
                if (propertyEnum.Property.Name == "AccountNumber" ||
                    propertyEnum.Property.Name == CommonString.PropNameName ||
                    propertyEnum.Property.Name == CommonString.PropNameIPCProtocolFormatString ||
                    propertyEnum.Property.Name == "IPCTransmissionPathString" ||
                    propertyEnum.Property.Name == "DiscardEventAckString" ||
                    propertyEnum.Property.Name == "DestinationAddress" ||
                    propertyEnum.Property.Name == "DestinationPortNumber" ||
                    propertyEnum.Property.Name == "CommunicationProtocolFormatString" ||
                    propertyEnum.Property.Name == "EncryptionEnabledString" ||
                    propertyEnum.Property.Name == "EncryptionKeyLengthString" ||
                    propertyEnum.Property.Name == CommonString.PropNameEncryptionKey ||
                    propertyEnum.Property.Name == "CyclicTestEnabledString" ||
                    propertyEnum.Property.Name == "MaxWaitTimeForLineFaultDetection" ||
                    propertyEnum.Property.Name == "EncryptionModeString" ||
                    propertyEnum.Property.Name == "EncryptionNameString" ||
                    propertyEnum.Property.Name == "EncryptionKeyNumber" ||
                    propertyEnum.Property.Name == CommonString.PropFrameTypeString ||
                    propertyEnum.Property.Name == CommonString.PropConettixNNCAccNumber ||
                    propertyEnum.Property.Name == "UseConettixNNCAccNumberString")
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }
            // No property name is checked here, so every property of an Ethernet or wireless modem
            // device follows the IPC flag, with no firmware condition.
            if (targetinstanceType == typeof(EthernetDevice) || targetinstanceType == typeof(WirelessModemDevice))
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }

            // The casts compare the enum's underlying numbers, so this relies on
            // FirmwareVersionTypes being numbered in release order. At or above I9_0_20 the block
            // is skipped completely, and the rows keep their earlier state instead of being
            // re-enabled.
            if (targetinstanceType == typeof(EventGroups) && (int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_20)
            {
                // Only the parallel reporting, failed-destination, four destination receiver and
                // IPC reporting-event rows of an event group are affected. Other event group
                // properties are not touched.
                if (propertyEnum.Property.Name == CommonString.PropParallelReporting ||
                    propertyEnum.Property.Name == CommonString.PropReportToAllFailedDestinations ||
                    propertyEnum.Property.Name == CommonString.PropDestination1IPReceiver ||
                    propertyEnum.Property.Name == CommonString.PropDestination2IPReceiver ||
                    propertyEnum.Property.Name == CommonString.PropDestination3IPReceiver ||
                    propertyEnum.Property.Name == CommonString.PropDestination4IPReceiver ||
                    propertyEnum.Property.Name == CommonString.PropReportingEventForIPCPP)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }

            // This applies the same firmware gate as the event group block, so logging event rows
            // are governed by the IPC flag only on panels whose firmware type is below I9_0_20.
            if (targetinstanceType == typeof(LoggingEvent) && (int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_20)
            {
                if (propertyEnum.Property.Name == CommonString.PropIsReportedForIPC ||
                    propertyEnum.Property.Name == CommonString.PropIsInstallerModeReportingForIPC ||
                    propertyEnum.Property.Name == CommonString.PropCIDCode ||
                    propertyEnum.Property.Name == CommonString.PropVDSCode ||
                    propertyEnum.Property.Name == CommonString.PropTransmissionDelayForIPCDisplay)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }

                // The as cast yields null rather than throwing when the instance is not a
                // LoggingEvent, which is why the null test comes before the event type is read.
                LoggingEvent objLoggingEvent = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                // This is separate from the name list above. Every property of an event that
                // ReportingValidations reports as added for IPC takes the flag. A row that matches
                // both blocks is set twice to the same value, which gives the same result as
                // setting it once.
                if (objLoggingEvent != null && ReportingValidations.IsEventIsAddedForIPC(objLoggingEvent.LoggingEventType))
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }


            // For both area types only the AreaReportingNumber row is involved, and only below
            // I9_0_20. All other area properties are left alone.
            if (targetinstanceType == typeof(Level2Area) || targetinstanceType == typeof(ControlPanelArea))
            {
                if (((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_20)
                    &&
                    (propertyEnum.Property.Name == CommonString.PropAreaReportingNumber))
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }

            // The is test matches Device and any type derived from it, unlike the exact type tests
            // above. DisableControlsFor_1_dot_4_3_FirmwarePanel also sets this row from its own
            // flag, so the order of the calls matters. Example: connected, IsIPCEnabled 1 and
            // firmware below I9_0_26: this method enables the row, and the 1.4.3 method disables
            // it.
            if (propertyEnum.Property.Name == CommonString.PropDeviceReportingNumber
                && propertyEnum.Property.Value.TargetInstance is Device)
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }
        }

        /// <summary>
        /// This method will disable the editable controls for 1.4.1.6_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_1_6_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // The same guard as the IPC rule: without a property value there is no target instance
            // whose type could be matched.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            // The flag is false only when the session is connected and the panel's firmware type
            // is below I9_0_20. Example: firmware below I9_0_20 with Connected false keeps the
            // flag true, so offline editing of older panels is not restricted here.
            bool chkboxStatus = true;
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_20)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }
            else
            {
                chkboxStatus = true;
            }


            // Only the ForceArmFromKeyswitch row of an object resolved exactly as MapSecurityPanel
            // is governed by this firmware rule.
            if (targetinstanceType == typeof(MapSecurityPanel)
                && propertyEnum.Property.Name == CommonString.PropForceArmFromKeyswitch)
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                // A true flag is passed as well, so on newer firmware or offline this re-enables
                // the row even if an earlier rule had disabled it.
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }
        }

        /// <summary>
        /// This method will disable the editable controls for 1.4.1.7_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_1_7_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // Returns before any type lookup when the row has no property or value, as every
            // method here does.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            // This uses the same pattern with the threshold I9_0_21. Example: a connected panel at
            // I9_0_20 gives false, and at I9_0_21 or above it gives true.
            bool chkboxStatus = true;
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_21)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }
            else
            {
                chkboxStatus = true;
            }


            // Only the UseTamperSwitch row of an EMIL120Device is controlled. Other properties of
            // that device keep their current state.
            if (targetinstanceType == typeof(EMIL120Device)
                && propertyEnum.Property.Name == CommonString.PropUseTamperSwitch)
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }

        }

        /// <summary>
        /// This method will disable the editable controls for 1.4.2_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_2_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // Without a property value there is nothing to match, so the row is left unchanged.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            // Connected panels with a firmware type below I9_0_22 get false. Every rule in this
            // method shares that one flag.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_22)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }
            else
            {
                chkboxStatus = true;
            }

            if (targetinstanceType == typeof(MapSecurityPanel))
            {
                    // These seven MapSecurityPanel settings are all locked or unlocked together by
                    // the same flag, so on an older connected panel all of them are struck out at
                    // once.
                    if (propertyEnum.Property.Name == CommonString.PropEnableOII ||
                    propertyEnum.Property.Name == CommonString.PropReactionlessInterface ||
                    propertyEnum.Property.Name == CommonString.PropAllowBypassUnbypassEvenIfAreaArmed ||
                    propertyEnum.Property.Name == CommonString.PropAllowUnbypassEvenIfResultsInEvent ||
                    propertyEnum.Property.Name == CommonString.PropUserCodeTamperEnabledForOII ||
                    propertyEnum.Property.Name == CommonString.PropMaxIncorrectAttemptsForOII ||
                    propertyEnum.Property.Name == CommonString.PropLockoutMinutesForOII)
                    {
                        if (chkboxStatus == true)
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        }
                        else
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        }

                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                    }
            }

            if (targetinstanceType == typeof(PanelUser))
            {
                // For panel users, only the two login-related flags are gated. Other user
                // properties are not touched here.
                if (propertyEnum.Property.Name == CommonString.PropIsOIIUser ||
                    propertyEnum.Property.Name == CommonString.PropIsKeypadLoginAllowed)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }

            // No name check: every property of a UserSupervisionDevice follows the flag, so on a
            // connected panel below I9_0_22 the whole device becomes read-only in the grid.
            if (targetinstanceType == typeof(UserSupervisionDevice))
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }

            // MayChangeNetworkSetting
            if (targetinstanceType == typeof(MaintenanceCategoryOperationSet)
                && propertyEnum.Property.Name == CommonString.PropMayChangeNetworkSetting)
            {
                // Only the MayChangeNetworkSetting row of MaintenanceCategoryOperationSet is
                // affected. The other operation-set rows are left alone.
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }

            // StatusCategoryOperationSet
            if (targetinstanceType == typeof(StatusCategoryOperationSet)
                && propertyEnum.Property.Name == CommonString.PropMayViewPanelStatus)
            {
                // StatusCategoryOperationSet is gated only on its MayViewPanelStatus row, using
                // the same I9_0_22 flag.
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }
        
        }

        /// <summary>
        /// This method will disable the editable controls for 1.4.2.5_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_2_5_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_23)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }
            else
            {
                chkboxStatus = true;
            }
        }

        /// <summary>
        /// This method will disable the editable controls for 1.4.2.6_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_2_6_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // The same null guard: rows with no property or value are skipped before their type is
            // resolved.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            // The threshold is I9_0_24. A connected panel below it gets false, and any other case
            // gets true.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_24)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }
            else
            {
                chkboxStatus = true;
            }

            // The EnableForwardSecrecy row is the only MapSecurityPanel property this firmware
            // rule governs.
            if (targetinstanceType == typeof(MapSecurityPanel)
                && propertyEnum.Property.Name == CommonString.PropEnableForwardSecrecy)
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }
        }

        /// <summary>
        /// This method will disable the editable controls for 1.4.3_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_3_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // Rows with no property or value return before TargetInstance is read.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            // There is no else branch here, but the flag already starts true, so the result
            // matches the other methods: false only when connected and below I9_0_26.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_26)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }

            // These three IPCommunicator rows are also on the IPC method's list. If both methods
            // run on the same row, whichever runs last sets its font and enabled state.
            if (targetinstanceType == typeof(IPCommunicator))
            {
                if (propertyEnum.Property.Name == CommonString.PropEnableEventSuspension ||
                    propertyEnum.Property.Name == CommonString.PropHeartbeatRate ||
                    propertyEnum.Property.Name == CommonString.PropSimultaneousSupervision)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }

            // This is the same Device reporting-number rule as in the IPC method, but driven by
            // the I9_0_26 firmware flag. The is test again accepts derived device types.
            if (propertyEnum.Property.Name == CommonString.PropDeviceReportingNumber
                && propertyEnum.Property.Value.TargetInstance is Device)
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }

            if (targetinstanceType == typeof(IPReceiver))
            {
                // FrameType and ConettixNNCAccNumber also appear in the IPC method's receiver
                // list, so the same last-call-wins order applies to them.
                if (propertyEnum.Property.Name == CommonString.PropFrameTypeString ||
                    propertyEnum.Property.Name == CommonString.PropConettixNNCAccNumber ||
                    propertyEnum.Property.Name == CommonString.PropUseConettixNNCAccNumber)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }

            if (targetinstanceType == typeof(LoggingEvent))
            {
                LoggingEvent objLoggingEvent = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                // The null check protects the event type reads below.
                if (objLoggingEvent != null)
                {
                    // For these event types no property name is checked, so every property row of
                    // such an event follows the firmware flag.
                    if (objLoggingEvent.LoggingEventType == LoggingEventTypes.OutputControlRequest ||
                        objLoggingEvent.LoggingEventType == LoggingEventTypes.TimeChangedbyReceiver ||
                        objLoggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailed ||
                        objLoggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailedRNack ||
                        objLoggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailedNoRes ||
                        objLoggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailedEvtTR ||
                        objLoggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailedEvtTF ||
                        objLoggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailedRcvAck ||
                        objLoggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailedRest)
                    {
                        if (chkboxStatus == true)
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        }
                        else
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        }

                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                    }

                    // Bypassed-Unbypassed events properties
                    LoggingEvent objLogEvent = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                    // For Bypassed and Unbypassed events, only the three IPC reporting rows are
                    // gated, not the whole event.
                    if (objLogEvent != null && objLogEvent.LoggingEventType == LoggingEventTypes.Bypassed
                        || objLogEvent.LoggingEventType == LoggingEventTypes.Unbypassed)
                    {
                        if (propertyEnum.Property.Name == CommonString.PropIsReportedForIPC ||
                            propertyEnum.Property.Name == CommonString.PropIsInstallerModeReportingForIPC ||
                            propertyEnum.Property.Name == CommonString.PropTransmissionDelayForIPCDisplay)
                        {
                            if (chkboxStatus == true)
                            {
                                propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                            }
                            else
                            {
                                propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                            }

                            propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// This method will disable the editable controls for 1.4.4_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_4_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            // The threshold is I9_0_27. With no else branch, the flag stays true unless the
            // session is connected and the panel is older.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_27)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }

            #region "Keypad properties"
            // Only the SplitArmingMenu and SupportArmDisarmAll rows of a system keypad are tied to
            // the I9_0_27 threshold.
            if (targetinstanceType == typeof(SystemKeypadDevice))
            {
                if (propertyEnum.Property.Name == CommonString.PropSplitArmingMenu ||
                    propertyEnum.Property.Name == CommonString.PropSupportArmDisarmAll)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }
            #endregion
        }

        /// <summary>
        /// This method will disable the editable controls for 1.4.2.7_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_2_7_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // Guards against rows without a property value, as the other methods do.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            // This rule uses I9_0_25, which falls between the I9_0_24 and I9_0_26 thresholds.
            // Example: a connected I9_0_24 panel gets false here, and a connected I9_0_25 panel
            // gets true.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_25)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }
            else
            {
                chkboxStatus = true;
            }

            #region "Panel properties"
            // AllowTLSv10 is added now
            if (targetinstanceType == typeof(MapSecurityPanel)
                && propertyEnum.Property.Name == CommonString.PropAllowTLSv10)
            {
                // Of the MapSecurityPanel rows, only AllowTLSv10 is governed by this method.
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }

            // The name is a literal rather than a CommonString constant and must match the grid's
            // property name exactly. Only EMK36SDevice objects are considered.
            if (targetinstanceType == typeof(EMK36SDevice)
                   && propertyEnum.Property.Name == "IgnoreMagneticSupervision")
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }
            #endregion

        }


        /// <summary>
        /// This method will disable the editable controls for 1.4.5_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_5_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            // The threshold is I9_0_28. All the printer, logging, output and panel rules in this
            // method share the resulting flag.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_28)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }

            #region "Printer properties"
            if (targetinstanceType == typeof(PrinterDevice))
            {
                // Only the PrinterMonitored row of a PrinterDevice is gated. Other printer
                // properties keep their state.
                if (propertyEnum.Property.Name == CommonString.PropPrinterMonitored)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }
            #endregion

            #region "LoggingEvent & LPRMiscOptions properties"
            // This block matches the LoggingEvent type, which is compared
            // separately from the LoggingEvent used by the per-event block further down.
            if (targetinstanceType == typeof(LoggingEvent) && propertyEnum.Property.Name == CommonString.PropLineNumber)
            {
                // The LineNumber row of a logging event takes the flag whatever the event's type,
                // unlike the per-event-type block further down.
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }

            // LPRMiscOptions is gated only on its ReportLineNumber row.
            if (targetinstanceType == typeof(LPRMiscOptions) && propertyEnum.Property.Name == CommonString.PropReportLineNumber)
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }
            #endregion

            #region Devices
            if (targetinstanceType == typeof(LoggingEvent))
            {
                LoggingEvent objLoggingEvent = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                if (objLoggingEvent != null)
                {
                    // For device walk test and area arming failed events, every property row
                    // follows the flag, because no name is checked.
                    if (objLoggingEvent.LoggingEventType == LoggingEventTypes.DeviceWalkTest ||
                    objLoggingEvent.LoggingEventType == LoggingEventTypes.AreaArmingFailed)
                    {
                        if (chkboxStatus == true)
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        }
                        else
                        {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        }

                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                    }
                }
            }

            // Exact type tests, so only objects resolved as exactly LEDOutputDevice or
            // SpeakerOutputDevice match, and only on the ModifyBehaviorItems row.
            if (targetinstanceType == typeof(LEDOutputDevice) || targetinstanceType == typeof(SpeakerOutputDevice))
            {
                if (propertyEnum.Property.Name == CommonString.PropModifyBehaviorItems)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }

            // The literal name is compared exactly, so the grid's property must carry this same
            // spelling for the rule to apply.
            if (targetinstanceType == typeof(MapSecurityPanel) && propertyEnum.Property.Name == "KeypadLogoPersit")
            {
                if (chkboxStatus == true)
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                }

                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
            }
            #endregion

        }

        /// <summary>
        /// This method will diable the editable controls for 1.4.6_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_6_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            // The threshold is I9_0_29. Connected panels below it get false.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_29)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }

            // Only objects resolved as exactly OutputDevice match here. Derived output device
            // types are not caught by this exact type test.
            if (targetinstanceType == typeof(OutputDevice))
            {
                if (propertyEnum.Property.Name == CommonString.PropActivationDuringInsatallerMode)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }

            if (targetinstanceType == typeof(ACFailureMonitored))
            {
                // Both AC failure reporting rows, for the armed and disarmed cases, take the same
                // flag, so they are always enabled or struck out together.
                if (propertyEnum.Property.Name == CommonString.PropReportWhenArmed || propertyEnum.Property.Name == CommonString.PropReportWhenDisArmed)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }


        }

        /// <summary>
        /// This method will diable the editable controls for 1.4.7_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_7_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_30)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }
        }

        /// <summary>
        /// This method will diable the editable controls for 1.4.8_MinimumVersion
        /// </summary>
        /// <param name="propertyEnum"></param>
        private static void DisableControlsFor_1_dot_4_8_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // Rows with no property or value are returned unchanged, as elsewhere.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // If the value is interface, then get type of its underlying class
            Type targetinstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool chkboxStatus = true;
            // The threshold is I9_0_31, the highest used in this file. A connected panel below it
            // locks the rows matched below.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)FirmwareVersionTypes.I9_0_31)
            {
                if (ValmemexSession.Connected == true)
                {
                    chkboxStatus = false;
                }
            }

            #region "Keypad properties"
            if (targetinstanceType == typeof(SystemKeypadDevice))
            {
                // Only the alarm and trouble volume rows of a system keypad are gated. The
                // SplitArmingMenu and SupportArmDisarmAll rows of the same keypad are handled by
                // the I9_0_27 rule.
                if (propertyEnum.Property.Name == CommonString.PropKeypadAlarmVolume || propertyEnum.Property.Name == CommonString.PropKeypadTroubleVolume)
                {
                    if (chkboxStatus == true)
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    }
                    else
                    {
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, chkboxStatus);
                }
            }
            #endregion

        }

        #endregion
    }
}
