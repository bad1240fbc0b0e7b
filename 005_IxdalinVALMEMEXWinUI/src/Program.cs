/*
 * Starts the desktop application. Main sets up logging and the UI resource set, and may hand the
 * run to a CMS command file that can end the process early. It then copies a license document into
 * a fixed folder and loads an ini file, which rebuilds the shared override objects and stays
 * watched for changes. With the splash shown, MigrateDatabase creates or upgrades the database;
 * the tag and version checks and a one-time password-hash conversion run only when it succeeds,
 * yet DoStartup opens the main form either way. ResourceManager must be set first, as ini loading
 * and migration both read it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Deployment.Application;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AMS.Profile;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Cryptography;
using log4net;
using Migrator;

using NHibernate;
using Parser;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using GlobalizedResourceManager = Ixdalin.Utilities.GlobalizedResourceManager;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Ixdalin.VALMEMEX.Win.UI
{
    using Application = System.Windows.Forms.Application;
    public static class Program
    {
        #region Fields

        private static readonly ILog m_Logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Settings of the loaded ini file. It is an empty Ini until a file is found, and is set
        /// back to an empty Ini when the watched file is deleted or renamed away; LoadIniFile
        /// builds the override objects from whatever it holds.
        /// </summary>
        private static Ini m_IniSettings = new Ini();
        /// <summary>
        /// Replaced with a new instance on every LoadIniFile call, so code should read this field
        /// each time rather than keep an instance. Flags set on the old instance, such as those
        /// from InterpretCommandLineArgs, do not carry over.
        /// </summary>
        public static ApplicationOverrides ApplicationOverrides = new ApplicationOverrides();
        /// <summary>
        /// Rebuilt from the ini only on internal releases; otherwise this default instance stays.
        /// </summary>
        public static DeveloperOverrides DeveloperOverrides = new DeveloperOverrides();
        /// <summary>
        /// LoadIniFile does not assign this field: the ini-based domain overrides go to
        /// ValmemexSession.DomainOverrides.
        /// </summary>
        public static DomainOverrides DomainOverrides = new DomainOverrides();
        public const int MaxDeviceCount = 1500;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Watches the loaded ini file itself. LoadIniFile points its Path and Filter at that file,
        /// and the Changed handler locks on this instance so only one reload runs at a time.
        /// </summary>
        private static FileSystemWatcher m_IniFileSystemWatcher = new FileSystemWatcher();
        public static GlobalizedResourceManager ResourceManager;
        public static GlobalizedResourceManager HelpResourceManager;
        private static CommandLineParser m_CommandLineParser;
        /// <summary>
        /// These watch C:\ and the executable's folder for a ValmemexMap.ini to appear; they exist
        /// only while no ini file is loaded and are null otherwise.
        /// </summary>
        private static FileSystemWatcher m_IniFileDir1Watcher;
        private static FileSystemWatcher m_IniFileDir2Watcher;
        /// <summary>
        /// Source folder for the license PDF, next to the executable; Main copies the file into
        /// m_LicenseDirectory when it is missing there.
        /// </summary>
        private static string m_DefaultDirectoryLicenseDocs = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"License_Docs");
        private static string m_LicenseDirectory = @"C:\VALMEMEXMapLicense";
        private static string m_LicenseFileNane = "2018_07_04-MAP5000-OpenSourceLicenses-Distributable-VALMEMEX.pdf";

        /// <summary>
        /// Null until DoStartup creates it; LoadIniFile uses it to reload localization when the ini
        /// changes while the window exists.
        /// </summary>
        private static MainWinForm m_MainForm;
        #endregion Properties

        #region Methods
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
           
            // First logging start, so everything up to the migration is logged; logging is started
            // again after the database checks, once the old log may have been deleted.
            LoggerConfiguration.Initialize(Settings.Default.LoggingFolderPath,
                                            Settings.Default.LogLevelDebug, Settings.Default.DatabaseLogLevelDebug);

            // Resources in C:\ValmemexMapResourceFiles take precedence over the embedded ones, so
            // language files can be replaced without a rebuild.
            if (File.Exists(@"C:\ValmemexMapResourceFiles\UI.resources"))
            {
                ResourceManager = new GlobalizedResourceManager("UI", @"C:\ValmemexMapResourceFiles\");
            }
            else
            {
                ResourceManager = new GlobalizedResourceManager("Languages.UI");
            }

            // CMS mode needs the first argument only to contain "CMS" or "cms", so "/cms" matches
            // but "Cms" does not; the second argument is taken as the command file name. A false
            // result ends Main before the ini, the database or any window is touched.
            if (args != null && args.Length > 0 && args[0] != null && args[0] != "")
            {
                if (args[0].ToString().Contains("CMS") || args[0].ToString().Contains("cms"))
                {
                    if (!StartCMSOperation(args[1].ToString()))
                    {
                        return;
                    }
                }
            }

            // Copies the license PDF into the fixed license folder, creating the folder if needed.
            // An existing copy is left alone, a missing source is skipped, and any exception is
            // only logged at info level before startup continues.
            try
            {
                string sourceLicenseFile;
                bool bLicenseDirResult;
                sourceLicenseFile = string.Empty;


                bLicenseDirResult = Directory.Exists(m_LicenseDirectory);
                sourceLicenseFile = Path.Combine(m_DefaultDirectoryLicenseDocs, m_LicenseFileNane);

                if (!bLicenseDirResult)
                {
                    Directory.CreateDirectory(m_LicenseDirectory); 
                }

                if (!File.Exists(Path.Combine(m_LicenseDirectory, m_LicenseFileNane)))
                {
                    if (File.Exists(sourceLicenseFile))
                    {
                        File.Copy(sourceLicenseFile, m_LicenseDirectory + @"\" + m_LicenseFileNane);
                    }
                }
                
            }
            catch
            {
                if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Error in Copying License file");

            }            

            // Handlers are attached now but fire only after LoadIniFile sets the watcher's path
            // and enables it; Deleted goes to the Changed handler, which branches on the change
            // type.
            m_IniFileSystemWatcher.Changed += OnIniFileSystemWatcherChanged;
            m_IniFileSystemWatcher.Renamed += OnIniFileSystemWatcherRenamed;
            m_IniFileSystemWatcher.Deleted += OnIniFileSystemWatcherChanged;

            Application.EnableVisualStyles();
            
            Application.SetCompatibleTextRenderingDefault(false);

            // Look for an ini file
            m_CommandLineParser = new CommandLineParser(args);
            if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Processing ini file");
            // Lookup order: the iniFile argument, then ValmemexMap.ini in the working directory, then
            // C:\ValmemexMap.ini. A given iniFile that does not exist yields no file, and the default
            // locations are not tried.
            var iniFile = GetIniFile();
            if (!string.IsNullOrEmpty(iniFile))
            {
                LoadIniFile(iniFile);
            }
            else
            {
                // With no ini file, watchers on C:\ and the executable folder load ValmemexMap.ini as
                // soon as it is created or renamed there.
                StartMonitoringForIniFile();
            }
            // Runs after the ini is loaded so the switches land on the override objects built from
            // it; a later ini reload creates new objects and these switch values are gone.
            InterpretCommandLineArgs(m_CommandLineParser);

            Splash.Show();

            try
            {
                // always perform the migration step to set the version before initializing the NHibernate session factory
                ApplicationDetails.DatabaseMigrationInfo = MigrateDatabase();
            }
            catch (Exception ex)
            {
                // On an exception DatabaseMigrationInfo is not assigned here, so the check below
                // reads whatever it held before; the main form still starts.
                if (m_Logger.IsErrorEnabled) m_Logger.Error("Error in MigrateDatabase", ex);
            }

            // The && order matters: the read-only tag check runs before the version check, so a
            // database with the wrong tag never has its stored application version rewritten. A
            // failing check closes the splash and shows its own message; the block is then
            // skipped, but DoStartup still runs.
            if (ApplicationDetails.DatabaseMigrationInfo != null && ApplicationDetails.DatabaseMigrationInfo.Success &&
                DatabaseHasCorrectTag() && DatabaseVersionIsCompatibleWithApplicationVersion())
            {
                // Logging is shut down first so the log file is not in use when it is deleted;
                // ClearLog is only set by the clearLog or c switch on internal releases.
                if (DeveloperOverrides.ClearLog)
                {
                    LoggerConfiguration.Shutdown();
                    File.Delete(Path.Combine(Settings.Default.LoggingFolderPath, @"Application.Log"));
                }

                // (re)start logging
                LoggerConfiguration.Initialize(Settings.Default.LoggingFolderPath,
                                               Settings.Default.LogLevelDebug, Settings.Default.DatabaseLogLevelDebug);
				if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Logging restarted for this session");
                if (File.Exists(@"C:\ValmemexMapResourceFiles\HelpTopics.resources"))
                {
                    HelpResourceManager = new GlobalizedResourceManager("HelpTopics", @"C:\ValmemexMapResourceFiles\");
                }
                else
                {
                    HelpResourceManager = new GlobalizedResourceManager("HelpTopic.HelpTopics");
                }

                // convert operators that still hold a plain password to a salted hash
                var operatorDao = new NHibernateDaoFactory().GetValmemexOperatorDao();
                var session = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor());
                List<ValmemexOperator> valmemexOperators = operatorDao.GetAll(session);
                foreach (var valmemexOperator in valmemexOperators)
                {
                    // Only operators with neither Salt nor Hash are converted, and afterwards both
                    // are set, so each is converted once. For a stored password "abc" and a new
                    // salt s, Hash becomes GenerateHash("abc" + s) and Password is overwritten
                    // with the literal "empty".
                    if (string.IsNullOrEmpty(valmemexOperator.Salt) && string.IsNullOrEmpty(valmemexOperator.Hash))
                    {
                        valmemexOperator.Salt = CryptoHelper.GenerateSalt();
                        var saltedPassword = valmemexOperator.Password + valmemexOperator.Salt;
                        valmemexOperator.Hash = CryptoHelper.GenerateHash(saltedPassword);
                        valmemexOperator.Password = "empty";
                        // Each operator is saved in its own transaction, so one failed save leaves
                        // the others untouched; a failed save raises no error and the loop goes
                        // on.
                        using (var tx = session.BeginTransaction())
                        {
                            try
                            {
                                operatorDao.SaveOrUpdate(session, valmemexOperator);
                                tx.Commit();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

            DoStartup();

            // Runs only after Application.Run inside DoStartup has returned, or at once when the
            // main form was disposed before it could run.
            Splash.Close();
        }


        /// <summary>
        /// Returns true only when the command file reads correctly, a port is given, the socket
        /// opens, the panel exists and the operation is not Delete. A failed command-file read
        /// returns false at once; the later failures show a message box and call Application.Exit
        /// before returning false. The LaunchByCMS flags are set first and stay set even when it
        /// fails.
        /// </summary>
        private static bool StartCMSOperation(string sCmdFilename)
        {
            ValmemexSession.LaunchByCMS = true;
            ApplicationDetails.LaunchByCMS = true;


            if (!CMSCommandLineReader.ReadCMSCommandLine(sCmdFilename))
            {
                return false;
            }

            // A port of 0 counts as missing; no socket is opened, so this failure is only shown
            // locally.
            if (CMSCommandLineReader.PortNumber == 0)
            {
                var messageText = "Port number for log messages is missing";
                var messageCaption = "Error";
                var messageButtons = MessageBoxButtons.OK;
                var messageIcon = MessageBoxIcon.Hand;

                MessageBox.Show(messageText, messageCaption, messageButtons, messageIcon);
                Application.Exit();
                return false;
            }

            // open port here
            if (CMSSocket.GetInstance().OpenConnection("", CMSCommandLineReader.PortNumber.ToString()))
            {
                CMSSocket.GetInstance().SendVALMEMEXStart();
            }
            else
            {
                var messageText = "Not able to open the port for CMS logging";
                var messageCaption = "Error";
                var messageButtons = MessageBoxButtons.OK;
                var messageIcon = MessageBoxIcon.Hand;

                MessageBox.Show(messageText, messageCaption, messageButtons, messageIcon);

                Application.Exit();
                return false;
            }


            // Checked after the socket is open, so a missing panel is reported both to the CMS
            // listener and in a message box.
            if (!CMSCommandLineReader.DoesPanelExists())
            {
                CMSSocket.GetInstance()
                    .SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_LOGTEXT, "Panel account is missing, " +
                        "Please select the valid panel account");

                var messageText = "Panel account is missing, " +
                        "Please select the valid panel account";
                var messageCaption = "Error";
                var messageButtons = MessageBoxButtons.OK;
                var messageIcon = MessageBoxIcon.Hand;

                MessageBox.Show(messageText, messageCaption, messageButtons, messageIcon);
                Application.Exit();
                return false;
            }

            // Delete is carried out entirely here and never reaches the main form. Success sends a
            // log line plus an account-deleted message with CR_OK; failure sends only a log line
            // and shows a box. Both end with Application.Exit and false.
            if (CMSCommandLineReader.Operation == (int)CMSCommandLineReader.CMSOperation.Delete)
            {
               
                if (CMSCommandLineReader.DeletePanel())
                {
                    CMSSocket.GetInstance()
                        .SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_LOGTEXT, "Panel deleted" + CMSCommandLineReader.PanelID);
                    CMSSocket.GetInstance().SendVALMEMEXAccountOperation(CMSSocket.MessageTypes.VALMEMEXAccountDeleted, (byte)CMSSocket.CMSStatus.CR_OK, CMSCommandLineReader.ContractNumber, CMSCommandLineReader.PanelID.ToString());
                }
                else
                {
                    var messageText = "Panel Deletion failed";
                    var messageCaption = "Error";
                    var messageButtons = MessageBoxButtons.OK;
                    var messageIcon = MessageBoxIcon.Hand;

                    MessageBox.Show(messageText, messageCaption, messageButtons, messageIcon);
                    CMSSocket.GetInstance()
                     .SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_LOGTEXT, "Panel deletion failed" + CMSCommandLineReader.PanelID);
                }

                Application.Exit();
                return false;
            }
            return true;
        }

        /// <summary>
        /// If MainWinForm disposed itself while being constructed, no message loop is started and
        /// control returns to Main at once.
        /// </summary>
        private static void DoStartup()
        {
           m_MainForm = new MainWinForm();
            if (!m_MainForm.IsDisposed)
            {
                Application.Run(m_MainForm);
            }
        }

        /// <summary>
        /// Returns an absolute path or an empty string, as FileInfo.FullName resolves a relative
        /// path against the current directory. For example, with the working directory C:\App and
        /// no iniFile switch, a ValmemexMap.ini there gives C:\App\ValmemexMap.ini.
        /// </summary>
        private static string GetIniFile()
        {
            var fileSpec = String.Empty;
            if (m_CommandLineParser["iniFile"] != null)
            {
                if (File.Exists(m_CommandLineParser["iniFile"]))
                {
                    fileSpec = m_CommandLineParser["iniFile"];
                }
            }
            else if (File.Exists("ValmemexMap.ini"))
            {
                fileSpec = "ValmemexMap.ini";
            }
            else if (File.Exists(@"C:\ValmemexMap.ini"))
            {
                fileSpec = @"C:\ValmemexMap.ini";
            }
            return (!string.IsNullOrEmpty(fileSpec)) ? new FileInfo(fileSpec).FullName : string.Empty;
        }

        /// <summary>
        /// With an empty path the current m_IniSettings is kept and no watcher is changed, but the
        /// override objects are still rebuilt from it; the reset paths clear m_IniSettings first
        /// for this. A real path loads the file, echoes its section and entry names to the console,
        /// watches the file and drops the creation watchers.
        /// </summary>
        private static void LoadIniFile(string iniFilePath)
        {
            if (!string.IsNullOrEmpty(iniFilePath))
            {
                m_IniSettings = new Ini(iniFilePath);
                var sectionNames = m_IniSettings.GetSectionNames();
                for (var i = 0; i < sectionNames.Length; i++)
                {
                    Console.WriteLine("Section: {0}", sectionNames[i]);
                    var entryNames = m_IniSettings.GetEntryNames(sectionNames[i]);
                    foreach (var entry in entryNames)
                    {
                        Console.WriteLine("Entry: {0}", entry);
                    }
                }

                m_IniFileSystemWatcher.Path = Path.GetDirectoryName(iniFilePath);
                m_IniFileSystemWatcher.Filter = Path.GetFileName(iniFilePath);
                m_IniFileSystemWatcher.EnableRaisingEvents = true;
                StopMonitoringForIniFile();
            }

            // Developer overrides and the upper-case setting for both resource managers come from
            // the ini only on internal releases; an existing main window then reloads its texts to
            // show the change.
            if (ApplicationDetails.InternalRelease)
            {
                DeveloperOverrides = new DeveloperOverrides(m_IniSettings);
                ResourceManager.UseUpperCase = DeveloperOverrides.UpperCaseStringsFromResourceFile;
                Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager.ResourceManager.UseUpperCase = DeveloperOverrides.UpperCaseStringsFromResourceFile;
                if (m_MainForm != null)
                {
                    m_MainForm.ReloadLocalization();
                }
            }

            ApplicationOverrides = new ApplicationOverrides(m_IniSettings);
            ValmemexSession.DomainOverrides = new DomainOverrides(m_IniSettings);
        }

        /// <summary>
        /// Developer switches count only on internal releases. Each switch has a long and a
        /// one-letter form, and its presence alone sets the flag.
        /// </summary>
        private static void InterpretCommandLineArgs(CommandLineParser commandLineArgs)
        {
            if (ApplicationDetails.InternalRelease)
            {
                if (commandLineArgs["clearLog"] != null || commandLineArgs["c"] != null)
                {
                    DeveloperOverrides.ClearLog = true;
                }
                if (commandLineArgs["superUser"] != null || commandLineArgs["s"] != null)
                {
                    DeveloperOverrides.PopulateLoginWithSuperUser = true;
                }
                if (commandLineArgs["autoLogin"] != null || commandLineArgs["a"] != null)
                {
                    DeveloperOverrides.AutomaticallyLogin = true;
                }
            }
            if (commandLineArgs["debugLevel"] != null || commandLineArgs["d"] != null)
            {
                var debugLevel = 0;
                // The value is read under the switch that was given, the long form or the short one.
                int.TryParse(commandLineArgs["DebugLevel"] ?? commandLineArgs["d"], out debugLevel);

                // debugLevel is a bit mask: 1 shows development properties, 2 debugs the solution
                // explorer and 4 shows extra output messages. For -d 5 (binary 101) the first and
                // third are set and the second is cleared; a value that does not parse leaves 0
                // and clears all three.
                ApplicationOverrides.ShowDevelopmentProperties = ((debugLevel & 0x1) == 0x1);
                ApplicationOverrides.DebugSolutionExplorer = ((debugLevel & 0x2) == 0x2);
                ApplicationOverrides.ShowExtraOutputMessages = ((debugLevel & 0x4) == 0x4);
            }
        }

        /// <summary>
        /// Attached to Changed and Deleted of the ini file watcher and to Created of both creation
        /// watchers. A Created event loads the new file, which in turn stops the creation watchers.
        /// It runs on a watcher thread, not the UI thread.
        /// </summary>
        private static void OnIniFileSystemWatcherChanged(object sender, FileSystemEventArgs e)
        {
            // A deleted file resets every override to defaults and returns to waiting for a new
            // ValmemexMap.ini.
            if (e.ChangeType == WatcherChangeTypes.Deleted)
            {
                m_IniSettings = new Ini();
                LoadIniFile(string.Empty);
                StartMonitoringForIniFile();
                return;
            }

            // Mono raises the events of one write on several threads at once: one reload at a time, as their
            // Settings.Save calls together left user.config empty and the next start failed.
            lock (m_IniFileSystemWatcher)
            {
                LoadIniFile(e.FullPath);
            }
        }

        /// <summary>
        /// A rename to ValmemexMap.ini is compared without regard to case, so valmemexmap.INI also
        /// matches, and it loads the file under its new path. Any other new name means the watched
        /// file was renamed away, which is handled like a deletion.
        /// </summary>
        private static void OnIniFileSystemWatcherRenamed(object sender, RenamedEventArgs e)
        {
            // ini file location has changed
            if (e.Name.Equals("ValmemexMap.ini", StringComparison.InvariantCultureIgnoreCase))
            {
                LoadIniFile(e.FullPath);
                return;
            }

            m_IniSettings = new Ini();
            LoadIniFile(string.Empty);
            StartMonitoringForIniFile();
        }

        /// <summary>
        /// Creates new watchers on each call, both watching for ValmemexMap.ini only. Created and
        /// Renamed go to the handlers above, which call LoadIniFile, and that calls
        /// StopMonitoringForIniFile.
        /// </summary>
        private static void StartMonitoringForIniFile()
        {
            // A machine without a C:\ folder (Mono on Linux) watches the executable folder only.
            if (Directory.Exists(@"C:\"))
            {
            m_IniFileDir1Watcher = new FileSystemWatcher(@"C:\", "ValmemexMap.ini");
            m_IniFileDir1Watcher.Created += OnIniFileSystemWatcherChanged;
            m_IniFileDir1Watcher.Renamed += OnIniFileSystemWatcherRenamed;

            m_IniFileDir1Watcher.EnableRaisingEvents = true;
            }

            // This is the folder of the executing assembly, while GetIniFile looks for
            // ValmemexMap.ini in the current working directory; the two match only when the
            // program is started from its own folder.
            var assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            m_IniFileDir2Watcher = new FileSystemWatcher(assemblyDir, "ValmemexMap.ini");
            m_IniFileDir2Watcher.Created += OnIniFileSystemWatcherChanged;
            m_IniFileDir2Watcher.Renamed += OnIniFileSystemWatcherRenamed;

            m_IniFileDir2Watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Detaches the handlers and drops the references; a watcher that is already null is passed
        /// over, so this can run on every load.
        /// </summary>
        private static void StopMonitoringForIniFile()
        {
            if (m_IniFileDir1Watcher != null)
            {
                m_IniFileDir1Watcher.Created -= OnIniFileSystemWatcherChanged;
                m_IniFileDir1Watcher.Renamed -= OnIniFileSystemWatcherRenamed;
                m_IniFileDir1Watcher = null;
            }

            if (m_IniFileDir2Watcher != null)
            {
                m_IniFileDir2Watcher.Created -= OnIniFileSystemWatcherChanged;
                m_IniFileDir2Watcher.Renamed -= OnIniFileSystemWatcherRenamed;
                m_IniFileDir2Watcher = null;
            }
        }

        /// <summary>
        /// A database counts as valid only when it has at least one ValmemexOperator row; an empty
        /// table, a missing table or a connection error all give false.
        /// </summary>
        public static bool IsValidMAPDatabase(string sConn)
        {

            // MigrateDatabase calls this only for a database that already existed; one created in
            // the same run skips the check.
            bool result;
            //open connection
            // The configured database (the PostgreSQL stand-in) in place of System.Data.SqlClient.
            System.Data.Common.DbConnection con = DatabaseManager.CreateConnection(sConn);
            System.Data.Common.DbCommand cmd = null;
           
            try
            {
                con.Open();
                //Connection to check database is empty or not                  
                cmd = con.CreateCommand();
                cmd.CommandText = "select Count(*) from ValmemexOperator";

                var val = System.Convert.ToInt32(cmd.ExecuteScalar());
                if (val < 1)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                
                if (con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }                
            }  
            return result;
        }

        /// <summary>
        /// Returns the versions before and after migration and a success flag. It returns (0, 0,
        /// false) with no migration tried when creating the database fails or when an existing one
        /// does not pass IsValidMAPDatabase. A missing database is first created in a data folder
        /// the user confirms. After that the method waits five seconds, builds the migrator,
        /// records its current version and migrates to the last one.
        /// </summary>
        public static DbMigrationInfo MigrateDatabase()
        {
            var dbm = new DatabaseManager(DatabaseManager.GetConnectionString());
            Console.WriteLine("Checking for existence of database: {0}", dbm);
            var result = new DbMigrationInfo(0, 0, false);
            var dbExists = dbm.DatabaseExists();
            var bDatabaseCreatedThisTime = false;
          
            if (!dbExists)
            {
                // database doesn't exist - create it
                if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Creating database");
                Splash.Status = ResourceManager.GetString("Creating Database");
               
                const string microsoftSqlServerMSSQLDataFolder32Bit = @"\Microsoft SQL Server\MSSQL.1\MSSQL\DATA\";
                var defaultDatabaseMdfDir = string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                                                        microsoftSqlServerMSSQLDataFolder32Bit);

                const string microsoftSqlServerMSSQLDataFolder64Bit = @"\Microsoft SQL Server\MSSQL11.SQLEXPRESS\MSSQL\DATA\";
                var defaultDatabaseMdfDir64Bit = string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.Is64BitOperatingSystem ? Environment.SpecialFolder.ProgramFilesX86 : Environment.SpecialFolder.ProgramFiles),
                                                        microsoftSqlServerMSSQLDataFolder64Bit);

                const string microsoftSqlServerMSSQLDataFolder64BitVersion15 = @"\Microsoft SQL Server\MSSQL15.SQLEXPRESS\MSSQL\DATA\";

                //To detect MS SQL Server  version 15, we need to find the program files from registry.
                string programFilesPath = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")?.GetValue("ProgramFilesDir")?.ToString();

				var defaultDatabaseMdfDirVersion15 = string.Format(@"{0}{1}", programFilesPath, microsoftSqlServerMSSQLDataFolder64BitVersion15);

				DatabasePathForm databasePathForm;

                // The leading digits of the server version pick the default data folder offered.
                // "09" tries the Program Files path and then the fixed Program Files (x86) path,
                // "15" uses the registry-based path, and any other version uses the MSSQL11 path.
                // When the chosen folder does not exist, the form opens with no default.
                if (dbm.DatabaseVersion().ToString().StartsWith("09"))
                {
                    //Microsoft SQL Server 2005
                    if (new DirectoryInfo(defaultDatabaseMdfDir).Exists)
                    {
                        databasePathForm = new DatabasePathForm(defaultDatabaseMdfDir);
                    }
                    else
                    {
                        defaultDatabaseMdfDir = string.Format(@"C:\Program Files (x86)\{0}", microsoftSqlServerMSSQLDataFolder32Bit);

                        if (new DirectoryInfo(defaultDatabaseMdfDir).Exists)
                        {
                            databasePathForm = new DatabasePathForm(defaultDatabaseMdfDir);
                        }
                        else
                        {
                            databasePathForm = new DatabasePathForm();
                        }
                    }
                }
				else if(dbm.DatabaseVersion().ToString().StartsWith("15"))
				{
					if (new DirectoryInfo(defaultDatabaseMdfDirVersion15).Exists)
					{
						databasePathForm = new DatabasePathForm(defaultDatabaseMdfDirVersion15);
					}
					else
					{							

						databasePathForm = new DatabasePathForm();
					}
				}
				else
                {
                    //Microsoft SQL Server 2008
                    if (new DirectoryInfo(defaultDatabaseMdfDir64Bit).Exists)
                    {
                        databasePathForm = new DatabasePathForm(defaultDatabaseMdfDir64Bit);
                    }
                    else
                    {
                        databasePathForm = new DatabasePathForm();
                    }
                }
                
                databasePathForm.ShowDialog();                    
                
                
                try
                {
                    dbm.CreateSqlServerDatabase(databasePathForm.SelectedPath);
                    dbExists = true;
                    bDatabaseCreatedThisTime = true;
                }
                catch(Exception e)
                {
                    MessageBox.Show(
                        string.Format(ResourceManager.GetString("DatabaseCreationErrorText MESSAGE"), e.Message),
                        ResourceManager.GetString("DatabaseCreationErrorCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = new DbMigrationInfo(0, 0, false);
                }
           }
            if (dbExists )
            {
                // An existing database with no operator rows, or one that cannot be queried, is
                // left alone and the (0, 0, false) result stands, so Main skips its checks.
                if ((bDatabaseCreatedThisTime || IsValidMAPDatabase(DatabaseManager.GetConnectionString())))
                {
                    // database exists - try to upgrade it
                    Splash.Status = ResourceManager.GetString("Migrating Database");
                    var success = false;
                    Migrator.Migrator migrator = null;
                    var dbStartingRevision = 0;
                                        
                    try
                    {
                        System.Threading.Thread.Sleep(5000);
                        migrator = GetMigrator();
                        dbStartingRevision = migrator.CurrentVersion;
                        // success is set before MigrateToLastVersion and reset in the catch, so it
                        // ends true only when the migrator was built and every migration ran.
                        success = true;
                        Console.WriteLine("Database Version before upgrade: {0}", dbStartingRevision);
                        migrator.MigrateToLastVersion(); // calls MigrateTo -1
                    }
                    catch (Exception ex)
                    {
                        
                        success = false;
                        Console.WriteLine("Error upgrading database past revision {0}: {1}", migrator.CurrentVersion,
                                          ex);
                        var msg = string.Format(ResourceManager.GetString("DatabaseUpgradeFailedText LAST_SUCCESSFUL_REVISION MESSAGE"),
                                                migrator.CurrentVersion, ex.Message);
                        var title = ResourceManager.GetString("DatabaseErrorCaption");
                        MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
                    }
                    // The version read after the run is stored as the after-version even when a
                    // migration failed. For a database at 40 and migrations up to 45 that all
                    // succeed, the result is (40, 45, true).
                    result = new DbMigrationInfo(dbStartingRevision, migrator.CurrentVersion, success);
                    Console.WriteLine("Database version after upgrade: {0}", result.AfterMigrationVersion);
                }
            }
            return result;
        }

        
        
        /// <summary>
        /// Loads the migration library from the folder of the executing assembly, found by turning
        /// its CodeBase URI into a local path. It pairs the library with a SqlServer provider on
        /// the configured connection string, and any exception while doing so makes it return null.
        /// </summary>
        private static Migrator.Migrator GetMigrator()
        {
            try
            {
                var executableFolder =
                    Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

                var assembly = Assembly.LoadFrom(Path.Combine(executableFolder, "Ixdalin.VALMEMEX.MigrationLibrary.dll"));

                var transformationProvider = ProviderFactory.Create("SqlServer", DatabaseManager.GetConnectionString());
                var migratorProvider = new Migrator.Migrator(transformationProvider, assembly, true);
                return migratorProvider;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Checks if the application using this database is compatible with it or not. Application versions can be zero-ed
        /// out towards the end of Alpha and Beta a release cycle, or push to the last actual product version when data is
        /// fed from the production environment.
        /// </summary>
        /// <returns></returns>
        private static bool DatabaseVersionIsCompatibleWithApplicationVersion()
        {
            bool result = true;
            
            var daoFactory = new Persistence.NHibernateDaoFactory();
            var databaseVersionDao = daoFactory.GetDatabaseVersionDao();
            //
            //Start checking -- if we use one session and its connection string that is used to conenect
            //now, NHibernate cannot be used to read the database
            //
            using (var sesh = NHibernateSessionManager.Instance.GetNewSession())
            {
                var appVersionOfDB = databaseVersionDao.GetApplicationVersionOfDatabase();
                if (ApplicationDetails.ProductVersion < appVersionOfDB)
                {
                    //
                    // Uh-oh...version mismatch. This version of the program got ahold of the version of the database that has been used later,
                    // as far as what version has been written to the database. User must upgrade.
                    //
                    if (ApplicationDetails.InternalRelease)
                    {
                        if (MessageBox.Show
                            (string.Format(
                                "You are running an internal release. The version of the application last used against your database ({0}) is greater than this version ({1}). Do you want to proceed?",
                                appVersionOfDB, ApplicationDetails.ProductVersion), "Application Version Anomaly",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) ==
                            DialogResult.Yes)
                        {
                            using (var tx = sesh.BeginTransaction())
                            {
                                databaseVersionDao.SetApplicationVersionOfDatabase(
                                    ApplicationDetails.ProductVersion);
                                tx.Commit();
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                        Splash.Close();
                        MessageBox.Show(
                            string.Format(
                                ResourceManager.GetString(
                                    "DatabaseIsCompatibleWithApplicationVersion DB_VERSION APP_VERSION"),
                                appVersionOfDB, ApplicationDetails.ProductVersion), ResourceManager.GetString("Error"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (ApplicationDetails.ProductVersion > appVersionOfDB)
                {
                    //
                    // User used a previous version of the program after using this one first,
                    // so bump up the version in the db so the previous app will not change. 
                    //
                    using (var tx = sesh.BeginTransaction())
                    {
                        databaseVersionDao.SetApplicationVersionOfDatabase(ApplicationDetails.ProductVersion);
                        tx.Commit();
                    }
                }
                else
                {
                    // all is good
                }
            }
            return result;
        }

        /// <summary>
        /// Checks if the database has been tagged accordingly.
        /// </summary>
        /// <returns></returns>
        private static bool DatabaseHasCorrectTag()
        {
            var result = true;

            var daoFactory = new Persistence.NHibernateDaoFactory();
            var databaseVersionDao = daoFactory.GetDatabaseVersionDao();
            //
            //Start checking -- if we use one session and its connection string that is used to conenect
            //now, NHibernate cannot be used to read the database
            //
            using (NHibernateSessionManager.Instance.GetNewSession())
            {
                var tagInDatabase = databaseVersionDao.GetDatabaseTag();
                if (tagInDatabase != MigrationLibrary.State.CurrentDatabaseTag)
                {
                    result = false;
                    Splash.Close();
                    MessageBox.Show(
                        string.Format(ResourceManager.GetString("DatabaseTagIncorrect TAG_IN_DB TAG_IN_APP"),
                                      tagInDatabase, MigrationLibrary.State.CurrentDatabaseTag),
                        ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return result;
        }

        #endregion Methods
    }
}
