using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Enumeration for the NKS100 Sensitivities.
    /// </summary>
    public class NKS100SensitivityOptions : IEnumConverter
	{
        #region IEnumConverter Members

        /// <summary>
        /// Converts the NKS100SensitivityTypes to string.
        /// </summary>
        /// <param name="value">Value of the NKS100 Sensitivity.</param>
        /// <returns>Sensitivity value as string.</returns>
		public string ToString(Enum value)
		{
			// The cast throws if the grid passes a value of another enum type.
			return ConvertToString((NKS100SensitivityTypes) value);
		}

        /// <summary>
        /// Converts the string into NKS100SensitivityTypes.
        /// </summary>
        /// <param name="value">Value of NKS100 Sensitivity.</param>
        /// <returns>Sensitivity value.</returns>
		public Enum FromString(string value)
		{
			NKS100SensitivityTypes type = ConvertFromString(value);		
			return type;
		}
		
        /// <summary>
        /// Returns the NKS100SensitivityTypes type.
        /// </summary>
        /// <returns>NKS100SensitivityTypes type.</returns>
		public Type GetConvertingType()
		{
			return typeof(NKS100SensitivityTypes);
		}

        #endregion

        /// <summary>
        /// Converts to string from the NKS100SensitivityTypes.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The converted value.</returns>
		public static string ConvertToString(NKS100SensitivityTypes value)
		{
			// Display text comes from localised resources, so the shown name follows the UI
			// culture.
			return GlobalizedResourceManager.GetEnumString(value);
		}

        /// <summary>
        /// Converts to NKS100SensitivityTypes from the string.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>NKS100SensitivityTypes type.</returns>
		public static NKS100SensitivityTypes ConvertFromString(string value)
		{
			// Text with no matching localised name falls back to Medium rather than failing.
			return (NKS100SensitivityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(NKS100SensitivityOptions), NKS100SensitivityTypes.Medium);
		}
	} // END of class NKS100SensitivityOptions

    /// <summary>
    /// Drop down converter class for the NKS100Sensitivity type.
    /// </summary>
    internal class NKS100SensitivityConverter : DropDownConverter
	{
        /// <summary>
        /// Retrieves the the Options converter type.
        /// </summary>
		public override Type ConverterType 
		{
			// Links the grid's drop-down for this property to NKS100SensitivityOptions.
			get { return typeof(NKS100SensitivityOptions); }
		}
	} // END of class NKS100SensitivityConverter
}
