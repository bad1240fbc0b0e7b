/*
 * Fills in the session's current panel with preset configuration: fire, non-silent holdup and two
 * amok point types, each carrying a table of logical-state triggers; reporting entries for fire
 * and amok in LPRMiscOptions; and extra logging events filed into named event groups. Every method
 * reaches the panel through ValmemexSession.CurrentPanel at each access instead of keeping a local
 * reference, so the panel that is current at that moment is the one changed. Each point type is
 * finished, with flags set and triggers attached, before it is handed to AddPointTypes. The
 * logging-event methods need their target event groups to exist already in EventGroupsListPP. None
 * of the methods returns a value; their only effect is on the panel.
 */
using System.ComponentModel.Design;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        /// <summary>
        /// Builds three fire point types: bypassable, non-bypassable and feedback. Each is created
        /// against ValmemexSession.CurrentPanel and added to that same panel, so the session's current
        /// panel must be set and must not change during the call.
        /// </summary>
        private void AddPointTypesForFire()
        {
            // The same LSBaseNameTypes member is passed both as the type and, through
            // LSBaseNameOptions.ConvertToString, as the display name, so the two cannot drift
            // apart. Passing CurrentPanel ties the new point type to the panel it is later added
            // to at the end of this block.
            LSPointTypes lspFire = new LSPointTypes(LSBaseNameTypes.FireBypassable, LSBaseNameOptions.ConvertToString(LSBaseNameTypes.FireBypassable), ValmemexSession.CurrentPanel);
            // The three fire types share Retriggerable No, Latch Yes and ReadyToArm No. ByPass is
            // the only flag that separates the bypassable type from the non-bypassable one further
            // down.
            lspFire.ByPass = YesNoTypes.Yes;
            lspFire.Retriggerable = YesNoTypes.No;
            lspFire.Latch = YesNoTypes.Yes;
            lspFire.ReadyToArm = YesNoTypes.No;
            // All five point types built in this file use this same pair of generic trigger
            // settings. Changing one of them here affects only this fire type, because each block
            // sets the pair on its own object.
            lspFire.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;
            lspFire.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;

            // Each CLogicalStateTrigger pairs one logical state with three responses:
            // DisarmedResponse, IParmedResponse and ArmedResponse. In the Normal row all three are
            // None, so returning to Normal raises nothing in any arming mode.
            CLogicalStateTrigger ltLogItem1Fire = new CLogicalStateTrigger();
            ltLogItem1Fire.LogicalState = LogicalStatesTypes.Normal;
            ltLogItem1Fire.DisarmedResponse = TriggerTypes.None;
            ltLogItem1Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem1Fire.ArmedResponse = TriggerTypes.None;
            lspFire.LTrigger1 = ltLogItem1Fire;

            // The two system-trouble rows raise an event only in ArmedResponse. The disarmed and
            // IParmed columns stay None, so these states are reported only while the point is
            // armed.
            CLogicalStateTrigger ltLogItem2Fire = new CLogicalStateTrigger();
            ltLogItem2Fire.LogicalState = LogicalStatesTypes.InSystemTrouble;
            ltLogItem2Fire.DisarmedResponse = TriggerTypes.None;
            ltLogItem2Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem2Fire.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;
            lspFire.LTrigger2 = ltLogItem2Fire;

            CLogicalStateTrigger ltLogItem3Fire = new CLogicalStateTrigger();
            ltLogItem3Fire.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;
            ltLogItem3Fire.DisarmedResponse = TriggerTypes.None;
            ltLogItem3Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem3Fire.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;
            lspFire.LTrigger3 = ltLogItem3Fire;

            // From this row down, the fire rows follow one pattern: an Internal... trigger when
            // disarmed, the matching External... trigger when armed, and None for IParmed. For
            // example, a Trouble state raises InternalFireTrouble while disarmed and
            // ExternalFireTrouble while armed.
            CLogicalStateTrigger ltLogItem4Fire = new CLogicalStateTrigger();
            ltLogItem4Fire.LogicalState = LogicalStatesTypes.Trouble;
            ltLogItem4Fire.DisarmedResponse = TriggerTypes.InternalFireTrouble;
            ltLogItem4Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem4Fire.ArmedResponse = TriggerTypes.ExternalFireTrouble;
            lspFire.LTrigger4 = ltLogItem4Fire;

            // Optical, thermal and chemical troubles each get their own trigger pair instead of
            // the generic fire trouble. This keeps the sensing channel visible in what is raised.
            CLogicalStateTrigger ltLogItem5Fire = new CLogicalStateTrigger();
            ltLogItem5Fire.LogicalState = LogicalStatesTypes.OpticalTrouble;
            ltLogItem5Fire.DisarmedResponse = TriggerTypes.InternalFireTroubleOptical;
            ltLogItem5Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem5Fire.ArmedResponse = TriggerTypes.ExternalFireTroubleOptical;
            lspFire.LTrigger5 = ltLogItem5Fire;

            CLogicalStateTrigger ltLogItem6Fire = new CLogicalStateTrigger();
            ltLogItem6Fire.LogicalState = LogicalStatesTypes.ThermalTrouble;
            ltLogItem6Fire.DisarmedResponse = TriggerTypes.InternalFireTroubleThermal;
            ltLogItem6Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem6Fire.ArmedResponse = TriggerTypes.ExternalFireTroubleThermal;
            lspFire.LTrigger6 = ltLogItem6Fire;

            CLogicalStateTrigger ltLogItem7Fire = new CLogicalStateTrigger();
            ltLogItem7Fire.LogicalState = LogicalStatesTypes.ChemicalTrouble;
            ltLogItem7Fire.DisarmedResponse = TriggerTypes.InternalFireTroubleChemical;
            ltLogItem7Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem7Fire.ArmedResponse = TriggerTypes.ExternalFireTroubleChemical;
            lspFire.LTrigger7 = ltLogItem7Fire;

            // The four Active rows, the plain one and the optical, thermal and chemical ones, all
            // map to the same InternalFireAlarm and ExternalFireAlarm pair. Any sensing channel
            // going active therefore raises the same fire alarm, unlike the trouble rows, which
            // keep the channels apart.
            CLogicalStateTrigger ltLogItem8Fire = new CLogicalStateTrigger();
            ltLogItem8Fire.LogicalState = LogicalStatesTypes.Active;
            ltLogItem8Fire.DisarmedResponse = TriggerTypes.InternalFireAlarm;
            ltLogItem8Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem8Fire.ArmedResponse = TriggerTypes.ExternalFireAlarm;
            lspFire.LTrigger8 = ltLogItem8Fire;

            CLogicalStateTrigger ltLogItem9Fire = new CLogicalStateTrigger();
            ltLogItem9Fire.LogicalState = LogicalStatesTypes.ActiveOptical;
            ltLogItem9Fire.DisarmedResponse = TriggerTypes.InternalFireAlarm;
            ltLogItem9Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem9Fire.ArmedResponse = TriggerTypes.ExternalFireAlarm;
            lspFire.LTrigger9 = ltLogItem9Fire;

            CLogicalStateTrigger ltLogItem10Fire = new CLogicalStateTrigger();
            ltLogItem10Fire.LogicalState = LogicalStatesTypes.ActiveThermal;
            ltLogItem10Fire.DisarmedResponse = TriggerTypes.InternalFireAlarm;
            ltLogItem10Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem10Fire.ArmedResponse = TriggerTypes.ExternalFireAlarm;
            lspFire.LTrigger10 = ltLogItem10Fire;

            CLogicalStateTrigger ltLogItem11Fire = new CLogicalStateTrigger();
            ltLogItem11Fire.LogicalState = LogicalStatesTypes.ActiveChemical;
            ltLogItem11Fire.DisarmedResponse = TriggerTypes.InternalFireAlarm;
            ltLogItem11Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem11Fire.ArmedResponse = TriggerTypes.ExternalFireAlarm;
            lspFire.LTrigger11 = ltLogItem11Fire;

            // The Tamper row raises the system tamper alarm instead of a fire-specific trigger. It
            // is the last of the twelve slots filled for this type.
            CLogicalStateTrigger ltLogItem12Fire = new CLogicalStateTrigger();
            ltLogItem12Fire.LogicalState = LogicalStatesTypes.Tamper;
            ltLogItem12Fire.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem12Fire.IParmedResponse = TriggerTypes.None;
            ltLogItem12Fire.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lspFire.LTrigger12 = ltLogItem12Fire;
            // The point type is added only after all twelve LTrigger slots are assigned.
            // AddPointTypes receives a complete object, and the later blocks build separate
            // objects instead of reusing lspFire.
            ValmemexSession.CurrentPanel.AddPointTypes(lspFire);

            // Built the same way as lspFire, with the FireNonBypassable base name. Among the
            // flags, only ByPass differs, and here it is No.
            LSPointTypes lspFireNonBypassable = new LSPointTypes(LSBaseNameTypes.FireNonBypassable, LSBaseNameOptions.ConvertToString(LSBaseNameTypes.FireNonBypassable), ValmemexSession.CurrentPanel);
            lspFireNonBypassable.ByPass = YesNoTypes.No;
            lspFireNonBypassable.Retriggerable = YesNoTypes.No;
            lspFireNonBypassable.Latch = YesNoTypes.Yes;
            lspFireNonBypassable.ReadyToArm = YesNoTypes.No;
            lspFireNonBypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;
            lspFireNonBypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;
            // The twelve triggers below copy the bypassable table row for row. If the two types
            // should stay identical apart from ByPass, any edit to one table must be repeated in
            // the other.
            CLogicalStateTrigger ltLogItem1FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem1FireNonBypassable.LogicalState = LogicalStatesTypes.Normal;
            ltLogItem1FireNonBypassable.DisarmedResponse = TriggerTypes.None;
            ltLogItem1FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem1FireNonBypassable.ArmedResponse = TriggerTypes.None;
            lspFireNonBypassable.LTrigger1 = ltLogItem1FireNonBypassable;
            CLogicalStateTrigger ltLogItem2FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem2FireNonBypassable.LogicalState = LogicalStatesTypes.InSystemTrouble;
            ltLogItem2FireNonBypassable.DisarmedResponse = TriggerTypes.None;
            ltLogItem2FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem2FireNonBypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;
            lspFireNonBypassable.LTrigger2 = ltLogItem2FireNonBypassable;
            CLogicalStateTrigger ltLogItem3FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem3FireNonBypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;
            ltLogItem3FireNonBypassable.DisarmedResponse = TriggerTypes.None;
            ltLogItem3FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem3FireNonBypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;
            lspFireNonBypassable.LTrigger3 = ltLogItem3FireNonBypassable;
            CLogicalStateTrigger ltLogItem4FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem4FireNonBypassable.LogicalState = LogicalStatesTypes.Trouble;
            ltLogItem4FireNonBypassable.DisarmedResponse = TriggerTypes.InternalFireTrouble;
            ltLogItem4FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem4FireNonBypassable.ArmedResponse = TriggerTypes.ExternalFireTrouble;
            lspFireNonBypassable.LTrigger4 = ltLogItem4FireNonBypassable;
            CLogicalStateTrigger ltLogItem5FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem5FireNonBypassable.LogicalState = LogicalStatesTypes.OpticalTrouble;
            ltLogItem5FireNonBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleOptical;
            ltLogItem5FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem5FireNonBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleOptical;
            lspFireNonBypassable.LTrigger5 = ltLogItem5FireNonBypassable;
            CLogicalStateTrigger ltLogItem6FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem6FireNonBypassable.LogicalState = LogicalStatesTypes.ThermalTrouble;
            ltLogItem6FireNonBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleThermal;
            ltLogItem6FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem6FireNonBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleThermal;
            lspFireNonBypassable.LTrigger6 = ltLogItem6FireNonBypassable;
            CLogicalStateTrigger ltLogItem7FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem7FireNonBypassable.LogicalState = LogicalStatesTypes.ChemicalTrouble;
            ltLogItem7FireNonBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleChemical;
            ltLogItem7FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem7FireNonBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleChemical;
            lspFireNonBypassable.LTrigger7 = ltLogItem7FireNonBypassable;
            CLogicalStateTrigger ltLogItem8FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem8FireNonBypassable.LogicalState = LogicalStatesTypes.Active;
            ltLogItem8FireNonBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;
            ltLogItem8FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem8FireNonBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;
            lspFireNonBypassable.LTrigger8 = ltLogItem8FireNonBypassable;
            CLogicalStateTrigger ltLogItem9FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem9FireNonBypassable.LogicalState = LogicalStatesTypes.ActiveOptical;
            ltLogItem9FireNonBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;
            ltLogItem9FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem9FireNonBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;
            lspFireNonBypassable.LTrigger9 = ltLogItem9FireNonBypassable;
            CLogicalStateTrigger ltLogItem10FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem10FireNonBypassable.LogicalState = LogicalStatesTypes.ActiveThermal;
            ltLogItem10FireNonBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;
            ltLogItem10FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem10FireNonBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;
            lspFireNonBypassable.LTrigger10 = ltLogItem10FireNonBypassable;
            CLogicalStateTrigger ltLogItem11FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem11FireNonBypassable.LogicalState = LogicalStatesTypes.ActiveChemical;
            ltLogItem11FireNonBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;
            ltLogItem11FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem11FireNonBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;
            lspFireNonBypassable.LTrigger11 = ltLogItem11FireNonBypassable;
            CLogicalStateTrigger ltLogItem12FireNonBypassable = new CLogicalStateTrigger();
            ltLogItem12FireNonBypassable.LogicalState = LogicalStatesTypes.Tamper;
            ltLogItem12FireNonBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem12FireNonBypassable.IParmedResponse = TriggerTypes.None;
            ltLogItem12FireNonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lspFireNonBypassable.LTrigger12 = ltLogItem12FireNonBypassable;
            // This is added as its own object, with its own trigger instances. No
            // CLogicalStateTrigger is shared with lspFire.
            ValmemexSession.CurrentPanel.AddPointTypes(lspFireNonBypassable);

            // The feedback type uses the same four flag values as the bypassable fire type,
            // including ByPass Yes. Its trigger table is shorter and maps its states differently.
            LSPointTypes lspFireFeedback = new LSPointTypes(LSBaseNameTypes.FireFeedback, LSBaseNameOptions.ConvertToString(LSBaseNameTypes.FireFeedback), ValmemexSession.CurrentPanel);
            lspFireFeedback.ByPass = YesNoTypes.Yes;
            lspFireFeedback.Retriggerable = YesNoTypes.No;
            lspFireFeedback.Latch = YesNoTypes.Yes;
            lspFireFeedback.ReadyToArm = YesNoTypes.No;
            lspFireFeedback.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;
            lspFireFeedback.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;

            // The Normal, InSystemTrouble and InitializationSystemTrouble rows match the other
            // fire tables exactly. Only the rows from slot 4 on differ.
            CLogicalStateTrigger ltLogItem1FireFeedback = new CLogicalStateTrigger();
            ltLogItem1FireFeedback.LogicalState = LogicalStatesTypes.Normal;
            ltLogItem1FireFeedback.DisarmedResponse = TriggerTypes.None;
            ltLogItem1FireFeedback.IParmedResponse = TriggerTypes.None;
            ltLogItem1FireFeedback.ArmedResponse = TriggerTypes.None;
            lspFireFeedback.LTrigger1 = ltLogItem1FireFeedback;

            CLogicalStateTrigger ltLogItem2FireFeedback = new CLogicalStateTrigger();
            ltLogItem2FireFeedback.LogicalState = LogicalStatesTypes.InSystemTrouble;
            ltLogItem2FireFeedback.DisarmedResponse = TriggerTypes.None;
            ltLogItem2FireFeedback.IParmedResponse = TriggerTypes.None;
            ltLogItem2FireFeedback.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;
            lspFireFeedback.LTrigger2 = ltLogItem2FireFeedback;

            CLogicalStateTrigger ltLogItem3FireFeedback = new CLogicalStateTrigger();
            ltLogItem3FireFeedback.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;
            ltLogItem3FireFeedback.DisarmedResponse = TriggerTypes.None;
            ltLogItem3FireFeedback.IParmedResponse = TriggerTypes.None;
            ltLogItem3FireFeedback.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;
            lspFireFeedback.LTrigger3 = ltLogItem3FireFeedback;

            // Here Trouble raises the supervisory fire trouble pair
            // (InternalFireSupervisoryTrouble when disarmed, ExternalFireSupervisoryTrouble when
            // armed) instead of the plain fire trouble pair the other two fire types use.
            CLogicalStateTrigger ltLogItem4FireFeedback = new CLogicalStateTrigger();
            ltLogItem4FireFeedback.LogicalState = LogicalStatesTypes.Trouble;
            ltLogItem4FireFeedback.DisarmedResponse = TriggerTypes.InternalFireSupervisoryTrouble;
            ltLogItem4FireFeedback.IParmedResponse = TriggerTypes.None;
            ltLogItem4FireFeedback.ArmedResponse = TriggerTypes.ExternalFireSupervisoryTrouble;
            lspFireFeedback.LTrigger4 = ltLogItem4FireFeedback;

            // Active maps to None in all three columns. Unlike the other fire types, a feedback
            // point going active raises no trigger.
            CLogicalStateTrigger ltLogItem5FireFeedback = new CLogicalStateTrigger();
            ltLogItem5FireFeedback.LogicalState = LogicalStatesTypes.Active;
            ltLogItem5FireFeedback.DisarmedResponse = TriggerTypes.None;
            ltLogItem5FireFeedback.IParmedResponse = TriggerTypes.None;
            ltLogItem5FireFeedback.ArmedResponse = TriggerTypes.None;
            lspFireFeedback.LTrigger5 = ltLogItem5FireFeedback;

            // Tamper sits in slot 6 here, not slot 12, because this table has no optical, thermal
            // or chemical rows. LTrigger7 to LTrigger12 are never assigned for this type, so they
            // keep whatever values LSPointTypes gives them.
            CLogicalStateTrigger ltLogItem6FireFeedback = new CLogicalStateTrigger();
            ltLogItem6FireFeedback.LogicalState = LogicalStatesTypes.Tamper;
            ltLogItem6FireFeedback.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem6FireFeedback.IParmedResponse = TriggerTypes.None;
            ltLogItem6FireFeedback.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lspFireFeedback.LTrigger6 = ltLogItem6FireFeedback;

            // This is the last of the three AddPointTypes calls in the method. Each fire type
            // reaches the panel at its own call, so if the method stops partway, the panel keeps
            // the types added before that point.
            ValmemexSession.CurrentPanel.AddPointTypes(lspFireFeedback);
        }

        /// <summary>
        /// Writes one reporting output set and one reporting event entry for external fire alarms
        /// into the current panel's LPRMiscOptions. It touches the numbered slots
        /// ReportingOutputSet6 and ReportingEvents8 only.
        /// </summary>
        private void AddReportingEventAndOutputForFire()
        {
            // Assigning a new ReportingOutputSet replaces any object already in slot 6, so earlier
            // settings in that slot are lost. The properties below are set on the new object, read
            // back through the same path each time.
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6 = new ReportingOutputSet();
            // The output is bound to EventTypes.ExternalFireAlarm. It shares its name with the
            // TriggerTypes and LoggingEventTypes members used elsewhere in this file, but it
            // belongs to a different enum type.
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent = EventTypes.ExternalFireAlarm;
            // Default state Low, no line restoral event, and automatic pulse for line status
            // restoral. These are the only four properties this method sets on the output set.
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.DefaultState = DefaultStateTypes.Low;
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.LineRestoralEvent = EventRestoralTypes.None;
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.LineStatusRestoral = LineStatusRestoralTypes.AutomaticPulse;

            // Slot 8 of the reporting events is replaced the same way, so a previous
            // ReportingEvents object there is discarded.
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8 = new ReportingEvents();
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType = LoggingEventTypes.ExternalFireAlarm;
            // Fire alarms are reported both normally and in installer mode, whereas the amok entry
            // in slot 9 sets InstallerReport to false.
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.IsReported = true;
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.InstallerReport = true;
            // The detect-reported trigger action is Failure, the same value used for the amok
            // entry in ReportingEvents9.
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
        }

        /// <summary>
        /// Adds one point type, HoldupNonSilent, to the current panel. Its table has seven
        /// triggers, and its alarm rows raise the holdup alarm whatever the arming state.
        /// </summary>
        private void AddHolupNonSilentPointTypes()
        {
            LSPointTypes lsHoldupNonSilent = new LSPointTypes(LSBaseNameTypes.HoldupNonSilent, LSBaseNameOptions.ConvertToString(LSBaseNameTypes.HoldupNonSilent), ValmemexSession.CurrentPanel);
            // Only ReadyToArm and the two generic trigger settings are set here. ByPass,
            // Retriggerable and Latch are left at the values LSPointTypes gives them, whereas the
            // fire types set them explicitly.
            lsHoldupNonSilent.ReadyToArm = YesNoTypes.Yes;
            lsHoldupNonSilent.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;
            lsHoldupNonSilent.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;

            // Slot order differs from the fire tables: the two system-trouble rows come first and
            // Normal is third. The logical state is stored in each trigger, so which slot holds
            // which state follows from these assignments and not from a fixed layout.
            CLogicalStateTrigger ltLogItem1HoldupNonSilent = new CLogicalStateTrigger();
            ltLogItem1HoldupNonSilent.LogicalState = LogicalStatesTypes.InSystemTrouble;
            ltLogItem1HoldupNonSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem1HoldupNonSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem1HoldupNonSilent.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;
            lsHoldupNonSilent.LTrigger1 = ltLogItem1HoldupNonSilent;

            CLogicalStateTrigger ltLogItem2HoldupNonSilent = new CLogicalStateTrigger();
            ltLogItem2HoldupNonSilent.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;
            ltLogItem2HoldupNonSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem2HoldupNonSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem2HoldupNonSilent.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;
            lsHoldupNonSilent.LTrigger2 = ltLogItem2HoldupNonSilent;

            CLogicalStateTrigger ltLogItem3HoldupNonSilent = new CLogicalStateTrigger();
            ltLogItem3HoldupNonSilent.LogicalState = LogicalStatesTypes.Normal;
            ltLogItem3HoldupNonSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem3HoldupNonSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem3HoldupNonSilent.ArmedResponse = TriggerTypes.None;
            lsHoldupNonSilent.LTrigger3 = ltLogItem3HoldupNonSilent;

            // Active raises ExternalIntrusionHoldupAlarm in all three columns, so a holdup point
            // alarms externally even when the panel is disarmed. The fire types use separate
            // internal and external triggers instead.
            CLogicalStateTrigger ltLogItem4HoldupNonSilent = new CLogicalStateTrigger();
            ltLogItem4HoldupNonSilent.LogicalState = LogicalStatesTypes.Active;
            ltLogItem4HoldupNonSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;
            ltLogItem4HoldupNonSilent.IParmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;
            ltLogItem4HoldupNonSilent.ArmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;
            lsHoldupNonSilent.LTrigger4 = ltLogItem4HoldupNonSilent;

            // Trouble is mapped exactly like Active, so a holdup point in trouble also raises the
            // holdup alarm in every mode.
            CLogicalStateTrigger ltLogItem5HoldupNonSilent = new CLogicalStateTrigger();
            ltLogItem5HoldupNonSilent.LogicalState = LogicalStatesTypes.Trouble;
            ltLogItem5HoldupNonSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;
            ltLogItem5HoldupNonSilent.IParmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;
            ltLogItem5HoldupNonSilent.ArmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;
            lsHoldupNonSilent.LTrigger5 = ltLogItem5HoldupNonSilent;

            // Tamper raises the internal tamper alarm when disarmed and IParmed, and the external
            // tamper alarm only when armed. Unlike the fire tables, the IParmed column here is not
            // None.
            CLogicalStateTrigger ltLogItem6HoldupNonSilent = new CLogicalStateTrigger();
            ltLogItem6HoldupNonSilent.LogicalState = LogicalStatesTypes.Tamper;
            ltLogItem6HoldupNonSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem6HoldupNonSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem6HoldupNonSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lsHoldupNonSilent.LTrigger6 = ltLogItem6HoldupNonSilent;

            // A missing device is treated the same as tamper, with the same three responses.
            CLogicalStateTrigger ltLogItem7HoldupNonSilent = new CLogicalStateTrigger();
            ltLogItem7HoldupNonSilent.LogicalState = LogicalStatesTypes.Missing;
            ltLogItem7HoldupNonSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem7HoldupNonSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem7HoldupNonSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lsHoldupNonSilent.LTrigger7 = ltLogItem7HoldupNonSilent;

            // The holdup type is added to the panel only after all seven triggers are attached.
            ValmemexSession.CurrentPanel.AddPointTypes(lsHoldupNonSilent);
        }

        /// <summary>
        /// Adds two point types, AmokNonSilent and AmokSilent, with identical flag and trigger
        /// settings; they differ only in base name. It then writes the amok reporting entry into
        /// ReportingEvents9.
        /// </summary>
        private void AddAmokSilent_AmokNonSilentPointTypes()
        {
            // The same structure as the holdup type, with ReadyToArm Yes and the remaining flags
            // left at the constructor's values.
            LSPointTypes lsAmokNonSilent = new LSPointTypes(LSBaseNameTypes.AmokNonSilent, LSBaseNameOptions.ConvertToString(LSBaseNameTypes.AmokNonSilent), ValmemexSession.CurrentPanel);
            lsAmokNonSilent.ReadyToArm = YesNoTypes.Yes;
            lsAmokNonSilent.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;
            lsAmokNonSilent.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;

            // The seven-row table matches the holdup one, with the ExternalIntrusionAmokAlarm
            // trigger in place of the holdup alarm.
            CLogicalStateTrigger ltLogItem1AmokNonSilent = new CLogicalStateTrigger();
            ltLogItem1AmokNonSilent.LogicalState = LogicalStatesTypes.InSystemTrouble;
            ltLogItem1AmokNonSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem1AmokNonSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem1AmokNonSilent.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;
            lsAmokNonSilent.LTrigger1 = ltLogItem1AmokNonSilent;

            CLogicalStateTrigger ltLogItem2AmokNonSilent = new CLogicalStateTrigger();
            ltLogItem2AmokNonSilent.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;
            ltLogItem2AmokNonSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem2AmokNonSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem2AmokNonSilent.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;
            lsAmokNonSilent.LTrigger2 = ltLogItem2AmokNonSilent;

            CLogicalStateTrigger ltLogItem3AmokNonSilent = new CLogicalStateTrigger();
            ltLogItem3AmokNonSilent.LogicalState = LogicalStatesTypes.Normal;
            ltLogItem3AmokNonSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem3AmokNonSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem3AmokNonSilent.ArmedResponse = TriggerTypes.None;
            lsAmokNonSilent.LTrigger3 = ltLogItem3AmokNonSilent;

            // Active and Trouble both raise ExternalIntrusionAmokAlarm in every arming mode, as
            // the holdup type does with its own alarm.
            CLogicalStateTrigger ltLogItem4AmokNonSilent = new CLogicalStateTrigger();
            ltLogItem4AmokNonSilent.LogicalState = LogicalStatesTypes.Active;
            ltLogItem4AmokNonSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            ltLogItem4AmokNonSilent.IParmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            ltLogItem4AmokNonSilent.ArmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            lsAmokNonSilent.LTrigger4 = ltLogItem4AmokNonSilent;

            CLogicalStateTrigger ltLogItem5AmokNonSilent = new CLogicalStateTrigger();
            ltLogItem5AmokNonSilent.LogicalState = LogicalStatesTypes.Trouble;
            ltLogItem5AmokNonSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            ltLogItem5AmokNonSilent.IParmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            ltLogItem5AmokNonSilent.ArmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            lsAmokNonSilent.LTrigger5 = ltLogItem5AmokNonSilent;

            CLogicalStateTrigger ltLogItem6AmokNonSilent = new CLogicalStateTrigger();
            ltLogItem6AmokNonSilent.LogicalState = LogicalStatesTypes.Tamper;
            ltLogItem6AmokNonSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem6AmokNonSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem6AmokNonSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lsAmokNonSilent.LTrigger6 = ltLogItem6AmokNonSilent;

            CLogicalStateTrigger ltLogItem7AmokNonSilent = new CLogicalStateTrigger();
            ltLogItem7AmokNonSilent.LogicalState = LogicalStatesTypes.Missing;
            ltLogItem7AmokNonSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem7AmokNonSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem7AmokNonSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lsAmokNonSilent.LTrigger7 = ltLogItem7AmokNonSilent;

            // The non-silent type is added before the silent one is built. Each has its own
            // LSPointTypes and trigger objects.
            ValmemexSession.CurrentPanel.AddPointTypes(lsAmokNonSilent);

            // Nothing set below distinguishes silent from non-silent. The two tables are the same
            // line for line, so any difference between them comes from the base name alone.
            LSPointTypes lsAmokSilent = new LSPointTypes(LSBaseNameTypes.AmokSilent, LSBaseNameOptions.ConvertToString(LSBaseNameTypes.AmokSilent), ValmemexSession.CurrentPanel);
            lsAmokSilent.ReadyToArm = YesNoTypes.Yes;
            lsAmokSilent.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;
            lsAmokSilent.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;

            // This mirrors the non-silent table row for row. Edits to either table need repeating
            // in the other if the two should keep behaving alike.
            CLogicalStateTrigger ltLogItem1AmokSilent = new CLogicalStateTrigger();
            ltLogItem1AmokSilent.LogicalState = LogicalStatesTypes.InSystemTrouble;
            ltLogItem1AmokSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem1AmokSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem1AmokSilent.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;
            lsAmokSilent.LTrigger1 = ltLogItem1AmokSilent;

            CLogicalStateTrigger ltLogItem2AmokSilent = new CLogicalStateTrigger();
            ltLogItem2AmokSilent.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;
            ltLogItem2AmokSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem2AmokSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem2AmokSilent.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;
            lsAmokSilent.LTrigger2 = ltLogItem2AmokSilent;

            CLogicalStateTrigger ltLogItem3AmokSilent = new CLogicalStateTrigger();
            ltLogItem3AmokSilent.LogicalState = LogicalStatesTypes.Normal;
            ltLogItem3AmokSilent.DisarmedResponse = TriggerTypes.None;
            ltLogItem3AmokSilent.IParmedResponse = TriggerTypes.None;
            ltLogItem3AmokSilent.ArmedResponse = TriggerTypes.None;
            lsAmokSilent.LTrigger3 = ltLogItem3AmokSilent;

            CLogicalStateTrigger ltLogItem4AmokSilent = new CLogicalStateTrigger();
            ltLogItem4AmokSilent.LogicalState = LogicalStatesTypes.Active;
            ltLogItem4AmokSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            ltLogItem4AmokSilent.IParmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            ltLogItem4AmokSilent.ArmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            lsAmokSilent.LTrigger4 = ltLogItem4AmokSilent;

            CLogicalStateTrigger ltLogItem5AmokSilent = new CLogicalStateTrigger();
            ltLogItem5AmokSilent.LogicalState = LogicalStatesTypes.Trouble;
            ltLogItem5AmokSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            ltLogItem5AmokSilent.IParmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            ltLogItem5AmokSilent.ArmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;
            lsAmokSilent.LTrigger5 = ltLogItem5AmokSilent;

            CLogicalStateTrigger ltLogItem6AmokSilent = new CLogicalStateTrigger();
            ltLogItem6AmokSilent.LogicalState = LogicalStatesTypes.Tamper;
            ltLogItem6AmokSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem6AmokSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem6AmokSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lsAmokSilent.LTrigger6 = ltLogItem6AmokSilent;

            CLogicalStateTrigger ltLogItem7AmokSilent = new CLogicalStateTrigger();
            ltLogItem7AmokSilent.LogicalState = LogicalStatesTypes.Missing;
            ltLogItem7AmokSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem7AmokSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;
            ltLogItem7AmokSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;
            lsAmokSilent.LTrigger7 = ltLogItem7AmokSilent;

            ValmemexSession.CurrentPanel.AddPointTypes(lsAmokSilent);

            // Replaces slot 9 of the reporting events with an amok alarm entry. It is reported,
            // but not in installer mode, and uses the Failure detect action.
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9 = new ReportingEvents();
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType = LoggingEventTypes.AmokAlarm;
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.IsReported = true;
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.InstallerReport = false;
            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.DetectReportedTriggerAction = DetectReportedTriggerActionTypes.Failure;
        }

        /// <summary>
        /// Creates six panel-summary restoral logging events with the same flag set and adds all of
        /// them to the System event group. The System group must already exist in
        /// EventGroupsListPP.
        /// </summary>
        private void AddLoggingEventsOfMAP1379()
        {
            // Each restoral event is logged, reported and reported in installer mode, but not
            // printed and not counted toward alarms. Its DetectReportedTriggerActionOn is None.
            LoggingEvent loggingEvent1 = new LoggingEvent(LoggingEventTypes.PanelSummaryAlarmRestoral);
            loggingEvent1.IsLogged = true;
            loggingEvent1.IsPrinted = false;
            loggingEvent1.IsReported = true;
            loggingEvent1.IsEnabledForAlarmCounting = false;
            loggingEvent1.IsInstallerModeReporting = true;
            loggingEvent1.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent loggingEvent2 = new LoggingEvent(LoggingEventTypes.PanelSummaryDuressAlarmRestoral);
            loggingEvent2.IsLogged = true;
            loggingEvent2.IsPrinted = false;
            loggingEvent2.IsReported = true;
            loggingEvent2.IsEnabledForAlarmCounting = false;
            loggingEvent2.IsInstallerModeReporting = true;
            loggingEvent2.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent loggingEvent3 = new LoggingEvent(LoggingEventTypes.PanelSummaryHoldupAlarmRestoral);
            loggingEvent3.IsLogged = true;
            loggingEvent3.IsPrinted = false;
            loggingEvent3.IsReported = true;
            loggingEvent3.IsEnabledForAlarmCounting = false;
            loggingEvent3.IsInstallerModeReporting = true;
            loggingEvent3.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent loggingEvent4 = new LoggingEvent(LoggingEventTypes.PanelSummaryFireAlarmRestoral);
            loggingEvent4.IsLogged = true;
            loggingEvent4.IsPrinted = false;
            loggingEvent4.IsReported = true;
            loggingEvent4.IsEnabledForAlarmCounting = false;
            loggingEvent4.IsInstallerModeReporting = true;
            loggingEvent4.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;


            // The tamper and intrusion restorals use the same flags as the alarm, duress, holdup
            // and fire restorals above them, so all six behave alike once added.
            LoggingEvent loggingEvent5 = new LoggingEvent(LoggingEventTypes.PanelSummaryTamperAlarmRestoral);
            loggingEvent5.IsLogged = true;
            loggingEvent5.IsPrinted = false;
            loggingEvent5.IsReported = true;
            loggingEvent5.IsEnabledForAlarmCounting = false;
            loggingEvent5.IsInstallerModeReporting = true;
            loggingEvent5.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent loggingEvent6 = new LoggingEvent(LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral);
            loggingEvent6.IsLogged = true;
            loggingEvent6.IsPrinted = false;
            loggingEvent6.IsReported = true;
            loggingEvent6.IsEnabledForAlarmCounting = false;
            loggingEvent6.IsInstallerModeReporting = true;
            loggingEvent6.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            // The System group is looked up once and reused for all six adds. The result of Find
            // is used directly, so a System group has to be present before this runs.
            EventGroups eventGroups_ = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.System);
            // Events are added in the order they were built, from alarm restoral through intrusion
            // restoral. Each AddLoggingEvent call takes a separate LoggingEvent instance.
            eventGroups_.AddLoggingEvent(loggingEvent1);
            eventGroups_.AddLoggingEvent(loggingEvent2);
            eventGroups_.AddLoggingEvent(loggingEvent3);
            eventGroups_.AddLoggingEvent(loggingEvent4);
            eventGroups_.AddLoggingEvent(loggingEvent5);
            eventGroups_.AddLoggingEvent(loggingEvent6);
        }

        /// <summary>
        /// Creates five logging events for antimask trouble and internal tamper, together with
        /// their cleared and restoral counterparts, and files them into four event groups by kind.
        /// It needs the Trouble, Alarm, Operation and System groups to exist first.
        /// </summary>
        private void AddLoggingEventsOfMAP139()
        {
            // The four antimask and tamper events are logged and printed but not reported, not
            // counted toward alarms and not reported in installer mode. These flags are the
            // reverse of the reporting flags used for the restorals in the method above.
            LoggingEvent loggingEventAntimaskTrouble = new LoggingEvent(LoggingEventTypes.AntimaskTrouble);
            loggingEventAntimaskTrouble.IsLogged = true;
            loggingEventAntimaskTrouble.IsPrinted = true;
            loggingEventAntimaskTrouble.IsReported = false;
            loggingEventAntimaskTrouble.IsEnabledForAlarmCounting = false;
            loggingEventAntimaskTrouble.IsInstallerModeReporting = false;
            loggingEventAntimaskTrouble.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent loggingEventAntimaskTroubleCleared = new LoggingEvent(LoggingEventTypes.AntimaskTroubleCleared);
            loggingEventAntimaskTroubleCleared.IsLogged = true;
            loggingEventAntimaskTroubleCleared.IsPrinted = true;
            loggingEventAntimaskTroubleCleared.IsReported = false;
            loggingEventAntimaskTroubleCleared.IsEnabledForAlarmCounting = false;
            loggingEventAntimaskTroubleCleared.IsInstallerModeReporting = false;
            loggingEventAntimaskTroubleCleared.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            // The InternalTamperAlarmNew and InternalTamperAlarmClearedNew members are used as
            // they stand. They are configured with the same flags as the antimask pair.
            LoggingEvent loggingEventInternalTamperAlarm = new LoggingEvent(LoggingEventTypes.InternalTamperAlarmNew);
            loggingEventInternalTamperAlarm.IsLogged = true;
            loggingEventInternalTamperAlarm.IsPrinted = true;
            loggingEventInternalTamperAlarm.IsReported = false;
            loggingEventInternalTamperAlarm.IsEnabledForAlarmCounting = false;
            loggingEventInternalTamperAlarm.IsInstallerModeReporting = false;
            loggingEventInternalTamperAlarm.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent loggingEventInternalTamperAlarmCleared = new LoggingEvent(LoggingEventTypes.InternalTamperAlarmClearedNew);
            loggingEventInternalTamperAlarmCleared.IsLogged = true;
            loggingEventInternalTamperAlarmCleared.IsPrinted = true;
            loggingEventInternalTamperAlarmCleared.IsReported = false;
            loggingEventInternalTamperAlarmCleared.IsEnabledForAlarmCounting = false;
            loggingEventInternalTamperAlarmCleared.IsInstallerModeReporting = false;
            loggingEventInternalTamperAlarmCleared.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            // This restoral has every flag false: once added to the System group it is neither
            // logged, printed nor reported.
            LoggingEvent loggingEventPanelSummaryInternalTamperAlarmRestoral = new LoggingEvent(LoggingEventTypes.PanelSummaryInternalTamperAlarmRestoral);
            loggingEventPanelSummaryInternalTamperAlarmRestoral.IsLogged = false;
            loggingEventPanelSummaryInternalTamperAlarmRestoral.IsPrinted = false;
            loggingEventPanelSummaryInternalTamperAlarmRestoral.IsReported = false;
            loggingEventPanelSummaryInternalTamperAlarmRestoral.IsEnabledForAlarmCounting = false;
            loggingEventPanelSummaryInternalTamperAlarmRestoral.IsInstallerModeReporting = false;
            loggingEventPanelSummaryInternalTamperAlarmRestoral.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            // Each group is found separately by its EventGroupNameType and used without a check,
            // so every one of these four lookups assumes its group is present.
            EventGroups eventGroupsTrouble = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Trouble);
            eventGroupsTrouble.AddLoggingEvent(loggingEventAntimaskTrouble);

            // The tamper alarm goes to Alarm, while antimask trouble went to Trouble just above.
            EventGroups eventGroupsAlarm = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Alarm);
            eventGroupsAlarm.AddLoggingEvent(loggingEventInternalTamperAlarm);

            // Both cleared events go to the Operation group, away from the groups holding the
            // events they clear.
            EventGroups eventGroupsOperation = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Operation);
            eventGroupsOperation.AddLoggingEvent(loggingEventAntimaskTroubleCleared);
            eventGroupsOperation.AddLoggingEvent(loggingEventInternalTamperAlarmCleared);

            // The all-false restoral is placed in System, alongside the panel-summary restorals
            // that the method above adds there.
            EventGroups eventGroupsSystem = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.System);
            eventGroupsSystem.AddLoggingEvent(loggingEventPanelSummaryInternalTamperAlarmRestoral);
        }
    }

}
