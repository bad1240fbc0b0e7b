using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerRelayExternal {
    
    private PhysicalLayerBooleanOnOffType restPositionField;
    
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
