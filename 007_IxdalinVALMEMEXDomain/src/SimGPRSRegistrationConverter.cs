using System;
using System.ComponentModel;
using System.Drawing.Design;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    #region SimGPRSRegistrationOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the SimGPRSRegistration Types enumerated type
    /// </summary>
    public class SimGPRSRegistrationOptions 
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// This class does not declare IEnumConverter, although SimGPRSRegistrationConverter hands
        /// it to the editor as its converter type.
        /// </summary>
        public string ToString(Enum value)
        {
            return SimGPRSRegistrationOptions.ConvertToString((SimGPRSRegistrationTypes)value);
        }

        public Enum FromString(string value)
        {
            return SimGPRSRegistrationOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(SimGPRSRegistrationTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a SimGPRSRegistration Types Enum to a string
        /// </summary>
        /// <param name="value">The SimGPRSRegistration Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(SimGPRSRegistrationTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an SimGPRSRegistration Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then Ready is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated SimGPRSRegistration Types type</returns>
        public static SimGPRSRegistrationTypes ConvertFromString(string value)
        {
            // Unmatched display text becomes Ready instead of raising an error.
            return (SimGPRSRegistrationTypes)GlobalizedResourceManager.GetEnumFromString(value, 
                typeof(SimGPRSRegistrationOptions), SimGPRSRegistrationTypes.Ready);
        }
        #endregion
    }
    #endregion

    #region SimGPRSRegistrationConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the SimGPRSRegistration Types strings. Otherwise show nothing.
    /// </remarks>
    internal class SimGPRSRegistrationConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the SimGPRSRegistration Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(SimGPRSRegistrationOptions);
            }
        }
        #endregion
    }

    #endregion
}
