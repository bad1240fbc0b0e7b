/*
 * Exception that carries a panel's lock details along with the message; both constructors store
 * the given PanelLockInfo, which callers read back through LockInfo, and the second also keeps an
 * inner exception.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PanelLockedException : ApplicationException
    {
        private PanelLockInfo m_PanelLockInfo;

        public PanelLockedException(string message, PanelLockInfo lockInfo) : base(message)
        {
            m_PanelLockInfo = lockInfo;
        }

        public PanelLockedException(string message, PanelLockInfo lockInfo, Exception innerException) : base(message, innerException)
        {
            m_PanelLockInfo = lockInfo;
        }

        public PanelLockInfo LockInfo
        {
            get
            {
                return m_PanelLockInfo;
            }
        }
    }
}
