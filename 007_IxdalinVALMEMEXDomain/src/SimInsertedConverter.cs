using System;
using System.ComponentModel;
using System.Drawing.Design;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    #region SimInsertedOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the SimInserted Types enumerated type
    /// </summary>
    public class SimInsertedOptions : IEnumConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// This class implements IEnumConverter, as SimInsertedConverter hands it to
        /// the editor as its converter type.
        /// </summary>
        public string ToString(Enum value)
        {
            return SimInsertedOptions.ConvertToString((SimInsertedTypes)value);
        }

        public Enum FromString(string value)
        {
            return SimInsertedOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(SimInsertedTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a SimInserted Types Enum to a string
        /// </summary>
        /// <param name="value">The SimInserted Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(SimInsertedTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an SimInserted Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then NotInserted is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated SimInserted Types type</returns>
        public static SimInsertedTypes ConvertFromString(string value)
        {
            // Unmatched display text becomes NotInserted rather than throwing.
            return (SimInsertedTypes)GlobalizedResourceManager.GetEnumFromString(value, 
                typeof(SimInsertedOptions), SimInsertedTypes.NotInserted);
        }
        #endregion
    }
    #endregion

    #region SimInsertedConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the SimInserted Types strings. Otherwise show nothing.
    /// </remarks>
    internal class SimInsertedConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the SimInserted Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(SimInsertedOptions);
            }
        }
        #endregion
    }

    #endregion
}
