using System;
using System.Collections.Generic;
using Ixdalin.Utilities.Reflection;
using Ixdalin.Utilities;     
using System.Xml.Serialization;       
using System.Drawing.Design;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Virtual output that keeps two-way links to virtual points and key switches and a set of
    /// areas. Live links are held as object lists; for XML they are written as GUIDs and area SIIDs
    /// and turned back into objects in AfterDeserialize.
    /// </summary>
    public class VirtualOutputDevice : OutputDevice
    {
        #region Fields

        /// <summary>
        /// Live links to virtual points and key switches. It is not serialized;
        /// VirtualPointDeviceListGuids carries it instead.
        /// </summary>
        private IList<Device> m_VirtualPointList = new List<Device>();
        /// <summary>
        /// GUIDs read from XML. They are only used by AfterDeserialize to rebuild
        /// m_VirtualPointList.
        /// </summary>
        private List<System.Guid> m_VirtualPointDeviceListGuids = new List<Guid>();

        /// <summary>
        /// Live area links. They are not serialized; VirtualOutputAreaListSiids carries them
        /// instead.
        /// </summary>
        private IList<Area> m_VirtualOutputAreaList = new List<Area>();
        /// <summary>
        /// Area SIIDs read from XML. They are only used by AfterDeserialize to rebuild
        /// m_VirtualOutputAreaList.
        /// </summary>
        private List<string> m_VirtualOutputAreaListSiids = new List<string>();

        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor used when loading from XML. Name and panel are not set here.
        /// </summary>
        protected VirtualOutputDevice() 
        {
            DeviceType = Device.DeviceTypes.OutputVirtual;

            //this is the I/O unit They cannot be aware of the panel.
            this.IsConnectedToPanel = true;
        }

        public VirtualOutputDevice(string name, MapSecurityPanel panel) : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
            DeviceType = Device.DeviceTypes.OutputVirtual;

            //this is the I/O unit They cannot be aware of the panel.
            this.IsConnectedToPanel = true;
        }        
        public VirtualOutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType) : base(name, panel, containedDeviceType)
        {
            // A virtual output never detects an output trigger, so this is always false after
            // construction.
            m_DetectOutputTrigger = false;
            DeviceType = Device.DeviceTypes.OutputVirtual;

            //this is the I/O unit They cannot be aware of the panel.
            this.IsConnectedToPanel = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the virtual point list.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Device> VirtualPointList
        {
            get
            {
                return m_VirtualPointList;
            }
        }

        /// <summary>
        /// Gets the virtual point list, used for display and sorts items alphabetically.
        /// </summary>
        [TypeConverter(typeof(VirtualPointCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public virtual List<Device> VirtualPointListPP
        {
            get
            {
                // Sorts a copy, so callers never reorder the stored list and edits to the result
                // do not change it.
                List<Device> returnList = new List<Device>(this.VirtualPointList);
                returnList.Sort(new GenericComparer<Device>("Name", GenericComparer<Device>.SortOrder.Ascending));
                return returnList;
            }
            set
            {
                // Walks backwards because RemoveVirtualDevice shrinks the list while the loop
                // runs. Counting forwards would skip the item after each removal.
                for (int index = m_VirtualPointList.Count - 1; index >= 0; index--)
                {
                    if (!value.Contains(m_VirtualPointList[index]))
                    {
                        // The back-link on the point must be dropped as well as the local entry,
                        // or the point would keep referring to this output.
                        if (m_VirtualPointList[index] is VirtualPointDevice)
                        {
                            (m_VirtualPointList[index] as VirtualPointDevice).RemoveVirtualOutput(this);
                        }

                        if (m_VirtualPointList[index] is VirtualKeySwitchDevice)
                        {
                            (m_VirtualPointList[index] as VirtualKeySwitchDevice).RemoveVirtualOutput(this);
                        }

                        RemoveVirtualDevice(m_VirtualPointList[index]);
                    }
                }

                // Adding again is harmless because AddVirtualOutput and AddVirtualDevice ignore
                // duplicates. A null value throws here.
                foreach (Device virtualPoint in value)
                {
                    if (virtualPoint is VirtualPointDevice)
                    {
                        (virtualPoint as VirtualPointDevice).AddVirtualOutput(this);
                    }
                    if (virtualPoint is VirtualKeySwitchDevice)
                    {
                        (virtualPoint as VirtualKeySwitchDevice).AddVirtualOutput(this);
                    }
                    AddVirtualDevice(virtualPoint);
                }
            }
        }

        /// <summary>
        /// this method is for the "border guard type case, where you have to serialize/deserialize".
        /// Gets or sets the GUIDs of the virtual point devices that the virtual output is connected to. 
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("VirtualPointDevice")]
        [XmlArray("VirtualPointDevices")] 
        public virtual Guid[] VirtualPointDeviceListGuids
        {            
            set
            {
                // Only stores the GUIDs. They are not resolved until AfterDeserialize. A null
                // array throws.
                m_VirtualPointDeviceListGuids = new List<Guid>(value);
            }
            get
            {
                // Written from the live list in name order, not from
                // m_VirtualPointDeviceListGuids.
                List<Guid> returnList = new List<Guid>();
                foreach (Device aDeviceX in VirtualPointListPP)
                {
                    returnList.Add(aDeviceX.Guid);
                }
                return returnList.ToArray();
            }            
        }

        /// <summary>
        /// Gets the virtual output area list.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Area> VirtualOutputAreaList
        {
            get
            {
                return m_VirtualOutputAreaList;
            }
        }

        /// <summary>
        /// Gets the virtual output area list, used for display and sorts items alphabetically.
        /// </summary>
        [TypeConverter(typeof(VirtualOutputAreaCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public virtual List<Area> VirtualOutputAreaListPP
        {
            get
            {
                List<Area> returnList = new List<Area>(this.VirtualOutputAreaList);
                returnList.Sort(new GenericComparer<Area>("Name", GenericComparer<Area>.SortOrder.Ascending));
                return returnList;
            }
            set
            {
                // Walks backwards because removal shrinks the list during the loop.
                for (int index = m_VirtualOutputAreaList.Count - 1; index >= 0; index--)
                {
                    if (!value.Contains(m_VirtualOutputAreaList[index]))
                    {
                        RemoveVirtualOutputArea(m_VirtualOutputAreaList[index]);
                    }
                }

                foreach (Area outputArea in value)
                {
                    AddVirtualOutputArea(outputArea);
                }
            }
        }

        /// <summary>
        /// this method is for the "border guard type case, where you have to serialize/deserialize". 
        /// Gets or sets the SIID of the area(s) that the virutal output is connected to. This property indicates which areas will turned on with the virutal output.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("VirtualOutputArea")]
        [XmlArray("VirtualOutputAreas")] 
        public virtual string[] VirtualOutputAreaListSiids
        {
            set
            {
                // Only stores the SIIDs. They are resolved later in AfterDeserialize.
                m_VirtualOutputAreaListSiids = new List<string>(value);
            }
            get
            {
                // Written from the live areas in name order.
                List<string> returnList = new List<string>();
                foreach (Area areaX in VirtualOutputAreaListPP)
                {
                    returnList.Add(areaX.SIID);
                }
                return returnList.ToArray();
            }            
        }

        #endregion

        #region methods
        /// <summary>
        /// Adds the virtual output area to the area that you pass in.
        /// </summary>
        /// <param name="virtualOutputArea">The area which the virtual output will be added to</param>
        public virtual void AddVirtualOutputArea(Area virtualOutputArea)
        {
            // Keeps the list free of duplicates. Adding the same area twice leaves one entry.
            if (!m_VirtualOutputAreaList.Contains(virtualOutputArea))
            {
                m_VirtualOutputAreaList.Add(virtualOutputArea);
            }
        }

        /// <summary>
        /// Removes the virtual output area that you pass in from the output device.
        /// </summary>
        /// <param name="virtualOutputArea">the area that you want to remove from the virtual output</param>
        public virtual void RemoveVirtualOutputArea(Area virtualOutputArea)
        {
            if (m_VirtualOutputAreaList.Contains(virtualOutputArea))
            {
                m_VirtualOutputAreaList.Remove(virtualOutputArea);
            }
        }

        /// <summary>
        /// Adds the virtual device that you pass in to the virutal output device.
        /// </summary>
        /// <param name="virtualDevice">the reference to the Device</param>
        public virtual void AddVirtualDevice(Device virtualDevice)
        {
            // Keeps the list free of duplicates. The back-link on the point is not set here;
            // VirtualPointListPP does that.
            if (!m_VirtualPointList.Contains(virtualDevice))
            {
                m_VirtualPointList.Add(virtualDevice);
            }
        }

        /// <summary>
        /// Removes the virtual device that you pass in from the virutal output device.
        /// </summary>
        /// <param name="virtualDevice">the reference to the device that you want to remove.</param>
        public virtual void RemoveVirtualDevice(Device virtualDevice)
        {
            // Removes only the local entry. The point's link to this output stays unless the
            // caller removes it.
            if (m_VirtualPointList.Contains(virtualDevice))
            {
                m_VirtualPointList.Remove(virtualDevice);
            }
        }
        #endregion

        #region IConfigurable Implementation        

        /// <summary>
        /// Gets a SI integer that represents the binary mask of which fields should be used when telling if the device is the same as it's parent. 
        ///  For example, Modulenumber will map to point number in a device, but in a module it is special, so you would need these to ensure the device was the same as the module. 
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                // No fields are masked when comparing against the parent.
                return BinaryStateMaskBits.None;
            }
        }

        /// <summary>
        /// Gets the SI type.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]             
        public override string SIType
        {
            get
            {
                return "Output";
            }
        }
        #endregion

        #region IValidatable Implementation

        /// <summary>
        /// This method will validate the current device returning the results as an ErrorCollection.
        /// </summary>
        /// <returns>a collection of error objects</returns>
        public override List<ValidationError> Validate()
        {
            List<ValidationError> returnList = new List<ValidationError>();

            // Overwrites the empty list made above with the base results.
            returnList = base.Validate();

            //validate the virtual point list
            if (!IsValid("VirtualPointListPP"))
            {
                returnList.Add(new ValidationError(this, "VirtualPointListPP", ValidationErrorCodeTypes.ZeroAssociatedVirtualPoints, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
            }

            //Check if any of the virtual output devices contained in the the virtual point list is shared with any of output functions of behaviour
            //Virtual Output Shared with input function of send output type and input function of TurnOutputsOnOff type. 
            foreach (Device virtualOutput in VirtualPointListPP)
            {
                if (OutputFunctions != null && OutputFunctions.OutputFunctions != null)
                {
                    foreach (OutputFunction function in OutputFunctions.OutputFunctions)
                    {
                        // A point both in this list and used as the source of one of this device's
                        // output functions is an error. The message names the point, the function
                        // and the list's display name.
                        if (function is DeviceSpecificOutputFunction && virtualOutput.Equals((function as DeviceSpecificOutputFunction).SourceDevice))
                        {
                            string error_message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SharedVirtualPointInBehaviorandVPList),
                                                                     virtualOutput.Name, function.Name, GlobalizedResourceManager.ResourceManager.GetString("VirtualOutputDevice.VirtualPointListPP.DisplayName"));

                            returnList.Add(new ValidationError(this, "VirtualPointListPP", error_message, ValidationErrorCodeTypes.SharedVirtualPointInBehaviorandVPList, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }
                } 
            }

            return returnList;
        }

        /// <summary>
        ///  This method will check the validity of a property on the current Device returning the result as a boolean. 
        ///  (e.g. isValid =  device.IsValid("name") )
        /// </summary>
        /// <param name="sPropertyName">The string name of the property to be validated</param>
        /// <returns>a boolean indicating whether  the object's property is valid</returns>
        public override bool IsValid(string sPropertyName)
        {
            bool isValid = true;
            isValid = base.IsValid(sPropertyName);
            
            if(sPropertyName.Equals("VirtualPointListPP"))
            {
                // Replaces the base result for this property. The base verdict on
                // "VirtualPointListPP" is discarded.
                isValid = (m_VirtualPointList.Count != 0);
            }

            return isValid;
        }


        #endregion

        /// <summary>
        /// This method will eventually replace the AfterDeserialization events.  
        /// The AfterDeserializatoin events were left in for compatibility.
        /// If you define this virtual function in the derived class, the base 
        /// will call the function on itself.
        /// </summary>
        /// <param name="panel">the serialized panel</param>
        internal override void AfterDeserialize(MapSecurityPanel panel)
        {
            base.AfterDeserialize(panel);
            // Must run after the panel's devices and areas exist, since lookup is by GUID and SIID
            // against the panel.
            foreach (Guid deviceGuid in m_VirtualPointDeviceListGuids)
            {
                // Find returns null when no device has the GUID, and that null is skipped.
                // The point's back-link to this output is not rebuilt here.
                Device device = panel.DeviceListPP.Find(delegate(Device d) { return (d.Guid == deviceGuid); });
                if (device != null)
                    m_VirtualPointList.Add(device);
            }

            foreach (string areaSiid in m_VirtualOutputAreaListSiids)
            {
                // An unmatched SIID gives a null area, which is skipped in the same way.
                Area area = panel.GetAllAreaList().Find(delegate(Area a) { return (a.SIID == areaSiid); });
                if (area != null)
                    m_VirtualOutputAreaList.Add(area);
            }
        }
    }

}
