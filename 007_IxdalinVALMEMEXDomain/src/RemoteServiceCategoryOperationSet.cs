/*
 * Holds two remote-service permission flags as checkbox properties. Value packs the flags into one
 * integer, and its setter unpacks an integer back into them. None and All read and write through
 * Value: reading compares the packed integer with 0 or with both bits, and writing turns every
 * flag off or on. ToString picks its none, all or partial label from those same two checks.
 */
namespace Ixdalin.VALMEMEX.Domain
{
	using System.ComponentModel;

	using Ixdalin.Utilities;
	using VisualHint.SmartPropertyGrid;

	[TypeConverter(typeof(GlobalizedObjectConverter))]
	public class RemoteServiceCategoryOperationSet : CategoryOperationSet
	{
		private bool m_MayAuthorizeManufactureUser;
		private bool m_MayAuthorizeVALMEMEXUser;

		[SortedProperty(10)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayAuthorizeManufactureUser)]
		public virtual bool MayAuthorizeManufactureUser
		{
			get { return m_MayAuthorizeManufactureUser; }
			// Stores the value and marks the user database dirty even when the value is unchanged,
			// as the other flag setter does.
			set
			{
				m_MayAuthorizeManufactureUser = value;
				SetUserDatabaseObjectsDirty();
			}
		}

		[SortedProperty(12)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[OperationId(OperationId.MayAuthorizeVALMEMEXUser)]
		public virtual bool MayAuthorizeVALMEMEXUser
		{
			get { return m_MayAuthorizeVALMEMEXUser; }
			set
			{
				m_MayAuthorizeVALMEMEXUser = value;
				SetUserDatabaseObjectsDirty();
			}
		}

		#region Overwrite the bit-handling: bit-wise OR all values that should be 'On'

		[Browsable(false)]
		public virtual int Value
		{
			// Each flag is tested against its own mask, so bits outside the two masks are ignored.
			// For example, 0x15 turns both flags on and the 0x01 bit is dropped. Setting Value
			// runs both flag setters, so it marks the store dirty even if nothing changes.
			set
			{
				MayAuthorizeManufactureUser = ((value & (int)RemoteServiceCategoryOperationBits.MayAuthorizeManufactureUser) == (int)RemoteServiceCategoryOperationBits.MayAuthorizeManufactureUser);
				MayAuthorizeVALMEMEXUser = ((value & (int)RemoteServiceCategoryOperationBits.MayAuthorizeVALMEMEXUser) == (int)RemoteServiceCategoryOperationBits.MayAuthorizeVALMEMEXUser);
			}

			get
			{
				// Each array position matches the bit number of its enum value: position 2 carries
				// 0x04 and position 4 carries 0x10. The false entries fill the positions that no
				// flag uses.
				bool[] operationState =
				{
					false,
					false,
					MayAuthorizeManufactureUser,
					false,
					MayAuthorizeVALMEMEXUser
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
			// True only when both flags are off. Writing false turns both flags on; it does not
			// restore an earlier mix.
			get { return Value == (int)RemoteServiceCategoryOperationBits.None; }
			set { Value = (value) ? (int)RemoteServiceCategoryOperationBits.None : (int)RemoteServiceCategoryOperationBits.All; }
		}

		[SortedProperty(99)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		public virtual bool All
		{
			// All is 0x14, the OR of 0x04 and 0x10, so the getter is true only when both flags are
			// set.
			get { return Value == (int)RemoteServiceCategoryOperationBits.All; }
			set { Value = (value) ? (int)RemoteServiceCategoryOperationBits.All : (int)RemoteServiceCategoryOperationBits.None; }
		}
		#endregion

		public override string ToString()
		{
			// None is checked first, so the partial label is reached only when exactly one of the
			// two flags is on.
			if (None)
			{
				return GlobalizedResourceManager.GetString("RemoteServiceCategoryOperationSet.None.DisplayName");
			}
			if (All)
			{
				return GlobalizedResourceManager.GetString("RemoteServiceCategoryOperationSet.All.DisplayName");
			}

			return GlobalizedResourceManager.GetString("RemoteServiceCategoryOperationSet.Partial.DisplayName");
		}

		/// <summary>
		/// None and All are not flags of their own. Value is compared with them, and the individual
		/// flag setters never see them.
		/// </summary>
		private enum RemoteServiceCategoryOperationBits
		{
			None = 0x00,
			MayAuthorizeManufactureUser = 0x04,
			MayAuthorizeVALMEMEXUser = 0x10,
			All = (MayAuthorizeVALMEMEXUser | MayAuthorizeManufactureUser),
		}
	}
}
