/*
 * Holds five operations permission flags for a category and converts them to and from one integer
 * bit mask. Each flag setter stores its bool and calls SetUserDatabaseObjectsDirty. Value packs
 * the flags through OperationSet.BitSetToDecimal and unpacks a mask using the private enum's bit
 * values. None and All read and write through Value, and ToString chooses among three localized
 * display names.
 */
using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using System.Diagnostics.CodeAnalysis;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class OperationsCategoryOperationSet : CategoryOperationSet
    {
        #region Fields

        /// <summary>
        /// These five fields are the only stored state; the mask, None and All are recomputed from
        /// them on each access.
        /// </summary>
        private bool m_MayBlockDevice;
        private bool m_MayUnblockDevice;
        private bool m_MayTurnWatchOnOff;
        private bool m_MayChangeSchedule;
        private bool m_MayEditBlockingTime;

        // Note use of decimals since we started with VALMEMEX5.1
        private enum OperationsCategoryOperationBits
        {
            /// <summary>
            /// Each flag member is a single power of two whose exponent matches its position in the
            /// Value getter's array, for example MayBlockDevice 64 = 2^6 at index 6 and
            /// MayEditBlockingTime 65536 = 2^16 at index 16.
            /// </summary>
            None = 0,
            MayBlockDevice = 64,
            MayUnblockDevice = 512,
            MayTurnWatchOnOff = 1024,
            MayChangeSchedule = 16384,
            MayEditBlockingTime = 65536,
            /// <summary>
            /// All is the sum of the five flag bits: 64 + 512 + 1024 + 16384 + 65536 = 83520.
            /// </summary>
            All = 83520  
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the MayBlockDevice.
        /// </summary>
        /// <value>The m_MayBlockDevice.</value>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(60)]
        [SortedProperty(20)]
        public virtual bool MayBlockDevice
        {
            get { return m_MayBlockDevice; }
            set
            {
                // Assigns without a change check, so rewriting the same value still marks the
                // database objects dirty; the other four flag setters do the same.
                m_MayBlockDevice = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the MayUnblockDevice.
        /// </summary>
        /// <value>The m_MayUnblockDevice.</value>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(63)]
        [SortedProperty(21)]
        public virtual bool MayUnblockDevice
        {
            get { return m_MayUnblockDevice; }
            set
            {
                m_MayUnblockDevice = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the MayTurnWatchOnOff.
        /// </summary>
        /// <value>The m_MayTurnWatchOnOff.</value>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(64)]
        [SortedProperty(51)]
        public virtual bool MayTurnWatchOnOff
        {
            get { return m_MayTurnWatchOnOff; }
            set
            {
                m_MayTurnWatchOnOff = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(68)]
        [SortedProperty(70)]
        public virtual bool MayChangeSchedule
        {
            get { return m_MayChangeSchedule; }
            set
            {
                m_MayChangeSchedule = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new String[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [OperationId(101)]
        [SortedProperty(81)]
        public virtual bool MayEditBlockingTime
        {
            get { return m_MayEditBlockingTime; }
            set
            {
                m_MayEditBlockingTime = value;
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
                // True only for mask 0, meaning no flag is set.
                return Value == (int)OperationsCategoryOperationBits.None;
            }
            set
            {
                // Setting None to false does not clear a single flag; it turns all five on through
                // the All mask.
                Value = value ? (int)OperationsCategoryOperationBits.None : (int)OperationsCategoryOperationBits.All;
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
                // Exact match on 83520, so any single cleared flag makes this false.
                return Value == (int)OperationsCategoryOperationBits.All;
            }
            set
            {
                // Setting All to false clears all five flags through mask 0.
                Value = value ? (int)OperationsCategoryOperationBits.All : (int)OperationsCategoryOperationBits.None;
            }
        }

        [Browsable(false)]
        public virtual int Value
        {
            get
            {
                // The array has 17 elements ending at index 16, and element i must carry weight
                // 2^i for the packed mask to agree with the enum masks the setter tests.
                // Reordering or dropping an element shifts every later flag.
                return OperationSet.BitSetToDecimal(new bool[]{false,      // 13
                                                               false,      // 14 
                                                               false,      // 15
                                                               false,      // 16
                                                               false,      // 17
                                                               false,      // 18
                                                               MayBlockDevice,     // 19
                                                               false,      // 20
                                                               false,      // 21
                                                               MayUnblockDevice,   // 22
                                                              MayTurnWatchOnOff,   // 23
                                                               false,      // 24
                                                               false,      // 25
                                                               false,      // 26
                                                              MayChangeSchedule,   // 27
                                                               false,      // 28
                                                              MayEditBlockingTime, // 29
                                                            });
            }
            // Every flag is overwritten from the mask, so this replaces the whole state and makes
            // five SetUserDatabaseObjectsDirty calls.
            set
            {
                // A flag is true when its bit is present. For example, value 1088 (64 + 1024) sets
                // MayBlockDevice and MayTurnWatchOnOff and clears the other three; bits not named
                // in the enum are ignored.
                MayBlockDevice = (value & (int)OperationsCategoryOperationBits.MayBlockDevice ) == (int)OperationsCategoryOperationBits.MayBlockDevice;
                MayUnblockDevice = (value & (int)OperationsCategoryOperationBits.MayUnblockDevice ) == (int)OperationsCategoryOperationBits.MayUnblockDevice;
                MayTurnWatchOnOff = (value & (int)OperationsCategoryOperationBits.MayTurnWatchOnOff ) == (int)OperationsCategoryOperationBits.MayTurnWatchOnOff;
                MayChangeSchedule = (value & (int)OperationsCategoryOperationBits.MayChangeSchedule ) == (int)OperationsCategoryOperationBits.MayChangeSchedule;
                MayEditBlockingTime = (value & (int)OperationsCategoryOperationBits.MayEditBlockingTime ) == (int)OperationsCategoryOperationBits.MayEditBlockingTime;
            }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // None is checked before All; mask 0 and mask 83520 exclude each other, and any other
            // combination returns the Partial display name.
            if (None)
            {
                return GlobalizedResourceManager.GetString("OperationsCategoryOperationSet.None.DisplayName");
            }
            if (All)
            {
                return GlobalizedResourceManager.GetString("OperationsCategoryOperationSet.All.DisplayName");
            }
            return GlobalizedResourceManager.GetString("OperationsCategoryOperationSet.Partial.DisplayName");
        }

        #endregion
    }
}
