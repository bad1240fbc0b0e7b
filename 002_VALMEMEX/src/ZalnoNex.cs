using System;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace Ixdalin.VALMEMEX.ZalnoNexConfig {
/// <remarks/>
[Serializable]
[XmlRootAttribute("zalnoNex", Namespace = "", IsNullable = false)]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[DesignerCategoryAttribute("code")]
[DebuggerStepThroughAttribute()]
public class ZalnoNex
{

    private LogicalLayer logicalLayerField = new LogicalLayer();

    private PhysicalLayer physicalLayerField = new PhysicalLayer();
    /// <remarks/>
    public LogicalLayer logicalLayer
    {
        get
        {
            return this.logicalLayerField;
        }
        set
        {
            this.logicalLayerField = value;
        }
    }

    /// <remarks/>
    public PhysicalLayer physicalLayer
    {
        get
        {
            return this.physicalLayerField;
        }
        set
        {
            this.physicalLayerField = value;
        }
    }
}
}
