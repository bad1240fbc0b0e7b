namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Signal quality of a wireless modem.
    /// </summary>
    public enum SignalQualityTypes
    {
        Error
    }
}
