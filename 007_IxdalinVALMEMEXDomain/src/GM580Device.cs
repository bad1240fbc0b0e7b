/*
 * Models a seismic detector that sits on the CALDELIO loop as a point and keeps its detection
 * settings as fields. Each setting appears twice: once as an enum property hidden from the
 * property grid, and once as a string twin. The string twin is drawn as a drop-down list, skipped
 * by XML serialization, and converted through the matching options class. Assigning
 * InstallationPlace, directly or through its string twin, overwrites the integration, sensitivity
 * and reaction-time settings as one preset, so single edits must come after it. The public
 * constructor applies the ConcreteSteel4m preset, while the protected one leaves the field
 * initializers as they are.
 */
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;
using System.ComponentModel;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Seismic detector on the CALDELIO loop, reported as a point with a fixed loop current draw. Its
	/// detection settings are preset as a group by InstallationPlace.
	/// </summary>
	public class GM580Device : PointDevice, ILSNDevice, ICaldelioSeismic, IContainsManagedItems
	{
		#region Private Members

		/// <summary>
		/// Starts at Yes, and no InstallationPlace preset changes it.
		/// </summary>
		YesNoTypes m_TemperatureSupervision = YesNoTypes.Yes;

		/// <summary>
		/// Holds the last preset chosen; the other settings can be edited afterwards, so they may
		/// no longer match this value.
		/// </summary>
		GM5x0InstallationPlaceTypes m_InstallationPlace;

		/// <summary>
		/// These fields have no initializer, so they hold their enum's zero value until a preset is
		/// applied.
		/// </summary>
		GM5x0SensitivityTypes m_Sensitivity;
		GM5x0RemoteSensitivityTypes m_RemoteSensitivity;
		GM5x0IntegrationTypes m_UpIntegration;
		/// <summary>
		/// These initializers last only when no preset runs, as with the protected constructor; the
		/// public constructor's ConcreteSteel4m preset sets DownIntegration to Standard and keeps
		/// the reaction time at SixtySeconds.
		/// </summary>
		GM5x0IntegrationTypes m_DownIntegration = GM5x0IntegrationTypes.Slow;
		GM5x0ReactionTimeTypes m_ReactionTimeSeconds = GM5x0ReactionTimeTypes.SixtySeconds;

		#endregion

		#region Public Properties

        /// <summary>
        /// Software managed field
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes TemperatureSupervision
        {
            get 
            { 
       			return m_TemperatureSupervision;
            }
            set 
            {
               m_TemperatureSupervision = value;
            } 
        }

        /// <summary>
        /// The property grid edits this string form, and both reads and writes go to the same field
        /// that TemperatureSupervision uses.
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string TemperatureSupervisionString
        {
            get { return YesNoOptions.ConvertToString(m_TemperatureSupervision); }
            set { m_TemperatureSupervision = YesNoOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual GM5x0InstallationPlaceTypes InstallationPlace
		{
			get { return m_InstallationPlace; }
			set
			{
				m_InstallationPlace = value;

				// Every listed place sets both integrations to Standard and RemoteSensitivity to
				// Minimum, so the places differ only in Sensitivity and reaction time. A value
				// that is not listed matches no case and leaves every other setting unchanged. The
				// integrations are written straight to their fields, but the other three settings
				// go through their virtual setters, so any override of those setters runs here.
				switch(m_InstallationPlace)
				{
					// Custom starts from Standard sensitivity with ThirtySeconds, the shortest
					// reaction time of any preset.
					case GM5x0InstallationPlaceTypes.Custom:
						m_UpIntegration = GM5x0IntegrationTypes.Standard;
						m_DownIntegration = GM5x0IntegrationTypes.Standard;
						Sensitivity = GM5x0SensitivityTypes.Standard;
						RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
						ReactionTimeSeconds = GM5x0ReactionTimeTypes.ThirtySeconds;
						break;

					// Steel1point5m takes VeryLow and Steel2m takes Low, and both use TwoMinutes.
					case GM5x0InstallationPlaceTypes.Steel1point5m:
						m_UpIntegration = GM5x0IntegrationTypes.Standard;
						m_DownIntegration = GM5x0IntegrationTypes.Standard;
						Sensitivity = GM5x0SensitivityTypes.VeryLow;
						RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
						ReactionTimeSeconds = GM5x0ReactionTimeTypes.TwoMinutes;
						break;

					case GM5x0InstallationPlaceTypes.Steel2m:
						m_UpIntegration = GM5x0IntegrationTypes.Standard;
						m_DownIntegration = GM5x0IntegrationTypes.Standard;
						Sensitivity = GM5x0SensitivityTypes.Low;
						RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
						ReactionTimeSeconds = GM5x0ReactionTimeTypes.TwoMinutes;
						break;

					// The concrete-steel and SytheticArmor places all use SixtySeconds, and their
					// sensitivity rises in the order listed: Medium, Standard, High, VeryHigh.
					case GM5x0InstallationPlaceTypes.ConcreteSteel2point5m:
						m_UpIntegration = GM5x0IntegrationTypes.Standard;
						m_DownIntegration = GM5x0IntegrationTypes.Standard;
						Sensitivity = GM5x0SensitivityTypes.Medium;
						RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
						ReactionTimeSeconds = GM5x0ReactionTimeTypes.SixtySeconds;
						break;

					case GM5x0InstallationPlaceTypes.ConcreteSteel4m:
						m_UpIntegration = GM5x0IntegrationTypes.Standard;
						m_DownIntegration = GM5x0IntegrationTypes.Standard;
						Sensitivity = GM5x0SensitivityTypes.Standard;
						RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
						ReactionTimeSeconds = GM5x0ReactionTimeTypes.SixtySeconds;
						break;

					case GM5x0InstallationPlaceTypes.SytheticArmor1point5m:
						m_UpIntegration = GM5x0IntegrationTypes.Standard;
						m_DownIntegration = GM5x0IntegrationTypes.Standard;
						Sensitivity = GM5x0SensitivityTypes.High;
						RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
						ReactionTimeSeconds = GM5x0ReactionTimeTypes.SixtySeconds;
						break;

					case GM5x0InstallationPlaceTypes.SytheticArmor2m:
						m_UpIntegration = GM5x0IntegrationTypes.Standard;
						m_DownIntegration = GM5x0IntegrationTypes.Standard;
						Sensitivity = GM5x0SensitivityTypes.VeryHigh;
						RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
						ReactionTimeSeconds = GM5x0ReactionTimeTypes.SixtySeconds;
						break;
				}
			}
		}

		[TypeConverter(typeof(GM5x0InstallationPlaceConverter))]
		[PropertyFeel("list")]
		[XmlIgnore]
		public virtual string InstallationPlaceString
		{
			get { return GM5x0InstallationPlaceOptions.ConvertToString(m_InstallationPlace); }
			// The setter goes through InstallationPlace rather than the field, so choosing a place
			// in the property grid also applies its preset.
			set { InstallationPlace = GM5x0InstallationPlaceOptions.ConvertFromString(value); }
		}

		[Browsable(false)]
		public virtual GM5x0SensitivityTypes Sensitivity
		{
			get { return m_Sensitivity; }
			// A plain store: setting Sensitivity does not change InstallationPlace or any other
			// setting.
			set { m_Sensitivity = value; }
		}

		[TypeConverter(typeof(GM5x0SensitivityConverter))]
		[PropertyFeel("list")]
		[XmlIgnore]
		public virtual string SensitivityString
		{
			get { return GM5x0SensitivityOptions.ConvertToString(m_Sensitivity); }
			set { m_Sensitivity = GM5x0SensitivityOptions.ConvertFromString(value); }
		}

		[Browsable(false)]
		public virtual GM5x0RemoteSensitivityTypes RemoteSensitivity
		{
			get { return m_RemoteSensitivity; }
			set { m_RemoteSensitivity = value; }
		}

		[TypeConverter(typeof(GM5x0RemoteSensitivityConverter))]
		[PropertyFeel("list")]
		[XmlIgnore]
		public virtual string RemoteSensitivityString
		{
			get { return GM5x0RemoteSensitivityOptions.ConvertToString(m_RemoteSensitivity); }
			set { m_RemoteSensitivity = GM5x0RemoteSensitivityOptions.ConvertFromString(value); }
		}

		[Browsable(false)]
		public virtual GM5x0IntegrationTypes UpIntegration
		{
			get { return m_UpIntegration; }
			set { m_UpIntegration = value; }
		}

		[TypeConverter(typeof(GM5x0IntegrationConverter))]
		[PropertyFeel("list")]
		[XmlIgnore]
		public virtual string UpIntegrationString
		{
			get { return GM5x0IntegrationOptions.ConvertToString(m_UpIntegration); }
			set { m_UpIntegration = GM5x0IntegrationOptions.ConvertFromString(value); }
		}

		[Browsable(false)]
		public virtual GM5x0IntegrationTypes DownIntegration
		{
			get { return m_DownIntegration; }
			set { m_DownIntegration = value; }
		}

		[TypeConverter(typeof(GM5x0IntegrationConverter))]
		[PropertyFeel("list")]
		[XmlIgnore]
		public virtual string DownIntegrationString
		{
			get { return GM5x0IntegrationOptions.ConvertToString(m_DownIntegration); }
			set { m_DownIntegration = GM5x0IntegrationOptions.ConvertFromString(value); }
		}

		[Browsable(false)]
		public virtual GM5x0ReactionTimeTypes ReactionTimeSeconds
		{
			get { return m_ReactionTimeSeconds; }
			set { m_ReactionTimeSeconds = value; }
		}

		[TypeConverter(typeof(GM5x0ReactionTimeConverter))]
		[PropertyFeel("list")]
		[XmlIgnore]
		public virtual string ReactionTimeSecondsString
		{
			get { return GM5x0ReactionTimeOptions.ConvertToString(m_ReactionTimeSeconds); }
			set { m_ReactionTimeSeconds = GM5x0ReactionTimeOptions.ConvertFromString(value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor - uses base class constructor.
		/// </summary>
		protected GM580Device():base()
		{
		}

		/// <summary>
		/// General constructor is public
		/// </summary>
		/// <param name="name">Name of the object instance.</param>
		/// <param name="panel">Security panel that the object instance belongs to.</param>
		public GM580Device(string name, MapSecurityPanel panel) : base(name, panel)
		{
			// Applies the ConcreteSteel4m preset: Standard integrations and sensitivity, Minimum
			// remote sensitivity, and SixtySeconds.
			InstallationPlace = GM5x0InstallationPlaceTypes.ConcreteSteel4m;

		}

		#endregion

		#region ILSNDevice Members

	    [ReadOnly(true)]
		public decimal LoopCurrent
		{
			get
			{
				return LoopCurrentConsumption;
			}
			// The assigned value is discarded, so LoopCurrent always reads 2.43.
			set
			{
				// Read-only field.
			}
		}

		/// <summary>
		/// Read-only.
		/// </summary>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			get
			{
				return CALDELIODeviceCategoryTypes.Seismic;
			}
		}
		#endregion

        #region IContainsManagedItems Members

        /// <summary>
        /// Get the number of managed items this device has
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            // ManagedItemHelper works out the count from this device.
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

	    #region Inherited Members

	    [Browsable(false)]
		public override byte DeviceTypeIdentifier
		{
            // Reports 1, the same identifier that EMK36Device returns.
            get { return 1; }
		}

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
		{
			get { return "Point"; }
		}

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            // Returns true no matter how the detector is set up.
            get { return true; }
        }

		/// <summary>
		/// CALDELIO ports take the device directly, and any other port kind falls back to the base
		/// connection rules.
		/// </summary>
		public override void ConnectTo(Port port)
		{
			// A CALDELIOPort, or any subclass of it, is attached through ConnectToPort.
			if(port is CALDELIOPort)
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
		/// Datasheet listed current draw for the module.  It may not be this value if enhancements have been made.
		/// </summary>
		private const decimal LoopCurrentConsumption = 2.43M;

	}
}
