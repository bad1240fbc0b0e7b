/*
 * Restricts a CALDELIO point port by adding GlassBreakDevice to its allowed device types in both
 * constructors.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CALDELIO point port that accepts only GlassBreakDevice.
    /// </summary>
    public class GlassBreakPort : CALDELIOPointPort
    {
        #region Constructors

        protected GlassBreakPort() : base()
        {
            // The protected parameterless constructor registers the same type, so instances built
            // without port details keep the restriction.
            m_AllowedDevicesList.Add(typeof(GlassBreakDevice));
        }

        public GlassBreakPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
            m_AllowedDevicesList.Add(typeof(GlassBreakDevice));
        }

        #endregion
    }
}
