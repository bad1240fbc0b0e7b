/*
 * Converts GM5x0RemoteSensitivityTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members take the untyped Enum and forward to the
 * typed static methods, and GetConvertingType reports which enum they accept.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class GM5x0RemoteSensitivityOptions : IEnumConverter
    {
        #region Implementation of IEnumConverter

        public string ToString(Enum value)
        {
            // The unboxing cast throws InvalidCastException for an Enum of another type and
            // NullReferenceException for null.
            return ConvertToString((GM5x0RemoteSensitivityTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(GM5x0RemoteSensitivityTypes);
        }

        #endregion

        #region Public Methods

        public static string ConvertToString(GM5x0RemoteSensitivityTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static GM5x0RemoteSensitivityTypes ConvertFromString(string value)
        {
            // Minimum is passed to the lookup together with this options type. The returned Enum
            // is cast back to GM5x0RemoteSensitivityTypes.
            return (GM5x0RemoteSensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(GM5x0RemoteSensitivityOptions), GM5x0RemoteSensitivityTypes.Minimum);
        }

        #endregion
    }
}
