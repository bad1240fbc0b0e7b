using System.Text;
using System.ComponentModel;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents the AccessControlCategoryOperationSet.
    /// An AccessControlCategoryOperationSet holds the access control operations of a CategoryOperationSet.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(GlobalizedObjectConverter))]
    public class AccessControlCategoryOperationSet : CategoryOperationSet
    {
        #region Assignment: AccessControlCategoryOperationBits {private enum}

        /// <summary>
        /// Represents the types of bits available for overridding.
        /// </summary>
        private enum AccessControlCategoryOperationBits
        {
            /// <summary>
            /// Each flag owns one bit. The bit order must match the argument order passed to
            /// BitSetToDecimal in Value.
            /// </summary>
            None = 0,
            
            MayTemporarilyUnlock = 1 << 0,
            MayUnlockDoor = 1 << 1,
            MaySecureDoor = 1 << 2,
            MayLockDoor = 1 << 3,
            MayLocateUser = 1 << 4,
            MayClearAntiPassback = 1 << 5,
            /// <summary>
            /// All is every defined bit, 0b111111 = 63. A new operation needs another bit here, and
            /// All has to grow with it.
            /// </summary>
            All = (1 << 6) - 1,
        }
        #endregion

        #region Declaration: Fields

        /// <summary>
        /// These fields are the only storage. Value, None and All are computed from them.
        /// </summary>
        bool m_MayTemporarilyUnlock;
        bool m_MayUnlockDoor;
        bool m_MaySecureDoor;
        bool m_MayLockDoor;
        bool m_MayLocateUser;
        bool m_MayClearAntiPassback;

        #endregion

        #region Declaration: Properties

        /// <summary>
        /// Gets or sets the account 'MayTemporarilyUnlock'.
        /// This is also on the database.
        /// Either 'true' or 'false'
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [Ixdalin.VALMEMEX.Domain.OperationIdAttribute(94)]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual bool MayTemporarilyUnlock
        {
            get { return m_MayTemporarilyUnlock; }
            set
            {
                m_MayTemporarilyUnlock = value;
                // Every set marks the user database dirty, even when the value does not change.
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the account 'MayUnlockDoor'.
        /// This is also on the database.
        /// Either 'true' or 'false'
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [Ixdalin.VALMEMEX.Domain.OperationIdAttribute(95)]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual bool MayUnlockDoor
        {
            get { return m_MayUnlockDoor; }
            set
            {
                m_MayUnlockDoor = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the account 'MaySecureDoor'.
        /// This is also on the database.
        /// Either 'true' or 'false'
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [Ixdalin.VALMEMEX.Domain.OperationIdAttribute(96)]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual bool MaySecureDoor
        {
            get { return m_MaySecureDoor; }
            set
            {
                m_MaySecureDoor = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the account 'MayLockDoor'.
        /// This is also on the database.
        /// Either 'true' or 'false'
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [Ixdalin.VALMEMEX.Domain.OperationIdAttribute(97)]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual bool MayLockDoor
        {
            get { return m_MayLockDoor; }
            set
            {
                m_MayLockDoor = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the account 'MayLocateUser'.
        /// This is also on the database.
        /// Either 'true' or 'false'
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [Ixdalin.VALMEMEX.Domain.OperationIdAttribute(98)]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual bool MayLocateUser
        {
            get { return m_MayLocateUser; }
            set
            {
                m_MayLocateUser = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the account 'MayClearAntiPassback'.
        /// This is also on the database.
        /// Either 'true' or 'false'
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [Ixdalin.VALMEMEX.Domain.OperationIdAttribute(99)]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual bool MayClearAntiPassback
        {
            get { return m_MayClearAntiPassback; }
            set
            {
                m_MayClearAntiPassback = value;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the account 'None'.
        /// This is derived by calling the member 'Value'.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        public virtual bool None
        {
            get
            {
                // None holds only when no operation is allowed, that is Value == 0. A partial set
                // is neither None nor All.
                return Value == (int)AccessControlCategoryOperationBits.None;
            }
            set
            {
                // Unchecking None grants every operation, not the earlier partial set. Checking
                // None clears them all.
                Value = value ? (int)AccessControlCategoryOperationBits.None : (int)AccessControlCategoryOperationBits.All;
            }
        }

        /// <summary>
        /// Return the operation 'All' depending the member variable 'Value'.
        /// Values :    0 : All possibilities false
        ///             63 : All possibilities true
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        public virtual bool All
        {
            get
            {
                // True only when all six flags are set (Value == 63).
                return Value == (int)AccessControlCategoryOperationBits.All;
            }
            set
            {
                // Unchecking All clears every operation, so any earlier partial selection is lost.
                Value = value ? (int)AccessControlCategoryOperationBits.All : (int)AccessControlCategoryOperationBits.None;
            }
        }

        /// <summary>
        /// Gets or sets the operation 'Value' of a AccessControlCategoryOperationSet,
        /// by calling the method 'BitSetToDecimal' of the base class OperationSet.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual int Value
        {
            get
            {
                // Argument order must follow the bit order of AccessControlCategoryOperationBits.
                // With MayTemporarilyUnlock as bit 0, only MayUnlockDoor and MayLockDoor set gives
                // 2 + 8 = 10.
                return OperationSet.BitSetToDecimal(this.MayTemporarilyUnlock,
                                                    this.MayUnlockDoor,
                                                    this.MaySecureDoor,
                                                    this.MayLockDoor,
                                                    this.MayLocateUser,
                                                    this.MayClearAntiPassback);
            }
            // Bits above 63 are ignored. Each property setter runs in turn, so one assignment
            // marks the database dirty six times.
            set
            {
                this.MayTemporarilyUnlock = (value & (int)AccessControlCategoryOperationBits.MayTemporarilyUnlock) ==
                    (int)AccessControlCategoryOperationBits.MayTemporarilyUnlock;
                this.MayUnlockDoor = (value & (int)AccessControlCategoryOperationBits.MayUnlockDoor) ==
                    (int)AccessControlCategoryOperationBits.MayUnlockDoor;
                this.MaySecureDoor = (value & (int)AccessControlCategoryOperationBits.MaySecureDoor) ==
                    (int)AccessControlCategoryOperationBits.MaySecureDoor;
                this.MayLockDoor = (value & (int)AccessControlCategoryOperationBits.MayLockDoor) ==
                    (int)AccessControlCategoryOperationBits.MayLockDoor;
                this.MayLocateUser = (value & (int)AccessControlCategoryOperationBits.MayLocateUser) ==
                    (int)AccessControlCategoryOperationBits.MayLocateUser;
                this.MayClearAntiPassback = (value & (int)AccessControlCategoryOperationBits.MayClearAntiPassback) ==
                    (int)AccessControlCategoryOperationBits.MayClearAntiPassback;
            }
        }
        #endregion

        #region Declaration: Member-Functions

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // None is tested before All, and anything else is shown as partial.
            if (this.None == true)
                return GlobalizedResourceManager.GetString("AccessControlCategoryOperationSet.None.DisplayName");
            if (this.All == true)
                return GlobalizedResourceManager.GetString("AccessControlCategoryOperationSet.All.DisplayName");

            return GlobalizedResourceManager.GetString("AccessControlCategoryOperationSet.Partial.DisplayName");
        }

        #endregion
    }
}
