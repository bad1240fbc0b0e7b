/*
 * Two operator printer interfaces: TwentymA (0, the default) and COM2 (1).
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum OperatorPrinterInterfaceTypes
    {
        TwentymA = 0,
        COM2 = 1
    }
}
