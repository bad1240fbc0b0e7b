using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Options for output silent rule types
    /// </summary>
    public class OutputSilentRuleOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted String</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the value is not an OutputSilentRuleTypes enum.
            return ConvertToString((OutputSilentRuleTypes)value);
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted Enum</returns>
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the Enum type that it is converting from/to.
        /// </summary>
        /// <returns>Type</returns>
        public Type GetConvertingType()
        {
            return typeof(OutputSilentRuleTypes);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted string</returns>
        public static string ConvertToString(OutputSilentRuleTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted OutputSilentRuleTypes</returns>
        public static OutputSilentRuleTypes ConvertFromString(string value)
        {
            // Unrecognised display text falls back to Off.
            return (OutputSilentRuleTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(OutputSilentRuleOptions), OutputSilentRuleTypes.Off);
        }

        /// <summary>
        /// Converts to config string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted String</returns>
        public static string ConvertToConfigString(OutputSilentRuleTypes value)
        {
            // Must stay the inverse of ConvertFromConfigString. Unknown values are written as the
            // Off key.
            switch (value)
            {
                case OutputSilentRuleTypes.Off:
                    return LCDConfigStrings.SILENT_RULE_OFF;

                case OutputSilentRuleTypes.On:
                    return LCDConfigStrings.SILENT_RULE_ON;

                case OutputSilentRuleTypes.Inhibit:
                    return LCDConfigStrings.SILENT_RULE_INHIBIT;

                case OutputSilentRuleTypes.Ignore:
                    return LCDConfigStrings.SILENT_RULE_IGNORE;

                case OutputSilentRuleTypes.InhibitOffToOn:
                    return LCDConfigStrings.SILENT_RULE_INHIBIT_OFF_TO_ON;

                case OutputSilentRuleTypes.InhibitOnToOff:
                    return LCDConfigStrings.SILENT_RULE_INHIBIT_ON_TO_OFF;

                default:
                    return LCDConfigStrings.SILENT_RULE_OFF;
            }
        }

        /// <summary>
        /// Converts from config string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted OutputSilentRuleTypes</returns>
        public static OutputSilentRuleTypes ConvertFromConfigString(string value)
        {
            // A null or unknown key falls to default and loads as Off.
            switch (value)
            {
                case LCDConfigStrings.SILENT_RULE_OFF:
                    return OutputSilentRuleTypes.Off;

                case LCDConfigStrings.SILENT_RULE_ON:
                    return OutputSilentRuleTypes.On;

                case LCDConfigStrings.SILENT_RULE_INHIBIT:
                    return OutputSilentRuleTypes.Inhibit;

                case LCDConfigStrings.SILENT_RULE_IGNORE:
                    return OutputSilentRuleTypes.Ignore;

                case LCDConfigStrings.SILENT_RULE_INHIBIT_OFF_TO_ON:
                    return OutputSilentRuleTypes.InhibitOffToOn;

                case LCDConfigStrings.SILENT_RULE_INHIBIT_ON_TO_OFF:
                    return OutputSilentRuleTypes.InhibitOnToOff;

                default:
                    return OutputSilentRuleTypes.Off;
            }
        }
        #endregion
    }

    #region class OutputSilentRuleConverter

    /// <summary>
    /// Drop down converter for output silent rules
    /// </summary>
    internal class OutputSilentRuleConverter : DropDownConverter
    {
        /// <summary>
        /// Gets the type of the options converter
        /// </summary>
        public override Type ConverterType
        {
            get { return typeof(OutputSilentRuleOptions); }
        }

        /// <summary>
        /// Returns the values that can be selected within the property grid.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection
            GetStandardValues(ITypeDescriptorContext context)
        {
            //special handling for local keypad device, it only supports the rules 'off' and 'ignore'
            if (context.Instance is SystemKeypadDevice)
            {
                // The keypad list is built from display strings in a fixed order: Off, then
                // Ignore.
                List<string> list = new List<string>();
                list.Add(OutputSilentRuleOptions.ConvertToString(OutputSilentRuleTypes.Off));
                list.Add(OutputSilentRuleOptions.ConvertToString(OutputSilentRuleTypes.Ignore));

                // The created instance is discarded, so this line has no effect on the returned
                // list.
                Activator.CreateInstance(ConverterType);

                return new TypeConverter.StandardValuesCollection(list);
            }

            // Everything other than the keypad uses the base list. The check above reads
            // context.Instance, so it needs a non-null context.
            return base.GetStandardValues(context);
        }
    }

    #endregion

}
