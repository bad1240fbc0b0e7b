using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical State Converter - Supports Converter for the Logical State Property.<br />
    /// Used by <see cref="LogicalState"/> for drop-down selection in the Property Grid.<br />
    /// </summary>
    /// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
    internal class LogicalStateConverter : DropDownConverter
	{
        /// <summary>
        /// Gets the type of the converter.
        /// </summary>
        /// <value>
        /// The type of the converter.
        /// </value>
        public override Type ConverterType => typeof(LogicalStateOptions);
    } // LogicalStateConverter
}
