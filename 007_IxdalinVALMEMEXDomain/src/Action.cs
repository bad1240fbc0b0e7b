using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities;
using System.Xml.Serialization;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents an action that belongs to a scheduled action
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract class Action : DomainObject
    {
        /// <summary>
        /// m_Id has no setter; it is left for persistence to fill in.
        /// </summary>
        private int m_Id;
        private string m_Name;
        private ActionCommandTypes m_Command;
        private ScheduledAction m_ScheduledAction;

        /// <summary>
        /// Constructor for subclasses only.
        /// </summary>
        protected Action()
        {
        }

        /// <summary>
        /// Creates an Action with the given name
        /// </summary>           
        /// <param name="name">name of the desired Action</param>
        public Action(string name)
        {
            m_Name = name;
        }

        /// <summary>
        /// Return internal ID.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Name of the Action object
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 50, new char[] { '\"', '@' })]
        [SortedProperty(1)]
        public virtual string Name
        {
            get { return m_Name; }
            set
            {
                // Assigning the current name again skips the uniqueness check.
                if (m_Name != value)
                {
                    // Check that the new name is unique
                    if (m_ScheduledAction != null && m_ScheduledAction.ActionListPP.Exists(delegate(Action ac) { return !ReferenceEquals(ac, this) && ac.Name == value; }))
                    {
                        // Throws, so the old name stays in place.
                        throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
                    }

                    m_Name = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Action command.
        /// </summary>
        [Browsable(false)]
        public virtual ActionCommandTypes Command
        {
            get { return m_Command; }
            set { m_Command = value; }
        }

        /// <summary>
        /// Gets or sets the Action command as string.
        /// </summary>
        [ReadOnly(true)]
        [XmlIgnore]
        [SortedProperty(2)]
        public virtual string CommandString
        {
            get { return ActionCommandOptions.ConvertToString(m_Command); }
            set { m_Command = ActionCommandOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Returns/sets the ScheduledAction value
        /// </summary>
        [Browsable(false)]
        [Ixdalin.Utilities.Reflection.ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual ScheduledAction ScheduledAction
        {
            get { return m_ScheduledAction; }
            set
            {
                // True only when the owner really changes, so assigning the same owner again does
                // nothing and does not recurse.
                if ((m_ScheduledAction != null ? !m_ScheduledAction.Equals(value) : value != null))
                {
                    if (m_ScheduledAction != null)
                    {
                        // The old owner is detached before the new one is attached, so the action
                        // is never listed by two owners.
                        m_ScheduledAction.RemoveAction(this);
                    }

                    if (value != null)
                    {
                        // This assumes AddAction does not set ScheduledAction again, or the field,
                        // which is only set after this call, could cause recursion.
                        value.AddAction(this);
                    }

                    m_ScheduledAction = value;
                }
            }
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        [Browsable(false)]
        [Ixdalin.Utilities.Reflection.ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual Action Instance
        {
            get { return this; }
        }

        #region Internal Methods to Map Domain relations
        /// <summary>
        /// Internal only.
        /// </summary>
        internal virtual void AfterDeserialize(ScheduledAction scheduledAction)
        {
            // Sets the back-reference directly, without AddAction, because the owner's list
            // already contains this action after load.
            m_ScheduledAction = scheduledAction;
        }
        #endregion

        #region Destroy

        /// <summary>
        /// Destroy Action object.
        /// </summary>
        public virtual void Destroy()
        {
            // Goes through the setter so that the owner's list drops this action.
            this.ScheduledAction = null;
        }
        #endregion

        /// <summary>
        /// Gets the value indicating whether the area selection is enable for the given Action Command Type
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static bool EnableAreaSelection(ActionCommandTypes command)
        {
            // Only the all-area arm and disarm commands take an area selection.
            return (command == ActionCommandTypes.AllArmDelay
                || command == ActionCommandTypes.AllArmInstant
                || command == ActionCommandTypes.DisarmAll);
        }

        /// <summary>
        /// Gets the value indicating whether the output selection is enable for the given Action Command Type
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static bool EnableOutputSelection(ActionCommandTypes command)
        {
            return (command == ActionCommandTypes.OutputOn
                || command == ActionCommandTypes.OutputOff);
        }

        /// <summary>
        /// Gets the value indicating whether the Internal Program selection is enable for the given Action Command Type
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static bool EnableIPSelection(ActionCommandTypes command)
        {
            return (command == ActionCommandTypes.InternalProgramOff
                || command == ActionCommandTypes.InternalProgramOn);
        }

        /// <summary>
        /// Returns the name of the action.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
