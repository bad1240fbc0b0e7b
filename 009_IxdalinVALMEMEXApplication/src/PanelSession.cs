using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using log4net;
using NHibernate;
using System.Reflection;

namespace Ixdalin.VALMEMEX.Application
{
    /// <summary>
    /// Manages the global NHibernate Session for the Mapper client.  The Session should be shared for
    /// all persistence operations regarding a panel.  Call Close() when Persistence is not needed,
    /// ie: when closing a panel or creating a new one.
    /// </summary>
    public sealed class PanelSession
    {
        #region Fields

        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly PanelSession m_Instance = new PanelSession();

        private ISession m_PanelSession;

        #endregion

        #region Constructors

        /// <summary>
        /// PanelSession Constructor.
        /// </summary>
        private PanelSession()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Singleton Accessor.
        /// </summary>
        public static PanelSession Instance
        {
            get
            {
                return m_Instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the NHibernate Session.
        /// </summary>
        /// <returns>An NHibernate Session.</returns>
        public ISession GetSession()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Attempting to Get Session");
            }
            if (m_PanelSession == null)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("No session exists. Creating new one.");
                }
                // The interceptor is attached only when the session is created, so any session
                // reused after that keeps the same interceptor.
                m_PanelSession = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor());
            }
            return m_PanelSession;
        }

        /// <summary>
        /// Checks if client can reach database at the moment
        /// </summary>
        /// <returns>If database is reachable </returns>
        public bool CanConnect()
        {
            // Makes up to five attempts, since the post-increment compares 0 through 4 with
            // maxAttempt; only ADOException is retried, and any other exception propagates at
            // once.
            bool isConnectNotExitedSession = true;

            int attemptCount = 0;
            int maxAttempt = 4;
            PanelEventDao dao = new PanelEventDao();

            while (isConnectNotExitedSession && attemptCount++ <= maxAttempt)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Attempt {0} to CheckConnection", attemptCount);
                }

                try
                {
                    // cheapest thing to do - 'Select 1 as Value from DUAL' or equivalent, NOT DB dependent
                    // https://stackoverflow.com/questions/3668506/efficient-sql-test-query-or-validation-query-that-will-work-across-all-or-most
                    dao.GetLastEventForPanel(m_PanelSession, "1", 1, false);
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("Connection successful");
                    }
                    isConnectNotExitedSession = false;
                }
                catch (ADOException adoException)
                {
                    if (m_Logger.IsWarnEnabled)
                    {
                        m_Logger.WarnFormat("Didn't find server: {0}", adoException.Message);
                    }
                }
                catch
                {
                    throw;
                }

            }

            return !isConnectNotExitedSession;

        }

        /// <summary>
        /// Checks the current session for changes.  Primary check for any changes not saved explicitly to the database.
        /// </summary>
        /// <returns>True if there are any changes that have not been saved, false if there are no changes</returns>
        public bool IsDirty()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Checking if Panel is Dirty");
            }
            // A panel that has never been persisted counts as dirty, because none of its data is
            // in the database yet.
            if (ValmemexSession.CurrentPanel == null)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.Debug("No Panel to check - returning false");
                }
                return false;
            }
            if (ValmemexSession.CurrentPanel.PanelPersisted)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.Debug("Panel is Persisted - checking if session is dirty");
                }
                ISession thisSession = GetSession();
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Session dirty state: {0}", thisSession.IsDirty());
                }
                return thisSession.IsDirty();
            }
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.Debug("Panel not persisted - returning true");
            }
            return true;
        }

        /// <summary>
        /// Closes the Session.
        /// </summary>
        public void Close()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Attempting to close PanelSession");
            }

            if (m_PanelSession != null)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Closing PanelSession");
                }
                // Clearing the field makes the next GetSession open a fresh session.
                m_PanelSession.Close();
                m_PanelSession = null;
            }
        }
        #endregion
    }
}
