/*
 * Packages a configuration path and a success flag as event data, fixed at construction and
 * exposed only through getters.
 */
using System;
using System.Windows.Forms;
using System.Deployment.Application;

namespace Ixdalin.VALMEMEX.Win.UI {
    #region EVENT ARGUMENTS

    public class ConfigReceivedEventArgs : EventArgs {
        private String m_ConfigPath;
        private Boolean m_Success;
        /// <summary>
        /// Keeps both arguments as given, with no checks, so a null path passes through.
        /// </summary>
        public ConfigReceivedEventArgs(String configPath, Boolean success) {
            m_ConfigPath = configPath;
            m_Success = success;
        }
        public String ConfigPath {
            get {
                return m_ConfigPath;
            }
        }
        public Boolean Success {
            get {
                return m_Success;
            }
        }
    }

    #endregion EVENT ARGUMENTS
}
