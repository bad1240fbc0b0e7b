using System;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Provides an enumeration for the sensitivity of the response of the MAGOTC410 device.
    /// </summary>
    public class MAGOTC410SensitivityOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converts the MAGOTC410.
        /// </summary>
        /// <param name="value">MAGOTC410 sensitivity value.</param>
        /// <returns>MAGOTC410 sensitivity value as string.</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the grid passes a value of another enum type.
            return ConvertToString((MAGOTC410SensitivityTypes)value);
        }

        /// <summary>
        /// Converts the string to MAGOTC410 sensitivity.
        /// </summary>
        /// <param name="value">MAGOTC410 sensitivity value as type string.</param>
        /// <returns>String converted to type: MAGOTC410 sensitivty.</returns>
        public Enum FromString(string value)
        {
            MAGOTC410SensitivityTypes type = ConvertFromString(value);
            return type;
        }

        /// <summary>
        /// Returns the type: MAGOTC410SensitivityTypes.
        /// </summary>
        /// <returns>MAGOTC410SensitivityTypes.</returns>
        public Type GetConvertingType()
        {
            return typeof(MAGOTC410SensitivityTypes);
        }

        #endregion

        /// <summary>
        /// Converts the MAGOTC410 sensitivity to string.
        /// </summary>
        /// <param name="value">Sensitivty value.</param>
        /// <returns>The value converted as string.</returns>
        public static string ConvertToString(MAGOTC410SensitivityTypes value)
        {
            // Display text comes from localised resources, so it follows the UI culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts string to MAGOTC410 sensitivity.
        /// </summary>
        /// <param name="value">MAGOTC410 sensitivity value as type string.</param>
        /// <returns>MAGOTC410 sensitivity type.</returns>
        public static MAGOTC410SensitivityTypes ConvertFromString(string value)
        {
            // Text with no matching localised name falls back to Theater rather than failing.
            return (MAGOTC410SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(MAGOTC410SensitivityOptions), MAGOTC410SensitivityTypes.Theater);
        }
    } // END of class MAGOTC410SensitivityOptions

    /// <summary>
    /// Drop down converter for the MAGOTC410 sensitivity.
    /// </summary>
    internal class MAGOTC410SensitivityConverter : DropDownConverter
    {
        /// <summary>
        /// Retrieves the Option type.
        /// </summary>
        public override Type ConverterType
        {
            // Links the grid's drop-down for this property to MAGOTC410SensitivityOptions.
            get { return typeof(MAGOTC410SensitivityOptions); }
        }
    } // END of class MAGOTC410SensitivityConverter
}
