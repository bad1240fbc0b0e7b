/*
 * Defines the EV669 extended point, which holds an intrusion input, a tamper input and the first
 * and second outputs. It implements ISupportsIC400 and keeps the inherited
 * IntrusionPointNeedsResetCommand. Its name-and-panel constructor presets both outputs after the
 * base constructor returns. FirstOutput rests Off and is Steady in walk test and maintenance, and
 * SecondOutput rests Off and is Steady when armed internally or externally, both with zero
 * activation seconds.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class EV669ExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        /// <summary>
        /// Returns the type of point this class instance represents
        /// </summary>
        public override ExtendedPointTypes ExtendedPointType
        {
            // This returns the same constant for every instance.
            get { return ExtendedPointTypes.EV669; }
        }

        #region constructor

        /// <summary>
        /// class EV669 extended point constructor required for usage as a safe generic value type.
        /// </summary>
        protected EV669ExtendedPoint()
            : base()
        {
        }

        /// <summary>
        /// Every value set below matches EV666ExtendedPoint output for output. Both lookups need
        /// their entries in DeviceListPP after base(name, panel); a missing or
        /// non-CaldelioOutputDevice entry makes the as cast null, and the next assignment throws
        /// NullReferenceException.
        /// </summary>
        public EV669ExtendedPoint(string name, MapSecurityPanel panel):
            base (name, panel)
        {
            CaldelioOutputDevice strobe = DeviceListPP.Find(d => d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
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

            // Like the EV666 tamper sounder, this output is Steady in both armed states and None
            // on alarm.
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

        #endregion

        #region overrides

        /// <summary>
        /// These are the same four types, in the same order, as EV666ExtendedPoint declares.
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
