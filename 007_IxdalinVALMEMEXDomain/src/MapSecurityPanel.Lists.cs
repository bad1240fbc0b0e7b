/*
 * Part of a security panel's configuration class. It derives filtered views of the panel's
 * devices, point types, event groups and areas, and holds the panel-level settings that a property
 * grid edits and XML serialization stores. Most list methods build a new list from DeviceListPP or
 * a backing field on every call, but AllAreaList and PointTypesList hand out the live backing
 * lists. Adding or removing point types and event groups goes through methods that also set the
 * item's Panel back-reference and raise UserDatabaseObjectsDirty. Several getters fill in factory
 * defaults on first read, and the user passcode and login id setters roll back and throw when the
 * new value fails validation.
 */
using AMS.Profile;
using Ixdalin.Utilities.Reflection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        #region Public Methods

        /// <summary>
        /// Keeps connected outputs whose port can be programmed. An output on a port whose parent
        /// is a DEModuleDevice is always kept. Any other output is kept only if its port's
        /// StaticIdentifier is missing from GetNonProgrammableOutputPortStaticIdentifiers. Outputs
        /// with a null ConnectedTo are dropped before either test.
        /// </summary>
        public virtual List<Device> GetConnectedProgrammableOutputList()
        {
            var lst = new List<Device>();
            foreach (Device outputDevice in GetConnectedOutputList())
                if (outputDevice.ConnectedTo != null)
                {
                    // The DEModule test runs first, so for those outputs the non-programmable
                    // identifier list is never consulted.
                    if (outputDevice.ConnectedTo.ParentDevice != null &&
                        outputDevice.ConnectedTo.ParentDevice is DEModuleDevice)
                        lst.Add(outputDevice);
                    else if (!GetNonProgrammableOutputPortStaticIdentifiers()
                        .Contains((outputDevice as OutputDevice).ConnectedTo.StaticIdentifier))
                        lst.Add(outputDevice);
                }

            return lst;
        }

        /// <summary>
        /// Needs both IsConnectedToPanel and PointDevice. GetAllPointsList below also includes
        /// points that are not connected.
        /// </summary>
        public virtual List<Device> GetConnectedPointList()
        {
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is PointDevice);
        }

        public virtual List<Device> GetVirtualKeySwitchList()
        {
            return DeviceListPP.FindAll(d => d is VirtualKeySwitchDevice);
        }

        public virtual List<Device> GetVirtualPointList()
        {
            return DeviceListPP.FindAll(d => d is VirtualPointDevice);
        }

        public virtual List<Device> GetAllPointsList()
        {
            return DeviceListPP.FindAll(d => d is PointDevice);
        }

        /// <summary>
        /// Adds one entry for each connected SmartkeyDevice that has a ConnectedSmartkey and skips
        /// those without one. Nothing removes duplicates, so a smartkey referenced by two devices
        /// appears twice.
        /// </summary>
        public virtual List<Smartkey> GetConnectedSmartkeyList()
        {
            List<Smartkey> retLst = new List<Smartkey>();
            foreach (Device device in GetConnectedDeviceList())
            {
                if (device is SmartkeyDevice && (device as SmartkeyDevice).ConnectedSmartkey != null)
                    retLst.Add((device as SmartkeyDevice).ConnectedSmartkey);
            }

            return retLst;
        }

        /// <summary>
        /// Same pattern as the smartkey list, but it tests for the IBlocklockCoupler interface
        /// instead of a concrete device type.
        /// </summary>
        public virtual List<BlocklockUnit> GetConnectedBlocklockList()
        {
            List<BlocklockUnit> retLst = new List<BlocklockUnit>();
            foreach (Device device in GetConnectedDeviceList())
            {
                if (device is IBlocklockCoupler && (device as IBlocklockCoupler).ConnectedBlocklockUnit != null)
                    retLst.Add((device as IBlocklockCoupler).ConnectedBlocklockUnit);
            }

            return retLst;
        }

        /// <summary>
        /// Merges blocklock units and smartkeys into one list, in the order of
        /// GetConnectedDeviceList. Both unit types are added as CaldelioArmingUnit here. A device
        /// that is both a coupler and a SmartkeyDevice contributes two entries: first its blocklock
        /// unit, then its smartkey.
        /// </summary>
        public virtual List<CaldelioArmingUnit> GetConnectedCaldelioArmingUnitList()
        {
            List<CaldelioArmingUnit> retLst = new List<CaldelioArmingUnit>();
            foreach (Device device in GetConnectedDeviceList())
            {
                if (device is IBlocklockCoupler && (device as IBlocklockCoupler).ConnectedBlocklockUnit != null)
                    retLst.Add((device as IBlocklockCoupler).ConnectedBlocklockUnit);

                if (device is SmartkeyDevice && (device as SmartkeyDevice).ConnectedSmartkey != null)
                    retLst.Add((device as SmartkeyDevice).ConnectedSmartkey);
            }

            return retLst;
        }

        /// <summary>
        /// Keeps only the units from the merged list whose SupportsArming is true. The filter runs
        /// on a fresh list each call, so the result reflects the current connections.
        /// </summary>
        public virtual List<CaldelioArmingUnit> GetArmableConnectedCaldelioArmingUnitList()
        {
            return GetConnectedCaldelioArmingUnitList().FindAll(caldelioArmingUnit => caldelioArmingUnit.SupportsArming);
        }

        /// <summary>
        /// Includes every connected coupler, whether or not a blocklock unit is attached to it.
        /// This differs from GetConnectedBlocklockList, which skips couplers without a unit.
        /// </summary>
        public virtual List<IBlocklockCoupler> GetConnectedBlocklockCouplerList()
        {
            List<IBlocklockCoupler> retLst = new List<IBlocklockCoupler>();
            foreach (Device device in GetConnectedDeviceList())
                if (device is IBlocklockCoupler)
                    retLst.Add(device as IBlocklockCoupler);

            return retLst;
        }

        /// <summary>
        /// Flattens the CodedArmingDeviceList of each connected coupler into one list, in coupler
        /// order. Duplicates across couplers are kept.
        /// </summary>
        public virtual List<CodedArmingDevice> GetConnectedCodedArmingDeviceList()
        {
            List<CodedArmingDevice> retLst = new List<CodedArmingDevice>();
            foreach (IBlocklockCoupler blocklockCoupler in GetConnectedBlocklockCouplerList())
            {
                retLst.AddRange(blocklockCoupler.CodedArmingDeviceList);
            }

            return retLst;
        }

        /// <summary>
        /// Tests each device's own SerialNumberIsValid, not the panel's serial number further
        /// below.
        /// </summary>
        public virtual List<Device> GetDevicesWithValidSerialNumberList()
        {
            return DeviceListPP.FindAll(d => d.SerialNumberIsValid);
        }

        /// <summary>
        /// Reads the receiver list of IPCommunicator. A receiver whose path is neither Ethernet nor
        /// WirelessModemSerial appears in neither this list nor the next one.
        /// </summary>
        public virtual List<IPReceiver> GetReceiversWithEthernetPathList()
        {
            return IPCommunicator.IPReceiverListPP.FindAll(r => r.IPCTransmissionPath == IPCTransmissionPathTypes.Ethernet);
        }

        public virtual List<IPReceiver> GetReceiversWithWirelessModemPathList()
        {
            return IPCommunicator.IPReceiverListPP.FindAll(r => r.IPCTransmissionPath == IPCTransmissionPathTypes.WirelessModemSerial);
        }

        public virtual List<Device> GetConnectedSmartkeyDoorOpenerDeviceList()
        {
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is SmartkeyDoorOpenerDevice);
        }

        /// <summary>
        /// Scans the event groups of ValmemexSession.CurrentPanel and compares the receiver against
        /// all four destination slots of each group. The loop keeps going after a match, which does
        /// not change the result. It returns false when there are no event groups.
        /// </summary>
        public virtual bool IsIPReceiverConnectedToEventGroup(IPReceiver ipReceiver)
        {
            bool isConnected = false;

            foreach (EventGroups eventGroup in ValmemexSession.CurrentPanel.EventGroupsListPP)
                if (eventGroup.Destination1IPReceiver == ipReceiver || eventGroup.Destination2IPReceiver == ipReceiver ||
                    eventGroup.Destination3IPReceiver == ipReceiver || eventGroup.Destination4IPReceiver == ipReceiver)
                    isConnected = true;

            return isConnected;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the root device that OnboardDDIF and both peripheral bus ports are reached from.
        /// It is hidden and not serialized, so it must be set again after loading.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual PanelDevice PanelRootDevice
        {
            get => m_PanelRootDevice;
            set => m_PanelRootDevice = value;
        }

        /// <summary>
        /// Keeps AllAreaList in step with this property: the old area is removed and the new one
        /// added, so the control panel area sits in the same list as the Level2 areas.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual ControlPanelArea ControlPanelArea
        {
            get => m_ControlPanelArea;
            set
            {
                // Assigning the current area again does nothing, which prevents a second copy of
                // it in m_AllAreaList.
                if (value != m_ControlPanelArea)
                {
                    if (m_ControlPanelArea != null)
                        m_AllAreaList.Remove(m_ControlPanelArea);

                    // Assigning null only removes the old area, leaving AllAreaList without a
                    // control panel area.
                    if (value != null)
                        m_AllAreaList.Add(value);

                    m_ControlPanelArea = value;
                }
            }
        }

        #region CanStartEntryDelayOnPowerCycle

        [Browsable(false)]
        public virtual YesNoTypes CanStartEntryDelayOnPowerCycle
        {
            get => m_CanStartEntryDelayOnPowerCycle;
            set => m_CanStartEntryDelayOnPowerCycle = value;
        }

        /// <summary>
        /// String view of the same field for the grid, shown as a list through YesNoConverter. It
        /// is excluded from XML, so only the enum property above is stored.
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string CanStartEntryDelayOnPowerCycleString
        {
            get => YesNoOptions.ConvertToString(m_CanStartEntryDelayOnPowerCycle);
            set => m_CanStartEntryDelayOnPowerCycle = YesNoOptions.ConvertFromString(value);
        }
        
        #endregion

        #region OnboardDDIF

        /// <summary>
        /// Follows PanelRootDevice, then OnboardDDIFPort, then ConnectedDevice. A null at any step,
        /// or a connected device of another type (through the as-cast), yields null instead of
        /// throwing.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OnboardDDIFDevice OnboardDDIF
        {
            get
            {
                OnboardDDIFDevice res = null;

                if (PanelRootDevice != null && PanelRootDevice.OnboardDDIFPort != null &&
                    PanelRootDevice.OnboardDDIFPort.ConnectedDevice != null)
                {
                    res = PanelRootDevice.OnboardDDIFPort.ConnectedDevice as OnboardDDIFDevice;
                }

                return res;
            }
        }

        #endregion

        #region Peripheral Bus Ports

        /// <summary>
        /// Reaches the internal bus through the CanDDIFDevice on the internal CAN DDIF port. It
        /// returns null when the chain is broken or the connected device is not a CanDDIFDevice.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PeripheralBusPort InternalPeripheralBusPort
        {
            get
            {
                PeripheralBusPort value = null;

                if (PanelRootDevice != null && PanelRootDevice.InternalCanDDIFPort != null && PanelRootDevice.InternalCanDDIFPort.ConnectedDevice != null)
                {
                    CanDDIFDevice canDDIFDevice = PanelRootDevice.InternalCanDDIFPort.ConnectedDevice as CanDDIFDevice;

                    if (canDDIFDevice != null)
                    {
                        value = canDDIFDevice.InternalPeripheralBus;
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// Mirror of the internal getter. It uses ExternalCanDDIFPort and returns that device's
        /// ExternalPeripheralBus.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PeripheralBusPort ExternalPeripheralBusPort
        {
            get
            {
                PeripheralBusPort value = null;

                if (PanelRootDevice != null && PanelRootDevice.ExternalCanDDIFPort != null && PanelRootDevice.ExternalCanDDIFPort.ConnectedDevice != null)
                {
                    CanDDIFDevice canDDIFDevice = PanelRootDevice.ExternalCanDDIFPort.ConnectedDevice as CanDDIFDevice;

                    if (canDDIFDevice != null)
                    {
                        value = canDDIFDevice.ExternalPeripheralBus;
                    }
                }

                return value;
            }
        }
        #endregion

        #region PointTypes

        /// <summary>
        /// Reading this can modify the list. If no entry has Custom == false, including when the
        /// list is empty or holds only custom types, CreateDefaultPointTypes runs before the live
        /// backing list is returned.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<LSPointTypes> PointTypesList
        {
            get
            {
                bool atLeastOneNonCustomPoint = false;

                foreach (LSPointTypes pointType in m_PointTypesList)
                {
                    if (pointType.Custom == false)
                    {
                        atLeastOneNonCustomPoint = true;
                        break;
                    }
                }

                if (atLeastOneNonCustomPoint == false)
                {
                    MapSecurityPanelFactory.CreateDefaultPointTypes(this);
                }

                return m_PointTypesList;
            }

            set { m_PointTypesList = value; }
        }


        /// <summary>
        /// A copy of PointTypesList, so callers can iterate it while calling AddPointTypes or
        /// RemovePointTypes without a modified-collection error. Building it still triggers the
        /// default creation above.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<LSPointTypes> PointTypesListPP => new List<LSPointTypes>(PointTypesList);

        /// <summary>
        /// Typed counterpart of GetVirtualKeySwitchList, built by scanning DeviceListPP on each
        /// read.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<VirtualKeySwitchDevice> VirtualKeySwitchList
        {
            get
            {
                IList<VirtualKeySwitchDevice> retLst = new List<VirtualKeySwitchDevice>();
                foreach (Device device in DeviceListPP)
                {
                    if (device is VirtualKeySwitchDevice)
                        retLst.Add(device as VirtualKeySwitchDevice);
                }

                return retLst;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<VirtualPointDevice> VirtualPointList
        {
            get
            {
                IList<VirtualPointDevice> retLst = new List<VirtualPointDevice>();
                foreach (Device device in DeviceListPP)
                {
                    if (device is VirtualPointDevice)
                        retLst.Add(device as VirtualPointDevice);
                }

                return retLst;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<VirtualOutputDevice> VirtualOutputList
        {
            get
            {
                IList<VirtualOutputDevice> retLst = new List<VirtualOutputDevice>();
                foreach (Device device in DeviceListPP)
                {
                    if (device is VirtualOutputDevice)
                        retLst.Add(device as VirtualOutputDevice);
                }

                return retLst;
            }
        }

        /// <summary>
        /// The serializer writes this array under the "PointTypes" element. The getter goes through
        /// PointTypesListPP, so defaults are created before saving an empty list. The setter copies
        /// the array straight into the backing field, bypassing AddPointTypes: Panel
        /// back-references and the dirty flag are not set.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlArray("PointTypes")]
        public virtual LSPointTypes[] PointTypesListXML
        {
            get => PointTypesListPP.ToArray();
            set => m_PointTypesList = new List<LSPointTypes>(value);
        }

        #region Custom PointTypes

        /// <summary>
        /// Standard types are those with Custom == false, taken from the copied list, so defaults
        /// may be created first.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<LSPointTypes> LSStandardPointTypeList
        {
            get
            {
                IList<LSPointTypes> retLst = new List<LSPointTypes>();
                foreach (LSPointTypes pointType in PointTypesListPP)
                {
                    if (pointType.Custom == false)
                        retLst.Add(pointType);
                }

                return retLst;
            }
        }

        /// <summary>
        /// Custom types are those with Custom == true.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<LSPointTypes> LSCustomPointTypeList
        {
            get
            {
                IList<LSPointTypes> retLst = new List<LSPointTypes>();
                foreach (LSPointTypes pointType in PointTypesListPP)
                {
                    if (pointType.Custom == true)
                        retLst.Add(pointType);
                }

                return retLst;
            }

            // The setter replaces the whole m_PointTypesList, standard types included, so the
            // assigned list becomes the complete point type list.
            set { m_PointTypesList = value; }
        }

        /// <summary>
        /// Null and already-present items are ignored silently. A new item is appended, given this
        /// panel as its Panel, and marks the user database objects dirty.
        /// </summary>
        public virtual void AddPointTypes(LSPointTypes lspoint)
        {
            if ((lspoint != null) && (m_PointTypesList.Contains(lspoint) == false))
            {
                // The limit checks the count before adding. At 64 items the add goes through and
                // the count becomes 65; at 65 items a message-less Exception is thrown and nothing
                // changes.
                if (m_PointTypesList.Count > 64)
                {
                    throw new Exception();
                }

                m_PointTypesList.Add(lspoint);
                lspoint.Panel = this;
                UserDatabaseObjectsDirty = true;
            }
        }

        /// <summary>
        /// Only an item that is present is removed; its Panel is then cleared. Removing a standard
        /// type is allowed here as well.
        /// </summary>
        public virtual void RemovePointTypes(LSPointTypes lspoint)
        {
            if ((lspoint != null) && (m_PointTypesList.Contains(lspoint) == true))
            {
                m_PointTypesList.Remove(lspoint);
                lspoint.Panel = null;
                UserDatabaseObjectsDirty = true;
            }
        }

        #endregion
        #endregion

        #region EventGroups

        /// <summary>
        /// Reading an empty list first calls CreateDefaultEventGroups, so callers see defaults
        /// rather than an empty list. A list that has at least one group is returned as is.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<EventGroups> EventGroupsList
        {
            get
            {
                if (m_EventGroupsList.Count == 0)
                {
                    MapSecurityPanelFactory.CreateDefaultEventGroups(this);
                }

                return m_EventGroupsList;
            }

            set { m_EventGroupsList = value; }
        }

        /// <summary>
        /// A copy of EventGroupsList, safe to iterate while groups are added or removed.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<EventGroups> EventGroupsListPP => new List<EventGroups>(EventGroupsList);

        /// <summary>
        /// Serialized under "EventGroups". Saving an empty list stores the defaults. Loading copies
        /// the array without setting each group's Panel or the dirty flag.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlArray("EventGroups")]
        public virtual EventGroups[] EventGroupsListXML
        {
            get => EventGroupsListPP.ToArray();
            set => m_EventGroupsList = new List<EventGroups>(value);
        }

        /// <summary>
        /// Unlike AddPointTypes, there is no upper limit on the number of groups.
        /// </summary>
        public virtual void AddEventGroups(EventGroups Ev)
        {
            if ((Ev != null) && (m_EventGroupsList.Contains(Ev) == false))
            {
                m_EventGroupsList.Add(Ev);
                Ev.Panel = this;
                UserDatabaseObjectsDirty = true;
            }
        }

        public virtual void RemoveEventGroups(EventGroups Ev)
        {
            if ((Ev != null) && (m_EventGroupsList.Contains(Ev) == true))
            {
                m_EventGroupsList.Remove(Ev);
                Ev.Panel = null;
                UserDatabaseObjectsDirty = true;
            }
        }

        #endregion

        #region Misc

        [Browsable(false)]
        [ReflectionIgnore(true)]
        public virtual LPRMiscOptions LPRMiscOptions
        {
            // A panel that has none yet gets its default options and reporting on first read,
            // as the setter does for null.
            get
            {
                if (m_LPRMiscOptions == null)
                {
                    // Routing null through the setter is what creates the default options and
                    // reporting entries.
                    LPRMiscOptions = null;
                }
                return m_LPRMiscOptions;
            }
            set
            {
                if (value != null)
                    m_LPRMiscOptions = value;
                else
                {
                    // The options object is stored before the factory calls run. Any read of
                    // LPRMiscOptions inside those calls therefore finds an object and does not
                    // re-enter this branch.
                    m_LPRMiscOptions = new LPRMiscOptions();
                    MapSecurityPanelFactory.CreateDefaultReportingOutputs(this);
                    MapSecurityPanelFactory.CreateDefaultReportingEvents(this);
                }
            }
        }

        #endregion

        #region Areas

        /// <summary>
        /// Exposes the backing list itself. Changes made through it bypass the ControlPanelArea
        /// setter and AddArea/RemoveArea.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Area> AllAreaList => m_AllAreaList;

        /// <summary>
        /// Keeps areas whose Visible is exactly YesNoTypes.Yes, from both the control panel area
        /// and the Level2 areas.
        /// </summary>
        public virtual List<Area> GetAllVisibleAreaList()
        {
            List<Area> res = new List<Area>();

            foreach (Area area in AllAreaList)
            {
                if (area.Visible == YesNoTypes.Yes)
                    res.Add(area);
            }

            return res;
        }

        public virtual List<Area> GetAllAreaList()
        {
            return new List<Area>(AllAreaList);
        }

        public virtual List<Area> GetAllAreaSortedList()
        {
            List<Area> allAreaList = new List<Area>(AllAreaList);
            // GenericComparer sorts by the property named "Name" in ascending order. The sort is
            // applied to the copy, so AllAreaList keeps its own order.
            allAreaList.Sort(new GenericComparer<Area>("Name", GenericComparer<Area>.SortOrder.Ascending));
            return allAreaList;
        }

        /// <summary>
        /// A null device returns every area, sorted. Otherwise an area is kept only when
        /// device.CanAssignToArea accepts it.
        /// </summary>
        public virtual List<Area> GetAllAreaForDeviceSortedList(Device device)
        {
            List<Area> allAreaList = new List<Area>();

            foreach (Area a in AllAreaList)
            {
                if (device == null || device.CanAssignToArea(a))
                    allAreaList.Add(a);
            }

            allAreaList.Sort(new GenericComparer<Area>("Name", GenericComparer<Area>.SortOrder.Ascending));

            return allAreaList;
        }

        public virtual List<Area> GetAllVisibleAreaSortedList()
        {
            List<Area> allAreaList = new List<Area>(GetAllVisibleAreaList());
            allAreaList.Sort(new GenericComparer<Area>("Name", GenericComparer<Area>.SortOrder.Ascending));
            return allAreaList;
        }

        /// <summary>
        /// Transmission path devices are those of type EthernetDevice or WirelessModemDevice.
        /// </summary>
        public virtual List<Device> GetTransmissionPathDeviceList()
        {
            return DeviceListPP.FindAll(d => d is EthernetDevice || d is WirelessModemDevice);
        }

        public virtual List<Device> GetUserSupervisionDeviceList()
        {
            return DeviceListPP.FindAll(d => d is UserSupervisionDevice);
        }

        /// <summary>
        /// The two XmlArrayItem entries name each element by its concrete type, so a mixed list of
        /// ControlPanelArea and Level2Area round-trips. The setter replaces m_AllAreaList directly
        /// and does not update m_ControlPanelArea.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlArrayItem("ControlPanelArea", typeof(ControlPanelArea))]
        [XmlArrayItem("Level2Area", typeof(Level2Area))]
        [XmlArray("Areas")]
        public virtual Area[] AllAreaListXML
        {
            get => new List<Area>(AllAreaList).ToArray();
            set => m_AllAreaList = new List<Area>(value);
        }

        /// <summary>
        /// Lists only Level2Area entries, leaving out the control panel area.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<Level2Area> AreaList
        {
            get
            {
                IList<Level2Area> result = new List<Level2Area>();

                foreach (Area area in AllAreaList)
                {
                    if (area is Level2Area)
                        result.Add(area as Level2Area);
                }

                return result;
            }

            // areaList is a snapshot built before any removal, so changes RemoveArea makes to the
            // backing list do not disturb the loop. Every existing Level2 area is removed before
            // the new ones are added through AddArea.
            protected set
            {
                IList<Level2Area> areaList = AreaList;

                for (int i = areaList.Count - 1; i >= 0; i--)
                {
                    RemoveArea(areaList[i]);
                }

                foreach (Level2Area area in value)
                {
                    AddArea(area);
                }
            }
        }


        [XmlIgnore]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReflectionIgnore(true)]
        public virtual List<Level2Area> AreaListPP => new List<Level2Area>(AreaList);


        /// <summary>
        /// A top-level area is one whose ParentArea is null.
        /// </summary>
        public virtual List<Level2Area> GetTopLevelAreaList()
        {
            return AreaListPP.FindAll(a => null == a.ParentArea);
        }

        #endregion

        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id => m_Id;

        #region PanelConfigurationName

        
        /// <summary>
        /// The validator caps the name at 30 characters. PanelNameChanged is raised after the field
        /// is stored, on every assignment, even when the value is unchanged.
        /// </summary>
        [Browsable(false)]
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 30)]
        public virtual string PanelConfigurationName
        {
            get => m_PanelConfigurationName;
            set
            {
                m_PanelConfigurationName = value;
                if (PanelNameChanged != null)
                {
                    PanelNameChanged(this, new PanelNameChangedEventArgs(m_PanelConfigurationName));
                }
            }
        }
        #endregion

        #region SIIDNetworkIdentifier

        
        /// <summary>
        /// Marked read-only for the grid, but the setter remains available to code and to XML
        /// loading.
        /// </summary>
        [ReadOnly(true)]
        public virtual int SIIDNetworkIdentifier
        {
            get => m_SIIDNetworkIdentifier;
            set => m_SIIDNetworkIdentifier = value;
        }
        #endregion

        #region SIIDPanelIdentifier

        [ReadOnly(true)]
        public virtual int SIIDPanelIdentifier
        {
            get => m_SIIDPanelIdentifier;
            set => m_SIIDPanelIdentifier = value;
        }
        #endregion

        #region PanelFirmwareVersion

        
        [ReadOnly(true)]
        public virtual string PanelFirmwareVersion
        {
            get => m_PanelFirmwareVersion;
            set => m_PanelFirmwareVersion = value;
        }
        #endregion

        #region RSAKeySize

        [ReadOnly(true)]
        public virtual string RSAKeySize
        {
            get => m_RsakeySize;
            set => m_RsakeySize = value;
        }
        #endregion

        #region PanelFirmwareVersionType

        
        /// <summary>
        /// Enum view over the same string field as PanelFirmwareVersion, so setting either one
        /// changes both.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual PanelFirmwareVersionTypes PanelFirmwareVersionType
        {
            get => PanelFirmwareVersionOptions.ConvertFromString(m_PanelFirmwareVersion);
            set => m_PanelFirmwareVersion = PanelFirmwareVersionOptions.ConvertToString(value);
        }
        #endregion

        #region MapPanelType

        /// <summary>
        /// Grid-facing string form of MapPanelType, converted through MapPanelTypeOptions. Only the
        /// enum property is serialized.
        /// </summary>
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual string MapPanelTypeString
        {
            get => MapPanelTypeOptions.ConvertToString(m_MapPanelType);
            set => m_MapPanelType = MapPanelTypeOptions.ConvertFromString(value);
        }

        [Browsable(false)]
        public virtual MapPanelTypes MapPanelType
        {
            get => m_MapPanelType;
            set => m_MapPanelType = value;
        }

        #endregion

        [ReadOnly(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [SortedProperty(25)]
        public virtual YesNoTypes IsIPCEnabled
        {
            get => m_IsIPCEnabled;
            set => m_IsIPCEnabled = value;
        }

        #region ValmemexSupportedFirmwareVersion

        
        /// <summary>
        /// A fixed value rather than stored state; it never changes with the loaded configuration.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual PanelFirmwareVersionTypes ValmemexSupportedFirmwareVersion => PanelFirmwareVersionTypes.MAP1_5_7;

        #endregion

        #region TimeZone

        /// <summary>
        /// The older time zone field. Its string form below is hidden from the grid, while the
        /// newer TimeZoneNew pair is shown.
        /// </summary>
        [Browsable(false)]
        public virtual TimeZoneTypes TimeZone
        {
            get => m_TimeZone;
            set => m_TimeZone = value;
        }

        [TypeConverter(typeof(TimeZoneConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [Browsable(false)]
        public virtual string TimeZoneString
        {
            get => TimeZoneOptions.ConvertToString(m_TimeZone);
            set => m_TimeZone = TimeZoneOptions.ConvertFromString(value);
        }


        [Browsable(false)]
        public virtual TimeZoneTypesNew TimeZoneNew
        {
            get => m_TimeZoneNew;
            set => m_TimeZoneNew = value;
        }

        [TypeConverter(typeof(TimeZoneConverterNew))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string TimeZoneNewString
        {
            get => TimeZoneOptionsNew.ConvertToString(m_TimeZoneNew);
            set => m_TimeZoneNew = TimeZoneOptionsNew.ConvertFromString(value);
        }

        #endregion

        #region User related

        #region UserPasscodeLength

        
        /// <summary>
        /// Limited to the range 3 to 7 by the validator. The new length is stored before
        /// validation, so ValidateUserPasscodes sees the shorter length.
        /// </summary>
        [ReadOnly(true)]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 3, 7)]
        public override int UserPasscodeLength
        {
            get => base.UserPasscodeLength;
            set
            {
                // Assigning the current length does nothing and skips validation.
                if (base.UserPasscodeLength != value)
                {
                    int oldValue = base.UserPasscodeLength;
                    base.UserPasscodeLength = value;

                    // Validate the Uniqueness of Existing Passcodes
                    if (UserIdVisibleDigits == 0 && value < oldValue && ValidateUserPasscodes() == false)
                    {
                        // The old length is restored before throwing, so a rejected change leaves
                        // the panel as it was. Only shortening while ids are hidden
                        // (UserIdVisibleDigits 0) is checked; lengthening is never rejected here.
                        base.UserPasscodeLength = oldValue;
                        throw new Exception(
                            String.Format(
                                GlobalizedResourceManager.GetString("PasscodeLengthDuplicatePasscodesException"),
                                value));
                    }
                }
            }
        }
        #endregion

        #region UserNumberVisibleDigits

        
        /// <summary>
        /// Limited to the range 0 to 6. The value 0 is shown as the "not visible" option.
        /// </summary>
        [ReadOnly(true)]
        [TypeConverter(typeof(Int32ToStringConverter))]
        [Int32ToString(new int[] { 0 }, new string[] { "MapSecurityPanel.UserIdVisibleDigits.NotVisibleOption" })]
        [PropertyFeel("editlist")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 6)]
        public override int UserIdVisibleDigits
        {
            get => base.UserIdVisibleDigits;
            set
            {
                if (base.UserIdVisibleDigits != value)
                {
                    int oldValue = base.UserIdVisibleDigits;
                    base.UserIdVisibleDigits = value;

                    // With visible digits, users are told apart by login id, so those ids must
                    // pass ValidateUserLoginIds.
                    if ((value > 0) && (ValidateUserLoginIds() == false))
                    {
                        base.UserIdVisibleDigits = oldValue;
                        throw new Exception(
                            String.Format(
                                GlobalizedResourceManager.GetString("UserIdVisibleDigitsDuplicateUserIdsException"),
                                value));
                    }

                    // With 0 digits, users are told apart only by passcode, so passcodes must pass
                    // ValidateUserPasscodes. The error message shows the localized "Not Visible"
                    // text instead of the number.
                    if ((value == 0) && (ValidateUserPasscodes() == false))
                    {
                        base.UserIdVisibleDigits = oldValue;
                        throw new Exception(
                            String.Format(
                                GlobalizedResourceManager.GetString(
                                    "UserIdVisibleDigitsDuplicatePasscodesException"),
                                GlobalizedResourceManager.GetString("Not Visible")));
                    }

                    // After a nonzero value is accepted, each user's UserLoginIdString is assigned
                    // its own value. This runs that setter again with the new digit count in
                    // place.
                    if (value != 0)
                    {
                        foreach (PanelUser panelUser in PanelUserListPP)
                        {
                            panelUser.UserLoginIdString = panelUser.UserLoginIdString;
                        }
                    }
                }
            }
        }

        #endregion

        #region DuressPinOffset

        
        /// <summary>
        /// Limited to the range 0 to 9. The value 0 is shown as the disabled option.
        /// </summary>
        [TypeConverter(typeof(SignedInt32ToStringConverter))]
        [Int32ToString(new int[] { 0 }, new string[] { "MapSecurityPanel.DuressPinOffset.DisabledOption" })]
        [PropertyFeel("editlist")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 9)]
        public override int DuressPinOffset
        {
            get => base.DuressPinOffset;
            set
            {
                // An unchanged offset does nothing. A change regenerates the duress pins for the
                // new offset and marks the user database objects dirty.
                if (base.DuressPinOffset != value)
                {
                    base.DuressPinOffset = value;
                    AutogenerateDuressPins(value);
                    UserDatabaseObjectsDirty = true;
                }
            }
        }
        #endregion

        #endregion

        #region SerialNumbers

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual DeviceSerialNumber PanelSerialNumber => m_PanelSerialNumber;

        /// <summary>
        /// The mask shapes the grid input; the value is stored in m_PanelSerialNumber. This is the
        /// only serial number property that XML stores.
        /// </summary>
        [PropertyFeel("maskededit")]
        [SortedProperty(4)]
        [PropertyValidator(typeof(PropertyValidatorSerialNumber))]
        [PropertyLook(typeof(PropertyMaskedEditLook), "00000.00000000000")]
        public virtual string SerialNumber
        {
            get => m_PanelSerialNumber.SerialNumber;
            set => m_PanelSerialNumber.SerialNumber = value;
        }

        
        /// <summary>
        /// A second format of the same serial number object, converted by DeviceSerialNumber. It is
        /// not serialized separately.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual string SerialNumberPanelFormat
        {
            get => m_PanelSerialNumber.PanelSerialNumber;

            set => m_PanelSerialNumber.PanelSerialNumber = value;
        }

        
        [Browsable(false)]
        [XmlIgnore]
        public virtual bool SerialNumberIsValid => m_PanelSerialNumber.IsValid;

        #endregion

        #endregion
    }
}
