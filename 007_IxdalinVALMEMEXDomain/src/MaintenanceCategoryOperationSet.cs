/*
 * Holds eight maintenance permission flags for a category and converts them to and from a single
 * integer bit mask. Each flag property stores its bool and calls SetUserDatabaseObjectsDirty on
 * every write. Value builds the mask from the flags through OperationSet.BitSetToDecimal. When
 * Value is set, it splits a mask back into the flags using the private enum's bit values. None and
 * All read and write through Value, and ToString picks one of three localized display names
 * depending on whether None, All or neither holds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class MaintenanceCategoryOperationSet : CategoryOperationSet
    {
        #region Fields

        /// <summary>
        /// These eight fields are the only stored state here; Value, None and All are recomputed
        /// from them on each access.
        /// </summary>
        private bool m_MayWalkTestControlledPoints;
        private bool m_MayWalkTestAutomaticPoints;
        private bool m_MayTestMotionDetectors;
        private bool m_MayTestBell;
        private bool m_MayChangeOutputState;
        private bool m_MaySetDateTime;
        private bool m_MayAdjustKeypadVolumeBacklight;
        private bool m_MayChangeNetworkSetting;

        /// <summary>
        /// Enumerates the maintenance category bit assignment.
        /// Use decimal assignment to be compatible with VALMEMEX5 and earlier versions
        /// </summary>
        private enum MaintenanceCategoryOperationBits
        {
            /// <summary>
            /// Every member except None and All is a single power of two whose exponent equals the
            /// flag's position in the array built by the Value getter, for example 16 = 2^4 at
            /// index 4 and 524288 = 2^19 at index 19.
            /// </summary>
            None =                          0,
            MayWalkTestControlledPoints =   16,
            MayWalkTestAutomaticPoints =    128,
            MayTestMotionDetectors = 512,
            MayTestBell = 1024,
            MayChangeOutputState = 2048,
            MaySetDateTime = 65536,
            MayAdjustKeypadVolumeBacklight = 262144,
            MayChangeNetworkSetting = 524288,
            /// <summary>
            /// All is the sum of the eight flag bits: 16 + 128 + 512 + 1024 + 2048 + 65536 + 262144
            /// + 524288 = 855696. A flag added to the class must have its bit added here too, or
            /// the All getter returns false even when every flag is set.
            /// </summary>
            All = 855696          // SUM of all values up to 524288
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the MayWalkTestControlledPoints.
        /// </summary>
        /// <value>The m_MayWalkTestControlledPoints.</value>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(74)]
        [SortedProperty(82)]
        public virtual bool MayWalkTestControlledPoints
        {
            get { return m_MayWalkTestControlledPoints; }
            set
            {
                // The setter assigns without comparing to the old value, so writing the same value
                // still marks the database objects dirty; the other flag setters follow the same
                // pattern.
                m_MayWalkTestControlledPoints = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the MayWalkTestAutomaticPoints.
        /// </summary>
        /// <value>The m_MayWalkTestAutomaticPoints.</value>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(77)]
        [SortedProperty(81)]
        public virtual bool MayWalkTestAutomaticPoints
        {
            get { return m_MayWalkTestAutomaticPoints; }
            set
            {
                m_MayWalkTestAutomaticPoints = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(79)]
        [SortedProperty(63)]
        public virtual bool MayTestMotionDetectors
        {
            get { return m_MayTestMotionDetectors; }
            set
            {
                m_MayTestMotionDetectors = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(80)]
        [SortedProperty(61)]
        public virtual bool MayTestBell
        {
            get { return m_MayTestBell; }
            set
            {
                m_MayTestBell = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(81)]
        [SortedProperty(30)]
        public virtual bool MayChangeOutputState
        {
            get { return m_MayChangeOutputState; }
            set
            {
                m_MayChangeOutputState = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(86)]
        [SortedProperty(50)]
        public virtual bool MaySetDateTime
        {
            get { return m_MaySetDateTime; }
            set
            {
                m_MaySetDateTime = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(88)]
        [SortedProperty(10)]
        public virtual bool MayAdjustKeypadVolumeBacklight
        {
            get { return m_MayAdjustKeypadVolumeBacklight; }
            set
            {
                m_MayAdjustKeypadVolumeBacklight = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(103)]
        [SortedProperty(85)]
        public virtual bool MayChangeNetworkSetting
        {
            get { return m_MayChangeNetworkSetting; }
            set
            {
                m_MayChangeNetworkSetting = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(1)]
        public virtual bool None
        {
            get
            {
                // True only when the mask is 0, meaning no flag is set.
                return Value == (int)MaintenanceCategoryOperationBits.None;
            }
            set
            {
                // Setting None to true clears every flag (mask 0); setting it to false turns every
                // flag on by writing the All mask, rather than changing just one flag.
                Value = value ? (int)MaintenanceCategoryOperationBits.None : (int)MaintenanceCategoryOperationBits.All;
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(99)]
        public virtual bool All
        {
            get
            {
                // Compares against the full mask, so a single cleared flag makes this false while
                // None is also false.
                return Value == (int)MaintenanceCategoryOperationBits.All;
            }
            set
            {
                // Setting All to false clears every flag, mirroring None; both route through the
                // Value setter, so each of the eight flag setters runs.
                Value = value ? (int)MaintenanceCategoryOperationBits.All : (int)MaintenanceCategoryOperationBits.None;
            }
        }

        [Browsable(false)]
        public virtual int Value
        {
            get
            {
                // The array holds 20 elements in bit order, and element i must carry weight 2^i to
                // match the enum masks that the setter tests. Moving or inserting an element here
                // shifts every later flag to a different bit.
                return OperationSet.BitSetToDecimal(new bool[]
                                                    {
                                                        false,                    //13
                                                        false,                    //14 
                                                        false,                    //15
                                                        false,                    //16
                                                        MayWalkTestControlledPoints,  //17
                                                        false,                    //18
                                                        false,                    //19
                                                        MayWalkTestAutomaticPoints,   //20
                                                        false,                    //21
                                                        MayTestMotionDetectors,       //22
                                                        MayTestBell,                // 23
                                                        MayChangeOutputState,         // 24
                                                        false,                    // 25
                                                        false,                    // 26
                                                        false,                    // 27 
                                                        false,                    // 28 
                                                        MaySetDateTime,               // 29
                                                        false,                    // 30
                                                        MayAdjustKeypadVolumeBacklight, // 31
                                                        MayChangeNetworkSetting     // 32
                                                    }
                    );
            }
            // Every flag is rewritten, so an incoming mask fully replaces the current state rather
            // than merging into it.
            set
            {
                // Each flag is true when its bit is present in the mask. For example, value 144
                // (16 + 128) sets MayWalkTestControlledPoints and MayWalkTestAutomaticPoints and
                // clears the other six; bits not named in the enum are ignored.
                MayWalkTestControlledPoints = (value & (int)MaintenanceCategoryOperationBits.MayWalkTestControlledPoints) == (int)MaintenanceCategoryOperationBits.MayWalkTestControlledPoints;
                MayWalkTestAutomaticPoints = (value & (int)MaintenanceCategoryOperationBits.MayWalkTestAutomaticPoints) == (int)MaintenanceCategoryOperationBits.MayWalkTestAutomaticPoints;
                MayTestMotionDetectors = (value & (int)MaintenanceCategoryOperationBits.MayTestMotionDetectors) == (int)MaintenanceCategoryOperationBits.MayTestMotionDetectors;
                MayTestBell = (value & (int)MaintenanceCategoryOperationBits.MayTestBell) == (int)MaintenanceCategoryOperationBits.MayTestBell;
                MayChangeOutputState = (value & (int)MaintenanceCategoryOperationBits.MayChangeOutputState) == (int)MaintenanceCategoryOperationBits.MayChangeOutputState;
                MaySetDateTime = (value & (int)MaintenanceCategoryOperationBits.MaySetDateTime) == (int)MaintenanceCategoryOperationBits.MaySetDateTime;
                MayAdjustKeypadVolumeBacklight = (value & (int)MaintenanceCategoryOperationBits.MayAdjustKeypadVolumeBacklight) == (int)MaintenanceCategoryOperationBits.MayAdjustKeypadVolumeBacklight;
                MayChangeNetworkSetting = (value & (int)MaintenanceCategoryOperationBits.MayChangeNetworkSetting) == (int)MaintenanceCategoryOperationBits.MayChangeNetworkSetting;
            }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // None is tested first; since None means mask 0 and All means 855696, at most one of
            // the two holds, and any other mask yields the Partial display name.
            if (None)
            {
                return GlobalizedResourceManager.GetString("MaintenanceCategoryOperationSet.None.DisplayName");
            }
            if (All)
            {
                return GlobalizedResourceManager.GetString("MaintenanceCategoryOperationSet.All.DisplayName");
            }
            return GlobalizedResourceManager.GetString("MaintenanceCategoryOperationSet.Partial.DisplayName");
        } 

        #endregion
    }
}
