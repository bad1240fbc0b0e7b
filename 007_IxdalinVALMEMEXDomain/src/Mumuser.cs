using System;
using log4net;
using System.Reflection;
using System.Collections.Generic;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for Mumuser.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(GlobalizedObjectConverter))]
    public class Mumuser : DiagnosticObject, ICopyPaste, IValidatable
    {
        #region Fields (9) 

        private int m_Id;
        private string m_Name = string.Empty;
        private MapSecurityPanel m_Panel;
        private MumGroupTypes m_Type = MumGroupTypes.Range;
        /// <summary>
        /// A new group starts at 4..4, the lowest value that Validate and the grid validators
        /// accept.
        /// </summary>
        private int m_GroupStart = 4;
        private int m_GroupEnd = 4;
        private bool m_NotVisibleOnKeypad = true;
        private bool m_NotEditableOnKeypad = true;

        private static readonly ILog m_Logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Fields

        #region Properties (8) 

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        
        /// <summary>
        /// Return the MumUser Group Name
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '"', '@' })]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [System.ComponentModel.ReadOnly(true)] 
        public virtual string Name
        {
            get { return m_Name; }
            // Names are cut to 32 characters, the grid's maximum length. A null value throws here,
            // because Length is read before any check.
            set { m_Name = value.Length > 32 ? value.Substring(0, 32) : value; }
        }

        /// <summary>
        /// Return the associated panel
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore] 
        public virtual MapSecurityPanel Panel
        {
            get { return m_Panel; }
            set { m_Panel = value; }
        }

        /// <summary>
        /// Gets or sets the type of the MumGroup.
        /// </summary>
        /// <value>The type of the MumGroup.</value>
        [System.ComponentModel.Browsable(false)]
        public virtual MumGroupTypes MumGroupType
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// This is the type for a given MumGroup. It can either be a single
        /// start and end value, or a list of a values.
        /// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [System.ComponentModel.TypeConverter(typeof(MumGroupTypeConverter))]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string Type
        {
            get { return MumGroupTypesOptions.ConvertToString(MumGroupType); }
            set { MumGroupType = MumGroupTypesOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the group start.  To reduce traffic, this should
        /// be sent down upon the creation of a new keypad.
        /// </summary>
        /// <value>The group start.</value>
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 4, 998)]
        public virtual int GroupStart
        {
            get { return m_GroupStart; }
            set
            {
                m_GroupStart = value;
                // Changing the range marks the current panel's user database objects dirty. When
                // no panel is loaded, the value is stored without flagging anything.
                if (ValmemexSession.CurrentPanel != null)
                {
                    ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the group end.  To reduce traffic, this should
        /// be sent down upon the creation of a new keypad.
        /// </summary>
        /// <value>The group end.</value>
        [VisualHint.SmartPropertyGrid.SortedProperty(4)]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 4, 998)]
        public virtual int GroupEnd
        {
            get { return m_GroupEnd; }
            set
            {
                m_GroupEnd = value;
                if (ValmemexSession.CurrentPanel != null)
                {
                    ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PC is visible on the
        /// keypad.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is visible]; otherwise, <c>false</c>.
        /// </value>
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(5)]
        [System.ComponentModel.ReadOnly(true)] 
        public virtual bool NotVisibleOnKeypad
        {
            get { return m_NotVisibleOnKeypad; }
            set { m_NotVisibleOnKeypad = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PC is editable on the
        /// keypad.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is editable; otherwise, <c>false</c>.
        /// </value>
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(6)]
        [System.ComponentModel.ReadOnly(true)] 
        public virtual bool NotEditableOnKeypad
        {
            get { return m_NotEditableOnKeypad; }
            set { m_NotEditableOnKeypad = value; }
        }

        #endregion Properties

        #region Constructors (2) 

        /// <summary>
        /// Constructor for RIDL use only
        /// </summary>
        protected Mumuser()
        {

        }

        /// <summary>
        /// Parameterized constructor for building a Pubbic Code.
        /// </summary>
        /// <param name="name">The symbolic name of the PC.</param>
        /// <param name="panel">The panel on which this entity callide.</param>
        public Mumuser(string name, MapSecurityPanel panel)
        {
            Name = name;
            Panel = panel;
        }

        #endregion Constructors

        #region Methods (14) 

        /// <summary>
        /// Destroys this instance.
        /// </summary>
        public virtual void Destroy()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deleting MUMUser {0} )", Name);
            }

            if (ValmemexSession.CurrentPanel != null)
            {
                // Removal from the panel is the only cleanup here. With no current panel, nothing
                // is removed.
                ValmemexSession.CurrentPanel.RemoveMumUserGroup(this);
            }
        }

        /// <summary>
        /// Returns the String representation of this entity.
        /// </summary>
        /// <returns>
        /// A System.String that represents the current
        /// System.Object.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }

        // ICopyPaste interface methods not overriden

		bool ICopyPaste.CanBeCopied()
		{
			return true;
		}

		bool ICopyPaste.CanBePasted()
		{
			return true;
		}

		ICopyPaste ICopyPaste.Copy()
		{
			// The non-public parameterless constructor is allowed here, so the copy starts empty
			// and ObjectCopy fills it from this instance.
			Mumuser copy = System.Activator.CreateInstance(this.GetType(), true) as Mumuser;
			ObjectCopy.Copy(this, copy);

			return copy;
		}

		ICopyPaste ICopyPaste.Paste()
		{
		    // The paste is built through the non-public parameterless constructor. The copy is
		    // then given a fresh Guid, so it is not taken for the source object.
		    Mumuser copy = System.Activator.CreateInstance(this.GetType(), true) as Mumuser;
            ObjectCopy.Copy(this, copy);
            copy.Guid = Guid.NewGuid();
			return copy;
		}

		void ICopyPaste.Dispose()
		{
			// this class owns nothing to be disposed
		}

        /// <summary>
        /// Performs the MUM User tier object validation.
        /// </summary>
        /// <returns>A list of errors detected within this entity.  If none exists,
        /// the return list will be 0 elements in length.</returns>
        public List<ValidationError> Validate()
        {
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// This is the same as Validate except that the client provides a list
        /// that will be populated with the validation results.
        /// </summary>
        /// <param name="existingErrors">The externally provided list of errors.</param>
        /// <returns>The provided list containing the results of the validation.</returns>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // The caller's existingErrors list is not used. A new list is returned on every call.
            List<ValidationError> errors = new List<ValidationError>();

            // The range checks run only when firmware type is 38 or higher, or when there is no
            // connection. CurrentPanel must be set, because it is dereferenced before the
            // Connected check.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_5_5 || !ValmemexSession.Connected)
            {
                string validationErrorString;

                // Both bounds are inclusive. 4 and 998 pass, while 3 and 999 are reported as
                // errors.
                if (this.GroupStart < 4 || this.GroupStart > 998)
                {
                    validationErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.MUMStartEndValueValidation),
                        GlobalizedResourceManager.GetString(
                        "Mumuser.GroupStart.DisplayName"));

                    errors.Add(new ValidationError(this, "GroupStart",
                        validationErrorString, ValidationErrorCodeTypes.MUMStartEndValueValidation,
                        ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
                if (this.GroupEnd < 4 || this.GroupEnd > 998)
                {
                    validationErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.MUMStartEndValueValidation),
                        GlobalizedResourceManager.GetString(
                        "Mumuser.GroupEnd.DisplayName"));

                    errors.Add(new ValidationError(this, "GroupEnd",
                        validationErrorString, ValidationErrorCodeTypes.MUMStartEndValueValidation,
                        ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                // A reversed range is reported against GroupStart. Start equal to end, for example
                // 4..4, is allowed.
                if (this.GroupStart > this.GroupEnd)
                {
                    validationErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.MUMStartEndValueIncorrectValidation),
                         GlobalizedResourceManager.GetString(
                        "Mumuser.GroupStart.DisplayName"),
                        GlobalizedResourceManager.GetString(
                        "Mumuser.GroupEnd.DisplayName"));

                    errors.Add(new ValidationError(this, "GroupStart",
                        validationErrorString, ValidationErrorCodeTypes.MUMStartEndValueIncorrectValidation,
                        ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }   
            }
 
            return errors;
        }

        /// <summary>
        /// Determines whether the specified property name is valid.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// 	<c>true</c> if the specified property name is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValid(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Determines whether the specified property can support UL985.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// 	<c>true</c> if the specified property can support UL985; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsValidVDS(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Determines whether the specified property can support EN50131-1 Security Grade 3.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// 	<c>true</c> if the specified property can support ENGrade3; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Performs validation for unique name
        /// </summary>
        /// <returns></returns>
        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        /// <summary>
        /// Performs validation for unique name, intentionally virtual
        /// </summary>
        /// <param name="existingErrors"></param>
        /// <returns></returns>
        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            return new List<ValidationError>();
        }

        /// <summary>
        /// Determines whether the specified name is valid unique name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// 	<c>true</c> if the specified name is valid unique name; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsValidUniqueName(string name)
        {
            return true;
        }

        /// <summary>
        /// Returns the attributes of the Mumuser formatted as strings.
        /// </summary>
        /// <returns>List of strings.</returns>
        public virtual List<string> GetIPCProtocolFormatdStrings() 
        {
            return new List<string>();
        }

        /// <summary>
        /// Performs logic necessary after Deserialize has been called.
        /// </summary>
        /// <param name="panel">If this object is a child object, this is the parent.</param>
        internal virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            this.m_Panel = panel;
        }

        #endregion Methods
    }
}
