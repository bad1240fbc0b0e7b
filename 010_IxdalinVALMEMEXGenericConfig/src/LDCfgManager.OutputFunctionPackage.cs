/*
 * Builds the behavior configuration package for one output function: a common behavior package
 * comes first, and EventDesc sub-packages named OnEvent or OffEvent are then appended to it to
 * describe which trigger, action, modifier and response switch the output on and off. Source items
 * from GetSourceItems are copied into most descriptors, and a null source list ends the build with
 * a null result before any branch runs. Alarm, Trouble and Tamper categories first work out
 * trigger strings in shared local variables and then pick one of several layouts, while Arming,
 * Monitor, ReportingFailure and the remaining categories write fixed descriptor lists. Many
 * branches read firmware version and connection state from ValmemexSession.CurrentPanel, so the
 * same arguments can yield different packages for different sessions. Unknown function types in
 * the Arming, Monitor, ReportingFailure and remaining categories throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using log4net.Config;
using Newtonsoft.Json;
using Ixdalin.VALMEMEX.Domain;
using ICSharpCode.SharpZipLib.Zip;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        /// <summary>
        /// creates output function package for a given type
        /// </summary>
        /// <param name="outputFunctionName">terms.xml key</param>
        /// <param name="offTimerPeriod">seconds</param>
        /// <param name="silentRule">converted with OutputSilentRuleOptions.ConvertToConfigString()</param>
        /// <param name="outputPattern">converted with OutputPatternOptions.ConvertToConfigString()</param>
        /// <param name="singleRingEnabled">false if walk test single ring is not supported or disabled</param>
        /// <param name="functionType">xxxFunctionType name from OutputFunctionType</param>
        /// <param name="category">output function category</param>
        /// <param name="sourceAreas">areas used as event source</param>
        /// <param name="priority">output priority configuration</param>
        /// <param name="outputType">the type of the related output</param>
        /// <param name="useRestoralForOffEvent">use restoral state for off event instead of off</param>
        private static ConfigPackage CreateOutputFunctionPackage(String outputFunctionName, String offTimerPeriod, OutputSilentRuleTypes silentRule, OutputPatternTypes outputPattern, bool singleRingEnabled, String functionType, OutputFunctionCategoryTypes category,
            OutputFunctionScopeTypes scopeType, List<Area> sourceAreas, String sourceDeviceSiid, String priority, Type outputType, String groupIdentifier, bool useRestoralForOffEvent, LogicLevelDefinitionTypes logicLevelDefinition, int sounderVolume, bool isSounderDevice,bool isSirenDevice)
        {
            // The IsDebugEnabled guard skips building the formatted message when debug logging is
            // off; category and scopeType are enums, so they are printed by their member names.
            if (m_Logger.IsDebugEnabled) { m_Logger.DebugFormat("CreateOutputFunctionPackage for functionType {0}, category {1}, scopeType {2}", functionType, category, scopeType); }

            // The source list combines the area list and the device SIID; the same list instance
            // is passed to every descriptor in this method that calls AddItems(source), so each of
            // those descriptors carries the same source entries.
            List<ConfigItem> source = GetSourceItems(sourceAreas, sourceDeviceSiid);

            // Only null is rejected here; the check runs before any branch, so even function types
            // whose descriptors use fixed SourceSIID strings and never read source still get no
            // package when source is null. An empty list is not caught by this check.
            if (source == null)
            {
              
                // The warning says the function has no areas, but this path is also taken for a
                // device-specific function whose source lookup returns null.
                if (m_Logger.IsWarnEnabled) { m_Logger.WarnFormat("Not creating output function for {0} because it has no areas", outputFunctionName); }
                // Callers receive null instead of a package and must handle it; nothing else in
                // the method returns null.
                return null;
            }

            // Every event descriptor built below is added to this package, and it is the method's
            // return value. silentRule and outputPattern are turned into their configuration
            // strings and scopeType into its enum name before being handed to the common builder,
            // which also receives the sounder settings; isSirenDevice is not passed here and is
            // read only in the IP communicator reporting-failure branches.
            ConfigPackage behaviorPackage = CreateCommonBehaviorItemPackage(outputFunctionName, functionType, scopeType.ToString(), groupIdentifier, offTimerPeriod,
            OutputSilentRuleOptions.ConvertToConfigString(silentRule), priority, OutputPatternOptions.ConvertToConfigString(outputPattern), logicLevelDefinition, sounderVolume, isSounderDevice);

            // Neither variable has an initial value; each branch assigns a fresh package before
            // using it, and the same variables are reused for every descriptor in a branch, so
            // each one must be added to behaviorPackage before the next assignment replaces it.
            ConfigPackage onEventPackage;
            ConfigPackage offEventPackage;

            // These strings start empty and are filled only by the Alarm, Trouble and Tamper
            // branches; any left empty are passed on as empty strings to the event helpers.
            string trigger = string.Empty, offTrigger = string.Empty;
            string secondaryTrigger = string.Empty;
            string offTriggerModifier = string.Empty;
            // onTriggerAction is the action used by OnEvent descriptors of the Alarm, Trouble and
            // Tamper layouts.
            string onTriggerAction = string.Empty;
            string offTriggerResponse = string.Empty;
            // offTriggerResponsModifier is filled only for the transmission-path and supervision
            // trouble types and for the disarmed tamper type; layouts that do not use it pass
            // string.Empty in its place.
            string offTriggerResponsModifier = string.Empty;

            // This default off action, based on useRestoralForOffEvent, is what the
            // ReportingFailure branches put in their OffEvent descriptors; several Alarm, Trouble
            // and Tamper layouts replace it by calling GetOffTriggerAction again with true, and
            // layouts compare it with "TA_SILENCE" to decide whether to add a restoral companion.
            offTrigger = GetOffTriggerAction(outputType, useRestoralForOffEvent);


            // These three categories share one two-stage flow: the first stage sets trigger,
            // offTriggerModifier, offTriggerResponse and offTriggerResponsModifier, and the second
            // stage chooses a layout of OnEvent and OffEvent descriptors from scope, firmware and
            // function type. Unknown function types in this flow never throw; they fall back to
            // default triggers.
            if (category == OutputFunctionCategoryTypes.Alarm ||
                 category == OutputFunctionCategoryTypes.Trouble ||
                category == OutputFunctionCategoryTypes.Tamper)
            {


                // For Summary scope the off action is always computed as if useRestoralForOffEvent
                // were true, whatever the caller passed.
                if (scopeType == OutputFunctionScopeTypes.Summary)
                {
                    offTrigger = GetOffTriggerAction(outputType, true);
                }

                onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                // Every OnEvent descriptor produced by the Alarm, Trouble and Tamper layouts uses
                // this TA_OCCUR action.
                onTriggerAction = "TA_OCCUR";


                // This chain maps the function type to the TriggerResponse value; despite the
                // variable name, the layouts pass it to OnEvent descriptors as well as OffEvent
                // ones. Comparisons are plain string equality against each OutputFunctionType
                // entry's Name, and the first matching branch wins; for example
                // InternalFireTroubleFunctionType yields "TYPE_FIRE_INTERNAL".
                if (functionType == OutputFunctionType.SystemAlarmFunctionType.Name
                || functionType == OutputFunctionType.SystemTroubleFunctionType.Name
                || functionType == OutputFunctionType.ExternalSystemTamperFunctionType.Name
                || functionType == OutputFunctionType.ReportableExternalSystemAlarmFunctionType.Name
                || functionType == OutputFunctionType.ReportableExternalSystemTamperFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_SYSTEM";
                }
                else if (functionType == OutputFunctionType.InternalSystemAlarmFunctionType.Name
                || functionType == OutputFunctionType.InternalSystemTroubleFunctionType.Name
                || functionType == OutputFunctionType.InternalSystemTamperFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_SYSTEM_INTERNAL";
                }
                else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                || functionType == OutputFunctionType.ExternalIntrusionTroubleFunctionType.Name
                || functionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_INTRUSION";
                }
                else if (functionType == OutputFunctionType.ReportablePanelSummaryTroubleFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_SUMMARY";
                }
                else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                || functionType == OutputFunctionType.ExternalFireTroubleFunctionType.Name
                || functionType == OutputFunctionType.ExternalFireSupervisoryTroubleFunctionType.Name
                || functionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_FIRE";
                }
                else if (functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name
                || functionType == OutputFunctionType.InternalIntrusionTroubleFunctionType.Name
                || functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_INTRUSION_INTERNAL";
                }
                else if (functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name
                || functionType == OutputFunctionType.InternalFireTroubleFunctionType.Name
                || functionType == OutputFunctionType.InternalFireSupervisoryTroubleFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_FIRE_INTERNAL";
                }
                else if (functionType == OutputFunctionType.InternalTechnicalAlarmFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_TECHNICAL_INTERNAL";
                }
                else if (functionType == OutputFunctionType.InternalTechnicalTroubleFunctionType.Name)
                {
                    offTriggerResponse = "TYPE_TECHNICAL";
                }
                else if(functionType==OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType.Name)
                {                   
                     // The disarmed tamper function type gets the same response value as the
                     // internal system types; its descriptors are built by a dedicated
                     // device-specific layout or by the fallback layout further down.
                     offTriggerResponse =  "TYPE_SYSTEM_INTERNAL";                 
                }
                else if (functionType == OutputFunctionType.TransmissionPathTroubleFunctionType.Name
                        || functionType == OutputFunctionType.EthernetPathLayer1TroubleFunctionType.Name
                        || functionType == OutputFunctionType.WirelessPathLayer1TroubleFunctionType.Name
                        || functionType == OutputFunctionType.SupervisionForOIIFunctionType.Name)
                {
                    // These four path and supervision types share one response value; what
                    // separates them in the output is the TriggerResponseModifier chosen in the
                    // Trouble branch and used by their device-specific layout.
                    offTriggerResponse = "TYPE_SYSTEM";

                }
                else if (functionType == OutputFunctionType.TransmissionPathTroubleForS1SFunctionType.Name)
                {
                     // The S1S transmission-path variant is the one path type that maps to the
                     // internal system response instead of the plain system one.
                     offTriggerResponse = "TYPE_SYSTEM_INTERNAL";                               
                }
                else
                {
                    // Function types matched by none of the branches above, such as the hold-up,
                    // duress and amok alarms, keep an empty response, which is passed unchanged to
                    // the event helpers.
                    offTriggerResponse = string.Empty;
                }

                // device is used only in the device-specific hold-up and amok branches, to read
                // the point type of the source device.
                Domain.Device device;

                // The Alarm trigger depends on scope: Summary gives T_SUMMARY_PANEL_* triggers,
                // AreaWide and CPArea give T_ALARM* triggers, and DeviceSpecific gives T_ALARM*
                // triggers with firmware-dependent non-silent variants. A scope matching none of
                // these leaves trigger empty.
                if (category == OutputFunctionCategoryTypes.Alarm)
                {
                    if (scopeType == OutputFunctionScopeTypes.Summary)
                    {
                        // Plain and reportable hold-up alarms share the same summary trigger, as
                        // do the three amok variants and both duress variants.
                        if (functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ReportableHoldUpAlarmFunctionType.Name)
                        {
                            trigger = "T_SUMMARY_PANEL_HOLDUP";
                        }
                        else if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ReportableAmokAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType.Name)
                        {
                            trigger = "T_SUMMARY_PANEL_AMOK";
                        }
                        else if (functionType == OutputFunctionType.DuressAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ReportableDuressAlarmFunctionType.Name)
                        {
                            trigger = "T_SUMMARY_PANEL_DURESS";
                        }
                        else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                        || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType.Name)
                        {
                            // In Summary scope only the intrusion and fire alarm types get the
                            // TM_STANDARD modifier; because the layouts pass offTriggerModifier to
                            // OnEvent descriptors as well, it applies to both edges.
                            trigger = "T_SUMMARY_PANEL_ALARM";
                            offTriggerModifier = "TM_STANDARD";
                        }
                        else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                        || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType.Name)
                        {
                            trigger = "T_SUMMARY_PANEL_ALARM";
                            offTriggerModifier = "TM_STANDARD";
                        }
                        else if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name
                    || functionType == OutputFunctionType.ReportableAmokAlarmFunctionType.Name
                    || functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType.Name)
                        {
                            trigger = "T_SUMMARY_PANEL_AMOK";
                        }
                        else
                        {
                            // Any other alarm type in Summary scope, for example
                            // SystemAlarmFunctionType, uses the generic panel alarm trigger with
                            // no modifier.
                            trigger = "T_SUMMARY_PANEL_ALARM";
                        }
                    }
                    else if (scopeType == OutputFunctionScopeTypes.AreaWide || scopeType == OutputFunctionScopeTypes.CPArea)
                    {
                        if (functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM_HOLD_UP";
                        }
                        else if (functionType == OutputFunctionType.ReportableHoldUpAlarmFunctionType.Name)
                        {
                            // The reportable hold-up type maps to the same trigger as the plain
                            // one; the reportable duress type is matched only in Summary scope, so
                            // here it falls to the final branch and gets T_ALARM.
                            trigger = "T_ALARM_HOLD_UP";
                        }
                        else if (functionType == OutputFunctionType.DuressAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM_DURESS";
                        }
                        else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                    || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM";
                            offTriggerModifier = "TM_STANDARD";
                        }
                        else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                    || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM";
                            offTriggerModifier = "TM_STANDARD";
                        }
                        else if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name
                    || functionType == OutputFunctionType.ReportableAmokAlarmFunctionType.Name
                    || functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM_AMOK";
                        }
                        else
                        {
                            // Remaining alarm types at area scope get T_ALARM with no modifier.
                            trigger = "T_ALARM";
                        }
                    }
                    else if (scopeType == OutputFunctionScopeTypes.DeviceSpecific)
                    {
                        // Device-specific hold-up defaults to T_ALARM_HOLD_UP and switches to
                        // T_ALARM_NON_SILENT only when the firmware check passes and the source
                        // device is a point device whose point type has the
                        // UniversalUserInputHoldupSilent base name.
                        if (functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM_HOLD_UP";
                            // When the session is not connected the firmware comparison is
                            // irrelevant, since the condition is true either way; offline
                            // configurations therefore always take the newer-firmware path. The
                            // same pattern recurs throughout the method.
                            if
                                (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V2_0 || ValmemexSession.Connected == false)
                            {
                                // The lookup uses sourceDeviceSiid; if it finds nothing, the null
                                // result fails the is test below, because is returns false for
                                // null, and the default trigger stays.
                                device = ValmemexSession.CurrentPanel.FindDeviceBySiid(sourceDeviceSiid);

                                if (device is Domain.PointDevice)
                                {
                                    // PointTypeString is checked for null before LSBaseName is
                                    // read, so a point device without a point type keeps the
                                    // default trigger.
                                    if ((device as Domain.PointDevice).PointTypeString != null)
                                    {
                                        if ((device as Domain.PointDevice).PointTypeString.LSBaseName == Domain.LSBaseNameTypes.UniversalUserInputHoldupSilent)
                                            trigger = "T_ALARM_NON_SILENT";
                                    }
                                }
                            }
                        }
                        else if (functionType == OutputFunctionType.DuressAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM_DURESS";
                        }
                        else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                    || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM";
                            offTriggerModifier = "TM_STANDARD";
                        }
                        else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                    || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
                        {
                            trigger = "T_ALARM";
                            offTriggerModifier = "TM_STANDARD";
                        }
                        else if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name)
                        {                            
                             // Amok follows the hold-up pattern with a higher threshold:
                             // T_ALARM_AMOK becomes T_ALARM_AMOK_NON_SILENT only from firmware
                             // V3_91, or offline, for a point device whose base name is
                             // UserAmokSilentInput.
                             trigger="T_ALARM_AMOK";
                                        

                             if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V3_91 || ValmemexSession.Connected == false)
                             {
                                 device = ValmemexSession.CurrentPanel.FindDeviceBySiid(sourceDeviceSiid);

                                 if (device is Domain.PointDevice)
                                 {
                                     if ((device as Domain.PointDevice).PointTypeString != null)
                                     {
                                         if ((device as Domain.PointDevice).PointTypeString.LSBaseName == Domain.LSBaseNameTypes.UserAmokSilentInput)
                                             trigger = "T_ALARM_AMOK_NON_SILENT";
                                     }
                                 }
                             }
                                                  
                        }
                        else
                        {
                            // Other device-specific alarms use T_ALARM. The system alarm types
                            // also get TM_STANDARD from firmware V2_0 or offline; a
                            // SystemAlarmFunctionType on a connected panel below V2_0 therefore
                            // has no modifier.
                            trigger = "T_ALARM";

                           if(ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V2_0 || ValmemexSession.Connected == false)       
                           {                               
                             if(functionType==OutputFunctionType.SystemAlarmFunctionType.Name || functionType==OutputFunctionType.InternalSystemAlarmFunctionType.Name)
                             {
                                offTriggerModifier="TM_STANDARD";
                             }
                           }
                        }
                    }
                }
                else if (category == OutputFunctionCategoryTypes.Trouble)
                {
                    // Trouble starts with no modifier; only the device-specific antimask type sets
                    // one here, and the external and internal fire troubles get TM_STANDARD later
                    // in the device-specific layout.
                    offTriggerModifier = string.Empty;
                    if (scopeType == OutputFunctionScopeTypes.Summary)
                    {
                        // Each scope has a generic trouble trigger and an antimask variant; at
                        // DeviceSpecific scope antimask keeps T_TROUBLE and is told apart by
                        // TM_STANDARD instead.
                        trigger = "T_SUMMARY_PANEL_TROUBLE";
                        if (functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                            trigger = "T_SUMMARY_PANEL_ANTIMASK_TROUBLE";
                    }
                    else if (scopeType == OutputFunctionScopeTypes.AreaWide || scopeType == OutputFunctionScopeTypes.CPArea)
                    {
                        trigger = "T_SUMMARY_TROUBLE";
                        if (functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                            trigger = "T_SUMMARY_ANTIMASK_TROUBLE";
                    }
                    else if (scopeType == OutputFunctionScopeTypes.DeviceSpecific)
                    {
                        trigger = "T_TROUBLE";
                        if (functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                            offTriggerModifier = "TM_STANDARD";
                    }

                    // This runs after the scope block, so both fire supervisory types end up with
                    // T_SUPERVISORY in every scope; for example
                    // InternalFireSupervisoryTroubleFunctionType in Summary scope does not keep
                    // T_SUMMARY_PANEL_TROUBLE.
                    if (functionType == OutputFunctionType.InternalFireSupervisoryTroubleFunctionType.Name
                        || functionType == OutputFunctionType.ExternalFireSupervisoryTroubleFunctionType.Name)
                    {
                        trigger = "T_SUPERVISORY";
                    }
                    // Each transmission-path and supervision trouble type gets its own
                    // TriggerResponseModifier label; only the device-specific path layout passes
                    // this value on, so in other scopes these labels are not written.
                    if (functionType == OutputFunctionType.TransmissionPathTroubleFunctionType.Name)
                    {
                        offTriggerResponsModifier = "TransLD Fault";
                    }
                    else if (functionType == OutputFunctionType.TransmissionPathTroubleForS1SFunctionType.Name)
                    {
                        offTriggerResponsModifier = "S1S Fault";                        
                    }
                    else if (functionType == OutputFunctionType.EthernetPathLayer1TroubleFunctionType.Name)
                    {
                        offTriggerResponsModifier = "LANL1 Fault";
                    }
                    else if (functionType == OutputFunctionType.WirelessPathLayer1TroubleFunctionType.Name)
                    {
                        offTriggerResponsModifier = "GPRSL1 Fault";

                    }
                    else if (functionType == OutputFunctionType.SupervisionForOIIFunctionType.Name)
                    {
                        offTriggerResponsModifier = "OIIConn Fault";
                    }
                }
                else if (category == OutputFunctionCategoryTypes.Tamper)
                {
                    // Tamper defaults to T_SUMMARY_PANEL_TAMPER with no modifier in every scope;
                    // only the two system tamper types switch to T_ALARM with TM_TAMPER, and only
                    // in AreaWide, CPArea or DeviceSpecific scope.
                    offTriggerModifier = string.Empty;
                    trigger = "T_SUMMARY_PANEL_TAMPER";

                    if ((functionType == OutputFunctionType.InternalSystemTamperFunctionType.Name) ||
                        (functionType == OutputFunctionType.ExternalSystemTamperFunctionType.Name))
                    {

                        // The area-scope and device-scope checks are separate ifs with identical
                        // results; for system tamper in Summary scope neither applies and the
                        // panel tamper trigger stays.
                        if (scopeType == OutputFunctionScopeTypes.AreaWide || scopeType == OutputFunctionScopeTypes.CPArea)
                        {
                            trigger = "T_ALARM";
                            offTriggerModifier = "TM_TAMPER";
                        }

                        if (scopeType == OutputFunctionScopeTypes.DeviceSpecific)
                        {
                            trigger = "T_ALARM";
                            offTriggerModifier = "TM_TAMPER";
                        }
                    }

                }


                // Layout selection: the branches are tested in order and the first match wins, so
                // the later device-specific branches for antimask, disarmed tamper and path types
                // are reached only when this first branch does not take the function type. It
                // requires DeviceSpecific scope, firmware V1_75 or later or an offline session,
                // and IsChangedFunctionTypein1375 accepting the function type.
                if (scopeType == OutputFunctionScopeTypes.DeviceSpecific &&
                                (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V1_75 || ValmemexSession.Connected == false)
                                && IsChangedFunctionTypein1375(functionType))
                {
                    // alarmRules holds the restoral copy of the off descriptor;
                    // systemInternalEventTypeRelation groups it with the normal off descriptor
                    // when the off action is not a silence action.
                    ConfigPackage alarmRules = null;
                    ConfigPackage systemInternalEventTypeRelation = null;

                    if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                        || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                        || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
                    {
                        // isIntrusion is false only for the two fire alarm types and is passed as
                        // the last argument of CreateIntrusionAlarmEventPackage.
                        bool isIntrusion = true;
                        if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                        || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name)
                            isIntrusion = false;
                        // The OnEvent descriptor is added directly; the OffEvent descriptor is
                        // built into a variable first because it may be wrapped in a group.
                        behaviorPackage.AddItem(CreateIntrusionAlarmEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, source, singleRingEnabled, isIntrusion));
                        offEventPackage = CreateIntrusionAlarmEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, source, singleRingEnabled, isIntrusion);
                        // When the off action is anything other than TA_SILENCE, the off side
                        // becomes an OutputEventDescAnd package named OffEvent holding the normal
                        // off descriptor and a copy with TA_RESTORAL; with TA_SILENCE only the
                        // plain off descriptor is added. The same rule is repeated in the three
                        // device-specific layouts below.
                        if (offTrigger != "TA_SILENCE")
                        {
                            systemInternalEventTypeRelation = new ConfigPackage("OutputEventDescAnd", "OffEvent");
                            alarmRules = CreateIntrusionAlarmEventPackage("OffEvent", trigger, offTriggerResponse, "TA_RESTORAL", offTriggerModifier, source, singleRingEnabled, isIntrusion);
                            systemInternalEventTypeRelation.AddItem(offEventPackage);
                            systemInternalEventTypeRelation.AddItem(alarmRules);
                            behaviorPackage.AddItem(systemInternalEventTypeRelation);
                        }
                        else
                        {
                            behaviorPackage.AddItem(offEventPackage);
                        }
                    }
                    else
                    {
                        // Fire trouble types get TM_STANDARD only in this layout, just before
                        // their descriptors are built.
                        if (functionType == OutputFunctionType.ExternalFireTroubleFunctionType.Name
                        || functionType == OutputFunctionType.InternalFireTroubleFunctionType.Name)
                            offTriggerModifier = "TM_STANDARD";

                        // Non-intrusion types use CreateAlarmTroubleEventPackage with an empty
                        // response modifier and the three trailing flags false.
                        behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));
                        offEventPackage = CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false);
                        if (offTrigger != "TA_SILENCE")
                        {
                            systemInternalEventTypeRelation = new ConfigPackage("OutputEventDescAnd", "OffEvent");
                            alarmRules = CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, "TA_RESTORAL", offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false);
                            systemInternalEventTypeRelation.AddItem(offEventPackage);
                            systemInternalEventTypeRelation.AddItem(alarmRules);
                            behaviorPackage.AddItem(systemInternalEventTypeRelation);
                        }
                        else
                        {
                            behaviorPackage.AddItem(offEventPackage);
                        }
                    }

                }
                else if (scopeType == OutputFunctionScopeTypes.DeviceSpecific && functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                {
                    ConfigPackage alarmRules = null;
                    ConfigPackage systemInternalEventTypeRelation = null;
                    behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, string.Empty, source, singleRingEnabled, false, true, false));
                    offEventPackage = CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, string.Empty, source, singleRingEnabled, false, true, false);
                    if (offTrigger != "TA_SILENCE")
                    {
                        systemInternalEventTypeRelation = new ConfigPackage("OutputEventDescAnd", "OffEvent");
                        alarmRules = CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, "TA_RESTORAL", offTriggerModifier, string.Empty, source, singleRingEnabled, false, true, false);
                        systemInternalEventTypeRelation.AddItem(offEventPackage);
                        systemInternalEventTypeRelation.AddItem(alarmRules);
                        behaviorPackage.AddItem(systemInternalEventTypeRelation);
                    }
                    else
                    {
                        behaviorPackage.AddItem(offEventPackage);
                    }
                }
            else if (scopeType == OutputFunctionScopeTypes.DeviceSpecific && functionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType.Name)
                {

                    ConfigPackage alarmRules = null;
                    ConfigPackage systemInternalEventTypeRelation = null;

                    trigger = "T_ALARM";
                    offTriggerModifier = "TM_TAMPER";
                    offTriggerResponsModifier = "Default";

                    behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, offTriggerResponsModifier, source, singleRingEnabled, false, false, false));
                    offEventPackage = CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, offTriggerResponsModifier, source, singleRingEnabled, false, false, false);
                    if (offTrigger != "TA_SILENCE")
                    {
                        systemInternalEventTypeRelation = new ConfigPackage("OutputEventDescAnd", "OffEvent");
                        alarmRules = CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, "TA_RESTORAL", offTriggerModifier, offTriggerResponsModifier, source, singleRingEnabled, false, false, false);
                        systemInternalEventTypeRelation.AddItem(offEventPackage);
                        systemInternalEventTypeRelation.AddItem(alarmRules);
                        behaviorPackage.AddItem(systemInternalEventTypeRelation);
                    }
                    else
                    {
                        behaviorPackage.AddItem(offEventPackage);
                    }

                
                }
                else if (scopeType == OutputFunctionScopeTypes.DeviceSpecific && (functionType == OutputFunctionType.TransmissionPathTroubleFunctionType.Name
                    || functionType == OutputFunctionType.EthernetPathLayer1TroubleFunctionType.Name
                    || functionType == OutputFunctionType.WirelessPathLayer1TroubleFunctionType.Name
                    || functionType == OutputFunctionType.TransmissionPathTroubleForS1SFunctionType.Name
                    || functionType == OutputFunctionType.SupervisionForOIIFunctionType.Name))
                {
                    ConfigPackage alarmRules = null;
                    ConfigPackage systemInternalEventTypeRelation = null;
                    behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, offTriggerResponsModifier, source, singleRingEnabled, false, false, false));
                    offEventPackage = CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, offTriggerResponsModifier, source, singleRingEnabled, false, false, false);
                    if (offTrigger != "TA_SILENCE")
                    {
                        systemInternalEventTypeRelation = new ConfigPackage("OutputEventDescAnd", "OffEvent");
                        alarmRules = CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, "TA_RESTORAL", offTriggerModifier, offTriggerResponsModifier, source, singleRingEnabled, false, false, false);
                        systemInternalEventTypeRelation.AddItem(offEventPackage);
                        systemInternalEventTypeRelation.AddItem(alarmRules);
                        behaviorPackage.AddItem(systemInternalEventTypeRelation);
                    }
                    else
                    {
                        behaviorPackage.AddItem(offEventPackage);
                    }
                }
                else if ((scopeType == OutputFunctionScopeTypes.AreaWide || scopeType == OutputFunctionScopeTypes.CPArea) &&
                       (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V1_75 || ValmemexSession.Connected == false) && IsChangedFunctionTypein1375(functionType))
                {
                    // The primary descriptor is added before the tamper rewrite below, so it keeps
                    // the original trigger and modifier.
                    behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));

                    // For system tamper, trigger and modifier are rewritten after the primary
                    // descriptor. Trace for ExternalSystemTamperFunctionType at AreaWide scope:
                    // the primary OnEvent uses T_ALARM with TM_TAMPER, the secondary OnEvent uses
                    // T_SUMMARY_TAMPER with TM_STANDARD, and the OffEvent uses T_SUMMARY_TAMPER
                    // with TM_STANDARD.
                    if (functionType == OutputFunctionType.ExternalSystemTamperFunctionType.Name
                        || functionType == OutputFunctionType.InternalSystemTamperFunctionType.Name)
                    {
                        trigger = "T_SUMMARY_TAMPER";
                        offTriggerModifier = "TM_STANDARD";
                        secondaryTrigger = "T_SUMMARY_TAMPER";

                    }
                    else
                    {
                        // Other types add a T_TROUBLE OnEvent as the secondary descriptor, while
                        // their OffEvent keeps the derived trigger, for example T_SUMMARY_TROUBLE.
                        secondaryTrigger = "T_TROUBLE";
                    }
                    // InternalSystemTroubleFunctionType gets no secondary OnEvent descriptor, only
                    // the primary one.
                    if (functionType != OutputFunctionType.InternalSystemTroubleFunctionType.Name)
                        behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", secondaryTrigger, offTriggerResponse, onTriggerAction, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));

                    // Only the OffEvent descriptor of this layout uses the restoral-based off
                    // action; the OnEvent descriptors were built with onTriggerAction.
                    offTrigger = GetOffTriggerAction(outputType, true);
                    behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));
                }
                else if ((scopeType == OutputFunctionScopeTypes.AreaWide || scopeType == OutputFunctionScopeTypes.CPArea) && functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                {
                    behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));
                    secondaryTrigger = "T_TROUBLE";
                    behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", secondaryTrigger, offTriggerResponse, onTriggerAction, offTriggerModifier, string.Empty, source, singleRingEnabled, false, true, false));
                    offTrigger = GetOffTriggerAction(outputType, true);
                    behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));
                }
                else
                {
                    if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name
                        || functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name
                        || functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType.Name
                        || functionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType.Name)
                    {
                        // In this fallback the last argument of CreateIntrusionAlarmEventPackage
                        // is true for all six listed types, fire types included.
                        behaviorPackage.AddItem(CreateIntrusionAlarmEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, source, singleRingEnabled, true));
                        behaviorPackage.AddItem(CreateIntrusionAlarmEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, source, singleRingEnabled, true));
                    }
                    else if (functionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType.Name)
                    {
                        // The disarmed tamper type gets only an OffEvent descriptor in the
                        // fallback layout, with no OnEvent.
                        behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));
                    }
                    else
                    {
                        behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", trigger, offTriggerResponse, onTriggerAction, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));
                        behaviorPackage.AddItem(CreateAlarmTroubleEventPackage("OffEvent", trigger, offTriggerResponse, offTrigger, offTriggerModifier, string.Empty, source, singleRingEnabled, false, false, false));
                    }
                }
            }
            else if (category == OutputFunctionCategoryTypes.Arming)
            {
                if (functionType == OutputFunctionType.AreaArmedFunctionType.Name)
                {
                    // input0 alarm
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_STARTED"));
                    onEventPackage.AddItem(new ConfigItem("AreaArmingState", "ASE_ARMED"));
                    // InhibitedForSingleRing "NO" is added to OnEvent descriptors only when single
                    // ring is enabled; the OffEvent descriptor never gets it.
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // input0 early alarm
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_STARTED"));
                    onEventPackage.AddItem(new ConfigItem("AreaArmingState", "ASE_ARMED"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // area delayed arm
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_DELAYED_ARMED"));
                    // The TM_STANDARD modifier on the arm and disarm triggers depends on firmware
                    // V1_3 or an offline session; on an older connected panel these descriptors
                    // have no modifier.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V1_3 || ValmemexSession.Connected == false)
                        onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // area delayed arm bypass
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_DELAYED_ARMED_BYPASS"));
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V1_3 || ValmemexSession.Connected == false)
                        onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // area instant arm
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_INSTANT_ARMED"));
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V1_3 || ValmemexSession.Connected == false)
                        onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // area instant arm bypass
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_INSTANT_ARMED_BYPASS"));
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V1_3 || ValmemexSession.Connected == false)
                        onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // area disarmed
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_DISARMED"));
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V1_3 || ValmemexSession.Connected == false)
                        offEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.AreaDisarmFunctionType.Name)
                {
                    // input0 alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_STARTED"));
                    offEventPackage.AddItem(new ConfigItem("AreaArmingState", "ASE_ARMED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // input0 early alarm
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_STARTED"));
                    onEventPackage.AddItem(new ConfigItem("AreaArmingState", "ASE_DISARMED"));
                    behaviorPackage.AddItem(onEventPackage);

                    // input0 early alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_STARTED"));
                    offEventPackage.AddItem(new ConfigItem("AreaArmingState", "ASE_ARMED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area delayed arm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_DELAYED_ARMED"));
                    offEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area delayed arm bypass
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_DELAYED_ARMED_BYPASS"));
                    offEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area instant arm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_INSTANT_ARMED"));
                    offEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area instant arm bypass
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_INSTANT_ARMED_BYPASS"));
                    offEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area disarmed
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_DISARMED"));
                    onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    behaviorPackage.AddItem(onEventPackage);
                }
                else if (functionType == OutputFunctionType.AreaReadyToArmFunctionType.Name)
                {
                    // input 0 alarm
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_POSSIBLE_ARMING_STATE"));
                    // AreaReadyToArmAllDelay acts as a condition of the descriptor: "YES" on the
                    // on side and "NO" on the off side for the same T_POSSIBLE_ARMING_STATE
                    // trigger.
                    onEventPackage.AddItem(new ConfigItem("AreaReadyToArmAllDelay", "YES"));
                    onEventPackage.AddItem(new ConfigItem("AreaArmingState", "ASE_DISARMED"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // input 0 early alarm
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_DISARMED"));
                    onEventPackage.AddItem(new ConfigItem("AreaReadyToArmAllDelay", "YES"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // input 0 early alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_POSSIBLE_ARMING_STATE"));
                    offEventPackage.AddItem(new ConfigItem("AreaReadyToArmAllDelay", "NO"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area not disarmed
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_POSSIBLE_ARMING_STATE"));
                    // The three-argument ConfigItem carries COMPARE_NOT_EQUAL, so this descriptor
                    // matches when the arming state is anything other than ASE_DISARMED.
                    offEventPackage.AddItem(new ConfigItem("AreaArmingState", "ASE_DISARMED", "COMPARE_NOT_EQUAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area instant arm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_INSTANT_ARMED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area instant arm bypass
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_INSTANT_ARMED_BYPASS"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area delayed arm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_DELAYED_ARMED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // area delayed arm bypass
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_AREA_ALL_DELAYED_ARMED_BYPASS"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay started
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_STARTED"));
                    offEventPackage.AddItem(new ConfigItem("AreaArmingState", "ASE_DISARMED", "COMPARE_NOT_EQUAL"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.SummaryAreaArmedFunctionType.Name
                    || functionType == OutputFunctionType.ReportableSummaryArmedFunctionType.Name)
                {
                    // any of area armed
                    String summaryTrigger;

                    // Summary scope uses the panel-wide all-arm trigger and any other scope the
                    // area one; both edges use the same trigger and differ only in TA_OCCUR versus
                    // TA_RESTORAL.
                    if (scopeType == OutputFunctionScopeTypes.Summary)
                        summaryTrigger = "T_SUMMARY_PANEL_ALL_ARM";
                    else
                        summaryTrigger = "T_SUMMARY_ALL_ARM";


                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", summaryTrigger));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // any of area disarmed
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    // The source items go into the OffEvent descriptor only from firmware V1_3 or
                    // offline; on an older connected panel it carries just trigger and action,
                    // while the OnEvent always has the source.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V1_3 || ValmemexSession.Connected == false)
                    {
                        offEventPackage.AddItems(source);
                    }
                    offEventPackage.AddItem(new ConfigItem("Trigger", summaryTrigger));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.SileneAreaXFunctionType.Name)
                {
                    // Silence function: T_ALARM, T_TROUBLE, T_ALARM_HOLD_UP and T_ALARM_NON_SILENT
                    // each get an OnEvent with TA_SILENCE and an OffEvent with TA_RESTORAL; duress
                    // and amok triggers are not included.
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_SILENCE"));
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_TROUBLE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_SILENCE"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_TROUBLE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_HOLD_UP"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_SILENCE"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_HOLD_UP"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_NON_SILENT"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_SILENCE"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_NON_SILENT"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.ResetAreaXFunctionType.Name)
                {
                    // Reset function follows the silence pattern with TA_ACKNOWLEDGE as the on
                    // action, and also covers T_ALARM_DURESS, giving five trigger pairs in all.
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_TROUBLE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_TROUBLE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_HOLD_UP"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_DURESS"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_HOLD_UP"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_DURESS"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_NON_SILENT"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_NON_SILENT"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else
                {
                    // Reached by any Arming function type not matched above; the caller gets an
                    // exception rather than a null package.
                    throw new NotImplementedException(
                        string.Format("Configuration writer doesn't know how to create a behavior item with category {0} and functionType {1}", category, functionType));
                }
            }
            else if (category == OutputFunctionCategoryTypes.Monitor)
            {
                // SystemMonitorFunctionType is the only Monitor type handled; its OnEvent is
                // always added, with TA_OCCUR on T_MONITOR_NOT_USER_CONTROLLABLE.
                if (functionType == OutputFunctionType.SystemMonitorFunctionType.Name)
                {
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_MONITOR_NOT_USER_CONTROLLABLE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(onEventPackage);

                    // OffEvent only for output types that can be turned off on the panel
                    if ((outputType == typeof(BellOutputDevice)) ||
                        (outputType == typeof(BuzzerOutputDevice)) ||
                        (outputType == typeof(ControlOutputDevice)) ||
                        (outputType == typeof(LEDOutputDevice)) ||
                        (outputType == typeof(SpeakerOutputDevice)) ||
                        (outputType == typeof(StrobeOutputDevice)) ||
                        (outputType == typeof(VirtualOutputDevice)) ||
                        (outputType == typeof(FNB420BSDevice)) ||
                        (outputType == typeof(FNB420ABDevice)) ||
                        (outputType == typeof(FNB420UBSDevice)) ||
                        (outputType == typeof(FNB420UABDevice)) ||
                        (outputType == typeof(FNS420RDevice)) ||
                        (outputType == typeof(LEDOutputDeviceforATG420)))
                    {
                        // The type test uses ==, so only the exact listed device types get this
                        // OffEvent; a subclass of a listed type, like any unlisted type, ends up
                        // with an OnEvent only.
                        offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                        offEventPackage.AddItems(source);
                        offEventPackage.AddItem(new ConfigItem("Trigger", "T_MONITOR_NOT_USER_CONTROLLABLE"));
                        offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                        behaviorPackage.AddItem(offEventPackage);
                    }
                }
                else
                {
                    throw new NotImplementedException(
                        string.Format("Configuration writer doesn't know how to create a behavior item with category {0} and functionType {1}", category, functionType));
                }
            }
            else if (category == OutputFunctionCategoryTypes.ReportingFailure)
            {
                if (functionType == OutputFunctionType.PanelAlarmReportFailureFunctionType.Name)
                {
                    // panel alarm reporting failure - default state
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // This type ignores the source list and uses a fixed SourceSIID on both edges;
                    // source must still be non-null because of the early return at the top.
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.PanelSummaryAlarmReportFailureExternalSummaryFunctionType.Name)
                {
                    // The summary reporting-failure types take the on side from the source list
                    // and the off side from the fixed SourceSIID used for alarm reporting failure.
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_SUMMARY_PANEL_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SUMMARY"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.ExternalPanelAlarmReportFailureFunctionType.Name)
                {
                    // summary any kind of alarm of an area - input 2 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // This type lists fixed-SIID OnEvent descriptors, first for one fixed area
                    // SIID and then for a fixed control panel area SIID: any alarm, duress,
                    // hold-up, non-silent on newer firmware, intrusion-response alarms, and
                    // TM_TAMPER alarms with system response, all with TA_REPORTED_FAILURE.
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    behaviorPackage.AddItem(onEventPackage);

                    // summary any kind of alarm of an area - input 2 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_DURESS"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    behaviorPackage.AddItem(onEventPackage);

                    // summary any kind of alarm of an area - input 2 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_HOLD_UP"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                        // The braces here cut across two descriptors, but the hold-up descriptor
                        // is still added exactly once: on V2_0 or offline it is added inside the
                        // block, onEventPackage is then replaced by a T_ALARM_NON_SILENT
                        // descriptor and the AddItem after the block adds that one; otherwise the
                        // block is skipped and the AddItem after it adds the hold-up descriptor.
                        if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V2_0 || ValmemexSession.Connected == false)
                        {
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_NON_SILENT"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                        }
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    // Unlike the earlier plain T_ALARM descriptor, this one adds a TYPE_INTRUSION
                    // response, so the output reacts both to any alarm and to intrusion-response
                    // alarms for the same source.
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_INTRUSION"));
                    behaviorPackage.AddItem(onEventPackage);

                    // any tamper alarm of an area - input 1 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SYSTEM"));
                    behaviorPackage.AddItem(onEventPackage);

                    // primary panel alarm - input 6 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    behaviorPackage.AddItem(onEventPackage);

                    // primary panel duress - input 7 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_DURESS"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    behaviorPackage.AddItem(onEventPackage);

                    // primary panel hold up - input 8 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_HOLD_UP"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                        // Same brace layout as for the area source: hold-up is added once in
                        // either case, and the non-silent hold-up descriptor only on V2_0 or
                        // offline.
                        if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V2_0 || ValmemexSession.Connected == false)
                        {
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_NON_SILENT"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                        }
                    behaviorPackage.AddItem(onEventPackage);

                    // primary panel intrusion alarm - input 9 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_INTRUSION"));
                    behaviorPackage.AddItem(onEventPackage);

                    // primary panel tamper alarm - input 10 off
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SYSTEM"));
                    behaviorPackage.AddItem(onEventPackage);

                    // any alarm of an area (type input 6, 7, 8, 9, 10) - input 1 off
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    // One OffEvent covers the whole list above: all these OnEvent descriptors
                    // switch the output on, and the single reporting-failure descriptor switches
                    // it off.
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.PanelSummaryAlarmReportFailureExternalIntrusionFunctionType.Name)
                {
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_SUMMARY_PANEL_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ABORT_WINDOW_END"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SUMMARY"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponseModifier", "Intr and Tmpr"));
                    behaviorPackage.AddItem(onEventPackage);

                    // The off side uses the same fixed SourceSIID and T_ALARM_REPORTING_FAILURE
                    // trigger as the other alarm reporting-failure types.
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.ExternalPanelIntrAndTamperAlarmReportFailureFunctionType.Name)
                {
                    // Limited variant of the external panel type above: only intrusion-response
                    // alarms and TM_TAMPER system-response alarms, for both the area SIID and the
                    // control panel SIID, without duress or hold-up.
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_INTRUSION"));
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_INTRUSION"));
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SYSTEM"));
                    behaviorPackage.AddItem(onEventPackage);

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SYSTEM"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.PanelSummaryTroubleReportFailureFunctionType.Name)
                {
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_SUMMARY_PANEL_TROUBLE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SUMMARY"));
                    behaviorPackage.AddItem(onEventPackage);

                    // For summary trouble the off trigger is T_REPORTING_FAILURE, while the alarm
                    // reporting-failure types above use T_ALARM_REPORTING_FAILURE for the same
                    // fixed SourceSIID.
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.DeviceDuressAlarmReportFailureFunctionType.Name)
                {
                    // Duress and hold-up report failures take the on side from the source list and
                    // switch off from the fixed reporting-failure SourceSIID.
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_DURESS"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.DeviceHoldupAlarmReportFailureFunctionType.Name)
                {
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_HOLD_UP"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    behaviorPackage.AddItem(onEventPackage);

                    // The non-silent hold-up on descriptor is written only from firmware V2_0 or
                    // offline, the same threshold as for the hold-up alarm triggers.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V2_0 || ValmemexSession.Connected == false)
                    {
                        onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                        onEventPackage.AddItems(source);
                        onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_NON_SILENT"));
                        onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                        behaviorPackage.AddItem(onEventPackage);
                    }

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType.Name)
                {
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_AMOK"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                    behaviorPackage.AddItem(onEventPackage);

                    // The non-silent amok on descriptor needs firmware V3_91 or an offline
                    // session, matching the threshold in the device-specific amok alarm branch.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V3_91 || ValmemexSession.Connected == false)
                    {
                        onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                        onEventPackage.AddItems(source);
                        onEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_AMOK_NON_SILENT"));
                        onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_REPORTED_FAILURE"));
                        behaviorPackage.AddItem(onEventPackage);
                    }

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ALARM_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.InterfaceSupervisoryTroubleFunctionType.Name)
                {
                    // This reporting-failure entry takes its on side from source with TA_OCCUR,
                    // while its off side uses the fixed SourceSIID with offTrigger; the Misc
                    // category also handles the literal "InterfaceSupervisoryTrouble" separately.
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_TROUBLE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(onEventPackage);

                     offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                     offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.3.1"));
                     offEventPackage.AddItem(new ConfigItem("Trigger", "T_TROUBLE"));
                     offEventPackage.AddItem(new ConfigItem("TriggerAction", offTrigger));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.IPCReportingFailureFunctionType.Name)
                {
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // The source is the IP communicator's SIID when the panel has one, otherwise a
                    // fixed SIID string; the same expression is repeated for every descriptor in
                    // this branch so on and off refer to the same source.
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", (ValmemexSession.CurrentPanel.IPCommunicator != null ? (ValmemexSession.CurrentPanel.IPCommunicator.SIID) : ("0.0.LPR.5.1"))));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_REPORTING_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(onEventPackage);

                    // The off side acknowledges the same reporting-failure trigger rather than
                    // waiting for a restoral.
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", (ValmemexSession.CurrentPanel.IPCommunicator != null ? (ValmemexSession.CurrentPanel.IPCommunicator.SIID) : ("0.0.LPR.5.1"))));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    behaviorPackage.AddItem(offEventPackage);

                    // Siren outputs on firmware V2_10 or offline get a second OffEvent so the
                    // output also turns off on TA_SILENCE; isSirenDevice is read nowhere else in
                    // the method.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V2_10 || ValmemexSession.Connected == false)
                    {
                        if (isSirenDevice)
                        {
                            offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                            offEventPackage.AddItem(new ConfigItem("SourceSIID", (ValmemexSession.CurrentPanel.IPCommunicator != null ? (ValmemexSession.CurrentPanel.IPCommunicator.SIID) : ("0.0.LPR.5.1"))));
                            offEventPackage.AddItem(new ConfigItem("Trigger", "T_REPORTING_FAILURE"));
                            offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_SILENCE"));
                            behaviorPackage.AddItem(offEventPackage);
                        }
                    }
                }
                else if (functionType == OutputFunctionType.IPCReportingFailureForS1SFunctionType.Name)
                {
                    // The S1S variant always uses a fixed SourceSIID and ignores the panel's IP
                    // communicator, but otherwise matches the IP communicator branch, including
                    // the V2_10 siren silence descriptor.
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.6.1"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_REPORTING_FAILURE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.6.1"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_REPORTING_FAILURE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    behaviorPackage.AddItem(offEventPackage);

                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FIRMWARE_V2_10 || ValmemexSession.Connected == false)
                    {
                        if (isSirenDevice)
                        {
                            offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                            offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.LPR.6.1"));
                            offEventPackage.AddItem(new ConfigItem("Trigger", "T_REPORTING_FAILURE"));
                            offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_SILENCE"));
                            behaviorPackage.AddItem(offEventPackage);
                        }
                    }
                }
                else
                {
                    // Any ReportingFailure function type not matched above ends here with an
                    // exception.
                    throw new NotImplementedException(
                        string.Format("Configuration writer doesn't know how to create a behavior item with category {0} and functionType {1}", category, functionType));
                }

            }
            else
            {
                /* MISC category */
                if (functionType == OutputFunctionType.WatchChimeFunctionType.Name)
                {
                    // chime active
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // Watch chime has only an OnEvent descriptor; single ring inhibition is added
                    // only when enabled.
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_WATCH"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);
                }
                else if (functionType == "EntryDelay")
                {
                    // entry delay (without pending alarm) started
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_STARTED_WITHOUT_PENDING_ALARM"));
                    behaviorPackage.AddItem(onEventPackage);

                    // entry delay (with pending alarm) started
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_STARTED_WITH_PENDING_ALARM"));
                    behaviorPackage.AddItem(onEventPackage);

                    // entry delay extended
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_EXTENDED"));
                    behaviorPackage.AddItem(onEventPackage);

                    // entry delay terminated
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_TERMINATED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // entry delay timeout expired
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_TIMEOUT_EXPIRED"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == "ExitDelayStart")
                {
                    // exit delay started
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_STARTED"));
                    behaviorPackage.AddItem(onEventPackage);

                    // exit delay extended
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_EXTENDED"));
                    behaviorPackage.AddItem(onEventPackage);

                    // exit delay terminated
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TERMINATED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay terminated with active alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TERMINATED_WITH_ACTIVE_ALARM"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay expired
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TIMEOUT_EXPIRED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay expired with pending alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TIMEOUT_EXPIRED_WITH_ACTIVE_ALARM"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == "ExitDelayFinal")
                {
                    // exit delay final/turnaround started
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_FINAL_STARTED"));
                    behaviorPackage.AddItem(onEventPackage);

                    // exit delay terminated
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TERMINATED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay extended
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_EXTENDED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay terminated with active alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TERMINATED_WITH_ACTIVE_ALARM"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay expired
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TIMEOUT_EXPIRED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay expired with pending alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TIMEOUT_EXPIRED_WITH_ACTIVE_ALARM"));
                    behaviorPackage.AddItem(offEventPackage);
                }

                else if (functionType == OutputFunctionType.SummaryBlockFunctionType.Name)
                {
                    // device or area blocked
                    String summaryTrigger;

                    // The blocked trigger follows scope: Summary gives T_SUMMARY_PANEL_BLOCKED,
                    // AreaWide and CPArea give T_SUMMARY_BLOCKED, and any other scope,
                    // DeviceSpecific included, gives T_BLOCKED. Both edges use the same trigger
                    // with TA_OCCUR and TA_RESTORAL.
                    if (scopeType == OutputFunctionScopeTypes.Summary)
                        summaryTrigger = "T_SUMMARY_PANEL_BLOCKED";
                    else if (scopeType == OutputFunctionScopeTypes.AreaWide)
                        summaryTrigger = "T_SUMMARY_BLOCKED";
                    else if (scopeType == OutputFunctionScopeTypes.CPArea)
                        summaryTrigger = "T_SUMMARY_BLOCKED";
                    else
                        summaryTrigger = "T_BLOCKED";

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", summaryTrigger));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // device or area restored
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", summaryTrigger));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);
                }

                else if (functionType == OutputFunctionType.SummaryBypassFunctionType.Name)
                {
                    // device or area bypassed
                    String summaryTrigger;

                    // Bypass uses the same scope mapping as blocked, for example AreaWide gives
                    // T_SUMMARY_BYPASS and DeviceSpecific gives T_BYPASS.
                    if (scopeType == OutputFunctionScopeTypes.Summary)
                        summaryTrigger = "T_SUMMARY_PANEL_BYPASS";
                    else if (scopeType == OutputFunctionScopeTypes.AreaWide)
                        summaryTrigger = "T_SUMMARY_BYPASS";
                    else if (scopeType == OutputFunctionScopeTypes.CPArea)
                        summaryTrigger = "T_SUMMARY_BYPASS";
                    else
                        summaryTrigger = "T_BYPASS";

                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", summaryTrigger));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    if (singleRingEnabled)
                    {
                        onEventPackage.AddItem(new ConfigItem("InhibitedForSingleRing", "NO"));
                    }
                    behaviorPackage.AddItem(onEventPackage);

                    // device or area restored
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", summaryTrigger));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == "PresentModeOn")
                {
                    // device present mode is on
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // Present mode ignores the source list and uses two fixed SIIDs, an area one
                    // and a control panel area one, so each edge gets two descriptors.
                    onEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_PRESENT_MODE_ON"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(onEventPackage);

                    ConfigPackage cpPackage = new ConfigPackage("EventDesc", "OnEvent");
                    cpPackage.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    cpPackage.AddItem(new ConfigItem("Trigger", "T_PRESENT_MODE_ON"));
                    cpPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(cpPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItem(new ConfigItem("SourceSIID", "0.0.Area.0.0"));
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_PRESENT_MODE_ON"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);

                    ConfigPackage cpPackageOff = new ConfigPackage("EventDesc", "OffEvent");
                    cpPackageOff.AddItem(new ConfigItem("SourceSIID", "1.1.ControlPanelArea.1.1"));
                    cpPackageOff.AddItem(new ConfigItem("Trigger", "T_PRESENT_MODE_ON"));
                    cpPackageOff.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(cpPackageOff);
                }
                else if (functionType == "BlockingTimeActive")
                {
                    // blocking time active
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // Blocking time switches on with TA_OCCUR and off with TA_RESTORAL on the same
                    // trigger from the source list.
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_BLOCKING_TIME_ACTIVE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_BLOCKING_TIME_ACTIVE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == "InterfaceSupervisoryTrouble")
                {
                    // interface supervisory trouble
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // Each descriptor carries two TriggerResponseModifier items; the off side uses
                    // TA_ACKNOWLEDGE with the same trigger, modifier and response values as the on
                    // side.
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_TROUBLE"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    onEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SYSTEM"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponseModifier", "BISConnFail"));
                    onEventPackage.AddItem(new ConfigItem("TriggerResponseModifier", "NL_BISConnFail"));
                    behaviorPackage.AddItem(onEventPackage);

                    // interface supervisory restored
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_TROUBLE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    offEventPackage.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD"));
                    offEventPackage.AddItem(new ConfigItem("TriggerResponse", "TYPE_SYSTEM"));
                    offEventPackage.AddItem(new ConfigItem("TriggerResponseModifier", "BISConnFail"));
                    offEventPackage.AddItem(new ConfigItem("TriggerResponseModifier", "NL_BISConnFail"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.WrongLoginFunctionType.Name)
                {
                    // wrong user code
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // Wrong user code switches on with TA_OCCUR on T_USER_CODE_TAMPER and off when
                    // that event is acknowledged.
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_USER_CODE_TAMPER"));
                    onEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR"));
                    behaviorPackage.AddItem(onEventPackage);

                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_USER_CODE_TAMPER"));
                    offEventPackage.AddItem(new ConfigItem("TriggerAction", "TA_ACKNOWLEDGE"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.WalkTestFunctionType.Name)
                {
                    // walk test is on
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // Walk test switches on when it starts and off when it ends, whether or not
                    // all devices were tested.
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_WALK_TEST_STARTED"));
                    behaviorPackage.AddItem(onEventPackage);

                    // walk test has ended with all tested
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_WALK_TEST_ENDED_WITH_ALL_TESTED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // walk test has ended with not all tested
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_WALK_TEST_ENDED_WITH_NOT_ALL_TESTED"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.MotionDetectorTestFunctionType.Name)
                {
                    // motion detector test is on
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    // The motion detector test function follows the maintenance mode enabled and
                    // disabled triggers.
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_MAINTENANCE_MODE_ENABLED"));
                    behaviorPackage.AddItem(onEventPackage);

                    // motion detector test is off
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_MAINTENANCE_MODE_DISABLED"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.ExitDelayActiveFunctionType.Name)
                {
                    // exit delay started
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_STARTED"));
                    behaviorPackage.AddItem(onEventPackage);

                    // exit delay terminated
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TERMINATED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay terminated with active alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TERMINATED_WITH_ACTIVE_ALARM"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay expired
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TIMEOUT_EXPIRED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // exit delay expired with pending alarm
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_EXIT_DELAY_TIMEOUT_EXPIRED_WITH_ACTIVE_ALARM"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else if (functionType == OutputFunctionType.EntryDelayActiveFunctionType.Name)
                {
                    // entry delay (without pending alarm) started
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_STARTED_WITHOUT_PENDING_ALARM"));
                    behaviorPackage.AddItem(onEventPackage);

                    // entry delay (with pending alarm) started
                    onEventPackage = new ConfigPackage("EventDesc", "OnEvent");
                    onEventPackage.AddItems(source);
                    onEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_STARTED_WITH_PENDING_ALARM"));
                    behaviorPackage.AddItem(onEventPackage);

                    // entry delay terminated
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_TERMINATED"));
                    behaviorPackage.AddItem(offEventPackage);

                    // entry delay timeout expired
                    offEventPackage = new ConfigPackage("EventDesc", "OffEvent");
                    offEventPackage.AddItems(source);
                    offEventPackage.AddItem(new ConfigItem("Trigger", "T_ENTRY_DELAY_TIMEOUT_EXPIRED"));
                    behaviorPackage.AddItem(offEventPackage);
                }
                else
                {
                    // Any Misc function type not matched above ends here; this is the last place
                    // the method can fail after the null check at the top.
                    throw new NotImplementedException(
                        string.Format("Configuration writer doesn't know how to create a behavior item with category {0} and functionType {1}", category, functionType));
                }
            }

            // The returned package holds the common behavior items plus every descriptor added on
            // the chosen path; for Alarm, Trouble and Tamper an unknown function type still
            // returns a package built from default triggers.
            return behaviorPackage;
        }
    }
}
