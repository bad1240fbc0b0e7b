/*
 * Two integration modes: Constant, 0 and the enum default, and Dynamic, 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// NKS100IntegrationTypeTypes
    /// </summary>
    public enum NKS100IntegrationTypeTypes
    {
        Constant = 0,
        Dynamic = 1,
    }
}
