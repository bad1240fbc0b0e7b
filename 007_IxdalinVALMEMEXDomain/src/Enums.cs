/*
 * Converts two enums to and from their localized display strings for the property grid. Each
 * Options class implements IEnumConverter by forwarding to its static ConvertToString and
 * ConvertFromString, which look the strings up through GlobalizedResourceManager. Each internal
 * DropDownConverter subclass hands its Options type to a dropdown. OnboardPointSubTypeOptions also
 * maps subtypes to fixed, non-localized type and subtype strings and back.
 */
using Ixdalin.Utilities.Reflection;
using Ixdalin.VALMEMEX.Domain;
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    #region EnabledDisabledTypes

    public class EnabledDisabledOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// The cast expects a boxed EnabledDisabledTypes value. The instance members only forward
        /// to the static converters below.
        /// </summary>
        public string ToString(Enum value)
        {
            return ConvertToString((EnabledDisabledTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(EnabledDisabledTypes);
        }

        #endregion

        public static string ConvertToString(EnabledDisabledTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static EnabledDisabledTypes ConvertFromString(string value)
        {
            // The lookup is given the Options class, not the enum, as its type, and Disabled as
            // the default value.
            return (EnabledDisabledTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EnabledDisabledOptions), EnabledDisabledTypes.Disabled);
        }
    }

    internal class EnabledDisabledConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(EnabledDisabledOptions); }
        }
    }

    #endregion

    #region Onboard/Open Drain/Powered Loops point SubTypes

    public class OnboardPointSubTypeOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((OnboardPointSubTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(OnboardPointSubTypes);
        }

        #endregion

        public static string ConvertToString(OnboardPointSubTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static OnboardPointSubTypes ConvertFromString(string value)
        {
            // StandardIntrusion is the default value passed here, which matches the fallback used
            // by the subtype-string mappings below.
            return (OnboardPointSubTypes)GlobalizedResourceManager.GetEnumFromString(
                value,
                typeof(OnboardPointSubTypeOptions),
                OnboardPointSubTypes.StandardIntrusion);
        }

        /// <summary>
        /// Only TamperSystem maps to "TYPE_SYSTEM"; every other named subtype, and any unlisted
        /// value, gives "TYPE_INTRUSION".
        /// </summary>
        public static string ConvertToTypeString(OnboardPointSubTypes value)
        {
            switch (value)
            {
                case OnboardPointSubTypes.ArmingDeviceIntrusion:
                    return "TYPE_INTRUSION";
                case OnboardPointSubTypes.BoltIntrusion:
                    return "TYPE_INTRUSION";
                case OnboardPointSubTypes.HoldupIntrusion:
                    return "TYPE_INTRUSION";
                case OnboardPointSubTypes.NotBypassableIntrusion:
                    return "TYPE_INTRUSION";
                case OnboardPointSubTypes.StandardIntrusion:
                    return "TYPE_INTRUSION";
                case OnboardPointSubTypes.TamperSystem:
                    return "TYPE_SYSTEM";
                case OnboardPointSubTypes.TwentyFourHourIntrusion:
                    return "TYPE_INTRUSION";
                default:
                    return "TYPE_INTRUSION";
            }

        }

        /// <summary>
        /// These are fixed, non-localized names that ConvertFromSubTypeString reads back. Unlisted
        /// values fall back to "Standard".
        /// </summary>
        public static string ConvertToSubTypeString(OnboardPointSubTypes value)
        {
            switch (value)
            {
                case OnboardPointSubTypes.ArmingDeviceIntrusion:
                    return "ArmingDevice";
                case OnboardPointSubTypes.BoltIntrusion:
                    return "Bolt";
                case OnboardPointSubTypes.HoldupIntrusion:
                    return "Holdup";
                case OnboardPointSubTypes.NotBypassableIntrusion:
                    return "NotBypassable";
                case OnboardPointSubTypes.StandardIntrusion:
                    return "Standard";
                case OnboardPointSubTypes.TamperSystem:
                    return "Tamper";
                case OnboardPointSubTypes.TwentyFourHourIntrusion:
                    return "24-Hour";
                default:
                    return "Standard";
            }

        }


        /// <summary>
        /// This is the inverse of ConvertToSubTypeString for its seven names, so for example
        /// "24-Hour" round-trips to TwentyFourHourIntrusion. Matching is exact and case-sensitive,
        /// and any other string, including null, gives StandardIntrusion.
        /// </summary>
        public static OnboardPointSubTypes ConvertFromSubTypeString(string value)
        {
            switch (value)
            {
                case "ArmingDevice":
                    return OnboardPointSubTypes.ArmingDeviceIntrusion;
                case "Bolt":
                    return OnboardPointSubTypes.BoltIntrusion;
                case "Holdup":
                    return OnboardPointSubTypes.HoldupIntrusion;
                case "NotBypassable":
                    return OnboardPointSubTypes.NotBypassableIntrusion;
                case "Standard":
                    return OnboardPointSubTypes.StandardIntrusion;
                case "Tamper":
                    return OnboardPointSubTypes.TamperSystem;
                case "24-Hour":
                    return OnboardPointSubTypes.TwentyFourHourIntrusion;
                default:
                    return OnboardPointSubTypes.StandardIntrusion;
            }

        }
    }

    /// <summary>
    /// Lets a property grid dropdown take its values from OnboardPointSubTypeOptions.
    /// </summary>
    internal class OnboardPointSubTypeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(OnboardPointSubTypeOptions); }
        }
    }

    #endregion
}
