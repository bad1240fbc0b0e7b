/*
 * A named role that holds an account permission set and a panel-communication permission set, each
 * also exposed as a packed integer, with equality and hashing by Name alone.
 */
using System;
using AMS.Profile;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class ValmemexRole : ITimeStampable
    {
        private int m_Id;
        private string m_Name;
        private bool m_BuiltInRole;
        private DateTime m_CreatedDate;
        private DateTime m_UpdatedDate;
        /// <summary>
        /// Both permission objects start with every flag false, and the Value properties below read
        /// and write these same instances.
        /// </summary>
        private AccountValmemexActions m_AccountActions = new AccountValmemexActions();
        private PanelCommunicationValmemexActions m_PanelCommunicationActions = new PanelCommunicationValmemexActions();
        private string m_Description = string.Empty;

        protected ValmemexRole()
        {
        }

        public ValmemexRole(string name)
        {
            m_Name = name;
            m_BuiltInRole = false;
        }

        /// <summary>
        /// Id, CreatedDate and UpdatedDate have no setter here; the constructors shown leave them
        /// at 0 and DateTime.MinValue.
        /// </summary>
        public virtual int Id
        {
            get { return m_Id; }
        }

        public virtual string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public virtual bool BuiltInRole
        {
            get { return m_BuiltInRole; }
            set { m_BuiltInRole = value; }
        }

        public virtual string BuiltInRoleString
        {
            // Shows BuiltInRole as the localized Yes or No text and has no setter.
            get { return YesNoOptions.ConvertToString(BuiltInRole ? YesNoTypes.Yes : YesNoTypes.No); }
        }

        public virtual DateTime CreatedDate
        {
            get { return m_CreatedDate; }
        }

        public virtual DateTime UpdatedDate
        {
            get { return m_UpdatedDate; }
        }

        public virtual AccountValmemexActions AccountActions
        {
            get { return m_AccountActions; }
            set { m_AccountActions = value; }
        }

        /// <summary>
        /// Writes change the existing AccountActions object instead of replacing it, so any other
        /// holder of that object, for example one passed in through the AccountActions setter, sees
        /// the change.
        /// </summary>
        public virtual int AccountActionsValue
        {
            get { return m_AccountActions.Value; }
            set { m_AccountActions.Value = value; }
        }

        public virtual PanelCommunicationValmemexActions PanelCommunicationActions
        {
            get { return m_PanelCommunicationActions; }
            set { m_PanelCommunicationActions = value; }
        }

        /// <summary>
        /// Same forwarding as AccountActionsValue, applied to the current PanelCommunicationActions
        /// instance.
        /// </summary>
        public virtual int PanelCommunicationActionsValue
        {
            get { return m_PanelCommunicationActions.Value; }
            set { m_PanelCommunicationActions.Value = value; }
        }

        public virtual string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public override bool Equals(object obj)
        {
            bool returnValue = false;
            var compare = obj as ValmemexRole;
            if (compare != null)
            {
                // Compares Name only, using ordinal case-sensitive string equality, so two roles
                // with different permissions but the same name are equal.
                returnValue = m_Name == compare.Name;
            }
            return returnValue;
        }

        /// <summary>
        /// Throws NullReferenceException while Name is null, which is the case after the protected
        /// constructor.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses only Name, matching Equals, so roles that are Equal hash alike and
            // editing permissions does not change the hash.
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
