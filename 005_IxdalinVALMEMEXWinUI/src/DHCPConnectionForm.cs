/*
 * Runs a DHCP server and a ping server while the dialog is open, and lists devices whose MAC
 * address starts with a fixed prefix as they send DHCPDISCOVER, DHCPREQUEST or DHCPINFORM
 * messages. The constructor lists active network connections and fills in suggested addresses
 * through LoadSuggestedInfo. It then starts both servers and binds a DataTable keyed by MAC
 * address to the grid. Server callbacks are marshalled to the UI thread before AddPanel inserts or
 * updates a row. Clicking OK either accepts a panel's existing address and closes, or sends a
 * DHCPOFFER and remembers that panel's MAC. The matching DHCPREQUEST is then answered with DHCPACK
 * and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;

using Ixdalin.MAP.Communication.DHCP;
using Ixdalin.VALMEMEX.Domain;
using System.Net;
using System.Net.NetworkInformation;

using log4net;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The four public properties read and write the address controls directly, so values set
    /// before the dialog is shown replace the suggestions, and values read afterwards are whatever
    /// the fields hold at close.
    /// </summary>
    public class DHCPConnectionForm : IxdalinForm
    {
        #region Construction

        /// <summary>
        /// Debug output is only formatted when IsDebugEnabled is true, so the extra ExtractInfo
        /// calls in the handlers cost only parsing when logging is off.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Compared with StartsWith against the MAC string the server passes in, so a match needs
        /// upper-case hex separated by dashes; messages from any other MAC are logged but never
        /// listed.
        /// </summary>
        private const string IxdalinMacAddressFilter = "00-04-63-";

        /// <summary>
        /// Created and started in the constructor; OnFormClosing disposes it and sets it to null so
        /// a repeated closing pass does not dispose it twice.
        /// </summary>
        private DhcpServer m_DhcpServer = null;
        private PingServer m_PingServer = null;

        /// <summary>
        /// MacAddress is the primary key, so Rows.Find in AddPanel locates an existing panel and a
        /// repeated message updates that row instead of adding a duplicate.
        /// </summary>
        private DataTable m_PanelsDataTable = null;

        /// <summary>
        /// Re-entrancy guard: OnIpAddressTextChanged rewrites Text, which raises TextChanged again;
        /// while this is true the nested call does nothing.
        /// </summary>
        private bool m_Validating = false;

        public DHCPConnectionForm()
        {
            InitializeComponent();

            Localize();

            // Only field 0 (the first octet) is limited here, to 1–223; OnIpAddressTextChanged
            // enforces the range. The subnet mask control gets no such limit, since a mask starts
            // with 255.
            m_ValmemexIpAddressTextBox.SetFieldRange(0, 1, 223);
            m_IpAddressTextBox.SetFieldRange(0, 1, 223);
            m_DefaultGatewayTextBox.SetFieldRange(0, 1, 223);

            // Load all the connections available on this computer
            //
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Same filter LoadSuggestedInfo uses when nothing is selected, so the interface it
                // picks is always one of these combo items.
                if (networkInterface.OperationalStatus == OperationalStatus.Up
                    && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                {
                    // Descriptions are the only key kept; LoadSuggestedInfo and OnOkButtonClick
                    // find the adapter again by comparing Description, including against the WMI
                    // adapter Description.
                    m_NetworkConnectionComboBox.Items.Add(networkInterface.Description);
                }
            }

            // No item is selected yet, so this picks the first usable IPv4 interface. Setting
            // SelectedItem inside it raises SelectedIndexChanged, which runs LoadSuggestedInfo
            // again for the chosen description before this call finishes.
            LoadSuggestedInfo();

            m_DhcpServer = new DhcpServer();
            // Handlers are attached before Start so that no message received right after startup
            // is lost.
            m_DhcpServer.DhcpDiscoverReceived += OnDhcpDiscoverReceived;
            m_DhcpServer.DhcpRequestReceived += OnDhcpRequestReceived;
            m_DhcpServer.DhcpInformReceived += OnDhcpInformReceived;

            m_DhcpServer.Start();

            m_PingServer = new PingServer();
            // The ping server's event is used only for debug logging here.
            m_PingServer.PingRequestSent += delegate() { if (m_Logger.IsDebugEnabled) m_Logger.Debug("Sending PING"); };
            m_PingServer.Start();

            m_PanelsDataTable = new DataTable();
            m_PanelsDataTable.Columns.Add("IpAddress", typeof(string));
            m_PanelsDataTable.Columns.Add("Hostname", typeof(string));
            m_PanelsDataTable.Columns.Add("MacAddress", typeof(string));
            m_PanelsDataTable.Columns.Add("DhcpStruct", typeof(DhcpStruct));
            m_PanelsDataTable.PrimaryKey = new DataColumn[] { m_PanelsDataTable.Columns["MacAddress"] };
            // Marks the empty schema as unchanged before rows start arriving from AddPanel.
            m_PanelsDataTable.AcceptChanges();
            // Grid columns bind by DataPropertyName; the DhcpStruct column is hidden but keeps the
            // last received packet so OK can reply to it.
            m_PanelsDataGridView.DataSource = m_PanelsDataTable;
        }

        /// <summary>
        /// Stops DHCP and ping service whenever the dialog closes, whether through OK, Cancel or a
        /// DHCPACK.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (m_DhcpServer != null)
            {
                m_DhcpServer.Dispose();
                m_DhcpServer = null;
            }

            if (m_PingServer != null)
            {
                m_PingServer.Dispose();
                m_PingServer = null;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Replaces the designer's English texts with strings looked up by key in the application's
        /// resource manager.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("DHCPConnectionFormTitle");
            m_NetworkConnectionLabel.Text = Program.ResourceManager.GetString("Network Connection");
            m_ValmemexIpAddressLabel.Text = Program.ResourceManager.GetString("VALMEMEX IP Address");
            m_IpAddressLabel.Text = Program.ResourceManager.GetString("Panel IP Address");
            m_SubnetMaskLabel.Text = Program.ResourceManager.GetString("Subnet Mask");
            m_DefaultGatewayLabel.Text = Program.ResourceManager.GetString("Default Gateway");
            m_HostNameLabel.Text = Program.ResourceManager.GetString("Hostname");
            m_PanelsLabel.Text = Program.ResourceManager.GetString("Panels");
            m_MacAddressColumn.HeaderText = Program.ResourceManager.GetString("MacAddressColumnHeaderText");
            m_IpAddressColumn.HeaderText = Program.ResourceManager.GetString("IpAddressColumnHeaderText");
            m_HostnameColumn.HeaderText = Program.ResourceManager.GetString("HostnameColumnHeaderText");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        #endregion

        #region Properties

        public string IpAddress
        {
            get { return m_IpAddressTextBox.Text; }
            set { m_IpAddressTextBox.Text = value; }
        }

        public string SubnetMask
        {
            get { return m_SubnetMaskTextBox.Text; }
            set { m_SubnetMaskTextBox.Text = value; }
        }

        public string DefaultGateway
        {
            get { return m_DefaultGatewayTextBox.Text; }
            set { m_DefaultGatewayTextBox.Text = value; }
        }

        public string Hostname
        {
            get { return m_HostNameTextBox.Text; }
            set { m_HostNameTextBox.Text = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after a DHCPOFFER is sent from OnOkButtonClick; the dialog stays open waiting for
        /// the panel's request.
        /// </summary>
        public delegate void DhcpOfferedHandler(object sender, EventArgs e);
        public event DhcpOfferedHandler DhcpOffered;

        /// <summary>
        /// Raised after DHCPACK is sent, just before the dialog sets DialogResult OK and closes.
        /// </summary>
        public delegate void DhcpSetHandler(object sender, EventArgs e);
        public event DhcpSetHandler DhcpSet;

        /// <summary>
        /// Raised with the adapter description after EnableStatic has been invoked on it through
        /// WMI.
        /// </summary>
        public delegate void IpChangedHandler(object sender, string e);
        public event IpChangedHandler IpChanged;
        #endregion

        #region Private methods

        /// <summary>
        /// MAC of the panel that was sent an offer; empty until OK sends a DHCPOFFER.
        /// OnDhcpRequestReceived answers with DHCPACK only to this MAC.
        /// </summary>
        private string m_SelectedPanelMacId = string.Empty;

        /// <summary>
        /// Fills the address fields from the selected connection, or from the first active
        /// non-loopback, non-tunnel interface when nothing is selected. The first IPv4 address
        /// becomes the local address and disables its field; the panel address is that address plus
        /// one. Without an IPv4 address, fixed defaults are used and the local field is left
        /// editable so OK can apply it as a static address.
        /// </summary>
        private void LoadSuggestedInfo()
        {
            String connecton = (String)m_NetworkConnectionComboBox.SelectedItem;
            UnicastIPAddressInformation connectionAddress = null;
            GatewayIPAddressInformation gatewayAddress = null;

            // Load suggested info
            //
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if ((string.IsNullOrEmpty(connecton)
                    && networkInterface.OperationalStatus == OperationalStatus.Up
                    && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    || networkInterface.Description == connecton)
                {
                    IPInterfaceProperties iPInterfaceProperties = networkInterface.GetIPProperties();
                    foreach (UnicastIPAddressInformation unicastIpAddressInformation in iPInterfaceProperties.UnicastAddresses)
                    {
                        // Only the first IPv4 unicast address is used; IPv6 entries are skipped.
                        if (unicastIpAddressInformation.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            connectionAddress = unicastIpAddressInformation;

                            if(iPInterfaceProperties.GatewayAddresses.Count > 0)
                            {
                                gatewayAddress = iPInterfaceProperties.GatewayAddresses[0];
                            }

                            // Selecting the item raises SelectedIndexChanged when the index
                            // changes, which re-enters this method with the description now
                            // selected.
                            m_NetworkConnectionComboBox.SelectedItem = networkInterface.Description;

                            break;
                        }
                    }
                    // Stops at the first interface that gave an address, or at the selected one
                    // even without an IPv4 address, so later interfaces with the same description
                    // are not tried.
                    if (connectionAddress != null || networkInterface.Description == connecton)
                        break;
                }
            }

            bool available = connectionAddress != null;
            if (connectionAddress != null)
            {
                m_ValmemexIpAddressTextBox.Text = connectionAddress.Address.ToString();
                m_ValmemexIpAddressTextBox.BackColor = System.Drawing.SystemColors.Control;
                // A disabled field tells OnOkButtonClick that the adapter already has an address
                // and must not be reconfigured.
                m_ValmemexIpAddressTextBox.Enabled = false;

                byte[] connectionBytes = connectionAddress.Address.GetAddressBytes();
                if (connectionBytes[3] <= 254)
                    connectionBytes[3]++;
                else if (connectionBytes[2] <= 254)
                {
                    connectionBytes[2]++;
                    connectionBytes[3] = 1;
                }
                else if (connectionBytes[1] <= 254)
                {
                    connectionBytes[1]++;
                    connectionBytes[2] = 1;
                    connectionBytes[3] = 1;
                }
                else
                    available = false;
                if (available)
                {
                    m_IpAddressTextBox.Text = new System.Net.IPAddress(connectionBytes).ToString();
                    m_SubnetMaskTextBox.Text = connectionAddress.IPv4Mask.ToString();
                    m_DefaultGatewayTextBox.Text = (gatewayAddress != null && gatewayAddress.Address.ToString() != "0.0.0.0") ? gatewayAddress.Address.ToString() : m_ValmemexIpAddressTextBox.Text;
                }
            }
            else
            {
                // Editable default for the local address; OK will set it on the adapter together
                // with the subnet mask field.
                m_ValmemexIpAddressTextBox.Text = "192.168.1.1";
                m_ValmemexIpAddressTextBox.BackColor = System.Drawing.SystemColors.Window;
                m_ValmemexIpAddressTextBox.Enabled = true;
            }

            // Fixed fallback used both when no IPv4 address was found and when the increment above
            // ran out of range.
            if(!available)
            {
                m_IpAddressTextBox.Text = "192.168.1.2";
                m_SubnetMaskTextBox.Text = "255.255.255.0";
                m_DefaultGatewayTextBox.Text = "192.168.1.1";
            }
        }

        private void OnNetworkConnectionChanged(object sender, EventArgs e)
        {
            LoadSuggestedInfo();
        }

        /// <summary>
        /// Called by the DHCP server, possibly off the UI thread; AddPanel does the marshalling.
        /// ExtractInfo here only feeds the log line.
        /// </summary>
        private void OnDhcpDiscoverReceived(DhcpStruct dhcpStruct, string macId)
        {
            string hostName = string.Empty;
            string ipAddress = string.Empty;
            ExtractInfo(DhcpMsgTypes.DHCPDISCOVER, dhcpStruct, out hostName, out ipAddress);

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Received DHCPDISCOVER (MAC='{0}'; IP='{1}'; Host='{2}')", macId, ipAddress, hostName);
            }

            OnDhcpReceived(DhcpMsgTypes.DHCPDISCOVER, dhcpStruct, macId);
        }

        private void OnDhcpRequestReceived(DhcpStruct dhcpStruct, string macId)
        {
            // DHCP events can arrive off the UI thread. The form's controls and DialogResult may
            // only be used on the UI thread.
            if (InvokeRequired == true)
            {
                // Invoke blocks the server's thread until the UI thread has handled the request,
                // so the reply is sent before the callback returns.
                Invoke(new MethodInvoker(delegate() { OnDhcpRequestReceived(dhcpStruct, macId); }));
                return;
            }
            string hostName = string.Empty;
            string ipAddress = string.Empty;
            ExtractInfo(DhcpMsgTypes.DHCPREQUEST, dhcpStruct, out hostName, out ipAddress);

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Received DHCPREQUEST (MAC='{0}'; IP='{1}'; Host='{2}')", macId, ipAddress, hostName);
            }

            // Only the panel that accepted our offer gets an acknowledgement; requests from other
            // MACs, or any request before an offer, just update the list.
            if (macId == m_SelectedPanelMacId)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Sending DHCPACK to Panel '{0}' [{1}]", m_IpAddressTextBox.Text, macId);
                }

                // The acknowledged address is the panel IP field's current value, not the address
                // the panel asked for.
                SendDhcpMessage(DhcpMsgTypes.DHCPACK, dhcpStruct, m_IpAddressTextBox.Text, m_HostNameTextBox.Text);
                if (DhcpSet != null)
                    DhcpSet(this, new EventArgs());
                // Setting DialogResult on a modal form already ends it; the following Close lets
                // OnFormClosing dispose the servers.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                // This handler already runs on the UI thread here, so Close is called directly.
                Close();
            }
            else
                OnDhcpReceived(DhcpMsgTypes.DHCPREQUEST, dhcpStruct, macId);
        }

        /// <summary>
        /// Handled like a discover: logged, then listed if the MAC matches the prefix.
        /// </summary>
        private void OnDhcpInformReceived(DhcpStruct dhcpStruct, string macId)
        {
            string hostName = string.Empty;
            string ipAddress = string.Empty;
            ExtractInfo(DhcpMsgTypes.DHCPINFORM, dhcpStruct, out hostName, out ipAddress);

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Received DHCPINFORM (MAC='{0}'; IP='{1}'; Host='{2}')", macId, ipAddress, hostName);
            }

            OnDhcpReceived(DhcpMsgTypes.DHCPINFORM, dhcpStruct, macId);
        }

        /// <summary>
        /// Filters by MAC prefix; all three message types pass through here so the list reflects
        /// the latest message from each panel.
        /// </summary>
        private void OnDhcpReceived(DhcpMsgTypes dhcpMsgType, DhcpStruct dhcpStruct, string macId)
        {
            if (macId.StartsWith(IxdalinMacAddressFilter))
            {
                AddPanel(dhcpMsgType, dhcpStruct, macId);
            }
        }

        private delegate void AddPanelHandler(DhcpMsgTypes dhcpMsgType, DhcpStruct dhcpStruct, string macId);
        /// <summary>
        /// Inserts or updates one grid row per MAC. Runs on the UI thread because the DataTable is
        /// bound to the grid.
        /// </summary>
        private void AddPanel(DhcpMsgTypes dhcpMsgType, DhcpStruct dhcpStruct, string macId)
        {
            if (InvokeRequired == true)
            {
                Invoke(new AddPanelHandler(AddPanel), new object[] { dhcpMsgType, dhcpStruct, macId });
                return;
            }

            string hostname = string.Empty;
            string ipAddress = string.Empty;
            ExtractInfo(dhcpMsgType, dhcpStruct, out hostname, out ipAddress);

            DataRow panelDataRow = m_PanelsDataTable.Rows.Find(macId);

            if (panelDataRow == null)
            {
                panelDataRow = m_PanelsDataTable.NewRow();
                panelDataRow["MacAddress"] = macId;

                m_PanelsDataTable.Rows.Add(panelDataRow);
            }

            // Each message overwrites the row, so the IP can go back to empty, for example when a
            // later DISCOVER carries ciaddr 0.0.0.0.
            panelDataRow["IpAddress"] = ipAddress;
            panelDataRow["Hostname"] = hostname;
            panelDataRow["DhcpStruct"] = dhcpStruct;
        }

        private void ExtractInfo(DhcpMsgTypes dhcpMsgType, DhcpStruct dhcpStruct, out string hostName, out string ipAddress)
        {
            byte[] hostNameBytes = DhcpServer.GetOptions(DhcpOptionTypes.HOSTNAME, dhcpStruct);

            // A missing hostname option gives an empty string rather than null, so the grid cell
            // and log line never see null.
            hostName = (hostNameBytes != null) ? System.Text.Encoding.UTF8.GetString(hostNameBytes) : string.Empty;

            byte[] ipAddressBytes = DhcpServer.GetOptions(DhcpOptionTypes.IP_ADDRESS, dhcpStruct);

            // If requested ip is null or message is not DHCPREQUEST, use ciaddr
            System.Net.IPAddress address;
            if (ipAddressBytes == null || dhcpMsgType != DhcpMsgTypes.DHCPREQUEST)
                address = new System.Net.IPAddress(dhcpStruct.D_ciaddr);
            else
                address = new System.Net.IPAddress(ipAddressBytes);

            ipAddress = address.ToString();

            // Handle rogue requests
            if (ipAddress == "0.0.0.0")
                ipAddress = string.Empty;
        }

        /// <summary>
        /// The designer starts OK disabled; it becomes enabled only while a grid row is selected,
        /// which OnOkButtonClick relies on when reading SelectedRows[0].
        /// </summary>
        private void OnSelectedPanelChanged(object sender, EventArgs e)
        {
            m_OkButton.Enabled = m_PanelsDataGridView.SelectedRows.Count > 0;
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Change connection ip address
            if (m_ValmemexIpAddressTextBox.Enabled == true)
            {
                String connecton = (String)m_NetworkConnectionComboBox.SelectedItem;

                // Modify connection IP address
                //
                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.Description == connecton)
                    {
                        // Enumerates every Win32_NetworkAdapterConfiguration instance and matches
                        // it to the chosen interface by Description.
                        ManagementClass adapterClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                        ManagementObjectCollection adapterCollection = adapterClass.GetInstances();

                        foreach (ManagementObject adapter in adapterCollection)
                        {
                            if (adapter["Description"].ToString() == networkInterface.Description)
                            {
                                // Invoke EnableStatic method and change ip address & subnet mask
                                ManagementBaseObject setIP = adapter.GetMethodParameters("EnableStatic");

                                setIP["IPAddress"] = new string[] { m_ValmemexIpAddressTextBox.Text };
                                setIP["SubnetMask"] = new string[] { m_SubnetMaskTextBox.Text };

                                adapter.InvokeMethod("EnableStatic", setIP, null);
                                if (IpChanged != null)
                                    IpChanged(this, networkInterface.Description);
                                break;
                            }
                        }
                        // Stops after the first interface with the chosen description, whether or
                        // not a WMI adapter matched.
                        break;
                    }
                }
            }

            DataRow rowDataSource = ((DataRowView)m_PanelsDataGridView.SelectedRows[0].DataBoundItem).Row;
            string ipAddress = rowDataSource["IpAddress"].ToString();
            // An empty address means the panel has no usable IP yet, so it is offered one;
            // otherwise its current address is accepted as is.
            if (string.IsNullOrEmpty(ipAddress) == true)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Sending DHCPOFFER to Panel '{0}' [{1}]", rowDataSource["Hostname"], rowDataSource["MacAddress"]);
                }

                // Stored before sending so the panel's DHCPREQUEST, which may arrive at any time
                // after the offer, is recognised.
                m_SelectedPanelMacId = rowDataSource["MacAddress"].ToString();
                // Replies to the packet kept in the row, offering the panel IP and hostname
                // fields; the dialog stays open until the request comes in.
                SendDhcpMessage(DhcpMsgTypes.DHCPOFFER, (DhcpStruct)rowDataSource["DhcpStruct"], m_IpAddressTextBox.Text, m_HostNameTextBox.Text);
                if (DhcpOffered != null)
                    DhcpOffered(this, new EventArgs());
            }
            else
            {
                // Copies the panel's own address into the field so the IpAddress property reports
                // it after the dialog closes.
                m_IpAddressTextBox.Text = ipAddress;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Builds the reply from the form's fields; the local address field becomes the server
        /// identifier. The lease is 86400 seconds, one day.
        /// </summary>
        private void SendDhcpMessage(DhcpMsgTypes msgType, DhcpStruct dhcpStruct, string ipAddress, string hostName)
        {
            DhcpData dhcpData;
            dhcpData.IpAddress = ipAddress;
            dhcpData.SubnetMask = m_SubnetMaskTextBox.Text;
            dhcpData.DefaultGateway = m_DefaultGatewayTextBox.Text;
            dhcpData.HostName = hostName;
            dhcpData.ServerIpAddress = m_ValmemexIpAddressTextBox.Text;
            dhcpData.LeaseTimeSeconds = 86400;

            m_DhcpServer.SendMessage(msgType, dhcpData, dhcpStruct);
        }


        /// <summary>
        /// Shared TextChanged handler for all four address controls. It checks each octet against
        /// the control's field range, clamps the first out-of-range one to the nearer limit, and
        /// reports it.
        /// </summary>
        private void OnIpAddressTextChanged(object sender, EventArgs e)
        {
            if (m_Validating == false)
            {
                m_Validating = true;

                IPAddressControlLib.IPAddressControl ipAddressControl = sender as IPAddressControlLib.IPAddressControl;

                // The control's text has four dot-separated parts; a blank field such as "..."
                // gives four empty strings, which fail TryParse and are skipped.
                string[] values = ipAddressControl.Text.Split(new char[] { '.' });

                for (int i = 0; i < 4; ++i)
                {
                    int value = 0;
                    if (int.TryParse(values[i].Trim(), out value))
                    {
                        // Example: typing 230 in the first field of a 1–223 control rewrites it to
                        // 223 and puts the cursor at its last character. A 0 there becomes 1 with
                        // the cursor at its first character.
                        if ((value < ipAddressControl.GetLowerFieldRange(i))
                            || (value > ipAddressControl.GetUpperFieldRange(i)))
                        {
                            if (i == 0)
                                ipAddressControl.Text = string.Format("{0}.{1}.{2}.{3}", value < ipAddressControl.GetLowerFieldRange(i) ? ipAddressControl.GetLowerFieldRange(i) : ipAddressControl.GetUpperFieldRange(i)
                                    , values[1], values[2], values[3]);
                            else if (i == 1)
                                ipAddressControl.Text = string.Format("{0}.{1}.{2}.{3}", values[0], value < ipAddressControl.GetLowerFieldRange(i) ? ipAddressControl.GetLowerFieldRange(i) : ipAddressControl.GetUpperFieldRange(i)
                                    , values[2], values[3]);
                            else if (i == 2)
                                ipAddressControl.Text = string.Format("{0}.{1}.{2}.{3}", values[0], values[1], value < ipAddressControl.GetLowerFieldRange(i) ? ipAddressControl.GetLowerFieldRange(i) : ipAddressControl.GetUpperFieldRange(i)
                                    , values[3]);
                            else
                                ipAddressControl.Text = string.Format("{0}.{1}.{2}.{3}", values[0], values[1], values[2], value < ipAddressControl.GetLowerFieldRange(i) ? ipAddressControl.GetLowerFieldRange(i) : ipAddressControl.GetUpperFieldRange(i));
                            ipAddressControl.SetFieldCursor(i, value < ipAddressControl.GetLowerFieldRange(i) ? IPAddressControlLib.IPAddressControl.FieldCursorPos.FirstChar : IPAddressControlLib.IPAddressControl.FieldCursorPos.LastChar);

                            // The message shows the rejected value followed by the lower and upper
                            // limits, in that order.
                            ShowMessageBox(string.Format(Program.ResourceManager.GetString("InvalidIpAddressOctetErrorText"), value, ipAddressControl.GetLowerFieldRange(i), ipAddressControl.GetUpperFieldRange(i))
                                , Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Only the first bad octet is clamped and reported per change; the
                            // rewrite raises TextChanged again, but the guard ignores it.
                            break;
                        }
                    }
                }

                m_Validating = false;
            }
        }

        private void OnIpAddressTextBoxLeave(object sender, EventArgs e)
        {
            if (m_IpAddressTextBox.Blank == false && m_SubnetMaskTextBox.Blank == true)
            {
                byte[] ipAddressBytes = m_IpAddressTextBox.GetAddressBytes();
                string result = string.Empty;
                if (ipAddressBytes[0] < 128)
                    result = "255.0.0.0";
                else if (ipAddressBytes[0] < 192)
                    result = "255.255.0.0";
                else
                    result = "255.255.255.0";

                m_SubnetMaskTextBox.Text = result;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer-created components, disposed with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label m_IpAddressLabel;
        private IPAddressControlLib.IPAddressControl m_IpAddressTextBox;
        private IPAddressControlLib.IPAddressControl m_SubnetMaskTextBox;
        private System.Windows.Forms.Label m_SubnetMaskLabel;
        private IPAddressControlLib.IPAddressControl m_DefaultGatewayTextBox;
        private System.Windows.Forms.Label m_DefaultGatewayLabel;
        private System.Windows.Forms.TextBox m_HostNameTextBox;
        private System.Windows.Forms.Label m_HostNameLabel;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        private IPAddressControlLib.IPAddressControl m_ValmemexIpAddressTextBox;
        private System.Windows.Forms.Label m_ValmemexIpAddressLabel;
        private System.Windows.Forms.Label m_PanelsLabel;
        private System.Windows.Forms.DataGridView m_PanelsDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_MacAddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_IpAddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_HostnameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_DhcpStructColumn;
        private System.Windows.Forms.ComboBox m_NetworkConnectionComboBox;
        private System.Windows.Forms.Label m_NetworkConnectionLabel;

        /// <summary>
        /// Releases designer components; the DHCP and ping servers are released in OnFormClosing
        /// instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The hostname label and text box are hidden, OK starts disabled, Cancel
        /// is wired as the form's CancelButton with DialogResult Cancel, and the four address
        /// controls share OnIpAddressTextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_IpAddressLabel = new System.Windows.Forms.Label();
            this.m_IpAddressTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_SubnetMaskTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_SubnetMaskLabel = new System.Windows.Forms.Label();
            this.m_DefaultGatewayTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_DefaultGatewayLabel = new System.Windows.Forms.Label();
            this.m_HostNameTextBox = new System.Windows.Forms.TextBox();
            this.m_HostNameLabel = new System.Windows.Forms.Label();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_ValmemexIpAddressTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_ValmemexIpAddressLabel = new System.Windows.Forms.Label();
            this.m_PanelsLabel = new System.Windows.Forms.Label();
            this.m_PanelsDataGridView = new System.Windows.Forms.DataGridView();
            this.m_MacAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_IpAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_HostnameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_DhcpStructColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_NetworkConnectionComboBox = new System.Windows.Forms.ComboBox();
            this.m_NetworkConnectionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelsDataGridView)).BeginInit();
            this.SuspendLayout();
            //
            // m_IpAddressLabel
            //
            this.m_IpAddressLabel.AutoSize = true;
            this.m_IpAddressLabel.Location = new System.Drawing.Point(33, 83);
            this.m_IpAddressLabel.Name = "m_IpAddressLabel";
            this.m_IpAddressLabel.Size = new System.Drawing.Size(60, 13);
            this.m_IpAddressLabel.TabIndex = 2;
            this.m_IpAddressLabel.Text = "IP address:";
            //
            // m_IpAddressTextBox
            //
            this.m_IpAddressTextBox.AllowInternalTab = false;
            this.m_IpAddressTextBox.AutoHeight = true;
            this.m_IpAddressTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_IpAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_IpAddressTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.m_IpAddressTextBox.Location = new System.Drawing.Point(251, 80);
            this.m_IpAddressTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_IpAddressTextBox.Name = "m_IpAddressTextBox";
            this.m_IpAddressTextBox.ReadOnly = false;
            this.m_IpAddressTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_IpAddressTextBox.TabIndex = 3;
            this.m_IpAddressTextBox.Text = "...";
            this.m_IpAddressTextBox.TextChanged += new System.EventHandler(this.OnIpAddressTextChanged);
            this.m_IpAddressTextBox.Leave += new System.EventHandler(this.OnIpAddressTextBoxLeave);
            //
            // m_SubnetMaskTextBox
            //
            this.m_SubnetMaskTextBox.AllowInternalTab = false;
            this.m_SubnetMaskTextBox.AutoHeight = true;
            this.m_SubnetMaskTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_SubnetMaskTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_SubnetMaskTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.m_SubnetMaskTextBox.Location = new System.Drawing.Point(251, 106);
            this.m_SubnetMaskTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_SubnetMaskTextBox.Name = "m_SubnetMaskTextBox";
            this.m_SubnetMaskTextBox.ReadOnly = false;
            this.m_SubnetMaskTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_SubnetMaskTextBox.TabIndex = 5;
            this.m_SubnetMaskTextBox.Text = "...";
            this.m_SubnetMaskTextBox.TextChanged += new System.EventHandler(this.OnIpAddressTextChanged);
            //
            // m_SubnetMaskLabel
            //
            this.m_SubnetMaskLabel.AutoSize = true;
            this.m_SubnetMaskLabel.Location = new System.Drawing.Point(33, 109);
            this.m_SubnetMaskLabel.Name = "m_SubnetMaskLabel";
            this.m_SubnetMaskLabel.Size = new System.Drawing.Size(72, 13);
            this.m_SubnetMaskLabel.TabIndex = 4;
            this.m_SubnetMaskLabel.Text = "Subnet mask:";
            //
            // m_DefaultGatewayTextBox
            //
            this.m_DefaultGatewayTextBox.AllowInternalTab = false;
            this.m_DefaultGatewayTextBox.AutoHeight = true;
            this.m_DefaultGatewayTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_DefaultGatewayTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_DefaultGatewayTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.m_DefaultGatewayTextBox.Location = new System.Drawing.Point(251, 132);
            this.m_DefaultGatewayTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_DefaultGatewayTextBox.Name = "m_DefaultGatewayTextBox";
            this.m_DefaultGatewayTextBox.ReadOnly = false;
            this.m_DefaultGatewayTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_DefaultGatewayTextBox.TabIndex = 7;
            this.m_DefaultGatewayTextBox.Text = "...";
            this.m_DefaultGatewayTextBox.TextChanged += new System.EventHandler(this.OnIpAddressTextChanged);
            //
            // m_DefaultGatewayLabel
            //
            this.m_DefaultGatewayLabel.AutoSize = true;
            this.m_DefaultGatewayLabel.Location = new System.Drawing.Point(33, 135);
            this.m_DefaultGatewayLabel.Name = "m_DefaultGatewayLabel";
            this.m_DefaultGatewayLabel.Size = new System.Drawing.Size(87, 13);
            this.m_DefaultGatewayLabel.TabIndex = 6;
            this.m_DefaultGatewayLabel.Text = "Default gateway:";
            //
            // m_HostNameTextBox
            //
            this.m_HostNameTextBox.Location = new System.Drawing.Point(251, 158);
            this.m_HostNameTextBox.Name = "m_HostNameTextBox";
            this.m_HostNameTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_HostNameTextBox.TabIndex = 9;
            this.m_HostNameTextBox.Visible = false;
            //
            // m_HostNameLabel
            //
            this.m_HostNameLabel.AutoSize = true;
            this.m_HostNameLabel.Location = new System.Drawing.Point(33, 161);
            this.m_HostNameLabel.Name = "m_HostNameLabel";
            this.m_HostNameLabel.Size = new System.Drawing.Size(58, 13);
            this.m_HostNameLabel.TabIndex = 8;
            this.m_HostNameLabel.Text = "Hostname:";
            this.m_HostNameLabel.Visible = false;
            //
            // m_OkButton
            //
            this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OkButton.Enabled = false;
            this.m_OkButton.Location = new System.Drawing.Point(377, 335);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 12;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            //
            // m_CancelButton
            //
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(458, 335);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 13;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            //
            // m_ValmemexIpAddressTextBox
            //
            this.m_ValmemexIpAddressTextBox.AllowInternalTab = false;
            this.m_ValmemexIpAddressTextBox.AutoHeight = true;
            this.m_ValmemexIpAddressTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_ValmemexIpAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ValmemexIpAddressTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.m_ValmemexIpAddressTextBox.Location = new System.Drawing.Point(251, 54);
            this.m_ValmemexIpAddressTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_ValmemexIpAddressTextBox.Name = "m_ValmemexIpAddressTextBox";
            this.m_ValmemexIpAddressTextBox.ReadOnly = false;
            this.m_ValmemexIpAddressTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_ValmemexIpAddressTextBox.TabIndex = 1;
            this.m_ValmemexIpAddressTextBox.TabStop = false;
            this.m_ValmemexIpAddressTextBox.Text = "...";
            this.m_ValmemexIpAddressTextBox.TextChanged += new System.EventHandler(this.OnIpAddressTextChanged);
            //
            // m_ValmemexIpAddressLabel
            //
            this.m_ValmemexIpAddressLabel.AutoSize = true;
            this.m_ValmemexIpAddressLabel.Location = new System.Drawing.Point(33, 57);
            this.m_ValmemexIpAddressLabel.Name = "m_ValmemexIpAddressLabel";
            this.m_ValmemexIpAddressLabel.Size = new System.Drawing.Size(85, 13);
            this.m_ValmemexIpAddressLabel.TabIndex = 0;
            this.m_ValmemexIpAddressLabel.Text = "VALMEMEX IP address:";
            //
            // m_PanelsLabel
            //
            this.m_PanelsLabel.AutoSize = true;
            this.m_PanelsLabel.Location = new System.Drawing.Point(33, 184);
            this.m_PanelsLabel.Name = "m_PanelsLabel";
            this.m_PanelsLabel.Size = new System.Drawing.Size(42, 13);
            this.m_PanelsLabel.TabIndex = 10;
            this.m_PanelsLabel.Text = "Panels:";
            //
            // m_PanelsDataGridView
            //
            this.m_PanelsDataGridView.AllowUserToAddRows = false;
            this.m_PanelsDataGridView.AllowUserToDeleteRows = false;
            this.m_PanelsDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PanelsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_PanelsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_MacAddressColumn,
            this.m_IpAddressColumn,
            this.m_HostnameColumn,
            this.m_DhcpStructColumn});
            this.m_PanelsDataGridView.Location = new System.Drawing.Point(36, 200);
            this.m_PanelsDataGridView.MultiSelect = false;
            this.m_PanelsDataGridView.Name = "m_PanelsDataGridView";
            this.m_PanelsDataGridView.ReadOnly = true;
            this.m_PanelsDataGridView.RowHeadersVisible = false;
            this.m_PanelsDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.m_PanelsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_PanelsDataGridView.Size = new System.Drawing.Size(497, 119);
            this.m_PanelsDataGridView.TabIndex = 11;
            this.m_PanelsDataGridView.SelectionChanged += new System.EventHandler(this.OnSelectedPanelChanged);
            //
            // m_MacAddressColumn
            //
            this.m_MacAddressColumn.DataPropertyName = "MacAddress";
            this.m_MacAddressColumn.HeaderText = "Mac Address";
            this.m_MacAddressColumn.Name = "m_MacAddressColumn";
            this.m_MacAddressColumn.ReadOnly = true;
            //
            // m_IpAddressColumn
            //
            this.m_IpAddressColumn.DataPropertyName = "IpAddress";
            this.m_IpAddressColumn.HeaderText = "IP Address";
            this.m_IpAddressColumn.Name = "m_IpAddressColumn";
            this.m_IpAddressColumn.ReadOnly = true;
            //
            // m_HostnameColumn
            //
            this.m_HostnameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.m_HostnameColumn.DataPropertyName = "Hostname";
            this.m_HostnameColumn.HeaderText = "Hostname";
            this.m_HostnameColumn.Name = "m_HostnameColumn";
            this.m_HostnameColumn.ReadOnly = true;
            //
            // m_DhcpStructColumn
            //
            this.m_DhcpStructColumn.DataPropertyName = "DhcpStruct";
            this.m_DhcpStructColumn.HeaderText = "";
            this.m_DhcpStructColumn.Name = "m_DhcpStructColumn";
            this.m_DhcpStructColumn.ReadOnly = true;
            this.m_DhcpStructColumn.Visible = false;
            //
            // m_NetworkConnectionComboBox
            //
            this.m_NetworkConnectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_NetworkConnectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_NetworkConnectionComboBox.FormattingEnabled = true;
            this.m_NetworkConnectionComboBox.Location = new System.Drawing.Point(251, 23);
            this.m_NetworkConnectionComboBox.Name = "m_NetworkConnectionComboBox";
            this.m_NetworkConnectionComboBox.Size = new System.Drawing.Size(282, 21);
            this.m_NetworkConnectionComboBox.TabIndex = 14;
            this.m_NetworkConnectionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnNetworkConnectionChanged);
            //
            // m_NetworkConnectionLabel
            //
            this.m_NetworkConnectionLabel.AutoSize = true;
            this.m_NetworkConnectionLabel.Location = new System.Drawing.Point(33, 26);
            this.m_NetworkConnectionLabel.Name = "m_NetworkConnectionLabel";
            this.m_NetworkConnectionLabel.Size = new System.Drawing.Size(107, 13);
            this.m_NetworkConnectionLabel.TabIndex = 15;
            this.m_NetworkConnectionLabel.Text = "Network Connection:";
            //
            // DHCPConnectionForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(569, 381);
            this.Controls.Add(this.m_NetworkConnectionLabel);
            this.Controls.Add(this.m_NetworkConnectionComboBox);
            this.Controls.Add(this.m_PanelsDataGridView);
            this.Controls.Add(this.m_PanelsLabel);
            this.Controls.Add(this.m_ValmemexIpAddressTextBox);
            this.Controls.Add(this.m_ValmemexIpAddressLabel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_HostNameTextBox);
            this.Controls.Add(this.m_HostNameLabel);
            this.Controls.Add(this.m_DefaultGatewayTextBox);
            this.Controls.Add(this.m_DefaultGatewayLabel);
            this.Controls.Add(this.m_SubnetMaskTextBox);
            this.Controls.Add(this.m_SubnetMaskLabel);
            this.Controls.Add(this.m_IpAddressTextBox);
            this.Controls.Add(this.m_IpAddressLabel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(585, 417);
            this.Name = "DHCPConnectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Direct Connection";
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelsDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
