using System;
using System.ComponentModel;
using System.Drawing.Design;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    #region SignalQualityOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the SignalQuality Types enumerated type
    /// </summary>
    public class SignalQualityOptions
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// This class does not declare IEnumConverter, although SignalQualityConverter hands it to
        /// the drop-down editor as its converter type.
        /// </summary>
        public string ToString(Enum value)
        {
            return SignalQualityOptions.ConvertToString((SignalQualityTypes)value);
        }

        public Enum FromString(string value)
        {
            return SignalQualityOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(SignalQualityTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a SignalQuality Types Enum to a string
        /// </summary>
        /// <param name="value">The SignalQuality Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(SignalQualityTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an SignalQuality Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then Error is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated SignalQuality Types type</returns>
        public static SignalQualityTypes ConvertFromString(string value)
        {
            // Unmatched display text becomes Error, so a failed conversion looks the same as a
            // real Error state.
            return (SignalQualityTypes)GlobalizedResourceManager.GetEnumFromString(value, 
                typeof(SignalQualityOptions), SignalQualityTypes.Error);
        }
        #endregion
    }
    #endregion

    #region SignalQualityConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the SignalQuality Types strings. Otherwise show nothing.
    /// </remarks>
    internal class SignalQualityConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the SignalQuality Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(SignalQualityOptions);
            }
        }
        #endregion
    }

    #endregion
}
