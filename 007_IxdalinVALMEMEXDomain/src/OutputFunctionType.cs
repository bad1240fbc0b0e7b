/*
 * Defines a fixed catalogue of output function kinds as static instances. Each instance pairs a
 * name and a category with scope flags for panel, area, point, internal program, keypad and user,
 * all set once by the constructor. OutputFunctionTypeList assembles every one of these instances
 * into a fresh list on each read. The scope filters, the name lookup and the category lookup all
 * run List searches over that list, so an instance can only be found once it is added there. The
 * keypad list is written out separately and is not derived from the keypad flag. DisplayName and
 * ToString turn the name into localized text through a resource key.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines the type of a OutputFunction
    /// </summary>
    public sealed class OutputFunctionType
    {
        /// <summary>
        /// Used as the key for lookups and for the localized display text; FindOutputFunctionType
        /// matches on it exactly, including letter case.
        /// </summary>
        private string m_Name;
        /// <summary>
        /// Fixed at construction; its string form, CategoryString, is what
        /// GetOutputFunctionsByCategory compares against the caller's value.
        /// </summary>
        private OutputFunctionCategoryTypes m_Category;
        /// <summary>
        /// The scope flags from here down are assigned only in the constructor and read by the
        /// properties and static filters below.
        /// </summary>
        private bool m_IsPanelWideType;
        /// <summary>
        /// Filled from the constructor's isAreaSpecificType argument and read by
        /// AreaWideFunctionTypes.
        /// </summary>
        private bool m_IsAreaWideType;
        private bool m_IsPointSpecificType;
        /// <summary>
        /// Only InternalProgramArmedFunctionType sets this, so InternalProgramSpecificFunctionTypes
        /// yields a one-element list.
        /// </summary>
        private bool m_IsInternalProgramSpecificType;
        private bool m_IsMutable;
        private bool m_SupportsSingleRing;
        /// <summary>
        /// Not consulted when OutputFunctionTypeListForKeypad is built; that list is written out
        /// entry by entry.
        /// </summary>
        private bool m_IsKeypadSpecificType;
        /// <summary>
        /// Only UserActiveFunctionType sets this flag.
        /// </summary>
        private bool m_IsUserSpecificType;

        /// <summary>
        /// After name and category the arguments are, in order: panel-wide, area, point, internal
        /// program, single ring, keypad, user. HoldUpAlarm passes true for panel, area and point
        /// and false for the rest, so it appears in PanelWideFunctionTypes, AreaWideFunctionTypes
        /// and PointSpecificFunctionTypes but is not in the keypad list.
        /// </summary>
        public static readonly OutputFunctionType HoldUpAlarmFunctionType = new OutputFunctionType("HoldUpAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, false, false, false);
        /// <summary>
        /// Same flags as HoldUpAlarm, so the two always show up together in the scope filters.
        /// </summary>
        public static readonly OutputFunctionType DuressAlarmFunctionType = new OutputFunctionType("DuressAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, false, false, false);
        /// <summary>
        /// From here the alarm types also pass true for single ring and keypad; SystemAlarm through
        /// InternalTechnicalAlarm make up the first five entries of
        /// OutputFunctionTypeListForKeypad.
        /// </summary>
        public static readonly OutputFunctionType SystemAlarmFunctionType = new OutputFunctionType("SystemAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, true, true, false);
        public static readonly OutputFunctionType InternalSystemAlarmFunctionType = new OutputFunctionType("InternalSystemAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, true, true, false);
        public static readonly OutputFunctionType ExternalIntrusionAlarmFunctionType = new OutputFunctionType("ExternalIntrusionAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, true, true, false);
        public static readonly OutputFunctionType InternalIntrusionAlarmFunctionType = new OutputFunctionType("InternalIntrusionAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, true, true, false);
        public static readonly OutputFunctionType InternalTechnicalAlarmFunctionType = new OutputFunctionType("InternalTechnicalAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, true, true, false);

        /// <summary>
        /// The trouble types pass false for single ring but true for keypad, unlike the alarm group
        /// above.
        /// </summary>
        public static readonly OutputFunctionType SystemTroubleFunctionType = new OutputFunctionType("SystemTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);
        public static readonly OutputFunctionType InternalSystemTroubleFunctionType = new OutputFunctionType("InternalSystemTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);
        public static readonly OutputFunctionType ExternalIntrusionTroubleFunctionType = new OutputFunctionType("ExternalIntrusionTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);
        public static readonly OutputFunctionType InternalIntrusionTroubleFunctionType = new OutputFunctionType("InternalIntrusionTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);
        /// <summary>
        /// The one trouble type in this group whose single-ring argument is true.
        /// </summary>
        public static readonly OutputFunctionType InternalTechnicalTroubleFunctionType = new OutputFunctionType("InternalTechnicalTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, true, true, false);

        /// <summary>
        /// The summary arming type is both panel-wide and area-scoped, while the per-area arming
        /// types below are area-scoped only.
        /// </summary>
        public static readonly OutputFunctionType SummaryAreaArmedFunctionType = new OutputFunctionType("SummaryAreaArmed", OutputFunctionCategoryTypes.Arming, true, true, false, false, false, false, false);
        /// <summary>
        /// Area flag only, so AreaWideFunctionTypes is the only scope filter that returns it.
        /// </summary>
        public static readonly OutputFunctionType AreaArmedFunctionType = new OutputFunctionType("AreaArmed", OutputFunctionCategoryTypes.Arming, false, true, false, false, false, false, false);
        public static readonly OutputFunctionType AreaReadyToArmFunctionType = new OutputFunctionType("AreaReadyToArm", OutputFunctionCategoryTypes.Arming, false, true, false, false, false, false, false);
        /// <summary>
        /// The only instance flagged as internal-program specific; every other declaration passes
        /// false in that position.
        /// </summary>
        public static readonly OutputFunctionType InternalProgramArmedFunctionType = new OutputFunctionType("InternalProgramArmed", OutputFunctionCategoryTypes.Arming, false, false, false, true, false, false, false);

        /// <summary>
        /// Area and point flags set, panel flag false, so it is missing from
        /// PanelWideFunctionTypes.
        /// </summary>
        public static readonly OutputFunctionType WatchChimeFunctionType = new OutputFunctionType("WatchChime", OutputFunctionCategoryTypes.Other, false, true, true, false, false, false, false);

        /// <summary>
        /// Point-specific only, so it appears in PointSpecificFunctionTypes and in no other scope
        /// filter.
        /// </summary>
        public static readonly OutputFunctionType SystemMonitorFunctionType = new OutputFunctionType("SystemMonitor", OutputFunctionCategoryTypes.Monitor, false, false, true, false, false, false, false);

        /// <summary>
        /// Every scope flag is false, so this type is reachable only through
        /// OutputFunctionTypeList, the name lookup and the category lookup, never through a scope
        /// filter.
        /// </summary>
        public static readonly OutputFunctionType PanelAlarmReportFailureFunctionType = new OutputFunctionType("PanelAlarmReportFailure", OutputFunctionCategoryTypes.ReportingFailure, false, false, false, false, false, false, false);
        /// <summary>
        /// The panel-level reporting-failure types here and below are panel-wide only.
        /// </summary>
        public static readonly OutputFunctionType PanelSummaryAlarmReportFailureExternalSummaryFunctionType = new OutputFunctionType("PanelSummaryAlarmReportFailureExternalSummary", OutputFunctionCategoryTypes.ReportingFailure, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType PanelSummaryAlarmReportFailureExternalIntrusionFunctionType = new OutputFunctionType("PanelSummaryAlarmReportFailureExternalIntrusion", OutputFunctionCategoryTypes.ReportingFailure, true, false, false, false, false, false, false);

        public static readonly OutputFunctionType PanelSummaryTroubleReportFailureFunctionType = new OutputFunctionType("PanelSummaryTroubleReportFailure", OutputFunctionCategoryTypes.ReportingFailure, true, false, false, false, false, false, false);
        /// <summary>
        /// The device reporting-failure types carry only the point flag, unlike the panel-level
        /// ones above.
        /// </summary>
        public static readonly OutputFunctionType DeviceDuressAlarmReportFailureFunctionType = new OutputFunctionType("DeviceDuressAlarmReportFailure", OutputFunctionCategoryTypes.ReportingFailure, false, false, true, false, false, false, false);
        public static readonly OutputFunctionType DeviceHoldupAlarmReportFailureFunctionType = new OutputFunctionType("DeviceHoldupAlarmReportFailure", OutputFunctionCategoryTypes.ReportingFailure, false, false, true, false, false, false, false);

        /// <summary>
        /// The tamper types use the same flag pattern as SystemAlarm, including single ring and
        /// keypad.
        /// </summary>
        public static readonly OutputFunctionType InternalSystemTamperFunctionType = new OutputFunctionType("InternalSystemTamper", OutputFunctionCategoryTypes.Tamper, true, true, true, false, true, true, false);
        public static readonly OutputFunctionType ExternalSystemTamperFunctionType = new OutputFunctionType("ExternalSystemTamper", OutputFunctionCategoryTypes.Tamper, true, true, true, false, true, true, false);
        /// <summary>
        /// Summary bypass and block follow the trouble pattern: panel, area, point and keypad, but
        /// no single ring.
        /// </summary>
        public static readonly OutputFunctionType SummaryBypassFunctionType = new OutputFunctionType("SummaryBypass", OutputFunctionCategoryTypes.Other, true, true, true, false, false, true, false);
        public static readonly OutputFunctionType SummaryBlockFunctionType = new OutputFunctionType("SummaryBlock", OutputFunctionCategoryTypes.Other, true, true, true, false, false, true, false);
        public static readonly OutputFunctionType ExternalPanelIntrAndTamperAlarmReportFailureFunctionType = new OutputFunctionType("ExternalPanelIntrAndTamperAlarmReportFailure", OutputFunctionCategoryTypes.ReportingFailure, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType ExternalPanelAlarmReportFailureFunctionType = new OutputFunctionType("ExternalPanelAlarmReportFailure", OutputFunctionCategoryTypes.ReportingFailure, true, false, false, false, false, false, false);
        /// <summary>
        /// Carries the keypad flag yet is not in OutputFunctionTypeListForKeypad.
        /// </summary>
        public static readonly OutputFunctionType InterfaceSupervisoryTroubleFunctionType = new OutputFunctionType("InterfaceSupervisoryTrouble", OutputFunctionCategoryTypes.Other, true, true, true, false, true, true, false);
        /// <summary>
        /// Like PanelAlarmReportFailure, all flags are false, so no scope filter returns it.
        /// </summary>
        public static readonly OutputFunctionType PresentModeOnFunctionType = new OutputFunctionType("PresentModeOn", OutputFunctionCategoryTypes.Other, false, false, false, false, false, false, false);
        /// <summary>
        /// Area flag only; the panel flag is false here, unlike the summary types above.
        /// </summary>
        public static readonly OutputFunctionType BlockingTimeActiveFunctionType = new OutputFunctionType("BlockingTimeActive", OutputFunctionCategoryTypes.Other, false, true, false, false, false, false, false);


        /// <summary>
        /// The last argument is true only here, making this the single user-specific type;
        /// IsUserSpecificType is true for no other instance.
        /// </summary>
        public static readonly OutputFunctionType UserActiveFunctionType = new OutputFunctionType("UserActive", OutputFunctionCategoryTypes.Other, false, false, false, false, false, false, true);

        /// <summary>
        /// Declared after UserActive but placed right after AreaArmed in OutputFunctionTypeList;
        /// the callers see list position, not declaration order.
        /// </summary>
        public static readonly OutputFunctionType AreaDisarmFunctionType = new OutputFunctionType("AreaDisarm", OutputFunctionCategoryTypes.Arming, false, true, false, false, false, false, false);

        /// <summary>
        /// Point flag only, so PointSpecificFunctionTypes is the only scope filter that includes
        /// it.
        /// </summary>
        public static readonly OutputFunctionType WrongLoginFunctionType = new OutputFunctionType("WrongLogin", OutputFunctionCategoryTypes.Other, false, false, true, false, false, false, false);

        /// <summary>
        /// The fire alarms copy the SystemAlarm flag pattern, and both are in the keypad list.
        /// </summary>
        public static readonly OutputFunctionType ExternalFireAlarmFunctionType = new OutputFunctionType("ExternalFireAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, true, true, false);
        public static readonly OutputFunctionType InternalFireAlarmFunctionType = new OutputFunctionType("InternalFireAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, true, true, false);
        /// <summary>
        /// The fire troubles copy the SystemTrouble flag pattern, and both are in the keypad list.
        /// </summary>
        public static readonly OutputFunctionType ExternalFireTroubleFunctionType = new OutputFunctionType("ExternalFireTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);
        public static readonly OutputFunctionType InternalFireTroubleFunctionType = new OutputFunctionType("InternalFireTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);
        /// <summary>
        /// Both fire supervisory trouble types carry the keypad flag, yet neither is in
        /// OutputFunctionTypeListForKeypad. They are in OutputFunctionTypeList, so
        /// FindOutputFunctionType and the list filters include them.
        /// </summary>
        public static readonly OutputFunctionType ExternalFireSupervisoryTroubleFunctionType = new OutputFunctionType("ExternalFireSupervisoryTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);
        /// <summary>
        /// Same flags as its external counterpart declared just above.
        /// </summary>
        public static readonly OutputFunctionType InternalFireSupervisoryTroubleFunctionType = new OutputFunctionType("InternalFireSupervisoryTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);

        /// <summary>
        /// The test and delay types from here on carry only the area flag.
        /// </summary>
        public static readonly OutputFunctionType WalkTestFunctionType = new OutputFunctionType("WalkTest", OutputFunctionCategoryTypes.Other, false, true, false, false, false, false, false);
        public static readonly OutputFunctionType MotionDetectorTestFunctionType = new OutputFunctionType("MotionDetectorTest", OutputFunctionCategoryTypes.Other, false, true, false, false, false, false, false);

        public static readonly OutputFunctionType ExitDelayActiveFunctionType = new OutputFunctionType("ExitDelayActive", OutputFunctionCategoryTypes.Other, false, true, false, false, false, false, false);
        public static readonly OutputFunctionType EntryDelayActiveFunctionType = new OutputFunctionType("EntryDelayActive", OutputFunctionCategoryTypes.Other, false, true, false, false, false, false, false);

        /// <summary>
        /// Each Reportable type in this block is panel-wide only, so each appears in
        /// PanelWideFunctionTypes and in no other scope filter.
        /// </summary>
        public static readonly OutputFunctionType ReportableExternalSystemAlarmFunctionType = new OutputFunctionType("ReportableExternalSystemAlarm", OutputFunctionCategoryTypes.Alarm, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType ReportableDuressAlarmFunctionType = new OutputFunctionType("ReportableDuressAlarm", OutputFunctionCategoryTypes.Alarm, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType ReportableHoldUpAlarmFunctionType = new OutputFunctionType("ReportableHoldUpAlarm", OutputFunctionCategoryTypes.Alarm, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType ReportableExternalIntrusionAlarmFunctionType = new OutputFunctionType("ReportableExternalIntrusionAlarm", OutputFunctionCategoryTypes.Alarm, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType ReportableExternalSystemTamperFunctionType = new OutputFunctionType("ReportableExternalSystemTamper", OutputFunctionCategoryTypes.Tamper, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType ReportablePanelSummaryTroubleFunctionType = new OutputFunctionType("ReportablePanelSummeryTrouble", OutputFunctionCategoryTypes.Trouble, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType ReportableSummaryArmedFunctionType = new OutputFunctionType("ReportableSummaryArmed", OutputFunctionCategoryTypes.Arming, true, false, false, false, false, false, false);
        public static readonly OutputFunctionType ReportableExternalFireAlarmFunctionType = new OutputFunctionType("ReportableExternalFireAlarm", OutputFunctionCategoryTypes.Alarm, true, false, false, false, false, false, false);

        /// <summary>
        /// Carries the keypad flag like the intrusion troubles, but it is not in
        /// OutputFunctionTypeListForKeypad.
        /// </summary>
        public static readonly OutputFunctionType AntimaskIntrusionTroubleFunctionType = new OutputFunctionType("AntimaskIntrusionTrouble", OutputFunctionCategoryTypes.Trouble, true, true, true, false, false, true, false);

        /// <summary>
        /// Differs from the other Reportable types in being point-specific as well as panel-wide.
        /// </summary>
        public static readonly OutputFunctionType ReportableExternalTamperAlarmDisarmedFunctionType = new OutputFunctionType("ReportableExternalTamperAlarmDisarmed", OutputFunctionCategoryTypes.Tamper, true, false, true, false, false, false, false);

        /// <summary>
        /// The path and supervision troubles declared here and below are point-specific only.
        /// </summary>
        public static readonly OutputFunctionType TransmissionPathTroubleFunctionType = new OutputFunctionType("TransmissionPathTrouble", OutputFunctionCategoryTypes.Trouble, false, false, true, false, false, false, false);
        public static readonly OutputFunctionType EthernetPathLayer1TroubleFunctionType = new OutputFunctionType("EthernetPathLayer1Trouble", OutputFunctionCategoryTypes.Trouble, false, false, true, false, false, false, false);
        public static readonly OutputFunctionType WirelessPathLayer1TroubleFunctionType = new OutputFunctionType("WirelessPathLayer1Trouble", OutputFunctionCategoryTypes.Trouble, false, false, true, false, false, false, false);

        /// <summary>
        /// Panel-wide only, like the other reporting-failure types at panel level.
        /// </summary>
        public static readonly OutputFunctionType IPCReportingFailureFunctionType = new OutputFunctionType("IPCReportingFailure", OutputFunctionCategoryTypes.ReportingFailure, true, false, false, false, false, false, false);

        public static readonly OutputFunctionType TransmissionPathTroubleForS1SFunctionType = new OutputFunctionType("TransmissionPathTroubleForS1S", OutputFunctionCategoryTypes.Trouble, false, false, true, false, false, false, false);
        public static readonly OutputFunctionType IPCReportingFailureForS1SFunctionType = new OutputFunctionType("IPCReportingFailureForS1S", OutputFunctionCategoryTypes.ReportingFailure, true, false, false, false, false, false, false);

        public static readonly OutputFunctionType SupervisionForOIIFunctionType = new OutputFunctionType("SupervisionForOII", OutputFunctionCategoryTypes.Trouble, false, false, true, false, false, false, false);

        /// <summary>
        /// Area flag only, like the per-area arming types.
        /// </summary>
        public static readonly OutputFunctionType SileneAreaXFunctionType = new OutputFunctionType("SileneAreaX", OutputFunctionCategoryTypes.Arming, false, true, false, false, false, false, false);
        public static readonly OutputFunctionType ResetAreaXFunctionType = new OutputFunctionType("ResetAreaX", OutputFunctionCategoryTypes.Arming, false, true, false, false, false, false, false);

        /// <summary>
        /// Follows the hold-up and duress pattern: panel, area and point, with single ring and
        /// keypad false.
        /// </summary>
        public static readonly OutputFunctionType AmokAlarmFunctionType = new OutputFunctionType("AmokAlarm", OutputFunctionCategoryTypes.Alarm, true, true, true, false, false, false, false);
        /// <summary>
        /// Point flag only, matching the device reporting-failure types rather than the panel-level
        /// ones.
        /// </summary>
        public static readonly OutputFunctionType ReportFailureAmokAlarmFunctionType = new OutputFunctionType("ReportFailureAmokAlarm", OutputFunctionCategoryTypes.ReportingFailure, false, false, true, false, false, false, false);
        public static readonly OutputFunctionType ReportableAmokAlarmFunctionType = new OutputFunctionType("ReportableAmokAlarm", OutputFunctionCategoryTypes.Alarm, true, false, false, false, false, false, false);

        /// <summary>
        /// Panel-wide only; it is also the last entry of OutputFunctionTypeList.
        /// </summary>
        public static readonly OutputFunctionType MemoryUsageFunctionType = new OutputFunctionType("MemoryUsage", OutputFunctionCategoryTypes.Other, true, false, false, false, false, false, false);

        /// <summary>
        /// Public, so code outside this class can create more instances. Those extra instances are
        /// not in OutputFunctionTypeList, so FindOutputFunctionType and the filters never return
        /// them. No argument is checked; a null name is stored as given.
        /// </summary>
        public OutputFunctionType(string name, OutputFunctionCategoryTypes category, bool isPanelWideType, bool isAreaSpecificType, bool isPointSpecificType, bool isInternalProgramSpecificType, bool supportsSingleRing, bool isKeypadSpecificType, bool isUserSpecificType)
        {
            m_Name = name;
            m_Category = category;
            m_IsPanelWideType = isPanelWideType;
            // The isAreaSpecificType argument is what IsAreaWideType and the AreaWideFunctionTypes
            // filter later read.
            m_IsAreaWideType = isAreaSpecificType;
            m_IsPointSpecificType = isPointSpecificType;
            m_IsKeypadSpecificType = isKeypadSpecificType;
            m_IsInternalProgramSpecificType = isInternalProgramSpecificType;
            m_SupportsSingleRing = supportsSingleRing;
            // No argument controls this, so IsMutable reads true for every instance.
            m_IsMutable = true;
            m_IsUserSpecificType = isUserSpecificType;
        }

        /// <summary>
        /// Returns all OutputFunctionTypes
        /// </summary>
        public static List<OutputFunctionType> OutputFunctionTypeList
        {
            // Builds a new array and list on each read. Callers may sort or change the result
            // without affecting one another, but each access allocates, and every filter property
            // and lookup below pays that cost again.
            get
            {
                // Holds all 69 static instances, each exactly once. This order is the order every
                // filter returns and the order Find scans. It differs a little from declaration
                // order; for example AreaDisarm sits after AreaArmed, and the ExternalIntrusion
                // report-failure entry comes before the ExternalSummary one.
                return new List<OutputFunctionType>(new OutputFunctionType[]{HoldUpAlarmFunctionType,
                                      DuressAlarmFunctionType,
                                      SystemAlarmFunctionType,
                                      InternalSystemAlarmFunctionType,
                                      ExternalIntrusionAlarmFunctionType,
                                      InternalIntrusionAlarmFunctionType,
                                      InternalTechnicalAlarmFunctionType,
                                      SystemTroubleFunctionType,
                                      InternalSystemTroubleFunctionType,
                                      ExternalIntrusionTroubleFunctionType,
                                      InternalIntrusionTroubleFunctionType,
                                      InternalTechnicalTroubleFunctionType,
                                      SummaryAreaArmedFunctionType,
                                      AreaArmedFunctionType,
                                      AreaDisarmFunctionType,
                                      AreaReadyToArmFunctionType,
                                      InternalProgramArmedFunctionType,
                                      WatchChimeFunctionType,
                                      SystemMonitorFunctionType,
                                      PanelAlarmReportFailureFunctionType,
                                      PanelSummaryAlarmReportFailureExternalIntrusionFunctionType,
                                      PanelSummaryAlarmReportFailureExternalSummaryFunctionType,
                                      PanelSummaryTroubleReportFailureFunctionType,
                                      DeviceDuressAlarmReportFailureFunctionType,
                                      DeviceHoldupAlarmReportFailureFunctionType,
                                      InternalSystemTamperFunctionType,
                                      ExternalSystemTamperFunctionType,
                                      SummaryBypassFunctionType,
                                      SummaryBlockFunctionType,
                                      ExternalPanelIntrAndTamperAlarmReportFailureFunctionType,
                                      ExternalPanelAlarmReportFailureFunctionType,
                                      InterfaceSupervisoryTroubleFunctionType,
                                      PresentModeOnFunctionType,
                                      BlockingTimeActiveFunctionType,
                                      WrongLoginFunctionType,
                                      UserActiveFunctionType,
                                      ExternalFireAlarmFunctionType,
                                      InternalFireAlarmFunctionType,
                                      ExternalFireTroubleFunctionType,
                                      InternalFireTroubleFunctionType,
                                      ExternalFireSupervisoryTroubleFunctionType,
                                      InternalFireSupervisoryTroubleFunctionType,
                                      WalkTestFunctionType,
                                      MotionDetectorTestFunctionType,
                                      ExitDelayActiveFunctionType,
                                      EntryDelayActiveFunctionType,
                                      ReportableExternalSystemAlarmFunctionType,
                                      ReportableDuressAlarmFunctionType,
                                      ReportableHoldUpAlarmFunctionType,
                                      ReportableExternalIntrusionAlarmFunctionType,
                                      ReportableExternalSystemTamperFunctionType,
                                      ReportablePanelSummaryTroubleFunctionType,
                                      ReportableSummaryArmedFunctionType,
                                      ReportableExternalFireAlarmFunctionType,
                                      AntimaskIntrusionTroubleFunctionType,
                                      ReportableExternalTamperAlarmDisarmedFunctionType,
                                      TransmissionPathTroubleFunctionType,
                                      EthernetPathLayer1TroubleFunctionType,
                                      WirelessPathLayer1TroubleFunctionType,
                                      IPCReportingFailureFunctionType,
                                      TransmissionPathTroubleForS1SFunctionType,
                                      IPCReportingFailureForS1SFunctionType,
                                      SupervisionForOIIFunctionType,
                                      SileneAreaXFunctionType,
                                      ResetAreaXFunctionType,
                                      AmokAlarmFunctionType,
                                      ReportFailureAmokAlarmFunctionType,
                                      ReportableAmokAlarmFunctionType,
                                      MemoryUsageFunctionType
                });
            }
        }

        /// <summary>
        /// Returns all OutputFunctionType that could be set for PanelKeypad
        /// </summary>
        public static List<OutputFunctionType> OutputFunctionTypeListForKeypad
        {
            // Also rebuilt on every read, so each returned list is an independent copy.
            get
            {
                // A written-out subset of 18 entries rather than a filter on IsKeypadSpecificType.
                // InterfaceSupervisoryTrouble and AntimaskIntrusionTrouble also carry the keypad
                // flag but are absent, so setting the flag on a type does not place it here.
                return new List<OutputFunctionType>(new OutputFunctionType[]{
                                      SystemAlarmFunctionType,
                                      InternalSystemAlarmFunctionType,
                                      ExternalIntrusionAlarmFunctionType,
                                      InternalIntrusionAlarmFunctionType,
                                      InternalTechnicalAlarmFunctionType,
                                      SystemTroubleFunctionType,
                                      InternalSystemTroubleFunctionType,
                                      ExternalIntrusionTroubleFunctionType,
                                      InternalIntrusionTroubleFunctionType,
                                      InternalTechnicalTroubleFunctionType,
                                      InternalSystemTamperFunctionType,
                                      ExternalSystemTamperFunctionType,
                                      SummaryBypassFunctionType,
                                      SummaryBlockFunctionType,
                                      ExternalFireAlarmFunctionType,
                                      InternalFireAlarmFunctionType,
                                      ExternalFireTroubleFunctionType,
                                      InternalFireTroubleFunctionType
                });
            }
        }
        /// <summary>
        /// Returns a list of all function types which are panel wide
        /// </summary>
        public static List<OutputFunctionType> PanelWideFunctionTypes
        {
            get
            {
                // FindAll keeps OutputFunctionTypeList order and returns an empty list, not null,
                // when nothing matches.
                return OutputFunctionTypeList.FindAll(delegate(OutputFunctionType outputFunctionType)
                {
                    // For example, HoldUpAlarm (panel flag true) is kept, while AreaArmed (false)
                    // is dropped.
                    return (outputFunctionType.IsPanelWideType == true);
                });
            }
        }

        /// <summary>
        /// Returns a list of all function types which are area wide
        /// </summary>
        public static List<OutputFunctionType> AreaWideFunctionTypes
        {
            get
            {
                // For example, AreaReadyToArm is kept, while SystemMonitor, which has only the
                // point flag, is dropped.
                return OutputFunctionTypeList.FindAll(delegate(OutputFunctionType outputFunctionType)
                {
                    return (outputFunctionType.IsAreaWideType == true);
                });
            }
        }

        /// <summary>
        /// Returns a list of all function types which are point specific
        /// </summary>
        public static List<OutputFunctionType> PointSpecificFunctionTypes
        {
            get
            {
                return OutputFunctionTypeList.FindAll(delegate(OutputFunctionType outputFunctionType)
                {
                    // PanelAlarmReportFailure and the per-area arming types are dropped;
                    // DeviceDuressAlarmReportFailure, which has only the point flag, is kept.
                    return (outputFunctionType.IsPointSpecificType == true);
                });
            }
        }

        /// <summary>
        /// Returns a list of all function types which are internal program specific
        /// </summary>
        public static List<OutputFunctionType> InternalProgramSpecificFunctionTypes
        {
            get
            {
                // With the flags as declared, this yields just InternalProgramArmed.
                return OutputFunctionTypeList.FindAll(delegate(OutputFunctionType outputFunctionType)
                {
                    return (outputFunctionType.IsInternalProgramSpecificType == true);
                });
            }

        }

        /// <summary>
        /// Name of the OutputFunctionType
        /// </summary>
        [ReadOnly(true)]
        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Display name of the OutputFunctionType
        /// </summary>
        [ReadOnly(true)]
        public string DisplayName
        {
            get
            {
                // Builds a resource key from the fixed prefix and Name, so HoldUpAlarm becomes
                // OutputFunctionType.FunctionName.HoldUpAlarm, and returns whatever
                // GlobalizedResourceManager gives for that key. The lookup runs on every read
                // rather than being cached.
                return GlobalizedResourceManager.GetString(string.Format("OutputFunctionType.FunctionName.{0}", m_Name));
            }
        }

        /// <summary>
        /// Categroy of the OutputFunctionType
        /// </summary>
        [Browsable(false)]
        public OutputFunctionCategoryTypes Category
        {
            get
            {
                return m_Category;
            }
        }

        /// <summary>
        /// string of the OutputFunctionType-Category
        /// </summary>
        [Browsable(false)]
        public string CategoryString
        {
            get
            {
                // Computed from Category on each read. GetOutputFunctionsByCategory matches the
                // caller's strings against this value, so callers must use the same conversion.
                return OutputFunctionCategoryOptions.ConvertToString(Category);
            }
        }

        /// <summary>
        /// Is panel wide set
        /// </summary>
        [Browsable(false)]
        public bool IsPanelWideType
        {
            get
            {
                return m_IsPanelWideType;
            }
        }

        /// <summary>
        /// Is Area wide set
        /// </summary>
        [Browsable(false)]
        public bool IsAreaWideType
        {
            get
            {
                return m_IsAreaWideType;
            }
        }

        /// <summary>
        /// Is Point specific set
        /// </summary>
        [Browsable(false)]
        public bool IsPointSpecificType
        {
            get
            {
                return m_IsPointSpecificType;
            }
        }

        /// <summary>
        /// True for the 18 keypad-list types and for a few others, such as
        /// InterfaceSupervisoryTrouble; no member of this class filters on it.
        /// </summary>
        [Browsable(false)]
        public bool IsKeypadSpecificType
        {
            get
            {
                return m_IsKeypadSpecificType;
            }
        }

        /// <summary>
        /// Is Internal Program specific set
        /// </summary>
        [Browsable(false)]
        public bool IsInternalProgramSpecificType
        {
            get
            {
                return m_IsInternalProgramSpecificType;
            }
        }

        /// <summary>
        /// Is the Function mutable
        /// </summary>
        [Browsable(false)]
        public bool IsMutable
        {
            get
            {
                return m_IsMutable;
            }
        }

        /// <summary>
        /// Supports SingleRing
        /// </summary>
        [Browsable(false)]
        public bool SupportsSingleRing
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Is User specific set
        /// </summary>
        [Browsable(false)]
        public bool IsUserSpecificType
        {
            get
            {
                return m_IsUserSpecificType;
            }
        }

        /// <summary>
        /// Find a specific Type by its name
        /// </summary>
        /// <param name="outputFunctionName">Name of a OutputFunctionType</param>
        /// <returns>Found OutputFunctionType</returns>
        public static OutputFunctionType FindOutputFunctionType(string outputFunctionName)
        {
            // Scans a freshly built list using case-sensitive string equality. It returns the
            // first match, or null when the name is unknown, so callers must check for null. A
            // null argument matches no instance and also gives null.
            return OutputFunctionType.OutputFunctionTypeList.Find(delegate(OutputFunctionType oft) { return (oft.Name == outputFunctionName); });
        }

        /// <summary>
        /// Get a List of Types whose category matches the given value
        /// </summary>
        /// <param name="category">functionTypeCategory</param>
        /// <returns>Found OutputFunctionTypeList</returns>
        public static List<OutputFunctionType> GetOutputFunctionsByCategory(string category)
        {
            // The parameter is compared against CategoryString, the string form of Category.
            return OutputFunctionType.OutputFunctionTypeList.FindAll(delegate(OutputFunctionType oft) { return (oft.CategoryString == category); });
        }

        public override bool Equals(object obj)
        {
            // When obj is an OutputFunction, this compares that object's Name and Category with
            // this instance's values.
            if (obj is OutputFunction)
            {
                OutputFunction outputFunction = obj as OutputFunction;

                return (this.m_Name.Equals(outputFunction.Name) && this.m_Category.Equals(outputFunction.Category));
            }
            else
            {
                // Any other object, including another OutputFunctionType, falls back to object
                // reference equality. Because lookups and lists hand out the shared static
                // instances, two results for the same name compare equal.
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            // Identity-based hash, in line with the reference-equality fallback in Equals.
            return base.GetHashCode();
        }
        public override string ToString()
        {
            // Wraps the localized text in parentheses, so resource text X gives (X); a null or
            // empty lookup result gives (...).
            return String.Format("({0})", String.IsNullOrEmpty(this.DisplayName) ? "..." : this.DisplayName);
        }
    }
}
