/*
 * Carries a version mismatch out of the import code. The base message holds the text for logs,
 * while MessageKey and Version let a caller choose its own wording and report the version the
 * import file carries.
 */
using System;

namespace Ixdalin.VALMEMEX.Application
{
    /// <summary>
    /// Exception when two VALMEMEX versions are incompatible.
    /// </summary>
    public class IncompatibleVersionException : Exception
    {
        #region Constructors

        /// <summary>
        /// logMessage is passed straight to Exception.Message. messageKey and version are stored
        /// unchanged and are exposed read-only, because neither property has a setter.
        /// </summary>
        public IncompatibleVersionException(string logMessage, string messageKey, Version version)
            : base(logMessage)
        {
            m_MessageKey = messageKey;
            m_Version = version;
        }

        #endregion

        #region Properties
        public string MessageKey
        {
            get
            {
                return m_MessageKey;
            }
        }
        public Version Version
        {
            get
            {
                return m_Version;
            }
        }
        #endregion

        #region Helpers
        private string m_MessageKey;
        private Version m_Version;
        #endregion

    }
}
