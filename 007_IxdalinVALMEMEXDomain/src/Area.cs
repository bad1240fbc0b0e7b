/*
 * Holds the settings of one alarm-panel area and keeps its links to devices, keypads, smartkey
 * profiles, time models and arm actions consistent on both sides. Each Add/Remove pair updates the
 * area's own list and then calls back into the other object. Collections are exposed as live lists
 * plus "PP" snapshot copies for the property grid. For XML, related objects are written as GUID
 * arrays; when reading, the setters only stage those GUIDs, and AfterDeserialize must then run
 * against the owning panel to turn them back into references. Validate collects rule violations
 * against the session's current panel, and the passcode-for-disarming setter spreads its value to
 * parent, contained and Level2 areas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof (GlobalizedObjectConverter))]
    public abstract class Area : DiagnosticObject, IValidatable
    {
        #region Fields
        /// <summary>
        /// One logger is shared by every area instance. The logging calls below sit inside level
        /// checks, so their messages are only formatted when that level is on.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected string m_Name = String.Empty;
        protected string m_SIID = String.Empty;
        private string m_AccountNumber = String.Empty;
        private YesNoTypes m_Visible = YesNoTypes.Yes;
        private int m_Id;
        /// <summary>
        /// Holds the stored user-armable choice. The UserArmable getter can report false without
        /// changing this field.
        /// </summary>
        protected bool m_UserArmable = true;
        private YesNoTypes m_BellTestOnClose;
        /// <summary>
        /// The bell test time defaults to 3, inside the 0..30 range its grid validator allows and
        /// the 1..9 range that IsValidVDS requires.
        /// </summary>
        private int m_BellTestOnTime = 3;
        private EntryExitDelay m_EntryDelay = new EntryExitDelay();
        private EntryExitDelay m_ExitDelay = new EntryExitDelay();
        /// <summary>
        /// Bell time defaults to 10, and abort and cancel times to 1. The grid validators for all
        /// three allow 0..255.
        /// </summary>
        private int m_BellTime = 10;
        private int m_AbortTime = 1;
        private int m_CancelTime = 1;
        /// <summary>
        /// Defaults to the enum's zero value. AbortTimeSeconds reads it to choose a factor of 1 or
        /// 60.
        /// </summary>
        private TimeUnitTypes m_AbortTimeUnit;
        /// <summary>
        /// The live device list maintained by AddDevice and RemoveDevice, which also set or clear
        /// each device's Area.
        /// </summary>
        private IList<Device> m_DeviceList = new List<Device>();
        private IList<SystemKeypadDevice> m_ScopingControlCenterList = new List<SystemKeypadDevice>();
        /// <summary>
        /// Device GUIDs read from XML wait here until AfterDeserialize turns them into entries of
        /// m_DeviceList. The DeviceListGuids getter does not read this list.
        /// </summary>
        private List<Guid> m_DeviceListGuids = new List<Guid>();
        /// <summary>
        /// Keypad GUIDs read from XML wait here until AfterDeserialize resolves them into
        /// m_ScopingControlCenterList.
        /// </summary>
        private List<Guid> m_ScopingControlCenterListGuids = new List<Guid>();
        private MapSecurityPanel m_Panel;
        /// <summary>
        /// Smartkey profiles, area time models and arm actions are each kept here and linked back
        /// to this area by their Add methods.
        /// </summary>
        private IList<SmartkeyProfile> m_SmartkeyProfileList = new List<SmartkeyProfile>();
        private IList<AreaTimeModel> m_AreaTimeModelList = new List<AreaTimeModel>();
        private IList<ArmAreaAction> m_ArmAreaActionList = new List<ArmAreaAction>();
        private TimeModel m_TimeModel;
        /// <summary>
        /// Holds the time model GUID staged by the BlockingTimeModelGuid setter during
        /// deserialization. Guid.Empty means there is no model to resolve.
        /// </summary>
        private Guid m_TimeModelGUID;
        /// <summary>
        /// Seconds after midnight, as written by TimeForAutomaticArmingDisplay. Reads through
        /// TimeForAutomaticArming clamp this value to 7199.
        /// </summary>
        private int m_TimeForAutomaticArming;
        private bool m_RequirePasscodeForDisarming;
        private string m_AreaNameReported = String.Empty;
        protected int m_AreaReportingNumber;
        private bool m_AutoArmingOnPowerCycle;
        #endregion


        #region Constructors
        /// <summary>
        /// Leaves m_Panel null and does not pass a resource manager to the base. Panel must
        /// therefore be assigned, for example by AfterDeserialize, before members that dereference
        /// it run.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "UnreadMemberIsAcceptableRule")]
        protected Area()
        {}

        /// <summary>
        /// Passes the panel's default-values resource manager to the base before storing the panel.
        /// A null panel throws a NullReferenceException while the base argument is evaluated,
        /// before this body runs.
        /// </summary>
        protected Area(MapSecurityPanel panel)
            : base(panel.DefaultValuesResourceManager)
        {
            // Every panel-based check, SingleRingEnabled, AreaNameReported and the smartkey
            // helpers reach the panel through this field.
            m_Panel = panel;
        }
        #endregion


        #region Guids and InnerReferences
        /// <summary>
        /// Written as a Devices element holding Device entries. The getter reflects the live
        /// DeviceList, while the setter only stages values for AfterDeserialize, so a value set
        /// here does not show in the getter until it has been resolved.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Device")]
        [XmlArray("Devices")]
        public virtual Guid[] DeviceListGuids
        {
            get
            {
                List<Guid> retList = new List<Guid>();
                foreach (Device device in DeviceList)
                {
                    retList.Add(device.Guid);
                }
                return retList.ToArray();
            }
            // Copies the incoming array into a new list. A null array throws ArgumentNullException
            // from the List constructor.
            set { m_DeviceListGuids = new List<Guid>(value); }
        }

        /// <summary>
        /// Written as ScopingControlCenters holding ControlCenter entries. As with DeviceListGuids,
        /// the getter reads the live keypad list and the setter only stages GUIDs.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("ControlCenter")]
        [XmlArray("ScopingControlCenters")]
        // ReSharper disable once UnusedMember.Global
        public virtual Guid[] ScopingControlCenterListGuids
        {
            get
            {
                List<Guid> retList = new List<Guid>();
                foreach (SystemKeypadDevice device in ScopingControlCenterList)
                {
                    retList.Add(device.Guid);
                }
                return retList.ToArray();
            }
            set { m_ScopingControlCenterListGuids = new List<Guid>(value); }
        }

        /// <summary>
        /// Live list. Assigning a new list through this setter swaps it without touching any
        /// device's Area back-reference.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<Device> DeviceList
        {
            get { return m_DeviceList; }
            set { m_DeviceList = value; }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<Device> DeviceListPP
        {
            // Returns a copy, so callers can iterate while devices are added or removed, and
            // changes to the copy do not reach the area.
            get { return new List<Device>(DeviceList); }
        }

        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<Device> FullDeviceList
        {
            get
            {
                // Starts from the direct devices, then for each ported device among them appends
                // the devices on ports that enforce parent area assignment. Only one level is
                // expanded, because the loop walks DeviceList rather than the growing combined
                // list. A device that is both direct and on such a port appears twice.
                List<Device> combinedList = new List<Device>(DeviceList);
                foreach (Device newDevice in DeviceList)
                {
                    PortedDevice dev = newDevice as PortedDevice;
                    if (dev != null)
                    {
                        foreach (Port port in dev.PortList)
                        {
                            if (port.EnforceParentAreaAssignment && port.ConnectedDeviceList.Count > 0)
                            {
                                combinedList.AddRange(port.ConnectedDeviceList);
                            }
                        }
                    }
                }
                return combinedList;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(AreaTimeModelConverter))]
        [PropertyFeel("list")]
        public virtual TimeModel BlockingTimeModel
        {
            get { return m_TimeModel; }
            set
            {
                // An unchanged value returns early, so reassigning the same model does not mark
                // the user database dirty.
                if (m_TimeModel == value) return;
                m_TimeModel = value;
                // The change is flagged on the session's current panel, not on m_Panel. With no
                // current panel, the new model is stored without flagging.
                if (ValmemexSession.CurrentPanel != null)
                {
                    ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty = true;
                }
            }
        }

        /// <summary>
        /// Written to XML as BlockingTimeModel. The getter derives the GUID from the live model and
        /// gives Guid.Empty when none is set; the setter only stages the GUID, which
        /// AfterDeserialize looks up on the panel.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "BlockingTimeModel")]
        public virtual Guid BlockingTimeModelGuid
        {
            get
            {
                return null != m_TimeModel ? m_TimeModel.Guid : Guid.Empty;
            }
            set { m_TimeModelGUID = value; }
        }

        /// <summary>
        /// Takes devices from the full device list. A device is kept when it is a blocklock, has a
        /// ConnectedTo device, is connected to the panel, and its container is a BlocklockUnit that
        /// is neither an SE50 nor an SE100 blocklock.
        /// </summary>
        public virtual List<Device> GetArmingRelationshipVisibleDeviceList()
        {
            List<Device> retList = new List<Device>();

            foreach (Device device in FullDeviceList)
            {
                if(device.ConnectedTo != null && device.IsConnectedToPanel 
                    && device.DeviceType == Device.DeviceTypes.Blocklock
                    && device.DeviceContainer is BlocklockUnit && !(device.DeviceContainer is SE50Blocklock)
                    && !(device.DeviceContainer is SE100Blocklock) )
                {
                    retList.Add(device);
                }
            }

            return retList;
        }

        /// <summary>
        /// Groups the visible blocklocks by their unit's GroupGuid. The casts cannot give null
        /// here, because the device list already required a BlocklockUnit container. For example,
        /// three blocklocks in units of group G and one in a unit of group H give {G: 3 devices, H:
        /// 1 device}, and no matching devices give an empty dictionary.
        /// </summary>
        public virtual Dictionary<Guid, List<Device>> GetArmingRelationshipVisibleGroups()
        {
            Dictionary<Guid, List<Device>> groupsInArea = new Dictionary<Guid, List<Device>>();

            List<Device> armingRelationshipVisibleDevices = GetArmingRelationshipVisibleDeviceList();

            foreach (Device device in armingRelationshipVisibleDevices)
            {
                if (!groupsInArea.ContainsKey((device.DeviceContainer as BlocklockUnit).GroupGuid))
                {
                    groupsInArea.Add((device.DeviceContainer as BlocklockUnit).GroupGuid, new List<Device>());
                }
                groupsInArea[(device.DeviceContainer as BlocklockUnit).GroupGuid].Add(device);
            }
            return groupsInArea;
        }

        /// <summary>
        /// Keeps connected blocklock and smartkey devices whose container is a CaldelioArmingUnit.
        /// Unlike the visible list, SE50 and SE100 containers are not excluded here.
        /// </summary>
        public virtual List<Device> GetArmingRelationshipAllDeviceList()
        {
            List<Device> retList = new List<Device>();

            foreach (Device device in FullDeviceList)
            {
                if (device.ConnectedTo != null && device.IsConnectedToPanel 
                    && (device.DeviceType == Device.DeviceTypes.Blocklock 
                    || device.DeviceType == Device.DeviceTypes.Smartkey))
                {
                    if (device.DeviceContainer is CaldelioArmingUnit)
                    {
                        retList.Add(device);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Builds arming groups from the full arming list. Ordinary blocklocks share one group per
        /// unit GroupGuid, while SE50/SE100 blocklocks and smartkeys each get a group of their own
        /// under a newly generated GUID, so those keys differ between calls. For example, two
        /// blocklocks in group G followed by one smartkey give {G: [b1, b2], newGuid: [sk]}.
        /// </summary>
        public virtual Dictionary<Guid, List<Device>> GetArmingRelationshipAllGroups()
        {
            Dictionary<Guid, List<Device>> groupsInArea = new Dictionary<Guid, List<Device>>();
            List<Device> twinKeys = new List<Device>();

            // Stays Guid.Empty until the first group key is created. Later devices never replace
            // it.
            Guid firstGroup = System.Guid.Empty;
            foreach (Device device in GetArmingRelationshipAllDeviceList())
            {
                if (device.DeviceType == Device.DeviceTypes.Blocklock)
                {
                    if (device.DeviceContainer is SE50Blocklock || device.DeviceContainer is SE100Blocklock)
                    {
                        // Each SE50/SE100 blocklock gets its own single-device group, so two such
                        // blocklocks never share an entry.
                        System.Guid fakeGroup = System.Guid.NewGuid();
                        groupsInArea.Add(fakeGroup, new List<Device>(new Device[] { device }));
                        if (firstGroup == System.Guid.Empty)
                        {
                            firstGroup = fakeGroup;
                        }
                    }
                    else
                    {
                        // The cast throws if a blocklock under an CaldelioArmingUnit has a container
                        // that is neither SE50, SE100 nor a BlocklockUnit.
                        Guid groupGuid = (device.DeviceContainer as BlocklockUnit).GroupGuid;
                        if (!groupsInArea.ContainsKey(groupGuid))
                        {
                            groupsInArea.Add(groupGuid, new List<Device>());
                        }
                        groupsInArea[groupGuid].Add(device);
                        if (firstGroup == System.Guid.Empty)
                        {
                            firstGroup = groupGuid;
                        }
                    }
                }
                else if (device.DeviceType == Device.DeviceTypes.Smartkey)
                {
                    System.Guid fakeGroup = System.Guid.NewGuid();
                    groupsInArea.Add(fakeGroup, new List<Device>(new Device[] { device }));
                    if (firstGroup == System.Guid.Empty)
                    {
                        firstGroup = fakeGroup;
                    }
                }
            }

            // When no device produced a group, a single empty group is added. The result then
            // always holds at least one entry, and firstGroup always names an existing key.
            if (firstGroup == System.Guid.Empty)
            {
                firstGroup = System.Guid.NewGuid();
                groupsInArea.Add(firstGroup, new List<Device>());
            }

            foreach (Device twinSmartkey in twinKeys)
            {
                groupsInArea[firstGroup].Add(twinSmartkey);
            }
            return groupsInArea;
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id => m_Id;

        /// <summary>
        /// The grid validator limits length to 1..32 and rejects double quotes and '@'.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMinMaxLength),
            1, 32, new char[] { '\"', '@' })]
        public virtual string Name
        {
            get { return m_Name; }
            // Input longer than 32 characters is cut, so a 40-character name keeps its first 32. A
            // null value throws NullReferenceException on Length.
            set { m_Name = value.Length > 32 ? value.Substring(0, 32) : value; }
        }

        /// <summary>
        /// The name as sent to the panel. ToString, IsValid and ControlCenterDisplayName read this
        /// rather than Name, so an override changes all of them.
        /// </summary>
        public virtual string NameSentToPanel => Name;

        /// <summary>
        /// Passes NameSentToPanel through the keypad's display formatting.
        /// </summary>
        public virtual string ControlCenterDisplayName => SystemKeypadDevice.GetStringAsShownOnKeypad(NameSentToPanel);

        [ReadOnly(true)]
        [BrowsableLevel(BrowsableLevelTypes.Troubleshoot)]
        public virtual string SIID
        {
            get
            {
                return m_SIID;
            }
            set
            {
                // The same value returns early, so the duplicate lookup does not run.
                if (m_SIID == value) return;
                // A clash with another area's SIID on the panel is only logged as an error. The
                // new value is stored regardless, and without a panel no check runs.
                if (Panel != null)
                {
                    Area possibleDuplicateArea = Panel.FindAreaBySiid(value);
                    if (possibleDuplicateArea != null && m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("Duplicated SIID: {0} for {1}. Area {2} already is using it", value,
                            this, possibleDuplicateArea);
                    }
                }
                m_SIID = value;
            }
        }

        [Browsable(false)]
        public virtual YesNoTypes Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        public virtual string VisibleString
        {
            get
            {
                // String view of Visible for the grid's list editor. Both properties share
                // m_Visible, and only the enum form is serialized.
                return YesNoOptions.ConvertToString(m_Visible);
            }
            set
            {
                m_Visible = YesNoOptions.ConvertFromString(value);
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool UserArmable
        {
            // Any armable CALDELIO arming unit or smartkey in the area forces this to false whatever is
            // stored. The stored flag is kept and takes effect again once those devices are
            // removed.
            get {
                bool ret = m_UserArmable;
                if (AreaContainsArmableCaldelioArmingUnit())
                {
                    ret = false;
                }
                return ret;
            }
            set { m_UserArmable = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes BellTestOnClose
        {
            get { return m_BellTestOnClose; }
            set { m_BellTestOnClose = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        public virtual string BellTestOnCloseString
        {
            get
            {
                // Same string adapter as VisibleString, over m_BellTestOnClose.
                return YesNoOptions.ConvertToString(m_BellTestOnClose);
            }
            set
            {
                m_BellTestOnClose = YesNoOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// The grid accepts 0..30, but VdS validation narrows this to 1..9.
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof (GlobalizedPropertyValidatorMinMax), 0, 30)]
        public virtual int BellTestOnTime
        {
            get { return m_BellTestOnTime; }
            set { m_BellTestOnTime = value; }
        }

        public virtual EntryExitDelay EntryDelay
        {
            get { return m_EntryDelay; }
            set { m_EntryDelay = value; }
        }

        /// <summary>
        /// Validate reads ExitDelay.FirstDelayTime. A zero value raises an exit-delay error as soon
        /// as any point device in the area has an exit delay.
        /// </summary>
        public virtual EntryExitDelay ExitDelay
        {
            get { return m_ExitDelay; }
            set { m_ExitDelay = value; }
        }

        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof (GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int BellTime
        {
            get { return m_BellTime; }
            set { m_BellTime = value; }
        }

        [Browsable(false)]
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof (GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int AbortTime
        {
            get { return m_AbortTime; }
            set { m_AbortTime = value; }
        }

        /// <summary>
        /// Converts between the stored unit and seconds, with a factor of 1 for Seconds and 60 for
        /// any other unit. For example, AbortTime 2 in a non-seconds unit reads as 120, and setting
        /// 90 stores 90 / 60 = 1, because integer division drops the remaining 30 seconds.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual int AbortTimeSeconds
        {
            get { return AbortTime * (AbortTimeUnit == TimeUnitTypes.Seconds ? 1 : 60); }
            set { AbortTime = value / (AbortTimeUnit == TimeUnitTypes.Seconds ? 1 : 60); }
        }

        [Browsable(false)]
        public virtual TimeUnitTypes AbortTimeUnit
        {
            get { return m_AbortTimeUnit; }
            set { m_AbortTimeUnit = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        [TypeConverter(typeof(TimeUnitConverter))]
        [PropertyFeel("list")]
        public virtual string AbortTimeUnitString
        {
            get
            {
                // String adapter over m_AbortTimeUnit for the grid list.
                return TimeUnitOptions.ConvertToString(m_AbortTimeUnit);
            }
            set
            {
                m_AbortTimeUnit = TimeUnitOptions.ConvertFromString(value);
            }
        }

        [Browsable(false)]
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof (GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int CancelTime
        {
            get { return m_CancelTime; }
            set { m_CancelTime = value; }
        }
        
        /// <summary>
        /// The grid validator caps the length at 50 characters. The setter adds a digits-only rule.
        /// </summary>
        [Browsable(false)]
        [PropertyValidator(typeof (PropertyValidatorStringMaxLength), 50)]
        public virtual string AccountNumber
        {
            get { return m_AccountNumber; }
            set
            {
                // Any non-digit anywhere rejects the value with a localized ArgumentException and
                // keeps the previous number. A null value makes Regex.IsMatch throw
                // ArgumentNullException.
                if(Regex.IsMatch(value, "[^0-9]"))
                {
                    // ReSharper disable once NotResolvedInText
                    throw new ArgumentException(GlobalizedResourceManager.GetString("AccountNumberNonNumericException"));
                }
                m_AccountNumber = value;
            }
        }

        [XmlIgnore]
        public virtual bool CanHaveChildren
        {
            // The base getter always throws NotImplementedException, so any read on a derived area
            // that does not override it throws.
            get { throw new NotImplementedException("Must be implemented in derived class"); }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<SystemKeypadDevice> ScopingControlCenterList => m_ScopingControlCenterList;

        [SortedProperty(1)]
        [TypeConverter(typeof (SystemKeypadCollectionConverter))]
        [Editor(typeof (ListManagementEditor), typeof (UITypeEditor))]
        [XmlIgnore]
        public virtual List<SystemKeypadDevice> ScopingControlCenterListPP
        {
            get
            {
                // Returns a copy. Edits to it reach the area only when the list is assigned back
                // through the setter.
                return new List<SystemKeypadDevice>(m_ScopingControlCenterList);
            }
            set
            {
                // Replaces the scope as a whole. Every current keypad is first detached from this
                // area, then the new list is adopted as the live list itself, not a copy, with
                // null becoming empty, and each keypad in it is attached. Assigning an empty list
                // therefore detaches all keypads, which UnassignDevices relies on.
                foreach (SystemKeypadDevice device in m_ScopingControlCenterList)
                {
                    device.RemoveAreaFromScope(this, false);
                }
                if (value == null)
                {
                    m_ScopingControlCenterList = new List<SystemKeypadDevice>();
                }
                else
                {
                    m_ScopingControlCenterList = value;
                }
                foreach (SystemKeypadDevice device in m_ScopingControlCenterList)
                {
                    device.AddAreaToScope(this);
                }
            }
        }

        public virtual SystemKeypadDevice AddToControlCenterScope(SystemKeypadDevice controlCenter)
        {
            // Links both sides once. A null or already-present keypad is ignored, and the argument
            // is returned either way.
            if (controlCenter != null && !m_ScopingControlCenterList.Contains(controlCenter))
            {
                m_ScopingControlCenterList.Add(controlCenter);
                controlCenter.AddAreaToScope(this);
            }
            return controlCenter;
        }

        // ReSharper disable once UnusedMember.Global
        public virtual void RemoveFromControlCenterScope(SystemKeypadDevice controlCenter)
        {
            // The public form always also tells the keypad to drop this area.
            RemoveFromControlCenterScope(controlCenter, true);
        }

        internal virtual void RemoveFromControlCenterScope(SystemKeypadDevice controlCenter, bool removeFromControlCenter)
        {
            // Removes the keypad only if it is present. With removeFromControlCenter false, only
            // this area's list changes and the keypad's RemoveAreaFromScope is not called.
            if (controlCenter != null && m_ScopingControlCenterList.Contains(controlCenter))
            {
                m_ScopingControlCenterList.Remove(controlCenter);
                if (removeFromControlCenter)
                {
                    controlCenter.RemoveAreaFromScope(this, false);
                }
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual MapSecurityPanel Panel
        {
            // Set by the panel constructor or by AfterDeserialize. The SIID check and
            // AreaContainsArmableCaldelioArmingUnit test it for null, while AreaNameReported,
            // SingleRingEnabled and GetSmartkeyUsersInArea dereference it directly.
            get { return m_Panel; }
            set { m_Panel = value; }
        }

        [Browsable(false)]
        public virtual int TimeForAutomaticArming
        {
            get
            {
                // Reads clamp the stored seconds to 7199, that is 1:59:59, and write the clamped
                // value back. A stored 9000 therefore reads as 7199 and stays 7199.
                if (m_TimeForAutomaticArming > 7199) m_TimeForAutomaticArming = 7199;
                return m_TimeForAutomaticArming;
            }
            set { m_TimeForAutomaticArming = value; }
        }

        [PropertyValidator(typeof(PropertyValidatorAreaReportingNumber))]
        public virtual int AreaReportingNumber
        {
            get { return m_AreaReportingNumber; }
            set {
                m_AreaReportingNumber = value;
            }
        }

        [SortedProperty(5)]
        [XmlIgnore]
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm:ss")]
        [PropertyValidator(typeof(PropertyValidatorMaxHour), 2)]
        public virtual DateTime TimeForAutomaticArmingDisplay
        {
            // Shows the stored seconds as a time on today's date, reading the field directly
            // without the 7199 clamp. For example, 5415 seconds displays as 01:30:15.
            get { return DateTime.Today + new TimeSpan(0, 0, m_TimeForAutomaticArming); }
            // Only the time of day is kept: 01:30:15 on any date stores 1*3600 + 30*60 + 15 = 5415
            // seconds.
            set { m_TimeForAutomaticArming = value.Hour * (60 * 60) + value.Minute * 60 + value.Second; }
        }

        [SortedProperty(6)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool RequirePasscodeForDisarming
        {
            get { return m_RequirePasscodeForDisarming; }
            set
            {
                // The rules run only on a real change. The rule methods set
                // RequirePasscodeForDisarming on other areas through this same setter, so one
                // change can spread through parents, contained areas and Level2 areas, and this
                // guard ends the spread once an area already holds the value.
                if (m_RequirePasscodeForDisarming != value)
                {
                    m_RequirePasscodeForDisarming = value;
                    SetRequirePasscodeForDisarmingRules();
                    SetRequirePasscodeforDisarmingRulesCPA();
                }
            }
        }

        /// <summary>
        /// Only Level2Area instances take part; any other area returns without changes. The method
        /// first walks upward from this area. While the area just handled requires a passcode and
        /// its parent is a master with hard-force child arming, that parent is set to require one,
        /// and the walk stops at the first parent that fails the test. Example: this area is true,
        /// parent B is a hard-force master and grandparent C is not a master, so B becomes true and
        /// C is left alone.
        /// </summary>
        protected void SetRequirePasscodeForDisarmingRules()
        {
            if (this is Level2Area)
            {
                Level2Area parentArea1 = this as Level2Area;
                Level2Area parentArea2 = null;

                if (parentArea1 != null && parentArea1.ParentArea != null)
                {
                    parentArea2 = parentArea1.ParentArea;
                }
                Level2Area currentArea = null;

                // Set RequirePasscodeForDisarming for new parents
                for (; parentArea2 != null; parentArea2 = parentArea2.ParentArea)
                {
                    // On the first pass the area handled is this one. After that it is the parent
                    // just updated.
                    if (currentArea == null)
                    {
                        currentArea = parentArea1;
                    }
                    // Only set the new "parent" area's RPfD to true if
                    // RPfD was changed to true, the parent is master, and NOT ChildrenCannotDisarmMe
                    if (currentArea != null && currentArea.RequirePasscodeForDisarming
                        && parentArea2.AreaType == AreaParentTypes.Master
                        && parentArea2.ChildAreaArmingOptions == ParentArmingOptions.
                        ConvertToString(ParentArmingTypes.HardForce))
                    {
                        // Set the "parent" RequirePasscodeForDisarming property
                        parentArea2.RequirePasscodeForDisarming = true;
                        currentArea = parentArea2;
                    }
                    else
                    {
                        break;
                    }
                }
                // If this area is NOT a child of the master area, check siblings
                if (parentArea1 != null && (parentArea1.ContainedAreaListPP != null)
                    && (parentArea1.ContainedAreaListPP.Count > 0)
                    && parentArea1.AreaType == AreaParentTypes.Master
                    && parentArea1.ChildAreaArmingOptions == ParentArmingOptions.
                    ConvertToString(ParentArmingTypes.HardForce))
                {
                    // When this area is itself a hard-force master and any of its contained areas
                    // requires a passcode, this area is set to require one and the method returns.
                    // This also runs when the change was to false, so clearing the flag on such an
                    // area sets it back to true through the setter.
                    foreach (Level2Area sibling in parentArea1.ContainedAreaListPP)
                    {
                        if (sibling.RequirePasscodeForDisarming)
                        {
                            // Set this area's RPfD to true, if a sibling has RPfD = true and there
                            // is Hard Force Child Area Arming 
                            // (this only needs to check if the areas have the same master)
                            RequirePasscodeForDisarming = true;
                            return;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// When the control panel area requires a passcode, every Level2Area that attempts to
        /// disarm the CPA, or can disarm only if the CPA is disarmed, is forced to require one too.
        /// </summary>
        protected void SetRequirePasscodeforDisarmingRulesCPA()
        {
            // If RPfD is set to True on the CPA, then check all Level2 Areas and...
            if (this is ControlPanelArea
                && ValmemexSession.CurrentPanel != null
                && ValmemexSession.CurrentPanel.ControlPanelArea != null
                && ValmemexSession.CurrentPanel.ControlPanelArea.RequirePasscodeForDisarming)
            {

                // Runs only while the session's control panel area, not necessarily this instance,
                // requires a passcode. Clearing the flag therefore leaves Level2 areas unchanged.
                // Each update goes through the Level2 area's setter, which in turn runs that
                // area's parent and contained-area rules.
                List<Area> allAreaList = ValmemexSession.CurrentPanel.GetAllAreaList();

                foreach (Area area in allAreaList)
                {
                    if (area is Level2Area)
                    {
                        Level2Area level2Area = area as Level2Area;
                        // ...if an area's "AttemptToDisarmCpaWhenDisarming" or "CanDisarmOnlyIfCpaDisarmed"
                        // is set to true, then...
                        if (level2Area.AttemptToDisarmCpaWhenDisarming
                            || level2Area.CanDisarmOnlyIfCpaDisarmed)
                        {
                            // ... the area's Require Passcode for Disarming property is also set to true
                            level2Area.RequirePasscodeForDisarming = true;
                        }
                    }
                }
            }
        }

        [ReadOnly(true)]
        public virtual string AreaNameReported
        {
            get
            {
                // Derived on every read from the current Name through the panel's SIA character
                // replacement, so it follows renames. It needs Panel to be set.
                return Panel.ReplaceSIACharsforName(Name);
            }
            set
            {
                m_AreaNameReported = value;
            }
        }

        [SortedProperty(7)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [Browsable(false)]
        public virtual bool AutoArmingOnPowerCycle
        {
            get { return m_AutoArmingOnPowerCycle; }
            set { m_AutoArmingOnPowerCycle = value; }
        }


        /// <summary>
        /// Live list of profiles. AddToSmartkeyProfileList and RemoveFromSmartkeyProfileList keep
        /// it in step with each profile's own scope.
        /// </summary>
        [Browsable(false)]
        public virtual IList<SmartkeyProfile> SmartkeyProfileList => m_SmartkeyProfileList;

        virtual public SmartkeyProfile AddToSmartkeyProfileList(SmartkeyProfile profile)
        {
            if(m_Logger.IsInfoEnabled)
            {
                // With info logging on, a null profile throws on profile.Name before any other
                // check.
                m_Logger.InfoFormat("Attempting to add smartkey profile {0} to area {1}", profile.Name, Name);
            }

            // Adds the profile only once and links the profile back to this area. The argument is
            // returned whether or not it was added.
            if (!m_SmartkeyProfileList.Contains(profile))
            {
                m_SmartkeyProfileList.Add(profile);
                profile.AddAreaToScope(this);
                if(m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Smartkey {0} added to area {1}", profile, this);
                }
            }
            return profile;
        }

        virtual public void RemoveFromSmartkeyProfileList(SmartkeyProfile profile)
        {
            // Unlinks both sides only when the profile is present; otherwise nothing happens.
            if (m_SmartkeyProfileList.Contains(profile))
            {
                m_SmartkeyProfileList.Remove(profile);
                profile.RemoveAreaFromScope(this);
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Smartkey {0} removed from area {1}", profile, this);
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<AreaTimeModel> AreaTimeModelList => m_AreaTimeModelList;

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<AreaTimeModel> AreaTimeModelListPP
        {
            get
            {
                // A snapshot copy for reading, like DeviceListPP.
                return new List<AreaTimeModel>(AreaTimeModelList);
            }
        }

        virtual public AreaTimeModel AddAreaTimeModel(AreaTimeModel areaTimeModel)
        {
            // Same two-sided pattern as smartkey profiles: the model is added once and then told
            // about this area through AddArea.
            if (!m_AreaTimeModelList.Contains(areaTimeModel))
            {
                m_AreaTimeModelList.Add(areaTimeModel);
                areaTimeModel.AddArea(this);
            }
            return areaTimeModel;
        }

        virtual public void RemoveAreaTimeModel(AreaTimeModel areaTimeModel)
        {
            // Removes the model from the list and calls the model's RemoveArea, only when the list
            // holds it.
            if (m_AreaTimeModelList.Contains(areaTimeModel))
            {
                m_AreaTimeModelList.Remove(areaTimeModel);
                areaTimeModel.RemoveArea(this);
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<ArmAreaAction> ArmAreaActionList => m_ArmAreaActionList;

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<ArmAreaAction> ArmAreaActionListPP
        {
            get
            {
                // A snapshot copy, so the live action list cannot be changed through it.
                return new List<ArmAreaAction>(ArmAreaActionList);
            }
        }

        virtual public ArmAreaAction AddArmAreaAction(ArmAreaAction action)
        {
            // The action is added once and then linked back to this area through AddArea. A
            // duplicate call changes nothing.
            if (!m_ArmAreaActionList.Contains(action))
            {
                m_ArmAreaActionList.Add(action);
                action.AddArea(this);
            }
            return action;
        }

        virtual public void RemoveArmAreaAction(ArmAreaAction action)
        {
            // Removes the action from the list and calls the action's RemoveArea, only when the
            // list holds it.
            if (m_ArmAreaActionList.Contains(action))
            {
                m_ArmAreaActionList.Remove(action);
                action.RemoveArea(this);
            }
        }
        #endregion


        #region Methods
        virtual public void AddDevice(Device device)
        {
            // A device already in the list is ignored. Otherwise it is added first and then given
            // this area.
            if (!m_DeviceList.Contains(device))
            {
                try
                {
                    m_DeviceList.Add(device);
                    device.Area = this;
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error(string.Format("Failed assigning device {0} to area {1}.", device, this), ex);
                    }
                    // If setting device.Area throws, RemoveDevice undoes the add and clears the
                    // device's area before the original exception is rethrown, so the list never
                    // keeps a device whose back-reference failed.
                    RemoveDevice(device);
                    throw;
                }
            }
        }

        virtual public void RemoveDevice(Device device)
        {
            // Clears the device's Area only when the device was in this list, so passing a device
            // owned by another area leaves that area untouched.
            if (m_DeviceList.Contains(device))
            {
                m_DeviceList.Remove(device);
                device.Area = null;
            }
        }

        public override string ToString()
        {
            // Uses NameSentToPanel, so what the grid and logs show follows any override of it.
            return NameSentToPanel;
        }

        public virtual List<ValidationError> Validate()
        {
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Appends errors to the list passed in and returns that same list. Several checks use
        /// ValmemexSession.CurrentPanel without a null check, so a current panel must exist.
        /// </summary>
        public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // Check name
            if (!IsValid("NameSentToPanel"))
            {
                existingErrors.Add(new ValidationError(this, "Name", ValidationErrorCodeTypes.DeviceNameTooLong,
                    ValidationErrorLevelTypes.Info, ValidationCategoryTypes.Panel));
            }

            // If more than half of the total supported users are smartkeys for the area, an error will be displayed.
            if(AreaExceedsSmartkeyUserLimit())
            {
                // Added when the number of smartkey users in the area is greater than the maximum
                // that its smartkey devices support.
                existingErrors.Add(new ValidationError(this, GlobalizedResourceManager.GetString("DoubleClickToRunReportText"),
                    ValidationErrorCodeTypes.SmartkeyUsersLimitExceeded, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }

            // Computed once before the loop, because each call queries the panel's connected
            // blocklock and smartkey lists.
            bool containsArmableCaldelioArmingUnit = false;

            if (AreaContainsArmableCaldelioArmingUnit())
            {
                containsArmableCaldelioArmingUnit = true;

            }
            foreach (Device device in DeviceList)
            {
                // Exit time
                if (device is PointDevice)
                {
                    // Only the first point device with an exit delay can produce an error, because
                    // both branches break. The delay is flagged when the area's first exit delay
                    // time is zero or an armable CALDELIO arming unit is present. For example, two
                    // such devices with FirstDelayTime 0 give one error.
                    if (((device as PointDevice).Exit != PointExitDelayTypes.None)
                        && ((ExitDelay.FirstDelayTime == 0) || containsArmableCaldelioArmingUnit))
                    {
                        // For a control panel area, the error is attached to the device's
                        // ExitString; otherwise it is attached to this area's ExitDelay.
                        if (device.Area is ControlPanelArea)
                        {
                            existingErrors.Add(new ValidationError(device, "ExitString",
                                ValidationErrorCodeTypes.ZeroExitDelayCPA, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            break;
                        }
                        else
                        {
                            existingErrors.Add(new ValidationError(this, "ExitDelay",
                                ValidationErrorCodeTypes.ZeroExitDelay, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            break;
                        }
                    }
                }
            }
            // The base IsValid returns false for this name, so in the base the loop always runs.
            // It adds a single error if the full device list holds any blocklock while an
            // automatic arming time is set.
            if(!IsValid("TimeForAutomaticArming"))
            {
                foreach(Device device in FullDeviceList)
                {
                    if(device.DeviceType == Device.DeviceTypes.Blocklock && this.TimeForAutomaticArming != 0)
                    {
                        existingErrors.Add(new ValidationError(this, "TimeForAutomaticArmingDisplay",
                            GlobalizedResourceManager.GetString("InvalidTimeForAutomaticArmingText"),
                            ValidationErrorCodeTypes.InvalidTimeForAutomaticArming, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        break;
                    }
                }
            }
            //8.1 CALDELIO/EN
            //if RPfD is Yes and User Armable is No then throw error           
            if (!ValmemexSession.Connected ||
                (ValmemexSession.CurrentPanel.PanelFirmwareVersionType != PanelFirmwareVersionTypes.AMAX &&
                (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ICP_2812_VALMEMEX_8_1)))
            {
                // Runs under a firmware gate: offline always validates, and online validates only
                // panels that are not AMAX and report ICP_2812_VALMEMEX_8_1 or later by enum
                // order. IsValid fails here when a passcode is required for disarming while
                // UserArmable is false.
                if (!IsValid("RequirePasscodeForDisarming"))
                {
                    // The message template is filled with the localized display names of both
                    // properties involved.
                    String text = string.Format(ValidationErrorCodeOptions.
                        ConvertToString(ValidationErrorCodeTypes.CheckUserArmableWithRequirePasscodeForDisarming),
                        GlobalizedResourceManager.GetString("Area.RequirePasscodeForDisarming.DisplayName"),
                        GlobalizedResourceManager.GetString("Area.UserArmable.DisplayName"));

                    existingErrors.Add(new ValidationError(this, "RequirePasscodeForDisarming",
                        text, ValidationErrorCodeTypes.CheckUserArmableWithRequirePasscodeForDisarming, 
                        ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }
            //8.1 CALDELIO/EN
            //For blocking time model there is currently  no check on property being set
            //validate if associated with dissarming areas
            if (!ValmemexSession.Connected ||
                (ValmemexSession.CurrentPanel.PanelFirmwareVersionType != PanelFirmwareVersionTypes.AMAX &&
                (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ICP_2812_VALMEMEX_8_1)))
            {
                // Under the same firmware gate, the base IsValid has no case for this name and
                // returns false, so the base adds this error whenever the gate passes.
                if (!IsValid("BlockingTimeModel"))
                {
                    existingErrors.Add(new ValidationError(this, "BlockingTimeModel",
                        ValidationErrorCodeTypes.BlockingTimeModelForDisarmingAreaValidation, ValidationErrorLevelTypes.Error, 
                        ValidationCategoryTypes.Panel));
                }
            }
            // VdS checks run only when the panel requests VdS validation and uses VdS default
            // settings. They are reported at Info level in the VdS category.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate)
            {
                if(ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
                {
                    // In the base IsValidVDS only BellTestOnTime can fail. The names checked here
                    // and for UserArmable return true there.
                    if(!IsValidVDS("TimeForAutomaticArming"))
                    {
                        String text = string.Format(ValidationErrorCodeOptions.
                            ConvertToString(ValidationErrorCodeTypes.VdSAreaTimeForAutomaticArming),
                            GlobalizedResourceManager.GetString("Area.TimeForAutomaticArmingDisplay.DisplayName"));

                        existingErrors.Add(new ValidationError(this, "TimeForAutomaticArmingDisplay",
                            text,
                            ValidationErrorCodeTypes.VdSAreaTimeForAutomaticArming,
                            ValidationErrorLevelTypes.Info,
                            ValidationCategoryTypes.VdS));
                    }

                    if (!IsValidVDS("UserArmable"))
                    {
                        String text = string.Format(ValidationErrorCodeOptions.
                            ConvertToString(ValidationErrorCodeTypes.VdSAreaUserArmable),
                            GlobalizedResourceManager.GetString("Area.UserArmable.DisplayName"));

                        existingErrors.Add(new ValidationError(this, "UserArmable",
                            text,
                            ValidationErrorCodeTypes.VdSAreaUserArmable,
                            ValidationErrorLevelTypes.Info,
                            ValidationCategoryTypes.VdS));
                    }
                    
                    // Fails outside 1..9, such as for the grid-allowed 0 or 15.
                    if (!IsValidVDS("BellTestOnTime"))
                    {
                        String text = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAreaBellTestOnTime),
                            GlobalizedResourceManager.GetString("Area.BellTestOnTime.DisplayName"));

                        existingErrors.Add(new ValidationError(this, "BellTestOnTime",
                            text,
                            ValidationErrorCodeTypes.VdSAreaBellTestOnTime,
                            ValidationErrorLevelTypes.Info,
                            ValidationCategoryTypes.VdS));
                    }
                }
            }

            // Offline, a duplicate ARN is always checked; online, only from ICP_2823_VALMEMEX_8_2 with
            // IPC enabled.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.ICP_2823_VALMEMEX_8_2 &&
                ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes &&
                ValmemexSession.Connected) || !ValmemexSession.Connected)
            {
                // A false result from CheckforDuplicateARN is read as this area's reporting number
                // clashing with another.
                if(!ValmemexSession.CurrentPanel.CheckforDuplicateARN(AreaReportingNumber))
                {
                    String text = string.Format(ValidationErrorCodeOptions.
                        ConvertToString(ValidationErrorCodeTypes.DuplicateArnDrn),
                        GlobalizedResourceManager.GetString("Area.AreaReportingNumber.DisplayName"));

                    existingErrors.Add(new ValidationError(this, "AreaReportingNumber",
                        text, ValidationErrorCodeTypes.DuplicateArnDrn, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }

            return existingErrors;
        }

        /// <summary>
        /// Answers only two names. NameSentToPanel is valid when it fits on a keypad screen.
        /// RequirePasscodeForDisarming fails just when a passcode is required but UserArmable is
        /// false, and UserArmable also turns false while the area holds an armable CALDELIO unit.
        /// Any other name returns false.
        /// </summary>
        public virtual Boolean IsValid(string propertyName)
        {
            Boolean retVal = false;
            if(propertyName == "NameSentToPanel")
            {
                retVal = SystemKeypadDevice.WillFitOnKeypadScreen(NameSentToPanel);
            }
            if (propertyName == "RequirePasscodeForDisarming")
            {
                retVal = UserArmable || !(RequirePasscodeForDisarming);
            }

            return retVal;

        }

        /// <summary>
        /// Defaults to valid, and only BellTestOnTime is checked. It passes for 1 through 9, so the
        /// default 3 passes while 0 or 10 fail.
        /// </summary>
        public virtual Boolean IsValidVDS(string propertyName) {
            Boolean retVal = true;

            if (propertyName.Equals("BellTestOnTime"))
            {
                retVal = (m_BellTestOnTime > 0 && m_BellTestOnTime < 10);
            }

            return retVal;
        }

        public virtual Boolean IsValidENGrade3(string propertyName)
        {
            // Every property name passes in the base.
            Boolean retVal = true;

            return retVal;
        }

        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            // Returns a new list with at most one DuplicateName error. The list passed in is
            // neither read nor changed, so callers have to merge the result themselves.
            List<ValidationError> newErrors = new List<ValidationError>();
            ValidationError newError = null;

            if (!IsValidUniqueName(Name))
            {
                newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.DuplicateName,
                    ValidationErrorLevelTypes.DuplicateNames, ValidationCategoryTypes.DuplicateNames);
                newErrors.Add(newError);
            }
            return newErrors;
        }

        public virtual Boolean IsValidUniqueName(string name)
        {
            // Uses the session's current panel, which must exist. A true result from
            // CheckforDuplicateNames is treated as the name being unique.
            return ValmemexSession.CurrentPanel.CheckforDuplicateNames(name);
        }
        #endregion

        #region Overrides of DiagnosticObject
        /// <summary>
        /// Needs the panel's device list and time models to be loaded. It sets the panel, then
        /// resolves each staged device and keypad GUID by searching panel.DeviceListPP, and unknown
        /// GUIDs are logged and skipped. Resolved objects go straight into the lists, not through
        /// AddDevice or AddToControlCenterScope, so no back-references are set here; nothing is
        /// cleared first, so a second run adds the entries again.
        /// </summary>
        internal virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            m_Panel = panel;
            foreach (Guid deviceGuid in m_DeviceListGuids)
            {
                // Copies the loop variable so the lambda captures this iteration's value.
                Guid localGuid = deviceGuid;
                Device device = panel.DeviceListPP.Find(d => d.Guid == localGuid);
                if (device != null)
                {
                    m_DeviceList.Add(device);
                }
                else
                {
                    if(m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("Device '{0}' was not found", deviceGuid);
                    }
                }
            }
            foreach (Guid deviceGuid in m_ScopingControlCenterListGuids)
            {
                Guid localGuid = deviceGuid;
                // A GUID that matches a device that is not a SystemKeypadDevice also becomes null
                // through the as-cast and is logged as not found.
                SystemKeypadDevice device = panel.DeviceListPP.Find(d => d.Guid == localGuid) as SystemKeypadDevice;
                if (device != null)
                {
                    m_ScopingControlCenterList.Add(device);
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("SystemKeypadDevice '{0}' was not found", deviceGuid);
                    }
                }
            }
            // An empty staged GUID leaves m_TimeModel as it was. A GUID with no match sets it to
            // null and logs an error.
            if(m_TimeModelGUID != Guid.Empty)
            {
                m_TimeModel = panel.FindTimeModelByGuid(m_TimeModelGUID);
                if(m_TimeModel == null && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Time Model '{0}' was not found", m_TimeModelGUID);
                }
            }
        }

        /// <summary>
        /// Looks for an output function with single ring enabled that involves this area, in two
        /// passes over the panel's connected outputs. The first pass checks area-wide functions
        /// whose source areas include this area. Only if none matched does the second pass check
        /// device-specific functions whose source device belongs to this area. The first match ends
        /// the search and returns true.
        /// </summary>
        public virtual bool SingleRingEnabled()
        {
            bool retVal = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Checking Area-wide OutputFunctions");
            }

            //00000133/00002773 Strobation Setting not output of relay card
            foreach (Device outputDevice in Panel.GetConnectedOutputList())
            {
                // Stops the outer loop once the inner loop has found a match.
                if (retVal == true) //no more checking is required since 1 instance in scenario has been found
                {
                    break;
                }

                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Checking for Area-wide Output functions for output {0}", outputDevice.Name);
                }

                // Each connected output is cast to OutputDevice, and only its area-wide functions
                // with single ring enabled are examined.
                foreach (AreaWideOutputFunction areaOutputFunction in (outputDevice as OutputDevice).OutputFunctions.OutputFunctions.FindAll(of => of.Scope == OutputFunctionScopeTypes.AreaWide && of.SingleRingEnabled))
                {
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("Checking area-wide function {0}", areaOutputFunction);
                    }
                    if (areaOutputFunction.SourceAreaList.Contains(this))
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.Debug("Found Area-wide OutputFunction for this Area with SingleRingEnabled");
                        }
                        retVal = true;
                        break;

                    }
                }
            }
            
            if (retVal == false) //no Output Function in two scenarios found, check Device level functions
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Checking Device-specific OutputFunctions");
                }

                foreach (Device outputDevice in Panel.GetConnectedOutputList())
                {
                    if (retVal == true)
                    {
                        break;
                    }

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Checking for Device-specific Output functions for output {0}", outputDevice.Name);
                    }

                    foreach (DeviceSpecificOutputFunction deviceOutputFunction in (outputDevice as OutputDevice).OutputFunctions.OutputFunctions.FindAll(of => of.Scope == OutputFunctionScopeTypes.DeviceSpecific && of.SingleRingEnabled))
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Checking device-specific function {0}", deviceOutputFunction);
                        }
                        // A function without a source device, or whose source device has no area,
                        // cannot match.
                        if (deviceOutputFunction.SourceDevice != null && deviceOutputFunction.SourceDevice.Area != null)
                        {
                            if (deviceOutputFunction.SourceDevice.Area.Equals(this))
                            {
                                if (m_Logger.IsDebugEnabled)
                                {
                                    m_Logger.Debug("Found Device-specific OutputFunction for this Area with SingleRingEnabled");
                                }
                                retVal = true;
                                break;

                            }
                        }
                        
                    }
                }
            }

                       
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Returning {0}", retVal);
            }
            return retVal;
        }

        public virtual void Destroy()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deleting Area {0} ({1})", Name, SIID);
            }
            // Detaches only keypads and devices. Smartkey profiles, time models and arm actions
            // stay linked.
            UnassignDevices();
        }

        /// <summary>
        /// This method checks whether the area contains an armable Blocklock no
        /// matter whether connected online or not. I.e if an Blocklock is not connected etc.
        /// </summary>
        /// <returns>True, if the area does contain an armable Blocklock else false.</returns>
        public virtual bool AreaContainsArmableCaldelioArmingUnit()
        {
            // Returns false when there is no panel. Blocklocks are checked first and smartkeys
            // only if none matched. A device counts when the area of its ConnectedTo device is
            // this one and it supports arming; UserArmable and Validate both depend on this
            // result.
            bool retVal = false;
            if (Panel != null)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Panel.GetConnectedBlocklockList().Count: {0}", Panel.GetConnectedBlocklockList().Count);
                }
                // The blocklock test compares areas with Equals, while the smartkey test below
                // uses reference equality.
                retVal = (Panel.GetConnectedBlocklockList().Count > 0 &&
                    Panel.GetConnectedBlocklockList().Exists(bu => bu.ConnectedTo.Area != null &&
                    bu.ConnectedTo.Area.Equals(this) && bu.SupportsArming));
                if (retVal == false)
                {
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("Panel.GetConnectedSmartkeyList().Count: {0}", Panel.GetConnectedSmartkeyList().Count);
                    }
                    retVal = (Panel.GetConnectedSmartkeyList().Count > 0 &&
                    Panel.GetConnectedSmartkeyList().Exists(sk => sk.ConnectedTo.Area != null && sk.ConnectedTo.Area == this
                    && sk.SupportsArming));
                }
            }
            return retVal;
        }

        protected virtual void UnassignDevices()
        {
            // Assigning an empty keypad list detaches every scoping keypad through the PP setter.
            ScopingControlCenterListPP = new List<SystemKeypadDevice>();
            // Walks backwards because RemoveDevice shrinks DeviceList. A forward index would skip
            // every other device.
            for (int i = DeviceList.Count - 1; i >= 0; i--)
            {
                RemoveDevice(DeviceList[i]);
            }
        }

        #endregion

        /// <summary>
        /// THis method returns any smartkey user assigned to this area through one of the profiles
        /// </summary>
        /// <returns>List <PanelUser></returns>
        public List<PanelUser> GetSmartkeyUsersInArea()
        {
            List<PanelUser> retVal = new List<PanelUser>();

            foreach (SmartkeyProfile smartkeyProfile in this.SmartkeyProfileList)
            {
                // For each of this area's profiles, collects the panel users whose current profile
                // is that profile. A user holds one current profile and the list has no duplicate
                // profiles, so each user appears at most once.
                retVal.AddRange(Panel.PanelUserListPP.FindAll(pu => pu.CurrentSmartkeyProfile == smartkeyProfile));
            }

            return retVal;
        }

        /// <summary>
        /// Method returns the maximum number of smartkey users supported for the area
        /// </summary>
        /// <returns></returns>
        public int GetMaxSmartkeyUsersForArea() 
        {
            // Gives 0 when the area has no user smartkey devices, so AreaExceedsSmartkeyUserLimit
            // never flags such an area. Gives 254 when Reflection.GetType reports SE1x0Device or
            // SE2x0Device for any of them, and 508 otherwise.
            int retVal = 0;
            List<SmartkeyDevice> usmk_colection = GetUserSmartkeyDevicesInArea();
            if(usmk_colection.Count > 0)
            {
                if (usmk_colection.Exists(sd => Reflection.GetType(sd) == typeof(SE1x0Device) || Reflection.GetType(sd) == typeof(SE2x0Device)))
                {
                    retVal = 254;
                }
                else
                {
                    retVal = 508;
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method returns the smartkey devices connected to the panel and assigned to this area
        /// </summary>
        /// <returns>List <SmartkeyDevice></returns>
        public List<SmartkeyDevice> GetUserSmartkeyDevicesInArea()
        {
            List<SmartkeyDevice> retval_uskm = new List<SmartkeyDevice>();
            // Keeps devices from the full list that are connected to the panel, are SE1x0Device
            // instances (derived types included) and have a connected device container.
            foreach (Device device in this.FullDeviceList.FindAll(d => d.IsConnectedToPanel))
            {
                if (device is SE1x0Device)
                {
                    SE1x0Device smk_device = device as SE1x0Device;
                    if (smk_device.ConnectedDeviceContainer != null)
                    {
                        retval_uskm.Add((SmartkeyDevice)smk_device);
                    }
                }
            }
            return retval_uskm;
        }

        /// <summary>
        /// This method returns true if smartkey users assigned to the area are more than 50% of the area limit else returns false
        /// </summary>
        /// <returns>True or False</returns>
        public bool AreaExceedsSmartkeyUserLimit()
        {
            // Exceeding means strictly more users than the maximum: with a maximum of 254, 254
            // users pass and 255 fail, and a maximum of 0 never exceeds. The maximum is computed a
            // second time for the comparison.
            int max_users = GetMaxSmartkeyUsersForArea();
            bool exceeds_limit = false;
            if(max_users > 0)
            {   
                exceeds_limit = GetSmartkeyUsersInArea().Count > GetMaxSmartkeyUsersForArea();
            }            
            return exceeds_limit;
        }

        public bool AnyArmingDeviceInArea(Area area)
        {
            Boolean retVal = false;

            // Checks the given area, not this one, against the local area of every connected
            // CALDELIO arming unit on the session panel, and stops at the first match.
            foreach (CaldelioArmingUnit device in ValmemexSession.CurrentPanel.GetConnectedCaldelioArmingUnitList())
            {
                if(device.LocalArea != null && device.LocalArea == area)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }

        public bool AnyKeyswitchConfiguredWithArmDisarmWithArea(Area area)
        {
            Boolean retVal = false;

            // Scans every keyswitch on the session panel. A keyswitch counts when its selected
            // action is of the arm/disarm-with-area type, is a KeySwitchArmAreaAction, and lists
            // the given area. The first match ends the scan.
            foreach (KeySwitchDevice device in ValmemexSession.CurrentPanel.DeviceListPP.FindAll(d => d is KeySwitchDevice))
            {
                if (device.SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.ArmDisarmWithArea)
                {
                    KeySwitchArmAreaAction action = device.SelectedKeySwitchAction as KeySwitchArmAreaAction;

                    if (action != null)
                    {
                        retVal = action.AreaListPP.Contains(area);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
            }

            return retVal;
        }
    }
}
