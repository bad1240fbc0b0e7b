using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Options for the installation place of the GM5x0 device.
    /// </summary>
    public class GM5x0InstallationPlaceOptions : IEnumConverter
	{
        #region IEnumConverter Members

        /// <summary>
        /// Converts from GM5x0InstallationPlaceTypes to string.
        /// </summary>
        /// <param name="value">GM5x0 Installation Place value.</param>
        /// <returns>GM5x0 Installation Place value converted to string.</returns>
		public string ToString(Enum value)
		{
			// The cast throws if the grid passes a value of another enum type.
			return ConvertToString((GM5x0InstallationPlaceTypes) value);
		}

        /// <summary>
        /// Converts the string to GM5x0InstallationPlaceTypes.
        /// </summary>
        /// <param name="value">String value.</param>
        /// <returns>GM5x0InstallationPlaceTypes.</returns>
		public Enum FromString(string value)
		{
			GM5x0InstallationPlaceTypes type = ConvertFromString(value);		
			return type;
		}
		
        /// <summary>
        /// Converting type - GM5x0InstallationPlaceTypes.
        /// </summary>
        /// <returns>GM5x0InstallationPlaceTypes.</returns>
		public Type GetConvertingType()
		{
			return typeof(GM5x0InstallationPlaceTypes);
		}

        #endregion

        /// <summary>
        /// Converts from GM5x0InstallationPlaceTypes to string.
        /// </summary>
        /// <param name="value">GM5x0 Installation Place value.</param>
        /// <returns>GM5x0 Installation Place converted to string.</returns>
		public static string ConvertToString(GM5x0InstallationPlaceTypes value)
		{
			// Display text comes from localised resources, so it follows the UI culture.
			return GlobalizedResourceManager.GetEnumString(value);
		}

        /// <summary>
        /// Converts from string to GM5x0InstallationPlaceTypes.
        /// </summary>
        /// <param name="value">GM5x0InstallationPlaceTypes as sting.</param>
        /// <returns>GM5x0InstallationPlaceTypes.</returns>
		public static GM5x0InstallationPlaceTypes ConvertFromString(string value)
		{
			// Text with no matching localised name falls back to Custom rather than failing.
			return (GM5x0InstallationPlaceTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(GM5x0InstallationPlaceOptions), GM5x0InstallationPlaceTypes.Custom);
		}
	} // END of class GM5x0InstallationPlaceOptions

    /// <summary>
    /// Drop down converter of the GM5x0InstallationPlace.
    /// </summary>
    internal class GM5x0InstallationPlaceConverter : DropDownConverter
	{
        /// <summary>
        /// Retrieves the GM5x0 Installation Place type.
        /// </summary>
		public override Type ConverterType 
		{
			// Links the grid's drop-down for this property to GM5x0InstallationPlaceOptions.
			get { return typeof(GM5x0InstallationPlaceOptions); }
		}
	} // END of class GM5x0InstallationPlaceConverter
}
