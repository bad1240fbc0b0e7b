namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// AutomaticPulse is 0 and is the default for an unset field.
    /// </summary>
    public enum LineStatusRestoralTypes
    {
        AutomaticPulse,
        Eventbased,
    }
}
