/*
 * Two passcode lengths, with FourDigit as zero and SixDigit as one.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SmartkeyPasscodeLengthTypes
    {
        FourDigit,
        SixDigit
    }
}
