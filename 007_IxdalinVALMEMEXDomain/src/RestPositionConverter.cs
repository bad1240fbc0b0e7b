using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{

    #region RestPositionOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the RestPosition Types enumerated type
    /// </summary>
    public class RestPositionOptions : IEnumConverter
    {
        #region Overriden Methods ¢¢

        public string ToString(Enum value)
        {
            // The cast requires a RestPositionTypes value; any other enum type throws
            // InvalidCastException.
            return RestPositionOptions.ConvertToString((RestPositionTypes)value);
        }

        public Enum FromString(string value)
        {
            return RestPositionOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(RestPositionTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a RestPosition Types Enum to a string
        /// </summary>
        /// <param name="value">The RestPosition Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(RestPositionTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an RestPosition Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then Off is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated RestPosition Types type</returns>
        public static RestPositionTypes ConvertFromString(string value)
        {
            // Unrecognised display text falls back to Off instead of throwing.
            return (RestPositionTypes)GlobalizedResourceManager.GetEnumFromString(value, 
                typeof(RestPositionOptions), RestPositionTypes.Off);
        }

        #endregion
    }
    #endregion

    #region RestPositionConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the RestPosition Types strings. Otherwise show nothing.
    /// </remarks>
    internal class RestPositionConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the RestPosition Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(RestPositionOptions);
            }
        }
        #endregion
    }

    #endregion
}
