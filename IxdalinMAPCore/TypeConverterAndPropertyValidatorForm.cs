namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Lengths handed to the grid's name validators.
    /// </summary>
    public enum TypeConverterAndPropertyValidatorForm
    {
        CompleteNameCharFormat = 32
    }
}
