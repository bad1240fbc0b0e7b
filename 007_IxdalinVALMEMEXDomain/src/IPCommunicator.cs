/*
 * Holds the IP reporting settings of one panel: timing values, agency standard and transmission
 * choices, and the list of IP receivers with their primary, backup and shutdown-reporting roles.
 * Many setters cascade, so choosing an agency standard or a transmission type rewrites protocol,
 * path and timing fields on this object and on every receiver in the list. Identifier strings come
 * from GenerateSIIDForIPReporting, with number 1 kept for the communicator and the lowest free
 * number from 2 given to each added receiver. Validate reads the session's current panel
 * (firmware, connection, IPC and reporting settings) and returns the errors and warnings it finds.
 * After XML loading, AfterDeserialize has to run so that the role references point at the
 * instances held in the receiver list.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using System.Collections.Generic;
using Ixdalin.Utilities.Reflection;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using System.Drawing.Design;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Class to hold all the IP Communicator members
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]//String localization in Tool tip in tree & proerty grid using GlobalizedObjectConverter to extend ExpandableObjectConverter for localization
    public class IPCommunicator : DomainObject, IValidatable
    {
        /// <summary>
        /// Logger shared by all instances; within this class only GenerateSIIDForIPReporting writes
        /// to it, and only at debug level.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private int m_Id;
        /// <summary>
        /// Identifier string; the public constructor replaces it with the communicator identifier,
        /// while the protected constructor leaves it empty until something sets it.
        /// </summary>
        private string m_SIID = String.Empty;
        private YesNoTypes m_UseNNCAccountNumber = YesNoTypes.Yes;
        /// <summary>
        /// Cyclic supervision interval in seconds; 600 is also the value restored when
        /// CyclicSupTimeEachDay is unchecked, and any value of 86400 or more means once a day.
        /// </summary>
        private int m_CyclicSupTime = 600; //600 seconds, which is 10 minutes
        /// <summary>
        /// Default of 1 matches the value the AgencyStandardType setter writes for None and for
        /// VDSSecureIP.
        /// </summary>
        private int m_HeartbeatRate = 1;
        /// <summary>
        /// Default is eight hexadecimal characters, so it already satisfies the regex placed on
        /// NNCAccountNumber.
        /// </summary>
        private String m_NNCAccountNumber = "FFFFFFFF";
        /// <summary>
        /// Default of 8 matches the value AgencyStandardTypeString sets for None and is the highest
        /// value Validate accepts when no agency standard is chosen.
        /// </summary>
        private int m_AcknowledgementTimer = 8;
        private int m_MaxRetryCount = 3;
        private int m_PreventArmingAfterTimeInterval;
        private IPCProcedureTypes m_IPCProcedureType;
        /// <summary>
        /// Seconds since midnight; the CyclicTestStartTime getter caps it at 86399.
        /// </summary>
        private int m_CyclicTestStartTime;
        /// <summary>
        /// Not serialized itself; it is rebuilt from m_CyclicSupTime whenever the CyclicSupTime
        /// getter sees a value of a day or more.
        /// </summary>
        private bool m_CyclicSupTimeEachDay;
        /// <summary>
        /// The three role fields are expected to be entries of m_IPReceiverList; RemoveIPReceiver
        /// clears them and AfterDeserialize re-points them at list entries.
        /// </summary>
        private IPReceiver m_PrimaryIPReceiver;
        private IPReceiver m_BackupIPReceiver;
        private IPReceiver m_IPReceiverForShutdownReporting;
        /// <summary>
        /// Owning panel; AddIPReceiver walks its event groups when assigning default destinations,
        /// so it must be set before receivers are added with SetSIID true.
        /// </summary>
        private MapSecurityPanel m_Panel;
        private bool m_EnableEventSuspension = true;
        private AgencyStandardTypes m_AgencyStandardType;
        /// <summary>
        /// Backing list, initialised empty; IPReceiverList hands it out directly while
        /// IPReceiverListPP returns a copy.
        /// </summary>
        private IList<IPReceiver> m_IPReceiverList = new List<IPReceiver>();
        private IPCTransmissionTypes m_IPCTransmissionType;
        private bool m_SimultaneousSupervision;

        /// <summary>
        /// Gets the id of the IPCommunicator
        /// </summary>
        [XmlIgnore]
		[Browsable(false)]
        virtual public int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Gets the SIID of the IPCommunicator
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Troubleshoot)]
        [ReadOnly(true)]
        virtual public string SIID
        {
            get { return m_SIID; }
            set
            {
                if (m_SIID != value)
                {
                    m_SIID = value;                    
                }
            }
        }

        /// <summary>
        /// Doc Comment
        /// </summary>
        [Browsable(false)]
        virtual public YesNoTypes UseNNCAccountNumber
        {
            get { return m_UseNNCAccountNumber; }
            // Serialized as the enum value; the string property below is the form shown in the
            // property grid.
            set { m_UseNNCAccountNumber = value; }
        }

        /// <summary>
        /// String Repersentation
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel(feel = "list")]
        [XmlIgnore]
        [Browsable(false)]
        virtual public string UseNNCAccountNumberString
        {
            get
            {
                return YesNoOptions.ConvertToString(UseNNCAccountNumber);
            }
            set
            {
                // Text from the grid list is mapped back to the enum through YesNoOptions, so only
                // the enum value is stored.
                UseNNCAccountNumber = YesNoOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Used to hold shared account number
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorRegex), "^[a-fA-F0-9]{8}$", "InvalidNNCAccountNumberErrorText")]
        [Browsable(false)]
        [SortedProperty(60)]
        public string NNCAccountNumber
        {
            get
            {
                return m_NNCAccountNumber;
            }
            set
            {
                // Stores any string; the only check shown is the regex attribute on the property,
                // which asks for exactly eight hexadecimal characters.
                m_NNCAccountNumber = value;
            }
        }

        /// <summary>
        /// Property used to hold CyclicTest Start Time.
        /// Running Cyclic Test will be delayed upto 23:59:59 when CyclicTest Start Time value is Invalid. 
        /// </summary>
        [Browsable(false)]
        public int CyclicTestStartTime
        {
            get
            {
                // Clamps an out-of-range value and writes it back to the field, e.g. a stored
                // 90000 becomes 86399, which is 23:59:59.
                if (m_CyclicTestStartTime > 86399)
                {
                    m_CyclicTestStartTime = 86399;
                }

                return m_CyclicTestStartTime;
            }
            set
            {
                m_CyclicTestStartTime = value;
            }
        }

        /// <summary>
        /// Property used to hold CyclicTest Start Time Display
        /// </summary>
        [PropertyFeel(feel="datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm:ss")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMaxTime), new object[]{0,86400})]
        [XmlIgnore]
        [SortedProperty(30)]
        public DateTime CyclicTestStartTimeDisplay
        {
            get
            {
                // Builds today's date plus the stored seconds, e.g. 3661 gives today at 01:01:01;
                // only the time part matters to the HH:mm:ss look.
                return System.DateTime.Today.Date + new TimeSpan(0, 0, m_CyclicTestStartTime);
            }
            set
            {
                // The date part is dropped and only hours, minutes and seconds are kept, so
                // 01:01:01 becomes 3661 and the result always lies in 0..86399.
                m_CyclicTestStartTime = value.Hour * 3600 + value.Minute * 60 + value.Second;
            }
        }
        
        /// <summary>
        /// Bool value to enable CyclicSup time for each day
        /// Enable (On)   : CyclicSup frequency will be set for each day
        /// Disable (Off) : CyclicSup frequency can be set manually
        /// </summary>
        [PropertyFeel(feel = "checkbox")]
        [PropertyValueDisplayedAs("","")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [XmlIgnore]
        [SortedProperty(35)]
        virtual public bool CyclicSupTimeEachDay
        {
            get
            {
                return m_CyclicSupTimeEachDay;
            }
            set            
            {
                // Toggling overwrites the interval in both directions: checked sets 86400,
                // unchecked sets 600, so a manually chosen interval is lost either way.
                m_CyclicSupTimeEachDay = value;
                if (m_CyclicSupTimeEachDay)
                    m_CyclicSupTime = 86400; //24*60*60 , which is one day
                else
                    m_CyclicSupTime = 600; //default value on check box unchecked (for both initial value as well as incase if user uncheck the checkbox) as per Notes for Engineering 01.01
            }
        }
        
        /// <summary>
        /// Property used to hold Cyclic Sup time
        /// </summary>
        [Browsable(false)]
        public int CyclicSupTime
        {
            get
            {
                // Getter side effect: a loaded value such as 86400 turns the checkbox on the first
                // time this is read; the flag is never cleared here.
                if (m_CyclicSupTime >= 86400)
                {
                    m_CyclicSupTimeEachDay = true;
                }
                return m_CyclicSupTime;
            }
            set
            {
                m_CyclicSupTime = value;
            }
        }        

        /// <summary>
        /// Cyclic Test Frequency
        /// </summary>
        [PropertyFeel(feel = "datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm:ss")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMaxTime), new object[] { 600, 86400 })]
        [XmlIgnore]
        [SortedProperty(40)]
        public DateTime CyclicSupTimeDisplay
        {
            get
            {
                // The stored seconds become a time on today's date, e.g. 600 gives 00:10:00, while
                // 86400 adds a whole day and lands on midnight of the next day, shown as 00:00:00.
                return System.DateTime.Today.Date + new TimeSpan(0, 0, m_CyclicSupTime);
            }
            set
            {
                // Same conversion as the start time: 00:10:00 becomes 600; the 600..86400 range
                // comes from the validator attribute.
                m_CyclicSupTime = value.Hour * 3600 + value.Minute * 60 + value.Second;
            }
        }

        /// <summary>
        /// Heartbeat Rate
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { 1, 100 })]
        public int HeartbeatRate
        {
            get
            {
                return m_HeartbeatRate;
            }
            set
            {
                // Stores any int; the 1..100 range sits on the attribute, and the agency standard
                // setters overwrite this value with 1 or 5.
                m_HeartbeatRate = value;
            }
        }

        /// <summary>
        /// Acknowledgement timer
        /// </summary>
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 30 })]
        [SortedProperty(20)]
        public int AcknowledgementTimer
        {
            get
            {
                return m_AcknowledgementTimer;
            }
            set
            {
                // Stores any int; AgencyStandardTypeString overwrites it with 8 for None and 20
                // for the EN-type standards.
                m_AcknowledgementTimer = value;
            }
        }

        /// <summary>
        /// Number of retries
        /// </summary>
        [PropertyFeel(feel = "editupdown")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 4 })]
        [SortedProperty(25)]
        public int MaxRetryCount
        {
            get
            {
                return m_MaxRetryCount;
            }
            set
            {
                m_MaxRetryCount = value;
            }
        }

        /// <summary>
        /// List of IP Receivers
        /// </summary>
        [Browsable(false)]
		[ReflectionIgnore(true)]
        [XmlIgnore]
        virtual public IList<IPReceiver> IPReceiverList
        {
            get
            {
                // Returns the live list; adding to it directly skips the back-reference, SIID and
                // role work that AddIPReceiver does.
                return m_IPReceiverList;
            }
            set
            {
                m_IPReceiverList = value;
            }
        }

        /// <summary>
        /// Doc Comment
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        virtual public List<IPReceiver> IPReceiverListPP
        {
            // A new list on every read, so loops in the setters and in Validate run over a
            // snapshot and GenerateIPReceiverSIID can call RemoveAll on it without touching the
            // stored list. The copy is shallow: changing a receiver's properties through it
            // changes the stored receiver.
            get { return new List<IPReceiver>(IPReceiverList); }
        }

        /// <summary>
        /// Doc Comment
        /// </summary>
        [Browsable(false)]
		[ReflectionIgnore(true)]
        [XmlArray("IPReceivers")]
        virtual public IPReceiver[] IPReceiverListXML
        {
            // XML writes an array copy; on load the setter below swaps in a new list of the
            // deserialized receivers, and AfterDeserialize later hands each of them this
            // communicator.
            get { return IPReceiverListPP.ToArray(); }
            // A null array makes the List constructor throw ArgumentNullException.
            set { m_IPReceiverList = new List<IPReceiver>(value); }
        }

        /// <summary>
        /// Primary IP Receiver
        /// </summary>
        [TypeConverter(typeof(IPReceiverConverter))]
        [PropertyFeel(feel = "list")]
        [SortedProperty(15)]
        virtual public IPReceiver PrimaryIPReceiver
        {
            get
            {
                return m_PrimaryIPReceiver;
            }
            set
            {
                // No membership check is made here; Validate reports a missing primary or one that
                // equals the backup.
                m_PrimaryIPReceiver = value;
            }
        }

        /// <summary>
        /// Backup IP Receiver
        /// </summary>
        [TypeConverter(typeof(IPReceiverConverter))]
        [PropertyFeel(feel = "list")]
        [SortedProperty(16)]
        virtual public IPReceiver BackupIPReceiver
        {
            get
            {
                return m_BackupIPReceiver;
            }
            set
            {
                // No membership check; AddIPReceiver sets this to the second receiver added with
                // SetSIID true.
                m_BackupIPReceiver = value;
            }
        }

        /// <summary>
        /// Used to hold a time interval for preventing auto arming of the panel.
        /// </summary>
        [PropertyFeel(feel = "editupdown")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 0, 100 })]
        [Browsable(false)]
        public int PreventArmingAfterTimeInterval
        {
            get
            {
                return m_PreventArmingAfterTimeInterval;
            }
            set
            {
                m_PreventArmingAfterTimeInterval = value;
            }
        }

        /// <summary>
        /// Used to hold a type of IPC Procedures for Panel Supervision.
        /// </summary>
        [Browsable(false)]
        virtual public IPCProcedureTypes IPCProcedureType
        {
            get
            {
                return m_IPCProcedureType;
            }
            set
            {
                m_IPCProcedureType = value;
            }
        }

        /// <summary>
        /// String Repersentation 
        /// </summary>
        [TypeConverter(typeof(IPCProcedureConverter))]
        [PropertyFeel(feel = "list")]
        [XmlIgnore]
        [SortedProperty(45)]
        virtual public string IPCProcedureTypeString
        {
            get
            {
                // Enum value shown through IPCProcedureOptions as localized text for the grid
                // list.
                return IPCProcedureOptions.ConvertToString(IPCProcedureType);
            }
            set
            {
                // The EN-type agency selection in AgencyStandardTypeString overwrites this with
                // VDS2465s2.
                IPCProcedureType = IPCProcedureOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// IP Receiver for Shutdown and Wake Up Reporting
        /// </summary>
        [TypeConverter(typeof(IPReceiverWirelessConverter))]
        [PropertyFeel(feel = "list")]
        [SortedProperty(50)]
        virtual public IPReceiver IPReceiverForShutdownReporting
        {
            get
            {
                // Validate rejects a shutdown receiver on the Ethernet path, or on the wireless
                // path with encryption enabled; choosing an EN-type agency standard clears this to
                // null.
                return m_IPReceiverForShutdownReporting;
            }
            set
            {
                m_IPReceiverForShutdownReporting = value;
            }
        }

        /// <summary>
        /// Setter stores the standard and then pushes defaults into every receiver, HeartbeatRate
        /// and the session panel's LPR options. It runs for every assignment, including
        /// AgencyStandardTypeString and XML loading, since the property is not XmlIgnore.
        /// </summary>
        [Browsable(false)]
        virtual public AgencyStandardTypes AgencyStandardType
        {
            get
            {
                return m_AgencyStandardType;
            }
            set
            {
                m_AgencyStandardType = value;
                // With no agency standard every receiver gets the VdS2465_s2 protocol format and
                // the heartbeat returns to 1.
                if (m_AgencyStandardType == AgencyStandardTypes.None)
                {
                    foreach (IPReceiver item in IPReceiverListPP)
                    {
                        item.IPCProtocolFormat = IPCProtocolFormatTypes.VdS2465_s2;
                    }
                    HeartbeatRate = 1;
                }

                // VDSSecureIP gives every receiver the VdsSecureIP format and also resets the
                // heartbeat to 1.
                if(AgencyStandardType == AgencyStandardTypes.VDSSecureIP)
                {
                    foreach (IPReceiver item in IPReceiverListPP)
                    {
                        item.IPCProtocolFormat = IPCProtocolFormatTypes.VdsSecureIP;
                    }
                    HeartbeatRate = 1;
                }

                // Any standard other than None turns off line-number reporting on the session's
                // current panel, not on m_Panel; nothing happens if that panel or its LPR options
                // are null.
                if (m_AgencyStandardType != AgencyStandardTypes.None)
                {
                    //Bug: 265187 Reporting KE: missing line numbers in the IP payload. Disabling line number
                    if(ValmemexSession.CurrentPanel != null)
                    {
                        if (ValmemexSession.CurrentPanel.LPRMiscOptions != null)
                            ValmemexSession.CurrentPanel.LPRMiscOptions.ReportLineNumber = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or Sets the Agency Standard Type String for this communicator
        /// </summary>
        [TypeConverter(typeof(AgencyStandardConverter))]
        [PropertyFeel(feel = "list")]
        [XmlIgnore]
        [SortedProperty(5)]
        virtual public string AgencyStandardTypeString
        {
            get
            {
                // Shows the stored enum as localized text through AgencyStandardOptions.
                return AgencyStandardOptions.ConvertToString(AgencyStandardType);
            }
            set
            {
                // Assigning AgencyStandardType first runs its own cascade; the defaults below are
                // applied after it, so they win where both touch HeartbeatRate.
                AgencyStandardType = AgencyStandardOptions.ConvertFromString(value);
                if (AgencyStandardType == AgencyStandardTypes.None)
                {
                    // A transmission type other than None is reset to DualPath through the string
                    // setter; DualPath matches neither single-path branch there, so receiver paths
                    // are left as they were. None stays None.
                    if (IPCTransmissionType != IPCTransmissionTypes.None)
                    {
                        IPCTransmissionTypeString = IPCTransmissionOptions.ConvertToString(IPCTransmissionTypes.DualPath); //Should set default IPCTransMission type to SinglePathWithEthernet/Dual Path
                    }
                    foreach (IPReceiver item in IPReceiverListPP)
                    {
                        // Every receiver is switched to TCP_IP communication, and the
                        // acknowledgement timer goes back to 8, the highest value Validate allows
                        // for None.
                        item.CommunicationProtocolFormat = CommunicationProtocolFormatTypes.TCP_IP;
                    }
                    AcknowledgementTimer = 8;
                }
                else if (AgencyStandardType == AgencyStandardTypes.ENGrade3 || AgencyStandardType == AgencyStandardTypes.AFNOR || AgencyStandardType == AgencyStandardTypes.INCERT)
                {
                    // For ENGrade3, AFNOR or INCERT the defaults are acknowledgement 20 and
                    // heartbeat 5, which pass the Validate rules needing both to be at least 5;
                    // the shutdown receiver is cleared. VDSSecureIP matches neither branch and
                    // only gets the AgencyStandardType cascade.
                    IPCProcedureType = IPCProcedureTypes.VDS2465s2;
                    IPReceiverForShutdownReporting = null;
                    AcknowledgementTimer = 20;
                    HeartbeatRate = 5;
                }
            }
        }

        /// <summary>
        /// Transmission type
        /// </summary>
        [Browsable(false)]
        virtual public IPCTransmissionTypes IPCTransmissionType
        {
            get
            {
                return m_IPCTransmissionType;
            }
            set
            {
                m_IPCTransmissionType = value;
            }
        }
        /// <summary>
        /// Gets or Sets the Transmission Type String for this communicator
        /// </summary>
        [TypeConverter(typeof(IPCTransmissionConverter))]
        [PropertyFeel(feel = "list")]
        [XmlIgnore]
        [SortedProperty(10)]
        virtual public string IPCTransmissionTypeString
        {
            get
            {
                // Shows the stored transmission type as localized text through
                // IPCTransmissionOptions.
                return IPCTransmissionOptions.ConvertToString(IPCTransmissionType);
            }
            set
            {
                IPCTransmissionType = IPCTransmissionOptions.ConvertFromString(value);
                // SinglePathWithEthernet forces every receiver onto the Ethernet path,
                // SinglePathWithWireless onto WirelessModemSerial; any other value, such as
                // DualPath or None, only changes the stored type.
                if (IPCTransmissionType == IPCTransmissionTypes.SinglePathWithEthernet)
                {
                    foreach (IPReceiver item in IPReceiverListPP)
                    {
                        item.IPCTransmissionPath = IPCTransmissionPathTypes.Ethernet;
                    }
                }
                else if (IPCTransmissionType == IPCTransmissionTypes.SinglePathWithWireless)
                {
                    foreach (IPReceiver item in IPReceiverListPP)
                    {
                        item.IPCTransmissionPath = IPCTransmissionPathTypes.WirelessModemSerial;
                    }
                }
            }
        }

        /// <summary>
        /// Enable Event Suspension
        /// </summary>
        [PropertyFeel(feel = "checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(70)]
        virtual public bool EnableEventSuspension
        {
            get
            {
                return m_EnableEventSuspension;
            }
            set
            {
                m_EnableEventSuspension = value;
            }
        }

        /// <summary>
        /// When this is on, Validate warns if the primary and backup receivers use the same
        /// transmission path.
        /// </summary>
        [PropertyFeel(feel = "checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(75)]
        virtual public bool SimultaneousSupervision
        {
            get
            {
                return m_SimultaneousSupervision;
            }
            set
            {
                m_SimultaneousSupervision = value;
            }
        }

        /// <summary>
        /// Used to hold a Map Security Panel.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        virtual public MapSecurityPanel Panel
        {
            get
            {
                // XmlIgnore, so not saved; AfterDeserialize restores it from its panel argument.
                return m_Panel;
            }
            set
            {
                m_Panel = value;
            }
        }

        /// <summary> 
        /// Empty Constructor
        /// </summary>
        protected IPCommunicator()
        {
        }


		//Need info regarding IP Receivers in XML Files
		//Passing panel to IP Communicator to set SIIDNetworkIdentifier and SIIDPanelIdentifier 
        /// <summary>
        /// Constructor
        /// </summary>
        public IPCommunicator(MapSecurityPanel panel)
        {
            Panel = panel;
            // The panel argument must not be null: its network and panel identifiers are read
            // directly, and the communicator always takes receiver number 1 in its identifier.
            SIID = GenerateIPCommunicatorSIID(panel);
        }

        #region Public Methods

        /// <summary>
        /// Method to add an IP Receiver to the list of IP Receivers
        /// </summary>
        /// <param name="receiver"> New receiver </param>
        virtual public void AddIPReceiver(IPReceiver receiver, bool SetSIID)
        {
            // A receiver already in the list (by Contains) is ignored; a new one gets its
            // back-reference and is appended before any identifier is generated.
            if (!m_IPReceiverList.Contains(receiver))
            {
                receiver.IPCommunicator = this;
                m_IPReceiverList.Add(receiver);
                // IP Receiver for shut down reporting did not default to Primary IPR    
                if (String.IsNullOrEmpty(receiver.SIID))//U1X/Bug:336023-Delay to insert modified receiver in communicator leads to IPR number mismatch
                {
                    // An empty SIID always gets a fresh identifier; an existing one is replaced
                    // only when SetSIID is true.
                    receiver.SIID = GenerateIPReceiverSIID();
                }
                else
                {
                    if (SetSIID)
                    {
                        receiver.SIID = GenerateIPReceiverSIID();
                    }
                }
                // Only with SetSIID true: the count is read after the add, so 1 means the list was
                // empty and the receiver becomes primary, and 2 makes it backup. A third or later
                // receiver gets no role, and with SetSIID false no roles or destinations are
                // touched.
                if (SetSIID)
                {
                    if (m_IPReceiverList.Count == 1)
                    {
                        PrimaryIPReceiver = receiver;
                        // Fills Destination1 only where it is null and only for non-maintenance
                        // event groups, so destinations already chosen are kept; the backup branch
                        // below does the same for Destination2.
                        foreach (EventGroups item in Panel.EventGroupsListPP)
                        {
                            if (item.EventGroupNameType != EventGroupNameTypes.Maintenance && item.Destination1IPReceiver == null)
                            {
                                item.Destination1IPReceiver = receiver;
                            }
                        }
                    }
                    if (m_IPReceiverList.Count == 2)
                    {
                        BackupIPReceiver = receiver;
                        foreach (EventGroups item in Panel.EventGroupsListPP)
                        {
                            if (item.EventGroupNameType != EventGroupNameTypes.Maintenance && item.Destination2IPReceiver == null)
                            {
                                item.Destination2IPReceiver = receiver;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Remove IP Receiver from IP Communicator
        /// </summary>
        /// <param name="receiver"> IP Receiver </param>
        virtual public void RemoveIPReceiver(IPReceiver receiver)
        {
            // Does nothing for a receiver not in the list; otherwise each role that Equals the
            // removed receiver is cleared so no role points at a receiver outside the list.
            if (m_IPReceiverList.Contains(receiver))
            {
                m_IPReceiverList.Remove(receiver);
                if ((PrimaryIPReceiver != null) && PrimaryIPReceiver.Equals(receiver))
                {
                    PrimaryIPReceiver = null;
                }
                if ((BackupIPReceiver != null) && BackupIPReceiver.Equals(receiver))
                {
                    BackupIPReceiver = null;
                }
                if ((IPReceiverForShutdownReporting != null) && IPReceiverForShutdownReporting.Equals(receiver))
                {
                    IPReceiverForShutdownReporting = null;
                }
            }
        }

        /// <summary>
        /// Check if another IP receiver can be added
        /// </summary>
        /// <returns> true if another IP receiver can be added, false otherwise </returns>
        virtual public bool CanAddAnotherIPReceiver()
        {
            // This requires ValmemexSession.CurrentPanel and its LicensedFeatures to be set.
            return IPReceiverList.Count < ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfIPReceivers;
        }
        /// <summary>
        /// Used to GlobalizedString display name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the localized display name whatever the object's state, so every
            // communicator shows the same label in the tree and grid.
            return GlobalizedResourceManager.GetString("IPCommunicator");
        }

        #region IValidatable

        /// <summary>
        /// Checks to see if the IPCommunicator contains all required fields
        /// </summary>
        public List<ValidationError> Validate()
        {
            // Passing an empty list means no error is suppressed as already reported.
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Checks to see if the IPCommunicator contains all required fields
        /// </summary>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // Returns only newly found issues; existingErrors is read but never added to. Checks
            // in the first IP block skip an error when existingErrors already holds one with the
            // same PropertyName, ErrorCode and Category; the firmware checks further down add
            // theirs without that test. Every branch reads ValmemexSession.CurrentPanel, so it
            // must be set even when offline.
            String errText = String.Empty;
            List<ValidationError> errors = new List<ValidationError>();
            ValidationError newError = null;
            // True when offline, or when connected with IPC enabled; when connected with IPC
            // disabled and receivers exist, the else branch reports them as unsupported.
            if ((ValmemexSession.Connected && ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes) || !ValmemexSession.Connected)
            {

                // The missing-primary error needs IP reporting and at least one receiver; an empty
                // list raises nothing here.
                if (((ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP && IPReceiverListPP.Count > 0) && PrimaryIPReceiver == null))
                {
                    errText = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCommunicatorPrimaryReceiverNotConfigured), GlobalizedResourceManager.GetString("IPCommunicator.PrimaryIPReceiver.DisplayName"), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                    newError = new ValidationError(this, "PrimaryIPReceiver", errText, ValidationErrorCodeTypes.IPCommunicatorPrimaryReceiverNotConfigured, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        errors.Add(newError);
                }
                // A primary equal to the backup is reported on BackupIPReceiver so the grid points
                // at the second choice.
                if ((ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP && PrimaryIPReceiver != null && BackupIPReceiver != null) && (PrimaryIPReceiver == BackupIPReceiver))
                {
                    errText = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCommunicatorDuplicateReceiversConfigured), GlobalizedResourceManager.GetString("IPCommunicator.PrimaryIPReceiver.DisplayName"), GlobalizedResourceManager.GetString("IPCommunicator.BackupIPReceiver.DisplayName"));
                    newError = new ValidationError(this, "BackupIPReceiver", errText, ValidationErrorCodeTypes.IPCommunicatorDuplicateReceiversConfigured, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        errors.Add(newError);
                }

                // A warning, not an error: with no procedure and no agency standard, the VDS2465s2
                // layout expects a primary on Ethernet, a backup on WirelessModemSerial and a
                // shutdown receiver. E.g. primary Ethernet and backup Ethernet raises it against
                // BackupIPReceiver.
                if ((ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP) &&
                   (IPCProcedureType == IPCProcedureTypes.None) &&
                   (AgencyStandardType == AgencyStandardTypes.None) &&
                   IPReceiverListPP.Count > 0)
                {
                    if (PrimaryIPReceiver == null ||
                        BackupIPReceiver == null||
                        IPReceiverForShutdownReporting == null ||
                        ((PrimaryIPReceiver != null) && (PrimaryIPReceiver.IPCTransmissionPath != IPCTransmissionPathTypes.Ethernet))||
                        (BackupIPReceiver != null) && (BackupIPReceiver.IPCTransmissionPath != IPCTransmissionPathTypes.WirelessModemSerial)
                    )
                    {
                        errText = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCProcedureTypesVDS2465s2NonCompliance), GlobalizedResourceManager.GetString("AgencyStandardTypes.VDS2465s2"));

                        // Added in all the properties that potentially cause the warning to appear so that the UI can be refreshed in MapSystemTreeForm::HandleDomainObjectPropertyValueChangedEvent
                        string property = "";
                        // The first failing item in the order primary, backup, shutdown names the
                        // warning's property.
                        if (PrimaryIPReceiver == null || (PrimaryIPReceiver.IPCTransmissionPath != IPCTransmissionPathTypes.Ethernet))
                        {
                            property = "PrimaryIPReceiver";
                        }
                        else if (BackupIPReceiver == null || BackupIPReceiver.IPCTransmissionPath != IPCTransmissionPathTypes.WirelessModemSerial)
                        {
                            property = "BackupIPReceiver";
                        }
                        else if (IPReceiverForShutdownReporting == null)
                        {
                            property = "IPReceiverForShutdownReporting";
                        }
                        else
                        {
                            property = "AgencyStandardTypeString";
                        }

                        newError = new ValidationError(this, property, errText, ValidationErrorCodeTypes.IPCProcedureTypesVDS2465s2NonCompliance, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            errors.Add(newError);
                    }
                }

                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP && IPReceiverListPP.Count > 0)
                {
                    // This error is attached to the receiver object, not to the communicator;
                    // Ethernet is checked first, and the encryption test applies only on the
                    // wireless path.
                    if (IPReceiverForShutdownReporting != null && IPReceiverForShutdownReporting.IPCTransmissionPath == IPCTransmissionPathTypes.Ethernet)
                    {
                        errText = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPReceiverForShutdownReportingNotSupported), GlobalizedResourceManager.GetString("IPCommunicator.IPReceiverForShutdownReporting.DisplayName"), GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.Ethernet"));
                        newError = new ValidationError(IPReceiverForShutdownReporting, "IPCTransmissionPathString", errText, ValidationErrorCodeTypes.IPReceiverForShutdownReportingNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            errors.Add(newError);
                    }
                    else if (IPReceiverForShutdownReporting != null && IPReceiverForShutdownReporting.IPCTransmissionPath == IPCTransmissionPathTypes.WirelessModemSerial && IPReceiverForShutdownReporting.EncryptionEnabled == YesNoTypes.Yes)
                    {
                        errText = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPReceiverForShutdownReportingNotSupported), GlobalizedResourceManager.GetString("IPCommunicator.IPReceiverForShutdownReporting.DisplayName"), GlobalizedResourceManager.GetString("IPReceiver.EncryptionEnabledString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        newError = new ValidationError(IPReceiverForShutdownReporting, "EncryptionEnabledString", errText, ValidationErrorCodeTypes.IPReceiverForShutdownReportingNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            errors.Add(newError);
                    }
                }

                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP && IPReceiverListPP.Count > 1)
                {
                    foreach (IPReceiver receiver in IPReceiverListPP)
                    {
                        // FindAll includes the receiver itself, so a count above 1 means another
                        // receiver shares its number. E.g. account numbers A=10, B=20, C=10 warn
                        // on A only, and the break keeps it to one warning per call.
                        if (IPReceiverListPP.FindAll(ipReceiver => ipReceiver.AccountNumber == receiver.AccountNumber).Count > 1)
                        {
                            errText = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPReceiversWithDuplicateAccountNumber), GlobalizedResourceManager.GetString("IPReceiver.AccountNumber.DisplayName"));
                            newError = new ValidationError(receiver, "AccountNumber", errText, ValidationErrorCodeTypes.IPReceiversWithDuplicateAccountNumber, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                                errors.Add(newError);
                            break;
                        }
                    }
                }
                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP)//Bug fix in 273416
                {
                    // The primary is checked first; the backup's DiscardEventAck is reported only
                    // when the primary is not flagged, so at most one of these errors comes back
                    // per call.
                    if (PrimaryIPReceiver != null && PrimaryIPReceiver.DiscardEventAck == YesNoTypes.Yes)
                    {
                        errText = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPReceiverWithDiscardEventAckYes), GlobalizedResourceManager.GetString("IPReceiver.DiscardEventAckString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        newError = new ValidationError(PrimaryIPReceiver, "DiscardEventAckString", errText, ValidationErrorCodeTypes.IPReceiverWithDiscardEventAckYes, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            errors.Add(newError);
                    }
                    else if (BackupIPReceiver != null && BackupIPReceiver.DiscardEventAck == YesNoTypes.Yes)
                    {
                        errText = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPReceiverWithDiscardEventAckYes), GlobalizedResourceManager.GetString("IPReceiver.DiscardEventAckString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        newError = new ValidationError(BackupIPReceiver, "DiscardEventAckString", errText, ValidationErrorCodeTypes.IPReceiverWithDiscardEventAckYes, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                            errors.Add(newError);
                    }
                }
            }
            //Unable to use IP Reporting on CPP19-1.07.240 Model 
            else if (IPReceiverListPP.Count > 0) // IP is not enabled and IPReceivers are configured
            {
                // Never reached offline, since the gate above is always true then; this overload
                // takes a localized section name as the property name and no message text.
                newError = new ValidationError(this, GlobalizedResourceManager.GetString("IPReceiversReportingSectionName"), ValidationErrorCodeTypes.IPReceiverNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    errors.Add(newError);
            }            
            // On firmware older than MAP1_4_3, while connected with IPC enabled, EN-type standards
            // and any transmission type other than None are reported as not supported by the
            // panel.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_3)//Messgae build for unsupported Item -1.06.233 Model
            {
                if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes && ValmemexSession.Connected)
                {
                    if (AgencyStandardType == AgencyStandardTypes.ENGrade3 || AgencyStandardType == AgencyStandardTypes.AFNOR || AgencyStandardType == AgencyStandardTypes.INCERT)
                    {
                        string selString = "AgencyStandardTypes." + AgencyStandardType.ToString();
                        string agencyMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemSupportedWithPanel),
                        GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"), GlobalizedResourceManager.GetString(selString));
                        errors.Add(new ValidationError(this, "AgencyStandardTypeString", agencyMessage, ValidationErrorCodeTypes.ENCommItemSupportedWithPanel, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                    if (IPCTransmissionType != IPCTransmissionTypes.None)
                    {
                        // The literal "Selected value" stays in the message for transmission types
                        // other than the two single-path ones, e.g. DualPath; it is not looked up
                        // in resources.
                        string selString = "Selected value";
                        if (IPCTransmissionType == IPCTransmissionTypes.SinglePathWithEthernet)
                        {
                            selString = GlobalizedResourceManager.GetString("IPCTransmissionTypes.SinglePathWithEthernet");
                        }
                        else if (IPCTransmissionType == IPCTransmissionTypes.SinglePathWithWireless)
                        {
                            selString = GlobalizedResourceManager.GetString("IPCTransmissionTypes.SinglePathWithWireless");
                        }
                        string ipcTransmissionMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemSupportedWithPanel),
                            GlobalizedResourceManager.GetString("IPCommunicator.IPCTransmissionTypeString.DisplayName"), selString);
                        errors.Add(new ValidationError(this, "IPCTransmissionTypeString", ipcTransmissionMessage, ValidationErrorCodeTypes.ENCommItemSupportedWithPanel, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }                    
                }
            }

                // && binds tighter than ||, so this reads (firmware at least MAP1_4_3 and IPC
                // enabled and connected) or not connected; offline, these checks run whatever the
                // firmware value.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_3 && ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes && ValmemexSession.Connected || !ValmemexSession.Connected)
                {
                    // With no agency standard, any transmission type other than None is an error.
                    if (AgencyStandardType == AgencyStandardTypes.None)
                    {
                        if (IPCTransmissionType != IPCTransmissionTypes.None)
                        {
                            string selString = "Selected value";
                            if (IPCTransmissionType == IPCTransmissionTypes.SinglePathWithEthernet)
                            {
                                selString = GlobalizedResourceManager.GetString("IPCTransmissionTypes.SinglePathWithEthernet");
                            }
                            else if (IPCTransmissionType == IPCTransmissionTypes.SinglePathWithWireless)
                            {
                                selString = GlobalizedResourceManager.GetString("IPCTransmissionTypes.SinglePathWithWireless");
                            }
                            string ipcTransmissionMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem),
                            GlobalizedResourceManager.GetString("IPCommunicator.IPCTransmissionTypeString.DisplayName"), selString,
                            GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"),
                            GlobalizedResourceManager.GetString("AgencyStandardTypes.VDS2465s2"));
                        errors.Add(new ValidationError(this, "IPCTransmissionTypeString", ipcTransmissionMessage, ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }
                    // EN-type standards need an acknowledgement timer and heartbeat of at least 5
                    // each; the defaults set by AgencyStandardTypeString (20 and 5) pass.
                    if (AgencyStandardType == AgencyStandardTypes.ENGrade3 || AgencyStandardType == AgencyStandardTypes.AFNOR || AgencyStandardType == AgencyStandardTypes.INCERT)
                    {
                        string selString = "AgencyStandardTypes." + AgencyStandardType.ToString();
                        if (AcknowledgementTimer < 5)
                        {
                            string ackTimerMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommACKTimerValidation),
                                GlobalizedResourceManager.GetString("IPCommunicator.AcknowledgementTimer.DisplayName"),
                                GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"),
                                GlobalizedResourceManager.GetString(selString));
                            errors.Add(new ValidationError(this, "AcknowledgementTimer", ackTimerMessage, ValidationErrorCodeTypes.ENCommACKTimerValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                        if (HeartbeatRate < 5)
                        {
                            string heartbeatMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommHeartbeatValidation),
                                GlobalizedResourceManager.GetString("IPCommunicator.HeartbeatRate.DisplayName"),
                                GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"),
                                GlobalizedResourceManager.GetString(selString));
                            errors.Add(new ValidationError(this, "HeartbeatRate", heartbeatMessage, ValidationErrorCodeTypes.ENCommHeartbeatValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                        // Find returns the first receiver whose MaxWaitTimeForLineFaultDetection
                        // is not above HeartbeatRate, e.g. heartbeat 5 with a wait of 5 fails and
                        // 6 passes; one error is added however many receivers match, and an empty
                        // list adds none.
                        if (IPReceiverListPP.Find(receiver1 => (HeartbeatRate >= receiver1.MaxWaitTimeForLineFaultDetection)) != null)
                        {
                            string heartbeatLinefaultMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommHeartbeatAndLinefaultValidation),
                                GlobalizedResourceManager.GetString("IPCommunicator.HeartbeatRate.DisplayName"),
                                GlobalizedResourceManager.GetString("IPReceiver.MaxWaitTimeForLineFaultDetection.DisplayName"));
                            errors.Add(new ValidationError(this, "HeartbeatRate", heartbeatLinefaultMessage, ValidationErrorCodeTypes.ENCommHeartbeatAndLinefaultValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }
                    if (AgencyStandardType == AgencyStandardTypes.None)
                    {
                        // For None the resource key becomes "AgencyStandardTypes.None"; an
                        // acknowledgement timer above 8 is an error.
                        string selString = "AgencyStandardTypes." + AgencyStandardType.ToString();
                        if (AcknowledgementTimer > 8)
                        {
                            string ackTimerMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommACKTimerValidationForVds),
                                GlobalizedResourceManager.GetString("IPCommunicator.AcknowledgementTimer.DisplayName"),
                                GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"),
                                GlobalizedResourceManager.GetString(selString));
                            errors.Add(new ValidationError(this, "AcknowledgementTimer", ackTimerMessage, ValidationErrorCodeTypes.ENCommACKTimerValidationForVds, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }
                    // Warns when simultaneous supervision is on, both roles are set and both use
                    // the same path, e.g. both Ethernet.
                    if (SimultaneousSupervision && PrimaryIPReceiver != null && BackupIPReceiver != null && ((PrimaryIPReceiver.IPCTransmissionPath == BackupIPReceiver.IPCTransmissionPath)))
                    {
                        string simultaneousSupervisionMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommSimultaneousSupervisionValidation),
                            GlobalizedResourceManager.GetString("IPCommunicator.SimultaneousSupervision.DisplayName"),
                            GlobalizedResourceManager.GetString("IPCommunicator.PrimaryIPReceiver.DisplayName"),
                            GlobalizedResourceManager.GetString("IPCommunicator.BackupIPReceiver.DisplayName"));
                        errors.Add(new ValidationError(this, "SimultaneousSupervision", simultaneousSupervisionMessage, ValidationErrorCodeTypes.ENCommSimultaneousSupervisionValidation, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
                    }
                }

            //Unable to use AgencyStandardTypeString VDSSecre IP on CPP19
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_4 && ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes && ValmemexSession.Connected)
            {
                // Reported only when connected with IPC enabled on firmware older than MAP1_5_4;
                // offline it never appears.
                if (AgencyStandardType == AgencyStandardTypes.VDSSecureIP)
                {
                    string selString = "AgencyStandardTypes." + AgencyStandardType.ToString();
                    string agencyMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdsSecureIPValidation),
                    GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"), GlobalizedResourceManager.GetString(selString));
                    errors.Add(new ValidationError(this, "AgencyStandardTypeString", agencyMessage, ValidationErrorCodeTypes.VdsSecureIPValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }

            // existingErrors is not part of the result; only the issues found in this call are
            // returned.
            return errors;
        }

        /// <summary>
        /// Returns true for any property name; the checks of this class all run in Validate.
        /// </summary>
        public bool IsValid(string propertyName)
        {
            return true;
        }
        /// <summary>
        /// Like IsValid, accepts any property name.
        /// </summary>
        virtual public bool IsValidENGrade3(string propertyName)
        {
            return true;
        }
        /// <summary>
        /// Like IsValid, accepts any property name.
        /// </summary>
        virtual public bool IsValidVDS(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Passes an empty list, so nothing is treated as already reported.
        /// </summary>
        virtual public List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        /// <summary>
        /// Returns a new empty list whatever it is given, so no uniqueness issue is reported for
        /// this type.
        /// </summary>
        virtual public List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            return new List<ValidationError>();
        }

        /// <summary>
        /// Accepts any name.
        /// </summary>
        virtual public bool IsValidUniqueName(string name)
        {
            return true;
        }

        #endregion

        #endregion

        #region Package Methods

        /// <summary>
        /// Must run after XML loading. The role properties deserialize as separate copies, so each
        /// is replaced by the list entry with the same Guid; if none matches, Find returns null and
        /// the role is cleared. Each lambda reads the old role value during Find, before the
        /// assignment replaces it.
        /// </summary>
        internal virtual void AfterDeserialize(MapSecurityPanel panel)
        {            
            m_Panel = panel;

            if (PrimaryIPReceiver != null)
            {
                PrimaryIPReceiver = IPReceiverListPP.Find(ipReceiver => (ipReceiver.Guid == PrimaryIPReceiver.Guid));
            }
            if (BackupIPReceiver != null)
            {
                BackupIPReceiver = IPReceiverListPP.Find(ipReceiver => (ipReceiver.Guid == BackupIPReceiver.Guid));
            }
            if (IPReceiverForShutdownReporting != null)
            {
                IPReceiverForShutdownReporting = IPReceiverListPP.Find(ipReceiver => (ipReceiver.Guid == IPReceiverForShutdownReporting.Guid));
            }

            foreach (IPReceiver receiver in IPReceiverListPP)
            {
                // Each receiver is handed this communicator through its own AfterDeserialize,
                // after the roles have been re-pointed.
                receiver.AfterDeserialize(this);
            }
        }
        #endregion

        #region Private Methods
        
        /// <summary>
        /// Method to generate SIID for IP Receiver
        /// </summary>
        /// <returns></returns>
        internal virtual string GenerateIPReceiverSIID()
        {
            // Searches for the lowest free receiver number from 2. Each loop pass takes a fresh
            // copy, and RemoveAll returns how many entries carry the candidate number, so the
            // stored list is never changed. E.g. numbers {2,3,5} give 4 and {3} gives 2. A
            // receiver being added through AddIPReceiver is already in the list here, so its own
            // ReceiverNumber counts as taken.
            int firstAvailableNumber = 2; //Since 1 is promised to IP Communicator
            while (IPReceiverListPP.RemoveAll(rec => rec.ReceiverNumber.Equals(firstAvailableNumber)) > 0)
            {
                firstAvailableNumber++;
            }
            // This reads the identifiers from ValmemexSession.CurrentPanel, not from Panel, so it
            // depends on the current session panel being set.
            return GenerateSIIDForIPReporting(ValmemexSession.CurrentPanel.SIIDNetworkIdentifier, ValmemexSession.CurrentPanel.SIIDPanelIdentifier, firstAvailableNumber);
        }

        /// <summary>
        /// Method to generate SIID for IP Communicator
        /// </summary>
        /// <returns></returns>
        internal virtual string GenerateIPCommunicatorSIID(MapSecurityPanel panel)
        {
            // The communicator is always number 1 and uses the panel argument, while receivers
            // read the session's current panel.
            int ipReceiverNumber = 1;
            return GenerateSIIDForIPReporting(panel.SIIDNetworkIdentifier, panel.SIIDPanelIdentifier, ipReceiverNumber);
        }

        /// <summary>
        /// static function to generate SIID for IPCommunicator and IP Receiver
        /// </summary>
        /// <param name="networkNumber"></param>
        /// <param name="panelNumber"></param>
        /// <param name="ipReceiverNumber"></param>
        /// <returns></returns>
        internal static  string GenerateSIIDForIPReporting(int networkNumber, int panelNumber, int ipReceiverNumber)
        {
            // Source "LPR" and pass 5 are fixed, so the communicator and the receivers of one
            // panel differ only in the last field, e.g. network 3, panel 7, number 2 give
            // "3.7.LPR.5.2".
            string sourceString = "LPR";
            int passIdentifier = 5; //on which group it is being RP
            string SIID = String.Format("{0}.{1}.{2}.{3}.{4}", networkNumber, panelNumber, sourceString, passIdentifier, ipReceiverNumber);
            // Checking IsDebugEnabled first skips the formatting work when debug logging is off.
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Generating new Receiver SIID: {0}", SIID);
            }
            return SIID;
        }

        public virtual List<string> GetSupportedAgencyStandardStrings()
        {
            // Builds a fresh list on each call holding two localized names, VDS2465s2 then
            // ENGrade3; the other standards are not included.
            List<string> agencyStandards = new List<string>();
            agencyStandards.Add(AgencyStandardOptions.ConvertToString(AgencyStandardTypes.VDS2465s2));
            agencyStandards.Add(AgencyStandardOptions.ConvertToString(AgencyStandardTypes.ENGrade3));            
            return agencyStandards;
        }     

        #endregion
    }
}
