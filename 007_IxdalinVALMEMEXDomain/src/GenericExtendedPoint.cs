/*
 * Defines an extended point with no specific type: it reports Undefined as its extended point
 * type, declares Intrusion as its contained device type, and always reports that its intrusion
 * point needs a reset command.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class GenericExtendedPoint : ExtendedPoint, ISupportsIC400
    {
        #region Constructor

        protected GenericExtendedPoint() { }

        public GenericExtendedPoint(string name, MapSecurityPanel panel) : base(name, panel) { }

        /// <summary>  Sets the contained device(s) </summary>
        protected override void SetContainedDeviceTypes()
        {
            // Adds to the base class list rather than replacing it; Intrusion is the only type
            // this override adds.
            m_ContainedDeviceTypeList.Add(ContainedDeviceTypes.Intrusion);
        }

        #endregion

        #region ExtendedPointType  Property

        public override ExtendedPointTypes ExtendedPointType
        {
            get { return ExtendedPointTypes.Undefined; }
        }

        #endregion

        #region IntrusionPointNeedsResetCommand

        /// <summary>
        /// The value is fixed at true, and XmlIgnore keeps it out of XML serialization; it is
        /// marked for the Engineering browsable level.
        /// </summary>
        [XmlIgnore, BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool IntrusionPointNeedsResetCommand
        {
            get { return true; }
        }

        #endregion
    }
}
