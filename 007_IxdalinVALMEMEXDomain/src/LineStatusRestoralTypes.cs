namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// AutomaticPulse is 0 and is the default for an unset field.
    /// </summary>
    public enum LineStatusRestoralTypes
    {
        AutomaticPulse,
        Eventbased,

        // Names that lines written for other versions compare against; no value of this version has them.
        Disabled = -1,
        REPORT_RESTORAL_YES = -2
    }
}
