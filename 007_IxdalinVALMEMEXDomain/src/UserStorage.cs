/*
 * Owns a panel's user data: users, access and smartkey profiles, operation sets, day models, time
 * models, area time models and holidays, each in a private list. Every collection has three views:
 * a read-only property that returns the live list, a PP property that returns a fresh copy, and an
 * XML array whose setter replaces the whole list. Add and Remove methods keep each child's
 * BelongsTo back-link in step. After XmlSerializer has filled the arrays, AfterDeserialize must be
 * called so each child can relink to this storage. The keyswitch and area-blocking methods work on
 * ValmemexSession.CurrentPanel rather than on these lists: they turn its devices and areas into
 * flat records and write such records back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;


namespace Ixdalin.VALMEMEX.Domain
{
  public abstract class UserStorage :
                  DomainObject,
                  IStoresUsers
  {
    #region Construction

    protected UserStorage()
    {
    }


    /// <summary>
    /// The settings set goes only to the base. The DefaultSettingsSet property below ignores it.
    /// </summary>
    public UserStorage(DefaultSettingsSetTypes defaultSettingsSet)
      : base(defaultSettingsSet)
    {
    }

    #endregion


    #region IStoresUsers Implementation

    [XmlIgnore]
    public virtual bool UserDatabaseObjectsDirty
    {
      // Always reports clean, and any value assigned is discarded.
      get { return false;}
      set { }
    }

    [XmlIgnore]
    public virtual DefaultSettingsSetTypes DefaultSettingsSet
    {
      // Always returns Default, whatever set the constructor received.
      get { return DefaultSettingsSetTypes.Default;}
      set { }
    }

    [XmlIgnore]
    public virtual Ixdalin.Utilities.GlobalizedResourceManager DefaultValuesResourceManager
    {
      // Always null here.
      get { return null;}
    }

    /// <summary>
    /// Defaults to 6; the setter stores any int without a range check.
    /// </summary>
    public virtual int UserPasscodeLength
    {
      get { return m_UserPasscodeLength;}
      set { m_UserPasscodeLength = value;}
    }

    /// <summary>
    /// Defaults to 3 and is not range-checked.
    /// </summary>
    public virtual int UserIdVisibleDigits
    {
      get { return m_UserIdVisibleDigits; }
      set { m_UserIdVisibleDigits = value;}
    }

    /// <summary>
    /// Starts at 0 and is not range-checked.
    /// </summary>
    public virtual int DuressPinOffset
    {
      get { return m_DuressPinOffset; }
      set { m_DuressPinOffset = value; }
    }

    [Browsable(false)]
    [XmlIgnore]
    public virtual IList<PanelUser> PanelUserList
    {
      // Returns the live list. Adding through it bypasses AddUser, so the new user's BelongsTo is
      // not set.
      get { return m_PanelUserList; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual List<PanelUser> PanelUserListPP
    {
      // A new copy on every call. Edits to it do not reach the storage, and it can be iterated
      // while Add or Remove change the original.
      get { return new List<PanelUser>(PanelUserList); }
    }

    public virtual List<PanelUser> GetPanelUserSortedList(bool onlyHuman)
    {
      // Works on a copy, so filtering and sorting leave the stored order unchanged.
      List<PanelUser> l_PanelUserList = new List<PanelUser>(PanelUserList);

      if (onlyHuman)
      {
          // With onlyHuman, every account whose type is not Human is dropped before sorting.
          l_PanelUserList.RemoveAll(user => user.AccountType != UserAccountTypes.Human);
      }

      // Sorts ascending by the property named in the string, so that name must match a PanelUser
      // property.
      l_PanelUserList.Sort(new GenericComparer<PanelUser>("UserLoginIdString", GenericComparer<PanelUser>.SortOrder.Ascending));

      return l_PanelUserList;
    }

    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlArray("PanelUsers")]
    public virtual PanelUser[] PanelUserListXML
    {
      get { return PanelUserListPP.ToArray(); }
      // Replaces the list with a copy of the array without setting BelongsTo on the items;
      // AfterDeserialize completes the links. A null array makes the List constructor throw
      // ArgumentNullException.
      set { m_PanelUserList = new List<PanelUser>(value); }
    }

    public virtual PanelUser AddUser(PanelUser user)
    {
      // Contains uses equality, so adding an item already in the list changes nothing. The
      // argument is returned either way.
      if (m_PanelUserList.Contains(user) == false)
      {
        m_PanelUserList.Add(user);
        user.BelongsTo = this;
      }
      return user;
    }

    public virtual void RemoveUser(PanelUser user)
    {
      // Does nothing for an item not in the list. Otherwise it removes the item and clears its
      // back-link.
      if (m_PanelUserList.Contains(user) == true)
      {
        m_PanelUserList.Remove(user);
        user.BelongsTo = null;
      }
    }

    public virtual void DeleteAllUsers()
    {
        // Walks from the end, as DeleteAllAccessProfiles does. Clear then empties whatever Destroy
        // left behind.
        for (int i = m_PanelUserList.Count - 1; i >= 0; i--)  // step back
        {
            m_PanelUserList[i].Destroy();
        }
        m_PanelUserList.Clear();
    }

    [Browsable(false)]
    [XmlIgnore]
    public virtual IList<AccessProfile> AccessProfileList
    {
      get { return m_AccessProfileList; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual List<AccessProfile> AccessProfileListPP
    {
      get { return new List<AccessProfile>(AccessProfileList); }
    }

    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlArray("AccessProfiles")]
    public virtual AccessProfile[] AccessProfileListXML
    {
      get { return AccessProfileListPP.ToArray(); }
      set { m_AccessProfileList = new List<AccessProfile>(value); }
    }

    public virtual AccessProfile AddAccessProfile(AccessProfile profile)
    {
      if (m_AccessProfileList.Contains(profile) == false)
      {
        m_AccessProfileList.Add(profile);
        profile.BelongsTo = this;
      }
      return profile;
    }

    public virtual void RemoveAccessProfile(AccessProfile profile)
    {
      if (m_AccessProfileList.Contains(profile) == true)
      {
        m_AccessProfileList.Remove(profile);
        profile.BelongsTo = null;
      }
    }

    public virtual void DeleteAllAccessProfiles()
    {
        // Walks from the end so that Destroy can remove items from this list without skipping any.
        // The list is then emptied.
        for (int i = m_AccessProfileList.Count - 1; i >= 0; i--)  // step back
        {
            m_AccessProfileList[i].Destroy();
        }
        m_AccessProfileList.Clear();
    }

    [Browsable(false)]
    [XmlIgnore]
    public virtual IList<SmartkeyProfile> SmartkeyProfileList
    {
      get { return m_SmartkeyProfileList; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual List<SmartkeyProfile> SmartkeyProfileListPP
    {
      get { return new List<SmartkeyProfile>(SmartkeyProfileList); }
    }

    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlArray("SmartkeyProfiles")]
    public virtual SmartkeyProfile[] SmartkeyProfileListXML
    {
      get { return SmartkeyProfileListPP.ToArray(); }
      set { m_SmartkeyProfileList = new List<SmartkeyProfile>(value); }
    }

    public virtual SmartkeyProfile AddSmartkeyProfile(SmartkeyProfile profile)
    {
      if (m_SmartkeyProfileList.Contains(profile) == false)
      {
        m_SmartkeyProfileList.Add(profile);
        profile.BelongsTo = this;
      }
      return profile;
    }

    public virtual void RemoveSmartkeyProfile(SmartkeyProfile profile)
    {
      if (m_SmartkeyProfileList.Contains(profile) == true)
      {
        m_SmartkeyProfileList.Remove(profile);
        profile.BelongsTo = null;
      }
    }

    public virtual void DeleteAllSmartkeyProfiles()
    {
        // Goes through the virtual SmartkeyProfileList property instead of the field, so an
        // override decides which list is destroyed and cleared.
        for (int i = SmartkeyProfileList.Count - 1; i >= 0; i--)  // step back 
        {
            SmartkeyProfileList[i].Destroy();
        }
        SmartkeyProfileList.Clear();
    }

    [Browsable(false)]
    [XmlIgnore]
    public virtual IList<OperationSet> OperationSetList
    {
      get { return m_OperationSetList; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual List<OperationSet> OperationSetListPP
    {
      get { return new List<OperationSet>(OperationSetList); }
    }

    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlArray("OperationSets")]
    public virtual OperationSet[] OperationSetListXML
    {
      get { return OperationSetListPP.ToArray(); }
      set { m_OperationSetList = new List<OperationSet>(value); }
    }

    /// <summary>
    /// Operation sets, day models, time models, area time models and holidays have Add and Remove
    /// but no DeleteAll.
    /// </summary>
    public virtual OperationSet AddOperationSet(OperationSet operationSet)
    {
      if (m_OperationSetList.Contains(operationSet) == false)
      {
        m_OperationSetList.Add(operationSet);
        operationSet.BelongsTo = this;
      }
      return operationSet;
    }

    public virtual void RemoveOperationSet(OperationSet operationSet)
    {
      if (m_OperationSetList.Contains(operationSet) == true)
      {
        m_OperationSetList.Remove(operationSet);
        operationSet.BelongsTo = null;
      }
    }


    [Browsable(false)]
    [XmlIgnore]
    public virtual IList<DayModel> DayModelList
    {
      get { return m_DayModelList; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual List<DayModel> DayModelListPP
    {
      get { return new List<DayModel>(DayModelList); }
    }
    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlArray("DayModels")]
    public virtual DayModel[] DayModelListXML
    {
      get { return DayModelListPP.ToArray(); }
      set { m_DayModelList = new List<DayModel>(value); }
    }

    public virtual DayModel AddDayModel(DayModel dayModel)
    {
      if (m_DayModelList.Contains(dayModel) == false)
      {
        m_DayModelList.Add(dayModel);
        dayModel.BelongsTo = this;
      }
      return dayModel;
    }

    public virtual void RemoveDayModel(DayModel dayModel)
    {
      if (m_DayModelList.Contains(dayModel) == true)
      {
        m_DayModelList.Remove(dayModel);
        dayModel.BelongsTo = null;
      }
    }


    [Browsable(false)]
    [XmlIgnore]
    public virtual IList<TimeModel> TimeModelList
    {
      get { return m_TimeModelList; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual List<TimeModel> TimeModelListPP
    {
      get { return new List<TimeModel>(TimeModelList); }
    }

    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlArray("TimeModels")]
    public virtual TimeModel[] TimeModelListXML
    {
      get { return TimeModelListPP.ToArray(); }
      set { m_TimeModelList = new List<TimeModel>(value); }
    }

    public virtual TimeModel AddTimeModel(TimeModel timeModel)
    {
      if (m_TimeModelList.Contains(timeModel) == false)
      {
        m_TimeModelList.Add(timeModel);
        timeModel.BelongsTo = this;
      }
      return timeModel;
    }

    public virtual void RemoveTimeModel(TimeModel timeModel)
    {
      if (m_TimeModelList.Contains(timeModel) == true)
      {
        m_TimeModelList.Remove(timeModel);
        timeModel.BelongsTo = null;
      }
    }


    [Browsable(false)]
    [XmlIgnore]
    public virtual IList<AreaTimeModel> AreaTimeModelList
    {
      get { return m_AreaTimeModelList; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual List<AreaTimeModel> AreaTimeModelListPP
    {
      get { return new List<AreaTimeModel>(AreaTimeModelList); }
    }

    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlArray("AreaTimeModels")]
    public virtual AreaTimeModel[] AreaTimeModelListXML
    {
      get { return AreaTimeModelListPP.ToArray(); }
      set { m_AreaTimeModelList = new List<AreaTimeModel>(value); }
    }

    public virtual AreaTimeModel AddAreaTimeModel(AreaTimeModel areaTimeModel)
    {
      if (m_AreaTimeModelList.Contains(areaTimeModel) == false)
      {
        m_AreaTimeModelList.Add(areaTimeModel);
        areaTimeModel.BelongsTo = this;
      }
      return areaTimeModel;
    }

    public virtual void RemoveAreaTimeModel(AreaTimeModel areaTimeModel)
    {
      if (m_AreaTimeModelList.Contains(areaTimeModel) == true)
      {
        m_AreaTimeModelList.Remove(areaTimeModel);
        areaTimeModel.BelongsTo = null;
      }
    }


    [Browsable(false)]
    [XmlIgnore]
    public virtual IList<Holiday> HolidayList
    {
      get { return m_HolidayList; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual List<Holiday> HolidayListPP
    {
      get { return new List<Holiday>(HolidayList); }
    }

    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlArray("Holidays")]
    public virtual Holiday[] HolidayListXML
    {
      get { return HolidayListPP.ToArray(); }
      set { m_HolidayList = new List<Holiday>(value); }
    }

    public virtual Holiday AddHoliday(Holiday holiday)
    {
      if (m_HolidayList.Contains(holiday) == false)
      {
        m_HolidayList.Add(holiday);
        holiday.BelongsTo = this;
      }
      return holiday;
    }

    public virtual void RemoveHoliday(Holiday holiday)
    {
      if (m_HolidayList.Contains(holiday) == true)
      {
        m_HolidayList.Remove(holiday);
        holiday.BelongsTo = null;
      }
    }

    #endregion


    #region Internals

    /// <summary>
    /// Visits the lists in this order: operation sets, day models, time models, holidays, area time
    /// models, access profiles, smartkey profiles, users. Each list is walked with foreach, so a
    /// child's AfterDeserialize must not add to or remove from the list being walked, or the
    /// enumerator throws InvalidOperationException.
    /// </summary>
    protected internal virtual void AfterDeserialize()
    {
      foreach (OperationSet o in OperationSetList)
      {
        o.AfterDeserialize(this);
      }
      foreach (DayModel dm in DayModelList)
      {
        dm.AfterDeserialize(this);
      }
      foreach (TimeModel o in TimeModelList)
      {
        o.AfterDeserialize(this);
      }
      foreach (Holiday o in HolidayList)
      {
        o.AfterDeserialize(this);
      }
      foreach (AreaTimeModel o in AreaTimeModelList)
      {
        o.AfterDeserialize(this);
      }
      foreach (AccessProfile o in AccessProfileList)
      {
        o.AfterDeserialize(this);
      }
      foreach (SmartkeyProfile o in SmartkeyProfileList)
      {
        o.AfterDeserialize(this);
      }
      foreach (PanelUser o in PanelUserList)
      {
        o.AfterDeserialize(this); 
      }
    }

    /// <summary>
    /// Builds one fresh record per key switch device of the current panel, with a new Guid every
    /// call, so ids are not stable between calls. Needs ValmemexSession.CurrentPanel to be set.
    /// </summary>
    public virtual List<KeyswitchDeviceUser> GetKeyswitchdeviceUserList()
    {
        List<Device> deviceList = new List<Device>();
        // ValmemexSession.CurrentPanel must be set; only its KeySwitchDevice entries are kept.
        deviceList = ValmemexSession.CurrentPanel.DeviceListPP.FindAll(d => d is KeySwitchDevice);

        List<KeyswitchDeviceUser> userList = new List<KeyswitchDeviceUser>();
        // With no key switch devices the result is an empty list, never null.
        if (deviceList.Count > 0)
        {
            foreach (var d in deviceList)
            {
                KeyswitchDeviceUser user = new KeyswitchDeviceUser();
                user.Guid = Guid.NewGuid();
                // Stores the device's raw SIID. UpdateKeyswitchdeviceUser converts device SIIDs
                // with GetSiidForDatabase before comparing.
                user.KeyswitchSIID = d.SIID;
                user.UserGuid = (d as KeySwitchDevice).PanelUserGuid;
                userList.Add(user);
            }
        }
        return userList;
    }

    /// <summary>
    /// Writes a record's user back to every key switch device whose converted SIID matches. It sets
    /// both the stored Guid and the resolved user, which is looked up in the current panel's users,
    /// not in this storage. An unknown Guid leaves KeySwitchUser null while PanelUserGuid keeps the
    /// value.
    /// </summary>
    public virtual void UpdateKeyswitchdeviceUser(KeyswitchDeviceUser ksd)
    {
        List<Device> deviceList = new List<Device>();
        deviceList = ValmemexSession.CurrentPanel.DeviceListPP.FindAll(d => d is KeySwitchDevice);
        if (deviceList.Count > 0)
        {
            foreach (var d in deviceList)
            {
                // There is no break, so more than one matching device is updated.
                if (ValmemexSession.CurrentPanel.GetSiidForDatabase(d.SIID) == ksd.KeyswitchSIID)
                {
                    (d as KeySwitchDevice).PanelUserGuid = ksd.UserGuid;
                    (d as KeySwitchDevice).KeySwitchUser = ValmemexSession.CurrentPanel.PanelUserListPP.Find(u => u.Guid == ksd.UserGuid);
                }
            }
        }
    }
    
    /// <summary>
    /// Gives one record, with a new Guid on each call, for every area of the current panel that has
    /// a blocking time model. Areas without one are left out. The control panel area is added
    /// separately after the loop, under the same rule.
    /// </summary>
    public virtual List<AreaBlockingTimeModel> GetAreaBlockingTimeModelList()
    {
        List<AreaBlockingTimeModel> areaBlockingTimeModelList = new List<AreaBlockingTimeModel>();

        if (ValmemexSession.CurrentPanel.AreaListPP.Count > 0)
        {
            foreach (Area a in ValmemexSession.CurrentPanel.AreaListPP)
            {
                if (a.BlockingTimeModel != null)
                {
                    AreaBlockingTimeModel abt = new AreaBlockingTimeModel();
                    abt.Guid = Guid.NewGuid();
                    abt.AreaSIID = a.SIID;
                    abt.TimeModelGuid = a.BlockingTimeModel.Guid;
                    areaBlockingTimeModelList.Add(abt);
                }
            }
        }

        if (ValmemexSession.CurrentPanel.ControlPanelArea != null && ValmemexSession.CurrentPanel.ControlPanelArea.BlockingTimeModel != null)
        {
            AreaBlockingTimeModel abt = new AreaBlockingTimeModel();
            abt.Guid = Guid.NewGuid();
            // Raw SIIDs are used here and in UpdateAreaBlockingTimeModel, so the records
            // round-trip without conversion.
            abt.AreaSIID = ValmemexSession.CurrentPanel.ControlPanelArea.SIID;
            abt.TimeModelGuid = ValmemexSession.CurrentPanel.ControlPanelArea.BlockingTimeModel.Guid;
            areaBlockingTimeModelList.Add(abt);
        }

        return areaBlockingTimeModelList;
    }

    /// <summary>
    /// Applies a record to every panel area, and to the control panel area, whose SIID matches. The
    /// time model is resolved from the current panel's time models. An unknown Guid sets
    /// BlockingTimeModel to null but keeps BlockingTimeModelGuid.
    /// </summary>
    public virtual void UpdateAreaBlockingTimeModel(AreaBlockingTimeModel abt)
    {
        if (ValmemexSession.CurrentPanel.AreaListPP.Count > 0)
        {
            foreach (Area a in ValmemexSession.CurrentPanel.AreaListPP)
            {
                if (a.SIID == abt.AreaSIID)
                {
                    a.BlockingTimeModelGuid = abt.TimeModelGuid;
                    a.BlockingTimeModel = ValmemexSession.CurrentPanel.TimeModelListPP.Find(t => t.Guid == abt.TimeModelGuid);
                }
            }
        }

        if (ValmemexSession.CurrentPanel.ControlPanelArea != null && ValmemexSession.CurrentPanel.ControlPanelArea.SIID == abt.AreaSIID)
        {
            ValmemexSession.CurrentPanel.ControlPanelArea.BlockingTimeModelGuid = abt.TimeModelGuid;
            ValmemexSession.CurrentPanel.ControlPanelArea.BlockingTimeModel = ValmemexSession.CurrentPanel.TimeModelListPP.Find(t => t.Guid == abt.TimeModelGuid);
        }
    }


    #endregion Internals


    #region Member Variables

    private int m_DuressPinOffset;
    private int m_UserPasscodeLength = 6;
    private int m_UserIdVisibleDigits = 3;
    /// <summary>
    /// Every list starts empty and non-null. The matching XML setter replaces the instance.
    /// </summary>
    private IList<PanelUser> m_PanelUserList = new List<PanelUser>();
    private IList<DayModel> m_DayModelList = new List<DayModel>();
    private IList<TimeModel> m_TimeModelList = new List<TimeModel>();
    private IList<AreaTimeModel> m_AreaTimeModelList = new List<AreaTimeModel>();
    private IList<AccessProfile> m_AccessProfileList = new List<AccessProfile>();
    private IList<SmartkeyProfile> m_SmartkeyProfileList = new List<SmartkeyProfile>();
    private IList<OperationSet> m_OperationSetList = new List<OperationSet>();
    private IList<Holiday> m_HolidayList = new List<Holiday>();

    #endregion
  }
}
