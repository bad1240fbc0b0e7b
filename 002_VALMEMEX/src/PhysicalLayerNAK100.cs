using System.Xml.Serialization;
using Ixdalin.VALMEMEX.ZalnoNexConfig;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]

public class PhysicalLayerNAK100
{

    private PhysicalLayerBusModeClassicBranch classicBranchField;

    private uint deviceAddressField;

    private uint firstBranchDeviceAddressField;

    private uint previousDeviceAddressField;

    private byte[] serialNumberField;

    /// <remarks/>
    public PhysicalLayerBusModeClassicBranch classicBranch
    {
        get
        {
            return this.classicBranchField;
        }
        set
        {
            this.classicBranchField = value;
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
    public uint firstBranchDeviceAddress
    {
        get
        {
            return this.firstBranchDeviceAddressField;
        }
        set
        {
            this.firstBranchDeviceAddressField = value;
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
