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
public class LogicalLayerBlocklock
{

    private uint itemNumberField;
    private LogicalLayerPhysicalAddress inBoltContactField;
    private LogicalLayerBlocklockType blocklockTypeField;
    private LogicalLayerPhysicalAddress outBlaField;
    private LogicalLayerPhysicalAddress outBllField;
    private LogicalLayerPhysicalAddress outBsmField;
    private LogicalLayerPhysicalAddress outBuzzerField;
    private LogicalLayerBooleanYesNoType buzzerActivityField;

    private LogicalLayerPhysicalAddress physicalAddressField;
    private LogicalLayerPhysicalAddress outCpointField;

    /// <remarks/>
    public LogicalLayerPhysicalAddress inBoltContact
    {
        get
        {
            return this.inBoltContactField;
        }
        set
        {
            this.inBoltContactField = value;
        }
    }

    /// <remarks/>
    public uint itemNumber
    {
        get
        {
            return this.itemNumberField;
        }
        set
        {
            this.itemNumberField = value;
        }
    }

    /// <remarks/>
    public LogicalLayerBlocklockType blocklockType
    {
        get
        {
            return this.blocklockTypeField;
        }
        set
        {
            this.blocklockTypeField = value;
        }
    }

    /// <remarks/>
    public LogicalLayerPhysicalAddress outBla
    {
        get
        {
            return this.outBlaField;
        }
        set
        {
            this.outBlaField = value;
        }
    }

    /// <remarks/>
    public LogicalLayerPhysicalAddress outBll
    {
        get
        {
            return this.outBllField;
        }
        set
        {
            this.outBllField = value;
        }
    }

    /// <remarks/>
    public LogicalLayerPhysicalAddress outBsm
    {
        get
        {
            return this.outBsmField;
        }
        set
        {
            this.outBsmField = value;
        }
    }

    /// <remarks/>
    public LogicalLayerPhysicalAddress outBuzzer
    {
        get
        {
            return this.outBuzzerField;
        }
        set
        {
            this.outBuzzerField = value;
        }
    }
    /// <remarks/>
    public LogicalLayerBooleanYesNoType buzzerActivity
    {
        get
        {
            return this.buzzerActivityField;
        }
        set
        {
            this.buzzerActivityField = value;
        }
    }


    /// <remarks/>
    public LogicalLayerPhysicalAddress physicalAddress
    {
        get
        {
            return this.physicalAddressField;
        }
        set
        {
            this.physicalAddressField = value;
        }
    }

    /// <remarks/>
    public LogicalLayerPhysicalAddress outCpoint
    {
        get
        {
            return this.outCpointField;
        }
        set
        {
            this.outCpointField = value;
        }
    }
}
