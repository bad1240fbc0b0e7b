using log4net;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// IP receiver that an IP communicator reports to
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class IPReceiver : DiagnosticObject, ICopyPaste, IValidatable
    {
        #region Constants and Attributes

        const int EncryptionKeyCharLengthForOneTwentyEightBit = 32;
        const int EncryptionKeyCharLengthForOneNinentyTwotBit = 48;
        const int EncryptionKeyCharLengthForTwoFiftySixBit = 64;
            
        int m_Id;
        string m_SIID = string.Empty;
        string m_Name = string.Empty;
        IPCommunicator m_IPCommunicator;
        string m_AccountNumber = "1234";
        IPCProtocolFormatTypes m_IPCProtocolFormat;
        IPCTransmissionPathTypes m_IPCTransmissionPath;
        YesNoTypes m_DiscardEventAck;
        string m_DestinationAddress = "0.0.0.0";
        int m_DestinationPortNumber;
        CommunicationProtocolFormatTypes m_CommunicationProtocolFormat;
        IPCTransportProtocolTypes m_TransportProtocol = IPCTransportProtocolTypes.None;
        YesNoTypes m_CyclicTestEnabled;
        int m_MaxWaitTimeForLineFaultDetection = 20;
        YesNoTypes m_EncryptionEnabled;
        string m_EncryptionKey = "01020304050607080910111213141516";
        EncryptionKeyTypes m_EncryptionKeyLength = EncryptionKeyTypes.Onetwentyeightbit;
        IPCEncryptionModeTypes m_EncryptionMode;
        IPCEncryptionNameTypes m_EncryptionName;
        int m_EncryptionKeyNumber = 1234;
        IPCFrameTypes m_FrameType;
        string m_ConettixNNCAccNumber = "FFFFFFFF";
        YesNoTypes m_UseConettixNNCAccNumber;        
        SessionKeyTypes m_SessionKeyLength = SessionKeyTypes.Onetwentyeightbit;
        string m_InitailKey = string.Empty;
        string m_InitialKeyChecksum = string.Empty;
        string m_DeviceIdentifier = string.Empty;
        /// <summary>
        /// The instance of the logger
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static string tempEncryptionKey = string.Empty;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Id
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Troubleshoot)]
        [ReadOnly(true)]
        public virtual string SIID
        {
            get
            {
                return m_SIID;
            }

            set
            {
                if (m_SIID != value)
                {
                    m_SIID = value;
                }
            }
        }

        /// <summary>
        /// Last number in SIID
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Troubleshoot)]
        [ReadOnly(true)]
        public int ReceiverNumber
        {
            get
            {
                // A SIID with fewer than five dot-separated parts throws IndexOutOfRangeException
                // here. A fifth part that does not parse gives 0, and so does an empty SIID.
                int parseSIID = 0;
                if (!string.IsNullOrEmpty(SIID))
                {
                    var arr = SIID.Split('.');
                    int.TryParse(arr[4], out parseSIID);
                }
                return parseSIID;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [PropertyValidatorAttribute(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new[] { '"', '@' })]
        [SortedPropertyAttribute(90)]
        public virtual string Name
        {
            get { return m_Name; }
            set
            {
                // Names longer than 32 characters are cut to the first 32. A null value throws.
                m_Name = (value.Length > EncryptionKeyCharLengthForOneTwentyEightBit) ? value.Substring(0, 32) : value;
            }
        }
                
        /// <summary>
        /// Add this to parent IP Communicator
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IPCommunicator IPCommunicator
        {
            get { return m_IPCommunicator; }
            set
            {
                m_IPCommunicator = value;
            }
        }

        /// <summary>
        /// Gets or sets the account number (0-9).
        /// </summary>
        /// <value>The account number.</value>
        [PropertyValidatorAttribute(typeof(PropertyValidatorRegex), "^[0-9]{1,12}$", "InvalidAccountNumberErrorText")]
        [SortedPropertyAttribute(85)]
        public string AccountNumber
        {
            get { return m_AccountNumber; }
            set
            {
                m_AccountNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the IPC protocol format.
        /// </summary>
        /// <value>The IPC protocol format.</value>
        [Browsable(false)]
        public virtual IPCProtocolFormatTypes IPCProtocolFormat
        {
            get { return m_IPCProtocolFormat; }
            set
            {
                m_IPCProtocolFormat = value;
                // Selecting a protocol also forces the dependent fields, so assigning
                // IPCProtocolFormat after FrameType, UseConettixNNCAccNumber,
                // ConettixNNCAccNumber, CommunicationProtocolFormat or EncryptionEnabled
                // overwrites them. VdS2465_s2, SIA_DC_09 and VdsSecureIP use the protocol frame
                // and drop back to the FFFFFFFF account number.
                if (IPCProtocolFormat == IPCProtocolFormatTypes.VdS2465_s2 || IPCProtocolFormat == IPCProtocolFormatTypes.SIA_DC_09 || IPCProtocolFormat == IPCProtocolFormatTypes.VdsSecureIP)
                {
                    FrameType = IPCFrameTypes.Protocol;
                    UseConettixNNCAccNumber = YesNoTypes.No;
                    ConettixNNCAccNumber = "FFFFFFFF";                    
                }
                else if (IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID)
                {
                    FrameType = IPCFrameTypes.Authentication;
                    UseConettixNNCAccNumber = YesNoTypes.Yes;
                }

                // These steps keep Validate quiet: it reports VdS2465_s2 unless the transport is
                // TCP_IP, and Contact_ID unless it is UDP_IP.
                if (IPCProtocolFormat == IPCProtocolFormatTypes.VdS2465_s2 && CommunicationProtocolFormat != CommunicationProtocolFormatTypes.TCP_IP)
                {
                    CommunicationProtocolFormat = CommunicationProtocolFormatTypes.TCP_IP;
                }

                if (IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID && CommunicationProtocolFormat != CommunicationProtocolFormatTypes.UDP_IP)
                {
                    CommunicationProtocolFormat = CommunicationProtocolFormatTypes.UDP_IP;
                }

                // VdsSecureIP only switches encryption on. Nothing here turns it off again when
                // another format is chosen later.
                if (m_IPCProtocolFormat == IPCProtocolFormatTypes.VdsSecureIP)
                {
                    EncryptionEnabled = YesNoTypes.Yes;
                }
                
                // This runs after the earlier transport checks, so VdsSecureIP always ends on
                // TCP_IP.
                if (IPCProtocolFormat == IPCProtocolFormatTypes.VdsSecureIP && CommunicationProtocolFormat != CommunicationProtocolFormatTypes.TCP_IP)
                {
                    CommunicationProtocolFormat = CommunicationProtocolFormatTypes.TCP_IP;
                }
            }
        }

        /// <summary>
        /// Gets or sets the IPC Protocol format of a receiver used to configure LPM.
        /// </summary>
        [TypeConverter(typeof(IPCProtocolFormatConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedPropertyAttribute(24)]
        public virtual string IPCProtocolFormatString
        {
            get { return IPCProtocolFormatOptions.ConvertToString(IPCProtocolFormat); }
            set { IPCProtocolFormat = IPCProtocolFormatOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the ip communicator transmission path.
        /// </summary>
        /// <value>The IPC transmission path.</value>
        [Browsable(false)]
        public virtual IPCTransmissionPathTypes IPCTransmissionPath
        {
            get { return m_IPCTransmissionPath; }
            set
            {
                m_IPCTransmissionPath = value;
                // A receiver on the Ethernet path stops being the communicator's
                // shutdown-reporting receiver. This only matters once the receiver has a parent,
                // so it does nothing inside the constructor.
                if (m_IPCTransmissionPath == IPCTransmissionPathTypes.Ethernet)
                {
                    if (this.IPCommunicator != null && this.IPCommunicator.IPReceiverForShutdownReporting != null && this.IPCommunicator.IPReceiverForShutdownReporting.Equals(this))
                        this.IPCommunicator.IPReceiverForShutdownReporting = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ip communicator transmission path  as a string.
        /// </summary>
        /// <value>The IPC transmission path as a string.</value>
        [TypeConverter(typeof(IPCTransmissionPathConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedPropertyAttribute(20)]
        public virtual string IPCTransmissionPathString
        {
            get { return IPCTransmissionPathOptions.ConvertToString(IPCTransmissionPath); }
            set { IPCTransmissionPath = IPCTransmissionPathOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the DiscardEventAck
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes DiscardEventAck
        {
            get
            {
                return m_DiscardEventAck;
            }
            set
            {
                m_DiscardEventAck = value;
            }
        }
                
        /// <summary>
        /// Gets or sets the DiscardEventAck as a string that can be displayed.
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedPropertyAttribute(15)]
        public virtual string DiscardEventAckString
        {
            get
            {
                return YesNoOptions.ConvertToString(DiscardEventAck);
            }
            set
            {
                DiscardEventAck = YesNoOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Gets or sets the destination address (*, IP Address or Host name)
        /// </summary>
        [PropertyValidatorAttribute(typeof(PropertyValidatorRegex), @"^(?!\s*$).+", "InvalidDestinationAddressErrorText")]
        [PropertyFeelAttribute("editbutton")]
        [SortedPropertyAttribute(5)]
        public string DestinationAddress
        {
            get { return m_DestinationAddress; }
            set
            {
                m_DestinationAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination port number (0-65535).
        /// </summary>
        /// <value>The destination port number.</value>
        [PropertyValidatorAttribute(typeof(GlobalizedPropertyValidatorMinMax), 0, 65535)]
        [SortedPropertyAttribute(10)]
        public virtual int DestinationPortNumber
        {
            get { return m_DestinationPortNumber; }
            set
            {
                m_DestinationPortNumber = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the IPC communication protocol.
        /// </summary>
        /// <value>The IPC communication protocol.</value>
        [Browsable(false)]
        public virtual CommunicationProtocolFormatTypes CommunicationProtocolFormat
        {
            get { return m_CommunicationProtocolFormat; }
            set
            {
                m_CommunicationProtocolFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the communication protocol format of a receiver used to configure LPM.
        /// </summary>
        [TypeConverter(typeof(CommunicationProtocolFormatConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedPropertyAttribute(25)]
        public virtual string CommunicationProtocolFormatString
        {
            get { return CommunicationProtocolFormatOptions.ConvertToString(CommunicationProtocolFormat); }
            set { CommunicationProtocolFormat = CommunicationProtocolFormatOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the communication transport protocol
        /// </summary>
        [Browsable(false)]
        public virtual IPCTransportProtocolTypes TransportProtocol
        {
            get { return m_TransportProtocol; }
            set
            {
                m_TransportProtocol = value;
            }
        }

        /// <summary>
        /// Gets or sets the communication transport protocol format of a receiver used to configure LPM.
        /// </summary>
        [TypeConverter(typeof(IPCTransportProtocolConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string TransportProtocolString
        {
            get { return IPCTransportProtocolOptions.ConvertToString(TransportProtocol); }
            set { TransportProtocol = IPCTransportProtocolOptions.ConvertFromString(value); }
        }
       

        /// <summary>
        /// <para/>
        /// <para/>
        /// * No: Disable cyclical testing of the connection to the receiver 
        /// <para/>
        /// Yes: Enable cyclical testing of the connection to the receiver. In case of an interruption a fault in the 
        /// IP communication is reported.
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes CyclicTestEnabled
        {
            get { return m_CyclicTestEnabled; }
            set
            {
                m_CyclicTestEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the cyclic test as a string that can be displayed.
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedPropertyAttribute(35)]
        public virtual string CyclicTestEnabledString
        {
            get
            {
                return YesNoOptions.ConvertToString(CyclicTestEnabled);
            }
            set
            {
                CyclicTestEnabled = YesNoOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Gets or sets the Wait time before fault 
        /// </summary>
        [PropertyFeel("editupdown")]
        [PropertyValidatorAttribute(typeof(GlobalizedPropertyValidatorMinMax), 20, 180)]
        [SortedPropertyAttribute(40)]
        public int MaxWaitTimeForLineFaultDetection
        {
            get
            {
                return m_MaxWaitTimeForLineFaultDetection;
            }
            set
            {
                m_MaxWaitTimeForLineFaultDetection = value;
            }
        }

        /// <summary>
        /// Gets or sets whether encryption is enabled
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes EncryptionEnabled
        {
            get { return m_EncryptionEnabled; }
            set
            {
                m_EncryptionEnabled = value;
                // Turning encryption off puts every encryption field back to its default: a
                // 32-character key, 128-bit length, CBC, AES and key number 1234. The values typed
                // earlier are lost, so switching encryption back on does not bring them back.
                if (EncryptionEnabled == YesNoTypes.No)
                {
                    EncryptionKey = "01020304050607080910111213141516";
                    EncryptionKeyLength = EncryptionKeyTypes.Onetwentyeightbit;
                    EncryptionMode = IPCEncryptionModeTypes.CBC;
                    EncryptionName = IPCEncryptionNameTypes.AES;
                    EncryptionKeyNumber = 1234;                   
                }
            }
        }

        /// <summary>
        /// Gets or sets whether encryption is enabled
        /// as a string that can be displayed.
        /// </summary>
        [SortedPropertyAttribute(45)]
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string EncryptionEnabledString
        {
            get
            {
                return YesNoOptions.ConvertToString(EncryptionEnabled);
            }
            set
            {
                EncryptionEnabled = YesNoOptions.ConvertFromString(value);
            }
        }


        /// <summary>
        /// Gets or sets the Encryption key length.
        /// Default there is a 16 byte encryption key.
        /// </summary>
        [Browsable(false)]
        public virtual EncryptionKeyTypes EncryptionKeyLength
        {
            get { return m_EncryptionKeyLength; }
            set
            {
                m_EncryptionKeyLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the encryption key length as a string that can be displayed.
        /// Setting it resets the encryption key to a default of matching length.
        /// </summary>
        [SortedPropertyAttribute(50)]
        [TypeConverter(typeof(EncryptionKeyConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string EncryptionKeyLengthString
        {
            get { return EncryptionKeyOptions.ConvertToString(EncryptionKeyLength); }
            set
            {
                // The length is stored before the key is replaced, so the default key always
                // matches the new length. At 128 bit it is 32 hex characters, at 192 bit 48, at
                // 256 bit 64, which are the counts Validate expects. Any other converted value
                // keeps the old key.
                EncryptionKeyLength = EncryptionKeyOptions.ConvertFromString(value);
                if (EncryptionKeyLength == EncryptionKeyTypes.Onetwentyeightbit)
                {
                    EncryptionKey = "01020304050607080910111213141516";
                }
                else if (EncryptionKeyLength == EncryptionKeyTypes.OneNinetyTwobit)
                {
                    EncryptionKey = "010203040506070809101112131415161718192021222324";
                }
                else if (EncryptionKeyLength == EncryptionKeyTypes.Twofitysixbit)
                {
                    EncryptionKey = "0102030405060708091011121314151617181920212223242526272829303132";
                }
            }
        }

        /// <summary>
        /// Gets or sets the EncryptionKey. If EncryptionKeyLength = 128 a 32 digit hexadecimal number, 
        /// if = 192 a 48 digit hexadecimal number, if = 256 a 64 digit hexadecimal number.
        /// </summary>
        [PropertyValidatorAttribute(typeof(PropertyValidatorRegex), @"^[0-9A-Fa-f]+$", "InvalidEncryptionkeyErrorTextForEN")]
        [SortedPropertyAttribute(55)]
        public virtual string EncryptionKey
        {
            get { return m_EncryptionKey; }
            set
            {
                m_EncryptionKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the EncryptionMode
        /// </summary>
        [Browsable(false)]
        public virtual IPCEncryptionModeTypes EncryptionMode
        {
            get { return m_EncryptionMode; }
            set
            {
                m_EncryptionMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the encryption mode string that can be displayed.
        /// </summary>
        [SortedPropertyAttribute(60)]
        [TypeConverter(typeof(IPCEncryptionModeConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [ReadOnly(true)]
        public virtual string EncryptionModeString
        {
            get { return IPCEncryptionModeOptions.ConvertToString(EncryptionMode); }
            set { EncryptionMode = IPCEncryptionModeOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the IPCEncryptionNameType
        /// <para/>
        /// <para/>
        /// Currently AES is supported.
        /// </summary>
        [Browsable(false)]
        public virtual IPCEncryptionNameTypes EncryptionName
        {
            get { return m_EncryptionName; }
            set
            {
                m_EncryptionName = value;
            }
        }

        /// <summary>
        /// Gets or sets the encryption name string that can be displayed.
        /// </summary>
        [SortedPropertyAttribute(65)]
        [TypeConverter(typeof(IPCEncryptionNameConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [ReadOnly(true)]
        public virtual string EncryptionNameString
        {
            get { return IPCEncryptionNameOptions.ConvertToString(EncryptionName); }
            set { EncryptionName = IPCEncryptionNameOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the Encryption key number
        /// </summary>
        [SortedPropertyAttribute(70)]
        [PropertyValidatorAttribute(typeof(GlobalizedPropertyValidatorMinMax), 0, 99999)]
        public int EncryptionKeyNumber
        {
            get { return m_EncryptionKeyNumber; }
            set { m_EncryptionKeyNumber = value; }
        }

        /// <summary>
        /// Gets or sets the IPC frame type.
        /// </summary>
        /// <value>The IPC frame type.</value>
        [Browsable(false)]
        public virtual IPCFrameTypes FrameType
        {
            get { return m_FrameType; }
            set
            {
                m_FrameType = value;
            }
        }

        /// <summary>
        /// Gets or sets the IPC frame type of a receiver used to configure LPM.
        /// </summary>
        [TypeConverter(typeof(IPCFrameTypesConverter))]
        [PropertyFeel("list")]
        [SortedPropertyAttribute(80)]
        [XmlIgnore]
        [ReadOnly(true)]
        public virtual string FrameTypeString
        {
            get { return IPCFrameTypesOptions.ConvertToString(FrameType); }
            set { FrameType = IPCFrameTypesOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the Contact_ID account number in Hex. If UseConettixNNCAccNumber=Yes, it is ignored.
        /// </summary>
        [SortedPropertyAttribute(76)]
        [PropertyValidatorAttribute(typeof(PropertyValidatorRegex), "^[a-fA-F0-9]{8}$", "InvalidNNCAccountNumberErrorText")]
        public string ConettixNNCAccNumber
        {
            get { return m_ConettixNNCAccNumber; }
            set { m_ConettixNNCAccNumber = value; }
        }

        /// <summary>
        /// Gets or sets the UseConettixNNCAccNumber
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes UseConettixNNCAccNumber
        {
            get { return m_UseConettixNNCAccNumber; }
            set
            {
                m_UseConettixNNCAccNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the use account number as a string that can be displayed.
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedPropertyAttribute(75)]
        [ReadOnly(true)]
        public virtual string UseConettixNNCAccNumberString
        {
            get { return YesNoOptions.ConvertToString(UseConettixNNCAccNumber); }
            set
            {
                UseConettixNNCAccNumber = YesNoOptions.ConvertFromString(value);
                // Choosing No resets the account number to FFFFFFFF. Choosing Yes keeps the
                // current value.
                if (UseConettixNNCAccNumber == YesNoTypes.No)
                    ConettixNNCAccNumber = "FFFFFFFF";
                
            }
        }

        /// <summary>
        /// Gets or sets the SessionKey length
        /// </summary>
        [Browsable(false)]
        public virtual SessionKeyTypes SessionKeyLength
        {
            get { return m_SessionKeyLength; }
            set
            {
                m_SessionKeyLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the SessionKey length
        /// as a string that can be displayed.
        /// </summary>
        [SortedPropertyAttribute(91)]
        [TypeConverter(typeof(SessionKeyConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [Browsable(false)]
        public virtual string SessionKeyLengthString
        {
            get { return SessionKeyOptions.ConvertToString(SessionKeyLength); }
            set
            {
                SessionKeyLength = SessionKeyOptions.ConvertFromString(value);                
            }
        }

        /// <summary>
        /// Gets or sets the initial key as a hexadecimal string.
        /// </summary>
        [SortedPropertyAttribute(92)]
        [Browsable(false)]
        public virtual string InitialKey
        {
            get { return m_InitailKey; }
            set
            {
                m_InitailKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the hexadecimal CRC16 checksum of the initial key.
        /// </summary>
        [SortedPropertyAttribute(93)]
        [Browsable(false)]
        public virtual string InitialKeyChecksum
        {
            get { return m_InitialKeyChecksum; }
            set
            {
                m_InitialKeyChecksum = value;
            }
        }

        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        [Browsable(false)]
        public virtual string DeviceIdentifier
        {
            get { return m_DeviceIdentifier; }
            set
            {
                m_DeviceIdentifier = value;
            }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        protected IPReceiver()
        {
            //Do nothing. Empty Construtor for serialization.
        }

        /// <summary>
        /// Initializes a new instance of the IPReceiver class
        /// </summary>
        /// <param name="name">Name of Receiver</param>
        public IPReceiver(string name)
        {
            Name = name;
            // Reads the session's current panel, so creating a receiver needs
            // ValmemexSession.CurrentPanel and its IPCommunicator to be set. Other transmission types
            // keep the path at its default.
            if (ValmemexSession.CurrentPanel.IPCommunicator.IPCTransmissionType == IPCTransmissionTypes.SinglePathWithEthernet)
            {
                IPCTransmissionPath = IPCTransmissionPathTypes.Ethernet;
            }
            else if (ValmemexSession.CurrentPanel.IPCommunicator.IPCTransmissionType == IPCTransmissionTypes.SinglePathWithWireless)
            {
                IPCTransmissionPath = IPCTransmissionPathTypes.WirelessModemSerial;
            }

            if (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDSSecureIP)
            {
                // This goes through the IPCProtocolFormat setter, which also sets TCP_IP and turns
                // encryption on.
                IPCProtocolFormat = IPCProtocolFormatTypes.VdsSecureIP;
            }
        }
        
        /// <summary>
        /// Destroys this instance.
        /// </summary>
        public virtual void Destroy()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deleting IPReceiver {0} )", Name);
            }
            // The parent is read again after RemoveIPReceiver, so the event-group cleanup depends
            // on IPCommunicator still being set afterwards.
            if (IPCommunicator != null)
            {
                IPCommunicator.RemoveIPReceiver(this);
            }

            if(IPCommunicator != null && IPCommunicator.Panel != null && IPCommunicator.Panel.IsIPReceiverConnectedToEventGroup(this))
            {
                // Every one of the four destinations in each event group that points at this
                // receiver is cleared, so no group keeps a reference to a deleted receiver.
                foreach (EventGroups eg in IPCommunicator.Panel.EventGroupsListPP)
                {
                    if(eg.Destination1IPReceiver != null && eg.Destination1IPReceiver.Equals(this))
                        eg.Destination1IPReceiver = null;
                    if (eg.Destination2IPReceiver != null && eg.Destination2IPReceiver.Equals(this))
                        eg.Destination2IPReceiver = null;
                    if (eg.Destination3IPReceiver != null && eg.Destination3IPReceiver.Equals(this))
                        eg.Destination3IPReceiver = null;
                    if (eg.Destination4IPReceiver != null && eg.Destination4IPReceiver.Equals(this))
                        eg.Destination4IPReceiver = null;

                }
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Deserialized Handler.
        /// </summary>
        internal virtual void AfterDeserialize(IPCommunicator ipCommunicator)
        {
            // Only the back reference is restored after deserialization. The setters' side effects
            // do not run again, so stored field values are kept as they are.
            m_IPCommunicator = ipCommunicator;
        }

        /// <summary>
        /// Returns true if the copy paste object is can be copied
        /// </summary>
        /// <returns>
        /// True if the object can be copied
        /// </returns>
        bool ICopyPaste.CanBeCopied()
        {
            return true;
        }

        /// <summary>
        /// Returns true if the copy paste object can be pasted
        /// </summary>
        /// <returns>
        /// True if the object can be pasted
        /// </returns>
        bool ICopyPaste.CanBePasted()
        {
            return true;
        }

        /// <summary>
        /// Copy receiver
        /// </summary>
        ICopyPaste ICopyPaste.Copy()
        {
            // The copy is built through the protected parameterless constructor, so no ValmemexSession
            // state is read. The key is also kept in the static tempEncryptionKey, so only the
            // last copied receiver's key is available to paste, and that holds for every instance.
            var ireceiver = Activator.CreateInstance(GetType(), true) as IPReceiver;
            ObjectCopy.Copy(this, ireceiver);
            tempEncryptionKey = EncryptionKey;
            return ireceiver;
        }

        /// <summary>
        /// Paste receiver
        /// </summary>
        ICopyPaste ICopyPaste.Paste()
        {
            // Paste goes through the name constructor, which reads
            // ValmemexSession.CurrentPanel.IPCommunicator and so needs a current panel. ObjectCopy then
            // overwrites what the constructor set. The new Guid keeps the pasted receiver separate
            // from its source.
            var ireceiver = Activator.CreateInstance(GetType(), new object[] { string.Empty }) as IPReceiver;
            ObjectCopy.Copy(this, ireceiver);
            ireceiver.Guid = Guid.NewGuid();
            // The key is taken from the static field written by Copy rather than from this
            // instance.
            ireceiver.EncryptionKey = tempEncryptionKey;
            return ireceiver;
        }

        /// <summary>
        /// Dispose of paste parameters
        /// </summary>
        void ICopyPaste.Dispose()
        {

        }

        /// <summary>
        /// Validate this instance and if invalid, return a list of exceptions, else return an empty list.
        /// </summary>
        public List<ValidationError> Validate()
        {
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Validate this instance and if invalid, return a list of exceptions, else return an empty list.
        /// </summary>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            var message = string.Empty;
            var returnList = new List<ValidationError>();
            ValidationError newError = null;

            // The first block applies only when the session is connected to a panel older than the
            // 2.6 series with the IP communicator enabled. In that case only VdS2465_s2 over
            // TCP_IP with a 128-bit, 32-character key and a dotted IPv4 destination is accepted.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionNumberTypes.V_2_6_Series && ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes && ValmemexSession.Connected)
            {
                if (IPCProtocolFormat != IPCProtocolFormatTypes.VdS2465_s2)
                {
                    // A format other than the three named ones is reported with the literal text
                    // "Selected value".
                    string IPCFormatText = "Selected value";
                    if(IPCProtocolFormat == IPCProtocolFormatTypes.SIA_DC_09)
                    {
                        IPCFormatText = GlobalizedResourceManager.GetString("IPCProtocolFormatTypes.SIA_DC_09");
                    }
                    if (IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID)
                    {
                        IPCFormatText = GlobalizedResourceManager.GetString("IPCProtocolFormatTypes.Contact_ID");
                    }
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemSupportedWithPanel),
                        GlobalizedResourceManager.GetString("IPReceiver.IPCProtocolFormatString.DisplayName"), IPCFormatText);
                    returnList.Add(new ValidationError(this, "IPCProtocolFormatString", message, ValidationErrorCodeTypes.ENCommItemSupportedWithPanel, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                // Every transport other than TCP_IP is reported under the UDP_IP name.
                if(CommunicationProtocolFormat != CommunicationProtocolFormatTypes.TCP_IP)
                {
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemSupportedWithPanel),
                        GlobalizedResourceManager.GetString("IPReceiver.CommunicationProtocolFormatString.DisplayName"), GlobalizedResourceManager.GetString("CommunicationProtocolFormatTypes.UDP_IP"));
                    returnList.Add(new ValidationError(this, "CommunicationProtocolFormatString", message, ValidationErrorCodeTypes.ENCommItemSupportedWithPanel, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                // The pattern allows only four dotted decimal octets from 0 to 255, for example
                // 192.168.0.10. Host names and "*", which the DestinationAddress attribute
                // accepts, fail here.
                Regex ip = new Regex(@"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");

                if(!ip.IsMatch(this.DestinationAddress))
                {
                    newError = new ValidationError(this, "DestinationAddress", ValidationErrorCodeTypes.InvalidIPAddressErrorText, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    // An error that existingErrors already holds with the same property, code and
                    // category is not added again. Errors without this check can appear twice when
                    // one list is passed through several validators.
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        returnList.Add(newError);
                    }
                }

                if (EncryptionKeyLength != EncryptionKeyTypes.Onetwentyeightbit)
                {
                    var keyLength = string.Empty;
                    if(EncryptionKeyLength == EncryptionKeyTypes.OneNinetyTwobit)
                    {
                        keyLength = "EncryptionKeyTypes.OneNinetyTwobit";
                    }
                    else if(EncryptionKeyLength == EncryptionKeyTypes.Twofitysixbit)
                    {
                        keyLength = "EncryptionKeyTypes.Twofitysixbit";
                    }
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemSupportedWithPanel),
                        GlobalizedResourceManager.GetString("IPReceiver.EncryptionKeyLengthString.DisplayName"), GlobalizedResourceManager.GetString(keyLength));
                    returnList.Add(new ValidationError(this, "EncryptionKeyLengthString", message, ValidationErrorCodeTypes.ENCommItemSupportedWithPanel, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
                
                // Here only a 128-bit key has its length checked. The other lengths were already
                // reported as unsupported above.
                if (string.IsNullOrEmpty(EncryptionKey) || (EncryptionKeyLength == EncryptionKeyTypes.Onetwentyeightbit && EncryptionKey.Length != EncryptionKeyCharLengthForOneTwentyEightBit))
                {
                    int expectedCharLength = 0;
                    var keyLength = "EncryptionKeyTypes." + EncryptionKeyLength.ToString();

                    if (EncryptionKeyLength == EncryptionKeyTypes.Onetwentyeightbit)
                    {
                        expectedCharLength = EncryptionKeyCharLengthForOneTwentyEightBit;
                    }

                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCEncryptionKeyValidation), GlobalizedResourceManager.GetString("IPReceiver.EncryptionKey.DisplayName"),
                        expectedCharLength, GlobalizedResourceManager.GetString("IPReceiver.EncryptionKeyLengthString.DisplayName"), GlobalizedResourceManager.GetString(keyLength));
                    newError = new ValidationError(this, "EncryptionKey", message, ValidationErrorCodeTypes.IPCEncryptionKeyValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        returnList.Add(newError);
                    }
                }
            }

            // The && binds tighter than ||. This block therefore runs for a connected 2.6-or-later
            // panel with the IP communicator enabled, or whenever the session is offline, whatever
            // the firmware. Offline it reads ValmemexSession.CurrentPanel as well, so a current panel
            // must exist.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionNumberTypes.V_2_6_Series
                && ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes && ValmemexSession.Connected
                || !ValmemexSession.Connected)
            {
                if (IPCProtocolFormat == IPCProtocolFormatTypes.VdS2465_s2 && CommunicationProtocolFormat != CommunicationProtocolFormatTypes.TCP_IP)
                {
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem),
                        GlobalizedResourceManager.GetString("IPReceiver.CommunicationProtocolFormatString.DisplayName"), GlobalizedResourceManager.GetString("CommunicationProtocolFormatTypes.UDP_IP"),
                        GlobalizedResourceManager.GetString("IPReceiver.IPCProtocolFormatString.DisplayName"), GlobalizedResourceManager.GetString("IPCProtocolFormatTypes.VdS2465_s2"));
                    returnList.Add(new ValidationError(this, "CommunicationProtocolFormatString", message, ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                if (IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID && CommunicationProtocolFormat != CommunicationProtocolFormatTypes.UDP_IP)
                {
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem),
                        GlobalizedResourceManager.GetString("IPReceiver.CommunicationProtocolFormatString.DisplayName"), GlobalizedResourceManager.GetString("CommunicationProtocolFormatTypes.TCP_IP"),
                        GlobalizedResourceManager.GetString("IPReceiver.IPCProtocolFormatString.DisplayName"), GlobalizedResourceManager.GetString("IPCProtocolFormatTypes.Contact_ID"));
                    returnList.Add(new ValidationError(this, "CommunicationProtocolFormatString", message, ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                // The expected character count is the key length in bits divided by four, one hex
                // character per 4 bits. For example, 192 / 4 = 48. The hex-only check sits in the
                // EncryptionKey validator attribute, not here.
                if (string.IsNullOrEmpty(EncryptionKey) 
                    || (EncryptionKeyLength == EncryptionKeyTypes.Onetwentyeightbit && EncryptionKey.Length != EncryptionKeyCharLengthForOneTwentyEightBit) 
                    || (EncryptionKeyLength == EncryptionKeyTypes.OneNinetyTwobit && EncryptionKey.Length != EncryptionKeyCharLengthForOneNinentyTwotBit)
                    || (EncryptionKeyLength == EncryptionKeyTypes.Twofitysixbit && EncryptionKey.Length != EncryptionKeyCharLengthForTwoFiftySixBit))
                {
                    int expectedCharLength = 0;
                    var keyLength = "EncryptionKeyTypes." + EncryptionKeyLength.ToString();

                    if (EncryptionKeyLength == EncryptionKeyTypes.Onetwentyeightbit)
                    {
                        expectedCharLength = EncryptionKeyCharLengthForOneTwentyEightBit;
                    }
                    else if (EncryptionKeyLength == EncryptionKeyTypes.OneNinetyTwobit)
                    {
                        expectedCharLength = EncryptionKeyCharLengthForOneNinentyTwotBit;
                    }
                    else if (EncryptionKeyLength == EncryptionKeyTypes.Twofitysixbit)
                    {
                        expectedCharLength = EncryptionKeyCharLengthForTwoFiftySixBit;
                    }
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCEncryptionKeyValidation), GlobalizedResourceManager.GetString("IPReceiver.EncryptionKey.DisplayName"),
                        expectedCharLength, GlobalizedResourceManager.GetString("IPReceiver.EncryptionKeyLengthString.DisplayName"), GlobalizedResourceManager.GetString(keyLength));
                    newError = new ValidationError(this, "EncryptionKey", message, ValidationErrorCodeTypes.IPCEncryptionKeyValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        returnList.Add(newError);
                    }
                }

                if (IPCProtocolFormat == IPCProtocolFormatTypes.VdS2465_s2 && EncryptionKeyLength != EncryptionKeyTypes.Onetwentyeightbit)
                {
                    var keyLength = string.Empty;
                    if (EncryptionKeyLength == EncryptionKeyTypes.OneNinetyTwobit)
                    {
                        keyLength = "EncryptionKeyTypes.OneNinetyTwobit";
                    }
                    else if (EncryptionKeyLength == EncryptionKeyTypes.Twofitysixbit)
                    {
                        keyLength = "EncryptionKeyTypes.Twofitysixbit";
                    }
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem),
                        GlobalizedResourceManager.GetString("IPReceiver.EncryptionKeyLengthString.DisplayName"), GlobalizedResourceManager.GetString(keyLength),
                        GlobalizedResourceManager.GetString("IPReceiver.IPCProtocolFormatString.DisplayName"), GlobalizedResourceManager.GetString("IPCProtocolFormatTypes.VdS2465_s2"));
                    newError = new ValidationError(this, "EncryptionKeyLengthString", message, ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        returnList.Add(newError);
                    }
                }
                
                // When the communicator has a single fixed path, each receiver has to use that
                // same path.
                if (ValmemexSession.CurrentPanel.IPCommunicator.IPCTransmissionType == IPCTransmissionTypes.SinglePathWithEthernet
                    && IPCTransmissionPath != IPCTransmissionPathTypes.Ethernet)
                {
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommReceiverItemNotSupportedWithIPCItem),
                        GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.WirelessModemSerial"),
                        GlobalizedResourceManager.GetString("IPCommunicator.IPCTransmissionTypeString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionTypes.SinglePathWithEthernet"));
                    newError = new ValidationError(this, "IPCTransmissionPathString", message, ValidationErrorCodeTypes.ENCommReceiverItemNotSupportedWithIPCItem, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        returnList.Add(newError);
                    }
                }
                
                if (ValmemexSession.CurrentPanel.IPCommunicator.IPCTransmissionType == IPCTransmissionTypes.SinglePathWithWireless
                    && IPCTransmissionPath != IPCTransmissionPathTypes.WirelessModemSerial)
                {
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommReceiverItemNotSupportedWithIPCItem),
                        GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.Ethernet"),
                        GlobalizedResourceManager.GetString("IPCommunicator.IPCTransmissionTypeString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionTypes.SinglePathWithWireless"));
                    newError = new ValidationError(this, "IPCTransmissionPathString", message, ValidationErrorCodeTypes.ENCommReceiverItemNotSupportedWithIPCItem, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        returnList.Add(newError);
                    }
                }

                if (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.ENGrade3 
                    || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.AFNOR
                    || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.INCERT)
                {
                    if (IPCProtocolFormat == IPCProtocolFormatTypes.VdS2465_s2)
                    {
                        var agencyType = "AgencyStandardTypes." + ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType.ToString();
                        message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommReceiverItemNotSupportedWithIPCItem),
                            GlobalizedResourceManager.GetString("IPReceiver.IPCProtocolFormatString.DisplayName"), GlobalizedResourceManager.GetString("AgencyStandardTypes.VDS2465s2"),
                            GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"), GlobalizedResourceManager.GetString(agencyType));
                        newError = new ValidationError(this, "IPCProtocolFormatString", message, ValidationErrorCodeTypes.ENCommReceiverItemNotSupportedWithIPCItem, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            returnList.Add(newError);
                        }
                    }
                }

                if (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.ENGrade3
                    || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.AFNOR 
                    || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.INCERT)
                {
                    // The range is 20 to 180, the same as the property's validator attribute, so
                    // this adds an agency-specific message to a value the grid would already
                    // reject.
                    if (MaxWaitTimeForLineFaultDetection < 20 || MaxWaitTimeForLineFaultDetection > 180)
                    {
                        var agencyType = "AgencyStandardTypes." + ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType.ToString();
                        message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommMaxTimeFaultDetectionValidation), GlobalizedResourceManager.GetString("IPReceiver.MaxWaitTimeForLineFaultDetection.DisplayName"),
                            GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"), GlobalizedResourceManager.GetString(agencyType));
                        // The error code passed here is ENCommHeartbeatValidation, while the
                        // message text comes from ENCommMaxTimeFaultDetectionValidation. Anything
                        // that filters errors by code will see the heartbeat code.
                        returnList.Add(new ValidationError(this, "MaxWaitTimeForLineFaultDetection", message, ValidationErrorCodeTypes.ENCommHeartbeatValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }

                if (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDS2465s2)
                {
                    // VdS2465s2 allows no more than 30. The lower limit of 20 comes only from the
                    // attribute.
                    if (MaxWaitTimeForLineFaultDetection > 30)
                    {
                        var agencyType = "AgencyStandardTypes." + ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType.ToString();
                        message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommMaxTimeFaultDetectionValidationForVds), GlobalizedResourceManager.GetString("IPReceiver.MaxWaitTimeForLineFaultDetection.DisplayName"),
                            GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"), GlobalizedResourceManager.GetString(agencyType));
                        returnList.Add(new ValidationError(this, "MaxWaitTimeForLineFaultDetection", message, ValidationErrorCodeTypes.ENCommMaxTimeFaultDetectionValidationForVds, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }
            }

            // The account-number checks below run for every firmware and connection state. A null
            // AccountNumber would throw here.
            if(AccountNumber.StartsWith("0"))
            {
                if (IPCProtocolFormat == IPCProtocolFormatTypes.VdS2465_s2 || IPCProtocolFormat == IPCProtocolFormatTypes.SIA_DC_09)
                {
                    var protocol = string.Empty;
                    if(IPCProtocolFormat == IPCProtocolFormatTypes.VdS2465_s2)
                    {
                        protocol = "VdS";
                    }
                    else if(IPCProtocolFormat == IPCProtocolFormatTypes.SIA_DC_09)
                    {
                        protocol = "SIA";
                    }
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommAccountNumberZeroValidation), protocol);
                    returnList.Add(new ValidationError(this, "AccountNumber", message, ValidationErrorCodeTypes.ENCommAccountNumberZeroValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }
            // SIA_DC_09 needs 3 to 6 digits, and Contact_ID needs exactly 4. The digits-only, 1 to
            // 12 rule comes from the attribute.
            if(AccountNumber.Length < 3 || AccountNumber.Length > 6)
            {
                if (IPCProtocolFormat == IPCProtocolFormatTypes.SIA_DC_09)
                {
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommAccountNumberLengthValidation));
                    returnList.Add(new ValidationError(this, "AccountNumber", message, ValidationErrorCodeTypes.ENCommAccountNumberLengthValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }
            if(AccountNumber.Length != 4 && IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID)
            {
                {
                    message = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommAccountNumberLengthConettixValidation));
                    returnList.Add(new ValidationError(this, "AccountNumber", message, ValidationErrorCodeTypes.ENCommAccountNumberLengthConettixValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }

            // The checksum is compared only when both the key and the checksum are non-empty. The
            // CRC16 is formatted as uppercase hex both without leading zeros and with four digits,
            // for example 0x0A3F as "A3F" or "0A3F", and compared ignoring case.
            if (this.InitialKey != string.Empty && this.InitialKeyChecksum != string.Empty)
            {
                var initKey = PasswordAdvisor.ConvertHexStringToByteArray(this.InitialKey);
                if (initKey != null && initKey.Length > 0)
                {
                    var crc = PasswordAdvisor.ComputeCRC16(initKey);

                    if (!crc.ToString("X").Equals(this.InitialKeyChecksum, StringComparison.OrdinalIgnoreCase)
                        && !crc.ToString("X4").Equals(this.InitialKeyChecksum, StringComparison.OrdinalIgnoreCase))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ChecksumValidationError));
                        returnList.Add(new ValidationError(this, "InitialKeyChecksum", message, ValidationErrorCodeTypes.ChecksumValidationError, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Returns true if the specified property is valid
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <returns>
        /// True if the specified property is valid
        /// </returns>
        public bool IsValid(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Returns true if the specified property is valid for VDS panel
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <returns>
        /// True if the specified property is valid
        /// </returns>
        public virtual bool IsValidVDS(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Returns true if the specified property is valid for EN-Grade-3 panel
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <returns>
        /// True if the specified property is valid
        /// </returns>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Validate this instance and if invalid, return a list of exceptions, else return an empty list.
        /// </summary>
        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        /// <summary>
        /// Validate this instance and if invalid, return a list of exceptions, else return an empty list.
        /// </summary>
        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            var returnList = new List<ValidationError>();
            return returnList;
        }

        /// <summary>
        /// Returns true if the specified Name is valid
        /// </summary>
        /// <param name="name">Name to check</param>
        /// <returns>True if the specified Name is valid</returns>
        public virtual bool IsValidUniqueName(string name)
        {
            return true;
        }

        /// <summary>
        /// Gets the IPCProtocolFormat strings.
        /// </summary>
        public virtual List<string> GetIPCProtocolFormatdStrings()
        {
            // Offers only these three formats, not VdsSecureIP, which is set only through the
            // VDSSecureIP agency standard in the constructor.
            var strings = new List<string>
            {
                IPCProtocolFormatOptions.ConvertToString(IPCProtocolFormatTypes.VdS2465_s2),
                IPCProtocolFormatOptions.ConvertToString(IPCProtocolFormatTypes.SIA_DC_09),
                IPCProtocolFormatOptions.ConvertToString(IPCProtocolFormatTypes.Contact_ID),
            };

            return strings;
        }
    }
}
