/*
 * Runs more end-to-end checks of the panel client against PanelStandIn programs that are started
 * on free port blocks in the same way as in PanelConnectionTests. Here, Login takes a callback
 * that sets ports, heartbeat timings and event handlers before the first Open. The tests cover the
 * support-data download, the inactivity timeout, two sends of a panel with a keypad logo, and the
 * receive of users through ReceiveFromPanelForm. Several tests change shared process state:
 * ValmemexSession, application settings and the current directory. Some of that state is put back
 * in finally blocks.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.Utilities.Manifest;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.Win.UI;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Communication
{
    /// <summary>Jobs 6, 25, 31 and the receive through the panel client against the panel stand-in, started here on free ports.</summary>
    [Collection("Current panel")]
    public class PanelSessionTests
    {
        /// <summary>
        /// Only the RealTime and Xmodem ports are set here. The Rest port is set only if configure
        /// sets it, as the receive test does.
        /// </summary>
        private static Connection Login(Action<Connection> configure)
        {
            int port = PanelConnectionTests.FreePorts();
            string data = Path.Combine(Path.GetTempPath(), "panel-" + Guid.NewGuid());
            new Thread(() => PanelStandIn.Program.Main(new[] { "--port", port.ToString(), "--ssh-port", (port + 7).ToString(), "--data", data })) { IsBackground = true }.Start();
            Thread.Sleep(500);
            var connection = new Connection { Hostname = "127.0.0.1", ConnectionTimeoutMilliseconds = 5000 };
            connection.SetPort(SocketTypes.RealTime, port);
            connection.SetPort(SocketTypes.Xmodem, port + 3);
            // Configure runs before the first Open, so timings and handlers are in place before
            // the session starts.
            configure(connection);
            // the host key the user accepts
            connection.FingerPrint = Assert.ThrowsAny<Exception>(() => connection.Open("2", "999999")).Data["PanelFingerPrint"].ToString();
            connection.Open("2", "999999");
            Assert.True(connection.IsAuthenticated);
            return connection;
        }

        /// <summary>
        /// Job 6: OptionsForm.OnGenerateSupportFileButtonClick starts the download, then marks it in progress
        /// and waits for the success event, whose handler writes the zip only while the mark is set.
        /// </summary>
        [Fact]
        public void SupportDataIsReportedAfterTheDownloadWasStarted()
        {
            var connection = Login(c => { });
            var protocol = new FileReconciliationProtocol(connection);
            var stream = new MemoryStream();
            var started = new ManualResetEvent(false);
            var reported = new ManualResetEvent(false);
            bool inProgress = false;
            string remoteFileName = null;
            // An error also sets reported so the wait can end early. In that case inProgress stays
            // false and the assertion below fails.
            protocol.OnError += (s, ex) => reported.Set();
            protocol.OnSuccessfulDebugDiagnosticsDownload += (s, name) =>
            {
                // The handler waits up to 3 s for started, which the test sets only after
                // DownloadDebugData has returned. If the success event were raised before that
                // call returned, started would still be unset, the wait would time out and
                // inProgress would be false.
                inProgress = started.WaitOne(3000);
                remoteFileName = name;
                reported.Set();
            };
            // The downloaded data is written into the in-memory stream, so nothing is written to
            // disk.
            protocol.DownloadDebugData(stream);
            started.Set();
            // The 10 s limit covers the handler's own wait of up to 3 s plus the transfer.
            Assert.True(reported.WaitOne(10000));
            Assert.True(inProgress);
            Assert.Equal("upload/support.txt", remoteFileName);
            Assert.NotEqual(0, stream.Length);
            connection.Close();
        }

        /// <summary>Job 25: an idle connection times out although the panel answers each heartbeat.</summary>
        [Fact]
        public void IdleConnectionTimesOutDespiteHeartbeats()
        {
            int heartbeatAcks = 0;
            var timedOut = new ManualResetEvent(false);
            var connection = Login(c =>
            {
                // A heartbeat is sent every 200 ms. The heartbeat timeout of 5000 ms is far longer
                // than the inactivity timeout of 1500 ms, so only inactivity can end the session.
                // About seven heartbeats fit in 1.5 s, and the test requires more than three
                // acknowledgements.
                c.HeartbeatIntervalMilliseconds = 200;
                c.HeartbeatTimeoutMilliseconds = 5000;
                c.InactivityTimeoutMilliseconds = 1500;
                c.HeartbeatAckReceived += (s, e) => heartbeatAcks++;
                c.InactivityTimeout += (s, e) => timedOut.Set();
            });
            // The 6 s wait is well above the 1.5 s inactivity limit, but below the 5 s heartbeat
            // timeout plus the time needed to log in.
            Assert.True(timedOut.WaitOne(6000));
            Assert.True(heartbeatAcks > 3);
            connection.Close();
        }

        /// <summary>
        /// Job 31: a panel with a keypad logo is sent twice (SendToPanelForm.UploadAndReconnect.cs: WriteConfigFiles, then the upload);
        /// the send's restart drops the chosen image (MainWinForm DisconnectFromPanel), so the second send and
        /// the connect's sync check (MainWinForm.Connect.cs, MainWinForm.PanelResponsesAndDisconnect.cs) take the logo kept under the panel's serial number in
        /// C:\VALMEMEXMapLogs, made beside the program as the README says.
        /// </summary>
        [Fact]
        public void PanelWithKeypadLogoIsInSyncAfterTwoSends()
        {
            var connection = Login(c => { });
            string work = Path.Combine(Path.GetTempPath(), "logo-" + Guid.NewGuid());
            // This creates a directory named "C:" inside the work folder, with VALMEMEXMapLogs
            // under it.
            Directory.CreateDirectory(Path.Combine(work, "C:", "VALMEMEXMapLogs"));
            // ln creates an entry in the work folder whose name is the literal text
            // C:\VALMEMEXMapLogs, backslash included. It is a symbolic link to the relative path
            // C:/VALMEMEXMapLogs. With the current directory set to work, a Windows-style path
            // used on a Unix file system therefore resolves to the directory made above. The test
            // depends on an ln command being available.
            using (var ln = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ln", "-s C:/VALMEMEXMapLogs \"C:\\VALMEMEXMapLogs\"")
                { WorkingDirectory = work, UseShellExecute = false }))
            {
                ln.WaitForExit();
                Assert.Equal(0, ln.ExitCode);
            }
            string image = Path.Combine(work, "logo.bmp");
            // The 32 by 16 image has its left 16 by 16 square filled red and leaves the right half
            // at the default pixel value.
            using (var bitmap = new Bitmap(32, 16))
            {
                Graphics.FromImage(bitmap).FillRectangle(Brushes.Red, 0, 0, 16, 16);
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.PanelOnly, "Untitled",
                new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
            // The serial number is the key under which the logo is kept between sends.
            ValmemexSession.CurrentPanel.SerialNumber = "6543210000000001";
            // as MainWinForm.PanelResponsesAndDisconnect.cs takes them on connecting
            ValmemexSession.CurrentPanel.PanelFirmwareVersionType = PanelFirmwareVersionOptions.ConvertFromString("1.4.290");
            // Connected is set to false again in finally, so other tests do not see a connected
            // session.
            ValmemexSession.Connected = true;
            ValmemexSession.CurrentPanel.KeypadCustomImagePath = image;
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(StaticConfigFileHelper).Assembly
                .GetType("Ixdalin.VALMEMEX.Win.UI.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings["StaticConfigFilePath"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SupportFilesForMAP1500");
            settings["OverrideStaticConfigFilePath"] = true;
            string programFolder = Environment.CurrentDirectory;
            // The current directory is changed before the writes that use it and is put back in
            // finally.
            Environment.CurrentDirectory = work;
            string checksum;
            try
            {
                // Each send goes to its own folder, so the second write cannot reuse files from
                // the first.
                for (int send = 1; send <= 2; send++)
                {
                    string folder = Path.Combine(work, "send" + send);
                    Directory.CreateDirectory(folder);
                    new ConfigManager().WriteConfigFiles(ValmemexSession.CurrentPanel, folder, StaticConfigFileHelper.BehaviorProfileFilePath(),
                        StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel), string.Empty, string.Empty, string.Empty, string.Empty, ApplicationDetails.ProductVersion);
                    // The logo file must be written on both sends. On the second send,
                    // KeypadCustomImagePath is already null after the first send.
                    Assert.True(File.Exists(Path.Combine(folder, KeypadLogoConfigManager.OutputFile)), "send " + send);
                    string error = null;
                    // A new protocol object is created for each send, so the handlers of the first
                    // send do not remain attached to the second.
                    var protocol = new FileReconciliationProtocol(connection);
                    protocol.OnError += (s, e) => error = e.Message;
                    protocol.OnSuccessRebootRequired += (s, e) => e.Reboot = false;
                    protocol.UploadAllConfigurationFiles(folder, null);
                    Assert.Null(error);
                    ValmemexSession.CurrentPanel.KeypadCustomImagePath = null;
                }
                // The checksum is computed while the current directory is still work and the
                // settings override is still on, the same state the sends used.
                checksum = new ConfigManager().CalcChecksum(ValmemexSession.CurrentPanel, StaticConfigFileHelper.BehaviorProfileFilePath(),
                    StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel), ApplicationDetails.ProductVersion, false);
            }
            finally
            {
                Environment.CurrentDirectory = programFolder;
                ValmemexSession.Connected = false;
                settings["OverrideStaticConfigFilePath"] = false;
            }

            byte[] manifest = null;
            var read = new ManualResetEvent(false);
            connection.RealTimeSocket.FileReadResponseReceived += (s, e) => { manifest = e.FileData; read.Set(); };
            // The manifest is read back from the panel's config folder rather than from the local
            // send folders.
            connection.RealTimeSocket.FileReadRequest("config/" + PanelPaths.ManifestFilename);
            Assert.True(read.WaitOne(5000));
            Assert.Contains(KeypadLogoConfigManager.OutputFile, System.Text.Encoding.UTF8.GetString(manifest));
            // The checksum computed from the panel's manifest must equal the one calculated from
            // the panel data after the second send.
            Assert.Equal(checksum, Manifest.CalculateChecksum(Manifest.LoadManifest(new StreamReader(new MemoryStream(manifest)))));
            connection.Close();
        }

        /// <summary>
        /// Receive (MainWinForm.ReceiveAndFirmwareUpdate.cs shows ReceiveFromPanelForm on the connection): the users received keep the user database's
        /// time, which Check Sync (MainWinForm.PanelResponsesAndDisconnect.cs) compares with the panel's.
        /// </summary>
        [Fact]
        public void ReceivedUsersKeepTheUserDatabaseTime()
        {
            // The Rest port is set to the RealTime port plus 2, the same offset that
            // PanelConnectionTests.Login uses. The receive talks to the user database through it.
            var connection = Login(c => c.SetPort(SocketTypes.Rest, c.GetPort(SocketTypes.RealTime) + 2));
            var user = new User { Guid = Guid.NewGuid(), UserID = "7", FirstName = "Ada", UserType = Ixdalin.MAP.Core.UserTypes.KeypadCode, IsActive = true };
            // The user is added through the user database and the database is closed again, so the
            // database's last-modified time on the panel reflects this addition.
            connection.OpenUserDatabase("test", 5000);
            connection.UserDBSocket.AddUser(user, "test");
            connection.CloseUserDatabase();
            connection.CurrentConfigurationPath = "config"; // as the connect asks it
            // The resource manager is created only if no earlier test has set it, so the form can
            // load its texts.
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.PanelOnly, "Untitled",
                new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
            // ShowDialog returns only when the form closes. The assertions after it read what the
            // form stored on CurrentPanel.
            using (var receive = new ReceiveFromPanelForm { Connection = connection })
                receive.ShowDialog();
            Assert.Contains(ValmemexSession.CurrentPanel.PanelUserListPP, u => u.FirstName == "Ada");
            // The user database is opened again to read its current timestamp, which must equal
            // the time kept on the received panel.
            connection.OpenUserDatabase("test", 5000);
            Assert.Equal(connection.UserDBSocket.GetLastModifiedTimestamp(), ValmemexSession.CurrentPanel.LastModifiedUsersTime);
            connection.Close();
        }
    }
}
