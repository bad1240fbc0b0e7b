using System;
using System.Xml.Serialization;
using System.Diagnostics.Contracts;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// <para>Device class representing the standard intrusion Sensor 11 NR (MS80-NS) CALDELIO Device.</para>
	/// </summary>
	public class StdIntr53Device : PointDevice, ILSNDevice, ICaldelioStandardDevice, IContainsManagedItems
	{
		/// <summary>
		/// Parameterless constructor kept for XML deserialization and derived classes; it sets no
		/// name or panel, so only the field initializers below apply.
		/// </summary>
		protected StdIntr53Device()
		{
		}

		/// <summary>
		/// Creates a new instance of the PointDevice that will be part of a standard or compatibility panel.
		/// </summary>
		/// <param name="name">Name of the Instance.</param>
		/// <param name="panel">Transform that the Instance is a member.</param>
		public StdIntr53Device(string name, MapSecurityPanel panel)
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
			// Every device class in this set returns 1, so this identifier does not tell these
			// sensor types apart.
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
			// CALDELIO ports bypass the base connection logic entirely; any other port type is passed
			// to PointDevice.ConnectTo unchanged.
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
		/// Default applied to new devices and to deserialized ones whose XML has no Sensitivity
		/// element.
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
		/// MagneticSwitchMode and MicrowaveUltrasonicMode have no string wrapper, so they never
		/// appear in the grid and keep Yes unless set in code or loaded from XML.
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
		/// No initializer, so a new device starts at the enum's default member rather than an
		/// explicit choice.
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
		/// <summary>
		/// Initial value is produced by the options converter, so it always matches a value the
		/// converter recognises.
		/// </summary>
		private CaldelioChipCurrentTypes m_CaldelioChipCurrent = CaldelioChipCurrentOptions.ConvertFromString("");

		/// <summary>
		/// Gets or sets CALDELIO Sensor CALDELIO Chip supply Current in mA
		/// </summary>
		[Browsable(false)] // CALDELIO
		public virtual CaldelioChipCurrentTypes CaldelioChipCurrent
		{
			get { return m_CaldelioChipCurrent; }
			// Assigns only when the value changes; the setter has no other side effect.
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
		/// Every device in this set asks for a reset command.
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
			// Derived from the chip current rather than a fixed constant, so changing
			// CaldelioChipCurrent changes the loop current reported here.
			get { return (CaldelioChipCurrentOptions.ConvertToDecimal(m_CaldelioChipCurrent)); }
			// Writes are ignored so the designer and loaders can set the property without
			// overriding the value derived from the chip current.
			set { } // Do nothing, but setter is required for designer 
		}

		/// <summary>
		/// Gets the CALDELIO device category (for look up the loop current).
		/// </summary>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			// Universal category, unlike the Contact and PIR categories of the bolt contact and
			// IR-250 classes.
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
			// Counting is done by the shared helper, so the result depends on this object's state
			// at call time.
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}

		#endregion
	}
}
