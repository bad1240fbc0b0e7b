using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter class for <see cref="TimeZoneOptions"/>.
    /// </summary>
    internal class TimeZoneConverter : DropDownConverter
    {
        /// <summary>
        /// Implements DropDownConverter.ConverterType.
        /// </summary>
        public override Type ConverterType
        {
            // The drop-down lists the values that TimeZoneOptions provides for this property.
            get { return typeof(TimeZoneOptions); }
        }
    }
}
