/*
 * Key switch action that issues a reset command for a set of panel areas. Live Area references sit
 * in m_AreaList, while XML carries only SIIDs through AreaSiids. Loaded SIIDs wait in m_AreaSiids
 * until AfterDeserialize resolves them on the owning device's panel. AddArea skips areas already
 * present, and the grid list property edits through AddArea and RemoveArea.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using System.Drawing.Design;
using log4net;
using System.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public class KeySwitchResetCommandAction : KeySwitchAction
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IList<Area> m_AreaList = new List<Area>();
        /// <summary>
        /// Loaded SIIDs pending resolution; not updated when areas are later added or removed.
        /// </summary>
        private List<string> m_AreaSiids = new List<string>();

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public IList<Area> AreaList
        {
            get
            {
                return m_AreaList;
            }
            set
            {
                m_AreaList = value;
            }
        }

        /// <summary>
        /// Returns a copy for the grid. On set, areas absent from the new list are removed from the
        /// end backwards, then the new ones are added with duplicates skipped. For example, [A, B]
        /// set to [C, A] becomes [A, C], keeping the existing order first.
        /// </summary>
        [TypeConverter(typeof(AreaCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public List<Area> AreaListPP
        {
            get
            {
                return new List<Area>(AreaList);
            }
            set
            {
                for (int i = m_AreaList.Count - 1; i >= 0; i--)
                {
                    if (!value.Contains(m_AreaList[i]))
                    {
                        RemoveArea(m_AreaList[i]);
                    }
                }
                foreach (Area area in value)
                {
                    AddArea(area);
                }
            }
        }

        /// <summary>
        /// The getter derives SIIDs from the live areas. The setter only stores them, and a null
        /// array throws ArgumentNullException.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Area"), XmlArray("Areas")]
        public virtual string[] AreaSiids
        {
            get
            {
                List<string> temp = new List<string>();
                foreach (Area area in AreaListPP)
                {
                    temp.Add(area.SIID);
                }
                return temp.ToArray();
            }
            set
            {
                m_AreaSiids = new List<string>(value);
            }
        }

        public KeySwitchResetCommandAction()
        {
            KeySwitchOperationType = KeySwitchOperationTypes.ResetCommand;
        }

        /// <summary>
        /// Returns its argument in either case, added or already present.
        /// </summary>
        public Area AddArea(Area area)
        {
            if (!m_AreaList.Contains(area))
            {
                m_AreaList.Add(area);
            }

            return area;
        }

        public void RemoveArea(Area area)
        {
            if (m_AreaList.Contains(area))
            {
                m_AreaList.Remove(area);
            }
        }

        /// <summary>
        /// Runs after the base restore and looks up each stored SIID on keySwitchDevice.Panel.
        /// Unknown SIIDs are logged and dropped, and an area already listed is not added twice.
        /// </summary>
        internal override void AfterDeserialize(KeySwitchDevice keySwitchDevice)
        {
            base.AfterDeserialize(keySwitchDevice);

            foreach (string siid in m_AreaSiids)
            {
                Area area = keySwitchDevice.Panel.FindAreaBySiid(siid);
                if (area != null)
                {
                    if (!m_AreaList.Contains(area))
                    {
                        m_AreaList.Add(area);
                    }
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("Area '{0}' was not found", siid);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every area from the end down before base teardown, leaving the Area objects
        /// themselves alone.
        /// </summary>
        public override void Destroy()
        {
            if (AreaList.Count > 0)
            {
                for (int i = AreaList.Count - 1; i >= 0; i--)
                {
                    RemoveArea(AreaList[i]);
                }
            }
            base.Destroy();
        }
    }
}
