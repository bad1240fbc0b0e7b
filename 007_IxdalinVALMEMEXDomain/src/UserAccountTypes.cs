namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Blocklock is 0, so an unset account type reads as Blocklock.
    /// </summary>
    public enum UserAccountTypes
    {
        Blocklock,
        Human,
        System
    }
}
