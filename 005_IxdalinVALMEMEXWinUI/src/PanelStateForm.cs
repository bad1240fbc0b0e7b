/*
 * Shows the state of one panel and the progress of its device downloads, and refreshes them by
 * polling. The constructor builds a DataTable keyed by DeviceSiid and binds it to the grid, and
 * the Shown event starts the first load. Each load turns the timer off, calls
 * Connection.GetPanelState on a new thread, and writes the result back on the UI thread through
 * Invoke. The timer is re-armed only while the form is visible. Both threads share the error count
 * and timestamp, and after one error dialog no more are shown.
 */
using System;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using log4net;

using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// PanelState and device download state form.
    /// </summary>
    public class PanelStateForm : Ixdalin.VALMEMEX.Domain.IxdalinForm
    {
		#region Static Fields

		/// <summary>
		/// logger instance
		/// </summary>
		private static readonly ILog m_Logger =
			LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

		#region Fields

		/// <summary>
		/// Holds one row per DeviceSiid, kept across refreshes so that devices missing from a later
		/// result stay listed.
		/// </summary>
		private DataTable m_DownloadingItemsDataTable = null;
		/// <summary>
		/// Counts failures in a row while errors are still shown; a successful load resets it to 0.
		/// </summary>
		private int m_ErrorCount = 0;
		/// <summary>
		/// Set at the start of a load only when m_ErrorCount is 0, so it marks when the current run
		/// of failures began.
		/// </summary>
		private DateTime m_ErrorTimestamp;

		#endregion

        #region Fields - Controls

        /// <summary>
        /// Owns m_RefreshTimer, so disposing it in Dispose also stops the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_PanelStatusLabel;
		private System.Windows.Forms.Label m_PanelStatusValueLabel;
		private System.Windows.Forms.Label m_PanelVersionLabel;
		private System.Windows.Forms.Label m_PanelVersionValueLabel;
		private System.Windows.Forms.Label m_ConfigPathLabel;
		private System.Windows.Forms.Label m_ConfigPathValueLabel;
		private System.Windows.Forms.Label m_DownloadingLabel;
		private System.Windows.Forms.DataGridView m_DownloadingItemsDataGridView;
		private System.Windows.Forms.Button m_CloseButton;
		/// <summary>
		/// Its interval is set to 3000 and it starts disabled; only RestartTimer turns it on.
		/// </summary>
		private System.Windows.Forms.Timer m_RefreshTimer;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_DeviceNameColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_VersionColumn;
		private DataGridViewProgressColumn m_ProgressColumn;
		private System.Windows.Forms.Button m_ClearCompletedButton;
		private System.Windows.Forms.Label m_OSVersionValueLabel;
		private System.Windows.Forms.Label m_OSVersionLabel;
        private System.Windows.Forms.Label m_PanelDescriptionValueLabel;
        private System.Windows.Forms.Label m_PanelDescriptionLabel;

		#endregion

		#region Fields

		private string m_IpAddress = string.Empty;
		private int m_SshPort = 22;
		/// <summary>
		/// Set to false once the error dialog has been shown and never set back, so each form shows
		/// at most one dialog.
		/// </summary>
		private bool m_DisplayError = true;

		#endregion

		#region Construction

		/// <summary>
		/// Load everything as soon as this panel opened.
		/// </summary>
		/// <param name="ipAddress"></param>
		/// <param name="sshPort"></param>
		public PanelStateForm(string ipAddress, int sshPort)
		{
            // Controls must exist before Localize sets their text.
            InitializeComponent();

			// Localize replaces this.Text, so it must run before the address is appended to the
			// title below.
			Localize();

            m_IpAddress = ipAddress;
			m_SshPort = sshPort;

			this.Text = string.Format("{0} [{1}]", this.Text, m_IpAddress);

			m_DownloadingItemsDataTable = new DataTable();
			m_DownloadingItemsDataTable.Columns.Add("DeviceSiid", typeof(string));
			m_DownloadingItemsDataTable.Columns.Add("DeviceName", typeof(string));
			m_DownloadingItemsDataTable.Columns.Add("Version", typeof(string));
			m_DownloadingItemsDataTable.Columns.Add("Progress", typeof(int));
			// The primary key is what lets UpdatePanelState look up existing rows with Rows.Find.
			m_DownloadingItemsDataTable.PrimaryKey = new DataColumn[] 
				{ m_DownloadingItemsDataTable.Columns["DeviceSiid"] };
			m_DownloadingItemsDataTable.AcceptChanges();

			// Only the three designer columns appear; DeviceSiid stays hidden.
			m_DownloadingItemsDataGridView.AutoGenerateColumns = false;
			m_DownloadingItemsDataGridView.DataSource = m_DownloadingItemsDataTable;

			// The first load starts as soon as the form is shown instead of waiting for the first
			// 3000 ms tick.
			this.Shown += delegate(object sender, EventArgs e) { LoadPanelState(); };
		}

        #endregion

		#region Protected Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
		/// <returns></returns>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

        #region Private Methods

        /// <summary>
        /// Sets text for each control.
        /// </summary>
        private void Localize()
        {
            this.Text = Program.ResourceManager.GetString("PanelStateFormTitle");
            m_PanelDescriptionLabel.Text = Program.ResourceManager.GetString("Panel Description");
            m_PanelStatusLabel.Text = Program.ResourceManager.GetString("Panel Status");
            m_PanelVersionLabel.Text = Program.ResourceManager.GetString("Panel Version");
            m_OSVersionLabel.Text = Program.ResourceManager.GetString("OS Version");
            m_ConfigPathLabel.Text = Program.ResourceManager.GetString("Configuration Path");
            m_DownloadingLabel.Text = Program.ResourceManager.GetString("Downloading");
            m_DeviceNameColumn.HeaderText = Program.ResourceManager.GetString("Device");
            m_VersionColumn.HeaderText = Program.ResourceManager.GetString("Version");
            m_ProgressColumn.HeaderText = Program.ResourceManager.GetString("Progress");
            m_ClearCompletedButton.Text = Program.ResourceManager.GetString("Clear Completed");
            m_CloseButton.Text = Program.ResourceManager.GetString("Close");
        }

		/// <summary>
		/// Loads PanelState information & refresh devices' downloading state.
		/// </summary>
		private void LoadPanelState()
		{
			// Turned off first so that timer ticks don't start a second load while this one runs;
			// it is switched back on only at the end of the thread.
			m_RefreshTimer.Enabled = false;

			// The blocking call runs off the UI thread so the form stays responsive while it
			// waits.
			new Thread(() =>
			{
				if (m_ErrorCount == 0)
				{
					m_ErrorTimestamp = DateTime.Now;
				}

				try
				{
					// The third argument is 30000. UpdatePanelState moves itself onto the UI
					// thread, and the count resets only if it returns normally.
					UpdatePanelState(Ixdalin.MAP.Communication.Protocol.Connection.GetPanelState(m_IpAddress, m_SshPort, 30000));
					m_ErrorCount = 0;
				}
				catch (Exception e)
				{
					// Once the form is hidden, a failure is neither cleared, counted, logged nor
					// reported.
					if (this.Visible)
					{
						ClearPanelState();

						// After the dialog has been shown, failures are still logged but no longer
						// counted.
						if (m_DisplayError)
						{
							++m_ErrorCount;
						}

						if (m_Logger.IsErrorEnabled)
						{
							if (m_DisplayError)
							{
								m_Logger.Error(string.Format("LoadPanelState failed [Count={0}]", m_ErrorCount), e);
							}
							else
							{
								m_Logger.Error("LoadPanelState failed", e);
							}
						}

						if (m_DisplayError)
						{
							// With a 3000 interval the dialog appears at the 10th failure in a
							// row, or sooner if 30 seconds have passed since the run of failures
							// began, for example when each call waits a long time before failing.
							if (m_ErrorCount >= 10 || m_ErrorTimestamp.AddSeconds(30) <= DateTime.Now)
							{
								// Cleared before the dialog is shown, so failures that follow are
								// never reported.
								m_DisplayError = false;

								ShowMessageBox(e.Message,Program.ResourceManager.GetString("ErrorMessageCaption"), 
									MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
						}
					}
				}

				// Polling stops once the form is hidden, because nothing else re-arms the timer.
				if (this.Visible)
				{
					RestartTimer(m_RefreshTimer);
				}
			}).Start();
		}

		/// <summary>
		/// Clears PanelState & Downloading controls.
		/// </summary>
		private void ClearPanelState()
		{
			// Called from the worker thread's catch block; Invoke runs the method again on the UI
			// thread and waits for it.
			if (this.InvokeRequired)
			{
				Invoke(new MethodInvoker(ClearPanelState));
				return;
			}

            m_PanelDescriptionValueLabel.Text = string.Empty;
			m_PanelStatusValueLabel.Text = string.Empty;
			m_PanelVersionValueLabel.Text = string.Empty;
			m_OSVersionValueLabel.Text = string.Empty;
            m_ConfigPathValueLabel.Text = string.Empty;
			// Every download row is dropped, so after a failure the devices reappear only when a
			// later load reports them.
			m_DownloadingItemsDataTable.Rows.Clear();
		}

		/// <summary>
		/// For updating panel state information from the loading thread.
		/// </summary>
		/// <param name="panelState"></param>
		private delegate void UpdatePanelStateHandler(PanelState panelState);

		/// <summary>
		/// Updates PanelState & Downloading controls.
		/// </summary>
		/// <param name="panelState"></param>
		private void UpdatePanelState(PanelState panelState)
		{
			if (this.InvokeRequired)
			{
				Invoke(new UpdatePanelStateHandler(UpdatePanelState), panelState);
				return;
			}

			// A null state blanks the form the same way a failed load does.
			if (panelState == null)
			{
				ClearPanelState();
				return;
			}

			try
			{
				// Date is split on '/', and index 0 is read as the month, 1 as the day and 2 as
				// the year. A year of two or fewer characters is shown as received; a longer one
				// is rebuilt and shown in the local short date format. A null PanelVersion or
				// Date, fewer than three parts, or parts that aren't numbers all end in the catch,
				// which blanks only the version label.
				string[] tmpPanelVersion = panelState.PanelVersion.Date.Split(new[] { '/' });
				if (tmpPanelVersion[2].Length <= 2)
				{
					m_PanelVersionValueLabel.Text = panelState.PanelVersion != null ? string.Format("{0} ({1})",
					panelState.PanelVersion.Version, panelState.PanelVersion.Date) : string.Empty;
				}
				else
				{
					DateTime dt = new DateTime(int.Parse(tmpPanelVersion[2]), int.Parse(tmpPanelVersion[0]), int.Parse(tmpPanelVersion[1]));
					m_PanelVersionValueLabel.Text = panelState.PanelVersion != null ? string.Format("{0} ({1})",
					panelState.PanelVersion.Version, dt.ToShortDateString()) : string.Empty;
				}
			}
			catch
			{
				m_PanelVersionValueLabel.Text = string.Empty;
			}
            // Missing fields are shown as empty text.
            m_PanelDescriptionValueLabel.Text = panelState.PanelDescription != null ? panelState.PanelDescription : string.Empty;
			m_PanelStatusValueLabel.Text = panelState.PanelStatus != null ? panelState.PanelStatus.DisplayStatus : string.Empty;
            m_OSVersionValueLabel.Text = panelState.OSVersion != null ? panelState.OSVersion : string.Empty;
            m_ConfigPathValueLabel.Text = panelState.PanelStatus != null ? panelState.PanelStatus.ConfigPath : string.Empty;

			// Rows are updated in place, or added when a DeviceSiid is new; no row is removed
			// here.
			foreach (DownloadItemStatus deviceStatus in panelState.DownloadItemStatusList)
			{
				DataRow row = m_DownloadingItemsDataTable.Rows.Find(deviceStatus.DeviceSiid);
                if (row == null)
                {
                    row = m_DownloadingItemsDataTable.NewRow();
                    row["DeviceSiid"] = deviceStatus.DeviceSiid;
                    m_DownloadingItemsDataTable.Rows.Add(row);
                }
				row["DeviceName"] = deviceStatus.DeviceName;
				row["Version"] = deviceStatus.Version;
				// This is a percentage of bytes sent, so 512 of 2048 gives 25. A TotalBytes of 0
				// shows 100 and avoids dividing by zero.
				row["Progress"] = deviceStatus.TotalBytes > 0 ? (int)(deviceStatus.SentBytes * 100 / deviceStatus.TotalBytes) : 100;
			}

			// check for completed device download
			foreach (DataRow row in m_DownloadingItemsDataTable.Rows)
			{
				if (!panelState.DownloadItemStatusList.Exists(delegate(DownloadItemStatus deviceStatus)
				{
					// Ids are compared as strings against the stored DeviceSiid.
					return deviceStatus.DeviceSiid == row["DeviceSiid"].ToString();
				}))
				{
					row["Progress"] = 100;
				}
			}
		}

        #endregion

		#region	Timer

		/// <summary>
		/// For restart timer from the loading thread
		/// </summary>
		private delegate void RestartTimerHandler(System.Windows.Forms.Timer timer);

		/// <summary>
		/// Restart timer
		/// </summary>
		/// <param name="timer"></param>
		private void RestartTimer(System.Windows.Forms.Timer timer)
		{
			// The worker thread calls this, so the timer is changed only on the UI thread.
			if (this.InvokeRequired)
			{
				Invoke(new RestartTimerHandler(RestartTimer), timer);
				return;
			}

			// Turning the timer off and back on restarts the full countdown, so the next load
			// begins one interval after this one ends.
			timer.Enabled = false;
			timer.Interval = timer.Interval;
			timer.Enabled = true;
		}

		/// <summary>
		/// Refresh panel state.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			LoadPanelState();
		}

		#endregion

		#region Control Events

		private void OnClearCompletedButtonClick(object sender, System.EventArgs e)
		{
			// Every row is removed, including ones still in progress. Those still reported come
			// back on the next refresh.
			m_DownloadingItemsDataTable.Rows.Clear();
		}

		#endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.m_PanelStatusLabel = new System.Windows.Forms.Label();
			this.m_PanelStatusValueLabel = new System.Windows.Forms.Label();
			this.m_PanelVersionLabel = new System.Windows.Forms.Label();
			this.m_PanelVersionValueLabel = new System.Windows.Forms.Label();
			this.m_ConfigPathLabel = new System.Windows.Forms.Label();
			this.m_ConfigPathValueLabel = new System.Windows.Forms.Label();
			this.m_DownloadingLabel = new System.Windows.Forms.Label();
			this.m_DownloadingItemsDataGridView = new System.Windows.Forms.DataGridView();
			this.m_DeviceNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_VersionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ProgressColumn = new Ixdalin.VALMEMEX.Win.UI.DataGridViewProgressColumn();
			this.m_CloseButton = new System.Windows.Forms.Button();
			this.m_RefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.m_ClearCompletedButton = new System.Windows.Forms.Button();
			this.m_OSVersionValueLabel = new System.Windows.Forms.Label();
			this.m_OSVersionLabel = new System.Windows.Forms.Label();
            this.m_PanelDescriptionValueLabel = new System.Windows.Forms.Label();
			this.m_PanelDescriptionLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_DownloadingItemsDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// m_PanelStatusLabel
			// 
			this.m_PanelStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_PanelStatusLabel.Location = new System.Drawing.Point(20, 47);
			this.m_PanelStatusLabel.Name = "m_PanelStatusLabel";
			this.m_PanelStatusLabel.Size = new System.Drawing.Size(141, 18);
			this.m_PanelStatusLabel.TabIndex = 4;
			this.m_PanelStatusLabel.Text = "Panel Status:";
			// 
			// m_PanelStatusValueLabel
			// 
			this.m_PanelStatusValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_PanelStatusValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_PanelStatusValueLabel.Location = new System.Drawing.Point(167, 47);
			this.m_PanelStatusValueLabel.Name = "m_PanelStatusValueLabel";
			this.m_PanelStatusValueLabel.Size = new System.Drawing.Size(327, 18);
			this.m_PanelStatusValueLabel.TabIndex = 5;
			// 
			// m_PanelVersionLabel
			// 
			this.m_PanelVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_PanelVersionLabel.Location = new System.Drawing.Point(20, 74);
			this.m_PanelVersionLabel.Name = "m_PanelVersionLabel";
			this.m_PanelVersionLabel.Size = new System.Drawing.Size(141, 18);
			this.m_PanelVersionLabel.TabIndex = 6;
			this.m_PanelVersionLabel.Text = "Panel Version:";
			// 
			// m_PanelVersionValueLabel
			// 
			this.m_PanelVersionValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_PanelVersionValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_PanelVersionValueLabel.Location = new System.Drawing.Point(167, 74);
			this.m_PanelVersionValueLabel.Name = "m_PanelVersionValueLabel";
			this.m_PanelVersionValueLabel.Size = new System.Drawing.Size(327, 18);
			this.m_PanelVersionValueLabel.TabIndex = 7;
			// 
			// m_ConfigPathLabel
			// 
			this.m_ConfigPathLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_ConfigPathLabel.Location = new System.Drawing.Point(20, 130);
			this.m_ConfigPathLabel.Name = "m_ConfigPathLabel";
			this.m_ConfigPathLabel.Size = new System.Drawing.Size(141, 18);
			this.m_ConfigPathLabel.TabIndex = 10;
			this.m_ConfigPathLabel.Text = "Configuration Path:";
			// 
			// m_ConfigPathValueLabel
			// 
            this.m_ConfigPathValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_ConfigPathValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ConfigPathValueLabel.Location = new System.Drawing.Point(167, 130);
			this.m_ConfigPathValueLabel.Name = "m_ConfigPathValueLabel";
			this.m_ConfigPathValueLabel.Size = new System.Drawing.Size(327, 18);
			this.m_ConfigPathValueLabel.TabIndex = 11;
			// 
			// m_DownloadingLabel
			// 
            this.m_DownloadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_DownloadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DownloadingLabel.Location = new System.Drawing.Point(20, 160);
			this.m_DownloadingLabel.Name = "m_DownloadingLabel";
			this.m_DownloadingLabel.Size = new System.Drawing.Size(474, 18);
			this.m_DownloadingLabel.TabIndex = 12;
			this.m_DownloadingLabel.Text = "Device updates";
			// 
			// m_DownloadingItemsDataGridView
			// 
			this.m_DownloadingItemsDataGridView.AllowUserToAddRows = false;
			this.m_DownloadingItemsDataGridView.AllowUserToDeleteRows = false;
			this.m_DownloadingItemsDataGridView.AllowUserToResizeRows = false;
			this.m_DownloadingItemsDataGridView.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.m_DownloadingItemsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_DownloadingItemsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_DeviceNameColumn,
            this.m_VersionColumn,
            this.m_ProgressColumn});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_DownloadingItemsDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
			this.m_DownloadingItemsDataGridView.Location = new System.Drawing.Point(24, 176);
			this.m_DownloadingItemsDataGridView.MultiSelect = false;
			this.m_DownloadingItemsDataGridView.Name = "m_DownloadingItemsDataGridView";
			this.m_DownloadingItemsDataGridView.ReadOnly = true;
			this.m_DownloadingItemsDataGridView.RowHeadersVisible = false;
			this.m_DownloadingItemsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.m_DownloadingItemsDataGridView.Size = new System.Drawing.Size(471, 150);
			this.m_DownloadingItemsDataGridView.TabIndex = 13;
			this.m_DownloadingItemsDataGridView.VirtualMode = true;
			// 
			// m_DeviceNameColumn
			// 
			this.m_DeviceNameColumn.DataPropertyName = "DeviceName";
			this.m_DeviceNameColumn.HeaderText = "Device";
			this.m_DeviceNameColumn.Name = "m_DeviceNameColumn";
			this.m_DeviceNameColumn.ReadOnly = true;
			this.m_DeviceNameColumn.Width = 150;
			// 
			// m_VersionColumn
			// 
			this.m_VersionColumn.DataPropertyName = "Version";
			this.m_VersionColumn.HeaderText = "Version";
			this.m_VersionColumn.Name = "m_VersionColumn";
			this.m_VersionColumn.ReadOnly = true;
			// 
			// m_ProgressColumn
			// 
			this.m_ProgressColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.m_ProgressColumn.DataPropertyName = "Progress";
			this.m_ProgressColumn.HeaderText = "Progress";
			this.m_ProgressColumn.Name = "m_ProgressColumn";
			this.m_ProgressColumn.ReadOnly = true;
			// 
			// m_CloseButton
			// 
            this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CloseButton.Location = new System.Drawing.Point(420, 343);
			this.m_CloseButton.Name = "m_CloseButton";
			this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
			this.m_CloseButton.TabIndex = 0;
			this.m_CloseButton.Text = "&Close";
			this.m_CloseButton.UseVisualStyleBackColor = true;
			// 
			// m_RefreshTimer
			// 
			this.m_RefreshTimer.Interval = 3000;
			this.m_RefreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
			// 
			// m_ClearCompletedButton
			// 
            this.m_ClearCompletedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
						| System.Windows.Forms.AnchorStyles.Left)));
			this.m_ClearCompletedButton.Location = new System.Drawing.Point(24, 343);
			this.m_ClearCompletedButton.Name = "m_ClearCompletedButton";
			this.m_ClearCompletedButton.Size = new System.Drawing.Size(160, 23);
			this.m_ClearCompletedButton.TabIndex = 1;
			this.m_ClearCompletedButton.Text = "C&lear Completed";
			this.m_ClearCompletedButton.UseVisualStyleBackColor = true;
			this.m_ClearCompletedButton.Click += new System.EventHandler(this.OnClearCompletedButtonClick);
			// 
			// m_OSVersionValueLabel
			// 
            this.m_OSVersionValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_OSVersionValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_OSVersionValueLabel.Location = new System.Drawing.Point(167, 103);
			this.m_OSVersionValueLabel.Name = "m_OSVersionValueLabel";
			this.m_OSVersionValueLabel.Size = new System.Drawing.Size(327, 18);
			this.m_OSVersionValueLabel.TabIndex = 9;
			// 
			// m_OSVersionLabel
			// 
			this.m_OSVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_OSVersionLabel.Location = new System.Drawing.Point(20, 103);
			this.m_OSVersionLabel.Name = "m_OSVersionLabel";
			this.m_OSVersionLabel.Size = new System.Drawing.Size(141, 18);
			this.m_OSVersionLabel.TabIndex = 8;
			this.m_OSVersionLabel.Text = "OS Version:";
			// 
			// m_PanelDescriptionValueLabel
			// 
            this.m_PanelDescriptionValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_PanelDescriptionValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_PanelDescriptionValueLabel.Location = new System.Drawing.Point(167, 20);
			this.m_PanelDescriptionValueLabel.Name = "m_PanelDescriptionValueLabel";
			this.m_PanelDescriptionValueLabel.Size = new System.Drawing.Size(327, 18);
			this.m_PanelDescriptionValueLabel.TabIndex = 3;
			// 
			// m_PanelDescriptionLabel
			// 
			this.m_PanelDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_PanelDescriptionLabel.Location = new System.Drawing.Point(20, 20);
			this.m_PanelDescriptionLabel.Name = "m_PanelDescriptionLabel";
			this.m_PanelDescriptionLabel.Size = new System.Drawing.Size(141, 18);
			this.m_PanelDescriptionLabel.TabIndex = 2;
			this.m_PanelDescriptionLabel.Text = "Panel Description:";
			// 
			// PanelStateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CloseButton;
			this.ClientSize = new System.Drawing.Size(520, 382);
			this.Controls.Add(this.m_PanelDescriptionValueLabel);
			this.Controls.Add(this.m_PanelDescriptionLabel);
			this.Controls.Add(this.m_OSVersionValueLabel);
			this.Controls.Add(this.m_OSVersionLabel);
			this.Controls.Add(this.m_ClearCompletedButton);
			this.Controls.Add(this.m_CloseButton);
			this.Controls.Add(this.m_DownloadingItemsDataGridView);
			this.Controls.Add(this.m_DownloadingLabel);
			this.Controls.Add(this.m_ConfigPathValueLabel);
			this.Controls.Add(this.m_ConfigPathLabel);
			this.Controls.Add(this.m_PanelVersionValueLabel);
			this.Controls.Add(this.m_PanelVersionLabel);
			this.Controls.Add(this.m_PanelStatusValueLabel);
			this.Controls.Add(this.m_PanelStatusLabel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(536, 418);
			this.Name = "PanelStateForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Panel State";
			((System.ComponentModel.ISupportInitialize)(this.m_DownloadingItemsDataGridView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
