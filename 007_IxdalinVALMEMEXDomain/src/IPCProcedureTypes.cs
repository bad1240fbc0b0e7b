namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// The two members differ only by suffix; which one is chosen matters, because the name casing
    /// differs as well.
    /// </summary>
    public enum IPCProcedureTypes
    {
        VDS2465s2,
        VdS2465s2_ST_BT,

        // Names that lines written for other versions compare against; no value of this version has them.
        None = -1
    }
}
