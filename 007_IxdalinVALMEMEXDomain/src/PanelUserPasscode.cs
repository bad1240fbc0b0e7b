/*
 * Holds one panel user's numeric passcode, together with its valid and expiry dates, and links it
 * back to the owning PanelUser. The constructor and the Passcode setter both reject non-numeric
 * input and passcodes already used by another user of the same panel. The setter also rejects a
 * wrong length and can regenerate the user's duress PIN from the main PIN. The getter zero-pads or
 * trims the stored value to the panel's configured length. Each real change calls the owner's
 * SetUserDatabaseObjectsDirty. AfterDeserialize re-attaches the owner after loading without
 * marking anything dirty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class PanelUserPasscode : DomainObject
    {
        #region Fields



        private int m_Id;
        private string m_Passcode;
        private DateTime m_ValidDate;
        private DateTime m_ExpiryDate;
        private PanelUser m_PanelUser;

        #endregion Fields

        #region Constructors



        protected PanelUserPasscode() { }

        /// <summary>
        /// A passcode without validity dates; both dates are the unset date 1970-01-01, as for the
        /// installer's passcode.
        /// </summary>
        public PanelUserPasscode(string passcode, PanelUser panelUser)
            : this(passcode, new DateTime(1970, 1, 1), new DateTime(1970, 1, 1), panelUser)
        {
        }

        public PanelUserPasscode(string passcode, DateTime validDate, DateTime expiryDate, PanelUser panelUser)
        {
            // The owner is set before the checks, because UserLoginIdLength and UserPasscodeLength
            // read it when IsDuplicatePasscode runs.
            m_PanelUser = panelUser;
            int numPasscode = 0;
            // Input is rejected only when it fails both int.TryParse and Number.IsNumber.
            if (!int.TryParse(passcode, out numPasscode) && !Number.IsNumber(passcode))
            {
                if (m_PanelUser != null && this == m_PanelUser.DuressPin)
                {
                    throw new ArgumentException(GlobalizedResourceManager.GetString("PanelUserDuressPinNonNumericException"));
                }
                else
                {
                    throw new ArgumentException(GlobalizedResourceManager.GetString("PanelUserPinNonNumericException"));
                }
            }
            // The dates are stored only after both checks pass, so a rejected passcode throws
            // before any field except the owner is set.
            if (IsDuplicatePasscode(passcode))
            {
                throw new ArgumentException(GlobalizedResourceManager.GetString("DuplicatePasscodeException"));
            }
            m_Passcode = passcode;
            m_ValidDate = validDate;
            m_ExpiryDate = expiryDate;
        }

        /// <summary>
        /// Returns 6 unless the owner is a Human account with a panel, in which case the panel's
        /// UserIdVisibleDigits is used. IsDuplicatePasscode checks for duplicates only when this
        /// value is 0.
        /// </summary>
        private int UserLoginIdLength
        {
            get
            {
                if (m_PanelUser == null ||
                    m_PanelUser.BelongsTo == null ||
                    m_PanelUser.AccountType != UserAccountTypes.Human)
                {
                    // return default PanelUserLoginIdLength = 6
                    return 6;
                }

                return m_PanelUser.BelongsTo.UserIdVisibleDigits;
            }
        }

        #endregion Constructors



        #region Properties


        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public int UserPasscodeLength
        {
            get
            {
                // Returns 7 for a missing owner, a missing panel or a non-Human account; otherwise
                // the panel's configured length applies.
                if (m_PanelUser == null ||
                    m_PanelUser.BelongsTo == null ||
                    m_PanelUser.AccountType != UserAccountTypes.Human)
                {
                    // return default PanelUserPasscodeLength = 7
                    return 7;
                }

                return m_PanelUser.BelongsTo.UserPasscodeLength;
            }
        }


        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
        }

        [PasswordPropertyText(true)]
        public virtual string Passcode
        {
            get
            {
                if (m_Passcode == null)
                {
                    return null;
                }
                // Left-pads with zeros and then keeps the rightmost UserPasscodeLength characters.
                // With a length of 7, "123" becomes "0000123" and "123456789" becomes "3456789".
                string padded = m_Passcode.PadLeft(UserPasscodeLength, '0');
                return padded.Remove(0, padded.Length - UserPasscodeLength);
            }
            set
            {
                int numValue = 0;
                // Null or empty skips all validation, so the value is stored as given.
                if (!string.IsNullOrEmpty(value))
                {
                    if (!Number.IsNumber(value))
                    {
                        if (m_PanelUser != null && this == m_PanelUser.DuressPin)
                        {
                            throw new ArgumentException(GlobalizedResourceManager.GetString("PanelUserDuressPinNonNumericException"));
                        }
                        else
                        {
                            throw new ArgumentException(GlobalizedResourceManager.GetString("PanelUserPinNonNumericException"));
                        }
                    }
                    // The length check applies only when an owner is set. Failing int.TryParse
                    // uses the same "too long" message, formatted with the expected length.
                    if ((m_PanelUser != null && value.Length != UserPasscodeLength) || !int.TryParse(value, out numValue))
                    {
                        if (m_PanelUser != null && this == m_PanelUser.DuressPin)
                        {
                            throw new ArgumentException(string.Format(GlobalizedResourceManager.GetString("PanelUserDuressPinTooLongException"), UserPasscodeLength));
                        }
                        else
                        {
                            throw new ArgumentException(string.Format(GlobalizedResourceManager.GetString("PanelUserPinTooLongException"), UserPasscodeLength));
                        }
                    }
                    if (IsDuplicatePasscode(value))
                    {
                        throw new ArgumentException(GlobalizedResourceManager.GetString("DuplicatePasscodeException"));
                    }
                    // When this is the owner's main PIN, a duress PIN exists and the panel's
                    // offset is non-zero, the duress passcode is rebuilt from the parsed value.
                    // The custom format of zeros pads it to the required length, so with a length
                    // of 7, 42 becomes "0000042".
                    if (m_PanelUser != null && m_PanelUser.DuressPin != null && this == m_PanelUser.Pin)
                    {
                        if (m_PanelUser.BelongsTo != null && m_PanelUser.BelongsTo.DuressPinOffset != 0)
                        {
                            m_PanelUser.DuressPinPasscode = MapSecurityPanel.GenerateDuressPin(numValue, m_PanelUser.BelongsTo.DuressPinOffset).ToString(new string('0', UserPasscodeLength));
                        }
                    }
                }
                // The owner is marked dirty only when the stored string actually changes.
                if (m_Passcode != value)
                {
                    m_Passcode = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [DisplayName("Passcode (Development Only)")]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual string DebugPasscode
        {
            get { return Passcode; }
        }

        [Browsable(false)]
        public virtual DateTime ValidDate
        {
            get { return m_ValidDate; }
            set
            {
                if (m_ValidDate != value)
                {
                    m_ValidDate = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [Browsable(false)]
        public virtual DateTime ExpiryDate
        {
            get { return m_ExpiryDate; }
            set
            {
                if (m_ExpiryDate != value)
                {
                    m_ExpiryDate = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PanelUser PanelUser
        {
            get { return m_PanelUser; }
            set
            {
                if (m_PanelUser != value)
                {
                    // The call runs before the field changes, so the previous owner's database
                    // objects are the ones flagged.
                    SetUserDatabaseObjectsDirty();
                    m_PanelUser = value;
                }
            }
        }

        #endregion Properties

        #region Methods



        /// <summary>
        /// Compares normalised passcodes against every other user's Pin and DuressPin in the
        /// panel's user list, skipping this object. UserLoginIdLength is 0 only when the owner and
        /// its panel are both non-null, which keeps the dereferences here from hitting null.
        /// </summary>
        private bool IsDuplicatePasscode(string passcode)
        {
            if (UserLoginIdLength == 0)
            {
                // The candidate is normalised the same way as the Passcode getter, so that "123"
                // and "0000123" count as equal.
                passcode = passcode.PadLeft(UserPasscodeLength, '0');
                passcode = passcode.Remove(0, passcode.Length - UserPasscodeLength);
                if (m_PanelUser.BelongsTo.PanelUserListPP.Find(delegate(PanelUser u)
                        { return (u.Pin != null && u.Pin != this && u.Pin.Passcode == passcode) ||
                                 (u.DuressPin != null && u.DuressPin != this && u.DuressPin.Passcode == passcode); }) != null)
                {
                    return true;
                }
            }
            return false;
        }

        private void SetUserDatabaseObjectsDirty()
        {
            if (m_PanelUser != null)
            {
                m_PanelUser.SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Restores the owner link only; no dirty flag is set.
        /// </summary>
        internal virtual void AfterDeserialize(PanelUser panelUser)
        {
            m_PanelUser = panelUser;
        }

        public override string ToString()
        {
            return Passcode;
        }

        #endregion Methods
    }
}
