using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerSE1X0 {
    
    private PhysicalLayerBooleanYesNoType alarmDisplayOnReaderField;
    
    private uint deviceAddressField;
    
    private PhysicalLayerKeyRegistrationPoint keyRegistrationPointField;
    
    private PhysicalLayerBooleanYesNoType localReadyToArmEvaluationPL1Field;
    
    private PhysicalLayerBooleanYesNoType localReadyToArmEvaluationPL2Field;
    
    private PhysicalLayerBooleanYesNoType localReadyToArmEvaluationVUField;
    
    private uint previousDeviceAddressField;
    
    private byte[] serialNumberField;
    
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
    public uint deviceAddress {
        get {
            return this.deviceAddressField;
        }
        set {
            this.deviceAddressField = value;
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
}
