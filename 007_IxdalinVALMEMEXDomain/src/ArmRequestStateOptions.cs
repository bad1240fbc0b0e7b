using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Arm Request State Options - Supports Conversion for the Arm Request State Property.<br />
    /// Used by <see cref="ArmRequestStateConverter"/> for drop-down selection in the Property Grid.<br />
    /// Supports two way conversion between Arm Request State as <see cref="ArmRequestStateTypes"/> with localized values
    /// to string literals and back for persistence convenience (i.e., one way functionality).<br />
    /// Arm Request State localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br />
    /// Supports unlocalized literals if the current locale has any issues.
    /// </summary>
    /// <seealso cref="SmartPropertyGrid.IEnumConverter" />
    public class ArmRequestStateOptions : IEnumConverter
    {

        /// <summary>
        /// Converting from ArmRequestStateTypes to string.
        /// </summary>
        /// <param name="value">The localized literal for <paramref name="value"/>.</param>
        /// <returns></returns>
        public string ToString(Enum value)
        {
            // The value must be an ArmRequestStateTypes member, the type GetConvertingType
            // reports. The static overload does the work and can also be called without an
            // instance.
            return ConvertToString((ArmRequestStateTypes)value);
        }

        /// <summary>
        /// Converting from string to ArmRequestStateTypes.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the converting type.
        /// </summary>
        /// <returns></returns>
        public Type GetConvertingType()
        {
            // Tells the grid which enum this converter serves. It must agree with the cast in
            // ToString and the result of FromString.
            return typeof(ArmRequestStateTypes);
        }

        /// <summary>
        /// Converting from ArmRequestStateTypes to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string ConvertToString(ArmRequestStateTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converting from string to ArmRequestStateTypes.
        /// </summary>
        /// <param name="value">The localized literal for <paramref name="value"/>.</param>
        /// <returns></returns>
        public static ArmRequestStateTypes ConvertFromString(string value)
        {
            // None is handed to the lookup as its default. The options type, not
            // ArmRequestStateTypes, is the second argument, as in every options class here.
            return (ArmRequestStateTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ArmRequestStateOptions), ArmRequestStateTypes.None);
        }
    }
}
