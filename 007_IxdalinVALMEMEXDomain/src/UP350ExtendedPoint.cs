/*
 * Configures a UP350 extended point. Its contained devices are intrusion, tamper, and the second
 * and third outputs; there is no first output. The public constructor runs the base constructor,
 * then looks up only those two outputs in DeviceListPP and sets their rest position, activation
 * seconds and per-condition patterns. ExtendedPointType reports UP350. The protected constructor
 * leaves the outputs untouched.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical device for UP-350-Point specifics.
    /// </summary>
    public class UP350ExtendedPoint : ExtendedPoint
    {
        #region protected constructors

        /// <summary>
        /// Meant for completing an existing object.
        /// </summary>
        protected UP350ExtendedPoint()
        {
        }

        #endregion

        #region public constructors

        /// <summary>
        /// Opens the extended point.
        /// </summary>
        /// <param name="name">The name of the extended type point.</param>
        /// <param name="panel">The SecurityPanel to open.</param>
        public UP350ExtendedPoint(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // Second Output
            CaldelioOutputDevice caldelioOP2 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput) as CaldelioOutputDevice;
            // The second output rests off with 0 activation seconds and shows Steady during both
            // internal and external arming; all other conditions are None. The preceding as-cast
            // yields null if no matching CaldelioOutputDevice exists, and this line would then
            // throw NullReferenceException.
            caldelioOP2.RestPosition = RestPositionTypes.Off;
            caldelioOP2.ActivationSeconds = 0;
            caldelioOP2.WalktestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.MaintenanceCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ResetCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.SelftestCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.InternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            caldelioOP2.ExternalArmedCondition = CaldelioOutputPatternTypes.Steady;
            caldelioOP2.InternalAlarmCondition = CaldelioOutputPatternTypes.None;
            caldelioOP2.ExternalAlarmCondition = CaldelioOutputPatternTypes.None;

            // Third Output
            CaldelioOutputDevice caldelioOP3 = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput) as CaldelioOutputDevice;
            // The third output has 0 activation seconds and shows Steady only during walktest and
            // maintenance. The same null rule applies to the lookup above.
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
            // FirstOutput is not added here, and the constructor accordingly configures only
            // SecondOutput and ThirdOutput. Adding a first output to this list also calls for
            // settings for it in the constructor.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Tamper);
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
            // Constant type tag for this subclass.
            get { return ExtendedPointTypes.UP350; }
        }

        #endregion
    }
}
