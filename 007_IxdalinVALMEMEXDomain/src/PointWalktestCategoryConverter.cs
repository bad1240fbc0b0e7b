/*
 * Builds the drop-down choices for a walk test category property in the property grid, picking
 * them by the kind of object being edited. A point device supplies its own supported strings
 * through an enum converter made from ConverterType, while a key switch gets a fixed pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using VisualHint.SmartPropertyGrid;


namespace Ixdalin.VALMEMEX.Domain
{
    class PointWalktestCategoryConverter : DropDownConverter
    {
        public override Type ConverterType => typeof(PointWalktestCategoryOptions);

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection standardValues = null;

            if (context.Instance is PointDevice point)
            {
                // The converter is created from ConverterType on each call and handed to the
                // point, which turns its supported categories into display strings.
                var converter = Activator.CreateInstance(ConverterType) as IEnumConverter;
                standardValues = new StandardValuesCollection(point.GetSupportedWalkTestCategoryEnumerationStrings(converter));
            }

            // Key switches offer only DoNotTest and Standard; an instance of any other type leaves
            // the result null.
            if (context.Instance is KeySwitchDevice)
            {
                var converter = Activator.CreateInstance(ConverterType) as IEnumConverter;
                standardValues = new StandardValuesCollection(new List<string>
                {
                    converter.ToString(PointWalktestCategoryTypes.DoNotTest),
                    converter.ToString(PointWalktestCategoryTypes.Standard)
                });
            }

            return standardValues;
        }
    }
}
