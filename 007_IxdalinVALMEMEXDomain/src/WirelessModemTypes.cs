/*
 * Modem kinds where None is zero, the default for unset values.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum WirelessModemTypes
    {
        None = 0,
        CENTERIONMC52I = 1,
    }    
}
