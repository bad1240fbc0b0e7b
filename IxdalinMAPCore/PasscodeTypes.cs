namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Kind of a passcode held by a panel user.
    /// </summary>
    public enum PasscodeTypes
    {
        User,
        Duress,
        DuressNotifyOnlyPasscode,
        DuressSilentPasscode
    }
}
