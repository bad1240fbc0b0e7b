/*
 * Models the GM565 extended point, which contains intrusion, tamper and a second output. After
 * base(name, panel) has run, the public constructor finds the SecondOutput device in DeviceListPP
 * and writes fixed defaults into it. These are the same values the GM550 point uses.
 * IntrusionPointNeedsResetCommand is fixed at true and excluded from XML. The protected
 * constructor applies no output defaults.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class GM565ExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.GM565; }
        }

        /// <summary>
        /// The property has only a constant getter, so marking it XmlIgnore loses nothing on a
        /// round trip through XmlSerializer.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore()]
        public override bool IntrusionPointNeedsResetCommand
        {
            get { return true; }
        }

        protected GM565ExtendedPoint()
        {
        }

        public GM565ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Expects DeviceListPP to hold an CaldelioOutputDevice of type SecondOutput; otherwise the
            // cast gives null and the next assignment throws.
            CaldelioOutputDevice outputDevice = DeviceListPP.Find(
                delegate(Device d)
                {
                    return (d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput);
                }) as CaldelioOutputDevice;
            // now set the second default properties
            outputDevice.RestPosition = RestPositionTypes.Off;
            // The output rests Off, and ActivationSeconds is 40.
            outputDevice.ActivationSeconds = 40;
            outputDevice.WalktestCondition = CaldelioOutputPatternTypes.None;
            outputDevice.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ResetCondition = CaldelioOutputPatternTypes.None;
            // ShortTime on selftest is the only pattern set. All the other conditions, reset
            // included, are None.
            outputDevice.SelftestCondition = CaldelioOutputPatternTypes.ShortTime;
            outputDevice.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            outputDevice.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outputDevice.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            // The output type added here must match the SecondOutput lookup in the constructor.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
        }
    }
}
