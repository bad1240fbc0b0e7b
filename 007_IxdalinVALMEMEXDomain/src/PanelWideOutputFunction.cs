using System.Xml.Serialization;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Output function with no source selection; it needs only its scope.
    /// </summary>
    public class PanelWideOutputFunction : OutputFunction
    {
        #region XML Serialization Constructor
        /// <summary>
        /// Empty constructor needed by the XML Serializer.
        /// </summary>
        /// 
        protected PanelWideOutputFunction() { }

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of PanelWideOutputFunction with a unique GUID.
        /// </summary>
        /// 
        public PanelWideOutputFunction(OutputFunctionType type) : base(type) { }
        #endregion

        #region Promote Public Members
        public override OutputFunctionScopeTypes Scope
        {
            get { return OutputFunctionScopeTypes.PanelWide; }
        }
        #endregion
    }
}
