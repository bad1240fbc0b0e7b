using log4net;
using NHibernate;


namespace Ixdalin.VALMEMEX.Persistence
{
    public sealed class NHibernateSessionManager
    {
        #region Thread-safe, lazy Singleton

        /// <summary>
        /// This is a thread-safe, lazy singleton.
        /// </summary>
        public static NHibernateSessionManager Instance
        {
            get
            {
                return Nested.nHibernateSessionManager;
            }
        }
        /// <summary>
        /// The static constructor keeps the type from being marked beforefieldinit, so the manager
        /// and its session factory are built only on first access to Instance.
        /// </summary>
        class Nested
        {
            static Nested() { }
            internal static readonly

            NHibernateSessionManager nHibernateSessionManager =
            new NHibernateSessionManager();
        }

        #endregion

        private ISessionFactory m_SessionFactory;

        /// <summary>
        /// Initializes the NHibernate session factory upon instantiation.
        /// </summary>
        private NHibernateSessionManager()
        {
            // Configure reads the NHibernate settings and mappings; a bad configuration throws
            // here, on first use of Instance, and the type initializer fails for the rest of the
            // process.
            m_SessionFactory = new NHibernate.Cfg.Configuration().Configure().BuildSessionFactory();
        }

        /// <summary>
        /// Opens a new session that uses the given interceptor.
        /// </summary>
        public ISession GetNewSession(IInterceptor interceptor)
        {
            // The caller owns the returned session and must dispose it; the interceptor applies to
            // this session only.
            return m_SessionFactory.OpenSession(interceptor);
        }

        /// <summary>
        /// Opens a new session.
        /// </summary>
        public ISession GetNewSession()
        {
            return m_SessionFactory.OpenSession();
        }
    }
}
