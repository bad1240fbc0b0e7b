using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Arm Request State Converter - Supports Converter for the Arm Request State Property.<br />
    /// Used by <see cref="ArmRequestState"/> for drop-down selection in the Property Grid.<br />
    /// </summary>
    /// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
    internal class ArmRequestStateConverter : DropDownConverter
    {

        /// <summary>
        /// Gets the type of the converter.
        /// </summary>
        /// <value>
        /// The type of the converter.
        /// </value>
        public override Type ConverterType => typeof(ArmRequestStateOptions);
    } // ArmRequestStateConverter
}
