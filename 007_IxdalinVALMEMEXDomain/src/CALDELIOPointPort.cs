namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Point port type for CALDELIO, built entirely on PointPort.
    /// </summary>
    public class CALDELIOPointPort : PointPort
    {
        #region Constructors



        protected CALDELIOPointPort() { }
        public CALDELIOPointPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition) { }

        #endregion Constructors



        #region Properties



        #endregion Properties

        #region Methods



        #endregion Methods
    }
}
