using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixdalin.Utilities.Reflection;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Virtual point that keeps back-links to the virtual outputs that include it.
    /// VirtualOutputDevice.VirtualPointListPP keeps both sides in step.
    /// </summary>
    public class VirtualPointDevice : PointDevice
    {
        #region FIELDS

        /// <summary>
        ///  This field reference all of the virtual outputs that are associated with this virtual point.
        /// </summary>
        private IList<VirtualOutputDevice> m_VirtualOutputList = new List<VirtualOutputDevice>();

        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Handles deserialization of a VirtualPointDevice object.   Default constructor is required to deserialize all devices.
        /// </summary>
        protected VirtualPointDevice() 
        {
            // Parameterless constructor used when loading from XML.
            DeviceType = Device.DeviceTypes.PointVirtual;

            //this is the I/O unit They cannot be aware of the panel.
            this.IsConnectedToPanel = true;
        }

        /// <summary>
        /// Initializes an instance of a VirtualPointDevice object with the given name and panel.
        /// </summary>
        /// <param name="name">The name of the device.</param>
        /// <param name="panel">The reference to the MapSecurityPanel which owns this object.</param>
        public VirtualPointDevice(string name, MapSecurityPanel panel) : base(name, panel)
        {
            DeviceType = Device.DeviceTypes.PointVirtual;

            //this is the I/O unit They cannot be aware of the panel.
            this.IsConnectedToPanel = true;
        }

        #endregion

        #region PROPERTIES
        
        /// <summary>
        /// Gets the SI Type of the device, which is point.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get
            {
                return "Point";
            }
        }

        /// <summary>
        /// Gets the SI integer representation of the binary state masking.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.ComponentModel.ReadOnly(true)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                BinaryStateMaskBits theMask = BinaryStateMaskBits.None;
                // A point that is not ready-to-arm tells comparison to ignore the ReadyToArm bit.
                // Otherwise the mask stays None.
                if (PointTypeString.ReadyToArm != YesNoTypes.Yes)
                {
                    theMask = theMask | BinaryStateMaskBits.ReadyToArmDoNotConsider;
                }
                return theMask;
            }
        }


        /// <summary>
        /// Gets the collection of Virtual Outputs in the Virtual Point.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<VirtualOutputDevice> VirtualOutputDeviceList
        {
            // Not serialized. After loading it is empty unless something outside AfterDeserialize
            // shown on VirtualOutputDevice fills it.
            get
            {
                return m_VirtualOutputList;
            }
        }
        #endregion

        #region METHODS
        
        /// <summary>
        /// Associates a virtual output with this virtual point.
        /// </summary>
        /// <param name="vOutput">The VirtualOutput that should be associated with this virtual point.</param>
        /// <returns>the virtual output.</returns>
        public virtual VirtualOutputDevice AddVirtualOutput(VirtualOutputDevice vOutput)
        {
            // Duplicates are ignored, so repeated calls from the output's setter keep a single
            // entry.
            if (!m_VirtualOutputList.Contains(vOutput))
            {
                m_VirtualOutputList.Add(vOutput);
            }
            // Returns the argument, whether or not it was newly added.
            return vOutput;
        }

        /// <summary>
        /// Removes the link  between this virtual point and the virtual output passed to this method.
        /// </summary>
        /// <param name="vOutput">The virtual output to be removed from this virutal point.</param>
        internal virtual void RemoveVirtualOutput(VirtualOutputDevice vOutput)
        {
            // Removing an output that is not linked does nothing.
            if (m_VirtualOutputList.Contains(vOutput))
            {
                m_VirtualOutputList.Remove(vOutput);
            }
        }
        #endregion
    }

}
