// Stand-in for VisualHint SmartPropertyGrid (third-party): value validators named by PropertyValidatorAttribute.
using System;
using System.Globalization;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>Checks a value before the grid writes it; a failed check leaves its reason in Message.</summary>
    public abstract class PropertyValidatorBase
    {
        private static string s_Message = string.Empty;

        public static string Message
        {
            get { return s_Message; }
            set { s_Message = value ?? string.Empty; }
        }

        /// <summary>True when value may be written; modify lets the validator correct the value itself.</summary>
        public abstract bool Check(PropertyEnumerator propEnum, object value, bool modify);
    }

    /// <summary>Accepts values between Min and Max (inclusive), compared in the type of Min.</summary>
    public class PropertyValidatorMinMax : PropertyValidatorBase
    {
        public PropertyValidatorMinMax(IComparable min, IComparable max)
        {
            Min = min;
            Max = max;
        }

        public IComparable Min { get; }

        public IComparable Max { get; }

        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            if (value == null)
                return true;
            object converted;
            try
            {
                converted = Convert.ChangeType(value, Min.GetType(), CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                Message = string.Format("{0} is not a valid value.", value);
                return false;
            }
            if (Min.CompareTo(converted) > 0 || Max.CompareTo(converted) < 0)
            {
                Message = string.Format("{0} is outside {1}..{2}.", value, Min, Max);
                return false;
            }
            return true;
        }
    }
}
