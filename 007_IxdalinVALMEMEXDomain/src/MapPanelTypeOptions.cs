using System;

namespace Ixdalin.VALMEMEX.Domain
{
    #region MapPanelTypeOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to a Map Panel Type enumerated type
    /// </summary>
    public class MapPanelTypeOptions : IEnumConverter
    {
        #region IEnumConverter Members ¢
        public string ToString(Enum value)
        {
            return MapPanelTypeOptions.ConvertToString((MapPanelTypes)value);
        }

        public Enum FromString(string value)
        {
            return MapPanelTypeOptions.ConvertFromString( value );
        }

        public Type GetConvertingType()
        {
            return typeof(MapPanelTypes);
        }
        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a Map Panel Type Enum to a string
        /// </summary>
        /// <param name="value">The Map Panel Type Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(MapPanelTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an Map Panel Type Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then MAP 5000 is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated Map Panel Type type</returns>
        public static MapPanelTypes ConvertFromString(string value)
        {
            // Only the exact, case-sensitive text "MAP5000-1" maps to Map5001; every other string,
            // localized names included, becomes Map5000. A null value throws
            // NullReferenceException here.
            if( value.Equals("MAP5000-1"))
            {
                return MapPanelTypes.Map5001;
            }
            return MapPanelTypes.Map5000;
        }
        #endregion
    }
    #endregion
}
