using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    #region LogicLevelDefinitionOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the LogicLevelDefinition Types enumerated type
    /// </summary>
    public class LogicLevelDefinitionOptions : IEnumConverter
    {
        #region Overriden Methods ¢¢
        public string ToString(Enum value)
        {
            // The cast throws InvalidCastException if the boxed enum is not a
            // LogicLevelDefinitionTypes.
            return LogicLevelDefinitionOptions.ConvertToString((LogicLevelDefinitionTypes)value);
        }

        public Enum FromString(string value)
        {
            return LogicLevelDefinitionOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(LogicLevelDefinitionTypes);
        }
        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a LogicLevelDefinition Types Enum to a string
        /// </summary>
        /// <param name="value">The LogicLevelDefinition Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(LogicLevelDefinitionTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an LogicLevelDefinition Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then ActiveHigh is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated LogicLevelDefinition Types type</returns>
        public static LogicLevelDefinitionTypes ConvertFromString(string value)
        {
            // An unmatched string yields ActiveHigh, so the caller cannot tell a real ActiveHigh
            // from a failed conversion.
            return (LogicLevelDefinitionTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(LogicLevelDefinitionOptions), LogicLevelDefinitionTypes.ActiveHigh);
        }
        #endregion
    }
    #endregion

    #region LogicLevelDefinitionConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the LogicLevelDefinition Types strings. Otherwise show nothing.
    /// </remarks>
    internal class LogicLevelDefinitionConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the Config LogicLevelDefinition Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                // The drop-down editor builds its list through this options type, so it must stay
                // paired with LogicLevelDefinitionTypes.
                return typeof(LogicLevelDefinitionOptions);
            }
        }
        #endregion
    }
    #endregion
}
