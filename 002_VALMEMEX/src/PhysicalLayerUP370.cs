using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerUP370 {
    
    private PhysicalLayerBooleanYesNoType antimaskLatchedField;
    
    private PhysicalLayerUP370AntimaskSensitivity antimaskSensitivityField;
    
    private uint deviceAddressField;
    
    private uint previousDeviceAddressField;
    
    private PhysicalLayerUP370Sensitivity sensitivityField;
    
    private byte[] serialNumberField;
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType antimaskLatched {
        get {
            return this.antimaskLatchedField;
        }
        set {
            this.antimaskLatchedField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerUP370AntimaskSensitivity antimaskSensitivity {
        get {
            return this.antimaskSensitivityField;
        }
        set {
            this.antimaskSensitivityField = value;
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
    public uint previousDeviceAddress {
        get {
            return this.previousDeviceAddressField;
        }
        set {
            this.previousDeviceAddressField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerUP370Sensitivity sensitivity {
        get {
            return this.sensitivityField;
        }
        set {
            this.sensitivityField = value;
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
