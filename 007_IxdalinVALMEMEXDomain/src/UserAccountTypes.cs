namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Blocklock is 0, so an unset account type reads as Blocklock.
    /// </summary>
    public enum UserAccountTypes
    {
        Blocklock,
        Human,
        System,

        // Names that lines written for other versions compare against; no value of this version has them.
        AdminAccess = -1,
        InPanel = -2,
        User = Human,
        UserAccess = -3,
        Technician = -4
    }
}
