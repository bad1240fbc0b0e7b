/*
 * Defines the A360 extended point, which holds an intrusion input, a tamper input and a third
 * output. Its name-and-panel constructor lets the base constructor run first and then presets that
 * third output. The output rests On, has a 10-second activation, and uses a ShortTime pattern on
 * reset and None for every other condition.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class A360ExtendedPoint : ExtendedPoint
    {
        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This is a constant, so it is the same for every instance whichever constructor built
            // it.
            get { return ExtendedPointTypes.A360; }
        }

        /// <summary>
        /// class a360 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected A360ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// class 360 extended point constractor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public A360ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // This takes the first entry in DeviceListPP whose ContainedDeviceType is ThirdOutput,
            // which is why it must run after base(name, panel) has returned. If there is no such
            // entry, or it is not a CaldelioOutputDevice, the as cast gives null and the first
            // assignment below throws NullReferenceException.
            CaldelioOutputDevice tamperOutput = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput)
                                            as CaldelioOutputDevice;
            tamperOutput.RestPosition = RestPositionTypes.On;
            // The value is 10 seconds, whereas most outputs preset in this set of point types use
            // 0 and a few use 3.
            tamperOutput.ActivationSeconds = 10;
            tamperOutput.WalktestCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.ResetCondition = CaldelioOutputPatternTypes.ShortTime;
            tamperOutput.SelftestCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        /// <summary>
        /// Lists Intrusion, Tamper and ThirdOutput in that order. The constructor presets only the
        /// ThirdOutput entry and sets nothing on the two inputs.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.ThirdOutput);
        }
    }
}
