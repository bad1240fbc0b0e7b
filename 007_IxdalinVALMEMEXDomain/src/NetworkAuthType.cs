namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Relevant Network Authetication Information
    /// </summary>
    public enum NetworkAuthType
    {
        /// <summary>
        /// PEAP is the only member and also the default value.
        /// </summary>
        PEAP = 0,
    }
}
