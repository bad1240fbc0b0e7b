/*
 * Lists every device subtype and converts it between the enum, localized display text for a
 * drop-down, and two fixed strings: a type category and a short subtype name.
 * AllDeviceSubTypeOptions implements IEnumConverter by forwarding its instance methods to its
 * static ones, and those route display text through GlobalizedResourceManager.
 * AllDeviceSubTypeConverter only returns that options class as its ConverterType, which ties the
 * options to a DropDownConverter.
 */
using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Sixteen members. All names end in Intrusion or System except Tamper and Printer, and the two
    /// mapping methods below switch on each member rather than on its name.
    /// </summary>
    public enum AllDeviceSubTypes
    {
        StandardIntrusion,
        Tamper,
        BoltIntrusion,
        TwentyFourHourIntrusion,
        NotBypassableIntrusion,
        HoldupIntrusion,
        ArmingDeviceSystem,
        Printer,
        StandardSystem,
        OutputSystem,
        BusDeviceSystem,
        TamperSystem,
        CommunicatorSystem,
        PrinterSystem,
        PowerSystem,
        MonitoredPowerSystem
    }

    /// <summary>
    /// AllDeviceSubTypeOptions Converter
    /// </summary>
    public class AllDeviceSubTypeOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((AllDeviceSubTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(AllDeviceSubTypes);
        }

        public static string ConvertToString(AllDeviceSubTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static AllDeviceSubTypes ConvertFromString(string value)
        {
            // StandardIntrusion is passed as the default value for the lookup.
            return (AllDeviceSubTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(AllDeviceSubTypeOptions), AllDeviceSubTypes.StandardIntrusion);
        }

        /// <summary>
        /// Sorts subtypes into two categories: the five members ending in Intrusion give
        /// TYPE_INTRUSION and the rest give TYPE_SYSTEM. Tamper and Printer have no case of their
        /// own, so they reach the default, which also returns TYPE_SYSTEM.
        /// </summary>
        public static string ConvertToTypeString(AllDeviceSubTypes value)
        {
            switch (value)
            {
                case AllDeviceSubTypes.ArmingDeviceSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.BoltIntrusion:
                    return "TYPE_INTRUSION";
                case AllDeviceSubTypes.BusDeviceSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.CommunicatorSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.HoldupIntrusion:
                    return "TYPE_INTRUSION";
                case AllDeviceSubTypes.MonitoredPowerSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.NotBypassableIntrusion:
                    return "TYPE_INTRUSION";
                case AllDeviceSubTypes.OutputSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.PowerSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.PrinterSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.StandardIntrusion:
                    return "TYPE_INTRUSION";
                case AllDeviceSubTypes.StandardSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.TamperSystem:
                    return "TYPE_SYSTEM";
                case AllDeviceSubTypes.TwentyFourHourIntrusion:
                    return "TYPE_INTRUSION";
                default:
                    return "TYPE_SYSTEM";
            }
        }

        /// <summary>
        /// Removes the category suffix to give a short name; for example, HoldupIntrusion gives
        /// Holdup and TwentyFourHourIntrusion gives 24-Hour. StandardIntrusion and StandardSystem
        /// both give Standard, so this string identifies a subtype only together with
        /// ConvertToTypeString. Tamper and Printer reach the default and also give Standard.
        /// </summary>
        public static string ConvertToSubTypeString(AllDeviceSubTypes value)
        {
            switch (value)
            {
                case AllDeviceSubTypes.ArmingDeviceSystem:
                    return "ArmingDevice";
                case AllDeviceSubTypes.BoltIntrusion:
                    return "Bolt";
                case AllDeviceSubTypes.BusDeviceSystem:
                    return "BusDevice";
                case AllDeviceSubTypes.CommunicatorSystem:
                    return "Communicator";
                case AllDeviceSubTypes.HoldupIntrusion:
                    return "Holdup";
                case AllDeviceSubTypes.MonitoredPowerSystem:
                    return "MonitoredPower";
                case AllDeviceSubTypes.NotBypassableIntrusion:
                    return "NotBypassable";
                case AllDeviceSubTypes.OutputSystem:
                    return "Output";
                case AllDeviceSubTypes.PowerSystem:
                    return "Power";
                case AllDeviceSubTypes.PrinterSystem:
                    return "Printer";
                case AllDeviceSubTypes.StandardIntrusion:
                    return "Standard";
                case AllDeviceSubTypes.StandardSystem:
                    return "Standard";
                case AllDeviceSubTypes.TamperSystem:
                    return "Tamper";
                case AllDeviceSubTypes.TwentyFourHourIntrusion:
                    return "24-Hour";
                default:
                    return "Standard";
            }
        }
    }

    /// <summary>
    /// AllDeviceSubTypeConverter type converter
    /// </summary>
    class AllDeviceSubTypeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(AllDeviceSubTypeOptions); }
        }
    }
}
