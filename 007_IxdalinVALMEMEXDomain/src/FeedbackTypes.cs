namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Unmonitored is 0 and is the default for an unset field.
    /// </summary>
    public enum FeedbackTypes
    {
        Unmonitored,
        MonitoredWithAck,

        // Names that lines written for other versions compare against; no value of this version has them.
        Input = -1
    }
}
