/*
 * Holds the panel user and the keypad devices that a user-specific output function applies to. In
 * XML the user is written as one Guid and the keypads as an array of Guids. On reading, both
 * setters only store the raw Guids, and AfterDeserialize later resolves them against the panel's
 * connected control centers and user list, reached through the owning collection. The grid edits
 * keypads through SystemKeypadDeviceListPP, which shows a copy sorted by name and, on set,
 * replaces the whole list but refuses an empty one. Destroy empties the keypad list but leaves the
 * user in place.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Ixdalin.Utilities.Reflection;
using log4net;
using System.ComponentModel;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class UserSpecificOutputFunction : OutputFunction
    {
        #region Private Class Variables
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The chosen user; after loading, AfterDeserialize fills it from m_PanelUserGuid.
        /// </summary>
        private PanelUser m_UserActiveOutputFunctionUser;

        private IList<SystemKeypadDevice> m_SystemKeypadDeviceList = new List<SystemKeypadDevice>();
        /// <summary>
        /// Keypad Guids read from XML, kept only until AfterDeserialize resolves them.
        /// </summary>
        private List<Guid> m_SystemKeypadDeviceListGuids = new List<Guid>();
        /// <summary>
        /// Guid.Empty means no user was saved, and AfterDeserialize then skips the user lookup.
        /// </summary>
        private Guid m_PanelUserGuid = Guid.Empty;
        private string sTempUser = string.Empty;
        #endregion

        #region Constructors

        protected UserSpecificOutputFunction()
            : base()
        {
        }

        //=====================================================
        /// <summary>
        /// Construct an Output Function based on center area
        /// </summary>
        /// <param name="type">Output Function Type</param>
        public UserSpecificOutputFunction(OutputFunctionType type)
            : base(type)
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// A plain string held only in memory: XmlIgnore keeps it out of the saved file and
        /// Browsable(false) keeps it out of the grid.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public string TempUser
        {
            get { return sTempUser; }
            set { sTempUser = value; }
        }
        
        [SortedProperty(1)]
        [TypeConverter(typeof(UserWithoutBlankConverterWithoutBlank))]
        [PropertyFeel("list")]
        public virtual PanelUser UserActiveOutputFunctionUser
        {
            get
            {
                return m_UserActiveOutputFunctionUser;
            }
            set
            {
                if (m_UserActiveOutputFunctionUser != value)
                {
                    m_UserActiveOutputFunctionUser = value;
                }
            }
        }

        //=====================================================
        /// <summary>
        /// This property is only used with ProjectHelper.XmlSerializer serialization
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "PanelUser")]
        public virtual Guid PanelUserGuid
        {
            // Reports the current user's Guid, not the value last assigned. An object just read
            // from XML therefore reports Guid.Empty until AfterDeserialize finds the user.
            get
            {
                if (m_UserActiveOutputFunctionUser == null)
                {
                    return Guid.Empty;
                }
                return m_UserActiveOutputFunctionUser.Guid;
            }
            set
            {
                // Only stored here; UserActiveOutputFunctionUser does not change until
                // AfterDeserialize runs.
                m_PanelUserGuid = value;
            }
        }
        //=====================================================
        /// <summary>
        /// This property is used with ProjectHelper.XmlSerializer serialization
        /// </summary>
        [Browsable(false)]
        [XmlArray("SystemKeypadDevices")]
        [XmlArrayItem("SystemKeypadDevice")]
        public virtual Guid[] SystemKeypadDeviceListGuids
        {
            // Rebuilt from the live keypad list on every read.
            get
            {
                List<Guid> SystemKeypadDeviceListGuids = new List<Guid>();
                foreach (SystemKeypadDevice AreaFollowerControlCenter in this.SystemKeypadDeviceList)
                {
                    SystemKeypadDeviceListGuids.Add(AreaFollowerControlCenter.Guid);
                }
                return SystemKeypadDeviceListGuids.ToArray();

            }
            set
            {
                // Copies the array; a null array makes the List constructor throw
                // ArgumentNullException.
                m_SystemKeypadDeviceListGuids = new List<Guid>(value);
            }
        }

        //=====================================================
        /// <summary>
        /// List of keypads assigned to this output function.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<SystemKeypadDevice> SystemKeypadDeviceList
        {
            // Returns the live list, so direct additions bypass AddSystemKeypadDevice's duplicate
            // check.
            get { return m_SystemKeypadDeviceList; }
        }

        //=====================================================
        /// <summary>
        /// List of keypads assigned to this output function. Sorted by name.
        /// </summary>
        [SortedProperty(1)]
        [TypeConverter(typeof(SystemKeypadCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public virtual List<SystemKeypadDevice> SystemKeypadDeviceListPP
        {
            get
            {
                // Sorts a copy by Name in ascending order. The stored order stays as it is, and
                // edits to the returned list count only once the list is assigned back.
                List<SystemKeypadDevice> AreaFollowerControlCenterList = new List<SystemKeypadDevice>(SystemKeypadDeviceList);
                AreaFollowerControlCenterList.Sort(new GenericComparer<SystemKeypadDevice>("Name", GenericComparer<SystemKeypadDevice>.SortOrder.Ascending));
                return AreaFollowerControlCenterList;
            }
            set
            {
                // Checked before anything is removed, so a rejected assignment leaves the current
                // keypads in place.
                if (value.Count < 1)
                {
                    throw new ApplicationException("An User Active Behavior Item must have at least one Keypad.");
                }

                // Walks backwards so each removal leaves the lower indexes valid; all current
                // keypads are removed before the new ones are added.
                for (int index = m_SystemKeypadDeviceList.Count - 1; index >= 0; index--)
                {
                    this.RemoveSystemKeypadDevice(m_SystemKeypadDeviceList[index]);
                }

                
                // A keypad listed twice in value is added once, because AddSystemKeypadDevice
                // skips entries already present.
                foreach (SystemKeypadDevice AreaFollowerControlCenter in value)
                {
                    this.AddSystemKeypadDevice(AreaFollowerControlCenter);
                }
            }
        }
        #endregion Properties


        #region Public Methods
        //=====================================================
        /// <summary>
        /// Add a keypad to the list
        /// </summary>
        /// <param name="systemKeypadDevice"></param>
        /// <returns>Newly added keypad</returns>
        public virtual SystemKeypadDevice AddSystemKeypadDevice(SystemKeypadDevice systemKeypadDevice)
        {
            if (!SystemKeypadDeviceList.Contains(systemKeypadDevice))
            {
                SystemKeypadDeviceList.Add(systemKeypadDevice);
            }
            // Returns the argument whether or not it was added.
            return systemKeypadDevice;
        }

        //=====================================================
        /// <summary>
        /// Remove a keypad from list
        /// </summary>
        /// <param name="systemKeypadDevice"></param>
        public virtual void RemoveSystemKeypadDevice(SystemKeypadDevice systemKeypadDevice)
        {
            if (SystemKeypadDeviceList.Contains(systemKeypadDevice))
            {
                SystemKeypadDeviceList.Remove(systemKeypadDevice);
            }
        }
       
        #endregion

        #region Base Override and Hides
        //=====================================================
        /// <summary>
        /// Overriding properties that are not initialized in other constructors.
        /// Also setting Category
        /// </summary>
        public override OutputFunctionScopeTypes Scope
        {
            // The same value for every instance, whichever constructor was used.
            get { return OutputFunctionScopeTypes.UserSpecific; }
        }

        //=====================================================
        /// <summary>
        /// Releases resources used by this instance.
        /// </summary>
        public override void Destroy()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat(MethodBase.GetCurrentMethod().Name);
            }

            // Removes keypads back to front, directly from the field, logging each one at debug
            // level; the user is not touched.
            for (int itemIndex = (m_SystemKeypadDeviceList.Count - 1); itemIndex >= 0; itemIndex--)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Remove Keypad {0} from list", m_SystemKeypadDeviceList[itemIndex]);
                }
                m_SystemKeypadDeviceList.RemoveAt(itemIndex);
            }
        }
        #endregion

        //=====================================================
        internal override void AfterDeserialize(OutputFunctionCollection collection)
        {
            // Base state comes first; both lookups below reach the panel through
            // collection.Output.Panel.
            base.AfterDeserialize(collection);

            
            foreach (Guid SystemKeypadDeviceListGuid in m_SystemKeypadDeviceListGuids)                                               
            {
                // Finds the first connected device whose Guid matches. If that device is not a
                // SystemKeypadDevice, the as cast yields null and it is logged as not found, the
                // same as a missing Guid. Unresolved Guids are skipped, so the list can come back
                // shorter than what was saved.
                SystemKeypadDevice foundDevice = collection.Output.Panel.GetConnectedControlCenterList().Find(
                    delegate(Device device)
                    {
                        return device.Guid == SystemKeypadDeviceListGuid;
                    }) as SystemKeypadDevice;

                if (foundDevice != null)
                {
                    m_SystemKeypadDeviceList.Add(foundDevice);
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("SystemKeypadDevice '{0}' was not found", SystemKeypadDeviceListGuid);
                    }
                }
            }

            if (m_PanelUserGuid != Guid.Empty)
            {
                // Matches on Guid against PanelUserListPP. If no user matches, the error is logged
                // and the user stays as it was before this call.
                PanelUser foundUser = collection.Output.Panel.PanelUserListPP.Find(
                    delegate(PanelUser u)
                    {
                        if (u.Guid == m_PanelUserGuid)
                        {
                            return true;
                        }
                        return false;
                    });

                if (foundUser != null)
                {
                    m_UserActiveOutputFunctionUser = foundUser;                            
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("SystemKeypadDevice user '{0}' was not found", m_PanelUserGuid);

                    }
                }
            }
        }
    }
}
