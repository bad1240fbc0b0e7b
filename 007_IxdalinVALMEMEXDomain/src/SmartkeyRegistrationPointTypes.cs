/*
 * Two registration points, with Panel as zero and Reader as one.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SmartkeyRegistrationPointTypes
    {
        Panel,
        Reader
    }
}
