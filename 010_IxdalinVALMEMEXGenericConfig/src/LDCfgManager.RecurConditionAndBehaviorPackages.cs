/*
 * Builds the configuration packages that describe how an output function behaves, either for
 * recurring panel-wide conditions (alarm, trouble, tamper, summary bypass and block) or for
 * internal programs in one area. Each package-returning builder first calls
 * CreateCommonBehaviorItemPackage for the shared header, then appends event descriptors. The
 * panel-wide builders map the function type and category onto a set of event strings, then emit
 * each event twice: once filtered on the given control panel area SIID and once on the fixed
 * "0.0.Area.0.0" source. Many choices read the shared ValmemexSession state, that is, the current
 * panel's firmware version and whether a connection exists, so online and offline output can
 * differ. The second panel-wide builder returns nothing; it appends only on events into a package
 * the caller supplies.
 */
using System;
using System.Collections.Generic;
using log4net;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
	public static partial class LDCfgManager
	{
		/// <summary>
		/// Create the behavior item package for recurring condition panel wide output function. 
		/// </summary>
		private static ConfigPackage CreateRecurConditionPanelWideOutputFunctionPackage(string outputFunctionName, string offTimerPeriod, OutputSilentRuleTypes silentRule, OutputPatternTypes outputPattern, bool singleRingEnabled, string functionType, OutputFunctionCategoryTypes category, string priority, Type outputType, string groupIdentifier, string controlPanelAreaSiid, LogicLevelDefinitionTypes logicLevelDefinition, int sounderVolume, bool isSounderDevice)
		{
			// Matches the listed types exactly, plus any type whose direct base is
			// StrobeOutputDevice; a type two levels below StrobeOutputDevice does not match. The
			// flag only chooses the off-event action further down: TA_ACKNOWLEDGE for these types,
			// TA_SILENCE for all others.
			bool isVirtualDevice = outputType == typeof(VirtualOutputDevice) ||
									outputType == typeof(LEDOutputDevice) ||
									outputType == typeof(LEDOutputDeviceforATG420) ||
									outputType == typeof(StrobeOutputDevice) ||
									outputType == typeof(ControlOutputDevice) ||
									outputType.BaseType == typeof(StrobeOutputDevice);

			// The guard skips building the message when debug logging is off.
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("CreateRecurConditionPanelWideOutputFunctionPackage for functionType {0}, category {1}",
					functionType, category);
			}

			// The header goes in first, so the finished package holds the header items and pattern
			// sub-package followed by the four event descriptors added at the end.
			ConfigPackage retPackage = CreateCommonBehaviorItemPackage(outputFunctionName, functionType,
				OutputFunctionScopeTypes.PanelWide.ToString(), groupIdentifier, offTimerPeriod, 
				OutputSilentRuleOptions.ConvertToConfigString(silentRule), priority,
				OutputPatternOptions.ConvertToConfigString(outputPattern), logicLevelDefinition, sounderVolume, isSounderDevice);

			// Every event is emitted once per condition list: here filtered on the caller's
			// control panel area SIID, and in condList2 on the fixed "0.0.Area.0.0" source.
			List<ConfigItem> condList1 = new List<ConfigItem>();
			condList1.Add(new ConfigItem("SourceSIID", controlPanelAreaSiid, "COMPARE_EQUAL"));

			List<ConfigItem> condList2 = new List<ConfigItem>();
			condList2.Add(new ConfigItem("SourceSIID", "0.0.Area.0.0", "COMPARE_EQUAL"));

			// event_list1 is passed only with on events and event_list2 only with off events.
			// firstItemEventlist, event_list3, event_list4 and event_list5 go unchanged to every
			// event. Any string left empty here stays empty in the output.
			string firstItemEventlist = string.Empty;
			string event_list1 = string.Empty;
			string event_list2 = string.Empty;
			string event_list3 = string.Empty;
			string event_list4 = string.Empty;
			string event_list5 = string.Empty;
            bool isSystemTrouble = false;
			// Only Alarm, Trouble and Tamper are handled. Any other category leaves every string
			// empty, unless the summary bypass or block checks below fill them in.
			switch (category)
			{
                case OutputFunctionCategoryTypes.Alarm:
				case OutputFunctionCategoryTypes.Trouble:
				case OutputFunctionCategoryTypes.Tamper:
					{
						event_list1 = "TA_OCCUR";
						// Example: an LEDOutputDevice output gets TA_ACKNOWLEDGE as its off
						// action, while any type outside the list above gets TA_SILENCE.
						if (isVirtualDevice)
						{
							event_list2 = "TA_ACKNOWLEDGE";
						}
						else
						{
							event_list2 = "TA_SILENCE";
						}

						// The branches are tested in order and the first match wins. A function
						// type found in no list, such as a hold-up or duress alarm, leaves
						// event_list3 empty.
						if (functionType == OutputFunctionType.SystemAlarmFunctionType.Name ||
							functionType == OutputFunctionType.SystemTroubleFunctionType.Name ||
							functionType == "ExternalSystemTamper" ||
							functionType == OutputFunctionType.ReportableExternalSystemAlarmFunctionType.Name ||
							functionType == OutputFunctionType.ReportableExternalSystemTamperFunctionType.Name)
						{
							event_list3 = "TYPE_SYSTEM";
						}
						else if (functionType == OutputFunctionType.InternalSystemAlarmFunctionType.Name ||
							functionType == OutputFunctionType.InternalSystemTroubleFunctionType.Name ||
							functionType == "InternalSystemTamper")
						{
							event_list3 = "TYPE_SYSTEM_INTERNAL";
						}
						else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name ||
							functionType == OutputFunctionType.ExternalIntrusionTroubleFunctionType.Name ||
							functionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType.Name)
						{
							event_list3 = "TYPE_INTRUSION";
						}
						else if (functionType == OutputFunctionType.ReportablePanelSummaryTroubleFunctionType.Name)
						{
							event_list3 = "TYPE_SUMMARY";
						}
						else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name ||
							functionType == OutputFunctionType.ExternalFireTroubleFunctionType.Name ||
							functionType == OutputFunctionType.ExternalFireSupervisoryTroubleFunctionType.Name ||
							functionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType.Name)
						{
							event_list3 = "TYPE_FIRE";
						}
                        else if (functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name ||
                            functionType == OutputFunctionType.InternalIntrusionTroubleFunctionType.Name ||
                            functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                        {
                            event_list3 = "TYPE_INTRUSION_INTERNAL";
                        }
						else if (functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name ||
                            functionType == OutputFunctionType.InternalFireTroubleFunctionType.Name ||
                            functionType == OutputFunctionType.InternalFireSupervisoryTroubleFunctionType.Name)
						{
							event_list3 = "TYPE_FIRE_INTERNAL";
						}
                        else if (functionType == OutputFunctionType.InternalTechnicalAlarmFunctionType.Name)
                        {
                            event_list3 = "TYPE_TECHNICAL_INTERNAL";
                        }
                        else if (functionType == OutputFunctionType.InternalTechnicalTroubleFunctionType.Name)
                        {
                            event_list3 = "TYPE_TECHNICAL";
                        }
						else
						{
							event_list3 = string.Empty;
						}

						// Alarms get the TM_STANDARD modifier and a trigger chosen by function
						// type. Example: ReportableDuressAlarm gives T_ALARM_DURESS, and an
						// external fire alarm falls through to plain T_ALARM.
						if (category == OutputFunctionCategoryTypes.Alarm)
						{
							event_list4 = "TM_STANDARD";
							if (functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name ||
								functionType == OutputFunctionType.ReportableHoldUpAlarmFunctionType.Name)
							{
								firstItemEventlist = "T_ALARM_HOLD_UP";
							}
							else if (functionType == OutputFunctionType.DuressAlarmFunctionType.Name ||
								functionType == OutputFunctionType.ReportableDuressAlarmFunctionType.Name)
							{
								firstItemEventlist = "T_ALARM_DURESS";
							}
							else if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name ||
								functionType == OutputFunctionType.ReportableAmokAlarmFunctionType.Name ||
								functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType.Name )
							{
								firstItemEventlist = "T_ALARM_AMOK";
							}
							else
							{
								firstItemEventlist = "T_ALARM";
							}
						}
						else if (category == OutputFunctionCategoryTypes.Trouble)
						{
							// Trouble functions carry no modifier.
							event_list4 = string.Empty;
							if (functionType == OutputFunctionType.InternalTechnicalTroubleFunctionType.Name)
							{
                                event_list5 = string.Empty;
							}
							// For these three trouble types, event_list5 becomes "AC Fail" only
							// when connected to a panel below V600. When offline or on V600 or
							// later it stays empty. In that same case, InternalSystemTrouble alone
							// also sets isSystemTrouble. Example: offline, SystemTrouble gives ""
							// and false, while InternalSystemTrouble gives "" and true.
							if (functionType == OutputFunctionType.InternalSystemTroubleFunctionType.Name ||
								functionType == OutputFunctionType.SystemTroubleFunctionType.Name ||
								functionType == OutputFunctionType.ReportablePanelSummaryTroubleFunctionType.Name)
							{
                                // This test runs the other way round from the usual gate: being
                                // offline takes the else branch, so offline output follows the
                                // newest firmware, as the header gates do.
                                if(ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.V600_FIRMWARE_VERSION && 
                                    ValmemexSession.Connected)
                                {
                                    event_list5 = "AC Fail";
                                }
                                else
                                {
                                    event_list5 = string.Empty;
                                    if (functionType == OutputFunctionType.InternalSystemTroubleFunctionType.Name)
                                        isSystemTrouble = true;
                                }
							}
							// T_TROUBLE is the default trouble trigger; the two supervisory types
							// override it just below.
							firstItemEventlist = "T_TROUBLE";
							if (functionType == OutputFunctionType.InternalFireSupervisoryTroubleFunctionType.Name ||
								functionType == OutputFunctionType.ExternalFireSupervisoryTroubleFunctionType.Name)
							{
								firstItemEventlist = "T_SUPERVISORY";
							}
						}
						else if (category == OutputFunctionCategoryTypes.Tamper)
						{
							// Tamper functions use the TM_TAMPER modifier with the plain T_ALARM
							// trigger.
							event_list4 = "TM_TAMPER";
							firstItemEventlist = "T_ALARM";
						}
						break;
					}
			}

			// This runs after the switch, whatever the category, and overwrites the actions and
			// trigger. Its off action is TA_RESTORAL whatever the device type. event_list3,
			// event_list4 and event_list5 keep whatever the switch gave them.
			if (functionType == OutputFunctionType.SummaryBypassFunctionType.Name)
			{
				event_list1 = "TA_OCCUR";
				event_list2 = "TA_RESTORAL";
				firstItemEventlist = "T_BYPASS";
			}

			if (functionType == OutputFunctionType.SummaryBlockFunctionType.Name)
			{
				event_list1 = "TA_OCCUR";
				event_list2 = "TA_RESTORAL";
				firstItemEventlist = "T_BLOCKED";
			}

			// Intrusion and fire alarm types go through CreateIntrusionAlarmEventPackage, which
			// takes neither event_list5 nor isSystemTrouble, so those values are dropped for these
			// types.
			if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name ||
				functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name ||
				functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name ||
				functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name ||
				functionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType.Name ||
				functionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType.Name
				)
			{
				// The items are added in a fixed order: on for the area SIID, on for the fixed
				// source, then off for the area SIID and off for the fixed source.
				retPackage.AddItem(CreateIntrusionAlarmEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
					event_list4, condList1, singleRingEnabled, true));
				retPackage.AddItem(CreateIntrusionAlarmEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
					event_list4, condList2, singleRingEnabled, true));
				retPackage.AddItem(CreateIntrusionAlarmEventPackage("OffEvent", firstItemEventlist, event_list3, event_list2,
					event_list4, condList1, singleRingEnabled, true));
				retPackage.AddItem(CreateIntrusionAlarmEventPackage("OffEvent", firstItemEventlist, event_list3, event_list2,
					event_list4, condList2, singleRingEnabled, true));
			}
			else
			{
				// All other function types use CreateAlarmTroubleEventPackage with both trailing
				// flags false. The same four-event order applies.
				retPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1, event_list4,
                    event_list5, condList1, singleRingEnabled, isSystemTrouble, false, false));
				retPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1, event_list4,
                    event_list5, condList2, singleRingEnabled, isSystemTrouble, false, false));
				retPackage.AddItem(CreateAlarmTroubleEventPackage("OffEvent", firstItemEventlist, event_list3, event_list2, event_list4,
                    event_list5, condList1, singleRingEnabled, isSystemTrouble, false, false));
				retPackage.AddItem(CreateAlarmTroubleEventPackage("OffEvent", firstItemEventlist, event_list3, event_list2, event_list4,
                    event_list5, condList2, singleRingEnabled, isSystemTrouble, false, false));
			}

			return retPackage;
		}

		/// <summary>
		/// Repeats the event mapping of the builder above but writes no header. It adds items
		/// straight into AppendPackage and emits only on events, so the caller must already have
		/// created the behavior item package.
		/// </summary>
		private static void CreateRecurConditionPanelWideOutputFunctionAndAppendONPackage(ConfigPackage AppendPackage, string outputFunctionName, string offTimerPeriod, OutputSilentRuleTypes silentRule, OutputPatternTypes outputPattern, bool singleRingEnabled, string functionType, OutputFunctionCategoryTypes category, string priority, Type outputType, string groupIdentifier, string controlPanelAreaSiid)
		{
			// This is the same device test as in the builder above. Here it only picks
			// event_list2, which this method never passes on, because only on events are emitted.
			bool isVirtualDevice = outputType == typeof(VirtualOutputDevice) ||
									outputType == typeof(LEDOutputDevice) ||
									outputType == typeof(LEDOutputDeviceforATG420) ||
									outputType == typeof(StrobeOutputDevice) ||
									outputType == typeof(ControlOutputDevice) ||
									outputType.BaseType == typeof(StrobeOutputDevice);

			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("CreateRecurConditionPanelWideOutputFunctionPackage for functionType {0}, category {1}",
					functionType, category);
			}
            // These are the same two source filters as above: the caller's area SIID and the fixed
            // "0.0.Area.0.0" source.
            List<ConfigItem> condList1 = new List<ConfigItem>();
			condList1.Add(new ConfigItem("SourceSIID", controlPanelAreaSiid, "COMPARE_EQUAL"));

			List<ConfigItem> condList2 = new List<ConfigItem>();
			condList2.Add(new ConfigItem("SourceSIID", "0.0.Area.0.0", "COMPARE_EQUAL"));

			string firstItemEventlist = string.Empty;
			string event_list1 = string.Empty;
			string event_list2 = string.Empty;
			string event_list3 = string.Empty;
			string event_list4 = string.Empty;
			string event_list5 = string.Empty;
            bool isSystemTrouble = false;
			switch (category)
			{
                case OutputFunctionCategoryTypes.Alarm:
				case OutputFunctionCategoryTypes.Trouble:
				case OutputFunctionCategoryTypes.Tamper:
					{
						event_list1 = "TA_OCCUR";
						if (isVirtualDevice)
						{
							event_list2 = "TA_ACKNOWLEDGE";
						}
						else
						{
							event_list2 = "TA_SILENCE";
						}

						if (functionType == OutputFunctionType.SystemAlarmFunctionType.Name ||
							functionType == OutputFunctionType.SystemTroubleFunctionType.Name ||
							functionType == "ExternalSystemTamper" ||
							functionType == OutputFunctionType.ReportableExternalSystemAlarmFunctionType.Name ||
							functionType == OutputFunctionType.ReportableExternalSystemTamperFunctionType.Name)
						{
							event_list3 = "TYPE_SYSTEM";
						}
						else if (functionType == OutputFunctionType.InternalSystemAlarmFunctionType.Name ||
							functionType == OutputFunctionType.InternalSystemTroubleFunctionType.Name ||
							functionType == "InternalSystemTamper" ||
							functionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType.Name)
						{
							event_list3 = "TYPE_SYSTEM_INTERNAL";
						}
						else if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name ||
							functionType == OutputFunctionType.ExternalIntrusionTroubleFunctionType.Name ||
							functionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType.Name)
						{
							event_list3 = "TYPE_INTRUSION";
						}
						else if (functionType == OutputFunctionType.ReportablePanelSummaryTroubleFunctionType.Name)
						{
							event_list3 = "TYPE_SUMMARY";
						}
						else if (functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name ||
							functionType == OutputFunctionType.ExternalFireTroubleFunctionType.Name ||
							functionType == OutputFunctionType.ExternalFireSupervisoryTroubleFunctionType.Name ||
							functionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType.Name)
						{
							event_list3 = "TYPE_FIRE";
						}
                        else if (functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name ||
                            functionType == OutputFunctionType.InternalIntrusionTroubleFunctionType.Name ||
                            functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                        {
                            event_list3 = "TYPE_INTRUSION_INTERNAL";
                        }
						else if (functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name ||
                            functionType == OutputFunctionType.InternalFireTroubleFunctionType.Name ||
                            functionType == OutputFunctionType.InternalFireSupervisoryTroubleFunctionType.Name)
						{
							event_list3 = "TYPE_FIRE_INTERNAL";
						}
                        else if (functionType == OutputFunctionType.InternalTechnicalAlarmFunctionType.Name)
                        {
                            event_list3 = "TYPE_TECHNICAL_INTERNAL";
                        }
                        else if (functionType == OutputFunctionType.InternalTechnicalTroubleFunctionType.Name)
                        {
                            event_list3 = "TYPE_TECHNICAL";
                        }
						else
						{
							event_list3 = string.Empty;
						}

						// The trigger choice for alarms matches the builder above. The hold-up and
						// amok cases may get a second, non-silent pair of events further down.
						if (category == OutputFunctionCategoryTypes.Alarm)
						{
							event_list4 = "TM_STANDARD";
							if (functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name ||
								functionType == OutputFunctionType.ReportableHoldUpAlarmFunctionType.Name)
							{
								firstItemEventlist = "T_ALARM_HOLD_UP";
							}
							else if (functionType == OutputFunctionType.DuressAlarmFunctionType.Name ||
								functionType == OutputFunctionType.ReportableDuressAlarmFunctionType.Name)
							{
								firstItemEventlist = "T_ALARM_DURESS";
							}
							else if (functionType == OutputFunctionType.AmokAlarmFunctionType.Name ||
								functionType == OutputFunctionType.ReportableAmokAlarmFunctionType.Name ||
								functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType.Name)
							{
								firstItemEventlist = "T_ALARM_AMOK";
							}
							else
							{
								firstItemEventlist = "T_ALARM";
							}
						}
						else if (category == OutputFunctionCategoryTypes.Trouble)
						{
							event_list4 = string.Empty;
							if (functionType == OutputFunctionType.InternalTechnicalTroubleFunctionType.Name)
							{
                                event_list5 = string.Empty;
							}
							// This uses the same firmware rule as the other builder: "AC Fail"
							// only for a connected panel below V600, otherwise empty, with
							// isSystemTrouble set for InternalSystemTrouble.
							if (functionType == OutputFunctionType.InternalSystemTroubleFunctionType.Name ||
								functionType == OutputFunctionType.SystemTroubleFunctionType.Name ||
								functionType == OutputFunctionType.ReportablePanelSummaryTroubleFunctionType.Name)
							{
                                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.V600_FIRMWARE_VERSION &&
                                    ValmemexSession.Connected)
                                {
                                    event_list5 = "AC Fail";
                                }
                                else
                                {
                                    event_list5 = string.Empty;
                                    if (functionType == OutputFunctionType.InternalSystemTroubleFunctionType.Name)
                                        isSystemTrouble = true;
                                }
							}
							firstItemEventlist = "T_TROUBLE";
							if (functionType == OutputFunctionType.InternalFireSupervisoryTroubleFunctionType.Name ||
								functionType == OutputFunctionType.ExternalFireSupervisoryTroubleFunctionType.Name)
							{
								firstItemEventlist = "T_SUPERVISORY";
							}
						}
						else if (category == OutputFunctionCategoryTypes.Tamper)
						{
							event_list4 = "TM_TAMPER";
							firstItemEventlist = "T_ALARM";
						}
						break;
					}
			}

			// Summary bypass and block override the trigger and actions after the switch, just as
			// in the other builder.
			if (functionType == OutputFunctionType.SummaryBypassFunctionType.Name)
			{
				event_list1 = "TA_OCCUR";
				event_list2 = "TA_RESTORAL";
				firstItemEventlist = "T_BYPASS";
			}

			if (functionType == OutputFunctionType.SummaryBlockFunctionType.Name)
			{
				event_list1 = "TA_OCCUR";
				event_list2 = "TA_RESTORAL";
				firstItemEventlist = "T_BLOCKED";
			}

			// Intrusion and fire alarm types add two on events, one per condition list, with the
			// trailing flag set to true.
			if (functionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType.Name ||
				functionType == OutputFunctionType.InternalIntrusionAlarmFunctionType.Name ||
				functionType == OutputFunctionType.ExternalFireAlarmFunctionType.Name ||
				functionType == OutputFunctionType.InternalFireAlarmFunctionType.Name ||
				functionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType.Name ||
				functionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType.Name
				)
			{
				AppendPackage.AddItem(CreateIntrusionAlarmEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
					event_list4, condList1, singleRingEnabled, true));
				AppendPackage.AddItem(CreateIntrusionAlarmEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
					event_list4, condList2, singleRingEnabled, true));
			}
			else
			{
                // Only the two trailing flags differ between these three branches: Antimask sets
                // the first, TamperAlarmDisarmed sets the second, and every other type sets
                // neither.
                if (functionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType.Name)
                {
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList1, singleRingEnabled, isSystemTrouble, true, false));
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList2, singleRingEnabled, isSystemTrouble, true, false));
                }
                else if (functionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType.Name)
                {
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList1, singleRingEnabled, isSystemTrouble, false, true));
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList2, singleRingEnabled, isSystemTrouble, false, true));
                }
                else
                {
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList1, singleRingEnabled, isSystemTrouble, false, false));
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList2, singleRingEnabled, isSystemTrouble, false, false));
                }
                // Hold-up functions get a second pair of on events with trigger T_ALARM_NON_SILENT
                // when the panel is at V560 or later, or when offline. Example: a connected V560
                // panel yields four items, two with T_ALARM_HOLD_UP and two with
                // T_ALARM_NON_SILENT. A connected V400 panel yields only the first two.
                if ((functionType == OutputFunctionType.HoldUpAlarmFunctionType.Name ||
                    functionType == OutputFunctionType.ReportableHoldUpAlarmFunctionType.Name) &&
                    (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V560_FIRMWARE_VERSION ||
                    !ValmemexSession.Connected))
                {
                    // Overwriting the trigger only affects the two calls that follow. The earlier
                    // items have already been built.
                    firstItemEventlist = "T_ALARM_NON_SILENT";
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList1, singleRingEnabled, isSystemTrouble, false, false));
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList2, singleRingEnabled, isSystemTrouble, false, false));
                }
                // This is the amok version of the extra non-silent pair, gated at V620 instead of
                // V560. A function type cannot match both this check and the hold-up check, so at
                // most one extra pair is added.
                if ((functionType == OutputFunctionType.AmokAlarmFunctionType.Name ||
                    functionType == OutputFunctionType.ReportableAmokAlarmFunctionType.Name||
                    functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType.Name) &&
                    (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V620_FIRMWARE_VERSION ||
                    !ValmemexSession.Connected))
                {
                    firstItemEventlist = "T_ALARM_AMOK_NON_SILENT";
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList1, singleRingEnabled, isSystemTrouble, false, false));
                    AppendPackage.AddItem(CreateAlarmTroubleEventPackage("OnEvent", firstItemEventlist, event_list3, event_list1,
                        event_list4, event_list5, condList2, singleRingEnabled, isSystemTrouble, false, false));
                }
			}
		}

        /// <summary>
        /// Create the behavior item package for internal program armed output function in an area
        /// Output device will turn on when the specified internal program activates in an area. 
        /// </summary>
        private static ConfigPackage CreateInternalProgramArmedBehaviorItem(string outputFunctionName, string offTimerPeriod, OutputSilentRuleTypes silentRule, OutputPatternTypes outputPattern, 
            bool singleRingEnabled, string functionType, OutputFunctionCategoryTypes category, Area area, bool[] internalPrograms, string priority, Type outputType, string groupIdentifier
            ,LogicLevelDefinitionTypes logicLevelDefinition, int sounderVolume, bool isSounderDevice)
        {
			// The scope is AreaWide here, while the recurring-condition builder uses PanelWide.
			// The header items come from the same common builder.
			ConfigPackage retPackage = CreateCommonBehaviorItemPackage(outputFunctionName, functionType,
  				OutputFunctionScopeTypes.AreaWide.ToString(), groupIdentifier, offTimerPeriod, 
				OutputSilentRuleOptions.ConvertToConfigString(silentRule), priority,
                OutputPatternOptions.ConvertToConfigString(outputPattern), logicLevelDefinition, sounderVolume, isSounderDevice);

            // The flags are 0-based but the program numbers written out are 1-based. Example:
            // {false, true, true} gives conditions "2" and "3". An empty or all-false array adds
            // no program condition at all.
            List<ConfigItem> internalPgmList = new List<ConfigItem>();
            for (int ipIndex = 1; ipIndex <= internalPrograms.Length; ipIndex++)
            {
                if (internalPrograms[ipIndex - 1])
                {
                    internalPgmList.Add(new ConfigItem("Area_IPNumber", ipIndex.ToString(), "COMPARE_EQUAL"));
                }
            }

            // The on descriptor fires on T_INTERNAL_PROGRAM_ENABLED from this area's SIID, and the
            // off descriptor below fires on T_INTERNAL_PROGRAM_DISABLED. Both get the same
            // program-number conditions.
            ConfigPackage configPackage = new ConfigPackage("EventDesc", "OnEvent");
            configPackage.AddItem(new ConfigItem("SourceSIID", area.SIID, "COMPARE_EQUAL"));
            configPackage.AddItem(new ConfigItem("Trigger", "T_INTERNAL_PROGRAM_ENABLED", "COMPARE_EQUAL"));
            configPackage.AddItems(internalPgmList);
            retPackage.AddItem(configPackage);

            configPackage = new ConfigPackage("EventDesc", "OffEvent");
            configPackage.AddItem(new ConfigItem("SourceSIID", area.SIID, "COMPARE_EQUAL"));
            configPackage.AddItem(new ConfigItem("Trigger", "T_INTERNAL_PROGRAM_DISABLED", "COMPARE_EQUAL"));
            configPackage.AddItems(internalPgmList);
            retPackage.AddItem(configPackage);
            return retPackage;
        }

        /// <summary>
        /// Builds the header that every behavior item starts with. The two gated blocks and the
        /// pattern sub-package come after the fixed items, in that order.
        /// </summary>
        private static ConfigPackage CreateCommonBehaviorItemPackage(string outputFunctionName, string functionType,
            string scopeType, string groupIdentifier, string offTimerPeriod, string silentRule, string priority,
            string outputPattern, LogicLevelDefinitionTypes logicLevelDefinition, int sounderVolume, bool isSounderDevice)
        {
            // The package is keyed by the output function name, and the callers append their event
            // descriptors to it.
            ConfigPackage retPackage = new ConfigPackage("BehaviorItem", outputFunctionName);
            // The function type and the scope string are stored together in a single item.
            retPackage.AddItem(new VALMEMEXItem("TypeAndScope", functionType, scopeType));
            retPackage.AddItem(new VALMEMEXItem("GroupIdentifier", groupIdentifier));
            retPackage.AddItem(new ConfigItem("MaxOnTime", offTimerPeriod));
            retPackage.AddItem(new ConfigItem("SilentAlarmRule", silentRule));
            retPackage.AddItem(new ConfigItem("ItemPriority", priority));
            // Each firmware gate here is true either when the connected panel reaches that version
            // or when there is no connection. Offline output therefore always contains every
            // optional item, so the package targets the newest supported firmware. Keep the "||
            // !ValmemexSession.Connected" part when adding a gate, or offline exports will lose the
            // setting.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V400_FIRMWARE_VERSION ||
                !ValmemexSession.Connected)
            {
                // ActiveHigh is written as "No"; any other logic level is written as "Yes".
                retPackage.AddItem(new ConfigItem("ReverseLogic", logicLevelDefinition == LogicLevelDefinitionTypes.ActiveHigh ? "No" : "Yes"));
                // Export sounderVolume to config only for Sounder devices,Backward compatibility
                if (isSounderDevice)
                    retPackage.AddItem(new ConfigItem("SounderVolume", sounderVolume.ToString()));
            }
            // Only reportable function types get a TransmissionDelay item. Each reads its value
            // from a different ReportingEvents entry of the current panel. Example:
            // ReportableExternalFireAlarm uses ReportingEvents8. Non-reportable types get no delay
            // item.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V560_FIRMWARE_VERSION ||
                !ValmemexSession.Connected)
			{
                if (functionType == OutputFunctionType.ReportableExternalSystemAlarmFunctionType.Name)
                {
                    retPackage.AddItem(new ConfigItem("TransmissionDelay", ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.TransmissionDelay.ToString()));
                }
                else if (functionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType.Name)
                {
                    retPackage.AddItem(new ConfigItem("TransmissionDelay", ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.TransmissionDelay.ToString()));
                }
                else if (functionType == OutputFunctionType.ReportableExternalSystemTamperFunctionType.Name ||
                    functionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType.Name)
                {
                    retPackage.AddItem(new ConfigItem("TransmissionDelay", ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.TransmissionDelay.ToString()));
                }
                else if (functionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType.Name)
                {
                    retPackage.AddItem(new ConfigItem("TransmissionDelay", ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.TransmissionDelay.ToString()));
                }
                else if (functionType == OutputFunctionType.ReportablePanelSummaryTroubleFunctionType.Name)
                {
                    retPackage.AddItem(new ConfigItem("TransmissionDelay", ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.TransmissionDelay.ToString()));
                }
			}
            // The amok delay uses a separate gate at V620, so a connected V560 panel gets delays
            // for the other reportable types but not for amok.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V620_FIRMWARE_VERSION ||
                !ValmemexSession.Connected)
            {
                if (functionType == OutputFunctionType.ReportableAmokAlarmFunctionType.Name)
                {
                    retPackage.AddItem(new ConfigItem("TransmissionDelay", ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.TransmissionDelay.ToString()));
                }
            }
            // The pattern goes in as a nested package with an empty name. It always comes last in
            // the header, so callers' events follow it.
            ConfigPackage tempConfPackage = new ConfigPackage("Pattern", "");
            tempConfPackage.AddItem(new ConfigItem("PatternType", outputPattern));
            retPackage.AddItem(tempConfPackage);
            return retPackage;
        }
    }
}
