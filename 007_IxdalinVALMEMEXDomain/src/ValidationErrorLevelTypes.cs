namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Error is 0, so an unset level reads as Error; DuplicateNames is 4.
    /// </summary>
    public enum ValidationErrorLevelTypes
    {
        Error,
        Warning,
        Info,
        En50131Grade3,
        DuplicateNames        
    }
}
