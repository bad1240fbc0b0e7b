using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    #region CaldelioLoopFailureIndicationOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the CaldelioLoopFailureIndication Types enumerated type
    /// </summary>
    public class CaldelioLoopFailureIndicationOptions : IEnumConverter
    {
        #region IEnumConverter Members ¢

        public string ToString(Enum value)
        {
            // The cast throws InvalidCastException if value is an enum of any other type, so
            // callers must pass a CaldelioLoopFailureIndicationTypes.
            return CaldelioLoopFailureIndicationOptions.ConvertToString((CaldelioLoopFailureIndicationTypes) value);
        }

        public Enum FromString(string value)
        {
            return CaldelioLoopFailureIndicationOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(CaldelioLoopFailureIndicationTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a CaldelioLoopFailureIndication Types Enum to a string
        /// </summary>
        /// <param name="value">The CaldelioLoopFailureIndication Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(CaldelioLoopFailureIndicationTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an CaldelioLoopFailureIndication Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then Immediate is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated CaldelioLoopFailureIndication Types type</returns>
        public static CaldelioLoopFailureIndicationTypes ConvertFromString(string value)
        {
            // Unrecognised display text falls back to Immediate rather than throwing, so a stale
            // or mistyped drop-down entry silently becomes Immediate.
            return (CaldelioLoopFailureIndicationTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(CaldelioLoopFailureIndicationOptions), CaldelioLoopFailureIndicationTypes.Immediate);
        }

        /// <summary>
        /// Converts a CaldelioLoopFailureIndication Types Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The CaldelioLoopFailureIndication Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(CaldelioLoopFailureIndicationTypes value)
        {
            // The configuration name is the enum member name itself, so renaming a member changes
            // what gets written to configuration files.
            return value.ToString();
        }

        /// <summary>
        /// Converts a String to an CaldelioLoopFailureIndication Types Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then an exception is thrown.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated CaldelioLoopFailureIndication Types type</returns>
        public static CaldelioLoopFailureIndicationTypes ConvertFromConfigString(string value)
        {
            // Unlike the display path this has no fallback: Enum.Parse throws ArgumentException on
            // an unknown name and ArgumentNullException on null, and matching is case-sensitive.
            return (CaldelioLoopFailureIndicationTypes) Enum.Parse(typeof(CaldelioLoopFailureIndicationTypes), value);
        }

        #endregion
    }
    #endregion

    #region CaldelioLoopFailureIndicationConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the CaldelioLoopFailureIndication Types strings. Otherwise show nothing.
    /// </remarks>
    internal class CaldelioLoopFailureIndicationConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the Config CaldelioLoopFailureIndication Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                // The drop-down editor takes its list and conversions from this options type, so
                // it must implement IEnumConverter for the enum being edited.
                return typeof(CaldelioLoopFailureIndicationOptions);
            }
        }
        #endregion
    }
    #endregion
}
