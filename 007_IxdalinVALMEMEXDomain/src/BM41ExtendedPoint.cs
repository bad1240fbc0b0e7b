namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Model with a single output stored as SecondOutput, so no FirstOutput device exists for it.
    /// </summary>
    public class BM41ExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.BM41; }
        }

        /// <summary>
        /// class bm41 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected BM41ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// class bm41 extended point constractor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public BM41ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // SecondOutput is the only output listed in SetContainedDeviceTypes, and a lookup for
            // any other output type would return null.
            CaldelioOutputDevice strobe = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                          as CaldelioOutputDevice;
            strobe.RestPosition = RestPositionTypes.Off;
            // These 3 seconds time the ShortTime pattern on reset and on external alarm, while the
            // external armed condition holds the output steady.
            strobe.ActivationSeconds = 3;
            strobe.WalktestCondition = CaldelioOutputPatternTypes.None;
            strobe.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            strobe.ResetCondition = CaldelioOutputPatternTypes.ShortTime;
            strobe.SelftestCondition = CaldelioOutputPatternTypes.None;
            strobe.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            strobe.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            strobe.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            strobe.ExternalAlarmCondition = CaldelioOutputPatternTypes.ShortTime;
        }

        /// <summary>
        /// FirstOutput is skipped on purpose to match the SecondOutput lookup in the constructor.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
             m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
             m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
             m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
        }
    }
}
