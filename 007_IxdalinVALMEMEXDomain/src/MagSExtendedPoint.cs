/*
 * Models the MagS extended point, which contains intrusion, tamper and a first output. After
 * base(name, panel), the public constructor finds the FirstOutput device in DeviceListPP and
 * writes fixed defaults into it. These are the same values the GB96 and GBRS6 points give their
 * third output. The protected constructor applies none of them.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class MagSExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.MagS; }
        }

        /// <summary>
        /// Protected and empty, so only derived classes or reflection can use it, and the first
        /// output keeps whatever the base constructor gives.
        /// </summary>
        protected MagSExtendedPoint()
        {
        }

        public MagSExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Expects DeviceListPP to hold an CaldelioOutputDevice of type FirstOutput; otherwise the
            // cast gives null and the next assignment throws.
            CaldelioOutputDevice outputDevice = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Matching uses ContainedDeviceType alone; no other property of the device
                    // affects which one is configured.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput);
                }) as CaldelioOutputDevice;
            // now set the first default properties
            outputDevice.RestPosition = RestPositionTypes.On;
            // The output rests On with ActivationSeconds 10.
            outputDevice.ActivationSeconds = 10;
            outputDevice.WalktestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            // Reset is the only condition given a pattern, ShortTime. The remaining seven
            // conditions stay None.
            outputDevice.ResetCondition = CaldelioOutputPatternTypes.ShortTime;
            outputDevice.SelftestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            // FirstOutput is the only output type added, matching the single lookup in the
            // constructor.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
        }
    }
}
