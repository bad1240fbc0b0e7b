/*
 * Builds the device model under one configured device from a single logical-layer entry of a
 * ZalnoNex configuration, and picks the work by the entry's runtime type. Extended point,
 * blocklock and smartkey entries create a container of sub-devices, shape it from the entry, and
 * connect it to the coupler. Point and control entries attach a device that was already created to
 * a free port of the coupler. A coupler entry collects every other entry with the same loop and
 * device address and feeds each one back into this method. It then copies rest positions and other
 * output settings from the physical layer onto the connected outputs. The shared containedDevices
 * list carries devices from the container branches to later point and control entries, so the
 * order of entries in the configuration decides what those entries can find.
 */
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;
using Ixdalin.Utilities.Reflection;
using System;
using System.Collections.Generic;
namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{   
    public static partial class ZalnoNexMapper
    {
        /// <summary>
        /// Takes the target device, one logical-layer item, the matching physical-layer item, the
        /// whole configuration and the list of devices created so far. Nothing is returned: results
        /// are set on the device and its sub-devices, and new devices are appended to
        /// containedDevices. The same containedDevices instance is passed down through the
        /// recursive coupler calls, so every nested call adds to one list.
        /// </summary>
        private static void LoadLogicalLayerForDevice(Device device, object logicalLayer, object physicalLayer, ZalnoNex config, List<Device> containedDevices)
        {
            // Reading the address by reflection lets one line serve every item type. Only the
            // coupler branch uses the value, to compare other entries against it. Unlike the same
            // read inside the coupler filter further down, this one has no try/catch around it.
            LogicalLayerPhysicalAddress physicalAddress = (LogicalLayerPhysicalAddress)Reflection.GetType(logicalLayer).GetProperty("physicalAddress").GetValue(logicalLayer, null);
            if (logicalLayer is LogicalLayerExtendedPoint)
            {
                LogicalLayerExtendedPoint extendedPointLogicalLayer = logicalLayer as LogicalLayerExtendedPoint;
                // A null result here is passed unchanged to CreateCaldelioOutputDevice and
                // ConnectDeviceContainerToCoupler below.
                CALDELIOExtendedCoupler coupler = device as CALDELIOExtendedCoupler;

                ExtendedPoint extendedPoint = null;
                // configurationID is cast straight to the enum. A value that matches none of the
                // cases leaves extendedPoint null, and the whole block below is then skipped
                // without an error, so nothing from that entry is created or added to
                // containedDevices. Every case builds its class with that class's display name and
                // the shared m_Panel, so adding a model means adding one more case in the same
                // form.
                switch ((ExtendedPoint.ExtendedPointTypes)extendedPointLogicalLayer.configurationID)
                {
                    case ExtendedPoint.ExtendedPointTypes.GenericExtendedPoint:
                        extendedPoint = new GenericExtendedPoint(DisplayInfo.GetDisplayName(typeof(GenericExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.A360:
                        extendedPoint = new A360ExtendedPoint(DisplayInfo.GetDisplayName(typeof(A360ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.AGB600:
                        extendedPoint = new AGB600ExtendedPoint(DisplayInfo.GetDisplayName(typeof(AGB600ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.BM41:
                        extendedPoint = new BM41ExtendedPoint(DisplayInfo.GetDisplayName(typeof(BM41ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.BM45:
                        extendedPoint = new BM45ExtendedPoint(DisplayInfo.GetDisplayName(typeof(BM45ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.DR569:
                        extendedPoint = new DR569ExtendedPoint(DisplayInfo.GetDisplayName(typeof(DR569ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.DS935:
                        extendedPoint = new DS935ExtendedPoint(DisplayInfo.GetDisplayName(typeof(DS935ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.DU162:
                        extendedPoint = new DU162ExtendedPoint(DisplayInfo.GetDisplayName(typeof(DU162ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.DU192:
                        extendedPoint = new DU192ExtendedPoint(DisplayInfo.GetDisplayName(typeof(DU192ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.EmcV:
                        extendedPoint = new EmcVExtendedPoint(DisplayInfo.GetDisplayName(typeof(EmcVExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.EV569E:
                        extendedPoint = new EV569EExtendedPoint(DisplayInfo.GetDisplayName(typeof(EV569EExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.EV666:
                        extendedPoint = new EV666ExtendedPoint(DisplayInfo.GetDisplayName(typeof(EV666ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.EV669:
                        extendedPoint = new EV669ExtendedPoint(DisplayInfo.GetDisplayName(typeof(EV669ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.GB96:
                        extendedPoint = new GB96ExtendedPoint(DisplayInfo.GetDisplayName(typeof(GB96ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.GBRS6:
                        extendedPoint = new GBRS6ExtendedPoint(DisplayInfo.GetDisplayName(typeof(GBRS6ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.GM550:
                        extendedPoint = new GM550ExtendedPoint(DisplayInfo.GetDisplayName(typeof(GM550ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.GM565:
                        extendedPoint = new GM565ExtendedPoint(DisplayInfo.GetDisplayName(typeof(GM565ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.GM570:
                        extendedPoint = new GM570ExtendedPoint(DisplayInfo.GetDisplayName(typeof(GM570ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.IR10:
                        extendedPoint = new IR10ExtendedPoint(DisplayInfo.GetDisplayName(typeof(IR10ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.IR200:
                        extendedPoint = new IR200ExtendedPoint(DisplayInfo.GetDisplayName(typeof(IR200ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.IR250T:
                        extendedPoint = new IR250TExtendedPoint(DisplayInfo.GetDisplayName(typeof(IR250TExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.IR270T:
                        extendedPoint = new IR270TExtendedPoint(DisplayInfo.GetDisplayName(typeof(IR270TExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.IRS509Profile:
                        extendedPoint = new IRS509ProfileExtendedPoint(DisplayInfo.GetDisplayName(typeof(IRS509ProfileExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.IRS509Single:
                        extendedPoint = new IRS509SingleExtendedPoint(DisplayInfo.GetDisplayName(typeof(IRS509SingleExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.MagS:
                        extendedPoint = new MagSExtendedPoint(DisplayInfo.GetDisplayName(typeof(MagSExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.NGB30:
                        extendedPoint = new NGB30ExtendedPoint(DisplayInfo.GetDisplayName(typeof(NGB30ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.NMC20:
                        extendedPoint = new NMC20ExtendedPoint(DisplayInfo.GetDisplayName(typeof(NMC20ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.UP350:
                        extendedPoint = new UP350ExtendedPoint(DisplayInfo.GetDisplayName(typeof(UP350ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.UP370T:
                        extendedPoint = new UP370TExtendedPoint(DisplayInfo.GetDisplayName(typeof(UP370TExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.VF41:
                        extendedPoint = new VF41ExtendedPoint(DisplayInfo.GetDisplayName(typeof(VF41ExtendedPoint)), m_Panel);
                        break;

                    case ExtendedPoint.ExtendedPointTypes.NEV3000:
                        extendedPoint = new NEV3000ExtendedPoint(DisplayInfo.GetDisplayName(typeof(NEV3000ExtendedPoint)), m_Panel);
                        break;
                }

                if (extendedPoint != null)
                {
                    CaldelioOutputDevice addedDevice;
                    // Creates one output device per configured outControl on the port it names.
                    // When CreateCaldelioOutputDevice returns null for a port, that outControl is
                    // skipped. Each created device goes into containedDevices as well as into the
                    // extended point, so later point and control entries can find it by item
                    // number.
                    foreach (var outControl in extendedPointLogicalLayer.outControl)
                    {
                        // The outControl's port address picks which output position on the
                        // extended point the new device takes. The coupler from the as-cast above
                        // is passed along unchanged.
                        addedDevice = extendedPoint.CreateCaldelioOutputDevice(outControl.physicalAddress.portAddress, coupler);
                        if (addedDevice != null)
                        {
                            // Each of the eight condition properties is converted by the same
                            // helper from the outControl field of the same name. The second pass
                            // further down repeats these exact assignments, so a new condition has
                            // to be added in both places to stay consistent.
                            addedDevice.ActivationSeconds = (int)outControl.activationTime;
                            addedDevice.ExternalAlarmCondition = ConvertFromConfigOutputPattern(outControl.externalAlarmCondition);
                            addedDevice.ExternalArmedCondition = ConvertFromConfigOutputPattern(outControl.externalArmedCondition);
                            addedDevice.InternalAlarmCondition = ConvertFromConfigOutputPattern(outControl.internalAlarmCondition);
                            addedDevice.InternalArmedCondition = ConvertFromConfigOutputPattern(outControl.internalArmedCondition);
                            addedDevice.MaintenanceCondition = ConvertFromConfigOutputPattern(outControl.maintenanceCondition);
                            addedDevice.ResetCondition = ConvertFromConfigOutputPattern(outControl.resetCondition);
                            addedDevice.SelftestCondition = ConvertFromConfigOutputPattern(outControl.selftestCondition);
                            addedDevice.WalktestCondition = ConvertFromConfigOutputPattern(outControl.walktestCondition);
                            extendedPoint.AddDevice(addedDevice);
                            containedDevices.Add(addedDevice);
                        }
                    }

                    // Connection takes place only after the loop. By then the container already
                    // holds every output created from outControl when it is handed to the coupler,
                    // together with the same containedDevices list.
                    ConnectDeviceContainerToCoupler(extendedPoint, coupler, containedDevices);

                    // This pass visits every CaldelioOutputDevice in the point's device list,
                    // including any that the loop above did not create. It overwrites their
                    // settings with those of the outControl whose port address equals the position
                    // of the port the device is connected to. A device whose port matches no
                    // outControl keeps its current settings.
                    foreach (Device outputDevice in extendedPoint.DeviceListPP)
                    {
                        if (outputDevice is CaldelioOutputDevice)
                        {
                            foreach (LogicalLayerExtendedPointOut logicalLayerExtendedPointOut in extendedPointLogicalLayer.outControl)
                            {
                                // For example, a device connected to the port at StaticPosition 3
                                // takes the values of the outControl with portAddress 3. If two
                                // outControl entries both name port 3, the inner loop applies both
                                // in order, and the later entry's values are the ones that remain.
                                if (outputDevice.ConnectedTo.StaticPosition == logicalLayerExtendedPointOut.physicalAddress.portAddress)
                                {
                                    CaldelioOutputDevice caldelioOutputDevice = outputDevice as CaldelioOutputDevice;
                                    caldelioOutputDevice.ActivationSeconds = (int)logicalLayerExtendedPointOut.activationTime;
                                    caldelioOutputDevice.ExternalAlarmCondition = ConvertFromConfigOutputPattern(logicalLayerExtendedPointOut.externalAlarmCondition);
                                    caldelioOutputDevice.ExternalArmedCondition = ConvertFromConfigOutputPattern(logicalLayerExtendedPointOut.externalArmedCondition);
                                    caldelioOutputDevice.InternalAlarmCondition = ConvertFromConfigOutputPattern(logicalLayerExtendedPointOut.internalAlarmCondition);
                                    caldelioOutputDevice.InternalArmedCondition = ConvertFromConfigOutputPattern(logicalLayerExtendedPointOut.internalArmedCondition);
                                    caldelioOutputDevice.MaintenanceCondition = ConvertFromConfigOutputPattern(logicalLayerExtendedPointOut.maintenanceCondition);
                                    caldelioOutputDevice.ResetCondition = ConvertFromConfigOutputPattern(logicalLayerExtendedPointOut.resetCondition);
                                    caldelioOutputDevice.SelftestCondition = ConvertFromConfigOutputPattern(logicalLayerExtendedPointOut.selftestCondition);
                                    caldelioOutputDevice.WalktestCondition = ConvertFromConfigOutputPattern(logicalLayerExtendedPointOut.walktestCondition);
                                }
                            }
                        }
                    }
                }
            }
            else if (logicalLayer is LogicalLayerBlocklock)
            {
                LogicalLayerBlocklock blocklockLogicalLayer = logicalLayer as LogicalLayerBlocklock;
                IBlocklockCoupler blocklockCoupler = device as IBlocklockCoupler;

                BlocklockUnit blocklockArmingUnit = null;

                // Four blocklockType values each map to one unit class. Any other value leaves
                // blocklockArmingUnit null, and then only the buzzer flag below is applied; no
                // unit is connected and no buzzer identifiers are recalculated.
                if (blocklockLogicalLayer.blocklockType == LogicalLayerBlocklockType.blockingUnit)
                {
                    blocklockArmingUnit = new BlockingUnit(DisplayInfo.GetDisplayName(typeof(BlockingUnit)), m_Panel);
                }
                else if (blocklockLogicalLayer.blocklockType == LogicalLayerBlocklockType.blocklock)
                {
                    blocklockArmingUnit = new Blocklock(DisplayInfo.GetDisplayName(typeof(Blocklock)), m_Panel);
                }
                else if (blocklockLogicalLayer.blocklockType == LogicalLayerBlocklockType.smartkeySE100Glt)
                {
                    blocklockArmingUnit = new SE100Blocklock(DisplayInfo.GetDisplayName(typeof(SE100Blocklock)), m_Panel);
                }
                else if (blocklockLogicalLayer.blocklockType == LogicalLayerBlocklockType.smartkeySE50Glt)
                {
                    blocklockArmingUnit = new SE50Blocklock(DisplayInfo.GetDisplayName(typeof(SE50Blocklock)), m_Panel);
                }

                // This runs before the null check, so even an unrecognised blocklock type updates
                // the buzzer flag on the coupler. Because blocklockCoupler comes from an as-cast,
                // the device has to implement IBlocklockCoupler when this branch is reached. The
                // flag is true only for the value yes; every other value gives false.
                blocklockCoupler.BuzzerActivity = (blocklockLogicalLayer.buzzerActivity == LogicalLayerBooleanYesNoType.yes);

                if (blocklockArmingUnit != null)
                {
                    // A newly built unit may already hold a bolt contact, area status, lock
                    // status, magnet and C point device. Each one whose element is absent from the
                    // configuration entry is removed from the unit and then destroyed, so that
                    // only configured sub-devices reach the coupler. In each case the device is
                    // taken from its property first, because after RemoveDevice the property may
                    // no longer return it.
                    if (blocklockLogicalLayer.inBoltContact == null && blocklockArmingUnit.BoltContact != null)
                    {
                        PointDevice boltContact = blocklockArmingUnit.BoltContact;
                        blocklockArmingUnit.RemoveDevice(boltContact);
                        boltContact.Destroy();
                    }
                    if (blocklockLogicalLayer.outBla == null && blocklockArmingUnit.AreaStatus != null)
                    {
                        OutputDevice areaStatus = blocklockArmingUnit.AreaStatus;
                        blocklockArmingUnit.RemoveDevice(areaStatus);
                        areaStatus.Destroy();
                    }
                    if (blocklockLogicalLayer.outBll == null && blocklockArmingUnit.LockStatus != null)
                    {
                        OutputDevice lockStatus = blocklockArmingUnit.LockStatus;
                        blocklockArmingUnit.RemoveDevice(lockStatus);
                        lockStatus.Destroy();
                    }
                    if (blocklockLogicalLayer.outBsm == null && blocklockArmingUnit.BSMagnet != null)
                    {
                        OutputDevice bsMagnet = blocklockArmingUnit.BSMagnet;
                        blocklockArmingUnit.RemoveDevice(bsMagnet);
                        bsMagnet.Destroy();
                    }
                    if (blocklockLogicalLayer.outCpoint == null && blocklockArmingUnit.CPOINT != null)
                    {
                        OutputDevice cPoint = blocklockArmingUnit.CPOINT;
                        blocklockArmingUnit.RemoveDevice(cPoint);
                        cPoint.Destroy();
                    }

                    // This cast gives null when the blocklock coupler is not an
                    // CALDELIOExtendedCoupler. In that case the coupler.SIID read in the buzzer block
                    // below throws.
                    CALDELIOExtendedCoupler coupler = blocklockCoupler as CALDELIOExtendedCoupler;
                    // This is called after the trimming above, so devices that were removed and
                    // destroyed are never connected to the coupler or added through
                    // containedDevices.
                    ConnectDeviceContainerToCoupler(blocklockArmingUnit, coupler, containedDevices);

                    // The buzzer port's device is read before the outBuzzer check. Identifiers are
                    // recalculated only when the entry configures a buzzer and the port actually
                    // has a device connected; otherwise the connected device keeps whatever
                    // identifiers it already had.
                    Device buzzerDevice = blocklockCoupler.BuzzerPort.ConnectedDevice;
                    if (blocklockLogicalLayer.outBuzzer != null && buzzerDevice != null)
                    {
                        // Recalculate the device identifiers of the connected devices on the BuzzerPort
                        DeviceSIID couplerSIID = new DeviceSIID(coupler.SIID);
                        int indexOfPort = 1 + coupler.PortListPP.IndexOf(blocklockCoupler.BuzzerPort); // PortIndex: 1-based
                        // For a coupler whose SIID has sub-device number 10 and a BuzzerPort at
                        // list index 2, indexOfPort is 3, so the buzzer gets sub-device number 13
                        // and shares the coupler's device number. If BuzzerPort were not in
                        // PortListPP, IndexOf would return -1, indexOfPort would be 0, and the
                        // buzzer would take the coupler's own sub-device number.
                        int subDeviceNumber = couplerSIID.SubDeviceNumber + indexOfPort;
                        // The identifier and the SIID are both built from the same
                        // subDeviceNumber, so the two values describe the same position on the
                        // coupler.
                        buzzerDevice.DeviceIdentifier = ZalnoNexDevice.MakeDeviceIdentifier(buzzerDevice, subDeviceNumber);
                        buzzerDevice.SIID = ZalnoNexDevice.MakeDeviceSIID(buzzerDevice, couplerSIID.DeviceNumber, subDeviceNumber);
                    }
                }
            }
            else if (logicalLayer is LogicalLayerSmartkey)
            {
                LogicalLayerSmartkey smartkeyLogicalLayer = logicalLayer as LogicalLayerSmartkey;
                SmartkeyDevice smartkeyCoupler = device as SmartkeyDevice;

                Smartkey smartkeyArmingUnit = null;

                // The arming unit model follows the coupler's runtime type, tested in the order
                // SE3x0, SE2x0, SE1x0, SE0x0, and the first match wins. A device of none of these
                // types gets no arming unit, but the key registration step after this block still
                // runs.
                if (smartkeyCoupler is SE3x0Device)
                {
                    smartkeyArmingUnit = new SE3x0Smartkey(DisplayInfo.GetDisplayName(typeof(SE3x0Smartkey)), m_Panel);
                }
                else if (smartkeyCoupler is SE2x0Device)
                {
                    smartkeyArmingUnit = new SE2x0Smartkey(DisplayInfo.GetDisplayName(typeof(SE2x0Smartkey)), m_Panel);
                }
                else if (smartkeyCoupler is SE1x0Device)
                {
                    smartkeyArmingUnit = new SE1x0Smartkey(DisplayInfo.GetDisplayName(typeof(SE1x0Smartkey)), m_Panel);
                }
                else if (smartkeyCoupler is SE0x0Device)
                {
                    smartkeyArmingUnit = new SE0x0Smartkey(DisplayInfo.GetDisplayName(typeof(SE0x0Smartkey)), m_Panel);
                }

                if (smartkeyArmingUnit != null)
                {
                    // This follows the same rule as the blocklock branch: a sub-device of the new
                    // unit is removed and destroyed when the entry has no element for it. Only
                    // SE1x0Smartkey has a user unit, which is why that check tests the type before
                    // reading UserUnit.
                    if (smartkeyLogicalLayer.blockingElement == null && smartkeyArmingUnit.BlockingElement != null)
                    {
                        PointDevice blockingElement = smartkeyArmingUnit.BlockingElement;
                        smartkeyArmingUnit.RemoveDevice(blockingElement);
                        blockingElement.Destroy();
                    }
                    if (smartkeyLogicalLayer.inBoltContact == null && smartkeyArmingUnit.BoltContactPoint != null)
                    {
                        PointDevice boltContactPoint = smartkeyArmingUnit.BoltContactPoint;
                        smartkeyArmingUnit.RemoveDevice(boltContactPoint);
                        boltContactPoint.Destroy();
                    }
                    if (smartkeyLogicalLayer.userUnit == null && smartkeyArmingUnit is SE1x0Smartkey && (smartkeyArmingUnit as SE1x0Smartkey).UserUnit != null)
                    {
                        PointDevice userUnit = (smartkeyArmingUnit as SE1x0Smartkey).UserUnit;
                        smartkeyArmingUnit.RemoveDevice(userUnit);
                        userUnit.Destroy();
                    }

                    // Reaching this call means smartkeyCoupler is not null, because a null from
                    // the as-cast fails all four type tests above and leaves the arming unit null.
                    ConnectDeviceContainerToCoupler(smartkeyArmingUnit, smartkeyCoupler, containedDevices);
                }

                // The registration point is set only on an SE1x0 coupler whose user unit port has
                // at least one device connected. keyRegistrationOnReader equal to 0 selects Panel,
                // and any other value selects Reader. This runs whether or not an arming unit was
                // created.
                if (smartkeyCoupler is SE1x0Device && (smartkeyCoupler as SE1x0Device).UserUnitPort.ConnectedDeviceList.Count > 0)
                {
                    (smartkeyCoupler as SE1x0Device).KeyRegistrationPoint = (smartkeyLogicalLayer.keyRegistrationOnReader == 0) ?
                        SmartkeyRegistrationPointTypes.Panel : SmartkeyRegistrationPointTypes.Reader; ;
                }
            }
            else if (logicalLayer is LogicalLayerCoupler)
            {
                // This selects every configuration entry on the same loop and device address as
                // this coupler with a non-zero port address. An entry whose physicalAddress cannot
                // be read is caught and treated as not matching. Excluding port 0 keeps a coupler
                // entry whose own port address is 0 from matching itself, which would otherwise
                // send the call straight back into this branch.
                List<object> pointOrControlConfigList = (config as ZalnoNex).logicalLayer.Items.FindAll((obj) =>
                                                        {
                                                            try
                                                            {
                                                                LogicalLayerPhysicalAddress xObj = (LogicalLayerPhysicalAddress)Reflection.GetType(obj).GetProperty("physicalAddress").GetValue(obj, null);
                                                                return (xObj.deviceAddress == physicalAddress.deviceAddress &&
                                                                         xObj.loopAddress == physicalAddress.loopAddress &&
                                                                         xObj.portAddress != 0);
                                                            }
                                                            catch { }
                                                            return false;
                                                        }
                                                       );
                // Each matching entry is handled by a recursive call with the same device, so
                // point, control and container entries on this coupler go through their branches
                // above. FindAll keeps configuration order. A point or control entry that comes
                // before the entry creating its device finds nothing in containedDevices and is
                // skipped.
                foreach (object LogicalLayer in pointOrControlConfigList)
                {
                    LoadLogicalLayerForDevice(device, LogicalLayer, physicalLayer, config, containedDevices);
                }

                // For ATx100, ATG420, ATB420, IF100 and NEV300, the n-th physical LED or out
                // element matches the n-th CALDELIO output port. The index is advanced even when a port
                // has nothing connected, so positions stay aligned. If there are more elements
                // than ports, the indexer throws.
                if (device is ATx100Device)
                {
                    // The physical settings below are applied only after the recursion above. The
                    // outputs created or connected by the nested entries are therefore already on
                    // their ports when their rest positions are set. In every device branch, an
                    // element whose restPosition is off gives Off, and any other value gives On.
                    ATx100Device atx100Device = device as ATx100Device;
                    int i = 0;
                    foreach (PhysicalLayerLed physicalLayerLed in (physicalLayer as PhysicalLayerATX100).led)
                    {
                        if (atx100Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList.Count > 0)
                        {
                            // Only the first device connected to each port is changed. Any further
                            // devices on the same port keep their rest position.
                            OutputDevice OutputDevice = atx100Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList[0] as OutputDevice;
                            OutputDevice.RestPosition = (physicalLayerLed.restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                        }
                        i++;
                    }
                }
                else if (device is ATG420Device)
                {
                    ATG420Device atg420Device = device as ATG420Device;
                    int i = 0;
                    foreach (PhysicalLayerLedforATG physicalLayerLed in (physicalLayer as PhysicalLayerATG420).led)
                    {
                        if (atg420Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList.Count > 0)
                        {
                            LEDOutputDeviceforATG420 OutputDevice = atg420Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList[0] as LEDOutputDeviceforATG420;
                            OutputDevice.RestPosition = (physicalLayerLed.restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                            // Only red, green and yellow are mapped. Any other colour value leaves
                            // the LED's current colour as it is, while its rest position is still
                            // set.
                            if (physicalLayerLed.ledColour == PhysicalLayerLedColourType.red)
                            {
                                OutputDevice.LEDColor = ATG420LEDTypes.red;
                            }
                            else if (physicalLayerLed.ledColour == PhysicalLayerLedColourType.green)
                            {
                                OutputDevice.LEDColor = ATG420LEDTypes.green;
                            }
                            else if (physicalLayerLed.ledColour == PhysicalLayerLedColourType.yellow)
                            {
                                OutputDevice.LEDColor = ATG420LEDTypes.yellow;
                            }
                        }
                        i++;
                    }
                }
                else if (device is ATB420Device)
                {
                    ATB420Device atb420Device = device as ATB420Device;
                    int i = 0;
                    // ATB420 reads the same LED element type as ATG420 but applies only the rest
                    // position; the colour field is ignored here.
                    foreach (PhysicalLayerLedforATG physicalLayerLed in (physicalLayer as PhysicalLayerATB420).led)
                    {
                        if (atb420Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList.Count > 0)
                        {
                            LEDOutputDevice OutputDevice = atb420Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList[0] as LEDOutputDevice;
                            OutputDevice.RestPosition = (physicalLayerLed.restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                        }
                        i++;
                    }
                }
                else if (device is IC400Device)
                {
                    IC400Device ic400Device = device as IC400Device;
                    int j = 0;
                    // IC400 walks the ports rather than the out elements. j advances only when an
                    // element is used, so out entries are consumed in order by connected ports,
                    // not by port position. For example, with port 1 empty and port 2 connected,
                    // port 2 gets out[0]. Connected ports beyond the number of out entries are
                    // left unchanged.
                    foreach (var port in ic400Device.GetCALDELIOOutputPortList())
                    {
                        if (port.ConnectedDeviceList.Count > 0 && j < (physicalLayer as PhysicalLayerIC400).@out.Count)
                        {
                            // CaldelioOutputDevice is tested before OutputDevice, and both
                            // branches set the rest position the same way. A connected device of
                            // neither type consumes no out entry, so the next output still gets
                            // that entry.
                            if (port.ConnectedDeviceList[0] is CaldelioOutputDevice)
                            {
                                (port.ConnectedDeviceList[0] as CaldelioOutputDevice).RestPosition = ((physicalLayer as PhysicalLayerIC400).@out[j++].restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                            }
                            else if (port.ConnectedDeviceList[0] is OutputDevice)
                            {
                                (port.ConnectedDeviceList[0] as OutputDevice).RestPosition = ((physicalLayer as PhysicalLayerIC400).@out[j++].restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                            }
                        }
                    }
                }
                else if (device is IF100Device)
                {
                    IF100Device if100Device = device as IF100Device;
                    int i = 0;
                    foreach (PhysicalLayerOut physicalLayerOut in (physicalLayer as PhysicalLayerIF100).@out)
                    {
                        if (if100Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList.Count > 0)
                        {
                            OutputDevice OutputDevice = if100Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList[0] as OutputDevice;
                            OutputDevice.RestPosition = (physicalLayerOut.restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                        }
                        i++;
                    }
                }
                else if (device is NEV300Device)
                {
                    NEV300Device nev300Device = device as NEV300Device;
                    int i = 0;
                    foreach (PhysicalLayerOut physicalLayerOut in (physicalLayer as PhysicalLayerNEV300).@out)
                    {
                        if (nev300Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList.Count > 0)
                        {
                            OutputDevice OutputDevice = nev300Device.GetCALDELIOOutputPortList()[i].ConnectedDeviceList[0] as OutputDevice;
                            OutputDevice.RestPosition = (physicalLayerOut.restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                        }
                        i++;
                    }
                }
                else if (device is NNK100Device)
                {
                    NNK100Device nnk100Device = device as NNK100Device;
                    int outIndex = -1;
                    // For NNK100 the out entry is chosen by port identity: ST1Port reads out[0],
                    // ST2Port out[1] and ST3Port out[2]. outIndex is declared outside the loop, so
                    // a port that is none of these three keeps the index set for the previous
                    // port.
                    foreach (var port in nnk100Device.GetCALDELIOOutputPortList())
                    {
                        if (port == nnk100Device.ST1Port)
                        {
                            outIndex = 0;
                        }
                        else if (port == nnk100Device.ST2Port)
                        {
                            outIndex = 1;
                        }
                        else if (port == nnk100Device.ST3Port)
                        {
                            outIndex = 2;
                        }

                        // The rest position is set only when the port has a device and outIndex is
                        // below the number of out entries. As with IC400, CaldelioOutputDevice is
                        // tested first and both branches do the same assignment.
                        if (port.ConnectedDeviceList.Count > 0 && outIndex < (physicalLayer as PhysicalLayerNNK110).@out.Count)
                        {
                            if (port.ConnectedDeviceList[0] is CaldelioOutputDevice)
                            {
                                (port.ConnectedDeviceList[0] as CaldelioOutputDevice).RestPosition = ((physicalLayer as PhysicalLayerNNK110).@out[outIndex].restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                            }
                            else if (port.ConnectedDeviceList[0] is OutputDevice)
                            {
                                (port.ConnectedDeviceList[0] as OutputDevice).RestPosition = ((physicalLayer as PhysicalLayerNNK110).@out[outIndex].restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                            }
                        }
                    }
                }
                else if (device is NTK100Device)
                {
                    NTK100Device ntk100Device = device as NTK100Device;
                    int i = 0;
                    // NTK100 uses the same consuming rule as IC400, but only ports whose first
                    // connected device is an OutputDevice use up an out entry. With three out
                    // entries and connected outputs on ports 2, 4 and 5, those ports get out[0],
                    // out[1] and out[2] in that order.
                    foreach (var port in ntk100Device.GetCALDELIOOutputPortList())
                    {
                        if (port.ConnectedDeviceList.Count > 0 && port.ConnectedDeviceList[0] is OutputDevice &&
                            i < (physicalLayer as PhysicalLayerNTK100).@out.Count)
                        {
                            (port.ConnectedDeviceList[0] as OutputDevice).RestPosition = ((physicalLayer as PhysicalLayerNTK100).@out[i++].restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                        }
                    }
                }
                else if (device is NVK100Device)
                {
                    NVK100Device nvk100Device = device as NVK100Device;

                    // Without a connected container there are no outputs to update. Returning here
                    // ends this call; the nested calls for the coupler's entries have already
                    // finished by this point.
                    if (nvk100Device.ConnectedDeviceContainer == null)
                    {
                        return;
                    }

                    foreach (var connectedDevice in nvk100Device.ConnectedDeviceContainer.DeviceList)
                    {
                        if (connectedDevice is OutputDevice)
                        {
                            // An NVK100 output is mapped by its contained type: first output to 0,
                            // second to 1, third to 2 and beacon to 3. Any other type keeps -1 and
                            // is skipped, and so is an index beyond the number of out entries in
                            // the physical layer.
                            int outIndex = -1;
                            if (connectedDevice.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                            {
                                outIndex = 0;
                            }
                            else if (connectedDevice.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                            {
                                outIndex = 1;
                            }
                            else if (connectedDevice.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput)
                            {
                                outIndex = 2;
                            }
                            else if (connectedDevice.ContainedDeviceType == ContainedDeviceTypes.Beacon)
                            {
                                outIndex = 3;
                            }

                            if (outIndex < 0 || outIndex >= (physicalLayer as PhysicalLayerNVK100).@out.Count)
                                continue; // port don't exist

                            (connectedDevice as OutputDevice).RestPosition = ((physicalLayer as PhysicalLayerNVK100).@out[outIndex].restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                        }
                    }
                }
                else if (device is EMIL120Device)
                {
                    EMIL120Device emil120Device = device as EMIL120Device;
                    PhysicalLayerEMIL120 emil120PhysicalLayer = physicalLayer as PhysicalLayerEMIL120;

                    // These four flags are read from output[0] to output[3] with no bounds check,
                    // so this step expects at least four output entries. Each flag is true only
                    // when localActivationOnAlarm is yes.
                    for (int i = 0; i <= 3; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                emil120Device.ActivateFirstOutputOnFirstInputAlarm = emil120PhysicalLayer.output[i].localActivationOnAlarm == PhysicalLayerBooleanYesNoType.yes;
                                break;
                            case 1:
                                emil120Device.ActivateSecondOutputOnSecondInputAlarm = emil120PhysicalLayer.output[i].localActivationOnAlarm == PhysicalLayerBooleanYesNoType.yes;
                                break;
                            case 2:
                                emil120Device.ActivateThirdOutputOnThirdInputAlarm = emil120PhysicalLayer.output[i].localActivationOnAlarm == PhysicalLayerBooleanYesNoType.yes;
                                break;
                            case 3:
                                emil120Device.ActivateFourthOutputOnFourthInputAlarm = emil120PhysicalLayer.output[i].localActivationOnAlarm == PhysicalLayerBooleanYesNoType.yes;
                                break;
                        }
                    }

                    // This first container pass handles plain outputs. The first, second and third
                    // outputs and the beacon map to output entries 0 to 3. The same activation
                    // flags set above are assigned again from the same entries, so their values do
                    // not change.
                    if(emil120Device.ConnectedDeviceContainer != null)
                    {
                        foreach (var output in emil120Device.ConnectedDeviceContainer.DeviceList)
                        {
                            var device3condev = output as OutputDevice;
                            var outputIndex = -1;
                            if (device3condev != null)
                            {
                                if (device3condev.ContainedDeviceType == ContainedDeviceTypes.FirstOutput)
                                {
                                    outputIndex = 0;
                                    emil120Device.ActivateFirstOutputOnFirstInputAlarm = emil120PhysicalLayer.output[outputIndex].localActivationOnAlarm == PhysicalLayerBooleanYesNoType.yes;
                                }
                                else if (device3condev.ContainedDeviceType == ContainedDeviceTypes.SecondOutput)
                                {
                                    outputIndex = 1;
                                    emil120Device.ActivateSecondOutputOnSecondInputAlarm = emil120PhysicalLayer.output[outputIndex].localActivationOnAlarm == PhysicalLayerBooleanYesNoType.yes;
                                }
                                else if (device3condev.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput)
                                {
                                    outputIndex = 2;
                                    emil120Device.ActivateThirdOutputOnThirdInputAlarm = emil120PhysicalLayer.output[outputIndex].localActivationOnAlarm == PhysicalLayerBooleanYesNoType.yes;
                                }
                                else if (device3condev.ContainedDeviceType == ContainedDeviceTypes.Beacon)
                                {
                                    outputIndex = 3;
                                    emil120Device.ActivateFourthOutputOnFourthInputAlarm = emil120PhysicalLayer.output[outputIndex].localActivationOnAlarm == PhysicalLayerBooleanYesNoType.yes;
                                }

                                // Only the rest position is guarded by this range check. The flag
                                // assignments just above index the output list directly.
                                if (outputIndex >= 0 && outputIndex < emil120PhysicalLayer.output.Count)
                                {
                                    device3condev.RestPosition = (emil120PhysicalLayer.output[outputIndex].restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                                }
                            }
                        }

                        // This second pass handles Caldelio outputs. SirenDriver maps to 0,
                        // AlarmRelay to 1 and FaultRelay to 2, so they share entries with the
                        // plain outputs. For example, a siren driver and a first output both take
                        // the rest position of output[0]. Other contained types keep -1 and are
                        // left unchanged.
                        foreach (var caldelioDevice in emil120Device.ConnectedDeviceContainer.DeviceList)
                        {
                            var caldelioOutput = caldelioDevice as CaldelioOutputDevice;
                            if (caldelioOutput != null)
                            {
                                var outputIndex = -1;
                                if (caldelioOutput.ContainedDeviceType == ContainedDeviceTypes.SirenDriver)
                                {
                                    outputIndex = 0;
                                }
                                else if (caldelioOutput.ContainedDeviceType == ContainedDeviceTypes.AlarmRelay)
                                {
                                    outputIndex = 1;
                                }
                                else if (caldelioOutput.ContainedDeviceType == ContainedDeviceTypes.FaultRelay)
                                {
                                    outputIndex = 2;
                                }

                                if (outputIndex >= 0 && outputIndex < emil120PhysicalLayer.output.Count && caldelioDevice is CaldelioOutputDevice)
                                {
                                    caldelioOutput.RestPosition = (emil120PhysicalLayer.output[outputIndex].restPosition == PhysicalLayerBooleanOnOffType.off ? RestPositionTypes.Off : RestPositionTypes.On);
                                }
                            }
                        }
                    }

                    if (emil120Device == null)
                        return;

                    // Each of the six inputs takes its mode from the physical layer, and every PL
                    // mode follows the same three-way mapping. A value other than intrusionEOL,
                    // contactLine or dualEOL leaves that input's mode unchanged.
                    switch (emil120PhysicalLayer.inPL1Mode)
                    {
                        case PhysicalLayerEMIL120InputPL1.intrusionEOL:
                            emil120Device.PL1Mode = EMIL120PointModeTypes.IntrusionEol;
                            break;

                        case PhysicalLayerEMIL120InputPL1.contactLine:
                            emil120Device.PL1Mode = EMIL120PointModeTypes.ContactLine;
                            break;

                        case PhysicalLayerEMIL120InputPL1.dualEOL:
                            emil120Device.PL1Mode = EMIL120PointModeTypes.DualEol;
                            break;
                    }
                    switch (emil120PhysicalLayer.inPL2Mode)
                    {
                        case PhysicalLayerEMIL120InputPL2.intrusionEOL:
                            emil120Device.PL2Mode = EMIL120PointModeTypes.IntrusionEol;
                            break;

                        case PhysicalLayerEMIL120InputPL2.contactLine:
                            emil120Device.PL2Mode = EMIL120PointModeTypes.ContactLine;
                            break;

                        case PhysicalLayerEMIL120InputPL2.dualEOL:
                            emil120Device.PL2Mode = EMIL120PointModeTypes.DualEol;
                            break;
                    }
                    switch (emil120PhysicalLayer.inPL3Mode)
                    {
                        case PhysicalLayerEMIL120InputPL3.intrusionEOL:
                            emil120Device.PL3Mode = EMIL120PointModeTypes.IntrusionEol;
                            break;

                        case PhysicalLayerEMIL120InputPL3.contactLine:
                            emil120Device.PL3Mode = EMIL120PointModeTypes.ContactLine;
                            break;

                        case PhysicalLayerEMIL120InputPL3.dualEOL:
                            emil120Device.PL3Mode = EMIL120PointModeTypes.DualEol;
                            break;
                    }
                    switch (emil120PhysicalLayer.inPL4Mode)
                    {
                        case PhysicalLayerEMIL120InputPL4.intrusionEOL:
                            emil120Device.PL4Mode = EMIL120PointModeTypes.IntrusionEol;
                            break;

                        case PhysicalLayerEMIL120InputPL4.contactLine:
                            emil120Device.PL4Mode = EMIL120PointModeTypes.ContactLine;
                            break;

                        case PhysicalLayerEMIL120InputPL4.dualEOL:
                            emil120Device.PL4Mode = EMIL120PointModeTypes.DualEol;
                            break;
                    }
                    switch (emil120PhysicalLayer.inPL5Mode)
                    {
                        case PhysicalLayerEMIL120InputPL5.intrusionEOL:
                            emil120Device.PL5Mode = EMIL120PointModeTypes.IntrusionEol;
                            break;

                        case PhysicalLayerEMIL120InputPL5.contactLine:
                            emil120Device.PL5Mode = EMIL120PointModeTypes.ContactLine;
                            break;

                        case PhysicalLayerEMIL120InputPL5.dualEOL:
                            emil120Device.PL5Mode = EMIL120PointModeTypes.DualEol;
                            break;
                    }
                    switch (emil120PhysicalLayer.inPL6Mode)
                    {
                        case PhysicalLayerEMIL120InputPL6.intrusionEOL:
                            emil120Device.PL6Mode = EMIL120PointModeTypes.IntrusionEol;
                            break;

                        case PhysicalLayerEMIL120InputPL6.contactLine:
                            emil120Device.PL6Mode = EMIL120PointModeTypes.ContactLine;
                            break;

                        case PhysicalLayerEMIL120InputPL6.dualEOL:
                            emil120Device.PL6Mode = EMIL120PointModeTypes.DualEol;
                            break;
                    }

                }
            }
            else if (logicalLayer is LogicalLayerPoint)
            {
                LogicalLayerPoint pointLogicalLayer = logicalLayer as LogicalLayerPoint;
                // The device is looked up by comparing the device number held in each identifier
                // with the entry's itemNumber. Find returns the first match, or null when the
                // entry that creates the device has not been processed yet or never produced one.
                Device device2Add = containedDevices.Find(d => ZalnoNexDevice.GetDeviceNumber(d.DeviceIdentifier) == pointLogicalLayer.itemNumber);

                if (device is PortedDevice)
                {
                    List<Port> portList = (device as PortedDevice).PortListPP;
                    Port portAdd = portList.Find(p => p.StaticPosition == pointLogicalLayer.physicalAddress.portAddress);
                    // The device is connected only to an empty port at the entry's port address.
                    // An occupied port, a missing port or a device that was not found makes this
                    // entry do nothing.
                    if (portAdd != null && device2Add != null && portAdd.ConnectedDeviceListPP.Count == 0)
                    {
                        // The identifier and SIID are saved before ConnectTo and written back
                        // afterwards. This undoes any change the connection makes to them, so the
                        // device keeps the numbers that the item-number lookup above relies on.
                        string deviceIdentifier = device2Add.DeviceIdentifier; 
                        string deviceSIID = device2Add.SIID;
                        device2Add.ConnectTo(portAdd);
                        device2Add.DeviceIdentifier = deviceIdentifier;
                        device2Add.SIID = deviceSIID;
                    }
                }
            }
            else if (logicalLayer is LogicalLayerControl)
            {
                LogicalLayerControl controlLogicalLayer = logicalLayer as LogicalLayerControl;
                // Control entries follow the same lookup, port check and identifier restore as
                // point entries. Only the entry type and its itemNumber field differ.
                Device device2Add = containedDevices.Find(d => ZalnoNexDevice.GetDeviceNumber(d.DeviceIdentifier) == controlLogicalLayer.itemNumber);

                if (device is PortedDevice)
                {
                    List<Port> portList = (device as PortedDevice).PortListPP;
                    Port portAdd = portList.Find(p => p.StaticPosition == controlLogicalLayer.physicalAddress.portAddress);
                    if (portAdd != null && device2Add != null && portAdd.ConnectedDeviceListPP.Count == 0)
                    {
                        string deviceIdentifier = device2Add.DeviceIdentifier;
                        string deviceSIID = device2Add.SIID;
                        device2Add.ConnectTo(portAdd);
                        device2Add.DeviceIdentifier = deviceIdentifier;
                        device2Add.SIID = deviceSIID;
                    }
                }
                if (device2Add is CaldelioOutputDevice)
                {
                    return;
                }
            }
        }
    }
}
