using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Ready To Arm Behavior Converter - Supports Converter for the Ready To Arm Behavior Property.<br />
    /// Used by <see cref="ReadyToArmBehavior"/> for drop-down selection in the Property Grid.<br />
    /// </summary>
    /// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
    internal class ReadyToArmBehaviorConverter : DropDownConverter
	{
        /// <summary>
        /// Gets the type of the converter.
        /// </summary>
        /// <value>
        /// The type of the converter.
        /// </value>
        public override Type ConverterType => typeof(ReadyToArmBehaviorOptions);
    } // ReadyToArmBehaviorConverter
}
