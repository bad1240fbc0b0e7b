using System;
using System.Xml.Serialization;
using System.Diagnostics.Contracts;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// <para>Device class representing the standard intrusion Sensor 11 (MS80-IP) CALDELIO Device.</para>
	/// </summary>
	public class StdIntr52Device : PointDevice, ILSNDevice, ICaldelioStandardDevice, IContainsManagedItems
	{
		/// <summary>
		/// Parameterless constructor kept for XML deserialization and derived classes; only the
		/// field initializers apply.
		/// </summary>
		protected StdIntr52Device()
		{
		}

		/// <summary>
		/// Creates a new instance of the PointDevice that will be part of a standard or compatibility panel.
		/// </summary>
		/// <param name="name">Name of the Instance.</param>
		/// <param name="panel">Transform that the Instance is a member.</param>
		public StdIntr52Device(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
		}

		#region PointDevice Member Overrides
		/// <summary>
		/// Get the DeviceTypeIdentifier for the CALDELIO Std Intrusion device.
		/// </summary>
		[Browsable(false)]
		public override byte DeviceTypeIdentifier
		{
			// The same identifier is used by all the device classes here.
			get { return 1; }
		}

		/// <summary>
		/// Get the construction item (SI) type as know in the construction package.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
		{
			get { return "Point"; }
		}

		/// <summary>
		/// Connects the device to the given port; CALDELIO ports are connected directly.
		/// </summary>
		/// <param name="port">Port to connect to.</param>
		public override void ConnectTo(Port port)
		{
			// CALDELIO ports connect directly; every other port goes through the base class.
			if (port is CALDELIOPort)
			{
				ConnectToPort(port);
				return;
			}
			base.ConnectTo(port);
		}

		#endregion

		#region Sensitivity
		/// <summary>
		/// Default sensitivity, also used when the XML has no value for it.
		/// </summary>
		private StdIntrSensitivityTypes m_Sensitivity = StdIntrSensitivityTypes.Level4;

		/// <summary>
		/// Gets or sets Sensitivity
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual StdIntrSensitivityTypes Sensitivity
		{
			get { return m_Sensitivity; }
			set
			{
				m_Sensitivity = value;
			}
		}

		/// <summary>
		/// Gets or sets string representation of the CALDELIO Std Intrusion Sensitivity value: <see cref="StdIntrSensitivityOptions"/>.
		/// </summary>
		[TypeConverter(typeof(StdIntrSensitivityConverter)), PropertyFeel("list"), XmlIgnore]
		public virtual string SensitivityString
		{
			get
			{
				return StdIntrSensitivityOptions.ConvertToString(Sensitivity);
			}
			set
			{
				Sensitivity = StdIntrSensitivityOptions.ConvertFromString(value);
			}
		}

		#endregion

		#region MagneticSwitchMode
		/// <summary>
		/// No string wrapper exists for this setting, so it is never shown in the grid.
		/// </summary>
		private YesNoTypes m_MagneticSwitchMode = YesNoTypes.Yes;

		/// <summary>
		/// Gets or sets MagneticSwitchMode
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual YesNoTypes MagneticSwitchMode
		{
			get { return m_MagneticSwitchMode; }
			set
			{
				m_MagneticSwitchMode = value;
			}
		}

		#endregion

		#region MicrowaveUltrasonicMode
		private YesNoTypes m_MicrowaveUltrasonicMode = YesNoTypes.Yes;

		/// <summary>
		/// Gets or sets MicrowaveUltrasonicMode
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual YesNoTypes MicrowaveUltrasonicMode
		{
			get { return m_MicrowaveUltrasonicMode; }
			set
			{
				m_MicrowaveUltrasonicMode = value;
			}
		}

		#endregion

		#region PIRMode
		private YesNoTypes m_PIRMode = YesNoTypes.Yes;

		/// <summary>
		/// Gets or sets PIRMode
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual YesNoTypes PIRMode
		{
			get { return m_PIRMode; }
			set
			{
				m_PIRMode = value;
			}
		}

		/// <summary>
		/// Gets or sets string representation of the CALDELIO Std Intrusion PIRMode value: <see cref="YesNoOptions"/>.
		/// </summary>
		[TypeConverter(typeof(YesNoConverter)), PropertyFeel("list"), XmlIgnore]
		public virtual string PIRModeString
		{
			get
			{
				return YesNoOptions.ConvertToString(PIRMode);
			}
			set
			{
				PIRMode = YesNoOptions.ConvertFromString(value);
			}
		}

		#endregion

		#region AntimaskMode
		/// <summary>
		/// No initializer, so anti-masking starts at the enum default here, not Yes as in
		/// StdIntr53Device and StdIntr51Device.
		/// </summary>
		private YesNoTypes m_AntimaskMode;

		/// <summary>
		/// Gets or sets AntimaskMode
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual YesNoTypes AntimaskMode
		{
			get { return m_AntimaskMode; }
			set
			{
				m_AntimaskMode = value;
			}
		}

		#endregion

		#region AntimaskSensitivity
		private StdIntrAntimaskSensitivityTypes m_AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard;

		/// <summary>
		/// Gets or sets AntimaskSensitivity
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual StdIntrAntimaskSensitivityTypes AntimaskSensitivity
		{
			get { return m_AntimaskSensitivity; }
			set
			{
				m_AntimaskSensitivity = value;
			}
		}

		#endregion

		#region AntimaskLatched
		private YesNoTypes m_AntimaskLatched;

		/// <summary>
		/// Gets or sets AntimaskLatched
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual YesNoTypes AntimaskLatched
		{
			get { return m_AntimaskLatched; }
			set
			{
				m_AntimaskLatched = value;
			}
		}

		#endregion

		#region CaldelioChipCurrent
		private CaldelioChipCurrentTypes m_CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString("");

		/// <summary>
		/// Gets or sets CALDELIO Sensor CALDELIO Chip supply Current in mA
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual CaldelioChipCurrentTypes CaldelioChipCurrent
		{
			get { return m_CaldelioChipCurrent; }
			// Assigns only when the value differs; there is no change notification.
			set
			{
				if (m_CaldelioChipCurrent != value)
				{
					m_CaldelioChipCurrent = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets string representation of the CALDELIO Devices CaldelioChipCurrentTypes value: <see cref="CaldelioChipCurrentOptions"/>.
		/// </summary>
		[TypeConverter(typeof(CaldelioChipCurrentConverter)), PropertyFeel("list"), XmlIgnore]
		public virtual string CaldelioChipCurrentString
		{
			get
			{
				return CaldelioChipCurrentOptions.ConvertToString(CaldelioChipCurrent);
			}
			set
			{
				CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString(value);
			}
		}

		#endregion

		#region Base Class Overrides

		/// <summary>
		/// Reset command is always requested for this device.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get { return true; }
		}

		#endregion

		#region ILSNDevice Members

		/// <summary>
		/// Gets or sets CALDELIO device loop current in mA - Obsolete. Replaced by CaldelioChipCurrent which can take Type As 0.4 or 0.6mA.
		/// </summary>
		[Browsable(false)]
		public decimal LoopCurrent
		{
			// Tracks CaldelioChipCurrent, so the value changes whenever the chip current does.
			get { return (CaldelioChipCurrentOptions.ConvertToDecimal(m_CaldelioChipCurrent)); }
			// Ignores writes; the reported current can only change through CaldelioChipCurrent.
			set { } // Do nothing, but setter is required for designer 
		}

		/// <summary>
		/// Gets the CALDELIO device category (for look up the loop current).
		/// </summary>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			// Reported as Universal for the loop current look-up.
			get { return CALDELIODeviceCategoryTypes.Universal; }
		}

		#endregion

		#region IContainsManagedItems Members

		/// <summary>
		/// Gets the number of managed items of this device.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			// Delegates to the shared helper for the count.
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}

		#endregion
	}
}
