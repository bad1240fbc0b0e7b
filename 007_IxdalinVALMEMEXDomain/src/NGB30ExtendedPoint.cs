/*
 * Sets up the NGB30 kind of extended point. SetContainedDeviceTypes names five contained devices:
 * intrusion, tamper and three outputs. The public constructor first runs the base constructor,
 * then looks up each of the three outputs in DeviceListPP by its ContainedDeviceType and gives it
 * a fixed rest position, activation time and one output pattern per condition. ExtendedPointType
 * reports NGB30. The protected constructor sets none of these defaults, so an object built through
 * it keeps whatever its outputs already hold.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical device for NGB-3.0 specifics.
    /// </summary>
    public class NGB30ExtendedPoint : ExtendedPoint
    {
        #region protected constructors

        /// <summary>
        /// Meant for completing an existing object.
        /// </summary>
        protected NGB30ExtendedPoint()
		{
        }

        #endregion

        #region public constructors

        /// <summary>
        /// Opens the extended point.
        /// </summary>
        /// <param name="name">The name of the extended type point.</param>
        /// <param name="panel">The SecurityPanel to open.</param>
        public NGB30ExtendedPoint(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
            // The first output rests off, has ActivationSeconds 250 and reacts only to reset,
            // using the ShortTime pattern; every other condition is None. The as-cast gives null
            // if no FirstOutput device is found or the one found is not a CaldelioOutputDevice,
            // and the next assignment would then throw NullReferenceException.
            CaldelioOutputDevice caldelioOP1 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput) as CaldelioOutputDevice;
            caldelioOP1.RestPosition = RestPositionTypes.Off;
            caldelioOP1.ActivationSeconds = 250;
            caldelioOP1.WalktestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.ResetCondition = CaldelioOutputPatternTypes.ShortTime;
            caldelioOP1.SelftestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            caldelioOP1.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // The second output rests off, has 12 activation seconds and reacts only to self-test,
            // again with ShortTime. The same null rule as for the first output applies.
            CaldelioOutputDevice caldelioOP2 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput) as CaldelioOutputDevice;
            caldelioOP2.RestPosition = RestPositionTypes.Off;
            caldelioOP2.ActivationSeconds = 12;
            caldelioOP2.WalktestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ResetCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.SelftestCondition = CaldelioOutputPatternTypes.ShortTime;
            caldelioOP2.InternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ExternalArmedCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // The third output has 0 activation seconds and shows Steady during walktest and
            // maintenance. Its reset, self-test, armed and alarm conditions are all None.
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
        /// The three outputs added here are exactly the three that the constructor looks up by
        /// ContainedDeviceType. Removing one from this list without removing its block in the
        /// constructor leaves that lookup depending on a device type this point no longer declares.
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

        #region Properties (1) 

        /// <summary>
        /// Gets the type of the extended point.
        /// </summary>
        /// <value>The type of the extended point read only.</value>
        public override ExtendedPointTypes ExtendedPointType
		{
			// Fixed type tag for this subclass, whatever state the object is in.
			get { return ExtendedPointTypes.NGB30; }
		}

        #endregion
    }
}
