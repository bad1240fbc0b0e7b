/*
 * Ties an output function to a set of areas, kept as a live list of Area objects. In XML the areas
 * are stored as SIID strings. Writing reads the SIIDs off the live list, while reading only stores
 * the strings until AfterDeserialize looks each one up on the panel of the owning collection's
 * output. Property grid edits go through SourceAreaListPP, which shows the areas sorted by name
 * and replaces the list through RemoveArea and AddArea. Destroy empties the list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml.Serialization;
using log4net;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public class AreaWideOutputFunction : OutputFunction
    {
        #region Field Declarations

        /// <summary>
        /// Create the logger
        /// </summary>
        /// 
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Live areas this function covers; AddArea keeps the entries unique, and saving writes
        /// SIIDs from this list.
        /// </summary>
        private IList<Area> m_SourceAreaList = new List<Area>();

        /// <summary>
        /// SIIDs read from XML, waiting for AfterDeserialize to resolve them; nothing else reads
        /// them, so later area changes do not show up here.
        /// </summary>
        private List<string> m_SourceAreaListSiids = new List<string>();

        #endregion

        /// <summary>
        /// Empty constructor needed by the XML Serializer.
        /// </summary>
        /// 
        protected AreaWideOutputFunction() { }

        /// <summary>
        /// Initializes a new instance of AreaWideOutputFunction with a unique GUID.
        /// </summary>
        /// 
        public AreaWideOutputFunction(OutputFunctionType type) : base(type) { }

        [XmlArray("SourceAreas")]
        [XmlArrayItem("Area")]
        [Browsable(false)]
        public virtual string[] SourceAreaListSiids
        {
            set { m_SourceAreaListSiids = new List<string>(value); }
            get
            {
                List<string> areaSiids = new List<string>();
                // Built from the live list, not from m_SourceAreaListSiids, so saving writes the
                // current areas in list order.
                foreach (Area area in this.SourceAreaList)
                {
                    areaSiids.Add(area.SIID);
                }
                return areaSiids.ToArray();
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        [ReflectionIgnore(true)]
        public virtual IList<Area> SourceAreaList
        {
            get { return m_SourceAreaList; }
        }

        [XmlIgnore]
        [TypeConverterAttribute(typeof(AreaCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        public virtual List<Area> SourceAreaListPP
        {
            get
            {
                //sort the Area list by name
                List<Area> sortedAreaList = new List<Area>(SourceAreaList);
                // Sorts a copy, so the stored list keeps its order and edits to the returned list
                // do not change this function.
                sortedAreaList.Sort(new GenericComparer<Area>("Name", GenericComparer<Area>.SortOrder.Ascending));

                return sortedAreaList;
            }
            set
            {
                // Checked before anything is removed, so an empty value throws and leaves the
                // current areas untouched.
                if (value.Count < 1)
                {
                    throw new System.ApplicationException("An Area Behavior Item must have at" +
                                                          " least one area.");
                }
                //Remove first
                for (int i = m_SourceAreaList.Count - 1; i >= 0; i--)
                {
                    // Walks backwards so that each removal does not shift the entries still to be
                    // visited.
                    RemoveArea(m_SourceAreaList[i]);
                }
                //Then add
                foreach (Area arceA in value)
                {
                    // AddArea skips repeats, so a value that lists one area twice still yields a
                    // single entry.
                    AddArea(arceA);
                }
            }
        }

        public virtual Area AddArea(Area area)
        {
            if (!SourceAreaList.Contains(area))
            {
                SourceAreaList.Add(area);
            }
            return area;
        }

        public virtual void RemoveArea(Area area)
        {
            if (SourceAreaList.Contains(area))
            {
                SourceAreaList.Remove(area);
            }
        }

        public override OutputFunctionScopeTypes Scope
        {
            get { return OutputFunctionScopeTypes.AreaWide; }
        }

        internal override void AfterDeserialize(OutputFunctionCollection collection)
        {
            base.AfterDeserialize(collection);

            foreach (string siid in m_SourceAreaListSiids)
            {
                // Relies on the collection's Output being set, which
                // OutputFunctionCollection.AfterDeserialize does before calling here. A SIID with
                // no match is logged and dropped, so the list can end up shorter than the XML.
                Area area = collection.Output.Panel.FindAreaBySiid(siid);
                if (area != null)
                {
                    m_SourceAreaList.Add(area);
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.ErrorFormat("Area '{0}' was not found", siid);
                }
            }
        }

        public override void Destroy()
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.InfoFormat("Destroy");

            // Clears back to front directly with RemoveAt and logs each area at debug level,
            // instead of going through RemoveArea.
            for (int index = m_SourceAreaList.Count - 1; index >= 0; index--)
            {
                if (m_Logger.IsDebugEnabled)
                    m_Logger.DebugFormat("Remove Area {0} from list",
                        m_SourceAreaList[index]);

                m_SourceAreaList.RemoveAt(index);
            }
        }
    }
}
