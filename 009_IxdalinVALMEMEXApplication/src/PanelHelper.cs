namespace Ixdalin.VALMEMEX.Application
{
    using Ixdalin.MAP.Communication.Common;
    using Ixdalin.MAP.Core;
    using Ixdalin.VALMEMEX.Domain;
    using Ixdalin.VALMEMEX.Domain.DataInterfaces;
    using Ixdalin.VALMEMEX.Persistence;
    using Ixdalin.Utilities;
    using Ixdalin.Utilities.Cryptography;
    using Ixdalin.Utilities.Reflection;
    using log4net;
    using NHibernate;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Utility class that provides methods for converting panel data between the VALMEMEX and MAP domains.
    /// </summary>
    public static class PanelHelper
    {
        #region Methods

        /// <summary>
        /// Creates an VALMEMEX panel event object with the given MAP history event object
        /// as a basis.
        /// </summary>
        /// <param name="historyEvent">The MAP history event object</param>
        /// <returns>A new VALMEMEX panel event</returns>
        public static Domain.PanelEvent CreatePanelEvent(Ixdalin.MAP.Communication.Common.History historyEvent)
        {
            // The panel id and serial number come from the current session panel, not from the
            // history record.
            MapSecurityPanel panel = ValmemexSession.CurrentPanel;

            Domain.PanelEvent panelEvent = new Domain.PanelEvent(
                    panel.Id,
                    panel.SerialNumber,
                    historyEvent.EventId,
                    historyEvent.EventName,
                    historyEvent.EventTime,
                    historyEvent.SourceSIID,
                    historyEvent.Trigger,
                    historyEvent.TriggerAction,
                    historyEvent.TriggerModifier,
                    historyEvent.TriggerResponse,
                    historyEvent.TriggerResponse2);

            foreach (Ixdalin.MAP.Communication.Common.HistoryParameter historyEventParameter in historyEvent.Parameters)
            {
                panelEvent.AddParameter(new Domain.PanelEventParameter(
                    historyEventParameter.Name,
                    historyEventParameter.Value));
            }

            return panelEvent;
        }

        /// <summary>
        /// Creates a MAP allowed operation permission using a VALMEMEX operation set
        /// </summary>
        /// <param name="operationSet">The VALMEMEX operation set</param>
        /// <returns></returns>
        public static AllowedOperation CreateOperationSet(OperationSet operationSet)
        {
            AllowedOperation allowedOperation = new AllowedOperation()
            {
                Guid = operationSet.Guid,
                PermissionName = operationSet.Name,
                OperationIds = operationSet.GetOperationIds(),
            };

            return allowedOperation;
        }

        /// <summary>
        /// Compares two operation sets to see if their properties are the same
        /// </summary>
        /// <param name="operationSet1">The first operation set object</param>
        /// <param name="operationSet2">The second operation set object</param>
        /// <returns>True if the operation sets are the same; otherwise, False</returns>
        public static bool CompareOperationSets(OperationSet operationSet1, OperationSet operationSet2)
        {
            List<int> operationIds1 = operationSet1.GetOperationIds();
            List<int> operationIds2 = operationSet2.GetOperationIds();

            // Every id in set 2 must also be in set 1. Together with the equal-count check below,
            // this treats the lists as equal sets of ids, ignoring order, as long as neither list
            // has duplicates.
            foreach (int operationId in operationIds2)
            {
                if (!operationIds1.Contains(operationId))
                {
                    return false;
                }
            }

            // Only the name and the ids are compared. The guid is not.
            return operationSet1.Name == operationSet2.Name &&
                   operationIds1.Count == operationIds2.Count;
        }

        /// <summary>
        /// Creates a MAP Day Model object using a VALMEMEX day model
        /// </summary>
        /// <param name="dayModel">The VALMEMEX day model</param>
        /// <returns>A new MAP day model</returns>
        public static Ixdalin.MAP.Communication.Common.DayModel CreateDayModel(Domain.DayModel dayModel)
        {
            Ixdalin.MAP.Communication.Common.DayModel dayModelToSend = new Ixdalin.MAP.Communication.Common.DayModel()
                                      {
                                          Guid = dayModel.Guid,
                                          Name = dayModel.Name,
                                          StartTime1 = dayModel.FirstInterval.StartTime.ToString(),
                                          StopTime1 = dayModel.FirstInterval.StopTime.ToString(),
                                          StartTime2 = dayModel.SecondInterval.StartTime.ToString(),
                                          StopTime2 = dayModel.SecondInterval.StopTime.ToString(),
                                          StartTime3 = dayModel.ThirdInterval.StartTime.ToString(),
                                          StopTime3 = dayModel.ThirdInterval.StopTime.ToString()
                                      };

            return dayModelToSend;
        }

        /// <summary>
        /// Compares two day models to see if their properties are the same.
        /// </summary>
        /// <param name="dayModel1">The first day model object</param>
        /// <param name="dayModel2">The second day model object</param>
        /// <returns>True if the day models are the same; otherwise, False</returns>
        public static bool CompareDayModels(Domain.DayModel dayModel1, Domain.DayModel dayModel2)
        {
            bool areTheSame = false;

            if (dayModel1.Name == dayModel2.Name)
            {
                if (dayModel1.FirstInterval.Equals(dayModel2.FirstInterval))
                {
                    if (dayModel1.SecondInterval.Equals(dayModel2.SecondInterval))
                    {
                        if (dayModel1.ThirdInterval.Equals(dayModel2.ThirdInterval))
                        {
                            areTheSame = true;
                        }
                    }
                }
            }

            return areTheSame;
        }

        /// <summary>
        /// Creates a MAP Time Model object using a VALMEMEX Time Model
        /// </summary>
        /// <param name="timeModel">The VALMEMEX Time Model</param>
        /// <returns>A new MAP Time Model</returns>
        public static Ixdalin.MAP.Communication.Common.TimeModel CreateTimeModel(Ixdalin.VALMEMEX.Domain.TimeModel timeModel)
        {
            Ixdalin.MAP.Communication.Common.TimeModel timeModelToSend = new Ixdalin.MAP.Communication.Common.TimeModel()
                                                                       {
                                                                           Guid = timeModel.Guid,
                                                                           Name = timeModel.Name,
                                                                           ReferenceDate = timeModel.ReferenceDate,
                                                                           IgnoreSpecialDays = timeModel.IgnoreSpecialDays,
                                                                           Period = timeModel.Period
                                                                       };

            return timeModelToSend;
        }

        /// <summary>
        /// Compares two Time Models to see if their properties are the same
        /// </summary>
        /// <param name="timeModel1">The first Time Model object</param>
        /// <param name="timeModel2">The second Time Model object</param>
        /// <returns>True if the Time Models are the same; otherwise, False</returns>
        public static bool CompareTimeModels(Ixdalin.VALMEMEX.Domain.TimeModel timeModel1, Ixdalin.VALMEMEX.Domain.TimeModel timeModel2)
        {
            return timeModel1.Name == timeModel2.Name &&
                        timeModel1.ReferenceDate == timeModel2.ReferenceDate &&
                        timeModel1.IgnoreSpecialDays == timeModel2.IgnoreSpecialDays &&
                        timeModel1.Period == timeModel2.Period;
        }

        /// <summary>
        /// Creates a list of MAP Day-to-Time Model Assignment objects using a VALMEMEX Time Model
        /// </summary>
        /// <param name="timeModel">The VALMEMEX Time Model</param>
        /// <returns>List of MAP Day-to-Time Model Assignments</returns>
        public static List<Ixdalin.MAP.Communication.Common.DayToTimeModel> CreateDayToTimeModelAssignments(Ixdalin.VALMEMEX.Domain.TimeModel timeModel)
        {
            List<Ixdalin.MAP.Communication.Common.DayToTimeModel> list = new List<Ixdalin.MAP.Communication.Common.DayToTimeModel>();

            // Days without a day model are skipped, so the list can be shorter than the number of
            // days.
            foreach (TimeModelDay timeModelDay in timeModel.TimeModelDayListPP)
            {
                if (timeModelDay.DayModel != null)
                {
                    Ixdalin.MAP.Communication.Common.DayToTimeModel dayToTimeModelAssignment = new Ixdalin.MAP.Communication.Common.DayToTimeModel();
                    dayToTimeModelAssignment.TimeModelGuid = timeModel.Guid;
                    dayToTimeModelAssignment.DayModelGuid = timeModelDay.DayModel.Guid;
                    dayToTimeModelAssignment.Priority = timeModelDay.Priority;
                    dayToTimeModelAssignment.DayNumber = timeModelDay.DayNumber;

                    list.Add(dayToTimeModelAssignment);
                }
            }

            return list;
        }

        /// <summary>
        /// Compares two Day Model to Time Model assignments to see if their properties are the same
        /// </summary>
        /// <param name="dayToTimeModelAssignment1">The first Day Model to Time Model assignment object</param>
        /// <param name="dayToTimeModelAssignment2">The second Day Model to Time Model assignment object</param>
        /// <returns>True if the Day Model to Time Model assignments are the same; otherwise, False</returns>
        public static bool CompareDayToTimeModelAssignments(Ixdalin.MAP.Communication.Common.DayToTimeModel dayToTimeModelAssignment1, Ixdalin.MAP.Communication.Common.DayToTimeModel dayToTimeModelAssignment2)
        {
            // Guids, priority and day number must all match.
            return dayToTimeModelAssignment1.TimeModelGuid == dayToTimeModelAssignment2.TimeModelGuid &&
                dayToTimeModelAssignment1.DayModelGuid == dayToTimeModelAssignment2.DayModelGuid &&
                dayToTimeModelAssignment1.Priority == dayToTimeModelAssignment2.Priority &&
                dayToTimeModelAssignment1.DayNumber == dayToTimeModelAssignment2.DayNumber;
        }

        /// <summary>
        /// Creates a MAP holiday using an VALMEMEX holiday
        /// </summary>
        /// <param name="holiday">The VALMEMEX holiday</param>
        /// <returns>A new MAP holiday</returns>
        public static Ixdalin.MAP.Communication.Common.Holiday CreateHoliday(Ixdalin.VALMEMEX.Domain.Holiday holiday)
        {
            Ixdalin.MAP.Communication.Common.Holiday holidayToSend = new Ixdalin.MAP.Communication.Common.Holiday();
            holidayToSend.Guid = holiday.Guid;
            holidayToSend.Name = holiday.Name;
            // A missing AccessTimes is sent as Guid.Empty, and CompareHolidays treats it the same
            // way.
            holidayToSend.DayModelGuid = (holiday.AccessTimes != null) ? holiday.AccessTimes.Guid : Guid.Empty;
            holidayToSend.Date = holiday.EarliestDate;
            try
            {
                holidayToSend.DateInThisYear = holiday.GetNextOccurence();
            }
            catch (Ixdalin.VALMEMEX.Domain.NoFutureDateException)
            {
                // When the holiday has no future date, yesterday is sent as its date in this year.
                holidayToSend.DateInThisYear = DateTime.Now.AddDays(-1);
            }

            // DaysTo is overwritten below by OffsetFromEaster, so this zero has no lasting effect.
            holidayToSend.DaysTo = 0;
            holidayToSend.Frequency = holiday.Frequency;
            holidayToSend.Priority = holiday.Priority;
            holidayToSend.ValidFrom = holiday.ValidFrom;
            holidayToSend.ValidTo = holiday.ValidThru;
            holidayToSend.Weekday = holiday.OccursOnWeekday.ToString();

            // The cast truncates OffsetFromEaster to an int.
            holidayToSend.DaysTo = (int)holiday.OffsetFromEaster;

            return holidayToSend;
        }

        /// <summary>
        /// Compares two holidays to see if their properties are the same
        /// </summary>
        /// <param name="holiday1">The first holiday object</param>
        /// <param name="holiday2">The second holiday object</param>
        /// <returns>True if the holidays are the same; otherwise, False</returns>
        public static bool CompareHolidays(Ixdalin.VALMEMEX.Domain.Holiday holiday1, Ixdalin.VALMEMEX.Domain.Holiday holiday2)
        {
            // Missing AccessTimes on either side is compared as Guid.Empty.
            return  (holiday1.Name == holiday2.Name) &&
                    (((holiday1.AccessTimes != null) ? holiday1.AccessTimes.Guid : Guid.Empty) == ((holiday2.AccessTimes != null) ? holiday2.AccessTimes.Guid : Guid.Empty)) &&
                    (holiday1.EarliestDate == holiday2.EarliestDate) &&
                    (holiday1.Frequency == holiday2.Frequency) &&
                    (holiday1.Priority == holiday2.Priority) &&
                    (holiday1.ValidFrom == holiday2.ValidFrom) &&
                    (holiday1.ValidThru == holiday2.ValidThru) &&
                    (holiday1.OccursOnWeekday == holiday2.OccursOnWeekday) &&
                    (holiday1.OffsetFromEaster == holiday2.OffsetFromEaster);
        }

        /// <summary>
        /// Creates a list of MAP holiday-to-time model assignments using an VALMEMEX holiday
        /// </summary>
        /// <param name="holiday">The VALMEMEX holiday</param>
        /// <returns>A list of MAP holiday-to-time model assignments</returns>
        public static List<Ixdalin.MAP.Communication.Common.HolidayTimeModel> CreateHolidayToTimeModelAssignments(Ixdalin.VALMEMEX.Domain.Holiday holiday)
        {
            List<Ixdalin.MAP.Communication.Common.HolidayTimeModel> list = new List<Ixdalin.MAP.Communication.Common.HolidayTimeModel>();

            foreach (Ixdalin.VALMEMEX.Domain.TimeModel timeModel in holiday.TimeModelList)
            {
                Ixdalin.MAP.Communication.Common.HolidayTimeModel holidayToTimeModelAssignment = new Ixdalin.MAP.Communication.Common.HolidayTimeModel();
                holidayToTimeModelAssignment.HolidayGuid = holiday.Guid;
                holidayToTimeModelAssignment.TimeModelGuid = timeModel.Guid;
                
                list.Add(holidayToTimeModelAssignment);
            }

            return list;
        }

        /// <summary>
        /// Creates a MAP area time model object using a VALMEMEX area time model object
        /// </summary>
        /// <param name="areaTimeModel">The VALMEMEX area time model object</param>
        /// <returns>A MAP area time model</returns>
        public static Ixdalin.MAP.Communication.Common.AreaTimeModel CreateAreaTimeModel(Ixdalin.VALMEMEX.Domain.AreaTimeModel areaTimeModel)
        {
            Ixdalin.MAP.Communication.Common.AreaTimeModel areaTimeModelToSend = new Ixdalin.MAP.Communication.Common.AreaTimeModel()
                                                                               {
                                                                                   Guid = areaTimeModel.Guid,
                                                                                   AreaTimeModelName = areaTimeModel.Name,
                                                                                   AlwaysAllowedPermissionGuid = (areaTimeModel.AlwaysAllowedOperationSet != null) ? areaTimeModel.AlwaysAllowedOperationSet.Guid : Guid.Empty,
                                                                                   RestrictedByAreaPermissionGuid = (areaTimeModel.RestrictedByAreaOperationSet != null) ? areaTimeModel.RestrictedByAreaOperationSet.Guid : Guid.Empty,
                                                                                   RestrictedByTimePermissionGuid = (areaTimeModel.RestrictedByTimeOperationSet != null) ? areaTimeModel.RestrictedByTimeOperationSet.Guid : Guid.Empty,
                                                                                   RestrictedByAreaAndTimePermissionGuid = (areaTimeModel.RestrictedByAreaAndTimeOperationSet != null) ? areaTimeModel.RestrictedByAreaAndTimeOperationSet.Guid : Guid.Empty,
                                                                                   TimeModelGuid = (areaTimeModel.TimeModel != null) ? areaTimeModel.TimeModel.Guid : Guid.Empty
                                                                               };

            return areaTimeModelToSend;
        }

        /// <summary>
        /// Compares two area time models to see if their properties are the same
        /// </summary>
        /// <param name="areaTimeModel1">The first area time model object</param>
        /// <param name="areaTimeModel2">The second area time model object</param>
        /// <returns>True if the area time models are the same; otherwise, False</returns>
        public static bool CompareAreaTimeModels(Ixdalin.VALMEMEX.Domain.AreaTimeModel areaTimeModel1, Ixdalin.VALMEMEX.Domain.AreaTimeModel areaTimeModel2)
        {
            // Each missing operation set or time model counts as Guid.Empty, so two missing
            // references are equal.
            return (areaTimeModel1.Name == areaTimeModel2.Name) &&
                   (((areaTimeModel1.AlwaysAllowedOperationSet != null) ? areaTimeModel1.AlwaysAllowedOperationSet.Guid : Guid.Empty) == ((areaTimeModel2.AlwaysAllowedOperationSet != null) ? areaTimeModel2.AlwaysAllowedOperationSet.Guid : Guid.Empty)) &&
                   (((areaTimeModel1.RestrictedByAreaOperationSet != null) ? areaTimeModel1.RestrictedByAreaOperationSet.Guid : Guid.Empty) == ((areaTimeModel2.RestrictedByAreaOperationSet != null) ? areaTimeModel2.RestrictedByAreaOperationSet.Guid : Guid.Empty)) &&
                   (((areaTimeModel1.RestrictedByTimeOperationSet != null) ? areaTimeModel1.RestrictedByTimeOperationSet.Guid : Guid.Empty) == ((areaTimeModel2.RestrictedByTimeOperationSet != null) ? areaTimeModel2.RestrictedByTimeOperationSet.Guid : Guid.Empty)) &&
                   (((areaTimeModel1.RestrictedByAreaAndTimeOperationSet != null) ? areaTimeModel1.RestrictedByAreaAndTimeOperationSet.Guid : Guid.Empty) == ((areaTimeModel2.RestrictedByAreaAndTimeOperationSet != null) ? areaTimeModel2.RestrictedByAreaAndTimeOperationSet.Guid : Guid.Empty)) &&
                   (((areaTimeModel1.TimeModel != null) ? areaTimeModel1.TimeModel.Guid : Guid.Empty) == ((areaTimeModel2.TimeModel != null) ? areaTimeModel2.TimeModel.Guid : Guid.Empty));
        }

        /// <summary>
        ///  Creates a list of MAP area-to-area time model assignments using an VALMEMEX area time model
        /// </summary>
        /// <param name="areaTimeModel">The VALMEMEX area time model</param>
        /// <returns>A list of MAP area-to-area time model assignments</returns>
        public static List<Ixdalin.MAP.Communication.Common.AreaTimeModelArea> CreateAreaToAreaTimeModelAssignments(Ixdalin.VALMEMEX.Domain.AreaTimeModel areaTimeModel)
        {
            List<Ixdalin.MAP.Communication.Common.AreaTimeModelArea> list = new List<Ixdalin.MAP.Communication.Common.AreaTimeModelArea>();

            // Areas on a panel-owned model are real Area objects, so their SIIDs are read from
            // them. Otherwise only the stored SIID strings are available.
            if (areaTimeModel.BelongsTo is MapSecurityPanel)
            {
                foreach (Ixdalin.VALMEMEX.Domain.Area area in areaTimeModel.AreaListPP)
                {
                    Ixdalin.MAP.Communication.Common.AreaTimeModelArea areaToAreaTimeModelAssignment = new Ixdalin.MAP.Communication.Common.AreaTimeModelArea();
                    areaToAreaTimeModelAssignment.AreaTimeModelGuid = areaTimeModel.Guid;
                    areaToAreaTimeModelAssignment.AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID);
                    list.Add(areaToAreaTimeModelAssignment);
                }
            }
            else
            {
                foreach (string areaSiid in areaTimeModel.GetAreaSiids())
                {
                    Ixdalin.MAP.Communication.Common.AreaTimeModelArea areaToAreaTimeModelAssignment = new Ixdalin.MAP.Communication.Common.AreaTimeModelArea();
                    areaToAreaTimeModelAssignment.AreaTimeModelGuid = areaTimeModel.Guid;
                    areaToAreaTimeModelAssignment.AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(areaSiid);
                    list.Add(areaToAreaTimeModelAssignment);
                }
            }

            return list;
        }

        /// <summary>
        /// Creates a MAP access profile object using an VALMEMEX access profile object 
        /// </summary>
        /// <param name="accessProfile">The VALMEMEX access profile object</param>
        /// <returns>A new MAP access profile</returns>
        public static Ixdalin.MAP.Communication.Common.AccessProfile CreateAccessProfile(Ixdalin.VALMEMEX.Domain.AccessProfile accessProfile)
        {
            Ixdalin.MAP.Communication.Common.AccessProfile accessProfileToSend = new Ixdalin.MAP.Communication.Common.AccessProfile()
                                                                               {
                                                                                   Guid = accessProfile.Guid,
                                                                                   AccessProfileName = accessProfile.Name,
                                                                                   AccessProfileLevel = accessProfile.AccessProfileLevel
                                                                               };

            return accessProfileToSend;
        }

        /// <summary>
        /// Compares two access profiles to see if their properties are the same
        /// </summary>
        /// <param name="accessProfile1">The first access profile object</param>
        /// <param name="accessProfile2">The second access profile object</param>
        /// <returns>True if the access profiles are the same; otherwise, False</returns>
        public static bool CompareAccessProfiles(Ixdalin.VALMEMEX.Domain.AccessProfile accessProfile1, Ixdalin.VALMEMEX.Domain.AccessProfile accessProfile2)
        {
            return accessProfile1.Name == accessProfile2.Name &&
                   accessProfile1.AccessProfileLevel == accessProfile2.AccessProfileLevel;
        }

        /// <summary>
        /// Creates a list of MAP area time model/access profile assignments using an VALMEMEX access profile object
        /// </summary>
        /// <param name="accessProfile">The VALMEMEX access profile object</param>
        /// <returns>A list of MAP area time model/access profile assignments</returns>
        public static List<AreaTimeModelAP> CreateAreaTimeModelToAccessProfileAssignments(Ixdalin.VALMEMEX.Domain.AccessProfile accessProfile)
        {
            List<Ixdalin.MAP.Communication.Common.AreaTimeModelAP> list = new List<Ixdalin.MAP.Communication.Common.AreaTimeModelAP>();
            foreach (Ixdalin.VALMEMEX.Domain.AreaTimeModel areaTimeModel in accessProfile.AreaTimeModelListPP)
            {
                Ixdalin.MAP.Communication.Common.AreaTimeModelAP areaTimeModelToAccessProfileAssignment = new Ixdalin.MAP.Communication.Common.AreaTimeModelAP();
                areaTimeModelToAccessProfileAssignment.AccessProfileGuid = accessProfile.Guid;
                areaTimeModelToAccessProfileAssignment.AreaTimeModelGuid = areaTimeModel.Guid;
                list.Add(areaTimeModelToAccessProfileAssignment);
            }

            return list;
        }

        /// <summary>
        /// Creates a MAP smartkey user permission object using an VALMEMEX smartkey profile object
        /// </summary>
        /// <param name="smartkeyProfile">The VALMEMEX smartkey profile object</param>
        /// <returns>A MAP smartkey user permission object</returns>
        public static Ixdalin.MAP.Communication.Common.SmartkeyUserPermission CreateSmartkeyProfile(Ixdalin.VALMEMEX.Domain.SmartkeyProfile smartkeyProfile)
        {
            Ixdalin.MAP.Communication.Common.SmartkeyUserPermission smartkeyProfileToSend = new Ixdalin.MAP.Communication.Common.SmartkeyUserPermission()
                                                                                          {
                                                                                              Guid = smartkeyProfile.Guid,
                                                                                              Name = smartkeyProfile.Name,
                                                                                              ArmAuthority = smartkeyProfile.ArmAuthority,
                                                                                              DisarmAuthority = smartkeyProfile.DisarmAuthority,
                                                                                              SmartkeyTimeGroupGuid = (smartkeyProfile.LimitedByTimeModel != null) ? SmartkeyTimeGroupIdToGuid(smartkeyProfile.LimitedByTimeModel.TimeGroupId) : SmartkeyTimeGroupIdToGuid(0)
                                                                                          };

            return smartkeyProfileToSend;
        }

        /// <summary>
        /// Compares two smartkey profiles to see if their properties are the same
        /// </summary>
        /// <param name="smartkeyProfile1">The first smartkey profile object</param>
        /// <param name="smartkeyProfile2">The second smartkey profile object</param>
        /// <returns>True if the smartkey profiles are the same; otherwise, False</returns>
        public static bool CompareSmartkeyProfiles(Ixdalin.VALMEMEX.Domain.SmartkeyProfile smartkeyProfile1, Ixdalin.VALMEMEX.Domain.SmartkeyProfile smartkeyProfile2)
        {
            // A missing time model is compared as group id 0.
            return (smartkeyProfile1.Name == smartkeyProfile2.Name) &&
                   (smartkeyProfile1.ArmAuthority == smartkeyProfile2.ArmAuthority) &&
                   (smartkeyProfile1.DisarmAuthority == smartkeyProfile2.DisarmAuthority) &&
                   (((smartkeyProfile1.LimitedByTimeModel != null) ? smartkeyProfile1.LimitedByTimeModel.TimeGroupId : 0) == ((smartkeyProfile2.LimitedByTimeModel != null) ? smartkeyProfile2.LimitedByTimeModel.TimeGroupId : 0));
        }

        /// <summary>
        /// Creates a list of MAP smartkey-to-area assignments using an VALMEMEX smartkey profile object
        /// </summary>
        /// <param name="smartkeyProfile">The VALMEMEX smartkey profile object</param>
        /// <returns>A list of MAP smartkey-to-area assignments</returns>
        public static List<Ixdalin.MAP.Communication.Common.SKUserPermissionArea> CreateAreaToSmartkeyProfileAssignments(Ixdalin.VALMEMEX.Domain.SmartkeyProfile smartkeyProfile)
        {
            List<Ixdalin.MAP.Communication.Common.SKUserPermissionArea> list = new List<Ixdalin.MAP.Communication.Common.SKUserPermissionArea>();

            // This follows the same split as CreateAreaToAreaTimeModelAssignments: use the area
            // objects when the panel owns the profile, and stored SIIDs otherwise.
            if (smartkeyProfile.BelongsTo is MapSecurityPanel)
            {
                foreach (Ixdalin.VALMEMEX.Domain.Area area in smartkeyProfile.AreaScopeListPP)
                {
                    Ixdalin.MAP.Communication.Common.SKUserPermissionArea areaToSmartkeyProfileAssignment = new Ixdalin.MAP.Communication.Common.SKUserPermissionArea();
                    areaToSmartkeyProfileAssignment.SmartkeyUserPermissionGuid = smartkeyProfile.Guid;
                    areaToSmartkeyProfileAssignment.AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID);
                    list.Add(areaToSmartkeyProfileAssignment);
                }
            }
            else
            {
                foreach (string areaSiid in smartkeyProfile.GetAreaSiids())
                {
                    Ixdalin.MAP.Communication.Common.SKUserPermissionArea areaToSmartkeyProfileAssignment = new Ixdalin.MAP.Communication.Common.SKUserPermissionArea();
                    areaToSmartkeyProfileAssignment.SmartkeyUserPermissionGuid = smartkeyProfile.Guid;
                    areaToSmartkeyProfileAssignment.AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(areaSiid);
                    list.Add(areaToSmartkeyProfileAssignment);
                }
            }

            return list;
        }

        /// <summary>
        /// Creates a MAP smartkey time group object using an VALMEMEX smartkey profile object
        /// </summary>
        /// <param name="smartkeyProfile">The VALMEMEX smartkey profile object</param>
        /// <returns>A MAP smartkey time group object</returns>
        public static Ixdalin.MAP.Communication.Common.SmartkeyTimeGroup CreateSmartkeyTimeGroup(Ixdalin.VALMEMEX.Domain.SmartkeyProfile smartkeyProfile)
        {
            Ixdalin.MAP.Communication.Common.SmartkeyTimeGroup smartkeyTimeGroupToSend = new Ixdalin.MAP.Communication.Common.SmartkeyTimeGroup()
                                                                                       {
                                                                                           Guid = (smartkeyProfile.LimitedByTimeModel != null) ? SmartkeyTimeGroupIdToGuid(smartkeyProfile.LimitedByTimeModel.TimeGroupId) : SmartkeyTimeGroupIdToGuid(0),
                                                                                           Name = smartkeyProfile.LimitedByTimeModelString,
                                                                                           RestrictedByTime = !(smartkeyProfile.LimitedByTimeModel == null),
                                                                                           TimeModelGuid = (smartkeyProfile.LimitedByTimeModel != null) ? smartkeyProfile.LimitedByTimeModel.Guid : Guid.Empty
                                                                                       };

            return smartkeyTimeGroupToSend;
        }

        /// <summary>
        /// Compares two smartkey time groups to see if their properties are the same
        /// </summary>
        /// <param name="smartkeyTimeGroup1">The first smartkey time group object</param>
        /// <param name="smartkeyTimeGroup2">The second smartkey time group object</param>
        /// <returns>True if the smartkey time groups are the same; otherwise, False</returns>
        public static bool CompareSmartkeyTimeGroups(Ixdalin.MAP.Communication.Common.SmartkeyTimeGroup smartkeyTimeGroup1, Ixdalin.MAP.Communication.Common.SmartkeyTimeGroup smartkeyTimeGroup2)
        {
            // The guid is not compared because it is derived from the group id.
            return smartkeyTimeGroup1.Name == smartkeyTimeGroup2.Name &&
                   smartkeyTimeGroup1.RestrictedByTime == smartkeyTimeGroup2.RestrictedByTime &&
                   smartkeyTimeGroup1.TimeModelGuid == smartkeyTimeGroup2.TimeModelGuid;
        }

        /// <summary>
        /// Converts a Guid to a smartkey time group ID
        /// </summary>
        /// <param name="guid">The guid to convert</param>
        /// <returns>The smartkey time group ID</returns>
        public static int SmartkeyTimeGroupGuidToId(Guid guid)
        {
            // The conversion back reads the same four characters that SmartkeyTimeGroupIdToGuid
            // writes as hex. Substring(17, 4) takes characters 17 to 20 of the base64 text, and
            // Convert.ToInt32 with base 16 parses them. For example, "001A" gives 26. If the text
            // is not hex there, Convert.ToInt32 throws FormatException.
            string base64String = Base64Encoder.ConvertGuidToBase64(guid).Substring(17, 4);
            int intValue = System.Convert.ToInt32(base64String, 16);
            return intValue;
        }

        /// <summary>
        /// Converts a smartkey time group ID to a guid
        /// </summary>
        /// <param name="id">The smartkey time group ID to convert</param>
        /// <returns>The garbled guid to send to the RUI, and subsquently the panel</returns>
        public static Guid SmartkeyTimeGroupIdToGuid(int id)
        {
            // The id is formatted as exactly four uppercase hex digits (X4) into a fixed base64
            // template. For example, 26 becomes "001A". SmartkeyTimeGroupGuidToId reads those
            // digits back from offset 17. Ids above 0xFFFF produce more digits and shift the rest
            // of the template.
            Guid guid = Base64Encoder.ConvertBase64ToGuid(string.Format("MAPINITIALDB22000{0:X4}w", id));
            return guid;
        }

        /// <summary>
        /// Updates the GUID of the area object
        /// </summary>
        /// <param name="area">Area object</param>
        public static void UpdateArea(Domain.DatabaseObject area)
        {
            Ixdalin.VALMEMEX.Domain.Area valmemexArea = ValmemexSession.CurrentPanel.FindAreaBySiid(area.SIID);
            if (valmemexArea != null)
            {
                valmemexArea.Guid = area.Guid;
            }
        }

        /// <summary>
        /// Creates a MAP Area object using an VALMEMEX Area object
        /// </summary>
        /// <param name="area">The VALMEMEX Area object</param>
        /// <returns>A new MAP Area object</returns>
        public static Ixdalin.MAP.Communication.Common.Area CreateArea(Ixdalin.VALMEMEX.Domain.Area area)
        {
            Ixdalin.MAP.Communication.Common.Area areaToSend = new Ixdalin.MAP.Communication.Common.Area()
                                                              {
                                                                  Guid = area.Guid,
                                                                  AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID)
                                                              };

            return areaToSend;
        }

        /// <summary>
        /// Creates a MAP Area object using a Database Area object
        /// </summary>
        /// <param name="area">The database area object</param>
        /// <returns>A new MAP area object</returns>
        public static Ixdalin.MAP.Communication.Common.Area CreateArea(Domain.DatabaseObject area)
        {
            Ixdalin.MAP.Communication.Common.Area areaToSend = new Ixdalin.MAP.Communication.Common.Area()
            {
                Guid = area.Guid,
                AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID)
            };

            return areaToSend;
        }

        /// <summary>
        /// Updates the GUID of the smartkey device object
        /// </summary>
        /// <param name="smartkeyDevice">Smartkey device object</param>
        public static void UpdateSmartkeyDevice(DatabaseSmartkeyDevice smartkeyDevice)
        {
            // The match is made on the SIID normalised for the database, because the stored device
            // SIID is already in that form.
            Smartkey valmemexSmartkeyDevice = ValmemexSession.CurrentPanel.GetConnectedSmartkeyList().Find(s => s.ArmingDevice != null && ValmemexSession.CurrentPanel.GetSiidForDatabase(s.ArmingDevice.SIID) == smartkeyDevice.SIID);
            if (valmemexSmartkeyDevice != null)
            {
                valmemexSmartkeyDevice.ArmingDevice.Guid = smartkeyDevice.Guid;
            }
        }

        /// <summary>
        /// Creates a MAP Smartkey device object using an VALMEMEX Smartkey object
        /// </summary>
        /// <param name="device">The VALMEMEX Smartkey object</param>
        /// <returns>A new MAP Smartkey object</returns>
        public static Ixdalin.MAP.Communication.Common.SmartkeyDevice CreateSmartkeyDevice(Smartkey device)
        {
            // Any missing link in the chain down to the gateway parent means the device cannot be
            // described, so null is returned and the caller must handle it.
            if (device == null || device.LocalArea == null || device.ConnectedTo == null || device.ConnectedTo.ConnectedTo == null || device.ConnectedTo.ConnectedTo.ParentDevice == null || device.ArmingDevice == null)
            {
                return null;
            }

            Ixdalin.MAP.Communication.Common.SmartkeyDevice deviceToSend = new Ixdalin.MAP.Communication.Common.SmartkeyDevice()
                                                                         {
                                                                             Guid = device.ArmingDevice.Guid,
                                                                             AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.LocalArea.SIID),
                                                                             DeviceSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.ArmingDevice.SIID),
                                                                             DeviceType = device.SmartkeyDeviceType,
                                                                             ZalnoNexSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.ConnectedTo.ConnectedTo.ParentDevice.SIID)
                                                                         };

            return deviceToSend;
        }

        /// <summary>
        /// Creates a MAP Smartkey device object using an VALMEMEX DatabaseSmartkeyDevice object
        /// </summary>
        /// <param name="device">The VALMEMEX DatabaseSmartkeyDevice object</param>
        /// <returns>A new MAP DatabaseSmartkeyDevice object</returns>
        public static Ixdalin.MAP.Communication.Common.SmartkeyDevice CreateSmartkeyDevice(DatabaseSmartkeyDevice device)
        {
            Ixdalin.MAP.Communication.Common.SmartkeyDevice deviceToSend = new Ixdalin.MAP.Communication.Common.SmartkeyDevice()
            {
                Guid = device.Guid,
                AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.AreaSiid),
                DeviceSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID),
                DeviceType = device.DeviceType,
                ZalnoNexSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.ZalnoNexSiid)
            };

            return deviceToSend;
        }

        /// <summary>
        /// Compares a MAP Smartkey device object with an VALMEMEX Smartkey object
        /// </summary>
        /// <param name="smartkeyDevice1">The MAP Smartkey device object</param>
        /// <param name="smartkeyDevice2">The VALMEMEX Smartkey object</param>
        /// <returns>True if the smartkey devices are the same; otherwise, False</returns>
        public static bool CompareSmartkeyDevices(Ixdalin.MAP.Communication.Common.SmartkeyDevice smartkeyDevice1, Smartkey smartkeyDevice2)
        {
            // An incomplete VALMEMEX smartkey never equals a MAP device.
            if (smartkeyDevice2.LocalArea == null || smartkeyDevice2.ConnectedTo == null || smartkeyDevice2.ConnectedTo.ConnectedTo == null || smartkeyDevice2.ConnectedTo.ConnectedTo.ParentDevice == null || smartkeyDevice2.ArmingDevice == null)
            {
                return false;
            }

            return smartkeyDevice1.AreaSiid == ValmemexSession.CurrentPanel.GetSiidForDatabase(smartkeyDevice2.LocalArea.SIID) &&
                   smartkeyDevice1.DeviceSiid == ValmemexSession.CurrentPanel.GetSiidForDatabase(smartkeyDevice2.ArmingDevice.SIID) &&
             smartkeyDevice1.DeviceType == smartkeyDevice2.SmartkeyDeviceType &&
             smartkeyDevice1.ZalnoNexSiid == ValmemexSession.CurrentPanel.GetSiidForDatabase(smartkeyDevice2.ConnectedTo.ConnectedTo.ParentDevice.SIID);
        }

        /// <summary>
        /// Creates a MAP User object using an VALMEMEX User object.
        /// </summary>
        /// <param name="panelUser">The VALMEMEX User object</param>
        /// <returns>A new MAP User object</returns>
        public static Ixdalin.MAP.Communication.Common.User CreateUser(Ixdalin.VALMEMEX.Domain.PanelUser panelUser)
        {
            Ixdalin.MAP.Communication.Common.User userToSend = new Ixdalin.MAP.Communication.Common.User()
            {
                AutoActivateDate = panelUser.AutoActivateDate,
                AutoInactivateDate = panelUser.AutoInactivateDate,
                FirstName = panelUser.UserFirstName,
                InactivateOnNextLogin = panelUser.InactivateOnNextLogin,
                IsActive = panelUser.Active,
                IsDeadman = panelUser.IsDeadman,
                Language = UserLanguageOptions.ConvertToIso639_2CodeString(panelUser.Language),
                LastName = panelUser.UserLastName,
                PasscodeChangeNextLogin = panelUser.ForcePasscodeChangeOnNextLogin,
                RequiresDuressPasscode = panelUser.RequiresDuressCode,
                UserID = panelUser.UserLoginId.UserLoginId.ToString().PadLeft(6, '0'),
                UserType = panelUser.UserType,
                UsesExitDelay2 = panelUser.UseExit2Delay,
                Guid = panelUser.Guid,
                WasDeleted = panelUser.Deleted,
                IsOIIUser = panelUser.IsOIIUser,
                IsKeypadLoginAllowed = panelUser.IsKeypadLoginAllowed
            };

            return userToSend;
        }

        /// <summary>
        /// Compares two user objects to see if their properties are the same
        /// </summary>
        /// <param name="user1">The first user object</param>
        /// <param name="user2">The second user object</param>
        /// <returns>True if the user objects are the same; otherwise, False</returns>
        public static bool CompareUsers(Ixdalin.VALMEMEX.Domain.PanelUser user1, Ixdalin.VALMEMEX.Domain.PanelUser user2)
        {
            // Guid and Deleted are not part of this comparison, even though CreateUser sends them.
            return user1.AutoActivateDate == user2.AutoActivateDate &&
                   user1.AutoInactivateDate == user2.AutoInactivateDate &&
                   user1.UserFirstName == user2.UserFirstName &&
                   user1.InactivateOnNextLogin == user2.InactivateOnNextLogin &&
                   user1.Active == user2.Active &&
                   user1.IsDeadman == user2.IsDeadman &&
                   user1.Language == user2.Language &&
                   user1.UserLastName == user2.UserLastName &&
                   user1.ForcePasscodeChangeOnNextLogin == user2.ForcePasscodeChangeOnNextLogin &&
                   user1.RequiresDuressCode == user2.RequiresDuressCode &&
                   user1.UserLoginId.UserLoginId == user2.UserLoginId.UserLoginId &&
                   user1.UserType == user2.UserType &&
                   user1.UseExit2Delay == user2.UseExit2Delay &&
                   user1.IsOIIUser == user2.IsOIIUser &&
                   user1.IsKeypadLoginAllowed == user2.IsKeypadLoginAllowed;
        }

        /// <summary>
        /// Creates a list of MAP User Passcode objects using an VALMEMEX User object
        /// </summary>
        /// <param name="panelUser">The VALMEMEX User object</param>
        /// <returns>A list of MAP User Passcode objects</returns>
        public static List<Password> CreateUserPasscodes(Ixdalin.VALMEMEX.Domain.PanelUser panelUser)
        {
            List<Password> list = new List<Password>();

            // The user passcode comes first, then the duress passcode. Either one is left out when
            // the user has none.
            Password passcode = CreateUserPasscode(panelUser, PasscodeTypes.User);
            if (passcode != null)
            {
                list.Add(passcode);
            }

            passcode = CreateUserPasscode(panelUser, PasscodeTypes.Duress);
            if (passcode != null)
            {
                list.Add(passcode);
            }

            return list;
        }

        /// <summary>
        /// Compares two passcodes to see if their properties are the same
        /// </summary>
        /// <param name="passcode1">The first passcode object</param>
        /// <param name="passcode2">The second passcode object</param>
        /// <returns>True if the passcodes are the same; otherwise, False</returns>
        public static bool CompareUserPasscodes(Password passcode1, Password passcode2)
        {
            // The passcode guid is not compared.
            return passcode1.ExpiryDate == passcode2.ExpiryDate &&
                   passcode1.Passcode.PadLeft(7, '0') == passcode2.Passcode.PadLeft(7, '0') &&
                   passcode1.PasscodeType == passcode2.PasscodeType &&
                   passcode1.UserGuid == passcode2.UserGuid &&
                   passcode1.ValidDate == passcode2.ValidDate;
        }

        /// <summary>
        /// Creates a MAP User Passcode object using an VALMEMEX User and passcode type object
        /// </summary>
        /// <param name="panelUser">The VALMEMEX User object</param>
        /// <param name="passcodeType">The passcode type</param>
        /// <returns>A new MAP User Passcode object</returns>
        public static Password CreateUserPasscode(Ixdalin.VALMEMEX.Domain.PanelUser panelUser, PasscodeTypes passcodeType)
        {
            Password userPasscodeToSend = null;

            PanelUserPasscode panelUserPasscode = null;
            // Passcode types other than User and Duress produce null.
            switch (passcodeType)
            {
                case PasscodeTypes.User:
                    panelUserPasscode = panelUser.Pin;
                    break;

                case PasscodeTypes.Duress:
                    panelUserPasscode = panelUser.DuressPin;
                    break;
            }

            if (panelUserPasscode != null)
            {
                userPasscodeToSend = new Password();
                userPasscodeToSend.Guid = panelUserPasscode.Guid;
                userPasscodeToSend.ExpiryDate = panelUserPasscode.ExpiryDate;
                userPasscodeToSend.Passcode = panelUserPasscode.Passcode;
                userPasscodeToSend.PasscodeType = passcodeType;
                userPasscodeToSend.UserGuid = panelUser.Guid;
                userPasscodeToSend.ValidDate = panelUserPasscode.ValidDate;
            }

            return userPasscodeToSend;
        }

        /// <summary>
        /// Creates a MAP User Access Profile object using an VALMEMEX User object
        /// </summary>
        /// <param name="panelUser">The VALMEMEX User object</param>
        /// <returns>A new MAP User Access Profile object</returns>
        public static Ixdalin.MAP.Communication.Common.UserAccessProfile CreateUserAccessProfile(Ixdalin.VALMEMEX.Domain.PanelUser panelUser)
        {
            Ixdalin.MAP.Communication.Common.UserAccessProfile userAccessProfileToSend = null;

            if (panelUser.AccountType == UserAccountTypes.Technician)
            {
                userAccessProfileToSend = new Ixdalin.MAP.Communication.Common.UserAccessProfile();
                // Technician accounts always get this fixed access profile guid, and any
                // CurrentAccessProfile they have is ignored.
                userAccessProfileToSend.AccessProfileGuid = Base64Encoder.ConvertBase64ToGuid("MAPINITIALDB030000005w"); // technician access profile
                userAccessProfileToSend.UserGuid = panelUser.Guid;
            }
            else if (panelUser.CurrentAccessProfile != null)
            {
                userAccessProfileToSend = new Ixdalin.MAP.Communication.Common.UserAccessProfile();
                userAccessProfileToSend.AccessProfileGuid = panelUser.CurrentAccessProfile.Guid;
                userAccessProfileToSend.UserGuid = panelUser.Guid;
            }

            return userAccessProfileToSend;
        }

        /// <summary>
        /// Creates a MAP User Smartkey Permission object using an VALMEMEX User
        /// </summary>
        /// <param name="panelUser">The VALMEMEX User object</param>
        /// <returns>A new MAP User Smartkey Permission Object</returns>
        public static Ixdalin.MAP.Communication.Common.UserSmartkeyPermission CreateUserSmartkeyPermission(Ixdalin.VALMEMEX.Domain.PanelUser panelUser)
        {
            Ixdalin.MAP.Communication.Common.UserSmartkeyPermission userSmartkeyPermissionToSend = null;

            if (panelUser.CurrentSmartkeyProfile != null)
            {
                userSmartkeyPermissionToSend = new Ixdalin.MAP.Communication.Common.UserSmartkeyPermission();
                userSmartkeyPermissionToSend.SmartkeyUserPermissionGuid = panelUser.CurrentSmartkeyProfile.Guid;
                userSmartkeyPermissionToSend.UserGuid = panelUser.Guid;
            }

            return userSmartkeyPermissionToSend;
        }

        /// <summary>
        /// Creates a MAP User Smartkey Tag Assignment using an VALMEMEX User
        /// </summary>
        /// <param name="panelUser">The VALMEMEX User object</param>
        /// <returns>A new MAP User Smartkey Tag Assignment</returns>
        public static Ixdalin.MAP.Communication.Common.UserSmartkeyTag CreateUserSmartkeyTag(Ixdalin.VALMEMEX.Domain.PanelUser panelUser)
        {
            Ixdalin.MAP.Communication.Common.UserSmartkeyTag userSmartkeyTagToSend = null;

            // A tag is sent only when the user has a smartkey profile and a non-empty tag number.
            if (panelUser.CurrentSmartkeyProfile != null && !string.IsNullOrEmpty(panelUser.UserSmartkeyTagNumber))
            {
                userSmartkeyTagToSend = new Ixdalin.MAP.Communication.Common.UserSmartkeyTag();

                //NOTE: MAP.NET, when sending guids to a client, cannot send null guids or guids of all zeroes
                //If the MAP.NET's underlying buffer could send empty guids, this is where the otherwise Empty smartkey device guid would be.
                userSmartkeyTagToSend.Guid = Guid.NewGuid();
                userSmartkeyTagToSend.SmartkeyTagNumber = panelUser.UserSmartkeyTagNumber;
                userSmartkeyTagToSend.TagOnlyUser = (panelUser.SmartkeyAccessType == SmartkeyAccessTypes.TagOnly);
                userSmartkeyTagToSend.UserGuid = panelUser.Guid;
            }

            return userSmartkeyTagToSend;
        }

        /// <summary>
        /// Creates a new BlockLockUserData object based on the blocklock user's information
        /// </summary>
        /// <param name="panelUser">The VALMEMEX user object</param>
        /// <returns>A new MAP blocklockuserdata object</returns>
        public static Ixdalin.MAP.Communication.Common.BlockLockUserData CreateBlocklockUserData(Ixdalin.VALMEMEX.Domain.PanelUser panelUser)
        {
            Ixdalin.MAP.Communication.Common.BlockLockUserData blocklockUserDataToSend = null;

            foreach (Device device in ValmemexSession.CurrentPanel.GetConnectedDeviceList())
            {
                // Only extended couplers that contain an arming unit can carry a blocklock user.
                // The first unit found for this user ends the search.
                if (device is CALDELIOExtendedCoupler)
                    if ((device as CALDELIOExtendedCoupler).ConnectedDeviceContainer is CaldelioArmingUnit)
                        if (((device as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit).BlocklockUser == panelUser)
                        {
                            // If the matching unit has no local area, the search stops and null is
                            // returned. Other units are not tried.
                            if (((device as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit).LocalArea == null)
                                break;

                            blocklockUserDataToSend = new Ixdalin.MAP.Communication.Common.BlockLockUserData();
                            // A new guid is created on each call, unlike the overload below, which
                            // keeps the stored relationship guid.
                            blocklockUserDataToSend.Guid = Guid.NewGuid();
                            blocklockUserDataToSend.AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(((device as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit).LocalArea.SIID);
                            blocklockUserDataToSend.UserGuid = panelUser.Guid;
                            break;
                        }
            }

            return blocklockUserDataToSend;
        }

        /// <summary>
        /// Create TLSNLib object for deleted BlockLock Area
        /// </summary>
        /// <param name="blocklockRelationship">BlocklockUserArea to be converted</param>
        /// <returns>New BlockLock object</returns>
        public static Ixdalin.MAP.Communication.Common.BlockLockUserData CreateBlocklockUserData(Ixdalin.VALMEMEX.Domain.BlocklockUserArea blocklockRelationship)
        {
            Ixdalin.MAP.Communication.Common.BlockLockUserData blocklockUserDataToSend = new BlockLockUserData()
            {
                Guid = blocklockRelationship.Guid,
                AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(blocklockRelationship.AreaSIID),
                UserGuid = blocklockRelationship.UserGuid,
            };

            return blocklockUserDataToSend;
        }

        /// <summary>
        /// Copies an area status
        /// </summary>
        /// <param name="fromStatus">The status to copy from</param>
        /// <param name="toStatus">The status to copy into</param>
        public static void CopyAreaStatus(Ixdalin.MAP.Communication.Common.AreaStatus fromStatus, Ixdalin.VALMEMEX.Domain.AreaStatus toStatus)
        {
            toStatus.AreaSiid = fromStatus.AreaSiid;
            toStatus.ArmingState = fromStatus.ArmingState;
            // These Value reads throw if the MAP status leaves ReadyToArmState, AreaMode or
            // SummaryState unset.
            toStatus.ReadyToArmState = fromStatus.ReadyToArmState.Value;
            toStatus.EntryExitDelayState = fromStatus.EntryExitDelayState;
            toStatus.ArmRequestState = fromStatus.ArmRequestState;
            toStatus.CurrentAlarm = fromStatus.CurrentAlarm;
            toStatus.NumDeviceBypassed = fromStatus.NumDeviceBypassed;
            toStatus.AreaMode = fromStatus.AreaMode.Value;
            toStatus.SummaryState = fromStatus.SummaryState.Value;
            // Exactly 14 internal program flags are copied, indexes 0 to 13.
            for (int i = 0; i < 14; i++)
            {
                toStatus.SetInternalProgramActive(i, fromStatus.GetInternalProgramActive(i));
            }

            // When the area is known, its VALMEMEX SIID and display name replace the raw MAP SIID set
            // above. Otherwise the MAP SIID is kept and the name is left as it was.
            Ixdalin.VALMEMEX.Domain.Area area = ValmemexSession.CurrentPanel.FindAreaBySiid(fromStatus.AreaSiid);
            if (area != null)
            {
                toStatus.AreaSiid = area.SIID;
                toStatus.AreaName = area.ToString();

            }
        }

        /// <summary>
        /// Copies an arming device status
        /// </summary>
        /// <param name="fromStatus">The status to copy from</param>
        /// <param name="toStatus">The status to copy into</param>
        public static void CopyArmingDeviceStatus(Ixdalin.MAP.Communication.Common.ArmingDeviceStatus fromStatus, Ixdalin.VALMEMEX.Domain.ArmingDeviceStatus toStatus)
        {
            CopyStatus(fromStatus, toStatus);
            toStatus.ArmingState = fromStatus.ArmingState;
        }

        /// <summary>
        /// Copies a point status
        /// </summary>
        /// <param name="fromStatus">The status to copy from</param>
        /// <param name="toStatus">The status to copy into</param>
        public static void CopyPointStatus(Ixdalin.MAP.Communication.Common.PointStatus fromStatus, Ixdalin.VALMEMEX.Domain.PointStatus toStatus)
        {
            CopyStatus(fromStatus, toStatus);
            toStatus.ActivityStatus = fromStatus.ActivityStatus;
            toStatus.DaysSinceActivity = fromStatus.DaysSinceActivity;
            toStatus.LastWalkTestTime = fromStatus.LastWalkTestTime;
            toStatus.WalkTestAdvise = fromStatus.WalkTestAdvise;
        }

        /// <summary>
        /// Copies an output status
        /// </summary>
        /// <param name="fromStatus">The status to copy from</param>
        /// <param name="toStatus">The status to copy into</param>
        public static void CopyOutputStatus(Ixdalin.MAP.Communication.Common.OutputStatus fromStatus, Ixdalin.VALMEMEX.Domain.OutputStatus toStatus)
        {
            CopyStatus(fromStatus, toStatus);
            toStatus.OutputPattern = ConvertOutputPattern(fromStatus.OutputPattern);
        }

        /// <summary>
        /// Converts an output pattern from MAP to VALMEMEX enum type.
        /// </summary>
        /// <param name="outputPattern">The output pattern</param>
        /// <returns>The converted output pattern</returns>
        public static Domain.OutputPatternTypes ConvertOutputPattern(Ixdalin.MAP.Communication.Common.OutputPatternTypes outputPattern)
        {
            switch (outputPattern)
            {
                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.On:
                    return Domain.OutputPatternTypes.Steady;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.Output4Hz:
                    return Domain.OutputPatternTypes.HighSteady;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.EVAC:
                    return Domain.OutputPatternTypes.Evac;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.DelayTime:
                    return Domain.OutputPatternTypes.EntryExitDelay;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.Coded1Time:
                    return Domain.OutputPatternTypes.Coded1;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.Coded2Time:
                    return Domain.OutputPatternTypes.Coded2;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.Trouble:
                    return Domain.OutputPatternTypes.Fault;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.DelayedSmoke:
                    return Domain.OutputPatternTypes.DelayedFire;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.EmergenceLight:
                    return Domain.OutputPatternTypes.EmergencyLight;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.ExitDelay:
                    return Domain.OutputPatternTypes.DoorExitDelay;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.VDS2390:
                    return Domain.OutputPatternTypes.V09S2390;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.VDS2095:
                    return Domain.OutputPatternTypes.V09S2095;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.VDS2100:
                    return Domain.OutputPatternTypes.V09S2100;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.Dutch:
                    return Domain.OutputPatternTypes.Nederland;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.Italian:
                    return Domain.OutputPatternTypes.Italiano;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_16:
                    return Domain.OutputPatternTypes.WLS905_16;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_17:
                    return Domain.OutputPatternTypes.WLS905_17;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_18:
                    return Domain.OutputPatternTypes.WLS905_18;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_19:
                    return Domain.OutputPatternTypes.WLS905_19;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_20:
                    return Domain.OutputPatternTypes.WLS905_20;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_21:
                    return Domain.OutputPatternTypes.WLS905_21;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_22:
                    return Domain.OutputPatternTypes.WLS905_22;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_23:
                    return Domain.OutputPatternTypes.WLS905_23;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_24:
                    return Domain.OutputPatternTypes.WLS905_24;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_25:
                    return Domain.OutputPatternTypes.WLS905_25;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_26:
                    return Domain.OutputPatternTypes.WLS905_26;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_27:
                    return Domain.OutputPatternTypes.WLS905_27;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_28:
                    return Domain.OutputPatternTypes.WLS905_28;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_29:
                    return Domain.OutputPatternTypes.WLS905_29;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_30:
                    return Domain.OutputPatternTypes.WLS905_30;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_31:
                    return Domain.OutputPatternTypes.WLS905_31;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_32:
                    return Domain.OutputPatternTypes.WLS905_32;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_33:
                    return Domain.OutputPatternTypes.WLS905_33;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_34:
                    return Domain.OutputPatternTypes.WLS905_34;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_35:
                    return Domain.OutputPatternTypes.WLS905_35;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_36:
                    return Domain.OutputPatternTypes.WLS905_36;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_37:
                    return Domain.OutputPatternTypes.WLS905_37;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_38:
                    return Domain.OutputPatternTypes.WLS905_38;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_39:
                    return Domain.OutputPatternTypes.WLS905_39;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_40:
                    return Domain.OutputPatternTypes.WLS905_40;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_41:
                    return Domain.OutputPatternTypes.WLS905_41;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_42:
                    return Domain.OutputPatternTypes.WLS905_42;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_43:
                    return Domain.OutputPatternTypes.WLS905_43;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_44:
                    return Domain.OutputPatternTypes.WLS905_44;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_45:
                    return Domain.OutputPatternTypes.WLS905_45;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_46:
                    return Domain.OutputPatternTypes.WLS905_46;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_47:
                    return Domain.OutputPatternTypes.WLS905_47;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_48:
                    return Domain.OutputPatternTypes.WLS905_48;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_49:
                    return Domain.OutputPatternTypes.WLS905_49;

                case Ixdalin.MAP.Communication.Common.OutputPatternTypes.WLS905_50:
                    return Domain.OutputPatternTypes.WLS905_50;

                // Any MAP pattern not listed here, including new ones, is shown as Off.
                default:
                    return Domain.OutputPatternTypes.Off;
            }
        }

        /// <summary>
        /// Copies a device status
        /// </summary>
        /// <param name="fromStatus">The status to copy from</param>
        /// <param name="toStatus">The status to copy into</param>
        public static void CopyDeviceStatus(Ixdalin.MAP.Communication.Common.DeviceStatus fromStatus, Ixdalin.VALMEMEX.Domain.DeviceStatus toStatus)
        {
            CopyStatus(fromStatus, toStatus);
            toStatus.OperatingState = fromStatus.OperatingState;
        }

        /// <summary>
        /// Copies a specified device status object to another status object
        /// </summary>
        /// <param name="fromStatus">The status object to copy from</param>
        /// <param name="toStatus">The status object to copy into</param>
        public static void CopyStatus(Ixdalin.MAP.Communication.Common.Status fromStatus, Ixdalin.VALMEMEX.Domain.DeviceStatusBase toStatus)
        {
            toStatus.DeviceSiid = fromStatus.SIID;
            toStatus.PhysicalState = fromStatus.PhysicalState;
            toStatus.LogicalState = fromStatus.LogicalState;
            toStatus.LogicalStateModifier = fromStatus.LogicalStateModifier;

            // The SIID is read by reflection because DiagnosticObject may be a Device or an CALDELIO
            // port, and both expose SIID. The cast throws if the property is missing or is not a
            // string.
            DiagnosticObject o = FindDiagnosticObject(fromStatus.SIID);
            if (o != null)
            {
                // The name comes from the diagnostic object's ToString.
                toStatus.DeviceSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase((string)Ixdalin.Utilities.Reflection.Reflection.GetType(o).GetProperty("SIID").GetValue(o, null));
                toStatus.DeviceName = o.ToString();
            }
        }

        /// <summary>
        /// Copies a logical device status
        /// </summary>
        /// <param name="fromStatus">The status to copy from</param>
        /// <param name="toStatus">The status to copy into</param>
        public static void CopyLogicalDeviceStatus(Ixdalin.MAP.Communication.Common.SimPinStatus fromStatus, Ixdalin.VALMEMEX.Domain.DeviceStatus toStatus)
        {
            // A null target is skipped without any error.
            if (toStatus != null)
            {
                toStatus.SimPinState = fromStatus.SimPinState;
                toStatus.SimGPRSRegistration = fromStatus.SimGPRSRegistration;
                toStatus.SimInserted = fromStatus.SimInserted;
                toStatus.SignalQuality = fromStatus.SignalQuality;
            }
        }

        /// <summary>
        /// Finds a diagnostic object based on its SIID
        /// </summary>
        /// <param name="SIID">The device SIID to search for.</param>
        /// <returns>The diagnostic object if found; otherwise, null.</returns>
        public static DiagnosticObject FindDiagnosticObject(string SIID)
        {
            // Both sides are normalised with GetSiidForDatabase so that SIIDs in either form
            // match. Devices are searched first, then each CALDELIO gateway's ports, and the first hit
            // wins.
            string findSIID = ValmemexSession.CurrentPanel.GetSiidForDatabase(SIID);

            foreach (Device device in ValmemexSession.CurrentPanel.GetConnectedDeviceList())
            {
                if (ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID) == findSIID)
                {
                    // A matching device is returned before its ports are checked.
                    return device;
                }
                else if (device is ZalnoNexDevice)
                {
                    foreach (Port port in (device as ZalnoNexDevice).GetCALDELIOPortList())
                    {
                        if (ValmemexSession.CurrentPanel.GetSiidForDatabase((port as CALDELIOPort).SIID) == findSIID)
                        {
                            return port;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get a panel lock
        /// </summary>
        /// <param name="lockType">Type of lock to get</param>
        public static void GetPanelLock(LockTypes lockType)
        {
            if (ValmemexSession.CurrentPanel.PanelPersisted)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Getting Panel Lock for Panel {0}; lockType = {1}", ValmemexSession.CurrentPanel, lockType);
                }

                // Nothing happens for a panel that has never been saved, because there is no
                // database row to lock.
                IDaoFactory factory = new NHibernateDaoFactory();
                IPanelDao panelDAO = factory.GetPanelDao();

                PanelLockInfo lockInfo = null;
                using (ISession valmemexSession = NHibernateSessionManager.Instance.GetNewSession())
                {
                    // ForceLock skips reading the current lock and always takes the lock.
                    if (lockType != LockTypes.ForceLock)
                    {
                        lockInfo = panelDAO.GetPanelLockInfo(valmemexSession, ValmemexSession.CurrentPanel);

                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Found LockInfo: {0}", lockInfo);
                        }
                    }

                    // Lock succeeds unless someone else holds the lock. Relock also needs the lock
                    // not to have been released since it was last held, so that our own lost lock
                    // is not silently taken back.
                    if (lockType == LockTypes.ForceLock ||
                        (lockType == LockTypes.Lock &&
                         !lockInfo.IsPanelLockedByOther) ||
                        (lockType == LockTypes.Relock &&
                         !lockInfo.IsPanelLockedByOther &&
                         !lockInfo.WasPanelUnlocked))
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("Locking panel {0} ({1}) by {2}@{3}", ValmemexSession.CurrentPanel, ValmemexSession.CurrentPanel.Id, ValmemexSession.Operator, Environment.MachineName);
                        }

                        // The lock is committed in its own transaction before it is read back, so
                        // the stored state is what gets cached.
                        using (ITransaction transaction = valmemexSession.BeginTransaction())
                        {
                            panelDAO.LockPanel(valmemexSession, ValmemexSession.CurrentPanel, ValmemexSession.Operator.OperatorId, Environment.MachineName, ValmemexSession.SessionGuid);
                            transaction.Commit();
                        }

                        lockInfo = panelDAO.GetPanelLockInfo(valmemexSession, ValmemexSession.CurrentPanel);
                    }
                }

                // The cached LockInfo is replaced even when no lock was taken, so callers see who
                // holds it now.
                ValmemexSession.CurrentPanel.LockInfo = lockInfo;

                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Set LockInfo: {0}", lockInfo);
                }
            }
        }

        /// <summary>
        /// Release the panel lock
        /// </summary>
        public static void ReleasePanelLock()
        {
            // Only a lock this session believes it holds is released. The database is checked
            // again below in case the lock has changed since.
            if (ValmemexSession.CurrentPanel.PanelPersisted && ValmemexSession.CurrentPanel.LockInfo != null && ValmemexSession.CurrentPanel.LockInfo.IsPanelLockedByMe)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Releasing Lock {2}  for Panel {0} ({1}) ", ValmemexSession.CurrentPanel, ValmemexSession.CurrentPanel.Id, ValmemexSession.CurrentPanel.LockInfo);
                }

                PanelLockInfo lockInfo;

                using (ISession valmemexSession = NHibernateSessionManager.Instance.GetNewSession())
                {
                    IDaoFactory factory = new NHibernateDaoFactory();
                    IPanelDao panelDAO = factory.GetPanelDao();

                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.Debug("Retrieving Current Lock info");
                    }

                    lockInfo = panelDAO.GetPanelLockInfo(valmemexSession, ValmemexSession.CurrentPanel);

                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("Found LockInfo: {0}", lockInfo);
                    }

                    // The lock is released only if the database still says it is ours, so another
                    // holder's lock is never removed.
                    if (lockInfo.IsPanelLockedByMe)
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.Debug("Releasing Panel Lock");
                        }

                        using (ITransaction transaction = valmemexSession.BeginTransaction())
                        {
                            panelDAO.UnlockPanel(valmemexSession, ValmemexSession.CurrentPanel);

                            transaction.Commit();
                        }

                        lockInfo = panelDAO.GetPanelLockInfo(valmemexSession, ValmemexSession.CurrentPanel);
                    }
                }

                ValmemexSession.CurrentPanel.LockInfo = lockInfo;

                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Set LockInfo: {0}", lockInfo);
                }
            }
        }

        /// <summary>
        /// Save the current panel
        /// </summary>
        public static void SavePanel()
        {
            // A new panel has no lock row yet, so locking is skipped for it.
            bool isNewPanel = !ValmemexSession.CurrentPanel.PanelPersisted;

            if (!isNewPanel)
            {
                // An existing panel must be relocked before saving. The check below then refuses
                // to save if the lock belongs to someone else or was released in the meantime.
                GetPanelLock(LockTypes.Relock);
            }

            if (!isNewPanel)
            {
                // Throw an exception if we don't have a lock
                if (ValmemexSession.CurrentPanel.IsLocked || ValmemexSession.CurrentPanel.WasUnlocked)
                {
                    throw new PanelLockedException("Cannot not save panel because we don't have a lock", ValmemexSession.CurrentPanel.LockInfo);
                }
            }

            // The operator's rights are checked after locking, so a lock may be taken even when
            // the save is then refused.
            if (ValmemexSession.Operator == null || !ValmemexSession.Operator.CanUpdateAccount())
            {
                throw new InvalidOperationException("Operator does not have rights to update a panel account");
            }

            // BeginTransaction is called before the dirty check. Every path after it must end with
            // Commit or Rollback on DomainObject.
            DomainObject.BeginTransaction();                                        // This is necessary for hasn't been persisted yet (ie. New Panel), since it's creation will trigger the
                                                                                    // creation of its child objects and will send them to the database.
            if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
            {
                // The updated date is set only when something changed, so a save with no changes
                // leaves the timestamp alone.
                ValmemexSession.CurrentPanel.TouchUpdatedDate();
                IDaoFactory factory = new NHibernateDaoFactory();
                using (ITransaction transaction = PanelSession.Instance.GetSession().BeginTransaction()) // Add transaction to save panel
                {
                    try
                    {
                        factory.GetPanelDao().SaveOrUpdate(PanelSession.Instance.GetSession(), ValmemexSession.CurrentPanel);
                        transaction.Commit();
                        // The domain-level commit runs only after the database transaction has
                        // committed.
                        DomainObject.Commit();

                        // The activity log records a create or a save depending on the state
                        // before saving.
                        if (isNewPanel)
                        {
                            ActivityLogger.PanelCreated();
                        }
                        else
                        {
                            ActivityLogger.PanelSaved();
                        }

                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("Panel changes committed");
                        }

                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error("Error Saving Panel", ex);
                        }

                        // On failure, the database transaction, the domain changes and the session
                        // cache are all reset. Then a generic exception is thrown, with the
                        // original exception logged above.
                        transaction.Rollback();

                        DomainObject.Rollback();
                        PanelSession.Instance.GetSession().Clear();
                        throw new ApplicationException("Error saving panel");
                    }
                }
            }
            else
            {
                // Nothing changed, so the domain transaction opened above is closed without
                // saving.
                DomainObject.Rollback();
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Panel was not saved as it's not dirty");
                }
            }
        }

        /// <summary>
        /// Creates a MAP Keyswitch User 
        /// </summary>
        /// <param name="ksd">The VALMEMEX Keyswitch User object</param>
        /// <returns>A new MAP Keyswitch User object</returns>
        public static Ixdalin.MAP.Communication.Common.KeyswitchDeviceUser CreateKeyswitchUser(Domain.KeyswitchDeviceUser ksd)
        {
            return new Ixdalin.MAP.Communication.Common.KeyswitchDeviceUser()
            {
                Guid = Guid.NewGuid(),
                KeyswitchDeviceSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(ksd.KeyswitchSIID),
                UserGuid = ksd.UserGuid
            };
        }

        /// <summary>
        /// Creates a MAP Keyswitch User 
        /// </summary>
        /// <param name="ksd">The VALMEMEX Keyswitch User object</param>
        /// <returns>A new MAP Keyswitch User object</returns>
        public static Ixdalin.MAP.Communication.Common.KeyswitchDeviceUser UpdateKeyswitchUser(Domain.KeyswitchDeviceUser ksd)
        {
            return new Ixdalin.MAP.Communication.Common.KeyswitchDeviceUser()
            {
                Guid = ksd.Guid,
                KeyswitchDeviceSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(ksd.KeyswitchSIID),
                UserGuid = ksd.UserGuid
            };
        }

        /// <summary>
        /// Compares two keyswitch users to see if their key properties are the same.
        /// </summary>
        /// <param name="ksd1">The first keyswitch user object</param>
        /// <param name="ksd2">The second keyswitch user object</param>
        /// <returns>True if the keyswitch user are the same; otherwise, False</returns>
        public static bool CompareKeyswitchUsers(Domain.KeyswitchDeviceUser ksd1, Domain.KeyswitchDeviceUser ksd2)
        {
            // Guids are not compared, so two records for the same keyswitch and user count as the
            // same.
            return ksd1.KeyswitchSIID == ksd2.KeyswitchSIID && ksd1.UserGuid == ksd2.UserGuid;
        }

        /// <summary>
        /// Creates a MAP Area Blocking Time Model object.
        /// </summary>
        /// <param name="abt">the area blocking time model obejct</param>
        /// <returns>A new MAP Litane blocking time model object</returns>
        public static Ixdalin.MAP.Communication.Common.AreaBlockingTimeModel CreateAreaBlockingTimeModel(Domain.AreaBlockingTimeModel abt)
        {
            return new Ixdalin.MAP.Communication.Common.AreaBlockingTimeModel()
            {
                Guid = Guid.NewGuid(),
                AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(abt.AreaSIID),
                TimeModelGuid = abt.TimeModelGuid
            };
        }

        /// <summary>
        /// Creates a MAP Area Blocking Time Model object.
        /// </summary>
        /// <param name="abt">the area blocking time model obejct</param>
        /// <returns>A new MAP Litane blocking time model object</returns>
        public static Ixdalin.MAP.Communication.Common.AreaBlockingTimeModel UpdateAreaBlockingTimeModel(Domain.AreaBlockingTimeModel abt)
        {
            return new Ixdalin.MAP.Communication.Common.AreaBlockingTimeModel()
            {
                Guid = abt.Guid,
                AreaSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(abt.AreaSIID),
                TimeModelGuid = abt.TimeModelGuid
            };
        }

        /// <summary>
        /// Compares two time blocking models to see if their key properties are the same.
        /// </summary>
        /// <param name="abt1">the first area blocking time model object</param>
        /// <param name="abt2">the second area blocking time model object</param>
        /// <returns>True if the time blocking models are the same; otherwise, False</returns>
        public static bool CompareAreaBlockingTimeModel(Domain.AreaBlockingTimeModel abt1, Domain.AreaBlockingTimeModel abt2)
        {
            // Only the area SIID and the time model are compared, and the guid is ignored.
            return abt1.AreaSIID == abt2.AreaSIID && abt1.TimeModelGuid == abt2.TimeModelGuid;
        }

        /// <summary>
        /// The logger for this class
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
