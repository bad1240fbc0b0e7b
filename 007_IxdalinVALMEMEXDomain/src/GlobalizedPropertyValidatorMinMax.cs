/*
 * Localizes the failure text of the grid's min/max range validator. Check reuses the base
 * comparison and, only when that fails, rewrites the static Message that every
 * PropertyValidatorBase validator shares.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class GlobalizedPropertyValidatorMinMax : PropertyValidatorMinMax
    {
        public GlobalizedPropertyValidatorMinMax(IComparable min, IComparable max) : base(min, max)
        {
        }

        public GlobalizedPropertyValidatorMinMax(PropertyEnumerator propEnum, IComparable min, IComparable max) : base(min, max)
        {
        }

        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            bool returnResult = base.Check(propEnum, value, modify);
            if (!returnResult)
            {
                // The resource string receives the rejected value, the property's display name,
                // Min and Max as arguments 0 to 3.
                PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("MinMaxException"), value, propEnum.Property.DisplayName, Min, Max);
            }
            return returnResult;
        }
    }
}
