using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute()]
public class PhysicalLayerEMIL120
{

    private PhysicalLayerBooleanYesNoType buzzerActivityOnAlarmField;

    private PhysicalLayerBooleanYesNoType useTamperSwitchField;

    private uint deviceAddressField;

    private List<PhysicalLayerOutput> outputField = new List<PhysicalLayerOutput>();

    private PhysicalLayerEMIL120InputPL1 inPL1ModeField;

    private PhysicalLayerEMIL120InputPL2 inPL2ModeField;

    private PhysicalLayerEMIL120InputPL3 inPL3ModeField;

    private PhysicalLayerEMIL120InputPL4 inPL4ModeField;

    private PhysicalLayerEMIL120InputPL5 inPL5ModeField;

    private PhysicalLayerEMIL120InputPL6 inPL6ModeField;

    private uint previousDeviceAddressField;

    private byte[] serialNumberField;

    /// <remarks/>
    public PhysicalLayerBooleanYesNoType buzzerActivityOnAlarm
    {
        get
        {
            return this.buzzerActivityOnAlarmField;
        }
        set
        {
            this.buzzerActivityOnAlarmField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerBooleanYesNoType useTamperSwitch
    {
        get
        {
            return this.useTamperSwitchField;
        }
        set
        {
            this.useTamperSwitchField = value;
        }
    }

    /// <remarks/>
    public uint deviceAddress
    {
        get
        {
            return this.deviceAddressField;
        }
        set
        {
            this.deviceAddressField = value;
        }
    }

    /// <remarks/>
    [XmlElementAttribute("output")]
    public List<PhysicalLayerOutput> output
    {
        get
        {
            return this.outputField;
        }
        set
        {
            this.outputField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerEMIL120InputPL1 inPL1Mode
    {
        get
        {
            return this.inPL1ModeField;
        }
        set
        {
            this.inPL1ModeField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerEMIL120InputPL2 inPL2Mode
    {
        get
        {
            return this.inPL2ModeField;
        }
        set
        {
            this.inPL2ModeField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerEMIL120InputPL3 inPL3Mode
    {
        get
        {
            return this.inPL3ModeField;
        }
        set
        {
            this.inPL3ModeField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerEMIL120InputPL4 inPL4Mode
    {
        get
        {
            return this.inPL4ModeField;
        }
        set
        {
            this.inPL4ModeField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerEMIL120InputPL5 inPL5Mode
    {
        get
        {
            return this.inPL5ModeField;
        }
        set
        {
            this.inPL5ModeField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerEMIL120InputPL6 inPL6Mode
    {
        get
        {
            return this.inPL6ModeField;
        }
        set
        {
            this.inPL6ModeField = value;
        }
    }

    /// <remarks/>
    public uint previousDeviceAddress
    {
        get
        {
            return this.previousDeviceAddressField;
        }
        set
        {
            this.previousDeviceAddressField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
    public byte[] serialNumber
    {
        get
        {
            return this.serialNumberField;
        }
        set
        {
            this.serialNumberField = value;
        }
    }
}
