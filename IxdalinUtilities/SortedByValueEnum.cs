using System;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Enum values in numeric order (negative values first), independent of the declaration order.
    /// </summary>
    public static class SortedByValueEnum
    {
        /// <summary>
        /// Gets the values of an enum type sorted by their numeric value.
        /// </summary>
        /// <param name="enumType">The enum type.</param>
        /// <returns>The values, smallest first.</returns>
        public static Array GetValues(Type enumType)
        {
            Array values = Enum.GetValues(enumType);
            decimal[] keys = new decimal[values.Length];

            for (int i = 0; i < values.Length; i++)
            {
                keys[i] = System.Convert.ToDecimal(values.GetValue(i));
            }

            Array.Sort(keys, values);
            return values;
        }
    }
}
