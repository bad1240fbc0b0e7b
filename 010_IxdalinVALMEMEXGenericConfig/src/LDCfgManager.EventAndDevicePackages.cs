using System;
using System.Collections.Generic;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        #region Alarm/Trouble event creation helpers

        /// <summary>
        /// Builds one EventDesc package with items in this order: sources, Trigger, optional
        /// TriggerModifier, TriggerResponse, TriggerResponseModifier, the fixed TRM filters,
        /// TriggerAction, then the single-ring item. Null or empty optional strings are left out.
        /// Repeated TriggerModifier and TriggerResponseModifier items are all kept as separate
        /// entries.
        /// </summary>
        private static ConfigPackage CreateAlarmTroubleEventPackage(string eventType, string trigger, 
            string triggerResponse, string triggerAction, string triggerModifier, 
            string triggerResponseModifier, 
            List<ConfigItem> sources, bool singleRingEnabled, bool bInternalSystemTroubleSecondTM, bool bAntimaskIntrusionTroubleTRM, bool bReportableExternalTamperAlarmDisarmedTRM)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            if (!string.IsNullOrEmpty(triggerResponseModifier))
            {
                item.AddItem(new ConfigItem("TriggerResponseModifier", triggerResponseModifier, "COMPARE_EQUAL"));
            }

            // LK Requirements - "2nd TRM = Internal trouble - Printer Cover Open/Paper Low are alarmed by clock alarm

            if (bInternalSystemTroubleSecondTM)
            {
                // These NOT_EQUAL entries keep Printer Cover Open and Printer Paper Low out of
                // this event.
                item.AddItem(new ConfigItem("TriggerResponseModifier", "Printer Cover Open", "COMPARE_NOT_EQUAL"));
                item.AddItem(new ConfigItem("TriggerResponseModifier", "Printer Paper Low", "COMPARE_NOT_EQUAL"));
            }

            // LK Requirements - "TRM = System Trouble - Antimask, NB Antimask" cannot be used as an alarm

            if (bAntimaskIntrusionTroubleTRM)
            {
                item.AddItem(new ConfigItem("TriggerResponseModifier", "Antimask", "COMPARE_EQUAL"));
                item.AddItem(new ConfigItem("TriggerResponseModifier", "NB_Antimask", "COMPARE_EQUAL"));
            }

            // LK Requirements - "TRM = External Tamper - Alarm Disarmed" cannot be used |Report on Open only| or |Report on Short only| field data is available

            if (bReportableExternalTamperAlarmDisarmedTRM)
            {
                // This entry excludes NotReportable external-tamper responses from the event.
                item.AddItem(new ConfigItem("TriggerResponseModifier", "NotReportable", "COMPARE_NOT_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

            //Just add for area wide and on and off event
            if (eventType == "OnEvent")
            {
                // InhibitedForSingleRing = NO is added only to OnEvent packages and only when
                // single ring is enabled. Off events never carry it.
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }
            return item;

        }

        /// <summary>
        /// Differs from the general builder in always adding TM_STANDARD after any caller modifier.
        /// It never adds TriggerResponseModifier items.
        /// </summary>
        private static ConfigPackage CreateAreaWideSystemAlarmEventPackageFor1375(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources, bool singleRingEnabled)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD", "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

            //Just add for area wide and on and off event
            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }
            return item;

        }

        /// <summary>
        /// The tamperTriggerModifierCompareString parameter is not used here. TM_TAMPER is added
        /// only when a panel is connected and its firmware is older than FV13_6N. TM_STANDARD is
        /// always added, and the caller modifier comes after it.
        /// </summary>
        private static ConfigPackage CreateAreaWideSystemAlarmEventPackageFor136(string eventType, string trigger, 
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources, bool singleRingEnabled,
            string tamperTriggerModifierCompareString)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));

            //This is to bring back tamper on referencing standard requirement document, but no TM_TAMPER for firmware device since fimrware code will generate all excepton/alarm event
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FV13_6N || !ValmemexSession.Connected)
            {
            }
            else
            {
                item.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER", "COMPARE_EQUAL"));
            }
            item.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD", "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

            //Just add for area wide and on and off event
            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }

            return item;
        }




        /// <summary>
        /// TM_TAMPER is always added first, using the compare string supplied by the caller. No
        /// TM_STANDARD is added here, unlike the For136 and For1375 variants.
        /// </summary>
        private static ConfigPackage CreateAreaWideNonIntrusionAlarmEventPackage(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, 
            List<ConfigItem> sources, bool singleRingEnabled, string tamperTriggerModifierCompareString)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));

            // VALMEMEX-12x has a problem when compiling "greater than" & "equal" to tamper without TM_STANDARD.
            // We pushed this change for VALMEMEX-18x and did not fix VALMEMEX-12x.
            // Thus, VALMEMEX-12x should  push regular security config for 1375 panel since the firmware does not exist yet.

                item.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER", tamperTriggerModifierCompareString));

                if (!string.IsNullOrEmpty(triggerModifier))
                {
                    item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
                }

                if (!string.IsNullOrEmpty(triggerResponse))
                {
                    item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
                }

                item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

                //Just add for area wide and on and off event
                if (eventType == "OnEvent")
                {
                    if (singleRingEnabled)
                    {
                        item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                    }
                }

                return item;
        }

        /// <summary>
        /// Adds TM_TAMPER with the caller's compare string, then TM_STANDARD, TM_VERIFIED and
        /// TM_EXIT_ERROR, and finally the caller modifier.
        /// </summary>
        private static ConfigPackage CreateAreaWideNonIntrusionAlarmEventPackageFor136(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier,
            List<ConfigItem> sources, bool singleRingEnabled, string tamperTriggerModifierCompareString)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));
            // VALMEMEX-12x has a problem when compiling "greater than" & "equal" to tamper without TM_STANDARD.
            // We pushed this change for VALMEMEX-18x and did not fix VALMEMEX-12x.
            // Thus, VALMEMEX-12x should  push regular security config for 1375 panel since the firmware does not exist yet.

            item.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER", tamperTriggerModifierCompareString));
            item.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD", "COMPARE_EQUAL"));

            item.AddItem(new ConfigItem("TriggerModifier", "TM_VERIFIED", "COMPARE_EQUAL"));
            item.AddItem(new ConfigItem("TriggerModifier", "TM_EXIT_ERROR", "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

            //Just add for area wide and on and off event
            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }

            return item;
        }

        /// <summary>
        /// No caller modifier is taken, so TM_STANDARD is the only TriggerModifier in the package.
        /// </summary>
        private static ConfigPackage CreateAreaWideNonIntrusionAlarmEventPackageFor1375(string eventType, string trigger,
            string triggerResponse, string triggerAction, List<ConfigItem> sources, bool singleRingEnabled)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));
            item.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD", "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

            //Just add for area wide and on and off event
            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }

            return item;
        }

        /// <summary>
        /// Adds the caller modifier, then TM_STANDARD, TM_VERIFIED and TM_EXIT_ERROR. This is the
        /// follow-up OnEvent variant to the single-modifier 1375 package.
        /// </summary>
        private static ConfigPackage CreateAreaWideNonIntrusionAlarmSecondOnEventPackageFor1375(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources, bool singleRingEnabled)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD", "COMPARE_EQUAL"));

            //This is from document(/Seg/SegIntrusion/	Intrusion TriggerModifier Config), and it works for alarm(the first OnEvent which triggered by TM_STANDARD only)  till OnNormal, but no alarm NB video/instant test case, till OnNormal is sent
            item.AddItem(new ConfigItem("TriggerModifier", "TM_VERIFIED", "COMPARE_EQUAL"));
            item.AddItem(new ConfigItem("TriggerModifier", "TM_EXIT_ERROR", "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }
            

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));


            //Just add for area wide and on and off event
            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }
            return item;
        }

        private static ConfigPackage CreateIntrusionAlarmEventPackage(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources, bool singleRingEnabled, bool addTModifier)
        {
            // Defaults the tamper compare string to COMPARE_EQUAL.
            return CreateIntrusionAlarmEventPackage(eventType, trigger, triggerResponse,
                                                    triggerAction, triggerModifier, sources, singleRingEnabled, "COMPARE_EQUAL", addTModifier);
        }

        /// <summary>
        /// TM_TAMPER, TM_VERIFIED and TM_EXIT_ERROR are added only when addTModifier is set,
        /// whatever the event type.
        /// </summary>
        private static ConfigPackage CreateIntrusionAlarmEventPackage(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources,
            bool singleRingEnabled, string tamperCompareString, bool addTModifier)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));
            
            if (!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }

            //TM_TAMPER and TM_VERIFIED (Exit Error) are only valid for on event. But no reason only add for OnEvent and not add to Off Event
            if (addTModifier)
            {
                item.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER", tamperCompareString));
                item.AddItem(new ConfigItem("TriggerModifier", "TM_VERIFIED", "COMPARE_EQUAL"));
                item.AddItem(new ConfigItem("TriggerModifier", "TM_EXIT_ERROR", "COMPARE_EQUAL"));
            }

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));


            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }
            return item;
        }

        private static ConfigPackage CreateIntrusionAlarmEventPackageFor136(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources, bool singleRingEnabled)
        {
            // Defaults the tamper compare string to COMPARE_EQUAL.
            return CreateIntrusionAlarmEventPackageFor136(eventType, trigger, triggerResponse,
                                                          triggerAction, triggerModifier, sources, singleRingEnabled, "COMPARE_EQUAL");
        }

        /// <summary>
        /// Always adds TM_TAMPER with the given compare string, then TM_STANDARD, TM_VERIFIED and
        /// TM_EXIT_ERROR, all placed after any caller modifier.
        /// </summary>
        private static ConfigPackage CreateIntrusionAlarmEventPackageFor136(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources, bool singleRingEnabled, string tamperCompareString)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));
            
            if(!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }
          

            item.AddItem(new ConfigItem("TriggerModifier", "TM_TAMPER", tamperCompareString));
            item.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD", "COMPARE_EQUAL"));
            //TM_TAMPER and TM_VERIFIED (Exit Error) are only valid for on event. But no reason only add for OnEvent and not add to Off Event
            item.AddItem(new ConfigItem("TriggerModifier", "TM_VERIFIED", "COMPARE_EQUAL"));
            item.AddItem(new ConfigItem("TriggerModifier", "TM_EXIT_ERROR", "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }

            return item;
        }

        /// <summary>
        /// Adds only what the caller passes in. No fixed TriggerModifier items are included.
        /// </summary>
        private static ConfigPackage CreateIntrusionAlarmEventPackageFor1375(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources, bool singleRingEnabled)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }

            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }
            return item;
        }

        /// <summary>
        /// Adds the caller modifier, then TM_STANDARD, TM_VERIFIED and TM_EXIT_ERROR.
        /// </summary>
        private static ConfigPackage CreateIntrusionAlarmSecondOnEventPackageFor1375(string eventType, string trigger,
            string triggerResponse, string triggerAction, string triggerModifier, List<ConfigItem> sources, bool singleRingEnabled)
        {
            ConfigPackage item = new ConfigPackage("EventDesc", eventType);

            item.AddItems(sources);
            item.AddItem(new ConfigItem("Trigger", trigger, "COMPARE_EQUAL"));

            if (!string.IsNullOrEmpty(triggerModifier))
            {
                item.AddItem(new ConfigItem("TriggerModifier", triggerModifier, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerModifier", "TM_STANDARD", "COMPARE_EQUAL"));

            //This is from document(/Seg/SegIntrusion/	Intrusion TriggerModifier Config), and it works for alarm(the first OnEvent which triggered by TM_STANDARD only)  till OnNormal, but no alarm NB video/instant test case, till OnNormal is sent
            item.AddItem(new ConfigItem("TriggerModifier", "TM_VERIFIED", "COMPARE_EQUAL"));
            item.AddItem(new ConfigItem("TriggerModifier", "TM_EXIT_ERROR", "COMPARE_EQUAL"));


            if (!string.IsNullOrEmpty(triggerResponse))
            {
                item.AddItem(new ConfigItem("TriggerResponse", triggerResponse, "COMPARE_EQUAL"));
            }

            item.AddItem(new ConfigItem("TriggerAction", triggerAction, "COMPARE_EQUAL"));

            if (eventType == "OnEvent")
            {
                if (singleRingEnabled)
                {
                    item.AddItem(new ConfigItem("InhibitedForSingleRing", "NO", "COMPARE_EQUAL"));
                }
            }

            return item;
        }


        // Methods to calculate the bit mask values for the inputs supporting the restoral,
        // default input states
        private static int CalculateInputsSupportingRestoral(MapSecurityPanel thisPanel)
        {
            // Bit n is set when ReportingOutputSet(n+1) reports restoral, giving a mask from 0 to
            // 127. Example: sets 1, 4 and 5 reporting restoral give 1 + 8 + 16 = 25.
            int restoralAttributes = 0;
            if (thisPanel.LPRMiscOptions.ReportingOutputSet1.LineStatusRestoral == 
                (LineStatusRestoralTypes.REPORT_RESTORAL_YES))
                restoralAttributes += 1;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet2.LineStatusRestoral ==
                (LineStatusRestoralTypes.REPORT_RESTORAL_YES))
                restoralAttributes += 2;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet3.LineStatusRestoral ==
                (LineStatusRestoralTypes.REPORT_RESTORAL_YES))
                restoralAttributes += 4;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet4.LineStatusRestoral ==
                (LineStatusRestoralTypes.REPORT_RESTORAL_YES))
                restoralAttributes += 8;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet5.LineStatusRestoral ==
                (LineStatusRestoralTypes.REPORT_RESTORAL_YES))
                restoralAttributes += 16;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet6.LineStatusRestoral ==
                (LineStatusRestoralTypes.REPORT_RESTORAL_YES))
                restoralAttributes += 32;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet7.LineStatusRestoral ==
                (LineStatusRestoralTypes.REPORT_RESTORAL_YES))
                restoralAttributes += 64;

            return restoralAttributes;
        }

        private static int CalculateDefaultInputStates(MapSecurityPanel thisPanel)
        {
            // Uses the same bit layout as the restoral mask, with bit n set when
            // ReportingOutputSet(n+1) defaults to open. Example: sets 1 and 3 open give 1 + 4 = 5.
            int defaultStates = 0;
            if (thisPanel.LPRMiscOptions.ReportingOutputSet1.DefaultState ==
                (DefaultStateTypes.DEFSTATE_OPEN))
                defaultStates += 1;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet2.DefaultState ==
                (DefaultStateTypes.DEFSTATE_OPEN))
                defaultStates += 2;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet3.DefaultState ==
                (DefaultStateTypes.DEFSTATE_OPEN))
                defaultStates += 4;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet4.DefaultState ==
                (DefaultStateTypes.DEFSTATE_OPEN))
                defaultStates += 8;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet5.DefaultState ==
                (DefaultStateTypes.DEFSTATE_OPEN))
                defaultStates += 16;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet6.DefaultState ==
                (DefaultStateTypes.DEFSTATE_OPEN))
                defaultStates += 32;

            if (thisPanel.LPRMiscOptions.ReportingOutputSet7.DefaultState ==
                (DefaultStateTypes.DEFSTATE_OPEN))
                defaultStates += 64;

            return defaultStates;
        }

        private static ConfigPackage CreateDevicePackage(MapSecurityPanel thisPanel, Device device)
        {
            // Returns null for a null device, for a PortedDevice, and for a device with no
            // ConnectedTo. Callers must handle a null package.
            ConfigPackage package = null;

            //Virutal device, like Output, will return null
            if (device != null && !(device is PortedDevice) && device.ConnectedTo != null)
            {
                package = CreateDevicePackage(thisPanel, device.DeviceType, device.NameSentToPanel, device.SIID, device.SerialNumberPanelFormat, "0000", new DeviceInfo(device));

                // Output packages get OutputType inserted at index 0, so it comes ahead of all
                // other items. The value is the runtime class name of the device.
                if (device.DeviceType == Device.DeviceTypes.DEVTYPE_OUTPUT)
                {
                    // We currently don't have a real mapping from the Output type (opcode) to the output class.
                    // Instead we use a HACK to force one value based upon the class name of the device.
                    // This wouldn't be required if we were mapping properly - there's enough information to determine the output type.
                    package.InsertItem(0, new VALMEMEXItem("OutputType", Ixdalin.Utilities.Reflection.Reflection.GetType(device).Name));
                }

                // Tweak for printer
                if (device is PrinterDevice)
                {
                    PrinterDevice printer = device as PrinterDevice;

                    package.InsertItem(0, new VALMEMEXItem("PrintLanguage", OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(printer.PrintLanguage)));


                    // VALMEMEX-4.10/12x/121
                    // Fix: Since the Printer is a child of LD-2000 for line card setup,
                    // the monitored attribute is not being written to standard/shared lk.cfg files,
                    // even though the attribute is a valid setting.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FV18_4A ||
                        !ValmemexSession.Connected)
                    {
                        package.AddItem(new VALMEMEXItem("Monitored", String.Format(m_YesNoFormatter, "{0:YES/NO}", printer.PrinterMonitored)));
                    }

                    // LocalArea is written only for a printer that has an area assigned.
                    if (printer.Area != null)
                    {
                        package.AddItem(new ConfigItem("LocalArea", device.AreaSiid));
                    }
                }

                // IsPanelWideLD is written from FV13_6 on, or when offline. A battery takes the
                // flag from its parent power supply, and gets none when its parent is some other
                // device.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FV13_6 || !ValmemexSession.Connected)
                {
                    if (device is CommunicationsDevice)
                    {
                        package.AddItem(new ConfigItem("IsPanelWideLD", String.Format(m_YesNoFormatter, "{0:YES/NO}", device.PanelWideLD)));
                    }

                    if (device is BatteryDevice)
                    {
                        if (device.ConnectedTo != null &&
                            device.ConnectedTo.ParentDevice != null &&
                            device.ConnectedTo.ParentDevice is PowerSupplyDevice)
                        {
                            package.AddItem(new ConfigItem("IsPanelWideLD",
                                    String.Format(m_YesNoFormatter, "{0:YES/NO}", (device.ConnectedTo.ParentDevice as PowerSupplyDevice).PanelWideLD)));
                        }
                    }
                }

                // VALMEMEX-4.10/12x/121
                // Fix: Serial 2 doesn't require S1SerialDevice, Hence skipping it.
                if (device is CommunicationsDevice &&
                    ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.SERIES_1)
                {
                    CommunicationsDevice commDevice = device as CommunicationsDevice;
                    ConfigPackage s1SerialPackage = CreateS1SerialDevicePackage(commDevice);
                    if (s1SerialPackage != null)
                        package.AddItem(s1SerialPackage);
                }

                // VALMEMEX-4.10/12x/121
                // Fix: Improper config written to lk.cfg, when Printer is in
                // missing state.


                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FV18_4A ||
                    !ValmemexSession.Connected)
                {
                    if (device is PrinterDevice)
                    {
                        // Get the state package with reference to the Printer
                        ConfigPackage deviceStatusMapPackage = package.GetConfigPackage("StatusUserPkg", "");
                        // GetConfigPackage is called with an empty name, so the first
                        // StatusUserPkg built from the device info is the one edited. The items
                        // are changed in place, so the edit only works when they are the same
                        // objects held by the package.
                        if (deviceStatusMapPackage.Items.Length > 0)
                        {
                            // Iterate through the state package
                            // If Printer is Monitored, change case I to N
                            // Else change case M to N
                            foreach (ConfigItem item in deviceStatusMapPackage.Items)
                            {
                                // Only the missing-state entry whose third value is "11" is
                                // rewritten. Other Phys_To_Log_Entry rows keep the mapping
                                // produced by CreateDeviceInfoPackages.
                                if (item.Item == "Phys_To_Log_Entry" && item.Value == "PHYSICAL_STATE_MISSING" && item.ThirdValue == "11")
                                {
                                    if ((device as PrinterDevice).PrinterMonitored)
                                        item.SecondValue = "LOGICAL_STATE_MISSING";  //case I
                                    else
                                        item.SecondValue = "LOGICAL_STATE_NORMAL";  //case M
                                }
                            }
                        }
                    }
                }
            }

            return package;
        }

        private static ConfigPackage CreateDevicePackage(MapSecurityPanel thisPanel, Device.DeviceTypes deviceType, string deviceName,
            string deviceSIID, string serialNumber, string reportingNumber, DeviceInfo deviceInfo)
        {
            // Every device package gets config version "0.1.1" and carries the SIID. The device
            // info packages are appended last, after any type-specific items.
            ConfigPackage package = new ConfigPackage(GetLDType(deviceType), deviceName, "0.1.1");
            package.SIID = deviceSIID;

            // The block runs only for S1 zone expanders when panel event reporting is not
            // SERIES_1. The calculated masks are used from FV4_6 onward, or when no panel is
            // connected. Older connected panels get fixed masks instead.
            if (deviceType == Device.DeviceTypes.DEVTYPE_S1_ZONE_EXP
                && ValmemexSession.CurrentPanel.AllowPanelEventReporting != PanelEventReporting.SERIES_1)
            {
                // VALMEMEX-4.10/12x/121
                // Fix: InputsSupportingRestoral & DefaultInputStates are Series 1 specific
                // attributes and hence only written to S1 zone expanders.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FV4_6 ||
                    !ValmemexSession.Connected)
                {
                    package.AddItem(new ConfigItem("InputsSupportingRestoral", CalculateInputsSupportingRestoral(thisPanel).ToString()));
                    package.AddItem(new ConfigItem("DefaultInputStates", CalculateDefaultInputStates(thisPanel).ToString()));
                }
                else
                {
                    package.AddItem(new ConfigItem("InputsSupportingRestoral", "89"));
                    package.AddItem(new ConfigItem("DefaultInputStates", "25"));
                }

                package.AddItem(new ConfigItem("TransmissionResultDetected", "AT2000_DETECT_XMIT_RESULT_FAILURE"));
                package.AddItem(new ConfigItem("TransmissionResultTimeout", "245"));
            }

            // IsSharedLD is written only for S1 relay expanders, under the same
            // firmware-or-offline rule as the masks above.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FV4_6 ||
                    !ValmemexSession.Connected)
            {
                if (deviceType == Device.DeviceTypes.DEVTYPE_S1_RELAY_EXP)
                    package.AddItem(new ConfigItem("IsSharedLD", "YES"));
            }

            // Device info could be created from the defaults provided by the factory that was capable of creating the
            // specific type of device, or it could be from a device that has already been created.
            package.AddItems(CreateDeviceInfoPackages(String.Empty, String.Empty, deviceInfo, serialNumber, reportingNumber));

            return package;
        }

        /// <summary>
        /// Power supply packages are built here and not through CreateDevicePackage. They carry
        /// their own version, AC-fail, battery, output and detection items.
        /// </summary>
        private static ConfigPackage CreatePowerSupplyPackage(PowerSupplyDevice powerSupply, string firmwareVersion, string configVersion)
        {
            // Power supplies are special instances of the standard device.
            ConfigPackage package = new ConfigPackage(GetLDType(powerSupply.DeviceType), powerSupply.NameSentToPanel, "0.1.1");
            package.SIID = powerSupply.SIID;

            // Firmware and configuration package versions
            string major = "0";
            string minor = "0";
            string build = "0";
            // The version parts default to "0" and are kept if ParseVersion leaves them unchanged.
            // Firmware Version then holds three values: major, minor and build.
            ParseVersion(firmwareVersion, ref major, ref minor, ref build);
            package.AddItem(new ConfigItem("Firmware Version", major, minor, build));

            package.AddItem(new ConfigItem("Configuration Version", configVersion));
            
            //This is Business Logic of power supplier, before 1220, no fields write whatsoever. V12.20+ fields are written and handled in the panel
            //still the panel will compare to its own default value and if match just Control Bar PS will watch for new events.
            package.AddItem(new ConfigItem("ac_fail_delay", powerSupply.ACFailTimeMonitored.ACFailTime.ToString()));
            package.AddItem(new VALMEMEXItem("monitored", String.Format(m_YesNoFormatter, "{0:Yes/No}", powerSupply.ACFailTimeMonitored.Monitored)));
            
            // ReportWhenArmed and ReportWhenDisArmed are written from FV18_5 on, or when offline.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FV18_5 ||
                !ValmemexSession.Connected)
            {
                package.AddItem(new VALMEMEXItem("ReportWhenArmed", String.Format(m_YesNoFormatter, "{0:Yes/No}", powerSupply.ACFailTimeMonitored.ReportWhenArmed)));
                package.AddItem(new VALMEMEXItem("ReportWhenDisArmed", String.Format(m_YesNoFormatter, "{0:Yes/No}", powerSupply.ACFailTimeMonitored.ReportWhenDisArmed)));
            }

            package.AddItem(new VALMEMEXItem("Consider_Device_Missing_Alarm", powerSupply.DeviceMissingAsAlarm.ToString()));
            package.AddItem(new ConfigItem("battery_1", String.Format(m_YesNoFormatter, "{0:Yes/No}", powerSupply.Battery1Connected)));
            package.AddItem(new ConfigItem("battery_2", String.Format(m_YesNoFormatter, "{0:Yes/No}", powerSupply.Battery2Connected)));
            package.AddItem(new ConfigItem("output_Aux", String.Format(m_YesNoFormatter, "{0:Yes/No}", powerSupply.AuxOutputConnected)));
            package.AddItem(new ConfigItem("tamper_detection", String.Format(m_YesNoFormatter, "{0:Yes/No}", powerSupply.TamperConnected)));
            package.AddItem(new ConfigItem("ground_fault_detection", String.Format(m_YesNoFormatter, "{0:Yes/No}", powerSupply.GroundFaultConnected)));

            // Device info could be created from the defaults provided by the factory that was capable of creating the
            // specific type of device, or it could be from a device that has already been created.
            package.AddItems(CreateDeviceInfoPackages(String.Empty, "Power Supply State Map", new DeviceInfo(powerSupply),
                powerSupply.SerialNumberPanelFormat, "0000"));

            //LApproved that power supply is panelwide device.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FV13_6 ||
                !ValmemexSession.Connected)
            {
                package.AddItem(new ConfigItem("IsPanelWideLD", String.Format(m_YesNoFormatter, "{0:YES/NO}", powerSupply.PanelWideLD)));
            }

            return package;
        }

        #endregion
    }
}
