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

        // Names that lines written for other versions compare against: InPanel and User are this version's
        // human users, the others no value of this version has.
        AdminAccess = -1,
        InPanel = Human,
        User = Human,
        UserAccess = -3,
        Technician = -4
    }
}
