namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class has the attributes and method specific to Blocking Unit.
    /// </summary>
    public class BlockingUnit : BlocklockUnit
    {
        /// <summary>
        /// This is a "non-arming capable device" so only enough devices are needed to ensure its mandatory
        /// </summary>
        public override bool SupportsArming
        {
            get { return false; }
        }

        /// <summary>
        /// Exist only to serialize.
        /// </summary>
        protected BlockingUnit()
            : base()
        {
        }

        /// <summary>
        /// Initalizes the new instance of BlockingUnit with the
        /// specified name and panel.
        /// </summary>
        /// <param name="name">The name of the device.</param>
        /// <param name="panel">The panel to which the device is added.</param>
        public BlockingUnit(string name, MapSecurityPanel panel) : base(name, panel)
        {
        }

        /// <summary>
        /// Gets a string value that represents the model type.
        /// </summary>
        public override string TypeName
        {
            get
            {
                return "blockingUnit";
            }
        }

        /// <summary>
        /// Adds the devices to m_ContainedDeviceTypesList list that appear in a CALDELIO_COUPLER's
        /// port map and specific to BlockingUnit.
        /// </summary>
        protected override void SetDeviceForPortMap()
        {
            // Three devices: the point, the bolt contact and the magnet output. There are no
            // status LEDs.
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BlocklockPoint);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BoltContact);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BSMagnet);
        }
    }
}
