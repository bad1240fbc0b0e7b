/*
 * Converts AllowedDisallowedTypes values to and from display strings through
 * GlobalizedResourceManager. The instance methods meet the IEnumConverter contract by handing off
 * to the static ones, which property string wrappers can call directly. GetConvertingType names
 * the enum that FromString returns.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines the AllowedDisallowedOptions class.
    /// </summary>
    public class AllowedDisallowedOptions : IEnumConverter 
    {
        public String ToString(Enum value)
        {
            // The cast throws InvalidCastException if the value belongs to any enum other than
            // AllowedDisallowedTypes.
            return ConvertToString((AllowedDisallowedTypes)value);
        }

        public Enum FromString(String value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(AllowedDisallowedTypes);
        }

        /// <summary>
        /// Defines the ConvertToString method.
        /// </summary>
        public static String ConvertToString(AllowedDisallowedTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Defines the ConvertFromString method.
        /// </summary>
        public static AllowedDisallowedTypes ConvertFromString(String value)
        {
            // Passes this options type and Disallowed to the lookup together with the text.
            return (AllowedDisallowedTypes)GlobalizedResourceManager.GetEnumFromString(
                value, typeof(AllowedDisallowedOptions), AllowedDisallowedTypes.Disallowed);
        }
    }
}
