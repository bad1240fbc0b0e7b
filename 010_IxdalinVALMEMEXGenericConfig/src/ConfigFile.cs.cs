/*
 * Gives each derived instance a private XmlSerializer for GS_Config_File.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public abstract class ConfigFile
    {
        private XmlSerializer m_ConfigFileSerializer = new XmlSerializer(typeof(GS_Config_File));
    }
}
