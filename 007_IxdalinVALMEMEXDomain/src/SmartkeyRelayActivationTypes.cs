/*
 * Three relay activation modes: External zero, Local one, Dooropener two.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SmartkeyRelayActivationTypes
    {
        External,
        Local,
        Dooropener
    }
}
