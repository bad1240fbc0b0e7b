/*
 * Three operator printer kinds numbered 0 to 2; DR2020 is the default.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OperatorPrinterTypes
    /// </summary>
    public enum OperatorPrinterTypes
    {
        DR2020 = 0,
        SP500 = 1,
        SerialEmulation = 2
    }
}
