/*
 * Configures an NMC20 extended point. SetContainedDeviceTypes names intrusion, tamper and three
 * outputs. The public constructor first runs the base constructor, then finds each output in
 * DeviceListPP by its ContainedDeviceType and sets its rest position, its activation seconds and
 * an output pattern for every condition. ExtendedPointType reports NMC20.
 * IntrusionPointNeedsResetCommand is overridden to return true and is left out of XML
 * serialization. The protected constructor applies none of these output defaults.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical device for NMC-2.0 specifics.
    /// </summary>
    public class NMC20ExtendedPoint : ExtendedPoint
    {
        #region protected constructors

        /// <summary>
        /// Meant for completing an existing object.
        /// </summary>
        protected NMC20ExtendedPoint()
		{
        }

        #endregion

        #region public constructors

        /// <summary>
        /// Opens the extended point.
        /// </summary>
        /// <param name="name">The name of the extended type point.</param>
        /// <param name="panel">The SecurityPanel to open.</param>
        public NMC20ExtendedPoint(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
            // The first output rests off, has 3 activation seconds and uses ShortTime for two
            // conditions, reset and external arming. Internal arming, the alarms, walktest,
            // maintenance and self-test stay None. If the lookup finds no FirstOutput, or finds
            // one that is not a CaldelioOutputDevice, the as-cast yields null and the next line
            // throws NullReferenceException.
            CaldelioOutputDevice caldelioOP1 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput) as CaldelioOutputDevice;
            caldelioOP1.RestPosition = RestPositionTypes.Off;
            caldelioOP1.ActivationSeconds = 3;
            caldelioOP1.WalktestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.ResetCondition = CaldelioOutputPatternTypes.ShortTime;
            caldelioOP1.SelftestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.ExternalArmedCondition = CaldelioOutputPatternTypes.ShortTime;
            caldelioOP1.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // The second output also has 3 activation seconds but reacts only to an external
            // alarm, with ShortTime. This splits the outputs into one that signals external arming
            // and reset and one that signals external alarm.
            CaldelioOutputDevice caldelioOP2 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput) as CaldelioOutputDevice;
            caldelioOP2.RestPosition = RestPositionTypes.Off;
            caldelioOP2.ActivationSeconds = 3;
            caldelioOP2.WalktestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ResetCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.SelftestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ExternalAlarmCondition = CaldelioOutputPatternTypes.ShortTime;

            // The third output has 0 activation seconds and shows Steady only during walktest and
            // maintenance.
            CaldelioOutputDevice caldelioOP3 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput) as CaldelioOutputDevice;
            caldelioOP3.RestPosition = RestPositionTypes.Off;
            caldelioOP3.ActivationSeconds = 0;
            caldelioOP3.WalktestCondition = CaldelioOutputPatternTypes.Steady;
            caldelioOP3.MaintenanceCondition = CaldelioOutputPatternTypes.Steady;
            caldelioOP3.ResetCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.SelftestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            caldelioOP3.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;
        }

        #endregion

        #region Overrides of ExtendedPoint

        /// <summary>
        /// Creates the contained device types list.
        /// </summary>
        protected override void SetContainedDeviceTypes()
		{
			// The constructor looks up FirstOutput, SecondOutput and ThirdOutput, and all three
			// are listed here. Any output the constructor configures must stay in this list.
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
			get { return ExtendedPointTypes.NMC20; }
		}

        /// <summary>
        /// Gets a value indicating whether [point needs a command to reset the intrusion flag].
        /// </summary>
        /// <value><c>true</c> if [point needs reset command]; otherwise, <c>false</c>.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public override bool IntrusionPointNeedsResetCommand
        {
            // The value is constant for every NMC20 point. Because of XmlIgnore it is not written
            // into serialized XML, so reading back a file cannot change it.
            get { return true; }
        }

        #endregion
    }
}
