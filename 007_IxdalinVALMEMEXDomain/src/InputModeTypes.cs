/*
 * Two input modes; Open_Short is 0 here but 1 in InputModeLessTypes.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum InputModeTypes
    {
        Open_Short,
        Short_Open,
    }
}
