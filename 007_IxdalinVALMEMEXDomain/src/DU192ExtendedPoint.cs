/*
 * Defines the DU192 extended point, which holds an intrusion input, a tamper input and all three
 * outputs, and asks for a reset command on its intrusion input. Its name-and-panel constructor
 * presets the three outputs after the base constructor returns, all with zero activation seconds.
 * FirstOutput rests On and is Steady when armed internally or externally. SecondOutput rests Off
 * and is Steady in walk test and maintenance. ThirdOutput rests Off and is Steady only on an
 * external alarm. These are the same values DS935ExtendedPoint presets.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This type does not implement ISupportsIC400, like DS935ExtendedPoint.
    /// </summary>
    public class DU192ExtendedPoint : ExtendedPoint
    {

        #region properties

        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.DU192; }
        }

        /// <summary>
        /// The value is always true and has no setter. XmlIgnore means XmlSerializer skips it on
        /// both save and load, and it is tagged for the Engineering browsable level.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public override bool IntrusionPointNeedsResetCommand
        {
            get { return true; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// class DU192 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected DU192ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// All three lookups rely on base(name, panel) having filled DeviceListPP. Each takes the
        /// first entry of the matching ContainedDeviceType. A missing entry, or one that is not a
        /// CaldelioOutputDevice, makes the as cast null and the next assignment throw
        /// NullReferenceException.
        /// </summary>
        public DU192ExtendedPoint(string name, MapSecurityPanel panel):
            base (name, panel)
        {
            // This output rests On and is Steady in both armed states, and None for walk test,
            // maintenance, reset, self-test and either alarm.
            CaldelioOutputDevice spotLight = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                                           as CaldelioOutputDevice;
            spotLight.RestPosition = RestPositionTypes.On;
            spotLight.ActivationSeconds = 0;
            spotLight.WalktestCondition = CaldelioOutputPatternTypes.None;
            spotLight.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            spotLight.ResetCondition = CaldelioOutputPatternTypes.None;
            spotLight.SelftestCondition = CaldelioOutputPatternTypes.None;
            spotLight.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            spotLight.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            spotLight.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            spotLight.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // This output rests Off and is Steady only in walk test and maintenance.
            CaldelioOutputDevice alarmSounder = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                           as CaldelioOutputDevice;
            alarmSounder.RestPosition = RestPositionTypes.Off;
            alarmSounder.ActivationSeconds = 0;
            alarmSounder.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            alarmSounder.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            alarmSounder.ResetCondition = CaldelioOutputPatternTypes.None;
            alarmSounder.SelftestCondition = CaldelioOutputPatternTypes.None;
            alarmSounder.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            alarmSounder.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            alarmSounder.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            alarmSounder.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // This output rests Off, has zero activation and is Steady on an external alarm only,
            // while an internal alarm stays None.
            CaldelioOutputDevice tamperOutput = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput)
                                           as CaldelioOutputDevice;
            tamperOutput.RestPosition = RestPositionTypes.Off;
            tamperOutput.ActivationSeconds = 0;
            tamperOutput.WalktestCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.ResetCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.SelftestCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            tamperOutput.ExternalAlarmCondition = CaldelioOutputPatternTypes.Steady;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Declares the five contained types in the order Intrusion, Tamper, FirstOutput,
        /// SecondOutput, ThirdOutput.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.ThirdOutput);
        }

        #endregion
    }
}
