/*
 * Shows a pop-up that announces an available application update, hosted on a form that stays
 * minimised, borderless and out of the taskbar. A caller on any thread calls ShowSplash with a
 * message and two versions. ShowSplash moves itself onto the form's UI thread, fills the labels
 * and shows the splash panel. Clicking any label hides the splash. When the splash reports it has
 * closed, the form closes itself, so each instance serves a single announcement.
 */
using Ixdalin.VALMEMEX.Domain;
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Hidden form that hosts the splash popup announcing an available application update.
    /// It closes itself when the splash is closed.
    /// </summary>
    public class HiddenApplicationUpdateForm : Form
    {
        #region Private Delegates
        /// <summary>
        /// Delegate to call BeginInvoke on splash popup
        /// </summary>
        /// <param name="value">Text to be displayed</param>
        private delegate void ShowSplashParameterDelegate(string value, Version currentVersion, Version availableVersion);
        #endregion Private Delegates

        #region Private Data Members
        /// <summary>
        /// Class-level logger
        /// </summary>
        private static readonly ILog m_Logger
            = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Splash panel that holds all four labels below; its SplashClosed event is what ends the
        /// form's life.
        /// </summary>
        private SplashPanel m_ApplicationUpdateSplashPanel;
        private Label m_ProductNameLabel;
        private Label m_UpdateAvailableMessage;
        private Label m_AvailableVersioLabel;
        private Label m_CurrentVersionLabel;
        #endregion Private Data Members

        #region Constructor & Initialization
        /// <summary>
        /// Create a new Instance of <see cref="HiddenApplicationUpdateForm"/>
        /// </summary>
        public HiddenApplicationUpdateForm()
        {
            InitializeComponent();
            // Replaces the designer's fixed product text with the product name the program
            // supplies.
            m_ProductNameLabel.Text = ApplicationDetails.ProductName;
        }
        #endregion Constructor & Initialization

        #region Public Methods
        /// <summary>
        /// Show Splash
        /// </summary>
        /// <param name="updateAvailableMessage">Text to display in splash</param>
        public void ShowSplash(String updateAvailableMessage, Version currentVersion, Version availableVersion)
        {
            // True when the caller is not on the thread that created the form's handle;
            // BeginInvoke needs that handle to exist.
            if (InvokeRequired)
            {
                // Call BeginInvoke
                ShowSplashParameterDelegate showSplash = ShowSplash;
                // Queues the same call on the UI thread and returns at once without waiting, so a
                // background caller is never blocked.
                BeginInvoke(showSplash, updateAvailableMessage, currentVersion, availableVersion);
                // Returning here keeps this thread from touching the labels; the queued call
                // repeats the work on the UI thread.
                return;
            }
            m_UpdateAvailableMessage.Text = updateAvailableMessage;
            // The resource string is a format pattern that receives the version text; for example,
            // new Version(2, 1, 0) becomes "2.1.0". A null currentVersion throws here, before
            // anything is shown.
            m_CurrentVersionLabel.Text = String.Format(Program.ResourceManager.GetString("CurrentVersion VERSION_NUMBER"), currentVersion.ToString());
            m_AvailableVersioLabel.Text = String.Format(Program.ResourceManager.GetString("AvailableVersion VERSION_NUMBER"), availableVersion.ToString());
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("ShowSplash");
            }
            // A failure to show the splash is logged and swallowed, so the exception never reaches
            // the caller.
            try
            {
                m_ApplicationUpdateSplashPanel.ShowSplash();
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error showing splash", ex);
                }
            }
        }

        /// <summary>
        /// This method will be  invoked when the Splash is closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnApplicationUpdateSplashPanelSplashClosed(object sender, SplashClosedEventArgs args)
        {
            // Closes the form however the splash ended, whether by a click or a manual hide.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("ApplicationUpdateSplashPanel Closed");
            }
            // Close the form
            Close();
        }

        /// <summary>
        /// This method will be  invoked when the Splash is displayed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplicationUpdateSplashPanelSplashDisplayed(object sender, EventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("ApplicationUpdateSplashPanel Displayed");
            }
        }

        /// <summary>
        /// This method will be  invoked when anything within the Splash is Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSplashClick(object sender, EventArgs e)
        {
            // All four labels send their Click here because they sit on top of the panel and take
            // the clicks themselves; this hides the splash at once.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Splash Item Clicked");
            }
            // On Click close this splash instantaneously
            m_ApplicationUpdateSplashPanel.HideSplash(SplashCloseType.ManualHideSplash);
        }

        /// <summary>
        /// This method will be  invoked when Splash is Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplicationUpdateSplashPanelClick(object sender, EventArgs e)
        {
            // Only logs; closing on a click on the panel itself comes from CloseOnClick, which the
            // designer sets.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("ApplicationUpdateSplashPanel Clicked");
            }
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Clean up any components being used
        /// </summary>
        /// <param name="disposing">Dispose or not</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this check keeps Dispose
            // from dereferencing null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support. 
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ApplicationUpdateSplashPanel = new Syncfusion.Windows.Forms.Tools.SplashPanel();
            this.m_AvailableVersioLabel = new System.Windows.Forms.Label();
            this.m_CurrentVersionLabel = new System.Windows.Forms.Label();
            this.m_UpdateAvailableMessage = new System.Windows.Forms.Label();
            this.m_ProductNameLabel = new System.Windows.Forms.Label();

            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ApplicationUpdateSplashPanel
            // 
            this.m_ApplicationUpdateSplashPanel.AnimationSpeed = 15;
            this.m_ApplicationUpdateSplashPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.HighlightText);
            this.m_ApplicationUpdateSplashPanel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.m_ApplicationUpdateSplashPanel.CloseOnClick = true;
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Controls.Add(this.m_AvailableVersioLabel);
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Controls.Add(this.m_CurrentVersionLabel);
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Controls.Add(this.m_UpdateAvailableMessage);
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Controls.Add(this.m_ProductNameLabel);
            this.m_ApplicationUpdateSplashPanel.DesktopAlignment = Syncfusion.Windows.Forms.Tools.SplashAlignment.TopLeft;
            this.m_ApplicationUpdateSplashPanel.DiscreetLocation = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Location = new System.Drawing.Point(49, 81);
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Name = "m_ApplicationUpdateSplashPanel";
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Size = new System.Drawing.Size(200, 109);
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).TabIndex = 0;
            this.m_ApplicationUpdateSplashPanel.Text = "splashPanel1";
            this.m_ApplicationUpdateSplashPanel.TimerInterval = 10000;
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).Click += new System.EventHandler(this.OnApplicationUpdateSplashPanelClick);
            this.m_ApplicationUpdateSplashPanel.SplashDisplayed += new System.EventHandler(this.OnApplicationUpdateSplashPanelSplashDisplayed);
            this.m_ApplicationUpdateSplashPanel.SplashClosed += new Syncfusion.Windows.Forms.Tools.SplashClosedEventHandler(this.OnApplicationUpdateSplashPanelSplashClosed);
            // 
            // m_AvailableVersioLabel
            // 
            this.m_AvailableVersioLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_AvailableVersioLabel.Location = new System.Drawing.Point(0, 80);
            this.m_AvailableVersioLabel.Name = "m_AvailableVersioLabel";
            this.m_AvailableVersioLabel.Size = new System.Drawing.Size(200, 23);
            this.m_AvailableVersioLabel.TabIndex = 4;
            this.m_AvailableVersioLabel.Text = "label1";
            this.m_AvailableVersioLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_AvailableVersioLabel.Click += new System.EventHandler(this.OnSplashClick);
            // 
            // m_CurrentVersionLabel
            // 
            this.m_CurrentVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_CurrentVersionLabel.Location = new System.Drawing.Point(0, 59);
            this.m_CurrentVersionLabel.Name = "m_CurrentVersionLabel";
            this.m_CurrentVersionLabel.Size = new System.Drawing.Size(200, 23);
            this.m_CurrentVersionLabel.TabIndex = 3;
            this.m_CurrentVersionLabel.Text = "label1";
            this.m_CurrentVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_CurrentVersionLabel.Click += new System.EventHandler(this.OnSplashClick);
            // 
            // m_UpdateAvailableMessage
            // 
            this.m_UpdateAvailableMessage.BackColor = System.Drawing.Color.Transparent;
            this.m_UpdateAvailableMessage.Location = new System.Drawing.Point(0, 38);
            this.m_UpdateAvailableMessage.Name = "m_UpdateAvailableMessage";
            this.m_UpdateAvailableMessage.Size = new System.Drawing.Size(200, 23);
            this.m_UpdateAvailableMessage.TabIndex = 2;
            this.m_UpdateAvailableMessage.Text = "label1";
            this.m_UpdateAvailableMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_UpdateAvailableMessage.Click += new System.EventHandler(this.OnSplashClick);
            // 
            // m_ProductNameLabel
            // 
            this.m_ProductNameLabel.BackColor = System.Drawing.Color.White;
            this.m_ProductNameLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_ProductNameLabel.Location = new System.Drawing.Point(0, 0);
            this.m_ProductNameLabel.Name = "m_ProductNameLabel";
            this.m_ProductNameLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.m_ProductNameLabel.Size = new System.Drawing.Size(200, 31);
            this.m_ProductNameLabel.TabIndex = 1;
            this.m_ProductNameLabel.Text = "VALMEMEX for MAP";
            this.m_ProductNameLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_ProductNameLabel.Click += new System.EventHandler(this.OnSplashClick);
            // 
            // HiddenApplicationUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.ControlBox = false;
            this.Controls.Add(this.m_ApplicationUpdateSplashPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HiddenApplicationUpdateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "HiddenApplicationUpdateForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            ((System.Windows.Forms.Control)(this.m_ApplicationUpdateSplashPanel)).ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
