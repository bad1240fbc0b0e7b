namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Whether a SIM is inserted in a modem.
    /// </summary>
    public enum SimInsertedTypes
    {
        NotInserted
    }
}
