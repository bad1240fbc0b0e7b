namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// One TriggerResponse definition of the behavior profile: a trigger name with its responses
    /// when disarmed, armed and internally armed.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class BehaviorProfileTriggerResponse : TriggerType {
    }
}
