/*
 * Defines the EV666 extended point, which holds an intrusion input, a tamper input and the first
 * and second outputs. It implements ISupportsIC400 but does not override
 * IntrusionPointNeedsResetCommand. Its name-and-panel constructor presets both outputs after the
 * base constructor returns, each resting Off with zero activation seconds. FirstOutput is Steady
 * in walk test and maintenance, and SecondOutput is Steady when armed internally or externally.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class EV666ExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.EV666; }
        }

        /// <summary>
        /// class EV666 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected EV666ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// Both lookups read DeviceListPP and so must follow base(name, panel). A missing entry, or
        /// one that is not a CaldelioOutputDevice, leaves the as cast null, and the next assignment
        /// throws NullReferenceException.
        /// </summary>
        public EV666ExtendedPoint(string name, MapSecurityPanel panel):
            base (name, panel)
        {
            CaldelioOutputDevice combinedAlarmOutput = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                                           as CaldelioOutputDevice;
            combinedAlarmOutput.RestPosition = RestPositionTypes.Off;
            combinedAlarmOutput.ActivationSeconds = 0;
            combinedAlarmOutput.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            combinedAlarmOutput.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            combinedAlarmOutput.ResetCondition = CaldelioOutputPatternTypes.None;
            combinedAlarmOutput.SelftestCondition = CaldelioOutputPatternTypes.None;
            combinedAlarmOutput.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            combinedAlarmOutput.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            combinedAlarmOutput.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            combinedAlarmOutput.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // This output is Steady in both armed states rather than on alarm, and None for each
            // of the other conditions.
            CaldelioOutputDevice tamperSounder = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                           as CaldelioOutputDevice;
            tamperSounder.RestPosition = RestPositionTypes.Off;
            tamperSounder.ActivationSeconds = 0;
            tamperSounder.WalktestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ResetCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.SelftestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            tamperSounder.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            tamperSounder.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }


        /// <summary>
        /// Lists Intrusion, Tamper, FirstOutput and SecondOutput in that order, matching the two
        /// outputs the constructor presets.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
        }
    }
}
