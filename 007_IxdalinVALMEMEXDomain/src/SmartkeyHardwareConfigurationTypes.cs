/*
 * Three hardware configurations, from reader only through reader and keypad.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SmartkeyHardwareConfigurationTypes
    {
        OnlyReader,
        OnlyKeypad,
        ReaderAndKeypad
    }
}
