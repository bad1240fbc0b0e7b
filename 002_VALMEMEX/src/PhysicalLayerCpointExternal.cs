using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerCpointExternal {
    
    private PhysicalLayerTimeCoding activationDelayField;
    
    private PhysicalLayerBooleanOnOffType restPositionField;
    
    /// <remarks/>
    public PhysicalLayerTimeCoding activationDelay {
        get {
            return this.activationDelayField;
        }
        set {
            this.activationDelayField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanOnOffType restPosition {
        get {
            return this.restPositionField;
        }
        set {
            this.restPositionField = value;
        }
    }
}
