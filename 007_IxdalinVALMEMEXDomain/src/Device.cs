/*
 * Models the common state and behaviour of a panel device: its name, type, serial number, SIID and
 * reporting number, plus its area and its links to a port, the panel and a device container, all
 * shown as attributed properties for a property grid and for XML. Connecting runs through
 * ConnectTo into ConnectToPort. That method leaves any previous port, enforces the managed-item
 * limit of a ZalnoNexDevice gateway above, adds the device to the new port (rolling back if that
 * fails) and then replays AfterDeviceConnected for every device hanging below. Disconnect and
 * Destroy undo this and clear references held elsewhere in the panel. A loaded device holds only
 * Guid and SIID keys until AfterDeserialize, which has to run first, turns them back into objects
 * from the panel's lists. Validate gathers ValidationError entries from the device's kind,
 * connection state, parents and the current session panel's firmware and settings, and it leans on
 * IsValid, IsValidVDS and IsValidENGrade3 for single properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;
using log4net;
using Syncfusion.Windows.Forms.Tools;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract partial class Device : DiagnosticObject, IValidatable, ILevel1AreaContainedItem
    {
        #region Properties

        /// <summary>
        /// One logger is shared by Device and every derived class. It is named after the type whose
        /// static initializer evaluates this expression, which is Device, so messages from
        /// subclasses carry that same logger name. The Is...Enabled checks below skip message
        /// formatting when a level is off.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Exposed read-only and excluded from XML, so whatever m_Id holds is neither written on
        /// save nor restored on load.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual int Id => m_Id;

        /// <summary>
        /// Serialized form of the ConnectedTo link. On save the getter reads the live port's Guid,
        /// or Guid.Empty when the device is on no port. On load the setter only parks the value in
        /// m_ConnectedToGuid. AfterDeserialize later turns that Guid back into a Port by scanning
        /// the panel's ported devices, so until it runs ConnectedTo is null and this getter still
        /// returns Guid.Empty.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "ConnectedTo")]
        public virtual Guid ConnectedToGuid // do not use this property directly, it's for serialization only
        {
            get => m_ConnectedTo == null ? Guid.Empty : m_ConnectedTo.Guid;
            set => m_ConnectedToGuid = value;
        }

        /// <summary>
        /// Same round trip as ConnectedToGuid, but for the device container. It is saved from the
        /// live container's Guid and parked in m_DeviceContainerGuid on load. AfterDeserialize
        /// resolves it through the panel's DeviceContainerListPP and logs an error when no
        /// container matches.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "DeviceContainer")]
        public virtual Guid DeviceContainerGuid // do not use this property directly, it's for serialization only
        {
            get => m_DeviceContainer == null ? Guid.Empty : m_DeviceContainer.Guid;
            set => m_DeviceContainerGuid = value;
        }

		/// <summary>
		/// Areas are saved by their SIID string rather than a Guid. The getter reads m_Area, not
		/// the Area property, so a device whose only area is inherited from an enforcing port saves
		/// null here. The setter keeps the loaded text for AfterDeserialize to look up with
		/// FindAreaBySiid.
		/// </summary>
		[Browsable(false)]
		[XmlElement(ElementName = "Area")]
		public virtual string AreaSiid // do not use this property directly, it's for serialization only
		{
			get
			{
				return m_Area != null ? m_Area.SIID : null;
			}
			set => m_AreaSiid = value;
		}

		/// <summary>
		/// The grid validator receives the bounds 1 and 100 plus a character array. The setter
		/// itself checks nothing, so code that assigns Name directly is not held to those limits,
		/// and neither are SetName and AfterDeviceConnected, which write m_Name.
		/// </summary>
		[PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 100, new char[] { '"', '@' })]
        public virtual string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Clips the name to its first 32 characters. A 40-character name yields characters 0 to
        /// 31, while a name of 32 characters or fewer comes back whole. It reads Name rather than
        /// NameSentToPanel, so an override of the latter does not change it.
        /// </summary>
        public virtual string NameAs32Characters => Name.Length >= 32 ? Name.Substring(0, 32) : Name;

        /// <summary>
        /// Here the panel name is just Name. ToString, ControlCenterDisplayName and the
        /// keypad-width check in IsValid("NameSentToPanel") all read this virtual property, so a
        /// derived class that overrides it changes all three at once.
        /// </summary>
        public virtual string NameSentToPanel => Name;

        [XmlIgnore]
        [ReadOnly(true)]
        public virtual string ParentName
        {
            // Builds a backslash path of the ancestors above this device. It follows ConnectedTo
            // to the port's parent device, then that parent's ConnectedTo, and so on. Example: a
            // device sits on a port of B, B on a port of A, and A on a port of panel device P. The
            // walk pushes B, then A, skips P, and returns \A\B. An unconnected device gets an
            // empty string, and the device's own name never appears.
            get
            {
                var name = String.Empty;
                var port = ConnectedTo;
                // A stack is used because the walk meets the nearest parent first. Popping
                // reverses that order, so the outermost ancestor leads the path.
                var deviceNames = new Stack<string>();
                while (port != null)
                {
                    if (port.ParentDevice != null)
                    {
                        // PanelDevice parents are left out of the path, but the walk still passes
                        // through them when they are connected further up.
                        if (!(port.ParentDevice is PanelDevice))
                        {
                            deviceNames.Push(port.ParentDevice.Name);
                        }
                        // The walk ends at the first parent that has no port of its own, or at a
                        // port without a parent device. Reaching a PanelDevice does not end it.
                        if (port.ParentDevice.ConnectedTo != null)
                        {
                            port = port.ParentDevice.ConnectedTo;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // Each popped name gets a leading backslash, so even a single ancestor gives a
                // separator in front, as in \B.
                while (deviceNames != null && deviceNames.Count > 0)
                {
                    name += "\\" + deviceNames.Pop();
                }

                return name;
            }
        }

        /// <summary>
        /// Prefixes the device's position in its port's ConnectedDeviceList, but only when the port
        /// belongs to a parent device. Example: a device named Door that is third in that list
        /// gives "3: (Door)". When the device is unconnected, or on a port without a parent device,
        /// the bare Name comes back. ToStringWithAddr returns this value.
        /// </summary>
        [Browsable(false)]
        public virtual string NameSentToPanelWithAddr
        {
            get
            {
                var name = Name;

                if (ConnectedTo != null && ConnectedTo.ParentDevice != null)
                {
                    //Modified the code to set the index starting from one instead of zero
                    int index = ConnectedTo.ConnectedDeviceList.IndexOf(this) + 1;
                    name = string.Format("{0}: ({1})", index, Name);
                }

                return name;
            }
        }

        /// <summary>
        /// Passes NameSentToPanel through the keypad's string conversion, so this name matches what
        /// a keypad shows rather than raw Name.
        /// </summary>
        public virtual string ControlCenterDisplayName => SystemKeypadDevice.GetStringAsShownOnKeypad(NameSentToPanel);

        [Category("Identification")]
        [DisplayName("Panel Device Type")]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        public virtual DeviceTypes DeviceType
        {
            // GlassBreakDevice is never kept as a type, because both accessors map it to Point.
            // The getter also rewrites m_Type, because the constructor stores the type straight
            // into the field without going through the setter. The first read after that
            // assignment normalizes the field. Example: a device constructed as GlassBreakDevice
            // reports Point from its first DeviceType read onward.
            get
            {
                if (m_Type == DeviceTypes.GlassBreakDevice)
                {
                    m_Type = DeviceTypes.Point;
                }
                return m_Type;
            }
            [ReadOnly(true)]
            set
            {
                if (value == DeviceTypes.GlassBreakDevice)
                {
                    m_Type = DeviceTypes.Point;
                }
                else
                {
                    m_Type = value;
                }
            }
        }

        public String DeviceTypeName
        {
            get
            {
                // Only the touch keypad variant of SystemKeypadDevice has a dedicated resource
                // string. Every other device shows the display name looked up for its runtime
                // type, so a derived class gets its name without overriding this property.
                if (this is SystemKeypadDevice && (this as SystemKeypadDevice).KeypadType == KeypadTypes.TouchKeypad5000)
                {
                    return GlobalizedResourceManager.GetString("KeypadTypes.TouchKeypad5000");
                }
                return DisplayInfo.GetDisplayName(Ixdalin.Utilities.Reflection.Reflection.GetType(this));
            }
        }

        /// <summary>
        /// Plain stored byte; neither accessor derives or checks anything.
        /// </summary>
        [Browsable(false)]
        public virtual byte DeviceTypeIdentifier
        {
            get { return m_TypeIdentifier; }
            [ReadOnly(true)]
            set { m_TypeIdentifier = value; }
        }

        /// <summary>
        /// Stored text, empty by default. It is marked read-only for the grid, but the setter still
        /// accepts any value from code.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        public virtual string SIType
        {
            get { return m_SIType; }
            [ReadOnly(true)]
            set { m_SIType = value; }
        }

        /// <summary>
        /// SerialNumber and SerialNumberPanelFormat both read and write the same DeviceSerialNumber
        /// instance held in m_SerialNumber, and that object handles the two string forms.
        /// SerialNumberIsValid, and through it IsValid("SerialNumber"), report that object's own
        /// verdict.
        /// </summary>
        [Browsable(false)]
        [PropertyFeel("maskededit")]
        [PropertyLook(typeof(PropertyMaskedEditLook), "00000.00000000000")]
        [PropertyValidator(typeof(PropertyValidatorSerialNumber))]
        public virtual string SerialNumber
        {
            get { return m_SerialNumber.SerialNumber; }
            set { m_SerialNumber.SerialNumber = value; }
        }

        /// <summary>
        /// Excluded from XML, so only the SerialNumber form is written. This form reads and writes
        /// the same DeviceSerialNumber object.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual string SerialNumberPanelFormat
        {
            get { return m_SerialNumber.PanelSerialNumber; }
            set { m_SerialNumber.PanelSerialNumber = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual bool SerialNumberIsValid => m_SerialNumber.IsValid;


        /// <summary>
        /// Holds "0" until AfterDeviceConnected copies the port's StaticIdentifier into it, and
        /// Disconnect puts "0" back. BinaryStateMask reads the port's identifier directly rather
        /// than this copy.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Troubleshoot)]
        [ReadOnly(true)]
        public virtual string DeviceIdentifier
        {
            get { return m_DeviceIdentifier; }
            [ReadOnly(true)]
            set { m_DeviceIdentifier = value; }
        }

        /// <summary>
        /// Empty until a DeviceSIIDGenerator fills it, either in AfterDeviceConnected or in
        /// AfterVirtualDeviceCreated, and in both cases only when Panel is set. Disconnect empties
        /// it again. The user supervision rule in Validate compares it against fixed strings.
        /// </summary>
        [ReadOnly(true)]
        public virtual string SIID
        {
            get { return m_SIID; }
            [ReadOnly(true)]
            set { m_SIID = value; }
        }


        /// <summary>
        /// Read-only view of m_ConnectedTo. Here it changes only through ConnectToPort, Disconnect
        /// and AfterDeserialize, or through the protected field in derived classes. Many members
        /// treat null as "not on any port".
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual Port ConnectedTo => m_ConnectedTo;

        [TypeConverter(typeof(AreaConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual Area Area
        {
            // The own assignment gives way when the port enforces its parent's area: the parent
            // device's Area is returned even if m_Area is set. Example: a device with own area X,
            // on such a port under a parent in area Y, reports Y. The parent's Area applies the
            // same rule, so an inherited area comes from the nearest ancestor whose port does not
            // enforce.
            get
            {
                Area area = null;
                if (m_Area != null)
                {
                    area = m_Area;
                }
                if (ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.EnforceParentAreaAssignment)
                {
                    area = ConnectedTo.ParentDevice.Area;
                }
                return area;
            }
            set
            {
                // DDIF devices reject every value, null included, with an ApplicationException
                // before anything changes.
                if (this is DDIFDevice)
                {
                    throw new ApplicationException("DDIF device can not be in an area");
                }
                // The assignment is skipped when the port enforces the parent's area, or when the
                // new value equals the current own area; null against null also counts as equal.
                // Example: own area A and value A leave everything as it is, but the SE1x0 flag
                // update below still runs.
                if ((ConnectedTo == null || !ConnectedTo.EnforceParentAreaAssignment) && (m_Area != null ? !m_Area.Equals(value) : value != null))
                {
                    // Clearing removes the device from its old area's list before dropping the
                    // link, so the area and the device agree.
                    if (value == null)
                    {
                        if (m_Area != null)
                        {
                            m_Area.RemoveDevice(this);
                            m_Area = null;
                        }
                    }
                    else
                    {
                        // The old area lets go first, so a move from A to B leaves the device
                        // listed only in B.
                        if (m_Area != null)
                        {
                            m_Area.RemoveDevice(this);
                        }

                        // Without a Panel the new area is not told about the device, yet m_Area is
                        // still set below. The link then exists only on the device side.
                        if (Panel != null)
                        {
                            value.AddDevice(this);
                        }

                        m_Area = value;
                    }
                }
                // Runs after every set, even one that changed nothing. When the parent is an
                // SE1x0Device, the flag for whichever of its two point ports this device occupies
                // becomes true only if this device's Area and the parent's Area are both non-null
                // and have equal SIIDs. Both reads go through the Area getter, so an inherited
                // parent area counts. A device on any other port of that parent leaves both flags
                // untouched.
                if (ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice is SE1x0Device)
                {
                    if (ConnectedTo == (ConnectedTo.ParentDevice as SE1x0Device).FirstPointPort)
                    {
                        if (this.Area != null && (ConnectedTo.ParentDevice as SE1x0Device).Area != null && this.Area.SIID == (ConnectedTo.ParentDevice as SE1x0Device).Area.SIID)
                        {
                            (ConnectedTo.ParentDevice as SE1x0Device).EvaluatePL1ToArm = true;
                        }
                        else
                        {
                            (ConnectedTo.ParentDevice as SE1x0Device).EvaluatePL1ToArm = false;
                        }
                    }
                    else if (ConnectedTo == (ConnectedTo.ParentDevice as SE1x0Device).SecondPointPort)
                    {
                        if (this.Area != null && (ConnectedTo.ParentDevice as SE1x0Device).Area != null && this.Area.SIID == (ConnectedTo.ParentDevice as SE1x0Device).Area.SIID)
                        {
                            (ConnectedTo.ParentDevice as SE1x0Device).EvaluatePL2ToArm = true;
                        }
                        else
                        {
                            (ConnectedTo.ParentDevice as SE1x0Device).EvaluatePL2ToArm = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Panel this device is assigned to
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual MapSecurityPanel Panel
        {
            // Set by the constructor, or by AfterDeserialize through m_Panel. The setter is
            // internal, so only this assembly can move a device to another panel. Many members
            // here assume Panel is set, so a device made by the parameterless constructor needs it
            // assigned before use.
            get { return m_Panel; }
            internal set { m_Panel = value; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        public virtual bool IsConnectedToPanel
        {
            // Set true by AfterDeviceConnected. It is set false by the constructor, by Disconnect
            // and, for descendants, by DisconnectDescendantDevicesFromPanel. It can be false while
            // ConnectedTo is still set, which is why IsConnected checks both.
            get { return m_IsConnectedToPanel; }
            [ReadOnly(true)]
            set { m_IsConnectedToPanel = value; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
		[XmlIgnore]
        public virtual IDeviceContainer DeviceContainer
        {
            // Restored from DeviceContainerGuid by AfterDeserialize, and Destroy asks the
            // container to drop the device. The internal setter only assigns the field and does
            // not add the device to the container.
            get { return m_DeviceContainer; }
            internal set { m_DeviceContainer = value; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        public virtual ContainedDeviceTypes ContainedDeviceType
        {
            // Chosen at construction, NotContainedDevice by default. AfterDeviceConnected gives
            // ArmingDevice and BlocklockPoint devices a reporting number even when the business
            // rule would not.
            get { return m_ContainedDeviceType; }
            [ReadOnly(true)]
            set { m_ContainedDeviceType = value; }
        }

        /// <summary>
        /// Looks only at the direct parent: true when the device counts as connected and that
        /// parent is an ILSNDevice or a ZalnoNexDevice. A device under an ILSNDevice counts because
        /// of that direct parent, but anything one level deeper does not.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual bool IsConnectedToZalnoNex =>
            IsConnectedToPanel && ConnectedTo != null &&
            (ConnectedTo.ParentDevice is ILSNDevice || ConnectedTo.ParentDevice is ZalnoNexDevice
            );

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        public virtual BinaryStateMaskBits BinaryStateMask
        {
            // Recomputed on every read. It starts from Bypassed, adds ResetOnAckAlarm when
            // NeedsResetCommand is true, and adds ReadyToArmDoNotConsider when the port's
            // StaticIdentifier equals one fixed literal. The setter discards its value, so the
            // mask cannot be stored or changed by assignment.
            get
            {
                BinaryStateMaskBits mask = BinaryStateMaskBits.Bypassed;

                if (NeedsResetCommand)
                {
                    mask |= BinaryStateMaskBits.ResetOnAckAlarm;
                }
                if (ConnectedTo != null)
                {
                    if (ConnectedTo.StaticIdentifier == "0x0D0009")
                    {
                        mask |= BinaryStateMaskBits.ReadyToArmDoNotConsider;
                    }
                }
                return mask;
            }
            set { }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        public virtual bool NeedsResetCommand
        {
            // False here, and the setter ignores its value. Overriding it in a derived class is
            // what turns on the ResetOnAckAlarm bit in BinaryStateMask.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Defaults to Yes. IsValidVDS and IsValidENGrade3 treat DeviceMissingAsAlarmString as
        /// valid only while this stays Yes.
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes DeviceMissingAsAlarm
        {
            get { return m_DeviceMissingAlarm; }
            set { m_DeviceMissingAlarm = value; }
        }

        /// <summary>
        /// String form of the same field for the list editor, converted both ways through
        /// YesNoOptions; no separate state is kept.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        public virtual string DeviceMissingAsAlarmString
        {
            get { return YesNoOptions.ConvertToString(m_DeviceMissingAlarm); }
            set { m_DeviceMissingAlarm = YesNoOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual YesNoTypes SupportsDelayedTransmission
        {
            // A non-tamper device on a PowerSupplyDevice's port takes the supply's value and
            // ignores its own field. The supply reads this same property, so the rule repeats
            // upward as long as each parent is a power supply. Example: own value Yes under a
            // supply set to No reads No. Assignments still go to the device's own field.
            get
            {
                if (!(this is TamperDevice) && ConnectedTo != null && ConnectedTo.ParentDevice != null &&
                    ConnectedTo.ParentDevice is PowerSupplyDevice)
                {
                    return ConnectedTo.ParentDevice.SupportsDelayedTransmission;
                }

                return m_SupportsDelayedTransmission;
            }
            set { m_SupportsDelayedTransmission = value; }
        }

        /// <summary>
        /// Works on the device's own stored value only, without the power-supply inheritance that
        /// SupportsDelayedTransmission applies. For a device on a supply's port the two can
        /// therefore differ.
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        public virtual string SupportsDelayedTransmissionString
        {
            get { return YesNoOptions.ConvertToString(m_SupportsDelayedTransmission); }
            set { m_SupportsDelayedTransmission = YesNoOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// IsValid, IsValidVDS and IsValidENGrade3 check this flag only for certain devices:
        /// communications devices, power supplies, devices on three fixed positions of a
        /// DEModuleDevice, and a tamper device on one fixed position of an OnboardDDIFDevice. For
        /// any other device its value does not affect those checks.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool PanelWideLD
        {
            get { return m_PanelWideLD; }
            set { m_PanelWideLD = value; }
        }

        /// <summary>
        /// Zero means no number is assigned. AfterDeviceConnected only fills a zero value,
        /// Disconnect and DisconnectDescendantDevicesFromPanel set it back to zero, and the
        /// duplicate check in Validate skips zero. The setter itself takes any int.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorDeviceReportingNumber))]
        public virtual int DeviceReportingNumber
        {
            get { return m_DeviceReportingNumber; }
            set { m_DeviceReportingNumber = value; }
        }

        [ReadOnly(true)]
        public virtual string DeviceNameReported
        {
            // The getter always recomputes from Name through the panel's character replacement, so
            // it needs Panel to be set. The setter stores into m_DeviceNameReported, which this
            // getter does not read.
            get { return Panel.ReplaceSIACharsforName(Name); }
            set { m_DeviceNameReported = value; }
        }

        #endregion

        #region Fields

        private int m_Id;
        /// <summary>
        /// Defaults to 0, the Panel member, until a constructor or the DeviceType setter assigns a
        /// type.
        /// </summary>
        private DeviceTypes m_Type;
        private byte m_TypeIdentifier;
        /// <summary>
        /// Protected so derived classes can set it for special ports. Code that writes it directly
        /// must keep the port's device list in step, as ConnectToPort and Disconnect do.
        /// </summary>
        protected Port m_ConnectedTo;
        private MapSecurityPanel m_Panel;
        /// <summary>
        /// The device's own area. The Area getter may report the parent's area instead when the
        /// port enforces it.
        /// </summary>
        private Area m_Area;
        private bool m_IsConnectedToPanel;
        private IDeviceContainer m_DeviceContainer;
        private ContainedDeviceTypes m_ContainedDeviceType;
        private YesNoTypes m_SupportsDelayedTransmission;
        private bool m_PanelWideLD;
        private int m_DeviceReportingNumber;

        /// <summary>
        /// Starts empty rather than null, so string operations on Name work on a freshly made
        /// instance.
        /// </summary>
        private string m_Name = String.Empty;

        private string m_SIType = String.Empty;
        /// <summary>
        /// Each device owns its own serial-number object, and SerialNumber, SerialNumberPanelFormat
        /// and SerialNumberIsValid all go through it.
        /// </summary>
        private DeviceSerialNumber m_SerialNumber = new DeviceSerialNumber();
        /// <summary>
        /// "0" marks an unconnected device, the same value Disconnect restores.
        /// </summary>
        private string m_DeviceIdentifier = "0";
        private string m_SIID = String.Empty;
        /// <summary>
        /// Holds the port Guid read from XML until AfterDeserialize resolves it.
        /// </summary>
        private Guid m_ConnectedToGuid = Guid.Empty; // do not use this, it's for serialization only
        private Guid m_DeviceContainerGuid = Guid.Empty; // do not use this, it's for serialization only
		/// <summary>
		/// Empty by default, so AfterDeserialize skips the area lookup for devices saved without an
		/// area.
		/// </summary>
		private string m_AreaSiid = String.Empty; // do not use this, it's for serialization only
		/// <summary>
		/// Devices start with missing-device-as-alarm on, the value IsValidVDS and IsValidENGrade3
		/// expect.
		/// </summary>
		private YesNoTypes m_DeviceMissingAlarm = YesNoTypes.Yes;
        private string m_DeviceNameReported = String.Empty;
        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Leaves Panel null and registers the device nowhere. A panel has to be supplied
        /// afterwards, as AfterDeserialize does, before members that read Panel are used.
        /// </summary>
        protected Device() : base()
        {
        }


        /// <summary>
        /// Shorthand for a device that belongs to no device container.
        /// </summary>
        public Device(string name,
                      DeviceTypes deviceType,
                      MapSecurityPanel panel
            ) : this(name, deviceType, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// The panel must not be null, because it is dereferenced for its default-values resource
        /// manager before the body runs. The new device is registered with the panel but sits on no
        /// port. SIID, DeviceIdentifier and DeviceReportingNumber keep their unconnected defaults
        /// until ConnectTo.
        /// </summary>
        public Device(string name,
                      DeviceTypes deviceType,
                      MapSecurityPanel panel,
                      ContainedDeviceTypes containedDeviceType
            ) : base(panel.DefaultValuesResourceManager)
        {
            m_Name = name;
            // Written straight to the field, bypassing the DeviceType setter. A GlassBreakDevice
            // value is normalized to Point on the first DeviceType read.
            m_Type = deviceType;
            m_ContainedDeviceType = containedDeviceType;

            // Panel is set before Panel.AddDevice runs, so the device already points at its panel
            // while it is being registered.
            Panel = panel;

            Panel.AddDevice(this);

            // A new device is not counted as connected until AfterDeviceConnected runs for it.
            m_IsConnectedToPanel = false;
        }

        #endregion
        /// <summary>
        /// Sets the device name.
        /// Note, this method is not used by VALMEMEX.  It is used within the VALMEMEX-Check code because we need to be able to change a 
        /// device name after the device has been connected.
        /// </summary>
        /// <param name="name">name of the device.</param>
        public virtual void SetName(string name)
        {
            if (ConnectedTo != null && ConnectedTo.ParentDevice != null &&
                name.StartsWith(string.Format("{0}: ", ConnectedTo.ParentDevice.Name))) //strip repeater +" : "
            {
                //remove parent name and ": " string. Parent name must be preceeding the name and the "." must
                //immediately follow the parent device name.
                m_Name = name.Remove(0, ConnectedTo.ParentDevice.Name.Length + 2);
            }
            else
            {
                m_Name = name;
            }

        }

        /// <summary>
        /// Meant for devices created without a port. It generates an SIID when Panel is set, then
        /// replaces DeviceReportingNumber with the panel's first free number, whatever it held
        /// before. Unlike AfterDeviceConnected it sets neither DeviceIdentifier nor
        /// IsConnectedToPanel.
        /// </summary>
        public void AfterVirtualDeviceCreated()
        {
            if (Panel != null)
            {
                var generator = new DeviceSIIDGenerator(this,
                                                        Panel.SIIDNetworkIdentifier,
                                                        Panel.SIIDPanelIdentifier);

                m_SIID = generator.SIID.ToString();
            }
            DeviceReportingNumber = Panel.GenerateFirstAvaiableDeviceReportingNumber();
        }

        /// <summary>
        /// This method gets called by the port class when we have been connected to a device
        /// </summary>
        internal virtual void AfterDeviceConnected()
        {
            // Precondition: ConnectedTo is already set, because its StaticIdentifier is read
            // first. The steps run in a fixed order: identifier, SIID, connected flag, name
            // clean-up, port lock, area inheritance, reporting number.
            // ConnectDescendantDevicesFromPanel calls this for every device below a newly
            // connected one, parent before child.
            m_DeviceIdentifier = ConnectedTo.StaticIdentifier;

            if (Panel != null)
            {
                // The generator receives this device with its new port and identifier already in
                // place, together with the panel's network and panel identifiers.
                var generator = new DeviceSIIDGenerator(this,
                                                        Panel.SIIDNetworkIdentifier,
                                                        Panel.SIIDPanelIdentifier);

                m_SIID = generator.SIID.ToString();
            }

            m_IsConnectedToPanel = true;

            // Same prefix rule as SetName, applied to the current name: "Rep1: Door" under parent
            // Rep1 becomes "Door".
            if (ConnectedTo.ParentDevice != null &&
                m_Name.StartsWith(string.Format("{0}: ", ConnectedTo.ParentDevice.Name))) //strip repeater +" : "
            {
                //remove parent name and ": " string. Parent name must be preceeding the name and the "." must
                //immediately follow the parent device name.
                m_Name = m_Name.Remove(0, ConnectedTo.ParentDevice.Name.Length + 2);
            }

            // The parent decides whether the port is locked now that this device is on it.
            if (ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice.PortShouldBeLocked(ConnectedTo))
            {
                ConnectedTo.Locked = true;
            }

            // The own-area check goes through the Area getter, so an area inherited from an
            // enforcing port counts as set. Only IF100Device and NTK100Device parents hand their
            // area down here. The Area setter is used, so the area's list and the SE1x0 flags are
            // updated too.
            if (Area == null && ConnectedTo.ParentDevice != null)
            {
                if (ConnectedTo.ParentDevice is IF100Device || ConnectedTo.ParentDevice is NTK100Device)
                {
                    Area = ConnectedTo.ParentDevice.Area;
                }
            }

            // Only a zero number is replaced. When the business rule applies and the device is
            // also an ArmingDevice or BlocklockPoint, GenerateFirstAvaiableDeviceReportingNumber
            // is called twice and the second result is kept. When neither condition holds, the
            // number stays zero.
            if (DeviceReportingNumber == 0)
            {
                if (ConfigBusinessRules.IncludeDeviceReportingNumberInLD(this))
                {
                    DeviceReportingNumber = Panel.GenerateFirstAvaiableDeviceReportingNumber();
                }

                if (ContainedDeviceType == ContainedDeviceTypes.ArmingDevice ||
                    ContainedDeviceType == ContainedDeviceTypes.BlocklockPoint)
                {
                    DeviceReportingNumber = Panel.GenerateFirstAvaiableDeviceReportingNumber();
                }
            }
        }

        /// <summary>
        /// Must run before anything reads ConnectedTo, DeviceContainer or Area on a loaded device.
        /// The XML holds only Guids and an area SIID, and this method turns them back into objects
        /// from the given panel. It sets only this device's fields and calls no AddDevice, so the
        /// port, container and area lists are not changed. An unmatched port Guid leaves
        /// ConnectedTo null without a log entry, while unmatched container and area keys are logged
        /// as errors.
        /// </summary>
        internal virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            // This is the first device method that is being called after deserialization
            m_Panel = panel;
            if (m_ConnectedToGuid != Guid.Empty)
            {
                // Linear scan over every ported device and each of its ports. The found flag lets
                // the outer loop stop at the first port whose Guid matches.
                foreach (Device device in panel.DeviceListPP)
                {
                    if (device is PortedDevice)
                    {
                        bool found = false;
                        foreach (Port port in (device as PortedDevice).PortListPP)
                        {
                            if (port.Guid == m_ConnectedToGuid)
                            {
                                found = true;

                                m_ConnectedTo = port;

                                break;
                            }
                        }

                        if (found)
                        {
                            break;
                        }
                    }
                }
            }

            if (m_DeviceContainerGuid != Guid.Empty)
            {
                // List.Find returns null when no container has the Guid, which leaves
                // DeviceContainer null.
                m_DeviceContainer = panel.DeviceContainerListPP.Find(c => c.Guid == m_DeviceContainerGuid);
                if (m_DeviceContainer == null && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("DeviceContainer '{0}' was not found", m_DeviceContainerGuid);
                }
            }

            // IsNullOrEmpty skips both the empty default and a missing element, so a device saved
            // without an area keeps m_Area null.
            if (!string.IsNullOrEmpty(m_AreaSiid))
            {
                m_Area = panel.FindAreaBySiid(m_AreaSiid);
                if (m_Area == null && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Area '{0}' was not found", m_AreaSiid);
                }
            }
        }

        /// <summary>
        /// Hands the decision to the target, passing this device's runtime type, so a subclass is
        /// judged by its concrete class. With debug logging on, CanAddDeviceType is called twice,
        /// once for the log line.
        /// </summary>
        public virtual bool CanConnectTo(IHasDeviceTypeConstraints item)
        {
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("CanAddDeviceType is {0}", item.CanAddDeviceType(GetType()));
            }

            return item.CanAddDeviceType(GetType());
        }

        /// <summary>
        /// Connects this device to the port. Devices that take special ports override this and
        /// hand the other ports back here.
        /// </summary>
        public virtual void ConnectTo(Port port)
        {
            // ConnectToPort's rollback calls this virtual method, so an override also takes part
            // in reconnecting a device to its previous port.
            ConnectToPort(port);
        }

        /// <summary>
        /// This is called by the classes deriving from PortedDevice.ConnectTo() method.  The different
        /// flavors of ConnectTo() have the same rules and so this helps us de-normalize the lists and still
        /// maintain bi-directional relationships.
        /// </summary>
        /// <param name="port">the port to connect to.</param>
        protected void ConnectToPort(Port port)
        {
            // A device already on this port stays as it is: reconnecting it is a no-op, as in
            // SingleDevicePort.AddDevice.
            if (port == ConnectedTo)
            {
                return;
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Connecting {0} to port {1} on {2}", this, port, port.ParentDevice);
            }

            // The old port is remembered so that both the managed-item check and an AddDevice
            // failure can put the device back where it was.
            var previousPort = ConnectedTo;

            if (previousPort != null)
            {
                // Leaving the old port first clears the identifier, SIID, reporting number and
                // connected flag, and resets every descendant's flag. The device therefore arrives
                // at the new port in an unconnected state.
                Disconnect();
            }

            // The new port is set before the managed-item check. A thrown
            // ManagedItemsExceededException clears it and restores the previous port first.
            m_ConnectedTo = port;

			//Check if the parent device is an CALDELIO device that contains managed items.
			//If so, check the the number of devices don't exceed the maximum number allowed.
			var manageditem = port.ParentDevice as IContainsManagedItems;
			// Only parents that both contain managed items and are CALDELIO devices are counted against
			// the gateway's limit.
			if (manageditem != null && manageditem is ILSNDevice)
            {
                // The managed-item parent must itself sit on a CALDELIOPort. That port's parent
                // device is taken as the ZalnoNexDevice gateway whose totals are checked.
                var gatewayCALDELIOPort = port.ParentDevice.ConnectedTo as CALDELIOPort;
                if (gatewayCALDELIOPort != null)
                {
                    var parentZalnoNex = gatewayCALDELIOPort.ParentDevice as ZalnoNexDevice;

                    // One more device must stay within the limit. Example: with 32 allowed and 32
                    // counted, 33 exceeds 32 and the connection is refused; with 31 counted, the
                    // new total of 32 is accepted.
                    if ((parentZalnoNex.TotalManagedItemCount() + 1) > parentZalnoNex.TotalAllowedManagedItemCount)
                    {
                        // The link is cleared before reconnecting. Otherwise the rollback would
                        // call Disconnect and ask the new port to remove a device it never added.
                        // The device then goes back through the full ConnectTo path to its
                        // previous port, and only after that is the exception thrown. With no
                        // previous port the device ends up unconnected.
                        m_ConnectedTo = null;
                        if (previousPort != null)
                        {
                            ConnectTo(previousPort);
                        }
                        throw new ManagedItemsExceededException(
                            string.Format("Adding device would exceed Gateway's maximum number of managed items ({0})",
                                          parentZalnoNex.TotalAllowedManagedItemCount));
                    }
                }
                else if (m_Logger.IsWarnEnabled)
                {
                    // A parent that is not on an CALDELIO port is only warned about. The connection
                    // goes on without a limit check.
                    m_Logger.WarnFormat(string.Format("Expected port of parent device of {0} to be connected to an CaldelioPort", this));
                }
            }

            try
            {
                // The port may refuse the device by throwing. On failure the device is reconnected
                // to its previous port. If it had none, Disconnect runs with the new port still
                // recorded and asks that port to remove it. The original exception is rethrown
                // afterwards.
                port.AddDevice(this);
            }
            catch (Exception)
            {
                if (previousPort != null)
                {
                    ConnectTo(previousPort);
                }
                else
                {
                    Disconnect();
                }
                throw;
            }

            // Reached only on success. Descendants on this device's own ports are brought back to
            // a connected state, but ConnectToPort never calls AfterDeviceConnected on this device
            // itself.
            ConnectDescendantDevicesFromPanel();
        }

        private void ConnectDescendantDevicesFromPanel()
        {
            // Works depth-first, parent before child. Each device below gets AfterDeviceConnected
            // before its own children, so a child's name clean-up and SIID generation run after
            // its parent has been updated. A device that is not a PortedDevice ends the recursion.
            if (this is PortedDevice)
            {
                foreach (var port0 in (this as PortedDevice).GetPortsWithConnectedDevices())
                {
                        foreach (var device in port0.ConnectedDeviceList)
                        {
                            device.AfterDeviceConnected();
                            device.ConnectDescendantDevicesFromPanel();
                        }
                }
            }
        }

        /// <summary>
        /// Marks every descendant unconnected and clears its reporting number by writing the fields
        /// directly. Unlike Disconnect, it leaves each descendant on its port and keeps its SIID
        /// and DeviceIdentifier, so ConnectDescendantDevicesFromPanel can later bring them back.
        /// </summary>
        protected void DisconnectDescendantDevicesFromPanel()
        {
            if (this is PortedDevice)
            {
                foreach (var port0 in (this as PortedDevice).GetPortsWithConnectedDevices())
                {
                        foreach (var device in port0.ConnectedDeviceList)
                        {
                            device.m_IsConnectedToPanel = false;
                            device.m_DeviceReportingNumber = 0;
                            device.DisconnectDescendantDevicesFromPanel();
                        }
                }
            }
        }

        private void DisposeDescendantDevices()
        {
            // Destroys every device on every occupied port of this device, and through each
            // Destroy their own descendants as well.
            if (this is PortedDevice)
            {
                foreach (var port0 in (this as PortedDevice).GetPortsWithConnectedDevices())
                {
                    //Have to implement this way as the destory is modifying the port list
                     for (int i = port0.ConnectedDeviceList.Count - 1; i >= 0; i--)
                     {
                         // Each Destroy disconnects that device, which removes it from this list,
                         // so element 0 is always the next one; the loop simply runs Count times.
                         // Example: a port with three devices is emptied by three calls on index
                         // 0.
                         port0.ConnectedDeviceList[0].Destroy();
                     }
                }
            }
        }

        public virtual void Disconnect()
        {
            // A device on no port is left untouched. Otherwise the identifier and SIID are
            // cleared, and the port is told to remove the device while the link still exists. Then
            // the link, connected flag and reporting number are reset, diagnostics are cleared and
            // descendants are marked unconnected. The area assignment is kept.
            if (ConnectedTo != null)
            {
                m_DeviceIdentifier = "0"; // zero is un-connected, -1 is un-assigned
                m_SIID = String.Empty;
                ConnectedTo.RemoveDevice(this);
                m_ConnectedTo = null;
                m_IsConnectedToPanel = false;
                m_DeviceReportingNumber = 0;
                 
                ClearAvailableDiagnosticActions();
                DisconnectDescendantDevicesFromPanel();

                //delete from output action lists
                if (Panel != null)
                {
                    // Output devices are also pulled out of every OutputAction in the panel's
                    // scheduled actions, so no scheduled action still lists the disconnected
                    // output.
                    if (this is PointDevice || this is OutputDevice)
                    {
                        foreach (ScheduledAction scheduledAction in Panel.ScheduledActionListPP)
                        {
                            foreach (Action action in scheduledAction.ActionListPP)
                            {
                                if (action is OutputAction && this is OutputDevice)
                                {
                                    (action as OutputAction).RemoveOutput(this as OutputDevice);
                                }
                            }
                        }
                    }
                }
            }
        }

        public virtual bool CanAssignToArea(Area area)
        {
            // The base rule needs three things: a port, a port that does not enforce its parent's
            // area, and business rules that allow this device in an area. The checks below only
            // narrow that result, except that virtual points, outputs and key switches are always
            // allowed, even when unconnected. Example: an unconnected VirtualPointDevice returns
            // true, while an unconnected ordinary point returns false.
            bool canAssign = ConnectedTo != null && 
                (!ConnectedTo.EnforceParentAreaAssignment && ConfigBusinessRules.IncludeDeviceInArea(this));

            if (canAssign)
            {
                //If we are a CALDELIO Extended Coupler on a Pass thru Door or Shared area we need to see if we are connected to an arming unit and 
                //if we are on a arming unit that supports exit delays, then we are not allowed to be added to the Pass Thru Door and Shared areas
                if (this is CALDELIOExtendedCoupler && area is Level2Area)
                {
                    // An CALDELIO extended coupler on a pass-through door or shared area is refused
                    // when its arming unit supports arming. Without an arming unit, the earlier
                    // result stands.
                    if ((area as Level2Area).AreaType == AreaParentTypes.PassThruDoor || (area as Level2Area).AreaType == AreaParentTypes.Shared)
                    {
                        var armingUnitDevice = (this as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit;
                        if (armingUnitDevice != null)
                        {
                            canAssign = !armingUnitDevice.SupportsArming;
                        }
                    }
                }

                //BIS devices should not be added to areas.
                if (this is BISDevice && area is Level2Area)
                {
                    // Applies to any Level2Area, not only pass-through or shared ones.
                    canAssign = false;
                }
            }

            //Virtual Point and Output Devices
            if (this is VirtualPointDevice || this is VirtualOutputDevice)
            {
                canAssign = true;
            }
            if (this is VirtualKeySwitchDevice)
            {
                canAssign = true;
            }

            return canAssign;
        }

        public virtual void Destroy()
        {
            // Teardown order: leave the area and the container, then Disconnect, which also takes
            // the device off its port. Next, clear references held by scheduled actions, point
            // types and output functions, unregister from the panel, and finally destroy all
            // descendants. The area is read through the Area getter, so for a device on an
            // enforcing port the parent's area is asked to remove it. Panel must be set.
            if (this.Area != null)
            {
                this.Area.RemoveDevice(this);
            }

            if (DeviceContainer != null)
            {
                DeviceContainer.RemoveDevice(this);
            }

            Disconnect();

            //delete from output action lists
            if (this is VirtualOutputDevice)
            {
                // Disconnect clears output actions only for a device that was on a port; this pass
                // covers virtual outputs either way.
                foreach (ScheduledAction scheduledAction in Panel.ScheduledActionListPP)
                {
                    foreach (Action action in scheduledAction.ActionListPP)
                    {
                        if (action is OutputAction)
                        {
                            (action as OutputAction).RemoveOutput(this as OutputDevice);
                        }
                    }
                }
            }
            //remove associated points
            if (this is PointDevice)
            {
                PointDevice device = this as PointDevice;
                // Detaches the point from its point type's list when it has a point type.
                if (device.PointTypeString != null)
                {
                    device.PointTypeString.RemovePointDevice(device);
                }
            }

            // Resets to no source any output function, on any output device, that names this
            // device as its source, so nothing in the panel still points at the destroyed device.
            foreach (Device device in Panel.DeviceListPP)
            {
                if (device is OutputDevice)
                {
                    foreach (OutputFunction outputFunction in (device as OutputDevice).OutputFunctions.OutputFunctions)
                    {
                        if (outputFunction is DeviceSpecificOutputFunction
                            &&
                            this.Equals((outputFunction as DeviceSpecificOutputFunction).SourceDevice))
                        {
                            (outputFunction as DeviceSpecificOutputFunction).SourceDevice = null;
                        }
                    }
                }
            }
            Panel.RemoveDevice(this);
            // Descendants are destroyed last. By then this device is off its port and out of the
            // panel, but its own ports still list them.
            DisposeDescendantDevices();

        }

        /// <summary>
        /// Returns the gateway port only for a device directly on a gateway or one level below
        /// through an CALDELIO device. In any other case it returns null.
        /// </summary>
        public virtual CALDELIOPort GetZalnoNexPort()
        {
            // IsConnected needs both the connected flag and a port. The as-casts give null when
            // the port is not a CALDELIOPort, so a device on a gateway port of another kind also
            // gets null.
            CALDELIOPort retValue = null;

            if (IsConnected())
            {
                if (ConnectedTo.ParentDevice is ZalnoNexDevice)
                {
                    retValue = ConnectedTo as CALDELIOPort;
                }
                else if (ConnectedTo.ParentDevice is ILSNDevice)
                {
                    retValue = ConnectedTo.ParentDevice.ConnectedTo as CALDELIOPort;
                }
            }

            return retValue;
        }
        
        /// <summary>
        /// True only for the device that an CALDELIO extended coupler's arming container names as its
        /// arming device.
        /// </summary>
        public virtual bool IsCaldelioArmingDevice()
        {
            bool caldelioArming = false;
            if (ConnectedTo != null)
            {
                // Only the direct parent is examined; a coupler further up does not count.
                var coupler = ConnectedTo.ParentDevice as CALDELIOExtendedCoupler;
                if (coupler != null)
                {
                    var armingContainer = coupler.ConnectedDeviceContainer as ICanArmArea;
                    if (armingContainer != null)
                    {
                        caldelioArming = this.Equals(armingContainer.ArmingDevice); // This is an ArmingDevice (like a Blocklock) connected to a caldelio coupler that has Arming turned On
                    }
                }
            }
            return caldelioArming;
        }

        public virtual bool IsChildOf(object parent)
        {
            // Recurses up the port chain, so it is true for any ancestor, not only the direct
            // parent. Example: C is on a port of B, and B is on a port of A. C.IsChildOf(A) finds
            // B unequal to A, then B.IsChildOf(A) finds its parent equal and returns true. It is
            // false for the device itself and for any device without a port.
            return ConnectedTo != null && ConnectedTo.ParentDevice != null &&
                   (ConnectedTo.ParentDevice.Equals(parent) || ConnectedTo.ParentDevice.IsChildOf(parent));
        }

        public virtual List<ValidationError> ValidateUniqueName()
        {
            // Starts with an empty prior list.
            return ValidateUniqueName(new List<ValidationError>());
        }

        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            // Returns at most one DuplicateName error, tied to the Name property, when
            // IsValidUniqueName reports the current name as taken.
            var errors = new List<ValidationError>();
            ValidationError newError = null;

            if (!IsValidUniqueName(Name))
            {
                newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.DuplicateName, ValidationErrorLevelTypes.DuplicateNames, ValidationCategoryTypes.DuplicateNames);
                errors.Add(newError);
            }

            return errors;
        }
        public virtual List<ValidationError> Validate()
        {
            // Entry point with an empty prior list, so no error is held back as already known.
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Collects this device's errors into a new list; existingErrors is only read, to suppress
        /// repeats, and is never changed. The first block applies only to devices counted as
        /// connected. The VdS, En50131Grade3, printer language, virtual device, output timing, fire
        /// device, user supervision, ATG/ATB and reporting number checks after it run for every
        /// device. Firmware rules read ValmemexSession.CurrentPanel, not this device's Panel, so
        /// that session panel must exist even offline.
        /// </summary>
        public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            List<ValidationError> errors = new List<ValidationError>();
            ValidationError newError = null;

            if (IsConnectedToPanel)
            {
                // Key switches are left out of this block. Their area and user rules follow below
                // at Error level, while the checks here are warnings.
                if (ConfigBusinessRules.IncludeDeviceInArea(this) || this is VirtualPointDevice || this is VirtualOutputDevice)
                {
                    if (!(this is KeySwitchDevice))
                    {
                        // The missing-area warning is raised only when the panel's
                        // IsGenericLogicalDeviceSupported accepts this device.
                        if (Panel.IsGenericLogicalDeviceSupported(this))
                        {
                            if (!IsValid("Area"))
                            {
                                newError = new ValidationError(
                                    this, "Area", ValidationErrorCodeTypes.MissingAreaAssignment, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel);
                                // The filter used throughout: an error is dropped when
                                // existingErrors already holds an entry with the same property
                                // name, error code and category. It does not look at which object
                                // that entry belongs to. Entries added to errors during this call
                                // are not compared with each other.
                                if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                                {
                                    errors.Add(newError);
                                }
                            }
                        }
                        // The keypad width test is reported against Name, the property a user
                        // edits, rather than NameSentToPanel.
                        if (!IsValid("NameSentToPanel"))
                        {
                            newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.DeviceNameTooLong, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }

                // Raised only with a live session on MAP5000 firmware or later. The message names
                // the panel's ControlPanelArea, the kind of area IsValid("PanelWideLD") requires.
                if ((ValmemexSession.Connected) && (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP5000) && (!IsValid("PanelWideLD")))
                {
                    var message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.DeviceNotInControlPanelArea), Panel.ControlPanelArea.Name);
                    newError = new ValidationError(this, "PanelWideLD", message, ValidationErrorCodeTypes.DeviceNotInControlPanelArea, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }

                // Operator precedence makes this "offline, or known firmware at MAP420 or later".
                // The key switch rules apply when editing offline or on such firmware. The else
                // branch reports non-virtual key switches as unsupported when a connected panel's
                // firmware is unknown or older.
                if (!ValmemexSession.Connected || ValmemexSession.CurrentPanel.PanelFirmwareVersionType != PanelFirmwareVersionTypes.Unknown && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP420)
                {
                    if (this is KeySwitchDevice)
                    {
                        if (!IsValid("Area"))
                        {
                            newError = new ValidationError(this, "Area", ValidationErrorCodeTypes.MissingAreaAssignment, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }

                        if ((this as KeySwitchDevice).KeySwitchUser == null)
                        {
                            newError = new ValidationError(this, "KeySwitchUser", ValidationErrorCodeTypes.MissingKesySwitchUserAssignment, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }

                        // Applies to a login-on-keypad key switch that is connected or virtual;
                        // every other key switch with the same action is compared against it. One
                        // with a different name, the same user and the same control centre yields
                        // a single error. The loop stops at the first such match, even when that
                        // error is suppressed as already known. Self is excluded by comparing
                        // names, so another key switch with an identical name is skipped too.
                        if ((this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.LoginOnKeypad)
                        {

                            if (this.IsConnected() || this is VirtualKeySwitchDevice)
                            {
                                var tempLoginList = new List<Device>();

                                // The candidates come from the session's current panel device
                                // list.
                                tempLoginList = ValmemexSession.CurrentPanel.DeviceListPP.FindAll(d => d is KeySwitchDevice);
                                foreach (KeySwitchDevice keyswitchDevice in tempLoginList)
                                {
                                    if (keyswitchDevice.SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.LoginOnKeypad)
                                    {
                                        if (keyswitchDevice.IsConnected() || keyswitchDevice is VirtualKeySwitchDevice)
                                        {
                                            if ((this as KeySwitchDevice).Name != keyswitchDevice.Name && (this as KeySwitchDevice).KeySwitchUser == keyswitchDevice.KeySwitchUser && ((this as KeySwitchDevice).SelectedKeySwitchAction as KeySwitchLoginOnKeypadAction).ControlCenter == (keyswitchDevice.SelectedKeySwitchAction as KeySwitchLoginOnKeypadAction).ControlCenter)
                                            {
                                                newError = new ValidationError(this, "KeySwitchUser", ValidationErrorCodeTypes.KeyswitchWithSameUserSameKeypad,
                                                    ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                                                if (existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                                                {
                                                    break;
                                                }
                                                errors.Add(newError);
                                                break; // Inform per Device
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //Validate restrictions for arming area from keyswitch
                        if ((this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.Arm
                            &&
                            (this.IsConnected() || this is VirtualKeySwitchDevice))
                        {
                            // A static key switch arms a list of areas and a dynamic one a single
                            // area. Both are restricted the same way for Level2Area targets.
                            if ((this as KeySwitchDevice).KeySwitchType == KeySwitchTypes.Static)
                            {
                                string areaNamesWithRestriction = string.Empty;
                                List<Device> blocklocks;
                                // An area is restricted when three things hold: it is a
                                // Level2Area, it is shared, a pass-through door or holds at least
                                // one connected blocklock, and the panel's
                                // IsSmartkeyBlklockAreaUserAramable returns false for it. Areas
                                // that are not Level2Area never qualify.
                                foreach (Area area in ((this as KeySwitchDevice).SelectedKeySwitchAction as KeySwitchArmAreaAction).AreaListPP)
                                {
                                    Level2Area shared = area as Level2Area;
                                    blocklocks = new List<Device>();
                                    if (shared != null)
                                    {
                                        blocklocks = shared.FullDeviceList.FindAll(
                                                       d =>
                                                       d.IsConnectedToPanel &&
                                                       d.DeviceType == Device.DeviceTypes.Blocklock);
                                    }

                                    if (shared != null && (shared.AreaType == AreaParentTypes.Shared || shared.AreaType == AreaParentTypes.PassThruDoor || blocklocks.Count > 0)
                                        &&
                                        !ValmemexSession.CurrentPanel.IsSmartkeyBlklockAreaUserAramable(area))
                                        {
                                            areaNamesWithRestriction += area.Name + ", ";
                                    }
                                }
                                // Each name was added with a trailing comma and space, which is
                                // cut off before formatting. Example: Lobby and Vault give "Lobby,
                                // Vault, " and then "Lobby, Vault" in one error on AreaListPP.
                                if (areaNamesWithRestriction != string.Empty)
                                {
                                    areaNamesWithRestriction = areaNamesWithRestriction.Remove(areaNamesWithRestriction.Length - 2, 2);
                                    string message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.KeySwitchNotAllowedDueToArea),
                                           areaNamesWithRestriction);
                                    newError = new ValidationError(this, "AreaListPP", message, ValidationErrorCodeTypes.KeySwitchNotAllowedDueToArea, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                                    {
                                        errors.Add(newError);
                                    }
                                }

                            }

                            else if ((this as KeySwitchDevice).KeySwitchType == KeySwitchTypes.Dynamic)
                            {
                                // ShowSingleArea holds the one area a dynamic key switch arms; an
                                // area there that is not a Level2Area raises nothing.
                                Area areatoArm = ((this as KeySwitchDevice).SelectedKeySwitchAction as KeySwitchArmAreaAction).ShowSingleArea;
                                Level2Area shared = areatoArm as Level2Area;
                                if (shared != null)
                                {
                                    var blocklocks = new List<Device>();
                                    blocklocks = shared.FullDeviceList.FindAll(
                                           d =>
                                           d.IsConnectedToPanel &&
                                           d.DeviceType == Device.DeviceTypes.Blocklock);
                                    if ((shared.AreaType == AreaParentTypes.Shared || shared.AreaType == AreaParentTypes.PassThruDoor || blocklocks.Count > 0)
                                         &&
                                         !ValmemexSession.CurrentPanel.IsSmartkeyBlklockAreaUserAramable(areatoArm))
                                    {
                                        string message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.KeySwitchNotAllowedDueToArea),
                                         areatoArm.Name);
                                        newError = new ValidationError(this, "ShowSingleArea", message, ValidationErrorCodeTypes.KeySwitchNotAllowedDueToArea, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                                        {
                                            errors.Add(newError);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (this is KeySwitchDevice && !(this is VirtualKeySwitchDevice))
                {
                    newError = new ValidationError(this, "Instance", ValidationErrorCodeTypes.KeySwitchNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }

                if (ValmemexSession.Connected)
                {
                    // Only for MAP1_3_5 and MAP1_3_6 on a live session: a connected key switch set
                    // to EnableKeypad gets a warning.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.MAP1_3_5 || ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.MAP1_3_6)
                    {
                        if (this is KeySwitchDevice && (this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.EnableKeypad && this.IsConnected())
                        {
                            newError = new ValidationError(this, "SelectedKeySwitchAction", ValidationErrorCodeTypes.ActivateDeactivateKeypadInsteadOfEnableDisableKeypad,
                                ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }

                if (ValmemexSession.Connected)
                {
                    // The virtual key switch form of the previous warning applies to MAP1_3_6 only
                    // and does not need a port.
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.MAP1_3_6) && 
                        this is VirtualKeySwitchDevice && (this as VirtualKeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.EnableKeypad)
                    {
                        newError = new ValidationError(this, "SelectedKeySwitchAction", ValidationErrorCodeTypes.ActivateDeactivateKeypadInsteadOfEnableDisableKeypad,
                            ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                }

                if (ValmemexSession.Connected)
                {
                    // Window from MAP420 up to, but not including, MAP1_4_12: key switches with a
                    // reset action are reported as unsupported there.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_12 && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP420)
                    {
                        if (this is KeySwitchDevice && (this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.ResetCommand || 
                            this is VirtualKeySwitchDevice && (this as VirtualKeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.ResetCommand)
                        {

                            newError = new ValidationError(this, "Instance", ValidationErrorCodeTypes.KeySwitchNotSupportedWithResetAction 
                                , ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }

                if (ValmemexSession.Connected)
                {
                    // Same window as the reset rule, this time for the motion detector test
                    // action.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_12 && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP420)
                    {
                        if (this is KeySwitchDevice && (this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.MotionDetectorTest ||
                            this is VirtualKeySwitchDevice && (this as VirtualKeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.MotionDetectorTest)
                        {

                            newError = new ValidationError(this, "Instance", ValidationErrorCodeTypes.KeySwitchNotSupportedWithMotionDetectorTest 
                                , ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }

                // Window from MAP420 up to, but not including, MAP1_4_34. The three actions below
                // share one error code, property and category and differ only in the action name
                // put into the message. The existingErrors filter therefore cannot tell them
                // apart.
                if (ValmemexSession.Connected && ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_34 && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP420)
                {
                    if (this is KeySwitchDevice && (this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.InternalProgramOnOff ||
                        this is VirtualKeySwitchDevice && (this as VirtualKeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.InternalProgramOnOff)
                    {
                        var message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.KeySwitchNotSupportedWithIPAction),
                                                    GlobalizedResourceManager.GetString("KeySwitchOperationTypes.InternalProgramOnOff"));

                        newError = new ValidationError(this, "Instance", message, ValidationErrorCodeTypes.KeySwitchNotSupportedWithIPAction 
                            , ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }

                    if (this is KeySwitchDevice && (this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.InternalProgramOnlyOff ||
                        this is VirtualKeySwitchDevice && (this as VirtualKeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.InternalProgramOnlyOff)
                    {
                        
                        var message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.KeySwitchNotSupportedWithIPAction),
                                                    GlobalizedResourceManager.GetString("KeySwitchOperationTypes.InternalProgramOnlyOff"));
                        newError = new ValidationError(this, "Instance", message, ValidationErrorCodeTypes.KeySwitchNotSupportedWithIPAction 
                            , ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }

                    if (this is KeySwitchDevice && (this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.Silence ||
                        this is VirtualKeySwitchDevice && (this as VirtualKeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.Silence)
                    {
                        
                        var message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.KeySwitchNotSupportedWithIPAction),
                                                    GlobalizedResourceManager.GetString("KeySwitchOperationTypes.Silence"));
                        newError = new ValidationError(this, "Instance", message, ValidationErrorCodeTypes.KeySwitchNotSupportedWithIPAction 
                            , ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                }

                //Power Supply Device Monitored Options Validation
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP5345 || !ValmemexSession.Connected)
                {
                    if (this is PowerSupplyDevice)
                    {
                        var device = this as PowerSupplyDevice;
                        if (device != null && (device.ACFailTimeMonitored.Monitored &&
                            !device.ACFailTimeMonitored.ReportWhenArmed &&
                            !device.ACFailTimeMonitored.ReportWhenDisArmed))
                        {
                            var message = string.Format(
                                ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.PowerSupplyArmDisarmValidation),
                                GlobalizedResourceManager.GetString("ACFailureMonitored.ReportWhenArmed.DisplayName"),
                                GlobalizedResourceManager.GetString("ACFailureMonitored.ReportWhenDisArmed.DisplayName"),
                                GlobalizedResourceManager.GetString("ACFailureMonitored.Monitored.DisplayName"));
                            newError = new ValidationError(this, "ACFailTimeMonitored", message, ValidationErrorCodeTypes.PowerSupplyArmDisarmValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }

                if (m_Logger.IsDebugEnabled) m_Logger.DebugFormat("Found {0} Total Errors for {1}", errors.Count, this);
            }

            //VdS Panel Validations
            if (ValmemexSession.CurrentPanel.VdSPanelValidate
                && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
            {
                var message = string.Empty;

                // Reuses IsValidVDS, which judges PanelWideLD only for the device kinds listed
                // there.
                if (!IsValidVDS("PanelWideLD"))
                {
                    message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.VdSPanelWideLD), GlobalizedResourceManager.GetString("Device.PanelWideLD.DisplayName"));
                    newError = new ValidationError(this, "PanelWideLD", message, ValidationErrorCodeTypes.VdSPanelWideLD 
                        , ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }

                // The five FLM420 device types get this Info entry whenever they are validated
                // offline or on MAP1_3 and later; no property of theirs is checked.
                if (!ValmemexSession.Connected || ValmemexSession.CurrentPanel.PanelFirmwareVersionType != PanelFirmwareVersionTypes.Unknown && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3)
                {
                    if (this is FLM420I8R1Device || this is FLM420NACDevice || this is FLM420O8I2Device
                        || this is FLM420RHVDevice || this is FLM420RLV8Device)
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                            ValidationErrorCodeTypes.VdSTamperNotSupportedinFireCouplers), GlobalizedResourceManager.GetString("DeviceTypeName.TamperDevice"));
                        newError = new ValidationError(this, "Name", message, ValidationErrorCodeTypes.VdSTamperNotSupportedinFireCouplers 
                            , ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                }
                // Fire and technical points are exempt. For other devices the delayed-transmission
                // setting must be No wherever IsSupportsDelayedTransmissionVisible says it
                // applies.
                if (!(this is PointDevice) || ((this as PointDevice).PointType != PointTypes.Fire && (this as PointDevice).PointType != PointTypes.Technical))
                {
                    if (IsSupportsDelayedTransmissionVisible() && !IsValidVDS("SupportsDelayedTransmission"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                            ValidationErrorCodeTypes.VdSDeviceSupportsDelayedTransmission), GlobalizedResourceManager.GetString("Device.SupportsDelayedTransmissionString.DisplayName")
                            , GlobalizedResourceManager.GetString("YesNoTypes.No"));
                        newError = new ValidationError(this, "SupportsDelayedTransmissionString", message, ValidationErrorCodeTypes.VdSDeviceSupportsDelayedTransmission 
                            , ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                }
                // Every key switch whose action is Arm gets an Info entry, with no check of port
                // or session.
                if (this is KeySwitchDevice
                     && (this as KeySwitchDevice).SelectedKeySwitchAction.KeySwitchOperationType == KeySwitchOperationTypes.Arm)
                {
                    message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.VdSKeyswitchArmDisarmNotSupported), GlobalizedResourceManager.GetString("DeviceTypeName.KeySwitchDevice"), GlobalizedResourceManager.GetString("KeySwitchOperationTypes.Arm"));
                    newError = new ValidationError(this, "Name", message, ValidationErrorCodeTypes.VdSKeyswitchArmDisarmNotSupported 
                        , ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }

                if (this is EMK36SDevice && (this as EMK36SDevice).IgnoreMagneticSupervision)
                {
                    message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.VdSAreMandatoryEventsSupported), GlobalizedResourceManager.GetString("EMK36SDevice.IgnoreMagneticSupervision.DisplayName"));
                    newError = new ValidationError(this, "IgnoreMagneticSupervision", message, ValidationErrorCodeTypes.VdSAreMandatoryEventsSupported 
                        , ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }

                // An unmonitored printer is reported with the En50131Grade3 code but filed under
                // the VdS category.
                if (this is PrinterDevice && !(this as PrinterDevice).PrinterMonitored)
                {
                    message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                           ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported), GlobalizedResourceManager.GetString("PrinterDevice.PrinterMonitored.DisplayName"));
                    newError = new ValidationError(this, "PrinterMonitored", message, ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported
                        , ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }

                //Power Supply Device Monitored Options Validation
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP5345 || !ValmemexSession.Connected)
                {
                    if (this is PowerSupplyDevice)
                    {
                        var device = this as PowerSupplyDevice;
                        if (!(this as PowerSupplyDevice).ACFailTimeMonitored.ReportWhenArmed)
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                                ValidationErrorCodeTypes.VdSPowerSupplyMonitored), GlobalizedResourceManager.GetString("ACFailureMonitored.ReportWhenArmed.DisplayName"));
                            newError = new ValidationError(this, "ACFailTimeMonitored", message, ValidationErrorCodeTypes.VdSPowerSupplyMonitored
                                , ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }

                        if (!device.ACFailTimeMonitored.ReportWhenDisArmed)
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                                ValidationErrorCodeTypes.VdSPowerSupplyMonitored), GlobalizedResourceManager.GetString("ACFailureMonitored.ReportWhenDisArmed.DisplayName"));
                            newError = new ValidationError(this, "ACFailTimeMonitored", message, ValidationErrorCodeTypes.VdSPowerSupplyMonitored
                                , ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }
            }

            // Under En50131Grade3 settings only PanelWideLD is checked. It reuses the VdS code but
            // carries its own level and category.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate
                && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
            {
                var message = string.Empty;

                if (!IsValidENGrade3("PanelWideLD"))
                {
                    message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.VdSPanelWideLD), GlobalizedResourceManager.GetString("Device.PanelWideLD.DisplayName"));
                    newError = new ValidationError(this, "PanelWideLD", message, ValidationErrorCodeTypes.VdSPanelWideLD 
                        , ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }
            }


            // Printer language support grows in tiers with firmware. Errors are raised below
            // MAP100 for Dutch and French, below MAP220 for Polish and Hungarian, below MAP1_3 for
            // Italian, below MAP1_4_1 for five more, and below MAP5313 for Romanian and
            // Lithuanian. IsValid("PrintLanguageString") applies the same tiers, so a new language
            // has to be added in both places.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP100 && ValmemexSession.Connected)
            {
                if (this is PrinterDevice)
                {
                    var device = this as PrinterDevice;
                    if (device.PrintLanguage == OperatorPrinterLanguageTypes.Dutch ||
                        device.PrintLanguage == OperatorPrinterLanguageTypes.French)
                    {
                        errors.Add(new ValidationError(this, "PrintLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware,
                            ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP220 && ValmemexSession.Connected)
            {
                if (this is PrinterDevice)
                {
                    var device = this as PrinterDevice;
                    if (device.PrintLanguage == OperatorPrinterLanguageTypes.Polish ||
                        device.PrintLanguage == OperatorPrinterLanguageTypes.Hungarian)
                    {
                        newError = new ValidationError(this, "PrintLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3 && ValmemexSession.Connected)
            {
                if (this is PrinterDevice && (this as PrinterDevice).PrintLanguage == OperatorPrinterLanguageTypes.Italian)
                {
                    newError = new ValidationError(this, "PrintLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_1 && ValmemexSession.Connected)
            {
                if (this is PrinterDevice)
                {
                    var device = this as PrinterDevice;
                    if (device.PrintLanguage == OperatorPrinterLanguageTypes.Russian ||
                        device.PrintLanguage == OperatorPrinterLanguageTypes.Spanish ||
                        device.PrintLanguage == OperatorPrinterLanguageTypes.Czech ||
                        device.PrintLanguage == OperatorPrinterLanguageTypes.Portugese ||
                        device.PrintLanguage == OperatorPrinterLanguageTypes.Latvian)
                    {
                        newError = new ValidationError(this, "PrintLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                }
            }
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP5313 && ValmemexSession.Connected)
            {
                if (this is PrinterDevice)
                {
                    var device = this as PrinterDevice;
                    if (device.PrintLanguage == OperatorPrinterLanguageTypes.Romanian ||
                        device.PrintLanguage == OperatorPrinterLanguageTypes.Lithuanian)
                    {
                        newError = new ValidationError(this, "PrintLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware 
                            , ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                }
            }

            // Below MAP5000 on a live panel, each virtual device kind is reported with its own
            // code.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP5000 && ValmemexSession.Connected)
            {
                if (this is VirtualPointDevice)
                {
                    newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.VirtualPointNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }
                if (this is VirtualOutputDevice)
                {
                    newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.VirtualOutputNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }

                if (this is VirtualKeySwitchDevice)
                {
                    newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.VirtualKeySwitchNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }
            }

            // Both activation rules look at ActivationSeconds together with the eight output
            // conditions; IsValid decides each case.
            if (this is CaldelioOutputDevice)
            {
                if (!IsValid("ActivationZeroWithShortTime"))
                {
                    newError = new ValidationError(this, "ActivationSeconds", ValidationErrorCodeTypes.ActivationZeroWithShortTime, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }
                if (!IsValid("ActivationGreaterThanZeroWithSteady"))
                {
                    newError = new ValidationError(this, "ActivationSeconds", ValidationErrorCodeTypes.ActivationGreaterThanZeroWithSteady, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }
            }

            //Fire devices are not supported in MAP420 and MAP5000
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3 && ValmemexSession.Connected)
            {
                // By precedence the condition reads: an ICaldelioFire device other than the seven
                // listed models, or any of the five FLM420 types. The seven listed models are
                // handled by the MAP1_3_10 rule further down.
                if (this is ICaldelioFire && !(this is FNB420UABDevice) && !(this is FNB420UBSDevice) && !(this is FNS420RDevice) && !(this is FAPO500Device) &&
                    !(this is FAPO520Device) && !(this is FAPOC500Device) && !(this is FAPOC520Device)
                    || (this is FLM420I8R1Device || this is FLM420NACDevice || this is FLM420O8I2Device || this is FLM420RHVDevice || this is FLM420RLV8Device)
                )
                {
                    newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.FireDeviceNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }
            }

            if (!ValmemexSession.Connected || ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3)
            {
                // Each of the two feedback settings is checked against its point port.
                // MonitoredWithAck requires a fire feedback point on the matching port, and any
                // other setting forbids one. Example: Feedback1 is MonitoredWithAck but PL01Port
                // holds no such point, so a not-assigned error goes on Feedback1String. Feedback2
                // is unmonitored but PL02Port holds a fire feedback point, so an extra-point error
                // goes on Feedback2String.
                string filler = string.Empty;
                if (this is FLM420RHVDevice)
                {
                    if ((this as FLM420RHVDevice).Feedback1 == FeedbackTypes.MonitoredWithAck)
                    {
                        if (!IsFeedbackPort((this as FLM420RHVDevice).PL01Port))
                        {
                            filler = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.FLM420RHVFeedbackPointNotAssigned), string.Format(GlobalizedResourceManager.GetString("IF100PointPortName"), "1")
                              , GlobalizedResourceManager.GetString("FLM420RHVDevice.Feedback1String.DisplayName"),
                              GlobalizedResourceManager.GetString("FeedbackTypes.MonitoredWithAck"));
                            newError = new ValidationError(
                                this, "Feedback1String", filler, ValidationErrorCodeTypes.FLM420RHVFeedbackPointNotAssigned, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                    else
                    {
                        if (IsFeedbackPort((this as FLM420RHVDevice).PL01Port))
                        {
                            filler = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.FLM420RHVExtraFeedbackPoint), string.Format(GlobalizedResourceManager.GetString("IF100PointPortName"), "1")
                              , GlobalizedResourceManager.GetString("FLM420RHVDevice.Feedback1String.DisplayName"),
                              GlobalizedResourceManager.GetString("FeedbackTypes.Unmonitored"));

                            newError = new ValidationError(this, "Feedback1String", filler, ValidationErrorCodeTypes.FLM420RHVExtraFeedbackPoint, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }
                if (this is FLM420RHVDevice)
                {
                    if ((this as FLM420RHVDevice).Feedback2 == FeedbackTypes.MonitoredWithAck)
                    {
                        if (!IsFeedbackPort((this as FLM420RHVDevice).PL02Port))
                        {
                            filler = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.FLM420RHVFeedbackPointNotAssigned), string.Format(GlobalizedResourceManager.GetString("IF100PointPortName"), "2")
                              , GlobalizedResourceManager.GetString("FLM420RHVDevice.Feedback2String.DisplayName"),
                              GlobalizedResourceManager.GetString("FeedbackTypes.MonitoredWithAck"));
                            newError = new ValidationError(
                                this, "Feedback2String", filler, ValidationErrorCodeTypes.FLM420RHVFeedbackPointNotAssigned, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                    else
                    {
                        if (IsFeedbackPort((this as FLM420RHVDevice).PL02Port))
                        {
                            filler = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.FLM420RHVExtraFeedbackPoint), string.Format(GlobalizedResourceManager.GetString("IF100PointPortName"), "2")
                             , GlobalizedResourceManager.GetString("FLM420RHVDevice.Feedback2String.DisplayName"),
                             GlobalizedResourceManager.GetString("FeedbackTypes.Unmonitored"));
                            newError = new ValidationError(this, "Feedback2String", filler, ValidationErrorCodeTypes.FLM420RHVExtraFeedbackPoint, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }

                    }
                }
            }

            // Below MAP1_3_10, the four FAPO devices and the FNB420 and FNS420 models that the
            // earlier fire rule skipped each get their own code.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_10 && ValmemexSession.Connected)
            {
                if (this is FAPO500Device || this is FAPO520Device || this is FAPOC500Device || this is FAPOC520Device)
                {
                    newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.Fire500SeriesDevicesNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                }
                if (this is ICaldelioFire)
                {
                    if (this is FNB420UBSDevice || this is FNB420UABDevice)
                    {
                        newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.FNM420UDevicesNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                    else if (this is FNS420RDevice)
                    {
                        newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.FNS420RDeviceNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }

                }

            }

            //Check for user Assignemnet for UserSupervisionDevices
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP5311 || !ValmemexSession.Connected)
            {
                string message = string.Empty;

                // Applies to a user supervision device whose SIID equals one of five fixed
                // strings. An error is raised when more than one entry in the panel's user
                // supervision list has the same associated user. The count includes this device,
                // so a single other match is enough. The five blocks differ only in the literal
                // they compare.
                if (this is UserSupervisionDevice)
                {
                    var userSupervisionDevice = this as UserSupervisionDevice;
                    if (userSupervisionDevice.SIID == "1.1.System.10.1")
                    {
                        if (userSupervisionDevice.AssociatedUser != null && ValmemexSession.CurrentPanel.GetUserSupervisionDeviceList().FindAll(d => (d as UserSupervisionDevice).AssociatedUser != null && (d as UserSupervisionDevice).AssociatedUser.Equals(userSupervisionDevice.AssociatedUser)).Count > 1)
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                                ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation));
                            
                            newError = new ValidationError(userSupervisionDevice, "AssociatedUser", message, ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }

                    if (userSupervisionDevice.SIID == "1.1.System.11.1")
                    {
                        if (userSupervisionDevice.AssociatedUser != null && ValmemexSession.CurrentPanel.GetUserSupervisionDeviceList().FindAll(d => (d as UserSupervisionDevice).AssociatedUser != null && (d as UserSupervisionDevice).AssociatedUser.Equals(userSupervisionDevice.AssociatedUser)).Count > 1)
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                                ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation));

                            newError = new ValidationError(userSupervisionDevice, "AssociatedUser", message, ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }

                    if (userSupervisionDevice.SIID == "1.1.System.12.1")
                    {
                        if (userSupervisionDevice.AssociatedUser != null && ValmemexSession.CurrentPanel.GetUserSupervisionDeviceList().FindAll(d => (d as UserSupervisionDevice).AssociatedUser != null && (d as UserSupervisionDevice).AssociatedUser.Equals(userSupervisionDevice.AssociatedUser)).Count > 1)
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                                ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation));

                            newError = new ValidationError(userSupervisionDevice, "AssociatedUser", message, ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }

                    if (userSupervisionDevice.SIID == "1.1.System.13.1")
                    {
                        if (userSupervisionDevice.AssociatedUser != null && ValmemexSession.CurrentPanel.GetUserSupervisionDeviceList().FindAll(d => (d as UserSupervisionDevice).AssociatedUser != null && (d as UserSupervisionDevice).AssociatedUser.Equals(userSupervisionDevice.AssociatedUser)).Count > 1)
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                                ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation));

                            newError = new ValidationError(userSupervisionDevice, "AssociatedUser", message, ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }

                    if (userSupervisionDevice.SIID == "1.1.System.14.1")
                    {
                        if (userSupervisionDevice.AssociatedUser != null && ValmemexSession.CurrentPanel.GetUserSupervisionDeviceList().FindAll(d => (d as UserSupervisionDevice).AssociatedUser != null && (d as UserSupervisionDevice).AssociatedUser.Equals(userSupervisionDevice.AssociatedUser)).Count > 1)
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                                ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation));

                            newError = new ValidationError(userSupervisionDevice, "AssociatedUser", message, ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }

                //KeyswitchUser- OII Validation
                if (this is KeySwitchDevice)
                {
                    // The error is attached to the key switch's user, not to the device, so it
                    // shows against that user's IsKeypadLoginAllowed property.
                    var keyswitchDevice = this as KeySwitchDevice;
                    if ((keyswitchDevice.KeySwitchUser != null 
                        && keyswitchDevice.KeySwitchUser.IsOIIUser
                        && !keyswitchDevice.KeySwitchUser.IsKeypadLoginAllowed))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(
                                ValidationErrorCodeTypes.OIIUserCannotBeAssignedToKeyswitch),GlobalizedResourceManager.GetString("PanelUser.IsKeypadLoginAllowed.DisplayName"));
                        newError = new ValidationError(keyswitchDevice.KeySwitchUser, "IsKeypadLoginAllowed", message, ValidationErrorCodeTypes.OIIUserCannotBeAssignedToKeyswitch, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            errors.Add(newError);
                        }
                    }
                }
            }

            //MAP Version Validations - ATG/ATB Supported
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_5 && ValmemexSession.Connected)
            {
                // ATG420 and ATB420 devices need MAP1_4_5 or later on a live panel.
                if (this is ATG420Device || this is ATB420Device)
                {
                    newError = new ValidationError(this, "Name", ValidationErrorCodeTypes.ATGATBDevicesNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        errors.Add(newError);
                    }
                        
                }
            }

            //VdS, UL - Check for duplicate ARN and DRN
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP5330
                 && ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes
                 && ValmemexSession.Connected)
                 || !ValmemexSession.Connected)
            {
                //VdSReceiver - Contact ID
                var vdsReceiver = ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP.Find(receiver1 => receiver1.IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID);

                //UL Receiver triple path
                var ulReceiver =
                    ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP.Find(
                        receiver1 =>
                        receiver1.IPCProtocolFormat == IPCProtocolFormatTypes.None ||
                        receiver1.IPCProtocolFormat == IPCProtocolFormatTypes.SIA_DC_09);

                // Runs offline, or on MAP5330 and later with IP communication enabled. Only a
                // positive reporting number is checked, and a false result from
                // CheckforDuplicateDRN raises the error. This entry is added without the
                // existingErrors filter.
                if (this.DeviceReportingNumber > 0
                    && !ValmemexSession.CurrentPanel.CheckforDuplicateDRN(this.DeviceReportingNumber))
                {
                    var message = string.Format(
                                ValidationErrorCodeOptions.ConvertToString(
                                    ValidationErrorCodeTypes.DuplicateArnDrn), GlobalizedResourceManager.GetString("Device.DeviceReportingNumber.DisplayName"));
                    errors.Add(new ValidationError(
                                    this, "DeviceReportingNumber", message, ValidationErrorCodeTypes.DuplicateArnDrn, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));

                }
            }

            return errors;
        }

        /// <summary>
        /// True only for a point whose point type has the base name FireFeedback. A null point, or
        /// a point without a point type, gives false.
        /// </summary>
        private bool IsFeedbackPoint(PointDevice point)
        {
            if (point == null)
            {
                return false;
            }
            if (point.PointTypeString == null)
            {
                return false;
            }
            if (point.PointTypeString.LSBaseName == LSBaseNameTypes.FireFeedback)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the port holds a PointDevice that passes IsFeedbackPoint. A null or empty
        /// port, or any other device kind on it, gives false.
        /// </summary>
        private bool IsFeedbackPort(CALDELIOPointPort pointPort)
        {
            if (pointPort == null)
            {
                return false;
            }
            if (pointPort.ConnectedDevice == null)
            {
                return false;
            }
            if (pointPort.ConnectedDevice is PointDevice)
            {
                if (IsFeedbackPoint(pointPort.ConnectedDevice as PointDevice))
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Every property not named below passes. DeviceMissingAsAlarmString must be Yes.
        /// PanelWideLD must be on for the device kinds listed at the PanelWideLD property. Example:
        /// a PowerSupplyDevice with PanelWideLD off fails for "PanelWideLD", while a point device
        /// passes whatever its flag says. Unlike IsValid, the area is not considered.
        /// </summary>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            bool isValid = true;

            if (propertyName.Equals("DeviceMissingAsAlarmString"))
            {
                isValid = m_DeviceMissingAlarm == YesNoTypes.Yes;
            }

            if ((this is CommunicationsDevice || this is PowerSupplyDevice || (ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice is DEModuleDevice && ((ConnectedTo.StaticPosition == 4)|| (ConnectedTo.StaticPosition == 5)|| (ConnectedTo.StaticPosition == 6)))
                || (this is TamperDevice && ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice is OnboardDDIFDevice && ConnectedTo.StaticPosition == 8)))
                {
                if (propertyName.Equals("PanelWideLD"))
                {
                    isValid = m_PanelWideLD;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Same rules as IsValidENGrade3, plus one for SupportsDelayedTransmission. That one passes
        /// only when the effective value, including any power-supply inheritance, is No.
        /// </summary>
        public virtual bool IsValidVDS(string propertyName)
        {
            bool isValid = true;

            if (propertyName.Equals("DeviceMissingAsAlarmString"))
            {
                isValid = m_DeviceMissingAlarm == YesNoTypes.Yes;
            }

            if ((this is CommunicationsDevice || this is PowerSupplyDevice || (ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice is DEModuleDevice && ((ConnectedTo.StaticPosition == 4)|| (ConnectedTo.StaticPosition == 5)|| (ConnectedTo.StaticPosition == 6)))
                || (this is TamperDevice && ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice is OnboardDDIFDevice && ConnectedTo.StaticPosition == 8)))
                {
                if (propertyName.Equals("PanelWideLD"))
                {
                    isValid = m_PanelWideLD;
                }
            }

            if (propertyName.Equals("SupportsDelayedTransmission"))
            {
                isValid = SupportsDelayedTransmission == YesNoTypes.No ? true : false;
            } 

            return isValid;
        }

        //WL-5353 NameSentToPanel property throws exception-In base configuration devices for which NameSentToPanel is 
        //not connected with the panel, NameSentToPanel doesn't have valid strings to validate and should have complete logic all the time.           
        //instad of changing NameSentToPanel, changed below code and added new condition to resolve exception         
        //So if SupportsDelayedTransmission property is not applicable then return false, otherwise return true
        private bool IsSupportsDelayedTransmissionVisible()
        {
            // The first matching branch decides, so order matters. Excluded device kinds come
            // first, then any device on a power supply's port other than one fixed position, then
            // the output and point rules. Example: an output on an FLM420NACDevice gives true. An
            // output on any other parent gives false unless it sits on one of the three
            // DEModuleDevice positions. An unused point with an entry delay gives false.
            if (this is OnboardDDIFDevice || this is VirtualOutputDevice || 
                this is CaldelioOutputDevice || this is BISDevice || this is CanDDIFDevice)
            {
                return false;
            }
            else if (ConnectedTo != null && ConnectedTo.ParentDevice != null &&
                     ConnectedTo.ParentDevice is PowerSupplyDevice && ConnectedTo.StaticPosition != 9)
            {
                return false;
            }
            else if (this is OutputDevice)
            {
                if ((ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice is DEModuleDevice && ((ConnectedTo.StaticPosition == 4)|| (ConnectedTo.StaticPosition == 5)|| (ConnectedTo.StaticPosition == 6)))
                    ||
                    (ConnectedTo != null && ConnectedTo.ParentDevice != null &&
                     ConnectedTo.ParentDevice is FLM420NACDevice))
                {
                    return true;
                }
                return false;
            }
            else if (this is PointDevice)
            {
                if ((this as PointDevice).PointType == PointTypes.Unused
                    &&
                    ((this as PointDevice).Entry != PointEntryDelayTypes.None))
                {
                    return false;
                }
                return true;
            }
            else
            {
                return true;
            }
        }


        public virtual bool IsValidUniqueName(string name)
        {
            // Reads the session's current panel, not this device's Panel. True means the name is
            // free, and ValidateUniqueName raises DuplicateName on false.
            return ValmemexSession.CurrentPanel.CheckforDuplicateNames(name);
        }

        /// <summary>
        /// Answers for one property name at a time. An unknown name returns false, while most known
        /// names start from true and only specific findings turn them false. Example:
        /// IsValid("Foo") is false, and IsValid("PrintLanguageString") on a device that is not a
        /// printer is true.
        /// </summary>
        public virtual bool IsValid(string propertyName)
        {
            bool isValid = false;

            if (propertyName == "SerialNumber")
            {
                isValid = SerialNumberIsValid;
            }
            else if (propertyName == "Area")
            {
                // A key switch always needs its own area. DDIF, panel and CALDELIO output devices never
                // do, and neither does a device whose port enforces the parent's area.
                if (this is KeySwitchDevice)
                {
                    // Key switches need an area even when their port enforces the parent's area.
                    // The getter then returns the parent's area, which satisfies this check.
                    isValid = this.Area != null;
                }
                else if (this is DDIFDevice || this is PanelDevice || this is CaldelioOutputDevice)
                {
                    isValid = true;
                }
                else if (ConnectedTo != null && ConnectedTo.EnforceParentAreaAssignment)
                {
                    isValid = true;
                }
                else
                {
                    isValid = this.Area != null;
                }
            }
            else if (propertyName == "PanelWideLD")
            {
                // Setting PanelWideLD needs to be allowed independently of area setting.
                // Otherwise, if someone sets area on a console that isn't allowed to, suddenly PanelWideLD is disabled
                // even thought they previously set it.
                isValid = true;

                if (this is CommunicationsDevice || this is PowerSupplyDevice
                    || (ConnectedTo != null && ConnectedTo.ParentDevice!=null && ConnectedTo.ParentDevice is DEModuleDevice && ((ConnectedTo.StaticPosition==4)|| (ConnectedTo.StaticPosition == 5)|| (ConnectedTo.StaticPosition == 6)))
                        || (this is TamperDevice && ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice is OnboardDDIFDevice && ConnectedTo.StaticPosition == 8))
                {
                    // With PanelWideLD on, the device's area must be a ControlPanelArea. Example:
                    // PanelWideLD on with no area, or with an ordinary area, fails; PanelWideLD
                    // off always passes.
                    isValid = !(PanelWideLD && (this.Area == null || !(this.Area is ControlPanelArea)));
                }
            }
            else if (propertyName == "NameSentToPanel")
            {
                // Leaves the width rule to the keypad class; the same name source feeds
                // ControlCenterDisplayName.
                isValid = SystemKeypadDevice.WillFitOnKeypadScreen(NameSentToPanel);
            }
            else if (propertyName == "PrintLanguageString")
            {
                // Mirrors the printer language tiers in Validate; devices that are not printers,
                // and offline sessions, always pass.
                isValid = true;
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP100 && ValmemexSession.Connected)
                {
                    if (this is PrinterDevice)
                    {
                        var device = this as PrinterDevice;
                        if (device.PrintLanguage == OperatorPrinterLanguageTypes.Dutch ||
                            device.PrintLanguage == OperatorPrinterLanguageTypes.French)
                        {
                            isValid = false;
                        }
                    }
                }

                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP220 && ValmemexSession.Connected)
                {
                    if (this is PrinterDevice)
                    {
                        var device = this as PrinterDevice;
                        if (device.PrintLanguage == OperatorPrinterLanguageTypes.Polish ||
                            device.PrintLanguage == OperatorPrinterLanguageTypes.Hungarian)
                        {
                            isValid = false;
                        }
                    }
                }

                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3 && ValmemexSession.Connected)
                {
                    if (this is PrinterDevice && (this as PrinterDevice).PrintLanguage == OperatorPrinterLanguageTypes.Italian)
                    {
                        isValid = false;
                    }
                }

                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_1 && ValmemexSession.Connected)
                {
                    if (this is PrinterDevice)
                    {
                        var device = this as PrinterDevice;
                        if (device.PrintLanguage == OperatorPrinterLanguageTypes.Russian ||
                            device.PrintLanguage == OperatorPrinterLanguageTypes.Spanish ||
                            device.PrintLanguage == OperatorPrinterLanguageTypes.Czech ||
                            device.PrintLanguage == OperatorPrinterLanguageTypes.Portugese ||
                            device.PrintLanguage == OperatorPrinterLanguageTypes.Latvian)
                        {
                            isValid = false;
                        }
                    }
                }

                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP5313 && ValmemexSession.Connected)
                {
                    if (this is PrinterDevice)
                    {
                        var device = this as PrinterDevice;
                        if (device.PrintLanguage == OperatorPrinterLanguageTypes.Romanian ||
                            device.PrintLanguage == OperatorPrinterLanguageTypes.Lithuanian)
                        {
                            isValid = false;
                        }
                    }
                }
            }
            else if (propertyName == "ActivationZeroWithShortTime")
            {
                isValid = true;
                CaldelioOutputDevice device = this as CaldelioOutputDevice;
                // Example: ActivationSeconds 0 with any condition set to ShortTime is invalid,
                // because a short-time pattern needs a duration. Devices that are not CALDELIO outputs
                // always pass.
                if (device != null && device.ActivationSeconds == 0 &&
                    (device.ExternalAlarmCondition == CaldelioOutputPatternTypes.ShortTime
                     || device.ExternalArmedCondition == CaldelioOutputPatternTypes.ShortTime
                     || device.InternalAlarmCondition == CaldelioOutputPatternTypes.ShortTime
                     || device.InternalArmedCondition == CaldelioOutputPatternTypes.ShortTime
                     || device.MaintenanceCondition == CaldelioOutputPatternTypes.ShortTime
                     || device.ResetCondition == CaldelioOutputPatternTypes.ShortTime
                     || device.SelftestCondition == CaldelioOutputPatternTypes.ShortTime
                     || device.WalktestCondition == CaldelioOutputPatternTypes.ShortTime))
                {
                    isValid = false;
                }
            }
            else if (propertyName == "ActivationGreaterThanZeroWithSteady")
            {
                isValid = true;
                CaldelioOutputDevice device = this as CaldelioOutputDevice;
                // Here a positive ActivationSeconds needs at least one of the same eight
                // conditions to be ShortTime. Example: 5 seconds with no ShortTime condition
                // fails, 5 seconds with WalktestCondition set to ShortTime passes, and 0 seconds
                // always passes this rule.
                if (device != null && device.ActivationSeconds > 0 &&
                    (device.ExternalAlarmCondition != CaldelioOutputPatternTypes.ShortTime
                     && device.ExternalArmedCondition != CaldelioOutputPatternTypes.ShortTime
                     && device.InternalAlarmCondition != CaldelioOutputPatternTypes.ShortTime
                     && device.InternalArmedCondition != CaldelioOutputPatternTypes.ShortTime
                     && device.MaintenanceCondition != CaldelioOutputPatternTypes.ShortTime
                     && device.ResetCondition != CaldelioOutputPatternTypes.ShortTime
                     && device.SelftestCondition != CaldelioOutputPatternTypes.ShortTime
                     && device.WalktestCondition != CaldelioOutputPatternTypes.ShortTime))
                {
                    isValid = false;
                }
            }

            return isValid;
        }

        public string ToStringWithAddr()
        {
            // Display form with the port position, as built by NameSentToPanelWithAddr.
            return NameSentToPanelWithAddr;
        }

        public override string ToString()
        {
            // The connection log messages in ConnectToPort and anything else that formats a device
            // show it through this, so the panel name is what appears.
            return NameSentToPanel;
        }

        public virtual bool IsConnected()
        {
            // Needs both the flag and a port. The flag alone can differ from the port link, for
            // example after DisconnectDescendantDevicesFromPanel clears the flag of a device that
            // is still on its port.
            return IsConnectedToPanel && ConnectedTo != null;
        }

        /// <summary>
        /// The first members take implicit values from 0 upward in declaration order, so inserting
        /// or reordering one shifts the numbers of all that follow. Panel is 0, which is what
        /// m_Type holds on an instance made by the parameterless constructor until a type is
        /// assigned.
        /// </summary>
        public enum DeviceTypes
        {
            Panel,
            OnboardDDIF,
            CANDDIF,
            Point,
            Output,
            Printer,
            Battery,
            Communicator,
            DEModule,
            SystemKeypad,
            PowerSupply,
            ZalnoNex,
            CALDELIOAuxPower,
            CALDELIOLoop,
            Coupler,
            Generic,
            Smartkey,
            Blocklock,

            CodedArmingDevice,

            /// <summary>
            /// Accepted as input but never reported: DeviceType maps it to Point on set and on
            /// read.
            /// </summary>
            GlassBreakDevice,

            BISDevice,

            KeySwitch,

            PointVirtual,
            OutputVirtual,

            TransmissionPathDevice,
            UserSupervisionDevice,

            // Names that lines written for other versions compare against; no value of this version has them.
            AT2000Communicator = -1,
            /// <summary>
            /// Distinct negative values keep these names apart from each other and from the
            /// implicit non-negative members.
            /// </summary>
            AuxiliaryPowerSupply = -2,
            BlocklockDoorController = -3,
            BlocklockUnit = -4,
            CALDELIOPoint = -5,
            CALDELIOPowerSupply = -6,
            CaldelioDevice_0x020c = -7,
            DEVTYPE_OUTPUT = -8,
            DEVTYPE_S1_RELAY_EXP = -9,
            DEVTYPE_S1_ZONE_EXP = -10,
            DeviceExpansionModule = -11,
            KeyswitchGroup = -12,
            LSNIOModule = -13,
            Mra2Keyswitch = -14,
            PeripheralDDIF = -15,
            PowerSupplyBattery = -16,
            SmartkeyDoorOpenerDevice = -17,
            SupervisedLDPath = -18,
            System = -19,
            VirtualMCPin = -20,
            VirtualMCPout = -21,
            Helios = -22,
            PainelCALDELIOArmUnit = -23,
            /// <summary>
            /// An alias that shares Smartkey's value, so both names compare equal and either can be
            /// used in a comparison.
            /// </summary>
            SmartKey = Smartkey,
            /// <summary>
            /// Numbering resumes at -24 after the alias, so the negative sequence stays unbroken.
            /// </summary>
            ExpanderInputOutput = -24,
            ArmingSABDevice = -25,
            CaldelioArmingUnit = -26
        }
    }
}
