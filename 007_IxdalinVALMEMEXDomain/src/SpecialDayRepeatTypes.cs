/*
 * Five repeat modes, with DoesNotRepeat as the zero default value.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SpecialDayRepeatTypes
    {
        DoesNotRepeat,
        Monthly,
        Annually,
        Custom,
        Easter
    }
}
