namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// DualPath is 0, so an unset value means both paths.
    /// </summary>
    public enum IPCTransmissionTypes
    {
        DualPath,
        SinglePathWithEthernet,
        SinglePathWithWireless,

        // Names that lines written for other versions compare against; no value of this version has them.
        None = -1
    }
}
