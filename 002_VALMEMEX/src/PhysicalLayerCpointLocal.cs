using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerCpointLocal {
    
    private PhysicalLayerTimeCoding activationTimeField;
    
    /// <remarks/>
    public PhysicalLayerTimeCoding activationTime {
        get {
            return this.activationTimeField;
        }
        set {
            this.activationTimeField = value;
        }
    }
}
