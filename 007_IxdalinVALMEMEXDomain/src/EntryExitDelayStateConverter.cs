using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Entry Exit Delay State Converter - Supports Converter for the Entry Exit Delay State Property.<br/>
	/// Used by <see cref="EntryExitDelayState"/> for drop-down selection in the Property Grid.<br/>
	/// </summary>
	/// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
	internal class EntryExitDelayStateConverter : DropDownConverter
	{
		/// <summary>
		/// Gets the type of the converter.
		/// </summary>
		/// <value>
		/// The type of the converter.
		/// </value>
		public override Type ConverterType => typeof(EntryExitDelayStateOptions);
	} // EntryExitDelayStateConverter
}
