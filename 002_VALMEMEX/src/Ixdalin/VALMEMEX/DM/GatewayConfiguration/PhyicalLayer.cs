namespace Ixdalin.VALMEMEX.DM.GatewayConfiguration
{
    using System;
    using Ixdalin.VALMEMEX.ZalnoNexConfig;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayer
    {
        private object itemField;

        private PhysicalLayerBooleanYesNoType creepingDetectionShortAndOpenField;

        private uint currentConsumptionField;

        private PhysicalLayerBooleanYesNoType ertLoopSupervisionField;

        private PhysicalLayerBooleanYesNoType intrusionFunctionalityField;

        private uint loopEndDeviceAddressField;

        private uint shortCircuitThresholdField;

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType creepingDetectionShortAndOpen
        {
            get
            {
                return this.creepingDetectionShortAndOpenField;
            }
            set
            {
                this.creepingDetectionShortAndOpenField = value;
            }
        }

        /// <remarks/>
        public uint currentConsumption
        {
            get
            {
                return this.currentConsumptionField;
            }
            set
            {
                this.currentConsumptionField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType ertLoopSupervision
        {
            get
            {
                return this.ertLoopSupervisionField;
            }
            set
            {
                this.ertLoopSupervisionField = value;
            }
        }

        /// <remarks/>
        public PhysicalLayerBooleanYesNoType intrusionFunctionality
        {
            get
            {
                return this.intrusionFunctionalityField;
            }
            set
            {
                this.intrusionFunctionalityField = value;
            }
        }

        /// <remarks/>
        public uint loopEndDeviceAddress
        {
            get
            {
                return this.loopEndDeviceAddressField;
            }
            set
            {
                this.loopEndDeviceAddressField = value;
            }
        }

        /// <remarks/>
        public uint shortCircuitThreshold
        {
            get
            {
                return this.shortCircuitThresholdField;
            }
            set
            {
                this.shortCircuitThresholdField = value;
            }
        }

        /// <remarks/>
        [XmlElement("busModeNeoclassic", typeof(PhysicalLayerBusModeNeoclassic))]
        [XmlElement("busModeClassic", typeof(PhysicalLayerBusModeClassic))]
        [XmlElement("busModeTtap", typeof(PhysicalLayerBusModeTtap))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalLayerBusModeClassic
    {
        private List<object> itemsField = new List<object>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("atg420", typeof(PhysicalLayerATG420))]
        [System.Xml.Serialization.XmlElementAttribute("atb420", typeof(PhysicalLayerATB420))]
        [System.Xml.Serialization.XmlElementAttribute("emil120", typeof(PhysicalLayerEMIL120))]
        [System.Xml.Serialization.XmlElementAttribute("ds840", typeof(PhysicalLayerDS840))]
        [System.Xml.Serialization.XmlElementAttribute("atx100", typeof(PhysicalLayerATX100))]
        [System.Xml.Serialization.XmlElementAttribute("emk36", typeof(PhysicalLayerEMK36))]
        [System.Xml.Serialization.XmlElementAttribute("emk36s", typeof(PhysicalLayerEMK36S))]
        [System.Xml.Serialization.XmlElementAttribute("ev435", typeof(PhysicalLayerEV435))]
        [System.Xml.Serialization.XmlElementAttribute("gbs2036", typeof(PhysicalLayerGBS2036))]
        [System.Xml.Serialization.XmlElementAttribute("gm570", typeof(PhysicalLayerGM570))]
        [System.Xml.Serialization.XmlElementAttribute("gm580", typeof(PhysicalLayerGM580))]
        [System.Xml.Serialization.XmlElementAttribute("ic400", typeof(PhysicalLayerIC400))]
        [System.Xml.Serialization.XmlElementAttribute("if100", typeof(PhysicalLayerIF100))]
        [System.Xml.Serialization.XmlElementAttribute("ir200", typeof(PhysicalLayerIR200))]
        [System.Xml.Serialization.XmlElementAttribute("ir210", typeof(PhysicalLayerIR210))]
        [System.Xml.Serialization.XmlElementAttribute("ir250", typeof(PhysicalLayerIR250))]
        [System.Xml.Serialization.XmlElementAttribute("ir270", typeof(PhysicalLayerIR270))]
        [System.Xml.Serialization.XmlElementAttribute("kd55", typeof(PhysicalLayerKD55))]
        [System.Xml.Serialization.XmlElementAttribute("kd551", typeof(PhysicalLayerKD551))]
        [System.Xml.Serialization.XmlElementAttribute("nak100", typeof(PhysicalLayerNAK100))]
        [System.Xml.Serialization.XmlElementAttribute("nd100", typeof(PhysicalLayerND100))]
        [System.Xml.Serialization.XmlElementAttribute("nd200", typeof(PhysicalLayerND200))]
        [System.Xml.Serialization.XmlElementAttribute("nev300", typeof(PhysicalLayerNEV300))]
        [System.Xml.Serialization.XmlElementAttribute("nkk100", typeof(PhysicalLayerNKK100))]
        [System.Xml.Serialization.XmlElementAttribute("nks100", typeof(PhysicalLayerNKS100))]
        [System.Xml.Serialization.XmlElementAttribute("nnk110", typeof(PhysicalLayerNNK110))]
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
        [System.Xml.Serialization.XmlElementAttribute("ds935", typeof(PhysicalLayerDS935))]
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
        [System.Xml.Serialization.XmlElementAttribute("magO400", typeof(PhysicalLayerO400))]
        [System.Xml.Serialization.XmlElementAttribute("magOT400", typeof(PhysicalLayerOT400))]
        [System.Xml.Serialization.XmlElementAttribute("magOC410", typeof(PhysicalLayerOC410))]
        [System.Xml.Serialization.XmlElementAttribute("magOTC410", typeof(PhysicalLayerOTC410))]
        [System.Xml.Serialization.XmlElementAttribute("magT400", typeof(PhysicalLayerT400))]
        [System.Xml.Serialization.XmlElementAttribute("fapO520", typeof(PhysicalLayerFAPO520))]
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
        [System.Xml.Serialization.XmlElementAttribute("fnm420ubs", typeof(PhysicalLayerFNB420UBS))]
        [System.Xml.Serialization.XmlElementAttribute("fnm420uab", typeof(PhysicalLayerFNB420UAB))]
        [System.Xml.Serialization.XmlElementAttribute("fns420r", typeof(PhysicalLayerFNS420R))]
        public List<object> Items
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
    public class LogicalLayerTimeGroup
    {
        private uint itemNumberField;

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerSmartkey
    {

        private LogicalLayerPhysicalAddress blockingElementField;

        private LogicalLayerPhysicalAddress inBoltContactField;

        private uint itemNumberField;

        private LogicalLayerBooleanYesNoType keyRegistrationOnReaderField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        private LogicalLayerPhysicalAddress userUnitField;

        /// <remarks/>
        public LogicalLayerPhysicalAddress blockingElement
        {
            get
            {
                return this.blockingElementField;
            }
            set
            {
                this.blockingElementField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress inBoltContact
        {
            get
            {
                return this.inBoltContactField;
            }
            set
            {
                this.inBoltContactField = value;
            }
        }

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerBooleanYesNoType keyRegistrationOnReader
        {
            get
            {
                return this.keyRegistrationOnReaderField;
            }
            set
            {
                this.keyRegistrationOnReaderField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress userUnit
        {
            get
            {
                return this.userUnitField;
            }
            set
            {
                this.userUnitField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerPowerOut
    {

        private uint itemNumberField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerPoint
    {

        private uint itemNumberField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerLoop
    {

        private uint itemNumberField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerGateway
    {

        private uint itemNumberField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerExtendedPointOut
    {

        private uint activationTimeField;

        private LogicalLayerOutActivation externalAlarmConditionField;

        private LogicalLayerOutActivation externalArmedConditionField;

        private LogicalLayerOutActivation internalAlarmConditionField;

        private LogicalLayerOutActivation internalArmedConditionField;

        private LogicalLayerOutActivation maintenanceConditionField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        private LogicalLayerOutActivation resetConditionField;

        private LogicalLayerOutActivation selftestConditionField;

        private LogicalLayerOutActivation walktestConditionField;

        /// <remarks/>
        public uint activationTime
        {
            get
            {
                return this.activationTimeField;
            }
            set
            {
                this.activationTimeField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerOutActivation externalAlarmCondition
        {
            get
            {
                return this.externalAlarmConditionField;
            }
            set
            {
                this.externalAlarmConditionField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerOutActivation externalArmedCondition
        {
            get
            {
                return this.externalArmedConditionField;
            }
            set
            {
                this.externalArmedConditionField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerOutActivation internalAlarmCondition
        {
            get
            {
                return this.internalAlarmConditionField;
            }
            set
            {
                this.internalAlarmConditionField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerOutActivation internalArmedCondition
        {
            get
            {
                return this.internalArmedConditionField;
            }
            set
            {
                this.internalArmedConditionField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerOutActivation maintenanceCondition
        {
            get
            {
                return this.maintenanceConditionField;
            }
            set
            {
                this.maintenanceConditionField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerOutActivation resetCondition
        {
            get
            {
                return this.resetConditionField;
            }
            set
            {
                this.resetConditionField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerOutActivation selftestCondition
        {
            get
            {
                return this.selftestConditionField;
            }
            set
            {
                this.selftestConditionField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerOutActivation walktestCondition
        {
            get
            {
                return this.walktestConditionField;
            }
            set
            {
                this.walktestConditionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerExtendedPoint
    {

        private List<LogicalLayerExtendedPointOut> outControlField = new List<LogicalLayerExtendedPointOut>();

        private uint configurationIDField;

        private uint itemNumberField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        /// <remarks/>
        public uint configurationID
        {
            get
            {
                return this.configurationIDField;
            }
            set
            {
                this.configurationIDField = value;
            }
        }

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("outControl")]
        public List<LogicalLayerExtendedPointOut> outControl
        {
            get
            {
                return this.outControlField;
            }
            set
            {
                this.outControlField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerCoupler
    {

        private uint itemNumberField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogicalLayerControl
    {

        private LogicalLayerBooleanYesNoType driverStateResponseField;

        private uint feedbackTimeoutField;

        private uint itemNumberField;

        private LogicalLayerPhysicalAddress physicalAddressField;

        /// <remarks/>
        public LogicalLayerBooleanYesNoType driverStateResponse
        {
            get
            {
                return this.driverStateResponseField;
            }
            set
            {
                this.driverStateResponseField = value;
            }
        }

        /// <remarks/>
        public uint feedbackTimeout
        {
            get
            {
                return this.feedbackTimeoutField;
            }
            set
            {
                this.feedbackTimeoutField = value;
            }
        }

        /// <remarks/>
        public uint itemNumber
        {
            get
            {
                return this.itemNumberField;
            }
            set
            {
                this.itemNumberField = value;
            }
        }

        /// <remarks/>
        public LogicalLayerPhysicalAddress physicalAddress
        {
            get
            {
                return this.physicalAddressField;
            }
            set
            {
                this.physicalAddressField = value;
            }
        }
    }
}
