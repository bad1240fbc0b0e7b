/*
 * Decides, one property-grid row at a time, whether the row is enabled and how its font is styled.
 * The decision uses the type of the object the row edits, the property name and, in the firmware
 * methods, the level of the connected panel. Each firmware method computes one support flag: false
 * only when a session is connected and the current panel's firmware version type orders below that
 * method's threshold, and true otherwise. Every matching firmware rule sets the font to Regular or
 * Strikeout and passes that same flag to the grid's EnableProperty, so a struck-out row is also a
 * disabled row. DisableControls, DisableExceptUsers and DisableExceptUsersAndProfiles apply fixed
 * rules that ignore firmware. The methods keep nothing between calls; they read the session and
 * write only to the row they are given.
 */
using System;
using System.Drawing;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX;
namespace Ixdalin.VALMEMEX.Domain
{
    public static partial class DomainBusinessRules
    {
        /// <summary>
        /// Applies the 1.3.6 firmware rules to a single row. The blocks are checked one after
        /// another, not as alternatives, so a row can match more than one. Each match writes the
        /// same style and enabled state from the same flag, so a second match leaves the result
        /// unchanged. A row that matches no block keeps whatever font and enabled state it already
        /// had, because nothing here resets it.
        /// </summary>
        public static void DisableControlsFor_1_dot_3_6_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            // Every later step dereferences Property.Name and Property.Value.TargetInstance. A row
            // missing its property or its value is therefore skipped, with no change to font or
            // enabled state.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            // The type is read once and compared with == typeof(...), which matches only that
            // exact type. Blocks that test TargetInstance with 'is' also accept derived types, so
            // the two kinds of test are not interchangeable when a rule is edited.
            Type currentType = Ixdalin.Utilities.Reflection.Reflection.GetType(propertyEnum.Property.Value.TargetInstance);

            bool isSupported = true;
            // The initial true is always overwritten. The flag becomes false only when a session
            // is connected and the panel's firmware version type orders below MAP1_3_6. While
            // offline, every rule here treats the feature as supported, whatever firmware the
            // loaded panel records. Example: a connected panel typed below MAP1_3_6 gives false,
            // so matching rows are struck out and disabled; the same panel while disconnected
            // gives true, so they are regular and enabled.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_6 &&
                ValmemexSession.Connected)
                isSupported = false;
            else
                isSupported = true;

            #region OutputDevice
            // Uses 'is', so subclasses of OutputDevice are covered as well. Only the three named
            // properties are gated; every other row of an output device keeps its current state.
            if (propertyEnum.Property.Value.TargetInstance is OutputDevice)
            {
                if ((propertyEnum.Property.Name == "OutputTurnOnLogicString") ||
                    (propertyEnum.Property.Name == "ActivationDelayTimeDisplay") ||
                    (propertyEnum.Property.Name == "TurnOffOnlyWhenMaxTimerExpires"))
                {
                    // The font is rebuilt from the current one with only the chosen style. Regular
                    // therefore also drops any other style the row had, and Strikeout replaces the
                    // style instead of adding to it.
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    // EnableProperty gets the same flag that chose the font, so the visual cue and
                    // the editable state stay in step.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region Level2Area/ControlPanelArea
            // Level2Area and ControlPanelArea share these arming rules; any other area type falls
            // through this block.
            if (currentType == typeof(Level2Area) || currentType == typeof(ControlPanelArea))
            {
                if (propertyEnum.Property.Name == "TimeForAutomaticArmingDisplay" ||
                    propertyEnum.Property.Name == "ForceArmingWithAlarm")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region ArmAreaAction
            // Only the ArmOnlyIfAreaIsArm row of an ArmAreaAction is gated. The action's other
            // rows stay as they are.
            if (currentType == typeof(ArmAreaAction))
            {
                if (propertyEnum.Property.Name == "ArmOnlyIfAreaIsArm")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region SilenceAlarmTroubleOnTouch
            // This block has no type test. Any row named SilenceAlarmTroubleOnTouch, on any
            // object, follows the 1.3.6 flag.
            if (propertyEnum.Property.Name == "SilenceAlarmTroubleOnTouch")
            {
                if (isSupported)
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                else
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
            }
            #endregion

            #region SystemKeypadDevice
            // Gates only the KeypadDisplayOffDisplay row of a SystemKeypadDevice of exactly that
            // type.
            if (currentType == typeof(SystemKeypadDevice))
            {
                if (propertyEnum.Property.Name == "KeypadDisplayOffDisplay")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region PanelWideLD
            // Like SilenceAlarmTroubleOnTouch, this row is matched by name alone, whatever the
            // type of the object that owns it.
            if (propertyEnum.Property.Name == "PanelWideLD")
            {
                if (isSupported)
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                else
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
            }
            
            #endregion

            #region VirtualPointDevice/VirtualOutputDevice
            // There is no property-name filter here. Every row of a virtual point or virtual
            // output device is styled and enabled from the flag, so on older connected firmware
            // the whole object becomes read-only.
            if (currentType == typeof(VirtualPointDevice) || currentType == typeof(VirtualOutputDevice))
            {
                if (isSupported)
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                else
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
            }
            #endregion

            #region VirtualOutputDevice/OutputState
            // Covers rows that belong to a virtual output itself, to an output-function
            // collection, or to a single output function attached to a collection. A function with
            // no collection fails the third condition before its collection is ever dereferenced.
            if (propertyEnum.Property.Value.TargetInstance is VirtualOutputDevice ||
                propertyEnum.Property.Value.TargetInstance is OutputFunctionCollection ||
                (propertyEnum.Property.Value.TargetInstance is OutputFunction && (propertyEnum.Property.Value.TargetInstance as OutputFunction).OutputFunctionCollection != null))
            {
                VirtualOutputDevice virtualOutput = null;
                // Walks from the edited object to the owning output: directly, through the
                // collection's Output, or through the function's collection and then its Output.
                // 'as' yields null when that output is not a virtual output, and the check below
                // uses this to skip ordinary outputs.
                if (propertyEnum.Property.Value.TargetInstance is VirtualOutputDevice)
                    virtualOutput = propertyEnum.Property.Value.TargetInstance as VirtualOutputDevice;
                else if (propertyEnum.Property.Value.TargetInstance is OutputFunctionCollection)
                    virtualOutput = ((OutputFunctionCollection)propertyEnum.Property.Value.TargetInstance).Output as VirtualOutputDevice;
                else
                    virtualOutput = (propertyEnum.Property.Value.TargetInstance as OutputFunction).OutputFunctionCollection.Output as VirtualOutputDevice;
                // Only collections and functions of virtual outputs are gated; those of other
                // output types are left alone. A VirtualOutputDevice row already handled above is
                // styled again here with the same flag, which gives the same result.
                if (virtualOutput != null)
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion
            #region Maintenance Category Operation Set

            // Gates only the MayClearBatteryTrouble row of an EventCategoryOperationSet of exactly
            // that type.
            if (currentType == typeof(EventCategoryOperationSet))
            {
                if (propertyEnum.Property.Name == "MayClearBatteryTrouble")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }

            #endregion
        }

        public static void DisableControlsFor_1_dot_3_6_5_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            bool isSupported = true;
            // Same connected-and-older test as the other firmware methods, with MAP1_3_6_5 as the
            // threshold.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_6_5 &&
                ValmemexSession.Connected)
                isSupported = false;
            else
                isSupported = true;

            #region PanelContact
            if (propertyEnum.Property.Value.TargetInstance is MapSecurityPanel)
            {
                // The four contact address fields are gated together on the panel object: fax,
                // city, street and postal code.
                if (propertyEnum.Property.Name == "ContactFax" ||
                    propertyEnum.Property.Name == "ContactCity" ||
                    propertyEnum.Property.Name == "ContactStreet" ||
                   propertyEnum.Property.Name == "ContactPostalCode")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);

                }

            }
            #endregion

            #region PointDevice
            if (propertyEnum.Property.Value.TargetInstance is PointDevice)
            {
                // Only the DelayForAlarmDetection row is gated; the point device's other rows are
                // untouched.
                if (propertyEnum.Property.Name == "DelayForAlarmDetection")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }

            }
            #endregion

        }

        #region DisableControlsFor_1_dot_3_7_FirmwarePanel
        /// <summary>
        /// Applies the 1.3.7 rules, the largest set in the file. Several blocks choose by what the
        /// edited object holds, such as its logging event type or its logical-state base name, not
        /// by property name. For such an object, every one of its rows follows the flag.
        /// </summary>
        static void DisableControlsFor_1_dot_3_7_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type currentType = Ixdalin.Utilities.Reflection.Reflection.GetType(propertyEnum.Property.Value.TargetInstance);

            bool isSupported = true;
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7 &&
                ValmemexSession.Connected)
                isSupported = false;
            else
                isSupported = true;

            #region ReportingEvents
            if (currentType == typeof(ReportingEvents))
            {
                ReportingEvents report = propertyEnum.Property.Value.TargetInstance as ReportingEvents;
                // The selection uses the event type of the edited object, not the property name.
                // Every row of a ReportingEvents whose LoggingEventType is ExternalFireAlarm
                // follows the flag, while reporting events of any other type are untouched.
                if (report != null && report.LoggingEventType == LoggingEventTypes.ExternalFireAlarm)
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region LPRMiscOptions
            if (currentType == typeof(LPRMiscOptions))
            {
                // Gates the two parent entries; the rows nested under ReportingOutputSet6 are
                // handled by the next block.
                if (propertyEnum.Property.Name == "ReportingEvents8" ||
                    propertyEnum.Property.Name == "ReportingOutputSet6")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region ReportingOutputSet
            // Selects child rows of the ReportingOutputSet6 entry. The row's own name is not
            // checked, only that its parent row has that name, so every property of the nested set
            // follows the same flag as the parent row gated above. ReportingOutputSet rows under a
            // parent with any other name are not affected.
            if (currentType == typeof(ReportingOutputSet) &&
                propertyEnum.Parent != null &&
                propertyEnum.Parent.Property != null &&
                propertyEnum.Parent.Property.Name.Equals("ReportingOutputSet6"))
            {
                if (isSupported)
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                else
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);

            }
            #endregion

            #region LSPointTypes or CLogicalStateTrigger -> Containing Logical State Point Type
            if (currentType == typeof(LSPointTypes) ||
                currentType == typeof(CLogicalStateTrigger))
            {
                LSPointTypes lsPointTypes = null;
                // A CLogicalStateTrigger row is judged by the LSPointTypes that its parent row
                // edits, so a trigger takes the rule of its point type. If the parent edits some
                // other object, 'as' yields null and nothing changes.
                if (currentType == typeof(CLogicalStateTrigger))
                {
                    if (propertyEnum.Parent != null &&
                        propertyEnum.Parent.Property != null &&
                        propertyEnum.Parent.Property.Value != null &&
                        propertyEnum.Parent.Property.Value.TargetInstance != null)
                    {
                        lsPointTypes = (propertyEnum.Parent.Property.Value.TargetInstance as LSPointTypes);
                    }
                }
                else
                    lsPointTypes = propertyEnum.Property.Value.TargetInstance as LSPointTypes;

                if (lsPointTypes != null)
                {
                    if (lsPointTypes.LSBaseName == LSBaseNameTypes.FireBypassable ||
                        lsPointTypes.LSBaseName == LSBaseNameTypes.FireFeedback ||
                        lsPointTypes.LSBaseName == LSBaseNameTypes.FireNonBypassable)
                    {
                        if (isSupported)
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        else
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                    }
                }
            }
            #endregion

            #region LoggingEvent
            if (currentType == typeof(LoggingEvent))
            {
                LoggingEvent event_ = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                if (event_ != null)
                {
                    // Twelve fire-related event types are gated: internal and external forms of
                    // fire alarm, fire trouble, and the optical, thermal, chemical and supervisory
                    // trouble variants. Every row of such an event follows the flag.
                    if (event_.LoggingEventType == LoggingEventTypes.InternalFireAlarm ||
                        event_.LoggingEventType == LoggingEventTypes.ExternalFireAlarm ||
                        event_.LoggingEventType == LoggingEventTypes.InternalFireTrouble ||
                        event_.LoggingEventType == LoggingEventTypes.ExternalFireTrouble ||
                        event_.LoggingEventType == LoggingEventTypes.InternalFireTroubleOptical ||
                        event_.LoggingEventType == LoggingEventTypes.ExternalFireTroubleOptical ||
                        event_.LoggingEventType == LoggingEventTypes.InternalFireTroubleThermal ||
                        event_.LoggingEventType == LoggingEventTypes.ExternalFireTroubleThermal ||
                        event_.LoggingEventType == LoggingEventTypes.InternalFireTroubleChemical ||
                        event_.LoggingEventType == LoggingEventTypes.ExternalFireTroubleChemical ||
                        event_.LoggingEventType == LoggingEventTypes.InternalFireSupervisoryTrouble ||
                        event_.LoggingEventType == LoggingEventTypes.ExternalFireSupervisoryTrouble)
                    {
                        if (isSupported)
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        else
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                    }
                }
            }
            #endregion

            #region Level2Area/ControlPanelArea
            // Two separate blocks test the same area types for different property names. Each
            // stands alone, so either rule can be moved or removed without touching the other.
            if (currentType == typeof(Level2Area) || currentType == typeof(ControlPanelArea))
            {
                if (propertyEnum.Property.Name.Equals("BlockingTimeModel"))
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region Level2Area/ControlPanelArea
            if (currentType == typeof(Level2Area) || currentType == typeof(ControlPanelArea))
            {
                if (propertyEnum.Property.Name.Equals("RequirePasscodeForDisarming"))
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region OutputFunction
            if (propertyEnum.Property.Value.TargetInstance is OutputFunction)
            {
                OutputFunction objOutputFunction = propertyEnum.Property.Value.TargetInstance as OutputFunction;
                // The collection must be present for both rules below. LogicLevelDefinitionString
                // is gated only on functions attached to a collection, and the sounder check reads
                // the collection's Output.
                if (objOutputFunction != null && objOutputFunction.OutputFunctionCollection != null)
                {
                    if (propertyEnum.Property.Name.Equals("LogicLevelDefinitionString"))
                    {
                        if (isSupported)
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        else
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                    }

                    if (propertyEnum.Property.Name.Equals("SounderVolume"))
                    {
                        // SounderVolume is gated only when the owning output is an FNB420AB or
                        // FNB420BS device. On any other output this row keeps its current state.
                        if (objOutputFunction.OutputFunctionCollection.Output is FNB420ABDevice ||
                            objOutputFunction.OutputFunctionCollection.Output is FNB420BSDevice)
                        {
                            if (isSupported)
                                propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                            else
                                propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                            propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                        }
                    }
                }
            }
            #endregion

            #region ZalnoNexDevice
            if (currentType == typeof(ZalnoNexDevice))
            {
                // Both loop-failure option rows of a ZalnoNexDevice are gated together.
                if (propertyEnum.Property.Name == "ConsiderLoopFailureasTamperString" ||
                    propertyEnum.Property.Name == "IsLoopFailureReportableEventString")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion

            #region CALDELIO SystemKeypadDevice
            if (currentType == typeof(SystemKeypadDevice))
            {
                if (propertyEnum.Property.Name == "SuppressDuressHoldupAlarms")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion
        }
        #endregion

        #region DisableControlsFor_1_dot_3_7_6FirmwarePanel
        static void DisableControlsFor_1_dot_3_7_6FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type currentType = Ixdalin.Utilities.Reflection.Reflection.GetType(propertyEnum.Property.Value.TargetInstance);

            bool isSupported = true;
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7_6 &&
                ValmemexSession.Connected)
                isSupported = false;
            else
                isSupported = true;

            #region MapSecurityPanel
            if (currentType == typeof(MapSecurityPanel) &&
                propertyEnum.Property.Name == "BlockCommandsFromBIS")
            {
                if (isSupported)
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                else
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
            }
            #endregion
        }
        #endregion

        #region DisableControlsFor_1_dot_3_7_9_FirmwarePanel
        static void DisableControlsFor_1_dot_3_7_9_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type currentType = Ixdalin.Utilities.Reflection.Reflection.GetType(propertyEnum.Property.Value.TargetInstance);

            bool isSupported = true;
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7_9 &&
                ValmemexSession.Connected)
                isSupported = false;
            else
                isSupported = true;

            #region SystemKeypadDevice
            if (currentType == typeof(SystemKeypadDevice))
            {
                // These three keypad rows are gated against MAP1_3_7_9. Other keypad rows keep the
                // state set by the earlier firmware methods.
                if (propertyEnum.Property.Name == "EnableOutputsOnHoldUp" ||
                    propertyEnum.Property.Name == "KeypadSilentRuleString" ||
                    propertyEnum.Property.Name == "SuppressIndicationsArmedAreas")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion
            #region VirtualOutput Device
            if (currentType == typeof(VirtualOutputDevice))
            {
                // VirtualOutputDevice rows are also gated, all of them, by the 1.3.6 rules, so
                // this row is written by both methods when both run on it. Whichever runs later
                // sets its final font and enabled state.
                if (propertyEnum.Property.Name == "VirtualOutputAreaListPP")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion
            #region LSPointTypes or CLogicalStateTrigger -> Containing Logical State Point Type
            if (currentType == typeof(LSPointTypes) ||
                currentType == typeof(CLogicalStateTrigger))
            {
                LSPointTypes lsPointTypes = null;
                // Same parent lookup as in the 1.3.7 rules: a trigger row is judged by the point
                // type shown in its parent row.
                if (currentType == typeof(CLogicalStateTrigger))
                {
                    if (propertyEnum.Parent != null &&
                        propertyEnum.Parent.Property != null &&
                        propertyEnum.Parent.Property.Value != null &&
                        propertyEnum.Parent.Property.Value.TargetInstance != null)
                    {
                        lsPointTypes = (propertyEnum.Parent.Property.Value.TargetInstance as LSPointTypes);
                    }
                }
                else
                    lsPointTypes = propertyEnum.Property.Value.TargetInstance as LSPointTypes;

                if (lsPointTypes != null)
                {
                    if (lsPointTypes.LSBaseName == LSBaseNameTypes.HoldupNonSilent)
                    {
                        if (isSupported)
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        else
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                    }
                }
            }
            #endregion
            #region LoggingEvent
            if (currentType == typeof(LoggingEvent))
            {
                LoggingEvent event_ = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                if (event_ != null)
                {
                    // The six panel-summary restoral event types are gated. Every row of such an
                    // event follows the flag.
                    if (event_.LoggingEventType == LoggingEventTypes.PanelSummaryAlarmRestoral ||
                        event_.LoggingEventType == LoggingEventTypes.PanelSummaryDuressAlarmRestoral ||
                        event_.LoggingEventType == LoggingEventTypes.PanelSummaryHoldupAlarmRestoral ||
                        event_.LoggingEventType == LoggingEventTypes.PanelSummaryFireAlarmRestoral ||
                        event_.LoggingEventType == LoggingEventTypes.PanelSummaryTamperAlarmRestoral ||
                        event_.LoggingEventType == LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral)
                    {
                        if (isSupported)
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        else
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                    }
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Makes fixed timeout and heartbeat settings of a MapSecurityPanel read-only, whatever the
        /// firmware or connection. isEnable is never set to true, so the fourteen listed rows are
        /// always disabled. Unlike in the firmware rules, their font is left as is, so they are not
        /// struck out.
        /// </summary>
        public static void DisableControls(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type currentType = Ixdalin.Utilities.Reflection.Reflection.GetType(propertyEnum.Property.Value.TargetInstance);

            bool isEnable = false;
            if (currentType == typeof(MapSecurityPanel))
            {
                // Each timeout comes in a plain and a PPP-prefixed form. Both names must be listed
                // for a setting to be locked in both forms.
                if ((propertyEnum.Property.Name == "HeartbeatTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "HeartbeatIntervalSeconds") ||
                   (propertyEnum.Property.Name == "HeartbeatPanelTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "PPPHeartbeatIntervalSeconds") ||
                   (propertyEnum.Property.Name == "PPPHeartbeatPanelTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "PPPHeartbeatTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "DatabaseTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "PPPDatabaseTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "ConnectionTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "PPPConnectionTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "FirmwareUpdateTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "PPPFirmwareUpdateTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "ConfigUpdateTimeoutSeconds") ||
                   (propertyEnum.Property.Name == "PPPConfigUpdateTimeoutSeconds"))
                {
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isEnable);
                }
            }
        }

        /// <summary>
        /// Leaves only PanelUser rows editable. Every row of any other object type is disabled and
        /// struck out, while PanelUser rows are enabled with a regular font. Because both branches
        /// write both states, the call also restores user rows that an earlier call had locked.
        /// </summary>
        public static void DisableExceptUsers(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            //Disable property grid
            if (Ixdalin.Utilities.Reflection.Reflection.GetType(propertyEnum.Property.Value.TargetInstance) != typeof(PanelUser))
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
            }
            else
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
            }

        }

        /// <summary>
        /// Widens the editable set to users, operation sets and their category variants, day and
        /// time models, holidays, time intervals, and access and smartkey profiles. Rows of every
        /// other type are disabled and struck out. Allowed types are written back to enabled and
        /// regular, which undoes earlier locking, except for smartkey profiles.
        /// </summary>
        public static void DisableExceptUsersAndProfiles(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type currentType = Ixdalin.Utilities.Reflection.Reflection.GetType(propertyEnum.Property.Value.TargetInstance);

            //Disable property grid
            if (!(currentType == typeof(PanelUser) || currentType == typeof(OperationSet) ||
                currentType == typeof(DayModel) || currentType == typeof(TimeModelDay) ||
                currentType == typeof(TimeModel) || currentType == typeof(AreaTimeModel) ||
                currentType == typeof(AccessProfile) || currentType == typeof(SmartkeyProfile) ||
                currentType == typeof(Holiday) || currentType == typeof(TimeInterval) ||
                currentType == typeof(EventCategoryOperationSet) || currentType == typeof(ArmCategoryOperationSet) ||
                currentType == typeof(MaintenanceCategoryOperationSet) || currentType == typeof(OperationsCategoryOperationSet) ||
                currentType == typeof(RemoteServiceCategoryOperationSet) || currentType == typeof(StatusCategoryOperationSet) ||
                currentType == typeof(UserCategoryOperationSet)))
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
            }
            else
            {
                // For SmartkeyProfile rows, this branch writes neither font nor enabled state.
                // Their state is left entirely to ProcessSmartkeyProfileRelationship.
                if (currentType == typeof(SmartkeyProfile))
                    ProcessSmartkeyProfileRelationship(propertyEnum);

                else
                {
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                }
            }

        }

        #region 1_dot_3_9_FW_Features

        #region DisableControlsFor_1_dot_3_9_FirmwarePanel
        /// <summary>
        /// Applies the 1.3.9 rules: one panel setting, four LPR options, five tamper and antimask
        /// event types, and one output-function collection row.
        /// </summary>
        static void DisableControlsFor_1_dot_3_9_FirmwarePanel(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
                return;

            Type currentType = Ixdalin.Utilities.Reflection.Reflection.GetType(propertyEnum.Property.Value.TargetInstance);

            bool isSupported = true;
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_9 &&
                ValmemexSession.Connected)
                isSupported = false;
            else
                isSupported = true;

            #region MapSecurityPanel
            // Only the SWUpdateWithManufacturerUserActive row of a MapSecurityPanel of exactly
            // that type is gated.
            if (currentType == typeof(MapSecurityPanel) &&
                propertyEnum.Property.Name == "SWUpdateWithManufacturerUserActive")
            {
                if (isSupported)
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                else
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
            }
            #endregion
            #region LPR Misc Options
            if (currentType == typeof(LPRMiscOptions))
            {
                // The four LPR option rows for mandatory events and tamper reporting are gated
                // together.
                if (propertyEnum.Property.Name == "AreMandatoryEventsSupported" ||
                    propertyEnum.Property.Name == "EnGrade3EventCount" ||
                    propertyEnum.Property.Name == "IsInternalTamperAlarmReported" ||
                    propertyEnum.Property.Name == "OnboardTamperTobeReported")
                {
                    if (isSupported)
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                    else
                        propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                }
            }
            #endregion
            #region LoggingEvent
            if (currentType == typeof(LoggingEvent))
            {
                LoggingEvent event_ = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
                if (event_ != null)
                {
                    // Five event types are gated: antimask trouble and its clearing, the new
                    // internal tamper alarm and its clearing, and the panel-summary internal
                    // tamper restoral. Every row of such an event follows the flag.
                    if (event_.LoggingEventType == LoggingEventTypes.AntimaskTrouble ||
                        event_.LoggingEventType == LoggingEventTypes.AntimaskTroubleCleared ||
                        event_.LoggingEventType == LoggingEventTypes.InternalTamperAlarmNew ||
                        event_.LoggingEventType == LoggingEventTypes.InternalTamperAlarmClearedNew ||
                        event_.LoggingEventType == LoggingEventTypes.PanelSummaryInternalTamperAlarmRestoral)
                    {
                        if (isSupported)
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                        else
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
                    }
                }
            }
            #endregion
            #region Output Functions
            //OutputFunctionCollection

            if ((currentType == typeof(OutputFunctionCollection)) &&
                (propertyEnum.Property.Name == "ActivateForOnboardTamper"))
            {
                // Only the ActivateForOnboardTamper row of an output-function collection is gated.
                // The condition above tests the exact collection type and the property name
                // together.
                if (isSupported)
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Regular);
                else
                    propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, isSupported);
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
