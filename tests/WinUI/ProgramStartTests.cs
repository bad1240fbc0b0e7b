/*
 * Tests Program's start-up steps, calling its private statics through reflection and its public
 * Main and MigrateDatabase directly. An assembly-level orderer moves the "Program start"
 * collection, which also holds the Options tests, after all others. The collection definition
 * turns off parallel runs, because these tests change the connection setting in the exe config
 * file, the current directory and Program's static fields. Dialogs raised during a step are
 * answered by a WinForms timer. The database test creates a uniquely named PostgreSQL database and
 * drops it in finally.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Ixdalin.Utilities;
using Ixdalin.VALMEMEX.Win.UI;
using Npgsql;
using Parser;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Ixdalin.VALMEMEX.Tests.WinUI.ProgramStartLast", "Ixdalin.VALMEMEX.Tests")]

namespace Ixdalin.VALMEMEX.Tests.WinUI
{
    /// <summary>
    /// Run alone, after the others: the start reads the connection setting other tests change,
    /// and the CMS path ends the application's forms.
    /// </summary>
    [CollectionDefinition("Program start", DisableParallelization = true)]
    public class ProgramStartCollection
    {
    }

    /// <summary>Runs the "Program start" collection after the others, whatever order xunit would give them.</summary>
    public class ProgramStartLast : ITestCollectionOrderer
    {
        /// <summary>
        /// OrderBy on a bool puts false before true and is stable, so the other collections keep
        /// their relative order and any collection whose display name ends with "Program start"
        /// comes last.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName.EndsWith("Program start"));
        }
    }

    /// <summary>
    /// The program's start (Program.Main and the steps it takes): where the ini file is looked
    /// for, the database step of a first and a later start, and the monitoring-centre (CMS) switch.
    /// </summary>
    [Collection("Program start")]
    public class ProgramStartTests
    {
        /// <summary>
        /// Replaces Program's static command-line parser with one built from args, then calls the
        /// private GetIniFile, which reads that parser.
        /// </summary>
        private static string GetIniFile(params string[] args)
        {
            typeof(Program).GetField("m_CommandLineParser", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new CommandLineParser(args));
            return (string)typeof(Program).GetMethod("GetIniFile", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>Answers the program's own dialogs (message boxes, the database folder) while a start step waits on them.</summary>
        private static Timer AnswerDialogs(string databaseFolder)
        {
            // A WinForms timer ticks through the message loop, so it fires while a start step
            // shows a modal dialog and pumps messages.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot first, because closing a form inside the loop would
                // change the OpenForms collection being enumerated.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is DatabasePathForm)
                    {
                        // Single throws unless the path form has exactly one TextBox, and exactly
                        // one button named m_OkButton.
                        form.Controls.OfType<TextBox>().Single().Text = databaseFolder;
                        form.Controls.OfType<Button>().Single(b => b.Name == "m_OkButton").PerformClick();
                    }
                    else if (form.Modal)
                    {
                        // Any other modal form, such as a message box, is closed without a button
                        // being chosen, so it returns Cancel to the code waiting on it.
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void IniFileIsTheGivenOneElseTheWorkingFoldersAndAMissingGivenOneEndsTheSearch()
        {
            string folder = Path.Combine(Path.GetTempPath(), "winui_ini_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string workingFolder = Directory.GetCurrentDirectory();
            try
            {
                // With no -iniFile given, GetIniFile looks in the current directory. The test
                // therefore moves into its own temporary folder and puts the working folder back
                // in finally.
                Directory.SetCurrentDirectory(folder);
                File.WriteAllText("ValmemexMap.ini", "[Application]\n");
                string given = Path.Combine(folder, "given.ini");
                File.WriteAllText(given, "[Application]\n");

                Assert.Equal(given, GetIniFile("-iniFile=" + given));
                Assert.Equal(Path.Combine(folder, "ValmemexMap.ini"), GetIniFile());
                // A given file that does not exist yields an empty string. The search does not
                // fall back to the working folder's ValmemexMap.ini, even though that file exists
                // here.
                Assert.Equal(string.Empty, GetIniFile("-iniFile=" + Path.Combine(folder, "missing.ini")));
            }
            finally
            {
                Directory.SetCurrentDirectory(workingFolder);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DebugLevelSwitchAndItsShortFormTurnOnDevelopmentPropertiesAndExtraMessagesForBits1And4()
        {
            // The switch writes into this static, so the original object is kept and put back in
            // finally.
            ApplicationOverrides overrides = Program.ApplicationOverrides;
            try
            {
                // Each form of the switch runs against a fresh overrides object, so one run's
                // results cannot carry over into the other's asserts. The arg is passed as the
                // assert message to show which form failed.
                foreach (string arg in new[] { "-debugLevel=5", "-d=5" })
                {
                    Program.ApplicationOverrides = new ApplicationOverrides();
                    typeof(Program).GetMethod("InterpretCommandLineArgs", BindingFlags.NonPublic | BindingFlags.Static)
                        .Invoke(null, new object[] { new CommandLineParser(new[] { arg }) });

                    // 5 = 1 + 4, the two bits the test name gives. DebugSolutionExplorer must stay
                    // off when only these bits are set.
                    Assert.True(Program.ApplicationOverrides.ShowDevelopmentProperties, arg);
                    Assert.False(Program.ApplicationOverrides.DebugSolutionExplorer, arg);
                    Assert.True(Program.ApplicationOverrides.ShowExtraOutputMessages, arg);
                }
            }
            finally
            {
                Program.ApplicationOverrides = overrides;
            }
        }

        [Fact]
        public void FirstStartCreatesAndMigratesTheDatabaseAndTheNextStartFindsItMigrated()
        {
            // The connection setting is written into the exe config file. Its text is saved here
            // and restored in finally, or the file is deleted if it did not exist before.
            string configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            string configBefore = File.Exists(configFile) ? File.ReadAllText(configFile) : null;
            // The first eight hex characters of a new GUID give each run its own database name.
            string name = "valmemex_start_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Program.ResourceManager = new GlobalizedResourceManager("Languages.UI");
            // Points the program's setting at a database that does not exist yet, so the first
            // MigrateDatabase starts from version "0".
            DatabaseManager.SetConnectionString("Host=127.0.0.1;Username=valmemex;Password=valmemex", name);
            // The temp folder is the answer given if the step asks for a database folder.
            Timer answers = AnswerDialogs(Path.GetTempPath());
            try
            {
                DbMigrationInfo first = Program.MigrateDatabase();
                // The second call on the same database must find nothing to do: it starts at the
                // first call's final version and reports DatabaseWasMigrated false.
                DbMigrationInfo next = Program.MigrateDatabase();

                Assert.True(first.Success);
                Assert.Equal("0", first.BeforeMigrationVersion);
                Assert.True(int.Parse(first.AfterMigrationVersion) > 0);
                Assert.True(next.Success);
                Assert.False(next.DatabaseWasMigrated);
                Assert.Equal(first.AfterMigrationVersion, next.BeforeMigrationVersion);
            }
            finally
            {
                answers.Dispose();
                // Clearing the Npgsql pools leaves no pooled connection holding the database open.
                // WITH (FORCE) ends any remaining sessions, because PostgreSQL drops a database
                // only when nobody is connected.
                NpgsqlConnection.ClearAllPools();
                using (var connection = new NpgsqlConnection("Host=127.0.0.1;Username=valmemex;Password=valmemex;Database=postgres"))
                {
                    connection.Open();
                    new NpgsqlCommand("DROP DATABASE IF EXISTS " + name + " WITH (FORCE)", connection).ExecuteNonQuery();
                }
                if (configBefore == null)
                {
                    File.Delete(configFile);
                }
                else
                {
                    File.WriteAllText(configFile, configBefore);
                }
            }
        }

        [Fact]
        public void CmsSwitchWithAFileReportsTheStartToTheMonitoringCentreInsteadOfOpeningTheProgram()
        {
            // A port above 32767, beyond a 16-bit number.
            TcpListener centre = null;
            // ++port runs before each try, so ports are tried from 40001 upward. A SocketException
            // means the port is taken, and the loop moves on to the next one.
            int port = 40000;
            while (centre == null)
            {
                try
                {
                    centre = new TcpListener(IPAddress.Any, ++port);
                    centre.Start();
                }
                catch (SocketException)
                {
                    centre = null;
                }
            }
            string file = Path.GetTempFileName();
            // The keys are in the key=value form the -cms switch reads, and np is given the
            // listener's port.
            File.WriteAllText(file, "o=2\npi=4242\nnp=" + port + "\n");
            Timer answers = AnswerDialogs(Path.GetTempPath());
            try
            {
                // With -cms and a file, Main is expected to report to the centre and return
                // without running the database step, so DatabaseMigrationInfo stays null.
                Program.Main(new[] { "-cms", file });

                Assert.True(ApplicationDetails.LaunchByCMS);
                Assert.Null(ApplicationDetails.DatabaseMigrationInfo);
                // Pending is true only when a connection is waiting to be accepted. ReadByte
                // returns -1 at end of stream, so >= 0 shows that at least one byte was sent.
                Assert.True(centre.Pending());
                using (TcpClient client = centre.AcceptTcpClient())
                {
                    Assert.True(client.GetStream().ReadByte() >= 0);
                }
            }
            finally
            {
                answers.Dispose();
                centre.Stop();
                File.Delete(file);
            }
        }
    }
}
