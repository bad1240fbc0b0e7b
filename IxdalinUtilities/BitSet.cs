using System.Collections.Generic;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Converts between a list of flags and the number whose bits they are (entry 0 is bit 0).
    /// </summary>
    public static class BitSet
    {
        /// <summary>
        /// Builds the number from the flags; entry i sets bit i.
        /// </summary>
        public static int BitSetToDecimal(List<bool> bitSet)
        {
            int value = 0;

            for (int i = 0; i < bitSet.Count; i++)
            {
                if (bitSet[i])
                {
                    value |= 1 << i;
                }
            }

            return value;
        }

        /// <summary>
        /// Splits a number into the given count of flags; entry i is bit i.
        /// </summary>
        public static List<bool> DecimalToBitSet(int value, int count)
        {
            List<bool> bitSet = new List<bool>(count);

            for (int i = 0; i < count; i++)
            {
                bitSet.Add((value & (1 << i)) != 0);
            }

            return bitSet;
        }
    }
}
