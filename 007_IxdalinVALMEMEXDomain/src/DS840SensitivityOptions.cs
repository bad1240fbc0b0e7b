/*
 * Converts DS840SensitivityTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members take and return the untyped Enum and
 * forward to the typed static methods, so both routes give the same text for the same value.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class DS840SensitivityOptions : IEnumConverter
    {
        #region Implementation of IEnumConverter

        public string ToString(Enum value)
        {
            // This is an unboxing cast, so a null value throws NullReferenceException and an Enum
            // of another type throws InvalidCastException.
            return ConvertToString((DS840SensitivityTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(DS840SensitivityTypes);
        }

        #endregion

        #region Public Methods

        public static string ConvertToString(DS840SensitivityTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static DS840SensitivityTypes ConvertFromString(string value)
        {
            // The lookup gets this options class, not the enum type, plus Low as its last
            // argument. The result is cast back to DS840SensitivityTypes.
            return (DS840SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(DS840SensitivityOptions), DS840SensitivityTypes.Low);
        }

        #endregion
    }
}
