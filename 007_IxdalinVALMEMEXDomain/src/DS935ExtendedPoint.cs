/*
 * Defines the DS935 extended point, which holds an intrusion input, a tamper input and all three
 * outputs, and asks for a reset command on its intrusion input. Its name-and-panel constructor
 * presets the three outputs after the base constructor returns, each with zero activation seconds.
 * FirstOutput rests On and is Steady when armed internally or externally. SecondOutput rests Off
 * and is Steady in walk test and maintenance. ThirdOutput rests Off and is Steady only on an
 * external alarm.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This type derives from ExtendedPoint alone and does not implement ISupportsIC400.
    /// </summary>
    public class DS935ExtendedPoint : ExtendedPoint
    {

        #region properties

        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.DS935; }
        }

        /// <summary>
        /// The value is always true, with no setter. XmlIgnore makes XmlSerializer neither write
        /// nor read it, and it is tagged with the Engineering browsable level.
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
        /// class DS935 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected DS935ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// The three lookups do not depend on one another, so their order is free. Each one does
        /// need its matching entry in DeviceListPP once base(name, panel) has run. A missing entry,
        /// or one that is not a CaldelioOutputDevice, turns the as cast into null and makes the
        /// next assignment throw NullReferenceException.
        /// </summary>
        public DS935ExtendedPoint(string name, MapSecurityPanel panel):
            base (name, panel)
        {
            CaldelioOutputDevice combinedLedSounder = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                                           as CaldelioOutputDevice;
            // This output rests On, as the FirstOutput of DR569, DU192 and EV569E also does, while
            // the other two outputs of this point rest Off.
            combinedLedSounder.RestPosition = RestPositionTypes.On;
            combinedLedSounder.ActivationSeconds = 0;
            combinedLedSounder.WalktestCondition = CaldelioOutputPatternTypes.None;
            combinedLedSounder.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            combinedLedSounder.ResetCondition = CaldelioOutputPatternTypes.None;
            combinedLedSounder.SelftestCondition = CaldelioOutputPatternTypes.None;
            combinedLedSounder.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            combinedLedSounder.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            combinedLedSounder.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            combinedLedSounder.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // This output is Steady only in walk test and maintenance and None in every armed,
            // alarm, reset and self-test condition.
            CaldelioOutputDevice outdoorAlarm = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                           as CaldelioOutputDevice;
            outdoorAlarm.RestPosition = RestPositionTypes.Off;
            outdoorAlarm.ActivationSeconds = 0;
            outdoorAlarm.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            outdoorAlarm.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            outdoorAlarm.ResetCondition = CaldelioOutputPatternTypes.None;
            outdoorAlarm.SelftestCondition = CaldelioOutputPatternTypes.None;
            outdoorAlarm.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            outdoorAlarm.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            outdoorAlarm.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            outdoorAlarm.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // ThirdOutput is looked up here, and SetContainedDeviceTypes below is where this type
            // lists it.
            CaldelioOutputDevice tamperSounder = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput)
                                           as CaldelioOutputDevice;
            tamperSounder.RestPosition = RestPositionTypes.Off;
            tamperSounder.ActivationSeconds = 0;
            tamperSounder.WalktestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ResetCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.SelftestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            // This is the only condition set to Steady on this output; the internal alarm stays
            // None.
            tamperSounder.ExternalAlarmCondition = CaldelioOutputPatternTypes.Steady;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Declares all five contained types, the same set and order as DU192ExtendedPoint.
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
