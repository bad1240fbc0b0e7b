/*
 * Converts EV435SensitivityTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members work on the untyped Enum and delegate to
 * the typed static pair below, which callers can also use directly.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class EV435SensitivityOptions : IEnumConverter
    {
        #region Implementation of IEnumConverter

        public string ToString(Enum value)
        {
            // Passing an Enum of any other type makes this cast throw InvalidCastException, and
            // null throws NullReferenceException.
            return ConvertToString((EV435SensitivityTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(EV435SensitivityTypes);
        }

        #endregion

        #region Public Methods

        public static string ConvertToString(EV435SensitivityTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static EV435SensitivityTypes ConvertFromString(string value)
        {
            // High10Meter is passed to the lookup with this options type, and the returned Enum is
            // cast back to EV435SensitivityTypes.
            return (EV435SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EV435SensitivityOptions), EV435SensitivityTypes.High10Meter);
        }

        #endregion
    }
}
