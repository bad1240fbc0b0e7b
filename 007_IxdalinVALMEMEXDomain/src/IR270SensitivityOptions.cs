using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents an IOption for the IR270's Sensitivity property.
    /// </summary>
    public class IR270SensitivityOptions : IEnumConverter
	{
        #region IEnumConverter Members

        /// <summary>
        /// Converts to string from IR270 sensitivity.
        /// </summary>
        /// <param name="value">IR270 sensitivity value.</param>
        /// <returns>IR270 sensitivity as a string.</returns>
		public string ToString(Enum value)
		{
			// The cast throws if the grid passes a value of another enum type.
			return ConvertToString((IR270SensitivityTypes) value);
		}

        /// <summary>
        /// Converts to IR270 sensitivity type.
        /// </summary>
        /// <param name="value">IR270 sensitivity value.</param>
        /// <returns>IR270 sensitivity type.</returns>
		public Enum FromString(string value)
		{
			IR270SensitivityTypes type = ConvertFromString(value);		
			return type;
		}
		
        /// <summary>
        /// Returns the type: IR270SensitivityTypes
        /// </summary>
        /// <returns>IR270SenstivityTypes.</returns>
		public Type GetConvertingType()
		{
			return typeof(IR270SensitivityTypes);
		}

        #endregion

        /// <summary>
        /// Converts to string from IR270 sensitivity.
        /// </summary>
        /// <param name="value">IR270 sensitivity.</param>
        /// <returns>IR270 sensitivity converted as a string.</returns>
		public static string ConvertToString(IR270SensitivityTypes value)
		{
			// Display text comes from localised resources, so it follows the UI culture.
			return GlobalizedResourceManager.GetEnumString(value);
		}

        /// <summary>
        /// Converts to IR270 sensitivity type from sensitivity value.
        /// </summary>
        /// <param name="value">Sensitivity value.</param>
        /// <returns>IR270 sensitivity type.</returns>
		public static IR270SensitivityTypes ConvertFromString(string value)
		{
			// Text with no matching localised name falls back to Standard rather than failing.
			return (IR270SensitivityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(IR270SensitivityOptions), IR270SensitivityTypes.Standard);
		}
	} // END of class IR270SensitivityOptions

    /// <summary>
    /// Drop down converter for the IR270Sensitivity.
    /// </summary>
    internal class IR270SensitivityConverter : DropDownConverter
	{
        /// <summary>
        /// Retrieves the type 
        /// </summary>
		public override Type ConverterType 
		{
			// Links the grid's drop-down for this property to IR270SensitivityOptions.
			get { return typeof(IR270SensitivityOptions); }
		}
	} // END of class IR270SensitivityConverter
}
