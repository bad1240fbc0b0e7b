namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// PIN state of a modem's SIM.
    /// </summary>
    public enum SimPinStateTypes
    {
        None
    }
}
