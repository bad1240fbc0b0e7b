using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerSE3X0 {
    
    private PhysicalLayerBooleanYesNoType alarmDisplayOnReaderField;
    
    private PhysicalLayerBlockingElementActivation blockingElementActivationField;
    
    private uint deviceAddressField;
    
    private PhysicalLayerHardwareConfiguration hardwareConfigurationField;
    
    private PhysicalLayerKeyRegistrationPoint keyRegistrationPointField;
    
    private PhysicalLayerBooleanYesNoType keypadUsedOnlyForDooropenerField;
    
    private PhysicalLayerBooleanYesNoType localReadyToArmEvaluationPL1Field;
    
    private PhysicalLayerBooleanYesNoType localReadyToArmEvaluationPL2Field;
    
    private PhysicalLayerBooleanYesNoType localReadyToArmEvaluationVUField;
    
    private PhysicalLayerBooleanYesNoType passcodeForArmingField;
    
    private PhysicalLayerBooleanYesNoType passcodeForDisarmingField;
    
    private PhysicalLayerPasscodeLength passcodeLengthField;
    
    private uint passcodeOffsetForHoldupField;
    
    private uint previousDeviceAddressField;
    
    private byte[] serialNumberField;
    
    private object itemField;
    
    private object item1Field;
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType alarmDisplayOnReader {
        get {
            return this.alarmDisplayOnReaderField;
        }
        set {
            this.alarmDisplayOnReaderField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBlockingElementActivation blockingElementActivation {
        get {
            return this.blockingElementActivationField;
        }
        set {
            this.blockingElementActivationField = value;
        }
    }
    
    /// <remarks/>
    public uint deviceAddress {
        get {
            return this.deviceAddressField;
        }
        set {
            this.deviceAddressField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerHardwareConfiguration hardwareConfiguration {
        get {
            return this.hardwareConfigurationField;
        }
        set {
            this.hardwareConfigurationField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerKeyRegistrationPoint keyRegistrationPoint {
        get {
            return this.keyRegistrationPointField;
        }
        set {
            this.keyRegistrationPointField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType keypadUsedOnlyForDooropener {
        get {
            return this.keypadUsedOnlyForDooropenerField;
        }
        set {
            this.keypadUsedOnlyForDooropenerField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType localReadyToArmEvaluationPL1 {
        get {
            return this.localReadyToArmEvaluationPL1Field;
        }
        set {
            this.localReadyToArmEvaluationPL1Field = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType localReadyToArmEvaluationPL2 {
        get {
            return this.localReadyToArmEvaluationPL2Field;
        }
        set {
            this.localReadyToArmEvaluationPL2Field = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType localReadyToArmEvaluationVU {
        get {
            return this.localReadyToArmEvaluationVUField;
        }
        set {
            this.localReadyToArmEvaluationVUField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType passcodeForArming {
        get {
            return this.passcodeForArmingField;
        }
        set {
            this.passcodeForArmingField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType passcodeForDisarming {
        get {
            return this.passcodeForDisarmingField;
        }
        set {
            this.passcodeForDisarmingField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerPasscodeLength passcodeLength {
        get {
            return this.passcodeLengthField;
        }
        set {
            this.passcodeLengthField = value;
        }
    }
    
    /// <remarks/>
    public uint passcodeOffsetForHoldup {
        get {
            return this.passcodeOffsetForHoldupField;
        }
        set {
            this.passcodeOffsetForHoldupField = value;
        }
    }
    
    /// <remarks/>
    public uint previousDeviceAddress {
        get {
            return this.previousDeviceAddressField;
        }
        set {
            this.previousDeviceAddressField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
    public byte[] serialNumber {
        get {
            return this.serialNumberField;
        }
        set {
            this.serialNumberField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("cpointErrorIndicatorActivation", typeof(PhysicalLayerCpointErrorIndicator))]
    [System.Xml.Serialization.XmlElementAttribute("cpointExternalActivation", typeof(PhysicalLayerCpointExternal))]
    [System.Xml.Serialization.XmlElementAttribute("cpointLocalActivation", typeof(PhysicalLayerCpointLocal))]
    public object Item {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("relayDooropenerActivation", typeof(PhysicalLayerRelayDooropener))]
    [System.Xml.Serialization.XmlElementAttribute("relayExternalActivation", typeof(PhysicalLayerRelayExternal))]
    [System.Xml.Serialization.XmlElementAttribute("relayLocalActivation", typeof(PhysicalLayerRelayLocal))]
    public object Item1 {
        get {
            return this.item1Field;
        }
        set {
            this.item1Field = value;
        }
    }
}
