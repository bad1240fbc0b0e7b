/*
 * Adjusts individual rows of a SmartPropertyGrid according to the connected panel's firmware and a
 * per-panel layout map. Each DisableControlsFor_ method takes one PropertyEnumerator and resolves
 * the type of the object behind the row. If the row belongs to a feature gated at that method's
 * firmware level, it sets the font to regular or strikeout and enables or disables the row through
 * its parent grid. The gate reads shared session state, ValmemexSession.CurrentPanel's firmware
 * version and ValmemexSession.Connected, so rows stay enabled whenever no panel is connected.
 * ProcessSelectedLayoutHardwareManager separately shows or hides MapSecurityPanel rows from string
 * flags in the current panel's LayoutKeyValueDist.
 */
using System;
using System.Drawing;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using AMS.Profile;
using Ixdalin.Utilities;
using System.Collections.Generic;


namespace Ixdalin.VALMEMEX.Domain
{
    public static partial class DomainBusinessRules
    {
        #region GlobalSettings

        /// <summary>
        /// Gates the keypad amok-alarm rows and the LPRMiscOptions ReportingEvents9 row at firmware
        /// 1.4.9. A row is disabled only when both conditions hold: the panel is connected and its
        /// firmware is below 1.4.9. For example, a connected panel at 1.4.8 gets strikeout and a
        /// disabled row, while the same version with Connected false keeps a regular, enabled row.
        /// </summary>
        private static void DisableControlsFor_1_dot_4_9_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // A row without a Property or a Value has no target instance to resolve, so it is left
            // exactly as it was.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            // Starts as enabled so that a matching row on a new-enough or disconnected panel is
            // actively reset to Regular and enabled, not merely left alone.
            bool enableLabelAndControl = true;

            // The < test treats the enum's underlying values as version order, so it gives "older
            // than 1.4.9" only while SecurityPanelFirmwareVersionTypes members are numbered in
            // ascending version order.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < SecurityPanelFirmwareVersionTypes.Version_1_dot_4_9) && (ValmemexSession.Connected))
            {
                enableLabelAndControl = false;
            }

            // Type equality with == matches only the exact type SystemKeypadDevice; an instance of
            // a derived type would not match here.
            if (type == typeof(SystemKeypadDevice))
            {
                if ((propertyEnum.Property.Name == "EnableSpeakerOnAmokAlarm") || (propertyEnum.Property.Name == "SuppressAmokAlarm") || (propertyEnum.Property.Name == "KeypadSilentRuleAmokString"))
                {
                    // Font(Font, FontStyle) builds a new font with only the given style, so
                    // choosing Regular also clears any bold or italic the row had before.
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    // EnableProperty is called for both outcomes, so the row's editability always
                    // follows the current connection and firmware state rather than whatever an
                    // earlier pass left.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }
            // A separate if rather than else-if; the resolved type can equal only one of these
            // types, so at most one block acts per call.
            if (type == typeof(LPRMiscOptions))
            {
                if (propertyEnum.Property.Name == "ReportingEvents9")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }

        }

        /// <summary>
        /// Gates two kinds of rows at firmware 1.5.0: the motion-detector test logging events and
        /// the MapSecurityPanel AllowSendingUserDBEvenIfArmed row.
        /// </summary>
        private static void DisableControlsFor_1_dot_5_0_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool enableLabelAndControl = true;

            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < SecurityPanelFirmwareVersionTypes.Version_1_dot_5_0) && (ValmemexSession.Connected))
            {
                enableLabelAndControl = false;
            }

            if (type == typeof(LoggingEvent))
            {
                // For LoggingEvent the choice rests on the event's LoggingEventType, not on the
                // property name. This means every row of a matching event object is struck out or
                // enabled together.
                LoggingEvent le = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                if (le != null)
                {
                    if ((le.LoggingEventType == LoggingEventTypes.MotionDetectorTestStarted) || (le.LoggingEventType == LoggingEventTypes.MotionDetectorTestEnded))
                    {
                        if (enableLabelAndControl == true)
                        { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                        else
                        { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                    }
                }
            }

            if (type == typeof(MapSecurityPanel))
            {
                if (propertyEnum.Property.Name == "AllowSendingUserDBEvenIfArmed")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }
        }

        /// <summary>
        /// Gates the MapSecurityPanel PanelNetworkSpeedString row at firmware 1.5.1, using the same
        /// connected-and-older rule.
        /// </summary>
        private static void DisableControlsFor_1_dot_5_1_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool enableLabelAndControl = true;

            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < SecurityPanelFirmwareVersionTypes.Version_1_dot_5_1) && (ValmemexSession.Connected))
            {
                enableLabelAndControl = false;
            }

            if (type == typeof(MapSecurityPanel))
            {
                if (propertyEnum.Property.Name == "PanelNetworkSpeedString")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }
        }

        /// <summary>
        /// Gates the two printer type and interface rows of PrinterDevice and the MapSecurityPanel
        /// SshKeySizeString row at firmware 1.5.2. Names are compared as exact, case-sensitive
        /// strings.
        /// </summary>
        private static void DisableControlsFor_1_dot_5_2_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool enableLabelAndControl = true;

            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < SecurityPanelFirmwareVersionTypes.Version_1_dot_5_2) && (ValmemexSession.Connected))
            {
                enableLabelAndControl = false;
            }

            if (type == typeof(PrinterDevice))
            {
                if ((propertyEnum.Property.Name == "PrinterTypeString") || (propertyEnum.Property.Name == "PrintrInterfaceTypeString"))
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }


            if (type == typeof(MapSecurityPanel))
            {
                if (propertyEnum.Property.Name == "SshKeySizeString")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }
        }

        /// <summary>
        /// Has an empty body, so a call for level 1.5.3 leaves every row unchanged.
        /// </summary>
        private static void DisableControlsFor_1_dot_5_3_FirmwarePanel(PropertyEnumerator propertyEnum)
        {

        }

        /// <summary>
        /// Gates network-authentication rows and secure-IP receiver key rows at firmware 1.5.4.
        /// </summary>
        private static void DisableControlsFor_1_dot_5_4_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool enableLabelAndControl = true;

            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < SecurityPanelFirmwareVersionTypes.Version_1_dot_5_4) && (ValmemexSession.Connected))
            {
                enableLabelAndControl = false;
            }

            if (type == typeof(NetworkAuthentication))
            {
                // Each of the four NetworkAuthentication names has its own block with the same
                // body; since a row has one name, at most one of them runs per call.
                if (propertyEnum.Property.Name == "NetworkAuthEnable")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);

                }
                if (propertyEnum.Property.Name == "NetworkAuthTypeString")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }

                if (propertyEnum.Property.Name == "NetworkAuthUserName")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
                if (propertyEnum.Property.Name == "NetworkAuthPasscode")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }

            if (type == typeof(IPReceiver))
            {
                // The receiver key rows are gated only when the current panel's IP communicator
                // uses the VDSSecureIP standard. Under any other standard these rows are not
                // touched here, whatever the firmware version.
                if (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDSSecureIP)
                {
                    if ((propertyEnum.Property.Name == "SessionKeyLengthString") || (propertyEnum.Property.Name == "InitialKey") || (propertyEnum.Property.Name == "InitialKeyChecksum") || (propertyEnum.Property.Name == "DeviceIdentifier"))
                    {
                        if (enableLabelAndControl == true)
                        { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                        else
                        { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                    }
                }

            }
        }

        /// <summary>
        /// Gates PanelUser OII credential rows and six Mumuser rows at firmware 1.5.5.
        /// </summary>
        private static void DisableControlsFor_1_dot_5_5_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool enableLabelAndControl = true;

            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < SecurityPanelFirmwareVersionTypes.Version_1_dot_5_5) && (ValmemexSession.Connected))
            {
                enableLabelAndControl = false;
            }

            if (type == typeof(PanelUser))
            {
                if ((propertyEnum.Property.Name == "OIIUserName") || (propertyEnum.Property.Name == "OIIPassword") || (propertyEnum.Property.Name == "EnableOIILessAuthMode"))
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }

            if (type == typeof(Mumuser))
            {
                // These names are generic, so every Mumuser row called Name, Type, GroupStart,
                // GroupEnd, NotVisibleOnKeypad or NotEditableOnKeypad is gated. The type check
                // above keeps rows of the same name on other types out of this rule.
                if ((propertyEnum.Property.Name == "Name") || (propertyEnum.Property.Name == "Type") || (propertyEnum.Property.Name == "GroupStart") || (propertyEnum.Property.Name == "GroupEnd") || (propertyEnum.Property.Name == "NotVisibleOnKeypad") || (propertyEnum.Property.Name == "NotEditableOnKeypad"))
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }
        }

        /// <summary>
        /// Gates only the SystemKeypadDevice KeypadType row at firmware 1.5.6. The amok-alarm rows
        /// of the same type are handled by the 1.4.9 method.
        /// </summary>
        private static void DisableControlsFor_1_dot_5_6_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool enableLabelAndControl = true;

            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < SecurityPanelFirmwareVersionTypes.Version_1_dot_5_6) && (ValmemexSession.Connected))
            {
                enableLabelAndControl = false;
            }

            if (type == typeof(SystemKeypadDevice))
            {
                if (propertyEnum.Property.Name == "KeypadType")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }
        }

        /// <summary>
        /// Gates three logging event types, three EventCategoryOperationSet clear permissions and
        /// the MapSecurityPanel PanelMemoryThreshold row at firmware 1.5.7.
        /// </summary>
        private static void DisableControlsFor_1_dot_5_7_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            bool enableLabelAndControl = true;

            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < SecurityPanelFirmwareVersionTypes.Version_1_dot_5_7) && (ValmemexSession.Connected))
            {
                enableLabelAndControl = false;
            }

            if (type == typeof(LoggingEvent))
            {
                LoggingEvent le = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                // Without braces this if governs the single if statement that follows, so the
                // event-type test runs only for a non-null event.
                if (le != null)

                    if ((le.LoggingEventType == LoggingEventTypes.InvalidPINCode) || (le.LoggingEventType == LoggingEventTypes.MAPCPUTrouble) || (le.LoggingEventType == LoggingEventTypes.MAPCPUTroubleRestoral))
                    {
                        if (enableLabelAndControl == true)
                        { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }

                        else
                        { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                    }
            }

            // Three consecutive blocks test the same type, each for one permission name. A row
            // matches at most one of them, so the order of the blocks does not change the result.
            if (type == typeof(EventCategoryOperationSet))
            {
                if (propertyEnum.Property.Name == "MayClearMainPowerFailure")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }

            if (type == typeof(EventCategoryOperationSet))
            {
                if (propertyEnum.Property.Name == "MayClearATS")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }

            if (type == typeof(EventCategoryOperationSet))
            {
                if (propertyEnum.Property.Name == "MayClearCPURestart")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }

            // PanelMemoryThreshold follows the same connected-and-older rule as the other
            // MapSecurityPanel rows, here at level 1.5.7.
            if (type == typeof(MapSecurityPanel))
            {
                if (propertyEnum.Property.Name == "PanelMemoryThreshold")
                {
                    if (enableLabelAndControl == true)
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular); }
                    else
                    { propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout); }

                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, enableLabelAndControl);
                }
            }
        }

        /// <summary>
        /// Sets row visibility from the current panel's layout map and ignores firmware and
        /// connection state entirely. Each call scans every entry of LayoutKeyValueDist and
        /// compares its key with the row's property name. For example, an entry
        /// ("SshKeySizeString", "False") hides that row, and ("SshKeySizeString", "true") shows it.
        /// If a name appears more than once, each matching entry is applied in turn and the last
        /// one wins.
        /// </summary>
        private static void ProcessSelectedLayoutHardwareManager(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            // No enable flag is computed here, because this path changes only visibility and never
            // font or editability.
            Type type = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
            

            // Only MapSecurityPanel rows are looked up; rows of any other type keep their
            // visibility.
            if (type == typeof(MapSecurityPanel))
            {
                foreach (KeyValuePair<string, string> kvp in ValmemexSession.CurrentPanel.LayoutKeyValueDist)
                {
                    if (propertyEnum.Property.Name == kvp.Key)
                    {
                        // Upper-casing makes the check case-insensitive, so "false", "False" and
                        // "FALSE" all hide the row. A value other than true or false matches
                        // neither branch and leaves visibility unchanged.
                        if (kvp.Value.ToUpper() == "FALSE")
                        {
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                        }
                        else if(kvp.Value.ToUpper() == "TRUE") 
                        {
                            // An explicit "true" re-shows a row, which undoes a hide done on an
                            // earlier pass.
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                        }
                    }
                }
            }

        }
    }
        #endregion






}
