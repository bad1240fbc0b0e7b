using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class GS_Config_File
    {
        ConfigPackage m_ConfigPackageField;

        [System.Xml.Serialization.XmlAttributeAttribute("noNamespaceSchemaLocation", Namespace="http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation = "Generic_Config.xsd";

        public GS_Config_File()
        {
        }

        public GS_Config_File(ConfigPackage headerPackage)
        {
            this.ConfigPackage = headerPackage;
        }

        public GS_Config_File(ConfigFileTypes fileType)
        {
            switch (fileType)
            {
                case ConfigFileTypes.Panel :
                    this.ConfigPackage = new FileHeaderPackage("Logical_Device_Manager", 
                                                               "LDM_1", 
                                                               "0.1.1", 
                                                               true, 
                                                               true,
                                                               50,
                                                               true); 
                    break;

                case ConfigFileTypes.DeviceLoader :
                    this.ConfigPackage = new FileHeaderPackage("DeviceLoaderPackage",
                                                         "Device Package",
                                                         "0.1.1",
                                                         true,
                                                         true,
                                                         50,
                                                         true);
                    break;

                case ConfigFileTypes.LogicalDevice :
                    this.ConfigPackage = new FileHeaderPackage("Startup Manager Package", 
                                                               "SUP_1", 
                                                               "0.1.1", 
                                                               true, 
                                                               true,
                                                               50,
                                                               true); 
                    break;

                default :
                    throw new System.Exception("Invalid ConfigFileType");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Config_Package", typeof(ConfigPackage))]
        public ConfigPackage ConfigPackage
        {
            get { return this.m_ConfigPackageField; }
            set { this.m_ConfigPackageField = value; }
        }
    }
}
