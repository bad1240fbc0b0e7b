using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    #region NEV3000ExtendedPoint Class

    /// <summary>
    /// Extended point for an NEV3000 device on a Map panel
    /// </summary>
    public class NEV3000ExtendedPoint : ExtendedPoint
    {
        #region Public Methods Properties

        /// <summary>
        /// Get the extended point type
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            get
            {
                // This fixed type value identifies the point as NEV3000 regardless of its name or
                // panel.
                return ExtendedPointTypes.NEV3000;
            }
        }

        #endregion

        #region ExtendedPoint Methods

        /// <summary>
        /// This parameterless constructor is protected, so outside code must supply a name and
        /// panel to create one.
        /// </summary>
        protected NEV3000ExtendedPoint() { }

        /// <summary>
        /// Construct a new NEV3000ExtendedPoint
        /// </summary>
        public NEV3000ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        /// <summary>
        /// Sets the list of deviceTypes that are available for this type of extended point
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            // These three entries are the device types this point offers, and they are added in
            // this order. Add only appends, so the list is assumed to start empty when this runs,
            // or the entries are repeated.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.MainPowerFailure);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.BatteryPowerFailure);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
        }
        #endregion
    }
    #endregion
}
