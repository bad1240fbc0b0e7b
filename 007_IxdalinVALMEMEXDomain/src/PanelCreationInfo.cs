using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain {
    /// <summary>
    /// Contains information about creation of system database
    /// </summary>
    public class PanelCreationInfo {
        /// <summary>
        /// Held in UTC; the CreationDate property converts to and from local time at the boundary.
        /// </summary>
        private DateTime m_CreationDate;
        /// <summary>
        /// Stored as text so it persists as a plain string; the property parses it back into a
        /// Version.
        /// </summary>
        private string m_ApplicationVersion;
        private string m_DatabaseRevision;

        /// <summary>
        /// Standard Constructor for NHibernate and XML Serializing
        /// </summary>
        protected PanelCreationInfo() {
        }

        /// <summary>
        /// Initializes PanelCreationInfo with Application version and Database revision
        /// </summary>
        /// <param name="applicationVersion"> Version of Application at creation time </param>
        /// <param name="databaseRevision"> Database revision associated with panel being populated with PanelCreationInfo</param>
        public PanelCreationInfo(Version applicationVersion, string databaseRevision) {
            // Stamped in UTC at construction, so each new instance records the moment it was made.
            m_CreationDate = DateTime.UtcNow;
            // A null version leaves the field null, and ApplicationVersion's getter then throws
            // when it builds a Version from it.
            if (applicationVersion != null) {
                m_ApplicationVersion = applicationVersion.ToString();
            }
            m_DatabaseRevision = databaseRevision;
        }

        /// <summary>
        /// Panel creation date provided in Local Time
        /// </summary>
        public DateTime CreationDate {
            get {
                // A value stored as UTC 10:00 reads back as 12:00 on a machine at UTC+2.
                return m_CreationDate.ToLocalTime();
            }
            set {
                // A value whose Kind is Utc passes through unchanged; a Local or Unspecified value
                // is treated as local and shifted.
                m_CreationDate = value.ToUniversalTime();
            }
        }

        /// <summary>
        /// Application Version at the time of panel creation
        /// </summary>
        public Version ApplicationVersion {
            get {
                // A new Version is parsed on every read, so changing the returned object does not
                // change the stored value.
                return new Version(m_ApplicationVersion);
            }
            set {
                // A null value throws NullReferenceException here.
                m_ApplicationVersion = value.ToString();
            }
        }

        /// <summary>
        /// revision of Database used
        /// </summary>
        public string DatabaseRevision {
            get {
                return m_DatabaseRevision;
            }
            set {
                m_DatabaseRevision = value;
            }
        }

        ///<inheritdoc/>
        public override string ToString() {
            // Prints the raw UTC field rather than CreationDate, which is why the text is labelled
            // UTC.
            return string.Format("App: {0}; Db: {1}; Created {2} UTC", m_ApplicationVersion, m_DatabaseRevision, m_CreationDate);
        }
    }
}
