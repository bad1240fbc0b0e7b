/*
 * Creates an output function whose class is chosen by scope and passes the function type to its
 * constructor unchanged. Make is static, so callers use it without the singleton Instance.
 */
using System;
using System.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    public sealed class OutputFunctionFactory
    {
        #region Field Declarations

        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Created once by the static field initializer; Instance returns this same object.
        /// </summary>
        private static volatile OutputFunctionFactory m_Instance = new OutputFunctionFactory();
        
        private static object m_SyncObject = new Object();
        #endregion

        #region Constructor
        private OutputFunctionFactory() { }
        #endregion

        #region Properties
        public static OutputFunctionFactory Instance
        {
            get { return m_Instance; }
        }
        #endregion
        
        #region Public Methods
        public static OutputFunction Make(OutputFunctionType type, OutputFunctionScopeTypes scope)
        {
            if (m_Logger.IsDebugEnabled)
                m_Logger.DebugFormat("Creating OutputFunction for {0} with scope {1}", type, scope);


            // Each scope maps to one class. For example, AreaWide yields an
            // AreaWideOutputFunction, whose Scope property reports AreaWide again.
            switch (scope)
            {
                case OutputFunctionScopeTypes.PanelWide:
                    return new PanelWideOutputFunction(type);
                case OutputFunctionScopeTypes.KeypadSpecific:
                    return new KeypadSpecificOutputFunction(type);
                case OutputFunctionScopeTypes.AreaWide:
                    return new AreaWideOutputFunction(type);
                case OutputFunctionScopeTypes.DeviceSpecific:                                             
                    return new DeviceSpecificOutputFunction(type);
                case OutputFunctionScopeTypes.InternalProgramSpecific:
                    return new IPSpecificOutputFunction(type);
                case OutputFunctionScopeTypes.UserSpecific:
                    return new UserSpecificOutputFunction(type);
   
                default:
                    // Any scope not listed above, including an undefined enum value, throws
                    // InvalidOperationException.
                    throw new InvalidOperationException("No output function of this type defined");
            }
        }
        #endregion
    }
}
