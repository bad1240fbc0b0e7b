/*
 * Carries a status type and a message text to StatusChanged subscribers. PanelImporter passes
 * resource-style keys such as "StatusDecryptingAndUnpacking" as the message, and GetStatusColor
 * maps the type to a display colour.
 */
using System;
using System.Drawing;

namespace Ixdalin.VALMEMEX.Application
{
    /// <summary>
    /// Arguments for an StatusChanged Event - pass up the message and message type.
    /// </summary>
    public class StatusChangedEventArgs : System.EventArgs
    {
        #region Fields
        private StatusTypes m_StatusType;
        private string m_Message;
        #endregion

        #region Constructor
        public StatusChangedEventArgs(StatusTypes statusType, string message)
        {
            m_StatusType = statusType;
            m_Message = message;
        }
        #endregion

        #region Properties
        public StatusTypes StatusType { get { return m_StatusType; } }
        public string Message { get { return m_Message; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Info gives black, Warning gives blue and Failure gives red. Any other StatusTypes value
        /// keeps the initial Black.
        /// </summary>
        public Color GetStatusColor()
        {
            Color returnColor = Color.Black;
            switch (m_StatusType)
            {
                case StatusTypes.Info:
                    returnColor = Color.Black;
                    break;
                case StatusTypes.Warning:
                    returnColor = Color.Blue;
                    break;
                case StatusTypes.Failure:
                    returnColor = Color.Red;
                    break;
            }
            return returnColor;
        }
        #endregion

    }
}
