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
        AT3000 = 3,

        // Names that lines written for other versions compare against; no value of this version has them.
        Conettix = -1,
        DDFeatures = -2,
        DirectAT3000 = -3,
        Disabled = -4,
        ForwardAndPanelExecutesReports = -5,
        ForwardToCsManager = -6,
        IDentIFyPanel = -7,
        IPC = -8,
        NonReported = -9,
        NotCompliant = -10,
        OpweAV3000 = -11,
        PanelExecutesReports = -12,
        ReportLDAsynchronous = -13,
        ReportLDWithIP = -14,
        S1S = -15,
        SERIES_1 = -16,
        Standard = -17,
        TWO = -18
    }
}
