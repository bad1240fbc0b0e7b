namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class has the attributes and methods that are specific to SE50Blocklock.
    /// </summary>
    public class SE50Blocklock : BlocklockUnit
    {
        /// <summary>
        /// This is a "non-arming capable device" so only enough devices are needed to ensure its mandatory.
        /// </summary>
        public override bool SupportsArming
        {
            get { return false; }
        }

        /// <summary>
        /// Exist only to serialize.
        /// </summary>
        protected SE50Blocklock()
            : base()
        {
        }

        /// <summary>
        /// Initalizes the new instance of SE50Blocklock with the
        /// specified name and panel.
        /// </summary>
        /// <param name="name">The name of the device.</param>
        /// <param name="panel">The panel to which the device is added.</param>
        public SE50Blocklock(string name, MapSecurityPanel panel) : base(name, panel)
        {
        }

        /// <summary>
        /// Gets a string value that represents the model type.
        /// </summary>
        public override string TypeName
        {
            get
            {
                return "smartkeySE50Glt";
            }
        }

        /// <summary>
        /// Adds the devices to m_ContainedDeviceTypesList list that appear in a CALDELIO_COUPLER's
        /// port map and specific to SE50Blocklock.
        /// </summary>
        protected override void SetDeviceForPortMap()
        {
            // The point, the bolt contact and a CPOINT LED output. This is the only unit that gets
            // CPOINT.
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BlocklockPoint);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BoltContact);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.CPOINT);
        }
    }
}
