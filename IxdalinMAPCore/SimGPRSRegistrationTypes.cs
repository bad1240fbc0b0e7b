namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// GPRS registration state of a modem's SIM.
    /// </summary>
    public enum SimGPRSRegistrationTypes
    {
        NotAvailable,
        Ready
    }
}
