using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;
using Ixdalin.Utilities.Reflection;
using log4net;
using System.Reflection;
using System.Linq;

namespace Ixdalin.VALMEMEX.Domain {
    /// <summary>
    /// Abstract arming unit that owns coded arming devices and child devices and shares a Blocklock
    /// panel user with other units in the same area.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract class CaldelioArmingUnit : DomainObject, ICanArmArea, IDeviceContainer {
        private int m_Id;
        private string m_Name;
        private CALDELIOExtendedCoupler m_ConnectedTo;
        private MapSecurityPanel m_Panel;
        private PanelUser m_BlocklockUser;
        private CodedArmingDeviceSignalLevelTypes m_ArmOnSignalLevel = CodedArmingDeviceSignalLevelTypes.Low;
        private CodedArmingDeviceSignalLevelTypes m_DisarmOnSignalLevel;
        private ExitDelayTypes m_ExitDelay;
        private IList<CodedArmingDevice> m_CodedArmingDeviceList = new List<CodedArmingDevice>();
        private IList<Device> m_DeviceList = new List<Device>();
        protected IList<ContainedDeviceTypes> m_ContainedDeviceTypesList = new List<ContainedDeviceTypes>();
        private bool m_AlarmOverride;
        private int m_AlarmOverrideDelay;
        /// <summary>
        /// The Guid fields below hold links read from XML until AfterDeserialize turns them into
        /// object references.
        /// </summary>
        private Guid m_ConnectedToGuid = Guid.Empty;
        private Guid m_BlocklockUserGuid = Guid.Empty;
        private List<Guid> m_CodedArmingDeviceListGuids = new List<Guid>();
        private List<Guid> m_DeviceListGuids = new List<Guid>();
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Carry Id Value of Database tuple to corresponding object created
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual int Id {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Only used for serialization and deserialization.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "ConnectedTo")]
        public virtual Guid ConnectedToGuid {
            // The getter reports the live reference and the setter stores only the raw GUID, so a
            // value set here reads back differently until AfterDeserialize runs.
            get {
                // return empty guid if not connected
                if (m_ConnectedTo == null) {
                    return Guid.Empty;
                }
                else {
                    return m_ConnectedTo.Guid;
                }
            }
            set { m_ConnectedToGuid = value; }
        }

        /// <summary>
        /// Only used for serialization and deserialization.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "BlocklockUser")]
        public virtual Guid BlocklockUserGuid {
            get {
                // return empty guid if not connected
                if (m_BlocklockUser == null) {
                    return Guid.Empty;
                }
                else {
                    return m_BlocklockUser.Guid;
                }
            }
            // Only stored; m_BlocklockUser is not touched until AfterDeserialize resolves this
            // GUID.
            set { m_BlocklockUserGuid = value; }
        }

        /// <summary>
        /// Only used for serialization and deserialization.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Device")]
        [XmlArray("CodedArmingDevices")]
        public virtual Guid[] CodedArmingDeviceListGuids {
            // Built fresh from the live list on each read, so changing the returned array has no
            // effect.
            get {
                List<Guid> list = new List<Guid>();
                foreach (CodedArmingDevice device in CodedArmingDeviceList) {
                    list.Add(device.Guid);
                }
                return list.ToArray();

            }
            set {
                // Throws ArgumentNullException when value is null.
                m_CodedArmingDeviceListGuids = new List<Guid>(value);
            }
        }

        /// <summary>
        /// Only used for serialization and deserialization.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Device")]
        [XmlArray("Devices")]
        public virtual Guid[] DeviceListGuids {
            get {
                List<Guid> list = new List<Guid>();
                foreach (Device device in DeviceList) {
                    list.Add(device.Guid);
                }
                return list.ToArray();
            }
            // Throws ArgumentNullException when value is null.
            set { m_DeviceListGuids = new List<Guid>(value); }
        }

        /// <summary>
        /// Returns/sets Name of the device
        /// </summary>
        public virtual string Name {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Returns Map Security Panel object on which this arming unit is placed 
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual MapSecurityPanel Panel {
            get { return m_Panel; }
            set { m_Panel = value; }
        }

        /// <summary>
        /// Returns/sets ConnectedTo value.
        /// </summary>
        [ReadOnly(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual CALDELIOExtendedCoupler ConnectedTo {
            get { return m_ConnectedTo; }
            set { m_ConnectedTo = value; }
        }

        /// <summary>
        /// Returns/sets the panel user that is used by this device
        /// </summary>
        [TypeConverter(typeof(GlobalizedObjectConverter))]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual PanelUser BlocklockUser {
            get { return m_BlocklockUser; }
            set { m_BlocklockUser = value; }
        }

        /// <summary>
        /// Returns/sets the ArmOnSignalLevel value
        /// </summary>
        [Browsable(false)]
        public virtual CodedArmingDeviceSignalLevelTypes ArmOnSignalLevel {
            get { return m_ArmOnSignalLevel; }
            set { m_ArmOnSignalLevel = value; }
        }

        /// <summary>
        /// Arm On Signal Level
        /// </summary>
        [PropertyFeel("list")]
        [TypeConverter(typeof(CodedArmingDeviceSignalLevelConverter))]
        [XmlIgnore]
        public virtual string ArmOnSignalLevelString {
            // The setter goes through ArmOnSignalLevel, so the string view and the enum stay in
            // step.
            get { return CodedArmingDeviceSignalLevelOptions.ConvertToString(ArmOnSignalLevel); }
            set { ArmOnSignalLevel = CodedArmingDeviceSignalLevelOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Returns/sets the DisarmOnSignalLevel value
        /// </summary>
        [Browsable(false)]
        public virtual CodedArmingDeviceSignalLevelTypes DisarmOnSignalLevel {
            get { return m_DisarmOnSignalLevel; }
            set { m_DisarmOnSignalLevel = value; }
        }

        /// <summary>
        /// Disarm On Signal Level
        /// </summary>
        [PropertyFeel("list")]
        [TypeConverter(typeof(CodedArmingDeviceSignalLevelConverter))]
        [XmlIgnore]
        public virtual string DisarmOnSignalLevelString {
            get { return CodedArmingDeviceSignalLevelOptions.ConvertToString(DisarmOnSignalLevel); }
            set { DisarmOnSignalLevel = CodedArmingDeviceSignalLevelOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Returns IList of CodedArmingDevice objects
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        public virtual IList<CodedArmingDevice> CodedArmingDeviceList {
            get { return m_CodedArmingDeviceList; }
        }

        /// <summary>
        /// Gets/Sets the List of <see cref="CodedArmingDevice">Coded Arming Devices</see> that are assigned to this <see cref="CaldelioArmingUnit">CALDELIO Arming Unit</see>.
        /// </summary>
        [TypeConverter(typeof(CodedArmingDeviceCollectionConverter))]
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public virtual List<CodedArmingDevice> CodedArmingDeviceListPP {
            get {
                // Returns a copy, so the list editor works on a separate list until it assigns one
                // back.
                return new List<CodedArmingDevice>(CodedArmingDeviceList);
            }
            // The order matters: unlinking first lets each old device drop this unit before the
            // list is replaced, and linking afterwards makes the relation two-way again.
            set {
                // remove from existing list
                foreach (CodedArmingDevice device in CodedArmingDeviceList) {
                    // false stops the device from calling back into this unit while the list is
                    // being iterated.
                    device.RemoveCaldelioArmingUnit(this, false);
                }
                // set new list
                if (value == null) {
                    m_CodedArmingDeviceList = new List<CodedArmingDevice>();
                }
                else {
                    // The caller's list becomes the backing list itself; it is not copied.
                    m_CodedArmingDeviceList = value;
                }
                // add to new list
                foreach (CodedArmingDevice device in CodedArmingDeviceList) {
                    device.AddCaldelioArmingDevice(this);
                }
            }
        }

        /// <summary>
        /// Adds a coded arming device to this arming unit
        /// </summary>
        /// <param name="codedArmingDevice">Coded arming device to add/returns the coded arming device being added.</param>
        public virtual CodedArmingDevice AddCodedArmingDevice(CodedArmingDevice codedArmingDevice) {
            // A device already in the list is skipped, so adding it twice changes nothing and does
            // not re-link it.
            if (!m_CodedArmingDeviceList.Contains(codedArmingDevice)) {
                m_CodedArmingDeviceList.Add(codedArmingDevice);
                codedArmingDevice.AddCaldelioArmingDevice(this);
            }
            return codedArmingDevice;
        }

        /// <summary>
        /// Removes a coded arming device from this arming unit
        /// </summary>
        /// <param name="codedArmingDevice">Coded arming device to remove</param>
        public virtual void RemoveCodedArmingDevice(CodedArmingDevice codedArmingDevice) {
            RemoveCodedArmingDevice(codedArmingDevice, true);
        }

        /// <summary>
        /// Removes a device from this device
        /// </summary>
        /// <param name="codedArmingDevice">Device to remove</param>
        /// <param name="removeFromArmingDevice">To let this instance control removal of itself from CodedArmingDevice or not</param>
        public virtual void RemoveCodedArmingDevice(CodedArmingDevice codedArmingDevice, bool removeFromArmingDevice) {
            // If the device is absent this does nothing, so calling it twice does no harm.
            if (m_CodedArmingDeviceList.Contains(codedArmingDevice)) {
                m_CodedArmingDeviceList.Remove(codedArmingDevice);
                // Pass false when the call comes from the device's own removal path, to avoid a
                // loop of callbacks.
                if (removeFromArmingDevice) {
                    codedArmingDevice.RemoveCaldelioArmingUnit(this);
                }
            }
        }

        /// <summary>
        /// Returns List of Device objects
        /// </summary>
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<Device> DeviceListPP {
            get {
                return new List<Device>(DeviceList);
            }
        }

        /// <summary>
        /// Returns IList of ContainedDeviceTypes
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<ContainedDeviceTypes> ContainedDeviceTypesList {
            // A read-only wrapper, so callers cannot change the types this unit accepts.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<ContainedDeviceTypes>(m_ContainedDeviceTypesList); }
        }

        /// <summary>
        /// Returns/sets AlarmOverride value
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "Map.String.PropertyGridValueTexts.AlarmOverride.False", "Map.String.PropertyGridValueTexts.AlarmOverride.True" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool AlarmOverride {
            get { return m_AlarmOverride; }
            set {
                m_AlarmOverride = value;
            }
        }

        /// <summary>
        /// Returns/sets AlarmOverrideDelay
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int AlarmOverrideDelay {
            // The property grid limits this value to 0 through 255; the setter itself does not
            // check it.
            get { return m_AlarmOverrideDelay; }
            set { m_AlarmOverrideDelay = value; }
        }

        /// <summary>
        /// To Properly Disable Arming Tab based on CaldeLio Connectivity
        /// </summary>
        [Browsable(false)]
        public virtual bool SupportsArming {
            get {
                return true;
            }
        }

        /// <summary>
        /// Protected Standard Constructor for serialization/de-serialiaztion
        /// </summary>
        protected CaldelioArmingUnit() {

        }

        /// <summary>
        /// Instantiates an instance to associate with a <see cref="MapSecurityPanel">panel</see> and name.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public CaldelioArmingUnit(string name, MapSecurityPanel panel)
            : base(panel.DefaultValuesResourceManager) {
            // panel is used only for default values; Panel stays null until it is set or
            // AfterDeserialize runs.
            m_Name = name;
        }

        /// <summary>
        /// Returns Area object on which this Device is connected
        /// </summary>
        [TypeConverter(typeof(AreaConverter))]
        public virtual Area LocalArea {
            // Null when the unit is not connected. The Blocklock user logic below skips all of its
            // work in that case.
            get {
                Area connectedArea = null;

                if (ConnectedTo != null) {
                    connectedArea = ConnectedTo.Area;
                }

                return connectedArea;
            }
        }

        /// <summary>
        /// Returns the arming device for arming and disarming.
        /// </summary>
        public virtual PointDevice ArmingDevice {
            // Subclasses must override this; reading it on the base class always throws.
            get { throw new Exception("Must be implemented by subclass."); }
        }

        /// <summary>
        /// Returns/sets the ExitDelay value
        /// </summary>
        [Browsable(false)]
        public virtual ExitDelayTypes ExitDelay {
            get { return m_ExitDelay; }
            set { m_ExitDelay = value; }
        }

        /// <summary>
        /// Returns/sets the ExitDelay value
        /// </summary>
        [PropertyFeel("list")]
        [TypeConverter(typeof(ExitDelayConverter))]
        [XmlIgnore]
        public virtual string ExitDelayString {
            get { return ExitDelayOptions.ConvertToString(ExitDelay); }
            set { ExitDelay = ExitDelayOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Returns IList of Device objects
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<Device> DeviceList {
            // A read-only view. Changes go through AddDevice and RemoveDevice so that
            // DeviceContainer stays consistent.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<Device>(m_DeviceList); }
        }

        /// <summary>
        /// Connects this arming unit to a coupler
        /// </summary>
        /// <param name="coupler">Coupler to connect to</param>
        public virtual void ConnectTo(CALDELIOExtendedCoupler coupler) {
            // The coupler sets the link, so ConnectedTo is updated from that side.
            coupler.ConnectDeviceContainer(this);
        }

        /// <summary>
        /// Destroy arming unit object.
        /// </summary>
        public virtual void Destroy() {
            // This must run while Panel and ConnectedTo are still set, because the unassign logic
            // needs LocalArea and Panel.
            UnassignBlocklockUser();

            // Iterates backwards because each removal takes the item out of the list being walked.
            for (int i = CodedArmingDeviceList.Count - 1; i >= 0; i--) {
                RemoveCodedArmingDevice(CodedArmingDeviceList[i]);
            }

            // Iterates over a snapshot, since Device.Destroy may remove the device from
            // m_DeviceList.
            Device[] deviceList = new Device[m_DeviceList.Count];
            m_DeviceList.CopyTo(deviceList, 0);
            foreach (Device device in deviceList) {
                device.Destroy();
            }

            if (Panel != null) {
                Panel.RemoveDeviceContainer(this);
                Panel = null;
            }

            if (ConnectedTo != null) {
                ConnectedTo.DisconnectDeviceContainer();
                ConnectedTo = null;
            }
        }

        /// <summary>
        /// Adds a device to this device container.
        /// </summary>
        /// <param name="device">The device to add.</param>
        public virtual void AddDevice(Device device) {
            if (device != null) {
                if (!m_DeviceList.Contains(device)) {
                    m_DeviceList.Add(device);
                    // Sets the reverse link only when the device is actually added.
                    device.DeviceContainer = this;

                    if (m_Logger.IsInfoEnabled == true) {
                        m_Logger.InfoFormat("Added Device {0} to CaldelioArmingUnit {1}", device.Name, Name);
                    }
                }
            }
        }

        /// <summary>
        /// Removes a device from this device.
        /// </summary>
        /// <param name="device"> Device (or subclass) to remove</param>
        public virtual void RemoveDevice(Device device) {
            if (device != null) {
                if (m_DeviceList.Contains(device)) {
                    m_DeviceList.Remove(device);
                    device.DeviceContainer = null;
                }
            }
        }

        /// <summary>
        /// Internal: Updates reference from GUID to object.
        /// </summary>
        public virtual void AfterDeserialize(MapSecurityPanel panel) {
            // Must be called once after XML load; calling it twice would add every coded arming
            // device and device a second time.
            m_Panel = panel;

            // lookup child objects by GUID and store by reference for performance
            if (m_ConnectedToGuid != Guid.Empty) {
                // Links that cannot be resolved are logged and skipped, leaving the reference null
                // instead of throwing.
                CALDELIOExtendedCoupler connectedToDevice = panel.DeviceListPP.Find(delegate(Device d) { return d.Guid == m_ConnectedToGuid; }) as CALDELIOExtendedCoupler;
                if (connectedToDevice != null) {
                    m_ConnectedTo = connectedToDevice;
                }
                else {
                    if (m_Logger.IsErrorEnabled == true) {
                        m_Logger.ErrorFormat("CALDELIOExtendedCoupler '{0}' was not found", m_ConnectedToGuid);
                    }
                }
            }

            if (m_BlocklockUserGuid != Guid.Empty) {
                PanelUser blocklockUser = panel.PanelUserListPP.Find(delegate(PanelUser u) { return u.Guid == m_BlocklockUserGuid; });
                if (blocklockUser != null) {
                    m_BlocklockUser = blocklockUser;
                }
                else {
                    if (m_Logger.IsErrorEnabled == true) {
                        m_Logger.ErrorFormat("BlocklockUser '{0}' was not found", m_BlocklockUserGuid);
                    }
                }
            }

            foreach (Guid deviceGuid in m_CodedArmingDeviceListGuids) {
                // Appends directly without calling AddCaldelioArmingDevice, so the device side of the
                // link is not set up here.
                CodedArmingDevice codedArmingDevice = (panel.DeviceListPP.Find(delegate(Device d) { return d.Guid == deviceGuid; })) as CodedArmingDevice;
                if (codedArmingDevice != null) {
                    m_CodedArmingDeviceList.Add(codedArmingDevice);
                }
                else {
                    if (m_Logger.IsErrorEnabled == true) {
                        m_Logger.ErrorFormat("CodedArmingDevice '{0}' was not found", deviceGuid);
                    }
                }
            }

            foreach (Guid deviceGuid in m_DeviceListGuids) {
                Device device = panel.DeviceListPP.Find(delegate(Device d) { return d.Guid == deviceGuid; });
                if (device != null) {
                    // DeviceContainer is not set on the device here, unlike in AddDevice.
                    m_DeviceList.Add(device);
                }
                else {
                    if (m_Logger.IsErrorEnabled == true) {
                        m_Logger.ErrorFormat("Device '{0}' was not found", deviceGuid);
                    }
                }
            }
        }

        /// <summary>
        /// Finds a <see cref="Device">Device</see> associated with this <see cref="CaldelioArmingUnit">CALDELIO Arming Unit</see>.
        /// </summary>
        /// <param name="deviceType">The <see cref="ContainedDeviceTypes">Device Type</see> to search for</param>
        protected Device FindDevice(ContainedDeviceTypes deviceType) {
            // Returns the first device of the given type, or null if there is none.
            return DeviceListPP.Find(delegate(Device d) { return d.ContainedDeviceType == deviceType; });
        }

        #region Assigning and removing of Blocklock user

        /// <summary>
        /// Ensures that a valid Blocklock user is assigned to this arming unit.
        /// To make clean assignments, commit changes immediately after calling this function.
        /// </summary>
        public virtual void AssignBlocklockUser() {
            // Clearing first makes sure a previously held user that no other unit uses is
            // destroyed and not left behind.
            UnassignBlocklockUser();

            // A unit with no area gets no Blocklock user.
            if (this.LocalArea != null) {
                // find other arming units with the same area
                foreach (CaldelioArmingUnit caldelioUnit in this.Panel.GetConnectedCaldelioArmingUnitList()) {
                    if (!ReferenceEquals(caldelioUnit, this)
                        && caldelioUnit.BlocklockUser != null
                        && ReferenceEquals(caldelioUnit.LocalArea, this.LocalArea)) {
                        // assign the existing Blocklock user
                        m_BlocklockUser = caldelioUnit.BlocklockUser;
                        return;
                    }
                }

                // create a new user
                m_BlocklockUser = new PanelUser(Panel.GenerateNewUserLoginId(), null, Panel);
                m_BlocklockUser.UserType = UserTypes.None
                    | UserTypes.ActivatePanelOutputs    // can turn on outputs
                    | UserTypes.DisarmArmNoDelay;       // can arm and disarm
                m_BlocklockUser.UserFirstName = "Blocklock/SE100";
                // The login id is padded to six digits, for example "42" becomes "000042".
                m_BlocklockUser.UserLastName = m_BlocklockUser.UserLoginIdValue.PadLeft(6, '0');
                m_BlocklockUser.Active = true;
            }
        }

        /// <summary>
        /// Unassigns any Blocklock user assigned to this arming unit.
        /// To make clean assignments, commit changes immediately after calling this function.
        /// </summary>
        public virtual void UnassignBlocklockUser() {
            // If LocalArea is null, the reference is kept and not destroyed.
            if (m_BlocklockUser != null && this.LocalArea != null) {

                // check if any other CaldelioArmingUnit is using the same assigned Blocklock user and with the same Area
                bool uniqueBlocklockUser = true;
                foreach (CaldelioArmingUnit caldelioUnit in this.Panel.GetConnectedCaldelioArmingUnitList()) {
                    if (!ReferenceEquals(caldelioUnit, this)
                        && ReferenceEquals(caldelioUnit.BlocklockUser, m_BlocklockUser)
                        && ReferenceEquals(caldelioUnit.LocalArea, this.LocalArea)) {
                        uniqueBlocklockUser = false;
                        break;
                    }
                }

                // destroy panel user if unique
                if (uniqueBlocklockUser) {
                    // Destroyed only when no other unit in the same area still refers to it;
                    // otherwise only this unit's reference is dropped.
                    m_BlocklockUser.Destroy();
                }

                m_BlocklockUser = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns the name of the device
        /// </summary>
        public override string ToString() {
            if (ConnectedTo != null) {
                return string.Format("{0}: {1}", ConnectedTo.ToString(), Name);
            }
            else {
                return Name;
            }
        }
    }
}
