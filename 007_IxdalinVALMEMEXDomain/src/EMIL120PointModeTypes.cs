namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// IntrusionEol is 0 and is the default for an unset field.
    /// </summary>
    public enum EMIL120PointModeTypes
    {
        IntrusionEol,
        ContactLine,
        DualEol,

        // Names that lines written for other versions compare against; no value of this version has them.
        Supervisor = -1,
        OpenCircut = -2
    }

}
