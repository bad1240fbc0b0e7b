/*
 * Runs the main window's database backup against a scratch migrated database and checks that it
 * writes a .bak file and a .zip file with the same base name into a fresh temp folder. A WinForms
 * timer answers the dialogs the backup opens. The connection string and the BackupFolder setting
 * are pointed at the scratch locations first, and the finally block puts them back.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdalin.Utilities;
using Ixdalin.VALMEMEX.Tests.Migration;
using Ixdalin.VALMEMEX.Win.UI;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Jobs
{
    /// <summary>Job 21: app menu Tools › Backup (MainWinForm.AdminBackupAndReports OnBackupDatabaseToolStripButtonClick) on a scratch database.</summary>
    [Collection("Program start")]
    public class BackupJobTests
    {
        [Fact]
        public void BackupWritesItsBakAndZipSideBySideInTheBackupFolder()
        {
            // Kept so the finally block can restore it.
            string setting = DatabaseManager.GetConnectionString();
            string folder = Path.Combine(Path.GetTempPath(), "winui_backup_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The program's user settings (Properties.Settings): the backup folder, not made yet.
            var settings = (ApplicationSettingsBase)typeof(Program).Assembly.GetType("Ixdalin.VALMEMEX.Win.UI.Properties.Settings")
                .GetProperty("Default").GetValue(null);
            // The old value is kept so the shared settings object is restored afterwards.
            object backupFolder = settings["BackupFolder"];
            // The backup passcode form is answered, the message boxes closed.
            var answers = new Timer { Interval = 200 };
            // A WinForms timer ticks only while a message loop runs, so these answers come from
            // inside each modal dialog's own loop.
            answers.Tick += (sender, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The same passcode goes into both boxes so the confirmation matches and OK
                    // goes through.
                    if (form is ChangePasscodeFormExport)
                    {
                        foreach (string box in new[] { "m_NewPasscodeTextBox", "m_ConfirmNewPasscodeTextBox" })
                        {
                            ((Control)typeof(ChangePasscodeFormExport).GetField(box, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = "Backup#2121x";
                        }
                        ((Button)typeof(ChangePasscodeFormExport).GetField("m_OkButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                    }
                    else
                    {
                        // Any other modal form, such as a message box, is closed.
                        form.Close();
                    }
                }
            };
            using (var db = new MigratedDatabase())
            {
                try
                {
                    DatabaseManager.SetConnectionString(db.ConnectionString, null);
                    settings["BackupFolder"] = Path.Combine(folder, "Backup");
                    Program.ResourceManager = new GlobalizedResourceManager("Languages.UI");
                    answers.Start();
                    using (var main = new MainWinForm())
                    {
                        // Reading Handle creates the window's handle without showing the window.
                        Assert.NotEqual(IntPtr.Zero, main.Handle);
                        typeof(MainWinForm).GetMethod("OnBackupDatabaseToolStripButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(main, new object[] { null, EventArgs.Empty });
                    }

                    // Sorting by name puts the .bak before the .zip because "b" sorts before "z",
                    // e.g. "Db_1.bak" and then "Db_1.zip".
                    string[] files = Directory.GetFiles(Path.Combine(folder, "Backup")).Select(Path.GetFileName).OrderBy(f => f).ToArray();
                    Assert.Equal(2, files.Length);
                    Assert.StartsWith(db.Name + "_", files[0]);
                    Assert.EndsWith(".bak", files[0]);
                    // For example, "Db_1.bak" must be matched by "Db_1.zip".
                    Assert.Equal(Path.ChangeExtension(files[0], ".zip"), files[1]);
                }
                finally
                {
                    // The timer is disposed first so no further ticks run during cleanup.
                    answers.Dispose();
                    settings["BackupFolder"] = backupFolder;
                    DatabaseManager.SetConnectionString(setting, null);
                    // The recursive delete also removes the Backup subfolder and the backup files.
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
