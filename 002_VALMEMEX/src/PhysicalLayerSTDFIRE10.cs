using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerSTDFIRE10 {
    
    private uint deviceAddressField;
    
    private uint deviceSubtypeField;
    
    private uint caldelioChipCurrentIndexField;
    
    private PhysicalLayerBooleanYesNoType operatingIndicatorField;
    
    private uint previousDeviceAddressField;
    
    private PhysicalLayerRemoteAlarmIndicator remoteAlarmIndicatorField;
    
    private uint sensitivityField;
    
    private uint sensitivityAlternativeField;
    
    private byte[] serialNumberField;
    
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
    public uint deviceSubtype {
        get {
            return this.deviceSubtypeField;
        }
        set {
            this.deviceSubtypeField = value;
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
    public PhysicalLayerBooleanYesNoType operatingIndicator {
        get {
            return this.operatingIndicatorField;
        }
        set {
            this.operatingIndicatorField = value;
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
    public PhysicalLayerRemoteAlarmIndicator remoteAlarmIndicator {
        get {
            return this.remoteAlarmIndicatorField;
        }
        set {
            this.remoteAlarmIndicatorField = value;
        }
    }
    
    /// <remarks/>
    public uint sensitivity {
        get {
            return this.sensitivityField;
        }
        set {
            this.sensitivityField = value;
        }
    }
    
    /// <remarks/>
    public uint sensitivityAlternative {
        get {
            return this.sensitivityAlternativeField;
        }
        set {
            this.sensitivityAlternativeField = value;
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
