using System.ComponentModel;
using System.Drawing;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Domain knowledge for hint and categories
	/// </summary>
	public static partial class DomainBusinessRules
	{
		/// <summary>
		/// Setup the following:
		/// - Category
		/// - Font
		/// - Color
		/// - Hint
		/// - Read-only
		/// - Password
		/// - Real time monitoring
		/// </summary>
		/// <param name="propertyEnum">Property enumeretor on the grid</param>
		/// <param name="browsableLevel">Current <see cref="BrowsableLevelTypes"/></param>
		public static void ProcessPropertyCreated(PropertyEnumerator propertyEnum, BrowsableLevelTypes browsableLevel)
		{
			// Shared with the change handler, so both entry points apply the same rules; the false
			// flag marks this as a newly created entry, not an edit.
			Process(propertyEnum, browsableLevel, false);
		}

		/// <summary>
		/// Setup the following:
		/// - Category
		/// - Font
		/// - Color
		/// - Hint
		/// - Read-only
		/// - Password
		/// - Real time monitoring
		/// </summary>
		/// <param name="propertyEnum">Property enumeretor on the grid</param>
		/// <param name="browsableLevel">Current <see cref="BrowsableLevelTypes"/></param>
		public static void ProcessPropertyChanged(PropertyEnumerator propertyEnum, BrowsableLevelTypes browsableLevel)
		{
			// The true flag tells the shared processing that an existing entry was edited, unlike
			// the creation handler, which passes false.
			Process(propertyEnum, browsableLevel, true);
		}
	}
}
