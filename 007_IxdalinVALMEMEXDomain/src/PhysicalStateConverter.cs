using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Physical State Converter - Supports Converter for the Physical State Property.<br/>
	/// Used by <see cref="PhysicalState"/> for drop-down selection in the Property Grid.<br/>
	/// </summary>
	/// <seealso cref="Ixdalin.Utilities.DropDownConverter" />
	internal class PhysicalStateConverter : DropDownConverter
	{
		/// <summary>
		/// Gets the type of the converter.
		/// </summary>
		/// <value>
		/// The type of the converter.
		/// </value>
		public override Type ConverterType => typeof(PhysicalStateOptions);
	} // PhysicalStateConverter
}
