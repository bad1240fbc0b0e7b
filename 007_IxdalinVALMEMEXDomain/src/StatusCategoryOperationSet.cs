/*
 * Holds nine status-viewing permission flags, each a checkbox property whose setter stores the
 * value and marks the user database dirty. Value packs the flags into one integer, and its setter
 * unpacks an integer into the individual flags. None and All read and write through Value, so
 * changing either one rewrites all nine flags at once. ToString picks a none, all or partial label
 * from the same None and All checks.
 */
namespace Ixdalin.VALMEMEX.Domain
{
	using System.ComponentModel;

	using Ixdalin.Utilities;
	using VisualHint.SmartPropertyGrid;

	[TypeConverter(typeof(GlobalizedObjectConverter))]
	public class StatusCategoryOperationSet : CategoryOperationSet
	{
		private bool m_MayViewPanelVersion;
		private bool m_MayViewPanelHistory;
		private bool m_MayPrintPanelHistory;
		private bool m_MayViewAlarmMemory;
		private bool m_MayViewAlarmCount;
		private bool m_MayViewPanelStatus;
		private bool m_MayViewAreaStatus;
		private bool m_MayViewDeviceStatus;
		private bool m_MayViewDuressAndHoldupAlarms;

		/// <summary>
		/// The sort key does not follow the bit order. Panel version is bit 0x01 but has key 40,
		/// the highest among the flags, while area status (0x40) has key 10.
		/// </summary>
		[SortedProperty(40)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayViewPanelVersion)]
		public virtual bool MayViewPanelVersion
		{
			get { return m_MayViewPanelVersion; }
			// Like every flag setter in this class, it marks the store dirty without checking
			// whether the value actually changed. A bulk write through Value therefore marks the
			// store dirty nine times.
			set
			{
				m_MayViewPanelVersion = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(30)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayViewPanelHistory)]
		public virtual bool MayViewPanelHistory
		{
			get { return m_MayViewPanelHistory; }
			set
			{
				m_MayViewPanelHistory = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(31)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayPrintPanelHistory)]
		public virtual bool MayPrintPanelHistory
		{
			get { return m_MayPrintPanelHistory; }
			set
			{
				m_MayPrintPanelHistory = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(21)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayViewAlarmMemory)]
		public virtual bool MayViewAlarmMemory
		{
			get { return m_MayViewAlarmMemory; }
			set
			{
				m_MayViewAlarmMemory = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(20)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayViewAlarmCount)]
		public virtual bool MayViewAlarmCount
		{
			get { return m_MayViewAlarmCount; }
			set
			{
				m_MayViewAlarmCount = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(12)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayViewPanelStatus)]
		public virtual bool MayViewPanelStatus
		{
			get { return m_MayViewPanelStatus; }
			set
			{
				m_MayViewPanelStatus = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(10)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayViewAreaStatus)]
		public virtual bool MayViewAreaStatus
		{
			get { return m_MayViewAreaStatus; }
			set
			{
				m_MayViewAreaStatus = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(11)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayViewDeviceStatus)]
		public virtual bool MayViewDeviceStatus
		{
			get { return m_MayViewDeviceStatus; }
			set
			{
				m_MayViewDeviceStatus = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(14)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayViewDuressAndHoldupAlarms)]
		public virtual bool MayViewDuressAndHoldupAlarms
		{
			get { return m_MayViewDuressAndHoldupAlarms; }
			set
			{
				m_MayViewDuressAndHoldupAlarms = value;
				this.SetUserDatabaseObjectsDirty();
			}
		}

		#region Overwrite the bit-handling: bit-wise OR all values that should be 'On'

		[Browsable(false)]
		public virtual int Value
		{
			// Each flag is set from its own mask bit, so bits that match no flag are not kept.
			// Such bits are 0x80 and any bit above 0x200. For example, writing 0xFF turns on the
			// seven flags from 0x01 to 0x40, drops 0x80, and turns off device status and duress
			// and holdup.
			set
			{
				MayViewPanelVersion = ((value & (int)StatusCategoryOperationBits.MayViewPanelVersion) == (int)StatusCategoryOperationBits.MayViewPanelVersion);
				MayViewPanelHistory = ((value & (int)StatusCategoryOperationBits.MayViewPanelHistory) == (int)StatusCategoryOperationBits.MayViewPanelHistory);
				MayPrintPanelHistory = ((value & (int)StatusCategoryOperationBits.MayPrintPanelHistory) == (int)StatusCategoryOperationBits.MayPrintPanelHistory);
				MayViewAlarmMemory = ((value & (int)StatusCategoryOperationBits.MayViewAlarmMemory) == (int)StatusCategoryOperationBits.MayViewAlarmMemory);
				MayViewAlarmCount = ((value & (int)StatusCategoryOperationBits.MayViewAlarmCount) == (int)StatusCategoryOperationBits.MayViewAlarmCount);
				MayViewPanelStatus = ((value & (int)StatusCategoryOperationBits.MayViewPanelStatus) == (int)StatusCategoryOperationBits.MayViewPanelStatus);
				MayViewAreaStatus = ((value & (int)StatusCategoryOperationBits.MayViewAreaStatus) == (int)StatusCategoryOperationBits.MayViewAreaStatus);
				MayViewDeviceStatus = ((value & (int)StatusCategoryOperationBits.MayViewDeviceStatus) == (int)StatusCategoryOperationBits.MayViewDeviceStatus);
				MayViewDuressAndHoldupAlarms = ((value & (int)StatusCategoryOperationBits.MayViewDuressAndHoldupAlarms) == (int)StatusCategoryOperationBits.MayViewDuressAndHoldupAlarms);
			}

			get
			{
				// Array positions match the bit numbers of the enum. Positions 0 to 6 carry the
				// flags for 0x01 to 0x40, and position 7 is false because no flag uses 0x80.
				// Positions 8 and 9 carry 0x100 and 0x200. Adding a flag means keeping this order
				// in step with the enum and with the setter above.
				bool[] operationState =
				{
					MayViewPanelVersion,
					MayViewPanelHistory,
					MayPrintPanelHistory,
					MayViewAlarmMemory,
					MayViewAlarmCount,
					MayViewPanelStatus,
					MayViewAreaStatus,
					false,
					MayViewDeviceStatus,
					MayViewDuressAndHoldupAlarms
				};
				return OperationSet.BitSetToDecimal(operationState);
			}
		}

		[SortedProperty(1)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		public virtual bool None
		{
			// True only when all nine flags are off. Writing false turns all nine on rather than
			// restoring whatever was set before.
			get { return Value == (int)StatusCategoryOperationBits.None; }
			set { Value = (value) ? (int)StatusCategoryOperationBits.None : (int)StatusCategoryOperationBits.All; }
		}

		[SortedProperty(99)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		public virtual bool All
		{
			// All works out to 0x37F, which is 0x7F plus 0x100 and 0x200, without the 0x80 bit.
			// The getter therefore matches exactly when every one of the nine flags is set.
			get { return Value == (int)StatusCategoryOperationBits.All; }
			set { Value = (value) ? (int)StatusCategoryOperationBits.All : (int)StatusCategoryOperationBits.None; }
		}
		#endregion

		public override string ToString()
		{
			// None is checked before All, and any mix of on and off flags falls through to the
			// partial label.
			if (None)
			{
				return GlobalizedResourceManager.GetString("StatusCategoryOperationSet.None.DisplayName");
			}
			if (All)
			{
				return GlobalizedResourceManager.GetString("StatusCategoryOperationSet.All.DisplayName");
			}

			return GlobalizedResourceManager.GetString("StatusCategoryOperationSet.Partial.DisplayName");
		}

		/// <summary>
		/// Masks for the packed Value. None and All are comparison values only, and 0x80 is
		/// deliberately absent from both the flags and All.
		/// </summary>
		private enum StatusCategoryOperationBits
		{
			None = 0x00,
			MayViewPanelVersion = 0x01,
			MayViewPanelHistory = 0x02,
			MayPrintPanelHistory = 0x04,
			MayViewAlarmMemory = 0x08,
			MayViewAlarmCount = 0x10,
			MayViewPanelStatus = 0x20,
			MayViewAreaStatus = 0x40,
			MayViewDeviceStatus = 0x100,
			MayViewDuressAndHoldupAlarms = 0x200,
			All = (MayViewDeviceStatus | MayViewAreaStatus | MayViewPanelStatus | MayViewAlarmCount | MayViewAlarmMemory | MayPrintPanelHistory | MayViewPanelHistory | MayViewPanelVersion | MayViewDuressAndHoldupAlarms),
		}
	}
}
