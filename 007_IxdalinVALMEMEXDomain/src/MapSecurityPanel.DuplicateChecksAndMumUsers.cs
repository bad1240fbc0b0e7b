/*
 * Panel-level helpers of the MapSecurityPanel partial class: resetting keypad speaker and LED
 * outputs to their default output functions, duplicate checks on reporting numbers and panel user
 * names, mapping old timezone values, default LPR event flags, and user-group handling. User
 * groups live in m_MUMUserList, and adding or removing one sets UserDatabaseObjectsDirty.
 * GetMumUserString writes the groups as a compact range string in the same shape that
 * ProcessReceivedUserGroupString parses back into a fresh list. ProcessReceivedUserExtendedString
 * fills panel users' names and passwords from a received string, and SetOIILessAuthenticationMode
 * sets each user's OII-less mode from those values. Several steps act on
 * ValmemexSession.CurrentPanel rather than on this instance.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using AMS.Profile;

    using Ixdalin.MAP.Core;
    using Ixdalin.Utilities;

    using log4net;


    #endregion

	public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
	{
		#region Fields

        /// <summary>
        /// Shared read-only spans, built as TimeSpan(hours, minutes, seconds): ten minutes here and
        /// one minute for LockCheckInterval below.
        /// </summary>
        public static readonly TimeSpan LockTimeout = new TimeSpan(0, 10, 0);
        public static readonly TimeSpan LockCheckInterval = new TimeSpan(0, 1, 0);

        /// <summary>
        /// A logger named after the declaring type; the catch blocks of both Process... methods
        /// write to it before they rethrow.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly DateTime EmptyDate = new DateTime(1900, 1, 1);

        #endregion Fields

        /// <summary>
        /// Handler signatures for this class's events: ground fault connect and disconnect both
        /// pass the device involved, a name change passes its event args, and the validation toggle
        /// passes a flag plus the settings type.
        /// </summary>
        public delegate void GroundFaultConnectedHandler(object sender, GenericLogicalDevice groundFaultDevice);
        public delegate void GroundFaultDisconnectedHandler(object sender, GenericLogicalDevice groundFaultDevice);
        public delegate void PanelNameChangedHandler(object sender, PanelNameChangedEventArgs e);
        public delegate void VdSPanelValidateChangedHandler(object sender, bool bValue, DefaultSettingsSetTypes settingType);

        #region Methods

        /// <summary>
        /// DefaultBItemsForSpeakerAndLeds - to default behavior items for Speaker, SecondLed and ThirdLed Ports.
        /// </summary>
        /// <param name="output">ref. of Output Function.</param>
        public virtual void DefaultBItemsForSpeakerAndLeds(OutputDevice output)
        {
            // A null output does nothing, and so does an output whose port is not one of the three
            // keypad ports tested below.
            if (output != null)
            {
                // This reset runs only when the output's port belongs to a SystemKeypadDevice and
                // is that keypad's SpeakerPort, and only when ModifyBehaviorItems is false. The
                // casts to object make == compare references, so the test passes only for the very
                // same port instance.
                if (output.ConnectedTo != null && output.ConnectedTo.ParentDevice != null && output.ConnectedTo.ParentDevice is SystemKeypadDevice
                    && (object)output.ConnectedTo == (object)((SystemKeypadDevice)output.ConnectedTo.ParentDevice).SpeakerPort
                    && !output.ModifyBehaviorItems)
                {
                    SystemKeypadDevice sysKeypadDevice = output.ConnectedTo.ParentDevice as SystemKeypadDevice;
                    OutputFunctionCollection outputFunctionCollection = output.OutputFunctions;

                    if (outputFunctionCollection.OutputFunctionList.Count >= 0)
                    {
                        // Functions are removed from last to first, so each removal leaves the
                        // indices still to be visited unchanged. With 3 functions the removals go
                        // to index 2, then 1, then 0, and each function is destroyed after it
                        // leaves the collection. An empty list skips the loop.
                        int index = outputFunctionCollection.OutputFunctionList.Count - 1;
                        for (int funcArrayIndex = outputFunctionCollection.OutputFunctionList.Count - 1; funcArrayIndex >= 0; funcArrayIndex--)
                        {
                            OutputFunction function = outputFunctionCollection.OutputFunctionList[index];
                            outputFunctionCollection.RemoveOutputFunction(function);
                            function.Destroy();
                            index--;
                        }
                        // The bell-test flag is cleared before the defaults are rebuilt.
                        outputFunctionCollection.IncludeBellTest = false;
                        // The defaults are rebuilt for the device connected to the keypad's
                        // SpeakerPort; 'as' yields null when that device is not an OutputDevice.
                        sysKeypadDevice.CreateDefaultOutputFunctionsForSpeaker(sysKeypadDevice.SpeakerPort.ConnectedDevice as OutputDevice);
                    }
                }

                // The same reset for the keypad's SecondLedPort, rebuilt with the second-LED
                // defaults.
                if (output.ConnectedTo != null && output.ConnectedTo.ParentDevice != null && output.ConnectedTo.ParentDevice is SystemKeypadDevice
                    && (object)output.ConnectedTo == (object)((SystemKeypadDevice)output.ConnectedTo.ParentDevice).SecondLedPort
                    && !output.ModifyBehaviorItems)
                {
                    SystemKeypadDevice sysKeypadDevice = output.ConnectedTo.ParentDevice as SystemKeypadDevice;
                    OutputFunctionCollection outputFunctionCollection = output.OutputFunctions;

                    if (outputFunctionCollection.OutputFunctionList.Count >= 0)
                    {
                        int index = outputFunctionCollection.OutputFunctionList.Count - 1;
                        for (int funcArrayIndex = outputFunctionCollection.OutputFunctionList.Count - 1; funcArrayIndex >= 0; funcArrayIndex--)
                        {
                            OutputFunction function = outputFunctionCollection.OutputFunctionList[index];
                            outputFunctionCollection.RemoveOutputFunction(function);
                            function.Destroy();
                            index--;
                        }
                        outputFunctionCollection.IncludeBellTest = false;
                        sysKeypadDevice.CreateDefaultOutputFunctionsForSecondLed(sysKeypadDevice.SecondLedPort.ConnectedDevice as OutputDevice);
                    }
                }

                // The same reset for the keypad's ThirdLedPort, rebuilt with the third-LED
                // defaults.
                if (output.ConnectedTo != null && output.ConnectedTo.ParentDevice != null && output.ConnectedTo.ParentDevice is SystemKeypadDevice
                    && (object)output.ConnectedTo == (object)((SystemKeypadDevice)output.ConnectedTo.ParentDevice).ThirdLedPort
                    && !output.ModifyBehaviorItems)
                {
                    SystemKeypadDevice sysKeypadDevice = output.ConnectedTo.ParentDevice as SystemKeypadDevice;
                    OutputFunctionCollection outputFunctionCollection = output.OutputFunctions;

                    if (outputFunctionCollection.OutputFunctionList.Count >= 0)
                    {
                        int index = outputFunctionCollection.OutputFunctionList.Count - 1;
                        for (int funcArrayIndex = outputFunctionCollection.OutputFunctionList.Count - 1; funcArrayIndex >= 0; funcArrayIndex--)
                        {
                            OutputFunction function = outputFunctionCollection.OutputFunctionList[index];
                            outputFunctionCollection.RemoveOutputFunction(function);
                            function.Destroy();
                            index--;
                        }
                        outputFunctionCollection.IncludeBellTest = false;
                        sysKeypadDevice.CreateDefaultOutputFunctionsForThirdLed(sysKeypadDevice.ThirdLedPort.ConnectedDevice as OutputDevice);
                    }
                }
            }
        }

        /// <summary>
        /// CheckforDuplicateDRN
        /// This is used to check whether the entered DRN is duplicate or not in the tree panel
        /// </summary>
        /// <param name="drn"></param>
        /// <returns></returns>
        public virtual bool CheckforDuplicateDRN(int drn)
        {
            // Connected devices count only if ConfigBusinessRules.IncludeDeviceInLD accepts them,
            // while every virtual point, virtual output and virtual key switch counts unfiltered.
            List<int> listOfDRN = new List<int>();

            foreach (Device device in GetConnectedDeviceList())
            {
                if (ConfigBusinessRules.IncludeDeviceInLD(device))
                {
                    listOfDRN.Add(device.DeviceReportingNumber);
                }
            }
            foreach (Device device in GetVirtualPointList())
            {
                listOfDRN.Add(device.DeviceReportingNumber);
            }
            foreach (Device device in GetVirtualOutputList())
            {
                listOfDRN.Add(device.DeviceReportingNumber);
            }
            foreach (Device device in GetVirtualKeySwitchList())
            {
                listOfDRN.Add(device.DeviceReportingNumber);
            }

            // True means unique. The result is false only when more than one collected number
            // equals drn, so a single occurrence still passes. With DRNs [5, 7, 5], drn 5 matches
            // twice and gives false, and drn 7 gives true.
            if (listOfDRN.FindAll(number => number == drn).Count > 1)
            {
                return false;
            }
            else
            {
                return true;
            }            
        }

        /// <summary>
        /// CheckforDuplicateARN
        /// This is used to check whether the entered ARN is not duplicated in the Tree panel structure.
        /// </summary>
        /// <param name="arn">Entered ARN.</param>
        /// <returns></returns>
        public virtual bool CheckforDuplicateARN(int arn)
        {
            // Only visible areas are compared. As with DRNs, the result is false only when two or
            // more areas share arn.
            List<int> listOfARN = new List<int>();

            foreach (Area area in GetAllVisibleAreaList())
            {
                listOfARN.Add(area.AreaReportingNumber);
            }

            if (listOfARN.FindAll(number => number == arn).Count > 1)
            {
                return false;
            }
            else
            {
                return true;
            }            
        }

        /// <summary>
        /// Returns the first installed GDI+ image encoder whose FormatID is the BMP format GUID, or
        /// null when there is none; mimeType is not read.
        /// </summary>
        public virtual ImageCodecInfo GetEncoderInfoforBMP(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].FormatID == ImageFormat.Bmp.Guid)
                {
                    return encoders[j];
                }
            }
            return null;
        }

        public virtual bool IsAreaContainsStamrtkey(Area area)
        {
            bool smartKeyFound = false;
            // True when at least one device in the area's full device list is connected to the
            // panel and is of type Smartkey.
            if (area.FullDeviceList.FindAll(device => device.IsConnectedToPanel && device.DeviceType == Device.DeviceTypes.Smartkey).Count > 0)
            {
                smartKeyFound = true;
            }
            return smartKeyFound;
        }

        public virtual bool IsAreaContainsBlocklock(Area area)
        {
            bool blockLockFound = false;
            // True when at least one device in the area's full device list is connected to the
            // panel and is of type Blocklock.
            if (area.FullDeviceList.FindAll(device => device.IsConnectedToPanel && device.DeviceType == Device.DeviceTypes.Blocklock).Count > 0)
            {
                blockLockFound = true;
            }
            return blockLockFound;
        }

        // Marks the default LPR events of the alarm, arm/disarm, operation and trouble groups as reported
        private void DefaultCheckForLPREvents()
        {
            EventGroups alarms = null;
            EventGroups armDisarm = null;
            EventGroups operational = null;
            EventGroups trouble = null;

            // Acts on the session's current panel, not on this instance; with no current panel
            // nothing changes.
            if (ValmemexSession.CurrentPanel != null)
            {
                // Find takes the first group of the given type, and a missing group is skipped.
                // Flags are only ever set to true here, so events outside the listed types keep
                // whatever flag they had.
                alarms = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Alarm);
                if (alarms != null)
                {
                    foreach (LoggingEvent loggingEvent in alarms.AllEventPP)
                    {
                        // Alarm types and their restore counterparts, including the Amok pair.
                        if (loggingEvent.LoggingEventType == LoggingEventTypes.HoldupAlarm || loggingEvent.LoggingEventType == LoggingEventTypes.DuressAlarm
                            || loggingEvent.LoggingEventType == LoggingEventTypes.ExternalIntrusionAlarm || loggingEvent.LoggingEventType == LoggingEventTypes.ExternalTamperAlarm
                            || loggingEvent.LoggingEventType == LoggingEventTypes.InternalTamperAlarm || loggingEvent.LoggingEventType == LoggingEventTypes.HoldUpAlarmRestored
                            || loggingEvent.LoggingEventType == LoggingEventTypes.DuressAlarmRestored || loggingEvent.LoggingEventType == LoggingEventTypes.ExternalIntrusionAlarmRest
                            || loggingEvent.LoggingEventType == LoggingEventTypes.ExternalTamperAlarmRest || loggingEvent.LoggingEventType == LoggingEventTypes.InternalTamperAlarmRest
                            || loggingEvent.LoggingEventType == LoggingEventTypes.AmokAlarm || loggingEvent.LoggingEventType == LoggingEventTypes.AmokAlarmRestoral)
                        {
                            loggingEvent.IsReportedForIPC = true;
                        }
                    }
                }

                armDisarm = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.ArmDisarm);
                if (armDisarm != null)
                {
                    foreach (LoggingEvent loggingEvent in armDisarm.AllEventPP)
                    {
                        // Only the armed and disarmed events of the arm/disarm group are set.
                        if (loggingEvent.LoggingEventType == LoggingEventTypes.AreaArmed || loggingEvent.LoggingEventType == LoggingEventTypes.AreaDisarmed)
                        {
                            loggingEvent.IsReportedForIPC = true;
                        }
                    }
                }
                operational = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Operation);
                if (operational != null)
                {
                    foreach (LoggingEvent loggingEvent in operational.AllEventPP)
                    {
                        // Disable, enable, bypass and unbypass events of the operation group.
                        if (loggingEvent.LoggingEventType == LoggingEventTypes.Disabled || loggingEvent.LoggingEventType == LoggingEventTypes.Enabled
                            || loggingEvent.LoggingEventType == LoggingEventTypes.Bypassed || loggingEvent.LoggingEventType == LoggingEventTypes.Unbypassed)
                        {
                            loggingEvent.IsReportedForIPC = true;
                        }
                    }
                }
                trouble = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Trouble);
                if (trouble != null)
                {
                    foreach (LoggingEvent loggingEvent in trouble.AllEventPP)
                    {
                        // Trouble, power and battery failures together with their restore events.
                        if (loggingEvent.LoggingEventType == LoggingEventTypes.ExternalIntrusionTrouble || loggingEvent.LoggingEventType == LoggingEventTypes.ExternalSystemTrouble
                            || loggingEvent.LoggingEventType == LoggingEventTypes.MainPowerFailure || loggingEvent.LoggingEventType == LoggingEventTypes.BatterySelfTestFailed
                            || loggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailed || loggingEvent.LoggingEventType == LoggingEventTypes.ExternalIntrusionTrbRest
                            || loggingEvent.LoggingEventType == LoggingEventTypes.ExternalSystemTroubleRest || loggingEvent.LoggingEventType == LoggingEventTypes.MainPowerFailureRestored
                            || loggingEvent.LoggingEventType == LoggingEventTypes.BatterySelfTestFailedRest || loggingEvent.LoggingEventType == LoggingEventTypes.BatteryPowerFailedRest)
                        {
                            loggingEvent.IsReportedForIPC = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Timezone mapping.
        /// </summary>
        /// <param name="TimeZone">Existing timezone list.</param>
        /// <returns>New Timezone list.</returns>
        private TimeZoneTypesNew TimezoneMapping(TimeZoneTypes TimeZone)
        {
            TimeZoneTypes timezone = TimeZone;
            // Any zone without a case, like the initial value, falls back to UTC_p_1_00_1. For
            // example, Europe_Paris gives UTC_p_1_00_3, Asia_Kolkata gives UTC_p_5_30_0 and
            // US_Eastern gives UTC_m_5_00_1.
            TimeZoneTypesNew newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
            switch (timezone)
            {
                case TimeZoneTypes.US_Eastern:
                    newTimezone = TimeZoneTypesNew.UTC_m_5_00_1;
                    break;
                case TimeZoneTypes.Europe_Berlin:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
                case TimeZoneTypes.Europe_Vienna:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
                case TimeZoneTypes.Europe_Vaduz:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
                case TimeZoneTypes.Europe_Zurich:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
                case TimeZoneTypes.Europe_Paris:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_3;
                    break;
                case TimeZoneTypes.Europe_Brussels:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_3;
                    break;
                case TimeZoneTypes.Europe_Luxembourg:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
                case TimeZoneTypes.Europe_Monaco:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
                case TimeZoneTypes.Europe_Amsterdam:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
                case TimeZoneTypes.Europe_Budapest:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_2;
                    break;
                case TimeZoneTypes.Europe_Warsaw:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_4;
                    break;
                case TimeZoneTypes.Europe_Rome:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
                case TimeZoneTypes.Europe_Moscow:
                    newTimezone = TimeZoneTypesNew.UTC_p_3_00_4;
                    break;
                case TimeZoneTypes.Europe_Minsk:
                    newTimezone = TimeZoneTypesNew.UTC_p_3_00_3;
                    break;
                case TimeZoneTypes.Europe_Madrid:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_3;
                    break;
                case TimeZoneTypes.Europe_Lisbon:
                    newTimezone = TimeZoneTypesNew.UTC_p_0_00_0;
                    break;
                case TimeZoneTypes.Europe_Riga:
                    newTimezone = TimeZoneTypesNew.UTC_p_2_00_8;
                    break;
                case TimeZoneTypes.Europe_Prague:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_2;
                    break;
                // Almaty and Bishkek map to a UTC+6 value.
                case TimeZoneTypes.Asia_Almaty:
                    newTimezone = TimeZoneTypesNew.UTC_p_6_00_1;
                    break;
                case TimeZoneTypes.Asia_Bishkek:
                    newTimezone = TimeZoneTypesNew.UTC_p_6_00_1;
                    break;
                case TimeZoneTypes.Asia_Kolkata:
                    newTimezone = TimeZoneTypesNew.UTC_p_5_30_0;
                    break;
                default:
                    newTimezone = TimeZoneTypesNew.UTC_p_1_00_1;
                    break;
            }
            return newTimezone;
        }

        /// <summary>
        /// Generates the new mumuser group name.
        /// </summary>
        /// <returns></returns>
        public virtual string GenerateNewMUMUserGroupName(string mumusergroupName)
        {
            // The licence limit is checked before any name is built, so a caller at the group
            // maximum gets an exception instead of a name.
            if (MUMUserList.Count >= LicensedFeatures.MaxNumberOfUserGroups)
            {
                throw new Exception(GlobalizedResourceManager.GetString("CannotCreateUserGroupException"));
            }

            var userList = MUMUserListPP;
            int userNumber = 1;

            // Counts up from 1. RemoveAll both tests for and drops every entry named "[name n]",
            // compared case-insensitively, and the loop stops at the first n with no match. With
            // "[Group 1]" and "[Group 3]" present, this returns "[Group 2]".
            while (userList.RemoveAll(rec => rec.Name.Equals(string.Format("[{0} {1}]",mumusergroupName, userNumber), StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                userNumber++;
            }

            return string.Format("[{0} {1}]", mumusergroupName, userNumber);
        }

        /// <summary>
        /// Adds the mum user group.
        /// </summary>
        /// <param name="user">The user.</param>
        public virtual void AddMumUserGroup(Mumuser user, bool SetSIID)
        {
            // A user already in the list (by Contains) is ignored without error, and only a new
            // user is checked against the licence limit. SetSIID is not read here.
            if (!m_MUMUserList.Contains(user))
            {
                if (MUMUserList.Count >= LicensedFeatures.MaxNumberOfUserGroups)
                {
                    throw new Exception(GlobalizedResourceManager.GetString("CannotCreateUserGroupException"));
                }

                // The group is attached to this panel before it joins the list.
                user.Panel = this;

                m_MUMUserList.Add(user);

                
                this.UserDatabaseObjectsDirty = true;
            }
        }

        /// <summary>
        /// Removes the mum user group.
        /// </summary>
        /// <param name="user">The user.</param>
        public virtual void RemoveMumUserGroup(Mumuser user)
        {
            // The dirty flag is set only when a group was actually removed.
            if (m_MUMUserList.Contains(user))
            {
                m_MUMUserList.Remove(user);
                this.UserDatabaseObjectsDirty = true;
            }
        }

        /// <summary>
        /// returns generic string for all user groups
        /// </summary>
        /// <returns></returns>
        public virtual string GetMumUserString()
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < MUMUserList.Count; i++)
            {
                Mumuser mumUser = MUMUserList[i];

                // A group is written only when both bounds are at least 4: a single number when
                // start equals end, otherwise "[start,end]". The separator is still added after a
                // skipped group, so groups (5,5), (6,9), (2,3) give "5,[6,9],".
                if (mumUser.GroupStart >= 4 && mumUser.GroupEnd >= 4)
                {
                    if (mumUser.GroupStart == mumUser.GroupEnd)
                    {
                        builder.Append(mumUser.GroupStart.ToString());
                    }
                    else
                    {
                        builder.Append("[");
                        builder.Append(mumUser.GroupStart.ToString());
                        builder.Append(",");
                        builder.Append(mumUser.GroupEnd.ToString());
                        builder.Append("]");
                    }
                }

                if (i + 1 < MUMUserList.Count)
                {
                    builder.Append(",");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Checkfors the duplicate names paneluser.
        /// This is used to check whether the entered name is not duplicated in the Tree panel structure.
        /// </summary>
        /// <param name="name">Entered name</param>
        /// <returns></returns>
        public virtual bool CheckforDuplicateNamesPaneluser(string name)
        {
            List<string> listOfPatternName = new List<string>();

            // Users with a null or empty OIIUserName are left out.
            foreach (PanelUser patternobj in this.PanelUserList)
            {
                if (patternobj.OIIUserName != null && patternobj.OIIUserName != string.Empty)
                {
                    listOfPatternName.Add(patternobj.OIIUserName);
                }
            }

            // The comparison ignores case. The result is false only when two or more stored names
            // match, so a single match passes. A null name matches nothing and gives true.
            if (listOfPatternName.FindAll(s => s.Equals(name, StringComparison.InvariantCultureIgnoreCase)).Count > 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public virtual void ProcessReceivedUserGroupString(string usergroupstring)
        {
            string[] usergrouparry;
            List<string> useridset = new List<string>();
            string cleanString = "";

            try
            {
                // Parses the range string written by GetMumUserString. A token holding '[' opens a
                // range and keeps only its digits. A token holding ']' appends "," plus its digits
                // and ends the range. Any other token with a digit stands alone, and its pending
                // text is reset. For "5,[6,9]" the tokens "5", "[6", "9]" yield the entries "5"
                // and "6,9". An empty token, such as the one after a trailing comma, adds nothing.
                // A null string fails here and is wrapped below.
                usergrouparry = usergroupstring.Split(',');

                foreach (string s in usergrouparry)
                {
                    if (s.Contains('['))
                    {
                        if (Regex.IsMatch(s.ToString(), @"[0-9]"))
                        {
                            cleanString = cleanString + new string(s.Where(Char.IsDigit).ToArray());
                        }
                    }
                    else if (s.Contains(']'))
                    {
                        if (Regex.IsMatch(s.ToString(), @"[0-9]"))
                        {
                            cleanString = cleanString + "," + new string(s.Where(Char.IsDigit).ToArray());
                            useridset.Add(cleanString);
                            cleanString = "";
                        }
                    }
                    else if (false == (s.Contains('[') && s.Contains('[')))
                    {
                        if (Regex.IsMatch(s.ToString(), @"[0-9]"))
                        {
                            cleanString = cleanString + new string(s.Where(Char.IsDigit).ToArray());
                            useridset.Add(cleanString);
                        }
                        cleanString = "";
                    }
                }

                // This instance's list is emptied before rebuilding, so a failure later in the
                // loop leaves it only partly rebuilt.
                this.m_MUMUserList.Clear();
                foreach (string setvariable in useridset)
                {
                    String[] pairUsergroups = setvariable.Split(',');

                    // Each group is named and added through the session's current panel. Naming
                    // can throw at the licence limit, and that exception is wrapped by the catch
                    // below.
                    var user = new Mumuser(ValmemexSession.CurrentPanel.GenerateNewMUMUserGroupName(GlobalizedResourceManager.GetString("MUMUserGroupName")), this);

                    // A single number sets both bounds, so "5" becomes 5..5; a pair "6,9" sets
                    // start 6 and end 9. int.Parse throws on a digit run too large for int.
                    if (pairUsergroups.Length >= 1 && (!string.IsNullOrEmpty(pairUsergroups[0])))
                    {
                        user.GroupStart = int.Parse(pairUsergroups[0]);
                        if (pairUsergroups.Length == 1)
                        {
                            user.GroupEnd = int.Parse(pairUsergroups[0]);
                        }
                    }
                    if (pairUsergroups.Length >= 2 && (!string.IsNullOrEmpty(pairUsergroups[1])))
                    {
                        user.GroupEnd = int.Parse(pairUsergroups[1]);
                    }
                    ValmemexSession.CurrentPanel.AddMumUserGroup(user, true);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged at info level only when that level is enabled, then
                // rethrown with the original exception as the inner exception.
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("ProcessReceivedUserGroupString failed.", ex);
                }
                throw new Exception("exception occured ProcessReceivedUserGroupString!!", ex);
            }
        }
        ///<summary>
        ///Process Received User Extended string
        /// </summary>
        public virtual void ProcessReceivedUserExtendedString(string usergroupstring)
        {
            try
            {
                // Records are separated by double quotes, and each record holds tab-separated
                // columns (character code 9): login id, name, password. Pieces that are empty or
                // just "," are skipped, and so is any record with fewer than three columns;
                // columns past the third are ignored.
                string[] userid = usergroupstring.Split('"');
                char delimiter = System.Convert.ToChar(9);
                foreach (string s in userid)
                {
                    string userloginid = "";
                    string username = "";
                    string userpassword = "";
                    string[] columns = null;
                    if (s != "" && s != ",")
                    {
                        columns = s.Split(delimiter);
                    }

                    if (columns != null && columns.Length >= 3)
                    {
                        userloginid = columns[0];
                        username = columns[1];
                        userpassword = columns[2];
                        // The first panel user whose UserLoginIdValue equals the first column
                        // exactly, with case counting, takes the name and password. A record with
                        // no matching user changes nothing.
                        PanelUser paneluser = this.PanelUserListPP.Find(n => n.UserLoginIdValue == userloginid);
                        if (paneluser != null)
                        {
                            paneluser.OIIUserName = username;
                            paneluser.OIIPassword = userpassword;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("ProcessReceivedUserGroupString failed.", ex);
                }
                throw new Exception("exception occured in ProcessReceivedUserExtendedString!!", ex);
            }
        }


        /// <summary>
        /// Method to set the OIILess Authentication based on the IsOIIUser Flag value.
        /// </summary>
        public virtual void SetOIILessAuthenticationMode()
        {
            foreach (PanelUser paneluser in this.PanelUserListPP)
            {
                // An OII user with both a name and a password gets false, and an OII user with
                // neither gets true. A non-OII user gets false. An OII user with only one of the
                // two keeps its current value, since no branch matches.
                if (paneluser.IsOIIUser && !string.IsNullOrEmpty(paneluser.OIIUserName) && !string.IsNullOrEmpty(paneluser.OIIPassword))
                {
                    paneluser.EnableOIILessAuthMode = false;
                }
                else if (paneluser.IsOIIUser && string.IsNullOrEmpty(paneluser.OIIUserName) && string.IsNullOrEmpty(paneluser.OIIPassword))
                {
                    paneluser.EnableOIILessAuthMode = true;
                }
                else if (!paneluser.IsOIIUser)
                {
                    paneluser.EnableOIILessAuthMode = false;
                }
            }
        }
        #endregion Methods
    }
}
