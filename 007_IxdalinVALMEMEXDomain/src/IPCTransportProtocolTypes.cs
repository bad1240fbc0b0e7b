/*
 * None is declared last, at 2, so a default value of 0 reads as ConettixIP.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum IPCTransportProtocolTypes
    {
        ConettixIP,
        VdS,
        None
    }
}
