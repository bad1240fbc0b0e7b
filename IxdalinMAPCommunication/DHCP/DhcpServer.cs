// The built-in DHCP server of the direct connection: a panel on the PC's cable asks for an address
// (DHCPDISCOVER/DHCPREQUEST/DHCPINFORM on UDP 67); the caller chooses the address and this server
// offers or acknowledges it (RFC 2131 messages).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Ixdalin.MAP.Communication.DHCP
{
    /// <summary>
    /// Each value is the byte carried in option 53: Receive compares it to pick an event, and
    /// SendMessage writes the chosen type there.
    /// </summary>
    public enum DhcpMsgTypes : byte
    {
        DHCPDISCOVER = 1,
        DHCPOFFER = 2,
        DHCPREQUEST = 3,
        DHCPACK = 5,
        DHCPINFORM = 8
    }

    /// <summary>Option codes of RFC 2132 that the callers read.</summary>
    public enum DhcpOptionTypes : byte
    {
        HOSTNAME = 12,
        IP_ADDRESS = 50
    }

    /// <summary>What an offer or acknowledgement hands the panel.</summary>
    public struct DhcpData
    {
        /// <summary>
        /// IpAddress, ServerIpAddress and SubnetMask must parse as IP addresses, because
        /// SendMessage hands each to IPAddress.Parse. DefaultGateway and HostName are sent only
        /// when non-empty.
        /// </summary>
        public string IpAddress;
        public string SubnetMask;
        public string DefaultGateway;
        public string HostName;
        public string ServerIpAddress;
        /// <summary>
        /// Written as four big-endian bytes in option 51; for example, 3600 becomes 00 00 0E 10.
        /// </summary>
        public int LeaseTimeSeconds;
    }

    /// <summary>A received DHCP message, field by field.</summary>
    public class DhcpStruct
    {
        /// <summary>
        /// Raw slices copied from the request at fixed offsets: xid 4 bytes, flags 2, ciaddr 4,
        /// giaddr 4 and chaddr 16. SendMessage copies them back unchanged into the reply.
        /// </summary>
        public byte[] D_xid;
        public byte[] D_flags;
        public byte[] D_ciaddr;
        public byte[] D_giaddr;
        public byte[] D_chaddr;
        /// <summary>
        /// Maps each option code to its value; when a code repeats in a packet, Parse keeps the
        /// last occurrence.
        /// </summary>
        public Dictionary<byte, byte[]> D_options = new Dictionary<byte, byte[]>();
    }

    public class DhcpServer : IDisposable
    {
        public delegate void DhcpReceivedHandler(DhcpStruct dhcpStruct, string macId);

        /// <summary>
        /// These four bytes must sit at offset 236 of a received packet, and SendMessage writes
        /// them at the same offset, just before the options.
        /// </summary>
        private static readonly byte[] MagicCookie = { 99, 130, 83, 99 };
        /// <summary>
        /// Null before Start and after Dispose; the receive loop runs only while it is set.
        /// </summary>
        private UdpClient m_Client;

        public event DhcpReceivedHandler DhcpDiscoverReceived;
        public event DhcpReceivedHandler DhcpRequestReceived;
        public event DhcpReceivedHandler DhcpInformReceived;

        /// <summary>
        /// Binds UDP port 67 on every interface, so it throws if that port is already taken, and
        /// then starts a background receive thread. SendMessage needs Start first because it sends
        /// through this same client.
        /// </summary>
        public void Start()
        {
            m_Client = new UdpClient(new IPEndPoint(IPAddress.Any, 67)) { EnableBroadcast = true };
            new Thread(Receive) { IsBackground = true, Name = "DhcpServer" }.Start();
        }

        /// <summary>
        /// Runs until Dispose: closing the client makes the blocking Receive throw, and the catch
        /// ends the thread. Handlers run on this thread, one message at a time.
        /// </summary>
        private void Receive()
        {
            while (m_Client != null)
            {
                byte[] packet;
                try
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    packet = m_Client.Receive(ref from);
                }
                catch (Exception)
                {
                    return;
                }
                var dhcp = Parse(packet);
                byte[] type;
                // Packets that fail Parse or carry no option 53 are dropped. Message types other
                // than the three handled ones find no handler.
                if (dhcp == null || !dhcp.D_options.TryGetValue(53, out type))
                    continue;
                // The first six hardware-address bytes as uppercase hex joined by dashes; bytes 10
                // and 255 give "0A-FF".
                string macId = string.Join("-", dhcp.D_chaddr.Take(6).Select(b => b.ToString("X2")));
                var handler = type[0] == (byte)DhcpMsgTypes.DHCPDISCOVER ? DhcpDiscoverReceived
                    : type[0] == (byte)DhcpMsgTypes.DHCPREQUEST ? DhcpRequestReceived
                    : type[0] == (byte)DhcpMsgTypes.DHCPINFORM ? DhcpInformReceived : null;
                if (handler != null)
                    handler(dhcp, macId);
            }
        }

        /// <summary>
        /// Accepts only requests (first byte 1) of at least 240 bytes with the cookie at offset
        /// 236, and returns null for anything else. Options are then read from offset 240 as code,
        /// length byte, value.
        /// </summary>
        private static DhcpStruct Parse(byte[] p)
        {
            if (p.Length < 240 || p[0] != 1 || !p.Skip(236).Take(4).SequenceEqual(MagicCookie))
                return null;
            var dhcp = new DhcpStruct { D_xid = p.Skip(4).Take(4).ToArray(), D_flags = p.Skip(10).Take(2).ToArray(), D_ciaddr = p.Skip(12).Take(4).ToArray(), D_giaddr = p.Skip(24).Take(4).ToArray(), D_chaddr = p.Skip(28).Take(16).ToArray() };
            for (int i = 240; i < p.Length && p[i] != 255;)
            {
                // Code 0 is padding and has no length byte.
                if (p[i] == 0) { i++; continue; }
                // If an option's length runs past the end of the packet, parsing stops and the
                // options read so far are kept.
                if (i + 1 >= p.Length || i + 2 + p[i + 1] > p.Length) break;
                // Worked example: bytes 53 1 3 at offset 240 store {3} under code 53 and move i to
                // 243.
                dhcp.D_options[p[i]] = p.Skip(i + 2).Take(p[i + 1]).ToArray();
                i += 2 + p[i + 1];
            }
            return dhcp;
        }

        /// <summary>The value of an option of the message, or null when the message has none.</summary>
        public static byte[] GetOptions(DhcpOptionTypes option, DhcpStruct dhcpStruct)
        {
            byte[] value;
            return dhcpStruct.D_options.TryGetValue((byte)option, out value) ? value : null;
        }

        /// <summary>Answers the message with an offer or acknowledgement of the data's address, broadcast to the client port.</summary>
        public void SendMessage(DhcpMsgTypes msgType, DhcpData data, DhcpStruct request)
        {
            // Fixed header of reply, Ethernet and 6-byte hardware address with no hops. The fields
            // that follow keep the request's layout, so the cookie lands at offset 236:
            // 4+4+2+2+4+4+4+4+16+192 = 236.
            var p = new List<byte> { 2, 1, 6, 0 };
            p.AddRange(request.D_xid);
            p.AddRange(new byte[2]);
            p.AddRange(request.D_flags);
            p.AddRange(request.D_ciaddr);
            // The offered address (yiaddr), followed by the server address.
            p.AddRange(IPAddress.Parse(data.IpAddress).GetAddressBytes());
            p.AddRange(IPAddress.Parse(data.ServerIpAddress).GetAddressBytes());
            p.AddRange(request.D_giaddr);
            p.AddRange(request.D_chaddr);
            // The empty 64-byte server-name and 128-byte file-name fields.
            p.AddRange(new byte[192]);
            p.AddRange(MagicCookie);
            // Appends the code, one length byte, then the value.
            Action<byte, byte[]> option = (code, value) => { p.Add(code); p.Add((byte)value.Length); p.AddRange(value); };
            option(53, new[] { (byte)msgType });
            option(54, IPAddress.Parse(data.ServerIpAddress).GetAddressBytes());
            // Calling HostToNetworkOrder before GetBytes yields big-endian bytes on any host.
            option(51, BitConverter.GetBytes(IPAddress.HostToNetworkOrder(data.LeaseTimeSeconds)));
            option(1, IPAddress.Parse(data.SubnetMask).GetAddressBytes());
            if (!string.IsNullOrEmpty(data.DefaultGateway))
                option(3, IPAddress.Parse(data.DefaultGateway).GetAddressBytes());
            if (!string.IsNullOrEmpty(data.HostName))
                option(12, Encoding.ASCII.GetBytes(data.HostName));
            // End option; nothing follows it.
            p.Add(255);
            // The reply goes to the broadcast address on port 68, regardless of the request's
            // flags or ciaddr.
            m_Client.Send(p.ToArray(), p.Count, new IPEndPoint(IPAddress.Broadcast, 68));
        }

        public void Dispose()
        {
            // The field is cleared first so that the receive loop's condition fails. Close then
            // unblocks the pending Receive, whose catch ends the thread. A second Dispose finds
            // null and does nothing.
            var client = m_Client;
            m_Client = null;
            if (client != null)
                client.Close();
        }
    }

    /// <summary>Pings the direct link's broadcast address every second, so a panel that has taken its address answers on the cable.</summary>
    public class PingServer : IDisposable
    {
        public delegate void PingRequestSentHandler();

        /// <summary>
        /// Null until Start and again after Dispose.
        /// </summary>
        private Timer m_Timer;

        public event PingRequestSentHandler PingRequestSent;

        public void Start()
        {
            // Fires at once and then every 1000 ms; each tick pings the broadcast address with a
            // 500 ms timeout.
            m_Timer = new Timer(delegate
            {
                // Ping errors are swallowed, and PingRequestSent is raised after every attempt,
                // whether it succeeded or failed.
                try
                {
                    using (var ping = new Ping())
                        ping.Send(IPAddress.Broadcast, 500);
                }
                catch (Exception)
                {
                }
                if (PingRequestSent != null)
                    PingRequestSent();
            }, null, 0, 1000);
        }

        public void Dispose()
        {
            // Disposing the timer stops further ticks; a second Dispose finds null and does
            // nothing.
            if (m_Timer != null)
                m_Timer.Dispose();
            m_Timer = null;
        }
    }
}
