using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Operating State Converter - Supports Converter for the Operating State Property.<br />
    /// Used by <see cref="OperatingState"/> for drop-down selection in the Property Grid.<br />
    /// </summary>
    /// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
    internal class OperatingStateConverter : DropDownConverter
	{
        /// <summary>
        /// Gets the type of the converter.
        /// </summary>
        /// <value>
        /// The type of the converter.
        /// </value>
        public override Type ConverterType => typeof(OperatingStateOptions);
    } // OperatingStateConverter
}
