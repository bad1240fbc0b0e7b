using System.Runtime.InteropServices;

namespace ZalnoNex.Config
{
    /// <summary>
    /// The interface through which the configuration reader reports what it finds while reading.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct ConfigReaderCallbackIFC
    {
    }
}
