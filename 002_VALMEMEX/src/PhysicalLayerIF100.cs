using System.Xml.Serialization;
using Ixdalin.VALMEMEX.ZalnoNexConfig;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]

public class PhysicalLayerIF100
{

    private uint deviceAddressField;

    private System.Collections.Generic.List<PhysicalLayerOut> outField = new System.Collections.Generic.List<PhysicalLayerOut>();

    private uint previousDeviceAddressField;

    private byte[] serialNumberField;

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
    [System.Xml.Serialization.XmlElementAttribute("out")]
    public System.Collections.Generic.List<PhysicalLayerOut> @out
    {
        get
        {
            return this.outField;
        }
        set
        {
            this.outField = value;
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
