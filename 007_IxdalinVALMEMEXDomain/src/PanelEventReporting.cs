namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PanelEventReporting
    /// </summary>
    public enum PanelEventReporting
    {
        /// <summary>
        /// AT3000 is 3 and appears only here, not in ModemTypes.
        /// </summary>
        None = 0,
        AT2000 = 1,
        IP = 2,
        AT3000 = 3
    }
}
