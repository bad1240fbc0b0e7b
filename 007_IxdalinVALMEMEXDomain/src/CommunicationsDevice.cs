using System;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines the CommunicationsDevice class.
    /// </summary>
    public class CommunicationsDevice : Device
    {
        #region Fields

        /// <summary>
        /// 9600 baud is the initial rate and also what the Default option maps to.
        /// </summary>
        private WirelessModemBaudRateTypes m_BaudRate = WirelessModemBaudRateTypes.NinetySixHundred;
        /// <summary>
        /// The initial interface string; it is stored as given with no check.
        /// </summary>
        private String m_DeviceInterface = "Com1 (RS232)";
        #endregion // Fields.

        #region Properties

        /// <summary>
        /// Defines the BaudRate property.
        /// </summary>
        [Browsable(false)]
        public virtual WirelessModemBaudRateTypes BaudRate
        {
            get { return m_BaudRate; }
            set
            {
                // Default is never stored; it becomes NinetySixHundred, so reading the property
                // back never yields Default.
                if (value == WirelessModemBaudRateTypes.Default)
                {
                    m_BaudRate = WirelessModemBaudRateTypes.NinetySixHundred;
                    return;
                }

                m_BaudRate = value;
            }
        }

        /// <summary>
        /// Defines the BaudRateString property.
        /// </summary>
        [TypeConverter(typeof(WirelessModemBaudRateConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual String BaudRateString
        {
            get { return WirelessModemBaudRateOptions.ConvertToString(BaudRate); }
            set { BaudRate = WirelessModemBaudRateOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Defines the DeviceInterface.
        /// </summary>
        public virtual String DeviceInterface
        {
            get { return m_DeviceInterface; }
            set { m_DeviceInterface = value; }
        }
        #endregion // Properties.

        #region Constructors

        /// <summary>
        /// Used by the XmlSerializer.  Do not use.
        /// </summary>
        protected CommunicationsDevice()
        { }

        /// <summary>
        /// Defines the CommunicationsDevice constructor.
        /// </summary>
        public CommunicationsDevice(String name, MapSecurityPanel panel)
            : base(name, Device.DeviceTypes.Communicator, panel)
        {
        }
        #endregion // Constructors.

        #region Methods

        /// <summary>
        /// Defines the ConnectTo method.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            // We have to override this so we know what type of device is trying to connect
            // to us.
            if (port is CommunicationsPort)
            {
                // Communications ports connect directly; return so the base ConnectTo does not run
                // as well.
                ConnectToPort(port);
                return;
            }

            base.ConnectTo(port);
        }

        #endregion Methods.
    }
}
