using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Resources;
using Ixdalin.Utilities;
using Ixdalin.MAP.Core;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	#region NKS100Device

	/// <summary>
	/// Represents NKS 100.
	/// </summary>
	/// <remarks>
	/// Compatibility notes:
	/// - Supervision of Temperature is not supported here.
	/// - Installation Space is supported with slight difference: engineers can select 5 entries in predefined List
	///		and CUSTOM entry. In case of CUSTOM selection new properties will appear for editing:
	///			- Integration Type
	///			- Upper Limit
	///			- Lower Limit
	///			- Lead Time
	///			- Attack Counter
	/// </remarks>
    public class NKS100Device : PointDevice, ILSNDevice, ICaldelioSeismic, IContainsManagedItems
	{
		#region Private Fields

		/// <summary>
		/// This is a fixed loop current figure for this model. LoopCurrent always returns it,
		/// whatever is assigned.
		/// </summary>
		private const decimal LoopCurrentConsumption = 1.50m;

		private NKS100InstallationPlaceTypes m_InstallationPlace;
		private NKS100SensitivityTypes m_Sensitivity;
		private NKS100IntegrationTypeTypes m_IntegrationType;
		private NKS100IntegrationTypes m_UpIntegration;
		private NKS100IntegrationTypes m_DownIntegration;
		private YesNoTypes m_LeadTime;
		private YesNoTypes m_AttackCounter;
		/// <summary>
		/// This defaults to Yes, while the other YesNo fields in this class start at the enum
		/// default.
		/// </summary>
		private YesNoTypes m_TemperatureSupervision = YesNoTypes.Yes;

		#endregion

		#region Constructor

        protected NKS100Device()
            : base()
        {
        }

        public NKS100Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Applying the preset through the property fills integration type, up and down
            // integration, lead time, attack counter and sensitivity. The protected constructor
            // skips this, so those fields keep their declared or enum default values until
            // something assigns them.
            InstallationPlace = NKS100InstallationPlaceTypes.ConcreteBrickWall;
        }

		#endregion

		#region Properties

        /// <summary>
        /// Gets or sets a flag that describes is TemperatureSupervision enable or disable.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [temperature supervision]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public virtual YesNoTypes TemperatureSupervision
        {
            // The enum property is hidden from the grid and edited through
            // TemperatureSupervisionString. Both read and write the same field.
            get { return this.m_TemperatureSupervision; }
            set { this.m_TemperatureSupervision = value; }
        }
        /// <summary>
        /// The string twin is what the property grid shows as a drop-down list. It is excluded from
        /// XML so the value is written only once, through the enum property.
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string TemperatureSupervisionString
        {
            // Conversion is delegated to YesNoOptions, so the grid text and the stored enum stay
            // in step only as far as that helper's mapping goes.
            get { return YesNoOptions.ConvertToString(this.m_TemperatureSupervision); }
            set { this.m_TemperatureSupervision = YesNoOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets Installation Place type.
        /// </summary>
        /// <value>
        /// Type of installation place.
        /// </value>
        [Browsable(false)]
        public virtual NKS100InstallationPlaceTypes InstallationPlace
        {
            get { return m_InstallationPlace; }
            set
            {
                // The place is stored before the switch, so a value with no case is still kept. In
                // that case every dependent field keeps its previous value.
                m_InstallationPlace = value;
                // Each case overwrites all five detail fields and Sensitivity. Assigning
                // InstallationPlace after the detail properties therefore discards them. Anything
                // restoring a device must set the place first and the details after it, or the
                // stored details are replaced by the preset.
                switch (m_InstallationPlace)
                {
                    // Custom starts from the slowest constant profile with high sensitivity. The
                    // detail properties are then expected to be edited one by one.
                    case NKS100InstallationPlaceTypes.Custom:
                        m_IntegrationType = NKS100IntegrationTypeTypes.Constant;
                        m_UpIntegration = NKS100IntegrationTypes.Slow;
                        m_DownIntegration = NKS100IntegrationTypes.Slow;
                        m_LeadTime = YesNoTypes.No;
                        m_AttackCounter = YesNoTypes.No;
						// Sensitivity goes through its property while the other values are written
						// to fields. Any logic added to the Sensitivity setter therefore also runs
						// when a preset is applied.
						Sensitivity = NKS100SensitivityTypes.High;
                        break;
                    // This is the preset used by the public constructor for new devices.
                    case NKS100InstallationPlaceTypes.ConcreteBrickWall:
                        m_IntegrationType = NKS100IntegrationTypeTypes.Dynamic;
                        m_UpIntegration = NKS100IntegrationTypes.Fast;
                        m_DownIntegration = NKS100IntegrationTypes.Slow;
                        m_LeadTime = YesNoTypes.No;
                        m_AttackCounter = YesNoTypes.No;
						Sensitivity = NKS100SensitivityTypes.Low;
                        break;
                    case NKS100InstallationPlaceTypes.SteelModularVault:
                        m_IntegrationType = NKS100IntegrationTypeTypes.Constant;
                        m_UpIntegration = NKS100IntegrationTypes.Slow;
                        m_DownIntegration = NKS100IntegrationTypes.Slow;
                        m_LeadTime = YesNoTypes.No;
                        m_AttackCounter = YesNoTypes.No;
						Sensitivity = NKS100SensitivityTypes.Low;
                        break;
                    // This case and DayNightDeposit are the only presets that turn on lead time
                    // and attack counter.
                    case NKS100InstallationPlaceTypes.ArmoredStrongboxGAA:
                        m_IntegrationType = NKS100IntegrationTypeTypes.Constant;
                        m_UpIntegration = NKS100IntegrationTypes.Slow;
                        m_DownIntegration = NKS100IntegrationTypes.Slow;
                        m_LeadTime = YesNoTypes.Yes;
                        m_AttackCounter = YesNoTypes.Yes;
						Sensitivity = NKS100SensitivityTypes.Medium;
                        break;
                    case NKS100InstallationPlaceTypes.DayNightDeposit:
                        m_IntegrationType = NKS100IntegrationTypeTypes.Constant;
                        m_UpIntegration = NKS100IntegrationTypes.Slow;
                        m_DownIntegration = NKS100IntegrationTypes.Fast;
                        m_LeadTime = YesNoTypes.Yes;
                        m_AttackCounter = YesNoTypes.Yes;
						Sensitivity = NKS100SensitivityTypes.VeryLow;
                        break;
                }
            }
        }
        [TypeConverter(typeof(NKS100InstallationPlaceConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string InstallationPlaceString
        {
            get { return NKS100InstallationPlaceOptions.ConvertToString(InstallationPlace); }
            // A grid edit goes through InstallationPlace, so picking a place from the list
            // immediately replaces the detail values with that place's preset.
            set { InstallationPlace = NKS100InstallationPlaceOptions.ConvertFromString(value); }
        }

		/// <summary>
		/// Gets or sets the Sensitivity.
		/// </summary>
		/// <value>The Sensitivity.</value>
		[Browsable(false)]
		public virtual NKS100SensitivityTypes Sensitivity
		{
			get
			{
				return m_Sensitivity;
			}
			set
			{
				m_Sensitivity = value;
			}
		}
        [TypeConverter(typeof(NKS100SensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            get { return NKS100SensitivityOptions.ConvertToString(m_Sensitivity); }
            // This writes the field directly, bypassing the Sensitivity property setter. Nothing
            // here ties it back to InstallationPlace, so a later change of place overwrites it.
            set { m_Sensitivity = NKS100SensitivityOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets a flag identifies that LoopCurrent is read-only for NKS100Device device.
        /// </summary>
		[ReadOnly(true)]
		public decimal LoopCurrent
		{
			get
			{
				return LoopCurrentConsumption;
			}
			// Assignments are discarded on purpose. The value is fixed per model, and the grid
			// also shows the property as read-only.
			set
			{
			}
		}

		/// <summary>
		/// Gets the CALDELIO device category type.
		/// </summary>
		/// <value>
		/// The CALDELIO device category type.
		/// </value>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			// The category is fixed per class. It is Seismic here, Dual for the motion detectors
			// and Universal for the standard devices.
			get { return CALDELIODeviceCategoryTypes.Seismic; }
		}

        /// <summary>
        /// Gets the Integration Type.
        /// </summary>
        /// <value>The Integration Type.</value>
        [Browsable(false)]
        public virtual NKS100IntegrationTypeTypes IntegrationType
        {
            get
            {
                return m_IntegrationType;
            }
            set
            {
                m_IntegrationType = value;
            }
        }
        [TypeConverter(typeof(NKS100IntegrationTypeConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string IntegrationTypeString
        {
            get { return NKS100IntegrationTypeOptions.ConvertToString(m_IntegrationType); }
            set { m_IntegrationType = NKS100IntegrationTypeOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets the Up Integration.
        /// </summary>
        /// <value>The Up Integration.</value>
        [Browsable(false)]
        public virtual NKS100IntegrationTypes UpIntegration
        {
            get
            {
                return m_UpIntegration;
            }
            set
            {
                m_UpIntegration = value;
            }
        }
        [TypeConverter(typeof(NKS100IntegrationConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string UpIntegrationString
        {
            get { return NKS100IntegrationOptions.ConvertToString(m_UpIntegration); }
            set { m_UpIntegration = NKS100IntegrationOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets the Down Integration.
        /// </summary>
        /// <value>The Down Integration.</value>
        [Browsable(false)]
        public virtual NKS100IntegrationTypes DownIntegration
        {
            get
            {
                return m_DownIntegration;
            }
            set
            {
                m_DownIntegration = value;
            }
        }
        [TypeConverter(typeof(NKS100IntegrationConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string DownIntegrationString
        {
            get { return NKS100IntegrationOptions.ConvertToString(m_DownIntegration); }
            set { m_DownIntegration = NKS100IntegrationOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets the Lead Time.
        /// </summary>
        /// <value>The Lead Time.</value>
        [Browsable(false)]
        public virtual YesNoTypes LeadTime
        {
            get
            {
                return m_LeadTime;
            }
            set
            {
                m_LeadTime = value;
            }
        }
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string LeadTimeString
        {
            get
            { 
                return YesNoOptions.ConvertToString(m_LeadTime); 
            }
            set
            {
                m_LeadTime = YesNoOptions.ConvertFromString(value);           
            }
        }

        /// <summary>
        /// Gets the Attack Counter.
        /// </summary>
        /// <value>The Attack Counter.</value>
        [Browsable(false)]
        public virtual YesNoTypes AttackCounter
        {
            get
            {
                return m_AttackCounter;
            }
            set
            {
                m_AttackCounter = value;
            }
        }
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AttackCounterString
        {
            get
            {
                return YesNoOptions.ConvertToString(m_AttackCounter);
            }          
            set
            {
                m_AttackCounter = YesNoOptions.ConvertFromString(value);
            }
        }
        /// <summary>
        /// Get/Set ManagedItemCount.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            // The count is computed on every read by the helper and never cached. It reflects the
            // current state of the device.
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }
        #endregion

		#region Overrides
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Every device class in this file returns 1, so this value alone does not tell the
            // models apart.
            get { return 1; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }

        /// <summary>
        /// Loop bus ports are attached directly through ConnectToPort. Any other port type falls
        /// back to the base class behaviour.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
		#endregion
    }

	#endregion

	#region UP370Device

	/// <summary>
	/// Represents UP370 device.
	/// </summary>
	public class UP370Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
	{
		#region Private Fields

		/// <summary>
		/// This is a fixed loop current figure for UP370. It is returned unchanged by LoopCurrent.
		/// </summary>
		private const decimal LoopCurrentConsumption = 2.43m;

		/// <summary>
		/// These are the defaults for a new UP370. Only the fields with initialisers differ from
		/// the enum defaults.
		/// </summary>
		private UP370SensitivityTypes m_Sensitivity = UP370SensitivityTypes.Medium10Meter;
		private UP370AntimaskSensitivityTypes m_AntimaskSensitivity = UP370AntimaskSensitivityTypes.Standard;
		/// <summary>
		/// There is no initialiser, so this starts at the enum default value.
		/// </summary>
		private YesNoTypes m_AntimaskLatched;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the Sensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual UP370SensitivityTypes Sensitivity
		{
			get
			{
				return m_Sensitivity;
			}
			set
			{
				m_Sensitivity = value;
			}
		}
        [TypeConverter(typeof(UP370SensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            get { return UP370SensitivityOptions.ConvertToString(m_Sensitivity); }
            set { m_Sensitivity = UP370SensitivityOptions.ConvertFromString(value); }
        }
		/// <summary>
		/// Gets or sets AntimaskSensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual UP370AntimaskSensitivityTypes AntimaskSensitivity
		{
			get
			{
				return m_AntimaskSensitivity;
			}
			set
			{
				m_AntimaskSensitivity = value;
			}
		}
        [TypeConverter(typeof(UP370AntimaskSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskSensitivityString
        {
            get { return UP370AntimaskSensitivityOptions.ConvertToString(m_AntimaskSensitivity); }
            set { m_AntimaskSensitivity = UP370AntimaskSensitivityOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets if the antimask device can be reset from the panel.
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes AntimaskLatched
        {
            get
            {
                return m_AntimaskLatched;
            }
            set
            {
                m_AntimaskLatched = value;
            }
        }
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskLatchedString
        {
            get { return YesNoOptions.ConvertToString(m_AntimaskLatched); }
            set { m_AntimaskLatched = YesNoOptions.ConvertFromString(value); }
        }

		/// <summary>
		/// Gets a flag identifies that LoopCurrent is read-only for UP370 device.
		/// </summary>
		[ReadOnly(true)]
		public decimal LoopCurrent
		{
			get
			{
				return LoopCurrentConsumption;
			}
			// Assigned values are ignored. The current always comes from LoopCurrentConsumption.
			set
			{
			}
		}

		/// <summary>
		/// Gets the CALDELIO device category type.
		/// </summary>
		/// <value>
		/// The CALDELIO device category type.
		/// </value>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			get { return CALDELIODeviceCategoryTypes.Dual; }
		}
		/// <summary>
		/// Get/Set ManagedItemCount.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// For serialization purpose only
		/// </summary>
		protected UP370Device()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UP370Device"/> class.
		/// </summary>
		/// <param name="name">The device name.</param>
		/// <param name="panel">The panel device belongs to.</param>
		public UP370Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

		#endregion

		#region Overrides
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 1; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }
		/// <summary>
		/// Gets a value indicating whether this device needs reset command.
		/// </summary>
		/// <value>
		/// <c>true</c> if [needs reset command]; otherwise, <c>false</c>.
		/// </value>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				// This is always true for this model, regardless of the antimask settings.
				return true;
			}
		}

        /// <summary>
        /// Loop bus ports attach directly. Other ports use the base implementation.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

		#endregion
	}

	#endregion

	#region UP350Device

	/// <summary>
	/// Represents UP350 device.
	/// </summary>
	public class UP350Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
    {
		#region Private Fields

		/// <summary>
		/// This is a fixed loop current figure for UP350. It is the highest constant in this file,
		/// at 3.60 against 2.43 and 1.50.
		/// </summary>
		private const decimal LoopCurrentConsumption = 3.60m;

        /// <summary>
        /// A new UP350 starts with low sensitivity.
        /// </summary>
        private UP350SensitivityTypes m_Sensitivity = UP350SensitivityTypes.Low;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the Sensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual UP350SensitivityTypes Sensitivity
		{
			get
			{
				return m_Sensitivity;
			}
			set
			{
				m_Sensitivity = value;
			}
		}
        [TypeConverter(typeof(UP350SensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            get { return UP350SensitivityOptions.ConvertToString(m_Sensitivity); }
            set { m_Sensitivity = UP350SensitivityOptions.ConvertFromString(value); }
        }
		
		/// <summary>
		/// Gets a flag identifies that LoopCurrent is read-only for UP350 device.
		/// </summary>
		[ReadOnly(true)]
		public decimal LoopCurrent
		{
			get
			{
				return LoopCurrentConsumption;
			}
			// Assignments are ignored. The value is fixed for this model.
			set
			{
			}
		}

		/// <summary>
		/// Gets the CALDELIO device category type.
		/// </summary>
		/// <value>
		/// The CALDELIO device category type.
		/// </value>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			get { return CALDELIODeviceCategoryTypes.Dual; }
		}
		/// <summary>
		/// Get/Set ManagedItemCount.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}



		#endregion

		#region Constructors

		/// <summary>
		/// For serialization purpose only
		/// </summary>
		protected UP350Device()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UP350Device"/> class.
		/// </summary>
		/// <param name="name">The device name.</param>
		/// <param name="panel">The panel device belongs to.</param>
		public UP350Device(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
		}

		#endregion

		#region Overrides
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 1; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
        {
            get { return "Point"; }
        }

		/// <summary>
		/// Gets a value indicating whether this device needs reset command.
		/// </summary>
		/// <value>
		/// <c>true</c> if [needs reset command]; otherwise, <c>false</c>.
		/// </value>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				// This is always true for this model.
				return true;
			}
		}

        /// <summary>
        /// Loop bus ports attach directly. Other ports use the base implementation.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

		#endregion
	}

	#endregion

    #region StdIntr56Device

	/// <summary>
	/// Represents new Standard Intrusion versions: 5.4, 5.5, 5.6
	/// </summary>
    public class StdIntr56Device : PointDevice, ILSNDevice, ICaldelioStandardDevice, IContainsManagedItems
    {
		#region Private Fields

		/// <summary>
		/// These are the defaults for a new device. Magnetic switch and microwave/ultrasonic modes
		/// start on Yes, while PIR and antimask start at the enum default.
		/// </summary>
		private StdIntrSensitivityTypes m_Sensitivity = StdIntrSensitivityTypes.Level4;
		private YesNoTypes m_MagneticSwitchMode = YesNoTypes.Yes;
		private YesNoTypes m_MicrowaveUltrasonicMode = YesNoTypes.Yes;
		private YesNoTypes m_PIRMode;
		private YesNoTypes m_AntimaskMode;
		private StdIntrAntimaskSensitivityTypes m_AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard;
		private YesNoTypes m_AntimaskLatched;
		/// <summary>
		/// The chip current starts from whatever the options helper maps an empty selection to.
		/// LoopCurrent is derived from this field.
		/// </summary>
		private CaldelioChipCurrentTypes m_CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString("");

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the Sensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual StdIntrSensitivityTypes Sensitivity
		{
			get
			{
				return m_Sensitivity;
			}
			set
			{
				m_Sensitivity = value;
			}
		}
        [TypeConverter(typeof(StdIntrSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            // This goes through the Sensitivity property rather than the field, so any logic added
            // to that setter also applies to grid edits.
            get { return StdIntrSensitivityOptions.ConvertToString(Sensitivity); }
            set { Sensitivity = StdIntrSensitivityOptions.ConvertFromString(value); }
        }

		/// <summary>
		/// Gets or sets MagneticSwitchMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes MagneticSwitchMode
		{
			get
			{
				return m_MagneticSwitchMode;
			}
			set
			{
				m_MagneticSwitchMode = value;
			}
		}

		/// <summary>
		/// Gets or sets MicrowaveUltrasonicMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes MicrowaveUltrasonicMode
		{
			get
			{
				return m_MicrowaveUltrasonicMode;
			}
			set
			{
				m_MicrowaveUltrasonicMode = value;
			}
		}

		/// <summary>
		/// Gets or sets PIRMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes PIRMode
		{
			get
			{
				return m_PIRMode;
			}
			set
			{
				m_PIRMode = value;
			}
		}
		/// <summary>
		/// Gets or sets AntimaskMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes AntimaskMode
		{
			get
			{
				return m_AntimaskMode;
			}
			set
			{
				m_AntimaskMode = value;
			}
		}
		/// <summary>
		/// Gets or sets AntimaskSensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual StdIntrAntimaskSensitivityTypes AntimaskSensitivity
		{
			get
			{
				return m_AntimaskSensitivity;
			}
			set
			{
				m_AntimaskSensitivity = value;
			}
		}

		/// <summary>
		/// Gets or sets if the antimask device can be reset from the panel.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes AntimaskLatched
		{
			get
			{
				return m_AntimaskLatched;
			}
			set
			{
				m_AntimaskLatched = value;
			}
		}

		/// <summary>
		/// Gets or sets CaldelioChipCurrent.
		/// </summary>
		[Browsable(false)]
		public virtual CaldelioChipCurrentTypes CaldelioChipCurrent 
		{
			get
			{
				return m_CaldelioChipCurrent;
			}
			set
			{
				// The field is assigned only when the value differs. An assignment of the same
				// value leaves it untouched.
				if (m_CaldelioChipCurrent != value)
				{
					m_CaldelioChipCurrent = value;
				}
			}
		}
        [TypeConverter(typeof(CaldelioChipCurrentConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string CaldelioChipCurrentString
        {
            get { return CaldelioChipCurrentOptions.ConvertToString(CaldelioChipCurrent); }
            // A grid edit passes through the CaldelioChipCurrent setter, which changes the value
            // returned by LoopCurrent.
            set { CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString(value); }
        }

		#endregion

		#region Overrides
		/// <summary>
		/// Gets a value indicating whether this device needs reset command.
		/// </summary>
		/// <value>
		/// <c>true</c> if [needs reset command]; otherwise, <c>false</c>.
		/// </value>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region ICaldelioStandardDevice Members
		/// <summary>
		/// Gets a flag identifies that LoopCurrent is read-only for Standard Intrusion device.
		/// </summary>
		[Browsable(false)]
		public decimal LoopCurrent
		{
			get
			{
				// Unlike the fixed-current models, the loop current depends on the selected chip
				// current. It is converted to a decimal on every read.
				return CaldelioChipCurrentOptions.ConvertToDecimal(m_CaldelioChipCurrent);
			}
			// Assigned values are ignored. To change the current, select a different
			// CaldelioChipCurrent.
			set
			{
			}
		}
		#endregion
		/// <summary>
		/// Gets the CALDELIO device category type.
		/// </summary>
		/// <value>
		/// The CALDELIO device category type.
		/// </value>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			// The standard devices report the Universal category.
			get { return CALDELIODeviceCategoryTypes.Universal; }
		}

		/// <summary>
		/// Get/Set ManagedItemCount.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			// The count is recalculated on each read.
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}

		#region Constructors

		/// <summary>
		/// For serialization purpose only
		/// </summary>
		protected StdIntr56Device()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StdIntr56Device"/> class.
		/// </summary>
		/// <param name="name">The device name.</param>
		/// <param name="panel">The panel device belongs to.</param>
		public StdIntr56Device(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
		}

		#endregion

		#region Overrides
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // This is the same identifier as every other class in this file.
            get { return 1; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
        {
            get { return "Point"; }
        }

        /// <summary>
        /// Loop bus ports attach directly. Other ports use the base implementation.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

		#endregion
    }

	#endregion

    #region StdIntr55Device

	/// <summary>
	/// Represents new Standard Intrusion versions: 5.5
	/// </summary>
	public class StdIntr55Device : PointDevice, ILSNDevice, ICaldelioStandardDevice, IContainsManagedItems
    {
		#region Private Fields

		/// <summary>
		/// The defaults match StdIntr56Device. PIR starts at the enum default here.
		/// </summary>
		private StdIntrSensitivityTypes m_Sensitivity = StdIntrSensitivityTypes.Level4;
		private YesNoTypes m_MagneticSwitchMode = YesNoTypes.Yes;
		private YesNoTypes m_MicrowaveUltrasonicMode = YesNoTypes.Yes;
		private YesNoTypes m_PIRMode;
		private YesNoTypes m_AntimaskMode;
		private StdIntrAntimaskSensitivityTypes m_AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard;
		private YesNoTypes m_AntimaskLatched;
		/// <summary>
		/// The starting chip current comes from the helper's mapping of an empty selection.
		/// LoopCurrent is derived from it.
		/// </summary>
		private CaldelioChipCurrentTypes m_CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString("");

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the Sensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual StdIntrSensitivityTypes Sensitivity
		{
			get
			{
				return m_Sensitivity;
			}
			set
			{
				m_Sensitivity = value;
			}
		}
        [TypeConverter(typeof(StdIntrSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            get { return StdIntrSensitivityOptions.ConvertToString(Sensitivity); }
            set { Sensitivity = StdIntrSensitivityOptions.ConvertFromString(value); }
        }

		/// <summary>
		/// Gets or sets MagneticSwitchMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes MagneticSwitchMode
		{
			get
			{
				return m_MagneticSwitchMode;
			}
			set
			{
				m_MagneticSwitchMode = value;
			}
		}

		/// <summary>
		/// Gets or sets MicrowaveUltrasonicMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes MicrowaveUltrasonicMode
		{
			get
			{
				return m_MicrowaveUltrasonicMode;
			}
			set
			{
				m_MicrowaveUltrasonicMode = value;
			}
		}

		/// <summary>
		/// Gets or sets PIRMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes PIRMode
		{
			get
			{
				return m_PIRMode;
			}
			set
			{
				m_PIRMode = value;
			}
		}
		/// <summary>
		/// Gets or sets AntimaskMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes AntimaskMode
		{
			get
			{
				return m_AntimaskMode;
			}
			set
			{
				m_AntimaskMode = value;
			}
		}
		/// <summary>
		/// Gets or sets AntimaskSensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual StdIntrAntimaskSensitivityTypes AntimaskSensitivity
		{
			get
			{
				return m_AntimaskSensitivity;
			}
			set
			{
				m_AntimaskSensitivity = value;
			}
		}
        [TypeConverter(typeof(StdIntrAntimaskSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskSensitivityString
        {
            get { return StdIntrAntimaskSensitivityOptions.ConvertToString(AntimaskSensitivity); }
            // This goes through the AntimaskSensitivity property, so setter logic also applies to
            // grid edits.
            set { AntimaskSensitivity = StdIntrAntimaskSensitivityOptions.ConvertFromString(value); }
        }

		/// <summary>
		/// Gets or sets if the antimask device can be reset from the panel.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes AntimaskLatched
		{
			get
			{
				return m_AntimaskLatched;
			}
			set
			{
				m_AntimaskLatched = value;
			}
		}

		/// <summary>
		/// Gets or sets CaldelioChipCurrent.
		/// </summary>
		[Browsable(false)]
		public virtual CaldelioChipCurrentTypes CaldelioChipCurrent 
		{
			get
			{
				return m_CaldelioChipCurrent;
			}
			set
			{
				// The field is assigned only when the value changes.
				if (m_CaldelioChipCurrent != value)
				{
					m_CaldelioChipCurrent = value;
				}
			}
		}
        [TypeConverter(typeof(CaldelioChipCurrentConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string CaldelioChipCurrentString
        {
            get { return CaldelioChipCurrentOptions.ConvertToString(CaldelioChipCurrent); }
            set { CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString(value); }
        }

		#endregion
		#region Overrides
		/// <summary>
		/// Gets a value indicating whether this device needs reset command.
		/// </summary>
		/// <value>
		/// <c>true</c> if [needs reset command]; otherwise, <c>false</c>.
		/// </value>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region ICaldelioStandardDevice Members
		/// <summary>
		/// Gets a flag identifies that LoopCurrent is read-only for Standard Intrusion device.
		/// </summary>
		[Browsable(false)]
		public decimal LoopCurrent
		{
			get
			{
				// The loop current follows the chosen chip current and is recomputed on each read.
				return CaldelioChipCurrentOptions.ConvertToDecimal(m_CaldelioChipCurrent);
			}
		}
		#endregion
		/// <summary>
		/// Gets the CALDELIO device category type.
		/// </summary>
		/// <value>
		/// The CALDELIO device category type.
		/// </value>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			get { return CALDELIODeviceCategoryTypes.Universal; }
		}

		#region Constructors

		/// <summary>
		/// For serialization purpose only
		/// </summary>
		protected StdIntr55Device()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StdIntr55Device"/> class.
		/// </summary>
		/// <param name="name">The device name.</param>
		/// <param name="panel">The panel device belongs to.</param>
		public StdIntr55Device(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
		}

		#endregion
		[Browsable(false)]
		public override byte DeviceTypeIdentifier
        {
            get { return 1; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
        {
            get { return "Point"; }
        }
        /// <summary>
        /// Loop bus ports attach directly. Other ports use the base implementation.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
		/// <summary>
		/// Get/Set ManagedItemCount.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			// The count is computed by the helper on each read.
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}
	}

	#endregion

    #region StdIntr54Device

	/// <summary>
	/// Represents new the Standrad Intrusion versions: 5.4
	/// </summary>
	public class StdIntr54Device : PointDevice, ILSNDevice, ICaldelioStandardDevice, IContainsManagedItems
    {
		#region Private Fields

		private StdIntrSensitivityTypes m_Sensitivity = StdIntrSensitivityTypes.Level4;
		private YesNoTypes m_MagneticSwitchMode = YesNoTypes.Yes;
		private YesNoTypes m_MicrowaveUltrasonicMode = YesNoTypes.Yes;
		/// <summary>
		/// Unlike the 5.5 and 5.6 classes, PIR mode starts on Yes for this version.
		/// </summary>
		private YesNoTypes m_PIRMode = YesNoTypes.Yes;
		private YesNoTypes m_AntimaskMode;
		private StdIntrAntimaskSensitivityTypes m_AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard;
		private YesNoTypes m_AntimaskLatched;
		/// <summary>
		/// The initial chip current comes from the helper's mapping of an empty selection. It
		/// drives LoopCurrent.
		/// </summary>
		private CaldelioChipCurrentTypes m_CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString("");

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the Sensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual StdIntrSensitivityTypes Sensitivity
		{
			get
			{
				return m_Sensitivity;
			}
			set
			{
				m_Sensitivity = value;
			}
		}
        [TypeConverter(typeof(StdIntrSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            get { return StdIntrSensitivityOptions.ConvertToString(Sensitivity); }
            set { Sensitivity = StdIntrSensitivityOptions.ConvertFromString(value); }
        }

		/// <summary>
		/// Gets or sets MagneticSwitchMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes MagneticSwitchMode
		{
			get
			{
				return m_MagneticSwitchMode;
			}
			set
			{
				m_MagneticSwitchMode = value;
			}
		}

		/// <summary>
		/// Gets or sets MicrowaveUltrasonicMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes MicrowaveUltrasonicMode
		{
			get
			{
				return m_MicrowaveUltrasonicMode;
			}
			set
			{
				m_MicrowaveUltrasonicMode = value;
			}
		}

		/// <summary>
		/// Gets or sets PIRMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes PIRMode
		{
			get
			{
				return m_PIRMode;
			}
			set
			{
				m_PIRMode = value;
			}
		}
		/// <summary>
		/// Gets or sets AntimaskMode.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes AntimaskMode
		{
			get
			{
				return m_AntimaskMode;
			}
			set
			{
				m_AntimaskMode = value;
			}
		}
		/// <summary>
		/// Gets or sets AntimaskSensitivity.
		/// </summary>
		[Browsable(false)]
		public virtual StdIntrAntimaskSensitivityTypes AntimaskSensitivity
		{
			get
			{
				return m_AntimaskSensitivity;
			}
			set
			{
				m_AntimaskSensitivity = value;
			}
		}

		/// <summary>
		/// Gets or sets if the antimask device can be reset from the panel.
		/// </summary>
		[Browsable(false)]
		public virtual YesNoTypes AntimaskLatched
		{
			get
			{
				return m_AntimaskLatched;
			}
			set
			{
				m_AntimaskLatched = value;
			}
		}

		/// <summary>
		/// Gets or sets CaldelioChipCurrent.
		/// </summary>
		[Browsable(false)]
		public virtual CaldelioChipCurrentTypes CaldelioChipCurrent 
		{
			get
			{
				return m_CaldelioChipCurrent;
			}
			set
			{
				// The field is assigned only when the value differs.
				if (m_CaldelioChipCurrent != value)
				{
					m_CaldelioChipCurrent = value;
				}
			}
		}
        [TypeConverter(typeof(CaldelioChipCurrentConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string CaldelioChipCurrentString
        {
            get { return CaldelioChipCurrentOptions.ConvertToString(CaldelioChipCurrent); }
            set { CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString(value); }
        }
		#endregion

		#region Overrides
		/// <summary>
		/// Gets a value indicating whether this device needs reset command.
		/// </summary>
		/// <value>
		/// <c>true</c> if [needs reset command]; otherwise, <c>false</c>.
		/// </value>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region ICaldelioStandardDevice Members
		/// <summary>
		/// Gets a flag identifies that LoopCurrent is read-only for Standard Intrusion device.
		/// </summary>
		[Browsable(false)]
		public decimal LoopCurrent
		{
			get
			{
				// The loop current follows the selected chip current.
				return CaldelioChipCurrentOptions.ConvertToDecimal(m_CaldelioChipCurrent);
			}
			// Assignments are ignored. Change CaldelioChipCurrent instead.
			set
			{
			}
		}
		#endregion
		/// <summary>
		/// Gets the CALDELIO device category type.
		/// </summary>
		/// <value>
		/// The CALDELIO device category type.
		/// </value>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			get { return CALDELIODeviceCategoryTypes.Universal; }
		}

		#region Constructors

		/// <summary>
		/// For serialization purpose only
		/// </summary>
		protected StdIntr54Device()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StdIntr54Device"/> class.
		/// </summary>
		/// <param name="name">The device name.</param>
		/// <param name="panel">The panel device belongs to.</param>
		public StdIntr54Device(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
		}

		#endregion

		#region Overrides
		[Browsable(false)]
		public override byte DeviceTypeIdentifier
        {
            get { return 1; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
        {
            get { return "Point"; }
        }

        /// <summary>
        /// Loop bus ports attach directly. Other ports use the base implementation.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
		#endregion
		/// <summary>
		/// Get/Set ManagedItemCount.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			// The count is recalculated by the helper on each read.
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}
	}

	#endregion
}
