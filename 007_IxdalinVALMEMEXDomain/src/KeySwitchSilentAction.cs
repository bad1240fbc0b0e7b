/*
 * Key switch action that silences a set of panel areas. Areas are live references in m_AreaList,
 * and only their SIIDs reach XML through AreaSiids. On load the SIIDs are held in m_AreaSiids and
 * turned back into areas by AfterDeserialize using the owning device's panel. Edits from the grid
 * pass through AddArea, which ignores duplicates, and RemoveArea.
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
    public class KeySwitchSilentAction : KeySwitchAction
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IList<Area> m_AreaList = new List<Area>();
        /// <summary>
        /// Holds SIIDs from XML for AfterDeserialize; not refreshed by later area edits.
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
        /// The getter hands out a copy. The setter keeps only areas found in the new value,
        /// checking backwards so removal is index-safe, then appends the rest. For example, [A, B,
        /// C] set to [C, D] gives [C, D].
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
        /// Built from the live areas on read. On write the values are only stored, and null throws
        /// ArgumentNullException.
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

        public KeySwitchSilentAction()
        {
            KeySwitchOperationType = KeySwitchOperationTypes.Silence;
        }

        /// <summary>
        /// Always hands back the given area, even if it was already listed.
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
        /// The base restore runs first. Each stored SIID is resolved on the device's Panel and
        /// added if not yet present, and a missing one is logged. Because stored SIIDs persist,
        /// calling again leaves the list unchanged.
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
        /// Removes areas from the end before the base teardown; the Area objects are not destroyed.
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
