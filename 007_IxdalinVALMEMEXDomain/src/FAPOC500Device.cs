/*
 * Holds a point fire device whose sensitivity uses FAPOC500SensitivityTypes and whose remote alarm
 * indicator is a YesNoTypes choice, alongside a fixed loop current, category and type identifier.
 * Each setting is one private enum field reached through a hidden enum property and through a
 * string property converted by the matching Options class, so the two views stay in step. Ports
 * other than CALDELIOPort are connected by the base class.
 */
using System.ComponentModel;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
	public class FAPOC500Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
	{
		[Browsable(false)]
		public virtual FAPOC500SensitivityTypes Sensitivity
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

		/// <summary>
		/// Carries a TypeConverter but, unlike the remote alarm string, no list PropertyFeel
		/// attribute.
		/// </summary>
		[TypeConverter(typeof(FAPOC500SensitivityConverter))]
		public virtual string SensitivityString
		{
			get 
			{
				return FAPOC500SensitivityOptions.ConvertToString(this.m_Sensitivity);
			}
			set
			{
				// Writing this replaces m_Sensitivity, so Sensitivity then returns whatever
				// ConvertFromString produced.
				this.m_Sensitivity = FAPOC500SensitivityOptions.ConvertFromString(value);
			}
		}

		[Browsable(false)]
		public virtual FAPOC500SensitivityTypes SensitivityAlternative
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
		/// Hidden from the grid; the alternative sensitivity is read and written through this
		/// property or through SensitivityAlternative.
		/// </summary>
		[Browsable(false)]
		[TypeConverter(typeof(FAPOC500SensitivityConverter))]
		public virtual string SensitivityAlternativeString
		{
			get 
			{
				return FAPOC500SensitivityOptions.ConvertToString(this.m_SensitivityAlternative);
			}
			set
			{
				this.m_SensitivityAlternative = FAPOC500SensitivityOptions.ConvertFromString(value);
			}
		}
		
		/// <summary>
		/// Both sensitivity fields start at Theater for either constructor.
		/// </summary>
		private FAPOC500SensitivityTypes m_Sensitivity = FAPOC500SensitivityTypes.Theater;
		private FAPOC500SensitivityTypes m_SensitivityAlternative = FAPOC500SensitivityTypes.Theater;

		/// <summary>
		/// Starts at the zero value of YesNoTypes, since it has no initializer.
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
				
        [BrowsableLevel (BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				return true;
			}
		}
		
		protected FAPOC500Device()
		{
		}

		public FAPOC500Device(string name, MapSecurityPanel panel) : base (name, panel)
		{
		}

		/// <summary>
		/// The same 3.25 applies to every instance; LoopCurrent only reads it.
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
		/// Only an CALDELIO port skips the base connection logic.
		/// </summary>
		public override void ConnectTo(Port port)
		{
			// A null port fails the is test and falls through to base.ConnectTo.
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
				// ManagedItemHelper counts afresh on each read; nothing is cached on the device.
				return ManagedItemHelper.GetManagedItemCount(this);
			}
		}
		#endregion


		
	}
}
