using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{

    #region OutputFunctionCategoryOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the OutputFunctionCategory Types enumerated type
    /// </summary>
    public class OutputFunctionCategoryOptions : IEnumConverter
    {
        #region Overriden Methods ¢¢

        public string ToString(Enum value)
        {
            return OutputFunctionCategoryOptions.ConvertToString((OutputFunctionCategoryTypes)value);
        }

        public Enum FromString(string value)
        {
            return OutputFunctionCategoryOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(OutputFunctionCategoryTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a OutputFunctionCategory Types Enum to a string
        /// </summary>
        /// <param name="value">The OutputFunctionCategory Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(OutputFunctionCategoryTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an OutputFunctionCategory Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then Other is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated OutputFunctionCategory Types type</returns>
        public static OutputFunctionCategoryTypes ConvertFromString(string value)
        {
            return (OutputFunctionCategoryTypes)GlobalizedResourceManager.GetEnumFromString(value, 
                typeof(OutputFunctionCategoryOptions), OutputFunctionCategoryTypes.Other);
        }

        #endregion
    }
    #endregion

    #region OutputFunctionCategoryConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the OutputFunctionCategory Types strings. Otherwise show nothing.
    /// </remarks>
    internal class OutputFunctionCategoryConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the OutputFunctionCategory Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(OutputFunctionCategoryOptions);
            }
        }
        #endregion
    }

    #endregion
}
