/*
 * Abstract base for devices described by a device file and a port interface string, kept as two
 * plain fields set through the public constructor or the property setters. It narrows what
 * PortedDevice exposes: Name is shown read-only in property grids, Area is hidden and left out of
 * XML, the type identifier is fixed and no supported device types are registered.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public abstract class DDIFDevice : PortedDevice
    {
        #region Fields

        private string m_DeviceFile = string.Empty;
        private string m_PortInterface = string.Empty;

        #endregion

        #region Properites

        [Category("Identification")]
        [DisplayName("Device File")]
        [Description("No description defined")]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual string DeviceFile
        {
            get { return m_DeviceFile; }
            set { m_DeviceFile = value; }
        }

        [Category("Identification")]
        [DisplayName("Port Interface")]
        [Description("No description defined")]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual string PortInterface
        {
            get { return m_PortInterface; }
            set { m_PortInterface = value; }
        }

        #endregion

        #region Constructor

        protected DDIFDevice()
        {
        }

        /// <summary>
        /// Both strings are stored exactly as given, so a null argument stays null instead of the
        /// empty default that the parameterless path keeps.
        /// </summary>
        public DDIFDevice(string name, DeviceTypes deviceType, MapSecurityPanel panel, string deviceFile,
            string portInterface)
            : base(name, deviceType, panel)
        {
            m_DeviceFile = deviceFile;
            m_PortInterface = portInterface;
        }

        /// <summary>
        /// Only the designer attribute changes here; get and set pass straight to the base, so code
        /// can still rename the device.
        /// </summary>
        [ReadOnly(true)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        #endregion

        #region Device Methods

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 21; }
        }

        #endregion

        #region Area Methods
        // don't care what area this is in
        [Browsable(false)]
        [XmlIgnore]
        public override Area Area
        {
            get
            {
                return base.Area;
            }
            set
            {
                base.Area = value;
            }
        }
        #endregion

        #region Port Methods

        
        /// <summary>
        /// Left empty, so SupportedDeviceTypes stays the empty list PortedDevice starts with.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
        }


        #endregion
    }
}
