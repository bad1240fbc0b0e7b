/*
 * Models a key switch device on a security panel that owns an ordered list of key switch actions
 * and an optional panel user, and restores those links after XML loading. The serializer writes
 * the user as a Guid and the actions as a typed array. AfterDeserialize then turns the stored Guid
 * back into a PanelUser from the panel's user list and hands each action this device so it can
 * resolve its own references. Changes to the user and to port connections mark a panel's user
 * database objects as dirty. Copy and Paste build a new device of the same runtime type and
 * rebuild every action through the Make factory, so the clone gets action objects of its own.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;
using System.ComponentModel;
using log4net;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public class KeySwitchDevice : Device, ICopyPaste
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private KeySwitchTypes m_KeySwitchType;
        /// <summary>
        /// Live user reference, which XML never holds directly; it is restored from m_PanelUserGuid
        /// in AfterDeserialize.
        /// </summary>
        private PanelUser m_KeySwitchUser;

        #region properties
        /// <summary>
        /// Marked read-only for the property grid, but the setter still works from code, and as a
        /// public read-write property it is also written to XML.
        /// </summary>
        [ReadOnly(true)]
        public virtual KeySwitchTypes KeySwitchType
        {
            get
            {
                return m_KeySwitchType;
            }
            set
            {
                m_KeySwitchType = value;
            }
        }

        [Browsable(false)]
        public virtual int KeySwitchDeviceId
        {
            get
            {
                // Plain alias of the base Id, hidden from the grid.
                return base.Id;
            }
        }
		
        /// <summary>
        /// The setter acts only on a real change and then flags ValmemexSession.CurrentPanel, not
        /// this device's own Panel, as having dirty user database objects. With no current panel
        /// nothing is flagged, and assigning the same user again does nothing.
        /// </summary>
        [TypeConverter(typeof(UserWithoutBlankConverterWithoutBlank))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual PanelUser KeySwitchUser
        {
            get
            {
                return m_KeySwitchUser;
            }
            set
            {
                if (m_KeySwitchUser != value)
                {
                    m_KeySwitchUser = value;
                    if (ValmemexSession.CurrentPanel != null)
                    {
                        ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Serialized under the element name PanelUser. The getter derives the Guid from the live
        /// user and gives Guid.Empty when there is none. The setter only stores the value in
        /// m_PanelUserGuid for AfterDeserialize, so reading right after a set still reflects
        /// m_KeySwitchUser and not the value just set.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "PanelUser")]
        public virtual Guid PanelUserGuid
        {
            get
            {
                if (m_KeySwitchUser == null)
                {
                    return Guid.Empty;
                }
                return m_KeySwitchUser.Guid;
            }
            set
            {
                m_PanelUserGuid = value;
            }
        }

        /// <summary>
        /// Gives the first action, or null when the list is empty; later actions are not reachable
        /// through this property.
        /// </summary>
        [XmlIgnore]
        [ReflectionIgnore(true)]
        public virtual KeySwitchAction SelectedKeySwitchAction
        {
            get
            {
                if (m_KeySwitchActionList.Count > 0)
                {
                    return m_KeySwitchActionList[0];
                }
                return null;
            }
        }

        /// <summary>
        /// Replaces the whole list without setting any action's ParentKeySwitchDevice;
        /// AddKeySwitchAction is the path that sets that link.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual System.Collections.Generic.IList<KeySwitchAction> KeySwitchActionList
        {
            get
            {
                return m_KeySwitchActionList;
            }
            set
            {
                m_KeySwitchActionList = value;
            }
        }

        /// <summary>
        /// Returns a new list on each call, so adding to or removing from the result leaves the
        /// device unchanged. Loops in this class iterate it as a snapshot of the actions.
        /// </summary>
        [XmlIgnore]
        [BrowsableLevel((BrowsableLevelTypes.Engineering))]
        [ReflectionIgnore(true)]
        public virtual List<KeySwitchAction> KeySwitchActionListPP
        {
            get
            {
                return new List<KeySwitchAction>(KeySwitchActionList);
            }
        }

        /// <summary>
        /// Each XmlArrayItem maps one concrete action type to its element name inside
        /// KeySwitchActions, which tells the serializer which subclass to write and create. A new
        /// action subclass needs its own entry here. The getter returns an array copy. The setter
        /// replaces the list with a copy of the array, where a null array throws
        /// ArgumentNullException, and leaves parent links to AfterDeserialize.
        /// </summary>
        [XmlArrayItem("KeySwitchArmAreaAction", typeof(KeySwitchArmAreaAction)), XmlArrayItem("KeySwitchEnableAnKeypadAction", typeof(KeySwitchEnableAnKeypadAction)), XmlArrayItem("KeySwitchLoginOnKeypadAction", typeof(KeySwitchLoginOnKeypadAction)), XmlArrayItem("KeySwitchResetCommandAction", typeof(KeySwitchResetCommandAction)), XmlArrayItem("KeySwitchMotionDetectorTestAction", typeof(KeySwitchMotionDetectorTestAction)), XmlArrayItem("KeySwitchIPOnOffAction", typeof(KeySwitchIPOnOffAction)), XmlArrayItem("KeySwitchIPOnlyOffAction", typeof(KeySwitchIPOnlyOffAction)), XmlArrayItem("KeySwitchSilentAction", typeof(KeySwitchSilentAction)), XmlArray("KeySwitchActions"), System.ComponentModel.Browsable(false), ReflectionIgnore(true)]
        public virtual KeySwitchAction[] KeySwitchActionListXML
        {
            get
            {
                return new List<KeySwitchAction>(KeySwitchActionList).ToArray();
            }
            set
            {
                m_KeySwitchActionList = new List<KeySwitchAction>(value);
            }
        }

        #endregion properties

        #region methods
        /// <summary>
        /// Null is ignored. Appends without a duplicate check and points the action back at this
        /// device; Copy and Paste attach rebuilt actions to the clone this way.
        /// </summary>
        public virtual void AddKeySwitchAction(KeySwitchAction ksaction)
        {
            if (ksaction != null)
            {
                m_KeySwitchActionList.Add(ksaction);
                ksaction.ParentKeySwitchDevice = this;
            }
        }

        /// <summary>
        /// Null is ignored. The action is destroyed even when it was not in this device's list.
        /// </summary>
        public virtual void RemoveKeySwitchAction(KeySwitchAction ksaction)
        {
            if (ksaction != null)
            {
                if (m_KeySwitchActionList.Contains(ksaction))
                {
                    m_KeySwitchActionList.Remove(ksaction);
                }
                ksaction.Destroy();
                ksaction = null;
            }
        }

        #endregion methods


        #region wizard properties

        /// <summary>
        /// Shows the device itself as a grid row with an edit button through WizardButtonConverter.
        /// The setter ignores the value, so writes from the grid change nothing.
        /// </summary>
        [SortedPropertyAttribute(10)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        [PropertyFeel("editbutton")]
        [TypeConverter(typeof(WizardButtonConverter))]
        public virtual KeySwitchDevice Instance
        {
            get
            {
                return this;
            }
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// Starts as an empty list rather than null, so Count, Add and the copying properties work
        /// on a new device.
        /// </summary>
        private IList<KeySwitchAction> m_KeySwitchActionList = new List<KeySwitchAction>();

        /// <summary>
        /// Holds the user Guid read from XML until AfterDeserialize resolves it; Guid.Empty means
        /// there is no user to look up.
        /// </summary>
        private Guid m_PanelUserGuid = Guid.Empty;

        private PointWalktestCategoryTypes m_WalkTestCategory = PointWalktestCategoryTypes.Standard;


        [Browsable(false)]
        public virtual PointWalktestCategoryTypes WalkTestCategory
        {
            get
            {
                return m_WalkTestCategory;
            }
            set
            {
                m_WalkTestCategory = value;
            }
        }

        /// <summary>
        /// Grid-facing text form of WalkTestCategory, translated both ways through
        /// PointWalktestCategoryOptions. Because it is XmlIgnore, only the enum property is
        /// serialized.
        /// </summary>
        [PropertyFeel("list")]
        [TypeConverter(typeof(PointWalktestCategoryConverter))]
        [XmlIgnore]
        public virtual string WalkTestCategoryString
        {
            get
            {
                return PointWalktestCategoryOptions.ConvertToString(WalkTestCategory);
            }
            set
            {
                WalkTestCategory = PointWalktestCategoryOptions.ConvertFromString(value);
            }
        }

        #region construct/clean up

        /// <summary>
        /// Non-public parameterless constructor; Copy reaches it through Activator.CreateInstance
        /// with nonPublic set to true.
        /// </summary>
        protected KeySwitchDevice()
        {
        }

        /// <summary>
        /// Shorthand for a key switch that is not contained in another device.
        /// </summary>
        public KeySwitchDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        public KeySwitchDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, DeviceTypes.KeySwitch, panel, containedDeviceType)
        {
        }

        /// <summary>
        /// Needs the panel's user list to be filled, because the Guid is looked up in
        /// panel.PanelUserListPP. The base restore runs first. A match is assigned to the field
        /// directly, so the dirty flag in the KeySwitchUser setter is not raised during loading. An
        /// unmatched Guid is logged and leaves the user null. Each action is then given this
        /// device.
        /// </summary>
        internal override void AfterDeserialize(MapSecurityPanel panel)
        {
            base.AfterDeserialize(panel);

            if (m_PanelUserGuid != Guid.Empty)
            {
                PanelUser puser = panel.PanelUserListPP.Find(delegate(PanelUser u) { return u.Guid == m_PanelUserGuid; });
                if (puser != null)
                {
                    m_KeySwitchUser = puser;
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("Keyswitch user '{0}' was not found", m_PanelUserGuid);
                    }
                }
            }

            // Iterates the snapshot copy, so changes an action makes to the device's list cannot
            // break this loop.
            foreach (KeySwitchAction action in KeySwitchActionListPP)
            {
                action.AfterDeserialize(this);
            }
        }

        #endregion construct/clean up


        #region properties of base class

        [BrowsableLevel((BrowsableLevelTypes.Engineering))]
        public override string SIType
        {
            // Fixed type label that every instance reports.
            get { return "Keyswitch"; }
        }

        #endregion properties of base class

        #region MessageBusLogic handling

        [BrowsableLevel((BrowsableLevelTypes.Engineering))]
        public override BinaryStateMaskBits BinaryStateMask
        {
            // Only the walk test bit is reported for key switches.
            get { return BinaryStateMaskBits.WalkTest; }
        }

        #endregion MessageBusLogic handling

        #region methods for the device port connections

        /// <summary>
        /// GenericLogicalPort and PointPort connections go through ConnectToPort, and every other
        /// port type is left to base.ConnectTo. In both cases, when the device has a Panel, its
        /// user database objects are marked dirty afterwards.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is GenericLogicalPort | port is PointPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
            if (Panel != null)
            {
                Panel.UserDatabaseObjectsDirty = true;
            }
        }

        public override void Disconnect()
        {
            // The dirty flag is set before the base disconnect runs.
            if (Panel != null)
            {
                Panel.UserDatabaseObjectsDirty = true;
            }
            base.Disconnect();
        }

        #endregion

        #region clean up the device

        /// <summary>
        /// Clearing the user through the property raises the current panel's dirty flag when a user
        /// was set. Actions are destroyed from the last index down, then the list is cleared so no
        /// destroyed action stays reachable. The base teardown runs last.
        /// </summary>
        public override void Destroy()
        {
            KeySwitchUser = null;
            for (int i = m_KeySwitchActionList.Count - 1; i >= 0; i--)
            {
                m_KeySwitchActionList[i].Destroy();
            }
            m_KeySwitchActionList.Clear();
            base.Destroy();
        }

        #endregion clean up the device


        #region ICopyPaste implementation

        /// <summary>
        /// Nothing is held that needs releasing.
        /// </summary>
        void ICopyPaste.Dispose()
        {
        }

        bool ICopyPaste.CanBeCopied()
        {
            // Copying is allowed unconditionally for this device.
            return true;
        }

        bool ICopyPaste.CanBePasted()
        {
            // Pasting is allowed unconditionally for this device.
            return true;
        }

        #endregion

        /// <summary>
        /// Factory from operation type to the matching action subclass, used by Copy and Paste to
        /// rebuild actions. The subclass constructors shown set their own KeySwitchOperationType,
        /// so Make(Silence) returns a KeySwitchSilentAction that reports Silence. A value without a
        /// case throws InvalidOperationException.
        /// </summary>
        public static KeySwitchAction Make(KeySwitchOperationTypes type)
        {
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Creating KeySwitchAction for {0}", type);
            }

            switch (type)
            {
                case KeySwitchOperationTypes.Arm:
                    return new KeySwitchArmAreaAction();

                case KeySwitchOperationTypes.LoginOnKeypad:
                    return new KeySwitchLoginOnKeypadAction();

                case KeySwitchOperationTypes.EnableKeypad:
                    return new KeySwitchEnableAnKeypadAction();

                case KeySwitchOperationTypes.ResetCommand:
                    return new KeySwitchResetCommandAction();

                case KeySwitchOperationTypes.MotionDetectorTest:
                    return new KeySwitchMotionDetectorTestAction();

                case KeySwitchOperationTypes.InternalProgramOnOff:
                    return new KeySwitchIPOnOffAction();

                case KeySwitchOperationTypes.InternalProgramOnlyOff:
                    return new KeySwitchIPOnlyOffAction();

                case KeySwitchOperationTypes.Silence:
                    return new KeySwitchSilentAction();
                default:
                    throw new System.InvalidOperationException("No keyswitch of this type defined");

            }
        }

        /// <summary>
        /// Creates the clone through the non-public parameterless constructor and runs ObjectCopy
        /// from this device into it. It then gives the clone a new Guid and this device's Panel.
        /// The clone's action list is set to an empty list of its own, whatever the copy step left
        /// there. Each source action is rebuilt with Make and attached through AddKeySwitchAction,
        /// which makes the clone its parent.
        /// </summary>
        ICopyPaste ICopyPaste.Copy()
        {
            object keySwitchDeviceClone = Activator.CreateInstance(GetType(), true);
            ObjectCopy.Copy(this, keySwitchDeviceClone);
            (keySwitchDeviceClone as Device).Guid = Guid.NewGuid();
            (keySwitchDeviceClone as Device).Panel = Panel;

            (keySwitchDeviceClone as KeySwitchDevice).KeySwitchActionList = new System.Collections.Generic.List<KeySwitchAction>();

            foreach (KeySwitchAction action in KeySwitchActionListPP)
            {
                KeySwitchAction ksAction = Make(action.KeySwitchOperationType);
                switch (action.KeySwitchOperationType)
                {
                    // Areas go into a new list through AddArea, so the clone holds the same Area
                    // objects with duplicates dropped. Only ExitDelay is carried over besides;
                    // ObjectCopy is not called for this type.
                    case KeySwitchOperationTypes.Arm:
                        (ksAction as KeySwitchArmAreaAction).AreaList = new System.Collections.Generic.List<Area>();
                        foreach (Area area in (action as KeySwitchArmAreaAction).AreaList)
                        {
                            (ksAction as KeySwitchArmAreaAction).AddArea(area);
                        }
                        (ksAction as KeySwitchArmAreaAction).ExitDelay = (action as KeySwitchArmAreaAction).ExitDelay;
                        break;

                    // These two action types are transferred with ObjectCopy alone.
                    case KeySwitchOperationTypes.LoginOnKeypad:
                        ObjectCopy.Copy(action, ksAction);
                        break;

                    case KeySwitchOperationTypes.EnableKeypad:
                        ObjectCopy.Copy(action, ksAction);
                        break;

                    // The area list is rebuilt first, and ObjectCopy then runs over the whole
                    // action.
                    case KeySwitchOperationTypes.ResetCommand:
                        (ksAction as KeySwitchResetCommandAction).AreaList = new System.Collections.Generic.List<Area>();
                        foreach (Area area in (action as KeySwitchResetCommandAction).AreaList)
                        {
                            (ksAction as KeySwitchResetCommandAction).AddArea(area);
                        }
                        ObjectCopy.Copy(action, ksAction);
                        break;

                    case KeySwitchOperationTypes.MotionDetectorTest:
                        (ksAction as KeySwitchMotionDetectorTestAction).AreaList = new System.Collections.Generic.List<Area>();
                        foreach (Area area in (action as KeySwitchMotionDetectorTestAction).AreaList)
                        {
                            (ksAction as KeySwitchMotionDetectorTestAction).AddArea(area);
                        }
                        ObjectCopy.Copy(action, ksAction);
                        break;

                    case KeySwitchOperationTypes.InternalProgramOnOff:
                        // i runs from 1 to 14 and is read at i - 1, so indices 0 to 13 are
                        // visited, and only set flags are transferred. For example, flags at 0 and
                        // 5 in the source set those two in the clone and leave the rest as the new
                        // bit set had them. ObjectCopy then runs over the action.
                        for (int i = 1; i <= 14; i++)
                        {
                            if ((action as KeySwitchIPOnOffAction).InternalProgramsOnOff.InternalProgram[i - 1] == true)
                            {
                                (ksAction as KeySwitchIPOnOffAction).InternalProgramsOnOff.InternalProgram[i - 1] = true;
                            }
                        }
                        ObjectCopy.Copy(action, ksAction);
                        break;

                    case KeySwitchOperationTypes.InternalProgramOnlyOff:
                        // Same flag transfer for the only-off program set, followed by ObjectCopy.
                        for (int i = 1; i <= 14; i++)
                        {
                            if ((action as KeySwitchIPOnlyOffAction).InternalProgramsOnlyOff.InternalProgram[i - 1] == true)
                            {
                                (ksAction as KeySwitchIPOnlyOffAction).InternalProgramsOnlyOff.InternalProgram[i - 1] = true;
                            }
                        }
                        ObjectCopy.Copy(action, ksAction);
                        break;

                    case KeySwitchOperationTypes.Silence:
                        (ksAction as KeySwitchSilentAction).AreaList = new System.Collections.Generic.List<Area>();
                        foreach (Area area in (action as KeySwitchSilentAction).AreaList)
                        {
                            (ksAction as KeySwitchSilentAction).AddArea(area);
                        }
                        ObjectCopy.Copy(action, ksAction);
                        break;
                    // Reached only for a type Make also rejects, since Make throws first for the
                    // same value.
                    default: throw new System.InvalidOperationException("No keyswitch of this type defined");
                }
                (keySwitchDeviceClone as KeySwitchDevice).AddKeySwitchAction(ksAction);
            }
            return (ICopyPaste)keySwitchDeviceClone;
        }

        /// <summary>
        /// Unlike Copy, builds the clone through the public (name, panel) constructor with an empty
        /// name and this device's Panel. After ObjectCopy it gets a new Guid and is renamed to the
        /// display name of its type. Actions are rebuilt through Make as in Copy, but ObjectCopy is
        /// applied only to LoginOnKeypad and EnableKeypad actions. The other types receive just
        /// their areas, program flags or exit delay.
        /// </summary>
        ICopyPaste ICopyPaste.Paste()
        {
            object keySwitchDeviceClone = Activator.CreateInstance(GetType(), new object[] { string.Empty, Panel });
            ObjectCopy.Copy(this, keySwitchDeviceClone);
            (keySwitchDeviceClone as Device).Guid = Guid.NewGuid();
            (keySwitchDeviceClone as Device).Name = DisplayInfo.GetDisplayName(GetType());
            (keySwitchDeviceClone as KeySwitchDevice).KeySwitchActionList = new System.Collections.Generic.List<KeySwitchAction>();
            foreach (KeySwitchAction action in KeySwitchActionListPP)
            {
                KeySwitchAction ksAction = Make(action.KeySwitchOperationType);
                switch (action.KeySwitchOperationType)
                {
                    case KeySwitchOperationTypes.Arm:
                        (ksAction as KeySwitchArmAreaAction).AreaList = new System.Collections.Generic.List<Area>();
                        foreach (Area area in (action as KeySwitchArmAreaAction).AreaList)
                        {
                            (ksAction as KeySwitchArmAreaAction).AddArea(area);
                        }
                        (ksAction as KeySwitchArmAreaAction).ExitDelay = (action as KeySwitchArmAreaAction).ExitDelay;
                        break;

                    case KeySwitchOperationTypes.LoginOnKeypad:
                        ObjectCopy.Copy(action, ksAction);
                        break;

                    case KeySwitchOperationTypes.EnableKeypad:
                        ObjectCopy.Copy(action, ksAction);
                        break;

                    // Only area membership is carried over for this type, without ObjectCopy.
                    case KeySwitchOperationTypes.ResetCommand:
                        (ksAction as KeySwitchResetCommandAction).AreaList = new System.Collections.Generic.List<Area>();
                        foreach (Area area in (action as KeySwitchResetCommandAction).AreaList)
                        {
                            (ksAction as KeySwitchResetCommandAction).AddArea(area);
                        }
                        break;

                    case KeySwitchOperationTypes.MotionDetectorTest:
                        (ksAction as KeySwitchMotionDetectorTestAction).AreaList = new System.Collections.Generic.List<Area>();
                        foreach (Area area in (action as KeySwitchMotionDetectorTestAction).AreaList)
                        {
                            (ksAction as KeySwitchMotionDetectorTestAction).AddArea(area);
                        }
                        break;

                    case KeySwitchOperationTypes.InternalProgramOnOff:
                        // Same 0 to 13 flag transfer as in Copy, with no ObjectCopy afterwards.
                        for (int i = 1; i <= 14; i++)
                        {
                            if ((action as KeySwitchIPOnOffAction).InternalProgramsOnOff.InternalProgram[i - 1] == true)
                            {
                                (ksAction as KeySwitchIPOnOffAction).InternalProgramsOnOff.InternalProgram[i - 1] = true;
                            }
                        }
                        break;

                    case KeySwitchOperationTypes.InternalProgramOnlyOff:
                        for (int i = 1; i <= 14; i++)
                        {
                            if ((action as KeySwitchIPOnlyOffAction).InternalProgramsOnlyOff.InternalProgram[i - 1] == true)
                            {
                                (ksAction as KeySwitchIPOnlyOffAction).InternalProgramsOnlyOff.InternalProgram[i - 1] = true;
                            }
                        }
                        break;

                    case KeySwitchOperationTypes.Silence:
                        (ksAction as KeySwitchSilentAction).AreaList = new System.Collections.Generic.List<Area>();
                        foreach (Area area in (action as KeySwitchSilentAction).AreaList)
                        {
                            (ksAction as KeySwitchSilentAction).AddArea(area);
                        }
                        break;
                    // Reached only for a type Make also rejects.
                    default: throw new System.InvalidOperationException("No keyswitch of this type defined");
                }
                (keySwitchDeviceClone as KeySwitchDevice).AddKeySwitchAction(ksAction);
            }
            return (ICopyPaste)keySwitchDeviceClone;
        }

    }
}
