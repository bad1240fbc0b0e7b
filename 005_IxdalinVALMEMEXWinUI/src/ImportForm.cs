/*
 * Lets the user pick a zip import file, lists the panel summaries from its manifest in a grid with
 * a checkbox per row, and imports the checked panels into the database on a background thread.
 * Before importing, the zip is scanned for "salt" and "hash" entries, and when both exist a
 * passcode dialog must report a match before any work starts. The worker thread loads each checked
 * row's panel through PanelImporter, gives it a configuration name not already taken, and saves it
 * and its events through NHibernate sessions. Row icons, status text and button states go back to
 * the UI thread through Invoke-based helpers. m_ImportingRow is shared between the worker and a
 * timer that copies the animated picture box image into that row, while a non-null m_ImportThread
 * and a visible Cancel button mark an import in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using NHibernate;
using System.Text;
using System.IO;


namespace Ixdalin.VALMEMEX.Win.UI
{
    using Application = System.Windows.Forms.Application;
    public partial class ImportForm : IxdalinForm
    {
        /// <summary>
        /// Logger named after the declaring type, so every entry written here is attributed to
        /// ImportForm.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Used with Invoke so EnableUserInteraction can rerun itself on the UI thread when called
        /// from the worker.
        /// </summary>
        private delegate void EnableUserInteractionHandler(bool enable);
        /// <summary>
        /// Used with Invoke so UpdateProgress can rerun itself on the UI thread when called from
        /// the worker or the importer's status event.
        /// </summary>
        private delegate void UpdateProgressHandler(string progress, Color color);

        /// <summary>
        /// Kept in a field so the anonymous delegate in OnImportButtonClick can show the dialog and
        /// read PasswordMatch from it.
        /// </summary>
        private ChangePasscodeFormImport m_ChangePasscodeForm;

        /// <summary>
        /// Count of checked import boxes, adjusted by OnPanelsListCellValueChanged and reset to
        /// zero on every list load; the Import button is enabled only while it is above zero.
        /// </summary>
        private int m_CheckedRowsCount;
        /// <summary>
        /// Worker running ImportPanels; non-null only while an import runs, and ImportPanels clears
        /// it in its finally block.
        /// </summary>
        private Thread m_ImportThread;
        /// <summary>
        /// Row being imported right now, written by the worker and read by OnTimerTick on the UI
        /// thread; null between rows, so the timer leaves finished rows alone.
        /// </summary>
        private DataGridViewRow m_ImportingRow;
        /// <summary>
        /// Set by OnMove while the picture box is outside the screen's working area, so the
        /// animation image is assigned again once it is back inside.
        /// </summary>
        private bool m_ReloadPictureBox;

        /// <summary>
        /// Zip chosen in the last successful browse; OnImportButtonClick and ImportPanels both
        /// reopen this path.
        /// </summary>
        private String m_ImportPath = String.Empty;

        public ImportForm()
        {
            // Must run before Localize, which writes into the controls created here.
            InitializeComponent();

            Localize();

            // With auto-generation off, binding the DataTable fills only the designer columns
            // through their DataPropertyName and adds no column for other table fields.
            m_PanelsList.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Replaces designer texts with resource strings; the progress and checkbox columns keep
        /// their empty headers.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("ImportFormTitle");
            m_IdColumn.HeaderText = Program.ResourceManager.GetString("IdColumnHeader");
            m_NameColumn.HeaderText = Program.ResourceManager.GetString("NameColumnHeader");
            m_PanelNameColumn.HeaderText = Program.ResourceManager.GetString("PanelNameColumnHeader");
            m_SerialNumberColumn.HeaderText = Program.ResourceManager.GetString("SerialNumberColumnHeader");
            m_UpdatedDateColumn.HeaderText = Program.ResourceManager.GetString("UpdatedDateHeaderText");
            m_CreatedDateColumn.HeaderText = Program.ResourceManager.GetString("CreatedDateHeaderText");

            m_ImportButton.Text = Program.ResourceManager.GetString("Import");
            m_CloseButton.Text = Program.ResourceManager.GetString("Close");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            m_BrowseButton.Text = Program.ResourceManager.GetString("Browse");
        }

        private void OnImportFormLoad(Object sender, EventArgs e)
        {
            // The form cannot be used without a loaded file, so cancelling the first file dialog
            // closes it at once.
            if (!LoadImportList())
            {
                Close();
            }
        }

        /// <summary>
        /// Shows the file dialog until a zip's manifest loads or the user cancels; returns false
        /// only on cancel, leaving the grid untouched, and true after binding a fresh table. Used
        /// at load and by Browse.
        /// </summary>
        private bool LoadImportList()
        {
            
            List<PanelSummary> panelsList = null;

            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = Program.ResourceManager.GetString("ImportFileSelectionTitle");
                openFileDialog.CheckFileExists = true;
                openFileDialog.Filter = "(*.zip)|*.zip";

                // Restored on cancel so m_ImportPath keeps matching the list already shown in the
                // grid.
                var previousPath = m_ImportPath;
                // Leaves only by cancel (return false) or a manifest that loads (break); after
                // either error below the dialog opens again.
                while (true)
                {
                    if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        m_ImportPath = previousPath;
                        return false;
                    }

                    m_ImportPath = openFileDialog.FileName;
                    try
                    {
                        // Only the manifest is read here; ImportPanels creates another importer on
                        // the same path to load the panels themselves.
                        panelsList = new PanelImporter(m_ImportPath, ApplicationDetails.ProductVersion).LoadManifest();
                        break;
                    }
                    catch (IncompatibleVersionException incompatibleException)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error(String.Format("'{0}' is not a compatible import file", m_ImportPath), incompatibleException);
                        }

                        // The message resource named by the exception is formatted with this
                        // application's version as {0} and the file's version as {1}.
                        ShowMessageBox(
                            String.Format(Program.ResourceManager.GetString(incompatibleException.MessageKey),
                                ApplicationDetails.ProductVersion,
                                incompatibleException.Version),
                            Program.ResourceManager.GetString("IncompatibleImportFileCaption"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error(String.Format("'{0}' is not a valid import file", m_ImportPath), ex);
                        }

                        // Any other failure while reading the manifest is reported with the file
                        // path and the user is asked for another file.
                        ShowMessageBox(String.Format(Program.ResourceManager.GetString("InvalidImportFileText"), m_ImportPath),
                                       Program.ResourceManager.GetString("InvalidImportFileCaption"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                    }
                }
            }
            // The resulting table must hold CreatedDate and UpdatedDate as DateTime values, since
            // the loop below casts them.
            var dataTable = DataTableUtility.ListToDataTable(panelsList);

            // For sorting
            dataTable.Columns.Add("IsSelected", typeof(bool));
            // Backs the hidden progress image column through its DataPropertyName, as IsSelected
            // backs the checkbox column.
            dataTable.Columns.Add("ProgressImage", typeof(Bitmap));
            foreach (DataRow row in dataTable.Rows)
            {
                // ToLocalTime treats a value of Unspecified kind as UTC and leaves one already of
                // Local kind unchanged.
                row["CreatedDate"] = ((DateTime)row["CreatedDate"]).ToLocalTime();
                row["UpdatedDate"] = ((DateTime)row["UpdatedDate"]).ToLocalTime();
                // Starting every row at false also keeps the (Boolean) cast in ImportPanels and
                // OnPanelsListCellValueChanged away from DBNull.
                row["IsSelected"] = false;
                // A 1x1 bitmap gives the cell an empty icon; a null value would make the image
                // cell draw its default missing-image glyph.
                row["ProgressImage"] = new Bitmap(1, 1);
            }
            // Marks the edits just made as the rows' original values instead of pending
            // modifications.
            dataTable.AcceptChanges();

            // Replacing the source drops all rows of any earlier file, including their checked
            // state.
            m_PanelsList.DataSource = dataTable;

            // Create the Checkbox header in the import column
            var chk = new DataGridViewCheckBoxHeaderCell();
            // A new checkbox header cell is installed on each load, and its click event is wired
            // to the handler that checks or clears every row.
            m_PanelsList.Columns["m_ToImportColumn"].HeaderCell = chk;
            m_PanelsList.Columns["m_ToImportColumn"].HeaderText = String.Empty;
            chk.OnCheckBoxClicked += OnPanelsListHeaderCellCheckBoxClicked;

            // Every new row starts unchecked, so the count and the Import button start from zero.
            m_CheckedRowsCount = 0;
            m_ImportButton.Enabled = false;

            // Stays hidden until OnImportButtonClick shows it for a run.
            m_ProgressColumn.Visible = false;

            return true;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing, including by Escape through the form's CancelButton, is refused while the
            // Cancel button is visible, which EnableUserInteraction(false) arranges for the whole
            // import.
            e.Cancel = m_CancelButton.Visible;
        }

        protected override void OnActivated(EventArgs e)
        {
            // Reassigns the animated status image each time the form is activated.
            m_PictureBox.Image = Properties.Resources.status_processing;

            base.OnActivated(e);
        }
        protected override void OnMove(EventArgs e)
        {
            // PointToScreen turns the picture box's client position into screen coordinates so it
            // can be compared with the working area of the screen holding it.
            var containingScreenBounds = Screen.FromControl(m_PictureBox).WorkingArea;
            var pictureBoxBounds = PointToScreen(m_PictureBox.Location);
            var pictureBoxSize = m_PictureBox.Size;

            // The box counts as inside only if all four edges fit; e.g. a 1x1 box whose screen X
            // is -3 fails the left test and sets the reload flag.
            if (containingScreenBounds.Left <= pictureBoxBounds.X &&
                pictureBoxBounds.X + pictureBoxSize.Width <= containingScreenBounds.Right &&
                containingScreenBounds.Top <= pictureBoxBounds.Y &&
                pictureBoxBounds.Y + pictureBoxSize.Height <= containingScreenBounds.Bottom)
            {
                // The image is reassigned once per return inside the working area, not on every
                // move.
                if (m_ReloadPictureBox)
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
        /// Sets every row's checkbox to the header's state and clears row selection; each
        /// assignment raises CellValueChanged, so OnPanelsListCellValueChanged updates the checked
        /// count for each row.
        /// </summary>
        private void OnPanelsListHeaderCellCheckBoxClicked(object sender, DataGridViewCheckBoxHeaderCellEventArgs e)
        {
            var selectedCount = m_PanelsList.SelectedRows.Count;
            if (selectedCount > 0)
            {
                // An edit is opened only when rows are selected and closed again after the loop
                // with EndEdit.
                m_PanelsList.BeginEdit(true);
            }
            foreach (DataGridViewRow row in m_PanelsList.Rows)
            {
                if (row.Selected)
                {
                    row.Selected = false;
                }
                row.Cells[e.ColumnIndex].Value = e.Checked;
            }

            if (selectedCount > 0)
            {
                m_PanelsList.EndEdit();
            }
        }

        private void OnPanelsListCellValueChanged(Object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes mean a header cell, which holds no row value to count.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DataGridViewCell cell = m_PanelsList.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // The import column is the only checkbox column, so any checkbox change here is a
                // change to the import selection.
                if (cell is DataGridViewCheckBoxCell)
                {
                    if ((Boolean)cell.Value)
                    {
                        // E.g. checking two rows gives 2; unchecking one leaves 1 and Import
                        // enabled; unchecking the other gives 0 and disables it.
                        m_CheckedRowsCount++;
                    }
                    else
                    {
                        m_CheckedRowsCount--;
                    }

                    m_ImportButton.Enabled = m_CheckedRowsCount > 0;
                }
            }
        }

        private void OnPanelsListCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox click at once so CellValueChanged fires on the click rather than
            // only when the cell loses focus.
            if (m_PanelsList.CurrentCell is DataGridViewCheckBoxCell)
            {
                m_PanelsList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        private void OnBrowseButtonClick(object sender, EventArgs e)
        {
            // If the user cancels, LoadImportList returns before touching the grid, so the current
            // list and path remain.
            LoadImportList();
        }

        private void OnCancelButtonClick(Object sender, EventArgs e)
        {
            // A null thread means no import is running, so no confirmation is asked.
            if (m_ImportThread != null)
            {
                DialogResult result = ShowMessageBox(Program.ResourceManager.GetString("CancelImportConfirmText"),
                                                      Program.ResourceManager.GetString("Confirm"),
                                                      MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Checked again because the worker's finally block may have cleared the field
                    // while the confirmation box was open.
                    if (m_ImportThread != null)
                    {
                        // The abort surfaces in ImportPanels as a ThreadAbortException, which it
                        // reports to the user as a cancelled import.
                        m_ImportThread.Abort();
                        m_ImportThread = null;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a passcode is needed, asks for it if so, then resets the row icons,
        /// locks the form and starts ImportPanels on a new thread.
        /// </summary>
        private void OnImportButtonClick(Object sender, EventArgs e)
        {

            String sSalt = string.Empty;
            string sHash = string.Empty;
            bool bSaltFound = false;
            bool bHashFound = false;
            bool bPasscodeProvided = false;
            bool bPasswordMatch = false;

            // Reopens the zip chosen earlier and walks its entries in order, looking for ones
            // named salt and hash in any letter case.
            ZipInputStream zipStream = new ZipInputStream(File.OpenRead(m_ImportPath));

            using (zipStream)
            {
                ZipEntry entry;
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    if (entry.Name.Equals("salt", StringComparison.InvariantCultureIgnoreCase))
                    {
                        bSaltFound = true;
                        // The buffer is sized from the entry's recorded size, and the bytes are
                        // decoded as text by a StreamReader over a memory copy.
                        byte[] data = new byte[entry.Size];
                        zipStream.Read(data, 0, data.Length);
                        MemoryStream ms = new MemoryStream();
                        ms.Write(data, 0, data.Length);
                        ms.Position = 0;
                        TextReader reader = new StreamReader(ms);
                        using (reader)
                        {
                            sSalt = reader.ReadToEnd();
                        }
                    }

                    // A later entry with the same name replaces the text read from an earlier one.
                    if (entry.Name.Equals("hash", StringComparison.InvariantCultureIgnoreCase))
                    {
                        bHashFound = true;
                        byte[] data = new byte[entry.Size];
                        zipStream.Read(data, 0, data.Length);
                        MemoryStream ms = new MemoryStream();
                        ms.Write(data, 0, data.Length);
                        ms.Position = 0;
                        TextReader reader = new StreamReader(ms);
                        using (reader)
                        {
                            sHash = reader.ReadToEnd();
                        }
                    }
                }
            }

            // A prompt is needed only when both entries exist; with one or none, bPasscodeProvided
            // stays false and the import starts without asking.
            if (bSaltFound == true)
            {
                if (bHashFound == true)
                {
                    bPasscodeProvided = true; //since both salt and hash are found --- need to prompt user for passcode

                }
            }

            if (bPasscodeProvided == true)
            {
                // The dialog is disposed when this block ends; PasswordMatch is read inside it,
                // before disposal.
                using (
                    m_ChangePasscodeForm = new ChangePasscodeFormImport(sSalt, sHash, 1))
                {
                    MethodInvoker method = delegate
                    {
                        if (m_ChangePasscodeForm.ShowDialog(this) == DialogResult.OK)
                        {
                            bPasswordMatch = m_ChangePasscodeForm.PasswordMatch;
                        }
                    };
                    // Called from the UI thread, Invoke runs the delegate synchronously, so
                    // bPasswordMatch is set before the check below.
                    Invoke(method);
                }
                // Also reached when the dialog is closed with any result other than OK, since
                // PasswordMatch is then never read.
                if (bPasswordMatch == false)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("ImportPasscodeError")),
                                       Program.ResourceManager.GetString("ImportFailedCaption"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                }
            }

            // Import runs when the passcode matched or when the file asked for none.
            if (bPasswordMatch == true || bPasscodeProvided == false)
            {
                foreach (DataGridViewRow row in m_PanelsList.Rows)
                {
                    // Clears the icons and tooltips left by a previous run in every row, checked
                    // or not.
                    row.Cells[m_ProgressColumn.Name].Value = new Bitmap(1, 1);
                    row.Cells[m_ProgressColumn.Name].ToolTipText = String.Empty;
                }

                m_ImportingRow = null;

                // Hides Close and Browse and shows Cancel before the thread starts, so OnClosing
                // blocks closing for the whole run.
                EnableUserInteraction(false);
                m_ProgressLabel.Text = String.Empty;

                m_ProgressColumn.Visible = true;
                // From here OnTimerTick copies the animation into whichever row m_ImportingRow
                // names.
                m_Timer.Enabled = true;

                m_ImportThread = new Thread(() => ImportPanels());
                m_ImportThread.Start();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Imports each checked row in grid order, counts successes and
        /// failures, and ends with a summary message; an abort from Cancel ends the loop and is
        /// reported by the outer catch.
        /// </summary>
        private void ImportPanels()
        {
            int successfulImport = 0;
            int failedImport = 0;

            // Captured by the StatusChanged handler below, so its messages name the panel being
            // loaded at that moment.
            var panelName = String.Empty;

            try
            {
                var panelImporter = new PanelImporter(m_ImportPath, ApplicationDetails.ProductVersion);

                // The event's Message is both written to the log and used as a resource key for
                // the text shown.
                panelImporter.StatusChanged += (sender, e) =>
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info(e.Message);
                    }

                    UpdateProgress(
                        String.Format("{0} ({1})",
                                      String.Format(Program.ResourceManager.GetString("StatusLoadingFromImportFile"),
                                                    panelName),
                                      Program.ResourceManager.GetString(e.Message)),
                        e.GetStatusColor());
                };
                // Rows are read directly from the worker thread in their current display order,
                // which EnableUserInteraction keeps fixed by turning off sorting.
                foreach (DataGridViewRow row in m_PanelsList.Rows)
                {
                    if ((Boolean)row.Cells[m_ToImportColumn.Name].Value)
                    {
                        var start = DateTime.Now;
                        panelName = row.Cells[m_NameColumn.Name].Value.ToString();
                        // Control properties are set only through Invoke from this thread.
                        Invoke((MethodInvoker)(() => m_PictureBox.Image = Properties.Resources.status_processing));
                        // The timer starts animating this row's progress cell.
                        m_ImportingRow = row;
                        try
                        {
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Loading panel '{0}' from import file", panelName);
                            }
                            UpdateProgress(String.Format(Program.ResourceManager.GetString("StatusLoadingFromImportFile"), panelName), Color.Black);
                            // The panel is found by the hidden PanelName column, not by the
                            // displayed configuration name.
                            MapSecurityPanel panel = panelImporter.LoadPanel(row.Cells[m_PanelNameColumn.Name].Value.ToString());

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Saving panel '{0}' to database", panelName);
                            }
                            UpdateProgress(String.Format(Program.ResourceManager.GetString("StatusSavingToDatabase"), panelName), Color.Black);
                            // The saved panel gets a configuration name no existing panel uses, as
                            // chosen by GenerateCopyName.
                            panel.PanelConfigurationName = GenerateCopyName(panel.PanelConfigurationName);

                            var importFilePanelImplVersion = new Version("1.22.0.99");
                            // Files whose recorded version is lower than this get SshKeySize set
                            // to OneZeroTwoFour; newer files keep the value they were loaded with.
                            if (panelImporter.ImportValmemexVersion < importFilePanelImplVersion)
                            {
                                panel.SshKeySize = SshKeySize.OneZeroTwoFour;
                            }

                            // The panel is committed in its own transaction first; each event is
                            // then saved in a separate session with a TimestampInterceptor and its
                            // own transaction.
                            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                            using (ITransaction transaction = session.BeginTransaction())
                            {
                                try
                                {
                                    // A fresh Guid on every import, so importing the same file
                                    // twice yields two panels with distinct Guids.
                                    panel.Guid = Guid.NewGuid();
                                    var daoFactory = new NHibernateDaoFactory();
                                    var panelDao = daoFactory.GetPanelDao();
                                    panelDao.SaveOrUpdate(session, panel);
                                    transaction.Commit();

                                    var panelEventdao = daoFactory.GetPanelEventDao();
                                    foreach (var panelEvent in panel.PanelEventList)
                                    {
                                        using (
                                            ISession eventSession =
                                                NHibernateSessionManager.Instance.GetNewSession(
                                                    new TimestampInterceptor()))
                                        using (var eventSessionTransaction = eventSession.BeginTransaction())
                                        {
                                            // Uses the Id assigned when the panel was saved above,
                                            // which is why events are written only after that
                                            // commit.
                                            panelEvent.PanelId = panel.Id;
                                            panelEventdao.SaveOrUpdate(eventSession, panelEvent);
                                            eventSessionTransaction.Commit();
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // If an event save fails after the panel commit, nothing is
                                    // rolled back: the panel stays saved, the exception is
                                    // rethrown and the row is marked failed.
                                    if (!transaction.WasCommitted) transaction.Rollback();
                                    throw;
                                }
                            }

                            // Cleared before the final icon is set, or the next timer tick would
                            // overwrite the green icon with the animation.
                            m_ImportingRow = null;
                            // The tooltip shows the elapsed TimeSpan for this row.
                            SetRowProgress(row, Properties.Resources.status_green, String.Format(Program.ResourceManager.GetString("ElapsedTimeToolTipText"), DateTime.Now - start));
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Successfully Imported Panel '{0}' from '{1}' [Elapsed Time: {2}]", panelName, m_ImportPath, (DateTime.Now - start));
                            }
                            UpdateProgress(
                                String.Format(
                                    Program.ResourceManager.GetString("StatusSuccessfullyRetrievedFromImportFile"),
                                    panelName,
                                    m_ImportPath),
                                Color.Black);

                            successfulImport++;
                            ActivityLogger.PanelImported(panel.PanelConfigurationName, panel.SerialNumber, panelName);
                        }
                        catch (Exception innerException)
                        {
                            // Cleared first for the same reason as on success, so the red icon
                            // stays.
                            m_ImportingRow = null;
                            // Set before the abort check, so an aborted row keeps the cancelled
                            // text; any other failure replaces it just below.
                            SetRowProgress(row, Properties.Resources.status_red, Program.ResourceManager.GetString("ImportCancelledText"));

                            // Rethrown so the abort skips the remaining rows and reaches the outer
                            // catch that reports cancellation.
                            if (innerException is ThreadAbortException)
                            {
                                // Re-raise the ThreadAbortException
                                throw;
                            }

                            if (innerException is CryptoHelperException)
                            {
                                // Crypto errors carry a resource key, so the tooltip shows
                                // localized text instead of the raw exception message.
                                SetRowProgress(row, Properties.Resources.status_red, Program.ResourceManager.GetString(
                                    ((CryptoHelperException)innerException).MessageKey));
                            }
                            else
                            {
                                SetRowProgress(row, Properties.Resources.status_red, innerException.Message);
                            }

                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error(String.Format("Error Importing Panel '{0}' from '{1}'", panelName, m_ImportPath), innerException);
                            }
                            UpdateProgress(
                                String.Format(
                                    Program.ResourceManager.GetString("StatusFailedToRetrieveFromImportFile"),
                                    panelName, m_ImportPath),
                                Color.Red);

                            failedImport++;
                        }
                        Application.DoEvents();
                    }
                }

                // Reached only if the loop finishes: stops the animation, restores the controls,
                // then picks the summary by the counts.
                Invoke((MethodInvoker)(() => m_Timer.Enabled = false));
                EnableUserInteraction(true);

                CloseMessageBoxes();
                var successMsg = String.Format(Program.ResourceManager.GetString("ImportCompletedText"), successfulImport);
                var failedMsg = String.Format(Program.ResourceManager.GetString("ImportFailedText"), failedImport);
                // E.g. 3 imported and 1 failed gives a combined information box; 0 and 2 gives an
                // error box; otherwise the success box, even when the count is 0.
                if (successfulImport > 0 && failedImport > 0)
                {
                    ShowMessageBox(String.Format("{0}\n{1}", successMsg, failedMsg),
                                   Program.ResourceManager.GetString("ImportCompletedCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Information);
                }
                else if (failedImport > 0)
                {
                    ShowMessageBox(failedMsg,
                                   Program.ResourceManager.GetString("ImportFailedCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                }
                else
                {
                    ShowMessageBox(successMsg,
                                   Program.ResourceManager.GetString("ImportCompletedCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Reached by the abort from Cancel or any exception outside the per-row catch; the
                // timer and controls are restored just as after a finished loop.
                Invoke((MethodInvoker)(() => m_Timer.Enabled = false));
                EnableUserInteraction(true);

                var sb = new StringBuilder();
                var title = String.Empty;
                var icon = MessageBoxIcon.None;
                if (ex is ThreadAbortException)
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("Import Cancelled");
                    }

                    sb.Append(Program.ResourceManager.GetString("ImportCancelledText"));
                    title = Program.ResourceManager.GetString("ImportCancelledCaption");
                    icon = MessageBoxIcon.Information;
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Import Failed", ex);
                    }
                    sb.Append(Program.ResourceManager.GetString("ImportFailedText"));
                    title = Program.ResourceManager.GetString("ImportFailedCaption");
                    icon = MessageBoxIcon.Error;
                }
                // E.g. an abort after two panels were saved shows the cancelled text, a blank
                // line, then the completed text with 2.
                if (successfulImport > 0)
                {
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    sb.AppendFormat(Program.ResourceManager.GetString("ImportCompletedText"), successfulImport);
                }

                ShowMessageBox(sb.ToString(),
                               title,
                               MessageBoxButtons.OK,
                               icon);
            }
            finally
            {
                // Clearing both lets OnCancelButtonClick see that no import runs and keeps the
                // timer from painting any row.
                m_ImportingRow = null;
                m_ImportThread = null;
            }
        }


        /// <summary>
        /// Queries saved summaries whose configuration name starts with sourceName and returns the
        /// first free name in the order the comments below give; with no such summaries, sourceName
        /// is returned as is. Opens its own session each call.
        /// </summary>
        private String GenerateCopyName(String sourceName)
        {
            string copyName = sourceName;

            List<PanelSummary> matches = new List<PanelSummary>();
            IPanelSummaryDao panelSummaryDao = new NHibernateDaoFactory().GetPanelSummaryDao();
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                matches = panelSummaryDao.GetByPanelConfigurationsNamesStartsWith(session, sourceName);
            }
            
            if (matches.Count > 0)
            {
                // The copy suffix is localized, so the names checked depend on the resource string
                // for Copy.
                string copyLabel = Program.ResourceManager.GetString("Copy");

                // if a match on sourceName is not found, use the sourceName
                if (!matches.Exists(ps => ps.PanelConfigurationName == sourceName))
                {
                    copyName = sourceName;
                }

                // else, if a match on "{sourceName} - Copy" is not found, use "{sourceName} - Copy"
                else if (!matches.Exists(ps => ps.PanelConfigurationName == string.Format("{0} - {1}", sourceName, copyLabel)))
                {
                    copyName = string.Format("{0} - {1}", sourceName, copyLabel);
                }

                // else, use "{sourceName} - Copy (n)", where n is the lowest unused positive integer, starting at 2
                // (sourceName - Copy (2) is used, as opposed to sourceName (Copy 2)",
                // because the first is interpreted as a single set
                // while the second is interpreted as 2 nested sets)
                else
                {
                    // E.g. with "Lab", "Lab - Copy" and "Lab - Copy (2)" saved, the loop moves
                    // past 2 and returns "Lab - Copy (3)".
                    string matchName = string.Format("{0} - {1}", sourceName, copyLabel);
                    int copyNumber = 2;
                    while (matches.Exists(ps => ps.PanelConfigurationName == string.Format("{0} ({1})", matchName, copyNumber)))
                    {
                        copyNumber++;
                    }
                    copyName = string.Format("{0} ({1})", matchName, copyNumber);
                }
            }

            return copyName;
        }

        /// <summary>
        /// Runs on the UI thread; assigns the picture box's current image to the importing row's
        /// progress cell and invalidates that cell so it repaints.
        /// </summary>
        private void OnTimerTick(Object sender, EventArgs e)
        {
            if (m_ImportingRow != null)
            {
                m_ImportingRow.Cells[m_ProgressColumn.Name].Value = m_PictureBox.Image;
                m_PanelsList.InvalidateCell(m_ImportingRow.Cells[m_ProgressColumn.Name]);
            }
        }

        /// <summary>
        /// Reruns itself on the UI thread when needed. Passing false locks the checkboxes, swaps
        /// Close and Browse for Cancel and the progress label, turns off column sorting and shows
        /// the wait cursor; true reverses all of it.
        /// </summary>
        private void EnableUserInteraction(bool enable)
        {
            if(InvokeRequired)
            {
                Invoke(new EnableUserInteractionHandler(EnableUserInteraction), new object[] { enable });
                return;
            }
            m_ImportButton.Enabled = enable;
            m_ToImportColumn.ReadOnly = !enable;

            m_CloseButton.Visible = enable;
            m_CancelButton.Visible = !enable;
            m_ProgressLabel.Visible = !enable;

            m_BrowseButton.Visible = enable;

            if (enable)
            {
                // Sorting is turned off during an import, so header clicks cannot reorder the rows
                // the worker is walking.
                m_NameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                m_SerialNumberColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                m_CreatedDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                m_UpdatedDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                Cursor = Cursors.Default;
            }
            else
            {
                m_NameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                m_SerialNumberColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                m_CreatedDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                m_UpdatedDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed, then shows the text in the given color on the
        /// progress label.
        /// </summary>
        private void UpdateProgress(String progress, Color color)
        {
            if(InvokeRequired)
            {
                Invoke(new UpdateProgressHandler(UpdateProgress), new object[] { progress, color });
                return;
            }
            m_ProgressLabel.Text = progress;
            m_ProgressLabel.ForeColor = color;
        }

        /// <summary>
        /// Invoke waits for the UI thread, so the icon and tooltip are set before the worker moves
        /// on.
        /// </summary>
        private void SetRowProgress(DataGridViewRow row, Image image, String toolTipText)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetRowProgress(row, image, toolTipText)));
                return;
            }
            row.Cells[m_ProgressColumn.Name].Value = image;
            row.Cells[m_ProgressColumn.Name].ToolTipText = toolTipText;
        }

        /// <summary>
        /// Disposes the component container, which holds the timer, before the base form's own
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
