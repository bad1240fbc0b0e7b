namespace Ixdalin.VALMEMEX.DM.GatewayConfiguration
{
    using System;
    using Ixdalin.VALMEMEX.ZalnoNexConfig;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerFLM420NAC
    {

        private uint deviceAddressField;

        private PhysicalLayerBooleanYesNoType operatingIndicatorField;

        private PhysicalLayerFLM420NACProtocol outputProtocolField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        /// <remarks/>
        public uint deviceAddress
        {
            get
            {
                return this.deviceAddressField;
            }
            set
            {
                this.deviceAddressField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType operatingIndicator
        {
            get
            {
                return this.operatingIndicatorField;
            }
            set
            {
                this.operatingIndicatorField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerFLM420NACProtocol outputProtocol
        {
            get
            {
                return this.outputProtocolField;
            }
            set
            {
                this.outputProtocolField = value;
            }
        }

        /// <remarks/>
        public uint previousDeviceAddress
        {
            get
            {
                return this.previousDeviceAddressField;
            }
            set
            {
                this.previousDeviceAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
        public byte[] serialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerFLM420RHV
    {

        private uint deviceAddressField;

        private PhysicalLayerBooleanYesNoType feedback1Field;

        private PhysicalLayerBooleanYesNoType feedback2Field;

        private PhysicalLayerFLM420RHVInputMode inputMode1Field;

        private PhysicalLayerFLM420RHVInputMode inputMode2Field;

        private PhysicalLayerBooleanYesNoType operatingIndicatorField;

        private List<PhysicalLayerOut> outField = new List<PhysicalLayerOut>();

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        /// <remarks/>
        public uint deviceAddress
        {
            get
            {
                return this.deviceAddressField;
            }
            set
            {
                this.deviceAddressField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType feedback1
        {
            get
            {
                return this.feedback1Field;
            }
            set
            {
                this.feedback1Field = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType feedback2
        {
            get
            {
                return this.feedback2Field;
            }
            set
            {
                this.feedback2Field = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerFLM420RHVInputMode inputMode1
        {
            get
            {
                return this.inputMode1Field;
            }
            set
            {
                this.inputMode1Field = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerFLM420RHVInputMode inputMode2
        {
            get
            {
                return this.inputMode2Field;
            }
            set
            {
                this.inputMode2Field = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType operatingIndicator
        {
            get
            {
                return this.operatingIndicatorField;
            }
            set
            {
                this.operatingIndicatorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("out")]
        public List<PhysicalLayerOut> @out
        {
            get
            {
                return this.outField;
            }
            set
            {
                this.outField = value;
            }
        }

        /// <remarks/>
        public uint previousDeviceAddress
        {
            get
            {
                return this.previousDeviceAddressField;
            }
            set
            {
                this.previousDeviceAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
        public byte[] serialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerFLM420RLV8
    {

        private uint deviceAddressField;

        private PhysicalLayerBooleanYesNoType operatingIndicatorField;

        private List<PhysicalLayerOut> outField = new List<PhysicalLayerOut>();

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        /// <remarks/>
        public uint deviceAddress
        {
            get
            {
                return this.deviceAddressField;
            }
            set
            {
                this.deviceAddressField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType operatingIndicator
        {
            get
            {
                return this.operatingIndicatorField;
            }
            set
            {
                this.operatingIndicatorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("out")]
        public List<PhysicalLayerOut> @out
        {
            get
            {
                return this.outField;
            }
            set
            {
                this.outField = value;
            }
        }

        /// <remarks/>
        public uint previousDeviceAddress
        {
            get
            {
                return this.previousDeviceAddressField;
            }
            set
            {
                this.previousDeviceAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
        public byte[] serialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerFLM420I8R1
    {

        private List<PhysicalLayerFLM420IoInputMode> inputModeField = new List<PhysicalLayerFLM420IoInputMode>();

        private uint deviceAddressField;

        private PhysicalLayerBooleanYesNoType operatingIndicatorField;

        private PhysicalLayerOut outField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        /// <remarks/>
        public uint deviceAddress
        {
            get
            {
                return this.deviceAddressField;
            }
            set
            {
                this.deviceAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("inputMode")]
        public List<PhysicalLayerFLM420IoInputMode> inputMode
        {
            get
            {
                return this.inputModeField;
            }
            set
            {
                this.inputModeField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType operatingIndicator
        {
            get
            {
                return this.operatingIndicatorField;
            }
            set
            {
                this.operatingIndicatorField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerOut @out
        {
            get
            {
                return this.outField;
            }
            set
            {
                this.outField = value;
            }
        }

        /// <remarks/>
        public uint previousDeviceAddress
        {
            get
            {
                return this.previousDeviceAddressField;
            }
            set
            {
                this.previousDeviceAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
        public byte[] serialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerFLM420O8I2
    {

        private List<PhysicalLayerFLM420IoInputMode> inputModeField = new List<PhysicalLayerFLM420IoInputMode>();

        private List<PhysicalLayerOut> outField = new List<PhysicalLayerOut>();

        private uint deviceAddressField;

        private PhysicalLayerBooleanYesNoType operatingIndicatorField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        /// <remarks/>
        public uint deviceAddress
        {
            get
            {
                return this.deviceAddressField;
            }
            set
            {
                this.deviceAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("inputMode")]
        public List<PhysicalLayerFLM420IoInputMode> inputMode
        {
            get
            {
                return this.inputModeField;
            }
            set
            {
                this.inputModeField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType operatingIndicator
        {
            get
            {
                return this.operatingIndicatorField;
            }
            set
            {
                this.operatingIndicatorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("out")]
        public List<PhysicalLayerOut> @out
        {
            get
            {
                return this.outField;
            }
            set
            {
                this.outField = value;
            }
        }

        /// <remarks/>
        public uint previousDeviceAddress
        {
            get
            {
                return this.previousDeviceAddressField;
            }
            set
            {
                this.previousDeviceAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
        public byte[] serialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }
    }

}
