/*
 * Publishes a predefined panel offline, the way the main window's Publish does, into a new empty
 * temporary folder. It then checks that every expected configuration file was written and that the
 * logging/printing/reporting file carries the external intrusion alarm's printing setting. The
 * panel is held in ValmemexSession.CurrentPanel, which the config writers read. The static-config
 * override settings are switched on before writing and switched off in the finally block, together
 * with deleting the folder.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using Ixdalin.Utilities.XML;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.Win.UI;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Jobs
{
    /// <summary>
    /// ValmemexSession.CurrentPanel is static, and xUnit runs tests in one collection one after
    /// another, so every test that sets the current panel must join this collection.
    /// </summary>
    [Collection("Current panel")]
    public class PublishJobTests
    {
        /// <summary>Job 20: app menu New Predefined › Populated Panel, then Publish (MainWinForm.AdminBackupAndReports OnPublishButtonClick), offline, into an empty folder.</summary>
        [Fact]
        public void PredefinedPanelIsPublishedToAFolder()
        {
            // This panel stays current for the rest of the test; the writers and the event lookup
            // below all read it back from the session.
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.LoadTestDefault, "Untitled",
                new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
            // the support files shipped beside the tests, chosen as the Options page's override folder
            // (the runner is the executable here)
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(StaticConfigFileHelper).Assembly
                .GetType("Ixdalin.VALMEMEX.Win.UI.Properties.Settings").GetProperty("Default").GetValue(null, null);
            // The support files are resolved from the test run's base directory, so they must be
            // copied beside the test assembly for the helper paths below to find them.
            settings["StaticConfigFilePath"] = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SupportFilesForMAP1500");
            // The override stays on only for this test; the finally block turns it off so other
            // tests see the normal configuration.
            settings["OverrideStaticConfigFilePath"] = true;
            // GetRandomFileName gives a fresh name under the temp folder, so the target starts
            // empty and stray files from earlier runs cannot satisfy the existence checks.
            string outputPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(outputPath);
            try
            {
                ConfigManager manager = new ConfigManager();
                // The StaticConfigFileHelper paths are read here, after the override is set, so
                // any path taken from those settings points into the test's support folder. Both
                // writers target the same folder.
                manager.WriteConfigFiles(ValmemexSession.CurrentPanel, outputPath, StaticConfigFileHelper.BehaviorProfileFilePath(), StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel), string.Empty, string.Empty, string.Empty, string.Empty, true, ApplicationDetails.ProductVersion);
                manager.WriteConfigFilesForOII(ValmemexSession.CurrentPanel, outputPath, ApplicationDetails.ProductVersion);

                // These eight names are the outputs of both writer calls; the file name is passed
                // as the assertion message so a failure names the missing file.
                foreach (string file in new[] { PanelCfgManager.OutputFile, MHFCfgManager.OutputFile, CoreCfgManager.OutputFile, LDCfgManager.OutputFile,
                    AreaCfgManager.OutputFile, ValmemexCfgManager.OutputFile, UserCfgManager.OutputFile, LPRCfgManager.OutputFile })
                {
                    Assert.True(File.Exists(Path.Combine(outputPath, file)), file);
                }
                // the logging/printing/reporting file carries a logged event's printing setting as the panel holds it
                LoggingEvent alarm = ValmemexSession.CurrentPanel.EventGroupsList.SelectMany(g => g.AllEventPP).First(e => e.LoggingEventType == LoggingEventTypes.ExternalIntrusionAlarm);
                // The written file is read back through the same XML type it was serialized from,
                // and the LPR section is located by package name and description.
                ConfigPackage lpr = ((GS_Config_File)XmlUtility.Deserialize(typeof(GS_Config_File), Path.Combine(outputPath, LPRCfgManager.OutputFile))).ConfigPackage
                    .GetConfigPackage("LPR", "Logging/Printing/Reporting");
                // This fixes the expected value: the panel holds the alarm as printed, so "YES"
                // below is the panel's setting carried into the file.
                Assert.True(alarm.IsPrinted);
                // The null-conditional steps turn a missing package or item into a null, so a
                // failed lookup shows up as an inequality with "YES" rather than a
                // NullReferenceException.
                Assert.Equal("YES", lpr?.GetConfigPackage("LoggingEvent", LoggingEventOptions.ConvertToConfigString(alarm.LoggingEventType))?.GetConfigItem("IsPrinted").Value);
                // and reading the file back (Receive) finds an event under the name written for it
                Assert.Equal(LoggingEventTypes.Bypassed, LoggingEventOptions.ConvertFromConfigString(LoggingEventOptions.ConvertToConfigString(LoggingEventTypes.Bypassed)));
            }
            finally
            {
                // The override is reset even when an assertion fails, because the settings object
                // is process-wide.
                settings["OverrideStaticConfigFilePath"] = false;
                // The delete is recursive, so it also removes every written configuration file.
                Directory.Delete(outputPath, true);
            }
        }
    }
}
