using System.Configuration;
using System.IO;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.Win.UI;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Jobs
{
    [Collection("Current panel")]
    public class PublishJobTests
    {
        /// <summary>Job 20: app menu New Predefined › Populated Panel, then Publish (MWF.35 OnPublishButtonClick), offline, into an empty folder.</summary>
        [Fact]
        public void PredefinedPanelIsPublishedToAFolder()
        {
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.LoadTestDefault, "Untitled",
                new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
            // the support files shipped beside the tests, chosen as the Options page's override folder
            // (the runner is the executable here)
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(StaticConfigFileHelper).Assembly
                .GetType("Ixdalin.VALMEMEX.Win.UI.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings["StaticConfigFilePath"] = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SupportFilesForMAP1500");
            settings["OverrideStaticConfigFilePath"] = true;
            string outputPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(outputPath);
            try
            {
                ConfigManager manager = new ConfigManager();
                manager.WriteConfigFiles(ValmemexSession.CurrentPanel, outputPath, StaticConfigFileHelper.BehaviorProfileFilePath(), StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel), string.Empty, string.Empty, string.Empty, string.Empty, true, ApplicationDetails.ProductVersion);
                manager.WriteConfigFilesForOII(ValmemexSession.CurrentPanel, outputPath, ApplicationDetails.ProductVersion);

                foreach (string file in new[] { PanelCfgManager.OutputFile, MHFCfgManager.OutputFile, CoreCfgManager.OutputFile, LDCfgManager.OutputFile,
                    AreaCfgManager.OutputFile, ValmemexCfgManager.OutputFile, UserCfgManager.OutputFile, LPRCfgManager.OutputFile })
                {
                    Assert.True(File.Exists(Path.Combine(outputPath, file)), file);
                }
            }
            finally
            {
                settings["OverrideStaticConfigFilePath"] = false;
                Directory.Delete(outputPath, true);
            }
        }
    }
}
