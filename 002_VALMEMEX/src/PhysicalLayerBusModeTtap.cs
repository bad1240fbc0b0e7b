using System;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute()]
public class PhysicalLayerBusModeTtap
{

    private List<object> itemsField = new List<object>();
    /// <remarks/>
    [XmlElementAttribute("fapO420", typeof(PhysicalLayerFAPO420))]
    [XmlElementAttribute("magO400", typeof(PhysicalLayerO400))]
    [XmlElementAttribute("magOT400", typeof(PhysicalLayerOT400))]
    [XmlElementAttribute("magOC410", typeof(PhysicalLayerOC410))]
    [XmlElementAttribute("magOTC410", typeof(PhysicalLayerOTC410))]
    [XmlElementAttribute("dm210", typeof(PhysicalLayerDM210))]
    [XmlElementAttribute("gbs2036", typeof(PhysicalLayerGBS2036))]
    [XmlElementAttribute("magT400", typeof(PhysicalLayerT400))]
    [XmlElementAttribute("fapO520", typeof(PhysicalLayerFAPO520))]
    [XmlElementAttribute("fahT420", typeof(PhysicalLayerFAHT420))]
    [XmlElementAttribute("fapOC520", typeof(PhysicalLayerFAPOC520))]
    [XmlElementAttribute("flm420rhv", typeof(PhysicalLayerFLM420RHV))]
    [XmlElementAttribute("fnm420uab", typeof(PhysicalLayerFNB420UAB))]
    [XmlElementAttribute("fns420r", typeof(PhysicalLayerFNS420R))]
    [XmlElementAttribute("se1x0", typeof(PhysicalLayerSE1X0))]
    [XmlElementAttribute("se2x0", typeof(PhysicalLayerSE2X0))]
    [XmlElementAttribute("se3x0", typeof(PhysicalLayerSE3X0))]
    [XmlElementAttribute("se50", typeof(PhysicalLayerSE50))]
    [XmlElementAttribute("stdfire10", typeof(PhysicalLayerSTDFIRE10))]
    [XmlElementAttribute("flm420nac", typeof(PhysicalLayerFLM420NAC))]
    [XmlElementAttribute("emil120", typeof(PhysicalLayerEMIL120))]
    [XmlElementAttribute("flm420rlv8", typeof(PhysicalLayerFLM420RLV8))]
    [XmlElementAttribute("flm420i8r1", typeof(PhysicalLayerFLM420I8R1))]
    [XmlElementAttribute("flm420o8i2", typeof(PhysicalLayerFLM420O8I2))]
    [XmlElementAttribute("fnm420ab", typeof(PhysicalLayerFNB420AB))]
    [XmlElementAttribute("fnm420bs", typeof(PhysicalLayerFNB420BS))]
    [XmlElementAttribute("fnm420ubs", typeof(PhysicalLayerFNB420UBS))]
    [XmlElementAttribute("stdintr50", typeof(PhysicalLayerSTDINTR50))]
    [XmlElementAttribute("stdintr51", typeof(PhysicalLayerSTDINTR51))]
    [XmlElementAttribute("stdintr52", typeof(PhysicalLayerSTDINTR52))]
    [XmlElementAttribute("stdintr53", typeof(PhysicalLayerSTDINTR53))]
    [XmlElementAttribute("stdintr54", typeof(PhysicalLayerSTDINTR54))]
    [XmlElementAttribute("stdintr55", typeof(PhysicalLayerSTDINTR55))]
    [XmlElementAttribute("stdintr56", typeof(PhysicalLayerSTDINTR56))]
    [XmlElementAttribute("fapO500", typeof(PhysicalLayerFAPO500))]
    [XmlElementAttribute("fapOC500", typeof(PhysicalLayerFAPOC500))]
    [XmlElementAttribute("fapOT420", typeof(PhysicalLayerFAPOT420))]
    [XmlElementAttribute("fapOTC420", typeof(PhysicalLayerFAPOTC420))]
    public List<object> Items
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
