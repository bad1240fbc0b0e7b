namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Implicit values from 0 follow declaration order, so new groups belong at the end.
    /// </summary>
    public enum EventGroupNameTypes
    {
        Alarm,
        Trouble,
        System,
        ArmDisarm,
        Operation,
        Maintenance,
    }
}
