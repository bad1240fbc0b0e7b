using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    #region MumGroupTypesOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the MumGroup Types enumerated type
    /// </summary>
    public class MumGroupTypesOptions : IEnumConverter
    {
        #region Private Members ¢¢

        private const string RANGE = "Range";

        #endregion

        #region IEnumConverter Members ¢

        public string ToString(Enum value)
        {
            return MumGroupTypesOptions.ConvertToString((MumGroupTypes)value);
        }

        public Enum FromString(string value)
        {
            return MumGroupTypesOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(MumGroupTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a MumGroup Types Enum to a string
        /// </summary>
        /// <param name="value">The MumGroup Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(MumGroupTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an MumGroup Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then Range is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated MumGroup Types type</returns>
        public static MumGroupTypes ConvertFromString(string value)
        {
            // Unrecognised display text falls back to Range, the same value the configuration path
            // always produces.
            return (MumGroupTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(MumGroupTypesOptions), MumGroupTypes.Range);
        }

        /// <summary>
        /// Converts a MumGroup Types Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The MumGroup Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(MumGroupTypes value)
        {
            // Every value, whatever its member, is written to configuration as "Range".
            return RANGE;
        }

        /// <summary>
        /// Converts a String to an MumGroup Types Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then MumGroup. Range is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated MumGroup Types type</returns>
        public static MumGroupTypes ConvertFromConfigString(string value)
        {
            // The input is ignored and Range is always returned, so reading configuration never
            // fails and never yields any other member.
            return MumGroupTypes.Range;
        }
        #endregion
    }
    #endregion

    #region MumGroupTypeConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the MumGroup Types strings. Otherwise show nothing.
    /// </remarks>
    internal class MumGroupTypeConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the Config MumGroup Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(MumGroupTypesOptions);
            }
        }
        #endregion
    }
    #endregion
}
