/*
 * Builds the configuration packages for alarm output functions (area-wide or area-local) and for
 * the bell test output function of the static LDCfgManager. Each builder first turns the source
 * areas into SourceSIID items with GetSourceItems and gets a behavior package from
 * CreateCommonBehaviorItemPackage. It then adds OnEvent and OffEvent event packages whose trigger,
 * alarm type and restore mode are chosen from the function type name, with GetOffTriggerAction
 * choosing the off action from the output device type. Several branches read the shared
 * ValmemexSession state. Either a disconnected session or current panel firmware at or above a
 * given release selects the newer package layout or adds extra items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using log4net;
using AMS.Profile;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// This class managers the LDCfg.ini for local download
    /// </summary>
    public static partial class LDCfgManager
    {
        #region Member Variables

        #endregion Member Variables

        #region CreateAreaWideAlarmOutputFunctionPackagesfor1375

        /// <summary>
        /// Builds one behavior package for an alarm output function and returns it as a one-element
        /// list, or null when sourceAreas holds no non-null area. Intrusion, fire and system types
        /// get three event packages (OnEvent, second OnEvent, OffEvent). Other types get the same
        /// three plus, for hold-up or amok on suitable firmware, an extra non-silent OnEvent placed
        /// before the OffEvent.
        /// </summary>
        private static List<ConfigPackage> CreateAreaWideAlarmOutputFunctionPackagesfor1375(string outputFunctionName,
            string offTimerPeriod, OutputSilentRuleTypes silentRule, OutputPatternTypes outputPattern,
            bool singleRingEnabled, string functionType, List<Area> sourceAreas, string priority, Type outputType,
            string groupIdentifier, bool areaWide, LogicLevelDefinitionTypes logicLevelDefinition,int sounderVolume,bool isSounderDevice)
        {
            // An empty device SIID means GetSourceItems adds no SecondSIID item, so the events
            // match only on the areas' SourceSIID values.
            List<ConfigItem> sourceItems = GetSourceItems(sourceAreas, string.Empty);

            // This could occur if all the Areas in the list were deleted...
            if (sourceItems == null)
            {
                // Callers get null rather than an empty list when no source area is left.
                return null;
            }

            List<ConfigPackage> results = new List<ConfigPackage>();

            ConfigPackage mainBehaviorPkg = null;

            // The two calls differ only in the scope string: AreaWide when areaWide is true,
            // AreaLocalSinceV1374 otherwise.
            if (areaWide)
            {
                mainBehaviorPkg = CreateCommonBehaviorItemPackage(outputFunctionName, functionType, OutputFunctionScopeTypes.AreaWide.ToString(), groupIdentifier, offTimerPeriod, OutputSilentRuleOptions.ConvertToConfigString(silentRule), priority, OutputPatternOptions.ConvertToConfigString(outputPattern), logicLevelDefinition,sounderVolume,isSounderDevice);
            }
            else
            {
                mainBehaviorPkg = CreateCommonBehaviorItemPackage(outputFunctionName, functionType, OutputFunctionScopeTypes.AreaLocalSinceV1374.ToString(), groupIdentifier, offTimerPeriod, OutputSilentRuleOptions.ConvertToConfigString(silentRule), priority, OutputPatternOptions.ConvertToConfigString(outputPattern), logicLevelDefinition, sounderVolume, isSounderDevice);
            }

            // Every trigger, mode and alarm type starts empty, and the branches below set only
            // what applies, so unset values reach the creators as empty strings.
            string offEventTrigger = String.Empty;
            string onEventTrigger = String.Empty;
            string onEventAction = String.Empty;
            string offEventAction = String.Empty;
            string alarmType = String.Empty;
            string intrusionModeDesc = String.Empty;
            string secondIntrusionModeDesc = String.Empty;
            string secondAlarmType = String.Empty;

            // Passing true makes virtual, LED, strobe and control outputs use TA_RESTORAL as the
            // off action; every other output type gets TA_SILENCE.
            offEventAction = GetOffTriggerAction(outputType, true);
            onEventAction = ACTION_TYPE.TA_OCCUR;

            // The first pass picks the alarm type and, for system and technical types, also sets
            // offEventTrigger. The second pass keeps that trigger when functionType matches none
            // of its named cases. Unmatched types such as hold-up default to TYPE_INTRUSION here.
            if (functionType == OutputFunctionType.SystemAlarmFunctionType.Name)
            {
                alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_SYSTEM;
                offEventTrigger = EVENT_TRIGGER.T_ALARM;
                // True only while connected to a panel older than Release_1488, so a disconnected
                // session or newer firmware leaves the second system OnEvent with an empty mode.
                if (!(ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Release_1488 || !ValmemexSession.Connected))
                {
                    secondIntrusionModeDesc = MODE_RESTORE_TRIGGER.TM_TAMPER;
                }
            }
            else if (functionType == OutputFunctionType.InternalSystemAlarmFunctionType.Name)
            {
                alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_SYSTEM_INTERNAL;
                offEventTrigger = EVENT_TRIGGER.T_ALARM;
                if (!(ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Release_1488 || !ValmemexSession.Connected))
                {
                    secondIntrusionModeDesc = MODE_RESTORE_TRIGGER.TM_TAMPER;
                }
            }
            else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name)
            {
                alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_INTRUSION;
            }
            else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name)
            {
                alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_FIRE;
            }
            else if (functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name)
            {
                alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_INTRUSION_INTERNAL;
            }
            else if (functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
            {
                alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_FIRE_INTERNAL;
            }
            else if (functionType == OutputFunctionType.InternalTechnicalAlarmFunctionType.Name)
            {
                // Technical alarms also carry their alarm type into the second OnEvent through
                // secondAlarmType, together with TM_TAMPER, regardless of firmware.
                alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_TECHNICAL_INTERNAL;
                offEventTrigger = EVENT_TRIGGER.T_ALARM;
                secondIntrusionModeDesc = MODE_RESTORE_TRIGGER.TM_TAMPER;
                secondAlarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_TECHNICAL_INTERNAL;
            }
            else
            {
                alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_INTRUSION;
            }

            // The second pass picks the summary trigger, which is used by the first OnEvent and by
            // the OffEvent. It also picks the alarm trigger, which offEventTrigger carries into
            // the second OnEvent despite its name.
            if (functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name)
            {
                onEventTrigger = EVENT_TRIGGER.T_SUMMARY_HOLDUP;
                offEventTrigger = EVENT_TRIGGER.T_ALARM_HOLD_UP;
                secondIntrusionModeDesc = MODE_RESTORE_TRIGGER.TM_TAMPER;
                // Hold-up, amok and duress clear secondAlarmType, so their second OnEvent has no
                // alarm type even though alarmType fell back to TYPE_INTRUSION in the first pass.
                secondAlarmType = String.Empty;
            }
            else if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name)
            {
                onEventTrigger = EVENT_TRIGGER.T_SUMMARY_AMOK;
                offEventTrigger = EVENT_TRIGGER.T_ALARM_AMOK;
                secondIntrusionModeDesc = MODE_RESTORE_TRIGGER.TM_TAMPER;
                secondAlarmType = String.Empty;
            }
            else if (functionType == OutputFunctionType.DuressAlarmFunctionType.Name)
            {
                onEventTrigger = EVENT_TRIGGER.T_SUMMARY_DURESS;
                offEventTrigger = EVENT_TRIGGER.T_ALARM_DURESS;
                secondIntrusionModeDesc = MODE_RESTORE_TRIGGER.TM_TAMPER;
                secondAlarmType = String.Empty;
            }
            else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name)
            {
                // Intrusion and fire set the same values: T_SUMMARY_ALARM with TM_STANDARD for the
                // first OnEvent and OffEvent, T_ALARM with TM_TAMPER for the second OnEvent.
                onEventTrigger = EVENT_TRIGGER.T_SUMMARY_ALARM;
                intrusionModeDesc = MODE_RESTORE_TRIGGER.TM_STANDARD;
                offEventTrigger = EVENT_TRIGGER.T_ALARM;
                secondIntrusionModeDesc = MODE_RESTORE_TRIGGER.TM_TAMPER;
            }
            else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
            {
                onEventTrigger = EVENT_TRIGGER.T_SUMMARY_ALARM;
                intrusionModeDesc = MODE_RESTORE_TRIGGER.TM_STANDARD;
                offEventTrigger = EVENT_TRIGGER.T_ALARM;
                secondIntrusionModeDesc = MODE_RESTORE_TRIGGER.TM_TAMPER;
            }
            else
            {
                // Example: InternalTechnicalAlarmFunctionType lands here with T_SUMMARY_ALARM and
                // keeps T_ALARM, TM_TAMPER and TYPE_TECHNICAL_INTERNAL from the first pass.
                onEventTrigger = EVENT_TRIGGER.T_SUMMARY_ALARM;
            }

            // Intrusion and fire types share one creator set, system types another, and every
            // remaining type uses the non-intrusion creators. The order of the AddItem calls fixes
            // the order of event packages inside the behavior package.
            if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name
                || functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
            {
                // Only the second OnEvent uses the alarm trigger and TM_TAMPER; the first OnEvent
                // and the OffEvent differ only in their action.
                mainBehaviorPkg.AddItem(CreateIntrusionAlarmEventPackageFor1375("OnEvent", onEventTrigger, alarmType, onEventAction, intrusionModeDesc, sourceItems, singleRingEnabled));
                mainBehaviorPkg.AddItem(CreateIntrusionAlarmSecondOnEventPackageFor1375("OnEvent", offEventTrigger, alarmType, onEventAction, secondIntrusionModeDesc, sourceItems, singleRingEnabled));
                mainBehaviorPkg.AddItem(CreateIntrusionAlarmEventPackageFor1375("OffEvent", onEventTrigger, alarmType, offEventAction, intrusionModeDesc, sourceItems, singleRingEnabled));
            }
            else if (functionType == OutputFunctionType.SystemAlarmFunctionType.Name
                || functionType == OutputFunctionType.InternalSystemAlarmFunctionType.Name)
            {
                // The first OnEvent and the OffEvent share T_SUMMARY_ALARM and an empty mode. The
                // second uses T_ALARM, with TM_TAMPER only on connected panels older than
                // Release_1488.
                mainBehaviorPkg.AddItem(CreateAreaWideSystemAlarmEventPackageFor1375("OnEvent", onEventTrigger, alarmType, onEventAction, intrusionModeDesc, sourceItems, singleRingEnabled));
                mainBehaviorPkg.AddItem(CreateAreaWideSystemAlarmEventPackageFor1375("OnEvent", offEventTrigger, alarmType, onEventAction, secondIntrusionModeDesc, sourceItems, singleRingEnabled));
                mainBehaviorPkg.AddItem(CreateAreaWideSystemAlarmEventPackageFor1375("OffEvent", onEventTrigger, alarmType, offEventAction, intrusionModeDesc, sourceItems, singleRingEnabled));
            }
            else
            {
                // The first OnEvent and the OffEvent carry alarmType, while the second OnEvent
                // carries secondAlarmType, which is empty except for technical alarms.
                mainBehaviorPkg.AddItem(CreateAreaWideNonIntrusionAlarmEventPackageFor1375("OnEvent", onEventTrigger, alarmType, onEventAction, sourceItems, singleRingEnabled));
                mainBehaviorPkg.AddItem(CreateAreaWideNonIntrusionAlarmSecondOnEventPackageFor1375("OnEvent", offEventTrigger, secondAlarmType, onEventAction, secondIntrusionModeDesc, sourceItems, singleRingEnabled));

                // Hold-up gets an extra OnEvent on T_ALARM_NON_SILENT when the panel is at least
                // Release_1488 or no panel is connected. Reassigning offEventTrigger does not
                // touch the OffEvent below, which uses onEventTrigger.
                if(functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name && (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Release_1488 || !ValmemexSession.Connected))
                {
                    offEventTrigger = EVENT_TRIGGER.T_ALARM_NON_SILENT;
                    mainBehaviorPkg.AddItem(CreateAreaWideNonIntrusionAlarmSecondOnEventPackageFor1375("OnEvent", offEventTrigger, secondAlarmType, onEventAction, secondIntrusionModeDesc, sourceItems, singleRingEnabled));
                }
                // Amok gets the same kind of extra OnEvent on T_ALARM_AMOK_NON_SILENT, with the
                // threshold at Release_1518.
                if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name && (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Release_1518 || !ValmemexSession.Connected))
                {
                    offEventTrigger = EVENT_TRIGGER.T_ALARM_AMOK_NON_SILENT;
                    mainBehaviorPkg.AddItem(CreateAreaWideNonIntrusionAlarmSecondOnEventPackageFor1375("OnEvent", offEventTrigger, secondAlarmType, onEventAction, secondIntrusionModeDesc, sourceItems, singleRingEnabled));
                }
                // Added last, so the OffEvent follows any non-silent OnEvent; it uses the summary
                // trigger with the off action.
                mainBehaviorPkg.AddItem(CreateAreaWideNonIntrusionAlarmEventPackageFor1375("OffEvent", onEventTrigger, alarmType, offEventAction, sourceItems, singleRingEnabled));

            }


            results.Add(mainBehaviorPkg);

            return results;
        }

        #endregion CreateAreaWideAlarmOutputFunctionPackagesfor1375

        #region CreateAreaWideNonConnectedAlarmOutputFunctionPackages

        /// <summary>
        /// Builds two behavior packages for the same alarm output function, one per comparison
        /// label, and returns both, or null when no area is non-null. Within each package the
        /// OnEvent and OffEvent share one alarm trigger and differ only in their action.
        /// </summary>
        private static List<ConfigPackage> CreateAreaWideAlarmOutputFunctionPackages(
            string outputFunctionName, string offTimerPeriod,
            OutputSilentRuleTypes silentRule, OutputPatternTypes outputPattern,
            bool singleRingEnabled, string functionType, List<Area> sourceAreas, string priority, Type outputType, string groupIdentifier, bool areaWide, LogicLevelDefinitionTypes logicLevelDefinition,int sounderVolume,bool isSounderDevice)
        {
            List<ConfigItem> sourceItems = GetSourceItems(sourceAreas, string.Empty);

            // This could occur if all the Areas in the list were deleted...
            if (sourceItems == null)
            {
                return null;
            }
            
            List<ConfigPackage> results = new List<ConfigPackage>();

            // Each label is passed to the event creators; results hold the COMPARE_NOT_EQUAL
            // package first and the COMPARE_EQUAL package second.
            string[] idLabels = { "COMPARE_NOT_EQUAL", "COMPARE_EQUAL" };
            
            foreach (string labelToUse in idLabels)
            {
                ConfigPackage configPackage = null;
                    
                // Called once per label with identical arguments; only the event packages below
                // differ between the two iterations.
                if (areaWide)
                {
                    configPackage = CreateCommonBehaviorItemPackage(outputFunctionName, functionType, OutputFunctionScopeTypes.AreaWide.ToString(), groupIdentifier, offTimerPeriod, OutputSilentRuleOptions.ConvertToConfigString(silentRule), priority, OutputPatternOptions.ConvertToConfigString(outputPattern), logicLevelDefinition,sounderVolume,isSounderDevice);
                }
                else
                {
                    configPackage = CreateCommonBehaviorItemPackage(outputFunctionName, functionType, OutputFunctionScopeTypes.AreaLocalSinceV1374.ToString(), groupIdentifier, offTimerPeriod, OutputSilentRuleOptions.ConvertToConfigString(silentRule), priority, OutputPatternOptions.ConvertToConfigString(outputPattern), logicLevelDefinition, sounderVolume, isSounderDevice);

                }

                // Reset on every iteration, although the values computed below depend only on the
                // method arguments and session state.
                string offEventTrigger = String.Empty;
                string onEventAction = String.Empty;
                string offEventAction = String.Empty;
                string alarmType = String.Empty;
                string intrusionModeDesc = String.Empty;
                
                // Area-wide functions pass false, which gives TA_ACKNOWLEDGE instead of
                // TA_RESTORAL for virtual, LED, strobe and control outputs. Other output types get
                // TA_SILENCE either way.
                if (areaWide)
                {
                    offEventAction = GetOffTriggerAction(outputType, false);
                }
                else
                {
                    offEventAction = GetOffTriggerAction(outputType, true);
                }
                onEventAction = ACTION_TYPE.TA_OCCUR;
                
                // Uses the same alarm type mapping as the 1375 builder, except that unmatched
                // types get an empty alarm type instead of TYPE_INTRUSION.
                if (functionType == OutputFunctionType.SystemAlarmFunctionType.Name)
                {
                    alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_SYSTEM;
                }
                else if (functionType == OutputFunctionType.InternalSystemAlarmFunctionType.Name)
                {
                    alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_SYSTEM_INTERNAL;
                }
                else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name)
                {
                    alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_INTRUSION;
                }
                else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name)
                {
                    alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_FIRE;
                }
                else if (functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name)
                {
                    alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_INTRUSION_INTERNAL;
                }
                else if (functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
                {
                    alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_FIRE_INTERNAL;
                }
                else if (functionType == OutputFunctionType.InternalTechnicalAlarmFunctionType.Name)
                {
                    alarmType = ALARM_TYPE_RESTORE_TYPE.TYPE_TECHNICAL_INTERNAL;
                }
                else
                {
                    alarmType = string.Empty;
                }
                
                // Unlike the 1375 builder, reportable and report-failure amok types also map to
                // T_ALARM_AMOK. Every unmatched type, system and technical included, falls back to
                // T_ALARM, and no tamper mode is ever set.
                if (functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name)
                {
                    offEventTrigger = EVENT_TRIGGER.T_ALARM_HOLD_UP;
                }
                else if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name
                    || functionType == OutputFunctionType.ReportableAmokAlarmFunctionType.Name
                    || functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType.Name)
                {
                    offEventTrigger = EVENT_TRIGGER.T_ALARM_AMOK;
                }
                else if (functionType == OutputFunctionType.DuressAlarmFunctionType.Name)
                {
                    offEventTrigger = EVENT_TRIGGER.T_ALARM_DURESS;
                }
                else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                    || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name)
                {
                    offEventTrigger = EVENT_TRIGGER.T_ALARM;
                    intrusionModeDesc = MODE_RESTORE_TRIGGER.TM_STANDARD;
                }
                else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                    || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
                {
                    offEventTrigger = EVENT_TRIGGER.T_ALARM;
                    intrusionModeDesc = MODE_RESTORE_TRIGGER.TM_STANDARD;
                }
                else
                {
                    offEventTrigger = EVENT_TRIGGER.T_ALARM;
                }


                // The enum values are compared as integers. Release_1387 or later, or a
                // disconnected session, selects the For136 creators. Older connected panels get
                // the older creators, which have no system-alarm variant, so system types fall
                // into the non-intrusion branch there.
                if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.Release_1387
                    || !ValmemexSession.Connected
                    )
                    {
                        if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                            || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name
                            || functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                            || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
                        {
                            configPackage.AddItem(CreateIntrusionAlarmEventPackageFor136("OnEvent", offEventTrigger, alarmType, onEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse));
                            configPackage.AddItem(CreateIntrusionAlarmEventPackageFor136("OffEvent", offEventTrigger, alarmType, offEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse));
                        }
                        else if (functionType == OutputFunctionType.SystemAlarmFunctionType.Name
                            || functionType == OutputFunctionType.InternalSystemAlarmFunctionType.Name)
                        {
                            configPackage.AddItem(CreateAreaWideSystemAlarmEventPackageFor136("OnEvent", offEventTrigger, alarmType, onEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse));
                            configPackage.AddItem(CreateAreaWideSystemAlarmEventPackageFor136("OffEvent", offEventTrigger, alarmType, offEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse));
                        }
                        else
                        {
                            configPackage.AddItem(CreateAreaWideNonIntrusionAlarmEventPackageFor136("OnEvent", offEventTrigger, alarmType, onEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse));
                            configPackage.AddItem(CreateAreaWideNonIntrusionAlarmEventPackageFor136("OffEvent", offEventTrigger, alarmType, offEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse));
                        }
                    }
                    else
                    {
                        if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                            || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name
                            || functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                            || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
                        {
                            // The trailing true is passed only to the older intrusion creator; the
                            // For136 creators take no such argument.
                            configPackage.AddItem(CreateIntrusionAlarmEventPackage("OnEvent", offEventTrigger, alarmType, onEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse, true));
                            configPackage.AddItem(CreateIntrusionAlarmEventPackage("OffEvent", offEventTrigger, alarmType, offEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse, true));
                        }
                        else
                        {
                            configPackage.AddItem(CreateAreaWideNonIntrusionAlarmEventPackage("OnEvent", offEventTrigger, alarmType, onEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse));
                            configPackage.AddItem(CreateAreaWideNonIntrusionAlarmEventPackage("OffEvent", offEventTrigger, alarmType, offEventAction, intrusionModeDesc, sourceItems, singleRingEnabled, labelToUse));
                        }
                    }
                
                // Added once per iteration, so result order follows idLabels.
                results.Add(configPackage);
            }

            return results;
        }
        #endregion CreateAreaWideNonConnectedAlarmOutputFunctionPackages

        #region Private functions

        /// <summary>
        /// This function returns the appropriate OFF action that should be added based on an output's 
        /// device type
        /// </summary>
        private static string GetOffTriggerAction(Type outputType, bool useRestoralForOffEvent)
        {
            // Only the output type and the flag decide the action; the result is one of three
            // ACTION_TYPE values.
            string action = string.Empty;

            // Matches the listed types exactly, plus any type whose immediate base class is
            // StrobeOutputDevice; a type two levels below StrobeOutputDevice gets TA_SILENCE.
            // Example: BellOutputDevice gets TA_SILENCE whatever useRestoralForOffEvent is.
            if (outputType == typeof(VirtualOutputDevice) || outputType == typeof(LEDOutputDevice) || outputType == typeof(LEDOutputDeviceforATG420)
                || outputType == typeof(StrobeOutputDevice) || outputType == typeof(ControlOutputDevice) || outputType.BaseType == (typeof(StrobeOutputDevice))
                )
            {
                if (useRestoralForOffEvent)
                {
                    action = ACTION_TYPE.TA_RESTORAL;
                }
                else
                {
                    action = ACTION_TYPE.TA_ACKNOWLEDGE;
                }
            }
            else
            {
                action = ACTION_TYPE.TA_SILENCE;
            }

            return action;
        }

        /// <summary>
        /// Helper function to return the list of source items.  If the list of Areas are empty return null [could occur if 
        /// all areas in the list were deleted]
        /// </summary>
        private static List<ConfigItem> GetSourceItems(List<Area> areaList, string sourceDeviceSiid)
        {
            // Starts true and flips on the first non-null area, so an empty list and an all-null
            // list both lead to null.
            bool nullReferenceFound = true;

            foreach (Area area in areaList)
            {
                if (area != null)
                {
                    //we found the first not null; so break the loop and don't set to true
                    nullReferenceFound = false;
                    break;
                }
            }
            
            if (nullReferenceFound == true)
            {
                //every area in list were dereferenced; so don't place CIP since no SourceSIIDs
                return null;
            }

            List<ConfigItem> sourceItems = new List<ConfigItem>();

            // Null entries are skipped. Example: [null, A, null] yields one SourceSIID item for A
            // with COMPARE_EQUAL.
            foreach (Area area in areaList)
            {
                if (area != null)
                {
                    sourceItems.Add(new ConfigItem("SourceSIID", area.SIID, "COMPARE_EQUAL"));
                }
            }
            
            // Both alarm builders here pass an empty string, so they never get a SecondSIID item.
            if (!string.IsNullOrEmpty(sourceDeviceSiid))
            {
                sourceItems.Add(new ConfigItem("SecondSIID", sourceDeviceSiid, "COMPARE_EQUAL"));
            }

            return sourceItems;
        }

        #endregion Private functions

        #region Behavior Config Package creators

        /// <summary>
        /// Creates the bell test beahvior item
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="area"></param>
        /// <param name="outputType"></param>
        private static ConfigPackage CreateBellTestOutputFunctionPackage(string priority, Area area,
            Type outputType, OutputDevice outputDevice)
        {
            // A null area gives null with a warning, since every event package below needs
            // area.SIID.
            if (area == null)
            {
                if (m_Logger.IsWarnEnabled)
                {
                    m_Logger.WarnFormat("Not creating output function for BellTest because it has no areas");
                }
                return null;
            }

            // Defaults that the type branches below overwrite; the duration ends up as the
            // off-timer string of the behavior package.
            int duration = 0;
            bool turnOffUponReset = true;
            OutputPatternTypes outputPattern = OutputPatternTypes.Continuous;

            // For these types BellTestOnTime is treated as minutes and multiplied by 60, except
            // for an output whose connection's parent is a keypad, where the value is used as is.
            // Example: BellTestOnTime 3 gives 180 normally but 3 on a keypad.
            if (outputType == typeof(VirtualOutputDevice) || outputType == typeof(LEDOutputDevice)
                || outputType == typeof(LEDOutputDeviceforATG420) || outputType == typeof(ControlOutputDevice)
                || outputType == typeof(StrobeOutputDevice) || outputType.BaseType == typeof(StrobeOutputDevice))
            {
                // TRS7370: duration of Bell Test must be in seconds for Virtual/Logic/Strobe/LED/Control types
                // if valmemex version less than 8.85 then we will uses OnTime in minutes same as 8.85
                if (outputDevice != null && outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice is SystemKeypadDevice)
                    duration = area.BellTestOnTime;
                else
                    duration = area.BellTestOnTime * 60;
                // The OffEvent is skipped for these types only when connected to a panel older
                // than Release_1384; a disconnected session always gets it.
                if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.Release_1384
                    && ValmemexSession.Connected
                    )
                {
                    turnOffUponReset = false;
                }
                else
                {
                    turnOffUponReset = true;
                }
            }
            else if (outputType == typeof(BellOutputDevice) || outputType == typeof(FNB420ABDevice) 
                || outputType == typeof(FNB420BSDevice) || outputType == typeof(FNB420UBSDevice) || outputType == typeof(FNB420UABDevice))
            {
                // Bell and FNB420 sounder types use BellTestOnTime unchanged and always get an
                // OffEvent.
                duration = area.BellTestOnTime;
                turnOffUponReset = true;
            }
            else if (outputType == typeof(SpeakerOutputDevice))
            {
                duration = area.BellTestOnTime;
                turnOffUponReset = true;
                // Speakers keep the unscaled duration but use VoicetoneChimeContinuousV110 instead
                // of Continuous.
                outputPattern = OutputPatternTypes.VoicetoneChimeContinuousV110;
            }
            else
            {
                // Any other output type throws ApplicationException instead of returning null, so
                // callers see an exception here but null for a missing area.
                throw new ApplicationException(
                    string.Format("Config writer does not know how to create Bell Test behavior item for outputType {0}",
                    outputType));
            }
            // Volume defaults to 7 with the sounder flag off. The runtime type of outputDevice,
            // not outputType, decides the override: the four FNB420 classes replace the volume and
            // the pattern chosen above with their own settings. A null outputDevice matches none
            // of them.
            int soundvol = 7;
            bool isSoundDevice = false;
            if (outputDevice is FNB420ABDevice)
            {
                soundvol = (outputDevice as FNB420ABDevice).SounderVolume;
                outputPattern = (outputDevice as FNB420ABDevice).OutputPattern;
                isSoundDevice = true;
            }
            else if (outputDevice is FNB420BSDevice)
            {
                soundvol = (outputDevice as FNB420BSDevice).SounderVolume;
                outputPattern = (outputDevice as FNB420BSDevice).OutputPattern;
                isSoundDevice = true;
            }
            else if (outputDevice is FNB420UBSDevice)
            {
                soundvol = (outputDevice as FNB420UBSDevice).SounderVolume;
                outputPattern = (outputDevice as FNB420UBSDevice).OutputPattern;
                isSoundDevice = true;
            }
            else if (outputDevice is FNB420UABDevice)
            {
                soundvol = (outputDevice as FNB420UABDevice).SounderVolume;
                outputPattern = (outputDevice as FNB420UABDevice).OutputPattern;
                isSoundDevice = true;
            }
            else
            {
                soundvol = 7;
                isSoundDevice = false;
            }

            // Uses a fixed name, function type and group identifier, area-wide scope,
            // AreaEfficient silencing and NormallyLow logic; only the duration, pattern, priority,
            // volume and sounder flag vary.
            ConfigPackage configPackage = CreateCommonBehaviorItemPackage(
                "Bell Test", "BellTest",
                OutputFunctionScopeTypes.AreaWide.ToString(),
                "2bc05378-163e-4629-8ee5-82dafc46099d", //BellTestUniID
                duration.ToString(),
                OutputSilentRuleOptions.ConvertToConfigString(OutputSilentRuleTypes.AreaEfficient),
                priority,
                OutputPatternOptions.ConvertToConfigString(outputPattern),
                LogicLevelDefinitionTypes.NormallyLow,
                soundvol,isSoundDevice);


            // WC7731 Banner Selection Changes 
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.Release_1387
                    || !ValmemexSession.Connected
                   )
            {
                // Added before any event package, and only on Release_1387 or later or when
                // disconnected.
                configPackage.AddItem(new ConfigItem("ExcludeFromANDLogic", "YES"));
            }


            // The OnEvent fires when the area with this SIID reports T_BELL_TEST_STARTED.
            ConfigPackage eventOutcome1 = new ConfigPackage(EVENT_TRIGGER.EventDesc, "OnEvent");
            eventOutcome1.AddItem(new ConfigItem("SourceSIID", area.SIID, "COMPARE_EQUAL"));
            eventOutcome1.AddItem(new ConfigItem("Trigger", "T_BELL_TEST_STARTED", "COMPARE_EQUAL"));

            configPackage.AddItem(eventOutcome1);
            
            //WC7734, a bell test on a keypad also starts the keypad indicator test 
            //on panels from 1387 on or when not connected.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.Release_1387
                    || !ValmemexSession.Connected
                    )
                {

                    // Uses the same keypad check that chose the unscaled duration above.
                    if (outputDevice != null && outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice is SystemKeypadDevice)
                    {
                        ConfigPackage eventOutcome1a = new ConfigPackage(EVENT_TRIGGER.EventDesc, "OnEvent");
                        eventOutcome1a.AddItem(new ConfigItem("SourceSIID", area.SIID, "COMPARE_EQUAL"));
                        eventOutcome1a.AddItem(new ConfigItem("Trigger", "T_KEYPAD_INDICATOR_TEST_STARTED", "COMPARE_EQUAL"));
                        configPackage.AddItem(eventOutcome1a);
                    }
                }
            
            // When false, the package ends with its OnEvent entries and has no OffEvent at all.
            if (turnOffUponReset)
            {

                // Mirrors the OnEvent, matching T_BELL_TEST_ENDED on the same area SIID.
                ConfigPackage eventOutcome2 = new ConfigPackage(EVENT_TRIGGER.EventDesc, "OffEvent");
                eventOutcome2.AddItem(new ConfigItem("SourceSIID", area.SIID, "COMPARE_EQUAL"));
                eventOutcome2.AddItem(new ConfigItem("Trigger", "T_BELL_TEST_ENDED", "COMPARE_EQUAL"));

                configPackage.AddItem(eventOutcome2);
                
                //WC7734, a bell test on a keypad also ends the keypad indicator test 
                //on panels from 1387 on or when not connected.
                if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.Release_1387
                        || !ValmemexSession.Connected
                        )
                    {
                        if (outputDevice != null && outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice is SystemKeypadDevice)
                        {
                            ConfigPackage eventOutcome2a = new ConfigPackage(EVENT_TRIGGER.EventDesc, "OffEvent");
                            eventOutcome2a.AddItem(new ConfigItem("SourceSIID", area.SIID, "COMPARE_EQUAL"));
                            eventOutcome2a.AddItem(new ConfigItem("Trigger", "T_KEYPAD_INDICATOR_TEST_ENDED", "COMPARE_EQUAL"));
                            configPackage.AddItem(eventOutcome2a);
                        }
                    }
            }

            // Holds the common items, the optional ExcludeFromANDLogic item, one or two OnEvent
            // packages and zero to two OffEvent packages, in that order.
            return configPackage;
        
        }
        #endregion Behavior Config Package creators
    }
}
