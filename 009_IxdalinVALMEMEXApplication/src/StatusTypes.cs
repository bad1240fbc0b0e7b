/*
 * Four status kinds, which take the implicit values 0 to 3 in declared order.
 */
namespace Ixdalin.VALMEMEX.Application
{
    public enum StatusTypes { Info, Warning, Failure, Detail };
}
