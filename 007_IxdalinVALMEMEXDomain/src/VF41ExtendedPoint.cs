namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical device for VF-4.1-T Logic Point specifics.
    /// </summary>
    public class VF41ExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        #region protected constructors

        /// <summary>
        /// Meant for completing an existing object.
        /// </summary>
        protected VF41ExtendedPoint()
        {
        }

        #endregion

        #region public constructors

        /// <summary>
        /// Opens the extended point.
        /// </summary>
        /// <param name="name">The name of the extended type point.</param>
        /// <param name="panel">The SecurityPanel to open.</param>
        public VF41ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        #endregion

        #region Methods (1) 

        // Protected Methods (1) 

        /// <summary>
        /// Creates the contained device types list.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            // Intrusion and tamper only; this point has no outputs, so its constructor configures
            // none.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
        }

        #endregion

        #region Properties (1) 

        /// <summary>
        /// Gets the type of the extended point.
        /// </summary>
        /// <value>The type of the extended point read only.</value>
        public override ExtendedPointTypes ExtendedPointType
        {
            // Fixed identifier for this point type; it does not depend on any instance state.
            get { return ExtendedPointTypes.VF41; }
        }

        #endregion
    }
}
