// A session with one alarm panel: the login on the real-time port, heartbeat and inactivity
// watchdogs, the user and history databases (Rest port) and the panel state query (SSH port).
using System;
using System.Collections.Generic;
using System.Threading;
using Ixdalin.MAP.Communication.Common;

namespace Ixdalin.MAP.Communication.Protocol
{
    /// <summary>
    /// Owns at most one real-time PanelLink and one database PanelLink, both created lazily.
    /// CloseLinks tears down both links together with the watchdog timers. Events are raised on
    /// whichever thread triggers them: the caller, a link callback or a timer.
    /// </summary>
    public class Connection : IDisposable
    {
        public delegate void AuthenticationSuccessfulHandler(object sender, EventArgs e);
        public delegate void AuthenticationFailedHandler(object sender, AuthenticationResponseReceivedEventArgs e);
        public delegate void ConnectionClosedHandler(object sender, EventArgs e);

        /// <summary>
        /// Filled by SetPort. OpenLink needs the RealTime entry and OpenDatabase the Rest entry,
        /// and GetPort throws when one is missing. The SSH port is kept separately in SshPort.
        /// </summary>
        private readonly Dictionary<SocketTypes, int> m_Ports = new Dictionary<SocketTypes, int>();
        /// <summary>
        /// Null means no session; Link throws in that state. OpenLink reuses the link while it is
        /// set.
        /// </summary>
        private PanelLink m_Link;
        /// <summary>
        /// One link shared by the user and history databases, opened on the first OpenDatabase.
        /// </summary>
        private PanelLink m_DatabaseLink;
        private Timer m_HeartbeatTimer;
        private Timer m_InactivityTimer;
        /// <summary>
        /// Set when the watchdogs start and on each HeartbeatAck; the heartbeat timer measures
        /// elapsed time from it.
        /// </summary>
        private DateTime m_LastHeartbeatAck;
        /// <summary>
        /// Kept so that Reconnect can log in again with the same credentials.
        /// </summary>
        private string m_UserId;
        private string m_Passcode;

        public event AuthenticationSuccessfulHandler AuthenticationSuccessful;
        public event AuthenticationFailedHandler AuthenticationFailed;
        public event ConnectionClosedHandler ConnectionClosed;
        /// <summary>The panel ended the session (logout, reboot).</summary>
        public event EventHandler Disconnected;
        /// <summary>The link broke without either side ending the session.</summary>
        public event EventHandler ConnectionLost;
        public event EventHandler HeartbeatSent;
        public event EventHandler HeartbeatAckReceived;
        public event EventHandler HeartbeatTimeout;
        public event EventHandler InactivityTimeout;

        /// <summary>
        /// The socket wrappers get this connection. The real-time socket's ConfigPathReceived keeps
        /// CurrentConfigurationPath up to date.
        /// </summary>
        public Connection()
        {
            RealTimeSocket = new RTSocket(this);
            UserDBSocket = new UserDBSocket(this);
            HistoryDBSocket = new HistoryDBSocket(this);
            RealTimeSocket.ConfigPathReceived += (sender, e) => CurrentConfigurationPath = e.ConfigPath;
        }

        public string Hostname { get; set; }
        public int SshPort { get; set; }
        /// <summary>The panel's host key fingerprint the user accepted; Open refuses a panel that shows another.</summary>
        public string FingerPrint { get; set; }
        /// <summary>
        /// Used both for opening each link and for the login request.
        /// </summary>
        public int ConnectionTimeoutMilliseconds { get; set; } = 30000;
        /// <summary>
        /// A value of zero or less disables the heartbeat timeout check; heartbeats are still sent
        /// if an interval is set.
        /// </summary>
        public int HeartbeatTimeoutMilliseconds { get; set; }
        /// <summary>
        /// A value of zero or less starts no heartbeat timer at all.
        /// </summary>
        public int HeartbeatIntervalMilliseconds { get; set; }
        /// <summary>
        /// A value of zero or less starts no inactivity timer.
        /// </summary>
        public int InactivityTimeoutMilliseconds { get; set; }
        /// <summary>
        /// Becomes true only after a successful Authenticate, and CloseLinks clears it.
        /// </summary>
        public bool IsAuthenticated { get; private set; }
        public string CurrentConfigurationPath { get; set; }

        public RTSocket RealTimeSocket { get; private set; }
        public UserDBSocket UserDBSocket { get; private set; }
        public HistoryDBSocket HistoryDBSocket { get; private set; }

        internal PanelLink Link
        {
            get
            {
                if (m_Link == null)
                    throw new InvalidOperationException("The connection to the panel is not open");
                return m_Link;
            }
        }

        internal PanelLink DatabaseLink
        {
            get
            {
                if (m_DatabaseLink == null)
                    throw new InvalidOperationException("No panel database is open");
                return m_DatabaseLink;
            }
        }

        /// <summary>
        /// Overwrites any earlier port for the same socket type.
        /// </summary>
        public void SetPort(SocketTypes socketType, int port)
        {
            m_Ports[socketType] = port;
        }

        public int GetPort(SocketTypes socketType)
        {
            int port;
            if (!m_Ports.TryGetValue(socketType, out port))
                throw new InvalidOperationException(string.Format("No port is set for the {0} socket", socketType));
            return port;
        }

        /// <summary>
        /// Reuses an already open link, as OpenOnDialup and OpenOnCallback rely on. A null error
        /// code means success and starts the watchdogs. On failure the link stays open with
        /// IsAuthenticated false, and nothing is reported if no AuthenticationFailed handler is
        /// attached.
        /// </summary>
        public void Open(string userId, string passcode)
        {
            OpenLink();
            // The credentials are stored before the request, so Reconnect uses them even after a
            // failed login.
            m_UserId = userId;
            m_Passcode = passcode;
            var error = Link.Request<AuthenticationErrorCodeTypes?>("Authenticate", ConnectionTimeoutMilliseconds, userId, passcode);
            if (error == null)
            {
                IsAuthenticated = true;
                StartWatchdogs();
                if (AuthenticationSuccessful != null)
                    AuthenticationSuccessful(this, EventArgs.Empty);
            }
            else if (AuthenticationFailed != null)
            {
                AuthenticationFailed(this, new AuthenticationResponseReceivedEventArgs { AuthenticationErrorCodeType = error.Value });
            }
        }

        /// <summary>First dial-up contact: offers this phone number in case the panel wants to call back.</summary>
        public void OpenOnDialup(string userId, string passcode, string phoneNumber, string connectionIdentifier)
        {
            // OpenLink opens the link here, so the OpenLink inside Open returns early and the
            // login runs on the same link that carried the offer.
            OpenLink();
            Link.Request("OfferCallbackNumber", ConnectionTimeoutMilliseconds, phoneNumber, connectionIdentifier);
            Open(userId, passcode);
        }

        /// <summary>Answers the panel's call back with the challenge phrase it gave.</summary>
        public void OpenOnCallback(string userId, string passcode, string challengePhrase)
        {
            OpenLink();
            Link.Request("Callback", ConnectionTimeoutMilliseconds, challengePhrase);
            Open(userId, passcode);
        }

        /// <summary>
        /// Does nothing if a link is already open. A new link is accepted only if its fingerprint
        /// equals FingerPrint under an exact string comparison, so a null FingerPrint refuses a
        /// panel that reports one. The exception's Data carries the panel's fingerprint, so a
        /// caller can show it and set FingerPrint before retrying.
        /// </summary>
        private void OpenLink()
        {
            if (m_Link != null)
                return;
            var link = new PanelLink(Hostname, GetPort(SocketTypes.RealTime), ConnectionTimeoutMilliseconds);
            if (link.FingerPrint != FingerPrint)
            {
                link.Dispose();
                var ex = new Exception(string.Format("The panel {0} shows an unknown host key", Hostname));
                ex.Data["PanelFingerPrint"] = link.FingerPrint;
                throw ex;
            }
            link.EventReceived += OnEventReceived;
            // Ignores Lost from a link that is no longer current, for example one that CloseLinks
            // has already cleared, so only the live link raises ConnectionLost.
            link.Lost += (sender, e) => { if (sender == m_Link) OnLinkLost(); };
            m_Link = link;
        }

        /// <summary>
        /// Routes events arriving on the real-time link. HeartbeatAck and Disconnect are handled
        /// here, RPCProgress goes to the user-database socket, and everything else goes to the
        /// real-time socket.
        /// </summary>
        private void OnEventReceived(string name, Newtonsoft.Json.Linq.JToken args)
        {
            if (name == "HeartbeatAck")
            {
                m_LastHeartbeatAck = DateTime.Now;
                if (HeartbeatAckReceived != null)
                    HeartbeatAckReceived(this, EventArgs.Empty);
            }
            else if (name == "Disconnect")
            {
                // The links are closed before Disconnected fires, so handlers already see
                // IsAuthenticated false and may call Reconnect.
                CloseLinks();
                if (Disconnected != null)
                    Disconnected(this, EventArgs.Empty);
            }
            else if (name == "RPCProgress")
            {
                UserDBSocket.Raise(args);
            }
            else
            {
                RealTimeSocket.Raise(name, args);
            }
        }

        private void OnLinkLost()
        {
            CloseLinks();
            if (ConnectionLost != null)
                ConnectionLost(this, EventArgs.Empty);
        }

        /// <summary>
        /// Worked example with interval 5000 and timeout 15000: after an ack at 0 s, ticks at 5, 10
        /// and 15 s send heartbeats. At 20 s the elapsed 20000 ms exceeds 15000, so the links close
        /// and HeartbeatTimeout fires, unless an ack arrived in between.
        /// </summary>
        private void StartWatchdogs()
        {
            m_LastHeartbeatAck = DateTime.Now;
            if (HeartbeatIntervalMilliseconds > 0)
            {
                m_HeartbeatTimer = new Timer(delegate
                {
                    // Reads the field once into a local, since CloseLinks on another thread may
                    // clear it between the check and the Post.
                    var link = m_Link;
                    if (link == null)
                        return;
                    if (HeartbeatTimeoutMilliseconds > 0 && (DateTime.Now - m_LastHeartbeatAck).TotalMilliseconds > HeartbeatTimeoutMilliseconds)
                    {
                        CloseLinks();
                        if (HeartbeatTimeout != null)
                            HeartbeatTimeout(this, EventArgs.Empty);
                        return;
                    }
                    link.Post("Heartbeat");
                    if (HeartbeatSent != null)
                        HeartbeatSent(this, EventArgs.Empty);
                }, null, HeartbeatIntervalMilliseconds, HeartbeatIntervalMilliseconds);
            }
            if (InactivityTimeoutMilliseconds > 0)
            {
                // A one-shot timer that only raises InactivityTimeout while a link is open and
                // does not close the session itself. ResetInactivityWatchdog pushes it back.
                m_InactivityTimer = new Timer(delegate
                {
                    if (m_Link != null && InactivityTimeout != null)
                        InactivityTimeout(this, EventArgs.Empty);
                }, null, InactivityTimeoutMilliseconds, Timeout.Infinite);
            }
        }

        /// <summary>Starts the inactivity time over; the commands the user's work sends call it (not the heartbeat, nor the panel's messages).</summary>
        public void ResetInactivityWatchdog()
        {
            // Change restarts the one-shot count from now; before the watchdogs start, or after
            // CloseLinks, there is no timer and nothing happens.
            if (m_InactivityTimer != null)
                m_InactivityTimer.Change(InactivityTimeoutMilliseconds, Timeout.Infinite);
        }

        /// <summary>Ends the session and logs in again with the same user.</summary>
        public void Reconnect()
        {
            // Sends no Logout and raises no ConnectionClosed. Open then builds a new link, which
            // checks the fingerprint again.
            CloseLinks();
            Open(m_UserId, m_Passcode);
        }

        /// <summary>
        /// The Logout is sent on a best-effort basis, and its errors are ignored so teardown always
        /// runs. ConnectionClosed fires even when no link was open.
        /// </summary>
        public void Close()
        {
            if (m_Link != null)
            {
                try { m_Link.Post("Logout"); } catch (Exception) { }
            }
            CloseLinks();
            if (ConnectionClosed != null)
                ConnectionClosed(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Stops the timers before disposing the links, and disposes the database link before the
        /// real-time link. Each step checks for null, so a second call finds nothing to dispose.
        /// </summary>
        private void CloseLinks()
        {
            IsAuthenticated = false;
            if (m_HeartbeatTimer != null) m_HeartbeatTimer.Dispose();
            if (m_InactivityTimer != null) m_InactivityTimer.Dispose();
            m_HeartbeatTimer = null;
            m_InactivityTimer = null;
            if (m_DatabaseLink != null) m_DatabaseLink.Dispose();
            if (m_Link != null) m_Link.Dispose();
            m_DatabaseLink = null;
            m_Link = null;
        }

        /// <summary>Opens the panel's user database for this owner on the Rest port, locking it for others.</summary>
        public void OpenUserDatabase(string owner, int timeoutMilliseconds)
        {
            // Timeout is set only after the open succeeds; if OpenDatabase throws, the socket
            // keeps its old timeout.
            OpenDatabase("UserDatabase", owner, timeoutMilliseconds);
            UserDBSocket.Timeout = timeoutMilliseconds;
        }

        public void OpenHistoryDatabase(string owner, int timeoutMilliseconds)
        {
            OpenDatabase("HistoryDatabase", owner, timeoutMilliseconds);
            HistoryDBSocket.Timeout = timeoutMilliseconds;
        }

        /// <summary>
        /// Worked example: OpenUserDatabase followed by OpenHistoryDatabase gives one PanelLink,
        /// one Authenticate and two Open requests on it. The connect step uses
        /// ConnectionTimeoutMilliseconds, while the requests use the caller's timeout.
        /// </summary>
        private void OpenDatabase(string database, string owner, int timeoutMilliseconds)
        {
            if (m_DatabaseLink == null)
            {
                m_DatabaseLink = new PanelLink(Hostname, GetPort(SocketTypes.Rest), ConnectionTimeoutMilliseconds);
                // The database socket joins the session the real-time login opened.
                m_DatabaseLink.Request("Authenticate", timeoutMilliseconds, null, null);
            }
            m_DatabaseLink.Request("Open" + database, timeoutMilliseconds, owner);
        }

        /// <summary>
        /// Disposes the shared database link, so any open history database on it is closed as well.
        /// </summary>
        public void CloseUserDatabase()
        {
            if (m_DatabaseLink != null)
            {
                m_DatabaseLink.Dispose();
                m_DatabaseLink = null;
            }
        }

        /// <summary>
        /// These system-user calls go over the real-time link, and Link throws
        /// InvalidOperationException when no session is open.
        /// </summary>
        public SystemUserPasscodeReceivedEventArgs GetSystemUserPasscode(SystemUserTypes systemUser, int timeoutMilliseconds)
        {
            return Link.Request<SystemUserPasscodeReceivedEventArgs>("GetSystemUserPasscode", timeoutMilliseconds, systemUser);
        }

        public AckTypes SetSystemUserPasscode(SystemUserTypes systemUser, string passcode, int timeoutMilliseconds)
        {
            return Link.Request<AckTypes>("SetSystemUserPasscode", timeoutMilliseconds, systemUser, passcode);
        }

        public UserStateTypes GetSystemUserState(SystemUserTypes systemUser, int timeoutMilliseconds)
        {
            return Link.Request<UserStateTypes>("GetSystemUserState", timeoutMilliseconds, systemUser);
        }

        public AckTypes SetSystemUserState(SystemUserTypes systemUser, ActiveStateTypes state, int timeoutMilliseconds)
        {
            return Link.Request<AckTypes>("SetSystemUserState", timeoutMilliseconds, systemUser, state);
        }

        /// <summary>The panel's host key fingerprint as this session saw it.</summary>
        public string GetFingerPrint_MD5()
        {
            // Goes through Link, so it throws when no session is open.
            return Link.FingerPrint;
        }

        /// <summary>
        /// Uses SshPort rather than the port table, on a separate short-lived link.
        /// </summary>
        public PanelState GetPanelState()
        {
            return GetPanelState(Hostname, SshPort, ConnectionTimeoutMilliseconds);
        }

        /// <summary>Asks the panel on its SSH port for its state; no login is needed.</summary>
        public static PanelState GetPanelState(string hostname, int sshPort, int timeoutMilliseconds)
        {
            // The using block disposes the link after the reply arrives, and also when the request
            // throws.
            using (var link = new PanelLink(hostname, sshPort, timeoutMilliseconds))
            {
                return link.Request<PanelState>("GetPanelState", timeoutMilliseconds);
            }
        }
    }
}
