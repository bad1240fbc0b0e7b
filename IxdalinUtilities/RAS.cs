using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Dial-up (PPP) to a panel through the Windows RAS, WinINet and router-administration APIs:
    /// dialling out, finding the connection and its server address, and the panel's dial-in
    /// connections. Windows only; elsewhere the calls fail with DllNotFoundException.
    /// </summary>
    public static class RAS
    {
        private static IntPtr s_MprServer = IntPtr.Zero;

        #region Dial-out

        /// <summary>
        /// Dials a connection (empty name: the default one); returns 0 on success.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern int InternetDial(IntPtr hwndParent, string connectoid, int flags, ref IntPtr connection, int reserved);

        /// <summary>
        /// Hangs up a connection made by <see cref="InternetDial"/>.
        /// </summary>
        [DllImport("wininet.dll")]
        public static extern int InternetHangUp(IntPtr connection, int reserved);

        /// <summary>
        /// Gets the connected state and the name of the connection in use.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern bool InternetGetConnectedStateEx(ref InternetState flags, StringBuilder connectionName, int nameLength, int reserved);

        /// <summary>
        /// Gets what the PPP link negotiated, e.g. the server's IP address.
        /// </summary>
        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        public static extern uint RasGetProjectionInfo(IntPtr rasConnection, RasProjection projection, [In, Out] RasPppIp projectionInfo, ref uint size);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        private static extern uint RasEnumConnections([In, Out] RasConnection[] connections, ref int size, ref int count);

        /// <summary>
        /// Gets the active dial-up connections.
        /// </summary>
        public static List<RasConnection> GetDialUpConnections()
        {
            RasConnection[] connections = new RasConnection[16];
            for (int i = 0; i < connections.Length; i++)
            {
                connections[i] = new RasConnection();
            }

            int size = connections[0].dwSize * connections.Length;
            int count = 0;
            RasEnumConnections(connections, ref size, ref count);

            return new List<RasConnection>(connections).GetRange(0, count);
        }
        #endregion

        #region Dial-in

        [DllImport("mprapi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MprAdminServerConnect(string serverName, out IntPtr server);

        [DllImport("mprapi.dll")]
        private static extern void MprAdminServerDisconnect(IntPtr server);

        [DllImport("mprapi.dll")]
        private static extern uint MprAdminConnectionEnum(IntPtr server, int level, out IntPtr buffer, int preferredMaximumLength,
            out int entriesRead, out int totalEntries, ref int resumeHandle);

        [DllImport("mprapi.dll")]
        private static extern uint MprAdminBufferFree(IntPtr buffer);

        /// <summary>
        /// Connects to this computer's remote access server; returns 0 or the Windows error
        /// (1717: the service is not running).
        /// </summary>
        public static uint MprAdminServerConnect()
        {
            return MprAdminServerConnect(null, out s_MprServer);
        }

        /// <summary>
        /// Ends the connection to the remote access server.
        /// </summary>
        public static void MprAdminServerDisconnect()
        {
            if (s_MprServer != IntPtr.Zero)
            {
                MprAdminServerDisconnect(s_MprServer);
                s_MprServer = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Gets the connections dialled in to the remote access server.
        /// </summary>
        public static List<RAS_CONNECTION_1> GetDialInConnections()
        {
            List<RAS_CONNECTION_1> connections = new List<RAS_CONNECTION_1>();
            IntPtr buffer;
            int entriesRead, totalEntries, resumeHandle = 0;

            if (MprAdminConnectionEnum(s_MprServer, 1, out buffer, -1, out entriesRead, out totalEntries, ref resumeHandle) == 0)
            {
                int size = Marshal.SizeOf(typeof(RAS_CONNECTION_1));
                for (int i = 0; i < entriesRead; i++)
                {
                    connections.Add((RAS_CONNECTION_1)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(RAS_CONNECTION_1)));
                }
                MprAdminBufferFree(buffer);
            }

            return connections;
        }
        #endregion
    }

    /// <summary>
    /// Result of a dial (0: connected).
    /// </summary>
    public enum ReturnCodes
    {
        Success = 0
    }

    /// <summary>
    /// How the computer reaches the internet.
    /// </summary>
    [Flags]
    public enum InternetState
    {
        Modem = 0x01,
        Lan = 0x02,
        Proxy = 0x04,
        RasInstalled = 0x10,
        Offline = 0x20,
        Configured = 0x40
    }

    /// <summary>
    /// What RasGetProjectionInfo reports on.
    /// </summary>
    public enum RasProjection
    {
        IP = 0x8021
    }

    /// <summary>
    /// The IP addresses a PPP link negotiated.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class RasPppIp
    {
        public int dwSize = Marshal.SizeOf(typeof(RasPppIp));
        public int dwError;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szIpAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szServerIpAddress;
    }

    /// <summary>
    /// An active dial-up connection.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class RasConnection
    {
        public int dwSize = Marshal.SizeOf(typeof(RasConnection));
        public IntPtr hrasconn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string szEntryName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string szDeviceType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string szDeviceName;
    }

    /// <summary>
    /// A connection dialled in to the remote access server.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RAS_CONNECTION_1
    {
        public IntPtr hConnection;
        public IntPtr hInterface;
        public PPP_INFO PppInfo;
    }

    /// <summary>
    /// What the PPP link of a dial-in connection negotiated, per protocol.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PPP_INFO
    {
        public int nbfError;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string nbfWksta;
        public PPP_IPCP_INFO ip;
        public int ipxError;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
        public string ipxAddress;
        public int atError;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string atAddress;
    }

    /// <summary>
    /// The IP addresses of a dial-in connection.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PPP_IPCP_INFO
    {
        public int dwError;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string wszAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string wszRemoteAddress;
    }
}
