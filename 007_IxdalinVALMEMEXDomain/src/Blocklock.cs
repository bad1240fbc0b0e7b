namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class has the attributes and method specific to Blocklock.
    /// </summary>
    public class Blocklock : BlocklockUnit
    {
        /// <summary>
        /// Exist only to serialize.
        /// </summary>
        protected Blocklock() : base()
        {
        }

        /// <summary>
        /// Initalizes the new instance of Blocklock with the
        /// specified name and panel.
        /// </summary>
        /// <param name="name">The name of the device.</param>
        /// <param name="panel">The panel to which the device is added.</param>
        public Blocklock(string name, MapSecurityPanel panel) : base(name, panel)
        {
        }

        /// <summary>
        /// Gets a string value that represents the model type.
        /// </summary>
        public override string TypeName
        {
            get
            {
                return "blocklock";
            }
        }

        /// <summary>
        /// Adds the devices to m_ContainedDeviceTypesList list that appear in a CALDELIO_COUPLER's
        /// port map and specific to Blocklock.
        /// </summary>
        protected override void SetDeviceForPortMap()
        {
            // Five contained devices. The base constructor creates one point or output for each
            // entry, in this order.
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BlocklockPoint);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BoltContact);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.LockStatus);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.AreaStatus);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BSMagnet);
        }


    }
}
