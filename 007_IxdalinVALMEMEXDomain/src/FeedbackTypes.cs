namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Unmonitored is 0 and is the default for an unset field.
    /// </summary>
    public enum FeedbackTypes
    {
        Unmonitored,
        MonitoredWithAck
    }
}
