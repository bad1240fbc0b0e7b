/*
 * Defines the EV569E extended point, which holds an intrusion input, a tamper input and the first
 * and third outputs but no SecondOutput. It does not override IntrusionPointNeedsResetCommand. Its
 * name-and-panel constructor presets both outputs after the base constructor returns, each with
 * zero activation seconds. FirstOutput rests On and is Steady when armed internally or externally,
 * and ThirdOutput rests Off and is Steady in walk test and maintenance.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This type does not implement ISupportsIC400.
    /// </summary>
    public class EV569EExtendedPoint : ExtendedPoint
    {
        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.EV569E; }
        }

        /// <summary>
        /// class EV569E extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected EV569EExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// class EV569E extended point constractor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public EV569EExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // This lookup needs a FirstOutput entry of class CaldelioOutputDevice in DeviceListPP
            // after base(name, panel) has run. Without one, the as cast gives null and the next
            // assignment throws NullReferenceException.
            CaldelioOutputDevice combinedLed = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                                          as CaldelioOutputDevice;
            combinedLed.RestPosition = RestPositionTypes.On;
            combinedLed.ActivationSeconds = 0;
            combinedLed.WalktestCondition = CaldelioOutputPatternTypes.None;
            combinedLed.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            combinedLed.ResetCondition = CaldelioOutputPatternTypes.None;
            combinedLed.SelftestCondition = CaldelioOutputPatternTypes.None;
            combinedLed.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            combinedLed.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            combinedLed.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            combinedLed.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // The tamper sounder is taken from ThirdOutput, since SetContainedDeviceTypes below
            // declares no SecondOutput here. Unlike the tamper outputs of DR569, DS935, DU162 and
            // DU192, it is Steady in walk test and maintenance rather than on an external alarm.
            CaldelioOutputDevice tamperSounder = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput)
                                           as CaldelioOutputDevice;
            tamperSounder.RestPosition = RestPositionTypes.Off;
            tamperSounder.ActivationSeconds = 0;
            tamperSounder.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            tamperSounder.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            tamperSounder.ResetCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.SelftestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        /// <summary>
        /// Lists Intrusion, Tamper, FirstOutput and ThirdOutput, leaving out SecondOutput.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.ThirdOutput);
        }
    }
}
