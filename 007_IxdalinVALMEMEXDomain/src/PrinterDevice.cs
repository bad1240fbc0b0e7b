/*
 * Holds a printer's print language, printer type and interface type as enums, plus a monitoring
 * flag. Each enum is paired with a string property that the property grid edits through the
 * matching Options converter. The enum properties are hidden from the grid and the string forms
 * are excluded from XML, so the XML carries the enum values. Connecting to a printer port goes
 * straight to ConnectToPort, and disconnecting or destroying first clears this printer from every
 * connected keypad that holds it as default.
 */
using System;
using System.ComponentModel;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines a Printer device.
    /// </summary>
    public class PrinterDevice : Device
    {
        #region Fields

        /// <summary>
        /// These are the backing fields for the hidden enum properties; the string properties below
        /// convert to and from them.
        /// </summary>
        OperatorPrinterLanguageTypes m_PrintLanguage;
        OperatorPrinterTypes m_PrinterType;
        OperatorPrinterInterfaceTypes m_PrintrInterfaceType;


        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterDevice"/> class.
        /// </summary>
        protected PrinterDevice()
        {
        }

        ///<summary>
        /// Constructor
        ///</summary>
        public PrinterDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Printer, panel)
        {
        }
        #endregion

        #region Device Properties

        /// <summary>
        /// Gets or sets the print language.
        /// </summary>
        /// <value>The print language.</value>
        [Browsable(false)]
        public virtual OperatorPrinterLanguageTypes PrintLanguage
        {
            get { return m_PrintLanguage; }
            set { m_PrintLanguage = value; }
        }

        [TypeConverter(typeof(OperatorPrinterLanguageConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string PrintLanguageString
        {
            // Reads and writes go through PrintLanguage, so edits made in the grid land in the
            // same field that is serialized.
            get { return OperatorPrinterLanguageOptions.ConvertToString(PrintLanguage); }
            set { PrintLanguage = OperatorPrinterLanguageOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Monitoring is on by default for every new instance, whichever constructor is used.
        /// </summary>
        private bool m_PrinterMonitored = true;

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool PrinterMonitored
        {
            get
            {
                return m_PrinterMonitored;
            }
            set
            {
                m_PrinterMonitored = value;
            }
        }
        /// <summary>
        /// Gets or sets the type of the printer.
        /// </summary>
        /// <value>The type of the printer.</value>
        [Browsable(false)]
        public virtual OperatorPrinterTypes PrinterType
        {
            get { return m_PrinterType; }
            set { m_PrinterType = value; }
        }
        [TypeConverter(typeof(OperatorPrinterTypesConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string PrinterTypeString
        {
            // Like PrintLanguageString, this converts through the Options class and stores the
            // result in the hidden enum property.
            get { return OperatorPrinterTypesOptions.ConvertToString(PrinterType); }
            set { PrinterType = OperatorPrinterTypesOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual OperatorPrinterInterfaceTypes PrintrInterfaceType
        {
            get { return m_PrintrInterfaceType; }
            set { m_PrintrInterfaceType = value; }
        }

        [TypeConverter(typeof(OperatorPrinterInterfaceTypesConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string PrintrInterfaceTypeString
        {
            get { return OperatorPrinterInterfaceTypesOptions.ConvertToString(PrintrInterfaceType); }
            set { PrintrInterfaceType = OperatorPrinterInterfaceTypesOptions.ConvertFromString(value); }
        }
        #endregion

        #region BinaryStateMask Properties

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            // This is a fixed mask with no setter here: the printer always reports Bypassed
            // together with ReadyToArmDoNotConsider.
            get { return BinaryStateMaskBits.Bypassed | BinaryStateMaskBits.ReadyToArmDoNotConsider; }
        }
        #endregion

        #region Device Methods


        /// <summary>
        /// Printer ports take the direct ConnectToPort path, and any other port is left to the base
        /// logic.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is PrinterPort)
                ConnectToPort(port);
            else
                base.ConnectTo(port);
        }

        /// <summary>
        /// Clears DefaultPrinter only on keypads whose default equals this printer and leaves other
        /// choices alone. It walks the panel's connected control-center list, the same list the
        /// module's printer handlers walk.
        /// </summary>
        private void RemoveReferences()
        {
            IList<Device> devices = Panel.GetConnectedControlCenterList();

            foreach (SystemKeypadDevice device in devices)
            {
                if (device.DefaultPrinter != null && device.DefaultPrinter.Equals(this))
                    device.DefaultPrinter = null;
            }
        }

        /// <summary>
        /// References are removed before base.Destroy, so keypads stop pointing at this printer
        /// before the base teardown runs.
        /// </summary>
        public override void Destroy()
        {
            RemoveReferences();
            base.Destroy();
        }

        public override void Disconnect()
        {
            // As with Destroy, keypad defaults are cleared first and the base disconnection runs
            // after.
            RemoveReferences();
            base.Disconnect();
        }
        #endregion
    }
}
