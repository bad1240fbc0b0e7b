using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A snapshot of a panel's lock state, built from a lock or unlock response; it has no setters.
    /// </summary>
    public class PanelLockInfo
    {
        private ValmemexOperator m_LockedByOperator;
        private string m_LockedByMachine;
        private Guid m_LockGuid;
        private DateTime m_LockTimestamp;
        private DateTime m_ServerTimestamp;

        /// <summary>
        /// Standard constructor for NHibernate
        /// </summary>
        protected PanelLockInfo()
        {
        }

        /// <summary>
        /// Instantiates an object with all properties
        /// </summary>
        /// <param name="lockOperator">the operator that locked it, null if unlocked</param>
        /// <param name="lockMachine">the machine that operator was logged in at, null if unlocked</param>
        /// <param name="lockGuid">The session GUID for the lock</param>
        /// <param name="lockTimestamp">client timestamp on lock of unlock</param>
        /// <param name="serverTimestamp">Server UTC timestamp on response message</param>
        public PanelLockInfo(ValmemexOperator lockOperator, string lockMachine, Guid lockGuid, DateTime lockTimestamp, DateTime serverTimestamp)
        {
            m_LockedByOperator = lockOperator;
            m_LockedByMachine = lockMachine;
            m_LockGuid = lockGuid;
            m_LockTimestamp = lockTimestamp;
            m_ServerTimestamp = serverTimestamp;
        }

        /// <summary>
        /// Getter for the operator that currently has the panel locked
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public virtual ValmemexOperator LockedByOperator
        {
            get { return m_LockedByOperator; }
        }

        /// <summary>
        /// Getter for the client machine that the lock was established from
        /// </summary>
        public virtual string LockedByMachine
        {
            get { return m_LockedByMachine; }
        }

        /// <summary>
        /// Returns client session GUID that the lock was established from.
        /// </summary>
        public virtual Guid LockGuid
        {
            get { return m_LockGuid; }
        }

        /// <summary>
        /// Getter for the timestamp of the lock or unlock action
        /// </summary>
        public virtual DateTime LockTimestamp
        {
            get { return m_LockTimestamp; }
        }

        /// <summary>
        /// Returns timestamp from the server for the last lock message response.
        /// </summary>
        public virtual DateTime ServerTimestamp
        {
            get { return m_ServerTimestamp; }
        }

        /// <summary>
        /// Returns true if client session GUID matches lock session GUID and the last lock or unlock attempt was less than <see cref="MapSecurityPanel.LockTimeout"/> ago
        /// </summary>
        public virtual bool IsPanelLocked
        {
            // Own session always counts as locked. Another session's lock counts only within
            // LockTimeout after LockTimestamp as measured against ServerTimestamp. With a 5 minute
            // timeout, a lock at 10:00 compared to server time 10:04 is locked, and compared to
            // 10:06 is free.
            get { return LockGuid == ValmemexSession.SessionGuid || (LockGuid != Guid.Empty && LockTimestamp.Add(MapSecurityPanel.LockTimeout) > ServerTimestamp); }
        }

        /// <summary>
        /// Returns true if client session GUID matches lock session GUID
        /// </summary>
        public virtual bool IsPanelLockedByMe
        {
            // Also true when both GUIDs are Guid.Empty, because only equality is checked.
            get { return LockGuid == ValmemexSession.SessionGuid; }
        }

        /// <summary>
        /// Returns true if client session GUID doesn't match lock session GUID
        /// </summary>
        public virtual bool IsPanelLockedByOther
        {
            // Locked, but under a GUID other than this session's.
            get { return (IsPanelLocked && !IsPanelLockedByMe); }
        }

        /// <summary>
        /// Returns true if there was a previous lock (by another client session GUID).  
        /// </summary>
        /// <remarks>
        /// 1) This should only be checked when lock request fails, otherwise there is no lock at all.
        /// 2) This can return true even when a second lock request succeeds and unlock request succeeds.
        /// 3) Client doesn't strictly know when panel actually unlocks, just that it's available after the timeout passes.
        /// </remarks>
        public virtual bool WasPanelUnlocked
        {
            // True when a previous holder is still recorded but its lock is no longer in force,
            // for example after the timeout has run out.
            get { return !IsPanelLocked && LockedByOperator != null && !string.IsNullOrEmpty(LockedByMachine); }
        }

        /// <summary>
        /// Formats the holder as login@machine, or returns an empty string when either part is
        /// missing.
        /// </summary>
        public virtual string LockedBy {
            get {
                // The null check prevents LockedByOperator.LoginName from throwing in the Format
                // call below.
                if (LockedByOperator == null || LockedByMachine == null) {
                    return string.Empty;
                }
                else {
                    return string.Format("{0}@{1}", LockedByOperator.LoginName, LockedByMachine);
                }
            }
        }

        /// <summary>
        /// Returns a string representation of the object.  For debugging only!
        /// </summary>
        public override string ToString()
        {
            if (LockedByOperator != null)
            {
                // LockedByMachine may be null here, and Format then prints it as empty.
                return string.Format("{0} by {1}@{2} (ServerTime: {3})", LockTimestamp, LockedByOperator.LoginName, LockedByMachine, ServerTimestamp);
            }
            else
            {
                return "No lock";
            }
        }
    }
}
