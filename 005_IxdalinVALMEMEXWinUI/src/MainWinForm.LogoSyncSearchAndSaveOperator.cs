/*
 * Handles several main-form actions: choosing a custom keypad image within size limits, sending
 * the PC clock to the connected panel, showing name-search results in a dockable view, and saving
 * an operator record. The save path loads all operators in one NHibernate session and compares the
 * stored record's hash code with the one captured when the operator was opened. It also rejects a
 * login name held by another operator, copies the edited fields onto the stored record, salts and
 * hashes the password, and commits in a transaction. When the saved operator is the signed-in one,
 * the session operator is replaced and the UI language may be switched.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Cryptography;
using Ixdalin.Utilities.Reflection;
using log4net;
using log4net.Core;
using NHibernate;
using Syncfusion.Windows.Forms.Tools;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using ValmemexOperator = Ixdalin.VALMEMEX.Domain.ValmemexOperator;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Event Handlers

        /// <summary>
        /// Provides users with the ability to modify/ change the default Keypad bitmap to any user defined bitmap image.
        /// </summary>
        private void OnChangeKPLogoButtonButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Disabled while the dialog is open so the command cannot be started twice; the
                // finally block decides whether it comes back.
                m_ChangeKPLogoMenuItem.Enabled = false;
                var openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                openFileDialog.Filter = @"Image Files|*.bmp;*.png;*.jpg";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;
                    // Image.FromFile throws for unreadable or non-image files, which lands in the
                    // catch below and is only logged.
                    Image img = Image.FromFile(fileName);
                    // Integer division truncates to whole kilobytes: 103,423 bytes gives 100 and
                    // passes the > 100 test, while 103,424 bytes gives 101 and is rejected.
                    long fileSize = new FileInfo(fileName).Length/1024;
                    // Any one limit rejects the file, e.g. 320x190 passes but 321x100 fails on
                    // width.
                    if (fileSize > 100 || img.Height > 190 || img.Width > 320)
                    {
                        // File size more than 100 KB or Dimensions more than height 190 and width 320.
                        if (ValmemexSession.CurrentPanel != null)
                        {
                            // A rejected image also clears any earlier custom path, so the panel
                            // no longer points at a previously chosen file.
                            ValmemexSession.CurrentPanel.KeypadCustomImagePath = null;
                        }
                        ShowMessageBox(String.Format(Program.ResourceManager.GetString("ChangeKPLogoError")),
                            Program.ResourceManager.GetString("ChangeKPLogoErrorCaption"),
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        if (ValmemexSession.CurrentPanel != null)
                        {
                            // Only the path is stored; with no current panel the chosen file is
                            // discarded.
                            ValmemexSession.CurrentPanel.KeypadCustomImagePath = fileName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the inner exception's message when there is one, otherwise the exception's
                // own; the user sees no message.
                if (m_Logger.IsErrorEnabled) m_Logger.Warn(string.Format("Unable to load Keypad Image: {0}", (ex.InnerException ?? ex).Message));
            }
            finally
            {
                if (m_Connection != null)
                {
                    // Re-enabled only when a connection exists, so without one the item stays
                    // disabled after use.
                    m_ChangeKPLogoMenuItem.Enabled = true;
                }
            }
        }

        private void m_SyncDateTimeToolStripButton_Click(object sender, EventArgs e)
        {
            // Disabled for the duration of the prompt and the time update.
            EnableToolStipItem(m_SyncDateTimeToolStripButton, false);
            // The default button is No (Button2), so pressing Enter leaves the panel time
            // unchanged.
            if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("UpdatePanelTimeTextfromVALMEMEX")),
                Program.ResourceManager.GetString("UpdatePanelTimeCaption"),
                                 System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                                 System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                if (m_Connection != null)
                {
                    // Captured once so the panel and the activity log receive the same value.
                    DateTime dateTime = DateTime.Now;
                    m_Connection.RealTimeSocket.SetSystemTime(dateTime);
                    ActivityLogger.PanelTimeSet(dateTime);
                }
            }
            // Restored whatever the user answered, but only enabled while connected.
            EnableToolStipItem(m_SyncDateTimeToolStripButton, m_Connection != null);
        }


        /// <summary>
        /// Handler for search tool started.
        /// </summary>
        private void OnSearchToolStripButtonClick(object sender, EventArgs e)
        {
            // The search form is modal; its results are read after it closes.
            frmSearchFromName search = new frmSearchFromName();
            List<FindResult> results = new List<FindResult>();
            search.ShowDialog(this);
            // Replaces the empty list with whatever the search form collected.
            results = search.foundResults;

            // The results view is loaded and shown even if the search dialog was closed without a
            // search.
            m_FindResultsView.LoadResults(results);
            ShowDockableControl(m_FindResultsView);
        }


        #endregion

        #region Save Operator

        /// <summary>
        /// Saves operator to database
        /// </summary>
        /// <param name="valmemexOperator"></param>
        /// <returns></returns>
		private DialogResult SaveOperator(ValmemexOperator valmemexOperator, int openedHashCode)
        {
            // Returns Yes when the operator was saved, No when saving was refused or failed, or
            // the user's No or Cancel answer to the overwrite prompt. openedHashCode is the
            // operator's hash code as captured when it was opened, used to detect changes made
            // since then.
            var operatorDao = new NHibernateDaoFactory().GetValmemexOperatorDao();

            // Associate the operator's id with the hash code of the operator as it was opened
            var operatorIdHashCode = new Dictionary<int, int> { { valmemexOperator.OperatorId, openedHashCode } };

            if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Begin Save Operator {0}", valmemexOperator);
            var operators = new List<ValmemexOperator>();
            using (var session = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor()))
            {
                // One snapshot of all operators serves both the existence check and the
                // duplicate-login check.
                operators = operatorDao.GetAll(session);
                ValmemexOperator dbops = null;
                // An id of 0 or less marks a new operator; dbops then stays null and the insert
                // branch runs.
                if (valmemexOperator.OperatorId > 0)
                {
                    // This is an existing operator, it will have an operator id > 0 and needs to exist in the database for saving
                    // to succeed.
                    dbops = operators.Find(op => op.OperatorId == valmemexOperator.OperatorId);
                    if (dbops == null)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("OperatorWasDeletedErrorText"),
                                       Program.ResourceManager.GetString("CannotSaveCaption"),
                                       System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Error);
                        // No tells the caller nothing was written.
                        return System.Windows.Forms.DialogResult.No;
                    }
					// If the operator that is in the database, doesn't have the same hashcode as the operator that was in the local list,
					// it means that a change was made to the operator
					if (dbops.GetHashCode() != operatorIdHashCode[valmemexOperator.OperatorId])
					{
						// Yes falls through and overwrites the stored changes; No or Cancel is
						// handed back to the caller unchanged.
						DialogResult result = ShowMessageBox(Program.ResourceManager.GetString("OperatorWasModifiedSaveConfirmText"),
										Program.ResourceManager.GetString("SaveQuestionCaption"),
										System.Windows.Forms.MessageBoxButtons.YesNoCancel,
										System.Windows.Forms.MessageBoxIcon.Question,
										System.Windows.Forms.MessageBoxDefaultButton.Button1);
						// Anything other than Yes, including Cancel, stops the save before any
						// transaction is opened.
						if (result != System.Windows.Forms.DialogResult.Yes)
						{
							return result;
						}
					}
                }

                // Excludes the operator's own record, so re-saving an unchanged login passes; for
                // a new operator, any stored record with the same login matches. Login names are
                // compared with ==, which is case-sensitive.
                var op2 = operators.Find(op => op.OperatorId != valmemexOperator.OperatorId
                                               && op.LoginName == valmemexOperator.LoginName);
                // Check for duplicate operators
                if (op2 != null)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("DuplicateOperatorErrorText"),
                                                 valmemexOperator.LoginName),
                                   Program.ResourceManager.GetString("CannotSaveCaption"),
                                   System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Error);
                    // A duplicate login blocks the save for both new and existing operators.
                    return System.Windows.Forms.DialogResult.No;
                }

                // Save operator to database
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        // If this is an existing operator update the database version and save it
                        if (dbops != null)
                        {
                            // Update the operator that is already in the database
                            dbops.LoginName = valmemexOperator.LoginName;
                            dbops.FirstName = valmemexOperator.FirstName;
                            dbops.LastName = valmemexOperator.LastName;
                            dbops.Language = valmemexOperator.Language;
                            dbops.ManageOperators = valmemexOperator.ManageOperators;
                            // The plain password is held briefly so it can be combined with the
                            // new salt below.
                            dbops.Password = valmemexOperator.Password;
                            dbops.Role = valmemexOperator.Role;
                            // Create a new salt and generate a password hash and save them
                            string salt = CryptoHelper.GenerateSalt();
                            dbops.Salt = salt;
                            // The hash covers password plus salt; a fresh salt on every save means
                            // the stored hash changes even when the password does not.
                            dbops.Hash = CryptoHelper.GenerateHash(dbops.Password + salt);
                            // Do not save the password in plain text
                            dbops.Password = "empty";
                            // The record loaded in this session is saved, so the update applies to
                            // the persisted instance rather than the edited copy.
                            operatorDao.SaveOrUpdate(session, dbops);
                        }
                        else // This is a new operator, insert it
                        {
                            // A new operator is saved as supplied; its fields are not copied or
                            // hashed in this branch.
                            operatorDao.SaveOrUpdate(session, valmemexOperator);
                        }
                        transaction.Commit();
                        if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Operator changes committed");
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsErrorEnabled) m_Logger.Error("Error Saving Operator", ex);
                        // Rolls back so no partial change persists, then reports the failure and
                        // returns No.
                        transaction.Rollback();
                        ShowMessageBox(Program.ResourceManager.GetString("SaveChangesErrorText"), Program.ResourceManager.GetString("SaveChangesErrorCaption"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return System.Windows.Forms.DialogResult.No;
                    }
                }

                // If it is the current operator that is being modified constrain the ValmemexSession operator to the database operator
                if (dbops != null)
                {
                    // Requires ValmemexSession.Operator to be set, since its OperatorId is read
                    // directly.
                    if (ValmemexSession.Operator.OperatorId == dbops.OperatorId)
                    {
                        // Short-circuit order matters: the user is asked only when the language
                        // changed and the current UI culture differs from the new language's code.
                        if ((ValmemexSession.Operator.Language != dbops.Language)
                            && (Thread.CurrentThread.CurrentUICulture.Name != OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(dbops.Language))
                            && (ShowMessageBox(Program.ResourceManager.GetString("ChangeLanguageQuestionText"), Program.ResourceManager.GetString("Change Language"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes))
                        {
                            // The resource manager and the form culture are both set before
                            // Localize reloads the texts.
                            Utilities.GlobalizedResourceManager.SetCultureName(OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(dbops.Language));
                            this.SetCurrentUICulture(OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(dbops.Language));
                            Localize();
                        }
                        // Replaced whether or not the language was switched, so the session holds
                        // the saved record with its new salt and hash.
                        ValmemexSession.Operator = dbops;
                    }
                }
            }
            // Reached for both updates and inserts once the transaction has committed.
            return System.Windows.Forms.DialogResult.Yes;
        }
        #endregion

        #region Standard Windows Forms Generated Code

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form's cleanup runs last, after the components are released.
            base.Dispose(disposing);
        }

        #endregion
    }
}
