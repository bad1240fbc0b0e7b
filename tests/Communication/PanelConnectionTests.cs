using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Communication
{
    /// <summary>The panel client against the panel stand-in, started here on free ports of this machine.</summary>
    public class PanelConnectionTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static int StartPanel(out int sshPort)
        {
            int port = FreePort() / 8 * 8;
            int ssh = FreePort();
            string data = Path.Combine(Path.GetTempPath(), "panel-" + Guid.NewGuid());
            new Thread(() => PanelStandIn.Program.Main(new[] { "--port", port.ToString(), "--ssh-port", ssh.ToString(), "--data", data })) { IsBackground = true }.Start();
            Thread.Sleep(500);
            sshPort = ssh;
            return port;
        }

        private static Connection Login(int port)
        {
            var connection = new Connection { Hostname = "127.0.0.1", ConnectionTimeoutMilliseconds = 5000 };
            connection.SetPort(SocketTypes.RealTime, port);
            connection.SetPort(SocketTypes.Rest, port + 2);
            connection.SetPort(SocketTypes.Xmodem, port + 3);
            // A panel whose host key is not the accepted one is refused until the user accepts it.
            var ex = Assert.ThrowsAny<Exception>(() => connection.Open("2", "999999"));
            connection.FingerPrint = ex.Data["PanelFingerPrint"].ToString();
            connection.Open("2", "999999");
            Assert.True(connection.IsAuthenticated);
            return connection;
        }

        [Fact]
        public void SentConfigurationIsReadBackAndAnUnchangedOneIsNotSentAgain()
        {
            int sshPort;
            var connection = Login(StartPanel(out sshPort));
            string folder = Path.Combine(Path.GetTempPath(), "cfg-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "panel.cfg"), "AREA 1 = Office");

            string result = null;
            var protocol = new FileReconciliationProtocol(connection);
            protocol.OnError += (s, e) => result = e.Message;
            protocol.OnSuccessRebootRequired += (s, e) => { e.Reboot = false; result = "reboot"; };
            protocol.OnSuccessNoChanges += (s, e) => result = "no changes";
            protocol.UploadAllConfigurationFiles(folder, null);
            Assert.Equal("reboot", result);

            byte[] read = null;
            var done = new ManualResetEvent(false);
            connection.RealTimeSocket.FileReadResponseReceived += (s, e) => { read = e.FileData; done.Set(); };
            connection.RealTimeSocket.FileReadRequest("config/panel.cfg");
            Assert.True(done.WaitOne(5000));
            Assert.Equal("AREA 1 = Office", Encoding.UTF8.GetString(read));

            protocol.UploadAllConfigurationFiles(folder, null);
            Assert.Equal("no changes", result);
            connection.Close();
        }

        [Fact]
        public void PanelStateNeedsNoLoginAndOutputStatusTellsTheStateSet()
        {
            int sshPort;
            int port = StartPanel(out sshPort);
            PanelState state = Connection.GetPanelState("127.0.0.1", sshPort, 5000);
            Assert.StartsWith("running", state.PanelStatus.Status);

            var connection = Login(port);
            OutputStatus status = null;
            var done = new ManualResetEvent(false);
            connection.RealTimeSocket.OutputStatusReceived += (s, e) => { status = e.Status; done.Set(); };
            connection.RealTimeSocket.ChangeOutputState(OutputPatternTypes.On, "1.1.Output.1.1");
            connection.RealTimeSocket.RequestOutputStatus("1.1.Output.1.1");
            Assert.True(done.WaitOne(5000));
            Assert.Equal(OutputPatternTypes.On, status.OutputPattern);
            connection.Close();
        }
    }
}
