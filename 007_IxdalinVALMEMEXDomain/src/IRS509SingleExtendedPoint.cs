/*
 * Models the IRS509Single extended point, which contains intrusion, tamper, a second output and a
 * third output, with no first output. After base(name, panel), the public constructor finds
 * SecondOutput and then ThirdOutput in DeviceListPP and sets fixed defaults on each. The third
 * output is held in a variable named outputDevice2. A missing third output throws after the second
 * has been changed. The protected constructor sets no output values.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class IRS509SingleExtendedPoint : ExtendedPoint
    {
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.IRS509Single; }
        }

        /// <summary>
        /// Protected and empty, so only derived classes or reflection reach it, and neither output
        /// gets the defaults below.
        /// </summary>
        protected IRS509SingleExtendedPoint()
        {
        }

        public IRS509SingleExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Expects DeviceListPP to hold an CaldelioOutputDevice of type SecondOutput; otherwise the
            // cast gives null and the next assignment throws.
            CaldelioOutputDevice outputDevice = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Matching uses ContainedDeviceType alone; the device's other properties play
                    // no part.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput);
                }) as CaldelioOutputDevice;

            // now set the second default properties
            outputDevice.RestPosition = RestPositionTypes.Off;
            // The second output rests Off with ActivationSeconds 0.
            outputDevice.ActivationSeconds = 0;
            outputDevice.WalktestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ResetCondition = CaldelioOutputPatternTypes.None;
            outputDevice.SelftestCondition = CaldelioOutputPatternTypes.None;
            // Only the armed conditions get a pattern here, Steady. The other six conditions of
            // the second output are None.
            outputDevice.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // Holds the ThirdOutput even though it is named outputDevice2; ThirdOutput must be
            // present as an CaldelioOutputDevice.
            CaldelioOutputDevice outputDevice2 = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Searches the same list for ThirdOutput after the second output has been
                    // written.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput);
                }) as CaldelioOutputDevice;
            // now set the third default properties
            outputDevice2.RestPosition = RestPositionTypes.On;
            // The third output rests On, unlike the second, and ActivationSeconds is 0.
            outputDevice2.ActivationSeconds = 0;
            // Walktest and maintenance are Steady on the third output. The armed, reset, selftest
            // and alarm conditions stay None.
            outputDevice2.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice2.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice2.ResetCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.SelftestCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
            // FirstOutput is not added. The two output types listed match the constructor's
            // lookups for the second and third outputs.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.ThirdOutput);
        }
    }
}
