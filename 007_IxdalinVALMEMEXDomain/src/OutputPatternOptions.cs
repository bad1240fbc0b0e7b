/*
 * Converts OutputPatternTypes values to and from two text forms: localized display text through
 * GlobalizedResourceManager, and configuration tokens, most taken from LCDConfigStrings and a few
 * written inline. The two config switches are mirror images, so a value written by
 * ConvertToConfigString reads back to the same member, and anything unmatched becomes Off in
 * either direction. OutputPatternConverter builds the property grid drop-down. It finds the owning
 * OutputDevice directly, through an OutputFunction's collection, or through the grid's Tag, and
 * lists only that device's supported patterns. For an OutputAction it asks for the OutputOn or
 * OutputOff pattern list instead.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Options for output pattern types
    /// </summary>
    public class OutputPatternOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted String</returns>
        public string ToString(Enum value)
        {
            // The property grid calls this interface member with a boxed Enum. The cast expects an
            // OutputPatternTypes value, and the static helper does the actual lookup.
            return ConvertToString((OutputPatternTypes)value);
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted Enum</returns>
        public Enum FromString(string value)
        {
            // The result is boxed back to Enum. Text that is not recognized comes back as Off,
            // because of the default passed in ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the Enum type that it is converting from/to.
        /// </summary>
        /// <returns>Type</returns>
        public Type GetConvertingType()
        {
            // Tells the caller which enum this converter handles, so it can pair the
            // IEnumConverter with properties of type OutputPatternTypes.
            return typeof(OutputPatternTypes);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted string</returns>
        public static string ConvertToString(OutputPatternTypes value)
        {
            // The display text comes from resources keyed by the enum value. The drop-down shows
            // this text, and ConvertFromString must accept the same text back.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted OutputPatternTypes</returns>
        public static OutputPatternTypes ConvertFromString(string value)
        {
            // Off is passed as the default, the same fallback that ConvertFromConfigString uses
            // for unknown tokens. A pattern read from the grid and one read from the configuration
            // therefore fail the same way.
            return (OutputPatternTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(OutputPatternOptions), OutputPatternTypes.Off);
        }

        /// <summary>
        /// Converts to config string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted String</returns>
        public static string ConvertToConfigString(OutputPatternTypes value)
        {
            // Each member maps to exactly one token. A member with no case, including an integer
            // cast to the enum that names no member, reaches default and is written as the Off
            // token, so it reads back as Off.
            switch (value)
            {
                case OutputPatternTypes.ChimeOnce:
                    return LCDConfigStrings.OUTPUT_PATTERN_CHIME_ONCE;

                case OutputPatternTypes.ChimeRepeat:
                    return LCDConfigStrings.OUTPUT_PATTERN_CHIME_REPEAT;

                case OutputPatternTypes.EntryDelay:
                    return LCDConfigStrings.OUTPUT_PATTERN_ENTRY_DELAY;

                case OutputPatternTypes.ExitDelayFinal:
                    return LCDConfigStrings.OUTPUT_PATTERN_EXIT_DELAY_FINAL;

                case OutputPatternTypes.ExitDelayStart:
                    return LCDConfigStrings.OUTPUT_PATTERN_EXIT_DELAY_START;

                case OutputPatternTypes.IntrusionAlarm:
                    return LCDConfigStrings.OUTPUT_PATTERN_INTRUSION_ALARM;

                case OutputPatternTypes.IntrusionSupervisory:
                    return LCDConfigStrings.OUTPUT_PATTERN_INTRUSION_SUPERVISORY;

                case OutputPatternTypes.IntrusionTrouble:
                    return LCDConfigStrings.OUTPUT_PATTERN_INTRUSION_TROUBLE;

                case OutputPatternTypes.LedFast:
                    return LCDConfigStrings.OUTPUT_PATTERN_LED_FAST;

                case OutputPatternTypes.LedMedium:
                    return LCDConfigStrings.OUTPUT_PATTERN_LED_MEDIUM;

                case OutputPatternTypes.LedSlow:
                    return LCDConfigStrings.OUTPUT_PATTERN_LED_SLOW;

                case OutputPatternTypes.Off:
                    return LCDConfigStrings.OUTPUT_PATTERN_OFF;

                // Pulsed1 to Pulsed4 use inline literals rather than LCDConfigStrings constants.
                // The same literals appear in ConvertFromConfigString, and both places must change
                // together or these four values stop round-tripping.
                case OutputPatternTypes.Pulsed1:
                    return "OUTPUT_PATTERN_PULSED1";

                case OutputPatternTypes.Pulsed2:
                    return "OUTPUT_PATTERN_PULSED2";

                case OutputPatternTypes.Pulsed3:
                    return "OUTPUT_PATTERN_PULSED3";

                case OutputPatternTypes.Pulsed4:
                    return "OUTPUT_PATTERN_PULSED4";

                // The enum name and the constant name differ here: QuarterSecPulse is written with
                // the 250MSEC constant. Searching by one name will not find the other.
                case OutputPatternTypes.QuarterSecPulse:
                    return LCDConfigStrings.OUTPUT_PATTERN_250MSEC_PULSE;

                case OutputPatternTypes.Steady:
                    return LCDConfigStrings.OUTPUT_PATTERN_STEADY;

                case OutputPatternTypes.SystemTrouble:
                    return LCDConfigStrings.OUTPUT_PATTERN_SYSTEM_TROUBLE;

                // From here on, the members follow the upper-case naming of their config
                // constants, except that CONT_BS5839 and the other cases keep a one-to-one mapping
                // with the reverse switch below.
                case OutputPatternTypes.DIN33404:
                    return LCDConfigStrings.OUTPUT_PATTERN_DIN33404;

                case OutputPatternTypes.SWEEP_50HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_SWEEP_50HZ;

                case OutputPatternTypes.SWEEP_7HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_SWEEP_7HZ;

                case OutputPatternTypes.FASTSWEEP:
                    return LCDConfigStrings.OUTPUT_PATTERN_FASTSWEEP;

                case OutputPatternTypes.BACKUP_ALARM:
                    return LCDConfigStrings.OUTPUT_PATTERN_BACKUP_ALARM;

                case OutputPatternTypes.INT_BS5839:
                    return LCDConfigStrings.OUTPUT_PATTERN_INT_BS5839;

                case OutputPatternTypes.ALT_BS5839:
                    return LCDConfigStrings.OUTPUT_PATTERN_ALT_BS5839;

                case OutputPatternTypes.CONT_BS5839:
                    return LCDConfigStrings.OUTPUT_PATTERN_CONT_BS5839;

                case OutputPatternTypes.ALT_BS5839_2HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_ALT_BS5839_2HZ;

                case OutputPatternTypes.INT_970HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_INT_970HZ;

                case OutputPatternTypes.INT_2900HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_INT_2900HZ;

                case OutputPatternTypes.INT_1000HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_INT_1000HZ;

                case OutputPatternTypes.MED_SWEEP:
                    return LCDConfigStrings.OUTPUT_PATTERN_MED_SWEEP;

                case OutputPatternTypes.ALT_UK_MRKT:
                    return LCDConfigStrings.OUTPUT_PATTERN_ALT_UK_MRKT;

                case OutputPatternTypes.INT_UK_MRKT:
                    return LCDConfigStrings.OUTPUT_PATTERN_INT_UK_MRKT;

                case OutputPatternTypes.INT_BACKUP:
                    return LCDConfigStrings.OUTPUT_PATTERN_INT_BACKUP;

                case OutputPatternTypes.ALT_2HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_ALT_2HZ;

                case OutputPatternTypes.SWP_1HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_SWP_1HZ;

                case OutputPatternTypes.SWP_10HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_SWP_10HZ;

                case OutputPatternTypes.SLOW_WHOOP:
                    return LCDConfigStrings.OUTPUT_PATTERN_SLOW_WHOOP;

                case OutputPatternTypes.CNT_2900:
                    return LCDConfigStrings.OUTPUT_PATTERN_CNT_2900;

                case OutputPatternTypes.FASTSWEEP_50HZ:
                    return LCDConfigStrings.OUTPUT_PATTERN_FASTSWEEP_50HZ;

                case OutputPatternTypes.FRENCH_FIRE:
                    return LCDConfigStrings.OUTPUT_PATTERN_FRENCH_FIRE;

                case OutputPatternTypes.HOLLAND:
                    return LCDConfigStrings.OUTPUT_PATTERN_HOLLAND;

                case OutputPatternTypes.PELICAN:
                    return LCDConfigStrings.OUTPUT_PATTERN_PELICAN;

                case OutputPatternTypes.CNT_SWEDISH:
                    return LCDConfigStrings.OUTPUT_PATTERN_CNT_SWEDISH;

                case OutputPatternTypes.INT_SWEDISH:
                    return LCDConfigStrings.OUTPUT_PATTERN_INT_SWEDISH;

                case OutputPatternTypes.INT_SWEDISH_031711:
                    return LCDConfigStrings.OUTPUT_PATTERN_INT_SWEDISH_031711;

                // These last four cases have no blank lines between them but behave the same as
                // the earlier ones. A new pattern needs a case here and a matching case in
                // ConvertFromConfigString.
                case OutputPatternTypes.US_3TONE:
                    return LCDConfigStrings.OUTPUT_PATTERN_US_3TONE;
                case OutputPatternTypes.US_LFPATTERN:
                    return LCDConfigStrings.OUTPUT_PATTERN_US_LFPATTERN;
                case OutputPatternTypes.US_3HILO:
                    return LCDConfigStrings.OUTPUT_PATTERN_US_3HILO;
                case OutputPatternTypes.THYSSEN_KRUPP:
                    return LCDConfigStrings.OUTPUT_PATTERN_THYSSEN_KRUPP;

                // This default does not throw, so a missing case only shows up as an output
                // silently configured Off.
                default:
                    return LCDConfigStrings.OUTPUT_PATTERN_OFF;
            }
        }

        /// <summary>
        /// Converts from config string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted OutputPatternTypes</returns>
        public static OutputPatternTypes ConvertFromConfigString(string value)
        {
            // C# requires each case label to be a compile-time constant, so every LCDConfigStrings
            // member used here must be const. Two constants with the same text would not compile.
            // Matching is exact and case-sensitive, and a null string matches no case and goes to
            // default.
            switch (value)
            {
                case LCDConfigStrings.OUTPUT_PATTERN_CHIME_ONCE:
                    return OutputPatternTypes.ChimeOnce;

                case LCDConfigStrings.OUTPUT_PATTERN_CHIME_REPEAT:
                    return OutputPatternTypes.ChimeRepeat;

                case LCDConfigStrings.OUTPUT_PATTERN_ENTRY_DELAY:
                    return OutputPatternTypes.EntryDelay;

                case LCDConfigStrings.OUTPUT_PATTERN_EXIT_DELAY_FINAL:
                    return OutputPatternTypes.ExitDelayFinal;

                case LCDConfigStrings.OUTPUT_PATTERN_EXIT_DELAY_START:
                    return OutputPatternTypes.ExitDelayStart;

                case LCDConfigStrings.OUTPUT_PATTERN_INTRUSION_ALARM:
                    return OutputPatternTypes.IntrusionAlarm;

                case LCDConfigStrings.OUTPUT_PATTERN_INTRUSION_SUPERVISORY:
                    return OutputPatternTypes.IntrusionSupervisory;

                case LCDConfigStrings.OUTPUT_PATTERN_INTRUSION_TROUBLE:
                    return OutputPatternTypes.IntrusionTrouble;

                case LCDConfigStrings.OUTPUT_PATTERN_LED_FAST:
                    return OutputPatternTypes.LedFast;

                case LCDConfigStrings.OUTPUT_PATTERN_LED_MEDIUM:
                    return OutputPatternTypes.LedMedium;

                case LCDConfigStrings.OUTPUT_PATTERN_LED_SLOW:
                    return OutputPatternTypes.LedSlow;

                case LCDConfigStrings.OUTPUT_PATTERN_OFF:
                    return OutputPatternTypes.Off;

                // These literals must equal the ones returned for Pulsed1 to Pulsed4 in
                // ConvertToConfigString.
                case "OUTPUT_PATTERN_PULSED1":
                    return OutputPatternTypes.Pulsed1;

                case "OUTPUT_PATTERN_PULSED2":
                    return OutputPatternTypes.Pulsed2;

                case "OUTPUT_PATTERN_PULSED3":
                    return OutputPatternTypes.Pulsed3;

                case "OUTPUT_PATTERN_PULSED4":
                    return OutputPatternTypes.Pulsed4;

                // This is the reverse of the QuarterSecPulse case above: the 250MSEC token reads
                // back as QuarterSecPulse.
                case LCDConfigStrings.OUTPUT_PATTERN_250MSEC_PULSE:
                    return OutputPatternTypes.QuarterSecPulse;

                case LCDConfigStrings.OUTPUT_PATTERN_STEADY:
                    return OutputPatternTypes.Steady;

                case LCDConfigStrings.OUTPUT_PATTERN_SYSTEM_TROUBLE:
                    return OutputPatternTypes.SystemTrouble;

                case LCDConfigStrings.OUTPUT_PATTERN_DIN33404:
                    return OutputPatternTypes.DIN33404;

                case LCDConfigStrings.OUTPUT_PATTERN_SWEEP_50HZ:
                    return OutputPatternTypes.SWEEP_50HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_SWEEP_7HZ:
                    return OutputPatternTypes.SWEEP_7HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_FASTSWEEP:
                    return OutputPatternTypes.FASTSWEEP;

                case LCDConfigStrings.OUTPUT_PATTERN_BACKUP_ALARM:
                    return OutputPatternTypes.BACKUP_ALARM;

                case LCDConfigStrings.OUTPUT_PATTERN_INT_BS5839:
                    return OutputPatternTypes.INT_BS5839;

                case LCDConfigStrings.OUTPUT_PATTERN_ALT_BS5839:
                    return OutputPatternTypes.ALT_BS5839;

                case LCDConfigStrings.OUTPUT_PATTERN_CONT_BS5839:
                    return OutputPatternTypes.CONT_BS5839;

                case LCDConfigStrings.OUTPUT_PATTERN_ALT_BS5839_2HZ:
                    return OutputPatternTypes.ALT_BS5839_2HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_INT_970HZ:
                    return OutputPatternTypes.INT_970HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_INT_2900HZ:
                    return OutputPatternTypes.INT_2900HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_INT_1000HZ:
                    return OutputPatternTypes.INT_1000HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_MED_SWEEP:
                    return OutputPatternTypes.MED_SWEEP;

                case LCDConfigStrings.OUTPUT_PATTERN_ALT_UK_MRKT:
                    return OutputPatternTypes.ALT_UK_MRKT;

                case LCDConfigStrings.OUTPUT_PATTERN_INT_UK_MRKT:
                    return OutputPatternTypes.INT_UK_MRKT;

                case LCDConfigStrings.OUTPUT_PATTERN_INT_BACKUP:
                    return OutputPatternTypes.INT_BACKUP;

                case LCDConfigStrings.OUTPUT_PATTERN_ALT_2HZ:
                    return OutputPatternTypes.ALT_2HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_SWP_1HZ:
                    return OutputPatternTypes.SWP_1HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_SWP_10HZ:
                    return OutputPatternTypes.SWP_10HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_SLOW_WHOOP:
                    return OutputPatternTypes.SLOW_WHOOP;

                case LCDConfigStrings.OUTPUT_PATTERN_CNT_2900:
                    return OutputPatternTypes.CNT_2900;

                case LCDConfigStrings.OUTPUT_PATTERN_FASTSWEEP_50HZ:
                    return OutputPatternTypes.FASTSWEEP_50HZ;

                case LCDConfigStrings.OUTPUT_PATTERN_FRENCH_FIRE:
                    return OutputPatternTypes.FRENCH_FIRE;

                case LCDConfigStrings.OUTPUT_PATTERN_HOLLAND:
                    return OutputPatternTypes.HOLLAND;

                case LCDConfigStrings.OUTPUT_PATTERN_PELICAN:
                    return OutputPatternTypes.PELICAN;

                case LCDConfigStrings.OUTPUT_PATTERN_CNT_SWEDISH:
                    return OutputPatternTypes.CNT_SWEDISH;

                case LCDConfigStrings.OUTPUT_PATTERN_INT_SWEDISH:
                    return OutputPatternTypes.INT_SWEDISH;

                case LCDConfigStrings.OUTPUT_PATTERN_INT_SWEDISH_031711:
                    return OutputPatternTypes.INT_SWEDISH_031711;

                // These four cases mirror the last four cases of ConvertToConfigString.
                case LCDConfigStrings.OUTPUT_PATTERN_US_3TONE:
                    return OutputPatternTypes.US_3TONE;
                case LCDConfigStrings.OUTPUT_PATTERN_US_LFPATTERN:
                    return OutputPatternTypes.US_LFPATTERN;
                case LCDConfigStrings.OUTPUT_PATTERN_US_3HILO:
                    return OutputPatternTypes.US_3HILO;
                case LCDConfigStrings.OUTPUT_PATTERN_THYSSEN_KRUPP:
                    return OutputPatternTypes.THYSSEN_KRUPP;

                default:
                    // Any token this switch does not know, including an empty or null string,
                    // becomes Off without an error.
                    return OutputPatternTypes.Off;
            }
        }
        #endregion
    }
    #region class OutputPatternConverter

    /// <summary>
    /// Drop down converter for output patterns
    /// </summary>
    internal class OutputPatternConverter : DropDownConverter
    {
        /// <summary>
        /// Gets the type of the options converter
        /// </summary>
        public override Type ConverterType
        {
            // Names OutputPatternOptions as the options class behind this drop-down. The base
            // class's GetStandardValues, used below when there is no context, works from this
            // type.
            get { return typeof(OutputPatternOptions); }
        }

        /// <summary>
        /// Returns the values that can be selected within the property grid.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Values stays null unless one of the branches below fills it. For example, an
            // OutputFunction with no collection, or an OutputAction whose command is neither
            // OutputOn nor OutputOff, returns null rather than the base list.
            TypeConverter.StandardValuesCollection Values = null;

            // With no context there is no instance to restrict choices by, so the else branch
            // falls back to the base class's list.
            if (context != null)
            {
                OutputDevice output = null;
                // An output device being edited directly supplies its own pattern list.
                if (context.Instance is OutputDevice)
                {
                    output = context.Instance as OutputDevice;
                }
                else if (context.Instance is OutputFunction)
                {
                    // An OutputFunction has no pattern list of its own. The device is reached
                    // through the collection that owns the function.
                    OutputFunctionCollection collection = (context.Instance as OutputFunction).OutputFunctionCollection;
                    // if property grid is the propertyGrid of standard output function dialog
                    if ((collection == null) && (context is PropertyTypeDescriptorContext))
                    {
                        // A function that is not yet in a collection has a null collection. In a
                        // PropertyTypeDescriptorContext the grid's Tag may carry the collection
                        // instead; if the Tag holds some other object, the as cast yields null.
                        collection = ((context as PropertyTypeDescriptorContext).PropertyGrid.Tag as OutputFunctionCollection);
                    }
                    if (collection != null)
                    {
                        // Output can itself be null. In that case the OutputAction check below
                        // does not match an OutputFunction, and null is returned.
                        output = collection.Output;
                    }
                }
                if (output != null)
                {
                    // The choices are limited to what this output device reports it supports, so
                    // the grid never offers a pattern the device cannot drive.
                    Values = new TypeConverter.StandardValuesCollection(output.GetSupportedOutputPatternEnumerationStrings());
                }
                else
                {
                    // if the instance belongs to the output list point
                    OutputAction outputActionInstance = context.Instance as OutputAction;
                    // An OutputAction instance from an output list point is handled separately.
                    // The list depends on the action's command rather than on a device.
                    if (outputActionInstance != null)
                    {
                        // Turning an output on and off have separate supported lists. Both are
                        // computed from the action's OutputListPP.
                        if (outputActionInstance.Command == ActionCommandTypes.OutputOn)
                        {
                            Values = new TypeConverter.StandardValuesCollection(OutputAction.GetSupportedOutputPatternsForOutputOnAction(outputActionInstance.OutputListPP));
                        }
                        else if (outputActionInstance.Command == ActionCommandTypes.OutputOff)
                        {
                            // Any other command leaves Values null.
                            Values = new TypeConverter.StandardValuesCollection(OutputAction.GetSupportedOutputPatternsForOutputOffAction(outputActionInstance.OutputListPP));
                        }
                    }
                }
            }
            else
            {
                // This branch runs only for a null context; every non-null context goes through
                // the instance checks above.
                Values = base.GetStandardValues(context);
            }
            // Callers must accept a null result, which happens whenever the instance matched none
            // of the cases above.
            return Values;
        }
    }
    #endregion
}
