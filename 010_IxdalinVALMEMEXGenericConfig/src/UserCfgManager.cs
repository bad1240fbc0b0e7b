/*
 * Turns the users, permission sets and schedules held by a MapSecurityPanel into a tree of named
 * ConfigPackage nodes whose leaves are ConfigItem name/value strings, then writes that tree as
 * XML. WriteConfigFile builds one child package per section, in this sequence: permission sets,
 * day models, time models, special days, area and time models, access profiles, smartkey profiles
 * and users. Each section holds one named package per panel object, filled from that object's
 * properties, usually through ToString. Sections refer to each other by name rather than by
 * nesting; an access profile, for example, lists area time models by Name, and those same names
 * label the packages under AreaandTimeModels. Nothing touches the disk until the finished tree is
 * handed to XmlUtility.Serialize at the end.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Linq;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Permissions;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Ixdalin.Utilities.XML;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities.Cryptography;
using AMS.Profile;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// Static helper class. The write path uses no static state apart from the OutputFile constant,
    /// so it can be called repeatedly for different panels or directories.
    /// </summary>
    public static class UserCfgManager
    {
        static BooleanFormatter m_YesNoFormatter = new BooleanFormatter();

        /// <summary>
        /// Fixed file name that WriteConfigFile joins to the caller's directory. Two writes into
        /// the same directory therefore target the same path.
        /// </summary>
        public static string OutputFile
        {
            get { return @"user_cfg_001.xml"; }
        }


        public static void ReadConfigFile(MapSecurityPanel thisPanel, string outputPath)
        {
        }

        private static void ReadConfigPackage(MapSecurityPanel thisPanel, ConfigPackage configPackage)
        {
        }

        /// <summary>
        /// Builds the whole tree in memory, section by section, and serializes it once at the end.
        /// A section whose source list is empty is still added as an empty package rather than left
        /// out, so the root always has the same eight children in the same sequence.
        /// </summary>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion)
        {
            // Root package. Every section built below is attached to it through panel.AddItem.
            ConfigPackage panel = new ConfigPackage("PanelUsers", "PanelUsers", "0.1.1");
            ConfigPackage permissionSets = new ConfigPackage();
            permissionSets.Name = "PermissionSets";
            // One package per operation set, named after the set. Each one gets the same seven
            // category packages, filled with boolean flags written through ToString.
            foreach (OperationSet operationSet in thisPanel.OperationSetListPP)
            {
                ConfigPackage permissionSet = new ConfigPackage();
                permissionSet.Name = operationSet.Name;

                ConfigPackage armCategoryPermissions = new ConfigPackage();
                armCategoryPermissions.Name = "ArmCategoryPermissions";
                // The keys are the literal text written to the file and do not always match the
                // property they read. For example, MayArmArea comes from MayArmAllDelay and
                // MayForceBypassDetectorsInArea comes from MayBypassDetectorsInArea. Renaming a
                // property leaves the output unchanged, but editing a key string changes it.
                armCategoryPermissions.AddItem(new ConfigItem("MayArmArea", operationSet.ArmCategoryOperations.MayArmAllDelay.ToString()));
                armCategoryPermissions.AddItem(new ConfigItem("MayArmWithActiveTamper", operationSet.ArmCategoryOperations.MayArmWithActiveTamper.ToString()));
                armCategoryPermissions.AddItem(new ConfigItem("MayDisarmArea", operationSet.ArmCategoryOperations.MayDisarmArea.ToString()));
                armCategoryPermissions.AddItem(new ConfigItem("MayDisarmOnlyFromAlarm", operationSet.ArmCategoryOperations.MayDisarmOnlyFromAlarm.ToString()));
                armCategoryPermissions.AddItem(new ConfigItem("MayBypassDetector", operationSet.ArmCategoryOperations.MayBypassDetector.ToString()));
                armCategoryPermissions.AddItem(new ConfigItem("MayForceBypassDetectorsInArea", operationSet.ArmCategoryOperations.MayBypassDetectorsInArea.ToString()));
                armCategoryPermissions.AddItem(new ConfigItem("MayUnbypassDetector", operationSet.ArmCategoryOperations.MayUnbypassDetector.ToString()));
                armCategoryPermissions.AddItem(new ConfigItem("MayUnbypassforciblybypassedDetectorsInArea", operationSet.ArmCategoryOperations.MayUnbypassDetectorsInArea.ToString()));
                armCategoryPermissions.AddItem(new ConfigItem("MaySwitchInternalProgramOn/Off", operationSet.ArmCategoryOperations.MaySwitchInternalProgramOnOff.ToString()));

                ConfigPackage eventCategoryPermissions = new ConfigPackage();
                eventCategoryPermissions.Name = "EventCategoryPermissions";
                // Here too the keys and properties differ: the "Clear" keys are filled from "Ack"
                // properties, for example MayClearTamper from MayAckNonFireTamper.
                eventCategoryPermissions.AddItem(new ConfigItem("MayClearInternalAlarm", operationSet.EventCategoryOperations.MayAckInternalAlarm.ToString()));
                eventCategoryPermissions.AddItem(new ConfigItem("MayClearExternalAlarm", operationSet.EventCategoryOperations.MayAckNonInternalNonFireAlarm.ToString()));
                eventCategoryPermissions.AddItem(new ConfigItem("MayClearTamper", operationSet.EventCategoryOperations.MayAckNonFireTamper.ToString()));
                eventCategoryPermissions.AddItem(new ConfigItem("MayClearTrouble", operationSet.EventCategoryOperations.MayAckNonFireTrouble.ToString()));
                eventCategoryPermissions.AddItem(new ConfigItem("MayClearBatteryTrouble", operationSet.EventCategoryOperations.MayClearBatteryTrouble.ToString()));
                eventCategoryPermissions.AddItem(new ConfigItem("MaySilence", operationSet.EventCategoryOperations.MaySilenceNonFire.ToString()));

                ConfigPackage maintenanceCategoryPermissions = new ConfigPackage();
                maintenanceCategoryPermissions.Name = "MaintenanceCategoryPermissions";
                // Several of these keys differ from their properties as well. For example,
                // MayWalkTestPoints is read from MayWalkTestControlledPoints, and
                // "MayWalkTestAutmaticPoints" is written exactly as spelled.
                maintenanceCategoryPermissions.AddItem(new ConfigItem("MayAdjustControlCenterVolume/Backlight", operationSet.MaintenanceCategoryOperations.MayAdjustKeypadVolumeBacklight.ToString()));
                maintenanceCategoryPermissions.AddItem(new ConfigItem("MayChangeOutputState", operationSet.MaintenanceCategoryOperations.MayChangeOutputState.ToString()));
                maintenanceCategoryPermissions.AddItem(new ConfigItem("MaySetDateTime", operationSet.MaintenanceCategoryOperations.MaySetDateTime.ToString()));
                maintenanceCategoryPermissions.AddItem(new ConfigItem("MayTestBell", operationSet.MaintenanceCategoryOperations.MayTestBell.ToString()));
                maintenanceCategoryPermissions.AddItem(new ConfigItem("MayTestMotionDetectors", operationSet.MaintenanceCategoryOperations.MayTestMotionDetectors.ToString()));
                maintenanceCategoryPermissions.AddItem(new ConfigItem("MayWalkTestAutmaticPoints", operationSet.MaintenanceCategoryOperations.MayWalkTestAutomaticPoints.ToString()));
                maintenanceCategoryPermissions.AddItem(new ConfigItem("MayWalkTestPoints", operationSet.MaintenanceCategoryOperations.MayWalkTestControlledPoints.ToString()));
                maintenanceCategoryPermissions.AddItem(new ConfigItem("MayChangeNetworkSetting", operationSet.MaintenanceCategoryOperations.MayChangeNetworkSetting.ToString()));

                ConfigPackage operationsCategoryPermissions = new ConfigPackage();
                operationsCategoryPermissions.Name = "OperationsCategoryPermissions";
                // Disable and Enable keys map to MayBlockDevice and MayUnblockDevice, and the
                // chime key to MayTurnWatchOnOff.
                operationsCategoryPermissions.AddItem(new ConfigItem("MayDisableDevice", operationSet.OperationsCategoryOperations.MayBlockDevice.ToString()));
                operationsCategoryPermissions.AddItem(new ConfigItem("MayEnableDevice", operationSet.OperationsCategoryOperations.MayUnblockDevice.ToString()));
                operationsCategoryPermissions.AddItem(new ConfigItem("MayTurnChimeOn/Off", operationSet.OperationsCategoryOperations.MayTurnWatchOnOff.ToString()));
                operationsCategoryPermissions.AddItem(new ConfigItem("MayChangeSchedule", operationSet.OperationsCategoryOperations.MayChangeSchedule.ToString()));
                operationsCategoryPermissions.AddItem(new ConfigItem("MayEditBlockingTime", operationSet.OperationsCategoryOperations.MayEditBlockingTime.ToString()));

                ConfigPackage remoteServiceCategoryPermissions = new ConfigPackage();
                remoteServiceCategoryPermissions.Name = "RemoteServiceCategoryPermissions";
                remoteServiceCategoryPermissions.AddItem(new ConfigItem("MayAuthorizeManufacturerUser", operationSet.RemoteServiceCategoryOperations.MayAuthorizeManufactureUser.ToString()));
                remoteServiceCategoryPermissions.AddItem(new ConfigItem("MayAuthorizeVALMEMEXUser", operationSet.RemoteServiceCategoryOperations.MayAuthorizeVALMEMEXUser.ToString()));

                ConfigPackage statusCategoryPermissions = new ConfigPackage();
                statusCategoryPermissions.Name = "StatusCategoryPermissions";
                statusCategoryPermissions.AddItem(new ConfigItem("MayViewAreaStatus", operationSet.StatusCategoryOperations.MayViewAreaStatus.ToString()));
                statusCategoryPermissions.AddItem(new ConfigItem("MayViewDeviceStatus", operationSet.StatusCategoryOperations.MayViewDeviceStatus.ToString()));
                statusCategoryPermissions.AddItem(new ConfigItem("MayViewDuressAlarm", operationSet.StatusCategoryOperations.MayViewDuressAndHoldupAlarms.ToString()));
                statusCategoryPermissions.AddItem(new ConfigItem("MayViewAlarmCount", operationSet.StatusCategoryOperations.MayViewAlarmCount.ToString()));
                statusCategoryPermissions.AddItem(new ConfigItem("MayViewEventMemory", operationSet.StatusCategoryOperations.MayViewAlarmMemory.ToString()));
                statusCategoryPermissions.AddItem(new ConfigItem("MayViewControlPanelHistory", operationSet.StatusCategoryOperations.MayViewPanelHistory.ToString()));
                statusCategoryPermissions.AddItem(new ConfigItem("MayPrintControlPanelHistory", operationSet.StatusCategoryOperations.MayPrintPanelHistory.ToString()));
                statusCategoryPermissions.AddItem(new ConfigItem("MayViewControlPanelVersion", operationSet.StatusCategoryOperations.MayViewPanelVersion.ToString()));

                ConfigPackage userCategoryPermissions = new ConfigPackage();
                userCategoryPermissions.Name = "UserCategoryPermissions";
                userCategoryPermissions.AddItem(new ConfigItem("MayAddUser", operationSet.UserCategoryOperations.MayAddEndUser.ToString()));
                userCategoryPermissions.AddItem(new ConfigItem("MayDeleteUser", operationSet.UserCategoryOperations.MayDeleteEndUser.ToString()));
                userCategoryPermissions.AddItem(new ConfigItem("MayChangeUserPasscode", operationSet.UserCategoryOperations.MayChangeEndUserPasscode.ToString()));

                // The category packages are attached only after all seven are filled. Each
                // permission set always receives them in the same sequence: arm, event,
                // maintenance, operations, remote service, status, user.
                permissionSet.AddItem(armCategoryPermissions);
                permissionSet.AddItem(eventCategoryPermissions);
                permissionSet.AddItem(maintenanceCategoryPermissions);
                permissionSet.AddItem(operationsCategoryPermissions);
                permissionSet.AddItem(remoteServiceCategoryPermissions);
                permissionSet.AddItem(statusCategoryPermissions);
                permissionSet.AddItem(userCategoryPermissions);

                permissionSets.AddItem(permissionSet);
            }
            panel.AddItem(permissionSets);

            ConfigPackage dayModels = new ConfigPackage();
            dayModels.Name = "DayModels";
            // Each day model becomes a package named after it, holding exactly three interval
            // items. Each value is whatever ToString returns for the corresponding property.
            foreach (DayModel dayModel in thisPanel.DayModelListPP)
            {
                ConfigPackage eachDayModel = new ConfigPackage();
                eachDayModel.Name = dayModel.Name;
                eachDayModel.AddItem(new ConfigItem("1stInterval", dayModel.FirstInterval.ToString()));
                eachDayModel.AddItem(new ConfigItem("2ndInterval", dayModel.SecondInterval.ToString()));
                eachDayModel.AddItem(new ConfigItem("3rdInterval", dayModel.ThirdInterval.ToString()));

                dayModels.AddItem(eachDayModel);
            }
            panel.AddItem(dayModels);

            ConfigPackage timeModels = new ConfigPackage();
            timeModels.Name = "TimeModels";
            foreach (TimeModel timeModel in thisPanel.TimeModelListPP)
            {
                ConfigPackage eachTimeModel = new ConfigPackage();
                eachTimeModel.Name = timeModel.Name;
                // In a .NET custom format string, "/" is replaced by the culture's date
                // separator. The invariant culture is used, so the exact text written here does
                // not change with the machine's regional settings.
                eachTimeModel.AddItem(new ConfigItem("ReferenceDate", timeModel.ReferenceDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)));
                // One child per TimeModelDay, named "Day" plus its DayNumber, so a day numbered 3
                // becomes "Day3". Two days with the same number would produce two children with
                // the same name.
                ConfigPackage period_indays = new ConfigPackage();
                period_indays.Name = "Period(indays)";
                foreach (TimeModelDay day in timeModel.TimeModelDayListPP)
                {
                    ConfigPackage each_day = new ConfigPackage();
                    each_day.Name = "Day" + day.DayNumber;
                    each_day.AddItem(new ConfigItem("DayModel", day.DayModelName));
                    each_day.AddItem(new ConfigItem("Priority", day.Priority.ToString()));
                    period_indays.AddItem(each_day);
                }
                eachTimeModel.AddItem(period_indays);
                // Written before the SpecialDays list, so each time model's children appear as
                // ReferenceDate, Period(indays), IgnoreSpecialDays, SpecialDays.
                eachTimeModel.AddItem(new ConfigItem("IgnoreSpecialDays", timeModel.IgnoreSpecialDays.ToString()));
                ConfigPackage specialDays = new ConfigPackage();
                specialDays.Name = "SpecialDays";
                // Only holiday names are written inside a time model. The full holiday details go
                // to the top-level SpecialDays section built next, which uses the same package
                // name "SpecialDays".
                foreach (Holiday holiday in timeModel.HolidayListPP)
                {
                    specialDays.AddItem(new ConfigItem("SpecialDay", holiday.Name));
                }
                eachTimeModel.AddItem(specialDays);

                timeModels.AddItem(eachTimeModel);
            }
            panel.AddItem(timeModels);

            // Top-level special days. Each holiday package carries its access times, priority and
            // next occurrence, and is named with the same Name property that the per-time-model
            // lists reference.
            ConfigPackage specialDays2 = new ConfigPackage();
            specialDays2.Name = "SpecialDays";
            foreach (Holiday holiday in thisPanel.HolidayListPP)
            {
                ConfigPackage eachHoliday = new ConfigPackage();
                eachHoliday.Name = holiday.Name;
                eachHoliday.AddItem(new ConfigItem("AccessTimes", holiday.AccessTimes.ToString()));
                eachHoliday.AddItem(new ConfigItem("Priority", holiday.Priority.ToString()));
                eachHoliday.AddItem(new ConfigItem("NextOccurrence", holiday.NextOccurrence));

                specialDays2.AddItem(eachHoliday);
            }
            panel.AddItem(specialDays2);

            ConfigPackage areaandTimeModels = new ConfigPackage();
            areaandTimeModels.Name = "AreaandTimeModels";
            foreach (AreaTimeModel areaTimeModel in thisPanel.AreaTimeModelListPP)
            {
                ConfigPackage eachAreaTimeModel = new ConfigPackage();
                eachAreaTimeModel.Name = areaTimeModel.Name;

                // A missing operation set is written as the literal text "null" instead of being
                // skipped. As a result, every area time model always has four permission-set items
                // plus the TimeModel item.
                eachAreaTimeModel.AddItem(new ConfigItem("AlwaysAllowedPermissionSet", areaTimeModel.AlwaysAllowedOperationSet != null ? areaTimeModel.AlwaysAllowedOperationSet.ToString() : "null"));
                eachAreaTimeModel.AddItem(new ConfigItem("RestrictedByAreaPermissionSet", areaTimeModel.RestrictedByAreaOperationSet != null ? areaTimeModel.RestrictedByAreaOperationSet.ToString() : "null"));
                eachAreaTimeModel.AddItem(new ConfigItem("RestrictedByTimePermissionSet", areaTimeModel.RestrictedByTimeOperationSet != null ? areaTimeModel.RestrictedByTimeOperationSet.ToString() : "null"));
                eachAreaTimeModel.AddItem(new ConfigItem("RestrictedByAreaAndTimePermissionSet", areaTimeModel.RestrictedByAreaAndTimeOperationSet != null ? areaTimeModel.RestrictedByAreaAndTimeOperationSet.ToString() : "null"));
                ConfigPackage areaList = new ConfigPackage();
                areaList.Name = "AreaList";
                // Areas are listed by name only, one "Area" item each, so the list can contain
                // repeated keys.
                foreach (Area area in areaTimeModel.AreaListPP)
                {
                    areaList.AddItem(new ConfigItem("Area", area.Name));
                }
                eachAreaTimeModel.AddItem(areaList);
                // The time model is referenced by name and must match an entry written under
                // TimeModels.
                eachAreaTimeModel.AddItem(new ConfigItem("TimeModel", areaTimeModel.TimeModel != null ? areaTimeModel.TimeModel.ToString() : "null"));

                areaandTimeModels.AddItem(eachAreaTimeModel);
            }
            panel.AddItem(areaandTimeModels);

            ConfigPackage accessProfiles = new ConfigPackage();
            accessProfiles.Name = "AccessProfiles";
            foreach (AccessProfile accessProfile in thisPanel.AccessProfileListPP)
            {
                ConfigPackage eachAccessProfile = new ConfigPackage();
                eachAccessProfile.Name = accessProfile.Name;
                // The level value comes from ToString on AccessProfileLevel, so its text follows
                // that type's formatting.
                eachAccessProfile.AddItem(new ConfigItem("AccessProfileLevel", accessProfile.AccessProfileLevel.ToString()));
                ConfigPackage areaTimeModelList = new ConfigPackage();
                areaTimeModelList.Name = "AreaTimeModelList";
                // Entries use areaTimeModel.Name, the same property used at the top of the
                // AreaandTimeModels section to name each package there.
                foreach (AreaTimeModel areaTimeModel in accessProfile.AreaTimeModelListPP)
                {
                    areaTimeModelList.AddItem(new ConfigItem("AreaTimeModel", areaTimeModel.Name));
                }
                eachAccessProfile.AddItem(areaTimeModelList);

                accessProfiles.AddItem(eachAccessProfile);
            }
            panel.AddItem(accessProfiles);

            ConfigPackage smartkeyProfiles = new ConfigPackage();
            smartkeyProfiles.Name = "SmartkeyProfiles";
            foreach (SmartkeyProfile smartkeyProfile in thisPanel.SmartkeyProfileListPP)
            {
                ConfigPackage eachSmartkeyProfile = new ConfigPackage();
                eachSmartkeyProfile.Name = smartkeyProfile.Name;
                ConfigPackage areaScopeList = new ConfigPackage();
                areaScopeList.Name = "AreaScopeList";
                // Same pattern as the area list in area time models: one "Area" item per area,
                // holding its name.
                foreach (Area area in smartkeyProfile.AreaScopeListPP)
                {
                    areaScopeList.AddItem(new ConfigItem("Area", area.Name));
                }
                eachSmartkeyProfile.AddItem(areaScopeList);
                // These three values come from the profile's string-form properties rather than
                // from the underlying objects.
                eachSmartkeyProfile.AddItem(new ConfigItem("ArmAuthority", smartkeyProfile.ArmAuthorityString.ToString()));
                eachSmartkeyProfile.AddItem(new ConfigItem("DisarmAuthority", smartkeyProfile.DisarmAuthorityString.ToString()));
                eachSmartkeyProfile.AddItem(new ConfigItem("TimeModelUsedForDisarming", smartkeyProfile.LimitedByTimeModelString.ToString()));

                smartkeyProfiles.AddItem(eachSmartkeyProfile);
            }
            panel.AddItem(smartkeyProfiles);

            ConfigPackage users = new ConfigPackage();
            users.Name = "Users";
            // Users are filtered rather than all exported. Any user whose UserType is not in
            // PanelUserOptions.CreatableUserTypes is silently skipped, so the Users package can
            // have fewer children than PanelUserListPP has entries.
            foreach (PanelUser panelUser in thisPanel.PanelUserListPP)
            {
                // Enumerable.Contains from System.Linq, a linear scan over CreatableUserTypes that
                // is repeated once for each user.
                if (PanelUserOptions.CreatableUserTypes.Contains<UserTypes>(panelUser.UserType))
                {
                    ConfigPackage eachUser = new ConfigPackage();
                    eachUser.Name = panelUser.Name;
                    eachUser.AddItem(new ConfigItem("LoginID", panelUser.UserLoginIdString));
                    eachUser.AddItem(new ConfigItem("FirstName", panelUser.FirstName));
                    eachUser.AddItem(new ConfigItem("LastName", panelUser.LastName));
                    eachUser.AddItem(new ConfigItem("UserType", panelUser.UserTypeString));
                    eachUser.AddItem(new ConfigItem("Language", panelUser.LanguageString));
                    eachUser.AddItem(new ConfigItem("Active", panelUser.Active.ToString()));
                    // The raw Pin.Passcode is not written. The item holds whatever
                    // PasswordHashing.HashPassword returns for it.
                    eachUser.AddItem(new ConfigItem("Passcode", PasswordHashing.HashPassword(panelUser.Pin.Passcode)));
                    eachUser.AddItem(new ConfigItem("IsOiiUser", panelUser.IsOIIUser.ToString()));
                    eachUser.AddItem(new ConfigItem("IsOiiUserKpUser", panelUser.IsKeypadLoginAllowed.ToString()));
                    // The null check looks at CurrentAccessProfile, but the text written is
                    // CurrentAccessProfileName. If no profile is set, the literal "null" is
                    // written.
                    eachUser.AddItem(new ConfigItem("AccessProfile", panelUser.CurrentAccessProfile != null ? panelUser.CurrentAccessProfileName : "null"));
                    // Unlike the access profile, the smartkey profile is written through the
                    // object's own ToString.
                    eachUser.AddItem(new ConfigItem("SmartkeyProfile", panelUser.CurrentSmartkeyProfile != null ? panelUser.CurrentSmartkeyProfile.ToString() : "null"));

                    users.AddItem(eachUser);
                }
            }
            panel.AddItem(users);

            // The root package is wrapped in a GS_Config_File and serialized to outputPath joined
            // with OutputFile; for outputPath "export" that is export/user_cfg_001.xml with the
            // platform's path separator. This is the method's only file I/O, so an exception
            // thrown while building the tree means it writes no file.
            GS_Config_File gsConfigFile = new GS_Config_File() { ConfigPackage = panel };
            XmlUtility.Serialize(gsConfigFile, Path.Combine(outputPath, OutputFile));
        }
    }
}
