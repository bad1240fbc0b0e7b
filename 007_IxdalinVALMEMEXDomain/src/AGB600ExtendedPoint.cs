/*
 * Defines the AGB600 extended point, which holds an intrusion input, a tamper input and a first
 * and second output. It reports that its intrusion input needs a reset command. Its name-and-panel
 * constructor presets both outputs after the base constructor has filled DeviceListPP. FirstOutput
 * rests Off, has a 3-second activation and a ShortTime pattern when armed internally or
 * externally. SecondOutput rests Off with zero activation and goes Steady on internal or external
 * alarm.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Besides ExtendedPoint, this type implements ISupportsIC400, as BM41, BM45, DR569, EV666,
    /// EV669 and EmcV do. A360, DS935, DU162, DU192 and EV569E do not.
    /// </summary>
    public class AGB600ExtendedPoint : ExtendedPoint, ISupportsIC400
    {

        #region properties

        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.AGB600; }
        }

        /// <summary>
        /// The property always returns true and has no setter. XmlIgnore makes XmlSerializer skip
        /// it, so loading or saving XML never changes the value. It is tagged with the Engineering
        /// browsable level.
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
        /// class AGB600 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        public AGB600ExtendedPoint(): 
            base()
        {
        }

        /// <summary>
        /// Both lookups read DeviceListPP and so depend on base(name, panel) having run first. Each
        /// takes the first entry with the matching ContainedDeviceType. If an entry is missing, or
        /// is not a CaldelioOutputDevice, the as cast gives null and the next assignment throws
        /// NullReferenceException.
        /// </summary>
        public AGB600ExtendedPoint(string name, MapSecurityPanel panel):
            base (name, panel)
        {
            CaldelioOutputDevice alarmStrobe = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                                           as CaldelioOutputDevice;
            alarmStrobe.RestPosition = RestPositionTypes.Off;
            alarmStrobe.ActivationSeconds = 3;
            alarmStrobe.WalktestCondition = CaldelioOutputPatternTypes.None;
            alarmStrobe.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            alarmStrobe.ResetCondition = CaldelioOutputPatternTypes.None;
            alarmStrobe.SelftestCondition = CaldelioOutputPatternTypes.None;
            alarmStrobe.InternalArmedCondition = CaldelioOutputPatternTypes.ShortTime;
            alarmStrobe.ExternalArmedCondition = CaldelioOutputPatternTypes.ShortTime;
            alarmStrobe.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            alarmStrobe.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            CaldelioOutputDevice tamperSounder = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                           as CaldelioOutputDevice;
            tamperSounder.RestPosition = RestPositionTypes.Off;
            // This is zero, while the FirstOutput preset above uses 3.
            tamperSounder.ActivationSeconds = 0;
            tamperSounder.WalktestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ResetCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.SelftestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.InternalAlarmCondition = CaldelioOutputPatternTypes.Steady;
            tamperSounder.ExternalAlarmCondition = CaldelioOutputPatternTypes.Steady;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Lists Intrusion, Tamper, FirstOutput and SecondOutput in that order. These cover both
        /// output types the constructor looks up, and no ThirdOutput is declared.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
        }

        #endregion
    }
}
