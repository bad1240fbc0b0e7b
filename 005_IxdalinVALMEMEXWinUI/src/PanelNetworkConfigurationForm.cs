/*
 * Reads a panel's network settings over the connection's real-time socket, shows them for editing,
 * and sends back only what changed. RequestNetworkConfiguration must run first: it subscribes to
 * the socket's reply event, sends the request, and blocks until the reply handler signals
 * m_ResponseReady or the watchdog timer signals m_TimeoutEvent. The reply stored in m_Config is
 * then shown in the controls and later serves as the baseline that OnOkButtonClick compares
 * against to build the action bits. The panel's firmware type decides whether the DNS fields are
 * enabled, requested and sent.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.MAP.Communication.Common;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class PanelNetworkConfigurationForm : IxdalinForm
    {
        /// <summary>
        /// Must be set through Connection before RequestNetworkConfiguration or the Apply handler
        /// runs, since both dereference it without a null check.
        /// </summary>
        private Ixdalin.MAP.Communication.Protocol.Connection m_Connection;
        public Ixdalin.MAP.Communication.Protocol.Connection Connection
        {
            get
            {
                return m_Connection;
            }
            set
            {
                m_Connection = value;
            }
        }
        /// <summary>
        /// Last reply from the panel. It is null until a reply arrives, and OnOkButtonClick reads
        /// it unguarded, so a reply must have been loaded before Apply is clicked.
        /// </summary>
        private NetworkConfigurationReceivedEventArgs m_Config;
        /// <summary>
        /// The two events are passed to WaitAny in a fixed order. Index 0 is the reply and index 1
        /// is the timeout, and RequestNetworkConfiguration relies on that order.
        /// </summary>
        private ManualResetEvent m_TimeoutEvent = new ManualResetEvent(false);
        private ManualResetEvent m_ResponseReady = new ManualResetEvent(false);
        /// <summary>
        /// One-shot timer. It is created disarmed with both due time and period set to Infinite,
        /// and each Change call arms it to fire once.
        /// </summary>
        private System.Threading.Timer m_Watchdog;
        /// <summary>
        /// Re-entrancy guard for OnIpAddressTextChanged, because that handler writes ctl.Text,
        /// which raises TextChanged again.
        /// </summary>
        private bool m_Validating;

        private System.ComponentModel.IContainer components;
        private RadioButton m_DynamicIpRadioButton;
        private GroupBox m_StaticIpGroupBox;
        private RadioButton m_StaticIpRadioButton;
        private IPAddressControlLib.IPAddressControl m_DefaultGatewayTextBox;
        private Label m_DefaultGatewayLabel;
        private IPAddressControlLib.IPAddressControl m_SubnetMaskTextBox;
        private Label m_SubnetMaskLabel;
        private IPAddressControlLib.IPAddressControl m_IpAddressTextBox;
        private Label m_IpAddressLabel;
        private Button m_OkButton;
        private Button m_CancelButton;
        private Label m_AlternateDNSServerLabel;
        private Label m_PrefferedDNSServerLabel;
        private IPAddressControlLib.IPAddressControl m_AlternateDNSServerTextBox;
        private IPAddressControlLib.IPAddressControl m_PrefferedDNSServerTextBox;

        public PanelNetworkConfigurationForm()
        {
            InitializeComponent();

            // Localize reads ValmemexSession.CurrentPanel, so a current panel must already exist
            // when the form is constructed.
            Localize();

            // Set the valid field ranges for the IP Address control.
            m_IpAddressTextBox.SetFieldRange(0, 1, 223);
            // Field 0 is the first octet. Allowing only 1 to 223 means a typed 0 is raised to 1
            // and a typed 230 is lowered to 223 by OnIpAddressTextChanged.
            m_DefaultGatewayTextBox.SetFieldRange(0, 1, 223);
            m_PrefferedDNSServerTextBox.SetFieldRange(0, 1, 223);
            m_AlternateDNSServerTextBox.SetFieldRange(0, 1, 223);



            // Watchdog will fire if no response from GPA
            m_Watchdog = new System.Threading.Timer((stateInfo) =>
            {
                // This runs on a thread-pool thread, so it only signals the event and touches no
                // controls.
                m_TimeoutEvent.Set(); // Inform main thread that the Watchdog timed out
            }, null, Timeout.Infinite, Timeout.Infinite);
        }

        private void Localize()
        {
           

            
            this.Text = Program.ResourceManager.GetString("PanelNetworkConfigurationFormTitle");
            m_DynamicIpRadioButton.Text = Program.ResourceManager.GetString("DynamicIpSelectionText");
            m_StaticIpRadioButton.Text = Program.ResourceManager.GetString("StaticIpSelectionText");
            m_IpAddressLabel.Text = Program.ResourceManager.GetString("IP Address");
            m_SubnetMaskLabel.Text = Program.ResourceManager.GetString("Subnet Mask");
            m_DefaultGatewayLabel.Text = Program.ResourceManager.GetString("Default Gateway");
            m_OkButton.Text = Program.ResourceManager.GetString("Apply");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            m_PrefferedDNSServerLabel.Text = Program.ResourceManager.GetString("PrefferedDNSServer");
            m_AlternateDNSServerLabel.Text = Program.ResourceManager.GetString("AlternateDNSServer");
            // Panels older than TI863 keep both DNS boxes disabled. The request, the comparison
            // and the update for those panels also leave DNS out.
            m_PrefferedDNSServerTextBox.Enabled = ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.TI863 ? true : false;
            m_AlternateDNSServerTextBox.Enabled = ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.TI863 ? true : false;
        }

        public void RequestNetworkConfiguration()
        {
            // The position of each handle matters: WaitAny returns 1 only when the timeout event
            // won.
            WaitHandle[] handles = new WaitHandle[] {m_ResponseReady, m_TimeoutEvent};

            // Both events are reset before the handler is attached, so a signal left over from an
            // earlier call cannot end this wait early.
            m_ResponseReady.Reset();
            m_TimeoutEvent.Reset();

            // Add a handler for the network response
            m_Connection.RealTimeSocket.NetworkConfigurationReceived += OnNetworkConfigurationReceived;

            // Send ascii request
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.TI863)
                m_Connection.RealTimeSocket.RequestNetworkConfigurationforDNS();
            else m_Connection.RealTimeSocket.RequestNetworkConfiguration();

            // Wait for a response from the panel.  If we don't get one in the specified amount of time,
            // cancel the operation.  Use a longer timeout if we are connected over a point to point serial.
            m_Watchdog.Change((m_Connection.SshPort == 8022 ? ValmemexSession.CurrentPanel.PPPConfigUpdateTimeoutSeconds : ValmemexSession.CurrentPanel.ConfigUpdateTimeoutSeconds) * 1000, Timeout.Infinite);
            // This blocks the calling thread until one of the two events is set. The reply handler
            // and the timer callback both run off this thread and only set events, so the wait
            // does not depend on this thread pumping messages.
            if (WaitHandle.WaitAny(handles) == 1)
            {
                // Timeout
                throw new System.TimeoutException(Program.ResourceManager.GetString("OperationTimedOutText"));
            }
            // Check for blank IP address
            if (m_Config.IpAddress == "0.0.0.0")
            {
                m_IpAddressTextBox.Text = string.Empty;
                m_SubnetMaskTextBox.Text = string.Empty;
                m_DefaultGatewayTextBox.Text = string.Empty;
                m_DynamicIpRadioButton.Checked = true;
                m_PrefferedDNSServerTextBox.Text = string.Empty;
                m_AlternateDNSServerTextBox.Text = string.Empty;
            }
            else
            {
                m_IpAddressTextBox.Text = m_Config.IpAddress;
                m_SubnetMaskTextBox.Text = m_Config.NetMask;
                m_DefaultGatewayTextBox.Text = m_Config.Gateway == "0.0.0.0" ? string.Empty : m_Config.Gateway;
                m_StaticIpRadioButton.Checked = true;
                m_PrefferedDNSServerTextBox.Text = m_Config.PreferredDNS;
                m_AlternateDNSServerTextBox.Text = m_Config.AlternateDNS;
            }
        }

        /// <summary>
        /// Raised by the real-time socket, so it may not run on the UI thread. It only stores the
        /// reply and sets an event, and RequestNetworkConfiguration fills the controls after its
        /// wait returns.
        /// </summary>
        private void OnNetworkConfigurationReceived(object sender, NetworkConfigurationReceivedEventArgs e)
        {
            // Unhook self
            m_Connection.RealTimeSocket.NetworkConfigurationReceived -= OnNetworkConfigurationReceived;

            // Stow the config data
            m_Watchdog.Change((m_Connection.SshPort == 8022 ? ValmemexSession.CurrentPanel.PPPConfigUpdateTimeoutSeconds : ValmemexSession.CurrentPanel.ConfigUpdateTimeoutSeconds) * 1000, Timeout.Infinite);
            // m_Config is assigned before m_ResponseReady is set, so the waiting thread reads the
            // new reply once WaitAny returns 0.
            m_Config = e;
            m_ResponseReady.Set();

            
        }

        private void OnStaticIpRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // The static group holds the address, mask, gateway and DNS boxes, so choosing Static
            // or Dynamic enables or disables all of them at once.
            m_StaticIpGroupBox.Enabled = true;
        }

        private void OnDynamicIpRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            m_StaticIpGroupBox.Enabled = false;
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Compute what actions need to be done
            NetworkConfigurationActionBits actions = (NetworkConfigurationActionBits)0;
            string ipAddress = "0.0.0.0";
            string subnetMask = "0.0.0.0";
            string defaultGateway = "0.0.0.0";
            string serialNumber = string.Empty;
            string PrefferedDNSServer = "0.0.0.0";
            string AlternateDNSServer = "0.0.0.0";


            // See if we are un-configured
            if (m_Config.IpAddress == "0.0.0.0")
            {
                // An unconfigured panel left on Dynamic keeps actions at 0, so the dialog closes
                // as Cancel without sending anything.
                if (m_StaticIpRadioButton.Checked)
                {
                    // Get the values to configure
                    ipAddress = m_IpAddressTextBox.Text;
                    subnetMask = m_SubnetMaskTextBox.Text;
                    defaultGateway = m_DefaultGatewayTextBox.Blank ? ipAddress : m_DefaultGatewayTextBox.Text;
                    // 0x07 sets the IP, mask and gateway bits together, and 0x60 below sets both
                    // DNS bits.
                    actions = (NetworkConfigurationActionBits)((byte)actions | 0x07);
                    // TI863 and above also configure the DNS servers
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.TI863)
                    {
                        PrefferedDNSServer = m_PrefferedDNSServerTextBox.Blank ? "0.0.0.0" : m_PrefferedDNSServerTextBox.Text;
                        AlternateDNSServer = m_AlternateDNSServerTextBox.Blank ? "0.0.0.0" : m_AlternateDNSServerTextBox.Text;
                        actions = (NetworkConfigurationActionBits)((byte)actions | 0x60);
                    }
                }
            }
            else
            {
                if (m_DynamicIpRadioButton.Checked)
                {
                    actions = (NetworkConfigurationActionBits)((byte)actions | 0x07);
                    // TI863 and above also configure the DNS servers
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.TI863)
                    {
                        actions = (NetworkConfigurationActionBits)((byte)actions | 0x60);
                    }
                }
                else
                {
                    // Check to see if the user changed individual parameters
                    if (m_IpAddressTextBox.Text != m_Config.IpAddress)
                    {
                        ipAddress = m_IpAddressTextBox.Text;
                        actions = (NetworkConfigurationActionBits)((byte)actions | 0x01);
                    }
                    if (m_SubnetMaskTextBox.Text != m_Config.NetMask)
                    {
                        subnetMask = m_SubnetMaskTextBox.Text;
                        actions = (NetworkConfigurationActionBits)((byte)actions | 0x02);
                    }
                    if ((m_DefaultGatewayTextBox.Blank ? "0.0.0.0" : m_DefaultGatewayTextBox.Text) != m_Config.Gateway)
                    {
                        defaultGateway = m_DefaultGatewayTextBox.Blank ? ipAddress : m_DefaultGatewayTextBox.Text;
                        actions = (NetworkConfigurationActionBits)((byte)actions | 0x04);
                    }
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.TI863)
                    {
                        if ((m_PrefferedDNSServerTextBox.Blank ? "0.0.0.0" : m_PrefferedDNSServerTextBox.Text) != m_Config.PreferredDNS)
                        {
                            PrefferedDNSServer = m_PrefferedDNSServerTextBox.Blank ? "0.0.0.0" : m_PrefferedDNSServerTextBox.Text;
                            actions = (NetworkConfigurationActionBits)((byte)actions | 0x20);
                        }
                        if ((m_AlternateDNSServerTextBox.Blank ? "0.0.0.0" : m_AlternateDNSServerTextBox.Text) != m_Config.AlternateDNS)
                        {
                            AlternateDNSServer = m_AlternateDNSServerTextBox.Blank ? "0.0.0.0" : m_AlternateDNSServerTextBox.Text;
                            actions = (NetworkConfigurationActionBits)((byte)actions | 0x40); 
                        }
                    }
                }
            }

            // Do we need to update the panel's network configuration?
            if (m_StaticIpRadioButton.Checked)
            {
                // Make sure that we have the required fields
                IPAddress temp = null;
                // Checks only the fields whose bits are set, so an unchanged field is never
                // parsed. The shared temp variable is a discard.
                if ((((byte)actions & 0x01) == 0x01 && !IPAddress.TryParse(ipAddress, out temp)) ||
                    (((byte)actions & 0x02) == 0x02 && !IPAddress.TryParse(subnetMask, out temp)))
                {
                    ShowMessageBox(Program.ResourceManager.GetString("StaticIpConfigurationMissingErrorText"),
                                   Program.ResourceManager.GetString("ErrorMessageCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return;
                }
                else if (((byte)actions & 0x04) == 0x04 && !m_DefaultGatewayTextBox.Blank && !IPAddress.TryParse(defaultGateway, out temp))
                {
                    ShowMessageBox(Program.ResourceManager.GetString("StaticIpConfigurationInvalidGatewayErrorText"),
                                   Program.ResourceManager.GetString("ErrorMessageCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return;
                }
            }
            
            // With no changes there is nothing to send, and the dialog closes as Cancel.
            if (actions != 0)
            {
                DialogResult ret = ShowMessageBox(Program.ResourceManager.GetString("UpdatePanelNetworkConfigurationConfirmText"),
                                                  Program.ResourceManager.GetString("Confirm"),
                                                  MessageBoxButtons.YesNoCancel,
                                                  MessageBoxIcon.Question,
                                                  MessageBoxDefaultButton.Button1);
                if (ret == DialogResult.Yes)
                {
                    // 0x10 is added only after the user confirms, just before the update is sent.
                    actions = (NetworkConfigurationActionBits)((byte)actions | 0x10);
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.TI863)
                    {
                        m_Connection.RealTimeSocket.UpdateNetworkConfigurationforDNS(actions, ipAddress, defaultGateway, subnetMask, serialNumber, PrefferedDNSServer, AlternateDNSServer);
                    }
                    else
                    {
                        m_Connection.RealTimeSocket.UpdateNetworkConfiguration(actions, ipAddress, defaultGateway, subnetMask, serialNumber);
                    }
                    DialogResult = DialogResult.OK;
                }
                else if (ret == DialogResult.No)
                {
                    // No closes the form without sending. Cancel falls through to the return below
                    // and leaves the form open for more edits.
                    DialogResult = DialogResult.Cancel;
                }
                else return;
            }
            else DialogResult = DialogResult.Cancel;

            // Close runs after every path that set DialogResult. Error returns and the Cancel
            // answer skip it and keep the form open.
            Close();
        }

        /// <summary>
        /// Only the IP, subnet and gateway controls are wired to this handler in
        /// InitializeComponent. It scans the octets in order, clamps the first one that is numeric
        /// and outside its field range, and stops there. Blank or non-numeric octets are skipped,
        /// so partial input is left alone.
        /// </summary>
        private void OnIpAddressTextChanged(object sender, EventArgs e)
        {
            if (!m_Validating)
            {
                // Setting ctl.Text below re-enters this handler, and the flag makes that nested
                // call do nothing.
                m_Validating = true;
                IPAddressControlLib.IPAddressControl ctl = (sender as IPAddressControlLib.IPAddressControl);
                string[] octets = ctl.Text.Split('.');

                // Validate while typing
                for (int i = 0; i < 4; ++i)
                {
                    int num = 0;
                    if (int.TryParse(octets[i].Trim(), out num))
                    {
                        if (num < ctl.GetLowerFieldRange(i) || num > ctl.GetUpperFieldRange(i))
                        {
                            // Replace this octet with one from the valid range
                            if (i == 0)
                                ctl.Text = string.Format("{0}.{1}.{2}.{3}", num < ctl.GetLowerFieldRange(i) ? ctl.GetLowerFieldRange(i) : ctl.GetUpperFieldRange(i),
                                                                            octets[1], octets[2], octets[3]);
                            else if (i == 1)
                                ctl.Text = string.Format("{0}.{1}.{2}.{3}", octets[0], num < ctl.GetLowerFieldRange(i) ? ctl.GetLowerFieldRange(i) : ctl.GetUpperFieldRange(i),
                                                                            octets[2], octets[3]);
                            else if (i == 2)
                                ctl.Text = string.Format("{0}.{1}.{2}.{3}", octets[0], octets[1], num < ctl.GetLowerFieldRange(i) ? ctl.GetLowerFieldRange(i) : ctl.GetUpperFieldRange(i),
                                                                            octets[3]);
                            else
                                ctl.Text = string.Format("{0}.{1}.{2}.{3}", octets[0], octets[1], octets[2], num < ctl.GetLowerFieldRange(i) ? ctl.GetLowerFieldRange(i) : ctl.GetUpperFieldRange(i));

                            // Put the cursor after the octet
                            ctl.SetFieldCursor(i, num < ctl.GetLowerFieldRange(i) ? 1 : 3);

                            // Alert the user
                            ShowMessageBox(string.Format(Program.ResourceManager.GetString("InvalidIpAddressOctetErrorText"), num,
                                                                                            ctl.GetLowerFieldRange(i), ctl.GetUpperFieldRange(i)),
                                            Program.ResourceManager.GetString("ErrorMessageCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                            // Stops after the first correction because octets still holds the text
                            // from before the rewrite.
                            break;
                        }
                    }
                }
                m_Validating = false;
            }
        }

        private void OnIpAddressTextBoxLeave(object sender, EventArgs e)
        {
            // If the IP address is valid and the subnet mask is blank, guess based on class
            if (!m_IpAddressTextBox.Blank && m_SubnetMaskTextBox.Blank)
            {
                byte[] octets = m_IpAddressTextBox.GetAddressBytes();
                string subnetMask = string.Empty;

                // The first octet is at most 223 because of the field range set in the
                // constructor, so the final branch covers 192 to 223.
                if (octets[0] < 128)
                {
                    // Class A
                    subnetMask = "255.0.0.0";
                }
                else if (octets[0] < 192)
                {
                    // Class B
                    subnetMask = "255.255.0.0";
                }
                else
                {
                    // Class C
                    subnetMask = "255.255.255.0";
                }

                m_SubnetMaskTextBox.Text = subnetMask;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check means only
            // the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the radio buttons to the group-box toggles, the address boxes to live validation,
        /// the IP box's Leave event to the mask guess, and Apply to OnOkButtonClick. Cancel carries
        /// DialogResult.Cancel and is the form's CancelButton, so Esc closes as Cancel. ControlBox
        /// is false, so the buttons are the only way out.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_DynamicIpRadioButton = new RadioButton();
            this.m_StaticIpGroupBox = new GroupBox();
            this.m_DefaultGatewayTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_DefaultGatewayLabel = new Label();
            this.m_SubnetMaskTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_SubnetMaskLabel = new Label();
            this.m_IpAddressTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_IpAddressLabel = new Label();
            this.m_StaticIpRadioButton = new RadioButton();
            this.m_OkButton = new Button();
            this.m_CancelButton = new Button();
            this.m_PrefferedDNSServerTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_AlternateDNSServerTextBox = new IPAddressControlLib.IPAddressControl();
            this.m_PrefferedDNSServerLabel = new Label();
            this.m_AlternateDNSServerLabel = new Label();
            this.m_StaticIpGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_DynamicIpRadioButton
            // 
            this.m_DynamicIpRadioButton.AutoSize = true;
            this.m_DynamicIpRadioButton.Location = new System.Drawing.Point(24, 20);
            this.m_DynamicIpRadioButton.Name = "m_DynamicIpRadioButton";
            this.m_DynamicIpRadioButton.Size = new System.Drawing.Size(188, 17);
            this.m_DynamicIpRadioButton.TabIndex = 0;
            this.m_DynamicIpRadioButton.TabStop = true;
            this.m_DynamicIpRadioButton.Text = "Obtain an IP address automatically";
            this.m_DynamicIpRadioButton.UseVisualStyleBackColor = true;
            this.m_DynamicIpRadioButton.CheckedChanged += new EventHandler(this.OnDynamicIpRadioButtonCheckedChanged);
            // 
            // m_StaticIpGroupBox
            // 
            this.m_StaticIpGroupBox.Controls.Add(this.m_AlternateDNSServerLabel);
            this.m_StaticIpGroupBox.Controls.Add(this.m_PrefferedDNSServerLabel);
            this.m_StaticIpGroupBox.Controls.Add(this.m_AlternateDNSServerTextBox);
            this.m_StaticIpGroupBox.Controls.Add(this.m_PrefferedDNSServerTextBox);
            this.m_StaticIpGroupBox.Controls.Add(this.m_DefaultGatewayTextBox);
            this.m_StaticIpGroupBox.Controls.Add(this.m_DefaultGatewayLabel);
            this.m_StaticIpGroupBox.Controls.Add(this.m_SubnetMaskTextBox);
            this.m_StaticIpGroupBox.Controls.Add(this.m_SubnetMaskLabel);
            this.m_StaticIpGroupBox.Controls.Add(this.m_IpAddressTextBox);
            this.m_StaticIpGroupBox.Controls.Add(this.m_IpAddressLabel);
            this.m_StaticIpGroupBox.Location = new System.Drawing.Point(18, 43);
            this.m_StaticIpGroupBox.Name = "m_StaticIpGroupBox";
            this.m_StaticIpGroupBox.Size = new System.Drawing.Size(361, 154);
            this.m_StaticIpGroupBox.TabIndex = 2;
            this.m_StaticIpGroupBox.TabStop = false;
            // 
            // m_DefaultGatewayTextBox
            // 
            this.m_DefaultGatewayTextBox.AllowInternalTab = false;
            this.m_DefaultGatewayTextBox.AutoHeight = true;
            this.m_DefaultGatewayTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_DefaultGatewayTextBox.BorderStyle = BorderStyle.Fixed3D;
            this.m_DefaultGatewayTextBox.Cursor = Cursors.IBeam;
            this.m_DefaultGatewayTextBox.Location = new System.Drawing.Point(149, 72);
            this.m_DefaultGatewayTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_DefaultGatewayTextBox.Name = "m_DefaultGatewayTextBox";
            this.m_DefaultGatewayTextBox.ReadOnly = false;
            this.m_DefaultGatewayTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_DefaultGatewayTextBox.TabIndex = 8;
            this.m_DefaultGatewayTextBox.Text = "...";
            this.m_DefaultGatewayTextBox.TextChanged += new EventHandler(this.OnIpAddressTextChanged);
            // 
            // m_DefaultGatewayLabel
            // 
            this.m_DefaultGatewayLabel.AutoSize = true;
            this.m_DefaultGatewayLabel.Location = new System.Drawing.Point(26, 75);
            this.m_DefaultGatewayLabel.Name = "m_DefaultGatewayLabel";
            this.m_DefaultGatewayLabel.Size = new System.Drawing.Size(87, 13);
            this.m_DefaultGatewayLabel.TabIndex = 7;
            this.m_DefaultGatewayLabel.Text = "Default gateway:";
            // 
            // m_SubnetMaskTextBox
            // 
            this.m_SubnetMaskTextBox.AllowInternalTab = false;
            this.m_SubnetMaskTextBox.AutoHeight = true;
            this.m_SubnetMaskTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_SubnetMaskTextBox.BorderStyle = BorderStyle.Fixed3D;
            this.m_SubnetMaskTextBox.Cursor = Cursors.IBeam;
            this.m_SubnetMaskTextBox.Location = new System.Drawing.Point(149, 46);
            this.m_SubnetMaskTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_SubnetMaskTextBox.Name = "m_SubnetMaskTextBox";
            this.m_SubnetMaskTextBox.ReadOnly = false;
            this.m_SubnetMaskTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_SubnetMaskTextBox.TabIndex = 6;
            this.m_SubnetMaskTextBox.Text = "...";
            this.m_SubnetMaskTextBox.TextChanged += new EventHandler(this.OnIpAddressTextChanged);
            // 
            // m_SubnetMaskLabel
            // 
            this.m_SubnetMaskLabel.AutoSize = true;
            this.m_SubnetMaskLabel.Location = new System.Drawing.Point(26, 49);
            this.m_SubnetMaskLabel.Name = "m_SubnetMaskLabel";
            this.m_SubnetMaskLabel.Size = new System.Drawing.Size(72, 13);
            this.m_SubnetMaskLabel.TabIndex = 5;
            this.m_SubnetMaskLabel.Text = "Subnet mask:";
            // 
            // m_IpAddressTextBox
            // 
            this.m_IpAddressTextBox.AllowInternalTab = false;
            this.m_IpAddressTextBox.AutoHeight = true;
            this.m_IpAddressTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_IpAddressTextBox.BorderStyle = BorderStyle.Fixed3D;
            this.m_IpAddressTextBox.Cursor = Cursors.IBeam;
            this.m_IpAddressTextBox.Location = new System.Drawing.Point(149, 20);
            this.m_IpAddressTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_IpAddressTextBox.Name = "m_IpAddressTextBox";
            this.m_IpAddressTextBox.ReadOnly = false;
            this.m_IpAddressTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_IpAddressTextBox.TabIndex = 4;
            this.m_IpAddressTextBox.Text = "...";
            this.m_IpAddressTextBox.TextChanged += new EventHandler(this.OnIpAddressTextChanged);
            this.m_IpAddressTextBox.Leave += new EventHandler(this.OnIpAddressTextBoxLeave);
            // 
            // m_IpAddressLabel
            // 
            this.m_IpAddressLabel.AutoSize = true;
            this.m_IpAddressLabel.Location = new System.Drawing.Point(26, 23);
            this.m_IpAddressLabel.Name = "m_IpAddressLabel";
            this.m_IpAddressLabel.Size = new System.Drawing.Size(60, 13);
            this.m_IpAddressLabel.TabIndex = 3;
            this.m_IpAddressLabel.Text = "IP address:";
            // 
            // m_StaticIpRadioButton
            // 
            this.m_StaticIpRadioButton.AutoSize = true;
            this.m_StaticIpRadioButton.Location = new System.Drawing.Point(24, 40);
            this.m_StaticIpRadioButton.Name = "m_StaticIpRadioButton";
            this.m_StaticIpRadioButton.Size = new System.Drawing.Size(162, 17);
            this.m_StaticIpRadioButton.TabIndex = 1;
            this.m_StaticIpRadioButton.TabStop = true;
            this.m_StaticIpRadioButton.Text = "Use the following IP address:";
            this.m_StaticIpRadioButton.UseVisualStyleBackColor = true;
            this.m_StaticIpRadioButton.CheckedChanged += new EventHandler(this.OnStaticIpRadioButtonCheckedChanged);
            // 
            // m_OkButton
            // 
            this.m_OkButton.Location = new System.Drawing.Point(223, 212);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 9;
            this.m_OkButton.Text = "&Apply";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new EventHandler(this.OnOkButtonClick);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(304, 212);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 10;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_PrefferedDNSServerTextBox
            // 
            this.m_PrefferedDNSServerTextBox.AllowInternalTab = false;
            this.m_PrefferedDNSServerTextBox.AutoHeight = true;
            this.m_PrefferedDNSServerTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_PrefferedDNSServerTextBox.BorderStyle = BorderStyle.Fixed3D;
            this.m_PrefferedDNSServerTextBox.Cursor = Cursors.IBeam;
            this.m_PrefferedDNSServerTextBox.Location = new System.Drawing.Point(149, 98);
            this.m_PrefferedDNSServerTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_PrefferedDNSServerTextBox.Name = "m_PrefferedDNSServerTextBox";
            this.m_PrefferedDNSServerTextBox.ReadOnly = false;
            this.m_PrefferedDNSServerTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_PrefferedDNSServerTextBox.TabIndex = 9;
            this.m_PrefferedDNSServerTextBox.Text = "...";
            // 
            // m_AlternateDNSServerTextBox
            // 
            this.m_AlternateDNSServerTextBox.AllowInternalTab = false;
            this.m_AlternateDNSServerTextBox.AutoHeight = true;
            this.m_AlternateDNSServerTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_AlternateDNSServerTextBox.BorderStyle = BorderStyle.Fixed3D;
            this.m_AlternateDNSServerTextBox.Cursor = Cursors.IBeam;
            this.m_AlternateDNSServerTextBox.Location = new System.Drawing.Point(149, 124);
            this.m_AlternateDNSServerTextBox.MinimumSize = new System.Drawing.Size(87, 20);
            this.m_AlternateDNSServerTextBox.Name = "m_AlternateDNSServerTextBox";
            this.m_AlternateDNSServerTextBox.ReadOnly = false;
            this.m_AlternateDNSServerTextBox.Size = new System.Drawing.Size(182, 20);
            this.m_AlternateDNSServerTextBox.TabIndex = 10;
            this.m_AlternateDNSServerTextBox.Text = "...";
            // 
            // m_PrefferedDNSServerLabel
            // 
            this.m_PrefferedDNSServerLabel.AutoSize = true;
            this.m_PrefferedDNSServerLabel.Location = new System.Drawing.Point(26, 105);
            this.m_PrefferedDNSServerLabel.Name = "m_PrefferedDNSServerLabel";
            this.m_PrefferedDNSServerLabel.Size = new System.Drawing.Size(113, 13);
            this.m_PrefferedDNSServerLabel.TabIndex = 11;
            this.m_PrefferedDNSServerLabel.Text = "Preffered DNS Server:";
            // 
            // m_AlternateDNSServerLabel
            // 
            this.m_AlternateDNSServerLabel.AutoSize = true;
            this.m_AlternateDNSServerLabel.Location = new System.Drawing.Point(26, 127);
            this.m_AlternateDNSServerLabel.Name = "m_AlternateDNSServerLabel";
            this.m_AlternateDNSServerLabel.Size = new System.Drawing.Size(112, 13);
            this.m_AlternateDNSServerLabel.TabIndex = 12;
            this.m_AlternateDNSServerLabel.Text = "Alternate DNS Server:";
            // 
            // PanelNetworkConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(402, 247);
            this.ControlBox = false;
            this.Controls.Add(this.m_StaticIpRadioButton);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_DynamicIpRadioButton);
            this.Controls.Add(this.m_StaticIpGroupBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PanelNetworkConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Panel Network Configuration";
            this.m_StaticIpGroupBox.ResumeLayout(false);
            this.m_StaticIpGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
