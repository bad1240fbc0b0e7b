using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical State Options - Supports Conversion for the Logical State Property.<br />
    /// Used by <see cref="LogicalStateConverter"/> for drop-down selection in the Property Grid.<br />
    /// Supports two way conversion between LogicalState as <see cref="LogicalStateTypes"/> with localized values
    /// to string literals and back for persistence convenience (i.e., one way functionality).<br />
    /// LogicalState localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br />
    /// Supports unlocalized literals if the current locale has any issues.
    /// </summary>
    /// <seealso cref="SmartPropertyGrid.IEnumConverter" />
    public class LogicalStateOptions : IEnumConverter
	{
        /// <summary>
        /// Converting from LogicalStateTypes to string.
        /// </summary>
        /// <param name="value">The localized literal for <paramref name="value"/>.</param>
        /// <returns></returns>
        public string ToString(Enum value)
        {
            // The value must be a LogicalStateTypes member. The static overload does the work and
            // can also be called without an instance.
            return ConvertToString((LogicalStateTypes)value);
        }

        /// <summary>
        /// Converting from string to LogicalStateTypes.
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
            // Tells the grid which enum this options class serves. Keep it in step with the cast
            // above and ConvertFromString.
            return typeof(LogicalStateTypes);
        }

        /// <summary>
        /// Converting from LogicalStateTypes to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string ConvertToString(LogicalStateTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converting from string to LogicalStateTypes.
        /// </summary>
        /// <param name="value">The localized literal for <paramref name="value"/>.</param>
        /// <returns></returns>
        public static LogicalStateTypes ConvertFromString(string value)
        {
            // Unknown is handed to the lookup as its default. The options type, not
            // LogicalStateTypes, is the second argument, as in the other options classes.
            return (LogicalStateTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(LogicalStateOptions), LogicalStateTypes.Unknown);
        }
    }
}
