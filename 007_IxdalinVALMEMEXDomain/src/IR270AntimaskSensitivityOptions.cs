using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents an enumeration for the IR270 Antimask Sensitivity options.
    /// </summary>
    public class IR270AntimaskSensitivityOptions : IEnumConverter
	{
        #region IEnumConverter Members

        /// <summary>
        /// Converts from IR270AntimaskSensitivityTypes to string.
        /// </summary>
        /// <param name="value">IR270 Antimask Sensitivity value.</param>
        /// <returns>IR270Antimask Sensitivity value converted to string.</returns>
		public string ToString(Enum value)
		{
			// The cast throws if the grid passes a value of another enum type.
			return ConvertToString((IR270AntimaskSensitivityTypes) value);
		}

        /// <summary>
        /// Converts the string to IR270AntimaskSensitivityTypes.
        /// </summary>
        /// <param name="value">String value.</param>
        /// <returns>IR270AntimaskSensitivityTypes.</returns>
		public Enum FromString(string value)
		{
			IR270AntimaskSensitivityTypes type = ConvertFromString(value);		
			return type;
		}
		
        /// <summary>
        /// Returns the IR270AntimaskSensitivityTypes.
        /// </summary>
        /// <returns>IR270AntimaskSensitivityTypes.</returns>
		public Type GetConvertingType()
		{
			return typeof(IR270AntimaskSensitivityTypes);
		}

        #endregion

        /// <summary>
        /// Converts from IR270AntimaskSensitivityTypes to string.
        /// </summary>
        /// <param name="value">IR270 Antimask Sensitivity.</param>
        /// <returns>The converted IR270 Antimask Sensitivity value.</returns>
		public static string ConvertToString(IR270AntimaskSensitivityTypes value)
		{
			// Display text comes from localised resources, so it follows the UI culture.
			return GlobalizedResourceManager.GetEnumString(value);
		}

        /// <summary>
        /// Converts to IR270AntimaskSensitivityTypes from the string.
        /// </summary>
        /// <param name="value">IR270 Antimask Sensitivity value.</param>
        /// <returns>IR270AntimaskSensitivityTypes.</returns>
		public static IR270AntimaskSensitivityTypes ConvertFromString(string value)
		{
			// Text with no matching localised name falls back to Standard rather than failing.
			return (IR270AntimaskSensitivityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(IR270AntimaskSensitivityOptions), IR270AntimaskSensitivityTypes.Standard);
		}
	} // END OF class IR270AntimaskSensitivityOptions

    /// <summary>
    /// Drop down converter of the IR270AntimaskSensitivity.
    /// </summary>
    internal class IR270AntimaskSensitivityConverter : DropDownConverter
	{
        /// <summary>
        /// Gets the options type for the antimask sensitivity option.
        /// </summary>
		public override Type ConverterType 
		{
			// Links the grid's drop-down for this property to IR270AntimaskSensitivityOptions.
			get { return typeof(IR270AntimaskSensitivityOptions); }
		}
	} // END of class IR270AntimaskSensitivityConverter
}
