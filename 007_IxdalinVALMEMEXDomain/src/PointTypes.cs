namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting or reordering
    /// changes the stored number of every later point type.
    /// </summary>
    public enum PointTypes
    {
        Standard,
        BoltContact,
        Holdup,
        TwentyFourHour,
        ArmingDevice,
        Technical,
        Duress,
        Trouble,
        Fire,
        AmokSilent,
        AmokNonSilent
    }
}
