/*
 * Models a two-output, two-input module on the CALDELIO loop. The constructor creates its four
 * ports in a fixed order, and the ST and PL properties find them again by the StaticPosition that
 * order gives them. Per-input settings (feedback type, input mode and feedback timeout) are kept
 * in plain fields and shown in the property grid through string wrappers, whose converters map
 * between display text and enum values. SetSupportedDeviceTypes lists what may attach to the
 * module as a whole, while each output port keeps its own narrower allowed list. ConnectTo sends
 * CALDELIO ports to ConnectToPort and all others to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    #region Class: FLM420RHVDevice
    /// <summary>
    /// atomic class - DO NOT ADD ANY CHILD! enterprise class - DO NOT ADD any parent!
    /// </summary>
    public class FLM420RHVDevice : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
    {
        #region Fields
        /// <summary>
        /// Left at the enum's default value, unlike the input modes and timeouts below, which get
        /// explicit starting values.
        /// </summary>
        private YesNoTypes m_OperatingIndicator;
        private FeedbackTypes m_Feedback1;
        private FeedbackTypes m_Feedback2;
        /// <summary>
        /// Both inputs start in Short_Open mode; the string wrappers below read and write these
        /// through the virtual InputMode1 and InputMode2 properties rather than the fields.
        /// </summary>
        private InputModeTypes m_InputMode1 = InputModeTypes.Short_Open;
        private InputModeTypes m_InputMode2 = InputModeTypes.Short_Open;
        /// <summary>
        /// Both timeouts start at 8, inside the 0 to 255 range that the property validator applies
        /// to grid edits; the property setters themselves do no range check.
        /// </summary>
        private int m_Input1FeedbackTimeout = 8;
        private int m_Input2FeedbackTimeout = 8;
        #endregion //Fields

        #region Overrides
        /// <summary>
        /// Always true for this module; shown only at the Engineering browse level.
        /// </summary>
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get { return true;}
        }

        #endregion


        #region Ports

        /// <summary>
        /// Position 1 is the first output port the constructor adds, because its start counter
        /// begins at 1 and outputs are created before points.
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
        /// <summary>
        /// Position 2 is the second output port, the last one the output loop creates.
        /// </summary>
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort ST02Port
        {
            get
            {
                return
                 PortListPP.Find(delegate(Port op)
                 {
                     return op.StaticPosition == 2;
                 }) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Positions 3 and 4 belong to the point ports, because the output loop has already used
        /// positions 1 and 2; the as cast gives null if the port found there is not a
        /// CALDELIOPointPort.
        /// </summary>
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL01Port
        {
            get
            {
                return
                PortListPP.Find(delegate(Port op)
                {
                    return op.StaticPosition == 3;
                }) as CALDELIOPointPort;
            }
        }
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL02Port
        {
            get
            {
                return
                PortListPP.Find(delegate(Port op)
                 {
                     return op.StaticPosition == 4;
                 }) as CALDELIOPointPort;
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
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(YesNoConverter))]
        public virtual string OperatingIndicatorString
        {
            get { return YesNoOptions.ConvertToString(m_OperatingIndicator); }
            set { m_OperatingIndicator = YesNoOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Select feedback
        /// </summary>
        [Browsable(false)]
        public virtual FeedbackTypes Feedback1
        {
            get { return m_Feedback1; }
            set { m_Feedback1 = value; }
        }
        /// <summary>
        /// string for the Feedback property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(FeedbackConverter))]
        public virtual string Feedback1String
        {
            // Goes through the virtual Feedback1 property rather than the field, so a converted
            // value is stored exactly as a direct Feedback1 assignment would store it.
            get { return FeedbackOptions.ConvertToString(Feedback1); }
            set { Feedback1 = FeedbackOptions.ConvertFromString(value); }
        }
        /// <summary>
        /// Select feedback
        /// </summary>
        [Browsable(false)]
        public virtual FeedbackTypes Feedback2
        {
            get { return m_Feedback2; }
            set { m_Feedback2 = value; }
        }
        /// <summary>
        /// string for the Feedback property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(FeedbackConverter))]
        public virtual string Feedback2String
        {
            get { return FeedbackOptions.ConvertToString(Feedback2); }
            set { Feedback2 = FeedbackOptions.ConvertFromString(value); }
        }

        #endregion //Additional Properties

        [Browsable(false)]
        public virtual InputModeTypes InputMode1
        {
            get { return m_InputMode1; }
            set { m_InputMode1 = value; }
        }

        /// <summary>
        /// string for the InputMode property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(InputModeConverter))]
        public virtual string InputMode1String
        {
            get { return InputModeOptions.ConvertToString(InputMode1); }
            set { InputMode1 = InputModeOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual InputModeTypes InputMode2
        {
            get { return m_InputMode2; }
            set { m_InputMode2 = value; }
        }

        /// <summary>
        /// string for the InputMode property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(InputModeConverter))]
        public virtual string InputMode2String
        {
            get { return InputModeOptions.ConvertToString(InputMode2); }
            set { InputMode2 = InputModeOptions.ConvertFromString(value); }
        }


        /// <summary>
        /// The validator limits grid input to 0 through 255, and the grid edits the value with a
        /// trackbar.
        /// </summary>
        [PropertyFeel(PropertyFeels.TrackbarEdit)]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int Input1FeedbackTimeout
        {
            get { return m_Input1FeedbackTimeout; }
            set { m_Input1FeedbackTimeout = value; }
        }

        [PropertyFeel(PropertyFeels.TrackbarEdit)]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int Input2FeedbackTimeout
        {
            get { return m_Input2FeedbackTimeout; }
            set { m_Input2FeedbackTimeout = value; }
        }
        #region CALDELIO Specifics

        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get { return LoopCurrentConsumption; }
            // Writes are discarded; the getter always returns the fixed 17.15 held in
            // LoopCurrentConsumption.
            set { }
        }
        /// <summary>
        /// <ptr> gets the device Category</ptr>
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Reported as Coupler, matching the DeviceTypes.Coupler that the constructor passes to
            // the base class.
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
        private static readonly decimal LoopCurrentConsumption = 17.15M;
        #endregion //CALDELIO Specific

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the FLM420RHV class
        /// </summary>
        protected FLM420RHVDevice()
        {
         }
        /// <summary>
        /// Constructor with name and parent
        /// </summary> <ptr> creates and initializes the instance with specified name and parent </ptr>
        /// <param name="name"> string value for name </param>
        /// <param name="panel"> MapSecurityPanel to which it is attached </param>
        public FLM420RHVDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            Port port;
            int pointCount = 2;
            int ioCount = 2;
            // One position counter serves both loops, so the outputs take positions 1 and 2 and
            // the points continue at 3 and 4; reordering the loops would break the ST and PL
            // lookups.
            int start = 1;
            OutputPort outputPort;
            for (int i = 1; i <= ioCount; i++)
            {
                // The resource string is used as a format pattern filled with the 1-based index i,
                // while start++ passes the current position and then advances it; for i = 2 the
                // port gets position 2 and start becomes 3.
                outputPort = new CALDELIOOutputPort(String.Format(GlobalizedResourceManager.GetString("IF100OutputPortName"), i), "Output", "02", start++);
                // Each output port accepts only these four output device types.
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }

            for (int i = 1; i <= pointCount; i++)
            {
                // Point ports pick up the counter where the outputs stopped and receive positions
                // 3 and 4.
                port = new CALDELIOPointPort(String.Format(GlobalizedResourceManager.GetString("IF100PointPortName"), i), "Point", "01", start++);
                AddPort(port);
            }
        }

        /// <summary>
        /// Defines you which device types are supported by this module.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            // This module-wide list is wider than any single port's list, because it also includes
            // tamper, point and key switch devices.
            SupportedDeviceTypes.Add(typeof(TamperDevice));
            SupportedDeviceTypes.Add(typeof(PointDevice));
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
            SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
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
            // Reported as Module and, unlike the type identifier, visible at the Engineering
            // browse level.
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
    #endregion
}
