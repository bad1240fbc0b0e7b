/*
 * Writes and reads the holiday qualification of a scheduled action. The writing constructor stores
 * the holiday mode and one HolidayName per holiday. The two AddPackage overloads each nest at most
 * one child package, and each is guarded by its own flag. Deserialize applies the items to an
 * existing ScheduledAction: it sets HolidayUsage and adds each named holiday found on the panel.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using log4net;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class SpecialDaysPackage : ConfigPackage
    {
        /// <summary>
        /// Shared Type string. The package Name comes from the action name; for example, "Lobby"
        /// becomes "Lobby_SpecialDays".
        /// </summary>
        public static readonly string PackageName = "SpecialDays";

        /// <summary>
        /// Instance flags set only by the AddPackage overloads. A package filled by XmlSerializer
        /// through Items therefore starts with both flags false.
        /// </summary>
        private bool m_HasSpecialDaysPackage = false;
        private bool m_HasCheckArmingStatePackage = false;

        public SpecialDaysPackage()
        { 
        }
        

        public SpecialDaysPackage(string scheduledActionName, HolidayUsageTypes holidayUsage, List<Holiday> holidayList)
            : base(PackageName, String.Format("{0}_SpecialDays", scheduledActionName))
        {
            // An empty holiday list writes no items at all, not even Mode. Reading such a package
            // leaves HolidayUsage unchanged.
            if (holidayList.Count > 0)
            {
                AddItem(new ConfigItem("Mode", HolidayUsageOptions.ConvertToConfigString(holidayUsage)));

                foreach (Holiday holiday in holidayList)
                    AddItem(new ConfigItem("HolidayName", holiday.Name));
            }
        }

        /// <summary>
        /// A second call throws before anything is added, so this overload never puts two packages
        /// into the item list.
        /// </summary>
        public void AddPackage(SchedulePackage specialDaysPackage)
        {
            if (m_HasSpecialDaysPackage)
            {
                throw new ApplicationException("Qualification package may only have one SpecialDaysPackage");
            }

            AddItem(specialDaysPackage);

            m_HasSpecialDaysPackage = true;
        }

        public void AddPackage(ActionPackage checkArmingStatePackage)
        {
            if (m_HasCheckArmingStatePackage)
            {
                throw new ApplicationException("Qualification package may only have one CheckArmingStatePackage");
            }

            AddItem(checkArmingStatePackage);

            m_HasCheckArmingStatePackage = true;
        }

        /// <summary>
        /// Items may come in any order, and a repeated Mode overwrites the earlier one. A holiday
        /// name missing from the panel aborts the read, but holidays read before it stay added to
        /// scheduledAction.
        /// </summary>
        public static void Deserialize(ConfigPackage configPackage, ScheduledAction scheduledAction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deserializing SpecialDays: {0}", configPackage.Name);
            }

            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigItem)
                {
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("{0}: {1}", (item as ConfigItem).Item, (item as ConfigItem).Value);
                    }

                    if ((item as ConfigItem).Item == "Mode")
                    {
                        scheduledAction.HolidayUsage = HolidayUsageOptions.ConvertFromConfigString((item as ConfigItem).Value);
                    }
                    else if ((item as ConfigItem).Item == "HolidayName")
                    {
                        Holiday holiday = scheduledAction.Panel.FindHolidayByName((item as ConfigItem).Value);
                        if (holiday == null)
                        {
                            throw new ApplicationException(string.Format("Holiday '{0}' not found", (item as ConfigItem).Value));
                        }
                        scheduledAction.AddHoliday(holiday);
                    }
                    else
                    {
                        throw new ApplicationException(string.Format("Invalid item '{0}' for SpecialDays Package", (item as ConfigItem).Item));
                    }
                }
                else
                {
                    throw new ApplicationException("SpecialDays Package can only contain ConfigItems.");
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        static private readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }

}
