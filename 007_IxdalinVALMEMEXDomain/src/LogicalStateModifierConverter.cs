using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Logical State Modifier Converter - Supports Converter for the Logical State Modifier Property.<br/>
	/// Used by <see cref="LogicalStateModifier"/> for drop-down selection in the Property Grid.<br/>
	/// </summary>
	/// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
	internal class LogicalStateModifierConverter : DropDownConverter
	{
		/// <summary>
		/// Gets the type of the converter.
		/// </summary>
		/// <value>
		/// The type of the converter.
		/// </value>
		public override Type ConverterType => typeof(LogicalStateModifierOptions);
	} // LogicalStateModifierConverter
}
