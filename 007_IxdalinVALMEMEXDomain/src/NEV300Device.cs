/*
 * Models a module that creates two power ports and three output ports and fills its aux power port
 * with a default power device. Ports are placed by explicit static position, not by the order in
 * which they are created: battery at 4, aux power at 5 and outputs at 1 to 3. The BatteryPort,
 * AuxVoltagePort and STnPort properties look them up by those numbers. PopulateDefaultPorts
 * connects a CaldelioNev300PowerDevice to the aux port when that port is empty, and
 * PortShouldBeLocked reports the same port as locked. Every port it creates enforces the parent
 * area assignment.
 */
using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    public class NEV300Device : PortedDevice, ILSNDevice, ICaldelioExpanderPowerSupply, IContainsManagedItems
    {
        // Coupler device doesn't require a device map
        #region Constructors

        protected NEV300Device() { }

        /// <summary>
        /// The power ports are added first but get positions 4 and 5, so the loop below can use its
        /// index 1 to 3 directly as the output ports' positions.
        /// </summary>
        public NEV300Device(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            Port p = null;
            int numPorts = 3;

            p = new GenericLogicalPort(GlobalizedResourceManager.GetString("NEV300BatteryPortName"), "PowerSupply", "01", 4);
            // Every port on this module sets EnforceParentAreaAssignment to true, unlike the IF100
            // module, which sets it to false.
            p.EnforceParentAreaAssignment = true;
            AddPort(p);

            p = new GenericLogicalPort(GlobalizedResourceManager.GetString("NEV300AuxPowerPortName"), "PowerSupply", "01", 5);
            p.EnforceParentAreaAssignment = true;
            AddPort(p);

            for (int i = 1; i <= numPorts; i++)
            {
                // The output position equals i; for example, the second output port is at position
                // 2 and ST2Port reads it back.
                OutputPort outputport = new CALDELIOOutputPort(String.Format(GlobalizedResourceManager.GetString("NEV300OutputPortName"), i), "Output", "02", i);
                outputport.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputport.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputport.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputport.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                outputport.EnforceParentAreaAssignment = true;
                AddPort(outputport);
            }
        }

        #endregion

        #region Ixdalin CALDELIO Network Profile Virtual Devices


        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual GenericLogicalPort BatteryPort
        {
            // Position 4 is the battery port, added first in the constructor; the as cast gives
            // null if that position holds another port type.
            get { return PortListPP.Find(op => op.StaticPosition == 4) as GenericLogicalPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual GenericLogicalPort AuxVoltagePort
        {
            // PopulateDefaultPorts and PortShouldBeLocked both depend on this lookup of position
            // 5.
            get { return PortListPP.Find(op => op.StaticPosition == 5) as GenericLogicalPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST1Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST2Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST3Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 3) as CALDELIOOutputPort; }
        }

        #endregion

        #region Attributes

        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get { return LoopCurrentConsumption; }
            set { }
        }

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Unclassified rather than Coupler, even though the constructor passes
            // DeviceTypes.Coupler to the base class.
            get { return CALDELIODeviceCategoryTypes.Unclassified; }
        }

        #endregion

        #region Managed Item Count
        
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// CaldelioNev300PowerDevice is listed so the default power device that goes on the aux port can
        /// attach.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            SupportedDeviceTypes.Add(typeof(CaldelioNev300PowerDevice));

            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Connects a default power device only when the aux port has nothing connected, so a later
        /// call keeps an existing device in place instead of adding another.
        /// </summary>
        public override void PopulateDefaultPorts()
        {
            if (AuxVoltagePort.ConnectedDevice == null)
            {
                CaldelioNev300PowerDevice northNet = new CaldelioNev300PowerDevice(DisplayInfo.GetDisplayName(typeof(CaldelioNev300PowerDevice)), Panel);
                // Without a panel, the new device keeps the display name it was built with.
                if( Panel != null )
                {
                   // The generated name is assigned before ConnectTo, so the device already has
                   // its final name when it is attached to the port.
                   northNet.Name = Panel.GenerateNewDeviceName(northNet);
                }
                northNet.ConnectTo(AuxVoltagePort);
            }
        }

        /// <summary>
        /// Returns true only for the aux power port; the battery and output ports are not locked.
        /// </summary>
        public override bool PortShouldBeLocked(Port port)
        {
            return port.Equals(AuxVoltagePort);
        }

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Identifier 3, the same as the other modules.
            get { return 3; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Module"; }
        }

        #endregion

        #region PortedDevice Overrides

        /// <summary>
        /// CALDELIO ports go to ConnectToPort, and any other port, including the logical power
        /// ports, takes the PortedDevice path.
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
        /// A shared static value that LoopCurrent returns for all NEV300 instances.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 3.84M;
    }
}
