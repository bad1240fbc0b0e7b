/*
 * Runs the panel client end to end against a PanelStandIn program that each test starts on a
 * background thread, on its own block of eight free loopback ports and with a fresh temp data
 * folder. Every test logs in through Login first. Login also checks that an unknown host key and a
 * wrong passcode are refused. The tests then send requests on the RealTime socket, whose answers
 * come back as events, and block on a reset event for each answer with a five-second limit.
 * Configuration tests write their files with WriteConfiguration, which also sets the shared
 * ValmemexSession.CurrentPanel that later lookups and assertions read. Membership in the "Current
 * panel" collection keeps these tests from running in parallel with other tests in that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities.Manifest;
using MapSecurityPanelFactory = Ixdalin.VALMEMEX.Domain.MapSecurityPanelFactory;
using OutputDevice = Ixdalin.VALMEMEX.Domain.OutputDevice;
using PanelHelper = Ixdalin.VALMEMEX.Application.PanelHelper;
using TamperDevice = Ixdalin.VALMEMEX.Domain.TamperDevice;
using PanelCreationInfo = Ixdalin.VALMEMEX.Domain.PanelCreationInfo;
using ValmemexSession = Ixdalin.VALMEMEX.Domain.ValmemexSession;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.Win.UI;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Communication
{
    /// <summary>The panel client against the panel stand-in, started here on free ports of this machine.</summary>
    [Collection("Current panel")]
    public class PanelConnectionTests
    {
        /// <summary>Eight free ports in a row, below the range the system hands to outgoing connections (one of those took a
        /// port of the stand-in's block while it started, and its bind failed).</summary>
        internal static int FreePorts()
        {
            // Blocks are drawn at random until one binds completely, so two test runs rarely try
            // the same block.
            var random = new Random();
            // The loop has no attempt limit and ends only by returning a port.
            while (true)
            {
                // Next returns 2500 to 3999, so the base is a multiple of 8 from 20000 to 31992,
                // and the block port to port + 7 never goes past 31999. For example, 3000 gives
                // ports 24000 to 24007. Because every base is a multiple of 8, two draws give
                // either the same block or blocks that do not overlap.
                int port = random.Next(2500, 4000) * 8;
                var listeners = new List<TcpListener>();
                try
                {
                    // All eight listeners are held at the same time, so a block is returned only
                    // if every port in it was free together. The first port that is taken throws a
                    // SocketException, and the loop draws again.
                    for (int i = 0; i < 8; i++)
                    {
                        listeners.Add(new TcpListener(IPAddress.Loopback, port + i));
                        listeners[i].Start();
                    }
                    return port;
                }
                catch (SocketException)
                {
                }
                finally
                {
                    // The listeners are stopped on both the success path and the failure path, so
                    // the ports are free again when the caller's server binds them.
                    listeners.ForEach(l => l.Stop());
                }
            }
        }

        /// <summary>
        /// The server gets the block's first port as its RealTime port, and port + 7 as the ssh
        /// port that GetPanelState reads. Login adds 2 for the Rest socket and 3 for the Xmodem
        /// socket.
        /// </summary>
        private static int StartPanel(out int sshPort)
        {
            int port = FreePorts();
            int ssh = port + 7;
            string data = Path.Combine(Path.GetTempPath(), "panel-" + Guid.NewGuid());
            // Each server gets a new Guid-named data folder, so panels from different tests share
            // no stored state. Because the thread is a background thread, it does not keep the
            // process alive after the tests finish.
            new Thread(() => PanelStandIn.Program.Main(new[] { "--port", port.ToString(), "--ssh-port", ssh.ToString(), "--data", data })) { IsBackground = true }.Start();
            // There is no readiness check, so this fixed half-second pause is all the time the
            // server gets to bind before Login connects.
            Thread.Sleep(500);
            sshPort = ssh;
            return port;
        }

        private static Connection Login(int port)
        {
            // The connection timeout of 5000 ms matches the wait limit the tests use for answers.
            var connection = new Connection { Hostname = "127.0.0.1", ConnectionTimeoutMilliseconds = 5000 };
            connection.SetPort(SocketTypes.RealTime, port);
            connection.SetPort(SocketTypes.Rest, port + 2);
            connection.SetPort(SocketTypes.Xmodem, port + 3);
            // A panel whose host key is not the accepted one is refused until the user accepts it.
            var ex = Assert.ThrowsAny<Exception>(() => connection.Open("2", "999999"));
            connection.FingerPrint = ex.Data["PanelFingerPrint"].ToString();
            // A wrong passcode is refused with the panel's error.
            AuthenticationResponseReceivedEventArgs refused = null;
            // If AuthenticationFailed never fires, refused stays null, and the next assertion
            // fails with a null reference instead of an equality failure.
            connection.AuthenticationFailed += (s, e) => refused = e;
            // With the fingerprint accepted, a wrong passcode does not throw here. The refusal
            // shows up only through the event and through IsAuthenticated.
            connection.Open("2", "123456");
            Assert.Equal(AuthenticationErrorCodeTypes.InvalidLogin, refused.AuthenticationErrorCodeType);
            Assert.False(connection.IsAuthenticated);
            // The same Connection object is opened again with the right passcode. The earlier
            // failed attempt does not stop it from authenticating.
            connection.Open("2", "999999");
            Assert.True(connection.IsAuthenticated);
            return connection;
        }

        /// <summary>Writes the "Panel Only" preset's configuration as 010 does for the send form (SendToPanelForm.UploadAndReconnect.cs); gives its checksum.</summary>
        private static string WriteConfiguration(string folder)
        {
            // CurrentPanel is shared process state. The writer, the checksum and later SIID
            // lookups in the tests all read this panel.
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.PanelOnly, "Untitled",
                new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
            // The settings object is reached by reflection: the type is looked up by name in the
            // assembly that holds StaticConfigFileHelper, and its static Default property is read
            // with null as the target.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(StaticConfigFileHelper).Assembly
                .GetType("Ixdalin.VALMEMEX.Win.UI.Properties.Settings").GetProperty("Default").GetValue(null, null);
            // Both settings are changed before any static file path is looked up below. Only the
            // override flag is put back in finally, so StaticConfigFilePath stays changed for the
            // rest of the process.
            settings["StaticConfigFilePath"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SupportFilesForMAP1500");
            settings["OverrideStaticConfigFilePath"] = true;
            Directory.CreateDirectory(folder);
            try
            {
                // The files are written into folder. The checksum that follows is computed from
                // the same panel and the same static files, so the tests can compare it with the
                // manifest the panel keeps.
                new ConfigManager().WriteConfigFiles(ValmemexSession.CurrentPanel, folder, StaticConfigFileHelper.BehaviorProfileFilePath(),
                    StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel), string.Empty, string.Empty, string.Empty, string.Empty, ApplicationDetails.ProductVersion);
                return new ConfigManager().CalcChecksum(ValmemexSession.CurrentPanel, StaticConfigFileHelper.BehaviorProfileFilePath(),
                    StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel), ApplicationDetails.ProductVersion, false);
            }
            finally
            {
                settings["OverrideStaticConfigFilePath"] = false;
            }
        }

        /// <summary>A small panel's configuration is sent and read back.</summary>
        [Fact]
        public void SentConfigurationIsReadBackAndAnUnchangedOneIsNotSentAgain()
        {
            int sshPort;
            // The ssh port is not needed here; only the RealTime port from StartPanel is used for
            // Login.
            var connection = Login(StartPanel(out sshPort));
            string folder = Path.Combine(Path.GetTempPath(), "cfg-" + Guid.NewGuid());
            string checksum = WriteConfiguration(folder);

            // Each outcome handler overwrites result, so after each upload it holds the outcome of
            // that upload, or it keeps the earlier value if no outcome event fired.
            string result = null;
            var protocol = new FileReconciliationProtocol(connection);
            protocol.OnError += (s, e) => result = e.Message;
            // The handler turns down the reboot the event offers, so the connection stays open for
            // the reads that follow.
            protocol.OnSuccessRebootRequired += (s, e) => { e.Reboot = false; result = "reboot"; };
            protocol.OnSuccessNoChanges += (s, e) => result = "no changes";
            // The assertion right after this call relies on the outcome events having fired before
            // UploadAllConfigurationFiles returns.
            protocol.UploadAllConfigurationFiles(folder, null);
            Assert.Equal("reboot", result);

            byte[] read = null;
            // An AutoResetEvent clears itself after each successful wait, so every file's wait
            // needs a new read response.
            var done = new AutoResetEvent(false);
            connection.RealTimeSocket.FileReadResponseReceived += (s, e) => { read = e.FileData; done.Set(); };
            string[] files = Directory.GetFiles(folder);
            Assert.NotEmpty(files);
            foreach (string file in files)
            {
                // Files are read from the panel's config folder under the same names they have
                // locally.
                connection.RealTimeSocket.FileReadRequest("config/" + Path.GetFileName(file));
                Assert.True(done.WaitOne(5000), file);
                // The file the panel returns must match the sent file byte for byte.
                Assert.Equal(File.ReadAllBytes(file), read);
            }
            // Check Sync (MainWinForm.ConnectionEvents/PanelResponsesAndDisconnect) compares the panel's manifest with the checksum 010 calculates.
            Assert.Equal(checksum, Manifest.CalculateChecksum(Manifest.LoadManifest(folder)));

            // The folder is sent again with no change, so the outcome must switch from "reboot" to
            // "no changes".
            protocol.UploadAllConfigurationFiles(folder, null);
            Assert.Equal("no changes", result);
            connection.Close();
            // The folder is deleted only if all assertions passed.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PanelTellsTheTimeItWasSet()
        {
            int sshPort;
            var connection = Login(StartPanel(out sshPort));
            // Three hours back makes sure the time the panel reports comes from SetSystemTime and
            // not from the machine clock.
            DateTime time = DateTime.Now.AddHours(-3);
            DateTime told = DateTime.MinValue;
            var done = new ManualResetEvent(false);
            connection.RealTimeSocket.SystemTimeReceived += (s, e) => { told = e.Timestamp; done.Set(); };
            connection.RealTimeSocket.SetSystemTime(time);
            connection.RealTimeSocket.RequestSystemTime();
            Assert.True(done.WaitOne(5000));
            // Both times are converted to UTC so that differences in DateTimeKind do not matter.
            // The window of -1 to 5 seconds allows for the delay between setting and reading. For
            // example, a read 1.2 s later gives 1.2, which passes.
            Assert.InRange((told.ToUniversalTime() - time.ToUniversalTime()).TotalSeconds, -1, 5);
            connection.Close();
        }

        [Fact]
        public void AreaStatusTellsTheAreaAndItsArmingState()
        {
            int sshPort;
            var connection = Login(StartPanel(out sshPort));
            AreaStatus status = null;
            var done = new AutoResetEvent(false);
            connection.RealTimeSocket.AreaStatusReceived += (s, e) => { status = e.Status; done.Set(); };
            // The area SIID is given in the panel's dotted form, and the status must echo it back
            // unchanged.
            connection.RealTimeSocket.RequestAreaStatus("1.1.Area.1");
            Assert.True(done.WaitOne(5000));
            Assert.Equal("1.1.Area.1", status.AreaSiid);
            Assert.Equal(ArmingStateTypes.disarmed, status.ArmingState);

            // Arm sends no wait of its own. The following status request is answered only after
            // it, so that answer shows the state after arming.
            connection.RealTimeSocket.Arm(ArmConditionTypes.Firebell, "1.1.Area.1");
            connection.RealTimeSocket.RequestAreaStatus("1.1.Area.1");
            // The AutoResetEvent was cleared by the first wait, so this wait needs a new status
            // event, and that event overwrites status.
            Assert.True(done.WaitOne(5000));
            Assert.Equal(ArmingStateTypes.NotApplicable, status.ArmingState);
            connection.Close();
        }

        [Fact]
        public void PanelStateNeedsNoLoginAndOutputStatusTellsTheStateSet()
        {
            int sshPort;
            int port = StartPanel(out sshPort);
            // The state is read from the ssh port given to the server, with no Connection and no
            // login, before Login runs.
            PanelState state = Connection.GetPanelState("127.0.0.1", sshPort, 5000);
            Assert.StartsWith("running", state.PanelStatus.Status);

            var connection = Login(port);
            OutputStatus status = null;
            var done = new ManualResetEvent(false);
            connection.RealTimeSocket.OutputStatusReceived += (s, e) => { status = e.Status; done.Set(); };
            // The change and the request go out on the same socket in that order, so the status
            // answer should show the pattern that was set.
            connection.RealTimeSocket.ChangeOutputState(OutputPatternTypes.On, "1.1.Output.1.1");
            connection.RealTimeSocket.RequestOutputStatus("1.1.Output.1.1");
            Assert.True(done.WaitOne(5000));
            Assert.Equal(OutputPatternTypes.On, status.OutputPattern);
            connection.Close();
        }

        /// <summary>
        /// Diagnostics › Refresh on firmware 1.5.7 (MainWinForm.DiagnosticsAndStatusReceived) asks for the panel status only: the panel reports the state of the
        /// sent panel's areas, points and outputs by itself, then that the refresh is done.
        /// </summary>
        [Fact]
        public void RefreshReportsTheSentPanelsAreasPointsAndOutputs()
        {
            int sshPort;
            var connection = Login(StartPanel(out sshPort));
            string folder = Path.Combine(Path.GetTempPath(), "cfg-" + Guid.NewGuid());
            // The checksum is not used here; the call is only needed for the files it writes and
            // the CurrentPanel it sets.
            WriteConfiguration(folder);
            var protocol = new FileReconciliationProtocol(connection);
            protocol.OnSuccessRebootRequired += (s, e) => e.Reboot = false;
            protocol.UploadAllConfigurationFiles(folder, null);
            // The local files are not needed once they have been sent.
            Directory.Delete(folder, true);
            var panel = ValmemexSession.CurrentPanel;
            // The first OutputDevice is looked up on the sent panel and converted with
            // GetSiidForDatabase. Every SIID received below goes through the same conversion, so
            // the lookups compare values in the same form.
            string output = panel.GetSiidForDatabase(panel.GetConnectedDeviceList().OfType<OutputDevice>().First().SIID);
            connection.RealTimeSocket.ChangeOutputState(OutputPatternTypes.On, output);

            var areas = new List<string>();
            var points = new List<string>();
            // The dictionary keeps only the last pattern reported for each output.
            var outputs = new Dictionary<string, OutputPatternTypes>();
            var done = new ManualResetEvent(false);
            connection.RealTimeSocket.AreaStatusReceived += (s, e) => areas.Add(panel.GetSiidForDatabase(e.Status.AreaSiid));
            connection.RealTimeSocket.PointStatusReceived += (s, e) => points.Add(panel.GetSiidForDatabase(e.Status.SIID));
            connection.RealTimeSocket.OutputStatusReceived += (s, e) => outputs[panel.GetSiidForDatabase(e.Status.SIID)] = e.Status.OutputPattern;
            // Only RefreshReqCompleted ends the wait. Area, point and output events that come
            // earlier have already been collected by then.
            connection.RealTimeSocket.PanelStatusReceived += (s, e) => { if (e.Status == PanelStatusTypes.RefreshReqCompleted) done.Set(); };
            // Only the panel status is requested. The area, point and output reports are expected
            // to arrive without being asked for.
            connection.RealTimeSocket.RequestPanelStatus();
            Assert.True(done.WaitOne(5000));
            Assert.NotEmpty(panel.GetAllAreaList());
            // Every area of the sent panel, not just one of them, has to be among those reported.
            Assert.All(panel.GetAllAreaList(), a => Assert.Contains(panel.GetSiidForDatabase(a.SIID), areas));
            // The preset's one point is its onboard tamper switch.
            Assert.Contains(panel.GetSiidForDatabase(panel.GetConnectedDeviceList().OfType<TamperDevice>().Single().SIID), points);
            // The output turned on shows steady on (MainWinForm.DiagnosticsAndStatusReceived OnOutputStatusReceived).
            Assert.Equal(Ixdalin.VALMEMEX.Domain.OutputPatternTypes.Steady, PanelHelper.ConvertOutputPattern(outputs[output]));
            connection.Close();
        }

        /// <summary>Get Current (MainWinForm.DeviceFirmwareAndHistory) reads the panel's history; each event carries the trigger action the history list shows.</summary>
        [Fact]
        public void HistoryEventsCarryTheirTriggerAction()
        {
            int sshPort;
            var connection = Login(StartPanel(out sshPort));
            // A fresh preset panel is put into CurrentPanel before the history events are
            // converted with PanelHelper.CreatePanelEvent.
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.PanelOnly, "Untitled",
                new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
            // Switching on and then off should leave an occurrence and a restoral in the history
            // for this output.
            connection.RealTimeSocket.ChangeOutputState(OutputPatternTypes.On, "1.1.Output.1.1");
            connection.RealTimeSocket.ChangeOutputState(OutputPatternTypes.Off, "1.1.Output.1.1");
            var done = new ManualResetEvent(false);
            connection.RealTimeSocket.OutputStatusReceived += (s, e) => done.Set();
            // The status request is sent after both changes, so waiting for its answer lets the
            // panel handle them before the history is read.
            connection.RealTimeSocket.RequestOutputStatus("1.1.Output.1.1");
            Assert.True(done.WaitOne(5000));

            connection.OpenHistoryDatabase("VALMEMEX", 5000);
            // Up to 100 events from event ID 0 are read, then filtered to this output. Other
            // sources in the history do not affect the assertion.
            var events = connection.HistoryDBSocket.GetNumberOfHistoryEventsSinceEventID(0, 100).Where(h => h.SourceSIID == "1.1.Output.1.1");
            // Both the trigger actions and their order are checked: the occurrence must come
            // before the restoral.
            Assert.Equal(new[] { "TA_OCCUR", "TA_RESTORAL" }, events.Select(h => PanelHelper.CreatePanelEvent(h).TriggerAction));
            connection.Close();
        }
    }
}
