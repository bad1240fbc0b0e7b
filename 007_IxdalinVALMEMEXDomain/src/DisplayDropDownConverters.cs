using Ixdalin.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    #region SpecialDayCustomFrequency

    /// <summary>
    /// Pairs SpecialDayCustomFrequencyTypes with its localized display text. The instance members
    /// satisfy IEnumConverter so a DropDownConverter can create this class by type and use it
    /// without knowing the enum.
    /// </summary>
    public class SpecialDayCustomFrequencyOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            // The cast throws InvalidCastException if a value of another enum type is passed in.
            return ConvertToString((SpecialDayCustomFrequencyTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(SpecialDayCustomFrequencyTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(SpecialDayCustomFrequencyTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the SpecialDayCustomFrequencyTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static SpecialDayCustomFrequencyTypes ConvertFromString(string value)
        {
            // Text that matches no localized name falls back to Monthly rather than throwing, so a
            // stale or foreign-language string silently becomes Monthly.
            return (SpecialDayCustomFrequencyTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.SpecialDayCustomFrequencyOptions), SpecialDayCustomFrequencyTypes.Monthly);
        }
    }

    /// <summary>
    /// Property grid converter whose drop-down lists every SpecialDayCustomFrequencyTypes value
    /// through the options class named by ConverterType.
    /// </summary>
    internal class SpecialDayCustomFrequencyConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(SpecialDayCustomFrequencyOptions); }
        }
    }

    #endregion SpecialDayCustomFrequency

    #region SpecialDayRepeat

    public class SpecialDayRepeatOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((SpecialDayRepeatTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(SpecialDayRepeatTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(SpecialDayRepeatTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the SpecialDayRepeatTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static SpecialDayRepeatTypes ConvertFromString(string value)
        {
            // Unmatched text yields DoesNotRepeat, so a bad string turns off repetition instead of
            // raising an error.
            return (SpecialDayRepeatTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(SpecialDayRepeatOptions), SpecialDayRepeatTypes.DoesNotRepeat);
        }
    }

    internal class SpecialDayRepeatConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(SpecialDayRepeatOptions); }
        }
    }

    #endregion SpecialDayRepeat

    #region CaldelioOutputTimeCoding

    public class CaldelioOutputTimeCodingOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((CaldelioOutputTimeCodingTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(CaldelioOutputTimeCodingTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed Output TimeCoding value to a localized string
        /// </summary>
        /// <param name="value">The value to convert</param>
        public static string ConvertToString(CaldelioOutputTimeCodingTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the localized Output TimeCoding to an CaldelioOutputTimeCoding value
        /// </summary>
        public static CaldelioOutputTimeCodingTypes ConvertFromString(string value)
        {
            // Unmatched text yields None.
            return (CaldelioOutputTimeCodingTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(CaldelioOutputTimeCodingOptions), CaldelioOutputTimeCodingTypes.None);
        }
    }

    /// <summary>
    /// Drop-down for output time coding that hides entries the SE3x0 ports cannot use for certain
    /// timing properties.
    /// </summary>
    internal class CaldelioOutputTimeCodingConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(CaldelioOutputTimeCodingOptions); }
        }

        /// <summary>
        /// returns the collection of OutputTimeCode values
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> values = new List<string>();

            // Values come in numeric order, so the list order follows the enum values and not the
            // localized text.
            foreach (CaldelioOutputTimeCodingTypes outputTimeCoding in SortedByValueEnum.GetValues(typeof(CaldelioOutputTimeCodingTypes)))
            {
                // None is removed for SmartKey devices on an SE3x0 C-point or relay port, but only
                // when editing ActivationTimeString. Every other property still offers it.
                if (outputTimeCoding.Equals(CaldelioOutputTimeCodingTypes.None))
                {
                    // SmartkeyLocalDevice is tested first, so a type that is both kinds of device
                    // only gets this branch's rules.
                    if (context.Instance is SmartkeyLocalDevice)
                    {
                        SmartkeyLocalDevice skRelayOrCPoint = context.Instance as SmartkeyLocalDevice;
                        // A device that is not connected, or whose parent is not an SE3x0, keeps
                        // the full list.
                        if (skRelayOrCPoint.ConnectedTo != null && skRelayOrCPoint.ConnectedTo.ParentDevice is SE3x0Device)
                        {
                            SE3x0Device se3x0 = skRelayOrCPoint.ConnectedTo.ParentDevice as SE3x0Device;
                            // context.PropertyDescriptor is dereferenced without a null check, so
                            // this converter needs a context that carries a property descriptor.
                            if ((skRelayOrCPoint.ConnectedTo.Equals(se3x0.CPointPort) || skRelayOrCPoint.ConnectedTo.Equals(se3x0.RelayPort)) &&
                               (context.PropertyDescriptor.Name == "ActivationTimeString"))
                            {
                                continue;
                            }
                        }
                    }
                    else if (context.Instance is SmartkeyDoorOpenerDevice)
                    {
                        SmartkeyDoorOpenerDevice skRelay = context.Instance as SmartkeyDoorOpenerDevice;
                        if (skRelay.ConnectedTo != null && skRelay.ConnectedTo.ParentDevice is SE3x0Device)
                        {
                            SE3x0Device se3x0 = skRelay.ConnectedTo.ParentDevice as SE3x0Device;
                            // A door opener is only filtered on the relay port. On the C-point
                            // port it still offers None.
                            if ((skRelay.ConnectedTo.Equals(se3x0.RelayPort)) &&
                               (context.PropertyDescriptor.Name == "ActivationTimeString"))
                            {
                                continue;
                            }
                        }
                    }
                }
                // DurationOnOff is removed for activation-delay properties on SE3x0 ports. An
                // output device is filtered on the C-point port, a door opener on the relay port.
                if (outputTimeCoding.Equals(CaldelioOutputTimeCodingTypes.DurationOnOff))
                {
                    // This check runs separately from the None check above, so a device may pass
                    // that one and be tested again here.
                    if (context.Instance is OutputDevice)
                    {
                        OutputDevice outputRelayOrCPoint = context.Instance as OutputDevice;
                        if (outputRelayOrCPoint.ConnectedTo != null && outputRelayOrCPoint.ConnectedTo.ParentDevice is SE3x0Device)
                        {
                            SE3x0Device se3x0 = outputRelayOrCPoint.ConnectedTo.ParentDevice as SE3x0Device;
                            if (outputRelayOrCPoint.ConnectedTo.Equals(se3x0.CPointPort) &&
                               (context.PropertyDescriptor.Name == "ActivationDelayString"))
                            {
                                continue;
                            }
                        }
                    }
                    else if (context.Instance is SmartkeyDoorOpenerDevice)
                    {
                        SmartkeyDoorOpenerDevice skRelay = context.Instance as SmartkeyDoorOpenerDevice;
                        if (skRelay.ConnectedTo != null && skRelay.ConnectedTo.ParentDevice is SE3x0Device)
                        {
                            SE3x0Device se3x0 = skRelay.ConnectedTo.ParentDevice as SE3x0Device;
                            // A door opener on the relay port also loses DurationOnOff for
                            // ActivationDelayOnAlarmString. The output-device branch does not
                            // check that property.
                            if (skRelay.ConnectedTo.Equals(se3x0.RelayPort) &&
                               (context.PropertyDescriptor.Name == "ActivationDelayString" || context.PropertyDescriptor.Name == "ActivationDelayOnAlarmString"))
                            {
                                continue;
                            }
                        }
                    }
                }
                // A new options instance is created for every entry. The static ConvertToString
                // gives the same text.
                values.Add(new CaldelioOutputTimeCodingOptions().ToString(outputTimeCoding));
            }
            return new StandardValuesCollection(values);
        }
    }

    #endregion CaldelioOutputTimeCoding

    #region OutputType

    public class OutputTypeOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((OutputTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(OutputTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(OutputTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the OutputTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static OutputTypes ConvertFromString(string value)
        {
            // Unmatched text yields LED.
            return (OutputTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.OutputTypeOptions), Domain.OutputTypes.LED);
        }
    }

    internal class OutputTypeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(OutputTypeOptions); }
        }
    }

    #endregion OutputType

    #region EMIL120PointMode

    public class EMIL120PointModeOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((EMIL120PointModeTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(EMIL120PointModeTypes);
        }

        #endregion IEnumConverter Members

        /// <summary> Converts the passed value to a localized string.  </summary>
        /// <param name="value"> The value to be converted</param>
        public static string ConvertToString(EMIL120PointModeTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the EMIL120PointModeTypes value.
        /// </summary>
        /// <param name="value"> The value to be converted </param>
        public static EMIL120PointModeTypes ConvertFromString(string value)
        {
            // Unmatched text yields IntrusionEol.
            return (EMIL120PointModeTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EMIL120PointModeOptions), EMIL120PointModeTypes.IntrusionEol);
        }
    }

    internal class EMIL120PointModeTypeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(EMIL120PointModeOptions); }
        }
    }

    #endregion EMIL120PointMode

    #region ModemType

    public class ModemTypeOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((ModemTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(ModemTypes);
        }
        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(ModemTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the ModemTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static ModemTypes ConvertFromString(string value)
        {
            // Unmatched text yields None.
            return (ModemTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.ModemTypeOptions), ModemTypes.None);
        }

        /// <summary>
        /// Converts the passed value to the MAP config representation.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A string to be used in the MAP config</returns>
        public static string ConvertToConfigString(ModemTypes value)
        {
            // Maps to the fixed panel config token. It is not localized, so these strings must
            // match what the panel config expects exactly.
            switch (value)
            {
                case ModemTypes.None: return "NONE";
                case ModemTypes.AT2000: return "ISDN_AT2000";
                case ModemTypes.Microlink: return "MICROLINK_ISDN_I";
                // Enum values with no case are written as "NONE".
                default: return "NONE";
            }
        }

        /// <summary>
        /// Converts the passed value from the config string to the ModemType value.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A ModemTypes value</returns>
        public static ModemTypes ConvertFromConfigString(string value)
        {
            // The match is exact and case-sensitive. An unknown, differently cased or null token
            // reads as None, so reading and then writing a config can replace an unknown modem
            // with "NONE".
            switch (value)
            {
                case "NONE": return ModemTypes.None;
                case "ISDN_AT2000": return ModemTypes.AT2000;
                case "MICROLINK_ISDN_I": return ModemTypes.Microlink;
                default: return ModemTypes.None;
            }
        }
    }

    internal class ModemTypeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(ModemTypeOptions); }
        }
    }

    #endregion ModemType

    #region PanelType

    /// <summary>
    /// Panel type options, where NotApplicable is shown as empty text and not as a localized name.
    /// </summary>
    public class PanelTypeOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((PanelTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(PanelTypes);
        }
        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(PanelTypes value)
        {
            // NotApplicable becomes an empty string, so clearing the cell and reading it back
            // returns NotApplicable again.
            return value == PanelTypes.NotApplicable ? string.Empty : GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the PanelTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static PanelTypes ConvertFromString(string value)
        {
            // Null or empty text maps to NotApplicable before any lookup. Any other text that
            // matches no name falls back to Map5000.
            return string.IsNullOrEmpty(value) ? PanelTypes.NotApplicable : (PanelTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.PanelTypeOptions), PanelTypes.Map5000);
        }
    }

    internal class PanelTypeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(PanelTypeOptions); }
        }
    }

    #endregion PanelType

    #region PointTriggerFrequency

    public class PointTriggerFrequencyOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((PointTriggerFrequencyTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(PointTriggerFrequencyTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(PointTriggerFrequencyTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the PointTriggerFrequencyTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static PointTriggerFrequencyTypes ConvertFromString(string value)
        {
            // Unmatched text yields Rarely.
            return (PointTriggerFrequencyTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.PointTriggerFrequencyOptions), PointTriggerFrequencyTypes.Rarely);
        }

        /// <summary>
        /// Converts the passed value to the MAP config representation.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A string to be used in the MAP config</returns>
        public static string ConvertToConfigString(PointTriggerFrequencyTypes value)
        {
            switch (value)
            {
                case PointTriggerFrequencyTypes.Rarely: return "TRIGFREQ_RARELY_TRIGGERED";
                case PointTriggerFrequencyTypes.Daily: return "TRIGFREQ_DAILY_TRIGGERED";
                case PointTriggerFrequencyTypes.Often: return "TRIGFREQ_OFTEN_TRIGGERED";
                // Values with no case are written as the rarely-triggered token.
                default: return "TRIGFREQ_RARELY_TRIGGERED";
            }
        }

        /// <summary>
        /// Converts the passed MAP config value to the PointTriggerFrequencyTypes value.
        /// </summary>
        /// <param name="value">The value to convert</param>
        public static PointTriggerFrequencyTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "TRIGFREQ_RARELY_TRIGGERED": return PointTriggerFrequencyTypes.Rarely;
                case "TRIGFREQ_DAILY_TRIGGERED": return PointTriggerFrequencyTypes.Daily;
                case "TRIGFREQ_OFTEN_TRIGGERED": return PointTriggerFrequencyTypes.Often;
                // An unknown or null token reads as Rarely.
                default: return PointTriggerFrequencyTypes.Rarely;
            }
        }
    }

    /// <summary>
    /// Drop-down that lists only the trigger frequencies the edited point supports.
    /// </summary>
    internal class PointTriggerFrequencyConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(PointTriggerFrequencyOptions); }
        }

        /// <summary>
        /// returns the collection of trigger frequency values supported by the point
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // If the instance is not a PointDevice, the result stays null and no standard-value
            // list is given.
            StandardValuesCollection values = null;
            PointDevice pDevice = context.Instance as PointDevice;

            if (pDevice != null)
            {
                // The converter is created from ConverterType so that the point builds its own
                // strings with the same localization.
                IEnumConverter iec = Activator.CreateInstance(this.ConverterType) as IEnumConverter;
                values = new StandardValuesCollection(pDevice.GetSupportedTriggerFrequencyEnumerationStrings(iec));
            }

            return values;
        }
    }

    #endregion PointTriggerFrequency

    #region PointType

    public class PointTypeOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((PointTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(PointTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(PointTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the PointTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static PointTypes ConvertFromString(string value)
        {
            // Unmatched text yields Standard.
            return (PointTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.PointTypeOptions), PointTypes.Standard);
        }
    }

    /// <summary>
    /// Drop-down of point types, limited by the kind of CALDELIO device being edited.
    /// </summary>
    internal class PointTypeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(PointTypeOptions); }
        }

        /// <summary>
        /// Returns the collection of point type values.
        /// Note that point Types available depends on what device type is passed in.
        /// </summary>
        /// <param name="context">Object associated with the column that we are drawing this drop down for.  This
        /// object will get checked for hardware type.</param>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            PointDevice point = context.Instance as PointDevice;
            List<string> values = new List<string>();
            // A fresh options instance turns each PointTypes value into its localized display
            // text.
            IEnumConverter pointTypeConverter = Activator.CreateInstance(this.ConverterType) as IEnumConverter;

            // With no PointDevice, for example when several kinds are selected, the general set of
            // seven types is offered. Fire and ArmingDevice are not in it.
            if (point == null)
            {
                values.Add(pointTypeConverter.ToString(PointTypes.Standard));
                values.Add(pointTypeConverter.ToString(PointTypes.Technical));
                values.Add(pointTypeConverter.ToString(PointTypes.Holdup));
                values.Add(pointTypeConverter.ToString(PointTypes.Duress));
                values.Add(pointTypeConverter.ToString(PointTypes.TwentyFourHour));
                values.Add(pointTypeConverter.ToString(PointTypes.BoltContact));
                values.Add(pointTypeConverter.ToString(PointTypes.Trouble));
            }
            else if (point.PointType == PointTypes.ArmingDevice)
            {
                values.Add(pointTypeConverter.ToString(PointTypes.ArmingDevice));
            }
            else if (point is ICaldelioMotion || point is ICaldelioStandardDevice || point is ICaldelioSeismic || point is ICaldelioGlassBreak)
            {
                values.Add(pointTypeConverter.ToString(PointTypes.Standard));
                values.Add(pointTypeConverter.ToString(PointTypes.TwentyFourHour));
            }
            else if (point is ICaldelioMagneticContact)
            {
                values.Add(pointTypeConverter.ToString(PointTypes.Standard));
                values.Add(pointTypeConverter.ToString(PointTypes.Technical));
                values.Add(pointTypeConverter.ToString(PointTypes.Holdup));
                values.Add(pointTypeConverter.ToString(PointTypes.Duress));
                values.Add(pointTypeConverter.ToString(PointTypes.TwentyFourHour));
                values.Add(pointTypeConverter.ToString(PointTypes.BoltContact));
            }
            else if (point is ICaldelioBoltContact)
            {
                values.Add(pointTypeConverter.ToString(PointTypes.BoltContact));
            }
            else if (point is ICaldelioPanic)
            {
                values.Add(pointTypeConverter.ToString(PointTypes.Holdup));
                values.Add(pointTypeConverter.ToString(PointTypes.Duress));
            }
            else if (point is ICaldelioFire)
            {
                values.Add(pointTypeConverter.ToString(PointTypes.Fire));
            }
            else if (point.ConnectedTo == null)
            {
                values.Add(pointTypeConverter.ToString(PointTypes.Standard));
                values.Add(pointTypeConverter.ToString(PointTypes.Technical));
                values.Add(pointTypeConverter.ToString(PointTypes.Holdup));
                values.Add(pointTypeConverter.ToString(PointTypes.Duress));
                values.Add(pointTypeConverter.ToString(PointTypes.TwentyFourHour));
                values.Add(pointTypeConverter.ToString(PointTypes.BoltContact));
                values.Add(pointTypeConverter.ToString(PointTypes.Trouble));
            }
            else
            {
                values.Add(pointTypeConverter.ToString(PointTypes.Standard));
                values.Add(pointTypeConverter.ToString(PointTypes.Technical));
                values.Add(pointTypeConverter.ToString(PointTypes.Holdup));
                values.Add(pointTypeConverter.ToString(PointTypes.Duress));
                values.Add(pointTypeConverter.ToString(PointTypes.TwentyFourHour));
                values.Add(pointTypeConverter.ToString(PointTypes.BoltContact));
                values.Add(pointTypeConverter.ToString(PointTypes.Trouble));
            }

            return new StandardValuesCollection(values);
        }
    }

    #endregion PointType

    #region HolidayUsage

    public class HolidayUsageOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((HolidayUsageTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(HolidayUsageTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(HolidayUsageTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the HolidayUsageTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static HolidayUsageTypes ConvertFromString(string value)
        {
            // Unmatched text yields ExceptOn.
            return (HolidayUsageTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.HolidayUsageOptions), HolidayUsageTypes.ExceptOn);
        }

        /// <summary>
        /// Converts the passed value to the MAP config representation.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A string to be used in the MAP config</returns>
        public static string ConvertToConfigString(HolidayUsageTypes value)
        {
            // The config tokens "Except" and "Only" are case-sensitive and are not localized.
            switch (value)
            {
                case HolidayUsageTypes.ExceptOn: return "Except";
                case HolidayUsageTypes.OnlyOn: return "Only";
                default: return "Except";
            }
        }

        /// <summary>
        /// Converts the passed value from the config string to the HolidayUsageTypes value.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A HolidayUsageTypes value</returns>
        public static HolidayUsageTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "Except": return HolidayUsageTypes.ExceptOn;
                case "Only": return HolidayUsageTypes.OnlyOn;
                // An unknown or null token reads as ExceptOn.
                default: return Domain.HolidayUsageTypes.ExceptOn;
            }
        }
    }

    internal class HolidayUsageConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(HolidayUsageOptions); }
        }
    }

    #endregion HolidayUsage

    #region ScheduledActionsWeekday

    public class ScheduledActionsWeekdayOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((ScheduledActionsWeekdayTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(ScheduledActionsWeekdayTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(ScheduledActionsWeekdayTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the ScheduledActionsWeekdayTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static ScheduledActionsWeekdayTypes ConvertFromString(string value)
        {
            // Unmatched text yields None.
            return (ScheduledActionsWeekdayTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.ScheduledActionsWeekdayOptions), ScheduledActionsWeekdayTypes.None);
        }

    }

    internal class ScheduledActionsWeekdayConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(ScheduledActionsWeekdayOptions); }
        }
    }

    #endregion ScheduledActionsWeekday

    #region ScheduleFrequencyOptions

    public class ScheduleFrequencyOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((ScheduleFrequencyTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(ScheduleFrequencyTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(ScheduleFrequencyTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the ScheduleFrequencyTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static ScheduleFrequencyTypes ConvertFromString(string value)
        {
            // Unmatched text yields OneTime.
            return (ScheduleFrequencyTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.ScheduleFrequencyOptions), ScheduleFrequencyTypes.OneTime);
        }
    }

    internal class ScheduleFrequencyConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(ScheduleFrequencyOptions); }
        }
    }

    #endregion ScheduleFrequencyOptions

    #region CpaToAllAreaDisarmingRelationshipOptions

    public class CpaToAllAreaDisarmingRelationshipOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((CpaToAllAreaDisarmingRelationshipTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(CpaToAllAreaDisarmingRelationshipTypes);
        }

        #endregion IEnumConverter Members

        #region Private Constants

        /// <summary>
        /// Shared by both config mappings so that writing a value and reading it back use the same
        /// token.
        /// </summary>
        private const string NONE = "NONE";
        private const string MANUAL = "MANUAL";

        #endregion Private Constants

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(CpaToAllAreaDisarmingRelationshipTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the CpaToAllAreaDisarmingRelationshipTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static CpaToAllAreaDisarmingRelationshipTypes ConvertFromString(string value)
        {
            // Unmatched text yields None.
            return (CpaToAllAreaDisarmingRelationshipTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.CpaToAllAreaDisarmingRelationshipOptions), CpaToAllAreaDisarmingRelationshipTypes.None);
        }

        /// <summary>
        /// Converts the passed value to the MAP config representation.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A string to be used in the MAP config</returns>
        public static string ConvertToConfigString(CpaToAllAreaDisarmingRelationshipTypes value)
        {
            switch (value)
            {
                case CpaToAllAreaDisarmingRelationshipTypes.None: return NONE;
                case CpaToAllAreaDisarmingRelationshipTypes.Manual: return MANUAL;
                // Values with no case are written as NONE.
                default: return NONE;
            }
        }

        /// <summary>
        /// Converts the passed value from the config string to the CpaToAllAreaDisarmingRelationshipTypes value.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A CpaToAllAreaDisarmingRelationshipTypes value</returns>
        public static CpaToAllAreaDisarmingRelationshipTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case NONE: return CpaToAllAreaDisarmingRelationshipTypes.None;
                case MANUAL: return CpaToAllAreaDisarmingRelationshipTypes.Manual;
                // An unknown or null token reads as None.
                default: return Domain.CpaToAllAreaDisarmingRelationshipTypes.None;
            }
        }
    }

    /// <summary>
    /// Drop-down that limits the disarm relationship when any area already depends on the CPA being
    /// disarmed.
    /// </summary>
    internal class CpaToAllAreaDisarmingRelationshipConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(CpaToAllAreaDisarmingRelationshipOptions); }
        }

        #region DropDownConverter Members

        /// <summary>
        /// Returns the collection of disarming relationship values.
        /// </summary>
        /// <param name="context">The type descriptor context</param>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection values = null;

            // Reads the current panel from the session and not from context, so
            // ValmemexSession.CurrentPanel and its area list must be set whenever this drop-down opens.
            if (ValmemexSession.CurrentPanel.AreaListPP.Exists(area => area.CanDisarmOnlyIfCpaDisarmed))
            {
                IEnumConverter iec = Activator.CreateInstance(ConverterType) as IEnumConverter;
                // When any area can only disarm after the CPA disarms, only None is offered. This
                // prevents a relationship that goes both ways.
                values = new StandardValuesCollection(new List<string>() { iec.ToString(CpaToAllAreaDisarmingRelationshipTypes.None) });
            }
            else
            {
                values = base.GetStandardValues(context);
            }

            return values;
        }

        #endregion DropDownConverter Members
    }

    #endregion CpaToAllAreaDisarmingRelationshipOptions

    #region TimeUnitTypeOption

    public class TimeUnitOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return ConvertToString((TimeUnitTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(TimeUnitTypes);
        }

        #endregion IEnumConverter Members

        /// <summary>
        /// Converts the passed value to a localized string.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static string ConvertToString(TimeUnitTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts the passed value to the TimeUnitTypes value.
        /// </summary>
        /// <param name="value">The value to be converted</param>
        public static TimeUnitTypes ConvertFromString(string value)
        {
            // Unmatched text yields Minutes.
            return (TimeUnitTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(Domain.TimeUnitOptions), TimeUnitTypes.Minutes);
        }

    }

    internal class TimeUnitConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(TimeUnitOptions); }
        }
    }

#endregion TimeUnitTypeOption

}
