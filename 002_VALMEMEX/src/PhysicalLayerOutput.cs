using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute()]
public class PhysicalLayerOutput
{

    private PhysicalLayerBooleanYesNoType localActivationOnAlarmField;

    private PhysicalLayerBooleanOnOffType restPositionField;

    /// <remarks/>
    public PhysicalLayerBooleanYesNoType localActivationOnAlarm
    {
        get
        {
            return this.localActivationOnAlarmField;
        }
        set
        {
            this.localActivationOnAlarmField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerBooleanOnOffType restPosition
    {
        get
        {
            return this.restPositionField;
        }
        set
        {
            this.restPositionField = value;
        }
    }
}
