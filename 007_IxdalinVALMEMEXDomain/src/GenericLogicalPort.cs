using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents the Generic Logical Port.
    /// <para>
    /// Supported since SAFE 4.00
    /// Supported for MAP 1.0, MAP 2.0
    /// </para>
    /// </summary>
    public class GenericLogicalPort : SingleDevicePort
    {
        /// <summary>
        /// Initializes a new instance of the GenericLogicalPort class.
        /// </summary>
        protected GenericLogicalPort() 
        {
            // The protected constructor repeats the allowed device list so that instances built
            // without arguments accept the same three device types.
            m_AllowedDevicesList.Add(typeof(GenericLogicalDevice));
            m_AllowedDevicesList.Add(typeof(CaldelioNev300PowerDevice));
            m_AllowedDevicesList.Add(typeof(TamperDevice));
        }

        /// <summary>
        /// Initializes a new instance of the GenericLogicalPort class.
        /// </summary>
        /// <param name="portName">Name.</param>
        /// <param name="siType">Static identifier type.</param>
        /// <param name="staticIdentifier">Identifier.</param>
        /// <param name="staticPosition">Identifier position.</param>
        public GenericLogicalPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
            // The port accepts only these device types; any other device type must be added in
            // both constructors to stay consistent.
            m_AllowedDevicesList.Add(typeof(GenericLogicalDevice));
            m_AllowedDevicesList.Add(typeof(CaldelioNev300PowerDevice));
            m_AllowedDevicesList.Add(typeof(TamperDevice));
        }
    }
}
