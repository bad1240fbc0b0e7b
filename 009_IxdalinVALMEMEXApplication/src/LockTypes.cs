/*
 * Four locking modes, numbered explicitly 0 to 3, with DoNotLock as the zero default.
 */
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Application
{
    public enum LockTypes
    {
        DoNotLock = 0,
        Lock = 1,
        Relock = 2,
        ForceLock = 3
    }
}
