/*
 * Holds nine arm, disarm, bypass and unbypass permissions as bool properties for a
 * SmartPropertyGrid, and packs them to and from one integer bit set. Each property setter stores
 * its field and then raises the base class OperationChanged event through
 * SetUserDatabaseObjectsDirty. Value builds the integer from the properties, in bit order, through
 * OperationSet.BitSetToDecimal. It splits an integer back into the properties with the masks of
 * the private ArmCategoryOperationBits enum. None and All are shortcuts that read and write Value,
 * and ToString picks a localized None, All or Partial label from them.
 */
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverterAttribute(typeof(GlobalizedObjectConverter))]
    public class ArmCategoryOperationSet : CategoryOperationSet
    {
        // Partition Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(18),
        SortedProperty(10)]
        public virtual bool MayArmAllDelay
        {
            get { return m_MayArmAllDelay; }
            set
            {
                m_MayArmAllDelay = value;
                // Raised on every assignment, even when the new value equals the old one, so a
                // single write to Value, None or All notifies subscribers once for each property
                // it sets.
                SetUserDatabaseObjectsDirty();
            }
        }

        // Partition Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(23),
        SortedProperty(12)]
        public virtual bool MayArmWithActiveTamper
        {
            get { return m_MayArmWithActiveTamper; }
            set
            {
                m_MayArmWithActiveTamper = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // Partition Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(24),
        SortedProperty(20)]
        public virtual bool MayDisarmArea
        {
            get { return m_MayDisarmArea; }
            set
            {
                m_MayDisarmArea = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // Partition Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(25),
        SortedProperty(21)]
        public virtual bool MayDisarmOnlyFromAlarm
        {
            get { return m_MayDisarmOnlyFromAlarm; }
            set
            {
                m_MayDisarmOnlyFromAlarm = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // Partition Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(26),
        SortedProperty(40)]
        public virtual bool MaySwitchInternalProgramOnOff
        {
            get { return m_MaySwitchInternalProgramOnOff; }
            set
            {
                m_MaySwitchInternalProgramOnOff = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // CPU Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(27),
        SortedProperty(23)]
        public virtual bool MayBypassDetectorsInArea
        {
            // SortedProperty numbers here do not follow bit order: MayBypassDetector sorts at 22,
            // ahead of MayBypassDetectorsInArea at 23, although its bit, 0x1000, is the higher
            // one.
            get { return m_MayBypassDetectorsInArea; }
            set
            {
                m_MayBypassDetectorsInArea = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // CPU Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(29),
        SortedProperty(22)]
        public virtual bool MayBypassDetector
        {
            get { return m_MayBypassDetector; }
            set
            {
                m_MayBypassDetector = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // CPU Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(30),
        SortedProperty(31)]
        public virtual bool MayUnbypassDetectorsInArea
        {
            get { return m_MayUnbypassDetectorsInArea; }
            set
            {
                m_MayUnbypassDetectorsInArea = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // CPU Subsystem Operations
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        OperationId(32),
        SortedProperty(30)]
        public virtual bool MayUnbypassDetector
        {
            get { return m_MayUnbypassDetector; }
            set
            {
                m_MayUnbypassDetector = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        // Logic 
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        SortedProperty(1)]
        public virtual bool None { get { return (Value == 0); } set { Value = value ? 0 : ((int)ArmCategoryOperationBits.All); } }
        /// <summary>
        /// None and All both go through Value. None reads true only for 0, and setting None to
        /// false writes the full mask, so it turns every permission on rather than leaving them as
        /// they were. All is true only for exactly 0xB7C2 (47042), and setting All to false clears
        /// everything.
        /// </summary>
        [PropertyFeel("checkbox"),
        PropertyValueDisplayedAs("", ""),
        PropertyLook(typeof(PropertyCheckboxLook)),
        SortedProperty(99)]
        public virtual bool All { get { return (Value == ((int)ArmCategoryOperationBits.All)); } set { Value = value ? ((int)ArmCategoryOperationBits.All) : 0; } }

        /// <summary>
        /// Get or set all operations in a single decimal bit set.
        /// </summary>
        [Browsable(false)]
        public virtual int Value // in firmware, this will be 64-bit wide, 32-bit for commands and 32-bit for responses
        {
            // Each array position i matches enum bit 2^i, from position 1 for 0x2 up to position
            // 15 for 0x8000. With position i weighted as 2^i, having only MayArmAllDelay and
            // MayDisarmArea set packs to 0x2 + 0x80 = 0x82 (130).
            get
            {
                // RISK: If the enumeration bits change, the order here must change also
                return OperationSet.BitSetToDecimal(
                        new bool[]
					{
						// Partition Subsystem Operations
						false,
						MayArmAllDelay,
						false,	// Intentionally unsupported operation bit, for future use; defined do not modify.
						false,	// Intentionally unsupported operation bit, for future use; defined do not modify.
						false,	// Intentionally unsupported operation bit, for future use; defined do not modify.
						false,	// Intentionally unsupported operation bit, for future use; defined do not modify.
						MayArmWithActiveTamper,
						MayDisarmArea,
						MayDisarmOnlyFromAlarm,
						MaySwitchInternalProgramOnOff,

						// CPU Subsystem Operations
						MayBypassDetectorsInArea,
						false,	// Intentionally unsupported operation bit, for future use; defined do not modify.
						MayBypassDetector,
						MayUnbypassDetectorsInArea,
						false,	// Intentionally unsupported operation bit, for future use; defined do not modify.
						MayUnbypassDetector
					}
                    );
            }
            // Each property is tested against its own mask, so bits outside the nine masks, such
            // as 0x1 or 0x4, set nothing and are not kept. Writing 0xFFFF therefore leaves exactly
            // the All permissions on. Every assignment goes through a property setter, so one
            // write raises OperationChanged nine times.
            set
            {
                // Partition Subsystem Operations
                MayArmAllDelay =
                    ((value & (uint)ArmCategoryOperationBits.MayArmAllDelay) == (uint)ArmCategoryOperationBits.MayArmAllDelay);
                MayArmWithActiveTamper =
                    ((value & (uint)ArmCategoryOperationBits.MayArmWithActiveTamper) == (uint)ArmCategoryOperationBits.MayArmWithActiveTamper);
                MayDisarmArea =
                    ((value & (uint)ArmCategoryOperationBits.MayDisarmArea) == (uint)ArmCategoryOperationBits.MayDisarmArea);
                MayDisarmOnlyFromAlarm =
                    ((value & (uint)ArmCategoryOperationBits.MayDisarmOnlyFromAlarm) == (uint)ArmCategoryOperationBits.MayDisarmOnlyFromAlarm);
                MaySwitchInternalProgramOnOff =
                    ((value & (uint)ArmCategoryOperationBits.MaySwitchInternalProgramOnOff) == (uint)ArmCategoryOperationBits.MaySwitchInternalProgramOnOff);

                // CPU Subsystem Operations
                MayBypassDetectorsInArea =
                    ((value & (uint)ArmCategoryOperationBits.MayBypassDetectorsInArea) == (uint)ArmCategoryOperationBits.MayBypassDetectorsInArea);
                MayBypassDetector =
                    ((value & (uint)ArmCategoryOperationBits.MayBypassDetector) == (uint)ArmCategoryOperationBits.MayBypassDetector);
                MayUnbypassDetectorsInArea =
                    ((value & (uint)ArmCategoryOperationBits.MayUnbypassDetectorsInArea) == (uint)ArmCategoryOperationBits.MayUnbypassDetectorsInArea);
                MayUnbypassDetector =
                    ((value & (uint)ArmCategoryOperationBits.MayUnbypassDetector) == (uint)ArmCategoryOperationBits.MayUnbypassDetector);
            }
        }

        /// <summary>
        /// Explicitly describe this OperationSet.
        /// </summary>
        public override string ToString()
        {
            // None is tested first; a value that is neither 0 nor the full mask, such as 0x82,
            // falls through to the Partial label.
            if (None) { return GlobalizedResourceManager.GetString("ArmCategoryOperationSet.None.DisplayName"); }
            else if (All) { return GlobalizedResourceManager.GetString("ArmCategoryOperationSet.All.DisplayName"); }
            else { return GlobalizedResourceManager.GetString("ArmCategoryOperationSet.Partial.DisplayName"); }
        }

        /// <summary>
        /// Every Arm Category Operation command is represented as a bit.
        /// </summary>
        private enum ArmCategoryOperationBits : int
        {
            None = 0,

            // Partition Subsystem Operations
            MayArmAllDelay = 0x00000002,
            /// <summary>
            /// The bits 0x4 through 0x20 between MayArmAllDelay and this one carry no permission,
            /// matching the reserved false entries at positions 2 to 5 of the Value array; bit 0x1
            /// likewise matches the false at position 0.
            /// </summary>
            MayArmWithActiveTamper = 0x00000040,
            MayDisarmArea = 0x00000080,
            MayDisarmOnlyFromAlarm = 0x00000100,
            MaySwitchInternalProgramOnOff = 0x00000200,

            // CPU Subsystem Operations
            MayBypassDetectorsInArea = 0x00000400,
            /// <summary>
            /// 0x800 is skipped here, matching the reserved false at position 11 of the Value
            /// array.
            /// </summary>
            MayBypassDetector = 0x00001000,
            MayUnbypassDetectorsInArea = 0x00002000,
            /// <summary>
            /// 0x4000 is skipped, matching the reserved false at position 14, so a permission added
            /// there must also be placed at that array position and added to the setter and to All.
            /// </summary>
            MayUnbypassDetector = 0x00008000,

            /// <summary>
            /// Convenient mask of all Arm Category Operations
            /// </summary>
            All = (MayArmWithActiveTamper | MayArmAllDelay | MayDisarmArea | MayDisarmOnlyFromAlarm | MaySwitchInternalProgramOnOff | MayBypassDetector | MayUnbypassDetector | MayBypassDetectorsInArea | MayUnbypassDetectorsInArea)
        }

        #region Member Variables
        /// <summary>
        /// All nine start false, so a new set has Value 0, None reads true and ToString gives the
        /// None label.
        /// </summary>
        bool m_MayArmAllDelay = false;
        bool m_MayArmWithActiveTamper = false;
        bool m_MayDisarmArea = false;
        bool m_MayDisarmOnlyFromAlarm = false;
        bool m_MaySwitchInternalProgramOnOff = false;
        bool m_MayBypassDetectorsInArea = false;
        bool m_MayBypassDetector = false;
        bool m_MayUnbypassDetectorsInArea = false;
        bool m_MayUnbypassDetector = false;
        #endregion
    }
}
