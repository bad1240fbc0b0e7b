namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Loop is 0 and is the default for an unset field.
    /// </summary>
    public enum CALDELIOTopologyOptions 
    {
        Loop,
        Stub,

        // Names that lines written for other versions compare against; no value of this version has them.
        ClassA = -1,
        N4SIS_PR_Loop = -2,
        N4SIS_PR_Loop_2A_2_2B_Stub = -3,
        TwinTopology = -4,
        LOOP = -5,
        LOOP_TOPOLOGY = -6,
        STUB2 = -7,
        Simple = -8,
        Star = -9,
        Stubs = -10,
        Style7 = -11
    }
}
