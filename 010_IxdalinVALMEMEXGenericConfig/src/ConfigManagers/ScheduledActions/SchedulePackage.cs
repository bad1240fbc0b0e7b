/*
 * Converts a scheduled action's time constraint to and from a Schedule package in the panel's text
 * format, where dates are MM:DD:YYYY, times are HH:MM and an asterisk marks a wildcard character.
 * The constructor picks the item layout from the frequency and from ValmemexSession, and writes
 * reference enable items, weekday items and DayInterval only for the panel kinds that take them.
 * The static Deserialize reverses this: it parses items into the nested RunOnDate and RunAtTime
 * helpers, infers the frequency with DetermineFrequency when no Frequency item is present, and
 * builds a new ScheduledActionTimeConstraint.
 */
using Ixdalin.VALMEMEX.Domain;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class SchedulePackage : ConfigPackage
    {
        public static readonly string PackageName = "Schedule";

        private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Maps each weekday's enum name to its value so that DaysofWeek items, which SetDaysOfWeek
        /// writes with day.ToString(), read back to the same flag; lookups use the default
        /// case-sensitive comparer, and an unknown name throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, ScheduledActionsWeekdayTypes> m_WeekdayDictionary;

        static SchedulePackage()
        {
            m_WeekdayDictionary = new Dictionary<string, ScheduledActionsWeekdayTypes>();
            m_WeekdayDictionary.Add(ScheduledActionsWeekdayTypes.Sunday.ToString(), ScheduledActionsWeekdayTypes.Sunday);
            m_WeekdayDictionary.Add(ScheduledActionsWeekdayTypes.Monday.ToString(), ScheduledActionsWeekdayTypes.Monday);
            m_WeekdayDictionary.Add(ScheduledActionsWeekdayTypes.Tuesday.ToString(), ScheduledActionsWeekdayTypes.Tuesday);
            m_WeekdayDictionary.Add(ScheduledActionsWeekdayTypes.Wednesday.ToString(), ScheduledActionsWeekdayTypes.Wednesday);
            m_WeekdayDictionary.Add(ScheduledActionsWeekdayTypes.Thursday.ToString(), ScheduledActionsWeekdayTypes.Thursday);
            m_WeekdayDictionary.Add(ScheduledActionsWeekdayTypes.Friday.ToString(), ScheduledActionsWeekdayTypes.Friday);
            m_WeekdayDictionary.Add(ScheduledActionsWeekdayTypes.Saturday.ToString(), ScheduledActionsWeekdayTypes.Saturday);
        }

        public SchedulePackage() 
        {
        }

        /// <summary>
        /// Builds items for the current panel. The layout depends on the connected panel's
        /// firmware, so ValmemexSession.CurrentPanel must be set.
        /// </summary>
        public SchedulePackage(string name, bool enabled, ScheduledActionTimeConstraint schedule)
            : base(PackageName, name)
        {
            // The Frequency item carries the enum name, the same text that Deserialize's
            // Enum.Parse expects when it finds that item.
            AddItem(new VALMEMEXItem("Frequency", schedule.FrequencyType.ToString()));
            AddItem(new ConfigItem("IsScheduleEnabled", ConfigWriterHelper.BoolToYesNo(enabled)));
            // Firmware B9 and later, and the offline case, get ScheduleEnableDate and
            // ScheduleEnableTime, while a connected panel below B9 never receives them;
            // CurrentPanel is read before Connected is tested, so it must be set even offline.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.PanelFirmwareVersionB9) ||
                (ValmemexSession.Connected == false))//ignore for offline case
            {
                // The reference start is written only for recurring schedules that are not
                // immediate; month 3 and day 9 are padded to 03:09 followed by the four-digit
                // year, and 7:05 becomes 07:05.
                if ((schedule.FrequencyType != ScheduleFrequencyTypes.OneTime) && (schedule.Immediate == false))
                {
                    AddItem(new ConfigItem("ScheduleEnableDate", string.Format("{0:00}:{1:00}:{2:0000}",
                                                                               schedule.RunOnRefDateTime.Month,
                                                                               schedule.RunOnRefDateTime.Day,
                                                                               schedule.RunOnRefDateTime.Year)));
                    AddItem(new ConfigItem("ScheduleEnableTime", string.Format("{0:00}:{1:00}",
                                                                               schedule.RunOnRefDateTime.Hour,
                                                                               schedule.RunOnRefDateTime.Minute)));
                }
            }

            // Each frequency fills Date and TimeofDay with digits where the schedule fixes them
            // and asterisks elsewhere; these are the patterns DetermineFrequency later recognizes.
            switch (schedule.FrequencyType)
            {
                case ScheduleFrequencyTypes.OneTime:
                    // Month comes first, so month 3 and day 9 give 03:09 and then the four-digit
                    // year, and hour 7 with minute 5 gives 07:05.
                    AddItem(new ConfigItem("Date", string.Format("{0:00}:{1:00}:{2:0000}",
                                                                 schedule.RunOnDateTime.Month,
                                                                 schedule.RunOnDateTime.Day,
                                                                 schedule.RunOnDateTime.Year)));
                    AddItem(new ConfigItem("TimeofDay", string.Format("{0:00}:{1:00}",
                                                                      schedule.RunOnDateTime.Hour,
                                                                      schedule.RunOnDateTime.Minute)));
                    break;
                case ScheduleFrequencyTypes.Monthly:
                    // Only the day is fixed, so day 15 gives **:15:****, the pattern that
                    // DetermineFrequency reads as Monthly.
                    AddItem(new ConfigItem("Date", string.Format("**:{0:00}:****",
                                                                 schedule.DayOfMonth)));
                    AddItem(new ConfigItem("TimeofDay", string.Format("{0:00}:{1:00}",
                                                                      schedule.TimeOfDay.Hour,
                                                                      schedule.TimeOfDay.Minute)));
                    break;
                case ScheduleFrequencyTypes.Weekly:
                    // Weekly fixes no date; the days are carried instead by one DaysofWeek item
                    // per selected weekday.
                    AddItem(new ConfigItem("Date", "**:**:****"));
                    AddItem(new ConfigItem("TimeofDay", string.Format("{0:00}:{1:00}",
                                                                      schedule.TimeOfDay.Hour,
                                                                      schedule.TimeOfDay.Minute)));
                    SetDaysOfWeek(schedule.RunOnWeekdays);
                    break;
                case ScheduleFrequencyTypes.Daily:
                    AddItem(new ConfigItem("Date", "**:**:****"));
                    AddItem(new ConfigItem("TimeofDay", string.Format("{0:00}:{1:00}",
                                                                      schedule.TimeOfDay.Hour,
                                                                      schedule.TimeOfDay.Minute)));
                    // Connected panels below B9 get each weekday flag contained in All written as
                    // its own DaysofWeek item.
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.PanelFirmwareVersionB9) && (ValmemexSession.Connected == true))
                    {
                        SetDaysOfWeek(ScheduledActionsWeekdayTypes.All);
                    }
                    break;
                case ScheduleFrequencyTypes.Hourly:
                    AddItem(new ConfigItem("Date", "**:**:****"));
                    // Only the minute is fixed, so minute 20 gives **:20.
                    AddItem(new ConfigItem("TimeofDay",
                                           string.Format("**:{0:00}", schedule.RunOnMinute)));
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.PanelFirmwareVersionB9) && (ValmemexSession.Connected == true))
                    {
                        SetDaysOfWeek(ScheduledActionsWeekdayTypes.All);
                    }
                    break;
                case ScheduleFrequencyTypes.RunContinuous:
                    AddItem(new ConfigItem("Date", "**:**:****"));
                    // The literal **:*0 has a wildcard in both parts and is matched exactly by
                    // DetermineFrequency as RunContinuous.
                    AddItem(new ConfigItem("TimeofDay", "**:*0"));
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.PanelFirmwareVersionB9) && (ValmemexSession.Connected == true))
                    {
                        SetDaysOfWeek(ScheduledActionsWeekdayTypes.All);
                    }
                    break;
                default:
                    // Any frequency value without a case here aborts construction before
                    // DayInterval is considered.
                    throw new ApplicationException(string.Format("Unimplemented Frequency Type: {0}", schedule.FrequencyType));
            }

            // DayInterval 1 goes to every schedule on connected panels below B9; otherwise only
            // OneTime, Monthly and Weekly get it, because the other handled frequencies are
            // excluded and unhandled ones have already thrown.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.PanelFirmwareVersionB9) && (ValmemexSession.Connected == true))
            {
                AddItem(new ConfigItem("DayInterval", "1"));
            }
            else
                if ((schedule.FrequencyType != ScheduleFrequencyTypes.Daily) &&
                    (schedule.FrequencyType != ScheduleFrequencyTypes.Hourly) &&
                    (schedule.FrequencyType != ScheduleFrequencyTypes.RunContinuous))
                AddItem(new ConfigItem("DayInterval", "1"));
        }

        /// <summary>
        /// Collects every item first and builds the constraint afterwards, so item order in the
        /// package does not matter; a later item with the same name overwrites an earlier one,
        /// except DaysofWeek, whose values are ORed together.
        /// </summary>
        public static ScheduledActionTimeConstraint Deserialize(ConfigPackage configPackage, ScheduledAction scheduledAction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deserializing SchedulePackage: {0}", configPackage.Name);
            }

            ScheduleFrequencyTypes frequency = ScheduleFrequencyTypes.OneTime;
            bool frequencyFound = false;
            RunOnDate runOnDate = null;
            // runAtTime and referenceTime start as empty helpers whose hour and minute are null
            // until a TimeofDay or ScheduleEnableTime item replaces them.
            RunAtTime runAtTime = new RunAtTime();
            RunOnDate referenceDate = null;
            RunAtTime referenceTime = new RunAtTime();
            ScheduledActionsWeekdayTypes weekdays = ScheduledActionsWeekdayTypes.None;

            foreach (Item item in configPackage.Items)
            {
                ConfigItem configItem = item as ConfigItem;
                // Nested packages are rejected; only flat items belong in a schedule.
                if (configItem == null)
                {
                    throw new ApplicationException("SchedulePackage can only contain items");
                }
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("ScheduleItem {0}: {1}", configItem.Item, configItem.Value);
                }

                switch (configItem.Item)
                {
                    case "Frequency":
                        // Enum.Parse is case-sensitive here and throws ArgumentException for a
                        // name that is not a ScheduleFrequencyTypes member.
                        frequency = (ScheduleFrequencyTypes)Enum.Parse(typeof(ScheduleFrequencyTypes), configItem.Value);
                        frequencyFound = true;
                        break;
                    case "Date":
                        runOnDate = new RunOnDate(configItem.Value);
                        break;                    
                    case "TimeofDay":
                        runAtTime = new RunAtTime(configItem.Value);
                        break;
                    case "DaysofWeek":                        
                        // DaysofWeek repeats once per day and the flags accumulate; for example,
                        // Monday and Friday items give Monday | Friday.
                        weekdays |= m_WeekdayDictionary[configItem.Value];
                        break;
                    case "DayInterval":
                        //ignore since we don't support this
                        break;
                    case "IsScheduleEnabled":
                        // IsScheduleEnabled is applied directly to the action as a side effect,
                        // not to the returned constraint.
                        scheduledAction.IsEnabled = ConfigManager.IsTrue(configItem.Value);
                        break;
                    case "ScheduleEnableDate":
                        referenceDate = new RunOnDate(configItem.Value);
                        break;
                    case "ScheduleEnableTime":
                        referenceTime = new RunAtTime(configItem.Value);
                        break;                    
                    default:
                        throw new ApplicationException(String.Format("Invalid SchedulePackage Item '{0}'", configItem.Item));
                }
            }

            // the panel may omit the Date item if we are running Hourly/Daily/Continuously
            if (runOnDate == null)
            {
                runOnDate = new RunOnDate("**:**:****");
            }
            // A missing reference date also becomes all wildcards, which later means no
            // RunOnRefDateTime is set.
            if (referenceDate == null)
            {
                referenceDate = new RunOnDate("**:**:****");
            }

            // Many panels only schedule their Actions/Detection Group by Schedule, not by Schedule-Frequency.
            // We do our best here to decide what would be the original Frequency, given the items in find in
            // the panel. This must be done after we prime our parsing sequence above.
            if (frequencyFound == false)
            {
                frequency = DetermineFrequency(runOnDate, runAtTime, weekdays);
            }

            // Each case below parses only the fields its frequency uses; int.Parse throws
            // FormatException if one of those fields still holds an asterisk, for example a
            // OneTime schedule whose Date is **:**:****.
            ScheduledActionTimeConstraint timeConstraint = new ScheduledActionTimeConstraint(frequency);
            switch (frequency)
            {
                case ScheduleFrequencyTypes.OneTime:
                    timeConstraint.RunOnDateTime = new DateTime(
                        int.Parse(runOnDate.Year),
                        int.Parse(runOnDate.Month),
                        int.Parse(runOnDate.Day),
                        int.Parse(runAtTime.Hour),
                        int.Parse(runAtTime.Minute),
                        0);
                    break;
                case ScheduleFrequencyTypes.Monthly:
                    timeConstraint.DayOfMonth = int.Parse(runOnDate.Day);
                    // Only the hour and minute of TimeOfDay come from the panel; the date part is
                    // the same constant in the Monthly, Weekly and Daily cases, so 08:30 always
                    // yields the same DateTime.
                    timeConstraint.TimeOfDay = new DateTime(2000, 1, 1,
                        int.Parse(runAtTime.Hour),
                        int.Parse(runAtTime.Minute),
                        0);
                    break;
                case ScheduleFrequencyTypes.Weekly:
                    // The accumulated weekday flags are kept only for Weekly; for other
                    // frequencies, DaysofWeek items are read but dropped.
                    timeConstraint.RunOnWeekdays = weekdays;
                    timeConstraint.TimeOfDay = new DateTime(2000, 1, 1,
                        int.Parse(runAtTime.Hour),
                        int.Parse(runAtTime.Minute),
                        0);
                    break;
                case ScheduleFrequencyTypes.Daily:
                    timeConstraint.TimeOfDay = new DateTime(2000, 1, 1,
                        int.Parse(runAtTime.Hour),
                        int.Parse(runAtTime.Minute),
                        0);
                    break;
                case ScheduleFrequencyTypes.Hourly:
                    // Hourly keeps just the minute, for example 20 from **:20.
                    timeConstraint.RunOnMinute = int.Parse(runAtTime.Minute);
                    break;
                case ScheduleFrequencyTypes.RunContinuous:
                    // RunContinuous never stores any extra information as to the frequency of run
                    break;
                default:
                    throw new ApplicationException(String.Format("Unhandled frequency: {0}", frequency));
            }

            // only set the referencedate if the date is not default
            if (frequency != ScheduleFrequencyTypes.OneTime)
            {
                // The reference date is compared as raw panel text, so only the exact all-wildcard
                // string counts as unset; a partly wildcarded reference date reaches int.Parse and
                // throws FormatException.
                if (referenceDate.ToString() != "**:**:****")
                {
                    timeConstraint.RunOnRefDateTime = new DateTime(
                        int.Parse(referenceDate.Year),
                        int.Parse(referenceDate.Month),
                        int.Parse(referenceDate.Day),
                        int.Parse(referenceTime.Hour),
                        int.Parse(referenceTime.Minute),
                        0);
                }
            }

            return timeConstraint;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Walks every ScheduledActionsWeekdayTypes value, skipping None and All, and writes one
        /// DaysofWeek item for each value whose bits are all set in the mask; Enum.GetValues
        /// returns values in ascending order, so the items come out in that order.
        /// </summary>
        private void SetDaysOfWeek(ScheduledActionsWeekdayTypes weekdays)
        {
            foreach (ScheduledActionsWeekdayTypes day in Enum.GetValues(typeof(ScheduledActionsWeekdayTypes)))
            {
                if (day != ScheduledActionsWeekdayTypes.None && day != ScheduledActionsWeekdayTypes.All)
                {
                    if ((weekdays & day) == day)
                    {
                        AddItem(new ConfigItem("DaysofWeek", day.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Infers the frequency from which fields hold wildcards, trying the cases in a fixed
        /// order. When the weekday mask equals All, a fully fixed date and time means OneTime; a
        /// fixed day with wildcard month and year and a fixed time means Monthly; an unfixed date
        /// with a fixed time means Daily; a fixed minute alone means Hourly; and the exact **:*0
        /// time means RunContinuous. Any other mask requires an unfixed date and a fixed time and
        /// yields Weekly; anything else throws.
        /// </summary>
        private static ScheduleFrequencyTypes DetermineFrequency(RunOnDate runOnDate, RunAtTime runAtTime, ScheduledActionsWeekdayTypes weekdays)
        {
            // This starting value is always replaced, or the method throws.
            ScheduleFrequencyTypes frequency = ScheduleFrequencyTypes.Daily;

            // time of day only schedules
            if (weekdays == ScheduledActionsWeekdayTypes.All)
            {
                // For example, **:15:**** at 08:30 fails this test and matches the Monthly test
                // that follows.
                if (runOnDate.FixedRunOnDate && runAtTime.FixedRunAtTime)
                {
                    frequency = ScheduleFrequencyTypes.OneTime;
                }
                else if (runOnDate.FixedDay && (!runOnDate.FixedMonth) && (!runOnDate.FixedYear) && runAtTime.FixedRunAtTime)
                {
                    frequency = ScheduleFrequencyTypes.Monthly;
                }
                else if (!runOnDate.FixedRunOnDate && runAtTime.FixedRunAtTime)
                {
                    frequency = ScheduleFrequencyTypes.Daily;
                }
                else if (!runOnDate.FixedRunOnDate && (!runAtTime.FixedHour) && runAtTime.FixedMinute)
                {
                    frequency = ScheduleFrequencyTypes.Hourly;
                }
                else if (!runOnDate.FixedRunOnDate && runAtTime.Hour == "**" && runAtTime.Minute == "*0")
                {
                    frequency = ScheduleFrequencyTypes.RunContinuous;
                }
                else
                {
                    throw new ApplicationException(
                        string.Format("Can not determine Schedule Frequency from Date '{0}' and Time '{1}'",
                            runOnDate, runAtTime));
                }
            }
            else
            {
                // Any mask other than All, including None when no DaysofWeek item was present, is
                // treated as Weekly.
                if (!runOnDate.FixedRunOnDate && runAtTime.FixedRunAtTime)
                {
                    frequency = ScheduleFrequencyTypes.Weekly;
                }
                else
                {
                    throw new ApplicationException(
                        string.Format("Can not determine Schedule Frequency from Date '{0}' and Time '{1}'",
                            runOnDate, runAtTime));
                }                
            }

            return frequency;
        }

        /// <summary>
        /// Splits a panel date of the form MM:DD:YYYY into three text fields without converting
        /// them, so any field may hold asterisks; for example, **:15:**** gives month **, day 15
        /// and year ****.
        /// </summary>
        internal class RunOnDate
        {
            private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            private string m_PanelDateString;
            private string m_Year;
            private string m_Month;
            private string m_Day;
            /// <summary>
            /// A field counts as fixed only when it contains no asterisk at all, so a half-wildcard
            /// field such as *5 is not fixed.
            /// </summary>
            private string m_Wildcard = "*";

            /// <summary>
            /// The empty constructor leaves all fields null, so the Fixed properties throw until a
            /// parsed date replaces this instance.
            /// </summary>
            public RunOnDate() {}

            public RunOnDate(string panelDateString)
            {
                int firstSeparatorPosition = panelDateString.IndexOf(':');
                // If the first colon is missing, IndexOf returns -1 and the second search starts
                // at 0, but the position check then rejects the string.
                int secondSeparatorPosition = panelDateString.IndexOf(':', firstSeparatorPosition + 1);

                // Only the colon positions are checked; the string must also be at least ten
                // characters long, or Substring(6, 4) throws ArgumentOutOfRangeException.
                if (firstSeparatorPosition != 2 || secondSeparatorPosition != 5)
                {
                    throw new ApplicationException(string.Format("Invalid RunOnDate: {0}", panelDateString));
                }

                m_PanelDateString = panelDateString;
                m_Month = panelDateString.Substring(0, 2);
                m_Day = panelDateString.Substring(3, 2);
                m_Year = panelDateString.Substring(6, 4);
            }

            public string Year
            {
                get { return m_Year; }
            }
            public string Month
            {
                get { return m_Month; }
            }
            public string Day
            {
                get { return m_Day; }
            }

            public bool FixedDay
            {
                get { return (!m_Day.Contains(m_Wildcard)); }
            }

            public bool FixedMonth
            {
                get { return (!m_Month.Contains(m_Wildcard)); }
            }

            public bool FixedYear
            {
                get { return (!m_Year.Contains(m_Wildcard)); }
            }

            public bool FixedRunOnDate
            {
                get { return (FixedDay && FixedMonth && FixedYear); }
            }

            /// <summary>
            /// Returns the original panel text, which Deserialize compares with **:**:**** to tell
            /// an unset reference date.
            /// </summary>
            public override string ToString()
            {
                return m_PanelDateString;
            }
        }

        /// <summary>
        /// Splits a panel time of the form HH:MM into hour and minute text and keeps any asterisks;
        /// for example, **:*0 gives hour ** and minute *0.
        /// </summary>
        internal class RunAtTime
        {
            private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            private string m_PanelTimeString;
            private string m_Hour;
            private string m_Minute;
            private string m_Wildcard = "*";

            /// <summary>
            /// Fields stay null here, so the Fixed properties and int.Parse of Hour or Minute fail
            /// until a parsed time replaces this instance.
            /// </summary>
            public RunAtTime() { }

            public RunAtTime(string panelTimeString)
            {
                int separatorPosition = panelTimeString.IndexOf(':');
                // Only the colon position is validated; a string shorter than five characters
                // makes Substring(3, 2) throw ArgumentOutOfRangeException.
                if (separatorPosition != 2)
                {
                    throw new ApplicationException(string.Format("Invalid RunAtTime: {0}", panelTimeString));
                }

                m_PanelTimeString = panelTimeString;
                m_Hour = panelTimeString.Substring(0, 2);
                m_Minute = panelTimeString.Substring(3, 2);
            }
            public string Hour
            {
                get { return m_Hour; }
            }
            public string Minute
            {
                get { return m_Minute; }
            }

            public bool FixedHour
            {
                get { return (!m_Hour.Contains(m_Wildcard)); }
            }

            public bool FixedMinute
            {
                get { return (!m_Minute.Contains(m_Wildcard)); }
            }

            /// <summary>
            /// True only when neither part holds an asterisk, the condition that OneTime, Monthly,
            /// Daily and Weekly inference require.
            /// </summary>
            public bool FixedRunAtTime
            {
                get { return (FixedHour && FixedMinute); }
            }

            public override string ToString()
            {
                return m_PanelTimeString;
            }
        }


    }
}
