/*
 * A modal dialog for editing two columns of communication timeouts in seconds, one for IP and one
 * for PPP (shown as dial-up). Each of the fourteen spin boxes is read and written as a whole
 * number through its own int property. The constructor builds the controls and then replaces their
 * designer texts with localized strings from Program.ResourceManager. On OK, the click handler
 * checks two ordering rules for each column: the heartbeat timeout must exceed the heartbeat
 * interval, and the panel heartbeat timeout must exceed the heartbeat timeout. If a rule fails,
 * the handler shows a warning and keeps the dialog open.
 */
using System;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class AdvancedCommunicationOptionsForm : IxdalinForm
    {
        private System.ComponentModel.IContainer components;
        private Button m_CancelButton;
        private Button m_OkButton;
        private Label m_DatabaseTimeoutLabel;
        private Label m_HeartbeatTimeoutLabel;
        private Label m_ConnectionTimeoutLabel;
        private Label m_FirmwareUpdateTimeoutLabel;
        private Label m_ConfigurationUpdateTimeoutLabel;
        /// <summary>
        /// The IP-column spin boxes sit at x≈254 and the PPP-column spin boxes at x≈334, so each
        /// row label describes both the IP value and the PPP value beside it.
        /// </summary>
        private NumericUpDown m_ConnectionTimeoutNumericUpDown;
        private NumericUpDown m_HeartbeatTimeoutNumericUpDown;
        private NumericUpDown m_DatabaseTimeoutNumericUpDown;
        private NumericUpDown m_ConfigurationUpdateTimeoutNumericUpDown;
        private NumericUpDown m_FirmwareUpdateTimeoutNumericUpDown;
        private NumericUpDown m_PPPFirmwareUpdateTimeoutNumericUpDown;
        private NumericUpDown m_PPPConfigurationUpdateTimeoutNumericUpDown;
        private NumericUpDown m_PPPDatabaseTimeoutNumericUpDown;
        private NumericUpDown m_PPPHeartbeatTimeoutNumericUpDown;
        private NumericUpDown m_PPPConnectionTimeoutNumericUpDown;
        /// <summary>
        /// Column headers for the two value columns. Localize sets their text from the "PPP" and
        /// "IP" resource keys.
        /// </summary>
        private Label m_PPPLabel;
        private Label m_IPLabel;
        private NumericUpDown m_PPPHeartbeatIntervalNumericUpDown;
        private NumericUpDown m_HeartbeatIntervalNumericUpDown;
        private Label m_HeartbeatIntervalLabel;
        private NumericUpDown m_PPPHeartbeatPanelTimeoutNumericUpDown;
        private NumericUpDown m_HeartbeatPanelTimeoutNumericUpDown;
        private Label m_HeartbeatPanelTimeoutLabel;

        /// <summary>
        /// The getter casts the control's decimal Value to int. No DecimalPlaces is set, so the
        /// value is whole. The setter passes the int straight to NumericUpDown, which throws
        /// ArgumentOutOfRangeException outside Minimum..Maximum (1..300 here). For example, 0 or
        /// 301 throws, while 300 is stored.
        /// </summary>
        public virtual int ConnectionTimeoutSeconds
        {
            get
            {
                return (int)m_ConnectionTimeoutNumericUpDown.Value;
            }

            set
            {
                m_ConnectionTimeoutNumericUpDown.Value = value;
            }
        }

        public virtual int DatabaseTimeoutSeconds
        {
            get
            {
                return (int)m_DatabaseTimeoutNumericUpDown.Value;
            }

            set
            {
                m_DatabaseTimeoutNumericUpDown.Value = value;
            }
        }

        public virtual int ConfigUpdateTimeoutSeconds
        {
            get
            {
                return (int)m_ConfigurationUpdateTimeoutNumericUpDown.Value;
            }

            set
            {
                m_ConfigurationUpdateTimeoutNumericUpDown.Value = value;
            }
        }

        public virtual int FirmwareUpdateTimeoutSeconds
        {
            get
            {
                return (int)m_FirmwareUpdateTimeoutNumericUpDown.Value;
            }

            set
            {
                m_FirmwareUpdateTimeoutNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Range 1..1500, default 30. OK requires this value to be greater than
        /// HeartbeatIntervalSeconds and less than HeartbeatPanelTimeoutSeconds.
        /// </summary>
        public virtual int HeartbeatTimeoutSeconds
        {
            get
            {
                return (int)m_HeartbeatTimeoutNumericUpDown.Value;
            }

            set
            {
                m_HeartbeatTimeoutNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Range 1..60, default 20. The OK check rejects any heartbeat timeout that is less than or
        /// equal to this value, so equal values also fail.
        /// </summary>
        public virtual int HeartbeatIntervalSeconds
        {
            get
            {
                return (int)m_HeartbeatIntervalNumericUpDown.Value;
            }

            set
            {
                m_HeartbeatIntervalNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Range 1..1530, default 60. With the default heartbeat timeout of 30, the check 60 &lt;=
        /// 30 is false, so OK passes.
        /// </summary>
        public virtual int HeartbeatPanelTimeoutSeconds
        {
            get
            {
                return (int)m_HeartbeatPanelTimeoutNumericUpDown.Value;
            }

            set
            {
                m_HeartbeatPanelTimeoutNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// The PPP properties mirror the IP ones with the same ranges. The designer defaults
        /// differ, for example PPP heartbeat timeout 120, panel timeout 150 and database timeout
        /// 120.
        /// </summary>
        public virtual int PPPHeartbeatIntervalSeconds
        {
            get
            {
                return (int)m_PPPHeartbeatIntervalNumericUpDown.Value;
            }

            set
            {
                m_PPPHeartbeatIntervalNumericUpDown.Value = value;
            }
        }

        public virtual int PPPHeartbeatPanelTimeoutSeconds
        {
            get
            {
                return (int)m_PPPHeartbeatPanelTimeoutNumericUpDown.Value;
            }

            set
            {
                m_PPPHeartbeatPanelTimeoutNumericUpDown.Value = value;
            }
        }

        public virtual int PPPConnectionTimeoutSeconds
        {
            get
            {
                return (int)m_PPPConnectionTimeoutNumericUpDown.Value;
            }

            set
            {
                m_PPPConnectionTimeoutNumericUpDown.Value = value;
            }
        }

        public virtual int PPPDatabaseTimeoutSeconds
        {
            get
            {
                return (int)m_PPPDatabaseTimeoutNumericUpDown.Value;
            }

            set
            {
                m_PPPDatabaseTimeoutNumericUpDown.Value = value;
            }
        }

        public virtual int PPPConfigUpdateTimeoutSeconds
        {
            get
            {
                return (int)m_PPPConfigurationUpdateTimeoutNumericUpDown.Value;
            }

            set
            {
                m_PPPConfigurationUpdateTimeoutNumericUpDown.Value = value;
            }
        }

        public virtual int PPPFirmwareUpdateTimeoutSeconds
        {
            get
            {
                return (int)m_PPPFirmwareUpdateTimeoutNumericUpDown.Value;
            }

            set
            {
                m_PPPFirmwareUpdateTimeoutNumericUpDown.Value = value;
            }
        }

        public virtual int PPPHeartbeatTimeoutSeconds
        {
            get
            {
                return (int)m_PPPHeartbeatTimeoutNumericUpDown.Value;
            }

            set
            {
                m_PPPHeartbeatTimeoutNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run before Localize, because Localize writes the Text of
        /// controls that InitializeComponent creates. Swapping the two calls would hit null fields.
        /// </summary>
        public AdvancedCommunicationOptionsForm()
        {
            InitializeComponent();

            Localize();
        }

        /// <summary>
        /// Replaces the designer's English texts with resource strings. Both column values on a row
        /// share one label, so only the two headers name the transport.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("AdvancedCommunicationOptionsFormTitle");
            this.m_IPLabel.Text = Program.ResourceManager.GetString("IP");
            this.m_PPPLabel.Text = Program.ResourceManager.GetString("PPP");
            m_DatabaseTimeoutLabel.Text = Program.ResourceManager.GetString("DefaultDatabaseTimeoutLabelText");
            m_HeartbeatTimeoutLabel.Text = Program.ResourceManager.GetString("DefaultHeartbeatTimeoutLabelText");
            m_ConnectionTimeoutLabel.Text = Program.ResourceManager.GetString("DefaultConnectionTimeoutLabelText");
            m_FirmwareUpdateTimeoutLabel.Text = Program.ResourceManager.GetString("DefaultFirmwareUpdateTimeoutLabelText");
            m_ConfigurationUpdateTimeoutLabel.Text = Program.ResourceManager.GetString("DefaultConfigurationUpdateTimeoutLabelText");
            m_HeartbeatIntervalLabel.Text = Program.ResourceManager.GetString("DefaultConfigurationHeartbeatIntervalLabelText");
            this.m_HeartbeatPanelTimeoutLabel.Text = Program.ResourceManager.GetString("DefaultConfigurationHeartbeatPanelTimeoutLabelText");


            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        /// <summary>
        /// The OK button carries DialogResult.OK, which the form receives when the button is
        /// clicked. Setting DialogResult back to None in this handler cancels the close. The four
        /// checks are separate ifs, not else-ifs, so one click can show up to four warnings in
        /// turn. Every failing rule leaves the form open.
        /// </summary>
        private void m_OkButton_Click(object sender, EventArgs e)
        {
            // Defaults: timeout 30 against interval 20 passes. Timeout 20 against interval 20
            // fails.
            if (this.HeartbeatTimeoutSeconds <= this.HeartbeatIntervalSeconds)
            {

                // The shared "TimeoutLess" format gets three arguments: the offending field's
                // label, the field it must exceed, and the transport name. The PPP checks differ
                // only in the last argument.
                this.ShowMessageBox(String.Format(Program.ResourceManager.GetString("OptionsForm.AdvancedCommunicationOptions.TimeoutLess"), Program.ResourceManager.GetString("DefaultHeartbeatTimeoutLabelText"), Program.ResourceManager.GetString("DefaultConfigurationHeartbeatIntervalLabelText"), Program.ResourceManager.GetString("IP")),
                                        Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }
            // This check uses the current heartbeat timeout, whether or not the previous check
            // failed. For example, interval 60, timeout 60 and panel 60 produce both IP warnings.
            if (this.HeartbeatPanelTimeoutSeconds <= this.HeartbeatTimeoutSeconds)
            {
                this.ShowMessageBox(String.Format(Program.ResourceManager.GetString("OptionsForm.AdvancedCommunicationOptions.TimeoutLess"),
                        Program.ResourceManager.GetString("DefaultConfigurationHeartbeatPanelTimeoutLabelText"), Program.ResourceManager.GetString("DefaultHeartbeatTimeoutLabelText"), Program.ResourceManager.GetString("IP")),
                                        Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }
            // PPP defaults: timeout 120 against interval 20 passes.
            if (this.PPPHeartbeatTimeoutSeconds <= this.PPPHeartbeatIntervalSeconds)
            {
                this.ShowMessageBox(String.Format(Program.ResourceManager.GetString("OptionsForm.AdvancedCommunicationOptions.TimeoutLess"), Program.ResourceManager.GetString("DefaultHeartbeatTimeoutLabelText"), Program.ResourceManager.GetString("DefaultConfigurationHeartbeatIntervalLabelText"), Program.ResourceManager.GetString("PPP")),
                                        Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }
            // PPP defaults: panel 150 against heartbeat 120 passes.
            if (this.PPPHeartbeatPanelTimeoutSeconds <= this.PPPHeartbeatTimeoutSeconds)
            {
                this.ShowMessageBox(String.Format(Program.ResourceManager.GetString("OptionsForm.AdvancedCommunicationOptions.TimeoutLess"),
                        Program.ResourceManager.GetString("DefaultConfigurationHeartbeatPanelTimeoutLabelText"), Program.ResourceManager.GetString("DefaultHeartbeatTimeoutLabelText"), Program.ResourceManager.GetString("PPP")),
                                        Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;

            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on the explicit dispose path (disposing true).
            // The base form is disposed in both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_DatabaseTimeoutLabel = new System.Windows.Forms.Label();
            this.m_HeartbeatTimeoutLabel = new System.Windows.Forms.Label();
            this.m_ConnectionTimeoutLabel = new System.Windows.Forms.Label();
            this.m_FirmwareUpdateTimeoutLabel = new System.Windows.Forms.Label();
            this.m_ConfigurationUpdateTimeoutLabel = new System.Windows.Forms.Label();
            this.m_ConnectionTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_HeartbeatTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_DatabaseTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_ConfigurationUpdateTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_FirmwareUpdateTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PPPFirmwareUpdateTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PPPConfigurationUpdateTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PPPDatabaseTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PPPHeartbeatTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PPPConnectionTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PPPLabel = new System.Windows.Forms.Label();
            this.m_IPLabel = new System.Windows.Forms.Label();
            this.m_PPPHeartbeatIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_HeartbeatIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_HeartbeatIntervalLabel = new System.Windows.Forms.Label();
            this.m_PPPHeartbeatPanelTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_HeartbeatPanelTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_HeartbeatPanelTimeoutLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConnectionTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_HeartbeatTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DatabaseTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConfigurationUpdateTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_FirmwareUpdateTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPFirmwareUpdateTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPConfigurationUpdateTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPDatabaseTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPHeartbeatTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPConnectionTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPHeartbeatIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_HeartbeatIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPHeartbeatPanelTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_HeartbeatPanelTimeoutNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(327, 218);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 15;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(246, 218);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 14;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.m_OkButton_Click);
            // 
            // m_DatabaseTimeoutLabel
            // 
            this.m_DatabaseTimeoutLabel.AutoSize = true;
            this.m_DatabaseTimeoutLabel.Location = new System.Drawing.Point(16, 78);
            this.m_DatabaseTimeoutLabel.Name = "m_DatabaseTimeoutLabel";
            this.m_DatabaseTimeoutLabel.Size = new System.Drawing.Size(157, 13);
            this.m_DatabaseTimeoutLabel.TabIndex = 4;
            this.m_DatabaseTimeoutLabel.Text = "Default Database Timeout (sec)";
            // 
            // m_HeartbeatTimeoutLabel
            // 
            this.m_HeartbeatTimeoutLabel.AutoSize = true;
            this.m_HeartbeatTimeoutLabel.Location = new System.Drawing.Point(16, 52);
            this.m_HeartbeatTimeoutLabel.Name = "m_HeartbeatTimeoutLabel";
            this.m_HeartbeatTimeoutLabel.Size = new System.Drawing.Size(158, 13);
            this.m_HeartbeatTimeoutLabel.TabIndex = 2;
            this.m_HeartbeatTimeoutLabel.Text = "Default Heartbeat Timeout (sec)";
            // 
            // m_ConnectionTimeoutLabel
            // 
            this.m_ConnectionTimeoutLabel.AutoSize = true;
            this.m_ConnectionTimeoutLabel.Location = new System.Drawing.Point(16, 26);
            this.m_ConnectionTimeoutLabel.Name = "m_ConnectionTimeoutLabel";
            this.m_ConnectionTimeoutLabel.Size = new System.Drawing.Size(165, 13);
            this.m_ConnectionTimeoutLabel.TabIndex = 0;
            this.m_ConnectionTimeoutLabel.Text = "Default Connection Timeout (sec)";
            // 
            // m_FirmwareUpdateTimeoutLabel
            // 
            this.m_FirmwareUpdateTimeoutLabel.AutoSize = true;
            this.m_FirmwareUpdateTimeoutLabel.Location = new System.Drawing.Point(16, 134);
            this.m_FirmwareUpdateTimeoutLabel.Name = "m_FirmwareUpdateTimeoutLabel";
            this.m_FirmwareUpdateTimeoutLabel.Size = new System.Drawing.Size(191, 13);
            this.m_FirmwareUpdateTimeoutLabel.TabIndex = 8;
            this.m_FirmwareUpdateTimeoutLabel.Text = "Default Firmware Update Timeout (sec)";
            // 
            // m_ConfigurationUpdateTimeoutLabel
            // 
            this.m_ConfigurationUpdateTimeoutLabel.AutoSize = true;
            this.m_ConfigurationUpdateTimeoutLabel.Location = new System.Drawing.Point(16, 106);
            this.m_ConfigurationUpdateTimeoutLabel.Name = "m_ConfigurationUpdateTimeoutLabel";
            this.m_ConfigurationUpdateTimeoutLabel.Size = new System.Drawing.Size(211, 13);
            this.m_ConfigurationUpdateTimeoutLabel.TabIndex = 6;
            this.m_ConfigurationUpdateTimeoutLabel.Text = "Default Configuration Update Timeout (sec)";
            // 
            // m_ConnectionTimeoutNumericUpDown
            // 
            this.m_ConnectionTimeoutNumericUpDown.Location = new System.Drawing.Point(254, 22);
            this.m_ConnectionTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_ConnectionTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_ConnectionTimeoutNumericUpDown.Name = "m_ConnectionTimeoutNumericUpDown";
            this.m_ConnectionTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_ConnectionTimeoutNumericUpDown.TabIndex = 1;
            this.m_ConnectionTimeoutNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // m_HeartbeatTimeoutNumericUpDown
            // 
            this.m_HeartbeatTimeoutNumericUpDown.Location = new System.Drawing.Point(254, 49);
            this.m_HeartbeatTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.m_HeartbeatTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_HeartbeatTimeoutNumericUpDown.Name = "m_HeartbeatTimeoutNumericUpDown";
            this.m_HeartbeatTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_HeartbeatTimeoutNumericUpDown.TabIndex = 3;
            this.m_HeartbeatTimeoutNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // m_DatabaseTimeoutNumericUpDown
            // 
            this.m_DatabaseTimeoutNumericUpDown.Location = new System.Drawing.Point(254, 76);
            this.m_DatabaseTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_DatabaseTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_DatabaseTimeoutNumericUpDown.Name = "m_DatabaseTimeoutNumericUpDown";
            this.m_DatabaseTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_DatabaseTimeoutNumericUpDown.TabIndex = 5;
            this.m_DatabaseTimeoutNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // m_ConfigurationUpdateTimeoutNumericUpDown
            // 
            this.m_ConfigurationUpdateTimeoutNumericUpDown.Location = new System.Drawing.Point(254, 103);
            this.m_ConfigurationUpdateTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_ConfigurationUpdateTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_ConfigurationUpdateTimeoutNumericUpDown.Name = "m_ConfigurationUpdateTimeoutNumericUpDown";
            this.m_ConfigurationUpdateTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_ConfigurationUpdateTimeoutNumericUpDown.TabIndex = 7;
            this.m_ConfigurationUpdateTimeoutNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // m_FirmwareUpdateTimeoutNumericUpDown
            // 
            this.m_FirmwareUpdateTimeoutNumericUpDown.Location = new System.Drawing.Point(254, 130);
            this.m_FirmwareUpdateTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_FirmwareUpdateTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_FirmwareUpdateTimeoutNumericUpDown.Name = "m_FirmwareUpdateTimeoutNumericUpDown";
            this.m_FirmwareUpdateTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_FirmwareUpdateTimeoutNumericUpDown.TabIndex = 9;
            this.m_FirmwareUpdateTimeoutNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // m_PPPFirmwareUpdateTimeoutNumericUpDown
            // 
            this.m_PPPFirmwareUpdateTimeoutNumericUpDown.Location = new System.Drawing.Point(334, 130);
            this.m_PPPFirmwareUpdateTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_PPPFirmwareUpdateTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PPPFirmwareUpdateTimeoutNumericUpDown.Name = "m_PPPFirmwareUpdateTimeoutNumericUpDown";
            this.m_PPPFirmwareUpdateTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_PPPFirmwareUpdateTimeoutNumericUpDown.TabIndex = 22;
            this.m_PPPFirmwareUpdateTimeoutNumericUpDown.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // m_PPPConfigurationUpdateTimeoutNumericUpDown
            // 
            this.m_PPPConfigurationUpdateTimeoutNumericUpDown.Location = new System.Drawing.Point(334, 103);
            this.m_PPPConfigurationUpdateTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_PPPConfigurationUpdateTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PPPConfigurationUpdateTimeoutNumericUpDown.Name = "m_PPPConfigurationUpdateTimeoutNumericUpDown";
            this.m_PPPConfigurationUpdateTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_PPPConfigurationUpdateTimeoutNumericUpDown.TabIndex = 21;
            this.m_PPPConfigurationUpdateTimeoutNumericUpDown.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // m_PPPDatabaseTimeoutNumericUpDown
            // 
            this.m_PPPDatabaseTimeoutNumericUpDown.Location = new System.Drawing.Point(334, 76);
            this.m_PPPDatabaseTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_PPPDatabaseTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PPPDatabaseTimeoutNumericUpDown.Name = "m_PPPDatabaseTimeoutNumericUpDown";
            this.m_PPPDatabaseTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_PPPDatabaseTimeoutNumericUpDown.TabIndex = 20;
            this.m_PPPDatabaseTimeoutNumericUpDown.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // m_PPPHeartbeatTimeoutNumericUpDown
            // 
            this.m_PPPHeartbeatTimeoutNumericUpDown.Location = new System.Drawing.Point(334, 49);
            this.m_PPPHeartbeatTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.m_PPPHeartbeatTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PPPHeartbeatTimeoutNumericUpDown.Name = "m_PPPHeartbeatTimeoutNumericUpDown";
            this.m_PPPHeartbeatTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_PPPHeartbeatTimeoutNumericUpDown.TabIndex = 19;
            this.m_PPPHeartbeatTimeoutNumericUpDown.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // m_PPPConnectionTimeoutNumericUpDown
            // 
            this.m_PPPConnectionTimeoutNumericUpDown.Location = new System.Drawing.Point(334, 22);
            this.m_PPPConnectionTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_PPPConnectionTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PPPConnectionTimeoutNumericUpDown.Name = "m_PPPConnectionTimeoutNumericUpDown";
            this.m_PPPConnectionTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_PPPConnectionTimeoutNumericUpDown.TabIndex = 18;
            this.m_PPPConnectionTimeoutNumericUpDown.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // m_PPPLabel
            // 
            this.m_PPPLabel.Location = new System.Drawing.Point(334, 4);
            this.m_PPPLabel.Name = "m_PPPLabel";
            this.m_PPPLabel.Size = new System.Drawing.Size(69, 13);
            this.m_PPPLabel.TabIndex = 17;
            this.m_PPPLabel.Text = "Dial-up";
            this.m_PPPLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_IPLabel
            // 
            this.m_IPLabel.Location = new System.Drawing.Point(254, 4);
            this.m_IPLabel.Name = "m_IPLabel";
            this.m_IPLabel.Size = new System.Drawing.Size(69, 13);
            this.m_IPLabel.TabIndex = 16;
            this.m_IPLabel.Text = "IP";
            this.m_IPLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_PPPHeartbeatIntervalNumericUpDown
            // 
            this.m_PPPHeartbeatIntervalNumericUpDown.Location = new System.Drawing.Point(333, 158);
            this.m_PPPHeartbeatIntervalNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.m_PPPHeartbeatIntervalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PPPHeartbeatIntervalNumericUpDown.Name = "m_PPPHeartbeatIntervalNumericUpDown";
            this.m_PPPHeartbeatIntervalNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_PPPHeartbeatIntervalNumericUpDown.TabIndex = 23;
            this.m_PPPHeartbeatIntervalNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // m_HeartbeatIntervalNumericUpDown
            // 
            this.m_HeartbeatIntervalNumericUpDown.Location = new System.Drawing.Point(253, 158);
            this.m_HeartbeatIntervalNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.m_HeartbeatIntervalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_HeartbeatIntervalNumericUpDown.Name = "m_HeartbeatIntervalNumericUpDown";
            this.m_HeartbeatIntervalNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_HeartbeatIntervalNumericUpDown.TabIndex = 11;
            this.m_HeartbeatIntervalNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // m_HeartbeatIntervalLabel
            // 
            this.m_HeartbeatIntervalLabel.AutoSize = true;
            this.m_HeartbeatIntervalLabel.Location = new System.Drawing.Point(16, 160);
            this.m_HeartbeatIntervalLabel.Name = "m_HeartbeatIntervalLabel";
            this.m_HeartbeatIntervalLabel.Size = new System.Drawing.Size(155, 13);
            this.m_HeartbeatIntervalLabel.TabIndex = 10;
            this.m_HeartbeatIntervalLabel.Text = "Default Heartbeat Interval (sec)";
            // 
            // m_PPPHeartbeatPanelTimeoutNumericUpDown
            // 
            this.m_PPPHeartbeatPanelTimeoutNumericUpDown.Location = new System.Drawing.Point(333, 186);
            this.m_PPPHeartbeatPanelTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            1530,
            0,
            0,
            0});
            this.m_PPPHeartbeatPanelTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PPPHeartbeatPanelTimeoutNumericUpDown.Name = "m_PPPHeartbeatPanelTimeoutNumericUpDown";
            this.m_PPPHeartbeatPanelTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_PPPHeartbeatPanelTimeoutNumericUpDown.TabIndex = 24;
            this.m_PPPHeartbeatPanelTimeoutNumericUpDown.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            // 
            // m_HeartbeatPanelTimeoutNumericUpDown
            // 
            this.m_HeartbeatPanelTimeoutNumericUpDown.Location = new System.Drawing.Point(253, 186);
            this.m_HeartbeatPanelTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            1530,
            0,
            0,
            0});
            this.m_HeartbeatPanelTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_HeartbeatPanelTimeoutNumericUpDown.Name = "m_HeartbeatPanelTimeoutNumericUpDown";
            this.m_HeartbeatPanelTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.m_HeartbeatPanelTimeoutNumericUpDown.TabIndex = 13;
            this.m_HeartbeatPanelTimeoutNumericUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // m_HeartbeatPanelTimeoutLabel
            // 
            this.m_HeartbeatPanelTimeoutLabel.AutoSize = true;
            this.m_HeartbeatPanelTimeoutLabel.Location = new System.Drawing.Point(16, 188);
            this.m_HeartbeatPanelTimeoutLabel.Name = "m_HeartbeatPanelTimeoutLabel";
            this.m_HeartbeatPanelTimeoutLabel.Size = new System.Drawing.Size(188, 13);
            this.m_HeartbeatPanelTimeoutLabel.TabIndex = 12;
            this.m_HeartbeatPanelTimeoutLabel.Text = "Default Panel Heartbeat Timeout (sec)";
            // 
            // AdvancedCommunicationOptionsForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(417, 254);
            this.ControlBox = false;
            this.Controls.Add(this.m_PPPHeartbeatPanelTimeoutNumericUpDown);
            this.Controls.Add(this.m_HeartbeatPanelTimeoutNumericUpDown);
            this.Controls.Add(this.m_HeartbeatPanelTimeoutLabel);
            this.Controls.Add(this.m_PPPHeartbeatIntervalNumericUpDown);
            this.Controls.Add(this.m_HeartbeatIntervalNumericUpDown);
            this.Controls.Add(this.m_HeartbeatIntervalLabel);
            this.Controls.Add(this.m_IPLabel);
            this.Controls.Add(this.m_PPPLabel);
            this.Controls.Add(this.m_PPPFirmwareUpdateTimeoutNumericUpDown);
            this.Controls.Add(this.m_PPPConfigurationUpdateTimeoutNumericUpDown);
            this.Controls.Add(this.m_PPPDatabaseTimeoutNumericUpDown);
            this.Controls.Add(this.m_PPPHeartbeatTimeoutNumericUpDown);
            this.Controls.Add(this.m_PPPConnectionTimeoutNumericUpDown);
            this.Controls.Add(this.m_FirmwareUpdateTimeoutNumericUpDown);
            this.Controls.Add(this.m_ConfigurationUpdateTimeoutNumericUpDown);
            this.Controls.Add(this.m_DatabaseTimeoutNumericUpDown);
            this.Controls.Add(this.m_HeartbeatTimeoutNumericUpDown);
            this.Controls.Add(this.m_ConnectionTimeoutNumericUpDown);
            this.Controls.Add(this.m_FirmwareUpdateTimeoutLabel);
            this.Controls.Add(this.m_ConfigurationUpdateTimeoutLabel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_DatabaseTimeoutLabel);
            this.Controls.Add(this.m_HeartbeatTimeoutLabel);
            this.Controls.Add(this.m_ConnectionTimeoutLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedCommunicationOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Communication Options";
            ((System.ComponentModel.ISupportInitialize)(this.m_ConnectionTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_HeartbeatTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DatabaseTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConfigurationUpdateTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_FirmwareUpdateTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPFirmwareUpdateTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPConfigurationUpdateTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPDatabaseTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPHeartbeatTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPConnectionTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPHeartbeatIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_HeartbeatIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PPPHeartbeatPanelTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_HeartbeatPanelTimeoutNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
