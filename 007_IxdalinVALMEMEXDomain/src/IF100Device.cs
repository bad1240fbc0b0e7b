/*
 * Models a coupler-type module whose constructor builds 24 ports in one numbered sequence: 16
 * CALDELIO point ports at static positions 1 to 16, then 8 CALDELIO output ports at 17 to 24. The
 * PLnnPort and STnnPort properties find those ports again by static position, so they depend on
 * the constructor's numbering. SetSupportedDeviceTypes lists the device classes the module
 * accepts, and each output port also limits itself to four output device classes. ConnectTo sends
 * CALDELIO ports to ConnectToPort and all other ports to the PortedDevice behaviour. Loop current,
 * category and identifiers are fixed values.
 */
using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    public class IF100Device : PortedDevice
        , ILSNDevice
        , ICaldelioExpander
        , IContainsManagedItems
    {
        #region Constructors

        /// <summary>
        /// The parameterless constructor builds no ports; only the public constructor adds the 24
        /// ports that the position-based properties look up.
        /// </summary>
        protected IF100Device() { }

        public IF100Device(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            // p and outp are reused on each pass; every new port goes to AddPort before the next
            // one replaces it.
            Port p = null;
            int numPointPorts = 16;
            int numInputPorts = 8;
            // portNumber is shared by both loops and never reset, so the output ports continue at
            // 17 after the sixteenth point port instead of starting again at 1.
            int portNumber = 1;

            //Point Ports
            for (int i = 1; i <= numPointPorts; i++)
            {
                // The localized format string takes the loop index i (1 to 16) for the display
                // name, while portNumber++ supplies the static position; in this loop the two move
                // together, so i = 3 gives position 3.
                p = new CALDELIOPointPort(String.Format(GlobalizedResourceManager.GetString("IF100PointPortName"), i),
                    "Point", "01", portNumber++);

                // Point ports on this module do not enforce the parent area assignment, and the
                // output ports below are set the same way.
                p.EnforceParentAreaAssignment = false;

                AddPort(p);
            }

            OutputPort outp = null;
            for (int i = 1; i <= numInputPorts; i++)
            {
                // The display index i runs from 1 to 8, but the static position keeps counting
                // from portNumber: i = 1 gets position 17 and i = 8 gets 24.
                outp = new CALDELIOOutputPort(String.Format(GlobalizedResourceManager.GetString("IF100OutputPortName"), i), "Output", "02", portNumber++);
                // These four allowed types match the output classes listed in
                // SetSupportedDeviceTypes.
                outp.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outp.AddAllowedDeviceType(typeof(BellOutputDevice));
                outp.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outp.AddAllowedDeviceType(typeof(StrobeOutputDevice));

                outp.EnforceParentAreaAssignment = false;

                AddPort(outp);
            }
        }
        #endregion

        #region Ixdalin CALDELIO Network Profile Virtual Devices

        /// <summary>
        /// Returns true for every instance, whatever the device's state.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each PLnnPort returns the port at static position nn (1 to 16), cast with as, so the
        /// result is null if the port found there is not a CALDELIOPointPort.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL01Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL02Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL03Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 3) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL04Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 4) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL05Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 5) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL06Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 6) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL07Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 7) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL08Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 8) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL09Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 9) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL10Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 10) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL11Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 11) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL12Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 12) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL13Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 13) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL14Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 14) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL15Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 15) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL16Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 16) as CALDELIOPointPort; }
        }

        /// <summary>
        /// The STnnPort properties are offset by 16: ST01 reads position 17 and ST08 reads position
        /// 24, following the shared portNumber counter in the constructor. If the number of point
        /// ports changes, these positions have to move with it.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST01Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 17) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST02Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 18) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST03Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 19) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST04Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 20) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST05Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 21) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST06Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 22) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST07Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 23) as CALDELIOOutputPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST08Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 24) as CALDELIOOutputPort; }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Reads return the static LoopCurrentConsumption value of 3.00; the setter does nothing,
        /// so the value does not vary between instances.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get { return LoopCurrentConsumption; }
            set { }
        }

        /// <summary>
        /// Fixed as Coupler for every instance.
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get { return CALDELIODeviceCategoryTypes.Coupler; }
        }

        #endregion

        #region Managed Item Count

        /// <summary>
        /// The count is delegated to ManagedItemHelper, with this device as the argument.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Accepts point devices, the four output classes, tamper devices and key switch devices;
        /// the output classes are the same four that each output port allows.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            SupportedDeviceTypes.Add(typeof(PointDevice));
            
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
            SupportedDeviceTypes.Add(typeof(TamperDevice));
            SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Hidden from the property grid. The value 3 is shared by the other PortedDevice modules
        /// in these files, while the point devices ND100 and ND200 return 1.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 3; }
        }

        /// <summary>
        /// Reported as "Module", the same as the other PortedDevice classes here.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Module"; }
        }

        #endregion

        #region PortedDevice Overrides

        /// <summary>
        /// CALDELIO ports connect directly; any other port uses the base PortedDevice logic.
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
        /// Static readonly, so all IF100 instances share this one value, which LoopCurrent returns.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 3.00M;
    }
}
