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
    }
}
