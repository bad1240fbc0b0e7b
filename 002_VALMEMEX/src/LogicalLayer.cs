using System;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;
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
public class LogicalLayer
{

    private List<Object> itemsField = new List<Object>();

    /// <remarks/>
    [XmlElementAttribute("timeGroup", typeof(LogicalLayerTimeGroup))]
    [XmlElementAttribute("gateway", typeof(LogicalLayerGateway))]
    [XmlElementAttribute("extendedPoint", typeof(LogicalLayerExtendedPoint))]
    [XmlElementAttribute("smartkey", typeof(LogicalLayerSmartkey))]
    [XmlElementAttribute("blocklock", typeof(LogicalLayerBlocklock))]
    [XmlElementAttribute("control", typeof(LogicalLayerControl))]
    [XmlElementAttribute("coupler", typeof(LogicalLayerCoupler))]
    [XmlElementAttribute("loop", typeof(LogicalLayerLoop))]
    [XmlElementAttribute("point", typeof(LogicalLayerPoint))]
    [XmlElementAttribute("powerOut", typeof(LogicalLayerPowerOut))]
    public List<Object> Items
    {
        get
        {
            return this.itemsField;
        }
        set
        {
            this.itemsField = value;
        }
    }
}
