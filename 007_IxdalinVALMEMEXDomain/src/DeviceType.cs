namespace Ixdalin.VALMEMEX.Domain
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    public enum DeviceType
    {
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_INTRUSION,Standard")]
        TYPE_INTRUSIONStandard,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_INTRUSION,NotBypassable")]
        TYPE_INTRUSIONNotBypassable,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_INTRUSION,Bolt")]
        TYPE_INTRUSIONBolt,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_INTRUSION,Holdup")]
        TYPE_INTRUSIONHoldUp,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_INTRUSION,24hour")]
        TYPE_INTRUSION24hour,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_INTRUSION,Tamper")]
        TYPE_INTRUSIONTamper,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_INTRUSION,ArmingDevice")]
        TYPE_INTRUSIONArmingDevice,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_SYSTEM,Standard")]
        TYPE_SYSTEMStandard,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_SYSTEM,BusDevice")]
        TYPE_SYSTEMBusDevice,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_SYSTEM,Tamper")]
        TYPE_SYSTEMTamper,
        [System.Xml.Serialization.XmlEnumAttribute("TYPE_SYSTEM,Output")]
        TYPE_SYSTEMOutput
    }
}
