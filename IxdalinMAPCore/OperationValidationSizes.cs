namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Largest lengths the panel keeps for a user's texts.
    /// </summary>
    public enum OperationValidationSizes
    {
        Passcode16Length = 16,
        CompleteNameLength = 32
    }
}
