/*
 * A two-state switch where Disabled is 0, so a default value reads as Disabled.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum EnabledDisabledTypes
    {
        Disabled,
        Enabled
    }
}
