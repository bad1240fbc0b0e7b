using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents an CALDELIO Device NTK100 Model.
    /// </summary>
    public class NTK100Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
    {
        private bool m_BuzzerActivity;

        #region Exposed Properties

        /// <summary>
        /// Gets or Sets the BuzzerActivity to true to false.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        virtual public bool BuzzerActivity
        {
            get
            {
                return m_BuzzerActivity;
            } // END of get

            set
            {
                m_BuzzerActivity = value;
            } // END of set
        } // END of Property BuzzerActivity

        /// <summary>
        /// Gets the E2 Port of the point.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort E2Port
        {
            get
            {
                // The single input port is created with static position 9, after the eight outputs
                // at 1 to 8; returns null if no port holds that position or it is not an
                // CALDELIOPointPort.
                return PortListPP.Find(op => op.StaticPosition == 9) as CALDELIOPointPort;
            }
        }

        /// <summary>
        /// Gets the ST1 port for an output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST1Port
        {
            get
            {
                // Static positions 1 to 8 are the output ports made in the constructor; each ST
                // getter returns null if the port is missing or of another type.
                return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Gets the ST2 port for an output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST2Port
        {
            get
            {
                return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Gets the ST3 port for an output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST3Port
        {
            get
            {
                return PortListPP.Find(op => op.StaticPosition == 3) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Gets the ST4 port for an output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST4Port
        {
            get
            {
                return PortListPP.Find(op => op.StaticPosition == 4) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Gets the ST5 port for an output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST5Port
        {
            get
            {
                return PortListPP.Find(op => op.StaticPosition == 5) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Gets the ST6 port for an output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST6Port
        {
            get
            {
                return PortListPP.Find(op => op.StaticPosition == 6) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Gets the ST7 port for an output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST7Port
        {
            get
            {
                return PortListPP.Find(op => op.StaticPosition == 7) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Gets the ST8 port for an output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST8Port
        {
            get
            {
                return PortListPP.Find(op => op.StaticPosition == 8) as CALDELIOOutputPort;
            }
        }
        #endregion

        /// <summary>
        /// NTK100Device. Protected default constructor.
        /// </summary>
        protected NTK100Device()
            : base()
        {
        }

        /// <summary>
        /// NTK100Device. Constructor for the NTK100Device.
        /// </summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="panel">Panel the device belongs to.</param>
        public NTK100Device(string name, MapSecurityPanel panel)
            : base(name, Device.DeviceTypes.Coupler, panel)
        {
            // Eight outputs; the loop numbers them 1 to 8, which the ST1Port to ST8Port getters
            // rely on.
            int portCount = 8;
            CALDELIOOutputPort op = null;

            for (int i = 1; i <= portCount; i++)
            {
                // The loop index is both the number shown in the localised name and the static
                // position.
                op = new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("NTK100OutputPortName"), i), "Output", "02", i);
                // Each output accepts only these four output device kinds.
                op.AddAllowedDeviceType(typeof(LEDOutputDevice));
                op.AddAllowedDeviceType(typeof(BellOutputDevice));
                op.AddAllowedDeviceType(typeof(ControlOutputDevice));
                op.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                // Outputs are not forced to share the coupler's area.
                op.EnforceParentAreaAssignment = false;
                AddPort(op);
            } // END of for-loop [for( int i = 1; i <= portCount; i++ )]

            Port op2 = null;
            // Position 9 keeps the input clear of the output positions 1 to 8.
            op2 = new CALDELIOPointPort(string.Format(GlobalizedResourceManager.GetString("NTK100PointPortName"), 1), "Point", "01", 9);
            // Like the outputs, the input is not forced to share the coupler's area.
            op2.EnforceParentAreaAssignment = false;
            AddPort(op2);
        } // END of constructor NTK100Device

        /// <summary>
        /// Gets or Sets LoopCurrent.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                // Always the fixed LoopCurrentConsumption of 6.00, whatever is attached.
                return LoopCurrentConsumption;
            } // END of get

            set
            {
                // Writes are ignored so the grid can show the value without it being changed.
                return;
            } // END of set
        } // END of Property LoopCurrent

        /// <summary>
        /// Gets CALDELIODeviceCategory.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get
            {
                // Always Coupler, matching the DeviceTypes.Coupler passed to the base constructor.
                return CALDELIODeviceCategoryTypes.Coupler;
            }
        }

        /// <summary>
        /// Retrieves the number of managed items.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get
            {
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        } // END of Property ManagedItemCount

        /// <summary>
        /// Retrieves a list of supported devices. Sets SupportedDeviceTypes to: PointDevice, LEDOutputDevice, BellOutputDevice, ControlOutputDevice, StrobeOutputDevice, TamperDevice, KeySwitchDevice.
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
        } // END of function SetSupportedDeviceTypes

        /// <summary>
        /// Retrieves DeviceTypeIdentifier.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                // Fixed identifier for this device type.
                return 0x03;
            }
        } // END of Property DeviceTypeIdentifier

        /// <summary>
        /// Retrieves SIType.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get
            {
                return "Module";
            }
        }

        /// <summary>
        /// Retrieves the BinaryStateMask.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                // Adds the external alarm, bypassed and internal alarm bits to whatever the base
                // class already reports.
                return BinaryStateMaskBits.ExternalAlarm |
                    BinaryStateMaskBits.Bypassed | BinaryStateMaskBits.InternalAlarm |
                    base.BinaryStateMask;
            }
        }

        /// <summary>
        /// This function restricts ports to which an device can connect to.
        /// </summary>
        /// <param name="port">Port to connect to.</param>
        public override void ConnectTo(Port port)
        {
            // CALDELIO ports go through ConnectToPort; other port kinds keep the base behaviour.
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            } // END of If-block [port is CALDELIOPort]
            else
            {
                base.ConnectTo(port);
            } // END of else-block
        } // END of function ConnectTo

        /// <summary>
        /// Fixed loop current reported through LoopCurrent.
        /// </summary>
        private const decimal LoopCurrentConsumption = 6.00m;
    } // END of class NTK100Device
}
