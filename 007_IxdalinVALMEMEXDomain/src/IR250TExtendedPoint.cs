/*
 * Models the IR250T extended point, which contains intrusion, tamper and two outputs. After
 * base(name, panel), the public constructor looks up FirstOutput and then SecondOutput in
 * DeviceListPP and sets fixed defaults on each. The pattern roles are swapped against the IR10:
 * here the first output carries walktest and maintenance, and the second carries the armed
 * conditions. A missing second output throws after the first is already changed. The protected
 * constructor sets no output values.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class IR250TExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.IR250T; }
        }

        /// <summary>
        /// Protected and empty, so only derived classes or reflection reach it, and neither output
        /// gets the defaults below.
        /// </summary>
        protected IR250TExtendedPoint()
        {
        }

        public IR250TExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Expects DeviceListPP to hold an CaldelioOutputDevice of type FirstOutput; otherwise the
            // cast gives null and the next assignment throws.
            CaldelioOutputDevice outputDevice = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Matching uses ContainedDeviceType alone, so the device's other properties
                    // play no part.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput);
                }) as CaldelioOutputDevice;

            // now set the first default properties
            outputDevice.RestPosition = RestPositionTypes.Off;
            // The first output rests Off with ActivationSeconds 0.
            outputDevice.ActivationSeconds = 0;
            // Walktest and maintenance are Steady on the first output. The armed, reset, selftest
            // and alarm conditions are all None.
            outputDevice.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice.ResetCondition = CaldelioOutputPatternTypes.None;
            outputDevice.SelftestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // Second lookup; SecondOutput must also be present as an CaldelioOutputDevice.
            CaldelioOutputDevice outputDevice2 = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Second lookup over the same DeviceListPP, now for SecondOutput.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput);
                }) as CaldelioOutputDevice;
            // now set the second default properties
            outputDevice2.RestPosition = RestPositionTypes.Off;
            // The second output also rests Off with ActivationSeconds 0.
            outputDevice2.ActivationSeconds = 0;
            outputDevice2.WalktestCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.ResetCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.SelftestCondition = CaldelioOutputPatternTypes.None;
            // On the second output only the two armed conditions get a pattern, Steady. The other
            // six are None.
            outputDevice2.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice2.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice2.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            // Both output types listed here match the constructor's two lookups.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
        }
    }
}
