using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {

        /// <summary>
        /// Check if the operation set was assigned to an installer, tech or service user.
        /// </summary>
        private bool IsOperationSetForInstaller(OperationSet opSet)
        {
            bool flag = false;

            // Only installer, tech and service users are checked. Any other user type with this
            // operation set gives false.
            foreach (PanelUser panelUser in ValmemexSession.CurrentPanel.PanelUserListPP)
            {
                if (panelUser.UserType == UserTypes.Installer || panelUser.UserType == UserTypes.TechUser || panelUser.UserType == UserTypes.ServiceUser)
                {
                    foreach (AreaTimeModel atm in panelUser.CurrentAccessProfile.AreaTimeModelListPP)
                    {
                        // Comparison is by reference, against any of the four operation sets on
                        // each area time model of the user's current access profile.
                        if ((atm.AlwaysAllowedOperationSet != null && atm.AlwaysAllowedOperationSet == opSet)                           ||
                            (atm.RestrictedByAreaOperationSet != null && atm.RestrictedByAreaOperationSet == opSet)                     ||
                            (atm.RestrictedByTimeOperationSet != null && atm.RestrictedByTimeOperationSet == opSet)                     ||
                            (atm.RestrictedByAreaAndTimeOperationSet != null && atm.RestrictedByAreaAndTimeOperationSet == opSet))
                        {
                            flag = true;
                            // This break leaves only the area time model loop. The user loop keeps
                            // running, but the flag stays true.
                            break;
                        }
                    }
                }
            }

            return flag;
        }

        #region VALMEMEX 2.x

        /// <summary>
        /// Relocate an event from event group.
        /// The legacy function will try to get the event from the source event group and move it to the destination event group.
        /// The moved event has no changes for its settings - Logging/Printing/Reporting
        /// </summary>
        /// <param name="eventType">The event to move</param>
        /// <param name="fromEventGroup">From which event group</param>
        /// <param name="toEventGroup">To which event group</param>
        public virtual void ReGroupLoggingEvents(LoggingEventTypes eventType, EventGroupNameTypes fromEventGroup, EventGroupNameTypes toEventGroup)
        {
            // Get source and destination event group.
            EventGroups sourceGroup = EventGroupsListPP.Find(eg => eg.EventGroupNameType == fromEventGroup);
            // Either group may be missing. A missing source group moves nothing, and a missing
            // destination group leaves the event in its source group.
            EventGroups destGroup = EventGroupsListPP.Find(eg => eg.EventGroupNameType == toEventGroup);

            // Get the event from the Event group.
            LoggingEvent foundEvent = sourceGroup != null ? sourceGroup.AllEventPP.Find(le => le.LoggingEventType == eventType) : null;

            // The event is removed from the source group before it is added to the destination
            // group. When the destination is missing, the event stays in the source group.
            if (sourceGroup != null && destGroup != null && foundEvent != null)
            {
                // Remove the event from the from event group.
                sourceGroup.RemoveLoggingEvent(foundEvent);
            }

            // A new LoggingEvent is built with the settings below, so the destination group never
            // holds the same instance that was removed. A setting added to LoggingEvent will not
            // carry over unless it is copied here as well.
            LoggingEvent copiedEvent = null;

            // Move the event to the destination group.
            if (foundEvent != null)
            {
                // Creats the logging event.
                copiedEvent = new LoggingEvent(foundEvent.LoggingEventType);

                // Copy settings.
                copiedEvent.IsLogged = foundEvent.IsLogged;
                copiedEvent.IsPrinted = foundEvent.IsPrinted;
                copiedEvent.IsReported = foundEvent.IsReported;
                copiedEvent.IsEnabledForAlarmCounting = foundEvent.IsEnabledForAlarmCounting;
                copiedEvent.IsInstallerModeReporting = foundEvent.IsInstallerModeReporting;
                copiedEvent.DetectReportedTriggerActionOn = foundEvent.DetectReportedTriggerActionOn;
                copiedEvent.IsInstallerModeReportingForIPC = foundEvent.IsInstallerModeReportingForIPC;
                copiedEvent.IsReportedForIPC = foundEvent.IsReportedForIPC;
                copiedEvent.TransmissionDelayForIPC = foundEvent.TransmissionDelayForIPC;
                copiedEvent.CIDCode = foundEvent.CIDCode;
                copiedEvent.VDSCode = foundEvent.VDSCode;
            }

            if (destGroup != null && copiedEvent != null)
            {
                destGroup.AddLoggingEvent(copiedEvent);
            }
        }

        #endregion

        #region PRE_PRODUCTION_TASK
        /// <summary>
        /// This method for the first device without a reporting number the value will
        /// be generate as the first avaiable number in all overall device list 
        ///</summary> 
        public virtual int GenerateFirstAvaiableDeviceReportingNumber()
        {
            List<Device> allDeviceList = GetConnectedDeviceList();

            int avaiableDeviceReportingNumber = 1;
            // Each pass removes every device holding the current candidate number, so the loop
            // ends at the lowest number not in use. Devices are {1,2,4}: 1 and 2 are removed, 3
            // matches nothing and is returned. The removal works only on the list returned here,
            // so the device list itself is left as it is.
            while (allDeviceList.RemoveAll(d => d != null && d.DeviceReportingNumber.Equals(avaiableDeviceReportingNumber)) > 0)
            {
                avaiableDeviceReportingNumber++;
            }

            // The reporting number is limited to 1500.
            if (avaiableDeviceReportingNumber > 1500)
            {
                // When numbers 1 to 1500 are all taken, the loop stops past 1500 and 1500 is
                // returned even though it is already in use.
                avaiableDeviceReportingNumber = 1500;
            }

            return avaiableDeviceReportingNumber;
        }

        public virtual string ReplaceSIACharsforName(string name)
        {
            // Letters A-Z and a-z, digits, comma, hyphen, period, colon and space are kept
            // unchanged. Every other character is mapped through ReplaceUnicodeWithASCII, and a
            // result outside 1..127 becomes '.'.
            char[] chars = name.ToCharArray();

            for (int i = 0; i < chars.Length; i++)
            {
                if (!((chars[i] >= 'A' && chars[i] <= 'Z') || (chars[i] >= 'a' && chars[i] <= 'z') || (chars[i] >= '0' && chars[i] <= '9')))
                {
                    if (chars[i] != ',' && chars[i] != '-' && chars[i] != '.' && chars[i] != ':' && chars[i] != ' ')

                    {
                        int unicode = chars[i];
                        int ascii = 0;
                        // The argument is the decimal code point as text, not the character
                        // itself. For example, 'é' is passed as "233".
                        ascii = ReplaceUnicodeWithASCII(unicode.ToString());

                        if (ascii > 0 && ascii <= 127)
                        {
                            chars[i] = (char)ascii;
                        }
                        else
                        {
                            chars[i] = '.';
                        }
                    }
                }
            }
            return new string(chars);
        }
        #endregion

        #region Src.Addr.Authentication.Request

        public virtual bool IsGenericLogicalDeviceSupported(Device device)
        {
            bool returnValue = true;

            // A device is unsupported only when it is a GenericLogicalDevice on the second point
            // port of an SE3x0Device whose relay port drives a SmartkeyDoorOpenerDevice with
            // DoorOpenerWithPL2 set. Every other device is supported.
            if (device is GenericLogicalDevice && (device as GenericLogicalDevice).ConnectedTo != null
                && (device as GenericLogicalDevice).ConnectedTo.ParentDevice != null
                && (device as GenericLogicalDevice).ConnectedTo.ParentDevice is SE3x0Device)
            {
                GenericLogicalDevice glDevice = device as GenericLogicalDevice;
                SE3x0Device se3x0Device = glDevice.ConnectedTo.ParentDevice as SE3x0Device;

                if (glDevice.ConnectedTo == se3x0Device.SecondPointPort
                    && se3x0Device.RelayPort != null
                    && se3x0Device.RelayPort.ConnectedDevice != null
                    && se3x0Device.RelayPort.ConnectedDevice is SmartkeyDoorOpenerDevice
                    && (se3x0Device.RelayPort.ConnectedDevice as SmartkeyDoorOpenerDevice).DoorOpenerWithPL2)
                {
                    returnValue = false;
                }
            }

            return returnValue;
        }

        #endregion

    }
}
