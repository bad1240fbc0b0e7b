using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Walk Test Advise Converter - Supports Converter for the Walk Test Advise Property.<br />
    /// Used by <see cref="WalkTestAdvise"/> for drop-down selection in the Property Grid.<br />
    /// </summary>
    /// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
    internal class WalkTestAdviseConverter : DropDownConverter
    {

        /// <summary>
        /// Gets the type of the converter.
        /// </summary>
        /// <value>
        /// The type of the converter.
        /// </value>
        public override Type ConverterType => typeof(WalkTestAdviseOptions);
    } // WalkTestAdviseConverter
}
