#region Using

using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Type converter for a collection of languages
	/// </summary>
	internal class LanguageseConverter : IxdalinCollectionConverter
	{
		/// <summary>
		/// Returns an empty collection of languages.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// An empty standard-values collection means the grid lists no language choices for the
			// collection property.
			return new StandardValuesCollection(new List<LanguageTypes>());
		}
	}
}
