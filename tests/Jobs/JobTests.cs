using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Win.UI;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Jobs
{
    /// <summary>
    /// The main window's jobs that run on a panel configuration alone (no panel device, no window
    /// shown), through the calls its handlers make (the MainWinForm piece named at each test).
    /// </summary>
    [CollectionDefinition("Current panel", DisableParallelization = true)]
    public class CurrentPanelCollection
    {
    }

    /// <summary>Run alone: each job works on ValmemexSession.CurrentPanel, which other tests set too.</summary>
    [Collection("Current panel")]
    public class JobTests
    {
        private static MapSecurityPanel CreatePanel(MapSecurityPanelFactory.PanelType type, string name)
        {
            // MainWinForm.WindowStateLoginAndNewPanel CreatePanel, then the preset's fixed name (MainWinForm.FileMenuAndAppearance)
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(type, "Untitled",
                new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
            ValmemexSession.CurrentPanel.PanelConfigurationName = name;
            return ValmemexSession.CurrentPanel;
        }

        /// <summary>Job 9: app menu New Predefined (MainWinForm.FileMenuAndAppearance OnNew*PanelButtonClick).</summary>
        [Fact]
        public void EachPredefinedPanelIsCreated()
        {
            var presets = new Dictionary<MapSecurityPanelFactory.PanelType, string>
            {
                { MapSecurityPanelFactory.PanelType.LoadTestDefault, "Populated Panel" },
                { MapSecurityPanelFactory.PanelType.SSI, "Soft Source Panel" },
                { MapSecurityPanelFactory.PanelType.Igor, "Igor" },
                { MapSecurityPanelFactory.PanelType.Bertha, "Bertha" },
                { MapSecurityPanelFactory.PanelType.OtGermany, "OT Panel" },
                { MapSecurityPanelFactory.PanelType.PanelOnly, "Panel Only" },
            };
            foreach (var preset in presets)
            {
                MapSecurityPanel panel = CreatePanel(preset.Key, preset.Value);
                Assert.Equal(preset.Value, panel.PanelConfigurationName);
                Assert.NotEmpty(panel.GetConnectedDeviceList());
                if (preset.Key != MapSecurityPanelFactory.PanelType.PanelOnly)
                {
                    Assert.NotEmpty(panel.PanelUserListPP);
                }
            }
        }

        /// <summary>Jobs 10, 11: a device clicked, Close, then Open (MainWinForm.LoadSavePanel ClearControls, LoadCurrentPanel → SolutionExplorerView.LoadPanel):
        /// the tree selects the opened panel's own node, not the closed panel's device that Properties then showed.</summary>
        [Fact]
        public void OpenAfterCloseSelectsANodeOfTheOpenedPanel()
        {
            MapSecurityPanel closed = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            using (SolutionExplorerView view = new SolutionExplorerView { ImageList = new ImageList() })
            {
                // the context menus' Refresh takes the seventh image of the main window's list
                for (int i = 0; i < 7; i++)
                    view.ImageList.Images.Add(new System.Drawing.Bitmap(1, 1));
                view.LoadPanel(closed);
                PointDevice device = closed.GetConnectedDeviceList().OfType<PointDevice>().First();
                view.SelectObject(device);
                Assert.Same(device, view.SelectedNode.Tag);

                view.LoadPanel(null);
                MapSecurityPanel opened = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
                view.LoadPanel(opened);
                Assert.NotSame(device, view.SelectedNode.Tag);
                Assert.NotNull(view.SelectedNode.TreeView);
            }
        }

        /// <summary>Panel Explorer › » (SolutionExplorerView's navigation drop-down) opened twice on the same menu: the menu keeps one Popup handler and its More and Fewer entries show once.</summary>
        [Fact]
        public void TheNavigationDropDownOpenedTwiceShowsEachEntryOnce()
        {
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            using (SolutionExplorerView view = new SolutionExplorerView())
            {
                GroupBar groupBar = (GroupBar)typeof(SolutionExplorerView).GetField("m_MainGroupBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                var dropDownClick = (NavigationPaneDropDownClickEventHandler)typeof(GroupBar).GetField("NavigationPaneDropDownClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(groupBar);
                PopupMenu menu = new PopupMenu();
                menu.ParentBarItem.Items.AddRange(new BarItem[] { new BarItem("More") { ImageIndex = 0 }, new BarItem("Fewer") { ImageIndex = 1 }, new ParentBarItem("Pick") });
                for (int i = 0; i < 2; i++)
                {
                    dropDownClick(groupBar, new NavigationPaneDropDownClickEventArgs(menu));
                    var popup = (EventHandler)typeof(PopupMenu).GetField("Popup", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
                    Assert.Single(popup.GetInvocationList());
                    popup(menu, EventArgs.Empty);
                    Assert.Equal(new[] { 0, 1, -1 }, menu.ParentBarItem.Items.Cast<BarItem>().Where(item => item.Visible).Select(item => item.ImageIndex));
                }
            }
        }

        /// <summary>Job 13: Navigation › Access profile create, User copy (MainWinForm.ProfilesAndUsers CreateAccessProfile, CopyUser).</summary>
        [Fact]
        public void AccessProfileIsCreatedWithItsAreaTimeModelsAndAUserIsCopied()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            string name = panel.GenerateNewAccessProfileName("Access Profile");
            Assert.DoesNotContain(panel.AccessProfileListPP, p => p.Name == name);

            // the list offered in the ListManagementForm: the converter of AccessProfile.AreaTimeModelListPP
            PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(Activator.CreateInstance(typeof(AccessProfile), true))["AreaTimeModelListPP"];
            List<object> available = property.Converter.GetStandardValues().Cast<object>().ToList();
            Assert.NotEmpty(available);
            AccessProfile profile = new AccessProfile(name, panel);
            panel.AddAccessProfile(profile);
            profile.AddAreaTimeModel(available[0] as AreaTimeModel);
            Assert.Contains(profile, panel.AccessProfileListPP);
            Assert.Same(available[0], profile.AreaTimeModelListPP.Single());

            PanelUser user = panel.PanelUserListPP.First(u => u.Pin != null);
            PanelUser copy = new PanelUser(panel.GenerateNewUserLoginId(), user.CurrentAccessProfile, panel);
            copy.UserType = user.UserType;
            copy.Pin = new PanelUserPasscode(user.Pin.Passcode, copy);
            copy.Pin.Passcode = user.Pin.Passcode;
            panel.AddUser(copy);
            Assert.Contains(copy, panel.PanelUserListPP);
            Assert.Single(panel.PanelUserListPP, u => u.UserLoginIdValue == copy.UserLoginIdValue);
            Assert.Equal(user.Pin.Passcode, copy.Pin.Passcode);
        }

        /// <summary>Area Manager › a device's delete from its area (MainWinForm.DelegatesAndEventHandlers OnDeleteDeviceFromArea → MainWinForm.AssignAndRestoreDefaults UnassignDevicesFromArea).</summary>
        [Fact]
        public void DeletingADeviceFromItsAreaTakesItOutOfTheArea()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            Device device = panel.GetConnectedDeviceList().First(d => d.Area != null && d.CanAssignToArea(null));
            Area area = device.Area;
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            ValmemexSession.Operator = new ValmemexOperator("installer", "", default(OperatorPrinterLanguageTypes));
            using (var main = new MainWinForm())
            {
                typeof(MainWinForm).GetMethod("OnDeleteDeviceFromArea", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(main, new object[] { null, new AreaDevice(area, device) });
            }
            Assert.Null(device.Area);
            Assert.DoesNotContain(device, area.DeviceList);
        }

        /// <summary>Job 13: Access Manager › Users › Create (MainWinForm.ProfilesAndUsers CreateUser → RequiredUserInformationForm): a keypad user keeps the "[User n]" last name.</summary>
        [Fact]
        public void ANewKeypadUserKeepsTheUserLastName()
        {
            CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            using (RequiredUserInformationForm form = new RequiredUserInformationForm())
            {
                form.UserId = 6;
                form.LastName = string.Format("[{0} {1}]", Program.ResourceManager.GetString("User"), form.UserId);
                string lastName = form.LastName;
                // the first type in the list after the empty entry
                ((ComboBox)form.Controls["m_UserTypeComboBox"]).SelectedIndex = 1;
                Assert.Equal(Ixdalin.MAP.Core.UserTypes.KeypadCode, form.UserType);
                Assert.Equal(lastName, form.LastName);
            }
        }

        /// <summary>Job 14: Schedule Manager › Create permission set, day model, time model, holiday (MainWinForm.DeviceReferencesPasteAndDeleteArea, MainWinForm.OperationSetsAndTimeModels).</summary>
        [Fact]
        public void PermissionSetDayModelTimeModelAndHolidayJoinThePanel()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            OperationSet operationSet = new OperationSet(panel.GenerateNewOperationSetName("Permission Set"), panel);
            panel.AddOperationSet(operationSet);
            // checking None among the event rights clears them all
            operationSet.EventCategoryOperations.None = true;
            Assert.False(operationSet.EventCategoryOperations.MayResetNonFire);
            DayModel dayModel = new DayModel(panel.GenerateNewDayModelName("Day Model"), panel);
            panel.AddDayModel(dayModel);
            Assert.Contains(operationSet, panel.OperationSetList);
            Assert.Contains(dayModel, panel.DayModelList);
            Assert.NotEqual(dayModel.Name, panel.GenerateNewDayModelName("Day Model"));

            // TimeModelWizard.OnFinishButtonClick builds the model; CreateTimeModel adds it
            TimeModel timeModel = new TimeModel(panel.GenerateNewTimeModelName("Time Model"), panel);
            timeModel.AddTimeModelDay(new TimeModelDay(dayModel, 1));
            panel.AddTimeModel(timeModel);
            Assert.Contains(timeModel, panel.TimeModelList);
            Assert.Same(dayModel, timeModel.TimeModelDayListPP.Single().DayModel);

            // CreateHoliday: the wizard's special day fills a holiday made for the panel
            SpecialDay specialDay = new SpecialDay(panel.GenerateNewHolidayName("Holiday"), new DateTime(2026, 12, 25));
            Holiday holiday = new Holiday(panel);
            specialDay.UpdateHoliday(holiday);
            Assert.Contains(holiday, panel.HolidayList);
            Assert.Equal(specialDay.Name, holiday.Name);
        }

        /// <summary>Job 15: Navigation › Create IP receiver (MainWinForm.SchedulesIPReceiversAndKeySwitches CreateIPReceiver).</summary>
        [Fact]
        public void IPReceiverIsCreatedUnderANewName()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            Assert.True(panel.IPCommunicator.CanAddAnotherIPReceiver());
            IPReceiver receiver = new IPReceiver(panel.GenerateNewIPReceiverName("IP Receiver"));
            panel.IPCommunicator.AddIPReceiver(receiver, true);
            Assert.Contains(receiver, panel.IPCommunicator.IPReceiverListPP);
            Assert.NotEqual(receiver.Name, panel.GenerateNewIPReceiverName("IP Receiver"));
        }

        /// <summary>Job 15: Create IP receiver while the Events Manager tree has no node selected (SolutionExplorerView.AddIPReceiver): no node is made and the receiver stays in the panel.</summary>
        [Fact]
        public void IPReceiverIsCreatedWithNoEventsTreeSelection()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            IPReceiver receiver = new IPReceiver(panel.GenerateNewIPReceiverName("IP Receiver"));
            panel.IPCommunicator.AddIPReceiver(receiver, true);
            using (SolutionExplorerView view = new SolutionExplorerView { ImageList = new ImageList() })
            {
                for (int i = 0; i < 7; i++)
                    view.ImageList.Images.Add(new System.Drawing.Bitmap(1, 1));
                view.LoadPanel(panel);
                Assert.Null(view.AddIPReceiver(receiver));
            }
            Assert.Contains(receiver, panel.IPCommunicator.IPReceiverListPP);
        }

        /// <summary>Job 16: gateway node › Generate MID File (SolutionExplorerView.EventArgsClipboardAndMIDFile.cs OnMIDFileGenerateClick, stub gateway).</summary>
        [Fact]
        public void MidFileListsTheDevicesOfAStub()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.OtGermany, "OT Panel");
            ZalnoNexDevice gateway = panel.GetConnectedZalnoNexList().OfType<ZalnoNexDevice>().First(g => g.Topology == CALDELIOTopologyOptions.Stub);
            string file = Path.GetTempFileName();
            MidFileInfo.WriteToMIDFile(gateway.FirstStub.ConnectedDeviceListPP, file);
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);

            Assert.Equal("##HEADER", lines[0]);
            Device first = gateway.FirstStub.ConnectedDeviceListPP[0];
            // address, type, high byte of the type code, address, sub type, 255, name
            Assert.Contains("1.0\t" + first.DeviceTypeName + "\t0x51\t1\t\t0xc0\t\t\t255\t" + first.Name, lines);
            Assert.Equal(gateway.FirstStub.ConnectedDeviceListPP.Count, lines.Count(l => l.Contains(".0\t")));
        }

        /// <summary>Job 16: Generate MID File to a file that can't be written (MidFileInfo.WriteToMIDFile): the failure is shown.</summary>
        [Fact]
        public void MidFileThatCannotBeWrittenIsReported()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.OtGermany, "OT Panel");
            ZalnoNexDevice gateway = panel.GetConnectedZalnoNexList().OfType<ZalnoNexDevice>().First(g => g.Topology == CALDELIOTopologyOptions.Stub);
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "MAP5000.txt");
            List<string> shown = new List<string>();
            using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                answer.Tick += (sender, e) =>
                {
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.OfType<Ixdalin.VALMEMEX.Domain.MessageBox>().ToList())
                    {
                        shown.Add(form.Text);
                        form.Close();
                    }
                };
                answer.Start();
                MidFileInfo.WriteToMIDFile(gateway.FirstStub.ConnectedDeviceListPP, file);
            }
            Assert.Equal(new[] { Program.ResourceManager.GetString("GenerateMIDFile") }, shown);
        }

        /// <summary>Job 17: Review › Panel Validate, Duplicate Names (MainWinForm.DiagnosticsAndStatusReceived → MainWinForm.StatusAndRefresh ValidatePanel, ValidatePanelUniqueNames).</summary>
        [Fact]
        public void ValidationFindsTwoAreasOfOneName()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            Assert.NotNull(panel.ValidateAll());
            Level2Area first = new Level2Area("[Lobby]", panel);
            Assert.DoesNotContain(panel.ValidateAllUniqueNames(), e => e.ErrorObject == first);

            new Level2Area("[Lobby]", panel);
            Assert.Contains(panel.ValidateAllUniqueNames(), e => e.ErrorObject == first && e.ErrorCode == ValidationErrorCodeTypes.DuplicateName);
        }

        /// <summary>Job 18: Review › Search (MainWinForm.LogoSyncSearchAndSaveOperator OnSearchToolStripButtonClick → frmSearchFromName).</summary>
        [Fact]
        public void SearchFindsTheItemsWhoseNameHoldsTheText()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.OtGermany, "OT Panel");
            using (frmSearchFromName search = Search("ir270 (1"))
            {
                List<Device> expected = panel.GetConnectedDeviceList().FindAll(d => d.Name.StartsWith("IR270 (1"));
                Assert.NotEmpty(expected);
                Assert.Equal(expected.Cast<object>(), search.foundResults.Select(r => r.FoundObject));
                Assert.All(search.foundResults, r => Assert.False(string.IsNullOrEmpty(r.DisplayName)));
            }
        }

        /// <summary>Job 18: Review › Search for a panel user's name: the user is found by its Name, which the grid does not show.</summary>
        [Fact]
        public void SearchFindsAPanelUserByName()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.OtGermany, "OT Panel");
            PanelUser user = panel.PanelUserListPP.First(u => !string.IsNullOrEmpty(u.Name));
            using (frmSearchFromName search = Search(user.Name))
            {
                FindResult found = search.foundResults.Single(r => r.FoundObject == user);
                Assert.Equal("Name", found.PropertyName);
                Assert.False(string.IsNullOrEmpty(found.DisplayName));
            }
        }

        /// <summary>Jobs 13, 14: the Domain's forms that Create opens (MainWinForm.OperationSetsAndTimeModels, ProfilesAndUsers, SchedulesIPReceiversAndKeySwitches) and the day model's control read their designer resources.</summary>
        [Fact]
        public void TheDomainFormsOfCreateAreMadeWithTheirResources()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            using (ListManagementForm form = new ListManagementForm("Area/Time Models", 1))
            {
                Assert.NotNull(((Button)form.Controls["m_AddButton"]).Image);
            }
            using (new TimeModelWizard(panel.GenerateNewTimeModelName("Time Model")))
            using (new HolidayWizard(new SpecialDay(panel.GenerateNewHolidayName("Holiday"), DateTime.Now.Date)))
            using (new AreaTimeModelWizard(panel.GenerateNewAreaTimeModelName("Area Time Model")))
            using (new ScheduleWizard(panel.GenerateNewScheduleName("Schedule")))
            using (new DayModelControl())
            {
            }
        }

        /// <summary>Job 42: Reports › Custom › Summary with Users (ReportSelectionForm's users → MainWinForm.ReportingSummary GetReportingSummaryList).</summary>
        [Fact]
        public void SummaryWithUsersListsThePanelsUsers()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            // MainWinForm.ProfilesAndUsers CreateUser: a keypad user beside the preset's own accounts
            PanelUser keypadUser = new PanelUser(panel.GenerateNewUserLoginId(), panel.AccessProfileListPP.First(), panel);
            keypadUser.UserType = Ixdalin.MAP.Core.UserTypes.KeypadCode;
            panel.AddUser(keypadUser);
            List<PanelUser> users = panel.PanelUserList.Where(u => u.AccountType == UserAccountTypes.User).ToList();
            Assert.Contains(keypadUser, users);
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            // no window is made: the users' rows read no state of the main window
            object main = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainWinForm));
            GC.SuppressFinalize(main);
            var rows = (List<Ixdalin.VALMEMEX.Reporting.ReportingSummary>)typeof(MainWinForm)
                .GetMethod("GetReportingSummaryList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { users });
            Assert.Equal(users.Select(u => u.UserLoginIdString), rows.Select(r => r.Column2Value));
        }

        /// <summary>Job 42: Summary with Hardware lists two devices of one name (MainWinForm.ReportingSummary GetReportingSummaryList).</summary>
        [Fact]
        public void SummaryWithHardwareListsDevicesOfOneName()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            List<Device> devices = panel.GetConnectedDeviceList().Take(2).ToList();
            devices[1].Name = devices[0].Name;
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            object main = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainWinForm));
            GC.SuppressFinalize(main);
            var rows = (List<Ixdalin.VALMEMEX.Reporting.ReportingSummary>)typeof(MainWinForm)
                .GetMethod("GetReportingSummaryList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { devices });
            Assert.Equal(devices.Select(d => d.SIID), rows.Select(r => r.Column4Value));
        }

        /// <summary>Job 14: the day model's labels leave its time pickers whole (one that covered a stop picker's hour took a click there to the minutes, so 08:00 to "17" made no interval).</summary>
        [Fact]
        public void TheDayModelControlsLabelsLeaveItsTimePickersWhole()
        {
            using (DayModelControl control = new DayModelControl())
            {
                Control panel = control.Controls["m_Panel"];
                foreach (string time in new[] { "Start", "End" })
                {
                    Control label = panel.Controls["m_FirstInterval" + time + "TimeLabel"];
                    Assert.True(label.Right <= panel.Controls["m_FirstInterval" + time + "TimePicker"].Left, label.Text);
                }
            }
        }

        /// <summary>Job 14: the area time model wizard's summary labels are as tall as their text (Mono draws no line that a label cuts, so the page read empty) and its areas list's text stands out from the list.</summary>
        [Fact]
        public void TheAreaTimeModelWizardsSummaryCanBeRead()
        {
            MapSecurityPanel panel = CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            using (AreaTimeModelWizard wizard = new AreaTimeModelWizard(panel.GenerateNewAreaTimeModelName("Area Time Model")))
            {
                Control page = wizard.Controls.Find("m_ControlPageSummary", true).Single();
                foreach (Label label in page.Controls.OfType<Label>())
                {
                    Assert.True(TextRenderer.MeasureText(label.Text, label.Font).Height <= label.Height, label.Name);
                }
                ListBox areas = page.Controls.OfType<ListBox>().Single();
                Assert.True(Math.Abs(areas.ForeColor.GetBrightness() - areas.BackColor.GetBrightness()) > 0.5f);
            }
        }

        /// <summary>History › Refresh (PanelHistoryView.OnRefreshClick → LoadPanelEvents): the load thread leaves the grid to the thread that owns it.</summary>
        [Fact]
        public void HistoryRefreshChangesTheGridOnItsOwnThread()
        {
            CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            using (PanelHistoryView view = new PanelHistoryView())
            {
                GridGroupingControl grid = HistoryGrid(view);
                var threads = new List<Thread>();
                foreach (Control control in grid.Controls)
                    control.TextChanged += delegate { lock (threads) threads.Add(Thread.CurrentThread); };
                view.LoadPanelEvents();
                // the grid is given the loaded list in place of the designer's binding source
                for (DateTime end = DateTime.Now.AddSeconds(30); !(grid.DataSource is List<PanelEvent>) && DateTime.Now < end; Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                Assert.IsType<List<PanelEvent>>(grid.DataSource);
                lock (threads)
                {
                    Assert.NotEmpty(threads);
                    Assert.All(threads, thread => Assert.Same(Thread.CurrentThread, thread));
                }
            }
        }

        /// <summary>History › Refresh while the grid shows events (PanelHistoryView.LoadPanelEvents): the load thread fills a list of its own, not the one the grid shows.</summary>
        [Fact]
        public void HistoryRefreshLeavesTheShownListAlone()
        {
            CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            using (PanelHistoryView view = new PanelHistoryView())
            {
                GridGroupingControl grid = HistoryGrid(view);
                var shown = new List<PanelEvent>();
                grid.DataSource = shown;
                RefreshHistory(view, grid, delegate { });
                Assert.IsType<List<PanelEvent>>(grid.DataSource);
                Assert.NotSame(shown, grid.DataSource);
            }
        }

        /// <summary>History › Refresh, then a panel's Close (PanelHistoryView.Clear) while the load runs: the grid stays cleared.</summary>
        [Fact]
        public void HistoryClearWhileLoadingIsKept()
        {
            CreatePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            using (PanelHistoryView view = new PanelHistoryView())
            {
                GridGroupingControl grid = HistoryGrid(view);
                RefreshHistory(view, grid, view.Clear);
                Assert.Null(grid.DataSource);
            }
        }

        /// <summary>The History pane's grid, its handle made so that the load thread reaches it through Invoke.</summary>
        private static GridGroupingControl HistoryGrid(PanelHistoryView view)
        {
            Program.ResourceManager = Program.ResourceManager ?? new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            Assert.NotEqual(IntPtr.Zero, view.Handle);
            return (GridGroupingControl)typeof(PanelHistoryView).GetField("m_GridGroupingControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        /// <summary>Runs History › Refresh until the grid's caption has shown loading and back; whileLoading runs once it shows loading.</summary>
        private static void RefreshHistory(PanelHistoryView view, GridGroupingControl grid, MethodInvoker whileLoading)
        {
            string loading = Program.ResourceManager.GetString("PanelEventsLoadingGroupCaptionText");
            bool started = false;
            foreach (Control control in grid.Controls)
                control.TextChanged += delegate { if (!started && grid.TopLevelGroupOptions.CaptionText == loading) { started = true; whileLoading(); } };
            view.LoadPanelEvents();
            for (DateTime end = DateTime.Now.AddSeconds(30); !(started && grid.TopLevelGroupOptions.CaptionText != loading) && DateTime.Now < end; Thread.Sleep(10))
                System.Windows.Forms.Application.DoEvents();
            Assert.True(started);
        }

        /// <summary>Types the text into the search form and presses its Search button.</summary>
        private static frmSearchFromName Search(string text)
        {
            frmSearchFromName search = new frmSearchFromName();
            ((TextBox)typeof(frmSearchFromName).GetField("txtSearch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(search)).Text = text;
            typeof(frmSearchFromName).GetMethod("btnSearch_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(search, new object[] { null, EventArgs.Empty });
            return search;
        }
    }
}
