using System;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Maps signal levels to localized display text and to the fixed configuration strings.
    /// </summary>
    public class CodedArmingDeviceSignalLevelOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((CodedArmingDeviceSignalLevelTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(CodedArmingDeviceSignalLevelTypes);
        }

        public static string ConvertToString(CodedArmingDeviceSignalLevelTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static CodedArmingDeviceSignalLevelTypes ConvertFromString(string value)
        {
            // Display text that is not recognized maps to No.
            return (CodedArmingDeviceSignalLevelTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(CodedArmingDeviceSignalLevelOptions), CodedArmingDeviceSignalLevelTypes.No);
        }

        /// <summary>
        /// This is here because the configuration tool needs to use the exact same format as the externally
        /// defined symbology that the factory uses for configurating equipment.
        /// </summary>
        public static string ConvertToConfigString(CodedArmingDeviceSignalLevelTypes value)
        {
            // These strings must match the external configuration format exactly. Any value not
            // listed here falls back to the invalid state.
            switch (value)
            {
                case CodedArmingDeviceSignalLevelTypes.High:    return "LOGICAL_STATE_ACTIVE";
                case CodedArmingDeviceSignalLevelTypes.Low:     return "LOGICAL_STATE_NORMAL";
                case CodedArmingDeviceSignalLevelTypes.No:      return "LOGICAL_STATE_INVALID";
            }
            return "LOGICAL_STATE_INVALID";
        }
        /// <summary>
        /// This is here because the configuration tool needs to use the exact same format as the externally
        /// defined symbology that the factory uses for configurating equipment.
        /// </summary>
        public static CodedArmingDeviceSignalLevelTypes ConvertFromConfigString(string value)
        {
            // The match is exact and case-sensitive. Unknown, empty or null text maps to No, so it
            // round-trips with the invalid string.
            switch (value)
            {
                case "LOGICAL_STATE_ACTIVE": return CodedArmingDeviceSignalLevelTypes.High;
                case "LOGICAL_STATE_NORMAL": return CodedArmingDeviceSignalLevelTypes.Low;
                case "LOGICAL_STATE_INVALID": return CodedArmingDeviceSignalLevelTypes.No;
            }
            return CodedArmingDeviceSignalLevelTypes.No;
        }

    }

    /// <summary>
    /// Drop-down converter that fills its list from CodedArmingDeviceSignalLevelOptions.
    /// </summary>
    class CodedArmingDeviceSignalLevelConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(CodedArmingDeviceSignalLevelOptions);
            }
        }
    }                               
}
