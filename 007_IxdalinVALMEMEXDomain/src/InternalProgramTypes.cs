/*
 * Fourteen internal programs numbered 1 to 14 to match their names, so 0 has no member and a
 * default value has no name; for example, casting 5 gives InternalProgram5.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum InternalProgramTypes
    {
        InternalProgram1 = 1,
        InternalProgram2 = 2,
        InternalProgram3 = 3,
        InternalProgram4 = 4,
        InternalProgram5 = 5,
        InternalProgram6 = 6,
        InternalProgram7 = 7,
        InternalProgram8 = 8,
        InternalProgram9 = 9,
        InternalProgram10 = 10,
        InternalProgram11 = 11,
        InternalProgram12 = 12,
        InternalProgram13 = 13,
        InternalProgram14 = 14
    }

}
