using System;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Event Args for when a panel name is changed, so as to trigger a call to IControlPanelConfigurationManagement's
	/// PanelNameChanged() that will handle the 'RENa' communcation command to the field device.
	/// </summary>
	public class PanelNameChangedEventArgs : EventArgs
	{
		#region Fields

		/// <summary>
		/// The new panel name.
		/// </summary>
		public readonly string Name = string.Empty;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">The new panel name</param>
		public PanelNameChangedEventArgs(string name)
		{
			// The name is stored as given; a null argument replaces the empty-string default.
			this.Name = name;
		}

		#endregion // Constructors
	}
}
