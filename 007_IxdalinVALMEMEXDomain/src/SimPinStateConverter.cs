using System;
using System.ComponentModel;
using System.Drawing.Design;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    #region SimPinStateOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the SimPinState Types enumerated type
    /// </summary>
    public class SimPinStateOptions : IEnumConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// This class declares IEnumConverter, as SimPinStateConverter hands it to
        /// the editor as its converter type.
        /// </summary>
        public string ToString(Enum value)
        {
            return SimPinStateOptions.ConvertToString((SimPinStateTypes)value);
        }

        public Enum FromString(string value)
        {
            return SimPinStateOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(SimPinStateTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a SimPinState Types Enum to a string
        /// </summary>
        /// <param name="value">The SimPinState Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(SimPinStateTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an SimPinState Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then NONE is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated SimPinState Types type</returns>
        public static SimPinStateTypes ConvertFromString(string value)
        {
            // Unmatched display text becomes None rather than throwing.
            return (SimPinStateTypes)GlobalizedResourceManager.GetEnumFromString(value,
                typeof(SimPinStateOptions), SimPinStateTypes.None);
        }
        #endregion
    }
    #endregion

    #region SimPinStateConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the SimPinState Types strings. Otherwise show nothing.
    /// </remarks>
    internal class SimPinStateConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the SimPinState Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(SimPinStateOptions);
            }
        }

        #endregion
    }

    #endregion
}
