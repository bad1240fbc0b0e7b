/*
 * A point fire device with FAPOT420 sensitivity values, an operating indicator and a remote alarm
 * indicator, plus a fixed loop current, category, type identifier and SIType. Each setting is a
 * private enum field seen through two properties: a hidden enum property for code, and a string
 * property that the property grid edits through the matching converter and Options class. Because
 * both properties read and write the same field, a change made through one is at once visible
 * through the other.
 */
using System.ComponentModel;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
	public class FAPOT420Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
	{
		/// <summary>
		/// Hidden from the grid; SensitivityString is the editable view of the same field.
		/// </summary>
		[Browsable(false)]
		public virtual FAPOT420SensitivityTypes Sensitivity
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

		[TypeConverter(typeof(FAPOT420SensitivityConverter))]
		[PropertyFeel("list")]
		public virtual string SensitivityString
		{
			get 
			{
				return FAPOT420SensitivityOptions.ConvertToString(this.m_Sensitivity);
			}
			set
			{
				// Stores what ConvertFromString returns for the text; no further check happens
				// here.
				this.m_Sensitivity = FAPOT420SensitivityOptions.ConvertFromString(value);
			}
		}

		[Browsable(false)]
		public virtual FAPOT420SensitivityTypes SensitivityAlternative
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
		/// Hidden, so the alternative setting is reached through code rather than through this grid
		/// row.
		/// </summary>
		[Browsable(false)]
		[TypeConverter(typeof(FAPOT420SensitivityConverter))]
		[PropertyFeel("list")]
		public virtual string SensitivityAlternativeString
		{
			get 
			{
				return FAPOT420SensitivityOptions.ConvertToString(this.m_SensitivityAlternative);
			}
			set
			{
				this.m_SensitivityAlternative = FAPOT420SensitivityOptions.ConvertFromString(value);
			}
		}
		
		/// <summary>
		/// Both sensitivity fields start at Theater for either constructor.
		/// </summary>
		private FAPOT420SensitivityTypes m_Sensitivity = FAPOT420SensitivityTypes.Theater;
		private FAPOT420SensitivityTypes m_SensitivityAlternative = FAPOT420SensitivityTypes.Theater;

		/// <summary>
		/// Has no initializer, so it starts at the zero value of YesNoTypes.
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

		/// <summary>
		/// Starts at the zero value of RemoteAlarmIndicatorTypes.
		/// </summary>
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
				
        /// <summary>
        /// Constant true for every instance, regardless of the device's settings.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				return true;
			}
		}
		
		protected FAPOT420Device()
		{
		}

		public FAPOT420Device(string name, MapSecurityPanel panel) : base (name, panel)
		{
		}

		/// <summary>
		/// Set to 0.55 for every instance of this class; because it is static readonly, LoopCurrent
		/// cannot vary it per device.
		/// </summary>
		private static readonly decimal LoopCurrentConsumption = 0.55m;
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
			// A null port fails the is test and goes to base.ConnectTo.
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
				// Recomputed by ManagedItemHelper on each read rather than stored.
				return ManagedItemHelper.GetManagedItemCount(this);
			}
		}
		#endregion


	}
}
