using System;
using System.Xml.Serialization;
using System.Diagnostics.Contracts;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// <para>Device class representing the standard intrusion Sensor 11 NR CALDELIO Device.</para>
	/// </summary>
	public class StdIntr51Device : PointDevice, ILSNDevice, ICaldelioStandardDevice, IContainsManagedItems
	{
		/// <summary>
		/// Parameterless constructor kept for XML deserialization and derived classes.
		/// </summary>
		protected StdIntr51Device()
		{
		}

		/// <summary>
		/// Creates a new instance of the PointDevice that will be part of a standard or compatibility panel.
		/// </summary>
		/// <param name="name">Name of the Instance.</param>
		/// <param name="panel">Transform that the Instance is a member.</param>
		public StdIntr51Device(string name, MapSecurityPanel panel)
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
			// Shares the identifier 1 with the other classes here.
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
			// CALDELIO ports bypass the base connection logic.
			if (port is CALDELIOPort)
			{
				ConnectToPort(port);
				return;
			}
			base.ConnectTo(port);
		}

		#endregion

		#region Sensitivity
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
			// The getter overwrites the field with Yes before returning it, so PIRMode always
			// reads Yes and any value set or loaded from XML is discarded on the next read.
			get { m_PIRMode = YesNoTypes.Yes; return m_PIRMode; }
			set
			{
				m_PIRMode = value;
			}
		}

		/// <summary>
		/// Gets or sets string representation of the CALDELIO Std Intrusion PIRMode value: <see cref="YesNoOptions"/>.
		/// </summary>
		[TypeConverter(typeof(YesNoConverter)), PropertyFeel("list"), Browsable(false), XmlIgnore]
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
		/// Anti-masking defaults to on and is editable here, as in StdIntr53Device.
		/// </summary>
		private YesNoTypes m_AntimaskMode = YesNoTypes.Yes;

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

		/// <summary>
		/// Gets or sets string representation of the CALDELIO Std Intrusion AntimaskMode value: <see cref="YesNoOptions"/>.
		/// </summary>
		[TypeConverter(typeof(YesNoConverter)), PropertyFeel("list"), XmlIgnore]
		public virtual string AntimaskModeString
		{
			get
			{
				return YesNoOptions.ConvertToString(AntimaskMode);
			}
			set
			{
				AntimaskMode = YesNoOptions.ConvertFromString(value);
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

		/// <summary>
		/// Gets or sets string representation of the CALDELIO Std Intrusion AntimaskSensitivity value: <see cref="StdIntrAntimaskSensitivityOptions"/>.
		/// </summary>
		[TypeConverter(typeof(StdIntrAntimaskSensitivityConverter)), PropertyFeel("list"), XmlIgnore]
		public virtual string AntimaskSensitivityString
		{
			get
			{
				return StdIntrAntimaskSensitivityOptions.ConvertToString(AntimaskSensitivity);
			}
			set
			{
				AntimaskSensitivity = StdIntrAntimaskSensitivityOptions.ConvertFromString(value);
			}
		}

		#endregion

		#region AntimaskLatched
		/// <summary>
		/// No initializer; starts at the enum's default member.
		/// </summary>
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

		/// <summary>
		/// Gets or sets string representation of the CALDELIO Std Intrusion AntimaskLatched value: <see cref="YesNoOptions"/>.
		/// </summary>
		[TypeConverter(typeof(YesNoConverter)), PropertyFeel("list"), XmlIgnore]
		public virtual string AntimaskLatchedString
		{
			get
			{
				return YesNoOptions.ConvertToString(AntimaskLatched);
			}
			set
			{
				AntimaskLatched = YesNoOptions.ConvertFromString(value);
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
			set
			{
				// Assigns only when the value differs.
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
		/// XmlIgnore instead of the Engineering browsable level used by the sibling classes, so
		/// this property is left out of XML and shown by the grid under its default rules.
		/// </summary>
		[XmlIgnore]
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
			// Follows CaldelioChipCurrent, so both are always consistent.
			get { return (CaldelioChipCurrentOptions.ConvertToDecimal(m_CaldelioChipCurrent)); }
			// Setter exists only so the designer can assign it; the value is discarded.
			set { } // Do nothing, but setter is required for designer 
		}

		/// <summary>
		/// Gets the CALDELIO device category (for look up the loop current).
		/// </summary>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			// Universal category for the loop current look-up.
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
			// Count comes from the shared helper.
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}

		#endregion
	}
}
