/*
 * Restricts a CALDELIO point port by adding CodedArmingDevice to its allowed device types in both
 * constructors.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CALDELIO point port that accepts only CodedArmingDevice.
    /// </summary>
    public class CodedArmingPort : CALDELIOPointPort
    {
        #region Constructors

        protected CodedArmingPort() : base()
        {
            // The protected parameterless constructor registers the same type, so instances built
            // without port details keep the restriction.
            m_AllowedDevicesList.Add(typeof(CodedArmingDevice));
        }

        public CodedArmingPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
            m_AllowedDevicesList.Add(typeof(CodedArmingDevice));
        }

        #endregion
    }
}
