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
public class PhysicalLayerO400
{

    private uint deviceAddressField;

    private uint previousDeviceAddressField;

    private PhysicalLayerBooleanYesNoType remoteAlarmIndicatorField;

    private PhysicalLayerFireHighMediumLowSensitivity sensitivityField;

    private PhysicalLayerFireHighMediumLowSensitivity sensitivityAlternativeField;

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
    public PhysicalLayerBooleanYesNoType remoteAlarmIndicator
    {
        get
        {
            return this.remoteAlarmIndicatorField;
        }
        set
        {
            this.remoteAlarmIndicatorField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayerFireHighMediumLowSensitivity sensitivity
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
    public PhysicalLayerFireHighMediumLowSensitivity sensitivityAlternative
    {
        get
        {
            return this.sensitivityAlternativeField;
        }
        set
        {
            this.sensitivityAlternativeField = value;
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
