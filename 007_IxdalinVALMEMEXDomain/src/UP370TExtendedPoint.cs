/*
 * Configures a UP370T extended point. SetContainedDeviceTypes names intrusion, tamper and three
 * outputs. The public constructor runs the base constructor, then finds each output in
 * DeviceListPP by ContainedDeviceType and assigns its rest position, activation seconds and an
 * output pattern for each condition. ExtendedPointType reports UP370T.
 * IntrusionPointNeedsResetCommand is overridden to true and excluded from XML serialization. The
 * protected constructor applies none of the output defaults.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical device for UP-370-T-Point specifics.
    /// </summary>
    public class UP370TExtendedPoint : ExtendedPoint
    {
        #region protected constructors

        /// <summary>
        /// Meant for completing an existing object.
        /// </summary>
        protected UP370TExtendedPoint()
        {
        }

        #endregion

        #region public constructors

        /// <summary>
        /// Opens the extended point.
        /// </summary>
        /// <param name="name">The name of the extended type point.</param>
        /// <param name="panel">The SecurityPanel to open.</param>
        public UP370TExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // The as-cast yields null if DeviceListPP holds no FirstOutput, or if the match is not
            // a CaldelioOutputDevice. In that case the assignments below throw
            // NullReferenceException.
            CaldelioOutputDevice caldelioOP1 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput) as CaldelioOutputDevice;
            // The first output is the only output of this point that rests on instead of off.
            caldelioOP1.RestPosition = RestPositionTypes.On;
            caldelioOP1.ActivationSeconds = 0;
            caldelioOP1.WalktestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.ResetCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.SelftestCondition = CaldelioOutputPatternTypes.None;
            // The first output reacts with Steady during internal and external arming. Its other
            // conditions are None, and it has 0 activation seconds.
            caldelioOP1.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            caldelioOP1.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            caldelioOP1.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // The second output rests off and shows Steady only during walktest and maintenance,
            // with 0 activation seconds.
            CaldelioOutputDevice caldelioOP2 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput) as CaldelioOutputDevice;
            caldelioOP2.RestPosition = RestPositionTypes.Off;
            caldelioOP2.ActivationSeconds = 0;
            caldelioOP2.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            caldelioOP2.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            caldelioOP2.ResetCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.SelftestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // The third output rests off with 0 activation seconds. Of its ten settings, it reacts
            // only to an external alarm.
            CaldelioOutputDevice caldelioOP3 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput) as CaldelioOutputDevice;
            caldelioOP3.RestPosition = RestPositionTypes.Off;
            caldelioOP3.ActivationSeconds = 0;
            caldelioOP3.WalktestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.ResetCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.SelftestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            // This is the third output's only non-None condition: Steady on external alarm.
            caldelioOP3.ExternalAlarmCondition = CaldelioOutputPatternTypes.Steady;
        }

        #endregion

        #region Overrides of ExtendedPoint

        /// <summary>
        /// Creates the contained device types list.
        /// </summary>
        protected override void SetContainedDeviceTypes()
        {
            // The three outputs listed here match the three lookups in the constructor. Each
            // output the constructor configures must stay in this list.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.FirstOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.SecondOutput);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.ThirdOutput);
        }

        #endregion

        #region Properties (2) 

        /// <summary>
        /// Gets the type of the extended point.
        /// </summary>
        /// <value>The type of the extended point read only.</value>
        public override ExtendedPointTypes ExtendedPointType
        {
            // Constant type tag for this subclass.
            get { return ExtendedPointTypes.UP370T; }
        }

        /// <summary>
        /// Gets a value indicating whether [point needs a command to reset the intrusion flag].
        /// </summary>
        /// <value><c>true</c> if [point needs reset command]; otherwise, <c>false</c>.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public override bool IntrusionPointNeedsResetCommand
        {
            // The value is true for every UP370T point. XmlIgnore keeps it out of serialized XML,
            // so the constant is the only source of the value.
            get { return true; }
        }

        #endregion
    }
}
