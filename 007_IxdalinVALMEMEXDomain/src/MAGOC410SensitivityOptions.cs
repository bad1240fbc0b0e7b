using System;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Provides an enumeration for the sensitivity of the response of the MAGOC410 device.
    /// </summary>
    public class MAGOC410SensitivityOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converts the MAGOC410.
        /// </summary>
        /// <param name="value">MAGOC410 sensitivity value.</param>
        /// <returns>MAGOC410 sensitivity value as string.</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the grid passes a value of another enum type.
            return ConvertToString((MAGOC410SensitivityTypes)value);
        }

        /// <summary>
        /// Converts the string to MAGOC410 sensitivity.
        /// </summary>
        /// <param name="value">MAGOC410 sensitivity value as type string.</param>
        /// <returns>String converted to type: MAGOC410 sensitivty.</returns>
        public Enum FromString(string value)
        {
            MAGOC410SensitivityTypes type = ConvertFromString(value);
            return type;
        }

        /// <summary>
        /// Returns the type: MAGOC410SensitivityTypes.
        /// </summary>
        /// <returns>MAGOC410SensitivityTypes.</returns>
        public Type GetConvertingType()
        {
            return typeof(MAGOC410SensitivityTypes);
        }

        #endregion

        /// <summary>
        /// Converts the MAGOC410 sensitivity to string.
        /// </summary>
        /// <param name="value">Sensitivty value.</param>
        /// <returns>The value converted as string.</returns>
        public static string ConvertToString(MAGOC410SensitivityTypes value)
        {
            // Display text comes from localised resources, so it follows the UI culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts string to MAGOC410 sensitivity.
        /// </summary>
        /// <param name="value">MAGOC410 sensitivity value as type string.</param>
        /// <returns>MAGOC410 sensitivity type.</returns>
        public static MAGOC410SensitivityTypes ConvertFromString(string value)
        {
            // Text with no matching localised name falls back to Theater rather than failing.
            return (MAGOC410SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(MAGOC410SensitivityOptions), MAGOC410SensitivityTypes.Theater);
        }
    } // END of class MAGOC410SensitivityOptions

    /// <summary>
    /// Drop down converter for the MAGOC410 sensitivity.
    /// </summary>
    internal class MAGOC410SensitivityConverter : DropDownConverter
    {
        /// <summary>
        /// Retrieves the Option type.
        /// </summary>
        public override Type ConverterType
        {
            // Links the grid's drop-down for this property to MAGOC410SensitivityOptions.
            get { return typeof(MAGOC410SensitivityOptions); }
        }
    } // END of class MAGOC410SensitivityConverter
}
