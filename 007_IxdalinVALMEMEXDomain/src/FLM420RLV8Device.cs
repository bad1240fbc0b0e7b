/*
 * Models an eight-output module on the CALDELIO loop. The constructor creates eight CALDELIO
 * output ports numbered 1 to 8, and the ST01 to ST08 properties look each one up again by that
 * StaticPosition. Each port, and the module as a whole through SetSupportedDeviceTypes, accepts
 * only LED, bell, control and strobe output devices. The only stored setting is the operating
 * indicator, which is hidden from the property grid in both its enum and string forms. ConnectTo
 * sends CALDELIO ports to ConnectToPort and all other ports to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// atomic class - DO NOT ADD ANY CHILD! enterprise class - DO NOT ADD any parent!
    /// </summary>
    public class FLM420RLV8Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
    {
        #region Fields
        /// <summary>
        /// Starts at the enum's default value; both the OperatingIndicator and
        /// OperatingIndicatorString wrappers read and write this field directly.
        /// </summary>
        private YesNoTypes m_OperatingIndicator;

        #endregion //Fields

        #region Overrides
        /// <summary>
        /// Always true; shown only at the Engineering browse level.
        /// </summary>
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get { return true; }
        }

        #endregion


        #region Ports

        /// <summary>
        /// Positions 1 through 8 are all output ports, since the constructor creates no other kind.
        /// </summary>
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST01Port
        {
            get
            {
                // Returns null when no port has this position or the match is not an
                // CALDELIOOutputPort.
                return PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 1;
                }) as CALDELIOOutputPort;
            }
        }
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST02Port
        {
            get
            {
                return PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 2;
                }) as CALDELIOOutputPort;
            }
        }

        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST03Port
        {
            get
            {
                return PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 3;
                }) as CALDELIOOutputPort;
            }
        }
        /// <summary>
        /// Matches the fourth port the constructor adds, created when start was 4.
        /// </summary>
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST04Port
        {
            get
            {
                return PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 4;
                }) as CALDELIOOutputPort;
            }
        }

        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST05Port
        {
            get
            {
                return PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 5;
                }) as CALDELIOOutputPort;
            }
        }
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST06Port
        {
            get
            {
                return PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 6;
                }) as CALDELIOOutputPort;
            }
        }

        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST07Port
        {
            get
            {
                return PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 7;
                }) as CALDELIOOutputPort;
            }
        }
        /// <summary>
        /// Position 8 belongs to the last port the constructor creates, when start has reached 8.
        /// </summary>
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST08Port
        {
            get
            {
                return PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 8;
                }) as CALDELIOOutputPort;
            }
        }

        #endregion //Ports

        #region Implementation of IDevice and additional properties
        /// <summary>
        /// Gets or sets the operating indicator
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes OperatingIndicator
        {
            get { return m_OperatingIndicator; }
            set { m_OperatingIndicator = value; }
        }
        /// <summary>
        /// string for OperatingIndicator property
        /// </summary>
        [Browsable(false)]
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(YesNoConverter))]
        public virtual string OperatingIndicatorString
        {
            // Both this string wrapper and the enum property are marked Browsable(false), so the
            // setting is not shown in the property grid at all.
            get { return YesNoOptions.ConvertToString(m_OperatingIndicator); }
            set { m_OperatingIndicator = YesNoOptions.ConvertFromString(value); }
        }

        #endregion //Additional Properties

        #region CALDELIO Specifics

        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get { return LoopCurrentConsumption; }
            // Writes are discarded; the value stays at the fixed 3.55 held in
            // LoopCurrentConsumption.
            set { }
        }
        /// <summary>
        /// <ptr> gets the device Category</ptr>
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Reported as Coupler, matching the DeviceTypes.Coupler passed to the base
            // constructor.
            get { return CALDELIODeviceCategoryTypes.Coupler; }
        }

        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get
            {
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }


        /// <summary>
        /// Shared by all instances and read only through LoopCurrent.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 3.55M;
        #endregion //CALDELIO Specific

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the FLM420RLV8 class
        /// </summary>
        protected FLM420RLV8Device()
        { }
        /// <summary>
        /// Constructor with name and parent
        /// </summary> <ptr> creates and initializes the instance with specified name and parent </ptr>
        /// <param name="name"> string value for name </param>
        /// <param name="panel"> MapSecurityPanel to which it is attached </param>
        public FLM420RLV8Device(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            
            int ioCount = 8;
            // start++ hands the current value to each port and then advances it, so the eight
            // ports get positions 1 through 8 in loop order; these are the values the ST
            // properties search for.
            int start = 1;
            OutputPort outputPort;
            for (int i = 1; i <= ioCount; i++)
            {
                // The port name comes from the IF100OutputPortName resource, used as a format
                // pattern with the 1-based index i.
                outputPort = new CALDELIOOutputPort(String.Format(GlobalizedResourceManager.GetString("IF100OutputPortName"), i), "Output", "02", start++);
                // Each output port accepts the same four output device types.
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }
        }

        /// <summary>
        /// Defines you which device types are supported by this module.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            // The module-wide list holds only output device types, the same four that each port
            // allows.
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof (StrobeOutputDevice));
        }
        #endregion

        #region Implementation of IDevice

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 03; }
        }


        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            // Reported as Module and visible at the Engineering browse level, while the type
            // identifier stays hidden.
            get { return "Module"; }
        }
        #endregion

        /// <summary>
        /// CALDELIO ports are joined with ConnectToPort; every other port type goes to the base
        /// behaviour.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            // A null port fails the is test and is passed to base.ConnectTo.
            if (port is CALDELIOPort)
            {
                this.ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
    }
}
