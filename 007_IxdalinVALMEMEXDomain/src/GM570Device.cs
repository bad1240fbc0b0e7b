using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents a point.
    /// </summary>
    public class GM570Device : PointDevice, ILSNDevice, ICaldelioSeismic, IContainsManagedItems
    {
        /// <summary>
        /// No initializer, so until the constructor sets a place this holds the enum default.
        /// </summary>
        private GM5x0InstallationPlaceTypes m_InstallationPlace;

        private YesNoTypes m_TemperatureSupervision = YesNoTypes.Yes;

        private GM5x0SensitivityTypes m_Sensitivity;

        private GM5x0RemoteSensitivityTypes m_RemoteSensitivity;

        private GM5x0IntegrationTypes m_UpIntegration;

        /// <summary>
        /// Slow and SixtySeconds here are only initial values; the public constructor's
        /// InstallationPlace call replaces them with Standard and SixtySeconds.
        /// </summary>
        private GM5x0IntegrationTypes m_DownIntegration = GM5x0IntegrationTypes.Slow;

        private GM5x0ReactionTimeTypes m_ReactionTimeSeconds = GM5x0ReactionTimeTypes.SixtySeconds;

        /// <summary>
        /// Gets or sets the temperature supervision.
        /// </summary>
        /// <value>The temperature supervision.</value>
        [Browsable(false)]
        public virtual YesNoTypes TemperatureSupervision
        {
            get { return m_TemperatureSupervision; }
            set { m_TemperatureSupervision = value; }
        }

        /// <summary>
        /// Gets or sets the temperature supervision.
        /// </summary>
        /// <value>The temperature supervision.</value>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string TemperatureSupervisionString
        {
            get { return YesNoOptions.ConvertToString(m_TemperatureSupervision); }
            set { m_TemperatureSupervision = YesNoOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the installation place.
        /// Sets the Installation details.
        /// The integration, sensitivity, remote sensitivity and reaction time according to the Point Type will also be set.
        /// </summary>
        /// <value>The installation place.</value>
        [Browsable(false)]
        public virtual GM5x0InstallationPlaceTypes InstallationPlace
        {
            // Setting a place overwrites all five tuning values, so any earlier manual change to
            // them is lost. Setting the individual values afterwards overrides the preset without
            // changing the place.
            get { return m_InstallationPlace; }
            set
            {
                m_InstallationPlace = value;
                // A place with no case here still gets stored, but the existing tuning values are
                // kept.
                switch (m_InstallationPlace)
                {
                    // Custom still starts from a fixed preset: Standard sensitivity, 30-second
                    // reaction time.
                    case GM5x0InstallationPlaceTypes.Custom:
                        m_UpIntegration = GM5x0IntegrationTypes.Standard;
                        m_DownIntegration = GM5x0IntegrationTypes.Standard;
                        Sensitivity = GM5x0SensitivityTypes.Standard;
                        RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
                        ReactionTimeSeconds = GM5x0ReactionTimeTypes.ThirtySeconds;
                        break;
                    // Both steel places use the longest reaction time of two minutes; sensitivity
                    // rises from VeryLow at 1.5 m to Low at 2 m.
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
                    // The concrete/steel and armor places all use 60 seconds; sensitivity rises
                    // with each step, from Medium up to VeryHigh.
                    case GM5x0InstallationPlaceTypes.ConcreteSteel2point5m:
                        // Integration and remote sensitivity are the same for every place; only
                        // sensitivity and reaction time differ between them.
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

        /// <summary>
        /// Gets or sets the installation place.
        /// Sets the Installation details.
        /// The integration, sensitivity, remote sensitivity and reaction time according to the Point Type will also be set.
        /// </summary>
        /// <value>The installation place.</value>
        [TypeConverter(typeof(GM5x0InstallationPlaceConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string InstallationPlaceString
        {
            get { return GM5x0InstallationPlaceOptions.ConvertToString(m_InstallationPlace); }
            // Goes through the InstallationPlace property rather than the field, so a place chosen
            // in the grid also applies its preset.
            set { InstallationPlace = GM5x0InstallationPlaceOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the sensitivity.
        /// </summary>
        /// <value>The sensitivity.</value>
        [Browsable(false)]
        public virtual GM5x0SensitivityTypes Sensitivity
        {
            get { return m_Sensitivity; }
            // A plain setter with no link back to the place, so the installation place is left as
            // it was.
            set { m_Sensitivity = value; }
        }

        /// <summary>
        /// Gets or sets the sensitivity.
        /// </summary>
        /// <value>The sensitivity.</value>
        [TypeConverter(typeof(GM5x0SensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            get { return GM5x0SensitivityOptions.ConvertToString(m_Sensitivity); }
            // Writes the field directly; the other string forms do the same and apply no preset.
            set { m_Sensitivity = GM5x0SensitivityOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the remote sensitivity.
        /// </summary>
        /// <value>The remote sensitivity.</value>
        [Browsable(false)]
        public virtual GM5x0RemoteSensitivityTypes RemoteSensitivity
        {
            get { return m_RemoteSensitivity; }
            set { m_RemoteSensitivity = value; }
        }

        /// <summary>
        /// Gets or sets the remote sensitivity.
        /// </summary>
        /// <value>The remote sensitivity.</value>
        [TypeConverter(typeof(GM5x0RemoteSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string RemoteSensitivityString
        {
            get { return GM5x0RemoteSensitivityOptions.ConvertToString(m_RemoteSensitivity); }
            set { m_RemoteSensitivity = GM5x0RemoteSensitivityOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the up integration.
        /// </summary>
        /// <value>The up integration.</value>
        [Browsable(false)]
        public virtual GM5x0IntegrationTypes UpIntegration
        {
            get { return m_UpIntegration; }
            set { m_UpIntegration = value; }
        }

        /// <summary>
        /// Gets or sets the up integration.
        /// </summary>
        /// <value>The up integration.</value>
        [TypeConverter(typeof(GM5x0IntegrationConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string UpIntegrationString
        {
            get { return GM5x0IntegrationOptions.ConvertToString(m_UpIntegration); }
            set { m_UpIntegration = GM5x0IntegrationOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the down integration.
        /// </summary>
        /// <value>The down integration.</value>
        [Browsable(false)]
        public virtual GM5x0IntegrationTypes DownIntegration
        {
            get { return m_DownIntegration; }
            set { m_DownIntegration = value; }
        }

        /// <summary>
        /// Gets or sets the down integration.
        /// </summary>
        /// <value>The down integration.</value>
        [TypeConverter(typeof(GM5x0IntegrationConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string DownIntegrationString
        {
            get { return GM5x0IntegrationOptions.ConvertToString(m_DownIntegration); }
            set { m_DownIntegration = GM5x0IntegrationOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the reaction time.
        /// </summary>
        /// <value>The reaction time.</value>
        [Browsable(false)]
        public virtual GM5x0ReactionTimeTypes ReactionTimeSeconds
        {
            get { return m_ReactionTimeSeconds; }
            set { m_ReactionTimeSeconds = value; }
        }

        /// <summary>
        /// Gets or sets the reaction time.
        /// </summary>
        /// <value>The reaction time.</value>
        [TypeConverter(typeof(GM5x0ReactionTimeConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ReactionTimeSecondsString
        {
            get { return GM5x0ReactionTimeOptions.ConvertToString(m_ReactionTimeSeconds); }
            set { m_ReactionTimeSeconds = GM5x0ReactionTimeOptions.ConvertFromString(value); }
        }

        #region protected constructors

        /// <summary>
        /// Meant for completing an existing object.
        /// </summary>
        protected GM570Device()
        {
        }

        #endregion

        #region public constructors

        /// <summary>
        /// Adds a new point instance to a security panel.
        /// </summary>
        /// <param name="name">The name of the point.</param>
        /// <param name="panel">The SecurityPanel to add the point to.</param>
        public GM570Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            //Sets the Installation Place to Concrete/Steel 4m - which will in turn set the Installation details
            InstallationPlace = GM5x0InstallationPlaceTypes.ConcreteSteel4m;
        }

        #endregion

        #region Overrides of CALDELIOPhysicalObject

        /// <summary>
        /// Gets the loop current in mA.
        /// </summary>
        /// <value>The loop current.</value>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            // Fixed 2.43 mA; writes are ignored.
            get { return LoopCurrentConsumption; }
            set { }
        }

        #endregion

        #region ILSNPhysicalObject Members

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Fixed category for this device: Seismic.
            get { return CALDELIODeviceCategoryTypes.Seismic; }
        }

        #endregion

        #region IContainsManagedItems Members

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

        #region Properties (5)

        /// <summary>
        /// Used to identify the type of a device.
        /// For more information on the possible values, please refer to the PLT reference document.
        /// </summary>
        /// <value><see cref="PointDevice:DeviceTypeIdentifier"/>
        /// <see cref="PointDevice:DeviceTypeIdentifier"/>
        /// <see cref="PointDevice:DeviceTypeIdentifier"/>
        /// <see cref="PointDevice:DeviceTypeIdentifier"/>
        /// <see cref="PointDevice:DeviceTypeIdentifier"/></value>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Always 1, the same as the other point devices.
            get { return 1; }
        }

        /// <summary>
        /// Gets the SI type.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }

        /// <summary>
        /// Gets a value indicating whether [point needs reset command].
        /// </summary>
        /// <value><c>true</c> if [point needs reset command]; otherwise, <c>false</c>.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            // Always true; an alarm is cleared only by a reset command.
            get { return true; }
        }

        #endregion

        #region Methods (1) 

        // Public Methods (1) 

        /// <summary>
        /// Connects the device to the port.
        /// </summary>
        /// <param name="port">The port to use.</param>
        public override void ConnectTo(Port port)
        {
            // Bus ports connect directly; any other port type uses the base logic.
            if (port is CALDELIOPort)
                ConnectToPort(port);
            else
                base.ConnectTo(port);
        }

        #endregion

        #region Data (1) 

        /// <summary>
        /// The LoopCurrentConsumption
        /// </summary>
        private const decimal LoopCurrentConsumption = 2.43M;

        #endregion
    }
}
