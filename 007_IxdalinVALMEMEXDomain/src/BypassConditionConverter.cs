using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Bypass Condition Converter - Supports Converter for the Bypass Condition Property.<br/>
	/// Used by <see cref="BypassCondition"/> for drop-down selection in the Property Grid.<br/>
	/// </summary>
	/// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
	internal class BypassConditionConverter : DropDownConverter
	{
		/// <summary>
		/// Gets the type of the converter.
		/// </summary>
		/// <value>
		/// The type of the converter.
		/// </value>
		public override Type ConverterType => typeof(BypassConditionOptions);
	} // BypassConditionConverter
}
