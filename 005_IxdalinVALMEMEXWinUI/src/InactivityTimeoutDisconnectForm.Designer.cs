namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class InactivityTimeoutDisconnectForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            this.m_ProgressBar = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.m_KeepConnectedButton = new System.Windows.Forms.Button();
            this.m_DisconnectNowButton = new System.Windows.Forms.Button();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.BackGradientEndColor = System.Drawing.Color.White;
            this.m_ProgressBar.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.m_ProgressBar.BackMultipleColors = new System.Drawing.Color[0];
            this.m_ProgressBar.BackSegments = false;
            this.m_ProgressBar.BackTubeEndColor = System.Drawing.Color.White;
            this.m_ProgressBar.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.m_ProgressBar.BorderColor = System.Drawing.Color.Black;
            this.m_ProgressBar.CustomWaitingRender = false;
            this.m_ProgressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ProgressBar.FontColor = System.Drawing.Color.Black;
            this.m_ProgressBar.ForeColor = System.Drawing.Color.Lime;
            this.m_ProgressBar.ForegroundImage = null;
            this.m_ProgressBar.ForeSegments = false;
            this.m_ProgressBar.GradientEndColor = System.Drawing.Color.Empty;
            this.m_ProgressBar.GradientStartColor = System.Drawing.Color.Empty;
            this.m_ProgressBar.Location = new System.Drawing.Point(12, 12);
            this.m_ProgressBar.Maximum = 60;
            this.m_ProgressBar.MultipleColors = new System.Drawing.Color[0];
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.SegmentWidth = 10;
            this.m_ProgressBar.Size = new System.Drawing.Size(402, 23);
            this.m_ProgressBar.TabIndex = 1;
            this.m_ProgressBar.TextShadow = false;
            this.m_ProgressBar.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.ProgressText;
            this.m_ProgressBar.ThemesEnabled = false;
            this.m_ProgressBar.TubeEndColor = System.Drawing.Color.Empty;
            this.m_ProgressBar.TubeStartColor = System.Drawing.Color.Empty;
            this.m_ProgressBar.Value = 60;
            this.m_ProgressBar.WaitingGradientWidth = 400;
            // 
            // m_KeepConnectedButton
            // 
            this.m_KeepConnectedButton.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.m_KeepConnectedButton.Location = new System.Drawing.Point(26, 50);
            this.m_KeepConnectedButton.Name = "m_KeepConnectedButton";
            this.m_KeepConnectedButton.Size = new System.Drawing.Size(180, 23);
            this.m_KeepConnectedButton.TabIndex = 2;
            this.m_KeepConnectedButton.Text = "Keep Connected";
            this.m_KeepConnectedButton.UseVisualStyleBackColor = true;
            // 
            // m_DisconnectNowButton
            // 
            this.m_DisconnectNowButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_DisconnectNowButton.Location = new System.Drawing.Point(221, 50);
            this.m_DisconnectNowButton.Name = "m_DisconnectNowButton";
            this.m_DisconnectNowButton.Size = new System.Drawing.Size(180, 23);
            this.m_DisconnectNowButton.TabIndex = 3;
            this.m_DisconnectNowButton.Text = "Disconnect Now";
            this.m_DisconnectNowButton.UseVisualStyleBackColor = true;
            // 
            // m_Timer
            // 
            this.m_Timer.Enabled = true;
            this.m_Timer.Interval = 1000;
            this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // InactivityTimeoutDisconnectForm
            // 
            this.AcceptButton = this.m_KeepConnectedButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_DisconnectNowButton;
            this.ClientSize = new System.Drawing.Size(426, 92);
            this.ControlBox = false;
            this.Controls.Add(this.m_DisconnectNowButton);
            this.Controls.Add(this.m_KeepConnectedButton);
            this.Controls.Add(this.m_ProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InactivityTimeoutDisconnectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inactivity Timeout";
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv m_ProgressBar;
        private System.Windows.Forms.Button m_KeepConnectedButton;
        private System.Windows.Forms.Button m_DisconnectNowButton;
        private System.Windows.Forms.Timer m_Timer;
    }
}
