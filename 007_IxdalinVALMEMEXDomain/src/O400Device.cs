/*
 * A point fire device with FireHighMediumLowSensitivityTypes sensitivity settings and a YesNoTypes
 * remote alarm indicator, plus a fixed loop current, category, type identifier and SIType. Each
 * setting is one private enum field, exposed as a hidden enum property and as a string property
 * that the property grid edits through the matching converter and Options class, so the two always
 * agree. ConnectTo passes CALDELIOPort instances to ConnectToPort and other ports to the base
 * class.
 */
using System.ComponentModel;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
	public class O400Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
	{
		/// <summary>
		/// Hidden from the grid; SensitivityString edits the same m_Sensitivity field.
		/// </summary>
		[Browsable(false)]
		public virtual FireHighMediumLowSensitivityTypes Sensitivity
		{
			get 
			{
				return this.m_Sensitivity;
			}
			set 
			{ 
				this.m_Sensitivity = value;
			}
		}

		[TypeConverter(typeof(FireHighMediumLowSensitivityConverter))]
		[PropertyFeel("list")]
		public virtual string SensitivityString
		{
			get 
			{
				return FireHighMediumLowSensitivityOptions.ConvertToString(this.m_Sensitivity);
			}
			set
			{
				// Stores the result of ConvertFromString directly, so Sensitivity returns it
				// afterwards.
				this.m_Sensitivity = FireHighMediumLowSensitivityOptions.ConvertFromString(value);
			}
		}

		[Browsable(false)]
		public virtual FireHighMediumLowSensitivityTypes SensitivityAlternative
		{
			get 
			{
				return this.m_SensitivityAlternative;
			}
			set 
			{ 
				this.m_SensitivityAlternative = value;
			}
		}
		
		/// <summary>
		/// Hidden from the grid, unlike SensitivityString, though it has the same converter and
		/// list feel.
		/// </summary>
		[Browsable(false)]
		[TypeConverter(typeof(FireHighMediumLowSensitivityConverter))]
		[PropertyFeel("list")]
		public virtual string SensitivityAlternativeString
		{
			get 
			{
				return FireHighMediumLowSensitivityOptions.ConvertToString(this.m_SensitivityAlternative);
			}
			set
			{
				this.m_SensitivityAlternative = FireHighMediumLowSensitivityOptions.ConvertFromString(value);
			}
		}
		
		/// <summary>
		/// Both start at Medium for either constructor.
		/// </summary>
		private FireHighMediumLowSensitivityTypes m_Sensitivity = FireHighMediumLowSensitivityTypes.Medium;
		private FireHighMediumLowSensitivityTypes m_SensitivityAlternative = FireHighMediumLowSensitivityTypes.Medium;

		/// <summary>
		/// Unlike the RemoteAlarmIndicatorTypes field on several sibling devices, this is a
		/// YesNoTypes field, and it starts at that enum's zero value.
		/// </summary>
		private YesNoTypes m_RemoteAlarmIndicator;

		[Browsable(false)]
		public virtual YesNoTypes RemoteAlarmIndicator
		{
			get 
			{
				return this.m_RemoteAlarmIndicator;
			}
			set 
			{ 
				this.m_RemoteAlarmIndicator = value;
			}
		}

		[TypeConverter(typeof(YesNoConverter))]
		[PropertyFeel("list")]
		public virtual string RemoteAlarmIndicatorString
		{
			get 
			{
				return YesNoOptions.ConvertToString(this.m_RemoteAlarmIndicator);
			}
			set
			{
				this.m_RemoteAlarmIndicator = YesNoOptions.ConvertFromString(value);
			}
		}
				
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				return true;
			}
		}
		
		protected O400Device()
		{
		}

		public O400Device(string name, MapSecurityPanel panel) : base (name, panel)
		{
		}

		/// <summary>
		/// Set to 0.71 for every instance; LoopCurrent has no setter.
		/// </summary>
		private static readonly decimal LoopCurrentConsumption = 0.71m;
		[ReadOnly(true)]
		public decimal LoopCurrent
		{
			get
			{
				return LoopCurrentConsumption;
			}
		}
		
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			get
			{
				return CALDELIODeviceCategoryTypes.Fire;
			}
		}

		[Browsable(false)]
		public override byte DeviceTypeIdentifier
		{
			get
			{
				return 0x01;	// Point device type id
			}
		}

		[Browsable(false)]
		public override string SIType
		{
			get 
			{
				return "Point";
			}
		}

		/// <summary>
		/// An CALDELIO port connects directly, and any other port goes to the base class.
		/// </summary>
		public override void ConnectTo(Port port)
		{
			// A null port fails the is test and reaches base.ConnectTo.
			if(port is CALDELIOPort) 
			{
				this.ConnectToPort(port);
				return;
			}
			base.ConnectTo (port);
		}
		#region IContainsManagedItems Members

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			get 
			{
				// Computed by ManagedItemHelper on each read; nothing is stored on the device.
				return ManagedItemHelper.GetManagedItemCount(this);
			}
		}
		#endregion


	}
}
