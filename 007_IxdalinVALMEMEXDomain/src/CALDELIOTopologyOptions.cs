namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Loop is 0 and is the default for an unset field.
    /// </summary>
    public enum CALDELIOTopologyOptions 
    {
        Loop,
        Stub,
    }
}
