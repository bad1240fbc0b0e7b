using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter class for <see cref="TimeZoneOptionsNew"/>.
    /// </summary>
    internal class TimeZoneConverterNew : DropDownConverter
    {
        /// <summary>
        /// Implements DropDownConverter.ConverterType.
        /// </summary>
        public override Type ConverterType
        {
            // The drop-down lists the values that TimeZoneOptionsNew provides, kept apart from
            // TimeZoneConverter.
            get { return typeof(TimeZoneOptionsNew); }
        }
    }
}
