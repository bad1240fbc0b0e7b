/*
 * Models the IR270T extended point, which contains intrusion, tamper and three outputs. After
 * base(name, panel), the public constructor finds FirstOutput, SecondOutput and ThirdOutput in
 * DeviceListPP in that order and overwrites each with fixed defaults. A failed lookup throws only
 * after the earlier outputs have been changed. IntrusionPointNeedsResetCommand returns true and is
 * skipped in XML. The second and third output defaults equal the IR200's, but the first output
 * differs.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class IR270TExtendedPoint : ExtendedPoint
    {
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.IR270T; }
        }

        /// <summary>
        /// The getter returns a constant with no setter, so excluding it from XML keeps
        /// deserialized instances identical on this property.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public override bool IntrusionPointNeedsResetCommand
        {
            get { return true; }
        }

        /// <summary>
        /// Protected, so it is reachable only from derived classes or by reflection, and none of
        /// the three outputs get the defaults below.
        /// </summary>
        protected IR270TExtendedPoint()
        {
        }

        public IR270TExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Expects DeviceListPP to hold an CaldelioOutputDevice of type FirstOutput; otherwise the
            // cast gives null and the next assignment throws.
            CaldelioOutputDevice outputDevice = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Matching uses ContainedDeviceType alone; nothing else about a device affects
                    // the choice.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput);
                }) as CaldelioOutputDevice;

            // now set the first default properties
            outputDevice.RestPosition = RestPositionTypes.On;
            // The first output rests On with ActivationSeconds 2. The IR200 first output uses 0.
            outputDevice.ActivationSeconds = 2;
            outputDevice.WalktestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            // Reset gets ShortTime here, and both armed conditions get Steady below. This makes it
            // the only output in this constructor with patterns on two kinds of condition.
            outputDevice.ResetCondition = CaldelioOutputPatternTypes.ShortTime;
            outputDevice.SelftestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // SecondOutput must also be present as an CaldelioOutputDevice for this lookup.
            CaldelioOutputDevice outputDevice2 = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Second lookup over the same list, this time for SecondOutput.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput);
                }) as CaldelioOutputDevice;
            // now set the second default properties
            outputDevice2.RestPosition = RestPositionTypes.Off;
            // The second output rests Off with ActivationSeconds 0.
            outputDevice2.ActivationSeconds = 0;
            // Walktest and maintenance are Steady. The other six conditions of the second output
            // stay None.
            outputDevice2.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice2.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            outputDevice2.ResetCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.SelftestCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice2.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // ThirdOutput must also be present as an CaldelioOutputDevice for this lookup.
            CaldelioOutputDevice outputDevice3 = DeviceListPP.Find(
                delegate(Device d)
                {
                    // Third lookup, for ThirdOutput. It runs only after the first two outputs have
                    // been written.
                    return (d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput);
                }) as CaldelioOutputDevice;
            // now set the third default properties
            outputDevice3.RestPosition = RestPositionTypes.Off;
            // The third output rests Off with ActivationSeconds 0.
            outputDevice3.ActivationSeconds = 0;
            outputDevice3.WalktestCondition = CaldelioOutputPatternTypes.None;
            outputDevice3.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            outputDevice3.ResetCondition = CaldelioOutputPatternTypes.None;
            outputDevice3.SelftestCondition = CaldelioOutputPatternTypes.None;
            outputDevice3.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice3.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice3.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            // Only the external alarm condition of the third output gets a pattern, Steady. The
            // internal alarm just above stays None.
            outputDevice3.ExternalAlarmCondition = CaldelioOutputPatternTypes.Steady;
        }

        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
            // The three output types added here correspond one to one to the constructor's three
            // lookups.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.ThirdOutput);
        }
    }
}
