using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Options for the IR250Sensitivity.
    /// </summary>
    public class IR250SensitivityOptions : IEnumConverter
	{
        #region IEnumConverter Members

        /// <summary>
        /// Converts from IR250SensitivityTypes to string.
        /// </summary>
        /// <param name="value">IR250 Sensitivity value.</param>
        /// <returns>IR250 Sensitivity value converted to string.</returns>
		public string ToString(Enum value)
		{
			// The cast throws if the grid passes a value of another enum type.
			return ConvertToString((IR250SensitivityTypes) value);
		}

        /// <summary>
        /// Converts from string to enumerated IR250SensitivityTypes.
        /// </summary>
        /// <param name="value">Sring value.</param>
        /// <returns>IR250SensitivityTypes value.</returns>
		public Enum FromString(string value)
		{
			IR250SensitivityTypes type = ConvertFromString(value);		
			return type;
		}
		
        /// <summary>
        /// Provides the type for the sensitivity: IR250SensitivityTypes.
        /// </summary>
		public Type GetConvertingType()
		{
			return typeof(IR250SensitivityTypes);
		}

        #endregion

        /// <summary>
        /// Converts from IR250SensitivityTypes to string.
        /// </summary>
        /// <param name="value">IR250Sensitivity value.</param>
        /// <returns>Converted IR250SensitivityTypes value.</returns>
		public static string ConvertToString(IR250SensitivityTypes value)
		{
			// Display text comes from localised resources, so it follows the UI culture.
			return GlobalizedResourceManager.GetEnumString(value);
		}

        /// <summary>
        /// Converts from string value to IR250SensitivityTypes.
        /// </summary>
        /// <param name="value">IR250 Sensitivity as string.</param>
        /// <returns>IR250SensitivityTypes value.</returns>
		public static IR250SensitivityTypes ConvertFromString(string value)
		{
			// Text with no matching localised name falls back to Low rather than failing.
			return (IR250SensitivityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(IR250SensitivityOptions), IR250SensitivityTypes.Low);
		}
	} // END of class IR250SensitivityOptions

    /// <summary>
    /// Drop down converter of the IR250 sensitivity.
    /// </summary>
    internal class IR250SensitivityConverter : DropDownConverter
	{
        /// <summary>
        /// Retrieves the type of the enumerable options.
        /// </summary>
		public override Type ConverterType 
		{
			// Links the grid's drop-down for this property to IR250SensitivityOptions.
			get { return typeof(IR250SensitivityOptions); }
		}
	} // END of class IR250SensitivityConverter
}
