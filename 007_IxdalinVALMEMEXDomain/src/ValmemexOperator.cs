/*
 * Holds one operator's login, names, password fields, role and layout, and answers permission
 * checks from them. An operator whose id is 1 counts as super user: ManageOperators and the
 * account and panel Can checks return true for it without any role, while the two user-management
 * checks return false. For anyone else, each check reads one flag of the role's AccountActions or
 * PanelCommunicationActions, and a null role denies it. Id and the created and updated dates have
 * no setter here, so nothing in this class changes them.
 */
using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents an operator in the system or database.
    /// </summary>
    public class ValmemexOperator : ITimeStampable
    {
        /// <summary>
        /// Leaves every field at its default apart from the Expert layout, so the operator has id 0
        /// and is not a super user.
        /// </summary>
        protected ValmemexOperator()
        {
        }

        /// <summary>
        /// Delegates with manageOperators set to false.
        /// </summary>
        public ValmemexOperator(string userLoginName, string password, OperatorPrinterLanguageTypes language)
            : this(userLoginName, password, language, false)
        {
        }

        public ValmemexOperator(string userLoginName, string password, OperatorPrinterLanguageTypes language, bool manageOperators)
        {
            // LoginName is set first, so an empty login throws before any other field is set. A
            // null login equals the still-null field, so the check is skipped and no exception
            // occurs.
            LoginName = userLoginName;
            Password = password;
            Language = language;
            ManageOperators = manageOperators;
        }

        #region Data Mapped Properties
        
        public virtual int OperatorId
        {
            get { return m_OperatorId; }
        }
        public virtual string LoginName
        {
            get { return m_LoginName; }
            set
            {
                if (m_LoginName != value)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        throw new ArgumentNullException("LoginName cannot be empty");
                    }
                    m_LoginName = value;
                }
            }
        }
        public virtual bool IsSuperUser
        {
            get { return m_OperatorId == 1; }
        }
        public virtual string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }
        public virtual string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }
        public virtual DateTime CreatedDate
        {
            get { return m_CreatedDate; }
        }
        public virtual DateTime UpdatedDate
        {
            get { return m_UpdatedDate; }
        }
        #endregion

        #region Data Cached Properties
        public virtual string Name
		{
			// Null names format as empty text and the result is trimmed. FirstName null and
			// LastName "Smith" give "Smith", and both null give an empty string.
			get { return string.Format( "{0} {1}", FirstName, LastName ).Trim(); }
		}
        public virtual string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
        public virtual bool ManageOperators
        {
            // The stored flag is ORed with IsSuperUser, so setting false on operator 1 still reads
            // true.
            get { return IsSuperUser || m_ManageOperators; }
            set { m_ManageOperators = value; }
        }
        public virtual string ManageOperatorsString
        {
            get { return YesNoOptions.ConvertToString(ManageOperators ? YesNoTypes.Yes : YesNoTypes.No); }
        }
        public virtual ValmemexRole Role
        {
            get { return m_Role; }
            set { m_Role = value; }
        }
        public virtual string RoleString
        {
            get
            {
                // Super users show the localized super-user role name in brackets whatever Role
                // holds. Other operators show the role's text, or an empty string when no role is
                // set.
                if (!IsSuperUser)
                {
                    return Role == null ? string.Empty : Role.ToString();
                }
                return string.Format("[{0}]", GlobalizedResourceManager.GetString("SuperUserRole"));
            }
        }

        public virtual OperatorPrinterLanguageTypes Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        public virtual string Salt
        {
            get { return m_salt; }
            set { m_salt = value; }
        }

        public virtual string Hash
        {
            get { return m_hash; }
            set { m_hash = value; }
        }

        public virtual LayoutTypes Layout
        {
            get { return m_Layout; }
            set { m_Layout = value; }
        }
        #endregion

        /// <summary>
        /// Each Can check down to CanChangeValmemexPasscode follows one rule: super user first,
        /// then a non-null role whose matching flag is set.
        /// </summary>
        public bool CanViewAccount()
        {
            return IsSuperUser || (Role != null && Role.AccountActions.ViewAccount);
        }
        public bool CanCreateAccount()
        {
            return IsSuperUser || (Role != null && Role.AccountActions.CreateAccount);
        }
        public bool CanUpdateAccount()
        {
            return IsSuperUser || (Role != null && Role.AccountActions.UpdateAccount);
        }
        public bool CanDeleteAccount()
        {
            return IsSuperUser || (Role != null && Role.AccountActions.DeleteAccount);
        }

        public bool CanConnectToPanel()
        {
            return IsSuperUser || (Role != null && Role.PanelCommunicationActions.ConnectToPanel);
        }
        public bool CanRunPanelDiagnostics()
        {
            return IsSuperUser || (Role != null && Role.PanelCommunicationActions.RunPanelDiagnostics);
        }
        public bool CanRetrieveFromPanel()
        {
            return IsSuperUser || (Role != null && Role.PanelCommunicationActions.RetrieveFromPanel);
        }
        public bool CanSendToPanel()
        {
            return IsSuperUser || (Role != null && Role.PanelCommunicationActions.SendToPanel);
        }
        public bool CanCleanupPanel()
        {
            return IsSuperUser || (Role != null && Role.PanelCommunicationActions.MapCleanup);
        }
        public bool CanUpdateFirmware()
        {
            return IsSuperUser || (Role != null && Role.PanelCommunicationActions.UpdateFirmware);
        }
        public bool CanChangeValmemexPasscode()
        {
            return IsSuperUser || (Role != null && Role.PanelCommunicationActions.ChangeValmemexPasscode);
        }

        /// <summary>
        /// Unlike the checks above, this refuses the super user, and only the role flag grants the
        /// right.
        /// </summary>
        public bool CanAddChangeDeleteUsers()
        {
            if (IsSuperUser) // super users can't manage users
            {
                return false;
            }
            if( Role != null && Role.PanelCommunicationActions.AddChangeDeleteUsers )
            {
                return true;
            }
            return false;
        }
        public bool CanAddChangeDeleteUsersAndProfiles()
        {
            if (IsSuperUser) // super users can't manage users
            {
                return false;
            }
            if( Role != null && Role.PanelCommunicationActions.AddChangeDeleteUsersAndProfiles )
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Combines login, names, password and ManageOperators by XOR, and adds Role.Id when a
            // role is set; Salt, Hash, Language and Layout are left out. Editing any included
            // value changes the hash, so an operator already held in a hash-based collection is no
            // longer found under its old hash.
            int hashCode = (LoginName != null ? LoginName.GetHashCode() : 0) ^ (FirstName != null ? FirstName.GetHashCode() : 0) ^ (LastName != null ? LastName.GetHashCode() : 0) ^ (Password != null ? Password.GetHashCode() : 0) ^ ManageOperators.GetHashCode();
            if (Role != null)
            {
                hashCode = hashCode ^ Role.Id.GetHashCode();
            }
            return hashCode;
        }

        public override string ToString()
        {
			// Returns null when no login name was ever set.
			return LoginName;
        }

        /// <summary>
        /// IsSuperUser also reads this field; nothing in this class assigns it.
        /// </summary>
        private int m_OperatorId;
        private string m_LoginName;
        private string m_FirstName;
        private string m_LastName;
        private string m_Password;
        private bool m_ManageOperators;
        private ValmemexRole m_Role;
        private DateTime m_CreatedDate;
        private DateTime m_UpdatedDate;
        private OperatorPrinterLanguageTypes m_Language;
        private string m_salt;
        private string m_hash;
        /// <summary>
        /// Every constructor path starts with the Expert layout.
        /// </summary>
        private LayoutTypes m_Layout = LayoutTypes.Expert;
    }
}
