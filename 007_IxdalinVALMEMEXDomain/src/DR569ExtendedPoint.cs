/*
 * Defines the DR569 extended point, which holds an intrusion input, a tamper input and a first and
 * second output. It asks for a reset command on its intrusion input. Its name-and-panel
 * constructor presets both outputs after the base constructor returns, each with zero activation
 * seconds. FirstOutput rests On and is Steady in walk test, maintenance and both armed states.
 * SecondOutput also rests On but is Steady only on an external alarm, so an internal alarm leaves
 * it at None.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Implements ISupportsIC400 alongside ExtendedPoint.
    /// </summary>
    public class DR569ExtendedPoint : ExtendedPoint, ISupportsIC400
    {

        #region properties

        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.DR569; }
        }

        /// <summary>
        /// The value is fixed at true with no setter, and XmlIgnore keeps it out of XML
        /// serialization, so stored configuration cannot alter it.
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
        /// class DR569 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected DR569ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// Both outputs are fetched from DeviceListPP, which is why this runs after base(name,
        /// panel). A missing FirstOutput or SecondOutput entry, or one of another class, makes the
        /// as cast null, and the following assignment then throws NullReferenceException.
        /// </summary>
        public DR569ExtendedPoint(string name, MapSecurityPanel panel):
            base (name, panel)
        {
            CaldelioOutputDevice combinedAlarmOutput = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                                           as CaldelioOutputDevice;
            combinedAlarmOutput.RestPosition = RestPositionTypes.On;
            // Both outputs of this point use zero activation seconds.
            combinedAlarmOutput.ActivationSeconds = 0;
            combinedAlarmOutput.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            combinedAlarmOutput.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            combinedAlarmOutput.ResetCondition = CaldelioOutputPatternTypes.None;
            combinedAlarmOutput.SelftestCondition = CaldelioOutputPatternTypes.None;
            combinedAlarmOutput.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            combinedAlarmOutput.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            combinedAlarmOutput.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            combinedAlarmOutput.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            CaldelioOutputDevice tamperSounder = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                           as CaldelioOutputDevice;
            tamperSounder.RestPosition = RestPositionTypes.On;
            tamperSounder.ActivationSeconds = 0;
            tamperSounder.WalktestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ResetCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.SelftestCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            // The internal alarm stays None while the external alarm is Steady. This differs from
            // the AGB600 tamper sounder, which is Steady on both alarm conditions.
            tamperSounder.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            tamperSounder.ExternalAlarmCondition = CaldelioOutputPatternTypes.Steady;
        }

        #endregion

        #region overrides

        /// <summary>
        /// These are the same four types, in the same order, as AGB600ExtendedPoint declares.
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
