using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerRelayDooropener {
    
    private PhysicalLayerTimeCoding activationDelayField;
    
    private PhysicalLayerTimeCoding activationDelayOnAlarmField;
    
    private PhysicalLayerTimeCoding activationTimeField;
    
    private PhysicalLayerBooleanYesNoType dooropeningOnlyWithKeypadField;
    
    private PhysicalLayerBooleanYesNoType dooropeningWithPL2Field;
    
    private PhysicalLayerBooleanYesNoType reducedDooropenerPasscodeLengthField;
    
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
    public PhysicalLayerTimeCoding activationDelayOnAlarm {
        get {
            return this.activationDelayOnAlarmField;
        }
        set {
            this.activationDelayOnAlarmField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerTimeCoding activationTime {
        get {
            return this.activationTimeField;
        }
        set {
            this.activationTimeField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType dooropeningOnlyWithKeypad {
        get {
            return this.dooropeningOnlyWithKeypadField;
        }
        set {
            this.dooropeningOnlyWithKeypadField = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType dooropeningWithPL2 {
        get {
            return this.dooropeningWithPL2Field;
        }
        set {
            this.dooropeningWithPL2Field = value;
        }
    }
    
    /// <remarks/>
    public PhysicalLayerBooleanYesNoType reducedDooropenerPasscodeLength {
        get {
            return this.reducedDooropenerPasscodeLengthField;
        }
        set {
            this.reducedDooropenerPasscodeLengthField = value;
        }
    }
}
