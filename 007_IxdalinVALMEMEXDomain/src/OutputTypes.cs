/*
 * Five output device kinds numbered 0 to 4; Bell, value 0, is the enum default.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OutputTypes
    /// </summary>
    public enum OutputTypes
    {
        Bell = 0,
        Siren = 1,
        Strobe = 2,
        LED = 3,
        KeypadSpeaker = 4
    }
}
