using System.Globalization;
using System.Linq;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Checks on numbers typed as text (passcodes, times in seconds).
    /// </summary>
    public static class Number
    {
        /// <summary>
        /// Tells whether the text is made of digits only, of any length (e.g. a PIN longer than an int holds).
        /// </summary>
        public static bool IsNumber(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// Tells whether the text is a whole number within min and max (both included).
        /// </summary>
        public static bool IsValid(string value, int min, int max)
        {
            long number;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) && number >= min && number <= max;
        }
    }
}
