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
public class PhysicalLayerDM210
{

    private uint deviceAddressField;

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
