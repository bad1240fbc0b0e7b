namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Entry/exit delay of an area: the panel reports 1 for running, anything else for stopped.
    /// </summary>
    public enum EntryExitDelayStateTypes
    {
        None,
        Running,
        Stopped
    }
}
