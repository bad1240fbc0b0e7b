using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// The options for point entry delay types.
    /// </summary>
    public class PointEntryDelayOptions : IEnumConverter
    {
        #region IEnumConverter Implementations
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>String value that is converted from the given value.</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the value is not a PointEntryDelayTypes enum.
            return ConvertToString((PointEntryDelayTypes)value);
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Enum variable that converted from the given string.</returns>
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the Enum type that it is converting from/to.
        /// </summary>
        /// <returns>The type of the converting Enum.</returns>
        public Type GetConvertingType()
        {
            return typeof(PointEntryDelayTypes);
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>String value that is converted from the given value.</returns>
        public static string ConvertToString(PointEntryDelayTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>PointEntryDelayTypes variable that converted from the given string.</returns>
        public static PointEntryDelayTypes ConvertFromString(string value)
        {
            // Unrecognised display text falls back to None.
            return (PointEntryDelayTypes)GlobalizedResourceManager.GetEnumFromString(value,
                typeof(PointEntryDelayOptions), PointEntryDelayTypes.None);
        }

        /// <summary>
        /// Converts the given enumeration into its corresponding string value.
        /// </summary>
        /// <param name="value">The enumeration value.</param>
        /// <returns>A string that corresponds to the given enumeration value.</returns>
        public static string ConvertToConfigString(PointEntryDelayTypes value)
        {
            // Must stay the inverse of ConvertFromConfigString. Unlisted values are written as the
            // None key.
            switch (value)
            {
                case PointEntryDelayTypes.None:
                    return LCDConfigStrings.ENTRY_TYPE_NONE;

                case PointEntryDelayTypes.Delay1:
                    return LCDConfigStrings.ENTRY_TYPE_DELAY_1;

                case PointEntryDelayTypes.Delay2:
                    return LCDConfigStrings.ENTRY_TYPE_DELAY_2;

                case PointEntryDelayTypes.Follower:
                    return LCDConfigStrings.ENTRY_TYPE_FOLLOWER;

                default:
                    return LCDConfigStrings.ENTRY_TYPE_NONE;
            }
        }

        /// <summary>
        /// Converts the given string value into its corresponding PointEntryDelayTypes enumeration.
        /// </summary>
        /// <param name="value">The string value.</param>
        /// <returns>An PointEntryDelayTypes enumeration type that corresponds to the given string.</returns>
        public static PointEntryDelayTypes ConvertFromConfigString(string value)
        {
            // A null or unknown key loads as None.
            switch (value)
            {
                case LCDConfigStrings.ENTRY_TYPE_NONE:
                    return PointEntryDelayTypes.None;

                case LCDConfigStrings.ENTRY_TYPE_DELAY_1:
                    return PointEntryDelayTypes.Delay1;

                case LCDConfigStrings.ENTRY_TYPE_DELAY_2:
                    return PointEntryDelayTypes.Delay2;

                case LCDConfigStrings.ENTRY_TYPE_FOLLOWER:
                    return PointEntryDelayTypes.Follower;

                default:
                    return PointEntryDelayTypes.None;
            }
        }

        #endregion
    }

    /// <summary>
    /// Summary description for PointEntryDelayConverter.
    /// </summary>
    internal class PointEntryDelayConverter : DropDownConverter
    {
        /// <summary>
        /// Gets the type of the options converter
        /// </summary>
        public override Type ConverterType
        {
            get { return typeof(PointEntryDelayOptions); }
        }

        /// <summary>
        /// Returns the values that can be selected within the property grid.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection values = null;
            // context is dereferenced without a check, so a null context throws here. A non-point
            // instance yields null values.
            PointDevice pointInstance = context.Instance as PointDevice;
            if (pointInstance != null)
            {
                // A fresh options instance lets the point turn its supported entry types into
                // display strings.
                IEnumConverter converter = Activator.CreateInstance(ConverterType) as IEnumConverter;

                values = new TypeConverter.StandardValuesCollection(
                                pointInstance.GetSupportedEntryEnumerationStrings(converter));
            }
            return values;
        }
    }

    /// <summary>
    /// Options for point exit delay types
    /// </summary>
    public class PointExitDelayOptions : IEnumConverter
    {
        #region IEnumConverter Implementations
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>String value that is converted from the given value.</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the value is not a PointExitDelayTypes enum.
            return ConvertToString((PointExitDelayTypes)value);
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Enum variable that converted from the given string.</returns>
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the Enum type that it is converting from/to.
        /// </summary>
        /// <returns>The type of the converting Enum.</returns>
        public Type GetConvertingType()
        {
            return typeof(PointExitDelayTypes);
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>String value that is converted from the given value.</returns>
        public static string ConvertToString(PointExitDelayTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>PointExitDelayTypes variable that converted from the given string.</returns>
        public static PointExitDelayTypes ConvertFromString(string value)
        {
            // Unrecognised display text falls back to None.
            return (PointExitDelayTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(PointExitDelayOptions), PointExitDelayTypes.None);
        }

        /// <summary>
        /// Converts the given enumeration into its corresponding string value.
        /// </summary>
        /// <param name="value">The enumeration value.</param>
        /// <returns>A string that corresponds to the given enumeration value.</returns>
        public static string ConvertToConfigString(PointExitDelayTypes value)
        {
            // Must stay the inverse of ConvertFromConfigString. Unlisted values are written as the
            // None key.
            switch (value)
            {
                case PointExitDelayTypes.None:
                    return LCDConfigStrings.EXIT_TYPE_NONE;

                case PointExitDelayTypes.Initial:
                    return LCDConfigStrings.EXIT_TYPE_DELAY_INITIAL;

                case PointExitDelayTypes.Follower:
                    return LCDConfigStrings.EXIT_TYPE_DELAY_FOLLOWER;

                case PointExitDelayTypes.Exit:
                    return LCDConfigStrings.EXIT_TYPE_DELAY_EXIT;

                case PointExitDelayTypes.Interrupt:
                    return LCDConfigStrings.EXIT_TYPE_DELAY_INTERRUPT;

                case PointExitDelayTypes.Restart:
                    return LCDConfigStrings.EXIT_TYPE_DELAY_RESTART;

                default:
                    return LCDConfigStrings.EXIT_TYPE_NONE;
            }
        }

        /// <summary>
        /// Converts the given string value into its corresponding PointExitDelayTypes enumeration.
        /// </summary>
        /// <param name="value">The string value.</param>
        /// <returns>An PointExitDelayTypes enumeration type that corresponds to the given string.</returns>
        public static PointExitDelayTypes ConvertFromConfigString(string value)
        {
            // A null or unknown key loads as None.
            switch (value)
            {
                case LCDConfigStrings.EXIT_TYPE_NONE:
                    return PointExitDelayTypes.None;

                case LCDConfigStrings.EXIT_TYPE_DELAY_INITIAL:
                    return PointExitDelayTypes.Initial;

                case LCDConfigStrings.EXIT_TYPE_DELAY_FOLLOWER:
                    return PointExitDelayTypes.Follower;

                case LCDConfigStrings.EXIT_TYPE_DELAY_EXIT:
                    return PointExitDelayTypes.Exit;

                case LCDConfigStrings.EXIT_TYPE_DELAY_INTERRUPT:
                    return PointExitDelayTypes.Interrupt;

                case LCDConfigStrings.EXIT_TYPE_DELAY_RESTART:
                    return PointExitDelayTypes.Restart;

                default:
                    return PointExitDelayTypes.None;
            }
        }
        #endregion
    }

    /// <summary>
    /// Summary description for PointExitDelayConverter.
    /// </summary>
    internal class PointExitDelayConverter : DropDownConverter
    {
        /// <summary>
        /// Gets the type of the options converter
        /// </summary>
        public override Type ConverterType
        {
            get { return typeof(PointExitDelayOptions); }
        }

        /// <summary>
        /// Returns the values that can be selected within the property grid.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection values = null;
            // context is dereferenced without a check. An instance that is not a point returns
            // null.
            PointDevice pointInstance = context.Instance as PointDevice;
            if (pointInstance != null)
            {
                // The point builds the list of display strings through this converter.
                IEnumConverter converter = Activator.CreateInstance(ConverterType) as IEnumConverter;

                values = new TypeConverter.StandardValuesCollection(
                                pointInstance.GetSupportedExitEnumerationStrings(converter));
            }
            return values;
        }
    }

    /// <summary>
    /// Converter for walk-test categories. Unlike the other option classes, every fallback here
    /// goes to Invalid rather than to an off or none value.
    /// </summary>
    public class PointWalktestCategoryOptions:IEnumConverter
    {
        #region IEnumConverter Members

        public string ToString(Enum value)
        {
            return PointWalktestCategoryOptions.ConvertToString((PointWalktestCategoryTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(PointWalktestCategoryTypes);
        }

        public static string ConvertToString(PointWalktestCategoryTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);

        }
        public static PointWalktestCategoryTypes ConvertFromString(string value)
        {
            // Unrecognised display text becomes Invalid.
            return (PointWalktestCategoryTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(PointWalktestCategoryOptions), PointWalktestCategoryTypes.Invalid);
        }

        /// <summary>
        /// Invalid has its own key, and unlisted values are also written as that key.
        /// </summary>
        public static string ConvertToConfigString(PointWalktestCategoryTypes value)
        {
            switch (value)
            {
                case PointWalktestCategoryTypes.DoNotTest:
                    return LCDConfigStrings.WALKTEST_CATEGORY_DO_NOT_TEST;

                case PointWalktestCategoryTypes.Standard:
                    return LCDConfigStrings.WALKTEST_CATEGORY_STANDARD;

                case PointWalktestCategoryTypes.Automatic:
                    return LCDConfigStrings.WALKTEST_CATEGORY_AUTOMATIC;

                case PointWalktestCategoryTypes.Invalid:
                    return LCDConfigStrings.WALKTEST_CATEGORY_INVALID;

                default:
                    return LCDConfigStrings.WALKTEST_CATEGORY_INVALID;
            }
        }

        /// <summary>
        /// Converts the given string value into its corresponding PointWalktestCategoryTypes enumeration.
        /// </summary>
        /// <param name="value">The string value.</param>
        /// <returns>An PointWalktestCategoryTypes enumeration type that corresponds to the given string.</returns>
        public static PointWalktestCategoryTypes ConvertFromConfigString(string value)
        {
            // Unknown or null keys load as Invalid, matching the fallback used when writing.
            switch (value)
            {
                case LCDConfigStrings.WALKTEST_CATEGORY_DO_NOT_TEST:
                    return PointWalktestCategoryTypes.DoNotTest;

                case LCDConfigStrings.WALKTEST_CATEGORY_STANDARD:
                    return PointWalktestCategoryTypes.Standard;

                case LCDConfigStrings.WALKTEST_CATEGORY_AUTOMATIC:
                    return PointWalktestCategoryTypes.Automatic;

                case LCDConfigStrings.WALKTEST_CATEGORY_INVALID:
                    return PointWalktestCategoryTypes.Invalid;

                default:
                    return PointWalktestCategoryTypes.Invalid;
            }
        }


        #endregion
    }
}
