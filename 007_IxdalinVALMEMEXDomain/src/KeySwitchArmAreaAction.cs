using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using System.Reflection;
using Ixdalin.Utilities;
using System.Drawing.Design;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Provides VALMEMEX logic to handle key switch action on arming a collection of areas in the panel
    /// </summary>
    public class KeySwitchArmAreaAction : KeySwitchAction
    {
        #region Data

        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ExitDelayTypes m_ExitDelay;
        /// <summary>
        /// Collection of areas this action is associated with
        /// </summary>
        private IList<Area> m_AreaList = new List<Area>();

        /// <summary>
        /// Storage for persisting Area SIID's
        /// </summary>
        private List<string> m_AreaSiids = new List<string>();

        #endregion

        #region Constructor

        public KeySwitchArmAreaAction()
        {
            KeySwitchOperationType = KeySwitchOperationTypes.Arm;
        }

        #endregion Constructor

        #region public Properties

        /// <summary>
        /// Sets or Gets the singleArea for handling Key Switch Arm operation. In case of any change 
        /// updates the areaList Collection
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(AreaWithoutBlankConverter))]
        [PropertyFeel("list")]
        public virtual Area ShowSingleArea
        {
            get
            {
                if (m_AreaList.Count > 0)
                {
                    return m_AreaList[0];
                }
                return null;
            }
            // Setting an area that is already in the list does nothing, so the list can still hold
            // several areas. Any other value replaces the whole list with that single area, and a
            // null value is stored as an entry.
            set
            {
                if (!m_AreaList.Contains(value))
                {
                    m_AreaList.Clear();
                    m_AreaList.Add(value);
                }
            }
        }

       
        /// <summary>
        /// Gets or sets the areas of this action
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public IList<Area> AreaList
        {
            get
            {
                return m_AreaList;
            }
            // Replaces the list reference itself with no copy, so later changes made through
            // AddArea or RemoveArea act on the caller's list.
            set
            {
                m_AreaList = value;
            }
        }

        /// <summary>
        /// Sets or Gets the AreaList for handling Key Switch Arm operation. In case of any change 
        /// updates the singleArea
        /// </summary>
        [TypeConverter(typeof(AreaCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [XmlIgnore]
        public List<Area> AreaListPP
        {
            // Returns a copy, so the grid editor can change it without touching the live list
            // until the setter runs.
            get
            {
                return new List<Area>(AreaList);
            }
            set
            {
                // First remove all areas that are no longer in the list
                for (int i = m_AreaList.Count - 1; i >= 0; i--)
                {
                    if (!value.Contains(m_AreaList[i]))
                    {
                        RemoveArea(m_AreaList[i]);
                    }
                }

                // Second add all new areas
                foreach (Area area in value)
                {
                    AddArea(area);
                }
            }
        }
        #endregion

        #region public Properties for database and max association

        /// <summary>
        /// Gets the associated area SIIDs as array
        /// </summary>
        [Browsable(false)]
        [XmlArray("Areas"), XmlArrayItem("Area")]
        public virtual String[] AreaSiids
        {
            get
            {
                List<string> list = new List<string>();
                // Saves the SIIDs of the live areas. The setter only records SIIDs, and
                // AfterDeserialize turns them into areas.
                foreach (Area area in AreaListPP)
                {
                    list.Add(area.SIID);
                }
                return list.ToArray();
            }
            set
            {
                m_AreaSiids = new List<string>(value);
            }
        }

        /// <summary>
        /// Adds an Area to this KeySwitchAction
        /// </summary>
        /// <param name="area"></param>
        public Area AddArea(Area area)
        {
            if (!m_AreaList.Contains(area))
            {
                m_AreaList.Add(area);
            }
            return area;
        }

        /// <summary>
        /// Removes an Area from this KeySwitchAction
        /// </summary>
        /// <param name="area"></param>
        public void RemoveArea(Area area)
        {
            if (m_AreaList.Contains(area))
            {
                m_AreaList.Remove(area);
            }
        }

        /// <summary>
        /// Gets the exitDelay of the action
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        public virtual ExitDelayTypes ExitDelay
        {
            get
            {
                return m_ExitDelay;
            }
            set
            {
                m_ExitDelay = value;
            }
        }


        /// <summary>
        /// Gets the ExitDelay as a string
        /// </summary>
        [PropertyFeel("list")]
        [TypeConverter(typeof(ExitDelayConverter))]
        [XmlIgnore]
        public virtual String ExitDelayString
        {
            get
            {
                return ExitDelayOptions.ConvertToString(ExitDelay);
            }
            set
            {
                ExitDelay = ExitDelayOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Resolves the persisted area SIIDs
        /// </summary>
        /// <param name="keySwitchDevice"></param>
        internal override void AfterDeserialize(KeySwitchDevice keySwitchDevice)
        {
            base.AfterDeserialize(keySwitchDevice);
            // Find the associated areas in the panel
            foreach (string siid in m_AreaSiids)
            {
                // Expects a non-null keySwitchDevice, since its Panel is used here with no null
                // check.
                Area area = keySwitchDevice.Panel.FindAreaBySiid(siid);
                if (area != null) 
                {
                    // Only adds areas that are not already present, so calling this again does not
                    // create duplicates.
                    if (!m_AreaList.Contains(area))
                    {
                        m_AreaList.Add(area);
                    }
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Area '{0}' was not found", siid);
                }
            }
        }

        public override void Destroy()
        {
            if (AreaList.Count > 0)
            {
                // Removes areas from the end so the indexes stay valid, and clears them before the
                // base drops the parent link.
                for (int i = AreaList.Count - 1; i >= 0; i--)
                {
                    RemoveArea(AreaList[i]);
                }
            }
            base.Destroy();
        }
        #endregion
    }
}
