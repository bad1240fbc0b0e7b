using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute()]
public class LogicalLayerPhysicalAddress
{

    private uint deviceAddressField;

    private uint loopAddressField;

    private uint portAddressField;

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
    public uint loopAddress
    {
        get
        {
            return this.loopAddressField;
        }
        set
        {
            this.loopAddressField = value;
        }
    }

    /// <remarks/>
    public uint portAddress
    {
        get
        {
            return this.portAddressField;
        }
        set
        {
            this.portAddressField = value;
        }
    }
}
