/*
 * Builds nested configuration packages that describe how output functions react to events. The
 * user-specific builder takes a common behavior package and adds two event descriptors to it, one
 * that turns the output on and one that turns it off. Both descriptors listen for user activity on
 * the first keypad device in the list. The shorter output-function overload forwards all of its
 * arguments to a longer overload and passes false for the extra flag. A separate predicate checks
 * whether a function type name belongs to a fixed set of alarm, trouble, tamper and fire types.
 */
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Convert = System.Convert;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        /// <summary>
        /// Creates the user specific output function packages.
        /// </summary>
        /// <param name="outputFunctionName">Name of the output function.</param>
        /// <param name="systemKeypadDeviceList">The system keypad devices; the first one is the event source.</param>
        /// <param name="UserActiveOutputFunstionUser">The user whose activity switches the output.</param>
        /// <returns></returns>
        private static List<ConfigPackage> CreateUserSpecificOutputFunctionPackages(string outputFunctionName, string functionType, string scopeType, string groupIdentifier,
           string offTimerPeriod, OutputSilentRuleTypes silentRule, OutputPatternTypes outputPattern, List<SystemKeypadDevice> systemKeypadDeviceList, string priority,
            PanelUser UserActiveOutputFunstionUser, LogicLevelDefinitionTypes logicLevelDefinition, int sounderVolume, bool isSounderDevice)
        {
            // The silent rule and output pattern enums are turned into config strings before the
            // call, and priority is passed ahead of the pattern string. scopeType must be
            // non-null, because ToString is called on it directly.
            ConfigPackage CmnBhvrIxn = CreateCommonBehaviorItemPackage(outputFunctionName, functionType, scopeType.ToString(), groupIdentifier,
            offTimerPeriod, OutputSilentRuleOptions.ConvertToConfigString(silentRule), priority, OutputPatternOptions.ConvertToConfigString(outputPattern), logicLevelDefinition, sounderVolume, isSounderDevice);

            // The list only ever holds the single common behavior package, and the two event
            // descriptors are nested inside it.
            List<ConfigPackage> configPackages = new List<ConfigPackage>();
            ConfigPackage onProfile = new ConfigPackage("EventDesc", "OnEvent");
            // Index 0 is the event source. An empty list throws ArgumentOutOfRangeException, and a
            // null list throws NullReferenceException, before any package is returned.
            onProfile.AddItem(new ConfigItem("SourceSIID", systemKeypadDeviceList[0].SIID, "COMPARE_EQUAL"));
            // The on and off descriptors share this trigger and source; only TriggerAction tells
            // them apart.
            onProfile.AddItem(new ConfigItem("Trigger", "T_USER_ACTIVE", "COMPARE_EQUAL"));
            // TA_OCCUR marks the start of user activity, which is what switches the output on.
            onProfile.AddItem(new ConfigItem("TriggerAction", "TA_OCCUR", "COMPARE_EQUAL"));
            // With no user given, the user filter is left out, so the descriptor carries only the
            // source, trigger and action items.
            if (UserActiveOutputFunstionUser != null)
            {
                // The login id is matched with COMPARE_EQUAL, so only activity by this user fires
                // the event.
                onProfile.AddItem(new ConfigItem("ActiveInactiveUser", Convert.ToString(UserActiveOutputFunstionUser.UserLoginId), "COMPARE_EQUAL"));
            }
            // The on descriptor is added before the off descriptor, which fixes their order inside
            // the common package.
            CmnBhvrIxn.AddItem(onProfile);

            ConfigPackage offProfile = new ConfigPackage("EventDesc", "OffEvent");
            // This mirrors the on descriptor, so the output is switched off by the same keypad
            // that switched it on.
            offProfile.AddItem(new ConfigItem("SourceSIID", systemKeypadDeviceList[0].SIID, "COMPARE_EQUAL"));
            offProfile.AddItem(new ConfigItem("Trigger", "T_USER_ACTIVE", "COMPARE_EQUAL"));
            // TA_RESTORAL is the only item that differs from the on descriptor, and it marks the
            // end of the same user activity.
            offProfile.AddItem(new ConfigItem("TriggerAction", "TA_RESTORAL", "COMPARE_EQUAL"));
            // The same null check keeps the off filter matched to the on filter, so one user both
            // sets and clears the output.
            if (UserActiveOutputFunstionUser != null)
            {
                offProfile.AddItem(new ConfigItem("ActiveInactiveUser", Convert.ToString(UserActiveOutputFunstionUser.UserLoginId), "COMPARE_EQUAL"));
            }
            CmnBhvrIxn.AddItem(offProfile);
            // The common package is added only after both descriptors are attached, so the list
            // holds the finished package.
            configPackages.Add(CmnBhvrIxn);
            return configPackages;
        }

        /// <summary>
        /// Creates the output function package.
        /// </summary>
        /// <param name="outputFunctionName">Name of the output function.</param>
        /// <param name="offTimerPeriod">The off timer period.</param>
        /// <param name="singleRingEnabled">if set to <c>true</c> single ring is enabled.</param>
        /// <param name="outputPattern">The output pattern.</param>
        /// <param name="silentRule">The silent rule.</param>
        /// <param name="functionType">Type of the function.</param>
        /// <param name="category">The category.</param>
        /// <param name="scopeType">Type of the scope.</param>
        /// <param name="sourceAreas">The source areas.</param>
        /// <param name="sourceDeviceSiid">The source device si id.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="outputType">Type of the output.</param>
        /// <param name="groupIdentifier">The group identifier.</param>
        /// <returns></returns>
        private static ConfigPackage CreateOutputFunctionPackage(string outputFunctionName, string offTimerPeriod, OutputSilentRuleTypes silentRule, OutputPatternTypes outputPattern,
          bool singleRingEnabled, string functionType, OutputFunctionCategoryTypes category, OutputFunctionScopeTypes scopeType, List<Area> sourceAreas, string sourceDeviceSiid,
          string priority, Type outputType, string groupIdentifier, LogicLevelDefinitionTypes logicLevelDefinition, int sounderVolume, bool isSounderDevice, bool isSirenDevice)
        {
            // This overload has no parameter for the extra flag, so callers always get false in
            // that position.
            return CreateOutputFunctionPackage(outputFunctionName, offTimerPeriod, silentRule, outputPattern, singleRingEnabled, functionType, category, scopeType, sourceAreas, sourceDeviceSiid, priority, outputType, groupIdentifier, false, logicLevelDefinition, sounderVolume, isSounderDevice, isSirenDevice);
        }

        /// <summary>
        /// Validation of the alarm Category for changes in PRD 1375
        /// </summary>
        /// <param name="functionType">type of the function.</param>
        /// <returns></returns>
        private static bool IsChangedFunctionTypein1375(string functionType)
        {
            // The == operator on strings is an ordinal, case-sensitive comparison. A null or
            // unlisted name matches none of the entries and returns false.
            return 
                functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name ||
                functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name ||
                functionType == OutputFunctionType.DuressAlarmFunctionType.Name ||
                functionType == OutputFunctionType.SystemAlarmFunctionType.Name ||
                functionType == OutputFunctionType.InternalSystemAlarmFunctionType.Name ||
                functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name ||
                functionType == OutputFunctionType.InternalTechnicalAlarmFunctionType.Name ||
                functionType == OutputFunctionType.SystemTroubleFunctionType.Name ||
                functionType == OutputFunctionType.InternalSystemTroubleFunctionType.Name ||
                functionType == OutputFunctionType.ExternalIntrusionTroubleFunctionType.Name ||
                functionType == OutputFunctionType.InternalIntrusionTroubleFunctionType.Name ||
                functionType == OutputFunctionType.InternalTechnicalTroubleFunctionType.Name ||
                functionType == OutputFunctionType.ExternalSystemTamperFunctionType.Name ||
                functionType == OutputFunctionType.InternalSystemTamperFunctionType.Name ||
                functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name ||
                functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name ||
                functionType == OutputFunctionType.ExternalFireTroubleFunctionType.Name ||
                functionType == OutputFunctionType.InternalFireTroubleFunctionType.Name ||
                functionType == OutputFunctionType.AmokAlarmFunctionType.Name;
        }
    }
}
