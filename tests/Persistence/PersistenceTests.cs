/*
 * Integration tests run the program's persistence code against a migrated scratch database. A
 * class fixture points the program's connection setting at that database for the life of the test
 * class and puts the old setting back afterwards. Each test writes through one NHibernate session
 * and reads back through a new one, so results come from the database and not from a session's
 * cache. Some results are checked through the DAOs and some by direct SQL through
 * MigratedDatabase.Count. Several tests set the process-wide ValmemexSession.CurrentPanel or
 * Operator and restore the earlier value when done.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Cryptography;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Tests.Migration;
using Ixdalin.VALMEMEX.Win.UI;
using NHibernate;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Persistence
{
    /// <summary>
    /// A migrated scratch database made the program's connection setting before NHibernate's
    /// session factory (a process-wide singleton) is built; the setting is put back afterwards.
    /// </summary>
    public class PersistenceDatabase : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the scratch database exists and
        /// its ConnectionString is ready when the constructor switches the setting to it.
        /// </summary>
        public readonly MigratedDatabase Db = new MigratedDatabase();
        /// <summary>
        /// Captured at construction, before the constructor changes it, so Dispose can write back
        /// the setting that was in force beforehand.
        /// </summary>
        private readonly string m_Setting = DatabaseManager.GetConnectionString();

        public PersistenceDatabase()
        {
            // RefreshSection makes ConfigurationManager read connectionStrings from the file again
            // instead of returning its cached section, so later reads see the scratch database.
            DatabaseManager.SetConnectionString(Db.ConnectionString, null);
            ConfigurationManager.RefreshSection("connectionStrings");
        }

        /// <summary>
        /// The setting is restored before the scratch database is disposed, so the program's
        /// setting never names a database that is already gone.
        /// </summary>
        public void Dispose()
        {
            DatabaseManager.SetConnectionString(m_Setting, null);
            Db.Dispose();
        }
    }

    /// <summary>
    /// xUnit does not run classes that share a collection name in parallel with each other. Tests
    /// here set process-wide state such as ValmemexSession.CurrentPanel.
    /// </summary>
    [Collection("Current panel")]
    public class PersistenceTests : IClassFixture<PersistenceDatabase>
    {
        private readonly MigratedDatabase m_Db;
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own
        /// factory, while the database fixture is shared by every test in the class.
        /// </summary>
        private readonly IDaoFactory m_Daos = new NHibernateDaoFactory();

        public PersistenceTests(PersistenceDatabase database)
        {
            m_Db = database.Db;
        }

        /// <summary>
        /// Each call opens an independent session with a TimestampInterceptor, and the caller owns
        /// and disposes it. Reading in a second session shows what was committed to the database.
        /// </summary>
        private static ISession NewSession()
        {
            return NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor());
        }

        /// <summary>
        /// Each entry is read in full into memory and decoded as UTF-8 text, keyed by its name, so
        /// small text entries such as "hash" and "salt" can be compared directly. An entry whose
        /// name repeats overwrites the earlier one.
        /// </summary>
        private static Dictionary<string, string> ReadZip(string file)
        {
            var entries = new Dictionary<string, string>();
            using (var zip = new ZipInputStream(File.OpenRead(file)))
            {
                for (ZipEntry entry = zip.GetNextEntry(); entry != null; entry = zip.GetNextEntry())
                {
                    var data = new MemoryStream();
                    // On a ZipInputStream, CopyTo reads only up to the end of the current entry,
                    // so each buffer holds one entry's data.
                    zip.CopyTo(data);
                    entries[entry.Name] = Encoding.UTF8.GetString(data.ToArray());
                }
            }
            return entries;
        }

        [Fact]
        public void OperatorIsFoundByLoginNameOnlyWithItsPassword()
        {
            using (ISession session = NewSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // The salt and hash are built from the plain password as the program does it. The
                // role must exist exactly once in the migrated seed data, otherwise Single throws.
                var op = new ValmemexOperator("jdoe", "s3cret", OperatorPrinterLanguageTypes.English);
                op.Salt = CryptoHelper.GenerateSalt();
                op.Hash = CryptoHelper.GenerateHash(op.Password + op.Salt);
                op.Role = m_Daos.GetValmemexRoleDao().GetAll(session).Single(r => r.Name == "ACMSRole");
                m_Daos.GetValmemexOperatorDao().Save(session, op);
                tx.Commit();
            }

            using (ISession session = NewSession())
            {
                IValmemexOperatorDao dao = m_Daos.GetValmemexOperatorDao();
                // The lookup happens in a new session, so the password is read back from its
                // stored form; the count after the block shows the column does not hold the plain
                // text.
                ValmemexOperator found = dao.GetOperatorByLoginnamePassword(session, "jdoe", "s3cret");
                Assert.Equal("s3cret", found.Password);
                // These two rights are the ones the seeded ACMSRole grants and denies, loaded
                // through the operator's role.
                Assert.True(found.Role.PanelCommunicationActions.SendToPanel);
                Assert.False(found.Role.AccountActions.CreateAccount);
                // A zero DateTime would mean no creation date was set when the operator was saved.
                Assert.NotEqual(default(DateTime), found.CreatedDate);
                // A wrong password and an unknown login name both give null rather than throwing.
                Assert.Null(dao.GetOperatorByLoginnamePassword(session, "jdoe", "wrong"));
                Assert.Null(dao.GetOperatorByLoginnamePassword(session, "nobody", "s3cret"));
            }
            // the password column holds the encrypted text
            Assert.Equal(1, m_Db.Count("select count(*) from valmemexoperator where loginname = 'jdoe' and password <> 's3cret'"));
        }

        [Fact]
        public void PanelEventsAreSavedReadByTheNamedQueriesAndDeleted()
        {
            // Three events for panel 4711 are saved, with EventId 1 to 3 dated 1 to 3 January.
            // Only the third has the type WALKTEST_TEST_SUCCESS, and each event carries two
            // parameters.
            var dao = new PanelEventDao();
            using (ISession session = NewSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                for (int i = 1; i <= 3; i++)
                {
                    var panelEvent = new PanelEvent(4711, "SN1", i, i == 3 ? "WALKTEST_TEST_SUCCESS" : "ALARM", new DateTime(2024, 1, i), "1.2", "T", "A", "M", "R", "RM");
                    panelEvent.AddParameter(new PanelEventParameter("Point", "P" + i));
                    panelEvent.AddParameter(new PanelEventParameter("User", "U" + i));
                    dao.Save(session, panelEvent);
                }
                tx.Commit();
            }

            using (ISession session = NewSession())
            {
                List<PanelEvent> events = dao.GetAllPanelEventsForPanel(session, 4711);
                // The events come back in EventId order, each with its parameters in the order
                // they were added.
                Assert.Equal(new[] { 1, 2, 3 }, events.Select(e => e.EventId));
                Assert.Equal(new[] { "Point", "User" }, events[1].ParameterList.Select(p => p.Name));
                Assert.Equal("U2", events[1].ParameterList[1].Value);
                // PanelEventId is the database identifier, not the EventId given to the
                // constructor. Asking for events after the second one's PanelEventId returns only
                // EventId 3, so the bound is exclusive.
                Assert.Equal(new[] { 3 }, dao.GetOnePanelsEventsAfterPanelEventId(session, 4711, events[1].PanelEventId).Select(e => e.EventId));
                // With 2 January as the date, events 2 and 3 come back, so an event dated exactly
                // on the bound is included.
                Assert.Equal(new[] { 2, 3 }, dao.GetOnePanelsEventsAfterDate(session, 4711, new DateTime(2024, 1, 2)).Select(e => e.EventId));
                // A start of -1 lies below every identifier, so the result is every walk test
                // event of the panel, which is only event 3.
                Assert.Equal(new[] { 3 }, dao.GetOnePanelsAllEventsAfterPanelEventIdWalkTest(session, 4711, -1).Select(e => e.EventId));
                // With the flag false the latest event is EventId 3; with it true none of the
                // three qualifies and null is returned.
                Assert.Equal(3, dao.GetLastEventForPanel(session, "SN1", 4711, false).EventId);
                Assert.Null(dao.GetLastEventForPanel(session, "SN1", 4711, true));
            }

            // the activity log (written by ActivityLogger's log appender) is read for the activity report
            m_Db.Count("with i as (insert into activitylog (categorygroup, severity, activitycategory, paneltype, panelserialnumber, valmemexuserdata, messagekey)" +
                       " values (1, 1, 1, 1, 'SN1', '1;admin', 'PanelSaved') returning 1) select count(*) from i");
            // The row above is inserted through Count by wrapping the INSERT in a CTE that returns
            // one row per insert, since Count only runs SELECT-shaped SQL.
            using (ISession session = NewSession())
            {
                ActivityEvent activity = Assert.Single(m_Daos.GetActivityLogDao().GetAllActivityForPanel(session, "SN1"));
                // The user data '1;admin' comes back as the user name "admin", the part after the
                // semicolon.
                Assert.Equal("admin", activity.ValmemexUserName);
                // Starting one below the row's own Id returns that row and nothing later, so it is
                // the newest activity row.
                Assert.Single(m_Daos.GetActivityLogDao().GetAllActivityAfterActivityId(session, activity.Id - 1));
            }

            using (ISession session = NewSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // The delete runs in a committed transaction, and the result is then checked by
                // direct SQL rather than through the session.
                dao.DeletePanelsEventsForPanel(session, 4711);
                tx.Commit();
            }
            Assert.Equal(0, m_Db.Count("select count(*) from panelevent where panelid = 4711"));
        }

        [Fact]
        public void ActivityIsWrittenThroughTheProgramsLogConfigurationWithItsTimeWhateverTheDebugOptions()
        {
            // the program's config file, pointed at the scratch database, read as the program reads it: as its application domain's
            string folder = Path.Combine(Path.GetTempPath(), "activity_" + Guid.NewGuid().ToString("N"));
            // The copy keeps the program's own config file name so that the new application domain
            // reads it as that program's configuration.
            string configFile = Path.Combine(folder, "Ixdalin.VALMEMEX.Win.UI.exe.config");
            Directory.CreateDirectory(folder);
            // The edit is made on a copy in a temporary folder, so the config file beside the test
            // assemblies stays unchanged for other tests.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ixdalin.VALMEMEX.Win.UI.exe.config"), configFile);
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = configFile }, ConfigurationUserLevel.None);
            // Only the ValmemexDatabase connection string is changed, to the scratch database; the
            // rest of the program's configuration, including its logging setup, stays as shipped.
            config.ConnectionStrings.ConnectionStrings["ValmemexDatabase"].ConnectionString = m_Db.ConnectionString;
            config.Save();
            // The new domain loads the same assemblies from the test's base directory but reads
            // the copied file as its configuration. Static state such as the logging setup and
            // NHibernate singletons is separate from this domain's.
            AppDomain program = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile });
            try
            {
                // AppDomain data is the way to hand the folder across. The callback reads it back
                // with GetData, since it runs in the other domain and cannot see this method's
                // locals.
                program.SetData("LoggingFolder", folder);
                // DoCallBack runs the static method inside the program domain, so logging is
                // configured and written there, not in the test's own domain.
                program.DoCallBack(LogAPanelExportWithDebuggingOff);
            }
            finally
            {
                // Unloading in finally frees the other domain and its loaded state even when the
                // callback throws. The folder is deleted only after that.
                AppDomain.Unload(program);
                Directory.Delete(folder, true);
            }

            using (ISession session = NewSession())
            {
                // The row is read back in the test's own domain through the DAO. Exactly one
                // activity exists for SN22, with the exported panel's name as its panel name.
                ActivityEvent activity = Assert.Single(m_Daos.GetActivityLogDao().GetAllActivityForPanel(session, "SN22"));
                Assert.Equal(ActivityCategoryTypes.PanelExported, activity.Category);
                Assert.Equal("Exported", activity.PanelName);
                // LogDate must lie within a minute of the current UTC time, so the stored time is
                // compared as UTC.
                Assert.InRange(activity.LogDate, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
            }
        }

        private static void LogAPanelExportWithDebuggingOff()
        {
            // Both flags are passed as false. The logging folder comes from the domain data set by
            // the test.
            Ixdalin.VALMEMEX.Win.UI.LoggerConfiguration.Initialize((string)AppDomain.CurrentDomain.GetData("LoggingFolder"), false, false);
            ActivityLogger.PanelExported("Exported", "SN22");
            // Shutdown is called before the callback returns, so the logging set up here is ended
            // inside the domain that set it up.
            Ixdalin.VALMEMEX.Win.UI.LoggerConfiguration.Shutdown();
        }

        [Fact]
        public void PanelIsSavedLockedAndLoadedBackThroughPanelDao()
        {
            // The Igor preset is changed from its defaults in several places before saving, so a
            // value lost on load shows up as a mismatch.
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.Igor, "Site_A");
            panel.SerialNumber = "123456";
            panel.VALMEMEXPasscode = "9876";
            panel.InternalProgram01 = "Doors";
            ArmCategoryOperationSet arming = panel.AreaTimeModelList.First().AlwaysAllowedOperationSet.ArmCategoryOperations;
            // The flag is flipped from whatever the preset holds, so the loaded value proves it
            // was stored and not just defaulted.
            arming.MayDisarmArea = !arming.MayDisarmArea;
            // each device type's own settings (plain, yes/no in a boolean column, by property, flag in a smallint)
            PointDevice point = panel.DeviceList.OfType<PointDevice>().First();
            point.Bypassable = YesNoTypes.No;
            point.InternalProgram3 = YesNoTypes.Yes;
            panel.DeviceList.OfType<SystemKeypadDevice>().First().KeypadAlarmVolume = 3;
            panel.DeviceList.OfType<SystemKeypadDevice>().First().PublicKeypad = true;
            // parts made as the navigation menus make them
            MapSecurityPanel current = ValmemexSession.CurrentPanel;
            ValmemexSession.CurrentPanel = panel;
            var receiver = new IPReceiver("Receiver 1");
            panel.IPCommunicator.AddIPReceiver(receiver, true);
            ValmemexSession.CurrentPanel = current;
            panel.IPCommunicator.PrimaryIPReceiver = receiver;
            var schedule = new ScheduledAction("Schedule 1", panel) { TimeConstraint = new ScheduledActionTimeConstraint(ScheduleFrequencyTypes.Daily) };
            ((ArmAreaAction)schedule.AddAction(new ArmAreaAction("Arm"))).AddArea(panel.AllAreaList.Last());
            panel.AddSmartkeyProfile(new SmartkeyProfile("Smartkey 1", panel)).AddAreaToScope(panel.AllAreaList.Last());
            panel.AddMumUserGroup(new Mumuser("Group 1", panel), true);
            IPanelDao dao = m_Daos.GetPanelDao();
            using (ISession session = NewSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // Saving in a committed transaction of its own lets the next session load the
                // panel from the database.
                dao.SaveOrUpdate(session, panel);
                tx.Commit();
            }

            using (ISession session = NewSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                MapSecurityPanel loaded = dao.GetById(session, panel.Id, false);
                Assert.Equal(panel.SerialNumber, loaded.SerialNumber);
                Assert.Equal("9876", loaded.VALMEMEXPasscode);
                // The loaded panel is locked for user 1 on "machine" with this session's guid, and
                // the lock info read right after must report it as locked.
                dao.LockPanel(session, loaded, 1, "machine", ValmemexSession.SessionGuid);
                Assert.True(dao.GetPanelLockInfo(session, loaded).IsPanelLocked);
                Assert.Equal(panel.AllAreaList.Select(a => a.Name), loaded.AllAreaList.Select(a => a.Name));
                Assert.Equal(panel.AllAreaList.Select(a => a.DeviceList.Count), loaded.AllAreaList.Select(a => a.DeviceList.Count));
                // Device types are sorted by name, so the check does not depend on the order of
                // the loaded device list.
                Assert.Equal(panel.DeviceList.Select(d => d.GetType()).OrderBy(t => t.Name), loaded.DeviceList.Select(d => d.GetType()).OrderBy(t => t.Name));
                Assert.Equal(panel.PanelUserList.Select(u => u.FirstName), loaded.PanelUserList.Select(u => u.FirstName));
                // each device is connected to the same port of the same parent
                Func<MapSecurityPanel, IEnumerable<string>> connections = p => p.DeviceList
                    .Select(d => d.Name + "@" + (d.ConnectedTo == null ? "" : d.ConnectedTo.Name + "/" + d.ConnectedTo.ParentDevice.Name)).OrderBy(c => c);
                // Each device becomes "name@port/parent", or "name@" when unconnected, and the
                // strings are sorted. A device hung on another port or parent after loading
                // changes the list.
                Assert.Equal(connections(panel), connections(loaded));
                PointDevice loadedPoint = loaded.DeviceList.OfType<PointDevice>().Single(d => d.Name == point.Name);
                Assert.Equal(new[] { YesNoTypes.No, YesNoTypes.Yes }, new[] { loadedPoint.Bypassable, loadedPoint.InternalProgram3 });
                SystemKeypadDevice keypad = loaded.DeviceList.OfType<SystemKeypadDevice>().First();
                Assert.Equal(3, keypad.KeypadAlarmVolume);
                Assert.True(keypad.PublicKeypad);
                // the panel's other parts
                Func<MapSecurityPanel, string> parts = p => string.Join(";", p.PointTypesList.Sum(t => t.LogicalStateTriggerList.Count), p.EventGroupsList.Sum(g => g.AllEvent.Count), p.MUMUserList.Single().Name,
                    p.ScheduledActionList.Single().ActionList.OfType<ArmAreaAction>().Single().AreaList.Single().Name, p.SmartkeyProfileList.Single().AreaScopeList.Single().Name,
                    p.IPCommunicator.PrimaryIPReceiver.Name, p.LPRMiscOptions.ReportingEvents1.LoggingEventType, p.DeviceList.OfType<PointDevice>().Count(d => d.PointTypeString != null),
                    string.Concat(p.DeviceContainerList.Select(c => c.Name + c.DeviceList.Count + c.ConnectedTo.Name)), p.InternalProgram01,
                    string.Concat(p.AreaTimeModelList.Select(m => m.Name + m.AlwaysAllowedOperationSet.Name + m.AreaList.Count + m.AlwaysAllowedOperationSet.ArmCategoryOperations.MayDisarmArea)));
                // The same function runs on the unsaved panel and the loaded one, so any part that
                // differs after the round trip makes the strings unequal.
                Assert.Equal(parts(panel), parts(loaded));
                Assert.Equal(panel.PanelUserList.Select(u => u.CurrentAccessProfileName), loaded.PanelUserList.Select(u => u.CurrentAccessProfileName));
                Assert.Equal(panel.TimeModelList.Select(t => t.Name + string.Concat(t.TimeModelDayList.Select(d => d.DayModel.Name + d.DayModel.FirstInterval))),
                             loaded.TimeModelList.Select(t => t.Name + string.Concat(t.TimeModelDayList.Select(d => d.DayModel.Name + d.DayModel.FirstInterval))));
                Assert.Equal(panel.HolidayList.Select(h => h.Name + h.ValidFrom), loaded.HolidayList.Select(h => h.Name + h.ValidFrom));

                // The summary found by the configuration name must be the same record the panel
                // was saved as.
                PanelSummary summary = m_Daos.GetPanelSummaryDao().GetByPanelConfigurationName(session, "Site_A");
                Assert.Equal(panel.Id, summary.Id);
                // an underscore typed by the user matches only itself
                Assert.Single(m_Daos.GetPanelSummaryDao().GetByPanelConfigurationsNamesStartsWith(session, "Site_"));
                // If the underscore were a LIKE wildcard, "Sit_" would match "Site_A" (the
                // underscore standing for "e"), so an empty result shows it is matched literally.
                Assert.Empty(m_Daos.GetPanelSummaryDao().GetByPanelConfigurationsNamesStartsWith(session, "Sit_"));
            }
        }

        /// <summary>The configuration files that Publish (MainWinForm.AdminBackupAndReports OnPublishButtonClick) writes for the panel, offline.</summary>
        private static Dictionary<string, string> Publish(MapSecurityPanel panel)
        {
            // The Settings class is reached by reflection from the UI assembly, via the assembly
            // of StaticConfigFileHelper, and its Default instance is read through the static
            // property.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(StaticConfigFileHelper).Assembly
                .GetType("Ixdalin.VALMEMEX.Win.UI.Properties.Settings").GetProperty("Default").GetValue(null, null);
            // The static support files are taken from the SupportFilesForMAP1500 folder in the
            // test's base directory, and the override flag makes StaticConfigFileHelper use that
            // path.
            settings["StaticConfigFilePath"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SupportFilesForMAP1500");
            settings["OverrideStaticConfigFilePath"] = true;
            // A fresh random folder per call keeps the files of one publish from mixing with
            // another's.
            string outputPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(outputPath);
            try
            {
                var manager = new ConfigManager();
                manager.WriteConfigFiles(panel, outputPath, StaticConfigFileHelper.BehaviorProfileFilePath(), StaticConfigFileHelper.LprFilePath(panel),
                    string.Empty, string.Empty, string.Empty, string.Empty, true, ApplicationDetails.ProductVersion);
                manager.WriteConfigFilesForOII(panel, outputPath, ApplicationDetails.ProductVersion);
                // Keys are paths relative to the output folder, so two publishes into different
                // folders can be compared. Contents are Base64 text so binary files compare as
                // strings.
                return Directory.GetFiles(outputPath, "*", SearchOption.AllDirectories)
                    .ToDictionary(f => f.Substring(outputPath.Length), f => System.Convert.ToBase64String(File.ReadAllBytes(f)));
            }
            finally
            {
                // The override flag is turned off and the folder deleted whether or not writing
                // succeeded; the returned dictionary is the only record of the files.
                settings["OverrideStaticConfigFilePath"] = false;
                Directory.Delete(outputPath, true);
            }
        }

        /// <summary>
        /// Jobs 9-12, 17, 20, 28: each preset the factory makes, saved (PanelHelper.SavePanel's PanelDao.SaveOrUpdate) and
        /// opened again, validates with the same errors and warnings and publishes the same files (the panel's checksum
        /// that Check Sync compares) as before it was saved.
        /// </summary>
        [Fact]
        public void PresetsSavedAndOpenedAgainValidateAndPublishAsBefore()
        {
            // Differences from every preset are collected before any assertion, so a single run
            // reports all of them.
            var differences = new List<string>();
            // The current panel is saved here because the errors function below replaces it for
            // each panel it validates.
            MapSecurityPanel current = ValmemexSession.CurrentPanel;
            // Validation and publishing read the current panel, as they do in the program.
            Func<MapSecurityPanel, List<string>> errors = p => (ValmemexSession.CurrentPanel = p).ValidateAll()
                .Select(e => e.Severity + " " + e.ErrorCode + " " + e.ErrorObjectString + " " + e.PropertyName).OrderBy(e => e).ToList();
            // Each preset is made, validated and published, then saved in one session and loaded
            // in another, and validated and published again.
            foreach (MapSecurityPanelFactory.PanelType type in new[] { MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, MapSecurityPanelFactory.PanelType.LoadTestDefault,
                MapSecurityPanelFactory.PanelType.SSI, MapSecurityPanelFactory.PanelType.Igor, MapSecurityPanelFactory.PanelType.Simon, MapSecurityPanelFactory.PanelType.Bertha,
                MapSecurityPanelFactory.PanelType.OtGermany, MapSecurityPanelFactory.PanelType.PanelOnly })
            {
                // The creation info carries the product version, the same one passed to Publish.
                MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(type, "Preset " + type, new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
                List<string> errorsBefore = errors(panel);
                Dictionary<string, string> filesBefore = Publish(panel);
                using (ISession session = NewSession())
                using (ITransaction tx = session.BeginTransaction())
                {
                    m_Daos.GetPanelDao().SaveOrUpdate(session, panel);
                    tx.Commit();
                }
                using (ISession session = NewSession())
                using (ITransaction tx = session.BeginTransaction())
                {
                    MapSecurityPanel loaded = m_Daos.GetPanelDao().GetById(session, panel.Id, false);
                    List<string> errorsAfter = errors(loaded);
                    // Each error is a sorted "severity code object property" string, so only
                    // errors present on one side are reported, whatever their order.
                    differences.AddRange(errorsBefore.Except(errorsAfter).Select(e => type + " lost: " + e));
                    differences.AddRange(errorsAfter.Except(errorsBefore).Select(e => type + " gained: " + e));
                    Dictionary<string, string> filesAfter = Publish(loaded);
                    // A file name counts as different when it exists on only one side or when its
                    // Base64 contents differ.
                    differences.AddRange(filesBefore.Keys.Union(filesAfter.Keys)
                        .Where(f => !filesBefore.ContainsKey(f) || !filesAfter.ContainsKey(f) || filesBefore[f] != filesAfter[f]).Select(f => type + " differs: " + f));
                }
            }
            // The earlier current panel is put back before the assertion, so a failing run still
            // leaves it restored.
            ValmemexSession.CurrentPanel = current;
            Assert.True(differences.Count == 0, string.Join("\n", differences));
        }

        /// <summary>
        /// Jobs 11-13: a panel saved (PanelHelper.SavePanel) and opened again (as MainWinForm.LoadPanel) counts as
        /// unchanged, so Close asks to save only after a change, and no more once that change is saved. The settings
        /// held in objects of their own (the address, a keypad's user tamper, a power supply's AC fail settings, a
        /// point's entry and exit delay) and as links (a user's smartkey profile, a user supervision device's user, a
        /// holiday's schedule) come back, and so does the IPC flag that a connect sets.
        /// </summary>
        [Fact]
        public void PanelCountsAsChangedOnlyBetweenAChangeAndItsSave()
        {
            // The current panel and operator are both replaced during the test and put back in the
            // finally block.
            MapSecurityPanel current = ValmemexSession.CurrentPanel;
            ValmemexOperator currentOperator = ValmemexSession.Operator;
            using (ISession session = NewSession())
            {
                // Operator 1 comes from the migrated seed data, and it is the session's operator
                // while the panel is saved and locked below.
                ValmemexSession.Operator = m_Daos.GetValmemexOperatorDao().GetById(session, 1, false);
            }
            // PanelHelper.SavePanel takes no panel, and the test relies on it saving the session's
            // current panel.
            MapSecurityPanel panel = ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.Igor, "Saved and closed");
            PanelUser user = panel.PanelUserList.Last();
            user.CurrentSmartkeyProfile = panel.AddSmartkeyProfile(new SmartkeyProfile("Gate", panel));
            panel.Address = new Address("12 Rue Alpha", "Bat B", "Etage 3", "Lyon", "Rhone", "69001", "France");
            panel.DeviceList.OfType<SystemKeypadDevice>().First().UserTamper = new UserTamperSettings { Enabled = false, MaxIncorrectAttempts = 4, LockoutMinutes = 45 };
            panel.DeviceList.OfType<PowerSupplyDevice>().First().ACFailTimeMonitored = new ACFailureMonitored { ACFailTime = 17, Monitored = true, ReportWhenDisArmed = false };
            panel.DeviceList.OfType<PointDevice>().First().Entry = PointEntryDelayTypes.Delay2;
            panel.DeviceList.OfType<PointDevice>().First().Exit = PointExitDelayTypes.Follower;
            panel.DeviceList.OfType<UserSupervisionDevice>().First().AssociatedUser = user;
            // The holiday is attached through the schedule only. The settings function reads the
            // schedule back from the holiday's side, so the link must survive from both ends.
            new ScheduledAction("Night Arm", panel) { TimeConstraint = new ScheduledActionTimeConstraint(ScheduleFrequencyTypes.Daily) }.AddHoliday(new Holiday(panel) { Name = "Harbour Day" });
            panel.IsIPCEnabled = YesNoTypes.Yes;
            // The fingerprint uses null-conditional access so that a missing link shows as an
            // empty field instead of throwing. ReportWhenArmed is never set, so its default is
            // what gets compared.
            Func<MapSecurityPanel, string> settings = p => string.Join(";", p.PanelUserList.Last().CurrentSmartkeyProfileName, p.Address.FirstAddressLine, p.Address.Country,
                p.DeviceList.OfType<SystemKeypadDevice>().First().UserTamper.MaxIncorrectAttempts, p.DeviceList.OfType<SystemKeypadDevice>().First().UserTamper.LockoutMinutes,
                p.DeviceList.OfType<SystemKeypadDevice>().First().UserTamper.Enabled, p.DeviceList.OfType<PowerSupplyDevice>().First().ACFailTimeMonitored.ACFailTime,
                p.DeviceList.OfType<PowerSupplyDevice>().First().ACFailTimeMonitored.ReportWhenArmed, p.DeviceList.OfType<PowerSupplyDevice>().First().ACFailTimeMonitored.ReportWhenDisArmed,
                p.DeviceList.OfType<PointDevice>().First().Entry, p.DeviceList.OfType<PointDevice>().First().Exit,
                p.DeviceList.OfType<UserSupervisionDevice>().First().AssociatedUser?.Guid,
                p.HolidayList.Single(h => h.Name == "Harbour Day").ScheduledActionList.SingleOrDefault()?.Name, p.IsIPCEnabled);
            // The fingerprint is taken before the first save, so it describes the panel as built,
            // not as stored.
            string before = settings(panel);
            PanelHelper.SavePanel();
            // Closing the PanelSession first means GetSession hands out a new session, so the
            // panel is loaded from the database and not from a cached object. The lock is then
            // taken on the panel just loaded.
            Func<MapSecurityPanel> open = () =>
            {
                PanelSession.Instance.Close();
                ValmemexSession.CurrentPanel = m_Daos.GetPanelDao().GetById(PanelSession.Instance.GetSession(), ValmemexSession.CurrentPanel.Id, false);
                PanelHelper.GetPanelLock(LockTypes.Lock);
                return ValmemexSession.CurrentPanel;
            };
            try
            {
                // A panel that has just been opened must not count as dirty, otherwise Close would
                // ask to save without a change.
                Assert.False(DomainObject.IsDirty(open()));
                Assert.Equal(before, settings(ValmemexSession.CurrentPanel));
                ValmemexSession.CurrentPanel.ContactName = "Changed";
                // One property change is enough to mark the panel dirty. Saving clears the mark,
                // and opening again must both stay clean and show the new value.
                Assert.True(DomainObject.IsDirty(ValmemexSession.CurrentPanel));
                PanelHelper.SavePanel();
                Assert.False(DomainObject.IsDirty(ValmemexSession.CurrentPanel));
                Assert.False(DomainObject.IsDirty(open()));
                Assert.Equal("Changed", ValmemexSession.CurrentPanel.ContactName);

                // links kept from one side come back on the other: an EMIL120's LED table, a coded arming device's arming unit, a virtual key switch's virtual output
                MapSecurityPanel p = ValmemexSession.CurrentPanel;
                // The EMIL120 is connected to the first ZalnoNex device's loop and given its
                // default ports before the LED table is connected to it, with the last user and
                // the first Level2 area.
                var emil = new EMIL120Device("EMIL", p);
                emil.ConnectTo(p.DeviceList.OfType<ZalnoNexDevice>().First().Loop);
                emil.PopulateDefaultPorts();
                new LEDTableDevice("LED table", p).ConnectTo(emil, p.PanelUserList.Last(), p.AllAreaList.OfType<Level2Area>().First());
                var coded = new CodedArmingDevice("Coded", p);
                coded.ConnectTo(p.DeviceList.OfType<NVK100Device>().First().CodedArmingPointPort);
                // The link is set only on the Blocklock's list; the check below reads it from the
                // coded arming device's side.
                p.DeviceContainerList.OfType<Blocklock>().First().CodedArmingDeviceListPP = new List<CodedArmingDevice> { coded };
                var keySwitch = new VirtualKeySwitchDevice("VKS", p);
                // The key switch is set only in the virtual output's list; the check below reads
                // it from the key switch's side.
                new VirtualOutputDevice("VO", p).VirtualPointListPP = new List<Device> { keySwitch };
                PanelHelper.SavePanel();
                Assert.False(DomainObject.IsDirty(ValmemexSession.CurrentPanel));
                Assert.False(DomainObject.IsDirty(open()));
                // After a save and a fresh open, each link made from one side is found on the
                // other side of the loaded panel.
                Assert.Equal("LED table", ValmemexSession.CurrentPanel.DeviceList.OfType<EMIL120Device>().Single(d => d.Name == "EMIL").ConnectedLEDTableList?.Name);
                Assert.Equal("Blocklock", ValmemexSession.CurrentPanel.DeviceList.OfType<CodedArmingDevice>().Single(d => d.Name == "Coded").ControlledCaldelioArmingUnitList.Single().Name);
                Assert.Equal("VO", ValmemexSession.CurrentPanel.DeviceList.OfType<VirtualKeySwitchDevice>().Single(d => d.Name == "VKS").VirtualOutputDeviceList.Single().Name);
            }
            finally
            {
                // The lock is released and the panel session closed before the session state is
                // restored, even if an assertion failed.
                PanelHelper.ReleasePanelLock();
                PanelSession.Instance.Close();
                ValmemexSession.CurrentPanel = current;
                ValmemexSession.Operator = currentOperator;
            }
        }

        [Fact]
        public void PanelIsExportedWithAPasscodeAndImportedIntoTheDatabase()
        {
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Exported");
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            // The exporter is built with version 1.2; the importers below are built with 1.1 and
            // 1.2.
            var exporter = new PanelExporter(zip, new Version(1, 2), string.Empty);
            exporter.Salt = CryptoHelper.GenerateSalt();
            // The passcode "1234" is hashed with the salt, as the operator password is, and the
            // exporter writes both into the archive.
            exporter.Hash = CryptoHelper.GenerateHash("1234" + exporter.Salt);
            exporter.AddPanel(panel);
            exporter.Flush();

            // the import form checks the passcode typed against the archive's salt and hash
            Dictionary<string, string> entries = ReadZip(zip);
            // The archive's "hash" and "salt" entries are plain text, so the hash of the right
            // passcode plus the stored salt equals the stored hash, and a wrong passcode's does
            // not.
            Assert.Equal(entries["hash"], CryptoHelper.GenerateHash("1234" + entries["salt"]));
            Assert.NotEqual(entries["hash"], CryptoHelper.GenerateHash("4321" + entries["salt"]));
            // An importer at version 1.1 throws IncompatibleVersionException in its constructor
            // for this archive, written at 1.2.
            Assert.Throws<IncompatibleVersionException>(() => new PanelImporter(zip, new Version(1, 1)));

            var importer = new PanelImporter(zip, new Version(1, 2));
            Assert.Equal("Exported", Assert.Single(importer.LoadManifest()).PanelConfigurationName);
            // The panel is picked out of the archive by its Guid as a string and is loaded before
            // the zip is deleted.
            MapSecurityPanel imported = importer.LoadPanel(panel.Guid.ToString());
            Assert.Equal(panel.DeviceList.Count, imported.DeviceList.Count);
            File.Delete(zip);

            using (ISession session = NewSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // The imported panel is saved as a new record, and a direct count checks that
                // exactly one panel named "Exported" exists.
                m_Daos.GetPanelDao().SaveOrUpdate(session, imported);
                tx.Commit();
            }
            Assert.Equal(1, m_Db.Count("select count(*) from mappanel where name = 'Exported'"));
        }

        [Fact]
        public void DatabaseVersionIsReadAndWritten()
        {
            IDatabaseVersionDao dao = m_Daos.GetDatabaseVersionDao();
            // The scratch database was migrated to the latest migration, so its tag equals the
            // library's current tag.
            Assert.Equal(MigrationLibrary.State.CurrentDatabaseTag, dao.GetDatabaseTag());
            // The version written is read straight back through the same DAO, with all four parts
            // kept.
            dao.SetApplicationVersionOfDatabase(new Version(5, 6, 7, 8));
            Assert.Equal(new Version(5, 6, 7, 8), dao.GetApplicationVersionOfDatabase());
        }

        [Fact]
        public void BackupIsWrittenWithItsPasscodeAndRestored()
        {
            // The manager is given the scratch database's connection string, so backup and restore
            // act on that database only.
            var manager = new DatabaseManager(m_Db.ConnectionString);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string backup = Path.Combine(folder, "valmemex.bak");
            manager.Backup(backup);
            string salt = CryptoHelper.GenerateSalt();
            // The zip gets the passcode hash and the salt as given, and the entries read back
            // below must match them exactly.
            new DatabaseBackupHandler().Flush(Path.Combine(folder, "valmemex.zip"), CryptoHelper.GenerateHash("1234" + salt), salt);

            Dictionary<string, string> entries = ReadZip(Path.Combine(folder, "valmemex.zip"));
            Assert.Equal(CryptoHelper.GenerateHash("1234" + salt), entries["hash"]);
            Assert.Equal(salt, entries["salt"]);

            // The role count is recorded before the restore and must be the same afterwards.
            long roles = m_Db.Count("select count(*) from valmemexrole");
            // The delete runs through Count by wrapping it in a CTE, so the seeded ACMSUser is
            // missing until the backup is restored.
            m_Db.Count("with d as (delete from valmemexoperator where loginname = 'ACMSUser' returning 1) select count(*) from d");
            // The backup file's database name must be accepted before Restore is called.
            Assert.True(manager.CheckDatabaseNameForRestoral(backup));
            manager.Restore(backup);
            // The deleted operator is back after the restore, so the backup was taken before the
            // delete.
            Assert.Equal(1, m_Db.Count("select count(*) from valmemexoperator where loginname = 'ACMSUser'"));
            Assert.Equal(roles, m_Db.Count("select count(*) from valmemexrole"));
            Directory.Delete(folder, true);
        }
    }
}
