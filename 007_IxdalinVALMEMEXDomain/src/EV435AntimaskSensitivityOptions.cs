using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Options for the EV435 antimask sensitivity.
    /// </summary>
    public class EV435AntimaskSensitivityOptions : IEnumConverter
	{
        #region IEnumConverter Members

        /// <summary>
        /// Converts from EV435AntimaskSensitivityTypes to string.
        /// </summary>
        /// <param name="value">EV435 Antimask Sensitivity value.</param>
        /// <returns>EV435 Antimask Sensitivity value converted to string.</returns>
		public string ToString(Enum value)
		{
			// The cast throws if the grid passes a value of another enum type.
			return ConvertToString((EV435AntimaskSensitivityTypes) value);
		}

        /// <summary>
        /// Converts the string to EV435AntimaskSensitivityTypes.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Enumeration: EV435AntimaskSensitivityTypes.</returns>
		public Enum FromString(string value)
		{
			EV435AntimaskSensitivityTypes type = ConvertFromString(value);		
			return type;
		}
		
        /// <summary>
        /// Prefered EV435 Antimask Sensitivity to convert - EV435AntimaskSensitivityTypes.
        /// </summary>
        /// <returns>EV435AntimaskSensitivityTypes.</returns>
		public Type GetConvertingType()
		{
			return typeof(EV435AntimaskSensitivityTypes);
		}

        #endregion

        /// <summary>
        /// Converts from EV435AntimaskSensitivityTypes to string.
        /// </summary>
        /// <param name="value">EV435 Antimask Sensitivity value.</param>
        /// <returns>EV435 Antimask Sensitivity converted to string.</returns>
		public static string ConvertToString(EV435AntimaskSensitivityTypes value)
		{
			// Display text comes from localised resources, so it follows the UI culture.
			return GlobalizedResourceManager.GetEnumString(value);
		}

        /// <summary>
        /// Converts from string to EV435AntimaskSensitivityTypes.
        /// </summary>
        /// <param name="value">EV435AntimaskSensitivityTypes as sring.</param>
        /// <returns>EV435AntimaskSensitivityTypes.</returns>
		public static EV435AntimaskSensitivityTypes ConvertFromString(string value)
		{
			// Text with no matching localised name falls back to Standard rather than failing.
			return (EV435AntimaskSensitivityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(EV435AntimaskSensitivityOptions), EV435AntimaskSensitivityTypes.Standard);
		}
	} // END of class EV435AntimaskSensitivityOptions

    /// <summary>
    /// Drop down converter of the EV435AntimaskSensitivity.
    /// </summary>
    internal class EV435AntimaskSensitivityConverter : DropDownConverter
	{
        /// <summary>
        /// Retrieves the EV435 Antimask Sensitivity type.
        /// </summary>
		public override Type ConverterType 
		{
			// Links the grid's drop-down for this property to EV435AntimaskSensitivityOptions.
			get { return typeof(EV435AntimaskSensitivityOptions); }
		}
	} // END of class EV435AntimaskSensitivityConverter
}
