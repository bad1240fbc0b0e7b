using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;
using log4net;
using Ixdalin.Utilities.Reflection;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Model of a MAP Smartkey Lock SE100
    /// </summary>
    public class SE100Blocklock : BlocklockUnit
    {
        #region constructors

        /// <summary>
        /// Default constructor used by reflection when deserializing an object
        /// </summary>
        protected SE100Blocklock()
            : base()
        {
        }

        /// <summary>
        /// Constructor to be used to instantiate a SE100Blocklock
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public SE100Blocklock(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns the name of the device type
        /// </summary>
        [Browsable(false)]
        public override String TypeName
        {
            get
            {
                // Fixed identifier for this device type; it is returned as is and code that
                // matches on it depends on this exact spelling.
                return "smartkeySE100Glt";
            }
        }
        #endregion

        #region protected methods

        /// <summary>
        /// builds the list of connectable devices linked with this device
        /// </summary>
        protected override void SetDeviceForPortMap()
        {
            // These four contained device types are the ones that can be linked to an SE100; each
            // override supplies its own list, so adding or removing a type here changes what can
            // be connected.
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BlocklockPoint);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BoltContact);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.CPOINT);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BSMagnet);
        }

        #endregion
    }
}
