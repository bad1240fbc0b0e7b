/*
 * Ties the shared drop-down converter to LayoutTypesOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class LayoutTypesConverter : DropDownConverter
	{
		#region Overrides

		public override Type ConverterType
		{
			get { return typeof( LayoutTypesOptions ); }
		}
		
		#endregion
	}
}
