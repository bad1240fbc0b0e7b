/*
 * Models a gateway with two power ports and CALDELIO ports. The CALDELIO ports are wired either as
 * one loop or as two stubs, and the class keeps the loop and stub accessors, current totals and
 * managed item totals for them. The constructor adds the two power ports and one CALDELIO port.
 * ChangeToLoopTopology and ChangeToStubTopology swap the CALDELIO ports and move every connected
 * device across, restoring the SIID, identifier and reporting number that the device and its
 * direct children had before. GenerateDeviceIdentifiers walks a device subtree and gives each
 * device the lowest free sub-device number from 6 upward, building its identifier and SIID through
 * MakeDeviceIdentifier and MakeDeviceSIID. CalculateLoopCurrent and CalculateTotalManagedItemCount
 * cache totals in fields that stay as they were until the next call, except that topology changes
 * zero the current. Validate adds serial number, VdS, EN 50131 Grade 3 and firmware checks on top
 * of the base results.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;
using Ixdalin.Utilities.Reflection;
using log4net;
using System.ComponentModel;
using System.ComponentModel.Design;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// The IContainsManagedItems contract is met by ManagedItemCount near the end of the class;
	/// CalculateTotalManagedItemCount starts its total from that value and then adds what the
	/// CALDELIO ports carry.
	/// </summary>
	public class ZalnoNexDevice : PortedDevice, IContainsManagedItems
	{
		#region Fields

        /// <summary>
        /// Shared by all instances; Validate writes its error count through it only when debug
        /// logging is enabled.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Identifiers handed to the two power ports in the constructor; PortShouldBeLocked and
		/// PopulateDefaultPorts find those ports by list index, not by these values.
		/// </summary>
		public const string Power1DeviceID = "0x040002";
		public const string Power2DeviceID = "0x040004";

		/// <summary>
		/// The loop port and stub 1 are both built with this identifier, so the first CALDELIO port
		/// carries it in either topology; Stub2DeviceID is used only for the second stub that
		/// ChangeToStubTopology creates.
		/// </summary>
		public const string LoopOrStub1DeviceID = "0x050001";
		public const string Stub2DeviceID = "0x050003";

		#endregion

		#region Constructors
        /// <summary>
        /// Adds no ports, unlike the public constructor, so the index-based port accessors below
        /// depend on whatever fills the port list afterwards.
        /// </summary>
        protected ZalnoNexDevice() : base() { }

		/// <summary>
		/// Only one CALDELIO port is added here, so SecondStub can find a second entry only after
		/// ChangeToStubTopology has run. m_Topology keeps its enum default until the Topology
		/// setter or a topology method changes it.
		/// </summary>
		public ZalnoNexDevice( string name, MapSecurityPanel panel )
			: base( name, DeviceTypes.ZalnoNex, panel )
		{
            ZalnoNexPowerPort power1Port = new ZalnoNexPowerPort( GlobalizedResourceManager.GetString( "ZalnoNexPower1PortName" ), "Gateway", Power1DeviceID, 702 );
            power1Port.EnforceParentAreaAssignment = true;

            ZalnoNexPowerPort power2Port = new ZalnoNexPowerPort( GlobalizedResourceManager.GetString( "ZalnoNexPower2PortName" ), "Gateway", Power2DeviceID, 703 );
            power2Port.EnforceParentAreaAssignment = true;

            CALDELIOPort loopOrStub1 = new CALDELIOPort( GlobalizedResourceManager.GetString( "ZalnoNexLoopName" ), "CALDELIOLoop", LoopOrStub1DeviceID, 2 );

            // FirstPowerPort, SecondPowerPort, PopulateDefaultPorts and PortShouldBeLocked read
            // power ports at index 0 and 1, and Loop and FirstStub read CALDELIO index 0. Where
            // those lists follow port order, reordering these calls changes which port each of
            // them returns.
            AddPort( power1Port );
            AddPort( power2Port );
            AddPort( loopOrStub1 );
		}
		#endregion

        #region Properties
        /// <summary>
        /// Plain stored text marked XmlIgnore, so XmlSerializer does not write it with the device;
        /// FirstStubName and SecondStubName below follow the same pattern.
        /// </summary>
        [Browsable( false )]
        [XmlIgnore]
        public virtual string LoopName
        {
            get
            {
                return m_LoopName;
            }
            set
            {
                m_LoopName = value;
            }
        }

        [Browsable( false )]
        [XmlIgnore]
        public virtual string FirstStubName
        {
            get
            {
                return m_FirstStubName;
            }
            set
            {
                m_FirstStubName = value;
            }
        }

        [Browsable( false )]
        [XmlIgnore]
        public virtual string SecondStubName
        {
            get
            {
                return m_SecondStubName;
            }
            set
            {
                m_SecondStubName = value;
            }
        }

        /// <summary>
        /// The stored bus mode: hidden from the property grid but still serialized, while
        /// BusModeString is the editable view of the same field.
        /// </summary>
        [Browsable( false )]
        public virtual CALDELIOBusModeTypes BusMode
        {
            get
            {
                return m_BusMode;
            }
            set
            {
                m_BusMode = value;
            }
        }

        /// <summary>
        /// Reads and writes m_BusMode through CALDELIOBusModeOptions, so picking a list entry in
        /// the property grid changes BusMode too; XmlIgnore leaves BusMode as the only serialized
        /// form.
        /// </summary>
        [TypeConverter( typeof( CALDELIOBusModeConverter ) )]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string BusModeString
        {
            get
            {
                return CALDELIOBusModeOptions.ConvertToString( m_BusMode );
            }
            set
            {
                m_BusMode = CALDELIOBusModeOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// The setter writes the field only. Ports and connected devices stay where they are, yet
        /// Loop, FirstStub, SecondStub and TotalConnectedDeviceCount immediately answer as if the
        /// other layout were in place. ChangeToLoopTopology and ChangeToStubTopology set this field
        /// and rebuild the ports together.
        /// </summary>
        [Browsable( false )]
        public virtual CALDELIOTopologyOptions Topology
        {
            get
            {
                return m_Topology;
            }
            set
            {
                m_Topology = value;
            }
        }

        [Browsable( false )]
        [ReflectionIgnore( true )]
        [XmlIgnore]
        public virtual ZalnoNexPowerPort FirstPowerPort
        {
            get
            {
                // Index 0 of the power port list; the as-cast yields null if that entry is not a
                // ZalnoNexPowerPort, and an empty list throws.
                return GetZalnoNexPowerPortList()[0] as ZalnoNexPowerPort;
            }
        }

        [Browsable( false )]
        [ReflectionIgnore( true )]
        [XmlIgnore]
        public virtual ZalnoNexPowerPort SecondPowerPort
        {
            get
            {
                // Index 1, so at least two power ports must be present, as the public constructor
                // ensures.
                return GetZalnoNexPowerPortList()[1] as ZalnoNexPowerPort;
            }
        }

        [Browsable( false )]
        [ReflectionIgnore( true )]
        [XmlIgnore]
        public virtual CALDELIOPort Loop
        {
            get
            {
                // In stub topology there is no loop, so callers must handle null; any other
                // topology value reads the first CALDELIO port.
                if( m_Topology == CALDELIOTopologyOptions.Stub )
                {
                    return null;
                }
                else
                {
                    return GetCALDELIOPortList()[0] as CALDELIOPort;
                }
            }
        }

        [Browsable( false )]
        [ReflectionIgnore( true )]
        [XmlIgnore]
        public virtual CALDELIOPort FirstStub
        {
            get
            {
                // Null in loop topology; in any other topology the first CALDELIO port is stub 1.
                if( m_Topology == CALDELIOTopologyOptions.Loop )
                {
                    return null;
                }
                else
                {
                    // Stub 1 shares the first CALDELIO port position with the loop, so the same list
                    // index serves both.
                    return GetCALDELIOPortList()[0] as CALDELIOPort;
                }
            }
        }

        [Browsable( false )]
        [ReflectionIgnore( true )]
        [XmlIgnore]
        public virtual CALDELIOPort SecondStub
        {
            get
            {
                if( m_Topology == CALDELIOTopologyOptions.Loop )
                {
                    return null;
                }
                else
                {
                    // The second CALDELIO port exists only after ChangeToStubTopology has added
                    // stub 2; with a single CALDELIO port this index throws.
                    return GetCALDELIOPortList()[1] as CALDELIOPort;
                }
            }
        }

        /// <summary>
        /// Fixed at 300 by its field initializer; there is no setter.
        /// </summary>
        public virtual decimal CurrentAllowed
        {
            get
            {
                return m_CurrentAllowed;
            }
        }

        public virtual decimal ShortCircuitThreshold
        {
            get
            {
                // Adds a fixed margin of 20 to the consumed current, e.g. 150 consumed gives 170.
                // It moves only when CalculateLoopCurrent or a topology change updates
                // m_CurrentConsumed.
                return m_CurrentConsumed + 20M;
            }
        }

        public virtual decimal CurrentConsumed
        {
            get
            {
                // Value cached by CalculateLoopCurrent; topology changes set it back to 0 until
                // that method runs again.
                return m_CurrentConsumed;
            }
        }

        /// <summary>
        /// Stored flag, on by default; the checkbox attributes describe how a grid would show it,
        /// but Browsable(false) keeps it out of the grid.
        /// </summary>
        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "", "" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [Browsable( false )]
        public virtual bool CreepingDetectionShortAndOpen
        {
            get
            {
                return m_CreepingDetectionShortAndOpen;
            }
            set
            {
                m_CreepingDetectionShortAndOpen = value;
            }
        }

        /// <summary>
        /// Backing flag for CaldelioLoopFailureIndication, which has no field of its own. This flag
        /// is serialized and the indication is not, so the choice is kept in this form.
        /// </summary>
        [Browsable( false )]
        public virtual bool IntrusionFunctionality
        {
            get
            {
                return m_IntrusionFunctionality;
            }
            set
            {
                m_IntrusionFunctionality = value;
            }
        }

        [Browsable( false )]
        [XmlIgnore]
        public virtual CaldelioLoopFailureIndicationTypes CaldelioLoopFailureIndication
        {
            get
            {
                // true maps to Immediate and false to AfterFailedAttemptToCorrect, so with the
                // default of true the indication reads Immediate.
                if( IntrusionFunctionality == true )
                {
                    return CaldelioLoopFailureIndicationTypes.Immediate;
                }
                else
                {
                    return CaldelioLoopFailureIndicationTypes.AfterFailedAttemptToCorrect;
                }
            }
            set
            {
                // Every value other than Immediate clears the flag, so any other enum member reads
                // back as AfterFailedAttemptToCorrect.
                if( value == CaldelioLoopFailureIndicationTypes.Immediate )
                {
                    IntrusionFunctionality = true;
                }
                else
                {
                    IntrusionFunctionality = false;
                }
            }
        }

        [TypeConverter( typeof( CaldelioLoopFailureIndicationConverter ) )]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string CaldelioLoopFailureIndicationString
        {
            get
            {
                // Goes through the derived indication, so editing this string ends up changing
                // IntrusionFunctionality.
                return CaldelioLoopFailureIndicationOptions.ConvertToString( CaldelioLoopFailureIndication );
            }
            set
            {
                CaldelioLoopFailureIndication = CaldelioLoopFailureIndicationOptions.ConvertFromString( value );
            }
        }

        /// <summary>
        /// Stored text, empty by default and excluded from XML output.
        /// </summary>
        [Browsable( false )]
        [XmlIgnore]
        public virtual string ConfigurationVersion
        {
            get
            {
                return m_ConfigurationVersion;
            }
            set
            {
                m_ConfigurationVersion = value;
            }
        }

        /// <summary>
        /// Defaults to Yes; IsValidVDS and IsValidENGrade3 treat any other value as invalid for
        /// this property name.
        /// </summary>
        [Browsable( false )]
        public virtual YesNoTypes ConsiderLoopFailureasTamper 
        {
            get
            {
                return m_ConsiderLoopFailureasTamper;
            }
            set
            {
                m_ConsiderLoopFailureasTamper = value;
            }
        }

        /// <summary>
        /// Edits the same field as ConsiderLoopFailureasTamper; with no XmlIgnore here,
        /// XmlSerializer writes both the enum and this string.
        /// </summary>
        [TypeConverter( typeof( YesNoConverter ) )]
        [PropertyFeel( "list" )]
        public virtual string ConsiderLoopFailureasTamperString
        {
            get
            {
                return YesNoOptions.ConvertToString( m_ConsiderLoopFailureasTamper );
            }
            set
            {
                m_ConsiderLoopFailureasTamper = YesNoOptions.ConvertFromString( value );
            }
        }

        [Browsable( false )]
        public virtual YesNoTypes IsLoopFailureReportableEvent
        {
            get
            {
                return m_IsLoopFailureReportableEvent;
            }
            set
            {
                m_IsLoopFailureReportableEvent = value;
            }
        }

        /// <summary>
        /// Same arrangement as ConsiderLoopFailureasTamperString: a second, serialized view over
        /// m_IsLoopFailureReportableEvent.
        /// </summary>
        [TypeConverter( typeof( YesNoConverter ) )]
        [PropertyFeel( "list" )]
        public virtual string IsLoopFailureReportableEventString
        {
            get
            {
                return YesNoOptions.ConvertToString( m_IsLoopFailureReportableEvent );
            }
            set
            {
                m_IsLoopFailureReportableEvent = YesNoOptions.ConvertFromString( value );
            }
        }

        /// <summary>
        /// Recomputed from SIID on each read, so it follows any later SIID change; the instance
        /// GenerateDeviceIdentifiers puts it into every SIID it builds as DeviceNumber.
        /// </summary>
        [Browsable( false )]
        [XmlIgnore]
        public virtual int CaldelioNumber
        {
            get
            {
                // The CALDELIO number is the device number inside this gateway's own SIID.
                return new DeviceSIID( SIID ).DeviceNumber;
            }
        }

        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        public virtual int TotalAllowedManagedItemCount
        {
            get
            {
                // Upper limit for managed items on one CALDELIO, compared with the total from
                // CalculateTotalManagedItemCount.
                return 1000; //Total Number of Managed Items per CALDELIO
            }
        }

        /// <summary>
        /// Fixed allowance of 32 that CalculateTotalManagedItemCount adds after the per-device
        /// counts.
        /// </summary>
        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        public virtual int TimeGroupManagedItemCount //This value should be the same as the Ixdalin.Databases.CentralInterfaces.Constants.MAX_TIMEGROUPS_PER_CALDELIO enum value.
        {
            get
            {
                return 32;
            }
        }

        [Browsable( false )]
        public virtual int MaxNumberOfDevices
        {
            get
            {
                return 127; // Max 127 devices allowed on Loop or Stub
            }
        }

        /// <summary>
        /// Counts only devices connected directly to the CALDELIO ports, not their descendants. In
        /// loop topology it reads Loop, which is non-null there; in any other topology it adds both
        /// stubs and so needs both stub ports present. Example: stubs with 5 and 3 devices give 8.
        /// </summary>
        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        public virtual int TotalConnectedDeviceCount
        {
            get
            {
                if( Topology == CALDELIOTopologyOptions.Loop )
                {
                    return Loop.ConnectedDeviceList.Count;
                }
                else
                {
                    return FirstStub.ConnectedDeviceList.Count + SecondStub.ConnectedDeviceList.Count;
                }
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Limit exposed through CurrentAllowed; nothing in this class changes it.
        /// </summary>
        private decimal m_CurrentAllowed = 300M;
        /// <summary>
        /// Sum of LoopCurrent values as of the last CalculateLoopCurrent; zero after a topology
        /// change.
        /// </summary>
        private decimal m_CurrentConsumed;

        private bool m_CreepingDetectionShortAndOpen = true;
        private bool m_IntrusionFunctionality = true;

        private string m_ConfigurationVersion = string.Empty;
        private YesNoTypes m_ConsiderLoopFailureasTamper = YesNoTypes.Yes;
        private YesNoTypes m_IsLoopFailureReportableEvent = YesNoTypes.Yes;

        /// <summary>
        /// Cache returned by TotalManagedItemCount(); stays 0 until CalculateTotalManagedItemCount
        /// first runs.
        /// </summary>
        private int m_TotalManagedItemCount;

        /// <summary>
        /// Both start at their enum default values; m_Topology changes only through Topology and
        /// the two topology methods.
        /// </summary>
        private CALDELIOBusModeTypes m_BusMode;
        private CALDELIOTopologyOptions m_Topology;

        private LSNGWFirmwareVersionTypes m_LSNGWFirmwareVersionType;

        // CALDELIO Identifer; Loop or Stub Details
        private string m_LoopName = string.Empty;
        private string m_FirstStubName = string.Empty;
        private string m_SecondStubName = string.Empty;

		#endregion

		#region Methods

        /// <summary>
        /// Static walk that shares one running counter with GenerateDeviceIdentifiers(Device, int,
        /// ref int). Every connected child is numbered depth-first, and each port with nothing
        /// connected still advances the counter by one. Example: a device numbered 10 with three
        /// ports, the middle one empty and the others each holding a non-ported device, gives the
        /// first child 11, skips 12 and gives the third-port child 13.
        /// </summary>
        private static void GenerateDescendantDeviceIdentifiers( Device device, int caldelioNumber, ref int deviceNumber )
        {
            if( device is PortedDevice )
            {
                foreach( Port port in ( device as PortedDevice ).PortList )
                {
                    if( port.ConnectedDeviceList.Count > 0 )
                    {
                        foreach( Device childDevice in port.ConnectedDeviceList )
                        {
                            ZalnoNexDevice.GenerateDeviceIdentifiers( childDevice, caldelioNumber, ref deviceNumber );
                        }
                    }
                    else
                    {
                        ++deviceNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Increments before use, so the device takes the number after the last one handed out,
        /// then builds its identifier and SIID from it and passes the same counter on to its
        /// descendants.
        /// </summary>
        private static void GenerateDeviceIdentifiers( Device device, int caldelioNumber, ref int deviceNumber )
        {
            ++deviceNumber;
            device.DeviceIdentifier = ZalnoNexDevice.MakeDeviceIdentifier( device, deviceNumber );
            // An SIID containing ArmingDevice is remembered so the check below can compare old and
            // new. Any other old SIID is recorded as empty, so a new arming SIID then always
            // counts as changed.
            string storedSIID = "";
            if( device != null && device.SIID.ToString().Contains( "ArmingDevice" ) )
            {
                storedSIID = device.SIID;
            }
            device.SIID = ZalnoNexDevice.MakeDeviceSIID( device, caldelioNumber, deviceNumber );
            // Marks the panel's user database objects dirty only when the new SIID is an arming
            // device SIID, differs from the stored one, and a current panel exists.
            if( device != null && device.SIID.ToString().Contains( "ArmingDevice" ) && storedSIID != device.SIID && ValmemexSession.CurrentPanel != null )
            {
                ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty = true;
            }
            ZalnoNexDevice.GenerateDescendantDeviceIdentifiers( device, caldelioNumber, ref deviceNumber );
        }

        /// <summary>
        /// Scans upward from 6 and returns the first sub-device number that no visible device on
        /// this gateway carries in its SIID. Example: if 6, 7 and 9 are in use, the result is 8.
        /// Each step parses every listed device's SIID again.
        /// </summary>
        private int GenerateNextAvailableSubDeviceNumber()
        {
            List<Device> connectedDeviceList = ValmemexSession.CurrentPanel.GetVisibleConnectedDeviceListOnZalnoNex( this );

            // Start at 6 since 1 - 5 are reserved for CALDELIO and IP connected Remote KDP. Adapters are ok to use this range.
            // P2000CALDELIOAdapters always report the lowest sub device number of their hung loops, so they should not interfere with these numbers.
            int deviceNumber = 6; 
            while( connectedDeviceList.Find( d => new DeviceSIID( d.SIID ).SubDeviceNumber == deviceNumber ) != null )
            {
                ++deviceNumber;
            }

            return deviceNumber;
        }

        /// <summary>
        /// Gives one device, then its whole subtree, fresh numbers. Each device gets its own lowest
        /// free sub-device number from GenerateNextAvailableSubDeviceNumber rather than a shared
        /// counter, and empty ports use up nothing. The CALDELIO number comes from this gateway's
        /// SIID, so every SIID built here carries the same DeviceNumber.
        /// </summary>
        public void GenerateDeviceIdentifiers( Device device )
        {
            int caldelioNumber = CaldelioNumber;

            // Only direct children are cleared here; deeper descendants are cleared when the
            // recursion through GenerateDescendantDeviceIdentifiers reaches their own parent.
            if( device is PortedDevice )
            {
                foreach( Port port in (device as PortedDevice).PortList )
                {
                    if( port.ConnectedDeviceList.Count > 0 )
                    {
                        foreach( Device childDevice in port.ConnectedDeviceList )
                        {
                            childDevice.SIID = string.Empty;
                        }
                    }
                }
            }

            // Chosen only after the children's SIIDs are emptied, so the search sees those SIIDs
            // in their cleared state.
            int deviceNumber = GenerateNextAvailableSubDeviceNumber();

            device.DeviceIdentifier = MakeDeviceIdentifier( device, deviceNumber );
            // Same arming device change check as the static overload: a changed arming SIID marks
            // the current panel's user database objects dirty.
            string storedSIID = "";
            if( device != null && device.SIID.ToString().Contains( "ArmingDevice" ) )
            {
                storedSIID = device.SIID;
            }
            device.SIID = MakeDeviceSIID( device, caldelioNumber, deviceNumber );
            if( device != null && device.SIID.ToString().Contains( "ArmingDevice" ) && storedSIID != device.SIID && ValmemexSession.CurrentPanel != null )
            {
                ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty = true;
            }
            // Each child then runs this whole method, so numbering proceeds depth-first and each
            // child's own children are cleared in turn.
            GenerateDescendantDeviceIdentifiers( device );
        }

        /// <summary>
        /// Hands each connected child to the public GenerateDeviceIdentifiers, which recurses back
        /// here; a device that is not a PortedDevice ends the descent.
        /// </summary>
        private void GenerateDescendantDeviceIdentifiers( Device device )
        {
            if( device is PortedDevice )
            {
                foreach( Port port in ( device as PortedDevice ).PortList )
                {
                    if( port.ConnectedDeviceList.Count > 0 )
                    {
                        foreach( Device childDevice in port.ConnectedDeviceList )
                        {
                            GenerateDeviceIdentifiers( childDevice );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cached total without recomputing; call CalculateTotalManagedItemCount first
        /// for a current figure.
        /// </summary>
        public virtual int TotalManagedItemCount()
        {
            return m_TotalManagedItemCount;
        }

        /// <summary>
        /// Sums LoopCurrent across every connected device on all CALDELIO ports; each connected device
        /// must implement ILSNDevice or the cast in the loop throws.
        /// </summary>
        public virtual void CalculateLoopCurrent()
        {
            // Reset first so repeated calls do not accumulate; with no connected devices the total
            // stays 0.
            m_CurrentConsumed = 0M;

            foreach( CALDELIOPort loop in GetCALDELIOPortList() )
            {
                foreach( ILSNDevice device in loop.ConnectedDeviceList )
                {
                    // Example: devices drawing 40 and 25 on the loop give 65; in stub topology
                    // both stub ports add to the same sum.
                    m_CurrentConsumed += device.LoopCurrent;
                }
            }
        }

        // Note: this should only be called in an attempt to attest configurations that have come from the security panel.
        // It should not be used to generate SIID or serial numbers for devices when adding or connecting them.
        // GenerateNextAvailableSubDeviceNumber() is used in that case because the panel can always increment to the next
        // available spot for reported devices.  VALMEMEX needs to be explicit in these assignments to avoid overwriting existing
        // SIID's in a given configuration.
        public virtual void GenerateAllDeviceIdentifiers()
        {
            // Only the cached current and managed item totals are refreshed; this method writes no
            // DeviceIdentifier or SIID.
            CalculateLoopCurrent();
            CalculateTotalManagedItemCount();
        }

        /// <summary>
        /// Records each direct child's SIID under its port's StaticPosition; grandchildren are not
        /// included. Dictionary.Add throws if a position repeats, so each position can hold only
        /// one entry.
        /// </summary>
        public Dictionary<int, string> StorePortedDeviceSIIDs( PortedDevice device )
        {
            Dictionary<int, string> portedDeviceSIIDs = new Dictionary<int, string>();

            foreach( Port port in device.GetPortsWithConnectedDevices() )
            {
                foreach( Device childDevice in port.ConnectedDeviceList )
                {
                    portedDeviceSIIDs.Add( port.StaticPosition, childDevice.SIID );
                }
            }

            return portedDeviceSIIDs;
        }

        /// <summary>
        /// Same walk as StorePortedDeviceSIIDs, but records DeviceIdentifier; the Assign methods
        /// below read both results back using the same positions as keys.
        /// </summary>
        public Dictionary<int, string> StorePortedDeviceIds( PortedDevice device )
        {
            Dictionary<int, string> portedDeviceIds = new Dictionary<int, string>();

            foreach( Port port in device.GetPortsWithConnectedDevices() )
            {
                foreach( Device childDevice in port.ConnectedDeviceList )
                {
                    portedDeviceIds.Add( port.StaticPosition, childDevice.DeviceIdentifier );
                }
            }

            return portedDeviceIds;
        }

        /// <summary>
        /// Writes stored SIIDs back by StaticPosition. Children on positions absent from the
        /// dictionary keep their current SIID, and every child on a position receives that
        /// position's single stored value.
        /// </summary>
        public void AssignPortedDeviceDescendantsSIIDs(PortedDevice portedDevice, Dictionary<int, string> dTempSIIDs)
        {
            foreach (Port port in portedDevice.GetPortsWithConnectedDevices())
            {
                foreach (Device childDevice in port.ConnectedDeviceList)
                {
                    if (dTempSIIDs.ContainsKey(port.StaticPosition))
                    {
                        childDevice.SIID = dTempSIIDs[port.StaticPosition];
                    }
                }
            }                        
        }

        /// <summary>
        /// Identifier counterpart of AssignPortedDeviceDescendantsSIIDs, with the same position
        /// matching and the same handling of absent keys.
        /// </summary>
        public void AssignPortedDeviceDescendantsDeviceIds( PortedDevice portedDevice, Dictionary<int, string> dTempDeviceIds )
        {
            foreach( Port port in portedDevice.GetPortsWithConnectedDevices() )
            {
                foreach( Device childDevice in port.ConnectedDeviceList )
                {
                    if( dTempDeviceIds.ContainsKey( port.StaticPosition ) )
                    {
                        childDevice.DeviceIdentifier = dTempDeviceIds[port.StaticPosition];
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the CALDELIO side as a single loop: the stub ports are removed and one loop
        /// port is added. Stub 1's devices then move in from the front and stub 2's from the back.
        /// If ConnectTo appends, stubs holding A,B and C,D yield a loop of A,B,D,C, which
        /// ChangeToStubTopology with index 1 splits back into the same stubs. A call while already
        /// in loop topology changes nothing.
        /// </summary>
        public virtual void ChangeToLoopTopology()
        {
            if( m_Topology == CALDELIOTopologyOptions.Loop )
            {
                return;
            }

            // Read before m_Topology flips, because FirstStub and SecondStub return null once the
            // topology is Loop.
            CALDELIOPort tempFirstStub = FirstStub;
            CALDELIOPort tempSecondStub = SecondStub;

            m_Topology = CALDELIOTopologyOptions.Loop;

            Device currDevice = null;
			// Trim strips brackets only from the ends of Name, so a name of [GW1] becomes GW1 and
			// the new port is named [GW1/ followed by the loop resource text and a closing
			// bracket.
			char[] trimLoopCharacters = { '[', ']' };
            CALDELIOPort loopPort = new CALDELIOPort( "[" + Name.Trim( trimLoopCharacters ) + "/" + GlobalizedResourceManager.GetString( "ZalnoNexLoopName" ) + "]", "CALDELIOLoop", LoopOrStub1DeviceID, 2 );

            // Stub ports are removed before the loop port is added so the loop becomes the first
            // CALDELIO port that Loop reads.
            PortList.Remove( tempFirstStub );
            PortList.Remove( tempSecondStub );
            AddPort( loopPort );

            // Zeroed because the stub devices are about to move; CalculateLoopCurrent must run
            // again for a real figure.
            m_CurrentConsumed = 0;

            // The loop ends only when ConnectTo takes the device off tempFirstStub's list; taking
            // index 0 each time keeps stub 1's order.
            while( tempFirstStub.ConnectedDeviceList.Count > 0 )
            {
                currDevice = tempFirstStub.ConnectedDeviceList[0];

                // Captured before ConnectTo and written back after it, so the move leaves the
                // device's SIID, identifier and reporting number as they were, whatever ConnectTo
                // assigned.
                string deviceSIID = currDevice.SIID;
                string deviceId = currDevice.DeviceIdentifier;
                int deviceReportingNumber = currDevice.DeviceReportingNumber;

                Dictionary<int, string> dTempSIIDs = new Dictionary<int, string>();
                Dictionary<int, string> dTempDeviceIds = new Dictionary<int, string>();

                PortedDevice currPortedDevice = null;

                if( currDevice is PortedDevice )
                {
                    currPortedDevice = currDevice as PortedDevice;

                    if( currPortedDevice != null )
                    {
                        // Direct children's values are captured by port position so they can be
                        // restored after the parent is reconnected.
                        dTempSIIDs = StorePortedDeviceSIIDs( currPortedDevice );
                        dTempDeviceIds = StorePortedDeviceIds( currPortedDevice );
                    }
                }

                currDevice.ConnectTo( loopPort );

                currDevice.SIID = deviceSIID;
                currDevice.DeviceIdentifier = deviceId;
                currDevice.DeviceReportingNumber = deviceReportingNumber;

                if( currPortedDevice != null )
                {
                    AssignPortedDeviceDescendantsSIIDs( currPortedDevice, dTempSIIDs );
                    AssignPortedDeviceDescendantsDeviceIds( currPortedDevice, dTempDeviceIds );
                }
            }

            while( tempSecondStub.ConnectedDeviceList.Count > 0 )
            {
                // Stub 2 is emptied from its last device backwards, so its devices join the loop
                // in reverse order.
                currDevice = tempSecondStub.ConnectedDeviceList[tempSecondStub.ConnectedDeviceList.Count - 1];

                string deviceSIID = currDevice.SIID;
                string deviceId = currDevice.DeviceIdentifier;
                int deviceReportingNumber = currDevice.DeviceReportingNumber;

                Dictionary<int, string> dTempSIIDs = new Dictionary<int, string>();
                Dictionary<int, string> dTempDeviceIds = new Dictionary<int, string>();

                PortedDevice currPortedDevice = null;

                if( currDevice is PortedDevice )
                {
                    currPortedDevice = currDevice as PortedDevice;

                    if( currPortedDevice != null )
                    {
                        dTempSIIDs = StorePortedDeviceSIIDs( currPortedDevice );
                        dTempDeviceIds = StorePortedDeviceIds( currPortedDevice );
                    }
                }

                currDevice.ConnectTo( loopPort );

                currDevice.SIID = deviceSIID;
                currDevice.DeviceIdentifier = deviceId;
                currDevice.DeviceReportingNumber = deviceReportingNumber;

                if( currPortedDevice != null )
                {
                    AssignPortedDeviceDescendantsSIIDs( currPortedDevice, dTempSIIDs );
                    AssignPortedDeviceDescendantsDeviceIds( currPortedDevice, dTempDeviceIds );
                }
            }
        }

        /// <summary>
        /// Splits the loop into two stubs after the device at indexToBreakLoopAfter. Devices after
        /// it move, last one first, to stub 2; it and the ones before it move, in order, to stub 1.
        /// Example: loop A,B,C,D with index 1 gives stub 2 D then C and stub 1 A then B, if
        /// ConnectTo appends. A negative index sends every device to stub 2, and the last index
        /// sends every device to stub 1.
        /// </summary>
        public virtual void ChangeToStubTopology( int indexToBreakLoopAfter )
        {
            if( m_Topology == CALDELIOTopologyOptions.Stub )
            {
                return;
            }

            // An index beyond the last device throws only when the loop has devices; on an empty
            // loop any index passes, since nothing moves.
            if( ( indexToBreakLoopAfter > ( Loop.ConnectedDeviceList.Count - 1 ) ) && ( Loop.ConnectedDeviceList.Count > 0 ) )
            {
                throw new ArgumentOutOfRangeException( "Attempting to break loop past end of loop" );
            }

            // Read while the topology is still Loop, because Loop returns null in stub topology.
            CALDELIOPort tempLoop = Loop;

            m_Topology = CALDELIOTopologyOptions.Stub;

            char[] trimLoopCharacters = { '[', ']' };
            // Stub 1 reuses the loop's identifier and position 2, and stub 2 takes the second
            // identifier at position 4, so the first CALDELIO port in the list is the loop or stub 1.
            CALDELIOPort stub1 = new CALDELIOPort( "[" + Name.Trim( trimLoopCharacters ) + "/" + GlobalizedResourceManager.GetString( "ZalnoNexStub1Name" ) + "]", "CALDELIOLoop", LoopOrStub1DeviceID, 2);
            CALDELIOPort stub2 = new CALDELIOPort( "[" + Name.Trim( trimLoopCharacters ) + "/" + GlobalizedResourceManager.GetString( "ZalnoNexStub2Name" ) + "]", "CALDELIOLoop", Stub2DeviceID, 4 );

            // The loop port is removed before the stubs are added, so stub 1 and stub 2 fill the
            // CALDELIO indices 0 and 1 that FirstStub and SecondStub read.
            PortList.Remove( tempLoop );
            AddPort( stub1 );
            AddPort( stub2 );

            // Zeroed as in ChangeToLoopTopology; CalculateLoopCurrent must run again afterwards.
            m_CurrentConsumed = 0;

            if( tempLoop.ConnectedDeviceList.Count > 0 )
            {
                Device currDevice = null;

                Device deviceToBreakLoopAfter = null;

                // A negative index leaves deviceToBreakLoopAfter null, which no device equals, so
                // the first loop below moves everything to stub 2.
                if( indexToBreakLoopAfter >= 0 )
                {
                    deviceToBreakLoopAfter = tempLoop.ConnectedDeviceList[indexToBreakLoopAfter];
                }

                while( tempLoop.ConnectedDeviceList.Count > 0 )
                {
                    currDevice = tempLoop.ConnectedDeviceList[tempLoop.ConnectedDeviceList.Count - 1];

                    // Stops before moving the break device, leaving it and every earlier device on
                    // the old loop port for stub 1.
                    if( currDevice == deviceToBreakLoopAfter )
                    {
                        break;
                    }

                    string deviceSIID = currDevice.SIID;
                    string deviceId = currDevice.DeviceIdentifier;
                    int deviceReportingNumber = currDevice.DeviceReportingNumber;

                    Dictionary<int, string> dTempSIIDs = new Dictionary<int, string>();
                    Dictionary<int, string> dTempDeviceIds = new Dictionary<int, string>();

                    PortedDevice currPortedDevice = null;

                    if( currDevice is PortedDevice )
                    {
                        currPortedDevice = currDevice as PortedDevice;

                        if( currPortedDevice != null )
                        {
                            dTempSIIDs = StorePortedDeviceSIIDs( currPortedDevice );
                            dTempDeviceIds = StorePortedDeviceIds( currPortedDevice );
                        }
                    }

                    // Each move here uses the same save-and-restore of SIID, identifier, reporting
                    // number and direct children's values as ChangeToLoopTopology.
                    currDevice.ConnectTo( stub2 );

                    currDevice.SIID = deviceSIID;
                    currDevice.DeviceIdentifier = deviceId;
                    currDevice.DeviceReportingNumber = deviceReportingNumber;

                    if( currPortedDevice != null )
                    {
                        AssignPortedDeviceDescendantsSIIDs( currPortedDevice, dTempSIIDs );
                        AssignPortedDeviceDescendantsDeviceIds( currPortedDevice, dTempDeviceIds );
                    }
                }
                while( tempLoop.ConnectedDeviceList.Count > 0 )
                {
                    // Taken from the front, so stub 1 keeps the loop's original order.
                    currDevice = tempLoop.ConnectedDeviceList[0];

                    string deviceSIID = currDevice.SIID;
                    string deviceId = currDevice.DeviceIdentifier;
                    int deviceReportingNumber = currDevice.DeviceReportingNumber;

                    Dictionary<int, string> dTempSIIDs = new Dictionary<int, string>();
                    Dictionary<int, string> dTempDeviceIds = new Dictionary<int, string>();

                    PortedDevice currPortedDevice = null;

                    if( currDevice is PortedDevice )
                    {
                        currPortedDevice = currDevice as PortedDevice;

                        if( currPortedDevice != null )
                        {
                            dTempSIIDs = StorePortedDeviceSIIDs( currPortedDevice );
                            dTempDeviceIds = StorePortedDeviceIds( currPortedDevice );
                        }
                    }

                    currDevice.ConnectTo( stub1 );

                    currDevice.SIID = deviceSIID;
                    currDevice.DeviceIdentifier = deviceId;
                    currDevice.DeviceReportingNumber = deviceReportingNumber;

                    if( currPortedDevice != null )
                    {
                        AssignPortedDeviceDescendantsSIIDs( currPortedDevice, dTempSIIDs );
                        AssignPortedDeviceDescendantsDeviceIds( currPortedDevice, dTempDeviceIds );
                    }

                    // By this point the break device is the last one left on the old loop, so
                    // moving it first and then breaking ends the loop just as the empty list
                    // would.
                    if( currDevice == deviceToBreakLoopAfter )
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the gateway's own items, one per occupied CALDELIO port, each connected device's
        /// managed items, then the fixed time group allowance.
        /// </summary>
        public virtual void CalculateTotalManagedItemCount()
        {
            // Example: a gateway ManagedItemCount of 4 and a loop holding two devices of 3 items
            // each give 4 + 1 + 6 + 32 = 43. Empty ports add nothing, and only devices directly on
            // the ports are asked for counts.
            m_TotalManagedItemCount = ManagedItemCount;

            foreach( CALDELIOPort port in GetCALDELIOPortList() )
            {
                if( port.ConnectedDeviceList.Count > 0 )
                {
                    m_TotalManagedItemCount++;

                    foreach( Device connectedDevice in port.ConnectedDeviceList )
                    {
                        // A device that is not an ILSNDevice, or that does not implement
                        // IContainsManagedItems, makes the cast null and adds nothing.
                        IContainsManagedItems containsManagedItems = (connectedDevice as ILSNDevice) as IContainsManagedItems;
                        if( containsManagedItems != null )
                        {
                            m_TotalManagedItemCount += containsManagedItems.ManagedItemCount;
                        }
                    }
                }
            }

            m_TotalManagedItemCount += TimeGroupManagedItemCount;
        }

        /// <summary>
        /// GetDeviceNumber recovers deviceNumber minus StartCALDELIOAddress from the result, not
        /// deviceNumber itself. The {0:X2} and {1:X4} fields are minimum widths, so a value above
        /// FF or FFFF prints all its digits and lengthens the string.
        /// </summary>
        public static string MakeDeviceIdentifier( Device device, int deviceNumber )
        {
            if( device.ConnectedTo != null )
            {
                // A repeater will not have a device type identifier of its own, it has to get it from its connected parent device.
                int deviceTypeIdentifier = device.DeviceTypeIdentifier;
                // The outer test already ensures ConnectedTo is set. A type of 0 falls back to the
                // connecting port's StaticIdentifier, and TryParse leaves 0 when that text is not
                // an integer.
                if( deviceTypeIdentifier == 0 && device.ConnectedTo != null )
                {
                    int.TryParse( device.ConnectedTo.StaticIdentifier, out deviceTypeIdentifier );

                    //  The arming device will not have a device type identifier of its own, it has to get it from its connecting port.
                    if( device.SIType == "ArmingDevice" )
                    {
                        // Arming devices take the CALDELIO arming device type, whatever the port
                        // text parsed to.
                        deviceTypeIdentifier = (byte)DeviceTypeIdentifierTypes.CALDELIOArmingDevice;
                    }
                    else if( deviceTypeIdentifier == (int)DeviceTypeIdentifierTypes.CALDELIOLoop ) //Loop Identifier value represents a Loop port and cannot be used in an SIID value so we need to reset to a default value. This only applies when an Arming Device is connected
                    {
                        // Reached only for devices other than arming devices whose port text
                        // parsed to the CALDELIOLoop value.
                        deviceTypeIdentifier = (byte)DeviceTypeIdentifierTypes.LSNIPMStandArmingDevice;
                    }
                }
                //The DeviceNumber = CALDELIO+ IP Module (1-5) + Device Reported for all CALDELIO connected Devices after upgrade this range is available.
                //The SIID and the DeviceIndenifier should match. 
                if( deviceNumber >= (int)ReportingNumberTypes.StartCALDELIOAddress )
                {
                    // The identifier packs the type into two hex digits and the device offset from
                    // StartCALDELIOAddress into four, e.g. type 0x12 and offset 3 give
                    // "0x000000120003". Numbers below StartCALDELIOAddress fall through to "0".
                    return string.Format( "0x000000{0:X2}{1:X4}", deviceTypeIdentifier, deviceNumber - (int)ReportingNumberTypes.StartCALDELIOAddress );
                }
            }

            // Unconnected devices, and numbers below the CALDELIO start address, yield "0".
            return "0";
        }

        /// <summary>
        /// Parses the whole identifier as hex (Convert.ToInt32 with base 16 accepts the 0x prefix)
        /// and keeps the low 16 bits, which is the four-digit field MakeDeviceIdentifier writes.
        /// Example: 0x000000120003 gives 3, and "0" gives 0. A value beyond Int32 range makes
        /// Convert throw OverflowException.
        /// </summary>
        public static uint GetDeviceNumber( string deviceIdentifier )
        {
           return (UInt32)(Convert.ToInt32( deviceIdentifier, 16 ) & 0xFFFF); 
        }

        /// <summary>
        /// Builds the SIID text from the panel's network and panel identifiers (0 when the device
        /// has no panel), the caldelioNumber passed in, and the sub-device number unchanged; unlike
        /// MakeDeviceIdentifier, no StartCALDELIOAddress offset is taken. Unconnected devices yield
        /// "0".
        /// </summary>
        public static string MakeDeviceSIID( Device device, int caldelioNumber, int deviceNumber )
        {
            if( device.ConnectedTo != null )
            {
                // An empty SIType is taken from the connecting port, and a zero type identifier
                // from the port's parent device when there is one; a zero type with no parent
                // device stays 0.
                return new DeviceSIID
                {
                    NetworkNumber = device.Panel != null ? device.Panel.SIIDNetworkIdentifier : 0,
                    PanelNumber = device.Panel != null ? device.Panel.SIIDPanelIdentifier : 0,
                    SIType = string.IsNullOrEmpty( device.SIType ) ? device.ConnectedTo.SIType : device.SIType,
                    DeviceTypeIdentifier = device.DeviceTypeIdentifier == 0 && device.ConnectedTo.ParentDevice != null ? device.ConnectedTo.ParentDevice.DeviceTypeIdentifier : device.DeviceTypeIdentifier,
                    DeviceNumber = caldelioNumber,
                    SubDeviceNumber = deviceNumber
                }.ToString();
            }

            return "0";
        }

        /// <summary>
        /// Empty override, so this base hook does nothing for this class.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
        }
		#endregion

		#region IDevice Members

        /// <summary>
        /// Fixed ZalnoNex type; MakeDeviceSIID reads it through ConnectedTo.ParentDevice for
        /// children whose own type identifier is 0.
        /// </summary>
        [Browsable( false )]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                return (byte)DeviceTypeIdentifierTypes.ZalnoNex;
            }
        }

        /// <summary>
        /// Fixed Gateway type, the same text passed to both power ports in the constructor.
        /// </summary>
        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        public override string SIType
        {
            get
            {
                return "Gateway";
            }
        }

        /// <summary>
        /// Overridden only to make the base serial number visible in the property grid; the value
        /// is stored in the base.
        /// </summary>
        [Browsable( true )]
        public override string SerialNumber
        {
            get
            {
                return base.SerialNumber;
            }
            set
            {
                base.SerialNumber = value;
            }
        }

        [Browsable( false )]
        [XmlIgnore]
        public LSNGWFirmwareVersionTypes LSNGWFirmwareVersionType
        {
            get
            {
                return m_LSNGWFirmwareVersionType;
            }
            set
            {
                m_LSNGWFirmwareVersionType = value;
            }
        }

        /// <summary>
        /// As with SerialNumber, overridden only to make the base value visible; reads and writes
        /// go straight to the base.
        /// </summary>
        [Browsable( true )]
        public override string DeviceMissingAsAlarmString
        {
            get
            {
                return base.DeviceMissingAsAlarmString;
            }

            set
            {
                base.DeviceMissingAsAlarmString = value;
            }
        }

        /// <summary>
        /// Has no setter, so the gateway's identifier is whatever SerialNumberPanelFormat yields.
        /// </summary>
        [ReadOnly( true )]
        public override string DeviceIdentifier
        {
            get 
            {
                return SerialNumberPanelFormat;
            }
        }

        /// <summary>
        /// Peripheral bus ports go through ConnectToPort; every other port kind keeps the base
        /// ConnectTo behavior.
        /// </summary>
        public override void ConnectTo( Port port )
        {
            if( port is PeripheralBusPort )
            {
                ConnectToPort( port );
            }
            else
            {
                base.ConnectTo( port );
            }
        }

        private bool IsFire500Series( Device d )
        {
            // True for these four device classes and, through the is tests, for any class derived
            // from them.
            if( d is FAPO500Device || d is FAPOC500Device || d is FAPO520Device || d is FAPOC520Device )
            {
                return true;
            }
            return false;
        }

        private bool CheckFire500SeriesDeviceIsOnMixedLoop( List<Device> dList )
        {
            // Mixed means at least one 500 series device and at least one other device. A null or
            // empty list, or one made up of only one kind, returns false. Example: two 500 series
            // detectors plus one other device return true.
            if( dList != null )
            {
                if( dList.FindAll( d => IsFire500Series( d ) ).Count > 0 && dList.FindAll( d => !IsFire500Series( d ) ).Count > 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public override List<ValidationError> Validate()
        {
            // Base errors come first; everything below is added only while the gateway is
            // connected to a panel, so an unconnected gateway reports just the base list.
            List<ValidationError> listValidationErrors = base.Validate();

            if( IsConnectedToPanel )
            {
                if( !IsValid( "SerialNumber" ) )
                {
                    listValidationErrors.Add( new ValidationError( this, "SerialNumber", ValidationErrorCodeTypes.InvalidSerialNumber, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel ) );
                }

                // VdS checks run only when the panel asks for this validation and uses the VdS
                // default settings; each of them reports at Info level.
                if( ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS )
                {
                    string message = string.Empty;
                    if( !IsValidVDS( "DeviceMissingAsAlarmString" ) )
                    {
                        message = string.Format( ValidationErrorCodeOptions.ConvertToString( ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm ), GlobalizedResourceManager.GetString( "Device.DeviceMissingAsAlarmString.DisplayName" ), GlobalizedResourceManager.GetString( "YesNoTypes.Yes" ) );
                        listValidationErrors.Add( new ValidationError( this, "DeviceMissingAsAlarmString", message, ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS ) );
                    }

                    // IsValidVDS accepts only AfterFailedAttemptToCorrect here, so the default
                    // IntrusionFunctionality of true, which reads as Immediate, produces this
                    // entry.
                    if( !IsValidVDS( "CaldelioLoopFailureIndicationString" ) )
                    {
                        message = string.Format( ValidationErrorCodeOptions.ConvertToString( ValidationErrorCodeTypes.VdSCaldelioLoopFailureIndication ), GlobalizedResourceManager.GetString( "ZalnoNexDevice.CaldelioLoopFailureIndicationString.DisplayName" ), GlobalizedResourceManager.GetString( "Immediate" ) );
                        listValidationErrors.Add( new ValidationError( this, "CaldelioLoopFailureIndicationString", message, ValidationErrorCodeTypes.VdSCaldelioLoopFailureIndication, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS ) );
                    }

                    if ((m_Topology == CALDELIOTopologyOptions.Loop) && CheckFire500SeriesDeviceIsOnMixedLoop(Loop.ConnectedDeviceListPP))
                    {
                        listValidationErrors.Add(new ValidationError(this, "Name", ValidationErrorCodeTypes.VdS500SeriesDetectorsMixedNotSupported, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }

                    // For stubs, the second stub is checked only if the first is not mixed, so at
                    // most one mixed-loop entry is added in either topology.
                    if( m_Topology == CALDELIOTopologyOptions.Stub)
                    {
                        if (CheckFire500SeriesDeviceIsOnMixedLoop(FirstStub.ConnectedDeviceListPP))
                        {
                            listValidationErrors.Add(new ValidationError(this, "Name", ValidationErrorCodeTypes.VdS500SeriesDetectorsMixedNotSupported, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else if (CheckFire500SeriesDeviceIsOnMixedLoop(SecondStub.ConnectedDeviceListPP))
                        {
                            listValidationErrors.Add(new ValidationError(this, "Name", ValidationErrorCodeTypes.VdS500SeriesDetectorsMixedNotSupported, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                    }

                    if ( !IsValidVDS( "ConsiderLoopFailureasTamper" ) )
                    {
                        message = string.Format( ValidationErrorCodeOptions.ConvertToString( ValidationErrorCodeTypes.VdSCaldelioConsiderLoopFailureasTamper ), GlobalizedResourceManager.GetString( "ZalnoNexDevice.ConsiderLoopFailureasTamperString.DisplayName" ), GlobalizedResourceManager.GetString( "YesNoTypes.Yes" ) );
                        listValidationErrors.Add( new ValidationError( this, "ConsiderLoopFailureasTamperString", message, ValidationErrorCodeTypes.VdSCaldelioConsiderLoopFailureasTamper, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS ) );
                    }

                    if ( !IsValidVDS( "IsLoopFailureReportableEvent" ) )
                    {
                        message = string.Format( ValidationErrorCodeOptions.ConvertToString( ValidationErrorCodeTypes.VdSCaldelioIsLoopFailureReportableEvent ), GlobalizedResourceManager.GetString( "ZalnoNexDevice.IsLoopFailureReportableEventString.DisplayName" ), GlobalizedResourceManager.GetString( "YesNoTypes.Yes" ) );
                        listValidationErrors.Add( new ValidationError( this, "IsLoopFailureReportableEventString", message, ValidationErrorCodeTypes.VdSCaldelioIsLoopFailureReportableEvent, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS ) );
                    }
                }

                // Uses the same panel flag but the Grade 3 settings set, and reuses the VdS error
                // codes at the En50131Grade3 level for three properties.
                if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
                {
                    string message = string.Empty;
                    if (!IsValidENGrade3("DeviceMissingAsAlarmString"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm), GlobalizedResourceManager.GetString("Device.DeviceMissingAsAlarmString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        listValidationErrors.Add(new ValidationError(this, "DeviceMissingAsAlarmString", message, ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }

                    if (!IsValidENGrade3("ConsiderLoopFailureasTamper"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioConsiderLoopFailureasTamper), GlobalizedResourceManager.GetString("ZalnoNexDevice.ConsiderLoopFailureasTamperString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        listValidationErrors.Add(new ValidationError(this, "ConsiderLoopFailureasTamperString", message, ValidationErrorCodeTypes.VdSCaldelioConsiderLoopFailureasTamper, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }

                    if (!IsValidENGrade3("IsLoopFailureReportableEvent"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioIsLoopFailureReportableEvent), GlobalizedResourceManager.GetString("ZalnoNexDevice.IsLoopFailureReportableEventString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        listValidationErrors.Add(new ValidationError(this, "IsLoopFailureReportableEventString", message, ValidationErrorCodeTypes.VdSCaldelioIsLoopFailureReportableEvent, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                }
          

                // Appends what the base overload returns for the list gathered so far.
                listValidationErrors.AddRange( base.Validate( listValidationErrors ) );

                // The logged count excludes the firmware entries added below.
                if( m_Logger.IsDebugEnabled )
                {
                    m_Logger.DebugFormat( "Found {0} Total Errors for {1}", listValidationErrors.Count, this );
                }

                // For panel firmware older than MAP800 while a session is connected, one error is
                // added per Pro series device directly on the loop or on either stub.
                if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP800 && ValmemexSession.Connected )
                {
                    if( m_Topology == CALDELIOTopologyOptions.Loop )
                    {
                        foreach( Device device in Loop.ConnectedDeviceList )
                        {
                            if( device is CALDELIOProWA16KDevice || device is CALDELIOProWA18KDevice )
                            {
                                listValidationErrors.Add( new ValidationError( this, "Name", ValidationErrorCodeTypes.CALDELIOProSeriesDevicesNotSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel ) );
                            }
                        }
                    }
                    if( m_Topology == CALDELIOTopologyOptions.Stub )
                    {
                        foreach( Device device in FirstStub.ConnectedDeviceList )
                        {
                            if( device is CALDELIOProWA16KDevice || device is CALDELIOProWA18KDevice )
                            {
                                listValidationErrors.Add( new ValidationError( this, "Name", ValidationErrorCodeTypes.CALDELIOProSeriesDevicesNotSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel ) );
                            }
                        }
                        foreach( Device device in SecondStub.ConnectedDeviceList )
                        {
                            if( device is CALDELIOProWA16KDevice || device is CALDELIOProWA18KDevice )
                            {
                                listValidationErrors.Add( new ValidationError( this, "Name", ValidationErrorCodeTypes.CALDELIOProSeriesDevicesNotSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel ) );
                            }
                        }
                    }
                }
            }

            return listValidationErrors;
        }
        /// <summary>
        /// Starts from the base result and replaces it for the two loop failure properties with a
        /// check for Yes; every other name keeps the base answer. A null name throws at Equals.
        /// </summary>
        public override bool IsValidENGrade3(string propertyName)
        {
            bool valid = true;
            valid = base.IsValidENGrade3(propertyName);
            if (propertyName.Equals("ConsiderLoopFailureasTamper"))
            {
                valid = (m_ConsiderLoopFailureasTamper == YesNoTypes.Yes) ? true : false;
            }
            else
                if (propertyName.Equals("IsLoopFailureReportableEvent"))
                {
                    valid = (m_IsLoopFailureReportableEvent == YesNoTypes.Yes) ? true : false;
                }
            return valid;
        }
        /// <summary>
        /// Same pattern as IsValidENGrade3 with one more name: CaldelioLoopFailureIndicationString
        /// is valid only when the indication reads AfterFailedAttemptToCorrect, meaning
        /// IntrusionFunctionality is false.
        /// </summary>
        public override bool IsValidVDS( string propertyName )
        {
            bool valid = true;
            valid = base.IsValidVDS( propertyName );
            if( propertyName.Equals( "CaldelioLoopFailureIndicationString" ) )
            {
                valid = (this.CaldelioLoopFailureIndication == CaldelioLoopFailureIndicationTypes.AfterFailedAttemptToCorrect) ? true : false;
            }
            else
                if( propertyName.Equals( "ConsiderLoopFailureasTamper" ) )
                {
                    valid = (m_ConsiderLoopFailureasTamper == YesNoTypes.Yes) ? true : false;
                }
                else
                    if( propertyName.Equals( "IsLoopFailureReportableEvent" ) )
                    {
                        valid = (m_IsLoopFailureReportableEvent == YesNoTypes.Yes) ? true : false;
                    }
            return valid;
        }

        /// <summary>
        /// Changes the base result only for Name. Under firmware older than MAP800 with a connected
        /// session, any Pro series device directly on the loop or stubs makes it false, the same
        /// condition Validate reports as errors.
        /// </summary>
        public override bool IsValid( string sPropertyName )
        {
            bool valid = true;
            valid = base.IsValid( sPropertyName );

            if( sPropertyName == "Name" && ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP800 && ValmemexSession.Connected )
            {
                if( m_Topology == CALDELIOTopologyOptions.Loop )
                {
                    foreach( Device device in Loop.ConnectedDeviceList )
                    {
                        if( device is CALDELIOProWA16KDevice || device is CALDELIOProWA18KDevice )
                        {
                            valid = false;
                        }
                    }
                }
                if( m_Topology == CALDELIOTopologyOptions.Stub )
                {
                    foreach( Device device in FirstStub.ConnectedDeviceList )
                    {
                        if( device is CALDELIOProWA16KDevice || device is CALDELIOProWA18KDevice )
                        {
                            valid = false;
                        }
                    }
                    foreach( Device device in SecondStub.ConnectedDeviceList )
                    {
                        if( device is CALDELIOProWA16KDevice || device is CALDELIOProWA18KDevice )
                        {
                            valid = false;
                        }
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Fills each empty power port with a new ZalnoNexPowerDevice, renamed by the panel's name
        /// generator when a panel exists. Occupied ports are left alone, so repeated calls add
        /// nothing once both ports are filled.
        /// </summary>
        public override void PopulateDefaultPorts()
        {
            ZalnoNexPowerPort powerPort = GetZalnoNexPowerPortList()[0] as ZalnoNexPowerPort;

            if( powerPort.ConnectedDevice == null )
            {
                ZalnoNexPowerDevice zalnoNexPowerDevice = new ZalnoNexPowerDevice( GlobalizedResourceManager.GetString( "ZalnoNexPowerDeviceName" ), Panel );
                if( Panel != null )
                {
                    zalnoNexPowerDevice.Name = Panel.GenerateNewDeviceName( zalnoNexPowerDevice );
                }
                zalnoNexPowerDevice.ConnectTo( powerPort );
            }

            powerPort = GetZalnoNexPowerPortList()[1] as ZalnoNexPowerPort;

            if( powerPort.ConnectedDevice == null )
            {
                ZalnoNexPowerDevice zalnoNexPowerDevice = new ZalnoNexPowerDevice( GlobalizedResourceManager.GetString( "ZalnoNexPowerDeviceName" ), Panel );
                if( Panel != null )
                {
                    zalnoNexPowerDevice.Name = Panel.GenerateNewDeviceName( zalnoNexPowerDevice );
                }
                zalnoNexPowerDevice.ConnectTo( powerPort );
            }
        }

        public override bool PortShouldBeLocked( Port port )
        {
            // Only the two power ports are locked; CALDELIO ports, including stubs added later,
            // return false.
            if( port.Equals( GetZalnoNexPowerPortList()[0] ) || port.Equals( GetZalnoNexPowerPortList()[1] ) )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		#endregion

		#region IContainsManagedItems Members

        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        public virtual int ManagedItemCount
        {
            get
            {
                // Computed by ManagedItemHelper on each read; CalculateTotalManagedItemCount uses
                // it as the starting value of its total.
                return ManagedItemHelper.GetManagedItemCount( this );
            }
        }

        #endregion
    }
}
