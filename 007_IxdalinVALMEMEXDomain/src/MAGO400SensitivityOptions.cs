using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// IOption converter for the MAGO400 sensitivity.
    /// </summary>
    public class MAGO400SensitivityOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converts from MAGO400 sensitivity type to string.
        /// </summary>
        /// <param name="value">MAGO400 sensitivity value.</param>
        /// <returns>String value of the MAGO400 sensitivity type.</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the grid passes a value of another enum type.
            return ConvertToString((MAGO400SensitivityTypes)value);
        }

        /// <summary>
        /// Converts from a string to MAGO400 sensitivity type.
        /// </summary>
        /// <param name="value">The MAGO400 sensitivity to convert.</param>
        /// <returns>MAGO400 sensitivity type value.</returns>
        public Enum FromString(string value)
        {
            MAGO400SensitivityTypes type = ConvertFromString(value);
            return type;
        }

        /// <summary>
        /// Get the type of value that should be returned.
        /// </summary>
        /// <returns>MAGO400SensitivityTypes.</returns>
        public Type GetConvertingType()
        {
            return typeof(MAGO400SensitivityTypes);
        }

        #endregion

        /// <summary>
        /// Converts the MAGO400 sensitivity type to a string.
        /// </summary>
        /// <param name="value">MAGO400 sensitivity.</param>
        /// <returns>MAGO400 sensitivity sensitivity as a string.</returns>
        public static string ConvertToString(MAGO400SensitivityTypes value)
        {
            // Display text comes from localised resources, so it follows the UI culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a string to a MAGO400 sensitivity.
        /// </summary>
        /// <param name="value">MAGO400 sensitivity as string.</param>
        /// <returns>MAGO400 sensitivity type.</returns>
        public static MAGO400SensitivityTypes ConvertFromString(string value)
        {
            // Text with no matching localised name falls back to Medium rather than failing.
            return (MAGO400SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(MAGO400SensitivityOptions), MAGO400SensitivityTypes.Medium);
        }
    } // END of class MAGO400SensitivityOptions

    /// <summary>
    /// Drop down converter of the MAGO400Sensitivity.
    /// </summary>
    internal class MAGO400SensitivityConverter : DropDownConverter
    {
        /// <summary>
        /// Gets the MAGO400 sensitivity options type.
        /// </summary>
        public override Type ConverterType
        {
            // Links the grid's drop-down for this property to MAGO400SensitivityOptions.
            get { return typeof(MAGO400SensitivityOptions); }
        }
    } // END of class MAGO400SensitivityConverter
}
