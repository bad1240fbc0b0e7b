using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Options for the GM5x0 Sensitivity.
    /// </summary>
    public class GM5x0SensitivityOptions : IEnumConverter
	{
        #region IEnumConverter Members

        /// <summary>
        /// Converts from GM5x0SensitivityTypes to string.
        /// </summary>
        /// <param name="value">GM5x0 Sensitivity value.</param>
        /// <returns>GM5x0 Sensitivity value converted to string.</returns>
		public string ToString(Enum value)
		{
			// The cast throws if the grid passes a value of another enum type.
			return ConvertToString((GM5x0SensitivityTypes) value);
		}

        /// <summary>
        /// Converts from string to GM5x0SensitivityTypes.
        /// </summary>
        /// <param name="value">GM5x0Sensitivity value</param>
        /// <returns>GM5x0SensivityTypes.</returns>
		public Enum FromString(string value)
		{
			GM5x0SensitivityTypes type = ConvertFromString(value);		
			return type;
		}
		
        /// <summary>
        /// Converting type - GM5x0SensitivityTypes.
        /// </summary>
        /// <returns>GM5x0SensitivityTypes.</returns>
		public Type GetConvertingType()
		{
			return typeof(GM5x0SensitivityTypes);
		}

        #endregion

        /// <summary>
        /// Converts from GM5x0SensitivityTypes to string.
        /// </summary>
        /// <param name="value">GM5x0 Sensitivity value.</param>
        /// <returns>GM5x0 Sensitivity converted to string.</returns>
		public static string ConvertToString(GM5x0SensitivityTypes value)
		{
			// Display text comes from localised resources, so it follows the UI culture.
			return GlobalizedResourceManager.GetEnumString(value);
		}

        /// <summary>
        /// Converts from string to GM5x0SensitivityTypes.
        /// </summary>
        /// <param name="value">GM5x0SensitivityTypes as string.</param>
        /// <returns>GM5x0SensitvityTypes.</returns>
		public static GM5x0SensitivityTypes ConvertFromString(string value)
		{
			// Text with no matching localised name falls back to Standard rather than failing.
			return (GM5x0SensitivityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(GM5x0SensitivityOptions), GM5x0SensitivityTypes.Standard);
		}
	} // END of class GM5x0SensitivityOptions

    /// <summary>
    /// Drop Down Converter for the GM5x0Sensitivity.
    /// </summary>
    internal class GM5x0SensitivityConverter : DropDownConverter
	{
        /// <summary>
        /// Gets the GM5x0Sensitivity type.
        /// </summary>
		public override Type ConverterType 
		{
			// Links the grid's drop-down for this property to GM5x0SensitivityOptions.
			get { return typeof(GM5x0SensitivityOptions); }
		}
	} // END of class GM5x0SensitivityConverter
}
