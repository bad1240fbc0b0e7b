/*
 * Key switch action that runs a motion detector test over a set of panel areas. Areas are held as
 * object references in m_AreaList, but XML stores only their SIIDs. The AreaSiids getter writes
 * them from the live list, and its setter keeps loaded values in m_AreaSiids until
 * AfterDeserialize looks each one up on the owning device's panel. AddArea skips areas already
 * present, and the grid-facing list property edits through AddArea and RemoveArea.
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
    public class KeySwitchMotionDetectorTestAction : KeySwitchAction
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IList<Area> m_AreaList = new List<Area>();
        /// <summary>
        /// SIIDs read from XML that wait for AfterDeserialize; the field is not kept in step with
        /// m_AreaList afterwards.
        /// </summary>
        private List<string> m_AreaSiids = new List<string>();

        /// <summary>
        /// The getter gives the first area or null. The setter replaces the whole list only when
        /// the value is not already in it. For example, with [A, B], setting A leaves [A, B] and
        /// setting C gives [C].
        /// </summary>
        [TypeConverter(typeof(AreaWithoutBlankConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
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

            set
            {
                if (!m_AreaList.Contains(value))
                {
                    m_AreaList.Clear();
                    m_AreaList.Add(value);
                }
            }
        }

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
        /// The getter returns a copy. The setter first removes areas missing from the new value,
        /// walking backwards so removals do not shift entries still to be checked, then adds each
        /// new area. For example, [A, B] set to [B, C] drops A, skips B and appends C, giving [B,
        /// C].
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
        /// The getter lists the SIIDs of the live areas in list order. The setter only stores
        /// values for AfterDeserialize, and a null array throws ArgumentNullException from the List
        /// constructor.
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

        public KeySwitchMotionDetectorTestAction()
        {
            KeySwitchOperationType = KeySwitchOperationTypes.MotionDetectorTest;
        }

        /// <summary>
        /// Returns the given area whether it was added or was already present.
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
        /// The base restore runs first. Each stored SIID is resolved through the device's Panel.
        /// Found areas are appended once, and missing ones are logged and skipped. The stored SIIDs
        /// are not cleared, so a repeat call adds nothing thanks to the Contains check.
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
        /// Empties the area list from the end through RemoveArea before the base teardown. The Area
        /// objects themselves are left untouched.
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
