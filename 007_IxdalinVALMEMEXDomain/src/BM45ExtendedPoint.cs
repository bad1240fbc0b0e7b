namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Model with a single output stored as SecondOutput, configured with the same defaults as
    /// BM41.
    /// </summary>
    public class BM45ExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.BM45; }
        }

        /// <summary>
        /// class bm45 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected BM45ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// class bm45 extended point constractor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public BM45ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // This lookup only succeeds because SetContainedDeviceTypes adds SecondOutput, and a
            // null here would throw at the next line.
            CaldelioOutputDevice bm = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                          as CaldelioOutputDevice;
            bm.RestPosition = RestPositionTypes.Off;
            // Three seconds is the length of ShortTime when the output pulses on reset or on
            // external alarm.
            bm.ActivationSeconds = 3;
            bm.WalktestCondition = CaldelioOutputPatternTypes.None;
            bm.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            bm.ResetCondition = CaldelioOutputPatternTypes.ShortTime;
            bm.SelftestCondition = CaldelioOutputPatternTypes.None;
            bm.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            bm.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            bm.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            bm.ExternalAlarmCondition = CaldelioOutputPatternTypes.ShortTime;
        }

        /// <summary>
        /// The types listed here must cover every output type the constructor looks up.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
        }
    }
}
