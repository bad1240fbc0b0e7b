using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Class used to hold the Device SIID values.
    /// </summary>
    public class DeviceSIID
	{
		#region Fields

        /// <summary>
        /// These fields hold the parts of an identifier shaped network.panel.type.TTDDD.sub. See
        /// Load and ToString.
        /// </summary>
        private int m_NetworkNumber;
        private int m_PanelNumber;
        private string m_SIType;
        private int m_DeviceTypeIdentifier;
        private int m_DeviceNumber;
        private int m_SubDeviceNumber;

		#endregion

		#region Properties

        /// <summary>
        /// Gets or sets the network number.
        /// </summary>
        /// <value>
        /// The network number.
        /// </value>
        public int NetworkNumber
		{
			get => m_NetworkNumber;
			set => m_NetworkNumber = value;
		}

        /// <summary>
        /// Gets or sets the panel number.
        /// </summary>
        /// <value>
        /// The panel number.
        /// </value>
        public int PanelNumber
		{
			get => m_PanelNumber;
			set => m_PanelNumber = value;
		}

        /// <summary>
        /// Gets or sets the type of the SI.
        /// </summary>
        /// <value>
        /// The type of the SI.
        /// </value>
        public string SIType
		{
			get => m_SIType;
			set => m_SIType = value;
		}

        /// <summary>
        /// Gets or sets the device type identifier.
        /// </summary>
        /// <value>
        /// The device type identifier.
        /// </value>
        public int DeviceTypeIdentifier
		{
			get => m_DeviceTypeIdentifier;
			set => m_DeviceTypeIdentifier = value;
		}

        /// <summary>
        /// Gets or sets the device number.
        /// </summary>
        /// <value>
        /// The device number.
        /// </value>
        public int DeviceNumber
		{
			get => m_DeviceNumber;
			set => m_DeviceNumber = value;
		}

        /// <summary>
        /// Gets or sets the sub device number.
        /// </summary>
        /// <value>
        /// The sub device number.
        /// </value>
        public int SubDeviceNumber
		{
			get => m_SubDeviceNumber;
			set => m_SubDeviceNumber = value;
		}

		#endregion

		#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSIID"/> class.
        /// </summary>
        public DeviceSIID()
		{
			Initialize();
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSIID"/> class.
        /// </summary>
        /// <param name="networkNumber">The network number.</param>
        /// <param name="panelNumber">The panel number.</param>
        /// <param name="siType">Type of the si.</param>
        /// <param name="deviceTypeIdentifier">The device type identifier.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="subDeviceNumber">The sub device number.</param>
        public DeviceSIID(int networkNumber, int panelNumber, string siType, int deviceTypeIdentifier, int deviceNumber, int subDeviceNumber)
		{
			m_NetworkNumber = networkNumber;
			m_PanelNumber = panelNumber;
			m_SIType = siType;
			m_DeviceTypeIdentifier = deviceTypeIdentifier;
			m_DeviceNumber = deviceNumber;
			m_SubDeviceNumber = subDeviceNumber;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSIID"/> class.
        /// </summary>
        /// <param name="siid">The siid.</param>
        public DeviceSIID(string siid)
		{
			Load(siid);
		}
		#endregion

		#region Private Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            m_NetworkNumber = 0;
            m_PanelNumber = 0;
            // SIType stays at this default when Load gets a null or empty string, or one without
            // exactly five dot-separated parts.
            m_SIType = "Unknown";
            m_DeviceTypeIdentifier = 0;
            m_DeviceNumber = 0;
            m_SubDeviceNumber = 0;
        }

        /// <summary>
        /// Loads the specified siid.
        /// </summary>
        /// <param name="siid">The siid.</param>
        private void Load(string siid)
        {
            // Reset first so a null, empty or malformed string yields the defaults. A part that
            // int.TryParse rejects becomes 0.
            Initialize();
            if (!string.IsNullOrEmpty(siid))
            {
                // SIType must contain no dot. Otherwise the part count changes and the whole
                // string is ignored.
                string[] split = siid.Split(new char[] { '.' });
                if (split.Length == 5)
                {
                    int.TryParse(split[0], out m_NetworkNumber);
                    int.TryParse(split[1], out m_PanelNumber);
                    m_SIType = split[2];

                    // The fourth part carries the device type before the last three digits, the
                    // device number. For example, "05007" gives type 5 and device 7. Three or
                    // fewer characters hold only the device number, and the type stays 0.
                    if (split[3].Length > 3)
                    {
                        int.TryParse(split[3].Substring(0, split[3].Length - 3), out m_DeviceTypeIdentifier);
                        int.TryParse(split[3].Substring(split[3].Length - 3, 3), out m_DeviceNumber);
                    }
                    else
                    {
                        int.TryParse(split[3], out m_DeviceNumber);
                    }
                    int.TryParse(split[4], out m_SubDeviceNumber);
                }
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Network and panel numbers take no part in equality. Only SIType, device type, device
        /// number and sub-device number are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DeviceSIID)
            {
                DeviceSIID devSIID = obj as DeviceSIID;
                return (m_SIType == devSIID.SIType && m_DeviceTypeIdentifier == devSIID.DeviceTypeIdentifier && m_DeviceNumber == devSIID.DeviceNumber && m_SubDeviceNumber == devSIID.SubDeviceNumber);
            }
            return false;
        }

        /// <summary>
        /// Combines the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = m_SIType != null ? m_SIType.GetHashCode() : 0;
                hash = hash * 31 + m_DeviceTypeIdentifier;
                hash = hash * 31 + m_DeviceNumber;
                hash = hash * 31 + m_SubDeviceNumber;
                return hash;
            }
        }

        #endregion

        public override string ToString()
		{
			// Pads the type to two digits and the device and sub-device to three. For example, 1,
			// 2, "X", 5, 7, 3 gives "1.2.X.05007.003", which Load reads back. A device number
			// above 999 prints more than three digits, and Load then splits that part differently.
			return string.Format("{0}.{1}.{2}.{3:00}{4:000}.{5:000}", m_NetworkNumber, m_PanelNumber, m_SIType, m_DeviceTypeIdentifier, m_DeviceNumber, m_SubDeviceNumber);
		}
	}
}
