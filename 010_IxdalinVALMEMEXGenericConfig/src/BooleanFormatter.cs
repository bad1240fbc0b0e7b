/*
 * Formats a value that converts to bool by choosing the first or second "/"-separated part of the
 * format string, so with "On/Off" true gives "On". If conversion or splitting fails, it falls back
 * to the value's own formatting, or to empty text for null.
 */
using System;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class BooleanFormatter : ICustomFormatter, IFormatProvider
    {
        public string Format(string formatString, object arg, IFormatProvider formatProvider)
        {
            try
            {
                bool value = Convert.ToBoolean(arg);
                var format = formatString.Split('/');
                // This part is read before the choice is made, so a format with no "/" throws and
                // falls back even for true: with "Yes", true yields "True".
                var falseText = format[1];
                return value ? format[0] : falseText;
            }
            catch
            {
                if (arg is IFormattable && !string.IsNullOrEmpty(formatString))
                {
                    return ((IFormattable) arg).ToString(formatString, formatProvider);
                }
                return arg != null ? arg.ToString() : string.Empty;
            }
        }

        public object GetFormat(Type formatType)
        {
            return formatType == typeof (ICustomFormatter) ? this : null;
        }
    }
}
