/*
 * Converts enum values to strings and back, and reports which enum type the converter handles.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;

    public interface IEnumConverter
    {
        string ToString(Enum value);
        Enum FromString(string value);
        Type GetConvertingType();
    }
}
