/*
 * Translates FAPOC500SensitivityTypes values to and from localized display text through
 * GlobalizedResourceManager, so that a property grid can show them in a drop-down list. The
 * IEnumConverter instance methods only cast their argument and forward it to the static
 * ConvertToString and ConvertFromString. FAPOC500SensitivityConverter links the grid to this class
 * by returning its type from ConverterType.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    #region Using Directives

    using System;
    using VisualHint.SmartPropertyGrid;

    #endregion

    public class FAPOC500SensitivityOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            // The cast throws InvalidCastException when it is given an enum of any other type.
            return FAPOC500SensitivityOptions.ConvertToString((FAPOC500SensitivityTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)FAPOC500SensitivityOptions.ConvertFromString(value);
        }

        #endregion

        #region Conversion Members

        public Type GetConvertingType()
        {
            return typeof(FAPOC500SensitivityTypes);
        }

        public static string ConvertToString(FAPOC500SensitivityTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static FAPOC500SensitivityTypes ConvertFromString(string value)
        {
            // Passes this options class as the lookup type and Theater as the final argument.
            return (FAPOC500SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(FAPOC500SensitivityOptions), FAPOC500SensitivityTypes.Theater);
        }
        #endregion
    }

    /// <summary>
    /// type converter class for FAPOC500SensitivityTypes
    /// </summary>
    internal class FAPOC500SensitivityConverter : DropDownConverter
    {
        #region DropDownConverter overridings

        public override System.Type ConverterType
        {
            get
            {
                return typeof(FAPOC500SensitivityOptions);
            }
        }

        #endregion
    }
}
