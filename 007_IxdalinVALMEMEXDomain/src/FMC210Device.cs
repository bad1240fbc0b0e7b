/*
 * A point fire device with no editable settings of its own. It fixes the loop current at 0.4, the
 * category at Fire, the type identifier at 0x01 and the SIType at Point, and it always asks for a
 * reset command. ConnectTo connects CALDELIOPort instances through ConnectToPort, while other
 * ports go to the base class.
 */
using System.ComponentModel;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
	public class FMC210Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
	{
				
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				return true;
			}
		}
		
		protected FMC210Device()
		{
		}

		public FMC210Device(string name, MapSecurityPanel panel) : base (name, panel)
		{
		}

		/// <summary>
		/// Static readonly, so every instance reports 0.4 through LoopCurrent, which has no setter.
		/// </summary>
		private static readonly decimal LoopCurrentConsumption = 0.4m;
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
			// A null port fails this test and goes to base.ConnectTo.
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
