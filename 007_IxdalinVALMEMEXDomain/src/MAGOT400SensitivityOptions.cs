using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Provides an enumeration for the MAGOT400.
    /// </summary>
    public class MAGOT400SensitivityOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Converts the MAGOT400 sensitivity level to string.
        /// </summary>
        /// <param name="value">MAGOT400 sensitivity.</param>
        /// <returns>The value converted to string from the MAGOT400 sensitivity type.</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the grid passes a value of another enum type.
            return ConvertToString((MAGOT400SensitivityTypes)value);
        }

        /// <summary>
        /// Converts from the string representation of MAGOT400 sensitivity to a MAGOT400 sensitivity type.
        /// </summary>
        /// <param name="value">MAGOT400 sensitivity.</param>
        /// <returns>The converted MAGOT400 sensitivity type.</returns>
        public Enum FromString(string value)
        {
            MAGOT400SensitivityTypes type = ConvertFromString(value);
            return type;
        }

        /// <summary>
        /// Returns the type of structure that's supposed to convert.
        /// </summary>
        /// <returns>MAGOT400SensitivityTypes.</returns>
        public Type GetConvertingType()
        {
            return typeof(MAGOT400SensitivityTypes);
        }

        #endregion

        /// <summary>
        /// Converts the MAGOT400 sensitivity setting to a string.
        /// </summary>
        /// <param name="value">MAGOT400 sensitivity.</param>
        /// <returns>The converted MAGOT400 sensitivity as a string.</returns>
        public static string ConvertToString(MAGOT400SensitivityTypes value)
        {
            // Display text comes from localised resources, so it follows the UI culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts from string to a MAGOT400 sensitivity type.
        /// </summary>
        /// <param name="value">MAGOT400 sensitivity.</param>
        /// <returns>MAGOT400 sensitivity type.</returns>
        public static MAGOT400SensitivityTypes ConvertFromString(string value)
        {
            // Text with no matching localised name falls back to Theater rather than failing.
            return (MAGOT400SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(MAGOT400SensitivityOptions), MAGOT400SensitivityTypes.Theater);
        }
    } // END of class MAGOT400SensitivityOptions

    /// <summary>
    /// Drop down converter for the MAGOT400Sensitivity type.
    /// </summary>
    internal class MAGOT400SensitivityConverter : DropDownConverter
    {
        /// <summary>
        /// Gets the Converter type.
        /// </summary>
        public override Type ConverterType
        {
            // Links the grid's drop-down for this property to MAGOT400SensitivityOptions.
            get { return typeof(MAGOT400SensitivityOptions); }
        }
    } // END of class MAGOT400SensitivityConverter
}
