// File transfers with the panel on its Xmodem port: a configuration folder is reconciled with the
// panel's current configuration (only files whose checksum differs are sent), single files are
// uploaded to or downloaded from the panel's upload folder, firmware is installed and the panel's
// support data is read.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Ixdalin.MAP.Communication.Common;

namespace Ixdalin.MAP.Communication.Protocol
{
    public class StatusEventArgs : EventArgs
    {
        public string Message { get; set; }
        public int CurrentFile { get; set; }
        public int TotalFiles { get; set; }
    }

    public class FileReconciliationProtocol : IDisposable
    {
        public delegate void OnStatusHandler(object sender, StatusEventArgs e);
        public delegate void OnErrorHandler(object sender, Exception ex);
        public delegate void OnSuccessfulDebugDiagnosticsDownloadHandler(object sender, string remoteFileName);
        public delegate void OnCustomUploadCompleteHandler(object sender, string remoteFilePath);
        public delegate void OnSuccessRebootRequiredHandler(object sender, RebootEventArgs e);
        public delegate void OnFailedSoftwareUploadHandler(object sender, FailedSoftwareUploadEventArgs e);

        private readonly Connection m_Connection;
        private PanelLink m_Link;

        public event OnStatusHandler OnStatus;
        public event OnErrorHandler OnError;
        public event EventHandler OnSuccessNoChanges;
        public event EventHandler OnSuccessNoRebootRequired;
        public event OnSuccessRebootRequiredHandler OnSuccessRebootRequired;
        public event EventHandler OnConfigurationUploadComplete;
        public event CancelEventHandler OnBeforeCustomDownload;
        public event OnCustomUploadCompleteHandler OnCustomUploadComplete;
        public event EventHandler OnSuccessfulSoftwareUpload;
        public event OnFailedSoftwareUploadHandler OnFailedSoftwareUpload;
        public event OnSuccessfulDebugDiagnosticsDownloadHandler OnSuccessfulDebugDiagnosticsDownload;

        public FileReconciliationProtocol(Connection connection)
        {
            m_Connection = connection;
        }

        /// <summary>The panel folder that single uploads and downloads use.</summary>
        public string RemoteUploadPath
        {
            get { return "upload"; }
        }

        private PanelLink Link
        {
            get
            {
                if (m_Link == null)
                {
                    m_Link = new PanelLink(m_Connection.Hostname, m_Connection.GetPort(SocketTypes.Xmodem), m_Connection.ConnectionTimeoutMilliseconds);
                    m_Link.Request("Authenticate", m_Connection.ConnectionTimeoutMilliseconds, null, null);
                }
                return m_Link;
            }
        }

        private void Status(string message, int currentFile, int totalFiles)
        {
            m_Connection.ResetInactivityWatchdog();
            if (OnStatus != null)
                OnStatus(this, new StatusEventArgs { Message = message, CurrentFile = currentFile, TotalFiles = totalFiles });
        }

        private void Fail(Exception ex)
        {
            if (OnError != null)
                OnError(this, ex);
        }

        private static string Checksum(byte[] data)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", string.Empty);
        }

        /// <summary>
        /// Sends each file of the folder whose checksum differs from the panel's copy, then has the
        /// panel take the new configuration (purging what the instructions name). The panel says
        /// whether it must restart; the caller decides through RebootEventArgs.Reboot.
        /// </summary>
        public void UploadAllConfigurationFiles(string localFolder, string purgeInstructions)
        {
            try
            {
                int timeout = m_Connection.ConnectionTimeoutMilliseconds;
                // The panel keeps each file but the .bin ones BZip2-compressed (level 9), as
                // ConfigManager.CalcChecksum expects; the original is replaced.
                foreach (var file in Directory.GetFiles(localFolder).Where(f => Path.GetFileName(f) != PanelPaths.ManifestFilename
                    && !f.EndsWith(".bin", StringComparison.OrdinalIgnoreCase) && !f.EndsWith(".bz2", StringComparison.OrdinalIgnoreCase)))
                {
                    ICSharpCode.SharpZipLib.BZip2.BZip2.Compress(File.OpenRead(file), File.Create(file + ".bz2"), true, 9);
                    File.Delete(file);
                }
                // The folder's manifest, as the panel keeps it: "<md5>  <file>" a line, itself left out.
                File.WriteAllLines(Path.Combine(localFolder, PanelPaths.ManifestFilename), Directory.GetFiles(localFolder)
                    .Where(f => Path.GetFileName(f) != PanelPaths.ManifestFilename).OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => Checksum(File.ReadAllBytes(f)).ToLowerInvariant() + "  " + Path.GetFileName(f)));
                Status("Comparing configuration files with the panel", 0, 0);
                var panelChecksums = Link.Request<Dictionary<string, string>>("GetConfigurationChecksums", timeout) ?? new Dictionary<string, string>();
                var changed = new List<string>();
                foreach (var file in Directory.GetFiles(localFolder).OrderBy(f => f, StringComparer.Ordinal))
                {
                    string checksum;
                    if (!panelChecksums.TryGetValue(Path.GetFileName(file), out checksum) || checksum != Checksum(File.ReadAllBytes(file)))
                        changed.Add(file);
                }
                if (changed.Count == 0 && string.IsNullOrEmpty(purgeInstructions))
                {
                    if (OnSuccessNoChanges != null)
                        OnSuccessNoChanges(this, EventArgs.Empty);
                    return;
                }
                for (int i = 0; i < changed.Count; i++)
                {
                    Status(string.Format("Sending {0}", Path.GetFileName(changed[i])), i + 1, changed.Count);
                    Link.Request("PutConfigurationFile", timeout, Path.GetFileName(changed[i]), File.ReadAllBytes(changed[i]));
                }
                bool rebootRequired = Link.Request<bool>("CommitConfiguration", timeout, purgeInstructions);
                if (rebootRequired)
                {
                    var reboot = new RebootEventArgs { Reboot = true };
                    if (OnSuccessRebootRequired != null)
                        OnSuccessRebootRequired(this, reboot);
                    // The caller may have restarted the panel itself in the handler, ending the session.
                    if (reboot.Reboot && m_Connection.IsAuthenticated)
                        m_Connection.RealTimeSocket.Reboot();
                }
                else if (OnSuccessNoRebootRequired != null)
                {
                    OnSuccessNoRebootRequired(this, EventArgs.Empty);
                }
                // Last: its handlers reconnect to the panel the restart above disconnected.
                if (OnConfigurationUploadComplete != null)
                    OnConfigurationUploadComplete(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        /// <summary>Reads a file of the upload folder; a handler of OnBeforeCustomDownload may first produce it or cancel.</summary>
        public Stream Download(string remoteFileName, int timeoutMilliseconds)
        {
            try
            {
                var before = new CancelEventArgs();
                if (OnBeforeCustomDownload != null)
                    OnBeforeCustomDownload(this, before);
                if (before.Cancel)
                    return null;
                Status(string.Format("Receiving {0}", remoteFileName), 1, 1);
                return new MemoryStream(Link.Request<byte[]>("GetFile", timeoutMilliseconds, RemoteUploadPath + "/" + remoteFileName));
            }
            catch (Exception ex)
            {
                Fail(ex);
                return null;
            }
        }

        /// <summary>Writes the lines as one file into the upload folder.</summary>
        public void Upload(IEnumerable<string> lines, string remoteFileName, int timeoutMilliseconds)
        {
            try
            {
                string remotePath = RemoteUploadPath + "/" + remoteFileName;
                Status(string.Format("Sending {0}", remoteFileName), 1, 1);
                Link.Request("PutFile", timeoutMilliseconds, remotePath, Encoding.UTF8.GetBytes(string.Join("\n", lines)));
                if (OnCustomUploadComplete != null)
                    OnCustomUploadComplete(this, remotePath);
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        /// <summary>Sends a firmware file and has the panel install it.</summary>
        public void UploadSoftwareFile(string localFile, string remoteFileName)
        {
            try
            {
                string name = string.IsNullOrEmpty(remoteFileName) ? Path.GetFileName(localFile) : remoteFileName;
                Status(string.Format("Sending {0}", name), 1, 1);
                string error = Link.Request<string>("InstallSoftware", m_Connection.ConnectionTimeoutMilliseconds, name, File.ReadAllBytes(localFile));
                if (error == null)
                {
                    if (OnSuccessfulSoftwareUpload != null)
                        OnSuccessfulSoftwareUpload(this, EventArgs.Empty);
                }
                else
                {
                    var failure = new FailedSoftwareUploadEventArgs { FailReason = error };
                    if (OnFailedSoftwareUpload != null)
                        OnFailedSoftwareUpload(this, failure);
                    if (failure.Reboot)
                        m_Connection.RealTimeSocket.Reboot();
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        /// <summary>
        /// Starts the panel collecting its support data and returns; on a thread of its own the data
        /// is then copied into the stream and the outcome reported through the events.
        /// </summary>
        public void DownloadDebugData(Stream target)
        {
            new System.Threading.Thread(delegate()
            {
                try
                {
                    Status("Collecting support data on the panel", 0, 1);
                    var file = Link.Request<string>("CreateDebugData", m_Connection.ConnectionTimeoutMilliseconds);
                    var data = Link.Request<byte[]>("GetFile", m_Connection.ConnectionTimeoutMilliseconds, file);
                    target.Write(data, 0, data.Length);
                    Status("Support data received", 1, 1);
                    if (OnSuccessfulDebugDiagnosticsDownload != null)
                        OnSuccessfulDebugDiagnosticsDownload(this, file);
                }
                catch (Exception ex)
                {
                    Fail(ex);
                }
            }) { IsBackground = true, Name = "DownloadDebugData" }.Start();
        }

        public void Dispose()
        {
            if (m_Link != null)
                m_Link.Dispose();
            m_Link = null;
        }
    }
}
