using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerSTDINTR53 {
    
    private PhysicalLayerBooleanYesNoType antimaskLatchedField;
    
    private PhysicalLayerBooleanYesNoType antimaskModeField;
    
    private PhysicalLayerSTDINTR50AntimaskSensitivity antimaskSensitivityField;
    
    private uint deviceAddressField;
    
    private uint caldelioChipCurrentIndexField;
    
    private PhysicalLayerBooleanYesNoType magneticSwitchModeField;
    
    private PhysicalLayerBooleanYesNoType microwaveUltrasonicModeField;
    
    private PhysicalLayerBooleanYesNoType pirModeField;
    
    private uint previousDeviceAddressField;
    
    private PhysicalLayerSTDINTR50Sensitivity sensitivityField;
    
    private byte[] serialNumberField;
    
    private uint subTypeIdField;
    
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
    public PhysicalLayerBooleanYesNoType antimaskMode {
        get {
            return this.antimaskModeField;
        }
        set {
            this.antimaskModeField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerSTDINTR50AntimaskSensitivity antimaskSensitivity {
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
    public uint caldelioChipCurrentIndex {
        get {
            return this.caldelioChipCurrentIndexField;
        }
        set {
            this.caldelioChipCurrentIndexField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType magneticSwitchMode {
        get {
            return this.magneticSwitchModeField;
        }
        set {
            this.magneticSwitchModeField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType microwaveUltrasonicMode {
        get {
            return this.microwaveUltrasonicModeField;
        }
        set {
            this.microwaveUltrasonicModeField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType pirMode {
        get {
            return this.pirModeField;
        }
        set {
            this.pirModeField = value;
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
    public PhysicalLayerSTDINTR50Sensitivity sensitivity {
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
    
    /// <remarks/>
    public uint subTypeId {
        get {
            return this.subTypeIdField;
        }
        set {
            this.subTypeIdField = value;
        }
    }
}
