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
    }
}
