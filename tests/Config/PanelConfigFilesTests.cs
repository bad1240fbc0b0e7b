/*
 * Builds a panel in memory through the domain objects, has the config managers write their XML
 * files into a fresh temporary folder, then checks those files with XPath queries for areas,
 * users, schedules, time models, output functions and logging events. Most tests make the new
 * panel the session's current panel before writing, create a random folder and delete it after
 * their assertions. The Load helper parses one written file from the folder by its name. The
 * collection attribute keeps these tests from running in parallel with others that also set the
 * current panel.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities.Cryptography;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.GenericConfig;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Config
{
    /// <summary>
    /// A panel built through the domain, written by the config managers into the files a panel
    /// receives (sending a configuration). Run alone: the LPR writer reads ValmemexSession.CurrentPanel,
    /// which other tests set too.
    /// </summary>
    [Collection("Current panel")]
    public class PanelConfigFilesTests
    {
        [Fact]
        public void AreaUserDeviceAndScheduleAreWrittenIntoThePanelFiles()
        {
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Test panel");
            // The panel under test becomes the current one before any writer runs, since the LPR
            // writer reads it from the session.
            ValmemexSession.CurrentPanel = panel;
            Level2Area area = new Level2Area("[Lobby]", panel);
            panel.AddArea(area);
            OnboardDDIFDevice onboard = panel.PanelRootDevice.OnboardDDIFPort.ConnectedDevice as OnboardDDIFDevice;
            PointDevice door = new PointDevice("Door contact", panel);
            // Find picks the first point port of the onboard device with nothing connected; it
            // returns null if every port is taken, so the panel must still offer a free one.
            door.ConnectTo(onboard.GetPointPortList().Find(p => p.ConnectedDeviceList.Count == 0));
            door.Area = area;
            // This length drives the padding checked below: the four-digit PIN under a length of
            // six goes out as "001234" before hashing.
            panel.UserPasscodeLength = 6;
            PanelUser user = panel.AddUser(new PanelUser(panel.GenerateNewUserLoginId(), panel.AccessProfileListPP[0], panel));
            user.UserType = UserTypes.KeypadCode;
            user.Pin = new PanelUserPasscode("1234", user);
            ScheduledAction schedule = panel.AddScheduledAction(new ScheduledAction("Night arming", panel));
            schedule.TimeConstraint = new ScheduledActionTimeConstraint(ScheduleFrequencyTypes.Daily);

            // A random folder name under the temp path, so separate runs never read each other's
            // files.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Version version = new Version(1, 0);
            // The third argument is a .bpf path inside the folder that the test never creates.
            AreaCfgManager.WriteConfigFile(panel, folder, Path.Combine(folder, "none.bpf"), version);
            UserCfgManager.WriteConfigFile(panel, folder, version);
            SkedCfgManager.WriteConfigFile(panel, folder, version);
            LDCfgManager.WriteConfigFile(panel, folder, "1.0.0", "1.0.0", "1.0.0", "1.0.0", version);

            Assert.NotNull(Load(folder, AreaCfgManager.OutputFile).SelectSingleNode("//Config_Package[@Name='[Lobby]']"));
            // Finds the package whose LoginID item equals the user's login id string, then reads
            // the value of that package's Passcode item.
            XmlNode passcode = Load(folder, UserCfgManager.OutputFile).SelectSingleNode(
                "//Config_Package[Config_Item[@Item='LoginID' and @Value='" + user.UserLoginIdString + "']]/Config_Item[@Item='Passcode']/@Value");
            // the passcode goes out hashed, padded to the panel's passcode length
            Assert.Equal(PasswordHashing.HashPassword("001234"), passcode.Value);
            Assert.NotNull(Load(folder, SkedCfgManager.OutputFile).SelectSingleNode("//Config_Package[@Name='Night arming']"));
            // The door's device package is found by its SIID attribute.
            Assert.NotNull(Load(folder, LDCfgManager.OutputFile).SelectSingleNode("//Config_Package[@SIID='" + door.SIID + "']"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AreaTimeModelReferencesItsTimeModelByTheNameWrittenUnderTimeModels()
        {
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Test panel");
            ValmemexSession.CurrentPanel = panel;
            TimeModel officeHours = new TimeModel("Office hours", panel);
            // The new object is not kept; the assertion below only passes if it still reaches the
            // written user file.
            new AreaTimeModel("Day staff", panel, panel.OperationSetListPP[0], null, null, null, officeHours);
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            UserCfgManager.WriteConfigFile(panel, folder, new Version(1, 0));
            XmlDocument users = Load(folder, UserCfgManager.OutputFile);
            // Value throws if the area time model's package or its TimeModel item is missing, so
            // the test also fails in that case.
            string reference = users.SelectSingleNode("//Config_Package[@Name='Day staff']/Config_Item[@Item='TimeModel']/@Value").Value;
            // The written reference must match the name of a package nested under the TimeModels
            // package.
            Assert.NotNull(users.SelectSingleNode("//Config_Package[@Name='TimeModels']/Config_Package[@Name='" + reference + "']"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AreaFileIsWrittenWithACustomPointTypeAndNoBehaviourProfile()
        {
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Test panel");
            ValmemexSession.CurrentPanel = panel;
            // Adds a point type made from the first existing one under a new name.
            panel.AddPointTypes(new LSPointTypes(panel.PointTypesListPP[0], "Custom door"));
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            AreaCfgManager.WriteConfigFile(panel, folder, Path.Combine(folder, "none.bpf"), new Version(1, 0));
            Assert.NotNull(Load(folder, AreaCfgManager.OutputFile).SelectSingleNode("//Config_Package[@Type='Level1_Area']"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AreaWideReportableHoldUpOutputSwitchesOnForHoldUpAlarms()
        {
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Test panel");
            ValmemexSession.CurrentPanel = panel;
            BellOutputDevice bell = new BellOutputDevice("Bell", panel);
            bell.ConnectTo(panel.OnboardDDIF.FirstOutputPort);
            // The bell gets an area-wide output function named "Hold-up" over the panel's first
            // area, with the reportable hold-up alarm type.
            MapSecurityPanelFactory.AddAreaWideOutputFunction(bell, "Hold-up", OutputFunctionType.ReportableHoldUpAlarmFunctionType, panel.AreaListPP[0]);
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            LDCfgManager.WriteConfigFile(panel, folder, "1.0.0", "1.0.0", "1.0.0", "1.0.0", new Version(1, 0));
            // Passes when the behaviour item named after the function holds a Trigger item with
            // the hold-up alarm value anywhere below it.
            Assert.NotNull(Load(folder, LDCfgManager.OutputFile).SelectSingleNode(
                "//Config_Package[@Type='BehaviorItem' and @Name='Hold-up']//Config_Item[@Item='Trigger' and @Value='T_ALARM_HOLD_UP']"));
            Directory.Delete(folder, true);
        }

        /// <summary>ConfigWriterHelper.ExplodeOutputFunctionsKeypad in keypad scope (LDCfgManager's keypad outputs), for a keypad with two areas.</summary>
        [Fact]
        public void KeypadScopeMakesOneActiveUserCopyPerKeypadAndOneInternalProgramCopyPerProgram()
        {
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Test panel");
            // This test sets no current panel and writes no files; it calls the helper directly on
            // a keypad of the panel.
            SystemKeypadDevice keypad = panel.DeviceList.OfType<SystemKeypadDevice>().First();
            // With this area the keypad has two areas in scope, the case the test name describes.
            keypad.AddAreaToScope(new Level2Area("[Lobby]", panel));
            UserSpecificOutputFunction user = (UserSpecificOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.UserActiveFunctionType, OutputFunctionScopeTypes.UserSpecific);
            user.SystemKeypadDeviceList.Add(keypad);
            IPSpecificOutputFunction program = (IPSpecificOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.InternalProgramArmedFunctionType, OutputFunctionScopeTypes.InternalProgramSpecific);
            // Only the first internal program is selected, so one copy of the program function is
            // expected.
            program.InternalPrograms.InternalProgram[0] = true;
            // Exactly two functions must come back in this order: one user-active copy for the
            // single keypad, despite its two areas, and one internal-program copy for the single
            // selected program.
            Assert.Equal(new[] { OutputFunctionType.UserActiveFunctionType, OutputFunctionType.InternalProgramArmedFunctionType },
                ConfigWriterHelper.ExplodeOutputFunctionsKeypad(new OutputFunction[] { user, program }, keypad, true).Select(f => f.FunctionType));
        }

        [Fact]
        public void LprFileIsWrittenWhenTheMainPowerFailureEventIsUnlogged()
        {
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Test panel");
            ValmemexSession.CurrentPanel = panel;
            // First throws if no event of this type exists in any group; switching its logging off
            // is the case under test.
            panel.EventGroupsList.SelectMany(g => g.AllEventPP).First(e => e.LoggingEventType == LoggingEventTypes.MainPowerFailure).IsLogged = false;
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string input = Path.Combine(folder, "lpr_in.xml");
            // The input file lists both power failure events as reported, so any difference in the
            // output comes from the panel's logging settings.
            File.WriteAllText(input, "<GS_Config_File><Config_Package Type=\"LPR\" Name=\"Logging/Printing/Reporting\">" +
                "<Config_Package Type=\"LoggingEvent\" Name=\"Main Power Failure\"><Config_Item Item=\"IsReported\" Value=\"YES\"/></Config_Package>" +
                "<Config_Package Type=\"LoggingEvent\" Name=\"Internal Main Power Failure\"><Config_Item Item=\"IsReported\" Value=\"YES\"/></Config_Package>" +
                "</Config_Package></GS_Config_File>");
            LPRCfgManager.WriteConfigFile(panel, folder, new Version(1, 0), input);
            XmlDocument lpr = Load(folder, LPRCfgManager.OutputFile);
            // The unlogged event's package is left out of the written file entirely.
            Assert.Null(lpr.SelectSingleNode("//Config_Package[@Name='Main Power Failure']"));
            // the internal mains failure mirrors the unlogged, so unreported, main power failure
            Assert.Equal("NO", lpr.SelectSingleNode("//Config_Package[@Name='Internal Main Power Failure']/Config_Item[@Item='IsReported']/@Value").Value);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Reads the named file from the folder into a new document; a missing file makes the
        /// calling test fail there.
        /// </summary>
        private static XmlDocument Load(string folder, string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(Path.Combine(folder, file));
            return document;
        }
    }
}
