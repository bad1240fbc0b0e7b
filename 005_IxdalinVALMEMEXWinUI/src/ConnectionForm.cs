using System;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Represents a form used to connect to a remote MAP panel.
    /// </summary>
    public class ConnectionForm : IxdalinForm
    {
        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_TestButton;
        private System.Windows.Forms.Label m_IpAddressLabel;
        private System.Windows.Forms.Label m_PortLabel;
        private System.Windows.Forms.TextBox m_PortTextBox;
        private System.Windows.Forms.TextBox m_PasswordTextBox;
        private System.Windows.Forms.Label m_PasswordLabel;
        private System.Windows.Forms.Button m_ConnectButton;
        private System.Windows.Forms.TextBox m_IpAddressTextBox;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.CheckBox m_ShowPasswordCheckBox;
        private System.Windows.Forms.ListBox m_StatusListBox;

        #endregion

        /// <summary>
        /// These return the raw box text; the only limits are the designer's MaxLength of 50, 5 and
        /// 7 characters for address, port and password.
        /// </summary>
        public string IpAddress
        {
            get { return this.m_IpAddressTextBox.Text; }
            set { this.m_IpAddressTextBox.Text = value; }
        }

        public string PortNumber
        {
            get { return this.m_PortTextBox.Text; }
            set { this.m_PortTextBox.Text = value; }
        }

        public string Password
        {
            get { return this.m_PasswordTextBox.Text; }
            set { this.m_PasswordTextBox.Text = value; }
        }

        /// <summary>
        /// Creates a new instance of this form.
        /// </summary>
        public ConnectionForm() 
            : base()
        {
            InitializeComponent();
            Localize();
        }

        /// <summary>
        /// Sets all text fields according to the resource file for the selected language.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("ConnectionFormTitle");
            m_TestButton.Text = Program.ResourceManager.GetString("Test");
            m_IpAddressLabel.Text = Program.ResourceManager.GetString("IP Address");
            m_PortLabel.Text = Program.ResourceManager.GetString("Port Number");
            m_PasswordLabel.Text = Program.ResourceManager.GetString("Password");
            m_ShowPasswordCheckBox.Text = Program.ResourceManager.GetString("Show");
            m_ConnectButton.Text = Program.ResourceManager.GetString("Connect");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        /// <summary>
        /// Pings the IP Address to check the availability of the MAP panel.
        /// </summary>
        /// <param name="sender">Object that initiated the event.</param>
        /// <param name="e">Any additional event arguments (not used).</param>
        private void OnTestButtonClick(object sender, EventArgs e)
        {
            try
            {
                m_StatusListBox.Items.Clear();
                // Lets the cleared list repaint before the blocking pings start on the UI thread.
                System.Windows.Forms.Application.DoEvents();
                Ping ping = new System.Net.NetworkInformation.Ping();
                PingOptions options = new System.Net.NetworkInformation.PingOptions();

                // Use the default Ttl value which is 128, 
                // but change the fragmentation behavior.
                options.DontFragment = true;

                // Create a buffer of 32 bytes of data to be transmitted. 
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa"; // 32 bytes
                // The reply's buffer length shown in the status line is this payload echoed back.
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                // Milliseconds; a panel slower than 120 ms to answer is reported as timed out.
                int timeout = 120;
                AddStatus(String.Format(Program.ResourceManager.GetString("Pinging PANEL_HOSTNAME"), m_IpAddressTextBox.Text), false);
                // Pause between pings to show visual indication of ping status.
                for (int i = 0; i < 4; i++)
                {
                    // Sleep and Send both block the UI thread, so the four pings freeze the form
                    // for about 2 s plus up to 4 × 120 ms.
                    Thread.Sleep(500); 
                    PingReply reply = ping.Send(m_IpAddressTextBox.Text, timeout, buffer, options);
                    // Every status other than Success, not only a timeout, is reported with the
                    // timed-out message.
                    if (reply.Status == IPStatus.Success)
                    {
                        // When the reply carries no options, 128 is shown as the TTL.
                        AddStatus(String.Format(Program.ResourceManager.GetString("Reply from PANEL_HOSTNAME"),
                            reply.Address, reply.Buffer.Length, reply.RoundtripTime,
                            (reply.Options == null ? 128 : reply.Options.Ttl)), false
                            );
                    }
                    else
                    {
                        AddStatus(Program.ResourceManager.GetString("StatusRequestTimedOut"), false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Ping.Send wraps lower-level errors, such as an unresolvable host, in a
                // PingException, so the inner message is the more specific one.
                AddStatus((ex.InnerException != null ? ex.InnerException.Message : ex.Message), false);
            }

        }

        /// <summary>
        /// Enables or disables the Test and Connect buttons based on the length of the IP Address field.
        /// </summary>
        /// <param name="sender">Object that initiated the event.</param>
        /// <param name="e">Any additional event arguments (not used).</param>
        private void OnIpAddressTextBoxTextChanged(object sender, EventArgs e)
        {
            // Test needs only an address; Connect needs all three fields.
            m_TestButton.Enabled = (m_IpAddressTextBox.Text.Length > 0);
            EnableConnect();
        }

        /// <summary>
        /// Enables or disables the Connect button based on the length of the Port Number field.
        /// </summary>
        /// <param name="sender">Object that initiated the event.</param>
        /// <param name="e">Any additional event arguments (not used).</param>
        private void OnPortTextBoxTextChanged(object sender, EventArgs e)
        {
            EnableConnect();
        }

        /// <summary>
        /// Enables or disables the Connect button based on the length of the Password field.
        /// </summary>
        /// <param name="sender">Object that initiated the event.</param>
        /// <param name="e">Any additional event arguments (not used).</param>
        private void OnPasswordTextBoxTextChanged(object sender, EventArgs e)
        {
            EnableConnect();
        }

        /// <summary>
        /// Enables or disables the Connect button based on the length of each of the fields that
        /// require text before connecting to a panel.
        /// </summary>
        private void EnableConnect()
        {
            // Any non-empty text, spaces included, enables Connect; the button closes the form
            // with OK through its DialogResult, with no further checks here.
            m_ConnectButton.Enabled = 
                (m_IpAddressTextBox.Text.Length > 0
                && m_PortTextBox.Text.Length > 0
                && m_PasswordTextBox.Text.Length > 0
                );
        }

        /// <summary>
        /// Enable the display of the password contents, if the Show checkbox is checked.
        /// </summary>
        /// <param name="sender">Object that initiated the event.</param>
        /// <param name="e">Any additional event arguments (not used).</param>
        private void OnShowPasswordCheckedChanged(object sender, EventArgs e)
        {
            // Unchecked hides the text, matching the designer's starting state.
            m_PasswordTextBox.UseSystemPasswordChar = !m_ShowPasswordCheckBox.Checked;
        }

        #region StatusList methods

        private delegate void AddStatusHandler(string text, bool showTimestamp);

        /// <summary>
        /// Adds a line to the status list for this form.
        /// </summary>
        /// <param name="text">Text to be displayed in the status line.</param>
        /// <param name="showTimestamp">True if a timestamp is to precede the text; otherwise, false.</param>
        private void AddStatus(string text, bool showTimestamp)
        {
            // Marshals calls from other threads onto the UI thread before touching the list.
            if (InvokeRequired)
            {
                Invoke(new AddStatusHandler(AddStatus), new object[] { text, showTimestamp });
            }
            else
            {
                if (showTimestamp)
                {
                    // Selecting the new item scrolls the list to the latest line.
                    this.m_StatusListBox.SelectedIndex = this.m_StatusListBox.Items.Add(
                        String.Format("[{0}]: {1}", DateTime.Now.ToString(), text)
                        );
                }
                else
                {
                    this.m_StatusListBox.SelectedIndex = this.m_StatusListBox.Items.Add(text);

                }
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_TestButton = new System.Windows.Forms.Button();
            this.m_IpAddressLabel = new System.Windows.Forms.Label();
            this.m_PortLabel = new System.Windows.Forms.Label();
            this.m_PortTextBox = new System.Windows.Forms.TextBox();
            this.m_PasswordTextBox = new System.Windows.Forms.TextBox();
            this.m_PasswordLabel = new System.Windows.Forms.Label();
            this.m_ConnectButton = new System.Windows.Forms.Button();
            this.m_IpAddressTextBox = new System.Windows.Forms.TextBox();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_ShowPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.m_StatusListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // m_TestButton
            // 
            this.m_TestButton.Enabled = false;
            this.m_TestButton.Location = new System.Drawing.Point(232, 12);
            this.m_TestButton.Name = "m_TestButton";
            this.m_TestButton.Size = new System.Drawing.Size(75, 23);
            this.m_TestButton.TabIndex = 2;
            this.m_TestButton.Text = "&Test";
            this.m_TestButton.UseVisualStyleBackColor = true;
            this.m_TestButton.Click += new System.EventHandler(this.OnTestButtonClick);
            // 
            // m_IpAddressLabel
            // 
            this.m_IpAddressLabel.AutoSize = true;
            this.m_IpAddressLabel.Location = new System.Drawing.Point(23, 15);
            this.m_IpAddressLabel.Name = "m_IpAddressLabel";
            this.m_IpAddressLabel.Size = new System.Drawing.Size(61, 13);
            this.m_IpAddressLabel.TabIndex = 0;
            this.m_IpAddressLabel.Text = "IP Address:";
            // 
            // m_PortLabel
            // 
            this.m_PortLabel.AutoSize = true;
            this.m_PortLabel.Location = new System.Drawing.Point(23, 41);
            this.m_PortLabel.Name = "m_PortLabel";
            this.m_PortLabel.Size = new System.Drawing.Size(69, 13);
            this.m_PortLabel.TabIndex = 3;
            this.m_PortLabel.Text = "Port Number:";
            // 
            // m_PortTextBox
            // 
            this.m_PortTextBox.Location = new System.Drawing.Point(167, 41);
            this.m_PortTextBox.MaxLength = 5;
            this.m_PortTextBox.Name = "m_PortTextBox";
            this.m_PortTextBox.Size = new System.Drawing.Size(49, 20);
            this.m_PortTextBox.TabIndex = 4;
            this.m_PortTextBox.TextChanged += new System.EventHandler(this.OnPortTextBoxTextChanged);
            // 
            // m_PasswordTextBox
            // 
            this.m_PasswordTextBox.Location = new System.Drawing.Point(101, 67);
            this.m_PasswordTextBox.MaxLength = 7;
            this.m_PasswordTextBox.Name = "m_PasswordTextBox";
            this.m_PasswordTextBox.Size = new System.Drawing.Size(115, 20);
            this.m_PasswordTextBox.TabIndex = 6;
            this.m_PasswordTextBox.UseSystemPasswordChar = true;
            this.m_PasswordTextBox.TextChanged += new System.EventHandler(this.OnPasswordTextBoxTextChanged);
            // 
            // m_PasswordLabel
            // 
            this.m_PasswordLabel.AutoSize = true;
            this.m_PasswordLabel.Location = new System.Drawing.Point(22, 70);
            this.m_PasswordLabel.Name = "m_PasswordLabel";
            this.m_PasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.m_PasswordLabel.TabIndex = 5;
            this.m_PasswordLabel.Text = "Password:";
            // 
            // m_ConnectButton
            // 
            this.m_ConnectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ConnectButton.Enabled = false;
            this.m_ConnectButton.Location = new System.Drawing.Point(232, 119);
            this.m_ConnectButton.Name = "m_ConnectButton";
            this.m_ConnectButton.Size = new System.Drawing.Size(75, 23);
            this.m_ConnectButton.TabIndex = 8;
            this.m_ConnectButton.Text = "Co&nnect";
            this.m_ConnectButton.UseVisualStyleBackColor = true;
            // 
            // m_IpAddressTextBox
            // 
            this.m_IpAddressTextBox.Location = new System.Drawing.Point(101, 12);
            this.m_IpAddressTextBox.MaxLength = 50;
            this.m_IpAddressTextBox.Name = "m_IpAddressTextBox";
            this.m_IpAddressTextBox.Size = new System.Drawing.Size(115, 20);
            this.m_IpAddressTextBox.TabIndex = 1;
            this.m_IpAddressTextBox.TextChanged += new System.EventHandler(this.OnIpAddressTextBoxTextChanged);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(232, 148);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 9;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_ShowPasswordCheckBox
            // 
            this.m_ShowPasswordCheckBox.AutoSize = true;
            this.m_ShowPasswordCheckBox.Location = new System.Drawing.Point(232, 69);
            this.m_ShowPasswordCheckBox.Name = "m_ShowPasswordCheckBox";
            this.m_ShowPasswordCheckBox.Size = new System.Drawing.Size(53, 17);
            this.m_ShowPasswordCheckBox.TabIndex = 7;
            this.m_ShowPasswordCheckBox.Text = "S&how";
            this.m_ShowPasswordCheckBox.UseVisualStyleBackColor = true;
            this.m_ShowPasswordCheckBox.CheckedChanged += new System.EventHandler(this.OnShowPasswordCheckedChanged);
            // 
            // m_StatusListBox
            // 
            this.m_StatusListBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_StatusListBox.FormattingEnabled = true;
            this.m_StatusListBox.Location = new System.Drawing.Point(25, 102);
            this.m_StatusListBox.Name = "m_StatusListBox";
            this.m_StatusListBox.Size = new System.Drawing.Size(191, 69);
            this.m_StatusListBox.TabIndex = 10;
            // 
            // ConnectionForm
            // 
            this.AcceptButton = this.m_ConnectButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(319, 190);
            this.ControlBox = false;
            this.Controls.Add(this.m_StatusListBox);
            this.Controls.Add(this.m_TestButton);
            this.Controls.Add(this.m_ShowPasswordCheckBox);
            this.Controls.Add(this.m_IpAddressTextBox);
            this.Controls.Add(this.m_ConnectButton);
            this.Controls.Add(this.m_PasswordTextBox);
            this.Controls.Add(this.m_PasswordLabel);
            this.Controls.Add(this.m_PortTextBox);
            this.Controls.Add(this.m_PortLabel);
            this.Controls.Add(this.m_IpAddressLabel);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MAP Panel Connection";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
