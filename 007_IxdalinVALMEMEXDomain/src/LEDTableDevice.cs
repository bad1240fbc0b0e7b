using System;
using System.Xml.Serialization;
using log4net;
using System.Reflection;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Display names for this object come through the globalized converter.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class LEDTableDevice : DomainObject
    {
        #region Private Members

        /// <summary>
        /// Used to hold  the name of the LEDTable.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Used to hold the Panel on which this LEDTable device resides.
        /// </summary>
        private MapSecurityPanel m_Panel;

        /// <summary>
        /// Used to hold  the EMIL120Device this LEDTable is connected to.
        /// </summary>
        private EMIL120Device m_ConnectedTo;

        /// <summary>
        /// Guid of the EMIL120Device this LEDTable is connected to, read during deserialization
        /// </summary>
        private Guid m_ConnectedToGuid = Guid.Empty;

        //For user interface id will get displayed  starts with 1 and
        //increments by 1 if more LEDTables are added.
        private int m_Id;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the LEDTableDevice class for deserialization purposes.
        /// </summary>
        protected LEDTableDevice() { }

        /// <summary>
        /// Initializes a new instance of the LEDTableDevice class.
        /// </summary>
        /// <param name="name">The name of the LEDTable.</param>
        /// <param name="panel">The IL Security Panel  to which the LEDTable is connected.</param>
        public LEDTableDevice(string name, MapSecurityPanel panel)
        {
            // At this point the table is not connected to anything. ConnectTo sets up the link to
            // the EMIL device and registers the table with the panel.
            m_Name = name;
            m_Panel = panel;
        }
        #endregion

        #region LEDTable Methods
        /// <summary>
        /// The LEDTable is connected to an EMIL device.
        /// </summary>
        public virtual void ConnectTo(EMIL120Device emilCoupler, PanelUser selectedUser, Area selectedArea)
        {
            // A null coupler is ignored, with no connection and no registration.
            if (emilCoupler != null)
            {
                // The coupler is linked first, then the back reference is set, and then the table
                // is added to the panel list. Because Panel is dereferenced directly, it must be
                // set beforehand.
                emilCoupler.ConnectLEDTable(this, selectedUser, selectedArea);

                this.ConnectedTo = emilCoupler;
                Panel.AddLEDTableDevice(this);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get or set the id
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual int Id
        {
            // Id is ignored by XML serialization, so it must be assigned again after loading.
            get { return m_Id; }
            set { m_Id = value; }
        }

        [ReadOnly(true)]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Get or set the EMIL device this LEDTable is connected to
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual EMIL120Device ConnectedTo
        {
            // Ignored by XML. Only the Guid form below is saved, and the reference is restored in
            // AfterDeserialize.
            get { return m_ConnectedTo; }
            set { m_ConnectedTo = value; }
        }

        /// <summary>
        /// Get or set the unique guid of the connected EMIL device
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "ConnectedTo")]
        public virtual Guid ConnectedToGuid
        {
            // When saving, the Guid comes from the live connected device, not from the stored
            // field. With no connection it writes Guid.Empty.
            get
            {
                if (m_ConnectedTo == null)
                {
                    return Guid.Empty;
                }
                else
                {
                    return m_ConnectedTo.Guid;
                }
            }
            set
            {
                // Keeps the loaded Guid until AfterDeserialize resolves it to a device.
                m_ConnectedToGuid = value;
            }
        }

        /// <summary>
        /// Get or set the Panel
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual MapSecurityPanel Panel
        {
            get { return m_Panel; }
            set { m_Panel = value; }
        }

        /// <summary>
        /// Called after this object is deserialized to make sure iit's in its valid state.
        /// </summary>
        public virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            // The panel is restored first, because it is not serialized and the lookup below needs
            // its device list.
            m_Panel = panel;

            // Guid.Empty means the table was saved without a connection, so no lookup is done.
            if (m_ConnectedToGuid != Guid.Empty)
            {
                // Looks up the device with the saved Guid among the panel's devices. If that
                // device is not an EMIL120Device, the cast gives null.
                EMIL120Device ledTable = panel.DeviceListPP.Find(d => d.Guid == m_ConnectedToGuid) as EMIL120Device;
                if (ledTable != null)
                {
                    m_ConnectedTo = ledTable;
                }
                else
                {
                    // If nothing matches, the connection stays null and only an error is logged,
                    // so loading continues.
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("LEDTable device '{0}' was not found", m_ConnectedToGuid);
                    }
                }
            }
        }

        /// <summary>
        /// Destroys this Object.
        /// </summary>
        public void Destroy()
        {
            // Without a panel there is nothing to remove the table from.
            if (Panel != null)
            {
                Panel.RemoveLEDTableDevice(this);
            }
        }

        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        public override string ToString()
        {
            // When connected, the text has the form "<device>: <name>". Otherwise it is the name
            // alone.
            if (ConnectedTo != null)
            {
                return String.Format("{0}: {1}", ConnectedTo.ToString(), Name);
            }

            return Name;
        }

        #endregion

        /// <summary>
        /// ILog instance to be used by this class.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
