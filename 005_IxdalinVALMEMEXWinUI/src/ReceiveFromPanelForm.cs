/*
 * Pulls a panel's configuration files and then its user database over a Connection, and hands the
 * results to listeners through events. When the dialog is shown, a worker thread runs
 * ReceiveConfigurationFiles and, only if that returns true, ReceiveUsers, then closes the form.
 * ReadPanelFile turns the real-time socket's request and response into a blocking call, and the
 * manifest it fetches first names every other file. Status text and events pass through Raise, so
 * label writes and handlers run on the form's thread once it has a handle. Connection has to be
 * set beforehand, or the receive fails and is reported only as a failure status.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.Utilities.Manifest;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Receives the panel's configuration: the files of its current configuration folder (as its
    /// manifest lists them) into a local folder, then, when shown as a dialog, its user database
    /// into the current panel. MainWinForm reads the files in its ConfigReceived handler and
    /// finishes the users in its UsersReceived handler.
    /// </summary>
    public class ReceiveFromPanelForm : IxdalinForm
    {
        public delegate void ConfigReceivedHandler(object sender, ConfigReceivedEventArgs e);

        /// <summary>
        /// The logger is named after the declaring type, found by reflection. Errors are written
        /// only when the error level is enabled.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Connection m_Connection;
        private Label m_StatusLabel;

        public event StatusChangedHandler StatusChanged;
        public event ConfigReceivedHandler ConfigReceived;
        public event EventHandler UsersReceived;

        public ReceiveFromPanelForm()
        {
            Text = Program.ResourceManager.GetString("Receive");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // With no control box the dialog has no close button. The worker thread started in
            // OnShown closes it.
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 60);
            m_StatusLabel = new Label();
            m_StatusLabel.Dock = DockStyle.Fill;
            m_StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(m_StatusLabel);
        }

        public Connection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        /// <summary>
        /// Shown as a dialog the form receives the configuration and then the users on its own
        /// thread, raising its events on the dialog's thread, and closes when done.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The transfer runs off the UI thread, so the dialog can keep painting its status
            // while the socket calls block.
            new Thread(() =>
            {
                if (ReceiveConfigurationFiles())
                {
                    ReceiveUsers();
                }
                // Close is marshalled to the form's thread and runs even after a failure, because
                // both receive methods catch their exceptions and report them as status. Invoke
                // waits until the close has run.
                Invoke(new MethodInvoker(Close));
            }).Start();
        }

        /// <summary>
        /// Copies the files of the panel's current configuration into a new local folder and raises
        /// ConfigReceived with that folder; false when a file could not be read.
        /// </summary>
        public bool ReceiveConfigurationFiles()
        {
            // The path is the temp folder, then VALMEMEX, then Received_ plus a timestamp to the
            // second. Two receives within the same second therefore share one folder.
            string localFolder = Path.Combine(Path.GetTempPath(), "VALMEMEX", "Received_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            bool success = false;
            try
            {
                Directory.CreateDirectory(localFolder);
                string remoteFolder = m_Connection.CurrentConfigurationPath;
                // The manifest is fetched first because LoadManifest reads it from the local
                // folder to learn which files to fetch.
                ReadPanelFile(remoteFolder, PanelPaths.ManifestFilename, localFolder);
                // Files are fetched in manifest order. A single failed read jumps to the catch,
                // leaves the remaining files unread and keeps success false.
                foreach (ManifestData file in Manifest.LoadManifest(localFolder))
                {
                    Status(StatusTypes.Info, string.Format("{0} {1}", Program.ResourceManager.GetString("Receive"), file.Filename));
                    ReadPanelFile(remoteFolder, file.Filename, localFolder);
                }
                success = true;
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error receiving the configuration files", ex);
                }
                Status(StatusTypes.Failure, ex.Message);
            }

            // ConfigReceived is raised after a failure too, carrying the flag, so a listener can
            // tell a partly filled folder from a complete one.
            Raise(() =>
            {
                if (ConfigReceived != null)
                {
                    ConfigReceived(this, new ConfigReceivedEventArgs(localFolder, success));
                }
            });
            return success;
        }

        /// <summary>
        /// Reads the panel's user database (exported as a file, as the send does) and its last modified
        /// time into the current panel and raises UsersReceived.
        /// </summary>
        private void ReceiveUsers()
        {
            // One fresh GUID serves as both lock arguments. The finally block passes the same pair
            // to unlock.
            string senderId = Guid.NewGuid().ToString();
            // The panel's timeout is given in seconds and converted to milliseconds, so 30 becomes
            // 30000.
            int timeout = ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds * 1000;
            try
            {
                Status(StatusTypes.Info, Program.ResourceManager.GetString("StatusReceivingUserData"));
                m_Connection.OpenUserDatabase("VALMEMEX", timeout);
                m_Connection.UserDBSocket.LockDatabase(senderId, senderId);
                DateTime lastModifiedTimestamp = m_Connection.UserDBSocket.GetLastModifiedTimestamp();
                PanelUserDatabase panelUserDatabase;
                using (FileReconciliationProtocol protocol = new FileReconciliationProtocol(m_Connection))
                {
                    // Just before downloading, the panel is asked to export its database into the
                    // protocol's upload path under the configured file name. Any response other
                    // than Success cancels the download.
                    protocol.OnBeforeCustomDownload += (sender, e) =>
                    {
                        e.Cancel = m_Connection.UserDBSocket.ExportAsXMLFile(string.Format("{0}/{1}", protocol.RemoteUploadPath,
                            Program.ApplicationOverrides.ExportAsXMLFileName)) != ResponseTypes.Success;
                    };
                    Stream stream = protocol.Download(Program.ApplicationOverrides.ExportAsXMLFileName, timeout);
                    // This call is sent once Download returns, whether or not a stream came back.
                    m_Connection.UserDBSocket.ExportAsXMLFile(":FREE:");
                    // A null stream means the export or the download did not succeed. Throwing
                    // turns that into the failure status written by the catch.
                    if (stream == null)
                    {
                        throw new Exception(Program.ResourceManager.GetString("StatusDatabaseExportFailed"));
                    }
                    panelUserDatabase = PanelUserDatabase.Deserialize(stream);
                }

                // The current panel is session-wide state, so the entries are added on the form's
                // thread. They are added to the existing panel rather than replacing its contents.
                Raise(() =>
                {
                    MapSecurityPanel panel = ValmemexSession.CurrentPanel;
                    panelUserDatabase.OperationSetListPP.ForEach(o => panel.AddOperationSet(o));
                    panelUserDatabase.DayModelListPP.ForEach(d => panel.AddDayModel(d));
                    panelUserDatabase.TimeModelListPP.ForEach(t => panel.AddTimeModel(t));
                    panelUserDatabase.HolidayListPP.ForEach(h => panel.AddHoliday(h));
                    panelUserDatabase.AreaTimeModelListPP.ForEach(a => panel.AddAreaTimeModel(a));
                    panelUserDatabase.AccessProfileListPP.ForEach(a => panel.AddAccessProfile(a));
                    panelUserDatabase.SmartkeyProfileListPP.ForEach(s => panel.AddSmartkeyProfile(s));
                    panelUserDatabase.PanelUserListPP.ForEach(u => panel.AddUser(u));
                    // This timestamp was read right after the database was locked, before the
                    // export.
                    panel.LastModifiedUsersTime = lastModifiedTimestamp;
                    Status(StatusTypes.Info, Program.ResourceManager.GetString("StatusDoneReceivingUserData"));
                    if (UsersReceived != null)
                    {
                        UsersReceived(this, EventArgs.Empty);
                    }
                });
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error receiving the user database", ex);
                }
                Status(StatusTypes.Failure, ex.Message);
            }
            finally
            {
                // Unlock and close run even when opening or locking failed. Their own exceptions
                // are swallowed, so they cannot replace the status already reported.
                try
                {
                    m_Connection.UserDBSocket.UnlockDatabase(senderId, senderId);
                    m_Connection.CloseUserDatabase();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Drops the connection; the dialog keeps no other data.
        /// </summary>
        public void ReleaseMemory()
        {
            // Any receive started after this finds no connection and ends in a failure status.
            m_Connection = null;
        }

        /// <summary>
        /// Fetches one file and writes it into localFolder. A .bz2 name loses its last four
        /// characters, so "a.xml.bz2" is stored as "a.xml".
        /// </summary>
        private void ReadPanelFile(string remoteFolder, string fileName, string localFolder)
        {
            byte[] data = null;
            using (AutoResetEvent received = new AutoResetEvent(false))
            {
                // The handler runs on the socket's thread, stores the response bytes and wakes the
                // waiting caller.
                RTSocket.FileReadResponseReceivedHandler handler = (sender, e) => { data = e.FileData; received.Set(); };
                m_Connection.RealTimeSocket.FileReadResponseReceived += handler;
                try
                {
                    m_Connection.RealTimeSocket.FileReadRequest(string.Format("{0}/{1}", remoteFolder, fileName));
                    // The wait lasts at most the connection timeout. Either a timeout or missing
                    // data raises an IOException whose message is the remote path.
                    if (!received.WaitOne(m_Connection.ConnectionTimeoutMilliseconds) || data == null)
                    {
                        throw new IOException(string.Format("{0}/{1}", remoteFolder, fileName));
                    }
                }
                finally
                {
                    // Unsubscribing in finally keeps the handler from outliving this call and
                    // signalling an event that has already been disposed.
                    m_Connection.RealTimeSocket.FileReadResponseReceived -= handler;
                }
            }
            // The panel keeps the configuration files BZip2-compressed; they are read as plain files.
            if (fileName.EndsWith(".bz2", StringComparison.OrdinalIgnoreCase))
                ICSharpCode.SharpZipLib.BZip2.BZip2.Decompress(new MemoryStream(data), File.Create(Path.Combine(localFolder, fileName.Substring(0, fileName.Length - 4))), true);
            else
                File.WriteAllBytes(Path.Combine(localFolder, fileName), data);
        }

        /// <summary>
        /// The label is updated and StatusChanged raised together, through Raise, so both happen on
        /// the form's thread.
        /// </summary>
        private void Status(StatusTypes statusType, string message)
        {
            Raise(() =>
            {
                m_StatusLabel.Text = message;
                if (StatusChanged != null)
                {
                    StatusChanged(this, new StatusChangedEventArgs(statusType, message));
                }
            });
        }

        /// <summary>
        /// Runs on the dialog's thread when the dialog is shown, else (the device firmware receive)
        /// on the caller's.
        /// </summary>
        private void Raise(MethodInvoker action)
        {
            // Without a handle, Invoke cannot marshal the call, so before the form exists the
            // action runs directly on the calling thread.
            if (IsHandleCreated && InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
