using System;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Drop-down that lists every OutputFunctionScopeTypes value through its options class.
	/// </summary>
	class OutputFunctionScopeConverter: DropDownConverter
	{
		#region Public Methods

		/// <summary>
		/// <para>
		/// This property MUST be overriden and return a class which implements IEnumConverter.
		/// </para>
		/// </summary>
		/// <value>A class reference to the class whose converter you want to use.</value>
		public override Type ConverterType
		{
			get { return typeof( OutputFunctionScopeOptions ); }
		}

		#endregion
	}
}
