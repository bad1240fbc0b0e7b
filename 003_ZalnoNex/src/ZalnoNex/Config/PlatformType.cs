/*
 * Selects which platform a configuration is read for. Target is the zero value.
 */
using System.Diagnostics.CodeAnalysis;

namespace ZalnoNex.Config
{
    public enum PlatformType
    {
        Target = 0,

        Win32 = 1
    }
}
