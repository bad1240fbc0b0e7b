/*
 * Keypad kinds; NotAvailable is declared last, at 2, so a default value reads as ControlCenter.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum KeypadTypes
    {
        ControlCenter,
        TouchKeypad5000,
        NotAvailable
    }
}
