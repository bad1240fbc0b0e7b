/*
 * Checks how the domain classes build and change a panel configuration: devices on ports, areas
 * and their parents, users and profiles, validation, holidays, the time-zone upgrade and the texts
 * the Properties pane shows. Each test starts from NewPanel, which makes a fresh factory panel and
 * puts it in ValmemexSession.CurrentPanel. Later steps then work on that one panel and see no
 * other test's objects. The tests call the same public members the program's handlers use and
 * assert both the result and what a failing call leaves behind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Ixdalin.VALMEMEX.Domain;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Domain
{
    /// <summary>
    /// Editing hardware, areas and users of a new panel (jobs 9, 12, 13) and the rules that keep a
    /// configuration valid (job 17), through the domain classes as the program uses them. Run alone:
    /// the upgrade and the holiday send read ValmemexSession.CurrentPanel, which other tests set too.
    /// </summary>
    [Collection("Current panel")]
    public class PanelTests
    {
        /// <summary>
        /// Each test calls this first. Any code that reads the session's current panel then sees
        /// the panel this test builds, not one left by an earlier test.
        /// </summary>
        private static MapSecurityPanel NewPanel()
        {
            // FreePointPort below looks for a point port with no device on it, so the preset must
            // leave at least one empty.
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Test panel");
            ValmemexSession.CurrentPanel = panel;
            return panel;
        }

        /// <summary>
        /// Goes from the root device's onboard port to the onboard device. The "as" cast gives null
        /// if another device type is there, and the next line then throws NullReferenceException.
        /// </summary>
        private static Port FreePointPort(MapSecurityPanel panel)
        {
            OnboardDDIFDevice onboard = panel.PanelRootDevice.OnboardDDIFPort.ConnectedDevice as OnboardDDIFDevice;
            // Find returns the first empty port in list order, or null when every port has a
            // device. Two calls with nothing connected between them return the same port.
            return onboard.GetPointPortList().Find(p => p.ConnectedDeviceList.Count == 0);
        }

        [Fact]
        public void PanelFromTheFactoryTakesADeviceAnAreaAndAUser()
        {
            MapSecurityPanel panel = NewPanel();
            // The factory panel already has areas, so the Contains check below shows the new area
            // was added to a non-empty list.
            Assert.NotEmpty(panel.AreaListPP);

            // A new area registers itself with its panel.
            Level2Area area = new Level2Area("[Lobby]", panel);
            Assert.Contains(area, panel.AreaListPP);

            PointDevice door = new PointDevice("Door contact", panel);
            Port port = FreePointPort(panel);
            // The device is connected before its area is set, the order the asserts then check
            // from both sides: device to port and port to device.
            door.ConnectTo(port);
            door.Area = area;
            Assert.Same(port, door.ConnectedTo);
            Assert.Contains(door, port.ConnectedDeviceList);
            Assert.Contains(door, panel.GetConnectedPointList());
            Assert.Same(area, door.Area);

            // The count is taken before AddUser, so the check measures only this one add, whatever
            // number of users the factory made.
            int users = panel.PanelUserListPP.Count;
            PanelUser user = panel.AddUser(new PanelUser("123", panel.AccessProfileListPP[0], panel));
            Assert.Equal(users + 1, panel.PanelUserListPP.Count);
            Assert.Same(panel, user.BelongsTo);
        }

        [Fact]
        public void DeletingAllUsersDetachesEachFromThePanel()
        {
            // The user's BelongsTo is read after the delete, so the test checks that each removed
            // user is detached as well as the list emptied.
            MapSecurityPanel panel = NewPanel();
            PanelUser user = panel.AddUser(new PanelUser("123", panel.AccessProfileListPP[0], panel));
            panel.DeleteAllUsers();
            Assert.Empty(panel.PanelUserListPP);
            Assert.Null(user.BelongsTo);
        }

        [Fact]
        public void DeletingAllProfilesDetachesEachFromThePanel()
        {
            MapSecurityPanel panel = NewPanel();
            // The profile is kept before the delete because the list is empty afterwards and it
            // could not be reached any more.
            AccessProfile profile = panel.AccessProfileListPP[0];
            panel.DeleteAllAccessProfiles();
            Assert.Empty(panel.AccessProfileListPP);
            Assert.Null(profile.BelongsTo);

            // Only the constructor's effect is wanted; the reference is not kept.
            new SmartkeyProfile("[Profile]", panel);
            panel.DeleteAllSmartkeyProfiles();
            Assert.Empty(panel.SmartkeyProfileListPP);
        }

        [Fact]
        public void APortTakesOneDeviceAndTheLicenceLimitsTheAreas()
        {
            MapSecurityPanel panel = NewPanel();
            Port port = FreePointPort(panel);
            PointDevice first = new PointDevice("First", panel);
            first.ConnectTo(port);
            PointDevice second = new PointDevice("Second", panel);

            // The failed connect must leave no half state: the second device is not connected and
            // the port still holds only the first.
            Assert.Throws<OverloadedPortException>(() => second.ConnectTo(port));
            Assert.Null(second.ConnectedTo);
            Assert.Single(port.ConnectedDeviceList);

            // Reading a configuration back connects each device to the port it is on again.
            port.Locked = true;
            // Connecting the device that is already on the locked port again raises no exception
            // and leaves it first in the list.
            first.ConnectTo(port);
            Assert.Same(first, port.ConnectedDeviceList[0]);

            // The area count is read again on each pass, so names stay unique. For example, with 3
            // areas present the next is "[Area 3]". If the licence limit is already reached, the
            // loop runs zero times.
            while (panel.AllAreaList.Count < panel.LicensedFeatures.MaxNumberOfAreas)
            {
                new Level2Area("[Area " + panel.AllAreaList.Count + "]", panel);
            }
            // The count is saved so the check after the throw shows the rejected constructor added
            // no area.
            int areas = panel.AllAreaList.Count;
            Assert.Throws<Ixdalin.VALMEMEX.Domain.Exceptions.MaximumAreaCountExceededException>(() => new Level2Area("[One too many]", panel));
            Assert.Equal(areas, panel.AllAreaList.Count);
        }

        [Fact]
        public void AUserCodeCanBeClearedAndAUserGroupPasted()
        {
            MapSecurityPanel panel = NewPanel();
            PanelUser first = panel.AddUser(new PanelUser("123", panel.AccessProfileListPP[0], panel));
            PanelUser second = panel.AddUser(new PanelUser("124", panel.AccessProfileListPP[0], panel));
            // Both users are cleared, so two users with the empty code exist at once without an
            // exception. The cleared code reads back as login id 0.
            first.UserLoginIdString = string.Empty;
            second.UserLoginIdString = string.Empty;
            Assert.Equal(0, second.UserLoginId.UserLoginId);

            Mumuser group = new Mumuser("[Group]", panel);
            // Paste is reached through the ICopyPaste interface. The copy keeps the Name but must
            // get a Guid of its own.
            Mumuser pasted = ((ICopyPaste)group).Paste() as Mumuser;
            Assert.Equal(group.Name, pasted.Name);
            Assert.NotEqual(group.Guid, pasted.Guid);
        }

        [Fact]
        public void AMasterAreaTakesChildAreasAndAnAreaThatIsNoParentDoesNot()
        {
            MapSecurityPanel panel = NewPanel();
            Level2Area master = new Level2Area("[Master]", panel);
            // The type is set to Master before AddArea. A plain area keeps its default type, and
            // AddArea on it throws ApplicationException.
            master.AreaType = AreaParentTypes.Master;
            Level2Area child = new Level2Area("[Child]", panel);
            master.AddArea(child);
            Assert.Same(master, child.ParentArea);
            // Once the master holds a child, changing it back to a type with no children is
            // refused.
            Assert.Throws<System.ApplicationException>(() => master.AreaType = AreaParentTypes.None);

            Level2Area plain = new Level2Area("[Plain]", panel);
            Assert.Throws<System.ApplicationException>(() => plain.AddArea(new Level2Area("[Other]", panel)));
        }

        [Fact]
        public void AnAreaThatDisarmsOnlyAfterTheControlPanelAreaNeedsAPasscodeLikeIt()
        {
            MapSecurityPanel panel = NewPanel();
            Level2Area lobby = new Level2Area("[Lobby]", panel);
            // The lobby is flagged before the control panel area needs a passcode, and the hall
            // after it. Both read true, so the rule holds whichever is set first.
            lobby.CanDisarmOnlyIfCpaDisarmed = true;
            panel.ControlPanelArea.RequirePasscodeForDisarming = true;
            Assert.True(lobby.RequirePasscodeForDisarming);

            Level2Area hall = new Level2Area("[Hall]", panel);
            hall.CanDisarmOnlyIfCpaDisarmed = true;
            Assert.True(hall.RequirePasscodeForDisarming);
        }

        [Fact]
        public void DeviceReportingNumbersRunFromOneTo1500AndAreNotTakenTwice()
        {
            MapSecurityPanel panel = NewPanel();
            // Check gets no object here, only the value to test.
            PropertyValidatorDeviceReportingNumber validator = new PropertyValidatorDeviceReportingNumber();

            // The bounds are tested on both sides: 0 and 1501 fail and 1500 passes. The message
            // text is read after the 1501 failure, before the passing check.
            Assert.False(validator.Check(null, 0, false));
            Assert.False(validator.Check(null, 1501, false));
            Assert.Contains("from 1 through 1500", VisualHint.SmartPropertyGrid.PropertyValidatorBase.Message);
            Assert.True(validator.Check(null, 1500, false));

            PointDevice door = new PointDevice("Door contact", panel);
            door.ConnectTo(FreePointPort(panel));
            // Once a connected device holds 7, the same number fails the check.
            door.DeviceReportingNumber = 7;
            Assert.False(validator.Check(null, door.DeviceReportingNumber, false));
        }

        /// <summary>Job 17: an output function's validation keeps the errors found before it.</summary>
        [Fact]
        public void AnOutputFunctionKeepsTheErrorsFoundBeforeIt()
        {
            MapSecurityPanel panel = NewPanel();
            // One earlier warning goes in. The function adds none of its own, so the result must
            // hold exactly that one entry rather than a new empty list.
            List<ValidationError> errors = new List<ValidationError> { new ValidationError(panel, "Name", ValidationErrorCodeTypes.MissingAreaAssignment,
                ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel) };
            OutputFunction function = new OutputFunction(OutputFunctionType.HoldUpAlarmFunctionType);
            Assert.Single(function.Validate(errors));
        }

        /// <summary>Job 14: a repeating holiday whose date in this month or year has passed next falls on its own day and weekday.</summary>
        [Fact]
        public void ARepeatingHolidayNextFallsOnItsOwnDayAndWeekday()
        {
            SpecialDay monthly = new SpecialDay("Holiday", new DateTime(2026, 1, 30)) { Repeat = SpecialDayRepeatTypes.Monthly };
            // The Jan 30 date has passed on Jan 31, and February 2026 has only 28 days, so the
            // next monthly date is Mar 30.
            Assert.Equal(new DateTime(2026, 3, 30), monthly.GetFirstOccurrence(new DateTime(2026, 1, 31)));

            // the second Monday of March, as its base date is
            SpecialDay annual = new SpecialDay("Holiday", new DateTime(2026, 3, 9)) { Repeat = SpecialDayRepeatTypes.Custom,
                CustomFrequency = SpecialDayCustomFrequencyTypes.Annually, CustomRepeatAnnuallyType = SpecialDayCustomRepeatTypes.ByDayOfWeek };
            // Mar 9, 2026 is the second Monday. Asked on Mar 20 it has passed, and the second
            // Monday of March 2027 is Mar 8 (Mar 1 is a Monday).
            Assert.Equal(new DateTime(2027, 3, 8), annual.GetFirstOccurrence(new DateTime(2026, 3, 20)));
        }

        /// <summary>Job 14: a holiday whose start date is moved lists its dates from the new start on.</summary>
        [Fact]
        public void AHolidayMovedToALaterStartListsItsDatesFromThere()
        {
            MapSecurityPanel panel = NewPanel();
            Holiday holiday = new Holiday("[Christmas]", panel, null, Ixdalin.MAP.Core.HolidayFrequencyTypes.Yearly, 1, new DateTime(2026, 12, 25),
                WeekdayTypes.Any, new DateTime(2026, 1, 1), new DateTime(2030, 12, 31));
            // The 2026 to 2030 range gives Dec 25 of each year, and AllDates[0] is the earliest.
            Assert.Equal(new DateTime(2026, 12, 25), holiday.AllDates[0]);

            // Moving ValidFrom to 2028 drops the 2026 and 2027 dates, so the list starts at Dec
            // 25, 2028.
            holiday.ValidFrom = new DateTime(2028, 1, 1);
            Assert.Equal(new DateTime(2028, 12, 25), holiday.AllDates[0]);

            // SetValidDates moves both ends together. With a start of 2029 the first date is Dec
            // 25, 2029.
            holiday.SetValidDates(new DateTime(2029, 1, 1), new DateTime(2030, 12, 31));
            Assert.Equal(new DateTime(2029, 12, 25), holiday.AllDates[0]);
        }

        /// <summary>Job 14: a holiday sent to the panel after the Properties pane showed its next date sends that date.</summary>
        [Fact]
        public void AHolidayShownBeforeItIsSentSendsItsNextDate()
        {
            MapSecurityPanel panel = NewPanel();
            // The range runs to 2099, so a next date exists whenever the test runs.
            Holiday holiday = new Holiday("[New Year]", panel, null, Ixdalin.MAP.Core.HolidayFrequencyTypes.Yearly, 1, new DateTime(2026, 1, 1),
                WeekdayTypes.Any, new DateTime(2026, 1, 1), new DateTime(2099, 12, 31));
            // The shown text is read before the send, the order the Properties pane and the send
            // have in the program. The compare is between strings, so it needs NextOccurrence in
            // the same short date format as ToShortDateString.
            string shown = holiday.NextOccurrence;
            Assert.Equal(shown, Ixdalin.VALMEMEX.Application.PanelHelper.CreateHoliday(holiday).DateInThisYear.ToShortDateString());
        }

        /// <summary>Job 10: a stored configuration upgraded on opening keeps its time zone's offset in the new zone list.</summary>
        [Fact]
        public void AnUpgradedPanelTakesTheNewZoneOfItsOldTimeZone()
        {
            MapSecurityPanel panel = NewPanel();
            // The old zone and the stored upgrade version are set before DoUpgrade, which fills
            // TimeZoneNew from them.
            panel.TimeZone = TimeZoneTypes.Asia_Almaty;
            panel.PanelUpgradeVersion = 25;
            panel.DoUpgrade();
            Assert.Equal(TimeZoneTypesNew.UTC_p_6_00_1, panel.TimeZoneNew);
        }

        /// <summary>Jobs 12-14: the Properties rows, List Management headers and drop-down members read as texts, not as code names.</summary>
        [Fact]
        public void PropertyRowsAndDropDownMembersShowPlainTexts()
        {
            MapSecurityPanel panel = NewPanel();
            PanelUser user = panel.AddUser(new PanelUser("123", panel.AccessProfileListPP[0], panel));
            // GetProperties on an object returns its Properties rows, and each row's DisplayName
            // is the text the pane shows.
            GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
            Assert.Equal("Scoping control center list", converter.GetProperties(new Level2Area("[Lobby]", panel))["ScopingControlCenterListPP"].DisplayName);
            Assert.Equal("Area type", converter.GetProperties(new Level2Area("[Hall]", panel))["AreaTypeString"].DisplayName);
            Assert.Equal("Bypassable", converter.GetProperties(new PointDevice("Door contact", panel))["BypassableString"].DisplayName);
            Assert.Equal("User type", converter.GetProperties(user)["UserTypeString"].DisplayName);
            Assert.Equal("Area time model list", converter.GetProperties(panel.AccessProfileListPP[0])["AreaTimeModelListPP"].DisplayName);
            Assert.Equal("Area scope list", converter.GetProperties(new SmartkeyProfile("[Profile]", panel))["AreaScopeListPP"].DisplayName);

            // ConvertToString gives the drop-down text for one enum member.
            Assert.Equal("Keypad code", PanelUserOptions.ConvertToString(Ixdalin.MAP.Core.UserTypes.KeypadCode));
            Assert.Equal("Continuous", ScheduleFrequencyOptions.ConvertToString(ScheduleFrequencyTypes.RunContinuous));
            Assert.Equal("Send arm area as defaults", SmartkeyArmAuthorityOptions.ConvertToString(Ixdalin.MAP.Core.SmartkeyArmAuthorityTypes.SendArmAreaAsDefaults));
            Assert.Equal("Issue silent panic alarm", SmartkeyDisarmAuthorityOptions.ConvertToString(Ixdalin.MAP.Core.SmartkeyDisarmAuthorityTypes.IssueSilentPanicAlarm));
            // The list of walk test categories offered must not show the NonWalkTest member's code
            // name.
            Assert.DoesNotContain("NonWalkTest", new PointDevice("Door contact", panel).GetSupportedWalkTestCategoryEnumerationStrings(new PointWalktestCategoryOptions()));

            // Every row the Properties pane shows at the normal level for the Igor preset's panel,
            // devices, areas and users has a text of its own where its code name has several words.
            MapSecurityPanel igor = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.Igor, "Igor");
            // Rows above the Normal browsable level are skipped. A row fails when its DisplayName
            // equals its code name and the name has a lower-case letter followed by a capital. So
            // "AreaType" would fail untranslated, while "Name" passes. The failure message names
            // the type and the row.
            foreach (object shown in new object[] { igor }.Concat(igor.GetConnectedDeviceList()).Concat(igor.AreaListPP).Concat(igor.PanelUserListPP))
                foreach (PropertyDescriptor row in converter.GetProperties(null, shown, new Attribute[] { BrowsableAttribute.Yes }))
                    if (!(row.Attributes[typeof(BrowsableLevelAttribute)] is BrowsableLevelAttribute level && level.Level > BrowsableLevelTypes.Normal))
                        Assert.False(row.DisplayName == row.Name && Regex.IsMatch(row.Name, "[a-z][A-Z]"), row.ComponentType.Name + "." + row.Name);
        }
    }
}
