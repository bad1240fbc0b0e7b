using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Operating State Options - Supports Conversion for the Operating State Property.<br />
    /// Used by <see cref="OperatingStateConverter"/> for drop-down selection in the Property Grid.<br />
    /// Supports two way conversion between OperatingState as <see cref="OperatingStateTypes"/> with localized values
    /// to string literals and back for persistence convenience (i.e., one way functionality).<br />
    /// OperatingState localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br />
    /// Supports unlocalized literals if the current locale has any issues.
    /// </summary>
    /// <seealso cref="SmartPropertyGrid.IEnumConverter" />
    public class OperatingStateOptions : IEnumConverter
	{
        /// <summary>
        /// Converting from OperatingStateTypes to string.
        /// </summary>
        /// <param name="value">The localized literal for <paramref name="value"/>.</param>
        /// <returns></returns>
        public string ToString(Enum value)
        {
            // The value must be an OperatingStateTypes member. The static overload does the work
            // and can also be called without an instance.
            return ConvertToString((OperatingStateTypes)value);
        }

        /// <summary>
        /// Converting from string to OperatingStateTypes.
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
            // Names the enum this options class serves. Keep it in step with the cast above and
            // ConvertFromString.
            return typeof(OperatingStateTypes);
        }

        /// <summary>
        /// Converting from OperatingStateTypes to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string ConvertToString(OperatingStateTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converting from string to OperatingStateTypes.
        /// </summary>
        /// <param name="value">The localized literal for <paramref name="value"/>.</param>
        /// <returns></returns>
        public static OperatingStateTypes ConvertFromString(string value)
        {
            // OperatingOK is handed to the lookup as its default. The options type, not
            // OperatingStateTypes, is passed as the second argument, as in the other options
            // classes.
            return (OperatingStateTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(OperatingStateOptions), OperatingStateTypes.OperatingOK);
        }
    }
}
