using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ixdalin.VALMEMEX.Domain
{
    #region CpaDisarmIfPendingAlarmOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the CpaDisarmIfPendingAlarm Types enumerated type
    /// </summary>
    public class CpaDisarmIfPendingAlarmOptions : IEnumConverter
    {
        #region Overriden Methods ¢¢

        public string ToString(Enum value)
        {
            // The cast requires a CpaDisarmIfPendingAlarmTypes value; any other enum type throws
            // InvalidCastException.
            return CpaDisarmIfPendingAlarmOptions.ConvertToString((CpaDisarmIfPendingAlarmTypes)value);
        }

        public Enum FromString(string value)
        {
            return CpaDisarmIfPendingAlarmOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(CpaDisarmIfPendingAlarmTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a CpaDisarmIfPendingAlarm Types Enum to a string
        /// </summary>
        /// <param name="value">The CpaDisarmIfPendingAlarm Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(CpaDisarmIfPendingAlarmTypes value)
        {
            return GlobalizedResourceManager.GetEnumString((Enum)value);
        }

        /// <summary>
        /// Converts a String to an CpaDisarmIfPendingAlarm Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then No is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated CpaDisarmIfPendingAlarm Types type</returns>
        public static CpaDisarmIfPendingAlarmTypes ConvertFromString(string value)
        {
            // Text that matches no localized name becomes No instead of raising an error, so a bad
            // value reads as the No choice.
            return (CpaDisarmIfPendingAlarmTypes)GlobalizedResourceManager.GetEnumFromString(
                value, typeof(CpaDisarmIfPendingAlarmOptions), CpaDisarmIfPendingAlarmTypes.No);
        }

        #endregion
    }
    #endregion

    #region CpaDisarmIfPendingAlarmConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the CpaDisarmIfPendingAlarm Types strings. Otherwise show nothing.
    /// </remarks>
    internal class CpaDisarmIfPendingAlarmConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the CpaDisarmIfPendingAlarm Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                // Handing the editor this options type is what restricts the drop-down to
                // CpaDisarmIfPendingAlarmTypes entries.
                return typeof(CpaDisarmIfPendingAlarmOptions);
            }
        }

        #endregion
    }
    #endregion
}
