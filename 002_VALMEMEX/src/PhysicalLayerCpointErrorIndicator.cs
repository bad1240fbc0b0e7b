using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerCpointErrorIndicator {
    
    private PhysicalLayerBooleanYesNoType errorIndicatorField;
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType errorIndicator {
        get {
            return this.errorIndicatorField;
        }
        set {
            this.errorIndicatorField = value;
        }
    }
}
