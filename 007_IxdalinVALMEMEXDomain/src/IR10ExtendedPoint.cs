/*
 * Models the IR10 extended point, which contains intrusion, tamper and two outputs. The public
 * constructor runs base(name, panel), then looks up FirstOutput and then SecondOutput in
 * DeviceListPP and overwrites each with fixed defaults. If the second lookup finds nothing, the
 * exception comes after the first output has already been changed, leaving it half configured.
 * SetContainedDeviceTypes adds both output types that the constructor searches for. The protected
 * constructor applies none of these defaults.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class IR10ExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.IR10; }
        }

        /// <summary>
        /// Being protected, this constructor is open only to derived classes or reflection, and it
        /// skips every output default set below.
        /// </summary>
        protected IR10ExtendedPoint()
        {
        }

        public IR10ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Expects DeviceListPP to hold an CaldelioOutputDevice of type FirstOutput; otherwise the
            // cast gives null and the next assignment throws.
            CaldelioOutputDevice outputDevice = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Matching uses ContainedDeviceType alone, so no other property of a device
                    // affects which one is configured here.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput);
                }) as CaldelioOutputDevice;
            // now set the first default properties
            outputDevice.RestPosition = RestPositionTypes.Off;
            // The first output rests Off with ActivationSeconds 0.
            outputDevice.ActivationSeconds = 0;
            outputDevice.WalktestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ResetCondition = CaldelioOutputPatternTypes.None;
            outputDevice.SelftestCondition = CaldelioOutputPatternTypes.None;
            // Only the two armed conditions get a pattern here, Steady. Walktest, maintenance,
            // reset, selftest and both alarm conditions are None.
            outputDevice.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // Second lookup; SecondOutput must also be present as an CaldelioOutputDevice.
            CaldelioOutputDevice outputDevice2 = DeviceListPP.Find(
                delegate(Device d)
                {
                    // This second Find runs over the same DeviceListPP, now matching SecondOutput.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput);
                }) as CaldelioOutputDevice;
            // now set the second default properties
            outputDevice2.RestPosition = RestPositionTypes.Off;
            // The second output uses ActivationSeconds 3, unlike the 0 on the first output.
            outputDevice2.ActivationSeconds = 3;
            // The second output gets Steady on walktest and maintenance, then ShortTime on both
            // armed conditions below. Reset, selftest and both alarms stay None.
            outputDevice2.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice2.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice2.ResetCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.SelftestCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.InternalArmedCondition = CaldelioOutputPatternTypes.ShortTime;
            outputDevice2.ExternalArmedCondition = CaldelioOutputPatternTypes.ShortTime;
            outputDevice2.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            // Both output types added here match the two lookups in the constructor, in the same
            // order.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
        }
    }
}
