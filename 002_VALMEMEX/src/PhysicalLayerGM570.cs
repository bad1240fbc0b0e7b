using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]

public class PhysicalLayerGM570
{

    private uint deviceAddressField;

    private PhysicalLayerGM570DownIntegration downIntegrationField;

    private uint installationPlaceIdField;

    private uint previousDeviceAddressField;

    private PhysicalLayerGM570ReactionTime reactionTimeField;

    private PhysicalLayerGM570RemoteSensitivity remoteSensitivityField;

    private PhysicalLayerGM570Sensitivity sensitivityField;

    private byte[] serialNumberField;

    private PhysicalLayerBooleanYesNoType temperatureSupervisionField;

    private PhysicalLayerGM570UpIntegration upIntegrationField;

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
    public PhysicalLayerGM570DownIntegration downIntegration
    {
        get
        {
            return this.downIntegrationField;
        }
        set
        {
            this.downIntegrationField = value;
        }
    }

    /// <remarks/>
    public uint installationPlaceId
    {
        get
        {
            return this.installationPlaceIdField;
        }
        set
        {
            this.installationPlaceIdField = value;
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
    public PhysicalLayerGM570ReactionTime reactionTime
    {
        get
        {
            return this.reactionTimeField;
        }
        set
        {
            this.reactionTimeField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerGM570RemoteSensitivity remoteSensitivity
    {
        get
        {
            return this.remoteSensitivityField;
        }
        set
        {
            this.remoteSensitivityField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerGM570Sensitivity sensitivity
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

    /// <remarks/>
    public PhysicalLayerBooleanYesNoType temperatureSupervision
    {
        get
        {
            return this.temperatureSupervisionField;
        }
        set
        {
            this.temperatureSupervisionField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerGM570UpIntegration upIntegration
    {
        get
        {
            return this.upIntegrationField;
        }
        set
        {
            this.upIntegrationField = value;
        }
    }
}
