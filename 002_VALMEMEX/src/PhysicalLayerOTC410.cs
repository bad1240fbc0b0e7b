using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerOTC410 {
    
    private uint deviceAddressField;
    
    private uint previousDeviceAddressField;
    
    private PhysicalLayerBooleanYesNoType remoteAlarmIndicatorField;
    
    private PhysicalLayerFAPOT420Sensitivity sensitivityField;
    
    private PhysicalLayerFAPOT420Sensitivity sensitivityAlternativeField;
    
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
    public uint previousDeviceAddress {
        get {
            return this.previousDeviceAddressField;
        }
        set {
            this.previousDeviceAddressField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType remoteAlarmIndicator {
        get {
            return this.remoteAlarmIndicatorField;
        }
        set {
            this.remoteAlarmIndicatorField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerFAPOT420Sensitivity sensitivity {
        get {
            return this.sensitivityField;
        }
        set {
            this.sensitivityField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerFAPOT420Sensitivity sensitivityAlternative {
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
