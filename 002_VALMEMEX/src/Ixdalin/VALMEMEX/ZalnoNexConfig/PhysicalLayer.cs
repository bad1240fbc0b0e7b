namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{
    using System.Xml.Serialization;
    using Ixdalin.VALMEMEX.DM.GatewayConfiguration;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerUP350
    {
        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private PhysicalLayerUP350Sensitivity sensitivityField;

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
        public PhysicalLayerUP350Sensitivity sensitivity
        {
            get
            {
                return this.sensitivityField;
            }
            set
            {
                this.sensitivityField = value;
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
    public class PhysicalLayerSKI100
    {
        private uint deviceAddressField;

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
    public class PhysicalLayerNVK100
    {
        private uint deviceAddressField;

        private PhysicalLayerBooleanYesNoType installedCodedArmingDevicePL6Field;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        private System.Collections.Generic.List<PhysicalLayerOut> outField = new System.Collections.Generic.List<PhysicalLayerOut>();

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
        public PhysicalLayerBooleanYesNoType installedCodedArmingDevicePL6
        {
            get
            {
                return this.installedCodedArmingDevicePL6Field;
            }
            set
            {
                this.installedCodedArmingDevicePL6Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("out")]
        public System.Collections.Generic.List<PhysicalLayerOut> @out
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
    public class PhysicalLayerOut
    {
        private PhysicalLayerBooleanOnOffType restPositionField;

        /// <remarks/>
        public PhysicalLayerBooleanOnOffType restPosition
        {
            get
            {
                return this.restPositionField;
            }
            set
            {
                this.restPositionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerNTK100
    {
        private PhysicalLayerBooleanYesNoType buzzerActivityField;

        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        private System.Collections.Generic.List<PhysicalLayerOut> outField = new System.Collections.Generic.List<PhysicalLayerOut>();

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType buzzerActivity
        {
            get
            {
                return this.buzzerActivityField;
            }
            set
            {
                this.buzzerActivityField = value;
            }
        }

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
        [System.Xml.Serialization.XmlElementAttribute("out")]
        public System.Collections.Generic.List<PhysicalLayerOut> @out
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
    public class PhysicalLayerNNK110
    {
        private PhysicalLayerBooleanYesNoType buzzerActivityField;

        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        private System.Collections.Generic.List<PhysicalLayerOut> outField = new System.Collections.Generic.List<PhysicalLayerOut>();

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType buzzerActivity
        {
            get
            {
                return this.buzzerActivityField;
            }
            set
            {
                this.buzzerActivityField = value;
            }
        }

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
        [System.Xml.Serialization.XmlElementAttribute("out")]
        public System.Collections.Generic.List<PhysicalLayerOut> @out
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
    public class PhysicalLayerNKS100
    {
        private PhysicalLayerBooleanYesNoType attackCounterField;

        private uint deviceAddressField;

        private PhysicalLayerNKS100DownIntegration downIntegrationField;

        private uint installationPlaceIdField;

        private PhysicalLayerNKS100IntegrationType integrationTypeField;

        private PhysicalLayerBooleanYesNoType leadTimeField;

        private uint previousDeviceAddressField;

        private PhysicalLayerNKS100Sensitivity sensitivityField;

        private byte[] serialNumberField;

        private PhysicalLayerNKS100UpIntegration upIntegrationField;

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType attackCounter
        {
            get
            {
                return this.attackCounterField;
            }
            set
            {
                this.attackCounterField = value;
            }
        }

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
        public PhysicalLayerNKS100DownIntegration downIntegration
        {
            get
            {
                return this.downIntegrationField;
            }
            set
            {
                this.downIntegrationField = value;
            }
        }

        /// <remarks/>
        public uint installationPlaceId
        {
            get
            {
                return this.installationPlaceIdField;
            }
            set
            {
                this.installationPlaceIdField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerNKS100IntegrationType integrationType
        {
            get
            {
                return this.integrationTypeField;
            }
            set
            {
                this.integrationTypeField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType leadTime
        {
            get
            {
                return this.leadTimeField;
            }
            set
            {
                this.leadTimeField = value;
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
        public PhysicalLayerNKS100Sensitivity sensitivity
        {
            get
            {
                return this.sensitivityField;
            }
            set
            {
                this.sensitivityField = value;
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

        /// <remarks/>
        public PhysicalLayerNKS100UpIntegration upIntegration
        {
            get
            {
                return this.upIntegrationField;
            }
            set
            {
                this.upIntegrationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerNKK100
    {
        private PhysicalLayerBooleanYesNoType buzzerActivityField;

        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType buzzerActivity
        {
            get
            {
                return this.buzzerActivityField;
            }
            set
            {
                this.buzzerActivityField = value;
            }
        }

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
    public class PhysicalLayerNEV300
    {
        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        private System.Collections.Generic.List<PhysicalLayerOut> outField = new System.Collections.Generic.List<PhysicalLayerOut>();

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
        [System.Xml.Serialization.XmlElementAttribute("out")]
        public System.Collections.Generic.List<PhysicalLayerOut> @out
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
    public class PhysicalLayerND200
    {
        private uint deviceAddressField;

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
    public class PhysicalLayerND100
    {
        private uint deviceAddressField;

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
    public class PhysicalLayerBusModeClassicBranch
    {
        private System.Collections.Generic.List<object> itemsField = new System.Collections.Generic.List<object>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ev435", typeof(PhysicalLayerEV435))]
        [System.Xml.Serialization.XmlElementAttribute("ic400", typeof(PhysicalLayerIC400))]
        [System.Xml.Serialization.XmlElementAttribute("if100", typeof(PhysicalLayerIF100))]
        [System.Xml.Serialization.XmlElementAttribute("ir200", typeof(PhysicalLayerIR200))]
        [System.Xml.Serialization.XmlElementAttribute("ir210", typeof(PhysicalLayerIR210))]
        [System.Xml.Serialization.XmlElementAttribute("ir250", typeof(PhysicalLayerIR250))]
        [System.Xml.Serialization.XmlElementAttribute("magO400", typeof(PhysicalLayerO400))]
        [System.Xml.Serialization.XmlElementAttribute("ir270", typeof(PhysicalLayerIR270))]
        [System.Xml.Serialization.XmlElementAttribute("kd55", typeof(PhysicalLayerKD55))]
        [System.Xml.Serialization.XmlElementAttribute("kd551", typeof(PhysicalLayerKD551))]
        [System.Xml.Serialization.XmlElementAttribute("nd100", typeof(PhysicalLayerND100))]
        [System.Xml.Serialization.XmlElementAttribute("magOTC410", typeof(PhysicalLayerOTC410))]
        [System.Xml.Serialization.XmlElementAttribute("magT400", typeof(PhysicalLayerT400))]
        [System.Xml.Serialization.XmlElementAttribute("nd200", typeof(PhysicalLayerND200))]
        [System.Xml.Serialization.XmlElementAttribute("nev300", typeof(PhysicalLayerNEV300))]
        [System.Xml.Serialization.XmlElementAttribute("magOT400", typeof(PhysicalLayerOT400))]
        [System.Xml.Serialization.XmlElementAttribute("nks100", typeof(PhysicalLayerNKS100))]
        [System.Xml.Serialization.XmlElementAttribute("magOC410", typeof(PhysicalLayerOC410))]
        [System.Xml.Serialization.XmlElementAttribute("gm580", typeof(PhysicalLayerGM580))]
        [System.Xml.Serialization.XmlElementAttribute("ntk100", typeof(PhysicalLayerNTK100))]
        [System.Xml.Serialization.XmlElementAttribute("nvk100", typeof(PhysicalLayerNVK100))]
        [System.Xml.Serialization.XmlElementAttribute("se1x0", typeof(PhysicalLayerSE1X0))]
        [System.Xml.Serialization.XmlElementAttribute("se2x0", typeof(PhysicalLayerSE2X0))]
        [System.Xml.Serialization.XmlElementAttribute("se3x0", typeof(PhysicalLayerSE3X0))]
        [System.Xml.Serialization.XmlElementAttribute("se50", typeof(PhysicalLayerSE50))]
        [System.Xml.Serialization.XmlElementAttribute("ski100", typeof(PhysicalLayerSKI100))]
        [System.Xml.Serialization.XmlElementAttribute("stdfire10", typeof(PhysicalLayerSTDFIRE10))]
        [System.Xml.Serialization.XmlElementAttribute("stdintr50", typeof(PhysicalLayerSTDINTR50))]
        [System.Xml.Serialization.XmlElementAttribute("stdintr51", typeof(PhysicalLayerSTDINTR51))]
        [System.Xml.Serialization.XmlElementAttribute("stdintr52", typeof(PhysicalLayerSTDINTR52))]
        [System.Xml.Serialization.XmlElementAttribute("stdintr53", typeof(PhysicalLayerSTDINTR53))]
        [System.Xml.Serialization.XmlElementAttribute("stdintr54", typeof(PhysicalLayerSTDINTR54))]
        [System.Xml.Serialization.XmlElementAttribute("stdintr55", typeof(PhysicalLayerSTDINTR55))]
        [System.Xml.Serialization.XmlElementAttribute("stdintr56", typeof(PhysicalLayerSTDINTR56))]
        [System.Xml.Serialization.XmlElementAttribute("up350", typeof(PhysicalLayerUP350))]
        [System.Xml.Serialization.XmlElementAttribute("up370", typeof(PhysicalLayerUP370))]
        [System.Xml.Serialization.XmlElementAttribute("fapO420", typeof(PhysicalLayerFAPO420))]
        [System.Xml.Serialization.XmlElementAttribute("fapO500", typeof(PhysicalLayerFAPO500))]
        [System.Xml.Serialization.XmlElementAttribute("fapOC500", typeof(PhysicalLayerFAPOC500))]
        [System.Xml.Serialization.XmlElementAttribute("fapOT420", typeof(PhysicalLayerFAPOT420))]
        [System.Xml.Serialization.XmlElementAttribute("fapOTC420", typeof(PhysicalLayerFAPOTC420))]
        [System.Xml.Serialization.XmlElementAttribute("fnm420ubs", typeof(PhysicalLayerFNB420UBS))]
        [System.Xml.Serialization.XmlElementAttribute("nnk110", typeof(PhysicalLayerNNK110))]
        [System.Xml.Serialization.XmlElementAttribute("fnm420uab", typeof(PhysicalLayerFNB420UAB))]
        [System.Xml.Serialization.XmlElementAttribute("fapO520", typeof(PhysicalLayerFAPO520))]
        [System.Xml.Serialization.XmlElementAttribute("nkk100", typeof(PhysicalLayerNKK100))]
        [System.Xml.Serialization.XmlElementAttribute("fahT420", typeof(PhysicalLayerFAHT420))]
        [System.Xml.Serialization.XmlElementAttribute("fapOC520", typeof(PhysicalLayerFAPOC520))]
        [System.Xml.Serialization.XmlElementAttribute("dm210", typeof(PhysicalLayerDM210))]
        [System.Xml.Serialization.XmlElementAttribute("flm420nac", typeof(PhysicalLayerFLM420NAC))]
        [System.Xml.Serialization.XmlElementAttribute("flm420rhv", typeof(PhysicalLayerFLM420RHV))]
        [System.Xml.Serialization.XmlElementAttribute("flm420rlv8", typeof(PhysicalLayerFLM420RLV8))]
        [System.Xml.Serialization.XmlElementAttribute("flm420i8r1", typeof(PhysicalLayerFLM420I8R1))]
        [System.Xml.Serialization.XmlElementAttribute("flm420o8i2", typeof(PhysicalLayerFLM420O8I2))]
        [System.Xml.Serialization.XmlElementAttribute("fnm420ab", typeof(PhysicalLayerFNB420AB))]
        [System.Xml.Serialization.XmlElementAttribute("fnm420bs", typeof(PhysicalLayerFNB420BS))]
        [System.Xml.Serialization.XmlElementAttribute("gm570", typeof(PhysicalLayerGM570))]
        [System.Xml.Serialization.XmlElementAttribute("fns420r", typeof(PhysicalLayerFNS420R))]
        [System.Xml.Serialization.XmlElementAttribute("atg420", typeof(PhysicalLayerATG420))]
        [System.Xml.Serialization.XmlElementAttribute("atb420", typeof(PhysicalLayerATB420))]
        [System.Xml.Serialization.XmlElementAttribute("ds840", typeof(PhysicalLayerDS840))]
        [System.Xml.Serialization.XmlElementAttribute("ds935", typeof(PhysicalLayerDS935))]
        [System.Xml.Serialization.XmlElementAttribute("emil120", typeof(PhysicalLayerEMIL120))]
        [System.Xml.Serialization.XmlElementAttribute("emk36", typeof(PhysicalLayerEMK36))]
        [System.Xml.Serialization.XmlElementAttribute("emk36s", typeof(PhysicalLayerEMK36S))]
        [System.Xml.Serialization.XmlElementAttribute("atx100", typeof(PhysicalLayerATX100))]
        [System.Xml.Serialization.XmlElementAttribute("gbs2036", typeof(PhysicalLayerGBS2036))]
        public System.Collections.Generic.List<object> Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerATX100
    {
        private PhysicalLayerBooleanYesNoType buzzerActivityField;

        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        private System.Collections.Generic.List<PhysicalLayerLed> ledField = new System.Collections.Generic.List<PhysicalLayerLed>();

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType buzzerActivity
        {
            get
            {
                return this.buzzerActivityField;
            }
            set
            {
                this.buzzerActivityField = value;
            }
        }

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
        [System.Xml.Serialization.XmlElementAttribute("led")]
        public System.Collections.Generic.List<PhysicalLayerLed> led
        {
            get
            {
                return this.ledField;
            }
            set
            {
                this.ledField = value;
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
    public class PhysicalLayerATG420
    {
        private PhysicalLayerBooleanYesNoType buzzerActivityField;

        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        private System.Collections.Generic.List<PhysicalLayerLedforATG> ledField = new System.Collections.Generic.List<PhysicalLayerLedforATG>();

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType buzzerActivity
        {
            get
            {
                return this.buzzerActivityField;
            }
            set
            {
                this.buzzerActivityField = value;
            }
        }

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
        [System.Xml.Serialization.XmlElementAttribute("ledout")]
        public System.Collections.Generic.List<PhysicalLayerLedforATG> led
        {
            get
            {
                return this.ledField;
            }
            set
            {
                this.ledField = value;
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
    public class PhysicalLayerATB420
    {
        private PhysicalLayerBooleanYesNoType buzzerActivityField;

        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private byte[] serialNumberField;

        private System.Collections.Generic.List<PhysicalLayerLedforATG> ledField = new System.Collections.Generic.List<PhysicalLayerLedforATG>();

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType buzzerActivity
        {
            get
            {
                return this.buzzerActivityField;
            }
            set
            {
                this.buzzerActivityField = value;
            }
        }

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
        [System.Xml.Serialization.XmlElementAttribute("ledout")]
        public System.Collections.Generic.List<PhysicalLayerLedforATG> led
        {
            get
            {
                return this.ledField;
            }
            set
            {
                this.ledField = value;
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
    public class PhysicalLayerLed
    {
        private PhysicalLayerBooleanOnOffType restPositionField;

        /// <remarks/>
        public PhysicalLayerBooleanOnOffType restPosition
        {
            get
            {
                return this.restPositionField;
            }
            set
            {
                this.restPositionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerLedforATG
    {
        private PhysicalLayerBooleanOnOffType restPositionField;

        private PhysicalLayerLedColourType ledColourField;

        /// <remarks/>
        public PhysicalLayerBooleanOnOffType restPosition
        {
            get
            {
                return this.restPositionField;
            }
            set
            {
                this.restPositionField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerLedColourType ledColour
        {
            get
            {
                return this.ledColourField;
            }
            set
            {
                this.ledColourField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerDS935
    {
        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private PhysicalLayerDS935Sensitivity sensitivityField;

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
        public PhysicalLayerDS935Sensitivity sensitivity
        {
            get
            {
                return this.sensitivityField;
            }
            set
            {
                this.sensitivityField = value;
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
    public class PhysicalLayerEMK36
    {
        private uint deviceAddressField;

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
    public class PhysicalLayerEMK36S
    {
        private uint deviceAddressField;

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
    public class PhysicalLayerEV435
    {
        private PhysicalLayerBooleanYesNoType antimaskLatchedField;

        private PhysicalLayerEV435AntimaskSensitivity antimaskSensitivityField;

        private uint deviceAddressField;

        private uint previousDeviceAddressField;

        private PhysicalLayerEV435Sensitivity sensitivityField;

        private byte[] serialNumberField;

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType antimaskLatched
        {
            get
            {
                return this.antimaskLatchedField;
            }
            set
            {
                this.antimaskLatchedField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerEV435AntimaskSensitivity antimaskSensitivity
        {
            get
            {
                return this.antimaskSensitivityField;
            }
            set
            {
                this.antimaskSensitivityField = value;
            }
        }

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
        public PhysicalLayerEV435Sensitivity sensitivity
        {
            get
            {
                return this.sensitivityField;
            }
            set
            {
                this.sensitivityField = value;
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
