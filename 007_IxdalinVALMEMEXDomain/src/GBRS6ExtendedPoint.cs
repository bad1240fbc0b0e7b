/*
 * Models the GBRS6 extended point, which contains intrusion, tamper and a third output. After
 * base(name, panel) returns, the public constructor looks up the ThirdOutput device in
 * DeviceListPP and gives it fixed defaults. The defaults are the same values the GB96 point uses.
 * SetContainedDeviceTypes lists the output type that this lookup relies on.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class GBRS6ExtendedPoint : ExtendedPoint
    {
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.GBRS6; }
        }

        /// <summary>
        /// Applies none of the output defaults below, and being protected it is reachable only from
        /// derived classes or by reflection.
        /// </summary>
        protected GBRS6ExtendedPoint()
        {
        }

        public GBRS6ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Expects DeviceListPP to hold an CaldelioOutputDevice of type ThirdOutput; otherwise the
            // cast gives null and the next assignment throws.
            CaldelioOutputDevice outputDevice = DeviceListPP.Find(
                delegate(Device d)
                {
                    return (d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput);
                }) as CaldelioOutputDevice;
            // now set the third default properties
            outputDevice.RestPosition = RestPositionTypes.On;
            outputDevice.ActivationSeconds = 10;
            outputDevice.WalktestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            // Reset is the only condition given a pattern, ShortTime. The other seven stay None,
            // and the output rests On with ActivationSeconds 10.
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
            // The one output type added here is the one the constructor searches DeviceListPP for.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.ThirdOutput);
        }
    }
}
