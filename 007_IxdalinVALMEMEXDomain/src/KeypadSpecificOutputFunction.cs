/*
 * Holds the set of Area objects that a keypad-specific output function applies to. In XML the
 * areas are written as an array of SIID strings. On reading, the setter only keeps those strings,
 * and AfterDeserialize later looks each one up on the panel reached through the owning collection
 * and adds the areas it finds. The grid edits the areas through SourceAreaListPP, which shows a
 * copy sorted by name and, on set, replaces the whole list through RemoveArea and AddArea. Destroy
 * empties the list.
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
    public class KeypadSpecificOutputFunction : OutputFunction
    {
        #region Private Class Variables
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private IList<Area> m_SourceAreaList = new List<Area>();
        /// <summary>
        /// SIIDs read from XML, kept only until AfterDeserialize resolves them; the serialization
        /// getter never reads this field.
        /// </summary>
        private List<string> m_SourceAreaListSiids = new List<string>();
        #endregion

        #region Constructors

        protected KeypadSpecificOutputFunction()
            : base()
        {
        }

        //=====================================================
        /// <summary>
        /// Construct an Output Function based on center area
        /// </summary>
        /// <param name="type">Output Function Type</param>
        public KeypadSpecificOutputFunction(OutputFunctionType type)
            : base(type)
        {
        }

        #endregion

        #region Properties

        //=====================================================
        /// <summary>
        /// This property is used with ProjectHelper.XmlSerializer serialization
        /// </summary>
        [Browsable(false)]
        [XmlArray("SourceAreas")]
        [XmlArrayItem("Area")]
        public virtual string[] SourceAreaListSiids
        {
            // Rebuilt on every read from the current areas, so it reflects SourceAreaList rather
            // than whatever was last assigned to this property.
            get
            {
                List<string> SourceAreaListSiids = new List<string>();
                foreach (Area area in this.SourceAreaList)
                {
                    SourceAreaListSiids.Add(area.SIID);
                }
                return SourceAreaListSiids.ToArray();

            }
            set
            {
                // Copies the incoming array and leaves the areas untouched until AfterDeserialize
                // runs. A null array makes the List constructor throw ArgumentNullException.
                m_SourceAreaListSiids = new List<string>(value);
            }
        }

        //=====================================================
        /// <summary>
        /// List of Areas assigned to this output function.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Area> SourceAreaList
        {
            // Returns the live list, so callers that add to it directly bypass AddArea's duplicate
            // check.
            get { return m_SourceAreaList; }
        }

        //=====================================================
        /// <summary>
        /// List of Areas assigned to this output function. Sorted by name.
        /// </summary>
        [TypeConverter(typeof(AreaCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        [Browsable(false)]
        public virtual List<Area> SourceAreaListPP
        {
            get
            {
                // Sorts a copy by Name in ascending order. The stored order is unchanged, and
                // edits to the returned list have no effect until the list is assigned back.
                List<Area> areaList = new List<Area>(SourceAreaList);
                areaList.Sort(new GenericComparer<Area>("Name", GenericComparer<Area>.SortOrder.Ascending));
                return areaList;
            }
            set
            {
                // The empty check runs before anything is removed, so a rejected assignment leaves
                // the current areas in place.
                if (value.Count < 1)
                {
                    throw new ApplicationException("An Area Behavior Item must have at least one area.");
                }

                // Walks from the end so each removal leaves the lower indexes valid; every current
                // area is removed before any new one is added.
                for (int index = m_SourceAreaList.Count - 1; index >= 0; index--)
                {
                    this.RemoveArea(m_SourceAreaList[index]);
                }

                // AddArea skips areas that are already present, so an area listed twice in value
                // ends up in the list once.
                foreach (Area area in value)
                {
                    this.AddArea(area);
                }
            }
        }
        #endregion Properties


        #region Public Methods
        //=====================================================
        /// <summary>
        /// Add an Area to the list
        /// </summary>
        /// <param name="area"></param>
        /// <returns>Newly added Area</returns>
        public virtual Area AddArea(Area area)
        {
            if (!SourceAreaList.Contains(area))
            {
                SourceAreaList.Add(area);
            }
            // Returns the argument whether it was added or was already present.
            return area;
        }

        //=====================================================
        /// <summary>
        /// Remove an area from list
        /// </summary>
        /// <param name="area"></param>
        public virtual void RemoveArea(Area area)
        {
            if (SourceAreaList.Contains(area))
            {
                SourceAreaList.Remove(area);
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
            get { return OutputFunctionScopeTypes.KeypadSpecific; }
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

            // Removes areas back to front, directly from the field, logging each one at debug
            // level.
            for (int itemIndex = (m_SourceAreaList.Count - 1); itemIndex >= 0; itemIndex--)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Remove Area {0} from list", m_SourceAreaList[itemIndex]);
                }
                m_SourceAreaList.RemoveAt(itemIndex);
            }
        }

        //=====================================================
        internal override void AfterDeserialize(OutputFunctionCollection collection)
        {
            // Base state is restored first; the lookups below reach the panel through
            // collection.Output.Panel.
            base.AfterDeserialize(collection);

            
            foreach (string areaSiid in m_SourceAreaListSiids)
            {
                                                                                
                // An SIID with no matching area is logged as an error and skipped, so the list can
                // come back shorter than what was saved.
                Area foundArea = collection.Output.Panel.FindAreaBySiid(areaSiid);

                if (foundArea != null)
                {
                    m_SourceAreaList.Add(foundArea);
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                    {

                        m_Logger.ErrorFormat("Area '{0}' was not found", areaSiid);
                        
                    }
                }

            }
        }
        #endregion Base Override and Hides
    }
}
