/*
 * Declares a store of panel users and their related records: access and smartkey profiles,
 * operation sets, day, time and area time models, and holidays. Each kind of record has an IList
 * property, a List property with a PP suffix, an Add method that returns an item, and a Remove
 * method. Users also have a sorted list that a flag can limit to human users. The store further
 * holds the passcode length, the visible ID digits, the duress offset, a dirty flag, the default
 * settings set and a resource manager for default values.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System.Collections.Generic;
    using Ixdalin.Utilities;

    public interface IStoresUsers
    {
        int UserPasscodeLength { get; set; }
        int UserIdVisibleDigits { get; set; }
        int DuressPinOffset { get; set; }
        /// <summary>
        /// UserDatabaseObjectsDirty has a public setter, so callers as well as the store can mark
        /// or clear it.
        /// </summary>
        bool UserDatabaseObjectsDirty { get; set; }
        DefaultSettingsSetTypes DefaultSettingsSet { get; set; }
        Ixdalin.Utilities.GlobalizedResourceManager DefaultValuesResourceManager { get; }

        IList<PanelUser> PanelUserList { get; }
        List<PanelUser> PanelUserListPP { get; }
        List<PanelUser> GetPanelUserSortedList(bool onlyHuman);
        PanelUser AddUser(PanelUser user);
        void RemoveUser(PanelUser user);

        IList<AccessProfile> AccessProfileList { get; }
        List<AccessProfile> AccessProfileListPP { get; }
        AccessProfile AddAccessProfile(AccessProfile profile);
        void RemoveAccessProfile(AccessProfile profile);

        IList<SmartkeyProfile> SmartkeyProfileList { get; }
        List<SmartkeyProfile> SmartkeyProfileListPP { get; }
        SmartkeyProfile AddSmartkeyProfile(SmartkeyProfile profile);
        void RemoveSmartkeyProfile(SmartkeyProfile profile);

        IList<OperationSet> OperationSetList { get; }
        List<OperationSet> OperationSetListPP { get; }
        OperationSet AddOperationSet(OperationSet operationSet);
        void RemoveOperationSet(OperationSet operationSet);

        IList<DayModel> DayModelList { get; }
        List<DayModel> DayModelListPP { get; }
        DayModel AddDayModel(DayModel dayModel);
        void RemoveDayModel(DayModel dayModel);

        IList<TimeModel> TimeModelList { get; }
        List<TimeModel> TimeModelListPP { get; }
        TimeModel AddTimeModel(TimeModel timeModel);
        void RemoveTimeModel(TimeModel timeModel);

        IList<AreaTimeModel> AreaTimeModelList { get; }
        List<AreaTimeModel> AreaTimeModelListPP { get; }
        AreaTimeModel AddAreaTimeModel(AreaTimeModel areaTimeModel);
        void RemoveAreaTimeModel(AreaTimeModel areaTimeModel);

        IList<Holiday> HolidayList { get; }
        List<Holiday> HolidayListPP { get; }
        Holiday AddHoliday(Holiday holiday);
        void RemoveHoliday(Holiday holiday);
    }
}
