/*
 * Models a point fire device on a MapSecurityPanel, with a fixed loop current, category and type
 * identifier, and three editable settings: sensitivity, operating indicator and remote alarm
 * indicator. Each setting lives in one private enum field that is exposed twice. A hidden enum
 * property serves code, and a string property converts through the matching Options class for the
 * property grid, so writing either side changes both. ConnectTo sends CALDELIOPort instances to
 * ConnectToPort and all other ports to the base class.
 */
using System.ComponentModel;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
	public class FAPO520Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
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
				// Converted on every read, so a new device shows the text that ConvertToString
				// gives for Medium.
				return FireHighMediumLowSensitivityOptions.ConvertToString(this.m_Sensitivity);
			}
			set
			{
				// The value ConvertFromString returns is stored without any further check here.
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
		/// Also hidden, unlike SensitivityString, so the grid does not offer the alternative
		/// sensitivity through this property.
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
		/// Both sensitivity settings start at Medium whichever constructor runs, since neither
		/// constructor body sets them.
		/// </summary>
		private FireHighMediumLowSensitivityTypes m_Sensitivity = FireHighMediumLowSensitivityTypes.Medium;
		private FireHighMediumLowSensitivityTypes m_SensitivityAlternative = FireHighMediumLowSensitivityTypes.Medium;

		/// <summary>
		/// Has no initializer, so it starts at the zero value of YesNoTypes; m_RemoteAlarmIndicator
		/// likewise starts at the zero value of its enum.
		/// </summary>
		private YesNoTypes m_OperatingIndicator;

		[Browsable(false)]
		public virtual YesNoTypes OperatingIndicator
		{
			get 
			{
				return this.m_OperatingIndicator;
			}
			set 
			{ 
				this.m_OperatingIndicator = value;
			}
		}

		[TypeConverter(typeof(YesNoConverter))]
		[PropertyFeel("list")]
		public virtual string OperatingIndicatorString
		{
			get 
			{
				return YesNoOptions.ConvertToString(this.m_OperatingIndicator);
			}
			set
			{
				this.m_OperatingIndicator = YesNoOptions.ConvertFromString(value);
			}
		}

		private RemoteAlarmIndicatorTypes m_RemoteAlarmIndicator;

		[Browsable(false)]
		public virtual RemoteAlarmIndicatorTypes RemoteAlarmIndicator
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

		[TypeConverter(typeof(RemoteAlarmIndicatorConverter))]
		[PropertyFeel("list")]
		public virtual string RemoteAlarmIndicatorString
		{
			get 
			{
				return RemoteAlarmIndicatorOptions.ConvertToString(this.m_RemoteAlarmIndicator);
			}
			set
			{
				this.m_RemoteAlarmIndicator = RemoteAlarmIndicatorOptions.ConvertFromString(value);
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
		
		protected FAPO520Device()
		{
		}

		public FAPO520Device(string name, MapSecurityPanel panel) : base (name, panel)
		{
		}

		/// <summary>
		/// Static readonly, so every instance reports the same 3.25 through LoopCurrent, which has
		/// no setter.
		/// </summary>
		private static readonly decimal LoopCurrentConsumption = 3.25m;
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
		/// CALDELIO ports attach directly through ConnectToPort and return early; any other port falls
		/// back to the base class behaviour.
		/// </summary>
		public override void ConnectTo(Port port)
		{
			// A null port fails this test and reaches base.ConnectTo; subclasses of CALDELIOPort
			// pass it.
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
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }
        #endregion


	}
}
