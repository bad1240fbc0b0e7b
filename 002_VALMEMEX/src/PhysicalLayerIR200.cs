using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]

public class PhysicalLayerIR200
{

    private uint deviceAddressField;

    private uint previousDeviceAddressField;

    private PhysicalLayerIR200Sensitivity sensitivityField;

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
    public PhysicalLayerIR200Sensitivity sensitivity
    {
        get
        {
            return this.sensitivityField;
        }
        set
        {
            this.sensitivityField = value;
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
