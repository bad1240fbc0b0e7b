/*
 * Declares a CALDELIO output port that adds no members of its own. Its public constructor passes
 * the port name, type, static identifier and position unchanged to the OutputPort constructor.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Output port type for CALDELIO, built entirely on OutputPort.
    /// </summary>
    public class CALDELIOOutputPort : OutputPort
    {
        #region Constructors



        protected CALDELIOOutputPort() { }
        public CALDELIOOutputPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition) { }

        #endregion Constructors

        #region Properties



        #endregion Properties

        #region Methods



        #endregion Methods
    }
}
