/*
 * Defines the DU162 extended point, which holds an intrusion input, a tamper input and the second
 * and third outputs but no FirstOutput. It asks for a reset command on its intrusion input. Its
 * name-and-panel constructor presets both outputs after the base constructor returns, each resting
 * Off with zero activation seconds. SecondOutput is Steady in walk test and maintenance, and
 * ThirdOutput is Steady only on an external alarm.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This type does not implement ISupportsIC400.
    /// </summary>
    public class DU162ExtendedPoint : ExtendedPoint
    {

        #region properties

        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.DU162; }
        }

        /// <summary>
        /// The value is fixed at true with no setter. XmlIgnore keeps it out of XML serialization,
        /// and it is shown at the Engineering browsable level.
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
        /// class DU162 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected DU162ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// Both lookups read DeviceListPP and must follow base(name, panel). If an entry is
        /// missing, or is not a CaldelioOutputDevice, the as cast gives null and the next
        /// assignment throws NullReferenceException.
        /// </summary>
        public DU162ExtendedPoint(string name, MapSecurityPanel panel):
            base (name, panel)
        {
            // The lookup uses SecondOutput rather than FirstOutput, since SetContainedDeviceTypes
            // below does not list FirstOutput for this type.
            CaldelioOutputDevice strobe = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                           as CaldelioOutputDevice;
            strobe.RestPosition = RestPositionTypes.Off;
            strobe.ActivationSeconds = 0;
            strobe.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            strobe.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            strobe.ResetCondition = CaldelioOutputPatternTypes.None;
            strobe.SelftestCondition = CaldelioOutputPatternTypes.None;
            strobe.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            strobe.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            strobe.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            strobe.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // Like the tamper outputs of DR569 and DS935, this rests Off, has zero activation and
            // is Steady only on an external alarm.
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
        /// Leaves out FirstOutput, giving four types in the order Intrusion, Tamper, SecondOutput,
        /// ThirdOutput.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.ThirdOutput);

        }
        #endregion
    }
}
