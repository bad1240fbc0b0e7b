/*
 * Holds one area's status as raw values: enum states, two bit-packed bytes, an int summary word
 * and a 14-entry bool array. Public properties expose these values, and many of them decode a
 * single bit as a bool checkbox for a property grid. The raw setters (ReadyToArmState, AreaMode,
 * SummaryState) replace a whole packed value at once, while the flag setters on AreaMode and
 * SummaryState write one bit back into that same value, so the raw property and its flag
 * properties always share state. Enum states are turned into localized text through the Options
 * helper classes. AlarmOptions converts AlarmTypes both ways through IEnumConverter, and
 * AlarmConverter hands that class to a drop-down converter.
 */
using System;
using Ixdalin.MAP.Core;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;


namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Summary description for AreaStatus.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(GlobalizedObjectConverter))]
	public class AreaStatus
	{

		//private
		private string m_AreaSiid;
		/// <summary>
		/// Besides its own property, this value decides which branch ReadyToString takes.
		/// </summary>
		private ArmingStateTypes m_ArmingState;
		/// <summary>
		/// Bit layout read by the Ready* properties: 0x01 all-instant, 0x02 all-delay, 0x04 disarm,
		/// 0x08 force all-delay, 0x10 force all-instant. Bits above 0x10 are kept but never
		/// decoded, and the byte is only written as a whole through ReadyToArmState.
		/// </summary>
		private byte m_ReadyToArmState;
		private EntryExitDelayStateTypes m_EntryExitDelayState;
		private ArmRequestStateTypes m_ArmRequestState;
		private AlarmTypes m_CurrentAlarm;
		private byte m_NumDeviceBypassed;
		/// <summary>
		/// Bit layout used by the mode flags: 0x01 construction, 0x02 maintenance, 0x04 blocked,
		/// 0x08 watch, 0x10 monitor, 0x20 walk test. No property reads or changes 0x40 or 0x80, so
		/// those bits survive flag updates untouched.
		/// </summary>
		private byte m_AreaMode;
		/// <summary>
		/// Thirteen flags live in bits 0x0001 through 0x1000, running from AlarmActive up to
		/// IntrusionMissingActive. Higher bits set through SummaryState are kept but not decoded.
		/// </summary>
		private	int m_SummaryState;

		//protected
		protected string m_AreaName = string.Empty;

		#region public Members


		/// <summary>
		/// Stored as given with no check, and hidden from the grid.
		/// </summary>
		[Browsable(false)]
		public string AreaSiid
		{
			get
			{
				return m_AreaSiid;
			}
			set
			{
				m_AreaSiid = value;
			}
		}


		[Browsable(false)]
		public string AreaName
		{
			get
			{
				return m_AreaName;
			}
			set
			{
				m_AreaName = value;
			}
		}


		/// <summary>
		/// Hidden from the grid; the grid shows ArmingStateString in its place, built from this
		/// same field.
		/// </summary>
		[Browsable(false)]
		public ArmingStateTypes ArmingState
		{
			get
			{
				return m_ArmingState;
			}
			set
			{
				m_ArmingState = value;
			}
		}


		
		/// <summary>
		/// Computed on every read from the current field, so it always matches ArmingState; it is
		/// virtual so a subclass can supply other text.
		/// </summary>
		[SortedPropertyAttribute(1)]
		public virtual string ArmingStateString
		{
			get
			{
				return ArmingStateOptions.ConvertToString(m_ArmingState);
			}
		}



		/// <summary>
		/// Replacing this byte changes all five Ready* flags at once, since they have no fields of
		/// their own and only mask this value.
		/// </summary>
		[Browsable(false)]
		public byte  ReadyToArmState
		{
			get
			{
				return m_ReadyToArmState;
			}
			set
			{
				m_ReadyToArmState = value;
			}
		}


		[Browsable(false)]		
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(6)]
		public bool ReadyToArmAllInstant
		{
			get
			{
				// Example: with ReadyToArmState 0x03, this returns true and ReadyToArmAllDelay
				// also returns true, while ReadyToDisarm (0x04) returns false.
				return (((m_ReadyToArmState & 0x01) == 0x01) ? true : false);
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(7)]
		public bool ReadyToArmAllDelay
		{
			get
			{
				return (((m_ReadyToArmState & 0x02) == 0x02) ? true : false);
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(8)]
		public bool ReadyToDisarm
		{
			get
			{
				return (((m_ReadyToArmState & 0x04) == 0x04) ? true : false);
			}
		}

		
		[Browsable(false)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(9)]
		public bool ReadyToForceArmAllDelay
		{
			get
			{
				return (((m_ReadyToArmState & 0x08) == 0x08) ? true : false);
			}
		}


		[Browsable(false)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(10)]
		public bool ReadyToForceArmAllInstant
		{
			get
			{
				return (((m_ReadyToArmState & 0x10) == 0x10) ? true : false);
			}
		}


		/// <summary>
		/// Picks one localized ready text from the arming state and the ready bits. The two force
		/// bits are never consulted, and any case not matched leaves the result as an empty string
		/// rather than null.
		/// </summary>
		[Browsable(false)]
		public string ReadyToString
		{
			get
			{
				string	readyString = string.Empty;

				if (ArmingState == ArmingStateTypes.disarmed)
				{
					// Both bits must be tested before either one alone. Otherwise a value of 0x03
					// would match the delay-only branch and "ReadyTo.Arm" would never be chosen.
					// If neither bit is set, the result stays empty.
					if (ReadyToArmAllDelay && ReadyToArmAllInstant)
					{
						readyString = GlobalizedResourceManager.GetString("ReadyTo.Arm");
					}
					else
					if (ReadyToArmAllDelay)
					{
						readyString = GlobalizedResourceManager.GetString("ReadyTo.Delay");
					}
					else
					if (ReadyToArmAllInstant)
					{
						readyString = GlobalizedResourceManager.GetString("ReadyTo.Instant");
					}
				}
				else
				{
					// In every state other than disarmed, only bit 0x04 matters. For example, an
					// armed area with ReadyToArmState 0x03 yields an empty string, because 0x04 is
					// clear.
					if (ReadyToDisarm)
					{
						readyString = GlobalizedResourceManager.GetString("ReadyTo.Disarm");
					}
				}

				return readyString;
			}
		}


	
		/// <summary>
		/// Hidden raw value; EntryExitDelayStateString shows its localized text instead.
		/// </summary>
		[Browsable(false)]
		public EntryExitDelayStateTypes EntryExitDelayState
		{
			get
			{
				return m_EntryExitDelayState;
			}
			set
			{
				m_EntryExitDelayState = value;
			}
		}


		
		[SortedPropertyAttribute(2)]
		public virtual string EntryExitDelayStateString
		{
			get
			{
				// Converted fresh on each read, so the text follows the field without caching.
				return EntryExitDelayStateOptions.ConvertToString(m_EntryExitDelayState);
			}
		}


	
		[Browsable(false)]
		public ArmRequestStateTypes ArmRequestState
		{
			get
			{
				return m_ArmRequestState;
			}
			set
			{
				m_ArmRequestState = value;
			}
		}


		
		/// <summary>
		/// Hidden from the grid even though it carries sort position 3, so the grid order skips
		/// from 2 to 4.
		/// </summary>
		[Browsable(false)]
		[SortedPropertyAttribute(3)]
		public virtual string ArmRequestStateString
		{
			get
			{
				return ArmRequestStateOptions.ConvertToString(m_ArmRequestState);
			}
		}

	
		[Browsable(false)]
		public AlarmTypes CurrentAlarm
		{
			get
			{
				return m_CurrentAlarm;
			}
			set
			{
				m_CurrentAlarm = value;
			}
		}


		[SortedPropertyAttribute(4)]
		public virtual string CurrentAlarmString
		{
			get
			{
				// Uses the same static helper that AlarmOptions.ToString calls, so the grid text
				// and the drop-down text for an alarm match.
				return AlarmOptions.ConvertToString(m_CurrentAlarm);
			}
		}


		/// <summary>
		/// ReadOnly only affects editing in the grid; code can still assign the count through the
		/// public setter.
		/// </summary>
		[ReadOnly(true)]
		[SortedPropertyAttribute(5)]
		public byte NumDeviceBypassed
		{
			get
			{
				return m_NumDeviceBypassed;
			}
			set
			{
				m_NumDeviceBypassed = value;
			}
		}


		/// <summary>
		/// Assigning this byte overwrites all six mode flags at once. The flag setters below, by
		/// contrast, change one bit and keep the rest.
		/// </summary>
		[Browsable(false)]
		public byte  AreaMode
		{
			get
			{
				return m_AreaMode;
			}
			set
			{
				m_AreaMode = value;
			}
		}


		/// <summary>
		/// Shown only at the Engineering browsable level, and read-only in the grid; code can still
		/// change the bit through the setter.
		/// </summary>
		[BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(11)]
		public bool ConstructionMode
		{
			get
			{
				return (((m_AreaMode & 0x01) == 0x01) ? true : false);
			}

			set
			{
				// The mask picks the single bit this flag owns; the other mode flags use 0x02 to
				// 0x20 in the same way.
				byte mask = 0x01;
				if (value)
				{
					// OR sets only this bit, so setting it again is harmless.
					m_AreaMode |= mask;
				}
				else
				{
					// The complement is cast back to byte because ~ on a byte yields an int.
					// Example: with m_AreaMode 0x05, ~0x01 gives 0xFE, and 0x05 & 0xFE gives 0x04,
					// so the blocked bit stays set.
					m_AreaMode &= (byte)~mask;
				}
			}
		}


		[BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(12)]
		public bool MaintenanceMode
		{
			get
			{
				return (((m_AreaMode & 0x02) == 0x02) ? true : false);
			}

			set
			{
				byte mask = 0x02;
				if (value)
				{
					m_AreaMode |= mask;
				}
				else
				{
					m_AreaMode &= (byte)~mask;
				}
			}
		}


		/// <summary>
		/// Hidden from the grid, but code can still read and write bit 0x04 through this property.
		/// </summary>
		[Browsable(false)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(13)]
		public bool AreaBlocked
		{
			get
			{
				return (((m_AreaMode & 0x04) == 0x04) ? true : false);
			}

			set
			{
				byte mask = 0x04;
				if (value)
				{
					m_AreaMode |= mask;
				}
				else
				{
					m_AreaMode &= (byte)~mask;
				}
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(14)]
		public bool WatchMode
		{
			get
			{
				return (((m_AreaMode & 0x08) == 0x08) ? true : false);
			}

			set
			{
				byte mask = 0x08;
				if (value)
				{
					m_AreaMode |= mask;
				}
				else
				{
					m_AreaMode &= (byte)~mask;
				}
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(15)]
		public bool MonitorMode
		{
			get
			{
				return (((m_AreaMode & 0x10) == 0x10) ? true : false);
			}

			set
			{
				byte mask = 0x10;
				if (value)
				{
					m_AreaMode |= mask;
				}
				else
				{
					m_AreaMode &= (byte)~mask;
				}
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(16)]
		public bool WalkTest
		{
			get
			{
				return (((m_AreaMode & 0x20) == 0x20) ? true : false);
			}

			set
			{
				byte mask = 0x20;
				if (value)
				{
					m_AreaMode |= mask;
				}
				else
				{
					m_AreaMode &= (byte)~mask;
				}
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(17)]
		public bool InternalProgram1Active
		{
			get
			{
				// Slot 0 of m_InternalProgramActive; InternalProgramNActive reads index N-1 up to
				// slot 13. These properties have no setter, so slots change only through
				// SetInternalProgramActive.
				return m_InternalProgramActive[0];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(18)]
		public bool InternalProgram2Active
		{
			get
			{
				return m_InternalProgramActive[1];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(19)]
		public bool InternalProgram3Active
		{
			get
			{
				return m_InternalProgramActive[2];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(20)]
		public bool InternalProgram4Active
		{
			get
			{
				return m_InternalProgramActive[3];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(21)]
		public bool InternalProgram5Active
		{
			get
			{
				return m_InternalProgramActive[4];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(22)]
		public bool InternalProgram6Active
		{
			get
			{
				return m_InternalProgramActive[5];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(23)]
		public bool InternalProgram7Active
		{
			get
			{
				return m_InternalProgramActive[6];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(24)]
		public bool InternalProgram8Active
		{
			get
			{
				return m_InternalProgramActive[7];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(25)]
		public bool InternalProgram9Active
		{
			get
			{
				return m_InternalProgramActive[8];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(26)]
		public bool InternalProgram10Active
		{
			get
			{
				return m_InternalProgramActive[9];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(27)]
		public bool InternalProgram11Active
		{
			get
			{
				return m_InternalProgramActive[10];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(28)]
		public bool InternalProgram12Active
		{
			get
			{
				return m_InternalProgramActive[11];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(29)]
		public bool InternalProgram13Active
		{
			get
			{
				return m_InternalProgramActive[12];
			}
		}


		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(30)]
		public bool InternalProgram14Active
		{
			get
			{
				return m_InternalProgramActive[13];
			}
		}


		/// <summary>
		/// Assigning this int overwrites all thirteen summary flags at once.
		/// </summary>
		[Browsable(false)]
		public int SummaryState
		{
			get
			{
				return m_SummaryState;
			}
			set
			{
				m_SummaryState = value;
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(31)]
		public bool AlarmActive
		{
			get
			{
				// Example: SummaryState 0x0101 makes both AlarmActive (0x0001) and
				// IntrusionAlarmActive (0x0100) true.
				return (((m_SummaryState & 0x0001) == 0x0001) ? true : false);
			}

			set
			{
				// The mask is an int, like the field, so unlike the byte flags no cast is needed
				// after the complement.
				int mask = 0x0001;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					// Clears only bit 0x0001; ~0x0001 keeps every other bit of the int, including
					// any high bits that no property decodes.
					m_SummaryState &= ~mask;
				}
			}
		}
		
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(32)]
		public bool TroubleActive
		{
			get
			{
				return (((m_SummaryState & 0x0002) == 0x0002) ? true : false);
			}

			set
			{
				int mask = 0x0002;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(33)]
		public bool TamperActive
		{
			get
			{
				return (((m_SummaryState & 0x0004) == 0x0004) ? true : false);
			}

			set
			{
				int mask = 0x0004;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		/// <summary>
		/// Engineering-level, read-only flag on bit 0x0008; the other summary flags follow the same
		/// set and clear pattern with their own masks.
		/// </summary>
		[BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(34)]
		public bool MissingActive
		{
			get
			{
				return (((m_SummaryState & 0x0008) == 0x0008) ? true : false);
			}

			set
			{
				int mask = 0x0008;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(35)]
		public bool FireAlarmActive
		{
			get
			{
				return (((m_SummaryState & 0x0010) == 0x0010) ? true : false);
			}

			set
			{
				int mask = 0x0010;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(36)]
		public bool FireVerifiedAlarmActive
		{
			get
			{
				return (((m_SummaryState & 0x0020) == 0x0020) ? true : false);
			}

			set
			{
				int mask = 0x0020;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(37)]
		public bool FireTroubleActive
		{
			get
			{
				return (((m_SummaryState & 0x0040) == 0x0040) ? true : false);
			}

			set
			{
				int mask = 0x0040;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(38)]
		public bool FireSupervisoryActive
		{
			get
			{
				return (((m_SummaryState & 0x0080) == 0x0080) ? true : false);
			}

			set
			{
				int mask = 0x0080;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(39)]
		public bool IntrusionAlarmActive
		{
			get
			{
				return (((m_SummaryState & 0x0100) == 0x0100) ? true : false);
			}

			set
			{
				int mask = 0x0100;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(40)]
		public bool IntrusionVerifiedAlarmActive
		{
			get
			{
				return (((m_SummaryState & 0x0200) == 0x0200) ? true : false);
			}

			set
			{
				int mask = 0x0200;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(41)]
		public bool IntrusionTroubleActive
		{
			get
			{
				return (((m_SummaryState & 0x0400) == 0x0400) ? true : false);
			}

			set
			{
				int mask = 0x0400;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		/// <summary>
		/// Hidden from the grid although it carries sort position 42; code can still read and write
		/// bit 0x0800.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(42)]
		public bool IntrusionTamperActive
		{
			get
			{
				return (((m_SummaryState & 0x0800) == 0x0800) ? true : false);
			}

			set
			{
				int mask = 0x0800;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}


		[BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
		[ReadOnly(true)]
		[PropertyFeelAttribute("checkbox")]
		[PropertyValueDisplayedAsAttribute(new string[]{"", ""})]
		[PropertyLookAttribute(typeof(PropertyCheckboxLook))]
		[SortedPropertyAttribute(43)]
		public bool IntrusionMissingActive
		{
			get
			{
				return (((m_SummaryState & 0x1000) == 0x1000) ? true : false);
			}

			set
			{
				int mask = 0x1000;
				if (value)
				{
					m_SummaryState |= mask;
				}
				else
				{
					m_SummaryState &= ~mask;
				}
			}
		}

		/// <summary>
		/// Index is zero-based and must lie in 0 to 13; any other value makes the array access
		/// throw IndexOutOfRangeException.
		/// </summary>
		public bool GetInternalProgramActive(int index)
		{
			return m_InternalProgramActive[index];
		}


		/// <summary>
		/// Same range as the getter. Writing a slot immediately changes what the matching
		/// InternalProgramNActive property returns.
		/// </summary>
		public void	SetInternalProgramActive(int index, bool value)
		{
			m_InternalProgramActive[index] = value;
		}



		/// <summary>
		/// The initializer gives fourteen false slots before any constructor body runs, so every
		/// InternalProgram property and the index methods work from first use.
		/// </summary>
		private	bool[]			m_InternalProgramActive = new bool[14];

		public override string ToString()
		{
			// Returns AreaName, so lists and grids that call ToString show the area's name. The
			// result is null if a null name was assigned.
			return this.AreaName;
		}
		#endregion
	}





	#region AlarmOptions
	/// <summary>
	/// Bridges AlarmTypes values and localized text through the IEnumConverter interface, and
	/// offers static helpers that other code calls without an instance.
	/// </summary>
	public class AlarmOptions : IEnumConverter
	{
		// Interface IEnumConverter
		// Return a string representing the enum value
		public string ToString(Enum value)
		{
			// The cast unboxes the Enum to AlarmTypes, so passing a value of any other enum type
			// throws InvalidCastException.
			return AlarmOptions.ConvertToString((Ixdalin.MAP.Core.AlarmTypes)value);
		}

		// Return a enum value from a string
		public Enum FromString(string value)
		{
			// The AlarmTypes result is boxed back to Enum to fit the interface signature.
			return (Enum) AlarmOptions.ConvertFromString(value);
		}

		// Return the type returned/taken by those two methodes
		public Type GetConvertingType()
		{
			// Tells callers which enum type the two methods above convert.
			return typeof(Ixdalin.MAP.Core.AlarmTypes);
		}


		// Helpers methods
		static public string ConvertToString(AlarmTypes value)
		{
			// Used both by the interface method and by AreaStatus.CurrentAlarmString.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		static public AlarmTypes ConvertFromString(string value)
		{
			// Passes this class's type and AlarmTypes.none along to the resource manager, then
			// casts its result back to AlarmTypes.
			return (AlarmTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(AlarmOptions), AlarmTypes.none);
		}
	}




	// Typed version of TypeConverter, for option type AlarmTypes
	class AlarmConverter : DropDownConverter
	{
		// AlarmOptions serves as the IEnumConverter
		public override Type ConverterType
		{
			// Returns the Type of AlarmOptions, not an instance, so AlarmConverter holds no state
			// of its own.
			get
			{
				return typeof(AlarmOptions);
			}
		}
	}

	#endregion
}
