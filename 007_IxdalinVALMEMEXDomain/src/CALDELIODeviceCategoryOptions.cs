using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// The category options for the CALDELIO device is defined here.
    /// </summary>
    public class CALDELIODeviceCategoryOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converts from the CALDELIODeviceCategoryTypes to string.
        /// </summary>
        /// <param name="value">Enumertion value.</param>
        /// <returns>Enumeration value as string.</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the grid passes a value of another enum type.
            return ConvertToString((CALDELIODeviceCategoryTypes)value);
        }

        /// <summary>
        /// Converts from string to CALDELIODeviceCategoryTypes.
        /// </summary>
        /// <param name="value">Enumeration value.</param>
        /// <returns>Enumeration value.</returns>
        public Enum FromString(string value)
        {
            CALDELIODeviceCategoryTypes type = ConvertFromString(value);
            return type;
        }

        /// <summary>
        /// Returns the type for conversion: CALDELIODeviceCategoryTypes.
        /// </summary>
        /// <returns>CALDELIODeviceCategoryTypes.</returns>
        public Type GetConvertingType()
        {
            return typeof(CALDELIODeviceCategoryTypes);
        }

        #endregion

        /// <summary>
        /// Converts from CALDELIODeviceCategoryTypes to string.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static string ConvertToString(CALDELIODeviceCategoryTypes value)
        {
            // Display text comes from localised resources, so it follows the UI culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the string to CALDELIODeviceCategoryTypes.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static CALDELIODeviceCategoryTypes ConvertFromString(string value)
        {
            // Text with no matching localised name falls back to Unclassified rather than failing.
            return (CALDELIODeviceCategoryTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(CALDELIODeviceCategoryOptions), CALDELIODeviceCategoryTypes.Unclassified);
        }
    } // END of class CALDELIODeviceCategoryOptions

    /// <summary>
    /// Drop down converter of the CALDELIODeviceCategory.
    /// </summary>
    internal class CALDELIODeviceCategoryConverter : DropDownConverter
    {
        /// <summary>
        /// Retrieves the type of the options.
        /// </summary>
        public override Type ConverterType
        {
            // Links the grid's drop-down for this property to CALDELIODeviceCategoryOptions.
            get { return typeof(CALDELIODeviceCategoryOptions); }
        }
    } // END of class CALDELIODeviceCategoryConverter
}
