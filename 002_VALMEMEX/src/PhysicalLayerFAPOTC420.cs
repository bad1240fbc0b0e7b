using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerFAPOTC420 {
    
    private uint deviceAddressField;
    
    private PhysicalLayerBooleanYesNoType operatingIndicatorField;
    
    private uint previousDeviceAddressField;
    
    private PhysicalLayerRemoteAlarmIndicator remoteAlarmIndicatorField;
    
    private PhysicalLayerFAPOTC420Sensitivity sensitivityField;
    
    private PhysicalLayerFAPOTC420Sensitivity sensitivityAlternativeField;
    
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
    public PhysicalLayerFAPOTC420Sensitivity sensitivity {
        get {
            return this.sensitivityField;
        }
        set {
            this.sensitivityField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerFAPOTC420Sensitivity sensitivityAlternative {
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
