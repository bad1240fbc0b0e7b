/*
 * Tells the drop-down grid converter that the values it lists come from AllowedDisallowedOptions.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines the AllowedDisallowedConverter class.
    /// </summary>
    internal class AllowedDisallowedConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(AllowedDisallowedOptions); }
        }
    }
}
