/*
 * Holds ten permissions for silencing, acknowledging, resetting and clearing events as bool
 * properties for a SmartPropertyGrid, and packs them to and from one integer bit set in the same
 * way as the arm category set. Each property setter stores its field and raises OperationChanged
 * through the base class. Value builds the integer in bit order through
 * OperationSet.BitSetToDecimal and unpacks it with the masks of EventCategoryOperationBits. None,
 * All and ToString are derived from Value. Unlike the arm set, three permissions start out true.
 */
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverterAttribute(typeof(GlobalizedObjectConverter))]
    public class EventCategoryOperationSet : CategoryOperationSet
    {
        /// <summary>
        /// SortedProperty values do not follow bit order: this lowest bit sorts at 51, after the
        /// clear permissions at 41 to 44.
        /// </summary>
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(34),
        SortedProperty(51)]
        public virtual bool MaySilenceNonFire
        {
            get { return m_MaySilenceNonFire; }
            set
            {
                m_MaySilenceNonFire = value;
                // Raised on every assignment, whether or not the value changes.
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(36),
        SortedProperty(11)]
        public virtual bool MayAckNonInternalNonFireAlarm
        {
            get { return m_MayAckNonInternalNonFireAlarm; }
            set
            {
                m_MayAckNonInternalNonFireAlarm = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Sorts at 10, ahead of the other acknowledge permissions, although its bit, 0x10, is
        /// above the 0x8 of MayAckNonInternalNonFireAlarm.
        /// </summary>
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(37),
        SortedProperty(10)]
        public virtual bool MayAckInternalAlarm
        {
            get { return m_MayAckInternalAlarm; }
            set
            {
                m_MayAckInternalAlarm = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(39),
        SortedProperty(30)]
        public virtual bool MayAckNonFireTrouble
        {
            get { return m_MayAckNonFireTrouble; }
            set
            {
                m_MayAckNonFireTrouble = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(41),
        SortedProperty(20)]
        public virtual bool MayAckNonFireTamper
        {
            get
            { return m_MayAckNonFireTamper; }
            set
            {
                m_MayAckNonFireTamper = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Hidden from the grid by Browsable(false), but still packed into Value and counted in
        /// All, and it starts true. Clearing every visible checkbox therefore does not by itself
        /// make None true; ticking None still clears this bit as well.
        /// </summary>
        [Browsable(false),
        PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(43),
        SortedProperty(40)]
        public virtual bool MayResetNonFire
        {
            get { return m_MayResetNonFire; }
            set
            {
                m_MayResetNonFire = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// The four clear permissions occupy the top four bits, 0x1000 to 0x8000, with no gaps
        /// between them.
        /// </summary>
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(102),
        SortedProperty(41)]
        public virtual bool MayClearBatteryTrouble
        {
            get { return m_MayClearBatteryTrouble; }
            set
            {
                m_MayClearBatteryTrouble = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(104),
        SortedProperty(42)]
        public virtual bool MayClearMainPowerFailure
        {
            get { return m_MayClearMainPowerFailure; }
            set
            {
                m_MayClearMainPowerFailure = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(105),
        SortedProperty(43)]
        public virtual bool MayClearATS
        {
            get { return m_MayClearATS; }
            set
            {
                m_MayClearATS = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(106),
        SortedProperty(44)]
        public virtual bool MayClearCPURestart
        {
            get { return m_MayClearCPURestart; }
            set
            {
                m_MayClearCPURestart = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // Logic 
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        SortedProperty(1)]
        public virtual bool None { get { return (Value == (int)EventCategoryOperationBits.None); } set { Value = value ? ((int)EventCategoryOperationBits.None) : ((int)EventCategoryOperationBits.All); } }
        /// <summary>
        /// None is true only for 0, and setting None to false writes the full mask, so it switches
        /// all ten on. All is true only for exactly 0xF55A (62810), and setting it to false writes
        /// 0.
        /// </summary>
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        SortedProperty(99)]
        public virtual bool All { get { return (Value == ((int)EventCategoryOperationBits.All)); } set { Value = value ? ((int)EventCategoryOperationBits.All) : ((int)EventCategoryOperationBits.None); } }

        /// <summary>
        /// Get or set all operations in a single decimal bit set.
        /// </summary>
        [Browsable(false)]
        public virtual int Value // in firmware, this will be 64-bit wide, 32-bit for commands and 32-bit for responses
        {
            // Position i in the array matches enum bit 2^i, with false at the unused positions 0,
            // 2, 5, 7, 9 and 11.
            get
            {
                // RISK: If the enumeration bits change, the order here must change also
                return OperationSet.BitSetToDecimal(
                        new bool[]
					{
						false,
						MaySilenceNonFire,
						false,
						MayAckNonInternalNonFireAlarm,
						MayAckInternalAlarm,
						false,
						MayAckNonFireTrouble,
						false,
						MayAckNonFireTamper,
						false,
						MayResetNonFire,
						false,
						MayClearBatteryTrouble,
						MayClearMainPowerFailure,
						MayClearATS,
						MayClearCPURestart
					}
                    );
            }
            // Bits outside the ten masks are dropped. Each assignment goes through a property
            // setter, so one write raises OperationChanged ten times.
            set
            {
                // Example: 0x0012 sets MaySilenceNonFire and MayAckInternalAlarm and clears the
                // other eight, including the three that default to true.
                MaySilenceNonFire =
                    ((value & (uint)EventCategoryOperationBits.MaySilenceNonFire) == (uint)EventCategoryOperationBits.MaySilenceNonFire);

                MayAckNonInternalNonFireAlarm =
                    ((value & (uint)EventCategoryOperationBits.MayAckNonInternalNonFireAlarm) == (uint)EventCategoryOperationBits.MayAckNonInternalNonFireAlarm);

                MayAckInternalAlarm =
                    ((value & (uint)EventCategoryOperationBits.MayAckInternalAlarm) == (uint)EventCategoryOperationBits.MayAckInternalAlarm);

                MayAckNonFireTrouble =
                    ((value & (uint)EventCategoryOperationBits.MayAckNonFireTrouble) == (uint)EventCategoryOperationBits.MayAckNonFireTrouble);

                MayAckNonFireTamper =
                ((value & (uint)EventCategoryOperationBits.MayAckNonFireTamper) == (uint)EventCategoryOperationBits.MayAckNonFireTamper);

                MayResetNonFire =
                    ((value & (uint)EventCategoryOperationBits.MayResetNonFire) == (uint)EventCategoryOperationBits.MayResetNonFire);

                MayClearBatteryTrouble =
                    ((value & (uint)EventCategoryOperationBits.MayClearBatteryTrouble) == (uint)EventCategoryOperationBits.MayClearBatteryTrouble);

                MayClearMainPowerFailure =
                    ((value & (uint)EventCategoryOperationBits.MayClearMainPowerFailure) == (uint)EventCategoryOperationBits.MayClearMainPowerFailure);

                MayClearATS =
                    ((value & (uint)EventCategoryOperationBits.MayClearATS) == (uint)EventCategoryOperationBits.MayClearATS);

                MayClearCPURestart =
                    ((value & (uint)EventCategoryOperationBits.MayClearCPURestart) == (uint)EventCategoryOperationBits.MayClearCPURestart);
            }
        }

        /// <summary>
        /// Explicitly describe this OperationSet.
        /// </summary>
        public override string ToString()
        {
            // With the default fields, Value is neither 0 nor 0xF55A, so a new instance describes
            // itself with the Partial label.
            if (None) { return GlobalizedResourceManager.GetString("EventCategoryOperationSet.None.DisplayName"); }
            else if (All) { return GlobalizedResourceManager.GetString("EventCategoryOperationSet.All.DisplayName"); }
            else { return GlobalizedResourceManager.GetString("EventCategoryOperationSet.Partial.DisplayName"); }
        }

        /// <summary>
        /// Every Event Category Operation command is represented as a bit.
        /// </summary>
        private enum EventCategoryOperationBits : int
        {
            None = 0x00000000,
            /// <summary>
            /// Bit 0x1 and the gaps 0x4, 0x20, 0x80, 0x200 and 0x800 carry no permission, matching
            /// the false entries in the Value array. A permission added in a gap needs its property
            /// at that array position, a line in the setter and a place in All.
            /// </summary>
            MaySilenceNonFire = 0x00000002,
            MayAckNonInternalNonFireAlarm = 0x00000008,
            MayAckInternalAlarm = 0x00000010,
            MayAckNonFireTrouble = 0x00000040,
            MayAckNonFireTamper = 0x00000100,
            MayResetNonFire = 0x00000400,
            MayClearBatteryTrouble = 0x00001000,
            MayClearMainPowerFailure = 0x00002000,
            MayClearATS = 0x00004000,
            MayClearCPURestart = 0x00008000,

            /// <summary>
            /// Convenient mask of all Event Category Operations
            /// </summary>
            All = (MaySilenceNonFire | MayAckNonFireTamper | MayAckNonFireTrouble | MayAckInternalAlarm | MayAckNonInternalNonFireAlarm | MayResetNonFire | MayClearBatteryTrouble | MayClearMainPowerFailure | MayClearATS | MayClearCPURestart)
        }

        #region Member variables
        /// <summary>
        /// The three true defaults below, 0x400, 0x2000 and 0x4000, make a new instance pack to
        /// 0x6400 (25600), so it is neither None nor All.
        /// </summary>
        bool m_MaySilenceNonFire = false;
        bool m_MayAckNonInternalNonFireAlarm = false;
        bool m_MayAckInternalAlarm = false;
        bool m_MayAckNonFireTrouble = false;
        bool m_MayAckNonFireTamper = false;
        bool m_MayResetNonFire = true;
        bool m_MayClearBatteryTrouble = false;
        bool m_MayClearMainPowerFailure = true;
        bool m_MayClearATS = true;
        bool m_MayClearCPURestart = false;
        #endregion
    }
}
