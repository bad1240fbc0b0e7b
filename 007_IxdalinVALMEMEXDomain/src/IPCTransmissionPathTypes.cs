/*
 * Two paths: Ethernet is 0, so it is the default, and WirelessModemSerial is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum IPCTransmissionPathTypes
    {
        Ethernet,
        WirelessModemSerial,
    }
}
