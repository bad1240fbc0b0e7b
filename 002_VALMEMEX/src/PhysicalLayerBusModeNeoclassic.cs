using System.Xml.Serialization;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PhysicalLayerBusModeNeoclassic {
    
    private System.Collections.Generic.List<object> itemsField = new System.Collections.Generic.List<object>();
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("dm210", typeof(PhysicalLayerDM210))]
    [System.Xml.Serialization.XmlElementAttribute("ds840", typeof(PhysicalLayerDS840))]
    [System.Xml.Serialization.XmlElementAttribute("emil120", typeof(PhysicalLayerEMIL120))]
    [System.Xml.Serialization.XmlElementAttribute("fahT420", typeof(PhysicalLayerFAHT420))]
    [System.Xml.Serialization.XmlElementAttribute("fapO420", typeof(PhysicalLayerFAPO420))]
    [System.Xml.Serialization.XmlElementAttribute("fapO500", typeof(PhysicalLayerFAPO500))]
    [System.Xml.Serialization.XmlElementAttribute("fapO520", typeof(PhysicalLayerFAPO520))]
    [System.Xml.Serialization.XmlElementAttribute("fapOC500", typeof(PhysicalLayerFAPOC500))]
    [System.Xml.Serialization.XmlElementAttribute("fapOC520", typeof(PhysicalLayerFAPOC520))]
    [System.Xml.Serialization.XmlElementAttribute("fapOT420", typeof(PhysicalLayerFAPOT420))]
    [System.Xml.Serialization.XmlElementAttribute("fapOTC420", typeof(PhysicalLayerFAPOTC420))]
    [System.Xml.Serialization.XmlElementAttribute("flm420i8r1", typeof(PhysicalLayerFLM420I8R1))]
    [System.Xml.Serialization.XmlElementAttribute("flm420nac", typeof(PhysicalLayerFLM420NAC))]
    [System.Xml.Serialization.XmlElementAttribute("flm420o8i2", typeof(PhysicalLayerFLM420O8I2))]
    [System.Xml.Serialization.XmlElementAttribute("flm420rhv", typeof(PhysicalLayerFLM420RHV))]
    [System.Xml.Serialization.XmlElementAttribute("flm420rlv8", typeof(PhysicalLayerFLM420RLV8))]
    [System.Xml.Serialization.XmlElementAttribute("fnm420ab", typeof(PhysicalLayerFNB420AB))]
    [System.Xml.Serialization.XmlElementAttribute("fnm420bs", typeof(PhysicalLayerFNB420BS))]
    [System.Xml.Serialization.XmlElementAttribute("fnm420uab", typeof(PhysicalLayerFNB420UAB))]
    [System.Xml.Serialization.XmlElementAttribute("fnm420ubs", typeof(PhysicalLayerFNB420UBS))]
    [System.Xml.Serialization.XmlElementAttribute("fns420r", typeof(PhysicalLayerFNS420R))]
    [System.Xml.Serialization.XmlElementAttribute("gbs2036", typeof(PhysicalLayerGBS2036))]
    [System.Xml.Serialization.XmlElementAttribute("magO400", typeof(PhysicalLayerO400))]
    [System.Xml.Serialization.XmlElementAttribute("magOC410", typeof(PhysicalLayerOC410))]
    [System.Xml.Serialization.XmlElementAttribute("magOT400", typeof(PhysicalLayerOT400))]
    [System.Xml.Serialization.XmlElementAttribute("magOTC410", typeof(PhysicalLayerOTC410))]
    [System.Xml.Serialization.XmlElementAttribute("magT400", typeof(PhysicalLayerT400))]
    [System.Xml.Serialization.XmlElementAttribute("se1x0", typeof(PhysicalLayerSE1X0))]
    [System.Xml.Serialization.XmlElementAttribute("se2x0", typeof(PhysicalLayerSE2X0))]
    [System.Xml.Serialization.XmlElementAttribute("se3x0", typeof(PhysicalLayerSE3X0))]
    [System.Xml.Serialization.XmlElementAttribute("se50", typeof(PhysicalLayerSE50))]
    [System.Xml.Serialization.XmlElementAttribute("stdfire10", typeof(PhysicalLayerSTDFIRE10))]
    [System.Xml.Serialization.XmlElementAttribute("stdintr50", typeof(PhysicalLayerSTDINTR50))]
    [System.Xml.Serialization.XmlElementAttribute("stdintr51", typeof(PhysicalLayerSTDINTR51))]
    [System.Xml.Serialization.XmlElementAttribute("stdintr52", typeof(PhysicalLayerSTDINTR52))]
    [System.Xml.Serialization.XmlElementAttribute("stdintr53", typeof(PhysicalLayerSTDINTR53))]
    [System.Xml.Serialization.XmlElementAttribute("stdintr54", typeof(PhysicalLayerSTDINTR54))]
    [System.Xml.Serialization.XmlElementAttribute("stdintr55", typeof(PhysicalLayerSTDINTR55))]
    [System.Xml.Serialization.XmlElementAttribute("stdintr56", typeof(PhysicalLayerSTDINTR56))]
    public System.Collections.Generic.List<object> Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}
