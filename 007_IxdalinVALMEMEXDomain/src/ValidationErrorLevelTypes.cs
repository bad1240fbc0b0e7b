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
        DuplicateNames,

        // Names that lines written for other versions compare against; no value of this version has them.
        CSA_SIU_Advisory = -1,
        Critical = -2,
        Done = -3,
        Fault = -4,
        Information = Info,
        Note = -5,
        Off = -6,
        Start = -7,
        Syntax = -8        
    }
}
