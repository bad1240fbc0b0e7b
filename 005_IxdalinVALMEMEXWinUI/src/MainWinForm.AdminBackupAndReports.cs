/*
 * Holds the main form's administration and reporting actions. A lock timer keeps re-claiming the
 * edit lock on the open panel and locks the UI when that fails. The handlers open operator, role,
 * access, import and export dialogs, publish the panel's config files to a chosen folder, and back
 * up or restore the SQL Server database. The backup step puts a salted passcode hash beside each
 * backup in a .zip, and the restore step reads it back to check the passcode. Reports load panel
 * events through a fresh NHibernate session and show them in a non-modal report viewer.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Net.Sockets;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Deployment.Application;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;

using Syncfusion.Windows.Forms.Tools;

using log4net;

using NHibernate;

using Ixdalin.Utilities;
using Ixdalin.Utilities.Cryptography;

using Ixdalin.MAP.Core;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Protocol;

using Ixdalin.VALMEMEX.Reporting;


using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;

using Ixdalin.VALMEMEX.Win.UI.Properties;

using ICSharpCode.SharpZipLib.Zip;

namespace Ixdalin.VALMEMEX.Win.UI
{
    using Application = System.Windows.Forms.Application;
    public partial class MainWinForm : RibbonForm
    {
        #region Event Handlers

        /// <summary>
        /// On each tick, tries to take the edit lock on the open panel again; if the lock is still
        /// refused, it moves the UI into read-only mode once and tells the user who holds the lock.
        /// </summary>
        private void OnLockTimerTick(object sender, EventArgs e)
        {
            // No panel open ? then nothing to check
            if (ValmemexSession.CurrentPanel == null)
                return;
            // The timestamp is logged on each tick while a panel is open, so tick frequency can be
            // read from the log.
            if (m_Logger.IsInfoEnabled)
                m_Logger.InfoFormat("{0}: OnLockTimerTick", DateTime.Now);

            // Re try to get the edit lock
            PanelHelper.GetPanelLock(LockTypes.Relock);

            // Edit still forbidden ? 
            if (!ValmemexSession.CurrentPanel.IsEditable)
            {
                // The timer is turned off before any dialog or disconnect runs. WinForms timers
                // still tick inside a modal message loop, so without this the same warning could
                // stack up on each later tick.
                m_LockTimer.Enabled = false;
                // Both branches below fill this with a resource format string that takes the lock
                // holder and the holding operator's name as its two arguments.
                string errorMessage = string.Empty;
                if (m_Connection != null)
                {
                    // If connected, disconnect and show error
                    errorMessage = string.Format(Program.ResourceManager.GetString("RelockWhileConnectedErrorText"),
                        ValmemexSession.CurrentPanel.LockInfo.LockedBy,
                        ValmemexSession.CurrentPanel.LockInfo.LockedByOperator.Name);
                    // While connected, losing the lock also ends the panel connection.
                    DisconnectFromPanel(DisconnectTypes.Disconnect);
                }
                else
                {
                    // If not connected, show error and update ui
                    errorMessage = string.Format(Program.ResourceManager.GetString("RelockErrorText"),
                        ValmemexSession.CurrentPanel.LockInfo.LockedBy,
                        ValmemexSession.CurrentPanel.LockInfo.LockedByOperator.Name);
                    // Without a connection there is nothing to tear down, so only the controls for
                    // the selected property-grid object are redrawn to match the lost edit right.
                    RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                }

                // The context menu, property grid, save and connect buttons are all reset or
                // disabled in both branches, so no edit or connect path stays open without the
                // lock.
                m_PanelExplorerView.InitCurrentContextMenu();
                m_PropertyPageView.PropGrid.Enabled = false;
                m_SaveToolStripButton.Enabled = false;
                m_ConnectToolStripButton.Enabled = false;
                // The warning is shown last, after the UI is already locked, so the form is
                // consistent while the modal box is open.
                ShowMessageBox(errorMessage, Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Passes the logged-in operator to the dialog before showing it modally; the using block
        /// disposes the form when it closes.
        /// </summary>
        private void OnManageOperatorsToolStripButtonClick(object sender, EventArgs e)
        {
            using (ManageOperatorsForm manageOperatorsForm = new ManageOperatorsForm())
            {
                manageOperatorsForm.OperatorLoggedIn = this.operatorLoggedIn;
                manageOperatorsForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the role management dialog modally and disposes it when it closes.
        /// </summary>
        private void OnManageRolesToolStripButtonClick(object sender, EventArgs e)
        {
            using (ManageRolesForm manageRolesForm = new ManageRolesForm())
            {
                manageRolesForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the operator-to-role assignment dialog modally and disposes it when it closes.
        /// </summary>
        private void OnManageAccessControlToolStripButtonClick(object sender, EventArgs e)
        {
            using (ManageOperatorRolesForm manageOperatorRolesForm = new ManageOperatorRolesForm())
            {
                manageOperatorRolesForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Writes the current panel's configuration files into a folder the user picks. Existing
        /// files there are deleted or confirmed for overwrite first, and any failure is logged and
        /// reported in a message box.
        /// </summary>
        private void OnPublishButtonClick(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog browserDialog = new FolderBrowserDialog())
                {
                    browserDialog.Description = Program.ResourceManager.GetString("PublishToDirectoryPrompt");
                    browserDialog.ShowNewFolderButton = true;
                    if (browserDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The picked folder is used as is. Nothing is written if the dialog is
                        // cancelled.
                        string outputPath = browserDialog.SelectedPath;
                        //Get already PublishedFiles FingerPrint
                        if (ValmemexSession.Connected)
                        {
                            string fingerPrint_OfExistFile = string.Empty;                            
                            // While connected, the MD5 fingerprint read from the panel connection
                            // is stored on the current panel before that panel object goes to the
                            // config writers below.
                            fingerPrint_OfExistFile = m_Connection.GetFingerPrint_MD5();
                            //Update current FingerPrint
                            ValmemexSession.CurrentPanel.FingerPrint_MD5 = fingerPrint_OfExistFile;
                        }
                        // Directory.GetFiles lists only the top level of the folder, so both the
                        // delete and the overwrite check ignore subfolders.
                        string[] filesInPath = Directory.GetFiles(outputPath);

                        // With this developer override on, every top-level file in the folder is
                        // deleted without a prompt, including files that publishing does not
                        // produce.
                        if (Program.DeveloperOverrides.DeleteFilesBeforePublishing)
                        {
                            foreach (string file in filesInPath)
                            {
                                File.Delete(file);
                            }
                        }
                        else
                        {
                            foreach (string file in filesInPath)
                            {
                                // Each existing file is compared, ignoring case, with the full
                                // path of each of the nine config outputs. For example, a file
                                // whose path differs from one of those outputs only by letter case
                                // still counts as a match.
                                if (file.Equals(Path.Combine(outputPath, PanelCfgManager.OutputFile), StringComparison.InvariantCultureIgnoreCase) ||
                                    file.Equals(Path.Combine(outputPath, MHFCfgManager.OutputFile), StringComparison.InvariantCultureIgnoreCase) ||
                                    file.Equals(Path.Combine(outputPath, CoreCfgManager.OutputFile), StringComparison.InvariantCultureIgnoreCase) ||
                                    file.Equals(Path.Combine(outputPath, LDCfgManager.OutputFile), StringComparison.InvariantCultureIgnoreCase) ||
                                    file.Equals(Path.Combine(outputPath, AreaCfgManager.OutputFile), StringComparison.InvariantCultureIgnoreCase) ||
                                    file.Equals(Path.Combine(outputPath, ValmemexCfgManager.OutputFile), StringComparison.InvariantCultureIgnoreCase) ||
                                    file.Equals(Path.Combine(outputPath, UserCfgManager.OutputFile), StringComparison.InvariantCultureIgnoreCase) ||
                                    file.Equals(Path.Combine(outputPath, CompactConfigManager.OutputFile), StringComparison.InvariantCultureIgnoreCase) ||
                                    file.Equals(Path.Combine(outputPath, OIIConfigManager.OutputFile), StringComparison.InvariantCultureIgnoreCase)
                                    )
                                {
                                    // Answering No cancels the whole publish before the wait
                                    // cursor is set, so nothing needs resetting.
                                    if (DialogResult.No == ShowMessageBox(string.Format(Program.ResourceManager.GetString("OverwritePublishedFilesPrompt OUTPUT_FOLDER"), outputPath),
                                                                 Program.ResourceManager.GetString("OverwritePublishedFilesCaption"),
                                                                 MessageBoxButtons.YesNo,
                                                                 MessageBoxIcon.Question,
                                                                 MessageBoxDefaultButton.Button1))
                                        return;
                                    // After the first match and a Yes, the loop stops, so the user
                                    // is asked at most once however many outputs already exist.
                                    break;
                                }
                            }
                        }
                        // The wait cursor is reset on the success path and in both catch blocks.
                        this.Cursor = Cursors.WaitCursor;
                    
                        ConfigManager manager = new ConfigManager();
                        // The handler only logs the conversion error and shows a warning. It does
                        // not rethrow, so this event alone does not reach the catch blocks below.
                        manager.CaldelioConvertToBinError += (sender2, ex) =>
                        {
                            // CALDELIO Gateway configuration could not be converted to binary. Show warning for user.
                            if (m_Logger.IsErrorEnabled)
                                m_Logger.Error("Error converting CALDELIO Gateway configuration to binary", ex);
                            ShowMessageBox(Program.ResourceManager.GetString("ConversionToBinErrorText"), Program.ResourceManager.GetString("ConversionErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        };
                        // Writes the main set of config files for the current panel into the
                        // output folder, using the behavior profile and the panel's LPR file paths
                        // from StaticConfigFileHelper and the product version.
                        manager.WriteConfigFiles(ValmemexSession.CurrentPanel, outputPath, StaticConfigFileHelper.BehaviorProfileFilePath(), StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel), string.Empty, string.Empty, string.Empty, string.Empty, true, ApplicationDetails.ProductVersion);
                        // The OII config files are written after the main set, to the same folder
                        // and with the same product version.
                        manager.WriteConfigFilesForOII(ValmemexSession.CurrentPanel, outputPath, ApplicationDetails.ProductVersion);
                       
                        // The completion message is shown only if both writers return without
                        // throwing.
                        this.Cursor = Cursors.Default;
                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("PublishFilesComplete OUTPUT_FOLDER"), outputPath),
                                       Program.ResourceManager.GetString("PublishFilesCompleteCaption"),
                                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                // A missing input file gets its own message naming that file, and this handler is
                // placed before the general catch so it takes that case first.
                this.Cursor = Cursors.Default;
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("Publish Failed", fileNotFoundException);

                ShowMessageBox(string.Format(Program.ResourceManager.GetString("PublishFilesFailed MISSING_FILE"), fileNotFoundException.FileName),
                               Program.ResourceManager.GetString("PublishFilesFailedCaption"),
                               MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                // Any other failure shows the raw exception message under the publish-failed
                // caption.
                this.Cursor = Cursors.Default;
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("Publish Failed", ex);

                ShowMessageBox(ex.Message,
                               Program.ResourceManager.GetString("PublishFilesFailedCaption"),
                               MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Export needs the behavior profile file. If it is absent, an error naming the expected
        /// path is shown instead of the export dialog.
        /// </summary>
        private void OnExportToolStripButtonClick(object sender, EventArgs e)
        {
            if (StaticConfigFileHelper.BehaviorProfileExists())
            {
                using (ExportForm exportForm = new ExportForm())
                {
                    exportForm.ShowDialog(this);
                }
            }
            else
            {
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("MainForm.ExportMissingBehaviorProfileErrorText FILENAME"), StaticConfigFileHelper.BehaviorProfileFilePath()),
                               Program.ResourceManager.GetString("MainForm.ExportMissingBehaviorProfileErrorCaption"),
                               MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Opens the import dialog modally and disposes it when it closes.
        /// </summary>
        private void OnImportToolStripButtonClick(object sender, EventArgs e)
        {
            using (ImportForm importForm = new ImportForm())
            {
                importForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Backs up the database to a timestamped .bak in the configured backup folder, then writes
        /// a companion .zip that carries a salted hash of a passcode the user enters.
        /// </summary>
        private void OnBackupDatabaseToolStripButtonClick(object sender, EventArgs e)
        {            
            // The wait cursor is reset after the catch, so it is restored whether the backup
            // succeeds, fails or is cancelled.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                #region : Database Backup process
                    // THIS CODE CAN ONLY BE EXECUTED AS A USER THAT IS CONFIGURED AS SYSADMIN ON THE SQL 
                    // SERVER. SQL SERVER IS CONFIGURED DURING SOFTWARE INSTALLATION TO ALLOW 'WINDOWS 
                    // AUTHENTICATION' SECURITY, I.E. THE OPERATING SYSTEM USER LOGIN.

                    if (m_Logger.IsInfoEnabled) m_Logger.Info("Attempting to backup database");

                    // The database manager is built from the application connection string, and
                    // its DatabaseName starts the backup file name.
                    DatabaseManager dbManager = new DatabaseManager(DatabaseManager.GetConnectionString());

                    // These two are filled only after the passcode is given: one holds the bare
                    // .zip name and the other the .zip full path.
                    string zipFileName = string.Empty;
                    string encryptedFileName = string.Empty;

                    // The passcode stays empty if the dialog is cancelled, and the guard below
                    // then skips the backup without any message.
                    string passcode = string.Empty;
                    // Invoke runs the delegate synchronously, so the passcode is set before the
                    // check that follows. The form field is assigned inside the using, so it
                    // points to a disposed form afterwards.
                    MethodInvoker methodInvoker = delegate
                      {
                          using (m_ChangePasscodeForm_Backup = new ChangePasscodeFormExport(2))
                          {
                              if (m_ChangePasscodeForm_Backup.ShowDialog(this) == DialogResult.OK)
                                  passcode = m_ChangePasscodeForm_Backup.NewPasscode;
                          }
                      };
                    // Called from a button click, this already runs on the UI thread, so Invoke
                    // runs the dialog in place.
                    this.Invoke(methodInvoker);

                    if (!string.IsNullOrEmpty(passcode))
                    {
                        // This handler receives the finished zip path with the hash and salt once
                        // the backup file exists.
                        DatabaseBackupHandler dbbackUphandler = new DatabaseBackupHandler();

                        // A fresh salt is made for each backup, and the hash is taken over the
                        // passcode followed by the salt. The restore step reads back both values
                        // as text entries named salt and hash.
                        string salt = CryptoHelper.GenerateSalt();
                        string encrptPasscode = CryptoHelper.GenerateHash(passcode + salt);

                        // CreateDirectory does nothing if the folder exists, so the backup never
                        // fails on a missing folder.
                        string folder = Settings.Default.BackupFolder;
                        Directory.CreateDirectory(folder);
                        // The name follows
                        // "{database}_{appVersion}({revision})_{yyyy-MM-dd_HH-mm-ss}.bak". The
                        // restore step reads the three characters after the first '(' as the
                        // revision, so this layout must stay in step with it.
                        string file = string.Format("{0}_{1}({2})_{3:yyyy-MM-dd_HH-mm-ss}.bak", dbManager.DatabaseName, ValmemexSession.ApplicationVersion, ValmemexSession.DatabaseRevision, DateTime.Now);
                        // The success message is shown as soon as the .bak is written, before the
                        // passcode .zip is created.
                        dbManager.Backup(Path.Combine(folder, file));
                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("BackupSuccessfulText"), folder, file), Program.ResourceManager.GetString("BackupSuccessCaption"),
                                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                        //Build zip file name
                        encryptedFileName = file.Substring(0, file.Length - 4) + ".zip";
                        // The .zip keeps the .bak name with its last four characters swapped for
                        // ".zip". For example, "Db_1.0(150)_x.bak" becomes "Db_1.0(150)_x.zip",
                        // the sibling path the restore step looks for.
                        zipFileName = Path.Combine(folder, encryptedFileName);

                        //Zip bak file and password file
                        dbbackUphandler.Flush(zipFileName, encrptPasscode, salt);

                        // zipFileName was just set from Path.Combine, so this throw is not reached
                        // on this path.
                        if (string.IsNullOrEmpty(zipFileName))
                            throw new ApplicationException("This function call can only be made when a PanelExporter instance is created with a non-empty constructor!");
                    }
                #endregion
                }
            catch (Exception ex)
            {
                // Any failure in directory creation, backup or zipping is logged and shown with
                // the exception message.
                if (m_Logger.IsErrorEnabled) m_Logger.Error("Error backing up database", ex);

                ShowMessageBox(string.Format(Program.ResourceManager.GetString("BackupFailedText"), ex.Message), Program.ResourceManager.GetString("BackupFailedCaption"),
                               MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Restores the database from a chosen .bak after an optional passcode check, migrates it
        /// to the current schema, and then restarts the application.
        /// </summary>
        private void OnRestoreDatabaseToolStripButtonClick(object sender, EventArgs e)
        {
            // A restore is refused while a panel is open, so the open panel's session and lock are
            // not left pointing at a replaced database.
            if (ValmemexSession.CurrentPanel != null)
            {
                ShowMessageBox(Program.ResourceManager.GetString("ClosePanelBeforeRestoreDatabaseText"),
                               Program.ResourceManager.GetString("ClosePanelBeforeRestoreDatabaseCaption"),
                               MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // Returns before the warning prompt, so nothing about the database changes.
                return;
            }

            // The default button is No (Button2), so pressing Enter on the warning does not start
            // a restore.
            if (ShowMessageBox(Program.ResourceManager.GetString("RestoreDatabaseWarningText"), Program.ResourceManager.GetString("RestoreDatabaseWarningCaption"),
                               MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // THIS CODE CAN ONLY BE EXECUTED AS A USER THAT IS CONFIGURED AS SYSADMIN ON THE SQL 
                // SERVER. SQL SERVER IS CONFIGURED DURING SOFTWARE INSTALLATION TO ALLOW 'WINDOWS 
                // AUTHENTICATION' SECURITY, I.E. THE OPERATING SYSTEM USER LOGIN.
                using (OpenFileDialog fileOpenDialog = new OpenFileDialog())
                {
                    // The file dialog opens in the same folder the backup step writes to.
                    fileOpenDialog.InitialDirectory = Settings.Default.BackupFolder;
                    fileOpenDialog.Filter = @"(*.bak)|*.bak";
                    fileOpenDialog.Title = Program.ResourceManager.GetString("RestoreFileDialogDescription");

                    // After any file is chosen, the method ends by closing the form and restarting
                    // the application, even if the passcode check fails or the restore itself
                    // fails.
                    if (fileOpenDialog.ShowDialog() == DialogResult.OK)
                    {
                        _ = fileOpenDialog.InitialDirectory;
                        // This local is later repointed to the sibling .zip, so the restore and
                        // its log messages read the .bak path from fileOpenDialog.FileName
                        // instead.
                        string fileName = fileOpenDialog.FileName;
                        string salt = string.Empty;
                        string hash = string.Empty;
                        bool isEncrypted = false;
                        // pwdMatch stays false unless the passcode dialog reports a match, and
                        // only that or an unencrypted backup lets the restore run.
                        bool pwdMatch = false;

                        string fileVersion = string.Empty;
                        // The three characters after the first '(' in the file name are read as
                        // the database revision, matching the
                        // "{name}_{version}({revision})_{timestamp}.bak" name the backup step
                        // builds; only the file name itself is searched, not the folder path.
                        string backupName = Path.GetFileName(fileName);
                        // IndexOf returns -1 when there is no '(', so revisionStart becomes 0 and
                        // the guard below yields an empty version. For example,
                        // "Db_1.0(143)_x.bak" gives revisionStart 7 and the text "143".
                        int revisionStart = backupName.IndexOf('(') + 1;
                        int revision;
                        // The length check stops Substring from throwing when fewer than three
                        // characters follow the '('. An empty version then fails TryParse and is
                        // treated as encrypted.
                        fileVersion = (revisionStart > 0 && backupName.Length >= revisionStart + 3) ? backupName.Substring(revisionStart, 3) : string.Empty;
                        // Backups from revision 144 onward, or whose revision cannot be read, are
                        // treated as passcode protected, so a sibling .zip holding the salt and
                        // hash must be found beside the .bak before the restore can go ahead.
                        if (!int.TryParse(fileVersion, out revision) || revision >= 144)
                        {
                            // Worked cases: "143" parses to 143, which is below 144, so the backup
                            // is plain; "150" or unreadable text such as "1.2" sets this flag.
                            isEncrypted = true;
                        }
                        // Try Opening password file
                        if (isEncrypted)
                        {
                            // The .zip path is derived the same way the backup step builds it: the
                            // last four characters of the .bak path are replaced with ".zip".
                            fileName = fileName.Substring(0, fileName.Length - 4) + ".zip";
                            // If the .zip is missing, salt and hash stay empty and the branch
                            // after the passcode check reports a passcode error.
                            if (File.Exists(fileName))
                            {
                                // Every entry is visited, and entries named salt or hash (any
                                // letter case) are read, so the order of entries in the archive
                                // does not matter.
                                using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(fileName)))
                                {
                                    ZipEntry theEntry = null;
                                    while ((theEntry = zipInputStream.GetNextEntry()) != null)
                                    {
                                        // Read Salt
                                        if (theEntry.Name.Equals("salt", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            // The buffer is sized from the entry's recorded Size,
                                            // and the bytes are then read back as text through a
                                            // StreamReader.
                                            byte[] byteArraySlat = new byte[theEntry.Size];
                                            _ = zipInputStream.Read(byteArraySlat, 0, (int)byteArraySlat.Length);

                                            // The bytes are copied into a memory stream and
                                            // rewound, so the StreamReader reads the whole salt
                                            // from the start.
                                            MemoryStream memoryStreamSalt = new MemoryStream();
                                            memoryStreamSalt.Write(byteArraySlat, 0, (int)byteArraySlat.Length);
                                            memoryStreamSalt.Position = 0;

                                            using (var streamReader = new StreamReader(memoryStreamSalt))
                                            {
                                                salt = streamReader.ReadToEnd();
                                            }
                                        }

                                        //Read Hash
                                        if (theEntry.Name.Equals("hash", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            // The hash entry is read the same way as the salt,
                                            // into a buffer sized from the entry's recorded Size.
                                            byte[] byteArrayHash = new byte[theEntry.Size];
                                            _ = zipInputStream.Read(byteArrayHash, 0, (int)byteArrayHash.Length);

                                            MemoryStream memoryStreamHash = new MemoryStream();
                                            memoryStreamHash.Write(byteArrayHash, 0, (int)byteArrayHash.Length);
                                            memoryStreamHash.Position = 0;

                                            using (var streamReader = new StreamReader(memoryStreamHash))
                                            {
                                                hash = streamReader.ReadToEnd();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The passcode dialog is shown only when both values were found, and it is
                        // built from the stored salt and hash to compare the passcode the user
                        // enters.
                        if (isEncrypted && !string.IsNullOrEmpty(salt) && !string.IsNullOrEmpty(hash))
                        {
                            // Cancelling the dialog leaves pwdMatch false, which is treated the
                            // same as a wrong passcode.
                            MethodInvoker methodInvoker = delegate
                              {
                                  using (m_ChangePasscodeForm_Restore = new ChangePasscodeFormImport(salt, hash, 2))
                                  {
                                      if (m_ChangePasscodeForm_Restore.ShowDialog(this) == DialogResult.OK)
                                          pwdMatch = m_ChangePasscodeForm_Restore.PasswordMatch;
                                  }
                              };
                            // Invoke runs synchronously on the UI thread, so pwdMatch is set
                            // before the check that follows.
                            this.Invoke(methodInvoker);

                            // A mismatch is logged and reported, and the restore below is skipped
                            // because pwdMatch is false.
                            if (!pwdMatch)
                            {
                                if (m_Logger.IsErrorEnabled)
                                    m_Logger.Error("Restore Failed:Password did not match");

                                ShowMessageBox(string.Format(Program.ResourceManager.GetString("RestorePasscodeError")), Program.ResourceManager.GetString("RestoreFailedCaption"),
                                     MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                            }
                        }
                        // Some cases file belongs to versions >= 144 but .zip is missing then decrpt operation won't be possible so if encrypted need to show error message
                        else if (isEncrypted)
                        {
                            // Inside this branch, one of the two values is always empty, so this
                            // check always holds. A missing .zip or a .zip without salt or hash
                            // entries ends here.
                            if (string.IsNullOrEmpty(salt) || string.IsNullOrEmpty(hash))
                            {
                                if (m_Logger.IsErrorEnabled)
                                    m_Logger.Error("Restore Failed:Did not find salt or hash data");

                                ShowMessageBox(string.Format(Program.ResourceManager.GetString("RestorePasscodeError")), Program.ResourceManager.GetString("RestoreFailedCaption"),
                                     MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                            }
                        }
                        // The restore runs only for a backup below revision 144 or after a
                        // confirmed passcode.
                        if (pwdMatch || !isEncrypted)
                        {

                            try
                            {                                
                                // The cursor is reset only after the restore attempt, just before
                                // the application restarts.
                                this.Cursor = Cursors.WaitCursor;
                                // The recent-panel list is emptied and redrawn so that no entries
                                // from the old database stay visible.
                                m_RecentPanels = new List<KeyValuePair<int, string>>();
                                RefreshRecentPanelList();

                                // This uses the same connection string as the backup step.
                                DatabaseManager dbManager = new DatabaseManager(DatabaseManager.GetConnectionString());

                                if (m_Logger.IsInfoEnabled)
                                    m_Logger.InfoFormat("Restoring database from file '{0}'", fileOpenDialog.FileName);

                                //To check the database name from file before restoring it
                                if (!dbManager.CheckDatabaseNameForRestoral(fileOpenDialog.FileName))
                                {
                                    ShowMessageBox(Program.ResourceManager.GetString("RestoreDatabaseFailedText"),
                                        Program.ResourceManager.GetString("RestoreFailedCaption"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    // The path goes through string.Format with "{0}", which leaves
                                    // it unchanged.
                                    dbManager.Restore(string.Format(@"{0}", fileOpenDialog.FileName));

                                    if (m_Logger.IsInfoEnabled)
                                        m_Logger.InfoFormat("Check database connection");
                                    // Check the connection to the restored database
                                    PanelSession.Instance.GetSession();
                                    // A session is opened, tested and closed on the restored
                                    // database before migration starts.
                                    PanelSession.Instance.CanConnect();
                                    PanelSession.Instance.Close();

                                    // Because the counter is compared before it is incremented,
                                    // the loop makes up to five attempts, logged as 1 through 5.
                                    // For example, it checks 0<=4, then 1, 2, 3 and 4, and stops
                                    // on 5<=4.
                                    const int maximumNumberOfRetries = 4;
                                    int currentRetry = 0;
                                    bool wasSuccessful = false;
                                    // This starts as a plain Exception, so reading Message after
                                    // five failures never hits a null.
                                    Exception lastMigratorException = new Exception();

                                    while (!wasSuccessful && (currentRetry++ <= maximumNumberOfRetries))
                                    {
                                        try
                                        {
                                            if (m_Logger.IsInfoEnabled)
                                                m_Logger.InfoFormat("Migrating database; attempt {0}", currentRetry);

                                            // The migration result is saved in ApplicationDetails,
                                            // and the session version and revision are updated
                                            // from it right away.
                                            ApplicationDetails.DatabaseMigrationInfo = Program.MigrateDatabase();
                                            ValmemexSession.ApplicationVersion = ApplicationDetails.ProductVersion;
                                            ValmemexSession.DatabaseRevision = ApplicationDetails.DatabaseVersion;

                                            // An unsuccessful migration that does not throw shows
                                            // an error in the toaster and is logged as activity,
                                            // but it still counts as done and is not retried.
                                            if (!ApplicationDetails.DatabaseMigrationInfo.Success)
                                            {
                                                m_ToasterApplicationLabel.Text = ApplicationDetails.ProductName;
                                                m_ToasterInfoMessage.Text = string.Format(Program.ResourceManager.GetString("DatabaseMigrationErrorText"),
                                                        ApplicationDetails.DatabaseMigrationInfo.BeforeMigrationVersion, ApplicationDetails.DatabaseMigrationInfo.AfterMigrationVersion);
                                                m_SplashPanel.ShowSplash();

                                                ActivityLogger.DatabaseMigration(ApplicationDetails.DatabaseMigrationInfo.BeforeMigrationVersion, ApplicationDetails.DatabaseMigrationInfo.AfterMigrationVersion);
                                            }
                                            else if (ApplicationDetails.DatabaseMigrationInfo.DatabaseWasMigrated)
                                            {
                                                m_ToasterApplicationLabel.Text = ApplicationDetails.ProductName;
                                                m_ToasterInfoMessage.Text = string.Format(Program.ResourceManager.GetString("DatabaseMigrationSuccessText"),
                                                        ApplicationDetails.DatabaseMigrationInfo.BeforeMigrationVersion, ApplicationDetails.DatabaseMigrationInfo.AfterMigrationVersion);
                                                m_SplashPanel.ShowSplash();

                                                ActivityLogger.DatabaseMigration(ApplicationDetails.DatabaseMigrationInfo.BeforeMigrationVersion, ApplicationDetails.DatabaseMigrationInfo.AfterMigrationVersion);
                                            }

                                            // Only an exception thrown in this try leads to
                                            // another attempt.
                                            wasSuccessful = true;
                                            ShowMessageBox(string.Format(Program.ResourceManager.GetString("RestoreSuccessfulText"), fileOpenDialog.FileName),
                                                       Program.ResourceManager.GetString("RestoreSuccessfulCaption"),
                                                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Each failure replaces the saved exception, so the
                                            // final message shows the last attempt's error.
                                            lastMigratorException = ex;
                                            if (m_Logger.IsWarnEnabled)
                                                m_Logger.WarnFormat("Error migrating database after restore: {0}", ex.Message);
                                        }
                                    }

                                    // The failure box is shown only after all five attempts have
                                    // thrown.
                                    if (!wasSuccessful)
                                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("MigrationFailedAfterRestoreText"), lastMigratorException.Message),
                                            Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures in the name check, the restore or the first connection
                                // test end up here, with the .bak path in the log.
                                if (m_Logger.IsErrorEnabled)
                                    m_Logger.Error(string.Format("Error restoring database from file: {0}", fileOpenDialog.FileName), ex);
                                ShowMessageBox(string.Format(Program.ResourceManager.GetString("RestoreFailedText"), ex.Message), Program.ResourceManager.GetString("RestoreFailedCaption"),
                                               MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            finally
                            {
                                // The session is opened, tested and closed again whatever
                                // happened, before the form closes.
                                PanelSession.Instance.GetSession();
                                PanelSession.Instance.CanConnect();
                                PanelSession.Instance.Close();
                            }
                        }
                            // Closing the form and calling Application.Restart start the
                            // application again, so it reconnects to the database in its new
                            // state.
                            this.Close();
                            this.Cursor = Cursors.Default;
                            Application.Restart();
                        
                      }
                }
            }
        }

        /// <summary>
        /// Shows the full event history report for the open panel.
        /// </summary>
        private void OnPanelHistoryReportToolStripButtonClick(object sender, EventArgs e)
        {
            this.ShowPanelHistoryReport();
        }

        /// <summary>
        /// Shows the IPC event history report for the open panel.
        /// </summary>
        private void OnIPCPanelHistoryReportToolStripButtonClick(object sender, EventArgs e)
        {
            this.ShowIPCHistoryReport();
        }

        /// <summary>
        /// Shows the event history report for all panels.
        /// </summary>
        private void OnAllPanelHistoryReportToolStripButtonClick(object sender, EventArgs e)
        {
            this.ShowAllPanelHistoryReport();
        }

        /// <summary>
        /// Shows the activity events report.
        /// </summary>
        private void OnActivityReportToolStripButtonClick(object sender, EventArgs e)
        {
            this.ShowActivityEventsReport();
        }

        /// <summary>
        /// The selection dialog gets the open panel. On OK, a Summary choice gives the summary
        /// report, and any other report type gives the details report for the same selected
        /// objects.
        /// </summary>
        private void OnCustomReportToolStripButtonClick(object sender, EventArgs e)
        {
            using (ReportSelectionForm reportSelForm = new ReportSelectionForm())
            {
                reportSelForm.Panel = ValmemexSession.CurrentPanel;
                if (reportSelForm.ShowDialog(this) == DialogResult.OK)
                {
                    if (reportSelForm.ReportType == ReportSelectionForm.ReportTypes.Summary)
                        this.ShowPanelSummaryReport(reportSelForm.ReportObjects);
                    else
                        this.ShowPanelDetailsReport(reportSelForm.ReportObjects);
                }
            }
        }

        /// <summary>
        /// Shows the smartkey user summary for the areas picked in the dialog; cancelling shows
        /// nothing.
        /// </summary>
        private void OnSmartkeyUsersReportToolStripButtonClick(object sender, EventArgs e)
        {
            using (SmartkeyUserAreasSelectionForm smartkeyUserAreasSelForm = new SmartkeyUserAreasSelectionForm())
            {
                smartkeyUserAreasSelForm.Panel = ValmemexSession.CurrentPanel;
                if (smartkeyUserAreasSelForm.ShowDialog(this) == DialogResult.OK)
                    this.ShowSmartkeyUserSummaryReport(smartkeyUserAreasSelForm.SelectedAreas);
            }
        }
        #endregion Event Handlers

        #region Private Functions

        /// <summary>
        /// Builds a non-modal report viewer over every stored event of the open panel in ascending
        /// event-id order. This needs a current panel, because its Id is read.
        /// </summary>
        private void ShowPanelHistoryReport()
        {
            this.Cursor = Cursors.WaitCursor;

            // The viewer is shown with Show, not ShowDialog, and is not disposed here, so it lives
            // on after this method returns.
            ReportViewerForm reportViewerForm = new ReportViewerForm();
            // Apply the application's browsable level
            reportViewerForm.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
            // Select specific panel and set report properties
            reportViewerForm.Panel = ValmemexSession.CurrentPanel;
            // The report file name is set before SetReportViewer is called, and the display name
            // after it.
            reportViewerForm.ReportFileName = "PanelHistory.rpt";
            reportViewerForm.SetReportViewer(string.Empty);
            reportViewerForm.ReportName = Program.ResourceManager.GetString("PanelHistoryReportName");
            
            // Fetch panel events from database
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                // The DAO is given -1 as the event id to start after. The session is disposed once
                // the data source is set, so the report works from the loaded list.
                List<PanelEvent> panelEventList = (new NHibernateDaoFactory()).GetPanelEventDao().GetOnePanelsAllEventsAfterPanelEventId(session, ValmemexSession.CurrentPanel.Id, -1);
                // A null result skips the sort and is passed to the viewer as is.
                if (panelEventList != null)
                    panelEventList.Sort(new GenericComparer<PanelEvent>("EventId", GenericComparer<PanelEvent>.SortOrder.Ascending));
                // GenericComparer picks the EventId property by name, so renaming that property
                // would affect this sort.
                reportViewerForm.SetDataSource(panelEventList);
            }

            // Set sub-report display options
            reportViewerForm.DisplayGroupTree = false;

            // The owner is set to the main form, and the wait cursor is reset as soon as the
            // viewer opens.
            reportViewerForm.Show(this);
            this.Cursor = Cursors.Default;
        }
       
        /// <summary>
        /// Works like the panel history report, but loads only the open panel's IPC events and uses
        /// the IPC report file and name.
        /// </summary>
        private void ShowIPCHistoryReport()
        {
            this.Cursor = Cursors.WaitCursor;

            ReportViewerForm reportViewerForm = new ReportViewerForm();
            // Apply the application's browsable level
            reportViewerForm.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
            // Select specific panel and set report properties
            reportViewerForm.Panel = ValmemexSession.CurrentPanel;
            reportViewerForm.ReportFileName = "IPCPanelHistory.rpt";
            reportViewerForm.SetReportViewer(string.Empty);
            reportViewerForm.ReportName = Program.ResourceManager.GetString("IPCPanelHistoryReportName");

            // Fetch panel events from database
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                // The same -1 start id and the same ascending EventId sort are used as in the full
                // panel history.
                List<PanelEvent> panelEventList = (new NHibernateDaoFactory()).GetPanelEventDao().GetOnePanelsIPCEventsAfterPanelEventId(session, ValmemexSession.CurrentPanel.Id, -1);
                if (panelEventList != null)
                    panelEventList.Sort(new GenericComparer<PanelEvent>("EventId", GenericComparer<PanelEvent>.SortOrder.Ascending));
                reportViewerForm.SetDataSource(panelEventList);
            }

            // Set sub-report display options
            reportViewerForm.DisplayGroupTree = false;

            // The viewer is non-modal, so the cursor is reset right after it opens.
            reportViewerForm.Show(this);
            this.Cursor = Cursors.Default;
        }
        #endregion
    }
}
