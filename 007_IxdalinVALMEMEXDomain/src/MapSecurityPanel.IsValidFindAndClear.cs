/*
 * Validates panel settings against per-property rules, finds areas, time models, devices and
 * holidays in the panel's lists, checks names for duplicates, and tears down all objects the panel
 * holds. The three switch-based validators take a property name and return true for any name they
 * do not list, so only a listed rule broken by the current values gives false. SIID lookups pass
 * both the stored SIID and the argument through GetSiidForDatabase, so SIIDs are compared after
 * being rewritten to this panel's network and panel identifiers. Clear destroys each owned
 * collection in a fixed order and then calls Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixdalin.Utilities;
using Ixdalin.MAP.Core;
using log4net;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    using IDeviceContainerList = System.Collections.Generic.IList<IDeviceContainer>;

    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        /// <summary>
        /// Browsable(false) keeps the property out of a PropertyGrid. The getter and setter pass
        /// the value to and from m_PanelUpgradeVersion with no range check.
        /// </summary>
        [Browsable(false)]
        public virtual int PanelUpgradeVersion
        {
            get
            {
                return m_PanelUpgradeVersion;
            }

            set
            {
                m_PanelUpgradeVersion = value;
            }
        }

        /// <summary>
        /// This method is used to validate the serial number, TimeOut settings
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public virtual bool IsValid(string propertyName)
        {
            // Each case is a property name. Any name not matched falls to default and counts as
            // valid, so a misspelled name never fails.
            switch (propertyName)
            {
                case "SerialNumber":
                    // The serial number check is left to the object held in m_PanelSerialNumber.
                    return m_PanelSerialNumber.IsValid;
                case "HeartbeatPanelTimeoutSeconds":
                    // The 30-second limit applies only while connected to a panel whose firmware
                    // is older than FW420. Offline, or on FW420 and later, any value passes.
                    // ValmemexSession.CurrentPanel is read, not this instance.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.FW420 && ValmemexSession.Connected)
                    {
                        // The bound is inclusive: 30 passes and 31 fails. For example, 45 seconds
                        // while connected to a pre-FW420 panel returns false, and the same 45
                        // while disconnected returns true.
                        if (HeartbeatPanelTimeoutSeconds > 30)
                            return false;
                    }
                    return true;

                case "PPPHeartbeatPanelTimeoutSeconds":
                    // This is the same rule as the heartbeat timeout above, applied to the PPP
                    // heartbeat. Over 30 seconds fails only while connected to a panel older than
                    // FW420, again read from ValmemexSession.CurrentPanel.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.FW420 && ValmemexSession.Connected)
                    {
                        if (PPPHeartbeatPanelTimeoutSeconds > 30)
                            return false;
                    }
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Accepts any name, including null or empty, without looking at the panel's lists.
        /// CheckforDuplicateNames is the method here that actually looks for clashes.
        /// </summary>
        public virtual bool IsValidUniqueName(string name)
        {
            return true;
        }

        /// <summary>
        /// Reads the fields directly rather than through properties. Settings that must be off:
        /// ArmIfUnableToBypass, AllowDialInConnection, ChangeArmingAtExitDelay,
        /// AllowConnectionIfArmed, AllowBypassUnbypassEvenIfAreaArmed, EnableOII and
        /// AllowSendingUserDBEvenIfArmed. Settings that must be on: AuthConnection,
        /// BlockCommandsFromBIS and SWUpdateWithManufacturerUserActive. Unknown names return true.
        /// </summary>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            switch (propertyName)
            {
                case "ArmIfUnableToBypass":
                    if (m_ArmIfUnableToBypass)
                        return false;
                    return true;

                case "AuthConnection":
                    if (!m_AuthConnection)
                        return false;
                    return true;

                case "BlockCommandsFromBIS":
                    if (!m_BlockCommandsFromBIS)
                        return false;
                    return true;

                case "AllowDialInConnection":
                    if (m_AllowDialInConnection)
                        return false;
                    return true;

                // This key has no field of its own. It tests m_BlockCommandsFromBIS, the same
                // field as the BlockCommandsFromBIS case, so both keys fail together.
                case "BISProgrammingWithBlockCommandsFromBISValidation":
                    if (!m_BlockCommandsFromBIS)
                        return false;
                    return true;
                case "ChangeArmingAtExitDelay":
                    if (m_ChangeArmingAtExitDelay)
                        return false;
                    return true;
                case "SWUpdateWithManufacturerUserActive":
                    if (!m_SWUpdateWithManufacturerUserActive)
                        return false;
                    return true;

                case "AllowConnectionIfArmed":
                    if(m_AllowConnectionIfArmed)
                        return false;
                    return true;

                case "AllowBypassUnbypassEvenIfAreaArmed":
                    if (m_AllowBypassUnbypassEvenIfAreaArmed)
                        return false;
                    return true;
                case "EnableOII":
                    if (m_EnableOII)
                    {
                        return false;
                    }
                    return true;
                case "AllowSendingUserDBEvenIfArmed":
                    if (m_AllowSendingUserDBEvenIfArmed)
                        return false;
                    return true;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Shares several flag rules with IsValidENGrade3: AllowConnectionIfArmed,
        /// ArmIfUnableToBypass, AuthConnection, the BIS key, bypass/unbypass, OII and the user DB.
        /// It adds rules for the bypass counters, the supervisory and silence flags, the event
        /// count and the log size.
        /// </summary>
        public virtual bool IsValidVDS(string propertyName)
        {
            switch (propertyName)
            {
                case "AllowConnectionIfArmed":
                    if (m_AllowConnectionIfArmed)
                        return false;
                    return true;

                case "ArmIfUnableToBypass":
                    if (m_ArmIfUnableToBypass)
                        return false;
                    return true;

                // Both bypass counters must be exactly zero. Any other value fails, negative ones
                // included.
                case "DeviceBypassCount":
                    if (m_DeviceBypassCount != 0)
                        return false;
                    return true;

                case "MaximumTimesADeviceMayBeBypassed":
                    if (m_MaximumTimesADeviceMayBeBypassed != 0)
                        return false;
                    return true;

                case "SilenceAlarmTroubleOnTouch":
                    if (m_SilenceAlarmTroubleOnTouch)
                        return false;
                    return true;


                case "ClearEventsInArmedState":
                    if (m_ClearEventsInArmedState)
                        return false;
                    return true;

                case "InterfaceSupervisoryConsiderReadyToARM":
                    if (m_InterfaceSupervisoryConsiderReadyToARM)
                        return false;
                    return true;

                case "InterfaceSupervisoryLatchable":
                    if (m_InterfaceSupervisoryLatchable)
                        return false;
                    return true;

                case "AuthConnection":
                    if (!m_AuthConnection)
                        return false;
                    return true;

                case "BISProgrammingWithBlockCommandsFromBISValidation":
                    if (!m_BlockCommandsFromBIS)
                        return false;
                    return true;

                case "AllowBypassUnbypassEvenIfAreaArmed":
                    if (m_AllowBypassUnbypassEvenIfAreaArmed)
                        return false;
                    return true;
                case "EnableOII":
                    if (m_EnableOII)
                    {
                        return false;
                    }
                    return true;
                case "AllowSendingUserDBEvenIfArmed":
                    if (m_AllowSendingUserDBEvenIfArmed)
                        return false;
                    return true;
                // Valid only below 3, so 2 passes and 3 fails. Unlike the flag cases, this reads
                // the EnGrade3EventCount property.
                case "EnGrade3EventCount":
                    if (EnGrade3EventCount < 3)
                        return true;
                    else
                        return false;
                // The key differs from the value read: "LogCapacity" checks HistoryLogCapacity,
                // which must be at least 1000. 999 fails and 1000 passes.
                case "LogCapacity":
                    if (HistoryLogCapacity < 1000)
                        return false;
                    else
                        return true;
                default:
                    return true;
            }

        }

        /// <summary>
        /// Matches Name exactly and case-sensitively. List.Find returns the first match, or null
        /// when no area has that name.
        /// </summary>
        public virtual Level2Area FindLevel2Area(string name)
        {
            return AreaListPP.Find (delegate(Level2Area a) { return (a.Name == name); });
        }


        public virtual Area FindAreaBySiid(string siid)
        {
            // Because both sides are normalized, an SIID with another network or panel identifier,
            // or with leading zeros in its last two numbers, still matches. The argument is
            // normalized again for each area tested. Returns null when nothing matches.
            return GetAllAreaList().Find(delegate(Area a) { return GetSiidForDatabase(a.SIID) == GetSiidForDatabase(siid); });
        }

        public virtual TimeModel FindTimeModelByGuid(Guid Guid)
        {
            // Returns the first time model with that Guid, or null.
            return TimeModelListPP.Find(delegate(TimeModel t) { return (t.Guid == Guid); });
        }

        public virtual Device FindDeviceBySiid(string siid)
        {
            // Uses the same normalized SIID comparison as FindAreaBySiid, over DeviceListPP. The
            // first matching device wins.
            return DeviceListPP.Find(delegate(Device d) { return GetSiidForDatabase(d.SIID) == GetSiidForDatabase(siid); });
        }

        public virtual Device FindNonLocalDeviceBySiid(string siid)
        {
            // Like FindDeviceBySiid, but skips SmartkeyLocalDevice and
            // SmartkeyErrorIndicatorDevice instances. When one of those shares an SIID with
            // another device, the other device is returned.
            return DeviceListPP.Find(delegate (Device d) { return GetSiidForDatabase(d.SIID) == GetSiidForDatabase(siid) && !(d is SmartkeyLocalDevice) && !(d is SmartkeyErrorIndicatorDevice); });
        }

        public virtual Holiday FindHolidayByName(string name)
        {
            // Matches the name case-sensitively and returns null when no holiday has that name.
            return HolidayListPP.Find(delegate(Holiday h) { return (h.Name == name); });
        }

		public virtual void TouchUpdatedDate()
		{
			// Takes local time from DateTime.Now, not UTC.
			m_UpdatedDate = DateTime.Now;
		}

        /// <summary>
        /// Clear all object references from the panel so that the panel
        /// data tracking structures are no longer referenced by any object.
        /// </summary>
        public virtual void Clear()
        {
            // Every step sits in one try block. If any Destroy throws, the later collections are
            // left as they are, Initialize is not called and the error is only logged, so the
            // caller cannot tell that Clear stopped part way.
            try
            {
                if(m_Logger.IsInfoEnabled)
                    m_Logger.InfoFormat("Clearing all object references from panel {0} ({1})", this, Id);

                if (m_Logger.IsDebugEnabled)
                {
                    // These counts are logged only when debug logging is on, and give the sizes
                    // before teardown.
                    m_Logger.DebugFormat("Existing Devices: {0}", DeviceList.Count);
                    m_Logger.DebugFormat("Existing Areas: {0}", AllAreaList.Count);
                    m_Logger.DebugFormat("Existing Device Containers: {0}", DeviceContainerList.Count);
                    m_Logger.DebugFormat("Existing Access Profiles: {0}", AccessProfileList.Count);
                    m_Logger.DebugFormat("Existing Area Time Models: {0}", AreaTimeModelList.Count);
                    m_Logger.DebugFormat("Existing Time Models: {0}", TimeModelList.Count);
                    m_Logger.DebugFormat("Existing Day Models: {0}", DayModelList.Count);
                    m_Logger.DebugFormat("Existing Operation Sets: {0}", OperationSetList.Count);
                    m_Logger.DebugFormat("Existing Smartkey Profiles: {0}", SmartkeyProfileList.Count);
                    m_Logger.DebugFormat("Existing Panel Users: {0}", PanelUserList.Count);
                    m_Logger.DebugFormat("Existing Scheduled Actions: {0}", ScheduledActionList.Count);
                    m_Logger.DebugFormat("Existing Holidays: {0}", HolidayList.Count);
                }

                // remove all the scheduled actions
                while (ScheduledActionList.Count > 0)
                {
                    // Each loop always takes element 0 and relies on Destroy removing it from its
                    // list. If Destroy left the element in place, the count would never fall and
                    // the loop would not end.
                    ScheduledActionList[0].Destroy();
                }

                // remove all the panel users
                while (PanelUserList.Count > 0)
                {
                    PanelUserList[0].Destroy();
                }

                // remove all the smartkey profiles
                while (SmartkeyProfileList.Count > 0)
                {
                    SmartkeyProfileList[0].Destroy();
                }

                // remove all the access profiles
                while (AccessProfileList.Count > 0)
                {
                    AccessProfileList[0].Destroy();
                }

                // remove the area time model Details
                while (AreaTimeModelList.Count > 0)
                {
                    AreaTimeModelList[0].Destroy();
                }

                // remove the time models
                while (TimeModelList.Count > 0)
                {
                    TimeModelList[0].Destroy();
                }

                // remove the holidays
                while (HolidayList.Count > 0)
                {
                    HolidayList[0].Destroy();
                }

                // remove the day models
                while (DayModelList.Count > 0)
                {
                    DayModelList[0].Destroy();
                }

                // remove the operation sets
                while (OperationSetList.Count > 0)
                {
                    OperationSetList[0].Destroy();
                }

                // remove all the device containers and device references in the containers
                while (DeviceContainerList.Count > 0)
                {
                    // Device containers are destroyed before the devices, and devices before
                    // areas. The root device reference is dropped once the device list is empty.
                    DeviceContainerList[0].Destroy();
                }

                // remove the devices
                while (DeviceList.Count > 0)
                {
                    DeviceList[0].Destroy();
                }

                // remove the root device reference
                PanelRootDevice = null;

                // remove the areas
                while (AreaList.Count > 0)
                {
                    AreaList[0].Destroy();
                }

                // remove the control panel area
                ControlPanelArea.Destroy();
                // After the control panel area is destroyed, its Panel back reference is cleared,
                // and then the panel's own reference to it, so the link is broken in both
                // directions.
                ControlPanelArea.Panel = null;
                ControlPanelArea = null;
                
                // The LED table devices and IP receivers are emptied the same way, after the
                // areas.
                while (LEDTableDeviceList.Count > 0)
                {
                    LEDTableDeviceList[0].Destroy();
                }

                while (IPCommunicator.IPReceiverList.Count > 0)
                {
                    IPCommunicator.IPReceiverList[0].Destroy();
                }

                // Initialize runs only when every destroy step above succeeded.
                Initialize();
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("MapSecurityPanel.Clear Failed", ex);
            }
          
        }

		/// <summary>
		/// Returns false when the name occurs more than once across connected devices, CALDELIO loop or
		/// stub names, virtual points, outputs and key switches, visible areas and internal
		/// programs. The comparison ignores case. The name is expected to be in the collected list
		/// already, so a count of one means it is unique.
		/// </summary>
		public virtual bool CheckforDuplicateNames(string name)
		{
			List<string> duplicateList = new List<string>();
			// Only connected devices are scanned here. Virtual points, outputs and key switches
			// are added from their own lists below.
			foreach(Device d in GetConnectedDeviceList())
			{
				// Connected devices count only if ConfigBusinessRules.IncludeDeviceInLD accepts
				// them. CALDELIO gateway names are added whether or not the device itself is accepted.
				if(ConfigBusinessRules.IncludeDeviceInLD(d))
					duplicateList.Add(d.Name);

                if (d is ZalnoNexDevice)
                {
                    // A ZalnoNexDevice with a Loop adds the loop's name. Without a Loop, both stub
                    // names are added instead.
                    ZalnoNexDevice loopdevice = d as ZalnoNexDevice;
                    if (loopdevice != null)
                    {
                        if (loopdevice.Loop != null)
                        {
                            duplicateList.Add(loopdevice.Loop.Name);
                        }
                        else
                        {
                            duplicateList.Add(loopdevice.FirstStub.Name);
                            duplicateList.Add(loopdevice.SecondStub.Name);
                        }
                    }
                }

			}
            foreach (Device d in GetVirtualPointList())
			{
			  duplicateList.Add(d.Name);
			}
            foreach (Device d in GetVirtualOutputList())
            {
                duplicateList.Add(d.Name);
            }
            foreach (Device d in GetVirtualKeySwitchList())
            {
                duplicateList.Add(d.Name);
            }
			foreach(Area a in GetAllVisibleAreaList())
			{
				duplicateList.Add(a.Name);
			}
            foreach (InternalProgramUI internalprogram in InternalProgramUIList)
            {
                duplicateList.Add(internalprogram.InternalProgramName);
            }
			// Counts the entries equal to name, ignoring case under the invariant culture. For
			// example, a device "Door1" and an area "DOOR1" give a count of 2 for "door1", so the
			// result is false. A name found once, or not at all, returns true.
			if (duplicateList.FindAll(delegate(String s) { return s.Equals(name, StringComparison.InvariantCultureIgnoreCase); }).Count > 1)
			{
				return false;
			}
			return true;
		}

        public virtual string GetSiidForDatabase(string SIID)
        {
            // A null SIID throws here, before any comparison.
            string[] siidParts = SIID.Split(new char[] { '.' });

            // Only SIIDs with exactly five dot-separated parts are rewritten. Any other shape is
            // returned as given.
            if (siidParts.Length == 5)
            {
                // The first two parts are replaced by this panel's SIIDNetworkIdentifier and
                // SIIDPanelIdentifier, and the third is kept as text. The last two are parsed as
                // integers, which drops leading zeros: "9.9.A.007.010" on a panel with identifiers
                // 1 and 2 becomes "1.2.A.7.10". If either of the last two parts is not numeric,
                // int.Parse throws FormatException.
                return String.Format("{0}.{1}.{2}.{3}.{4}", SIIDNetworkIdentifier, SIIDPanelIdentifier, siidParts[2], int.Parse(siidParts[3]), int.Parse(siidParts[4]));
            }
            else
            {
                return SIID;
            }
        }
    }
}
