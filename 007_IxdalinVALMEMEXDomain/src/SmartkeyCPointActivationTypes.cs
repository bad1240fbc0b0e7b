/*
 * Three activation sources, implicitly numbered: External zero, Local one, ErrorIndicator two.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SmartkeyCPointActivationTypes
    {
        External,
        Local,
        ErrorIndicator
    }
}
