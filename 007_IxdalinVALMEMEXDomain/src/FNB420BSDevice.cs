/*
 * Describes one output device model as a set of settings the grid can edit, plus fixed identity
 * values. The output pattern is stored only in m_OutputPattern. OutputPattern exposes it as a
 * hidden enum, and OutputPatternString presents it as localized list text, parsing edits back
 * through OutputPatternOptions. After the base setup, the public constructors enable output
 * trigger detection and set DefaultActivation to Off. ConnectTo passes a CALDELIOPort to
 * ConnectToPort and hands any other port to the base class.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    #region Using Directives

    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using VisualHint.SmartPropertyGrid;

    #endregion

    public class FNB420BSDevice : OutputDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
    {
        #region Attributes

        /// <summary>
        /// Defaults to 5, the upper end of the 1 to 5 range checked by the grid validator; direct
        /// assignments through the setter are not range-checked.
        /// </summary>
        private int m_SounderVolume = 5;
        private OutputPatternTypes m_OutputPattern = OutputPatternTypes.DIN33404;

        #endregion

        #region Properties

        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 1, 5)]
        public virtual int SounderVolume
        {
            get
            {
                return m_SounderVolume;
            }
            set
            {
                m_SounderVolume = value;
            }
        }

        [Browsable(false)]
        public virtual OutputPatternTypes OutputPattern
        {
            get
            {
                return m_OutputPattern;
            }
            set
            {
                m_OutputPattern = value;
            }
        }

        /// <summary>
        /// Goes through the virtual OutputPattern property in both directions, so an override of it
        /// changes this text too. XmlIgnore leaves this text out of XML serialization.
        /// </summary>
        [TypeConverter(typeof(OutputPatternConverter))]
        [PropertyFeel("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string OutputPatternString
        {
            get
            {
                return OutputPatternOptions.ConvertToString(this.OutputPattern);
            }
            set
            {
                this.OutputPattern = OutputPatternOptions.ConvertFromString(value);
            }
        }


        /// <summary>
        /// Returns the class constant 3.7, the same for every instance, and is read-only in the
        /// grid.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                return LoopCurrentConsumption;
            }
        }

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get
            {
                return CALDELIODeviceCategoryTypes.Unclassified;
            }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Fixed at 2 for this model, with SIType fixed at "Output", independent of any setting.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                return 2;
            }
        }

        [Browsable(false)]
        public override string SIType
        {
            get
            {
                return "Output";
            }
        }

        /// <summary>
        /// Runs none of the public constructor body, so m_DetectOutputTrigger and DefaultActivation
        /// keep the base values, though the field initializers above still run.
        /// </summary>
        protected FNB420BSDevice() 
            : base()
        {
        }

        #endregion

        #region Constructors

        public FNB420BSDevice(string name, MapSecurityPanel panel) 
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        public FNB420BSDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType) 
            : base(name, panel, containedDeviceType)
        {
            // Runs after the base constructor, so these assignments override whatever the base
            // assigned.
            m_DetectOutputTrigger = true;
            DefaultActivation = OutputPatternTypes.Off;
        }

        #endregion

        #region public methods

        /// <summary>
        /// This method connects the device to the passed port.
        /// </summary>
        /// <param name="port">The port to connect to. Could be port of Dms, Controller, D100, D400 but 
        /// it needs to be an instance of the correct port type for the device otherwise the method will
        /// not work.</param>
        public override void ConnectTo(Port port)
        {
            //If the port is a CALDELIO Port.
            if (port is CALDELIOPort) 
            {
                // Only a CALDELIOPort takes this path; every other port, including null, which
                // fails the type test, goes to base.ConnectTo.
                ConnectToPort(port);
            }
            else  
            {
                base.ConnectTo(port);
            }
        }
        #endregion

        #region ILSNManagedDevice Implementation

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get
            {
                // Asks ManagedItemHelper for a fresh count on each read.
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }

        #endregion

        /// <summary>
        /// This is the amount of current the device consumes
        /// </summary>
        private const decimal LoopCurrentConsumption = 3.7m;
    }
}
