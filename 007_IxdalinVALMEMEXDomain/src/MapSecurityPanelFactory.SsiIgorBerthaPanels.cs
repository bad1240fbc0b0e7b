/*
 * Three private static loaders each fill a MapSecurityPanel into one fixed demonstration
 * configuration. Each loader sets the panel identity, builds a tree of Level2Area objects and
 * scopes every area to the installer keypad, and populates ports on the onboard DDIF and on every
 * connected ported device. It then sets serial numbers on the first control center, DE module and
 * power supply, and hangs one gateway with a fixed set of devices off the internal peripheral bus.
 * The SSI and Igor loaders spread devices over the areas with a repeated round-robin pass, while
 * Bertha assigns each area by hand and attaches output functions through AddAreaWideOutputFunction
 * and AddPanelWideOutputFunction. Every loader finishes with GenerateAllDeviceIdentifiers on its
 * gateway, after the whole device tree exists.
 */
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain
{
    public sealed partial class MapSecurityPanelFactory
    {
        #region Generate World_Wide DS7400Xi Revisions
        /// <summary>
        /// Circa 1.01.000, Loads SSI Panel.
        /// </summary>
        private static void LoadSSIPanel(MapSecurityPanel panel)
        {
            // Fixed identity values for this layout; the address field holds a host name rather
            // than a dotted address, so readers of PanelIpAddress cannot assume numeric form.
            panel.SerialNumber = "4995527586187006";
            panel.PanelIpAddress = "bluepanel";
            panel.PPPModemType = ModemTypes.Microlink;
            panel.PPPModemPhoneNumber = "21";

            // The first connected control center becomes the installer keypad; the list is indexed
            // at 0 without a check, so it must be non-empty, and the `as` cast yields null if that
            // entry is not a SystemKeypadDevice.
            panel.InstallerControlCenter = panel.GetConnectedControlCenterList()[0] as SystemKeypadDevice;

            // Seven areas form three groups: a master area with two children, a shared area with
            // two children, and one standalone area; area6 is never referenced again and reaches
            // the panel only through its constructor argument.
            Level2Area area0 = new Level2Area("Master Area", panel);
            area0.AreaType = AreaParentTypes.Master;
            Level2Area area1 = new Level2Area("First Child Area", panel);
            area0.AddArea(area1);
            Level2Area area2 = new Level2Area("Second Child Area", panel);
            area0.AddArea(area2);
            Level2Area area3 = new Level2Area("Common Area", panel);
            area3.AreaType = AreaParentTypes.Shared;
            Level2Area area4 = new Level2Area("First Area Using Common", panel);
            area3.AddArea(area4);
            Level2Area area5 = new Level2Area("Second Area Using Common", panel);
            area3.AddArea(area5);
            Level2Area area6 = new Level2Area("Independent Area", panel);

            // Runs after all areas are created so that every area in AreaList, including the
            // standalone one, is put in the installer keypad's scope.
            foreach (Level2Area area in panel.AreaList)
            {
                area.AddToControlCenterScope(panel.InstallerControlCenter);
            }

            // Ensure that all the Ported Devices have their Ports
            panel.OnboardDDIF.PopulateAllSingleDevicePorts();

            // The count is taken once before the loop, so if populating ports adds devices to the
            // connected list, entries past the original count are not visited in this pass.
            int deviceListCount = panel.GetConnectedDeviceList().Count;

            for (int index = 0; index < deviceListCount; index++)
            {
                // Connected devices that are not PortedDevice come back null from the cast and are
                // skipped.
                PortedDevice portedDevice = panel.GetConnectedDeviceList()[index] as PortedDevice;
                if (portedDevice != null)
                {
                    portedDevice.PopulateAllSingleDevicePorts();
                }
            }

            #region Serialize
            // Serial numbers are applied to the built-in modules only after their ports were
            // populated above, so the port devices checked below already exist or are absent for
            // good.
            panel.GetConnectedControlCenterList()[0].SerialNumber = "1457358722453422";

            // The DE module's printer and communicator devices are removed if present; the null
            // checks are needed because population may leave either port empty, and Destroy on a
            // missing device would throw.
            DEModuleDevice diDevice = panel.GetConnectedDEModuleList()[0] as DEModuleDevice;
            diDevice.SerialNumber = "7598455542992420";
            if (diDevice.PrinterPort.ConnectedDevice != null)
            {
                diDevice.PrinterPort.ConnectedDevice.Destroy();
            }

            if (diDevice.CommunicatorPort.ConnectedDevice != null)
            {
                diDevice.CommunicatorPort.ConnectedDevice.Destroy();
            }

            // Every battery on the first power supply is destroyed, leaving all its battery ports
            // empty for this layout.
            PowerSupplyDevice psuDevice = panel.GetConnectedPowerSupplyList()[0] as PowerSupplyDevice;
            psuDevice.SerialNumber = "9743019842992423";
            foreach (BatteryPort batteryPort in psuDevice.GetBatteryPortList())
            {
                if (batteryPort.ConnectedDevice != null)
                {
                    batteryPort.ConnectedDevice.Destroy();
                }
            }

            #endregion

            #region Build SSI CALDELIO Gateway with Devices

            // The gateway gets its default ports before it is attached to the internal peripheral
            // bus, and before any device below is connected to its Loop.
            ZalnoNexDevice ssiGW = new ZalnoNexDevice("SSI Gateway", panel);
            ssiGW.PopulateDefaultPorts();
            ssiGW.ConnectTo(panel.InternalPeripheralBusPort);
            ssiGW.SerialNumber = "8173750000000001";

            // VALMEMEXWork_TrainingHard.pdf page 60: The ATx100 has been attached to the SSI Gateway
            // even though the Document has it attached to the IPBus. This is for simplicity sake.
            ATx100Device igorATE100 = new ATx100Device("ATE100", panel);
            // The ATE100 has its ports populated before it joins the loop, so its child devices
            // exist when the area pass below runs.
            igorATE100.PopulateAllSingleDevicePorts();
            igorATE100.ConnectTo(ssiGW.Loop);

            // Each NTK100 is populated, then any device on its E2Port is destroyed before the unit
            // joins the loop; the same three steps repeat for all four units.
            NTK100Device ssiNTK100A = new NTK100Device("NTK100 #1", panel);
            ssiNTK100A.PopulateAllSingleDevicePorts();
            if (ssiNTK100A.E2Port.ConnectedDevice != null)
            {
                ssiNTK100A.E2Port.ConnectedDevice.Destroy();
            }
            ssiNTK100A.ConnectTo(ssiGW.Loop);

            NTK100Device ssiNTK100B = new NTK100Device("NTK100 #2", panel);
            ssiNTK100B.PopulateAllSingleDevicePorts();
            if (ssiNTK100B.E2Port.ConnectedDevice != null)
            {
                ssiNTK100B.E2Port.ConnectedDevice.Destroy();
            }
            ssiNTK100B.ConnectTo(ssiGW.Loop);

            NTK100Device ssiNTK100C = new NTK100Device("NTK100 #3", panel);
            ssiNTK100C.PopulateAllSingleDevicePorts();
            if (ssiNTK100C.E2Port.ConnectedDevice != null)
            {
                ssiNTK100C.E2Port.ConnectedDevice.Destroy();
            }
            ssiNTK100C.ConnectTo(ssiGW.Loop);

            NTK100Device ssiNTK100D = new NTK100Device("NTK100 #4", panel);
            ssiNTK100D.PopulateAllSingleDevicePorts();
            if (ssiNTK100D.E2Port.ConnectedDevice != null)
            {
                ssiNTK100D.E2Port.ConnectedDevice.Destroy();
            }
            ssiNTK100D.ConnectTo(ssiGW.Loop);


            // The four ND200 units join the loop with no port population.
            ND200Device ssiND200A = new ND200Device("ND200 #1", panel);
            ssiND200A.ConnectTo(ssiGW.Loop);

            ND200Device ssiND200B = new ND200Device("ND200 #2", panel);
            ssiND200B.ConnectTo(ssiGW.Loop);

            ND200Device ssiND200C = new ND200Device("ND200 #3", panel);
            ssiND200C.ConnectTo(ssiGW.Loop);

            ND200Device ssiND200D = new ND200Device("ND200 #4", panel);
            ssiND200D.ConnectTo(ssiGW.Loop);

            // The coupler gets default ports and joins the loop first, then its smartkey is
            // connected directly to the coupler rather than to the loop.
            SE2x0Device ssiSE220Coupler = new SE2x0Device("SE220 Coupler", panel);
            ssiSE220Coupler.PopulateDefaultPorts();
            ssiSE220Coupler.ConnectTo(ssiGW.Loop);
            SE2x0Smartkey ssiSE220 = new SE2x0Smartkey("SE220", panel);
            ssiSE220.ConnectTo(ssiSE220Coupler);

            SE3x0Device ssiSE320Coupler = new SE3x0Device("SE320 Coupler", panel);
            ssiSE320Coupler.PopulateDefaultPorts();
            ssiSE320Coupler.ConnectTo(ssiGW.Loop);
            SE3x0Smartkey ssiSE320 = new SE3x0Smartkey("SE320", panel);
            ssiSE320.ConnectTo(ssiSE320Coupler);

            // The NVK100 gets default ports and joins the loop before the Blocklock is attached to
            // it.
            NVK100Device ssiNVK100 = new NVK100Device("NVK100", panel);
            ssiNVK100.PopulateDefaultPorts();
            ssiNVK100.ConnectTo(ssiGW.Loop);

            Blocklock ssiBlocklock = new Blocklock("Blocklock", panel);
            ssiBlocklock.ConnectTo(ssiNVK100);


            // The four KD55 units each populate their single-device ports before joining the loop.
            KD551Device ssiKD55_1 = new KD551Device("KD55 #1", panel);
            ssiKD55_1.PopulateAllSingleDevicePorts();
            ssiKD55_1.ConnectTo(ssiGW.Loop);

            KD551Device ssiKD55_2 = new KD551Device("KD55 #2", panel);
            ssiKD55_2.PopulateAllSingleDevicePorts();
            ssiKD55_2.ConnectTo(ssiGW.Loop);

            KD551Device ssiKD55_3 = new KD551Device("KD55 #3", panel);
            ssiKD55_3.PopulateAllSingleDevicePorts();
            ssiKD55_3.ConnectTo(ssiGW.Loop);

            KD551Device ssiKD55_4 = new KD551Device("KD55 #4", panel);
            ssiKD55_4.PopulateAllSingleDevicePorts();
            ssiKD55_4.ConnectTo(ssiGW.Loop);

            // The two NNK100 units each populate their single-device ports before joining the
            // loop.
            NNK100Device ssiNNK100A = new NNK100Device("NNK100 #1", panel);
            ssiNNK100A.PopulateAllSingleDevicePorts();
            ssiNNK100A.ConnectTo(ssiGW.Loop);

            NNK100Device ssiNNK100B = new NNK100Device("NNK100 #2", panel);
            ssiNNK100B.PopulateAllSingleDevicePorts();
            ssiNNK100B.ConnectTo(ssiGW.Loop);


            // The DS935, DS840 and UP370 units below join the loop with no port population.
            DS935Device ssiDS935_1 = new DS935Device("DS935 #1", panel);
            ssiDS935_1.ConnectTo(ssiGW.Loop);

            DS935Device ssiDS935_2 = new DS935Device("DS935 #2", panel);
            ssiDS935_2.ConnectTo(ssiGW.Loop);

            DS935Device ssiDS935_3 = new DS935Device("DS935 #3", panel);
            ssiDS935_3.ConnectTo(ssiGW.Loop);

            DS935Device ssiDS935_4 = new DS935Device("DS935 #4", panel);
            ssiDS935_4.ConnectTo(ssiGW.Loop);

            DS840Device ssiDS840_1 = new DS840Device("DS840 #1", panel);
            ssiDS840_1.ConnectTo(ssiGW.Loop);

            DS840Device ssiDS840_2 = new DS840Device("DS840 #2", panel);
            ssiDS840_2.ConnectTo(ssiGW.Loop);

            UP370Device ssiUP370 = new UP370Device("UP370", panel);
            ssiUP370.ConnectTo(ssiGW.Loop);

            // assign everything to an area, cycling across the areas
            int count;
            // Round-robin area pass: the device at index i is offered AreaList[i %
            // AreaList.Count]. With the seven areas above, index 9 is offered AreaList[2]. A
            // device that refuses its area keeps no area for that pass. The list is fetched again
            // after each pass, so the while loop ends only when the panel reports no device left
            // to assign; each pass must assign at least one device, or the same list and pairings
            // repeat. An empty AreaList would make the modulo divide by zero.
            List<Device> availableDevices = panel.GetAvailableForAreaAssignmentDeviceList();
            while (availableDevices.Count > 0)
            {
                for (count = 0; count < availableDevices.Count; count++)
                {
                    if (availableDevices[count].CanAssignToArea(
                             panel.AreaList[count % panel.AreaList.Count]))
                    {
                        availableDevices[count].Area
                            = panel.AreaList[count % panel.AreaList.Count];
                    }
                }

                // Re-fetching drops devices that now have an area, so the indexes of the remaining
                // devices shift and each is paired with a different area on the next pass.
                availableDevices = panel.GetAvailableForAreaAssignmentDeviceList();
            }

            #endregion

            #region Generate VALMEMEX Ids for all Devices
            // Identifiers are generated from the gateway only after every device is connected and
            // assigned, so the whole finished tree is covered.
            ssiGW.GenerateAllDeviceIdentifiers();
            #endregion
        }

        /// <summary>
        /// Circa 1.01.000, "Igor".
        /// </summary>
        private static void LoadIgor(MapSecurityPanel panel)
        {
            // Same identity setup as the SSI layout, but no PPP modem settings are written.
            panel.SerialNumber = "0925217304387001";
            panel.PanelIpAddress = "Igor-1";

            // Same keypad choice as the SSI layout: index 0 must exist, and the cast yields null
            // for any other device type.
            panel.InstallerControlCenter = panel.GetConnectedControlCenterList()[0] as SystemKeypadDevice;

            // Same seven-area structure as the SSI layout; the standalone area is again registered
            // only through its constructor.
            Level2Area area0 = new Level2Area("Master Area", panel);
            area0.AreaType = AreaParentTypes.Master;
            Level2Area area1 = new Level2Area("First Child Area", panel);
            area0.AddArea(area1);
            Level2Area area2 = new Level2Area("Second Child Area", panel);
            area0.AddArea(area2);
            Level2Area area3 = new Level2Area("Common Area", panel);
            area3.AreaType = AreaParentTypes.Shared;
            Level2Area area4 = new Level2Area("First Area Using Common", panel);
            area3.AddArea(area4);
            Level2Area area5 = new Level2Area("Second Area Using Common", panel);
            area3.AddArea(area5);
            Level2Area area6 = new Level2Area("Independent Area", panel);

            // Scoping runs after all seven areas exist, so none is left outside the installer
            // keypad's scope.
            foreach (Level2Area area in panel.AreaList)
            {
                area.AddToControlCenterScope(panel.InstallerControlCenter);
            }

            // Ensure that all the Ported Devices have their Ports
            panel.OnboardDDIF.PopulateAllSingleDevicePorts();

            // As in the SSI layout, the device count is fixed before the loop while the list
            // itself is fetched again on each step.
            int deviceListCount = panel.GetConnectedDeviceList().Count;

            for (int index = 0; index < deviceListCount; index++)
            {
                PortedDevice portedDevice = panel.GetConnectedDeviceList()[index] as PortedDevice;
                if (portedDevice != null)
                {
                    portedDevice.PopulateAllSingleDevicePorts();
                }
            }

            #region Serialize
            // Only serial numbers are set here; unlike the SSI layout, no printer, communicator or
            // battery devices are removed.
            panel.GetConnectedControlCenterList()[0].SerialNumber = "7905349352992423";
            panel.GetConnectedDEModuleList()[0].SerialNumber = "4398455542992425";
            panel.GetConnectedPowerSupplyList()[0].SerialNumber = "9656290031828009";
            #endregion

            #region Build Igor CALDELIO Gateway with Devices

            // Igor's gateway follows the SSI order: default ports first, then the bus connection,
            // then the serial number.
            ZalnoNexDevice igorLSNGW = new ZalnoNexDevice("Igor Gateway", panel);
            igorLSNGW.PopulateDefaultPorts();
            igorLSNGW.ConnectTo(panel.InternalPeripheralBusPort);
            igorLSNGW.SerialNumber = "6593750000000005";

            // In this layout loop devices are connected first and have their ports populated
            // afterwards, the reverse of the SSI order.
            ATx100Device igorATE100 = new ATx100Device("ATE100", panel);
            igorATE100.ConnectTo(igorLSNGW.Loop);
            igorATE100.PopulateAllSingleDevicePorts();

            // Each coupler joins the loop, then gets default ports, and only then has its smartkey
            // connected to it.
            SE3x0Device ssiSE320Coupler_1 = new SE3x0Device("SE320 Coupler #1", panel);
            ssiSE320Coupler_1.ConnectTo(igorLSNGW.Loop);
            ssiSE320Coupler_1.PopulateDefaultPorts();
            SE3x0Smartkey ssiSE320_1 = new SE3x0Smartkey("SE320", panel);
            ssiSE320_1.ConnectTo(ssiSE320Coupler_1);

            // The NVK100 joins the loop, gets default ports, and then the Blocklock is attached to
            // it.
            NVK100Device igorNVK100 = new NVK100Device("NVK100", panel);
            igorNVK100.ConnectTo(igorLSNGW.Loop);
            igorNVK100.PopulateDefaultPorts();

            Blocklock igorBlocklock = new Blocklock("Blocklock", panel);
            igorBlocklock.ConnectTo(igorNVK100);

            // The second SE320 coupler uses the same order: loop connection, default ports, then
            // the smartkey.
            SE3x0Device ssiSE320Coupler_2 = new SE3x0Device("SE320 Coupler #2", panel);
            ssiSE320Coupler_2.ConnectTo(igorLSNGW.Loop);
            ssiSE320Coupler_2.PopulateDefaultPorts();
            SE3x0Smartkey ssiSE320_2 = new SE3x0Smartkey("SE320", panel);
            ssiSE320_2.ConnectTo(ssiSE320Coupler_2);

            // The two SE220 couplers repeat that order with SE2x0 smartkeys.
            SE2x0Device ssiSE220Coupler_1 = new SE2x0Device("SE220 Coupler #1", panel);
            ssiSE220Coupler_1.ConnectTo(igorLSNGW.Loop);
            ssiSE220Coupler_1.PopulateDefaultPorts();
            SE2x0Smartkey ssiSE220_1 = new SE2x0Smartkey("SE220", panel);
            ssiSE220_1.ConnectTo(ssiSE220Coupler_1);

            SE2x0Device ssiSE220Coupler_2 = new SE2x0Device("SE220 Coupler #2", panel);
            ssiSE220Coupler_2.ConnectTo(igorLSNGW.Loop);
            ssiSE220Coupler_2.PopulateDefaultPorts();
            SE2x0Smartkey ssiSE220_2 = new SE2x0Smartkey("SE220", panel);
            ssiSE220_2.ConnectTo(ssiSE220Coupler_2);

            // The GM570, ND200 and UP370 join the loop with no port population.
            GM570Device igorGM570 = new GM570Device("GM570", panel);
            igorGM570.ConnectTo(igorLSNGW.Loop);

            ND200Device igorND200 = new ND200Device("ND200", panel);
            igorND200.ConnectTo(igorLSNGW.Loop);

            // The KD551 is connected to the loop before its single-device ports are populated.
            KD551Device igorKD551 = new KD551Device("KD55-1", panel);
            igorKD551.ConnectTo(igorLSNGW.Loop);
            igorKD551.PopulateAllSingleDevicePorts();

            UP370Device igorUP370 = new UP370Device("UP370", panel);
            igorUP370.ConnectTo(igorLSNGW.Loop);

            // Here the NNK100 gets default ports before joining the loop, and an IR270T extended
            // point is then connected to it.
            NNK100Device igorNNK100 = new NNK100Device("NNK100", panel);
            igorNNK100.PopulateDefaultPorts();
            igorNNK100.ConnectTo(igorLSNGW.Loop);
            IR270TExtendedPoint igorIR270T = new IR270TExtendedPoint("IR270T", panel);
            igorIR270T.ConnectTo(igorNNK100);

            DS935Device igorDS935 = new DS935Device("DS935", panel);
            igorDS935.ConnectTo(igorLSNGW.Loop);

            // assign everything to an area, cycling across the areas
            int count;
            // Same round-robin pass as the SSI layout; it repeats until the panel reports no
            // device left to assign.
            List<Device> availableDevices = panel.GetAvailableForAreaAssignmentDeviceList();
            while (availableDevices.Count > 0)
            {
                for (count = 0; count < availableDevices.Count; count++)
                {
                    if (availableDevices[count].CanAssignToArea(
                                  panel.AreaList[count % panel.AreaList.Count]))
                    {
                        availableDevices[count].Area
                            = panel.AreaList[count % panel.AreaList.Count];
                    }
                }

                availableDevices = panel.GetAvailableForAreaAssignmentDeviceList();
            }

            #endregion

            #region Generate VALMEMEX Ids for all Devices
            // Runs last, after the area pass, so identifiers cover the completed Igor tree.
            igorLSNGW.GenerateAllDeviceIdentifiers();
            #endregion
        }

        /// <summary>
        /// Circa 1.01.000, "Bertha".
        /// </summary>
        private static void LoadBertha(MapSecurityPanel panel)
        {
            // Bertha uses a dotted address and sets no modem fields.
            panel.SerialNumber = "2926232742992425";
            panel.PanelIpAddress = "10.25.126.149";

            // Same keypad choice as the other layouts, with the same non-empty-list requirement.
            panel.InstallerControlCenter = panel.GetConnectedControlCenterList()[0] as SystemKeypadDevice;

            // Three areas: Building is the master, and Showroom and Shop are its children.
            Level2Area area0 = new Level2Area("Building", panel);
            area0.AreaType = AreaParentTypes.Master;
            Level2Area area1 = new Level2Area("Showroom", panel);
            area0.AddArea(area1);
            Level2Area area2 = new Level2Area("Shop", panel);
            area0.AddArea(area2);

            // All three areas are scoped to the installer keypad before any device is given an
            // area.
            foreach (Level2Area area in panel.AreaList)
            {
                area.AddToControlCenterScope(panel.InstallerControlCenter);
            }

            // Ensure that all the Ported Devices have their Ports
            panel.OnboardDDIF.PopulateAllSingleDevicePorts();

            // Onboard inputs are assigned by hand: tamper and points 1A–2A to the control panel
            // area, 3A–4A to Building, 5A–6A to Showroom and 7A–8A to Shop. Each port's
            // ConnectedDevice is read without a null check, so the population call above must have
            // attached a device to every one of them.
            panel.OnboardDDIF.TamperPort.ConnectedDevice.Area = panel.ControlPanelArea;
            panel.OnboardDDIF.PointPort1A.ConnectedDevice.Area = panel.ControlPanelArea;
            panel.OnboardDDIF.PointPort2A.ConnectedDevice.Area = panel.ControlPanelArea;
            panel.OnboardDDIF.PointPort3A.ConnectedDevice.Area = area0;
            panel.OnboardDDIF.PointPort4A.ConnectedDevice.Area = area0;
            panel.OnboardDDIF.PointPort5A.ConnectedDevice.Area = area1;
            panel.OnboardDDIF.PointPort6A.ConnectedDevice.Area = area1;
            panel.OnboardDDIF.PointPort7A.ConnectedDevice.Area = area2;
            panel.OnboardDDIF.PointPort8A.ConnectedDevice.Area = area2;

            // The first two outputs belong to Showroom but report on every area in the panel's
            // sorted area list: ready-to-arm on the first and armed on the second.
            panel.OnboardDDIF.FirstOutputPort.ConnectedDevice.Area = area1;
            AddAreaWideOutputFunction(panel.OnboardDDIF.FirstOutputPort.ConnectedDevice,
                                      "All Areas RTA", OutputFunctionType.AreaReadyToArmFunctionType,
                                      panel.GetAllAreaSortedList());
            panel.OnboardDDIF.SecondOutputPort.ConnectedDevice.Area = area1;
            AddAreaWideOutputFunction(panel.OnboardDDIF.SecondOutputPort.ConnectedDevice,
                                      "All Areas Armed", OutputFunctionType.AreaArmedFunctionType,
                                      panel.GetAllAreaSortedList());

            // One output can carry several functions; the third output gets both intrusion alarm
            // functions for the whole panel.
            panel.OnboardDDIF.ThirdOutputPort.ConnectedDevice.Area = area1;
            AddPanelWideOutputFunction(panel.OnboardDDIF.ThirdOutputPort.ConnectedDevice,
                                       "Panel-wide External Intrusion Alarm", OutputFunctionType.ExternalIntrusionAlarmFunctionType);
            AddPanelWideOutputFunction(panel.OnboardDDIF.ThirdOutputPort.ConnectedDevice,
                                       "Panel-wide Internal Intrusion Alarm", OutputFunctionType.InternalIntrusionAlarmFunctionType);

            // The fourth output carries all three panel-wide trouble functions.
            panel.OnboardDDIF.FourthOutputPort.ConnectedDevice.Area = area1;
            AddPanelWideOutputFunction(panel.OnboardDDIF.FourthOutputPort.ConnectedDevice,
                                       "Panel-wide System Trouble", OutputFunctionType.SystemTroubleFunctionType);
            AddPanelWideOutputFunction(panel.OnboardDDIF.FourthOutputPort.ConnectedDevice,
                                       "Panel-wide External Intrusion Trouble", OutputFunctionType.ExternalIntrusionTroubleFunctionType);
            AddPanelWideOutputFunction(panel.OnboardDDIF.FourthOutputPort.ConnectedDevice,
                                       "Panel-wide Internal Intrusion Trouble", OutputFunctionType.InternalIntrusionTroubleFunctionType);

            // The fifth output is placed in the control panel area and gets no output function.
            panel.OnboardDDIF.FifthOutputPort.ConnectedDevice.Area = panel.ControlPanelArea;

            // Ports on the other connected devices are populated only after the onboard DDIF
            // assignments, so the DE module, power supply and keypad ports used below exist.
            int deviceListCount = panel.GetConnectedDeviceList().Count;

            for (int index = 0; index < deviceListCount; index++)
            {
                PortedDevice portedDevice = panel.GetConnectedDeviceList()[index] as PortedDevice;
                if (portedDevice != null)
                {
                    portedDevice.PopulateAllSingleDevicePorts();
                }
            }

            #region Serialize
            // CA EXPANDER
            DEModuleDevice diDevice = panel.GetConnectedDEModuleList()[0] as DEModuleDevice;
            diDevice.SerialNumber = "3498455542992425";
            // The module's area is set before the loop so that its port devices can copy it.
            diDevice.Area = panel.ControlPanelArea;
            if (diDevice.PrinterPort.ConnectedDevice != null)
            {
                diDevice.PrinterPort.ConnectedDevice.Destroy();
            }
            // Only port devices that still have no area inherit the module's area, so any area set
            // earlier is kept.
            foreach (SingleDevicePort port in diDevice.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = diDevice.Area;
                }
            }

            // Copies the panel's AreaListPP into a List<Area>; the foreach casts each entry to
            // Level2Area, so an entry of another type would throw InvalidCastException.
            List<Area> diAreaList = new List<Area>();
            foreach (Level2Area area in panel.AreaListPP)
            {
                diAreaList.Add(area);
            }
            // The open-collector outputs report ready-to-arm and summary-armed for the copied area
            // list rather than the panel's full sorted list.
            AddAreaWideOutputFunction(diDevice.FirstOpenCollectorPort.ConnectedDevice,
                                      "Non-CPAs RTA", OutputFunctionType.AreaReadyToArmFunctionType,
                                      diAreaList);
            AddAreaWideOutputFunction(diDevice.SecondOpenCollectorPort.ConnectedDevice,
                                      "Non-CPAs Summary Armed", OutputFunctionType.SummaryAreaArmedFunctionType,
                                      diAreaList);

            // The first NAC carries both intrusion alarm functions and the second carries all
            // three trouble functions, mirroring the onboard third and fourth outputs.
            AddPanelWideOutputFunction(diDevice.FirstNACPort.ConnectedDevice,
                                       "Panel-wide External Intrusion Alarm", OutputFunctionType.ExternalIntrusionAlarmFunctionType);
            AddPanelWideOutputFunction(diDevice.FirstNACPort.ConnectedDevice,
                                       "Panel-wide Internal Intrusion Alarm", OutputFunctionType.InternalIntrusionAlarmFunctionType);

            AddPanelWideOutputFunction(diDevice.SecondNACPort.ConnectedDevice,
                                       "Panel-wide System Trouble", OutputFunctionType.SystemTroubleFunctionType);
            AddPanelWideOutputFunction(diDevice.SecondNACPort.ConnectedDevice,
                                       "Panel-wide External Intrusion Trouble", OutputFunctionType.ExternalIntrusionTroubleFunctionType);
            AddPanelWideOutputFunction(diDevice.SecondNACPort.ConnectedDevice,
                                       "Panel-wide Internal Intrusion Trouble", OutputFunctionType.InternalIntrusionTroubleFunctionType);

            // PSU
            PowerSupplyDevice psuDevice = panel.GetConnectedPowerSupplyList()[0] as PowerSupplyDevice;
            // The second battery's device is destroyed without a null check, so that port must
            // have been populated above.
            psuDevice.SerialNumber = "7156290031828002";
            psuDevice.SecondBatteryPort.ConnectedDevice.Destroy();
            psuDevice.Area = panel.ControlPanelArea;
            // Power-supply port devices without an area inherit the control panel area just set on
            // the supply.
            foreach (SingleDevicePort port in psuDevice.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = psuDevice.Area;
                }
            }

            // KEYPAD
            SystemKeypadDevice ccsDevice = panel.GetConnectedControlCenterList()[0] as SystemKeypadDevice;
            ccsDevice.SerialNumber = "6905349352992422";

            // The anonymous delegate keeps only the PrinterPort entries, so only printer devices
            // are destroyed and the keypad's other port devices stay in place.
            List<SingleDevicePort> ccsPortList = ccsDevice.GetSingleDevicePortsWithConnectedDevices().FindAll(delegate(SingleDevicePort p) { return p is PrinterPort; });
            foreach (SingleDevicePort printerPort in ccsPortList)
            {
                printerPort.ConnectedDevice.Destroy();
            }

            ccsDevice.Area = panel.ControlPanelArea;
            #endregion

            #region Build Bertha CALDELIO Gateway with Devices

            // Bertha's gateway is also placed in the control panel area, unlike the SSI and Igor
            // gateways.
            ZalnoNexDevice berthaLSNGW = new ZalnoNexDevice("Bertha Gateway", panel);
            berthaLSNGW.PopulateDefaultPorts();
            berthaLSNGW.ConnectTo(panel.InternalPeripheralBusPort);
            berthaLSNGW.SerialNumber = "2124750000000001";
            berthaLSNGW.Area = panel.ControlPanelArea;

            #region Area 0 - Building
            // Building SE320 (#1)
            SE3x0Device berthaSE3x0_1 = new SE3x0Device("SE3x0 #1", panel);
            // Each SE3x0 gets its smartkey through ConnectDeviceContainer. Two point devices and
            // two LED outputs are then wired to named ports with the Connect helper, the coupler's
            // area is set, and port devices that have no area inherit it.
            berthaSE3x0_1.ConnectTo(berthaLSNGW.Loop);
            berthaSE3x0_1.ConnectDeviceContainer(new SE3x0Smartkey("SE320", panel));

            Connect(new PointDevice("SE3x0 #1 PL1", panel), berthaSE3x0_1.FirstPointPort);
            Connect(new PointDevice("SE3x0 #1 PL2", panel), berthaSE3x0_1.SecondPointPort);

            Connect(new LEDOutputDevice("SE3x0 #1 Relay", panel), berthaSE3x0_1.RelayPort);
            Connect(new LEDOutputDevice("SE3x0 #1 CPoint", panel), berthaSE3x0_1.CPointPort);

            // The first coupler goes to the control panel area, so its four wired devices end up
            // there too.
            berthaSE3x0_1.Area = panel.ControlPanelArea;
            foreach (SingleDevicePort port in berthaSE3x0_1.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = berthaSE3x0_1.Area;
                }
            }

            // Building SE320 (#2)
            SE3x0Device berthaSE3x0_2 = new SE3x0Device("SE3x0 #2", panel);
            berthaSE3x0_2.ConnectTo(berthaLSNGW.Loop);
            berthaSE3x0_2.ConnectDeviceContainer(new SE3x0Smartkey("SE320", panel));

            Connect(new PointDevice("SE3x0 #2 PL1", panel), berthaSE3x0_2.FirstPointPort);
            Connect(new PointDevice("SE3x0 #2 PL2", panel), berthaSE3x0_2.SecondPointPort);

            Connect(new LEDOutputDevice("SE3x0 #2 Relay", panel), berthaSE3x0_2.RelayPort);
            Connect(new LEDOutputDevice("SE3x0 #2 CPoint", panel), berthaSE3x0_2.CPointPort);

            // The second coupler and its unassigned port devices go to Building.
            berthaSE3x0_2.Area = area0;
            foreach (SingleDevicePort port in berthaSE3x0_2.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = berthaSE3x0_2.Area;
                }
            }

            // Building Slash Room SE320 (#3)
            SE3x0Device berthaSE3x0_3 = new SE3x0Device("SE3x0 #3", panel);
            berthaSE3x0_3.ConnectTo(berthaLSNGW.Loop);
            berthaSE3x0_3.ConnectDeviceContainer(new SE3x0Smartkey("SE320", panel));

            Connect(new PointDevice("SE3x0 #3 PL1", panel), berthaSE3x0_3.FirstPointPort);
            Connect(new PointDevice("SE3x0 #3 PL2", panel), berthaSE3x0_3.SecondPointPort);

            Connect(new LEDOutputDevice("SE3x0 #3 Relay", panel), berthaSE3x0_3.RelayPort);
            Connect(new LEDOutputDevice("SE3x0 #3 CPoint", panel), berthaSE3x0_3.CPointPort);

            // The third coupler and its unassigned port devices also go to Building.
            berthaSE3x0_3.Area = area0;
            foreach (SingleDevicePort port in berthaSE3x0_3.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = berthaSE3x0_3.Area;
                }
            }

            // Building SE320 (#4)
            SE3x0Device berthaSE3x0_4 = new SE3x0Device("SE3x0 #4", panel);
            berthaSE3x0_4.ConnectTo(berthaLSNGW.Loop);
            berthaSE3x0_4.ConnectDeviceContainer(new SE3x0Smartkey("SE320", panel));

            Connect(new PointDevice("SE3x0 #4 PL1", panel), berthaSE3x0_4.FirstPointPort);
            Connect(new PointDevice("SE3x0 #4 PL2", panel), berthaSE3x0_4.SecondPointPort);

            Connect(new LEDOutputDevice("SE3x0 #4 Relay", panel), berthaSE3x0_4.RelayPort);
            Connect(new LEDOutputDevice("SE3x0 #4 CPoint", panel), berthaSE3x0_4.CPointPort);

            // The fourth coupler and its unassigned port devices go to Showroom.
            berthaSE3x0_4.Area = area1;
            foreach (SingleDevicePort port in berthaSE3x0_4.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = berthaSE3x0_4.Area;
                }
            }

            // Building SE2x0
            SE2x0Device berthaSE2x0_5 = new SE2x0Device("SE2x0", panel);
            berthaSE2x0_5.ConnectTo(berthaLSNGW.Loop);
            // On this SE2x0 only the two point ports are wired; no relay or CPoint devices are
            // connected.
            berthaSE2x0_5.ConnectDeviceContainer(new SE2x0Smartkey("SE320", panel));

            Connect(new PointDevice("SE3x0 PL1", panel), berthaSE2x0_5.FirstPointPort);
            Connect(new PointDevice("SE3x0 PL2", panel), berthaSE2x0_5.SecondPointPort);

            // The SE2x0 and its two points go to Showroom.
            berthaSE2x0_5.Area = area1;
            foreach (SingleDevicePort port in berthaSE2x0_5.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = berthaSE2x0_5.Area;
                }
            }
            #endregion
            #region Area 1 - Showroom
            // Building UP370
            UP370Device berthaUP370 = new UP370Device("UP370", panel);
            // The UP370 and ND200 go to Shop, and the GM570 goes to Showroom, each set directly
            // with no child ports to handle.
            berthaUP370.ConnectTo(berthaLSNGW.Loop);
            berthaUP370.Area = area2;

            // Building ND200
            ND200Device berthaND200 = new ND200Device("ND200", panel);
            berthaND200.ConnectTo(berthaLSNGW.Loop);
            berthaND200.Area = area2;

            // Building GM570
            GM570Device berthaGM570 = new GM570Device("GM570", panel);
            berthaGM570.ConnectTo(berthaLSNGW.Loop);
            berthaGM570.Area = area1;

            // Building Slash Room NVK100
            NVK100Device berthaNVK100 = new NVK100Device("NVK100", panel);
            // The NVK100 goes to Building; its Blocklock is attached before the ports are
            // populated, and every port device without an area then takes Building.
            berthaNVK100.ConnectTo(berthaLSNGW.Loop);
            berthaNVK100.Area = area0;
            Blocklock berthaBlocklock = new Blocklock("Blocklock", panel);
            berthaBlocklock.ConnectTo(berthaNVK100);
            berthaNVK100.PopulateAllSingleDevicePorts();
            foreach (SingleDevicePort port in berthaNVK100.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = berthaNVK100.Area;
                }
            }

            // Building NNK100
            NNK100Device berthaNNK100 = new NNK100Device("NNK100", panel);
            // The NNK100 goes to Shop, and its IR270T and any other port device without an area
            // inherit Shop; no port population is done here.
            berthaNNK100.ConnectTo(berthaLSNGW.Loop);
            berthaNNK100.Area = area2;
            IR270TExtendedPoint berthaIR270T = new IR270TExtendedPoint("IR270T", panel);
            berthaIR270T.ConnectTo(berthaNNK100);
            foreach (SingleDevicePort port in berthaNNK100.GetSingleDevicePortsWithConnectedDevices())
            {
                if (port.ConnectedDevice.Area == null)
                {
                    port.ConnectedDevice.Area = berthaNNK100.Area;
                }
            }

            // Building Slash Room DS935
            DS935Device berthaDS935 = new DS935Device("DS935", panel);
            // The DS935 goes to Shop.
            berthaDS935.ConnectTo(berthaLSNGW.Loop);
            berthaDS935.Area = area2;
            #endregion
            #region Area 2 - Shop
            // Building ATx100
            ATx100Device berthaATE100 = new ATx100Device("ATE100", panel);
            // Ports are populated before the loop connection, and the unit itself is placed in
            // Building.
            berthaATE100.PopulateAllSingleDevicePorts();
            berthaATE100.ConnectTo(berthaLSNGW.Loop);
            berthaATE100.Area = area0;
            // The port list is fetched on every pass, and the index decides the area: 0–9 go to
            // Building, 10–19 to Showroom, and all later ports to Shop. For example, i = 12 goes
            // to Showroom. These area settings are later overwritten by nothing here; the LED
            // output functions below only add functions.
            for(int i = 0; i < berthaATE100.GetSingleDevicePortsWithConnectedDevices().Count; ++i)
            {
                if(i < 10)
                {
                    berthaATE100.GetSingleDevicePortsWithConnectedDevices()[i].ConnectedDevice.Area = area0;
                }
                else if (i < 20)
                {
                    berthaATE100.GetSingleDevicePortsWithConnectedDevices()[i].ConnectedDevice.Area = area1;
                }
                else
                {
                    berthaATE100.GetSingleDevicePortsWithConnectedDevices()[i].ConnectedDevice.Area = area2;
                }
            }
            // LEDs 01–04 report ready-to-arm for the control panel area, Building, Showroom and
            // Shop in that order, using the single-area overload.
            AddAreaWideOutputFunction(berthaATE100.LED01Port.ConnectedDevice,
                                      "CPA RTA", OutputFunctionType.AreaReadyToArmFunctionType,
                                      panel.ControlPanelArea);
            AddAreaWideOutputFunction(berthaATE100.LED02Port.ConnectedDevice,
                                      "Building RTA", OutputFunctionType.AreaReadyToArmFunctionType,
                                      area0);
            AddAreaWideOutputFunction(berthaATE100.LED03Port.ConnectedDevice,
                                      "Showroom RTA", OutputFunctionType.AreaReadyToArmFunctionType,
                                      area1);
            AddAreaWideOutputFunction(berthaATE100.LED04Port.ConnectedDevice,
                                      "Shop RTA", OutputFunctionType.AreaReadyToArmFunctionType,
                                      area2);
            // LEDs 05–08 report the armed state for the same four areas in the same order.
            AddAreaWideOutputFunction(berthaATE100.LED05Port.ConnectedDevice,
                                      "CPA Armed", OutputFunctionType.AreaArmedFunctionType,
                                      panel.ControlPanelArea);
            AddAreaWideOutputFunction(berthaATE100.LED06Port.ConnectedDevice,
                                      "Building Armed", OutputFunctionType.AreaArmedFunctionType,
                                      area0);
            AddAreaWideOutputFunction(berthaATE100.LED07Port.ConnectedDevice,
                                      "Showroom Armed", OutputFunctionType.AreaArmedFunctionType,
                                      area1);
            AddAreaWideOutputFunction(berthaATE100.LED08Port.ConnectedDevice,
                                      "Shop Armed", OutputFunctionType.AreaArmedFunctionType,
                                      area2);
            // LEDs 09–12 each carry an external and an internal alarm function for one area: the
            // control panel area, Building, Showroom and Shop.
            AddAreaWideOutputFunction(berthaATE100.LED09Port.ConnectedDevice,
                                      "CPA External Alarm", OutputFunctionType.ExternalIntrusionAlarmFunctionType,
                                      panel.ControlPanelArea);
            AddAreaWideOutputFunction(berthaATE100.LED09Port.ConnectedDevice,
                                      "CPA Internal Alarm", OutputFunctionType.InternalIntrusionAlarmFunctionType,
                                      panel.ControlPanelArea);
            AddAreaWideOutputFunction(berthaATE100.LED10Port.ConnectedDevice,
                                      "Building External Alarm", OutputFunctionType.ExternalIntrusionAlarmFunctionType,
                                      area0);
            AddAreaWideOutputFunction(berthaATE100.LED10Port.ConnectedDevice,
                                      "Building Internal Alarm", OutputFunctionType.InternalIntrusionAlarmFunctionType,
                                      area0);
            AddAreaWideOutputFunction(berthaATE100.LED11Port.ConnectedDevice,
                                      "Showroom External Alarm", OutputFunctionType.ExternalIntrusionAlarmFunctionType,
                                      area1);
            AddAreaWideOutputFunction(berthaATE100.LED11Port.ConnectedDevice,
                                      "Showroom Internal Alarm", OutputFunctionType.InternalIntrusionAlarmFunctionType,
                                      area1);
            AddAreaWideOutputFunction(berthaATE100.LED12Port.ConnectedDevice,
                                      "Shop External Alarm", OutputFunctionType.ExternalIntrusionAlarmFunctionType,
                                      area2);
            AddAreaWideOutputFunction(berthaATE100.LED12Port.ConnectedDevice,
                                      "Shop Internal Alarm", OutputFunctionType.InternalIntrusionAlarmFunctionType,
                                      area2);
            // LEDs 13–16 each carry three trouble functions (system, external and internal) for
            // the same four areas in the same order.
            AddAreaWideOutputFunction(berthaATE100.LED13Port.ConnectedDevice,
                                      "CPA System Trouble", OutputFunctionType.SystemTroubleFunctionType,
                                      panel.ControlPanelArea);
            AddAreaWideOutputFunction(berthaATE100.LED13Port.ConnectedDevice,
                                      "CPA External Trouble", OutputFunctionType.ExternalIntrusionTroubleFunctionType,
                                      panel.ControlPanelArea);
            AddAreaWideOutputFunction(berthaATE100.LED13Port.ConnectedDevice,
                                      "CPA Internal Trouble", OutputFunctionType.InternalIntrusionTroubleFunctionType,
                                      panel.ControlPanelArea);
            AddAreaWideOutputFunction(berthaATE100.LED14Port.ConnectedDevice,
                                      "Building System Trouble", OutputFunctionType.SystemTroubleFunctionType,
                                      area0);
            AddAreaWideOutputFunction(berthaATE100.LED14Port.ConnectedDevice,
                                      "Building External Trouble", OutputFunctionType.ExternalIntrusionTroubleFunctionType,
                                      area0);
            AddAreaWideOutputFunction(berthaATE100.LED14Port.ConnectedDevice,
                                      "Building Internal Trouble", OutputFunctionType.InternalIntrusionTroubleFunctionType,
                                      area0);
            AddAreaWideOutputFunction(berthaATE100.LED15Port.ConnectedDevice,
                                      "Showroom System Trouble", OutputFunctionType.SystemTroubleFunctionType,
                                      area1);
            AddAreaWideOutputFunction(berthaATE100.LED15Port.ConnectedDevice,
                                      "Showroom External Trouble", OutputFunctionType.ExternalIntrusionTroubleFunctionType,
                                      area1);
            AddAreaWideOutputFunction(berthaATE100.LED15Port.ConnectedDevice,
                                      "Showroom Internal Trouble", OutputFunctionType.InternalIntrusionTroubleFunctionType,
                                      area1);
            AddAreaWideOutputFunction(berthaATE100.LED16Port.ConnectedDevice,
                                      "Shop System Trouble", OutputFunctionType.SystemTroubleFunctionType,
                                      area2);
            AddAreaWideOutputFunction(berthaATE100.LED16Port.ConnectedDevice,
                                      "Shop External Trouble", OutputFunctionType.ExternalIntrusionTroubleFunctionType,
                                      area2);
            AddAreaWideOutputFunction(berthaATE100.LED16Port.ConnectedDevice,
                                      "Shop Internal Trouble", OutputFunctionType.InternalIntrusionTroubleFunctionType,
                                      area2);
            // LED 17 covers watch/chime for every area in the panel's sorted list, and LED 18
            // carries the panel-wide holdup alarm.
            AddAreaWideOutputFunction(berthaATE100.LED17Port.ConnectedDevice,
                                      "All Area Watch/Chime", OutputFunctionType.WatchChimeFunctionType,
                                      panel.GetAllAreaSortedList());
            AddPanelWideOutputFunction(berthaATE100.LED18Port.ConnectedDevice,
                                       "Panel-wide Holdup", OutputFunctionType.HoldUpAlarmFunctionType);

            // Building KD551
            KD551Device berthaKD551 = new KD551Device("KD55-1", panel);
            // The KD551 joins the loop and goes to Shop with no port population.
            berthaKD551.ConnectTo(berthaLSNGW.Loop);
            berthaKD551.Area = area2;
            #endregion
            #endregion

            #region Generate VALMEMEX Ids for all Devices
            // Runs after every Bertha device is connected and has its area, so the identifiers
            // cover the finished tree.
            berthaLSNGW.GenerateAllDeviceIdentifiers();
            #endregion
        }
        #endregion
    }
}
