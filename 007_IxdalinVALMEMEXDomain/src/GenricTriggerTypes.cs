namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// None is 0 and is the default for an unset field.
    /// </summary>
    public enum GenricTriggerTypes
    {
        None,
        MonitorNotUserControllable,
        MonitorUserControllable,
        LDInactivity,
        UnvacatedPremise,

        // Names that lines written for other versions compare against; no value of this version has them.
        BISL_Configured = -1
    }
}
