/*
 * Describes the area condition attached to a scheduled action: a constraining area and which
 * states count, namely armed all on delay, armed all on instant and disarmed. Enabled starts true
 * only when a non-null area is given to the constructor. The area is stored in XML by its SIID.
 * The getter derives the SIID from the live area, while the setter only keeps the raw text.
 * AfterDeserialize then resolves that text against the owning schedule's panel. ToString returns
 * empty text, so the grid shows no summary for this object.
 */
using System.Reflection;
using System.ComponentModel;
using log4net;
using System.Xml.Serialization;

using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{ 
    /// <summary>
    /// Defines a background area arm constraint to be used along w/ a scheduled action
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class ScheduledActionAreaArmConstraint
    {
        private Area m_ConstrainingArea;
        private bool m_Enabled;

        private bool m_ArmedAllOnDelay = true;
        private bool m_ArmedAllOnInstant = true;
        private bool m_Disarmed = true;

        /// <summary>
        /// Holds only the SIID read from XML for AfterDeserialize. The ConstrainingAreaSiid getter
        /// never reads it.
        /// </summary>
        private string m_ConstrainingAreaSiid = string.Empty;

        public ScheduledActionAreaArmConstraint()
        {
            m_Enabled = false;
        }

        /// <summary>
        /// Defaults all three state flags to true and enables the constraint when the area is
        /// non-null.
        /// </summary>
        public ScheduledActionAreaArmConstraint(Area constrainingArea)
            : this(constrainingArea, true, true, true)
        {
        }

        public ScheduledActionAreaArmConstraint(Area constrainingArea, bool armedAllOnDelay, bool armedAllOnInstant, bool disarmed)
        {
            m_ConstrainingArea = constrainingArea;

            m_ArmedAllOnDelay = armedAllOnDelay;
            m_ArmedAllOnInstant = armedAllOnInstant;
            m_Disarmed = disarmed;

            // Enabled is fixed here. Setting ConstrainingArea later does not update it.
            m_Enabled = (constrainingArea != null);
        }

        #region Public Properties

        [Browsable(false), XmlElement(ElementName = "ConstrainingArea")]
        public virtual string ConstrainingAreaSiid
        {
            get
            {
                // With no area the getter returns null, which XmlSerializer leaves out of the
                // written XML.
                if (m_ConstrainingArea == null)
                {
                    return null;
                }
                else
                {
                    return m_ConstrainingArea.SIID;
                }
            }
            set
            {
                m_ConstrainingAreaSiid = value;
            }

        }

        /// <summary>
        /// The area is shown read-only in the grid, and the list choices come from AreaConverter.
        /// </summary>
        [SortedPropertyAttribute(1),
         TypeConverter(typeof(AreaConverter)), PropertyFeel("list"),
         XmlIgnore, ReadOnly(true)]
        public virtual Area ConstrainingArea
        {
            get
            {
                return m_ConstrainingArea;
            }
            set
            {
                m_ConstrainingArea = value;
            }
        }

        [SortedPropertyAttribute(3)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [ReadOnly(true)]
        public virtual bool ArmedAllOnDelay
        {
            get
            {
                return m_ArmedAllOnDelay;
            }
            set
            {
                m_ArmedAllOnDelay = value;
            }
        }

        [SortedPropertyAttribute(2)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [ReadOnly(true)]
        public virtual bool ArmedAllOnInstant
        {
            get
            {
                return m_ArmedAllOnInstant;
            }
            set
            {
                m_ArmedAllOnInstant = value;
            }
        }

        [SortedPropertyAttribute(8)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [ReadOnly(true)]
        public virtual bool Disarmed
        {
            get
            {
                return m_Disarmed;
            }
            set
            {
                m_Disarmed = value;
            }
        }

        [Browsable(false)]
        public virtual bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                m_Enabled = value;
            }
        }

        #endregion

        #region internal

        /// <summary>
        /// Needs scheduledAction.Panel to be set already. ScheduledAction.AfterDeserialize sets it
        /// before calling here. An empty or missing SIID leaves the area as it is. An SIID not
        /// found on the panel leaves the area null and is only logged.
        /// </summary>
        internal virtual void AfterDeserialize(ScheduledAction scheduledAction)
        {
            // Associate the area
            if (!string.IsNullOrEmpty(m_ConstrainingAreaSiid))
            {
                m_ConstrainingArea = scheduledAction.Panel.FindAreaBySiid(m_ConstrainingAreaSiid);

                if (m_ConstrainingArea == null)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("Area '{0}' was not found", m_ConstrainingAreaSiid);
                    }
                }
            }
        }
        #endregion

        public override string ToString()
        {
            return string.Empty;
        }

        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
