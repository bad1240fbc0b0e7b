/*
 * Defines the EmcV extended point, which holds an intrusion input, a tamper input and the first
 * and second outputs, and implements ISupportsIC400. Its name-and-panel constructor presets both
 * outputs after the base constructor returns. FirstOutput rests Off with zero activation and is
 * Steady when armed internally or externally. SecondOutput rests Off with a 3-second activation,
 * is Steady in both armed states, and uses ShortTime on reset.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class EmcVExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.EmcV; }
        }

        #region constructor

        /// <summary>
        /// class EmcV extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected EmcVExtendedPoint()
            : base()
        {
        }

        public EmcVExtendedPoint(string name, MapSecurityPanel panel):
            base (name, panel)
        {
            // This lookup requires a FirstOutput entry of class CaldelioOutputDevice in
            // DeviceListPP once base(name, panel) has run. Otherwise the as cast yields null and
            // the next assignment throws NullReferenceException.
            CaldelioOutputDevice combinedLed =
                DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                as CaldelioOutputDevice;
            combinedLed.RestPosition = RestPositionTypes.Off;
            combinedLed.ActivationSeconds = 0;
            combinedLed.WalktestCondition = CaldelioOutputPatternTypes.None;
            combinedLed.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            combinedLed.ResetCondition = CaldelioOutputPatternTypes.None;
            combinedLed.SelftestCondition = CaldelioOutputPatternTypes.None;
            combinedLed.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            combinedLed.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            combinedLed.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            combinedLed.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // Of the two outputs, only this one has a non-zero activation time and a reset
            // pattern: 3 seconds and ShortTime. It shares the Steady armed patterns with the
            // FirstOutput preset above.
            CaldelioOutputDevice doorControl =
                DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                as CaldelioOutputDevice;
            doorControl.RestPosition = RestPositionTypes.Off;
            doorControl.ActivationSeconds = 3;
            doorControl.WalktestCondition = CaldelioOutputPatternTypes.None;
            doorControl.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            doorControl.ResetCondition = CaldelioOutputPatternTypes.ShortTime;
            doorControl.SelftestCondition = CaldelioOutputPatternTypes.None;
            doorControl.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            doorControl.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            doorControl.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            doorControl.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Lists Intrusion, Tamper, FirstOutput and SecondOutput, covering both outputs the
        /// constructor looks up.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
        }

        #endregion
    }
}
