using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// The rows of the property grid that one setting of the same object switches on or off.
    /// Each rule is run for a row when it is created and, through Process, for the dependent rows
    /// again when the setting they follow is edited.
    /// </summary>
    public static partial class DomainBusinessRules
    {
        /// <summary>
        /// A standard point type and its triggers are fixed; only custom point types are edited.
        /// </summary>
        private static void ProcessLSPointTypes(PropertyEnumerator propertyEnum)
        {
            object target = propertyEnum.Property.Value.TargetInstance;
            LSPointTypes pointType = target as LSPointTypes;
            if (target is CLogicalStateTrigger)
            {
                pointType = (target as CLogicalStateTrigger).BelongToPointTypes;
            }

            if (pointType != null)
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, pointType.Custom);
            }
        }

        /// <summary>
        /// The installer-mode reporting and the delay over IP mean something only while the event
        /// is reported over IP (turning that off clears them).
        /// </summary>
        private static void ProcessLoggingEvent(PropertyEnumerator propertyEnum)
        {
            LoggingEvent loggingEvent = propertyEnum.Property.Value.TargetInstance as LoggingEvent;
            string name = propertyEnum.Property.Name;
            if (loggingEvent != null && (name == "IsInstallerModeReportingForIPC" || name == CommonString.PropTransmissionDelayForIPCDisplay))
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, loggingEvent.IsReportedForIPC);
            }
        }

        /// <summary>
        /// Reporting to all failed destinations is a choice of parallel reporting (turning that
        /// off clears it).
        /// </summary>
        private static void ProcessLoggingEventGroup(PropertyEnumerator propertyEnum)
        {
            EventGroups eventGroups = propertyEnum.Property.Value.TargetInstance as EventGroups;
            if (eventGroups != null && propertyEnum.Property.Name == CommonString.PropReportToAllFailedDestinations)
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, eventGroups.ParallelReporting);
            }
        }

        /// <summary>
        /// The automatic disable timeout belongs to the chosen control center.
        /// </summary>
        private static void ProcessKeySwitchEnableAnKeypadAction(PropertyEnumerator propertyEnum)
        {
            KeySwitchEnableAnKeypadAction action = propertyEnum.Property.Value.TargetInstance as KeySwitchEnableAnKeypadAction;
            if (action != null && propertyEnum.Property.Name == "TimeoutForAutomicDisableDisplay")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, action.ControlCenter != null);
            }
        }

        /// <summary>
        /// An area is chosen only when the panel has one, and its exit delay only once it is chosen.
        /// </summary>
        private static void ProcessKeySwitchArmAreaAction(PropertyEnumerator propertyEnum)
        {
            KeySwitchArmAreaAction action = propertyEnum.Property.Value.TargetInstance as KeySwitchArmAreaAction;
            if (action == null)
            {
                return;
            }

            if (propertyEnum.Property.Name == "ShowSingleArea")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, ValmemexSession.CurrentPanel.GetAllVisibleAreaSortedList().Count > 0);
            }
            else if (propertyEnum.Property.Name == "ExitDelayString")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, action.ShowSingleArea != null);
            }
        }

        /// <summary>
        /// An area to test is chosen only when the panel has one.
        /// </summary>
        private static void ProcessKeySwitchMotionDetectorAreaAction(PropertyEnumerator propertyEnum)
        {
            if (propertyEnum.Property.Value.TargetInstance is KeySwitchMotionDetectorTestAction && propertyEnum.Property.Name == "ShowSingleArea")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, ValmemexSession.CurrentPanel.GetAllVisibleAreaSortedList().Count > 0);
            }
        }

        /// <summary>
        /// Without a reportable event there is no default state or restoral to set; the summary
        /// events bring their own restoral, which is not edited.
        /// </summary>
        private static void ProcessReportingOutputSet(PropertyEnumerator propertyEnum)
        {
            ReportingOutputSet reportingOutputSet = propertyEnum.Property.Value.TargetInstance as ReportingOutputSet;
            if (reportingOutputSet == null)
            {
                return;
            }

            bool hasEvent = reportingOutputSet.ReportableEvent != EventTypes.None;
            if (propertyEnum.Property.Name == "DefaultStateString")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, hasEvent);
            }
            else if (propertyEnum.Property.Name == "LineStatusRestoralString")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, hasEvent
                    && reportingOutputSet.ReportableEvent != EventTypes.SummaryPanelTrouble
                    && reportingOutputSet.ReportableEvent != EventTypes.SummaryPanelAllArm);
            }
        }

        /// <summary>
        /// The smartkey access type is chosen only with a smartkey profile (without one access is
        /// keypad only), and a tag number only for access with a tag.
        /// </summary>
        private static void ProcessSmartkeyAccessRelationship(PropertyEnumerator propertyEnum)
        {
            PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
            if (panelUser == null)
            {
                return;
            }

            if (propertyEnum.Property.Name == "SmartkeyAccessTypeString")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUser.CurrentSmartkeyProfile != null);
            }
            else if (propertyEnum.Property.Name == "UserSmartkeyTagNumber")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUser.SmartkeyAccessType != SmartkeyAccessTypes.KeypadOnly);
            }
        }

        /// <summary>
        /// The speaker's silent rules follow the switches that turn the speaker on for hold-up and
        /// amok alarms (turning those off sets the rules to Off).
        /// </summary>
        private static void ProcessSystemKeypadRelationship(PropertyEnumerator propertyEnum)
        {
            SystemKeypadDevice keypad = propertyEnum.Property.Value.TargetInstance as SystemKeypadDevice;
            if (keypad == null)
            {
                return;
            }

            if (propertyEnum.Property.Name == "KeypadSilentRuleString")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, keypad.EnableOutputsOnHoldUp);
            }
            else if (propertyEnum.Property.Name == "KeypadSilentRuleAmokString")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, keypad.EnableSpeakerOnAmokAlarm);
            }
        }

        /// <summary>
        /// Shared and pass-through door areas are never user armable, and only an area that can
        /// have child areas arms them.
        /// </summary>
        private static void ProcessLevel2AreaRelationship(PropertyEnumerator propertyEnum)
        {
            Level2Area area = propertyEnum.Property.Value.TargetInstance as Level2Area;
            if (area == null)
            {
                return;
            }

            if (propertyEnum.Property.Name == "UserArmable")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum,
                    area.AreaType != AreaParentTypes.Shared && area.AreaType != AreaParentTypes.PassThruDoor);
            }
            else if (propertyEnum.Property.Name == "ChildAreaArmingOptions")
            {
                propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, area.CanHaveChildren);
            }
        }

        /// <summary>
        /// The signal levels apply to the unit's coded arming devices, and the override delay to
        /// the alarm override.
        /// </summary>
        private static void ProcessCodedArmingDeviceRelationship(PropertyEnumerator propertyEnum)
        {
            CaldelioArmingUnit armingUnit = propertyEnum.Property.Value.TargetInstance as CaldelioArmingUnit;
            if (armingUnit == null)
            {
                return;
            }

            if (propertyEnum.Property.Name == "ArmOnSignalLevelString" || propertyEnum.Property.Name == "DisarmOnSignalLevelString")
            {
                propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, armingUnit.CodedArmingDeviceList.Count > 0);
            }
            else if (propertyEnum.Property.Name == "AlarmOverrideDelay")
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, armingUnit.AlarmOverride);
            }
        }

        /// <summary>
        /// The lockout settings apply only while the user code tamper is enabled.
        /// </summary>
        private static void ProcessUserTamperSettingsRelationship(PropertyEnumerator propertyEnum)
        {
            UserTamperSettings settings = propertyEnum.Property.Value.TargetInstance as UserTamperSettings;
            if (settings != null && (propertyEnum.Property.Name == "MaxIncorrectAttempts" || propertyEnum.Property.Name == "LockoutMinutes"))
            {
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, settings.Enabled);
            }
        }

        /// <summary>
        /// Operations restricted by time need the time model, operations restricted by area need
        /// areas.
        /// </summary>
        private static void ProcessAreaTimeModelRelationship(PropertyEnumerator propertyEnum)
        {
            AreaTimeModel areaTimeModel = propertyEnum.Property.Value.TargetInstance as AreaTimeModel;
            if (areaTimeModel == null)
            {
                return;
            }

            bool hasTime = areaTimeModel.TimeModel != null;
            bool hasArea = areaTimeModel.AreaList.Count > 0;
            switch (propertyEnum.Property.Name)
            {
                case "RestrictedByTimeOperationSet":
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, hasTime);
                    break;
                case "RestrictedByAreaOperationSet":
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, hasArea);
                    break;
                case "RestrictedByAreaAndTimeOperationSet":
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, hasTime && hasArea);
                    break;
            }
        }

        /// <summary>
        /// Single ring is offered only by the function types that support it.
        /// </summary>
        private static void ProcessOutputFunctionRelationship(PropertyEnumerator propertyEnum)
        {
            OutputFunction outputFunction = propertyEnum.Property.Value.TargetInstance as OutputFunction;
            if (outputFunction != null && outputFunction.FunctionType != null && propertyEnum.Property.Name == "SingleRingEnabled")
            {
                propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, outputFunction.FunctionType.SupportsSingleRing);
            }
        }
    }
}
