/*
 * Maps logging events onto line events and decides, from the first of ReportingOutputSet1 to
 * ReportingOutputSet7 that carries a line event, whether one event or its whole restoral or
 * trouble family is affected; LineStatusRestoral set to Eventbased means the single event. The
 * From... methods carry a change one way. A slot flagged IsReported, or an event chosen for
 * reporting, sets IsLogged true on matching LoggingEvent objects, while
 * FromIsLoggedToSetIsReported folds an event onto its slot's type and clears that slot's
 * IsReported. Many methods read LPRMiscOptions unchecked, so the panel and its options must exist
 * first. The two IPC predicates are fixed lists.
 */
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Keeps the panel's reporting configuration consistent. It decides whether a logging event can
    /// be reported through the output sets of ValmemexSession.CurrentPanel, maps logging events to
    /// reporting line events, and pushes the IsLogged flags of logging events and the IsReported
    /// flags of ReportingEvents1 to ReportingEvents9 toward each other. All state is read from and
    /// written to the current session panel. Nothing is cached here.
    /// </summary>
    public static class ReportingValidations
    {
        /// <summary>
        /// Only the alarm, arm, trouble and restoral events listed below can ever pass; any other
        /// event returns false without reading the panel. A listed event is mapped to its line
        /// event and tested with the two-argument overload, and six restoral events get a second
        /// test against ExternalPanelAlarm. Example: PanelSummaryDuressAlarmRestoral maps to
        /// DuressAlarm; if the first set carrying DuressAlarm is not Eventbased the first test
        /// fails, but the event still passes when the first set carrying ExternalPanelAlarm is
        /// Eventbased.
        /// </summary>
        public static bool CheckEventForReporting(LoggingEventTypes LEvent)
        {
            // Every event in this list maps to a line event other than None in
            // GetLineEventFromLoggingEvent, so the overload below never receives None from this
            // path.
            if (LEvent == LoggingEventTypes.ExternalSystemAlarm
               || LEvent == LoggingEventTypes.DuressAlarm
               || LEvent == LoggingEventTypes.HoldupAlarm
               || LEvent == LoggingEventTypes.ExternalIntrusionAlarm
               || LEvent == LoggingEventTypes.ExternalTamperAlarm
               || LEvent == LoggingEventTypes.PanelSummaryArmed
               || LEvent == LoggingEventTypes.PanelSummaryArmedCleared
               || LEvent == LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral
               || LEvent == LoggingEventTypes.ExternalIntrusionTrouble
               || LEvent == LoggingEventTypes.ExternalFireTrouble
               || LEvent == LoggingEventTypes.ExternalFireTroubleThermal
               || LEvent == LoggingEventTypes.ExternalFireTroubleChemical
               || LEvent == LoggingEventTypes.ExternalFireTroubleOptical
               || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrouble
               || LEvent == LoggingEventTypes.ExternalSystemTrouble
               || LEvent == LoggingEventTypes.ManagementSystemTrouble
               || LEvent == LoggingEventTypes.ExternalTechnicalTrouble
               || LEvent == LoggingEventTypes.MainPowerFailure
               || LEvent == LoggingEventTypes.ExternalFireAlarm
               || LEvent == LoggingEventTypes.PanelSummaryAlarmRestoral
               || LEvent == LoggingEventTypes.PanelSummaryDuressAlarmRestoral
               || LEvent == LoggingEventTypes.PanelSummaryHoldupAlarmRestoral
               || LEvent == LoggingEventTypes.PanelSummaryFireAlarmRestoral
               || LEvent == LoggingEventTypes.PanelSummaryTamperAlarmRestoral
               || LEvent == LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral
               || LEvent == LoggingEventTypes.BatteryPowerFailed
               || LEvent == LoggingEventTypes.AmokAlarm
               || LEvent == LoggingEventTypes.PanelSummaryAmokAlarmRestoral)
            {
                // Only this overload checks for a missing panel or missing options. The
                // two-argument overload and GetLoggingEventsForReporting read
                // ValmemexSession.CurrentPanel.LPRMiscOptions directly, so they must only be called
                // once both are set.
                if (ValmemexSession.CurrentPanel == null || ValmemexSession.CurrentPanel.LPRMiscOptions == null)
                {
                    return false;
                }
                // The output sets are matched against the line event, not the logging event; for
                // example ExternalTamperAlarm and PanelSummaryIntrusionAlarmRestoral both become
                // ExternalPnlIntrandTmprAlarm and are judged by the same set.
                EventTypes eType = ReportingValidations.GetLineEventFromLoggingEvent(LEvent);
                // A true result ends the check here; the restoral fallback below runs only after
                // this first test has failed.
                if (CheckEventForReporting(LEvent, eType))
                {
                    return true;
                }
                // These six restorals may also be reported through an ExternalPanelAlarm output.
                // PanelSummaryAlarmRestoral is not in this list because it already maps to
                // ExternalPanelAlarm, so the second test would only repeat the first.
                if (LEvent == LoggingEventTypes.PanelSummaryDuressAlarmRestoral
                    || LEvent == LoggingEventTypes.PanelSummaryHoldupAlarmRestoral
                    || LEvent == LoggingEventTypes.PanelSummaryFireAlarmRestoral
                    || LEvent == LoggingEventTypes.PanelSummaryTamperAlarmRestoral
                    || LEvent == LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral
                    || LEvent == LoggingEventTypes.PanelSummaryAmokAlarmRestoral)
                {
                    // All six events are summary events, so this passes only when the first set
                    // carrying ExternalPanelAlarm is Eventbased. When no set carries
                    // ExternalPanelAlarm, the overload's fallback rejects them, because
                    // ExternalPanelAlarm is neither SummaryPanelTrouble nor SummaryPanelAllArm.
                    if (CheckEventForReporting(LEvent, EventTypes.ExternalPanelAlarm))
                    {
                        return true;
                    }
                }
                // Both the direct test and the ExternalPanelAlarm fallback failed, so the listed
                // event is not reportable with the current output sets.
                return false;
            }
            // Events outside the list, such as internal alarms or any Rest variant, are never
            // reportable through this check, whatever the panel holds.
            return false;
        }

        /// <summary>
        /// Looks eventType up in ReportingOutputSet1 to ReportingOutputSet7 in that order; only the
        /// first set whose ReportableEvent equals it decides, and later sets are not examined even
        /// when that first match rejects. Any match accepts a non-summary event, while a summary
        /// event (see IsSummaryEvent) also needs that set's LineStatusRestoral to be Eventbased.
        /// Example: PanelSummaryArmed with SummaryPanelAllArm is rejected when set 2 carries
        /// SummaryPanelAllArm in another restoral mode, but accepted when no set carries it. Only
        /// set 6 may be null; the other sets and the options object are dereferenced directly.
        /// </summary>
        public static bool CheckEventForReporting(LoggingEventTypes LEvent, EventTypes eventType)
        {
            // Stays false throughout; it is the result whenever no branch returns true, such as a
            // matching set that rejects a summary event.
            bool isReport = false;

            // Set 1 is consulted first, so when two sets carry the same line event, set 1's
            // restoral mode is the one that counts.
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent.Equals(eventType))
            {
                // Summary events, meaning restorals, troubles and arm events, are reportable
                // through a set only when it is configured as Eventbased; any other restoral mode
                // drops them here.
                if (IsSummaryEvent(LEvent))
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                    {
                        return true;
                    }
                }
                else
                {
                    // A plain alarm event is accepted by any set carrying its line event, whatever
                    // that set's LineStatusRestoral is.
                    return true;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent.Equals(eventType))
            {
                // Same rule as set 1, reached only when set 1 did not carry eventType.
                if (IsSummaryEvent(LEvent))
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent.Equals(eventType))
            {
                if (IsSummaryEvent(LEvent))
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent.Equals(eventType))
            {
                if (IsSummaryEvent(LEvent))
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent.Equals(eventType))
            {
                if (IsSummaryEvent(LEvent))
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6 != null
                    && ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent.Equals(eventType))
            {
                // Reached only when ReportingOutputSet6 exists: it is the one set tested for null,
                // so a missing set 6 lets the search move on to set 7 instead of throwing.
                if (IsSummaryEvent(LEvent))
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent.Equals(eventType))
            {
                // Set 7 is the last set searched; a miss here sends the event to the fallback
                // below.
                if (IsSummaryEvent(LEvent))
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // No output set carries eventType, so the decision now depends only on the event
                // kind and the line event, not on any set's restoral mode.
                if (IsSummaryEvent(LEvent))
                {
                    // A summary event with no carrying set passes only for the two panel summary
                    // line events. Example: PanelSummaryFireAlarmRestoral with ExternalFireAlarm
                    // and no set carrying ExternalFireAlarm returns false, while
                    // ExternalFireTrouble with SummaryPanelTrouble returns true.
                    if (eventType == EventTypes.SummaryPanelTrouble
                        || eventType == EventTypes.SummaryPanelAllArm)
                    {
                        return true;
                    }
                }
                else if (eventType != EventTypes.SummaryPanelTrouble
                        || eventType != EventTypes.SummaryPanelAllArm)
                {
                    return true;
                }
            }

            return isReport;
        }

        /// <summary>
        /// Use to Set IsLogged=true for a line event
        /// </summary>
        /// <param name="LineEventType"></param>
        public static void FromNoneEventToSetIsLogged(EventTypes LineEventType)
        {
            // When an output set carries the line event, the first such set is handed to
            // FromLineStatusRestoralToSetIsLogged, so its restoral mode chooses between single
            // events and whole families. Otherwise the fixed ReportingEvents slot for the line
            // event is read directly. Nothing happens when the panel or its options are missing.
            if (ValmemexSession.CurrentPanel != null
                && ValmemexSession.CurrentPanel.LPRMiscOptions != null)
            {
                // Each branch returns right after delegating, so at most one output set is applied
                // even if several carry the same line event.
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent.Equals(LineEventType))
                {
                    ReportingValidations.FromLineStatusRestoralToSetIsLogged(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1);
                    return;
                }
                else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent.Equals(LineEventType))
                {
                    ReportingValidations.FromLineStatusRestoralToSetIsLogged(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2);
                    return;
                }
                else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent.Equals(LineEventType))
                {
                    ReportingValidations.FromLineStatusRestoralToSetIsLogged(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3);
                    return;
                }
                else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent.Equals(LineEventType))
                {
                    ReportingValidations.FromLineStatusRestoralToSetIsLogged(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4);
                    return;
                }
                else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent.Equals(LineEventType))
                {
                    ReportingValidations.FromLineStatusRestoralToSetIsLogged(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5);
                    return;
                }
                else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6 != null
                        && ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent.Equals(LineEventType))
                {
                    ReportingValidations.FromLineStatusRestoralToSetIsLogged(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6);
                    return;
                }
                else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent.Equals(LineEventType))
                {
                    ReportingValidations.FromLineStatusRestoralToSetIsLogged(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7);
                    return;
                }
                else
                {
                    // No set carries the line event. Each line event has fixed ReportingEvents
                    // slots (ExternalPanelAlarm 1, DuressAlarm 2, HoldUpAlarm 3,
                    // ExternalPnlIntrandTmprAlarm 4 and 5, SummaryPanelTrouble 6,
                    // SummaryPanelAllArm 7, ExternalFireAlarm 8, AmokAlarm 9), and only slots
                    // flagged IsReported contribute events.
                    var lstEvent = new List<LoggingEventTypes>();
                    if (LineEventType == EventTypes.ExternalPanelAlarm)
                    {
                        // Without a carrying set there is no restoral mode to consult, so a plain
                        // alarm slot adds only its base event and never its restoral.
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.IsReported)
                        {
                            lstEvent.Add(LoggingEventTypes.ExternalSystemAlarm);
                        }
                    }
                    else if (LineEventType == EventTypes.DuressAlarm)
                    {
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.IsReported)
                        {
                            lstEvent.Add(LoggingEventTypes.DuressAlarm);
                        }
                    }
                    else if (LineEventType == EventTypes.HoldUpAlarm)
                    {
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.IsReported)
                        {
                            lstEvent.Add(LoggingEventTypes.HoldupAlarm);
                        }
                    }
                    else if (LineEventType == EventTypes.ExternalPnlIntrandTmprAlarm)
                    {
                        // This line event owns two slots, tested independently, so intrusion,
                        // tamper, both or neither may be added.
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.IsReported)
                        {
                            lstEvent.Add(LoggingEventTypes.ExternalIntrusionAlarm);
                        }
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.IsReported)
                        {
                            lstEvent.Add(LoggingEventTypes.ExternalTamperAlarm);
                        }
                    }
                    else if (LineEventType == EventTypes.SummaryPanelTrouble)
                    {
                        // The summary line events add their whole family from
                        // GetSummaryEventsFromLineEvent, which ignores the slot's LoggingEventType
                        // for these line events; slot 6 yields the twelve trouble events.
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.IsReported)
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(LineEventType, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType));
                        }
                    }
                    else if (LineEventType == EventTypes.SummaryPanelAllArm)
                    {
                        // Slot 7 yields PanelSummaryArmed and PanelSummaryArmedCleared together.
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.IsReported)
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(LineEventType, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType));
                        }
                    }
                    else if (LineEventType == EventTypes.ExternalFireAlarm)
                    {
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.IsReported)
                        {
                            lstEvent.Add(LoggingEventTypes.ExternalFireAlarm);
                        }
                    }
                    else if (LineEventType == EventTypes.AmokAlarm)
                    {
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.IsReported)
                        {
                            lstEvent.Add(LoggingEventTypes.AmokAlarm);
                        }
                    }

                    // An empty list, as when the slot is not flagged IsReported or the line event
                    // (for example None) has no branch, leaves every IsLogged unchanged because
                    // SetIsLoggedValue ignores empty lists.
                    ReportingValidations.SetIsLoggedValue(lstEvent, true);
                }
            }
        }

        /// <summary>
        /// Use to Set IsLogged=true from a ReportingOutputSet
        /// </summary>
        public static void FromLineStatusRestoralToSetIsLogged(ReportingOutputSet ro)
        {
            // ro is dereferenced without a null check, so callers must pass a real set. Its
            // ReportableEvent picks the ReportingEvents slot or slots, and a slot adds events only
            // when flagged IsReported; Eventbased mode adds just the base event, any other mode
            // the family. Example: ro carries DuressAlarm in a non-Eventbased mode and slot 2 is
            // IsReported, so DuressAlarm and PanelSummaryDuressAlarmRestoral both get IsLogged
            // true.
            if (ValmemexSession.CurrentPanel != null
                && ValmemexSession.CurrentPanel.LPRMiscOptions != null)
            {
                // Events from every matching slot are collected first, so the IsLogged update runs
                // once at the end over the whole list.
                var lstEvent = new List<LoggingEventTypes>();

                if (ro.ReportableEvent == EventTypes.ExternalPanelAlarm)
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.IsReported)
                    {
                        // In Eventbased mode only the base alarm is marked, leaving its
                        // PanelSummary restoral untouched.
                        if (ro.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.Add(LoggingEventTypes.ExternalSystemAlarm);
                        }
                        else
                        {
                            // The slot's LoggingEventType is passed on, but for ExternalPanelAlarm
                            // the family is fixed: ExternalSystemAlarm and
                            // PanelSummaryAlarmRestoral.
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType));
                        }
                    }
                }
                else if (ro.ReportableEvent == EventTypes.DuressAlarm)
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.IsReported)
                    {
                        if (ro.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.Add(LoggingEventTypes.DuressAlarm);
                        }
                        else
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType));
                        }
                    }
                }
                else if (ro.ReportableEvent == EventTypes.HoldUpAlarm)
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.IsReported)
                    {
                        if (ro.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.Add(LoggingEventTypes.HoldupAlarm);
                        }
                        else
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType));
                        }
                    }
                }
                else if (ro.ReportableEvent == EventTypes.AmokAlarm)
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.IsReported)
                    {
                        if (ro.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.Add(LoggingEventTypes.AmokAlarm);
                        }
                        else
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType));
                        }
                    }
                }
                else if (ro.ReportableEvent == EventTypes.ExternalPnlIntrandTmprAlarm)
                {
                    // Slots 4 and 5 both belong to this line event. In non-Eventbased mode each
                    // slot's own LoggingEventType chooses the intrusion or tamper pair, and a slot
                    // whose LoggingEventType is neither of the two adds nothing.
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.IsReported)
                    {
                        if (ro.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.Add(LoggingEventTypes.ExternalIntrusionAlarm);
                        }
                        else
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType));
                        }
                    }
                    // Tested even when slot 4 already added events, so both pairs can be collected
                    // in one call.
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.IsReported)
                    {
                        if (ro.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.Add(LoggingEventTypes.ExternalTamperAlarm);
                        }
                        else
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType));
                        }
                    }
                }
                else if (ro.ReportableEvent == EventTypes.SummaryPanelTrouble)
                {
                    // For the summary line events only a non-Eventbased mode adds anything; in
                    // Eventbased mode this branch leaves the list empty.
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.IsReported)
                    {
                        if (ro.LineStatusRestoral != LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType));
                        }
                    }
                }
                else if (ro.ReportableEvent == EventTypes.SummaryPanelAllArm)
                {
                    // Same rule for the arm family: a non-Eventbased set with slot 7 IsReported
                    // marks PanelSummaryArmed and PanelSummaryArmedCleared as logged.
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.IsReported)
                    {
                        if (ro.LineStatusRestoral != LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType));
                        }
                    }
                }
                else if (ro.ReportableEvent == EventTypes.ExternalFireAlarm)
                {
                    if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.IsReported)
                    {
                        if (ro.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                        {
                            lstEvent.Add(LoggingEventTypes.ExternalFireAlarm);
                        }
                        else
                        {
                            lstEvent.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(ro.ReportableEvent, ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType));
                        }
                    }
                }

                // A ReportableEvent with no branch above, such as None, leaves the list empty and
                // nothing is written.
                ReportingValidations.SetIsLoggedValue(lstEvent, true);
            }
        }

        /// <summary>
        /// Use to Set IsReported = false from original panel
        /// </summary>
        public static void FromIsLoggedToSetIsReported(LoggingEventTypes LoggingEventType)
        {
            // Rewrites the event onto the type stored in its ReportingEvents slot, then clears
            // that slot's IsReported. Each rewrite yields a value that no later test matches, so
            // at most one rewrite applies. Example: ExternalFireTroubleOptical becomes
            // PanelSummaryIntrusionTrouble and clears the slot holding that type;
            // PanelSummaryTamperAlarmRestoral becomes ExternalTamperAlarm. An event matching no
            // test is passed on unchanged.
            if (ValmemexSession.CurrentPanel != null
                && ValmemexSession.CurrentPanel.LPRMiscOptions != null)
            {
                // The cleared arm event shares the slot of PanelSummaryArmed, so it is folded onto
                // that type.
                if (LoggingEventType == LoggingEventTypes.PanelSummaryArmedCleared)
                {
                    LoggingEventType = LoggingEventTypes.PanelSummaryArmed;
                }
                // These trouble events and the trouble restoral are all represented by the one
                // slot whose LoggingEventType is PanelSummaryIntrusionTrouble.
                if (LoggingEventType == LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral
                    || LoggingEventType == LoggingEventTypes.ExternalIntrusionTrouble
                    || LoggingEventType == LoggingEventTypes.ExternalFireTrouble
                    || LoggingEventType == LoggingEventTypes.ExternalFireTroubleThermal
                    || LoggingEventType == LoggingEventTypes.ExternalFireTroubleChemical
                    || LoggingEventType == LoggingEventTypes.ExternalFireTroubleOptical
                    || LoggingEventType == LoggingEventTypes.ExternalFireSupervisoryTrouble
                    || LoggingEventType == LoggingEventTypes.ExternalSystemTrouble
                    || LoggingEventType == LoggingEventTypes.ManagementSystemTrouble
                    || LoggingEventType == LoggingEventTypes.ExternalTechnicalTrouble
                    || LoggingEventType == LoggingEventTypes.MainPowerFailure)
                {
                    LoggingEventType = LoggingEventTypes.PanelSummaryIntrusionTrouble;
                }
                // Each alarm restoral from here on is folded onto its base alarm, which is the
                // type the slots store.
                if (LoggingEventType == LoggingEventTypes.PanelSummaryAlarmRestoral)
                {
                    LoggingEventType = LoggingEventTypes.ExternalSystemAlarm;
                }
                if (LoggingEventType == LoggingEventTypes.PanelSummaryDuressAlarmRestoral)
                {
                    LoggingEventType = LoggingEventTypes.DuressAlarm;
                }
                if (LoggingEventType == LoggingEventTypes.PanelSummaryHoldupAlarmRestoral)
                {
                    LoggingEventType = LoggingEventTypes.HoldupAlarm;
                }
                if (LoggingEventType == LoggingEventTypes.PanelSummaryFireAlarmRestoral)
                {
                    LoggingEventType = LoggingEventTypes.ExternalFireAlarm;
                }
                if (LoggingEventType == LoggingEventTypes.PanelSummaryTamperAlarmRestoral)
                {
                    LoggingEventType = LoggingEventTypes.ExternalTamperAlarm;
                }
                if (LoggingEventType == LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral)
                {
                    LoggingEventType = LoggingEventTypes.ExternalIntrusionAlarm;
                }
                if (LoggingEventType == LoggingEventTypes.PanelSummaryAmokAlarmRestoral)
                {
                    LoggingEventType = LoggingEventTypes.AmokAlarm;
                }
                // If no slot holds the rewritten type, SetIsReportedValue changes nothing.
                ReportingValidations.SetIsReportedValue(LoggingEventType, false);
            }
        }

        /// <summary>
        /// No null checks: CurrentPanel and LPRMiscOptions must exist. The first of slots 1 to 9
        /// whose LoggingEventType equals the argument is the only one considered, so if two slots
        /// held the same type only the lower-numbered one is written. The flag is written only when
        /// it differs, and a type held by no slot changes nothing.
        /// </summary>
        public static void SetIsReportedValue(LoggingEventTypes LoggingEventType, bool bValue)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LoggingEventType)
            {
                // Comparing before writing means a matching slot that already has bValue is left
                // untouched, and the else-if chain still ends the search there.
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.IsReported != bValue)
                {
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.IsReported = bValue;
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LoggingEventType)
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.IsReported != bValue)
                {
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.IsReported = bValue;
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LoggingEventType)
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.IsReported != bValue)
                {
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.IsReported = bValue;
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LoggingEventType)
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.IsReported != bValue)
                {
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.IsReported = bValue;
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LoggingEventType)
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.IsReported != bValue)
                {
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.IsReported = bValue;
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LoggingEventType)
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.IsReported != bValue)
                {
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.IsReported = bValue;
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LoggingEventType)
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.IsReported != bValue)
                {
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.IsReported = bValue;
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LoggingEventType)
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.IsReported != bValue)
                {
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.IsReported = bValue;
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LoggingEventType)
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.IsReported != bValue)
                {
                    // Slot 9 is the last one searched; past it the call ends without any write.
                    ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.IsReported = bValue;
                }
            }
        }

        /// <summary>
        /// Use to Set IsLogged=true from original panel 
        /// </summary>
        /// <param name="LEvent"></param>
        public static void FromIsReportingToSetIsLogged(LoggingEventTypes LEvent)
        {
            // Marks as logged the events GetLoggingEventsForReporting picks for LEvent. Example:
            // ExternalIntrusionAlarm whose line event sits in a non-Eventbased set marks
            // ExternalIntrusionAlarm and PanelSummaryIntrusionAlarmRestoral; in an Eventbased set
            // only ExternalIntrusionAlarm.
            if (ValmemexSession.CurrentPanel != null
                && ValmemexSession.CurrentPanel.LPRMiscOptions != null)
            {
                // The null checks above matter because GetLoggingEventsForReporting reads
                // LPRMiscOptions without checking it.
                ReportingValidations.SetIsLoggedValue(ReportingValidations.GetLoggingEventsForReporting(LEvent), true);
            }
        }

        /// <summary>
        /// Writes bValue to IsLogged on every LoggingEvent, in every event group, whose type is in
        /// lst, so a type appearing in several groups is updated in each. A null or empty list, a
        /// missing panel or a null group list makes the call a no-op. Works for false as well as
        /// true, and duplicates in lst do no harm because only membership is tested.
        /// </summary>
        public static void SetIsLoggedValue(List<LoggingEventTypes> lst, bool bValue)
        {
            if (lst != null
                && lst.Count > 0
                && ValmemexSession.CurrentPanel != null)
            {
                if (ValmemexSession.CurrentPanel.EventGroupsList != null)
                {
                    foreach (EventGroups eGroup in ValmemexSession.CurrentPanel.EventGroupsList)
                    {
                        // Each group's AllEvent is iterated without a null check, so every group
                        // in the list must have one.
                        foreach (LoggingEvent le in eGroup.AllEvent)
                        {
                            // FindAll(...).Count > 0 is a membership test over lst for each event,
                            // so the work grows with groups times events times list length; the
                            // flag is written only when it differs.
                            if (lst.FindAll(let => let == le.LoggingEventType).Count > 0
                                && le.IsLogged != bValue)
                            {
                                le.IsLogged = bValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Many-to-one mapping that reads no session state: a base alarm and its PanelSummary
        /// restoral share a line event, intrusion and tamper share ExternalPnlIntrandTmprAlarm, the
        /// listed trouble events together with BatteryPowerFailed and PanelSummaryIntrusionTrouble
        /// share SummaryPanelTrouble, and both arm events share SummaryPanelAllArm.
        /// </summary>
        public static EventTypes GetLineEventFromLoggingEvent(LoggingEventTypes value)
        {
            if (value == LoggingEventTypes.ExternalSystemAlarm
                  || value == LoggingEventTypes.PanelSummaryAlarmRestoral)
            {
                return EventTypes.ExternalPanelAlarm;
            }
            else if (value == LoggingEventTypes.DuressAlarm
                     || value == LoggingEventTypes.PanelSummaryDuressAlarmRestoral)
            {
                return EventTypes.DuressAlarm;
            }
            else if (value == LoggingEventTypes.HoldupAlarm
                     || value == LoggingEventTypes.PanelSummaryHoldupAlarmRestoral)
            {
                return EventTypes.HoldUpAlarm;
            }
            else if (value == LoggingEventTypes.ExternalFireAlarm
                     || value == LoggingEventTypes.PanelSummaryFireAlarmRestoral)
            {
                return EventTypes.ExternalFireAlarm;
            }
            else if (value == LoggingEventTypes.ExternalIntrusionAlarm
                     || value == LoggingEventTypes.ExternalTamperAlarm
                     || value == LoggingEventTypes.PanelSummaryTamperAlarmRestoral
                      || value == LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral)
            {
                // Intrusion and tamper, alarms and restorals alike, land on one line event;
                // GetSummaryEventsFromLineEvent later tells them apart by the logging event it is
                // given.
                return EventTypes.ExternalPnlIntrandTmprAlarm;
            }
            else if (value == LoggingEventTypes.PanelSummaryIntrusionTrouble
                     || value == LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral
                     || value == LoggingEventTypes.ExternalIntrusionTrouble
                     || value == LoggingEventTypes.ExternalFireTrouble
                     || value == LoggingEventTypes.ExternalFireTroubleThermal
                     || value == LoggingEventTypes.ExternalFireTroubleChemical
                     || value == LoggingEventTypes.ExternalFireTroubleOptical
                     || value == LoggingEventTypes.ExternalFireSupervisoryTrouble
                     || value == LoggingEventTypes.ExternalSystemTrouble
                     || value == LoggingEventTypes.ManagementSystemTrouble
                     || value == LoggingEventTypes.ExternalTechnicalTrouble
                     || value == LoggingEventTypes.MainPowerFailure
                     || value == LoggingEventTypes.BatteryPowerFailed)
            {
                // Both the trouble events and their summary restoral land here, so a trouble and
                // its restoral are always judged by the same output set.
                return EventTypes.SummaryPanelTrouble;
            }
            else if (value == LoggingEventTypes.PanelSummaryArmed
                     || value == LoggingEventTypes.PanelSummaryArmedCleared)
            {
                // The armed event and its cleared counterpart share one line event and therefore
                // one output set.
                return EventTypes.SummaryPanelAllArm;
            }
            else if (value == LoggingEventTypes.AmokAlarm
                     || value == LoggingEventTypes.PanelSummaryAmokAlarmRestoral)
            {
                return EventTypes.AmokAlarm;
            }

            // Any event not listed, such as InternalFireAlarm or ExternalFireAlarmRest, gives
            // None, which the output-set searches then compare like any other value.
            return EventTypes.None;
        }

        /// <summary>
        /// Returns a new list on each call, holding the logging events that share EventType. LEvent
        /// matters only for ExternalPnlIntrandTmprAlarm, where ExternalTamperAlarm yields the
        /// tamper pair, ExternalIntrusionAlarm the intrusion pair and any other value an empty
        /// list. Example: SummaryPanelTrouble yields the twelve trouble events whatever LEvent is,
        /// and None yields an empty list.
        /// </summary>
        private static List<LoggingEventTypes> GetSummaryEventsFromLineEvent(EventTypes EventType, LoggingEventTypes LEvent)
        {
            var lst = new List<LoggingEventTypes>();
            if (EventType == EventTypes.ExternalPanelAlarm)
            {
                // Each alarm family is the base alarm followed by its PanelSummary restoral, so
                // marking the family logs both.
                lst.Add(LoggingEventTypes.ExternalSystemAlarm);
                lst.Add(LoggingEventTypes.PanelSummaryAlarmRestoral);
            }
            else if (EventType == EventTypes.DuressAlarm)
            {
                lst.Add(LoggingEventTypes.DuressAlarm);
                lst.Add(LoggingEventTypes.PanelSummaryDuressAlarmRestoral);
            }
            else if (EventType == EventTypes.HoldUpAlarm)
            {
                lst.Add(LoggingEventTypes.HoldupAlarm);
                lst.Add(LoggingEventTypes.PanelSummaryHoldupAlarmRestoral);
            }
            else if (EventType == EventTypes.ExternalPnlIntrandTmprAlarm)
            {
                // The two tests are separate ifs, but LEvent can equal only one of them, so at
                // most one pair is added.
                if (LEvent == LoggingEventTypes.ExternalTamperAlarm)
                {
                    lst.Add(LoggingEventTypes.ExternalTamperAlarm);
                    lst.Add(LoggingEventTypes.PanelSummaryTamperAlarmRestoral);
                }

                if (LEvent == LoggingEventTypes.ExternalIntrusionAlarm)
                {
                    lst.Add(LoggingEventTypes.ExternalIntrusionAlarm);
                    lst.Add(LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral);
                }
            }
            else if (EventType == EventTypes.SummaryPanelTrouble)
            {
                // The trouble family applied whenever a SummaryPanelTrouble set or slot is
                // expanded as a family, including the trouble restoral and BatteryPowerFailed.
                lst.Add(LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral);
                lst.Add(LoggingEventTypes.ExternalIntrusionTrouble);
                lst.Add(LoggingEventTypes.ExternalFireTrouble);
                lst.Add(LoggingEventTypes.ExternalFireTroubleThermal);
                lst.Add(LoggingEventTypes.ExternalFireTroubleChemical);
                lst.Add(LoggingEventTypes.ExternalFireTroubleOptical);
                lst.Add(LoggingEventTypes.ExternalFireSupervisoryTrouble);
                lst.Add(LoggingEventTypes.ExternalSystemTrouble);
                lst.Add(LoggingEventTypes.ManagementSystemTrouble);
                lst.Add(LoggingEventTypes.ExternalTechnicalTrouble);
                lst.Add(LoggingEventTypes.MainPowerFailure);
                lst.Add(LoggingEventTypes.BatteryPowerFailed);
            }
            else if (EventType == EventTypes.SummaryPanelAllArm)
            {
                lst.Add(LoggingEventTypes.PanelSummaryArmed);
                lst.Add(LoggingEventTypes.PanelSummaryArmedCleared);
            }
            else if (EventType == EventTypes.ExternalFireAlarm)
            {
                lst.Add(LoggingEventTypes.ExternalFireAlarm);
                lst.Add(LoggingEventTypes.PanelSummaryFireAlarmRestoral);
            }
            else if (EventType == EventTypes.AmokAlarm)
            {
                lst.Add(LoggingEventTypes.AmokAlarm);
                lst.Add(LoggingEventTypes.PanelSummaryAmokAlarmRestoral);
            }

            // Callers pass the result straight to AddRange, so an empty list is returned rather
            // than null and needs no check.
            return lst;
        }

        /// <summary>
        /// True for the arm events, the trouble events, BatteryPowerFailed and the PanelSummary
        /// restorals handled in this class; false for plain alarms such as DuressAlarm or
        /// AmokAlarm. CheckEventForReporting lets a summary event through a matching set only in
        /// Eventbased mode, and through its fallback only for the two panel summary line events.
        /// </summary>
        private static bool IsSummaryEvent(LoggingEventTypes LEvent)
        {
            if (LEvent == LoggingEventTypes.PanelSummaryArmed
                     || LEvent == LoggingEventTypes.PanelSummaryArmedCleared
                     || LEvent == LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral
                     || LEvent == LoggingEventTypes.ExternalIntrusionTrouble
                     || LEvent == LoggingEventTypes.ExternalFireTrouble
                     || LEvent == LoggingEventTypes.ExternalFireTroubleThermal
                     || LEvent == LoggingEventTypes.ExternalFireTroubleChemical
                     || LEvent == LoggingEventTypes.ExternalFireTroubleOptical
                     || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrouble
                     || LEvent == LoggingEventTypes.ExternalSystemTrouble
                     || LEvent == LoggingEventTypes.ManagementSystemTrouble
                     || LEvent == LoggingEventTypes.ExternalTechnicalTrouble
                     || LEvent == LoggingEventTypes.MainPowerFailure
                     || LEvent == LoggingEventTypes.BatteryPowerFailed
                     || LEvent == LoggingEventTypes.PanelSummaryAlarmRestoral
                     || LEvent == LoggingEventTypes.PanelSummaryDuressAlarmRestoral
                     || LEvent == LoggingEventTypes.PanelSummaryHoldupAlarmRestoral
                     || LEvent == LoggingEventTypes.PanelSummaryFireAlarmRestoral
                     || LEvent == LoggingEventTypes.PanelSummaryTamperAlarmRestoral
                     || LEvent == LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral
                     || LEvent == LoggingEventTypes.PanelSummaryAmokAlarmRestoral)
            {
                return true;
            }

            // Plain alarms and every event this class does not handle fall here, so they are never
            // held to the Eventbased rule.
            return false;
        }

        /// <summary>
        /// Returns the logging events to mark as logged for LEvent, never null. The first output
        /// set carrying LEvent's line event decides: Eventbased gives just LEvent, any other mode
        /// the whole family. With no carrying set, the two panel summary line events give their
        /// family and anything else gives just LEvent. Example: ExternalIntrusionAlarm with set 3
        /// carrying ExternalPnlIntrandTmprAlarm in a non-Eventbased mode gives
        /// ExternalIntrusionAlarm and PanelSummaryIntrusionAlarmRestoral. Reads LPRMiscOptions
        /// unchecked.
        /// </summary>
        public static List<LoggingEventTypes> GetLoggingEventsForReporting(LoggingEventTypes LEvent)
        {
            var lst = new List<LoggingEventTypes>();
            // An event without a line event becomes None here and is still compared against each
            // set's ReportableEvent.
            EventTypes eventType = ReportingValidations.GetLineEventFromLoggingEvent(LEvent);
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent.Equals(eventType))
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                {
                    // Eventbased mode returns exactly the event passed in, even when it is a
                    // restoral rather than the base alarm.
                    lst.Add(LEvent);
                }
                else
                {
                    // Unlike CheckEventForReporting, a summary LEvent is not rejected outside
                    // Eventbased mode; it is expanded to its family instead.
                    lst.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(eventType, LEvent));
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent.Equals(eventType))
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                {
                    lst.Add(LEvent);
                }
                else
                {
                    lst.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(eventType, LEvent));
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent.Equals(eventType))
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                {
                    lst.Add(LEvent);
                }
                else
                {
                    lst.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(eventType, LEvent));
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent.Equals(eventType))
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                {
                    lst.Add(LEvent);
                }
                else
                {
                    lst.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(eventType, LEvent));
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent.Equals(eventType))
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                {
                    lst.Add(LEvent);
                }
                else
                {
                    lst.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(eventType, LEvent));
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6 != null
                    && ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent.Equals(eventType))
            {
                // Set 6 is the one set tested for null, as in CheckEventForReporting, so both
                // searches walk the same sets in the same order.
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                {
                    lst.Add(LEvent);
                }
                else
                {
                    lst.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(eventType, LEvent));
                }
            }
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent.Equals(eventType))
            {
                if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
                {
                    lst.Add(LEvent);
                }
                else
                {
                    lst.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(eventType, LEvent));
                }
            }
            else
            {
                // Fallback with no carrying set: the two panel summary line events still expand to
                // their full family, so all troubles or both arm events are marked together.
                if (eventType == EventTypes.SummaryPanelTrouble || eventType == EventTypes.SummaryPanelAllArm)
                {
                    lst.AddRange(ReportingValidations.GetSummaryEventsFromLineEvent(eventType, LEvent));
                }
                else
                {
                    // Any other line event, None included, gives just LEvent.
                    lst.Add(LEvent);
                }
            }
            return lst;
        }

        /// <summary>
        /// Returns IsLogged of the first LoggingEvent with the given type, searching groups and
        /// their events in list order; if the type appears in several groups only the first is
        /// read. Returns false when the panel, its group list or a matching event is missing, so
        /// false means either not logged or not found.
        /// </summary>
        public static bool GetIsLoggedValue(LoggingEventTypes lst)
        {
            if (ValmemexSession.CurrentPanel != null)
            {
                if (ValmemexSession.CurrentPanel.EventGroupsList != null)
                {
                    foreach (EventGroups eGroup in ValmemexSession.CurrentPanel.EventGroupsList)
                    {
                        foreach (LoggingEvent le in eGroup.AllEvent)
                        {
                            if (le.LoggingEventType == lst)
                            {
                                return le.IsLogged;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the ReportingEvents slot for a line event, with no null checks on the panel or
        /// its options. The mapping matches the slot numbers used elsewhere in this class;
        /// ExternalPnlIntrandTmprAlarm gives slot 4.
        /// </summary>
        public static ReportingEvents GetReportingEventFromLine(EventTypes value)
        {
            if (value == EventTypes.ExternalPanelAlarm)
            {
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1;
            }
            else if (value == EventTypes.DuressAlarm)
            {
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2;
            }
            else if (value == EventTypes.HoldUpAlarm)
            {
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3;
            }
            else if (value == EventTypes.ExternalPnlIntrandTmprAlarm)
            {
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4;
            }
            else if (value == EventTypes.SummaryPanelTrouble)
            {
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6;
            }
            else if (value == EventTypes.ExternalFireAlarm)
            {
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8;
            }
            else if (value == EventTypes.SummaryPanelAllArm)
            {
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7;
            }
            else if (value == EventTypes.AmokAlarm)
            {
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9;
            }
            else
            {
                // Every value not tested above, None included, falls through to ReportingEvents5.
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5;
            }
        }
        /// <summary>
        /// Fixed membership test that reads no session state, covering external and internal alarms
        /// and troubles, their Rest restorals, arming, enabling, bypassing, walk test and failure
        /// events. It is independent of the output-set checks: many of these events, such as
        /// InternalFireAlarm, are never accepted by CheckEventForReporting.
        /// </summary>
        public static bool IsEventIsReportingForIPC(LoggingEventTypes LEvent)
        {
            if (LEvent == LoggingEventTypes.ExternalIntrusionAlarm
               || LEvent == LoggingEventTypes.ExternalFireAlarm
               || LEvent == LoggingEventTypes.ExternalTamperAlarm
               || LEvent == LoggingEventTypes.InternalIntrusionAlarm
               || LEvent == LoggingEventTypes.InternalFireAlarm
               || LEvent == LoggingEventTypes.InternalTamperAlarm
               || LEvent == LoggingEventTypes.InternalTechnicalAlarm
               || LEvent == LoggingEventTypes.HoldupAlarm
               || LEvent == LoggingEventTypes.HoldUpAlarmRestored
               || LEvent == LoggingEventTypes.DuressAlarm
               || LEvent == LoggingEventTypes.DuressAlarmRestored
               || LEvent == LoggingEventTypes.ExternalIntrusionTrouble
               || LEvent == LoggingEventTypes.ExternalFireTrouble
               || LEvent == LoggingEventTypes.ExternalFireTroubleThermal
               || LEvent == LoggingEventTypes.ExternalFireTroubleChemical
               || LEvent == LoggingEventTypes.ExternalFireTroubleOptical
               || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrouble
               || LEvent == LoggingEventTypes.ExternalSystemTrouble
               || LEvent == LoggingEventTypes.ManagementSystemTrouble
               || LEvent == LoggingEventTypes.ManagementSystemTroubleRestoral
               || LEvent == LoggingEventTypes.ExternalTechnicalTrouble
               || LEvent == LoggingEventTypes.MainPowerFailure
               || LEvent == LoggingEventTypes.InternalSystemTrouble
               || LEvent == LoggingEventTypes.InternalIntrusionTrouble
               || LEvent == LoggingEventTypes.AntimaskTrouble
               || LEvent == LoggingEventTypes.InternalFireTrouble
               || LEvent == LoggingEventTypes.InternalFireTroubleThermal
               || LEvent == LoggingEventTypes.InternalFireTroubleChemical
               || LEvent == LoggingEventTypes.InternalFireTroubleOptical
               || LEvent == LoggingEventTypes.InternalFireSupervisoryTrouble
               || LEvent == LoggingEventTypes.AreaArmed
               || LEvent == LoggingEventTypes.AreaDisarmed
               || LEvent == LoggingEventTypes.Disabled
               || LEvent == LoggingEventTypes.Enabled
               || LEvent == LoggingEventTypes.EnabledInternalProgram
               || LEvent == LoggingEventTypes.DisabledInternalProgram
               || LEvent == LoggingEventTypes.PanelRestartReporting
               || LEvent == LoggingEventTypes.AlarmReportingFailure
               || LEvent == LoggingEventTypes.ReportingFailure
               || LEvent == LoggingEventTypes.PrintingFailure
               || LEvent == LoggingEventTypes.BatterySelfTestFailed
               || LEvent == LoggingEventTypes.WalkTestStarted
               || LEvent == LoggingEventTypes.WalkTestEnded
               || LEvent == LoggingEventTypes.UserCodeTamper
               || LEvent == LoggingEventTypes.ExternalIntrusionAlarmRest
               || LEvent == LoggingEventTypes.ExternalFireAlarmRest
               || LEvent == LoggingEventTypes.ExternalTamperAlarmRest
               || LEvent == LoggingEventTypes.InternalIntrusionAlarmRest
               || LEvent == LoggingEventTypes.InternalFireAlarmRest
               || LEvent == LoggingEventTypes.InternalTamperAlarmRest
               || LEvent == LoggingEventTypes.InternalTechnicalAlarmRest
               || LEvent == LoggingEventTypes.ExternalIntrusionTrbRest
               || LEvent == LoggingEventTypes.ExternalFireTroubleRest
               || LEvent == LoggingEventTypes.ExternalFireTrbThermalRest
               || LEvent == LoggingEventTypes.ExternalFireTrbChemicalRest
               || LEvent == LoggingEventTypes.ExternalFireTroubleOpticalRest
               || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrbRest
               || LEvent == LoggingEventTypes.ExternalSystemTroubleRest
               || LEvent == LoggingEventTypes.ExternalTechnicalTroubleRest
               || LEvent == LoggingEventTypes.InternalSystemTroubleRest
               || LEvent == LoggingEventTypes.InternalIntrusionTroubleRest
               || LEvent == LoggingEventTypes.AntimaskTroubleRest
               || LEvent == LoggingEventTypes.InternalFireTroubleRest
               || LEvent == LoggingEventTypes.InternalFireTroubleThermalRest
               || LEvent == LoggingEventTypes.InternalFireTroubleChemicalRest
               || LEvent == LoggingEventTypes.InternalFireTroubleOpticalRest
               || LEvent == LoggingEventTypes.InternalFireSupervisoryTroubleRest
               || LEvent == LoggingEventTypes.AlarmReportingFailureRest
               || LEvent == LoggingEventTypes.ReportingFailureRest
               || LEvent == LoggingEventTypes.PrintingFailureRest
               || LEvent == LoggingEventTypes.BatterySelfTestFailedRest
               || LEvent == LoggingEventTypes.UserCodeTamperRest
               || LEvent == LoggingEventTypes.MainPowerFailureRestored
               || LEvent == LoggingEventTypes.BatteryPowerFailed
               || LEvent == LoggingEventTypes.BatteryPowerFailedRest
               || LEvent == LoggingEventTypes.Bypassed
               || LEvent == LoggingEventTypes.Unbypassed
               || LEvent == LoggingEventTypes.AmokAlarm
               || LEvent == LoggingEventTypes.AmokAlarmRestoral)
            {
                // Any listed event gives true regardless of panel configuration.
                return true;
            }
            // Anything else gives false here, including the variants with RNack, NoRes, EvtTR,
            // EvtTF or RcvAck suffixes.
            return false;
        }

        /// <summary>
        /// Second fixed membership test with no session state, mostly covering the RNack, NoRes,
        /// EvtTR, EvtTF, RcvAck and Rest variants of the event families, plus a few single events
        /// such as AutoCyclicTestAttempted and OutputControlRequest. It overlaps
        /// IsEventIsReportingForIPC: ExternalIntrusionAlarmRest, for example, is true in both.
        /// </summary>
        public static bool IsEventIsAddedForIPC(LoggingEventTypes LEvent)
        {
            if (LEvent == LoggingEventTypes.ExternalIntrusionAlarmRest
             || LEvent == LoggingEventTypes.ExternalIntrusionAlarmRNack
             || LEvent == LoggingEventTypes.ExternalIntrusionAlarmNoRes
             || LEvent == LoggingEventTypes.ExternalIntrusionAlarmEvtTR
             || LEvent == LoggingEventTypes.ExternalIntrusionAlarmEvtTF
             || LEvent == LoggingEventTypes.ExternalIntrusionAlarmRcvAck
             || LEvent == LoggingEventTypes.ExternalFireAlarmRest
             || LEvent == LoggingEventTypes.ExternalFireAlarmRNack
             || LEvent == LoggingEventTypes.ExternalFireAlarmNoRes
             || LEvent == LoggingEventTypes.ExternalFireAlarmEvtTR
             || LEvent == LoggingEventTypes.ExternalFireAlarmEvtTF
             || LEvent == LoggingEventTypes.ExternalFireAlarmRcvAck
             || LEvent == LoggingEventTypes.ExternalTamperAlarmRest
             || LEvent == LoggingEventTypes.ExternalTamperAlarmRNack
             || LEvent == LoggingEventTypes.ExternalTamperAlarmNoRes
             || LEvent == LoggingEventTypes.ExternalTamperAlarmEvtTR
             || LEvent == LoggingEventTypes.ExternalTamperAlarmEvtTF
             || LEvent == LoggingEventTypes.ExternalTamperAlarmRcvAck
             || LEvent == LoggingEventTypes.InternalIntrusionAlarmRest
             || LEvent == LoggingEventTypes.InternalIntrusionAlarmRNack
             || LEvent == LoggingEventTypes.InternalIntrusionAlarmNoRes
             || LEvent == LoggingEventTypes.InternalIntrusionAlarmEvtTR
             || LEvent == LoggingEventTypes.InternalIntrusionAlarmEvtTF
             || LEvent == LoggingEventTypes.InternalIntrusionAlarmRcvAck
             || LEvent == LoggingEventTypes.InternalFireAlarmRest
             || LEvent == LoggingEventTypes.InternalFireAlarmRNack
             || LEvent == LoggingEventTypes.InternalFireAlarmNoRes
             || LEvent == LoggingEventTypes.InternalFireAlarmEvtTR
             || LEvent == LoggingEventTypes.InternalFireAlarmEvtTF
             || LEvent == LoggingEventTypes.InternalFireAlarmRcvAck
             || LEvent == LoggingEventTypes.InternalTamperAlarmRNack
             || LEvent == LoggingEventTypes.InternalTamperAlarmNoRes
             || LEvent == LoggingEventTypes.InternalTamperAlarmEvtTR
             || LEvent == LoggingEventTypes.InternalTamperAlarmEvtTF
             || LEvent == LoggingEventTypes.InternalTamperAlarmRcvAck
             || LEvent == LoggingEventTypes.InternalTamperAlarmRest
             || LEvent == LoggingEventTypes.InternalTechnicalAlarmRest
             || LEvent == LoggingEventTypes.InternalTechnicalAlarmRNack
             || LEvent == LoggingEventTypes.InternalTechnicalAlarmNoRes
             || LEvent == LoggingEventTypes.InternalTechnicalAlarmEvtTR
             || LEvent == LoggingEventTypes.InternalTechnicalAlarmEvtTF
             || LEvent == LoggingEventTypes.InternalTechnicalAlarmRcvAck
             || LEvent == LoggingEventTypes.HoldupAlarmRNack
             || LEvent == LoggingEventTypes.HoldupAlarmNoRes
             || LEvent == LoggingEventTypes.HoldupAlarmEvtTR
             || LEvent == LoggingEventTypes.HoldupAlarmEvtTF
             || LEvent == LoggingEventTypes.HoldupAlarmRcvAck
             || LEvent == LoggingEventTypes.DuressAlarmRNack
             || LEvent == LoggingEventTypes.DuressAlarmNoRes
             || LEvent == LoggingEventTypes.DuressAlarmEvtTR
             || LEvent == LoggingEventTypes.DuressAlarmEvtTF
             || LEvent == LoggingEventTypes.DuressAlarmRcvAck
             || LEvent == LoggingEventTypes.ExternalIntrusionTrbRNack
             || LEvent == LoggingEventTypes.ExternalIntrusionTrbNoRes
             || LEvent == LoggingEventTypes.ExternalIntrusionTrbEvtTR
             || LEvent == LoggingEventTypes.ExternalIntrusionTrbEvtTF
             || LEvent == LoggingEventTypes.ExternalIntrusionTrbRcvAck
             || LEvent == LoggingEventTypes.ExternalIntrusionTrbRest
             || LEvent == LoggingEventTypes.ExternalFireTroubleRNack
             || LEvent == LoggingEventTypes.ExternalFireTroubleNoRes
             || LEvent == LoggingEventTypes.ExternalFireTroubleEvtTR
             || LEvent == LoggingEventTypes.ExternalFireTroubleEvtTF
             || LEvent == LoggingEventTypes.ExternalFireTroubleRcvAck
             || LEvent == LoggingEventTypes.ExternalFireTroubleRest
             || LEvent == LoggingEventTypes.ExternalFireTrbThermalRNack
             || LEvent == LoggingEventTypes.ExternalFireTrbThermalNoRes
             || LEvent == LoggingEventTypes.ExternalFireTrbThermalEvtTR
             || LEvent == LoggingEventTypes.ExternalFireTrbThermalEvtTF
             || LEvent == LoggingEventTypes.ExternalFireTrbThermalRcvAck
             || LEvent == LoggingEventTypes.ExternalFireTrbThermalRest
             || LEvent == LoggingEventTypes.ExternalFireTrbChemicalRNack
             || LEvent == LoggingEventTypes.ExternalFireTrbChemicalNoRes
             || LEvent == LoggingEventTypes.ExternalFireTrbChemicalEvtTR
             || LEvent == LoggingEventTypes.ExternalFireTrbChemicalEvtTF
             || LEvent == LoggingEventTypes.ExternalFireTrbChemicalRcvAck
             || LEvent == LoggingEventTypes.ExternalFireTrbChemicalRest
             || LEvent == LoggingEventTypes.ExternalFireTroubleOpticalRNack
             || LEvent == LoggingEventTypes.ExternalFireTroubleOpticalNoRes
             || LEvent == LoggingEventTypes.ExternalFireTroubleOpticalEvtTR
             || LEvent == LoggingEventTypes.ExternalFireTroubleOpticalEvtTF
             || LEvent == LoggingEventTypes.ExternalFireTroubleOpticalRcvAck
             || LEvent == LoggingEventTypes.ExternalFireTroubleOpticalRest
             || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrbRNack
             || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrbNoRes
             || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrbEvtTR
             || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrbEvtTF
             || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrbRcvAck
             || LEvent == LoggingEventTypes.ExternalFireSupervisoryTrbRest
             || LEvent == LoggingEventTypes.ExternalSystemTroubleRNack
             || LEvent == LoggingEventTypes.ExternalSystemTroubleNoRes
             || LEvent == LoggingEventTypes.ExternalSystemTroubleEvtTR
             || LEvent == LoggingEventTypes.ExternalSystemTroubleEvtTF
             || LEvent == LoggingEventTypes.ExternalSystemTroubleRcvAck
             || LEvent == LoggingEventTypes.ExternalSystemTroubleRest
             || LEvent == LoggingEventTypes.MgmtSysTroubleRNack
             || LEvent == LoggingEventTypes.MgmtSysTroubleNoRes
             || LEvent == LoggingEventTypes.MgmtSysTroubleEvtTR
             || LEvent == LoggingEventTypes.MgmtSysTroubleEvtTF
             || LEvent == LoggingEventTypes.MgmtSysTroubleRcvAck
             || LEvent == LoggingEventTypes.ExternalTechnicalTroubleRNack
             || LEvent == LoggingEventTypes.ExternalTechnicalTroubleNoRes
             || LEvent == LoggingEventTypes.ExternalTechnicalTroubleEvtTR
             || LEvent == LoggingEventTypes.ExternalTechnicalTroubleEvtTF
             || LEvent == LoggingEventTypes.ExternalTechnicalTroubleRcvAck
             || LEvent == LoggingEventTypes.ExternalTechnicalTroubleRest
             || LEvent == LoggingEventTypes.MainPowerFailureRNack
             || LEvent == LoggingEventTypes.MainPowerFailureNoRes
             || LEvent == LoggingEventTypes.MainPowerFailureEvtTR
             || LEvent == LoggingEventTypes.MainPowerFailureEvtTF
             || LEvent == LoggingEventTypes.MainPowerFailureRcvAck
             || LEvent == LoggingEventTypes.InternalSystemTroubleRNack
             || LEvent == LoggingEventTypes.InternalSystemTroubleNoRes
             || LEvent == LoggingEventTypes.InternalSystemTroubleEvtTR
             || LEvent == LoggingEventTypes.InternalSystemTroubleEvtTF
             || LEvent == LoggingEventTypes.InternalSystemTroubleRcvAck
             || LEvent == LoggingEventTypes.InternalSystemTroubleRest
             || LEvent == LoggingEventTypes.InternalIntrusionTroubleRNack
             || LEvent == LoggingEventTypes.InternalIntrusionTroubleNoRes
             || LEvent == LoggingEventTypes.InternalIntrusionTroubleEvtTR
             || LEvent == LoggingEventTypes.InternalIntrusionTroubleEvtTF
             || LEvent == LoggingEventTypes.InternalIntrusionTroubleRcvAck
             || LEvent == LoggingEventTypes.InternalIntrusionTroubleRest
             || LEvent == LoggingEventTypes.AntimaskTroubleRest
             || LEvent == LoggingEventTypes.AntimaskTroubleRNack
             || LEvent == LoggingEventTypes.AntimaskTroubleNoRes
             || LEvent == LoggingEventTypes.AntimaskTroubleEvtTR
             || LEvent == LoggingEventTypes.AntimaskTroubleEvtTF
             || LEvent == LoggingEventTypes.AntimaskTroubleRcvAck
             || LEvent == LoggingEventTypes.InternalFireTroubleRNack
             || LEvent == LoggingEventTypes.InternalFireTroubleNoRes
             || LEvent == LoggingEventTypes.InternalFireTroubleEvtTR
             || LEvent == LoggingEventTypes.InternalFireTroubleEvtTF
             || LEvent == LoggingEventTypes.InternalFireTroubleRcvAck
             || LEvent == LoggingEventTypes.InternalFireTroubleRest
             || LEvent == LoggingEventTypes.InternalFireTroubleThermalRNack
             || LEvent == LoggingEventTypes.InternalFireTroubleThermalNoRes
             || LEvent == LoggingEventTypes.InternalFireTroubleThermalEvtTR
             || LEvent == LoggingEventTypes.InternalFireTroubleThermalEvtTF
             || LEvent == LoggingEventTypes.InternalFireTroubleThermalRcvAck
             || LEvent == LoggingEventTypes.InternalFireTroubleThermalRest
             || LEvent == LoggingEventTypes.InternalFireTroubleChemicalRNack
             || LEvent == LoggingEventTypes.InternalFireTroubleChemicalNoRes
             || LEvent == LoggingEventTypes.InternalFireTroubleChemicalEvtTR
             || LEvent == LoggingEventTypes.InternalFireTroubleChemicalEvtTF
             || LEvent == LoggingEventTypes.InternalFireTroubleChemicalRcvAck
             || LEvent == LoggingEventTypes.InternalFireTroubleChemicalRest
             || LEvent == LoggingEventTypes.InternalFireTroubleOpticalRNack
             || LEvent == LoggingEventTypes.InternalFireTroubleOpticalNoRes
             || LEvent == LoggingEventTypes.InternalFireTroubleOpticalEvtTR
             || LEvent == LoggingEventTypes.InternalFireTroubleOpticalEvtTF
             || LEvent == LoggingEventTypes.InternalFireTroubleOpticalRcvAck
             || LEvent == LoggingEventTypes.InternalFireTroubleOpticalRest
             || LEvent == LoggingEventTypes.InternalFireSupervisoryTroubleRNack
             || LEvent == LoggingEventTypes.InternalFireSupervisoryTroubleNoRes
             || LEvent == LoggingEventTypes.InternalFireSupervisoryTroubleEvtTR
             || LEvent == LoggingEventTypes.InternalFireSupervisoryTroubleEvtTF
             || LEvent == LoggingEventTypes.InternalFireSupervisoryTroubleRcvAck
             || LEvent == LoggingEventTypes.InternalFireSupervisoryTroubleRest
             || LEvent == LoggingEventTypes.AreaArmedRNack
             || LEvent == LoggingEventTypes.AreaArmedNoRes
             || LEvent == LoggingEventTypes.AreaArmedEvtTR
             || LEvent == LoggingEventTypes.AreaArmedEvtTF
             || LEvent == LoggingEventTypes.AreaArmedRcvAck
             || LEvent == LoggingEventTypes.AreaDisarmedRNack
             || LEvent == LoggingEventTypes.AreaDisarmedNoRes
             || LEvent == LoggingEventTypes.AreaDisarmedEvtTR
             || LEvent == LoggingEventTypes.AreaDisarmedEvtTF
             || LEvent == LoggingEventTypes.AreaDisarmedRcvAck
             || LEvent == LoggingEventTypes.BypassRNack
             || LEvent == LoggingEventTypes.BypassNoRes
             || LEvent == LoggingEventTypes.BypassEvtTR
             || LEvent == LoggingEventTypes.BypassEvtTF
             || LEvent == LoggingEventTypes.BypassRcvAck
             || LEvent == LoggingEventTypes.PanelRestartReportingRNack
             || LEvent == LoggingEventTypes.PanelRestartReportingNoRes
             || LEvent == LoggingEventTypes.PanelRestartReportingEvtTR
             || LEvent == LoggingEventTypes.PanelRestartReportingEvtTF
             || LEvent == LoggingEventTypes.PanelRestartReportingRcvAck
             || LEvent == LoggingEventTypes.AlarmReportingFailureRNack
             || LEvent == LoggingEventTypes.AlarmReportingFailureNoRes
             || LEvent == LoggingEventTypes.AlarmReportingFailureEvtTR
             || LEvent == LoggingEventTypes.AlarmReportingFailureEvtTF
             || LEvent == LoggingEventTypes.AlarmReportingFailureRcvAck
             || LEvent == LoggingEventTypes.ReportingFailureRNack
             || LEvent == LoggingEventTypes.ReportingFailureNoRes
             || LEvent == LoggingEventTypes.ReportingFailureEvtTR
             || LEvent == LoggingEventTypes.ReportingFailureEvtTF
             || LEvent == LoggingEventTypes.ReportingFailureRcvAck
             || LEvent == LoggingEventTypes.ReportingFailureRest
             || LEvent == LoggingEventTypes.HistoryLoggingFailureRNack
             || LEvent == LoggingEventTypes.HistoryLoggingFailureNoRes
             || LEvent == LoggingEventTypes.HistoryLoggingFailureEvtTR
             || LEvent == LoggingEventTypes.HistoryLoggingFailureEvtTF
             || LEvent == LoggingEventTypes.HistoryLoggingFailureRcvAck
             || LEvent == LoggingEventTypes.HistoryLoggingFailureRest
             || LEvent == LoggingEventTypes.PrintingFailureRNack
             || LEvent == LoggingEventTypes.PrintingFailureNoRes
             || LEvent == LoggingEventTypes.PrintingFailureEvtTR
             || LEvent == LoggingEventTypes.PrintingFailureEvtTF
             || LEvent == LoggingEventTypes.PrintingFailureRcvAck
             || LEvent == LoggingEventTypes.PrintingFailureRest
             || LEvent == LoggingEventTypes.ScheduledActionChangedRNack
             || LEvent == LoggingEventTypes.ScheduledActionChangedNoRes
             || LEvent == LoggingEventTypes.ScheduledActionChangedEvtTR
             || LEvent == LoggingEventTypes.ScheduledActionChangedEvtTF
             || LEvent == LoggingEventTypes.ScheduledActionChangedRcvAck
             || LEvent == LoggingEventTypes.BatterySelfTestFailedRNack
             || LEvent == LoggingEventTypes.BatterySelfTestFailedNoRes
             || LEvent == LoggingEventTypes.BatterySelfTestFailedEvtTR
             || LEvent == LoggingEventTypes.BatterySelfTestFailedEvtTF
             || LEvent == LoggingEventTypes.BatterySelfTestFailedRcvAck
             || LEvent == LoggingEventTypes.BatterySelfTestFailedRest
             || LEvent == LoggingEventTypes.TimeChangedbyUserRNack
             || LEvent == LoggingEventTypes.TimeChangedbyUserNoRes
             || LEvent == LoggingEventTypes.TimeChangedbyUserEvtTR
             || LEvent == LoggingEventTypes.TimeChangedbyUserEvtTF
             || LEvent == LoggingEventTypes.TimeChangedbyUserRcvAck
             || LEvent == LoggingEventTypes.WalkTestStartedRNack
             || LEvent == LoggingEventTypes.WalkTestStartedNores
             || LEvent == LoggingEventTypes.WalkTestStartedEvtTR
             || LEvent == LoggingEventTypes.WalkTestStartedEvtTF
             || LEvent == LoggingEventTypes.WalkTestStartedRcvAck
             || LEvent == LoggingEventTypes.WalkTestEndedRNack
             || LEvent == LoggingEventTypes.WalkTestEndedNores
             || LEvent == LoggingEventTypes.WalkTestEndedEvtTR
             || LEvent == LoggingEventTypes.WalkTestEndedEvtTF
             || LEvent == LoggingEventTypes.WalkTestEndedRcvAck
             || LEvent == LoggingEventTypes.UserCodeTamperRest
             || LEvent == LoggingEventTypes.UserCodeTamperRNack
             || LEvent == LoggingEventTypes.UserCodeTamperNoRes
             || LEvent == LoggingEventTypes.UserCodeTamperEvtTR
             || LEvent == LoggingEventTypes.UserCodeTamperEvtTF
             || LEvent == LoggingEventTypes.UserCodeTamperRcvAck
             || LEvent == LoggingEventTypes.AutoCyclicTestAttempted
             || LEvent == LoggingEventTypes.AutoCyclicTestFailed
             || LEvent == LoggingEventTypes.BlockedRNack
             || LEvent == LoggingEventTypes.BlockedNoRes
             || LEvent == LoggingEventTypes.BlockedEvtTR
             || LEvent == LoggingEventTypes.BlockedEvtTF
             || LEvent == LoggingEventTypes.BlockedRcvAck
             || LEvent == LoggingEventTypes.InternalProgramEnabledRNack
             || LEvent == LoggingEventTypes.InternalProgramEnabledNoRes
             || LEvent == LoggingEventTypes.InternalProgramEnabledEvtTR
             || LEvent == LoggingEventTypes.InternalProgramEnabledEvtTF
             || LEvent == LoggingEventTypes.InternalProgramEnabledRcvAck
             || LEvent == LoggingEventTypes.InternalProgramDisabledRnack
             || LEvent == LoggingEventTypes.InternalProgramDisabledNoRes
             || LEvent == LoggingEventTypes.InternalProgramDisabledEvtTR
             || LEvent == LoggingEventTypes.InternalProgramDisabledEvtTF
             || LEvent == LoggingEventTypes.InternalProgramDisabledRcvAck
             || LEvent == LoggingEventTypes.AlarmReportingFailureRest
             || LEvent == LoggingEventTypes.OutputControlRequest
             || LEvent == LoggingEventTypes.BatteryPowerFailedRest
             || LEvent == LoggingEventTypes.BatteryPowerFailedRNack
             || LEvent == LoggingEventTypes.BatteryPowerFailedNoRes
             || LEvent == LoggingEventTypes.BatteryPowerFailedEvtTR
             || LEvent == LoggingEventTypes.BatteryPowerFailedEvtTF
             || LEvent == LoggingEventTypes.BatteryPowerFailedRcvAck
             || LEvent == LoggingEventTypes.AmokAlarmRNack
             || LEvent == LoggingEventTypes.AmokAlarmNoRes
             || LEvent == LoggingEventTypes.AmokAlarmEvtTR
             || LEvent == LoggingEventTypes.AmokAlarmEvtTF
             || LEvent == LoggingEventTypes.AmokAlarmRcvAck
                )
            {
                // Any listed variant gives true, independent of panel configuration.
                return true;
            }

            // Base events such as ExternalIntrusionAlarm or AmokAlarm are not in this list and
            // give false.
            return false;
        }
    }
}
