/*
 * Fills a security panel with default settings and seed objects. CreateDefaultReportingOutputs
 * gives the panel a new LPRMiscOptions and seven reporting output sets.
 * CreateDefaultReportingEvents or SetReportingEventsAsFalse then writes nine reporting event
 * entries into that same object, so the outputs method has to run first. CreateSampleUsers builds
 * its schedule and permission objects in dependency order: operation sets, day models, holidays,
 * time models, area time models and access profiles, each later step using objects from the
 * earlier ones. CreateDefaultUsers builds the installer permission set, access profile and user in
 * the same way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
  /// <summary>
  /// Panel factory for the MAP panel
  /// </summary>
  public sealed partial class MapSecurityPanelFactory 
  {
    /// <summary>
    /// This factory method is used to create the default reporting output settings for the 
    /// MAP panel
    /// </summary>
    /// <param name="panel">The panel to insert the set in</param>
    public static void CreateDefaultReportingOutputs(MapSecurityPanel panel)
    {
      // Replaces any existing LPRMiscOptions with a fresh instance, so reporting events written
      // earlier on the old object are dropped. The two event methods below write into this object
      // without creating it, so this method must run before them.
      panel.LPRMiscOptions = new LPRMiscOptions();
      // Each set follows the same pattern: a fresh ReportingOutputSet gets the event it reports,
      // its default line state and how the line returns to normal. Sets 1, 2, 3, 4 and 6 pair
      // EventRestoralTypes.None with AutomaticPulse.
      panel.LPRMiscOptions.ReportingOutputSet1 = new ReportingOutputSet();
      panel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent = EventTypes.ExternalPanelAlarm;
      // Default state differs by set: High for sets 1, 4 and 5, Low for sets 2, 3, 6 and 7.
      panel.LPRMiscOptions.ReportingOutputSet1.DefaultState = DefaultStateTypes.High;
      panel.LPRMiscOptions.ReportingOutputSet1.LineRestoralEvent = EventRestoralTypes.None;
      panel.LPRMiscOptions.ReportingOutputSet1.LineStatusRestoral = LineStatusRestoralTypes.AutomaticPulse;
      panel.LPRMiscOptions.ReportingOutputSet2 = new ReportingOutputSet();
      panel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent = EventTypes.DuressAlarm;
      panel.LPRMiscOptions.ReportingOutputSet2.DefaultState = DefaultStateTypes.Low;
      panel.LPRMiscOptions.ReportingOutputSet2.LineRestoralEvent = EventRestoralTypes.None;
      panel.LPRMiscOptions.ReportingOutputSet2.LineStatusRestoral = LineStatusRestoralTypes.AutomaticPulse;
      panel.LPRMiscOptions.ReportingOutputSet3 = new ReportingOutputSet();
      panel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent = EventTypes.HoldUpAlarm;
      panel.LPRMiscOptions.ReportingOutputSet3.DefaultState = DefaultStateTypes.Low;
      panel.LPRMiscOptions.ReportingOutputSet3.LineRestoralEvent = EventRestoralTypes.None;
      panel.LPRMiscOptions.ReportingOutputSet3.LineStatusRestoral = LineStatusRestoralTypes.AutomaticPulse;
      panel.LPRMiscOptions.ReportingOutputSet4 = new ReportingOutputSet();
      panel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent = EventTypes.ExternalPnlIntrandTmprAlarm;
      panel.LPRMiscOptions.ReportingOutputSet4.DefaultState = DefaultStateTypes.High;
      panel.LPRMiscOptions.ReportingOutputSet4.LineRestoralEvent = EventRestoralTypes.None;
      panel.LPRMiscOptions.ReportingOutputSet4.LineStatusRestoral = LineStatusRestoralTypes.AutomaticPulse;
      panel.LPRMiscOptions.ReportingOutputSet5 = new ReportingOutputSet();
      panel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent = EventTypes.SummaryPanelTrouble;
      panel.LPRMiscOptions.ReportingOutputSet5.DefaultState = DefaultStateTypes.High;
      // Set 5 is one of two event-based sets. With LineStatusRestoral set to Eventbased it names a
      // specific restoral event, the trouble clear, instead of None.
      panel.LPRMiscOptions.ReportingOutputSet5.LineRestoralEvent = EventRestoralTypes.SummaryPanelTroubleClear;
      panel.LPRMiscOptions.ReportingOutputSet5.LineStatusRestoral = LineStatusRestoralTypes.Eventbased;
      panel.LPRMiscOptions.ReportingOutputSet6 = new ReportingOutputSet();
      panel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent = EventTypes.ExternalFireAlarm;
      panel.LPRMiscOptions.ReportingOutputSet6.DefaultState = DefaultStateTypes.Low;
      panel.LPRMiscOptions.ReportingOutputSet6.LineRestoralEvent = EventRestoralTypes.None;
      panel.LPRMiscOptions.ReportingOutputSet6.LineStatusRestoral = LineStatusRestoralTypes.AutomaticPulse;
      panel.LPRMiscOptions.ReportingOutputSet7 = new ReportingOutputSet();
      panel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent = EventTypes.SummaryPanelAllArm;
      panel.LPRMiscOptions.ReportingOutputSet7.DefaultState = DefaultStateTypes.Low;
      // Set 7 is the other event-based set. Its restoral event is the all-armed restoral that
      // matches its all-armed reportable event.
      panel.LPRMiscOptions.ReportingOutputSet7.LineRestoralEvent = EventRestoralTypes.SummaryPanelAllArmRestoral;
      panel.LPRMiscOptions.ReportingOutputSet7.LineStatusRestoral = LineStatusRestoralTypes.Eventbased;
    }

    /// <summary>
    /// This factory method is used to create the default reporting event settings for the 
    /// MAP panel
    /// </summary>
    /// <param name="panel">The panel to insert the set in</param>
    public static void CreateDefaultReportingEvents(MapSecurityPanel panel)
    {
      // Needs panel.LPRMiscOptions to exist already, because this method does not create it. On a
      // panel where it is null, this first assignment throws NullReferenceException.
      panel.LPRMiscOptions.ReportingEvents1 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents1.LoggingEventType = LoggingEventTypes.ExternalSystemAlarm;
      // Entry 1 is the only one of the nine that is left unreported in these defaults.
      panel.LPRMiscOptions.ReportingEvents1.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents1.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents1.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
      panel.LPRMiscOptions.ReportingEvents2 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents2.LoggingEventType = LoggingEventTypes.DuressAlarm;
      panel.LPRMiscOptions.ReportingEvents2.IsReported = true;
      panel.LPRMiscOptions.ReportingEvents2.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents2.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
      panel.LPRMiscOptions.ReportingEvents3 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents3.LoggingEventType = LoggingEventTypes.HoldupAlarm;
      panel.LPRMiscOptions.ReportingEvents3.IsReported = true;
      panel.LPRMiscOptions.ReportingEvents3.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents3.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
      panel.LPRMiscOptions.ReportingEvents4 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents4.LoggingEventType = LoggingEventTypes.ExternalIntrusionAlarm;
      panel.LPRMiscOptions.ReportingEvents4.IsReported = true;
      panel.LPRMiscOptions.ReportingEvents4.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents4.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
      panel.LPRMiscOptions.ReportingEvents5 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents5.LoggingEventType = LoggingEventTypes.ExternalTamperAlarm;
      panel.LPRMiscOptions.ReportingEvents5.IsReported = true;
      panel.LPRMiscOptions.ReportingEvents5.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents5.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
      panel.LPRMiscOptions.ReportingEvents6 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents6.LoggingEventType = LoggingEventTypes.PanelSummaryIntrusionTrouble;
      panel.LPRMiscOptions.ReportingEvents6.IsReported = true;
      panel.LPRMiscOptions.ReportingEvents6.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents6.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
      panel.LPRMiscOptions.ReportingEvents7 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents7.LoggingEventType = LoggingEventTypes.PanelSummaryArmed;
      panel.LPRMiscOptions.ReportingEvents7.IsReported = true;
      panel.LPRMiscOptions.ReportingEvents7.InstallerReport = false;
      // Entry 7 is the only entry here with trigger action None; the other eight use Failure.
      panel.LPRMiscOptions.ReportingEvents7.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents8 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents8.LoggingEventType = LoggingEventTypes.ExternalFireAlarm;
      panel.LPRMiscOptions.ReportingEvents8.IsReported = true;
      // Entry 8 is the only entry with InstallerReport set to true.
      panel.LPRMiscOptions.ReportingEvents8.InstallerReport = true;
      panel.LPRMiscOptions.ReportingEvents8.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
      panel.LPRMiscOptions.ReportingEvents9 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents9.LoggingEventType = LoggingEventTypes.AmokAlarm;
      panel.LPRMiscOptions.ReportingEvents9.IsReported = true;
      panel.LPRMiscOptions.ReportingEvents9.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents9.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
    }


    /// <summary>
    /// Rebuilds all nine reporting event entries with the same event types in the same slots as
    /// CreateDefaultReportingEvents. Here IsReported and InstallerReport are false and the trigger
    /// action is None for every entry. Like that method, it needs LPRMiscOptions to exist.
    /// </summary>
    public static void SetReportingEventsAsFalse(MapSecurityPanel panel)
    {
      // Each slot keeps its default event type, so a later call to CreateDefaultReportingEvents
      // overwrites the same slots with matching types; only the flags and trigger action differ.
      panel.LPRMiscOptions.ReportingEvents1 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents1.LoggingEventType = LoggingEventTypes.ExternalSystemAlarm;
      panel.LPRMiscOptions.ReportingEvents1.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents1.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents1.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents2 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents2.LoggingEventType = LoggingEventTypes.DuressAlarm;
      panel.LPRMiscOptions.ReportingEvents2.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents2.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents2.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents3 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents3.LoggingEventType = LoggingEventTypes.HoldupAlarm;
      panel.LPRMiscOptions.ReportingEvents3.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents3.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents3.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents4 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents4.LoggingEventType = LoggingEventTypes.ExternalIntrusionAlarm;
      panel.LPRMiscOptions.ReportingEvents4.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents4.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents4.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents5 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents5.LoggingEventType = LoggingEventTypes.ExternalTamperAlarm;
      panel.LPRMiscOptions.ReportingEvents5.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents5.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents5.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents6 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents6.LoggingEventType = LoggingEventTypes.PanelSummaryIntrusionTrouble;
      panel.LPRMiscOptions.ReportingEvents6.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents6.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents6.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents7 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents7.LoggingEventType = LoggingEventTypes.PanelSummaryArmed;
      panel.LPRMiscOptions.ReportingEvents7.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents7.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents7.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents8 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents8.LoggingEventType = LoggingEventTypes.ExternalFireAlarm;
      panel.LPRMiscOptions.ReportingEvents8.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents8.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents8.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
      panel.LPRMiscOptions.ReportingEvents9 = new ReportingEvents();
      panel.LPRMiscOptions.ReportingEvents9.LoggingEventType = LoggingEventTypes.AmokAlarm;
      panel.LPRMiscOptions.ReportingEvents9.IsReported = false;
      panel.LPRMiscOptions.ReportingEvents9.InstallerReport = false;
      panel.LPRMiscOptions.ReportingEvents9.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
    }


    /// <summary>
    /// Every object below gets the panel in its constructor. None is returned or kept past this
    /// method, so their effect on the panel rests on those constructors. The three operation sets,
    /// area time models and access profiles pair up one to one: super, owner and standard.
    /// </summary>
    private static void CreateSampleUsers(MapSecurityPanel panel)
    {
      // Create operation sets
      OperationSet superEndUsers = new OperationSet(GlobalizedResourceManager.GetString("SuperEndUserPermissionSetName"), panel);
      // All is set before the single flags below. The later explicit assignments, including the
      // false ones for CPU restart, non-fire tamper and trouble acks and battery trouble, are
      // therefore the last values written to those flags.
      superEndUsers.ArmCategoryOperations.All = true;
      superEndUsers.EventCategoryOperations.All = true;
      superEndUsers.MaintenanceCategoryOperations.MayTestBell = true;
      superEndUsers.MaintenanceCategoryOperations.MayTestMotionDetectors = true;
      superEndUsers.StatusCategoryOperations.MayViewAreaStatus = true;
      superEndUsers.StatusCategoryOperations.MayViewDeviceStatus = true;
      superEndUsers.StatusCategoryOperations.MayViewAlarmCount = true;
      superEndUsers.StatusCategoryOperations.MayViewAlarmMemory = true;
      superEndUsers.StatusCategoryOperations.MayViewPanelHistory = true;
      superEndUsers.StatusCategoryOperations.MayViewPanelVersion = true;
      superEndUsers.StatusCategoryOperations.MayViewDuressAndHoldupAlarms = true;
      superEndUsers.EventCategoryOperations.MayClearMainPowerFailure = true;
      superEndUsers.EventCategoryOperations.MayClearATS = true;
      superEndUsers.EventCategoryOperations.MayClearCPURestart = false;

      // Acks for internal and non-internal non-fire alarms and silencing of non-fire are granted.
      // Tamper and trouble acks and battery trouble clearing stay false.
      superEndUsers.EventCategoryOperations.MayAckInternalAlarm = true;
      superEndUsers.EventCategoryOperations.MayAckNonInternalNonFireAlarm = true;
      superEndUsers.EventCategoryOperations.MayAckNonFireTamper = false;
      superEndUsers.EventCategoryOperations.MayAckNonFireTrouble = false;
      superEndUsers.EventCategoryOperations.MayClearBatteryTrouble = false;
      superEndUsers.EventCategoryOperations.MaySilenceNonFire = true;

      // Unlike the super and owner sets, the standard set never assigns All. It grants only chosen
      // arm operations (arm all delay, disarm area, internal program switch) and sets each event
      // and status flag on its own.
      OperationSet standardEndUsers = new OperationSet(GlobalizedResourceManager.GetString("StandardEndUserPermissionSetName"), panel);
      standardEndUsers.ArmCategoryOperations.MayArmAllDelay = true;
      standardEndUsers.ArmCategoryOperations.MayDisarmArea = true;
      standardEndUsers.ArmCategoryOperations.MaySwitchInternalProgramOnOff = true;
      standardEndUsers.EventCategoryOperations.MayAckInternalAlarm = true;
      standardEndUsers.EventCategoryOperations.MayAckNonInternalNonFireAlarm = true;
      standardEndUsers.EventCategoryOperations.MayAckNonFireTrouble = false;
      standardEndUsers.EventCategoryOperations.MayAckNonFireTamper = false;
      standardEndUsers.EventCategoryOperations.MaySilenceNonFire = true;
      standardEndUsers.EventCategoryOperations.MayClearBatteryTrouble = false;
      // Motion detector testing is the only maintenance operation granted to this set; bell
      // testing is not set here, unlike the super set.
      standardEndUsers.MaintenanceCategoryOperations.MayTestMotionDetectors = true;
      standardEndUsers.StatusCategoryOperations.MayViewAreaStatus = true;
      standardEndUsers.StatusCategoryOperations.MayViewDeviceStatus = true;
      standardEndUsers.StatusCategoryOperations.MayViewAlarmMemory = true;
      standardEndUsers.StatusCategoryOperations.MayViewAlarmCount = true;
      standardEndUsers.StatusCategoryOperations.MayViewPanelHistory = true;
      standardEndUsers.StatusCategoryOperations.MayViewDuressAndHoldupAlarms = true;

      standardEndUsers.EventCategoryOperations.MayClearMainPowerFailure = true;
      standardEndUsers.EventCategoryOperations.MayClearATS = true;
      standardEndUsers.EventCategoryOperations.MayClearCPURestart = false;

      // Broadest of the three sample sets. It sets All for the arm, event, status and user
      // categories, plus chosen maintenance, operations and remote service flags.
      OperationSet ownerEndUsers = new OperationSet(GlobalizedResourceManager.GetString("OwnerPermissionSetName"), panel);
      ownerEndUsers.ArmCategoryOperations.All = true;
      ownerEndUsers.EventCategoryOperations.All = true;
      ownerEndUsers.MaintenanceCategoryOperations.MayAdjustKeypadVolumeBacklight = true;
      ownerEndUsers.MaintenanceCategoryOperations.MayChangeOutputState = true;
      ownerEndUsers.MaintenanceCategoryOperations.MayTestBell = true;
      ownerEndUsers.MaintenanceCategoryOperations.MayTestMotionDetectors = true;
      ownerEndUsers.OperationsCategoryOperations.MayChangeSchedule = true;
      ownerEndUsers.OperationsCategoryOperations.MayEditBlockingTime = true;
      ownerEndUsers.StatusCategoryOperations.All = true;
      ownerEndUsers.UserCategoryOperations.All = true;
      ownerEndUsers.OperationsCategoryOperations.MayTurnWatchOnOff = true;
      ownerEndUsers.RemoteServiceCategoryOperations.MayAuthorizeManufactureUser = true;
      ownerEndUsers.RemoteServiceCategoryOperations.MayAuthorizeVALMEMEXUser = true;
      ownerEndUsers.EventCategoryOperations.MayClearMainPowerFailure = true;
      ownerEndUsers.EventCategoryOperations.MayClearATS = true;
      // The same event overrides as in the super set follow the All assignment, so CPU restart
      // clearing ends up false here as well.
      ownerEndUsers.EventCategoryOperations.MayClearCPURestart = false;

      ownerEndUsers.EventCategoryOperations.MayAckInternalAlarm = true;
      ownerEndUsers.EventCategoryOperations.MayAckNonInternalNonFireAlarm = true;
      ownerEndUsers.EventCategoryOperations.MayAckNonFireTamper = false;
      ownerEndUsers.EventCategoryOperations.MayAckNonFireTrouble = false;
      ownerEndUsers.EventCategoryOperations.MayClearBatteryTrouble = false;
      ownerEndUsers.EventCategoryOperations.MaySilenceNonFire = true;

      // Create day model sample objects
      DayModel day24HourDayModel = new DayModel(GlobalizedResourceManager.GetString("TwentyFourHourDayModelName"), panel);
      // Time takes hour, minute and second. The 24-hour model uses only its first interval,
      // running from 00:00:00 to 23:59:59.
      day24HourDayModel.FirstInterval.StartTime = new Time(0, 0, 0);
      day24HourDayModel.FirstInterval.StopTime = new Time(23, 59, 59);

      DayModel dayNormalWorkDayModel = new DayModel(GlobalizedResourceManager.GetString("NormalWorkdayDayModelName"), panel);
      // Regular workday runs from 08:00 to 20:00; the Friday model below ends earlier, at 16:00.
      dayNormalWorkDayModel.FirstInterval.StartTime = new Time(8, 0, 0);
      dayNormalWorkDayModel.FirstInterval.StopTime = new Time(20, 0, 0);

      DayModel dayFridayWorkDay = new DayModel(GlobalizedResourceManager.GetString("FridayWorkdayDayModelName"), panel);
      dayFridayWorkDay.FirstInterval.StartTime = new Time(8, 0, 0);
      dayFridayWorkDay.FirstInterval.StopTime = new Time(16, 0, 0);

      DayModel dayDeliveryTimeDayModel = new DayModel(GlobalizedResourceManager.GetString("DeliveryTimeDayModelName"), panel);
      // Delivery time is an early-morning window, from 04:00 to 08:00.
      dayDeliveryTimeDayModel.FirstInterval.StartTime = new Time(4, 0, 0);
      dayDeliveryTimeDayModel.FirstInterval.StopTime = new Time(8, 0, 0);

      DayModel dayWorkDayWithLunchDayModel = new DayModel(GlobalizedResourceManager.GetString("WorkDayWithLunchDayModelName"), panel);
      // Two intervals leave a one-hour gap: 08:00 to 11:30, then 12:30 to 16:00.
      dayWorkDayWithLunchDayModel.FirstInterval.StartTime = new Time(8, 0, 0);
      dayWorkDayWithLunchDayModel.FirstInterval.StopTime = new Time(11, 30, 0);
      dayWorkDayWithLunchDayModel.SecondInterval.StartTime = new Time(12, 30, 0);
      dayWorkDayWithLunchDayModel.SecondInterval.StopTime = new Time(16, 0, 0);

      DayModel dayServiceTimeDayModel = new DayModel(GlobalizedResourceManager.GetString("ServiceTimeDayModelName"), panel);
      // Service time uses both intervals around the working day: 06:00 to 08:00 and 16:00 to
      // 20:00.
      dayServiceTimeDayModel.FirstInterval.StartTime = new Time(6, 0, 0);
      dayServiceTimeDayModel.FirstInterval.StopTime = new Time(8, 0, 0);
      dayServiceTimeDayModel.SecondInterval.StartTime = new Time(16, 0, 0);
      dayServiceTimeDayModel.SecondInterval.StopTime = new Time(20, 0, 0);

      // No interval is set on this model, unlike every other day model here. It fills the
      // non-working days in the time models below.
      DayModel dayNoAccessDayModel = new DayModel(GlobalizedResourceManager.GetString("NoAccessDayModelName"), panel);

      DayModel daySaturdayWorkDay = new DayModel(GlobalizedResourceManager.GetString("SaturdayWorkdayDayModelName"), panel);
      daySaturdayWorkDay.FirstInterval.StartTime = new Time(8, 0, 0);
      daySaturdayWorkDay.FirstInterval.StopTime = new Time(13, 0, 0);

      // Create Holidays
      AddGermanHolidays(panel, day24HourDayModel);

      // Create timemodels
      DateTime referenceDate = DateTime.Today.AddDays((1 - (int)DateTime.Today.DayOfWeek));

      // All day every day
      TimeModel timeAllDayEveryDay = new TimeModel(GlobalizedResourceManager.GetString("AllDayEveryDayTimeModelName"), panel);
      // This model and the four below each get exactly seven TimeModelDay entries. Here all seven
      // use the 24-hour day model, the same model the holidays were given.
      timeAllDayEveryDay.IgnoreSpecialDays = true;
      // The reference date is always a Monday, because DayOfWeek counts Sunday as 0. On a
      // Wednesday (3), 1 - 3 = -2 days gives that week's Monday; on a Sunday (0) it adds 1 day,
      // giving the following Monday. All five time models share this date.
      timeAllDayEveryDay.ReferenceDate = referenceDate;

      for (int i = 0; i < 7; i++)
      {
        timeAllDayEveryDay.AddTimeModelDay(new TimeModelDay(day24HourDayModel, 1));
      }

      // Office days
      TimeModel timeOfficeDays = new TimeModel(GlobalizedResourceManager.GetString("OfficeDaysTimeModelName"), panel);
      // The office days and office days plus holidays models have the same seven entries: four
      // normal workdays, one Friday workday and two no-access days. They differ only in
      // IgnoreSpecialDays, which is false here and true in the next model.
      timeOfficeDays.IgnoreSpecialDays = false;
      timeOfficeDays.ReferenceDate = referenceDate;

      for (int i = 0; i < 4; i++)
      {
        // The first four entries use the 08:00 to 20:00 normal workday model.
        timeOfficeDays.AddTimeModelDay(new TimeModelDay(dayNormalWorkDayModel, 1));
      }

      // The fifth entry uses the shorter 08:00 to 16:00 Friday model; the sixth and seventh are
      // no-access days.
      timeOfficeDays.AddTimeModelDay(new TimeModelDay(dayFridayWorkDay, 1));
      timeOfficeDays.AddTimeModelDay(new TimeModelDay(dayNoAccessDayModel, 1));
      timeOfficeDays.AddTimeModelDay(new TimeModelDay(dayNoAccessDayModel, 1));

      // Office days plus holidays
      TimeModel timeOfficePlusHolidays = new TimeModel(GlobalizedResourceManager.GetString("OfficeDaysPlusHolidaysTimeModelName"), panel);
      // Set to true here, where the office days model above uses false; the day entries are
      // identical.
      timeOfficePlusHolidays.IgnoreSpecialDays = true;
      timeOfficePlusHolidays.ReferenceDate = referenceDate;

      for (int i = 0; i < 4; i++)
      {
        timeOfficePlusHolidays.AddTimeModelDay(new TimeModelDay(dayNormalWorkDayModel, 1));
      }

      timeOfficePlusHolidays.AddTimeModelDay(new TimeModelDay(dayFridayWorkDay, 1));
      timeOfficePlusHolidays.AddTimeModelDay(new TimeModelDay(dayNoAccessDayModel, 1));
      timeOfficePlusHolidays.AddTimeModelDay(new TimeModelDay(dayNoAccessDayModel, 1));

      // Six days no sunday no holidays
      TimeModel timeSixDaysNoSundayNoHolidays = new TimeModel(GlobalizedResourceManager.GetString("SixDaysNoSundayNoHolidaysTimeModelName"), panel);
      // The two six-day models share the same entries: four workdays, Friday, Saturday from 08:00
      // to 13:00, and one no-access day. They differ only in IgnoreSpecialDays, which is false
      // here and true in the next model.
      timeSixDaysNoSundayNoHolidays.IgnoreSpecialDays = false;
      timeSixDaysNoSundayNoHolidays.ReferenceDate = referenceDate;

      for (int i = 0; i < 4; i++)
      {
        timeSixDaysNoSundayNoHolidays.AddTimeModelDay(new TimeModelDay(dayNormalWorkDayModel, 1));
      }

      timeSixDaysNoSundayNoHolidays.AddTimeModelDay(new TimeModelDay(dayFridayWorkDay, 1));
      // The Saturday workday takes the sixth slot, so only the seventh entry is a no-access day.
      timeSixDaysNoSundayNoHolidays.AddTimeModelDay(new TimeModelDay(daySaturdayWorkDay, 1));
      timeSixDaysNoSundayNoHolidays.AddTimeModelDay(new TimeModelDay(dayNoAccessDayModel, 1));

      // Six Days no Holidays
      TimeModel timeSixDaysNoHolidays = new TimeModel(GlobalizedResourceManager.GetString("SixDaysNoHolidaysTimeModelName"), panel);
      timeSixDaysNoHolidays.IgnoreSpecialDays = true;
      timeSixDaysNoHolidays.ReferenceDate = referenceDate;

      for (int i = 0; i < 4; i++)
      {
        timeSixDaysNoHolidays.AddTimeModelDay(new TimeModelDay(dayNormalWorkDayModel, 1));
      }

      timeSixDaysNoHolidays.AddTimeModelDay(new TimeModelDay(dayFridayWorkDay, 1));
      timeSixDaysNoHolidays.AddTimeModelDay(new TimeModelDay(daySaturdayWorkDay, 1));
      timeSixDaysNoHolidays.AddTimeModelDay(new TimeModelDay(dayNoAccessDayModel, 1));

      // Area timemodels
      AreaTimeModel superUserAreaTimeModel = new AreaTimeModel(GlobalizedResourceManager.GetString("SuperUserAreaTimeModelName"), panel, superEndUsers, null, null, null, null);
      // Each area time model binds one operation set. The four trailing arguments are passed as
      // null for all three models, and for the installer's model too.
      AreaTimeModel ownerAreaTimeModel = new AreaTimeModel(GlobalizedResourceManager.GetString("OwnerAreaTimeModelName"), panel, ownerEndUsers, null, null, null, null);
      AreaTimeModel standardAreaTimeModel = new AreaTimeModel(GlobalizedResourceManager.GetString("StandardUserAreaTimeModelName"), panel, standardEndUsers, null, null, null, null);

      // Access profiles
      AccessProfile accessProfileSuperuser = new AccessProfile(GlobalizedResourceManager.GetString("SuperUserAccessProfileName"), panel);
      // Each access profile holds exactly one area time model, which completes the chain from
      // profile to area time model to operation set.
      accessProfileSuperuser.AddAreaTimeModel(superUserAreaTimeModel);

      AccessProfile accessProfileOwner = new AccessProfile(GlobalizedResourceManager.GetString("OwnerAccessProfileName"), panel);
      accessProfileOwner.AddAreaTimeModel(ownerAreaTimeModel);

      AccessProfile accessProfileStandard = new AccessProfile(GlobalizedResourceManager.GetString("StandardUserAccessProfileName"), panel);
      accessProfileStandard.AddAreaTimeModel(standardAreaTimeModel);
    }


    /// <summary>
    /// Builds the default installer: an operation set holding every operation id from 1 to 107, an
    /// area time model and access profile around it, and one panel user with a passcode. Unlike
    /// CreateSampleUsers, it creates no day models, time models or holidays.
    /// </summary>
    private static void CreateDefaultUsers(MapSecurityPanel panel)
    {
      #region Default Installer

      List<int> allOperations = new List<int>();
      // The loop bound is inclusive, so the list holds 107 ids, 1 through 107. Changing this count
      // changes which ids SetOperationsByIds receives.
      int totalNumberOfOperations = 107;
      for (int i = 1; i <= totalNumberOfOperations; i++)
        allOperations.Add(i);

      OperationSet installer = new OperationSet(GlobalizedResourceManager.GetString("InstallerPermissionSetName"), panel);
      installer.SetOperationsByIds(allOperations);
      // The installer flag is set after the ids have been applied, on the same operation set.
      installer.IsInstallerPermissionSet = true;

      AreaTimeModel installerAreaTimeModel = new AreaTimeModel(GlobalizedResourceManager.GetString("InstallerAreaTimeModelName"), panel, installer, null, null, null, null);

      // This AccessProfile overload takes an extra integer, 4, between the name and the panel; the
      // sample profiles use the two-argument form.
      AccessProfile accessProfileInstaller = new AccessProfile(GlobalizedResourceManager.GetString("InstallerAccessProfileName"), 4, panel);
      accessProfileInstaller.AddAreaTimeModel(installerAreaTimeModel);

      // One DateTime value, 1 January 1970, is reused for both auto-activation dates on the user
      // and for both dates on the passcode.
      DateTime unknownInactivationDate = new DateTime(1970, 1, 1);
      PanelUser installerUser = new PanelUser("000004", accessProfileInstaller, panel);
      installerUser.UserType = UserTypes.IxdalinInstaller;
      installerUser.UserFirstName = GlobalizedResourceManager.GetString("DefaultInstallerUserName");
      // The same six-digit id string passed to the PanelUser constructor is reused as the user's
      // last name.
      installerUser.UserLastName = "000004";
      installerUser.AutoActivateDate = unknownInactivationDate;
      installerUser.AutoInactivateDate = unknownInactivationDate;
      installerUser.Language = UserLanguageTypes.DeDE;
      // The passcode is created last, after the user's other properties are set, and gets the user
      // itself as its final argument.
      installerUser.Pin = new PanelUserPasscode("0969594", unknownInactivationDate, unknownInactivationDate, installerUser);

      #endregion
    }

    /// <summary>
    /// Adds twelve fixed-date holidays, each Yearly with a one-day duration and WeekdayTypes.Any.
    /// All of them point to the given day model, which is the 24-hour model when called from
    /// CreateSampleUsers.
    /// </summary>
    private static void AddGermanHolidays(MapSecurityPanel panel, DayModel dayModel)
    {
      DateTime dtHoliday;
      int duration = 1;
      // The year is read once from the local clock, so all twelve start dates fall in the same
      // year, the one current when the method runs.
      int currentYear = DateTime.Now.Year;

      // Neujahr
      dtHoliday = new DateTime(currentYear, 1, 1);
      // The new Holiday is not assigned to anything; the panel goes into its constructor. The same
      // date is passed both as the holiday date and again after WeekdayTypes.Any.
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.NewYearsDay"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Heilige drei Könige
      dtHoliday = new DateTime(currentYear, 1, 6);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.Epiphany"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Tag der Arbeit      
      dtHoliday = new DateTime(currentYear, 5, 1);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.LabourDay"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Augsburger Friedensfeier
      dtHoliday = new DateTime(currentYear, 8, 8);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.PeaceFestival"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Mariä Himmelfahrt
      dtHoliday = new DateTime(currentYear, 8, 15);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.AssumptionDay"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Tag der Deutschen Einheit 
      dtHoliday = new DateTime(currentYear, 10, 3);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.GermanUnityDay"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Reformationstag
      dtHoliday = new DateTime(currentYear, 10, 31);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.ReformationDay"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Allerheiligen
      dtHoliday = new DateTime(currentYear, 11, 1);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.AllSaintsDay"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Heiligabend       
      dtHoliday = new DateTime(currentYear, 12, 24);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.ChristmasEve"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // 1. Weihnachtstag
      dtHoliday = new DateTime(currentYear, 12, 25);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.Christmas"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // 2. Weihnachtstag
      dtHoliday = new DateTime(currentYear, 12, 26);
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.StStephensDay"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));

      // Silvester     
      dtHoliday = new DateTime(currentYear, 12, 31);
      // Last of the twelve holidays. Display names come from resource keys and so follow the
      // resource culture, while the month and day stay fixed in code.
      new Holiday(GlobalizedResourceManager.GetString("HolidayLabel.NewYearsEve"), panel, dayModel, HolidayFrequencyTypes.Yearly, duration, dtHoliday, WeekdayTypes.Any, dtHoliday, dtHoliday.AddDays(-1));
    }
  }
}
