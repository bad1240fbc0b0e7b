using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Represents the virtual key switch device. It cannot be added/removed in the tree view.
	/// </summary>
	public class VirtualKeySwitchDevice : KeySwitchDevice
	{
		#region Attributes

		/// <summary>
		/// List of virtual outputs
		/// </summary>
		private IList<VirtualOutputDevice> m_VirtualOutputList = new List<VirtualOutputDevice>();

		#endregion Attributes

		#region Constructors

		/// <summary>
		/// Constructor for VirtualKeySwitchDevice
		/// </summary>
		public VirtualKeySwitchDevice()
		{
			// Virtual key switches always count as connected to the panel, whichever constructor
			// created them.
			IsConnectedToPanel = true;
		} // VirtualKeySwitchDevice

		/// <summary>
		/// Constructor for VirtualKeySwitchDevice
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="panel">Panel</param>
		public VirtualKeySwitchDevice(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
			IsConnectedToPanel = true;
		} // VirtualKeySwitchDevice

		#endregion Constructors

		#region Type specific properties

		/// <summary>
		/// SI Type
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
		{
			get
			{
				// This type string is the same one a physical key switch reports.
				return ("Keyswitch");
			}
		} // SIType

		#endregion Type specific properties

		#region Public properties

		/// <summary>
		/// Virtual output device list 
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public virtual IList<VirtualOutputDevice> VirtualOutputDeviceList
		{
			// The live list is returned, so callers can change it directly without the duplicate
			// check in AddVirtualOutput; it is not written to XML.
			get { return m_VirtualOutputList; }
		}

		#endregion Public properties

		#region Methods

		/// <summary>
		/// Add a new virtual output
		/// </summary>
		/// <param name="vOutput">VirtualOutputDevice</param>
		/// <returns>VirtualOutputDevice</returns>
		public virtual VirtualOutputDevice AddVirtualOutput(VirtualOutputDevice vOutput)
		{
			// Adding the same output twice leaves one entry; the argument is returned whether or
			// not it was already in the list.
			if (!m_VirtualOutputList.Contains(vOutput))
			{
				m_VirtualOutputList.Add(vOutput);
			}
			return (vOutput);
		} // AddVirtualOutput

		/// <summary>
		/// Remove a virtual output
		/// </summary>
		/// <param name="vOutput">VirtualOutputDevice</param>
		internal virtual void RemoveVirtualOutput(VirtualOutputDevice vOutput)
		{
			// Removing an output that is not in the list does nothing.
			if (m_VirtualOutputList.Contains(vOutput))
			{
				m_VirtualOutputList.Remove(vOutput);
			}
		} // RemoveVirtualOuput

		#endregion Methods
	}
}
