/*
 * Holds one panel user's settings and keeps the owning IStoresUsers store informed of every edit.
 * These settings are names, user type, language, activation window, passcodes, access and smartkey
 * profiles, and OII login details. Nearly every setter compares the new value with the old one
 * and, only on a change, calls SetUserDatabaseObjectsDirty, which raises the dirty flag on the
 * owner held in m_BelongsTo and does nothing without an owner. String properties for the property
 * grid convert to and from the enum-backed ones. Validate collects rule violations, reading
 * firmware, connection and settings-set state from ValmemexSession.CurrentPanel, while
 * AfterDeserialize re-links objects after XML loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;
using log4net;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using Ixdalin.Utilities;
using Ixdalin.MAP.Core;
using System.Linq;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// The class implements IValidatable through the two Validate overloads below, which build
    /// lists of ValidationError entries rather than throwing. The name setters, the date setter and
    /// the smartkey tag setter are the exception: they throw as soon as a value is rejected.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class PanelUser : DomainObject, IValidatable
    {
        /// <summary>
        /// One logger is shared by every instance and is named after the declaring type, found
        /// through reflection. Each log call below is guarded by an IsXxxEnabled check, so the
        /// formatting work is skipped whenever that level is switched off.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// No member of this class assigns this field. Id returns it exactly as it stands.
        /// </summary>
        private int m_Id;
        /// <summary>
        /// The owning store. It is the only target of SetUserDatabaseObjectsDirty. It is normally
        /// set through BelongsTo, which also adds this user to the store and removes it from the
        /// old one. AfterDeserialize writes it directly, which skips the add, the remove and the
        /// dirty flag.
        /// </summary>
        private IStoresUsers m_BelongsTo;
        private string m_LastName = string.Empty;
        private string m_FirstName = string.Empty;
        /// <summary>
        /// New users start as plain User. That type decides which reserved first names
        /// UserFirstName rejects, which types RequiresDuressCode accepts, and how AutoActivateDate
        /// moves the inactivate date.
        /// </summary>
        private UserTypes m_PanelUserType = UserTypes.User;

        //Added for four new user types
        private bool m_Active = true;
        /// <summary>
        /// Both dates are taken from DateTime.Now.Date, which is today at midnight, when the object
        /// is built. A user created on a given day therefore starts with a one-day window that
        /// opens and closes on that day.
        /// </summary>
        private DateTime m_AutoActivateDate = DateTime.Now.Date;
        private DateTime m_AutoInactivateDate = DateTime.Now.Date;

        /// <summary>
        /// The login id object is created lazily by the UserLoginIdValue or UserLoginIdString
        /// setter, whichever runs first. Until then it is null, and both string views report an
        /// empty string.
        /// </summary>
        private PanelUserLoginId m_UserLoginId;
        private UserLanguageTypes m_DefaultLanguage;
        private bool m_InactivateOnNextLogin;
        private bool m_ForcePasscodeChangeOnNextLogin;
        private bool m_UseExit2Delay;
        private bool m_IsDeadman;
        private bool m_Deleted;

        
        /// <summary>
        /// The access type and the tag number depend on each other. Switching the access type to
        /// KeypadOnly wipes the tag. The tag setter checks its format only while the type is
        /// something other than KeypadOnly.
        /// </summary>
        private SmartkeyAccessTypes m_SmartkeyAccessType;
        private string m_UserSmartkeyTagNumber;

        /// <summary>
        /// Both passcode objects keep a PanelUser back-reference. The Pin setter points it at this
        /// user and clears it on the old pin. AfterDeserialize restores it after loading.
        /// </summary>
        private PanelUserPasscode m_Pin;
        private PanelUserPasscode m_DuressPin;
        /// <summary>
        /// The live profile objects are not serialized; only their names go to XML. The two name
        /// fields below hold the names read back from XML until AfterDeserialize looks them up in
        /// the owner's lists.
        /// </summary>
        private AccessProfile m_CurrentAccessProfile;
        private SmartkeyProfile m_CurrentSmartkeyProfile;
        private string m_CurrentAccessProfileName = string.Empty;
        private string m_CurrentSmartkeyProfileName = string.Empty;

        /// <summary>
        /// This flag is exposed only through LanguageCheck. No other member of this class reads it.
        /// </summary>
        private bool m_LanguageCheck = true;
        private string m_UserFirstNameASCII = string.Empty;
        private string m_UserLastNameASCII = string.Empty;

        //MAP Cloud changes start
        private bool m_IsOIIUser = false;
        /// <summary>
        /// The OII settings default to off, and the OII name and password default to null. Turning
        /// IsOIIUser off resets the flags to false and the strings to empty strings, not to null.
        /// Validate treats null and empty the same way.
        /// </summary>
        private bool m_IsKeypadLoginAllowed = false;
        private bool m_EnableOIILessAuthMode = false;
        private string m_OIIUserName = null;
        private string m_OIIPassword = null;

        //Socket-less enhancement
        private bool m_IsNewUserCreated = false;
        //MAP Cloud changes end

        protected PanelUser() { }

        // ALARM MANAGEMENT START
        public PanelUser(string userLoginId, AccessProfile accessProfile, IStoresUsers belongsTo)
        {
            // The level check comes first, so the format call is skipped when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Creating user {0}", userLoginId);
            }
            // Each user built by this constructor gets a fresh Guid. The protected parameterless
            // constructor assigns none.
            Guid = Guid.NewGuid();
            BelongsTo = belongsTo; // NB must set these two in this order!
            // The login id object is created here with this user already attached to its owner.
            // The CurrentAccessProfile assignment that follows then raises the owner's dirty flag
            // through SetUserDatabaseObjectsDirty, which it could not do if m_BelongsTo were still
            // null.
            UserLoginIdString = userLoginId;
            CurrentAccessProfile = accessProfile;
            // This repeats the field initializers, so after construction both dates equal today's
            // date with no time part.
            m_AutoActivateDate = DateTime.Now.Date;
            m_AutoInactivateDate = DateTime.Now.Date;
        }
        // ALARM MANAGEMENT END

        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            // The Id property has no setter. It only exposes m_Id.
            get { return m_Id; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual bool LanguageCheck
        {
            get { return m_LanguageCheck; }
            set { m_LanguageCheck = value; }
        }

        /// <summary>
        /// The owner link is hidden from the grid, ignored by reflection helpers and left out of
        /// XML. AfterDeserialize supplies it again after loading.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IStoresUsers BelongsTo
        {
            get { return m_BelongsTo; }
            set // mark as dirty if changing
            {
                // The two stores are compared by reference. Assigning the store the user already
                // belongs to does nothing, so AddUser is never called twice for the same pair.
                if (m_BelongsTo != value)
                {
                    // The old store is dirtied before the swap, because
                    // SetUserDatabaseObjectsDirty works on m_BelongsTo, which still points at the
                    // old store at this point. Once m_BelongsTo is reassigned, the old store could
                    // no longer be reached this way.
                    if (m_BelongsTo != null)
                    {
                        SetUserDatabaseObjectsDirty();
                        m_BelongsTo.RemoveUser(this); // only to be cautious
                    }
                    if (value != null)
                    {
                        // The new store is flagged directly rather than through
                        // SetUserDatabaseObjectsDirty, because m_BelongsTo has not been updated
                        // yet and would still point at the old store or at null.
                        value.AddUser(this);
                        value.UserDatabaseObjectsDirty = true;
                    }
                    // The field is assigned last, after both stores are updated. Assigning null
                    // detaches the user, and after that no later edit raises any dirty flag.
                    m_BelongsTo = value;
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual PanelUserLoginId UserLoginId
        {
            get { return m_UserLoginId; }
            set
            {
                // The objects are compared by reference, so assigning a different object with the
                // same id still counts as a change and dirties the owner.
                if (m_UserLoginId != value)
                {
                    m_UserLoginId = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        [XmlElement(ElementName = "UserLoginId")]
        [Description("This should only be used by a serializer")]
        public virtual string UserLoginIdValue
        {
            // This is the string form written to XML under the element name UserLoginId. A user
            // without a login id object is written as an empty string, not left out.
            get { return m_UserLoginId == null ? string.Empty : m_UserLoginId.UserLoginId.ToString(); }
            set
            {
                // During XML loading there is no id object yet. A placeholder with an empty id is
                // built first, so the raw value can be applied on the next line.
                if (m_UserLoginId == null)
                {
                    m_UserLoginId = new PanelUserLoginId(string.Empty, this);
                }
                // The value goes through SetUserLoginIdBypassingValidations, not through the
                // UserLoginIdString property. Loaded ids are therefore stored without the checks
                // the normal editing path applies.
                UserLoginId.SetUserLoginIdBypassingValidations(value);
            }
        }

        [XmlIgnore]
        [SortedProperty(28)]
        public virtual string UserLoginIdString
        {
            get { return m_UserLoginId == null ? string.Empty : m_UserLoginId.UserLoginIdString; }
            set
            {
                // The first assignment builds the id object around the value. Later assignments go
                // to the existing object's own UserLoginIdString, so the id object stays the same
                // instance and any outside references to it stay valid.
                if (m_UserLoginId == null)
                {
                    m_UserLoginId = new PanelUserLoginId(value, this);
                }
                else
                {
                    m_UserLoginId.UserLoginIdString = value;
                }
            }
        }

        [Browsable(false)]
        public virtual string FirstName
        {
            get { return m_FirstName; }
            set
            {
                // This is the raw path with no validation. It accepts null and empty names, which
                // UserFirstName rejects. The owner is dirtied only when the text actually changes.
                if (m_FirstName != value)
                {
                    m_FirstName = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        /// <summary>
        /// This is the validated editing path. The getter reads the same field as FirstName. The
        /// setter checks the value against the current UserType, so changing the type afterwards
        /// does not re-check a name stored earlier.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorFirstCharEmpty), (int)TypeConverterAndPropertyValidatorForm.CompleteNameCharFormat)]
        // ALARM MANAGEMENT UserName may be mapped to Panel User but in case the property is not available (e.g. must be created by the user) 
        //also define a default usable implementation
        [XmlIgnore]
        [SortedProperty(24)]
        public virtual string UserFirstName
        {
            get { return m_FirstName; }
            set
            {
                // Null and empty names are rejected before any character check. A name made only
                // of spaces gets past this test.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(GlobalizedResourceManager.GetString("FirstNameRequiredException"));
                }

                // Names containing a double quote or an at sign are refused. The exception text is
                // read from the static PropertyValidatorBase.Message, so it is whatever message
                // the last failed check left there.
                PropertyValidatorInvalidCharacter propertyValidatorInvalidCharacter = new PropertyValidatorInvalidCharacter('"', '@');
                if (!propertyValidatorInvalidCharacter.Check(null, value, false))
                {
                    throw new ArgumentException(PropertyValidatorBase.Message);
                }
                else
                {
                    // This validation is applicable only for Default Installer User, Non Default Installer User, End user
                    if (UserType == UserTypes.Installer)
                    {
                        if (value.Equals("BIS", StringComparison.InvariantCultureIgnoreCase) || value.Equals("User", StringComparison.InvariantCultureIgnoreCase) ||
                            value.Equals("Blocklock/SE100", StringComparison.InvariantCultureIgnoreCase) || value.Equals("Access-Only", StringComparison.InvariantCultureIgnoreCase))
                        {
                            throw new ArgumentException(String.Format(GlobalizedResourceManager.GetString("DefaultInstallerFirstNameException"),value));
                        }
                        
                    }
                    if (UserType == UserTypes.NonDefaultInstaller || UserType == UserTypes.TemporaryInstaller || UserType == UserTypes.OneTimeInstaller)
                    {
                        if (value.Equals("User", StringComparison.InvariantCultureIgnoreCase) || value.Equals("Blocklock/SE100", StringComparison.InvariantCultureIgnoreCase) ||
                            value.Equals("Access-Only", StringComparison.InvariantCultureIgnoreCase))
                        {
                            throw new ArgumentException(String.Format(GlobalizedResourceManager.GetString("NonDefaultInstallerFirstNameException"), value));
                        }
                        
                    }
                    if (UserType == UserTypes.User || UserType == UserTypes.TemporaryUser || UserType == UserTypes.OneTimeUser)
                    {
                        if (value.Equals("Installer", StringComparison.InvariantCultureIgnoreCase) || value.Equals("Blocklock/SE100", StringComparison.InvariantCultureIgnoreCase) ||
                            value.Equals("Access-Only", StringComparison.InvariantCultureIgnoreCase))
                        {
                            throw new ArgumentException(string.Format(GlobalizedResourceManager.GetString("EndUserFirstNameException"), value));
                        }
                        
                    }
                    // The value is stored through FirstName, so the owner is dirtied only when the
                    // name really changes.
                    FirstName = value;
                }               
            }
        }

        [Browsable(false)]
        public virtual string LastName
        {
            get { return m_LastName; }
            set
            {
                // Like FirstName, this is the raw path with no validation. UserLastName below is
                // the checked path.
                if (m_LastName != value)
                {
                    m_LastName = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [PropertyValidator(typeof(PropertyValidatorFirstCharEmpty), (int)TypeConverterAndPropertyValidatorForm.CompleteNameCharFormat)]
        // ALARM MANAGEMENT UserName may be mapped to Panel User but in case the property is not available (e.g. must be created by the user) 
        //also define a default usable implementation
        [XmlIgnore]
        [SortedProperty(27)]
        public virtual string UserLastName
        {
            get { return m_LastName; }
            set
            {
                // Last names go through the same empty and character checks as first names. No
                // reserved values are checked here, whatever the user type.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(GlobalizedResourceManager.GetString("LastNameRequiredException"));
                }
                PropertyValidatorInvalidCharacter propertyValidatorInvalidCharacter = new PropertyValidatorInvalidCharacter('"', '@');
                if (!propertyValidatorInvalidCharacter.Check(null, value, false))
                {
                    throw new ArgumentException(PropertyValidatorBase.Message);
                }
                LastName = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual string Name
        {
            get
            {
                // The two names are joined with one space and trimmed. First "Anna" and last ""
                // give "Anna". Two empty names give an empty string, and ToString then returns
                // that empty string too.
                return string.Format("{0} {1}", FirstName, LastName).Trim();
            }
        }

        // MapOIIUser
        [Browsable(false)]
        public virtual UserTypes UserType
        {
            get { return m_PanelUserType; }
            set
            {
                // Changing the type does not re-check the stored names, dates or duress code.
                // RequiresDuressCode, AccountType and the IsXxxUser tests simply read the new
                // value the next time they are called.
                if (m_PanelUserType != value)
                {
                    m_PanelUserType = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [ReadOnly(true)]
        [TypeConverter(typeof(PanelUserConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedProperty(32)]
        public virtual string UserTypeString
        {
            // The grid edits the type as text. PanelUserOptions converts in both directions, and
            // the setter goes through UserType, so the dirty rule still applies.
            get { return PanelUserOptions.ConvertToString(UserType); }
            set { UserType = PanelUserOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual UserAccountTypes AccountType
        {
            // The account type is not stored. It is worked out from the current user type on every
            // read, so it follows type changes right away.
            get { return PanelUserOptions.GetAccountType(m_PanelUserType); }
        }

        //4 new user types ends here

        [Browsable(false)]
        public virtual UserLanguageTypes Language
        {
            get { return m_DefaultLanguage; }
            set
            {
                if (m_DefaultLanguage != value)
                {
                    m_DefaultLanguage = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [TypeConverter(typeof(UserLanguageConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedProperty(26)]
        public virtual string LanguageString
        {
            get { return UserLanguageOptions.ConvertToString(m_DefaultLanguage); }
            set
            {
                // The text is converted to the enum twice, once for the comparison and once to
                // store it. The field is written directly rather than through Language, with the
                // same result: the owner is dirtied only when the language changes.
                if (m_DefaultLanguage != UserLanguageOptions.ConvertFromString(value))
                {
                    m_DefaultLanguage = UserLanguageOptions.ConvertFromString(value);
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [ReadOnly(true)]
        public virtual string UserFirstNameASCII
        {
            get
            {
                // The ASCII form is not cached. Each read passes the current first name through
                // the current panel's ReplaceSIACharsforName. Without a current panel the result
                // is empty.
                if (UserFirstName != null && ValmemexSession.CurrentPanel != null)
                {
                    return ValmemexSession.CurrentPanel.ReplaceSIACharsforName(UserFirstName);
                }
                else
                {
                    return string.Empty;
                }
            }
            set { m_UserFirstNameASCII = value; }
        }

        [ReadOnly(true)]
        public virtual string UserLastNameASCII
        {
            get
            {
                // The last-name form works the same way as the first-name form, through the same
                // panel method.
                if (UserLastName != null && ValmemexSession.CurrentPanel != null)
                {
                    return ValmemexSession.CurrentPanel.ReplaceSIACharsforName(UserLastName);
                }
                else
                {
                    return string.Empty;
                }
            }
            set { m_UserLastNameASCII = value; }
        }

        public virtual List<ValidationError> ValidateUniqueName()
        {
            // This overload starts from an empty list.
            return ValidateUniqueName(new List<ValidationError>());
        }

        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            List<ValidationError> myErrors = null;
            return myErrors;
        }

        public virtual bool IsValidUniqueName(string name)
        {
            return true;
        }

        /// <summary>
        /// The result holds only the entries raised by this call. existingErrors is used only as a
        /// filter: several checks below skip an entry when an equal one is already there. The
        /// language, VdS and OII credential checks add their entries without looking at it.
        /// </summary>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            List<ValidationError> errors = new List<ValidationError>();
            ValidationError newError = null;

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Found {0} Total Errors for {1}", errors.Count, this);
            }
            /*
             *  Begin |: Added for showing Language Warning for PanelfirmWare less than 4
             */
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions.g400 && ValmemexSession.Connected)
            {
                // Each firmware tier adds an error only while connected to a panel whose firmware
                // is below that tier, so offline editing never raises these. The checks rely on
                // MapDeviceFirmwareVersions values growing with firmware. For example, on
                // connected firmware at or above g400 but below g500, NlNL passes and PlPL fails.
                // Each language belongs to exactly one tier, so this section adds at most one
                // language error.
                if (Language == UserLanguageTypes.FrFR || Language == UserLanguageTypes.NlNL)
                {
                    errors.Add(new ValidationError(this, "LanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));

                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions.g500 && ValmemexSession.Connected)
            {
                // This tier flags Polish and Hungarian on connected firmware below g500.
                if (Language == UserLanguageTypes.PlPL || Language == UserLanguageTypes.HuHU)
                {
                    errors.Add(new ValidationError(this, "LanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions.g2301 && ValmemexSession.Connected)
            {
                // This tier flags Italian on connected firmware below g2301.
                if (Language == UserLanguageTypes.ItIT)
                {
                    errors.Add(new ValidationError(this, "LanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }
            
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions.g2601 && ValmemexSession.Connected)
            {
                // This tier flags five languages on connected firmware below g2601. All of them
                // are reported under the same LanguageString property and the same error code.
                if (Language == UserLanguageTypes.RuRU || Language == UserLanguageTypes.EsES || Language == UserLanguageTypes.CsCZ || Language == UserLanguageTypes.PtPT || Language == UserLanguageTypes.LvLV)
                {
                    errors.Add(new ValidationError(this, "LanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions._28_00 && ValmemexSession.Connected)
            {
                // This tier flags Romanian and Lithuanian on connected firmware below _28_00.
                if (Language == UserLanguageTypes.RoRO || Language == UserLanguageTypes.LtLT)
                {
                    errors.Add(new ValidationError(this, "LanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions._33_00 && ValmemexSession.Connected)
            {
                // This tier flags Ukrainian on connected firmware below _33_00.
                if (Language == UserLanguageTypes.UkUK)
                {
                    errors.Add(new ValidationError(this, "LanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }

            /*
             * End: Added for showing Language Warning for PanelfirmWare less than 4
             */

            // VdS Restrictions
            if (ValmemexSession.CurrentPanel.VdSPanelValidate)
            {
                // These checks run only when the panel's VdSPanelValidate flag is set and its
                // default settings set is VdS or En50131Grade3. That is why the helper methods
                // below treat every setting other than VdS as Grade 3.
                if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS
                    || ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
                {
                    // For the three end-user types, every operation set in every area-time model
                    // of the current access profile is checked. CurrentAccessProfile is read here
                    // without a null test, so these user types need a profile before this branch
                    // runs. Installer types skip this loop.
                    if (UserType == UserTypes.OneTimeUser 
                        || UserType == UserTypes.TemporaryUser
                        || UserType == UserTypes.User)
                    {
                        foreach (AreaTimeModel aol in CurrentAccessProfile.AreaTimeModelListPP)
                        {
                            // The helper appends straight into this call's list and checks that
                            // same list for repeats. An operation set shared by several area-time
                            // models is therefore reported once per call.
                            AddPermissionSetErrors(errors, aol.AlwaysAllowedOperationSet, ValmemexSession.CurrentPanel.DefaultSettingsSet);
                            AddPermissionSetErrors(errors, aol.RestrictedByAreaOperationSet, ValmemexSession.CurrentPanel.DefaultSettingsSet);
                            AddPermissionSetErrors(errors, aol.RestrictedByTimeOperationSet, ValmemexSession.CurrentPanel.DefaultSettingsSet);
                            AddPermissionSetErrors(errors, aol.RestrictedByAreaAndTimeOperationSet, ValmemexSession.CurrentPanel.DefaultSettingsSet);
                        }
                    }
                    // IsValidVDS fails only for a newly created user who is not forced to change
                    // the passcode on next login. That case adds an entry at Info level, not at
                    // Error level.
                    if (!IsValidVDS("ForcePasscodeChangeOnNextLogin"))
                    {
                        string error = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported),
                            GlobalizedResourceManager.GetString("PanelUser.ForcePasscodeChangeOnNextLogin.DisplayName"));
                        errors.Add(new ValidationError(this, "ForcePasscodeChangeOnNextLogin", error, ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported,
                            ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    
                    // This helper checks every operation set on the panel, not only this user's,
                    // so each user's validation reports the same panel-wide entries again in its
                    // own list.
                    AddPermissionSetErrorsMainPowerFailureAndATS(errors, ValmemexSession.CurrentPanel.DefaultSettingsSet);
                }
            }

            // The OII checks apply to firmware at or above g22_00, or whenever no panel is
            // connected.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapDeviceFirmwareVersions.g22_00 || !ValmemexSession.Connected)
            {
                string errorString = string.Empty;
                // If an OII user has keypad login disabled, forcing a passcode change on next
                // login is reported as an error.
                if (ForcePasscodeChangeOnNextLogin && IsOIIUser && !IsKeypadLoginAllowed)
                {
                    errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ForcePasscodeChangeOnFirstLoginIsNotAllowed), GlobalizedResourceManager.GetString("PanelUser.ForcePasscodeChangeOnNextLogin.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.IsOIIUser.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.IsKeypadLoginAllowed.DisplayName"));
                    newError = new ValidationError(this, "ForcePasscodeChangeOnNextLogin", errorString, ValidationErrorCodeTypes.ForcePasscodeChangeOnFirstLoginIsNotAllowed, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    // The match compares property name, error code and category but not the object
                    // that raised the entry. An equal entry from any object in existingErrors
                    // therefore stops this one from being added. The same test is repeated for the
                    // checks below.
                    if (!existingErrors.Exists(delegate (ValidationError ve)
                    {
                        return ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category;
                    }))
                    {
                        errors.Add(newError);
                    }
                }

                // An OII user is reported when the current panel has EnableOII switched off.
                if (IsOIIUser && !ValmemexSession.CurrentPanel.EnableOII)
                {
                    errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IsOIIUserIsNotAllowed), GlobalizedResourceManager.GetString("PanelUser.IsOIIUser.DisplayName"), GlobalizedResourceManager.GetString("MapSecurityPanel.EnableOII.DisplayName"));
                    newError = new ValidationError(this, "IsOIIUser", errorString, ValidationErrorCodeTypes.IsOIIUserIsNotAllowed, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(delegate (ValidationError ve)
                    {
                        return ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category;
                    }))
                    {
                        errors.Add(newError);
                    }
                }
            }

            // Only temporary users and temporary installers are checked here. If one is still
            // Active after its inactivate date, that is an error. The test is strict: with today
            // being 10 May, an inactivate date of 9 May fails and 10 May passes.
            if (UserType == UserTypes.TemporaryUser ||
                UserType == UserTypes.TemporaryInstaller)
            {
                string errorString = string.Empty;
    
                if (Active)
                {
                    if (AutoInactivateDate.Date < DateTime.Now.Date)
                    {
                        errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.TemporaryUserInactivateAfterDateValidation), GlobalizedResourceManager.GetString("PanelUser.Active.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.AutoInactivateDate.DisplayName"));
                        newError = new ValidationError(this, "Active", errorString, ValidationErrorCodeTypes.TemporaryUserInactivateAfterDateValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(delegate (ValidationError ve)
                        {
                            return ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category;
                        }))
                        {
                            errors.Add(newError);
                        }
                    }
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapDeviceFirmwareVersions.g22_00 || !ValmemexSession.Connected)
            {
                string errorString = string.Empty;
                // An OII user needs full rights. The access profile level must be AllOperations,
                // and every area-time model must have an AlwaysAllowed set with all seven
                // categories at All and no restricted sets. The loop stops at the first model that
                // fails.
                bool isOIIUserWithAllPermission = false;
                if (IsOIIUser)
                {
                    if (CurrentAccessProfile != null && CurrentAccessProfile.AccessProfileLevel == (int)SmartkeyAccessOperation.AllOperations)
                    {
                        foreach (AreaTimeModel aol in CurrentAccessProfile.AreaTimeModelListPP)
                        {
                            // The flag is reset for each model, so its final value reflects the
                            // last model examined. A profile with no area-time models never sets
                            // it, and that still produces the error.
                            isOIIUserWithAllPermission = false;
                            if (aol.AlwaysAllowedOperationSet != null && (aol.RestrictedByAreaOperationSet == null && aol.RestrictedByTimeOperationSet == null && aol.RestrictedByAreaAndTimeOperationSet == null)
                              && (aol.AlwaysAllowedOperationSet.ArmCategoryOperations.All && aol.AlwaysAllowedOperationSet.EventCategoryOperations.All && aol.AlwaysAllowedOperationSet.MaintenanceCategoryOperations.All 
                              && aol.AlwaysAllowedOperationSet.OperationsCategoryOperations.All && aol.AlwaysAllowedOperationSet.RemoteServiceCategoryOperations.All &&
                              aol.AlwaysAllowedOperationSet.StatusCategoryOperations.All && aol.AlwaysAllowedOperationSet.UserCategoryOperations.All))
                            {
                                isOIIUserWithAllPermission = true;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // A null profile, a level other than AllOperations, a failing model or an
                    // empty model list all end up here with the flag still false.
                    if (!isOIIUserWithAllPermission)
                    {
                        {
                            errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IsOIIUserWithAllPermissionValidation), GlobalizedResourceManager.GetString("PanelUser.IsOIIUser.DisplayName"));
                            newError = new ValidationError(this, "IsOIIUser", errorString, ValidationErrorCodeTypes.IsOIIUserWithAllPermissionValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            if (!existingErrors.Exists(delegate (ValidationError ve)
                            {
                                return ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category;
                            }))
                            {
                                errors.Add(newError);
                            }
                        }
                    }
                }
            }
            
            // This check applies to every user type. An Active user whose activate date lies in
            // the future is an error. With today being 10 May, an activate date of 12 May fails,
            // and 10 May passes.
            if (Active)
            {
                if (AutoActivateDate.Date > DateTime.Now.Date)
                {
                    string errorString = string.Empty;
                    errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.PanelUserActiveOnValidation), GlobalizedResourceManager.GetString("PanelUser.Active.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.AutoActivateDate.DisplayName"));
                    newError = new ValidationError(this, "Active", errorString, ValidationErrorCodeTypes.PanelUserActiveOnValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(delegate (ValidationError ve)
                    {
                        return ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category;
                    }))
                    {
                        errors.Add(newError);
                    }
                }
            }
            // The passcode and login id are compared as exact strings against these two fixed
            // values. The pair is reported only for non-default, temporary and one-time
            // installers; a plain Installer type is not flagged.
            if (PinPasscode == "969594" && UserLoginIdString == "004")
            {
                if (UserType == UserTypes.TemporaryInstaller ||
                    UserType == UserTypes.NonDefaultInstaller ||
                    UserType == UserTypes.OneTimeInstaller)
                {
                    string errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VALMEMEXUserPasscodeValidationGeneral), GlobalizedResourceManager.GetString("PanelUser.PinPasscode.DisplayName"));
                    newError = new ValidationError(this, "PinPasscode", errorString, ValidationErrorCodeTypes.VALMEMEXUserPasscodeValidationGeneral, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(delegate (ValidationError ve)
                    {
                        return ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category;
                    }))
                    {
                        errors.Add(newError);
                    }
                }
            }

            // The OII credential checks need firmware at or above g320, or no connection, and
            // apply only while less-auth mode is off.
            if(ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapDeviceFirmwareVersions.g320 || !ValmemexSession.Connected)
            {
                //Validation for OII User details
                if (IsOIIUser && !EnableOIILessAuthMode)
                {
                    // A missing name and a name that fails CheckStrengthOIIUserName produce the
                    // same entry.
                    if (!string.IsNullOrEmpty(OIIUserName))
                    {
                        if (!PasswordAdvisor.CheckStrengthOIIUserName(this.OIIUserName))
                        {
                            string errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OIIUserNameValidation),
                                GlobalizedResourceManager.GetString("PanelUser.OIIUserName.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.OIIUserName.DisplayName"));
                            errors.Add(new ValidationError(this, "OIIUserName", errorString, ValidationErrorCodeTypes.OIIUserNameValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }
                    else
                    {
                        string errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OIIUserNameValidation),
                               GlobalizedResourceManager.GetString("PanelUser.OIIUserName.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.OIIUserName.DisplayName"));
                        errors.Add(new ValidationError(this, "OIIUserName", errorString, ValidationErrorCodeTypes.OIIUserNameValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }

                    // The password is treated the same way, using the CheckStrengthBISPasscode16
                    // rule. A missing password gets the same entry as a weak one.
                    if (!string.IsNullOrEmpty(OIIPassword))
                    {
                        if (!PasswordAdvisor.CheckStrengthBISPasscode16(this.OIIPassword))
                        {
                            string errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OIIPasscodeValidation),
                                GlobalizedResourceManager.GetString("PanelUser.OIIPassword.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.OIIPassword.DisplayName"));
                            errors.Add(new ValidationError(this, "OIIPassword", errorString, ValidationErrorCodeTypes.OIIPasscodeValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }
                    else
                    {
                        string errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OIIPasscodeValidation),
                                 GlobalizedResourceManager.GetString("PanelUser.OIIPassword.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.OIIPassword.DisplayName"));
                        errors.Add(new ValidationError(this, "OIIPassword", errorString, ValidationErrorCodeTypes.OIIPasscodeValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                    
                    if(!string.IsNullOrEmpty(OIIUserName))
                    {
                        // CheckforDuplicateNamesPaneluser returning false means another panel user
                        // already has this OII name.
                        if (!ValmemexSession.CurrentPanel.CheckforDuplicateNamesPaneluser(this.OIIUserName))
                        {
                            string errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.DuplicateName));
                            errors.Add(new ValidationError(this, "OIIUserName", errorString, ValidationErrorCodeTypes.ENCommMaxTimeFaultDetectionValidationForVds, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }

                    if (!EnableOIILessAuthMode)
                    {
                        // This adds a second entry, on EnableOIILessAuthMode, on top of the name
                        // or password entry above. For example, an OII user with no name and a
                        // strong password gets two entries: one on OIIUserName and one here.
                        if (string.IsNullOrEmpty(OIIUserName) || string.IsNullOrEmpty(OIIPassword))
                        {
                            string errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OIIUserNamePasswordEmptyValidation),
                                GlobalizedResourceManager.GetString("PanelUser.EnableOIILessAuthMode.DisplayName"), GlobalizedResourceManager.GetString("PanelUser.OIIUserName.DisplayName"),
                                GlobalizedResourceManager.GetString("PanelUser.OIIPassword.DisplayName"));
                            errors.Add(new ValidationError(this, "EnableOIILessAuthMode", errorString, ValidationErrorCodeTypes.OIIUserNamePasswordEmptyValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }
                }
            }
            
            // existingErrors is never changed. The caller merges the returned list if it needs one
            // combined list.
            return errors;
        }

        /// <summary>
        /// This checks one operation set against the VdS or EN 50131 Grade 3 permission rules. A
        /// null set is ignored. Each check first searches errorList for an entry with the same
        /// code, the same set object and the same property, and adds nothing if one is found. Under
        /// VdS an entry gets Info level and the VdS category. Any other setting gets the Grade 3
        /// level and category.
        /// </summary>
        private void AddPermissionSetErrors(List<ValidationError> errorList, OperationSet op, DefaultSettingsSetTypes settingType)
        {
            if (op != null)
            {
                string errorString = string.Empty;
                if (op.EventCategoryOperations != null)
                {
                    // Allowing acknowledgement of non-fire tamper is flagged when it is granted.
                    if (op.EventCategoryOperations.MayAckNonFireTamper &&
                        errorList.FindAll(delegate(ValidationError e)
                                              {
                                                  return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayClearTamper &&
                                                         e.ErrorObject == op && e.PropertyName == "MayAckNonFireTamper";
                                              }).Count == 0)
                    {
                        errorString =
                            string.Format(
                                ValidationErrorCodeOptions.ConvertToString(
                                    ValidationErrorCodeTypes.VdSOperationSetMayClearTamper),
                                GlobalizedResourceManager.GetString(
                                    "EventCategoryOperationSet.MayAckNonFireTamper.DisplayName"));

                        if (settingType == DefaultSettingsSetTypes.VdS)
                        {
                            errorList.Add(new ValidationError(op, "MayAckNonFireTamper",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayClearTamper,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else
                        {
                            errorList.Add(new ValidationError(op, "MayAckNonFireTamper",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayClearTamper,
                                ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                        }
                    }
                }
                if (op.MaintenanceCategoryOperations != null)
                {
                    // Permission to set the date and time is flagged when granted. The
                    // motion-detector test below works the other way round and is flagged when it
                    // is not granted.
                    if (op.MaintenanceCategoryOperations.MaySetDateTime &&
                        errorList.FindAll(delegate(ValidationError e)
                                              {
                                                  return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMaySetDateTime &&
                                                         e.ErrorObject == op && e.PropertyName == "MaySetDateTime";
                                              }).Count == 0)
                    {
                        errorString =
                            string.Format(
                                ValidationErrorCodeOptions.ConvertToString(
                                    ValidationErrorCodeTypes.VdSOperationSetMaySetDateTime),
                                GlobalizedResourceManager.GetString(
                                    "MaintenanceCategoryOperationSet.MaySetDateTime.DisplayName"));
                        if (settingType == DefaultSettingsSetTypes.VdS)
                        {
                            errorList.Add(new ValidationError(op, "MaySetDateTime",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMaySetDateTime,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else
                        {
                            errorList.Add(new ValidationError(op, "MaySetDateTime",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMaySetDateTime,
                                ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                        }
                    }

                    if (!op.MaintenanceCategoryOperations.MayTestMotionDetectors &&
                        errorList.FindAll(delegate(ValidationError e)
                                              {
                                                  return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayTestMotionDetectors &&
                                                         e.ErrorObject == op && e.PropertyName == "MayTestMotionDetectors";
                                              }).Count == 0)
                    {
                        errorString =
                            string.Format(
                                ValidationErrorCodeOptions.ConvertToString(
                                    ValidationErrorCodeTypes.VdSOperationSetMayTestMotionDetectors),
                                GlobalizedResourceManager.GetString(
                                    "MaintenanceCategoryOperationSet.MayTestMotionDetectors.DisplayName"));
                        if (settingType == DefaultSettingsSetTypes.VdS)
                        {
                            errorList.Add(new ValidationError(op, "MayTestMotionDetectors",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayTestMotionDetectors,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else
                        {
                            errorList.Add(new ValidationError(op, "MayTestMotionDetectors",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayTestMotionDetectors,
                                ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                        }
                    }
                }

                if (op.OperationsCategoryOperations != null)
                {
                    // Permission to block a device is flagged under both settings when it is
                    // granted.
                    if (op.OperationsCategoryOperations.MayBlockDevice &&
                        errorList.FindAll(delegate(ValidationError e)
                                              {
                                                  return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayDisableDevice &&
                                                         e.ErrorObject == op && e.PropertyName == "MayBlockDevice";
                                              }).Count == 0)
                    {
                        errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSOperationSetMayDisableDevice), GlobalizedResourceManager.GetString("OperationsCategoryOperationSet.MayBlockDevice.DisplayName"));
                        if (settingType == DefaultSettingsSetTypes.VdS)
                        {
                            errorList.Add(new ValidationError(op, "MayBlockDevice",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayDisableDevice,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else
                        {
                            errorList.Add(new ValidationError(op, "MayBlockDevice",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayDisableDevice,
                                ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                        }
                    }
                }

                if (op.StatusCategoryOperations != null)
                {
                    // Viewing the alarm count is flagged when denied. Viewing panel history is
                    // flagged when denied, but only under VdS, and Grade 3 never raises it.
                    if (!op.StatusCategoryOperations.MayViewAlarmCount &&
                        errorList.FindAll(delegate(ValidationError e)
                                              {
                                                  return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount &&
                                                         e.ErrorObject == op && e.PropertyName == "MayViewAlarmCount";
                                              }).Count == 0)
                    {
                        errorString =
                            string.Format(
                                ValidationErrorCodeOptions.ConvertToString(
                                    ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount),
                                GlobalizedResourceManager.GetString(
                                    "StatusCategoryOperationSet.MayViewAlarmCount.DisplayName"));
                        if (settingType == DefaultSettingsSetTypes.VdS)
                        {
                            errorList.Add(new ValidationError(op, "MayViewAlarmCount",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else
                        {
                            errorList.Add(new ValidationError(op, "MayViewAlarmCount",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount,
                                ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                        }
                    }
                    if (!op.StatusCategoryOperations.MayViewPanelHistory &&
                        errorList.FindAll(delegate(ValidationError e)
                                              {
                                                  return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayViewPanelHistory &&
                                                         e.ErrorObject == op && e.PropertyName == "MayViewPanelHistory";
                                              }).Count == 0 && settingType == DefaultSettingsSetTypes.VdS)
                    {
                        errorString =
                            string.Format(
                                ValidationErrorCodeOptions.ConvertToString(
                                    ValidationErrorCodeTypes.VdSOperationSetMayViewPanelHistory),
                                GlobalizedResourceManager.GetString(
                                    "StatusCategoryOperationSet.MayViewPanelHistory.DisplayName"));
                        errorList.Add(new ValidationError(op, "MayViewPanelHistory",
                            errorString, ValidationErrorCodeTypes.VdSOperationSetMayViewPanelHistory,
                            ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                }

                if (op.EventCategoryOperations != null)
                {
                    // Permission to clear a battery trouble is flagged when granted.
                    if (op.EventCategoryOperations.MayClearBatteryTrouble &&
                        errorList.FindAll(delegate(ValidationError e)
                                              {
                                                  return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayClearBatteryTrouble &&
                                                         e.ErrorObject == op && e.PropertyName == "MayClearBatteryTrouble";
                                              }).Count == 0)
                    {
                        errorString =
                            string.Format(
                                ValidationErrorCodeOptions.ConvertToString(
                                    ValidationErrorCodeTypes.VdSOperationSetMayClearBatteryTrouble),
                                GlobalizedResourceManager.GetString(
                                    "EventCategoryOperationSet.MayClearBatteryTrouble.DisplayName"));
                        if (settingType == DefaultSettingsSetTypes.VdS)
                        {
                            errorList.Add(new ValidationError(op, "MayClearBatteryTrouble",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayClearBatteryTrouble,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else
                        {
                            errorList.Add(new ValidationError(op, "MayClearBatteryTrouble",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayClearBatteryTrouble,
                                ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                        }
                    }
                }

                if (op.ArmCategoryOperations != null)
                {
                    // Bypassing all detectors in an area is checked only under VdS. Bypassing a
                    // single detector, below, is checked under both settings.
                    if (settingType == DefaultSettingsSetTypes.VdS)
                    {
                        if (op.ArmCategoryOperations.MayBypassDetectorsInArea &&
                            errorList.FindAll(delegate(ValidationError e)
                            {
                                return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayBypassDetectorsInArea &&
                                       e.ErrorObject == op && e.PropertyName == "MayBypassDetectorsInArea";
                            }).Count == 0)
                        {
                            errorString =
                                string.Format(
                                    ValidationErrorCodeOptions.ConvertToString(
                                        ValidationErrorCodeTypes.VdSOperationSetMayBypassDetectorsInArea),
                                    GlobalizedResourceManager.GetString(
                                        "ArmCategoryOperationSet.MayBypassDetectorsInArea.DisplayName"));
                            errorList.Add(new ValidationError(op, "MayBypassDetectorsInArea",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayBypassDetectorsInArea,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                    }

                    if (op.ArmCategoryOperations.MayBypassDetector &&
                        errorList.FindAll(delegate(ValidationError e)
                                              {
                                                  return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayBypassDetector &&
                                                         e.ErrorObject == op && e.PropertyName == "MayBypassDetector";
                                              }).Count == 0)
                    {
                        errorString =
                            string.Format(
                                ValidationErrorCodeOptions.ConvertToString(
                                    ValidationErrorCodeTypes.VdSOperationSetMayBypassDetector),
                                GlobalizedResourceManager.GetString(
                                    "ArmCategoryOperationSet.MayBypassDetector.DisplayName"));
                        if (settingType == DefaultSettingsSetTypes.VdS)
                        {
                            errorList.Add(new ValidationError(op, "MayBypassDetector",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayBypassDetector,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else
                        {
                            errorList.Add(new ValidationError(op, "MayBypassDetector",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayBypassDetector,
                                ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                        }
                    }
                }

                if (op.EventCategoryOperations != null)
                {
                    if (settingType == DefaultSettingsSetTypes.VdS)
                    {
                        // Non-fire trouble acknowledgement works in opposite directions under the
                        // two settings. VdS flags it when denied. Grade 3 flags it when granted,
                        // with its own error code. A set can therefore never satisfy both settings
                        // for this permission.
                        if (!op.EventCategoryOperations.MayAckNonFireTrouble &&
                            errorList.FindAll(delegate(ValidationError e)
                                                  {
                                                      return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayClearTrouble &&
                                                             e.ErrorObject == op && e.PropertyName == "MayAckNonFireTrouble";
                                                  }).Count == 0)
                        {
                            errorString =
                                string.Format(
                                    ValidationErrorCodeOptions.ConvertToString(
                                        ValidationErrorCodeTypes.VdSOperationSetMayClearTrouble),
                                    GlobalizedResourceManager.GetString(
                                        "EventCategoryOperationSet.MayAckNonFireTrouble.DisplayName"));
                            errorList.Add(new ValidationError(op, "MayAckNonFireTrouble",
                                errorString, ValidationErrorCodeTypes.VdSOperationSetMayClearTrouble,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                    }
                    else if (settingType == DefaultSettingsSetTypes.En50131Grade3)
                    {
                        if (op.EventCategoryOperations.MayAckNonFireTrouble &&
                            errorList.FindAll(delegate(ValidationError e)
                                                  {
                                                      return e.ErrorCode == ValidationErrorCodeTypes.EnGrade3OperationSetMayClearTrouble &&
                                                             e.ErrorObject == op && e.PropertyName == "MayAckNonFireTrouble";
                                                  }).Count == 0)
                        {
                            errorString =
                                string.Format(
                                    ValidationErrorCodeOptions.ConvertToString(
                                        ValidationErrorCodeTypes.EnGrade3OperationSetMayClearTrouble),
                                    GlobalizedResourceManager.GetString(
                                        "EventCategoryOperationSet.MayAckNonFireTrouble.DisplayName"));
                            errorList.Add(new ValidationError(op, "MayAckNonFireTrouble",
                                errorString, ValidationErrorCodeTypes.EnGrade3OperationSetMayClearTrouble,
                                ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                        }

                    }
                }
            }
        }

        /// <summary>
        /// This runs over every operation set on the current panel, whichever user is being
        /// validated. It checks clearing of mains power failure, ATS and CPU restart, and removes
        /// repeats within errorList. EventCategoryOperations is read without a null test here,
        /// unlike in AddPermissionSetErrors, so each panel set needs one.
        /// </summary>
        private void AddPermissionSetErrorsMainPowerFailureAndATS(List<ValidationError> errorList, DefaultSettingsSetTypes settingType)
        {
            foreach (OperationSet opset in ValmemexSession.CurrentPanel.OperationSetList)
            {
                string errorString = string.Empty;

                // Being unable to clear a mains power failure is flagged. The ATS check below
                // works the same way.
                if (!opset.EventCategoryOperations.MayClearMainPowerFailure &&
                        errorList.FindAll(delegate(ValidationError e)
                        {
                            return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount &&
                                    e.ErrorObject == opset && e.PropertyName == "MayClearMainPowerFailure";
                        }).Count == 0)
                {
                    errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount),
                        GlobalizedResourceManager.GetString("EventCategoryOperationSet.MayClearMainPowerFailure.DisplayName"));
                    if (settingType == DefaultSettingsSetTypes.VdS)
                    {
                        errorList.Add(new ValidationError(opset, "MayClearMainPowerFailure", errorString,
                            ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount,
                            ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    else
                    {
                        errorList.Add(new ValidationError(opset, "MayClearMainPowerFailure", errorString,
                            ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount, ValidationErrorLevelTypes.En50131Grade3,
                            ValidationCategoryTypes.EN50131Grade3));
                    }
                }

                if (!opset.EventCategoryOperations.MayClearATS && 
                    errorList.FindAll(delegate(ValidationError e)
                            {
                                return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount &&
                                        e.ErrorObject == opset && e.PropertyName == "MayClearATS";
                            }).Count == 0)
                {
                    errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount),
                        GlobalizedResourceManager.GetString("EventCategoryOperationSet.MayClearATS.DisplayName"));
                    if (settingType == DefaultSettingsSetTypes.VdS)
                    {
                        errorList.Add(new ValidationError(opset, "MayClearATS", errorString,
                           ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount,
                           ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    else
                    {
                        errorList.Add(new ValidationError(opset, "MayClearATS", errorString,
                           ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount, ValidationErrorLevelTypes.En50131Grade3,
                           ValidationCategoryTypes.EN50131Grade3));
                    }
                }

                // Installer sets must be able to clear a CPU restart, and non-installer sets must
                // not. The first branch flags an installer set that lacks the right. The second
                // flags a non-installer set that has it. Every other combination adds nothing.
                if (!opset.EventCategoryOperations.MayClearCPURestart && opset.IsInstallerPermissionSet)
                {
                    if (errorList.FindAll(delegate(ValidationError e)
                            {
                                return e.ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount &&
                                        e.ErrorObject == opset && e.PropertyName == "MayClearCPURestart";
                            }).Count == 0)
                    {
                        errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount),
                            GlobalizedResourceManager.GetString("EventCategoryOperationSet.MayClearCPURestart.DisplayName"));
                        if (settingType == DefaultSettingsSetTypes.VdS)
                        {
                            errorList.Add(new ValidationError(opset, "MayClearCPURestart", errorString,
                                ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount,
                                ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                        }
                        else
                        {
                            errorList.Add(new ValidationError(opset, "MayClearCPURestart", errorString,
                                ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount, ValidationErrorLevelTypes.En50131Grade3,
                                ValidationCategoryTypes.EN50131Grade3));
                        }
                    }
                }
                else if (opset.EventCategoryOperations.MayClearCPURestart && !opset.IsInstallerPermissionSet &&
                    errorList.FindAll(delegate(ValidationError e)
                            {
                                return e.ErrorCode == ValidationErrorCodeTypes.VdSPanelAllowConnectionIfArmed &&
                                       e.ErrorObject == opset && e.PropertyName == "MayClearCPURestart";
                            }).Count == 0)
                {
                    errorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelAllowConnectionIfArmed), GlobalizedResourceManager.GetString("EventCategoryOperationSet.MayClearCPURestart.DisplayName"));
                    if (settingType == DefaultSettingsSetTypes.VdS)
                    {
                        errorList.Add(new ValidationError(opset, "MayClearCPURestart", errorString,
                            ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount,
                            ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    else
                    {
                        errorList.Add(new ValidationError(opset, "MayClearCPURestart", errorString,
                            ValidationErrorCodeTypes.VdSPanelAllowConnectionIfArmed, ValidationErrorLevelTypes.En50131Grade3,
                            ValidationCategoryTypes.EN50131Grade3));
                    }
                }
            }
        }

        public List<ValidationError> Validate()
        {
            // Starting from an empty list means no check is skipped as a repeat of an earlier
            // entry.
            return Validate(new List<ValidationError>());
        }

        public virtual bool IsValidVDS(string propertyName)
        {
            // Only ForcePasscodeChangeOnNextLogin has a rule. Any other property name is reported
            // as valid.
            bool isValid = true;
            if (propertyName.Equals("ForcePasscodeChangeOnNextLogin"))
            {
                // A user flagged as newly created must be forced to change the passcode on next
                // login. Existing users pass either way.
                if (!ForcePasscodeChangeOnNextLogin && IsNewUserCreated)
                {
                    isValid = false;
                }
            }
            return isValid;
        }

        public virtual bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        public bool IsValid(string sPropertyName)
        {
            // The result starts as true, and each matching firmware tier sets it to false. No tier
            // sets it back to true, so one failure is enough.
            bool isValid = true;
            /*
             * Begin |: Added for showing Language Warning for PanelfirmWare less than 4
             */
            if (sPropertyName == "LanguageString" && ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions.g400 && ValmemexSession.Connected)
            {
                if (Language == UserLanguageTypes.FrFR || Language == UserLanguageTypes.NlNL)
                {
                    isValid = false;
                }
            }

            // These tiers match the language tiers in Validate and work the same way: they apply
            // only while connected, and only for languages the panel firmware is below.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions.g500 && ValmemexSession.Connected)
            {
                if (Language == UserLanguageTypes.PlPL || Language == UserLanguageTypes.HuHU)
                {
                    isValid = false;
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions.g2301 && ValmemexSession.Connected)
            {
                if (Language == UserLanguageTypes.ItIT)
                {
                    isValid = false;
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions.g2601 && ValmemexSession.Connected)
            {
                if (Language == UserLanguageTypes.RuRU || Language == UserLanguageTypes.EsES || Language == UserLanguageTypes.CsCZ || Language == UserLanguageTypes.PtPT || Language == UserLanguageTypes.LvLV)
                {
                    isValid = false;
                }
            }


            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < MapDeviceFirmwareVersions._28_00 && ValmemexSession.Connected)
            {
                if (Language == UserLanguageTypes.RoRO || Language == UserLanguageTypes.LtLT)
                {
                    isValid = false;
                }
            }
            /*
             * End: Added for showing Language Warning for PanelfirmWare less than 4
             */
            return isValid;
        }

        #region Methods to set Applicable Properties only for standard users

        /// <summary>
        /// The Active flag is read by Validate against the two dates. No setter here turns it on or
        /// off when a date passes.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(23)]
        public virtual bool Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                if (m_Active != value)
                {
                    m_Active = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [PropertyValidator(typeof(PropertyValidatorDateTime))]
        [SortedProperty(22)]
        public virtual DateTime AutoActivateDate
        {
            get
            {
                return m_AutoActivateDate;
            }
            set
            {
                // A change always dirties the owner. After that, the inactivate date may be moved
                // to keep the window valid.
                if (m_AutoActivateDate != value)
                {
                    m_AutoActivateDate = value;
                    SetUserDatabaseObjectsDirty();

                    // For standard users, the inactivate date always follows the activate date.
                    // For the others, it is moved only when it would fall before the activate
                    // date. Example for a temporary user with 1 June to 10 June: setting activate
                    // to 5 June keeps 10 June, and setting it to 15 June moves inactivate to 15
                    // June.
                    if (IsStandardUser() || m_AutoInactivateDate < m_AutoActivateDate)
                    {
                        // The field is written directly, so AutoInactivateDate's comparison check
                        // is not run. The dirty flag was already raised above.
                        m_AutoInactivateDate = m_AutoActivateDate;
                    }
                }
            }
        }

        [PropertyValidator(typeof(PropertyValidatorDateTime))]
        public virtual DateTime AutoInactivateDate
        {
            get
            {
                return m_AutoInactivateDate;
            }
            set
            {
                // The value is checked before the equality test, so any date before the activate
                // date throws even if nothing would change; the same day is allowed. When moving
                // both dates, set AutoActivateDate first. Moving the window later otherwise fails:
                // with 1 to 10 June and a new window of 20 to 30 June, setting inactivate to 30
                // June first works, but setting it only after activate... setting activate to 20
                // June first drags inactivate forward and then 30 June is accepted.
                if (value < m_AutoActivateDate)
                {
                    throw new ArgumentException(string.Format(GlobalizedResourceManager.GetString("AutoInactivateDateCompareException"),
                            m_AutoActivateDate));
                }
                if (m_AutoInactivateDate != value)
                {
                    m_AutoInactivateDate = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        #endregion

        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool InactivateOnNextLogin
        {
            get { return m_InactivateOnNextLogin; }
            set
            {
                // Setting the same value again changes nothing and raises no flag. This
                // compare-then-dirty pattern is shared by the boolean settings below.
                if (m_InactivateOnNextLogin != value)
                {
                    m_InactivateOnNextLogin = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        // ALARM MANAGEMENT START - also NOT Visible in LessDesktop
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(25)]
        public virtual bool ForcePasscodeChangeOnNextLogin
        {
            get { return m_ForcePasscodeChangeOnNextLogin; }
            set
            {
                if (m_ForcePasscodeChangeOnNextLogin != value)
                {
                    m_ForcePasscodeChangeOnNextLogin = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }
        // ALARM MANAGEMENT END

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(31)]
        public virtual bool UseExit2Delay
        {
            get { return m_UseExit2Delay; }
            set
            {
                if (m_UseExit2Delay != value)
                {
                    m_UseExit2Delay = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool RequiresDuressCode
        {
            get
            {
                // The getter computes its value and stores nothing. It is true only when the user
                // has an owner, the owner's DuressPinOffset is not zero, and the type is one of
                // the three end-user types. An owner with offset 0 turns it off for everyone, and
                // installers never require a duress code.
                return (m_BelongsTo != null && m_BelongsTo.DuressPinOffset != 0 && (UserType == UserTypes.User || UserType == UserTypes.TemporaryUser || UserType == UserTypes.OneTimeUser));
            }
        }

        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsDeadman
        {
            get { return m_IsDeadman; }
            set
            {
                if (m_IsDeadman != value)
                {
                    m_IsDeadman = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [Browsable(false)]
        public virtual bool Deleted
        {
            get { return m_Deleted; }
            set
            {
                // The property setter dirties the owner. MarkDeleted below writes the same field
                // without raising the flag.
                if (m_Deleted != value)
                {
                    m_Deleted = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [TypeConverter(typeof(AccessProfileConverter))]
        [XmlIgnore]
        [SortedProperty(21)]
        public virtual AccessProfile CurrentAccessProfile
        {
            get { return m_CurrentAccessProfile; }
            set
            {
                // Only the object travels through this property. XML carries the profile through
                // CurrentAccessProfileName instead.
                if (m_CurrentAccessProfile != value)
                {
                    m_CurrentAccessProfile = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [Browsable(false)]
        [XmlElement(ElementName = "CurrentAccessProfile")]
        public virtual string CurrentAccessProfileName
        {
            // The getter reports the name of the live profile, while the setter only stores the
            // incoming name for AfterDeserialize. Reading right after setting therefore returns
            // the live profile's name, not the value just set.
            get { return CurrentAccessProfile == null ? null : CurrentAccessProfile.Name; }
            set { m_CurrentAccessProfileName = value; }
        }

        public string GetCurrentAccessProfileName()
        {
            // This returns the stored name exactly as read from XML, which can differ from the
            // live profile's name.
            return m_CurrentAccessProfileName;
        }

        [Browsable(false)]
        [TypeConverter(typeof(GlobalizedObjectConverter))]
        public virtual PanelUserPasscode Pin
        {
            get { return m_Pin; }
            set
            {
                // When the pin object changes, the old one's PanelUser link is cleared before the
                // new one is attached to this user. The back-reference therefore always points at
                // the user that currently holds the pin.
                if (m_Pin != value)
                {
                    if (m_Pin != null)
                    {
                        m_Pin.PanelUser = null;
                    }
                    m_Pin = value;
                    if (m_Pin != null)
                    {
                        m_Pin.PanelUser = this;
                    }
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [PasswordPropertyText(true)]
        [XmlIgnore]
        [SortedProperty(29)]
        public virtual string PinPasscode
        {
            // Without a pin object the getter returns null and the setter does nothing; it does
            // not throw. Validate compares this value to a fixed string, and a null never matches.
            get { return Pin == null ? null : Pin.Passcode; }
            set
            {
                if (Pin != null)
                {
                    Pin.Passcode = value;
                }
            }
        }

        [DisplayName("Passcode (Development Only)")]
        [BrowsableLevel(BrowsableLevelTypes.Development)]
        [XmlIgnore]
        public virtual string DebugPinPasscode
        {
            // This is a read-only mirror of PinPasscode, shown at the Development browsing level.
            get { return PinPasscode; }
        }

        [Browsable(false)]
        [TypeConverter(typeof(GlobalizedObjectConverter))]
        public virtual PanelUserPasscode DuressPin
        {
            // The stored duress pin is hidden unless RequiresDuressCode is currently true, but it
            // is kept. Changing the type to an installer and back makes it visible again
            // unchanged.
            get { return RequiresDuressCode ? m_DuressPin : null; }
            set
            {
                // The old duress pin's PanelUser link is cleared when it is replaced.
                if (m_DuressPin != value)
                {
                    if (m_DuressPin != null)
                    {
                        m_DuressPin.PanelUser = null;
                    }
                    m_DuressPin = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [DisplayName("Duress Passcode (Development Only)")]
        [BrowsableLevel(BrowsableLevelTypes.Development)]
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual string DuressPinPasscode
        {
            // This reads the field directly, so the passcode is visible even while the DuressPin
            // property returns null.
            get { return m_DuressPin == null ? null : m_DuressPin.Passcode; }
            set
            {
                if (m_DuressPin != null)
                {
                    m_DuressPin.Passcode = value;
                }
            }
        }

        [TypeConverter(typeof(SmartkeyProfileConverter))]
        [XmlIgnore]
        [SortedProperty(30)]
        public virtual SmartkeyProfile CurrentSmartkeyProfile
        {
            get { return m_CurrentSmartkeyProfile; }
            set
            {
                if (m_CurrentSmartkeyProfile != value)
                {
                    m_CurrentSmartkeyProfile = value;
                    // Removing the profile forces KeypadOnly. Through the SmartkeyAccessType
                    // setter, that also empties the tag number.
                    if (m_CurrentSmartkeyProfile == null)
                    {
                        SmartkeyAccessType = SmartkeyAccessTypes.KeypadOnly;
                    }
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [Browsable(false)]
        [XmlElement(ElementName = "CurrentSmartkeyProfile")]
        public virtual string CurrentSmartkeyProfileName
        {
            get { return CurrentSmartkeyProfile == null ? null : CurrentSmartkeyProfile.Name; }
            set { m_CurrentSmartkeyProfileName = value; }
        }

        public string GetCurrentSmartkeyProfileName()
        {
            return m_CurrentSmartkeyProfileName;
        }

        [Browsable(false)]
        public virtual SmartkeyAccessTypes SmartkeyAccessType
        {
            get { return m_SmartkeyAccessType; }
            set
            {
                if (m_SmartkeyAccessType != value)
                {
                    m_SmartkeyAccessType = value;
                    // KeypadOnly always wipes the tag. Any other type keeps the current tag and
                    // turns null into an empty string. For example, switching from KeypadOnly to
                    // another type leaves an empty tag until UserSmartkeyTagNumber is set.
                    m_UserSmartkeyTagNumber = (m_SmartkeyAccessType == SmartkeyAccessTypes.KeypadOnly) ? string.Empty : (string.IsNullOrEmpty(m_UserSmartkeyTagNumber) ? string.Empty : m_UserSmartkeyTagNumber);
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [TypeConverter(typeof(SmartkeyAccessConverter))]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [XmlIgnore]
        public virtual string SmartkeyAccessTypeString
        {
            get { return SmartkeyAccessOptions.ConvertToString(SmartkeyAccessType); }
            set { SmartkeyAccessType = SmartkeyAccessOptions.ConvertFromString(value); }
        }

        [PropertyValidator(typeof(PropertyValidatorRegex), @"^[0-9A-Fa-f]{8}$", "InvalidSmartkeyTagErrorText")]
        public virtual string UserSmartkeyTagNumber
        {
            // Tags are shown in upper case. Null and empty values are returned as they are,
            // without conversion.
            get { return string.IsNullOrEmpty(m_UserSmartkeyTagNumber) ? m_UserSmartkeyTagNumber : m_UserSmartkeyTagNumber.ToUpper(); }
            set
            {
                if (m_UserSmartkeyTagNumber != value)
                {
                    // The duplicate search runs only when the user has an owner, the value is not
                    // empty, and the value is not one of two fixed tags. It compares upper-case
                    // forms, so "abcd1234" clashes with another user's "ABCD1234", and it throws
                    // ApplicationException naming that user.
                    if (m_BelongsTo != null && !string.IsNullOrEmpty(value) && value.ToUpper() != "FFFFFFFF" && value.ToUpper() != "00000002")
                    {
                        PanelUser user = m_BelongsTo.PanelUserListPP.Find(delegate(PanelUser u) { return u != this && u.UserSmartkeyTagNumber != null && u.UserSmartkeyTagNumber.ToUpper() == value.ToUpper(); });
                        if (user != null)
                        {
                            throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateSmartkeyTagErrorText"), value, user.Name));
                        }
                    }

                    // The format rule of exactly eight hex digits is enforced only while the type
                    // is something other than KeypadOnly. A tag stored under KeypadOnly is checked
                    // only for duplicates, so set SmartkeyAccessType before the tag.
                    if (m_SmartkeyAccessType != SmartkeyAccessTypes.KeypadOnly)
                    {
                        if (string.IsNullOrEmpty(value))
                        {
                            throw new ApplicationException(GlobalizedResourceManager.GetString("SmartkeyTagRequiredText"));
                        }
                        PropertyValidatorRegex regex = new PropertyValidatorRegex(@"^[0-9A-Fa-f]{8}$", "InvalidSmartkeyTagErrorText");
                        if (!regex.Check(null, value, false))
                        {
                            throw new ApplicationException(GlobalizedResourceManager.GetString("InvalidSmartkeyTagErrorText"));
                        }
                    }

                    // The value is stored in the case it was given. Only the getter converts it to
                    // upper case.
                    m_UserSmartkeyTagNumber = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        //MAP Cloud changes start
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(33)]
        public virtual bool IsOIIUser
        {
            get { return m_IsOIIUser; }
            set
            {
                if (m_IsOIIUser != value)
                {
                    // The flag is stored and the owner dirtied before the clean-up below. Each
                    // property changed in the clean-up raises the flag again on its own.
                    m_IsOIIUser = value;
                    SetUserDatabaseObjectsDirty();
                    // Turning OII off resets keypad login, name, password and less-auth mode. It
                    // also detaches this user from every user supervision device whose associated
                    // user has the same login id object. Turning it on changes nothing else. The
                    // clean-up reads ValmemexSession.CurrentPanel, so that panel has to be set
                    // whenever the flag is cleared.
                    if (!m_IsOIIUser)
                    {
                        IsKeypadLoginAllowed = false;
                        OIIUserName = string.Empty;
                        OIIPassword = string.Empty;
                        EnableOIILessAuthMode = false;
                        foreach (Device device in ValmemexSession.CurrentPanel.GetUserSupervisionDeviceList())
                        {
                            UserSupervisionDevice userSupervisionDevice = device as UserSupervisionDevice;
                            // The devices are matched on the PanelUserLoginId objects, compared
                            // with ==, not on the login id text.
                            if (userSupervisionDevice.AssociatedUser != null && userSupervisionDevice.AssociatedUser.UserLoginId == this.UserLoginId)
                            {
                                userSupervisionDevice.AssociatedUser = null;
                            }
                        }
                    }
                }
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(34)]
        public virtual bool IsKeypadLoginAllowed
        {
            get { return m_IsKeypadLoginAllowed; }
            set
            {
                if (m_IsKeypadLoginAllowed != value)
                {
                    m_IsKeypadLoginAllowed = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        //Bug_355837: OII User Changes - Begin
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(35)]
        public virtual bool EnableOIILessAuthMode
        {
            get { return m_EnableOIILessAuthMode; }
            set
            {
                if (m_EnableOIILessAuthMode != value)
                {
                    m_EnableOIILessAuthMode = value;
                    SetUserDatabaseObjectsDirty();
                    // Turning the less-auth mode on wipes the stored name and password. Turning it
                    // off restores nothing. This setter marks the store dirty on every change.
                    if (m_EnableOIILessAuthMode)
                    {
                        //Clear OII UserName and Passcode
                        OIIUserName = string.Empty;
                        OIIPassword = string.Empty;
                    }
                }
            }
        }

        [PropertyFeel("editbutton")]
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), (int)OperationValidationSizes.CompleteNameLength)]
        [SortedProperty(36)]
        public virtual string OIIUserName
        {
            get { return m_OIIUserName; }
            set
            {
                // The value starts as null, while OII clean-up sets it to an empty string.
                // Validate treats both as missing.
                if (m_OIIUserName != value)
                {
                    m_OIIUserName = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), (int)OperationValidationSizes.Passcode16Length)]
        [SortedProperty(37)]
        [PasswordPropertyText(true)]
        public virtual string OIIPassword
        {
            get { return m_OIIPassword; }
            set
            {
                // A plain compare-then-dirty setter. Its strength rule is applied only in
                // Validate, not when the value is assigned.
                if (m_OIIPassword != value)
                {
                    m_OIIPassword = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [DisplayName("OIIPassword (Development Only)")]
        [Category("Misc")]
        [BrowsableLevel(BrowsableLevelTypes.Development)]
        [XmlIgnore]
        public virtual string DebugOIIPassword
        {
            // This is a read-only mirror of OIIPassword, shown at the Development browsing level.
            get { return OIIPassword; }
        }

        [Browsable(false)]
        public virtual bool IsNewUserCreated
        {
            get { return m_IsNewUserCreated; }
            set
            {
                // Unlike the other settings, this flag never dirties the owner. Its only reader in
                // this class is IsValidVDS.
                if (m_IsNewUserCreated != value)
                    m_IsNewUserCreated = value;
            }
        }
        //Bug_355837: OII User Changes - End

        //MAP Cloud changes ends

        internal void SetUserDatabaseObjectsDirty()
        {
            // Without an owner the call does nothing, so edits made to a detached user, such as
            // one after Destroy, are not tracked anywhere.
            if (m_BelongsTo != null)
            {
                m_BelongsTo.UserDatabaseObjectsDirty = true;
            }
        }

        internal virtual void AfterDeserialize(IStoresUsers belongsTo)
        {
            // The field is set directly rather than through BelongsTo, so loading neither adds the
            // user to the store again nor marks the store dirty.
            m_BelongsTo = belongsTo;

            // The profile name is matched exactly against the owner's list, and the first match
            // wins. Service users never get an access profile back. A name with no match leaves
            // the profile null and logs an error instead of throwing.
            if (string.IsNullOrEmpty(m_CurrentAccessProfileName) == false
                && m_PanelUserType != UserTypes.Service)
            {
                m_CurrentAccessProfile = belongsTo.AccessProfileListPP.Find(delegate(AccessProfile ap) { return ap.Name == m_CurrentAccessProfileName; });
                if (m_CurrentAccessProfile == null && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("AccessProfile '{0}' was not found", m_CurrentAccessProfileName);
                }
            }
            if (string.IsNullOrEmpty(m_CurrentSmartkeyProfileName) == false)
            {
                // The smartkey profile is resolved the same way, including for Service users. This
                // assigns the field directly, so a profile that is not found does not force
                // KeypadOnly as the CurrentSmartkeyProfile setter would.
                m_CurrentSmartkeyProfile = belongsTo.SmartkeyProfileListPP.Find(delegate(SmartkeyProfile sp) { return sp.Name == m_CurrentSmartkeyProfileName; });
                if (m_CurrentSmartkeyProfile == null && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("SmartkeyProfile '{0}' was not found", m_CurrentSmartkeyProfileName);
                }
            }
            // The child objects are re-linked last, after the owner and profiles are set. By then,
            // anything they read from this user is already in place.
            if (UserLoginId != null)
            {
                UserLoginId.AfterDeserialize(this);
            }
            if (Pin != null)
            {
                Pin.AfterDeserialize(this);
            }
            // This reads through the gated DuressPin getter, which needs m_BelongsTo from above. A
            // stored duress pin is re-linked only if RequiresDuressCode is true at load time.
            if (DuressPin != null)
            {
                DuressPin.AfterDeserialize(this);
            }
        }

        public virtual void MarkDeleted()
        {
            // The field is written directly, so unlike the Deleted setter, the owner's dirty flag
            // is not raised.
            m_Deleted = true;
        }

        public virtual void Destroy()
        {
            // Going through BelongsTo removes the user from its store and dirties that store. The
            // profile is then cleared directly, with no flag, since the user no longer has an
            // owner to notify.
            BelongsTo = null;
            m_CurrentAccessProfile = null;
        }

        //4 New User Types starts here

        public virtual bool IsStandardUser()
        {
            // This lists eight standard types. AutoActivateDate uses it to keep the inactivate
            // date equal to the activate date. The temporary and one-time lists below share no
            // type with this one, and a type in none of the three lists returns false from all of
            // them.
            return UserType == UserTypes.DeOpenUser ||
                UserType == UserTypes.DeTimerUser ||
                UserType == UserTypes.DeDoorUser ||
                UserType == UserTypes.Installer ||
                UserType == UserTypes.NonDefaultInstaller ||
                UserType == UserTypes.User ||
                UserType == UserTypes.Service ||
                UserType == UserTypes.AccessOnlyUser;
        }

        public virtual bool IsTemporaryUser()
        {
            // Temporary types are the ones Validate expects to be inactive after their inactivate
            // date, through the TemporaryUser and TemporaryInstaller checks.
            return UserType == UserTypes.DeOpenTemporaryUser ||
                UserType == UserTypes.DeTimerTemporaryUser ||
                UserType == UserTypes.DeDoorTemporaryUser ||
                UserType == UserTypes.TemporaryInstaller ||
                UserType == UserTypes.TemporaryUser;
        }

        public virtual bool IsOneTimeUser()
        {
            // One-time types form a third list, with no type in common with the standard and
            // temporary lists.
            return UserType == UserTypes.DeOpenOneTimeUser ||
                UserType == UserTypes.DeTimerOneTimeUser ||
                UserType == UserTypes.DeDoorOneTimeUser ||
                UserType == UserTypes.OneTimeInstaller ||
                UserType == UserTypes.OneTimeUser;
        }

        //4 New User Types ends here

        public override string ToString()
        {
            // The display text is the trimmed full name, so a user with no names shows as an empty
            // string.
            return Name;
        }
    }
}
