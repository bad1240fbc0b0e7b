namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// ModemTypes
    /// </summary>
    public enum ModemTypes
    {
        /// <summary>
        /// AT2000 is 1 here and also 1 in PanelEventReporting.
        /// </summary>
        None = 0,
        AT2000 = 1,
        Microlink = 2,

        // Names that lines written for other versions compare against; no value of this version has them.
        ClassCMobilePhone = -1,
        UsrPpp = -2
    }
}
