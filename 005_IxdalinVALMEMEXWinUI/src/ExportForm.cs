/*
 * Lists every panel summary from the database in a grid, lets the user tick rows, and writes the
 * ticked panels into one passcode-protected zip file. The Export button handler asks for a path
 * and a passcode, switches the form into busy mode and starts a worker thread that runs
 * ExportPanels. The worker loads each ticked panel and its event history in fresh NHibernate
 * sessions and adds it to a PanelExporter. Grid, label and button changes go back to the UI thread
 * through Invoke, UpdateProgress and EnableUserInteraction. The worker and UI share
 * m_ExportingRow, which the timer reads to animate the current row's icon, and m_ExportThread,
 * which Cancel aborts. The form refuses to close while the Cancel button is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Cryptography;
using Ixdalin.Utilities.XML;
using log4net;
using NHibernate;

namespace Ixdalin.VALMEMEX.Win.UI
{
	/// <summary>
	/// Class to handle Export
	/// </summary>
	public partial class ExportForm : IxdalinForm
	{
		#region LogRelated
		/// <summary>
		/// Logger named after the declaring type, found through reflection on the current method.
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		#endregion

		#region Fields
		/// <summary>
		/// Count of ticked rows, kept by OnPanelsListCellValueChanged and reset to zero by
		/// LoadExportList; Export is enabled only while it is above zero.
		/// </summary>
		private int m_CheckedRowsCount;
		/// <summary>
		/// Worker thread running ExportPanels; non-null from the Export click until ExportPanels'
		/// finally block clears it, and aborted by OnCancelButtonClick.
		/// </summary>
		private Thread m_ExportThread;
		/// <summary>
		/// Row the worker is exporting right now; while it is non-null, OnTimerTick copies the
		/// picture box image into that row's progress cell.
		/// </summary>
		private DataGridViewRow m_ExportingRow;
		private string m_ExportPath = string.Empty;
		/// <summary>
		/// Set from the passcode dialog before each export; when non-empty, ExportPanels derives
		/// the exporter's salt and hash from it.
		/// </summary>
		private string m_Passcode = string.Empty;
		/// <summary>
		/// Set by OnMove when the picture box leaves the screen working area, so its image is
		/// reassigned once the box is back inside.
		/// </summary>
		private bool m_ReloadPictureBox;
		private ChangePasscodeFormExport m_ChangePasscodeForm;
		#endregion

		/// <summary>
		/// Let EnableUserInteraction and UpdateProgress re-invoke themselves on the UI thread when
		/// the worker calls them.
		/// </summary>
		private delegate void EnableUserInteractionHandler(bool enable);
		private delegate void UpdateProgressHandler(string progress, Color color);

		/// <summary>
		/// Creates an instance of ExportForm
		/// </summary>
		public ExportForm()
		{
			InitializeComponent();
			Localize();
			// Only the designer columns, bound by DataPropertyName, are shown; without this the
			// grid would add a column for every DataTable column when LoadExportList binds it.
			m_PanelsList.AutoGenerateColumns = false;
		}

		/// <summary>
		/// Localize all controls
		/// </summary>
		private void Localize()
		{
			// Replaces designer texts with localized strings; the tick and progress columns keep
			// their empty headers.
			this.Text = Program.ResourceManager.GetString("ExportFormTitle");

			m_IdColumn.HeaderText = Program.ResourceManager.GetString("IdColumnHeader");
			m_NameColumn.HeaderText = Program.ResourceManager.GetString("NameColumnHeader");
			m_PanelNameColumn.HeaderText = Program.ResourceManager.GetString("PanelNameColumnHeader");
			m_SerialNumberColumn.HeaderText = Program.ResourceManager.GetString("SerialNumberColumnHeader");
			m_UpdatedDateColumn.HeaderText = Program.ResourceManager.GetString("UpdatedDateHeaderText");
			m_CreatedDateColumn.HeaderText = Program.ResourceManager.GetString("CreatedDateHeaderText");

			m_ExportButton.Text = Program.ResourceManager.GetString("Export");
			m_CloseButton.Text = Program.ResourceManager.GetString("Close");
			m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
		}

		#region Passcode Property

		/// <summary>
		/// Export panel passcode
		/// </summary>
		public string Passcode
		{
			get { return m_Passcode; }
			set { m_Passcode = value; }
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Event Handler to handle ExportForm's Load Event
		/// </summary>
		/// <param name="sender">Form</param>
		/// <param name="e">EventArgs</param>
		void OnExportFormLoad(object sender, EventArgs e)
		{
			LoadExportList();
		}

		/// <summary>
		/// Load All Panels
		/// </summary>
		private void LoadExportList()
		{
			List<PanelSummary> panelSummaryList = null;

			// This session serves only the summary query and is disposed before the table is
			// built.
			using (ISession nhSession = NHibernateSessionManager.Instance.GetNewSession())
			{
				NHibernateDaoFactory daoFactory = new NHibernateDaoFactory();

				panelSummaryList = daoFactory.GetPanelSummaryDao().GetAllPanels(nhSession);
			}

			// The two added columns are not in PanelSummary; they back the designer's
			// m_ToExportColumn and m_ProgressColumn through their DataPropertyName.
			DataTable dataTable = DataTableUtility.ListToDataTable(panelSummaryList);
			dataTable.Columns.Add("IsSelected", typeof(bool));
			dataTable.Columns.Add("ProgressImage", typeof(Bitmap));

			foreach (DataRow row in dataTable.Rows)
			{
				// ToLocalTime treats values whose Kind is Utc or Unspecified as UTC, so the grid
				// shows local times.
				row["CreatedDate"] = ((DateTime)row["CreatedDate"]).ToLocalTime();
				row["UpdatedDate"] = ((DateTime)row["UpdatedDate"]).ToLocalTime();
				row["IsSelected"] = false;
				// A blank 1x1 bitmap gives each row an empty-looking progress icon instead of no
				// value.
				row["ProgressImage"] = new Bitmap(1, 1);
			}

			// Marks the row edits above as the table's unchanged baseline.
			dataTable.AcceptChanges();
			m_PanelsList.DataSource = dataTable;

			// Swaps in a header cell with a checkbox; clicking it raises OnCheckBoxClicked, which
			// ticks or unticks every row.
			DataGridViewCheckBoxHeaderCell checkBoxHeaderCell = new DataGridViewCheckBoxHeaderCell();

			m_PanelsList.Columns["m_ToExportColumn"].HeaderCell = checkBoxHeaderCell;
			m_PanelsList.Columns["m_ToExportColumn"].HeaderText = string.Empty;

			checkBoxHeaderCell.OnCheckBoxClicked += OnPanelsListHeaderCellCheckBoxClicked;

			// Binding starts with every row unticked, so the counter is zero and Export stays
			// disabled until a row is ticked.
			m_CheckedRowsCount = 0;
			m_ExportButton.Enabled = false;
			m_ProgressColumn.Visible = false;
		}

		/// <summary>
		/// Event Handler to handle ExportForm's OnClosing Event
		/// </summary>
		/// <param name="e">CancelEventArgs</param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Blocks closing, including the Close button and Escape, between
			// EnableUserInteraction(false) and EnableUserInteraction(true).
			e.Cancel = m_CancelButton.Visible;
		}

		/// <summary>
		/// Event Handler to handle ExportForm's OnActivated Event
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnActivated(EventArgs e)
		{
			// The 1x1 picture box at the form's corner holds the processing image that OnTimerTick
			// copies into the exporting row.
			m_PictureBox.Image = Properties.Resources.status_processing;

			base.OnActivated(e);
		}

		/// <summary>
		/// Event Handler to handle ExportForm's OnMove Event
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnMove(EventArgs e)
		{
			// Checks whether the picture box lies fully inside its screen's working area; e.g. if
			// the form is dragged so the box's X is left of the area, the flag is set, and on the
			// first move back fully inside the image is reloaded once and the flag cleared.
			Rectangle workingArea = Screen.FromControl(m_PictureBox).WorkingArea;
			Point pictureControlLocation = PointToScreen(m_PictureBox.Location);
			Size pictureControlSize = m_PictureBox.Size;

			if (workingArea.Left <= pictureControlLocation.X && (pictureControlLocation.X + pictureControlSize.Width) <= workingArea.Right
				 && workingArea.Top <= pictureControlLocation.Y && (pictureControlLocation.Y + pictureControlSize.Height) <= workingArea.Bottom)
			{
				if (m_ReloadPictureBox == true)
				{
					m_PictureBox.Image = Properties.Resources.status_processing;
					m_ReloadPictureBox = false;
				}
			}
			else
			{
				m_ReloadPictureBox = true;
			}
			
			base.OnMove(e);
		}

		/// <summary>
		/// Event Handler to handle CheckBox Header cell is clicked
		/// </summary>
		/// <param name="sender">DataGridView</param>
		/// <param name="e">DataGridViewCheckBoxHeaderCellEventArgs</param>
		void OnPanelsListHeaderCellCheckBoxClicked(object sender, DataGridViewCheckBoxHeaderCellEventArgs e)
		{
			// Edits are wrapped in BeginEdit/EndEdit only when a row is selected, and every row is
			// deselected. A cell is written only when its value differs from e.Checked, so
			// CellValueChanged fires once per real change and m_CheckedRowsCount stays matched;
			// e.g. 5 rows with 2 ticked and the header checked changes 3 cells, taking the count
			// from 2 to 5.
			int selectedRowCount = m_PanelsList.SelectedRows.Count;

			if (selectedRowCount > 0)
			{
				m_PanelsList.BeginEdit(true);
			}

			foreach (DataGridViewRow row in m_PanelsList.Rows)
			{
				if (row.Selected)
				{
					row.Selected = false;
				}

				if (!e.Checked.Equals(row.Cells[e.ColumnIndex].Value))
				{
					row.Cells[e.ColumnIndex].Value = e.Checked;
				}
			}

			if (selectedRowCount > 0)
			{
				m_PanelsList.EndEdit();
			}
		}		

		/// <summary>
		/// Event handler to handle when ToExport Column value changed
		/// </summary>
		/// <param name="sender">DataGridView</param>
		/// <param name="e">DataGridViewCellEventArgs</param>
		void OnPanelsListCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Negative indexes come from header cells and are ignored; only checkbox cells change
			// the counter, and their value is cast to bool.
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				DataGridViewCell currentCell = m_PanelsList.Rows[e.RowIndex].Cells[e.ColumnIndex];

				if (currentCell is DataGridViewCheckBoxCell)
				{
					if ((bool)currentCell.Value)
					{
						m_CheckedRowsCount++;
					}
					else
					{
						m_CheckedRowsCount--;
					}

					m_ExportButton.Enabled = (m_CheckedRowsCount > 0);
				}
			}
		}

		/// <summary>
		/// Event handler to handle when CheckBox value is committed in DataGridView 
		/// </summary>
		/// <param name="sender">DataGridView</param>
		/// <param name="e">EventArgs</param>
		void OnPanelsListCurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Committing at once makes CellValueChanged fire on the click itself rather than when
			// the checkbox cell loses focus, so the Export button updates immediately.
			if (m_PanelsList.CurrentCell is DataGridViewCheckBoxCell)
			{
				m_PanelsList.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		/// <summary>
		/// Event Handler to handle Cancel Button Click
		/// </summary>
		/// <param name="sender">Cancel Button</param>
		/// <param name="e">EventArgs</param>
		void OnCancelButtonClick(object sender, EventArgs e)
		{
			// m_ExportThread is tested again after the confirmation box because the worker's
			// finally block can clear it while the box is open. Abort raises ThreadAbortException
			// in the worker, where ExportPanels' catch blocks report the cancellation.
			if (m_ExportThread != null && ShowMessageBox(Program.ResourceManager.GetString("CancelExportConfirmText"), Program.ResourceManager.GetString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && m_ExportThread != null)
			{
				m_ExportThread.Abort();
				m_ExportThread = null;
			}
		}

		/// <summary>
		/// Event Handler to handle Export Button Click
		/// </summary>
		/// <param name="sender">Export Button</param>
		/// <param name="e">EventArgs</param>
		void OnExportButtonClick(object sender, EventArgs e)
		{
			using (SaveFileDialog exportPathDialog = new SaveFileDialog())
			{
				exportPathDialog.Title = Program.ResourceManager.GetString("ExportFileSelectionTitle");
				// DefaultExt makes the dialog append .zip when the user types a name without an
				// extension.
				exportPathDialog.Filter = "(*.zip)|*.zip";
				exportPathDialog.DefaultExt = "zip";

				if (exportPathDialog.ShowDialog(this) == DialogResult.OK)
				{
					string passcode = string.Empty;
					// passcode stays empty unless the passcode dialog returns OK, and an empty
					// passcode starts no export.
					m_ChangePasscodeForm = new ChangePasscodeFormExport(1);
					using (m_ChangePasscodeForm)
					{
						Invoke(new MethodInvoker(delegate()
						{
							if (m_ChangePasscodeForm.ShowDialog(this) == DialogResult.OK)
							{
								passcode = m_ChangePasscodeForm.NewPasscode;
							}
						}));
					}

					if (!string.IsNullOrEmpty(passcode))
					{
						m_Passcode = passcode;
						foreach (DataGridViewRow row in m_PanelsList.Rows)
						{
							// Clears icons and tooltips left by a previous export run.
							row.Cells["m_ProgressColumn"].Value = new Bitmap(1, 1);
							row.Cells["m_ProgressColumn"].ToolTipText = string.Empty;
						}

						m_ExportingRow = null;

						m_ExportPath = exportPathDialog.FileName;

						// Disabling interaction first makes the tick column read-only and turns
						// sorting off, so ticks and row order stay fixed while the worker walks
						// m_PanelsList.Rows.
						EnableUserInteraction(false);

						m_ProgressLabel.Text = string.Empty;

						m_ProgressColumn.Visible = true;
						m_Timer.Enabled = true;

						m_ExportThread = new Thread(delegate()
						{
							ExportPanels();
						});

						m_ExportThread.Start();
					}
				}
			}
		}

		/// <summary>
		/// Method to export selected panels to specified file path
		/// </summary>
		private void ExportPanels()
		{
			// Ensures the invalid-history message is shown at most once per export run.
			bool invalidHistoryAlert = false;
			PanelExporter panelExporter = null;

			try
			{
				int successCount = 0;
				int failureCount = 0;
				// Captured by the StatusChanged handler and updated for each row, so exporter
				// status messages name the current panel.
				string panelName = string.Empty;

				panelExporter = new PanelExporter(m_ExportPath, ApplicationDetails.ProductVersion, StaticConfigFileHelper.BehaviorProfileFilePath());

				// Attach the event handler for StatusChanged event of PanelExporter
				panelExporter.StatusChanged += delegate(object sender, StatusChangedEventArgs e)
				{
					if (m_Logger.IsInfoEnabled)
					{
						m_Logger.Info(e.Message);
					}

					// e.Message is written to the log as-is and also used as a resource key for
					// the label text.
					UpdateProgress(string.Format(Program.ResourceManager.GetString("StatusAddingToExportFile"), panelName) + " (" + Program.ResourceManager.GetString(e.Message) + ")", e.GetStatusColor());
				};

				// Salt and hash are set only for a non-empty passcode; the hash is computed over
				// the passcode followed by the salt.
				if (!string.IsNullOrEmpty(Passcode))
				{
					// Set the salt and hash value of PanelExporter
					panelExporter.Salt = CryptoHelper.GenerateSalt();
					panelExporter.Hash = CryptoHelper.GenerateHash(Passcode + panelExporter.Salt);
				}

				foreach (DataGridViewRow row in m_PanelsList.Rows)
				{
					if ((bool)row.Cells["m_ToExportColumn"].Value)
					{
						DateTime start = DateTime.Now;
						panelName = row.Cells["m_NameColumn"].Value.ToString();
						// The processing image is reassigned before the row is marked as
						// exporting, so the timer copies a fresh image into it.
						Invoke(new MethodInvoker(delegate()
						{
							m_PictureBox.Image = Properties.Resources.status_processing;
						}));
						m_ExportingRow = row;
						ISession panelSession = null;

						try
						{
							if (m_Logger.IsInfoEnabled)
							{
								m_Logger.InfoFormat("Loading panel '{0}' from database", panelName);
							}

							UpdateProgress(string.Format(Program.ResourceManager.GetString("StatusLoadingFromDatabase"), panelName), Color.Black);

							NHibernateDaoFactory daoFactory = new NHibernateDaoFactory();
							panelSession = NHibernateSessionManager.Instance.GetNewSession();
							// Loads the full panel by the hidden Id column value, in a session
							// disposed by the finally block below.
							MapSecurityPanel panel = daoFactory.GetPanelDao().GetById(panelSession, (int)row.Cells["m_IdColumn"].Value, false);

							if (m_Logger.IsInfoEnabled)
							{
								m_Logger.InfoFormat("Adding panel '{0}' to export file", panelName);
							}

							UpdateProgress(string.Format(Program.ResourceManager.GetString("StatusAddingToExportFile"), panelName), Color.Black);

							int panelEventId = -1;

							// Loading all history list
							using (ISession nhSession = NHibernateSessionManager.Instance.GetNewSession())
							{
								List<PanelEvent> panelEventList = daoFactory.GetPanelEventDao().GetOnePanelsEventsAfterPanelEventId(nhSession, panel, panelEventId);

								// The whole list is validated first; if it fails, each event is
								// checked alone and invalid ones are logged by EventId and left
								// out, e.g. 10 events with one invalid adds 9.
								if (panelEventList.Count > 0)
								{
									if (XmlUtility.ValidateInvalidXML(panelEventList))
									{
										foreach (PanelEvent panelEvent in panelEventList)
										{
											panel.PanelEventList.Add(panelEvent);
										}
									}
									else
									{
										if (!invalidHistoryAlert)
										{
											invalidHistoryAlert = true;
											ShowMessageBox(Program.ResourceManager.GetString("InvalidXMLFoundInPanelEventHistoryConfirmText"), Program.ResourceManager.GetString("ExportFormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
										}
										foreach (PanelEvent panelEvent in panelEventList)
										{
											if (XmlUtility.ValidateInvalidXML(panelEvent))
											{
												panel.PanelEventList.Add(panelEvent);
											}
											else
											{
												if (m_Logger.IsErrorEnabled)
												{
													m_Logger.Error(string.Format("Currupt history event with event ID : '{0}'", panelEvent.EventId.ToString()));
												}
											}
										}
									}
								}
							} 

							panelExporter.AddPanel(panel);

							// Cleared before the green icon is set so the timer no longer
							// overwrites that cell.
							m_ExportingRow = null;
							Invoke(new MethodInvoker(delegate()
							{
								row.Cells["m_ProgressColumn"].Value = Properties.Resources.status_green;
								row.Cells["m_ProgressColumn"].ToolTipText = string.Format(Program.ResourceManager.GetString("ElapsedTimeToolTipText"), DateTime.Now - start);
							}));

							if (m_Logger.IsInfoEnabled)
							{
								m_Logger.InfoFormat("Successfully Exported Panel '{0}' to '{1}' [Elapsed Time: {2}]", panelName, m_ExportPath, DateTime.Now - start);
							}
							UpdateProgress(string.Format(Program.ResourceManager.GetString("StatusSuccessfullyAddedToExportFile"), panelName, m_ExportPath), Color.Black);

							ActivityLogger.PanelExported(panel.PanelConfigurationName, panel.SerialNumber);
							successCount++;
						}
						catch (System.IO.FileNotFoundException fileNotFoundEx)
						{
							if (m_Logger.IsErrorEnabled)
							{
								m_Logger.Error("Publish Failed", fileNotFoundEx);
							}

							UpdateProgress(string.Format(Program.ResourceManager.GetString("StatusFailedToAddToExportFile"), panelName, m_ExportPath), Color.Red);
							failureCount++;
						}
						catch (Exception ex)
						{
							// The row is marked red first; a ThreadAbortException is then rethrown
							// to the outer catch, which reports cancellation, while a
							// CryptoHelperException's tooltip comes from its MessageKey resource
							// and any other uses ex.Message.
							m_ExportingRow = null;
							Invoke(new MethodInvoker(delegate()
							{
								row.Cells["m_ProgressColumn"].Value = Properties.Resources.status_red;
								row.Cells["m_ProgressColumn"].ToolTipText = Program.ResourceManager.GetString("ExportCancelledText");
							}));

							if (ex is ThreadAbortException)
							{
								throw;
							}
							else if (ex is CryptoHelperException)
							{
								Invoke(new MethodInvoker(delegate()
								{
									row.Cells["m_ProgressColumn"].ToolTipText = Program.ResourceManager.GetString((ex as CryptoHelperException).MessageKey);
								}));
							}
							else
							{
								Invoke(new MethodInvoker(delegate()
								{
									row.Cells["m_ProgressColumn"].ToolTipText = ex.Message;
								}));
							}

							if (m_Logger.IsErrorEnabled)
							{
								m_Logger.Error(string.Format("Error Exporting Panel '{0}' to '{1}'", panelName, m_ExportPath), ex);
							}

							UpdateProgress(string.Format(Program.ResourceManager.GetString("StatusFailedToAddToExportFile"), panelName, m_ExportPath), Color.Red);
							failureCount++;
						}
						finally
						{
							if (panelSession != null)
							{
								panelSession.Dispose();
							}
						}

						// Pumps pending window messages after each ticked row.
						System.Windows.Forms.Application.DoEvents();
					}
				}

				m_Timer.Enabled = false;

				EnableUserInteraction(true);
				CloseMessageBoxes();

				// The exporter is flushed if any panel succeeded; e.g. 3 ticked with 1 failure
				// flushes and reports 2. If every ticked panel failed it is disposed and an error
				// shown instead.
				if (successCount > 0)
				{
					panelExporter.Flush();
					ShowMessageBox(string.Format(Program.ResourceManager.GetString("ExportCompletedText"), successCount), Program.ResourceManager.GetString("ExportCompletedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (failureCount > 0)
				{
					panelExporter.Dispose();
					ShowMessageBox(Program.ResourceManager.GetString("ExportFailedText"), Program.ResourceManager.GetString("ExportFailedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception ex)
			{
				// Reached on abort or on an error outside the per-row handling; the exporter is
				// disposed and the UI restored before the message.
				m_Timer.Enabled = false;

				if (panelExporter != null)
				{
					panelExporter.Dispose();
				}

				EnableUserInteraction(true);

				if (ex is ThreadAbortException)
				{
					if (m_Logger.IsInfoEnabled)
					{
						m_Logger.Info("Export Cancelled");
					}

					ShowMessageBox(Program.ResourceManager.GetString("ExportCancelledText"), Program.ResourceManager.GetString("ExportCancelledCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					if (m_Logger.IsErrorEnabled)
					{
						m_Logger.Error("Export Failed", ex);
					}

					ShowMessageBox(Program.ResourceManager.GetString("ExportFailedText"), Program.ResourceManager.GetString("ExportFailedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				// Clearing the shared state stops the timer animation and tells
				// OnCancelButtonClick that no export is running.
				m_ExportingRow = null;
				m_ExportThread = null;
			}
		}

		/// <summary>
		/// Event Handler to handle a tick on Timer
		/// </summary>
		/// <param name="sender">Timer</param>
		/// <param name="e">EventArgs</param>
		void OnTimerTick(object sender, EventArgs e)
		{
			// Runs on the UI thread; the copied image is invalidated so the grid repaints that
			// cell on each tick.
			if (m_ExportingRow != null)
			{
				m_ExportingRow.Cells["m_ProgressColumn"].Value = m_PictureBox.Image;
				m_PanelsList.InvalidateCell(m_ExportingRow.Cells["m_ProgressColumn"]);
			}
		}

		/// <summary>
		/// Method to enable or disable user interaction when user is exporting
		/// </summary>
		/// <param name="enable">enable user interaction or not</param>
		void EnableUserInteraction(bool enable)
		{
			// Worker-thread calls are re-invoked synchronously on the UI thread through the
			// delegate.
			if (InvokeRequired)
			{
				Invoke(new EnableUserInteractionHandler(EnableUserInteraction), new object[] { enable });
			}
			else
			{
				m_ExportButton.Enabled = enable;
				m_ToExportColumn.ReadOnly = !enable;
				// Close and Cancel share one position, so exactly one of them is visible.
				m_CloseButton.Visible = enable;
				m_CancelButton.Visible = !enable;
				m_ProgressLabel.Visible = !enable;

				if (enable)
				{
					m_NameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
					m_SerialNumberColumn.SortMode = DataGridViewColumnSortMode.Automatic;
					m_CreatedDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
					m_UpdatedDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;

					this.Cursor = Cursors.Default;
				}
				else
				{
					m_NameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
					m_SerialNumberColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
					m_CreatedDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
					m_UpdatedDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

					this.Cursor = Cursors.WaitCursor;
				}
			}
		}

		/// <summary>
		/// Method to update progress
		/// </summary>
		/// <param name="progress">Progress Text</param>
		/// <param name="color">Color</param>
		void UpdateProgress(string progress, Color color)
		{
			// Worker-thread calls are marshalled to the UI thread before touching the label.
			if (InvokeRequired)
			{
				Invoke(new UpdateProgressHandler(UpdateProgress), new object[] { progress, color });
			}
			else
			{
				m_ProgressLabel.Text = progress;
				m_ProgressLabel.ForeColor = color;
			}
		}

		#endregion
	}
}
