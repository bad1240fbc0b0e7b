/*
 * Fills a supplied MapSecurityPanel with a large fixed configuration. It sets the panel's
 * identity, creates 22 areas, and configures the first existing control center plus 24 new
 * keypads. It also configures the first existing power supply plus four new ones, the onboard and
 * DE module single-device ports, and eight ZalnoNexDevice gateways on the internal peripheral bus,
 * each carrying its own mix of couplers, modules, detectors, points and outputs. Areas are created
 * first and then looked up by name with FindLevel2Area, so every later step depends on the "Area
 * N" strings matching those made by the opening loop. Each device is built, attached with
 * ConnectTo to a bus port, a gateway Loop, a coupler, a module or a module port, and then given an
 * area. Each gateway block ends with GenerateAllDeviceIdentifiers, and the method ends by adding
 * the installer control center to the scope of every area in panel.AreaList.
 */
using System;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
    public sealed partial class MapSecurityPanelFactory
    {
        /// <summary>
        /// Expects a panel that already reports at least one connected control center, one power
        /// supply and one DE module, because it reads entry [0] of each list; an empty list makes
        /// that indexer fail. If the first control center is not a SystemKeypadDevice, or the first
        /// DE module is not a DEModuleDevice, the as casts yield null and the next member access
        /// throws NullReferenceException. It returns nothing and works only through side effects on
        /// panel and on the devices it creates.
        /// </summary>
        private static void LoadSimon(MapSecurityPanel panel)
        {
            // set the panel
            panel.SerialNumber = "0925217304387001";
            panel.PanelIpAddress = "0.0.0.0";

            // set the installer control center
            panel.InstallerControlCenter = panel.GetConnectedControlCenterList()[0] as SystemKeypadDevice;
            panel.InstallerControlCenter.SerialNumber = "7357358722453427";

            // Add 22 areas
            for (int i = 1; i <= 22; i++)
            {
                // The new Level2Area is not stored in a variable. The code relies on constructing
                // it with panel to make it reachable later, because every area below comes back
                // through FindLevel2Area or panel.AreaList. The loop makes "Area 1" to "Area 22",
                // and the later lookups use exactly that format and only numbers in that range.
                new Level2Area(string.Format("Area {0}", i), panel);
            }
            // This value is used for the onboard ports. The variable area is reused throughout the
            // method, and each later block assigns it again before using it, so moving a block
            // does not carry over a stale area.
            var area = panel.FindLevel2Area("Area 16");

            // Ports are populated before the sweep so that the sweep has devices to reach. The
            // sweep touches only SingleDevicePort entries among the ports
            // GetPortsWithConnectedDevices returns; any other port kind leaves its devices' areas
            // unchanged.
            panel.OnboardDDIF.PopulateAllSingleDevicePorts();
            foreach (Port port in panel.OnboardDDIF.GetPortsWithConnectedDevices())
            {
                // The is check guards the as cast, so the cast cannot yield null here. The pattern
                // does rely on each such port having a non-null ConnectedDevice; otherwise the
                // assignment throws NullReferenceException. The same sweep is repeated for every
                // module later in the method.
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // The name is the display name of SystemKeypadDevice in brackets followed by a number;
            // for a display name X this gives "[X 2]". The keypads built below run from 2 to 25,
            // which makes 24 new keypads. Each follows the same order: default ports, a serial
            // number, then connection to ExternalPeripheralBusPort.
            var keypad = new SystemKeypadDevice(string.Format("[{0} 2]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad.PopulateDefaultPorts();
            keypad.SerialNumber = "1447358722453421";
            keypad.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad3 = new SystemKeypadDevice(string.Format("[{0} 3]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad3.PopulateDefaultPorts();
            keypad3.SerialNumber = "0347358722453429";
            keypad3.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad4 = new SystemKeypadDevice(string.Format("[{0} 4]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad4.PopulateDefaultPorts();
            keypad4.SerialNumber = "0647358722453422";
            keypad4.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad5 = new SystemKeypadDevice(string.Format("[{0} 5]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad5.PopulateDefaultPorts();
            keypad5.SerialNumber = "6847358722453420";
            keypad5.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad6 = new SystemKeypadDevice(string.Format("[{0} 6]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad6.PopulateDefaultPorts();
            keypad6.SerialNumber = "5847358722453429";
            keypad6.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad7 = new SystemKeypadDevice(string.Format("[{0} 7]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad7.PopulateDefaultPorts();
            keypad7.SerialNumber = "5057358722453422";
            keypad7.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad8 = new SystemKeypadDevice(string.Format("[{0} 8]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad8.PopulateDefaultPorts();
            keypad8.SerialNumber = "0057358722453427";
            keypad8.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad9 = new SystemKeypadDevice(string.Format("[{0} 9]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad9.PopulateDefaultPorts();
            keypad9.SerialNumber = "7747358722453420";
            keypad9.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad10 = new SystemKeypadDevice(string.Format("[{0} 10]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad10.PopulateDefaultPorts();
            keypad10.SerialNumber = "3347358722453422";
            keypad10.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad11 = new SystemKeypadDevice(string.Format("[{0} 11]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad11.PopulateDefaultPorts();
            keypad11.SerialNumber = "7347358722453426";
            keypad11.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad12 = new SystemKeypadDevice(string.Format("[{0} 12]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad12.PopulateDefaultPorts();
            keypad12.SerialNumber = "5457358722453426";
            keypad12.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad13 = new SystemKeypadDevice(string.Format("[{0} 13]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad13.PopulateDefaultPorts();
            keypad13.SerialNumber = "5747358722453428";
            keypad13.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad14 = new SystemKeypadDevice(string.Format("[{0} 14]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad14.PopulateDefaultPorts();
            keypad14.SerialNumber = "3057358722453420";
            keypad14.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad15 = new SystemKeypadDevice(string.Format("[{0} 15]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad15.PopulateDefaultPorts();
            keypad15.SerialNumber = "8647358722453420";
            keypad15.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad16 = new SystemKeypadDevice(string.Format("[{0} 16]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad16.PopulateDefaultPorts();
            keypad16.SerialNumber = "1057358722453428";
            keypad16.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad17 = new SystemKeypadDevice(string.Format("[{0} 17]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad17.PopulateDefaultPorts();
            keypad17.SerialNumber = "8747358722453421";
            keypad17.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad18 = new SystemKeypadDevice(string.Format("[{0} 18]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad18.PopulateDefaultPorts();
            keypad18.SerialNumber = "9847358722453423";
            keypad18.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad19 = new SystemKeypadDevice(string.Format("[{0} 19]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad19.PopulateDefaultPorts();
            keypad19.SerialNumber = "9247358722453427";
            keypad19.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad20 = new SystemKeypadDevice(string.Format("[{0} 20]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad20.PopulateDefaultPorts();
            keypad20.SerialNumber = "1947358722453426";
            keypad20.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad21 = new SystemKeypadDevice(string.Format("[{0} 21]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad21.PopulateDefaultPorts();
            keypad21.SerialNumber = "2347358722453421";
            keypad21.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad22 = new SystemKeypadDevice(string.Format("[{0} 22]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad22.PopulateDefaultPorts();
            keypad22.SerialNumber = "1347358722453420";
            keypad22.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad23 = new SystemKeypadDevice(string.Format("[{0} 23]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad23.PopulateDefaultPorts();
            keypad23.SerialNumber = "2747358722453425";
            keypad23.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad24 = new SystemKeypadDevice(string.Format("[{0} 24]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad24.PopulateDefaultPorts();
            keypad24.SerialNumber = "4347358722453423";
            keypad24.ConnectTo(panel.ExternalPeripheralBusPort);

            var keypad25 = new SystemKeypadDevice(string.Format("[{0} 25]", DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice))), panel);
            keypad25.PopulateDefaultPorts();
            keypad25.SerialNumber = "5347358722453424";
            keypad25.ConnectTo(panel.ExternalPeripheralBusPort);

            // This runs after all 24 keypads are connected, so the area set here reaches them as
            // well as the installer control center, provided that GetConnectedControlCenterList
            // reports them. The direct cast throws InvalidCastException for any entry that is not
            // a SystemKeypadDevice.
            foreach (Device device in panel.GetConnectedControlCenterList())
            {
                ((SystemKeypadDevice)device).Area = panel.ControlPanelArea;
            }

            // Both lines call GetConnectedPowerSupplyList again and write to its first entry. They
            // run before any new supply is connected below, so the additions cannot change which
            // entry gets this serial number and name.
            panel.GetConnectedPowerSupplyList()[0].SerialNumber = "1943019842992427";
            panel.GetConnectedPowerSupplyList()[0].Name = "Internal Main Power";

            // As the ConnectTo targets show, the "Ext" supplies go on ExternalPeripheralBusPort
            // and the "Internal" ones on InternalPeripheralBusPort. Their names are plain strings
            // and are not passed through GenerateNewDeviceName.
            var powerSupply = new PowerSupplyDevice("Power Supply Ext 1", panel);
            powerSupply.PopulateDefaultPorts();
            powerSupply.SerialNumber = "3943019842992429";
            powerSupply.ConnectTo(panel.ExternalPeripheralBusPort);

            var powerSupply1 = new PowerSupplyDevice("Power Supply Internal 2", panel);
            powerSupply1.PopulateDefaultPorts();
            powerSupply1.SerialNumber = "4943019842992420";
            powerSupply1.ConnectTo(panel.InternalPeripheralBusPort);

            var powerSupply2 = new PowerSupplyDevice("Power Supply Internal 3", panel);
            powerSupply2.PopulateDefaultPorts();
            powerSupply2.SerialNumber = "5943019842992421";
            powerSupply2.ConnectTo(panel.InternalPeripheralBusPort);

            var powerSupply3 = new PowerSupplyDevice("Power Supply Ext 2", panel);
            powerSupply3.PopulateDefaultPorts();
            powerSupply3.SerialNumber = "6743019842992420";
            powerSupply3.ConnectTo(panel.ExternalPeripheralBusPort);

            // Add power suplies to single area
            area = panel.FindLevel2Area("Area 16");
            // This runs only after the four extra supplies are connected, so whatever the list now
            // reports, including the renamed first entry, gets Area 16. The direct cast throws
            // InvalidCastException for any entry that is not a PowerSupplyDevice.
            foreach (Device device in panel.GetConnectedPowerSupplyList())
            {
                ((PowerSupplyDevice)device).Area = area;
            }

            // The serial number is set before PopulateAllSingleDevicePorts, and the ports are
            // populated before the sweep below reads them.
            var de = panel.GetConnectedDEModuleList()[0] as DEModuleDevice;
            de.SerialNumber = "9698455542992423";
            de.PopulateAllSingleDevicePorts();

            // Add area and devices
            area = panel.FindLevel2Area("Area 16");
            // The module and every device on its single-device ports share Area 16, matching the
            // onboard ports and the power supplies.
            de.Area = area;
            foreach (Port port in de.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // *** Connect first CALDELIO GW to internal peripheral bus ***
            var caldelio_gateway_1 = new ZalnoNexDevice("CALDELIO GW 1", panel);
            // Every gateway block follows the same order: default ports, a serial number,
            // connection to InternalPeripheralBusPort, Area 11, devices attached to its Loop, then
            // GenerateAllDeviceIdentifiers. PopulateDefaultPorts is called before anything is
            // attached to Loop.
            caldelio_gateway_1.PopulateDefaultPorts();
            caldelio_gateway_1.SerialNumber = "8124750000000007";
            caldelio_gateway_1.ConnectTo(panel.InternalPeripheralBusPort);
            caldelio_gateway_1.Area = panel.FindLevel2Area("Area 11");

            // Add SE1x0 to CALDELIO GW 1
            var se1x0_1 = new SE1x0Device("SE1x0 Coupler #1", panel);
            // The coupler's constructor makes its ports, so FirstPointPort and SecondPointPort
            // exist and stay free for the points added below.
            se1x0_1.ConnectTo(caldelio_gateway_1.Loop);

            // The smart key is connected to the coupler object itself, not to one of its ports.
            // The same direct form is used for every coupler smart key, for each NVK100 Blocklock
            // and for the IR270T extended points.
            var se100 = new SE1x0Smartkey("SE100", panel);
            se100.ConnectTo(se1x0_1);

            // The coupler's area is set after its smart key is attached. The two points below get
            // Area 22, not the coupler's Area 17.
            se1x0_1.Area = panel.FindLevel2Area("Area 17");

            // Add on to point FP1
            var point = new PointDevice("Point", panel);
            // The placeholder name "Point" from the constructor is replaced by
            // GenerateNewDeviceName before the point is connected. Every point and LED output in
            // the method is named this way.
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(se1x0_1.FirstPointPort);
            point.Area = panel.FindLevel2Area("Area 22");

            // Add on to point FP2
            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(se1x0_1.SecondPointPort);
            point.Area = panel.FindLevel2Area("Area 22");

            // Add SE3x0 to CALDELIO GW 1
            var se3x0_4 = new SE3x0Device("SE3x0 Coupler #4", panel);
            // Default ports are populated before connecting. Only the smart key is attached to
            // this coupler; no point is added to it.
            se3x0_4.PopulateDefaultPorts();
            se3x0_4.ConnectTo(caldelio_gateway_1.Loop);

            var se3x0_4_smartKey = new SE3x0Smartkey("SE320", panel);
            se3x0_4_smartKey.ConnectTo(se3x0_4);
            se3x0_4.Area = panel.FindLevel2Area("Area 17");

            // Add NVK100 to CALDELIO GW 1
            var nvk100 = new NVK100Device("NVK100 #2", panel);
            nvk100.PopulateDefaultPorts();
            nvk100.ConnectTo(caldelio_gateway_1.Loop);

            // The Blocklock attaches to the module object, as the smart keys do to their couplers.
            // The module's area is set only after the lock is attached.
            var blockLock = new Blocklock("Blocklock", panel);
            blockLock.ConnectTo(nvk100);

            nvk100.Area = panel.FindLevel2Area("Area 18");

            // Add NKK100 #25 to CALDELIO GW 1
            var nnk100_65 = new NKK100Device("NKK100 #25", panel);
            // Here the ports are populated before ConnectTo; the sweep only needs the population
            // to happen before GetPortsWithConnectedDevices is read.
            nnk100_65.PopulateAllSingleDevicePorts();
            nnk100_65.ConnectTo(caldelio_gateway_1.Loop);
            nnk100_65.Area = panel.FindLevel2Area("Area 17");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 22");
            // The devices on the module's ports get Area 22, while the module itself keeps the
            // Area 17 set just above.
            foreach (Port port in nnk100_65.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // Add NKK100 #26 to CALDELIO GW 1
            var nnk100_66 = new NKK100Device("NKK100 #26", panel);
            nnk100_66.PopulateAllSingleDevicePorts();
            nnk100_66.ConnectTo(caldelio_gateway_1.Loop);
            nnk100_66.Area = panel.FindLevel2Area("Area 17");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 22");
            foreach (Port port in nnk100_66.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // Add NNK100 #3 to CALDELIO GW 1
            var nnk100_3 = new NNK100Device("NNK100 #3", panel);
            nnk100_3.PopulateAllSingleDevicePorts();
            nnk100_3.ConnectTo(caldelio_gateway_1.Loop);

            // Add Area to devices
            area = panel.FindLevel2Area("Area 17");
            // Unlike the two NKK100 modules above, this NNK100 shares a single area, Area 17, with
            // the devices on its ports.
            nnk100_3.Area = area;
            foreach (Port port in nnk100_3.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // This is placed after the last device is attached to this gateway's Loop. The same
            // call closes the block of each of the eight gateways.
            caldelio_gateway_1.GenerateAllDeviceIdentifiers();

            /////////////////////////////////////////////////////////////
            // *** Connect second CALDELIO GW to internal peripheral bus ***
            var caldelio_gateway_2 = new ZalnoNexDevice("CALDELIO GW 2", panel);
            caldelio_gateway_2.PopulateDefaultPorts();
            caldelio_gateway_2.SerialNumber = "9124750000000008";
            caldelio_gateway_2.ConnectTo(panel.InternalPeripheralBusPort);
            caldelio_gateway_2.Area = panel.FindLevel2Area("Area 11");

            // Add ATX100 #8 to CALDELIO GW 2
            var atx100_8 = new ATx100Device("ATx100 #8", panel);
            // ATx100 #8 and the devices on its ports all get Area 18.
            atx100_8.PopulateAllSingleDevicePorts();
            atx100_8.ConnectTo(caldelio_gateway_2.Loop);

            // Add Area to devices
            area = panel.FindLevel2Area("Area 18");
            atx100_8.Area = area;
            foreach (Port port in atx100_8.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 19");

            // i runs from 5 to 8. NTK100 #1 to #4 are created on the seventh gateway, so the names
            // do not repeat across gateways. For each port that GetOutputPortList returns, one
            // LEDOutputDevice is created, and it takes the same Area 19 as its module.
            for (int i = 5; i <= 8; i++)
            {
                // Add NTK100 #5 to #8 to CALDELIO GW 2
                var ntk100_5 = new NTK100Device(string.Format("NTK100 #{0}", i), panel);
                ntk100_5.ConnectTo(caldelio_gateway_2.Loop);
                ntk100_5.Area = area;

                // Add output device
                foreach (Port port in ntk100_5.GetOutputPortList())
                {
                    // Each output gets a generated name before it is connected to its port. All
                    // the outputs share the area value set before the outer loop.
                    var output = new LEDOutputDevice("Output", panel);
                    output.Name = panel.GenerateNewDeviceName(output);
                    output.ConnectTo(port);
                    output.Area = area;
                }
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 19");

            // i runs from 6 to 9, giving ND200 #6 to #9. The seventh gateway uses #1 to #4, so no
            // ND200 #5 is created anywhere in this method.
            for (int i = 6; i <= 9; i++)
            {
                // Add ND200 to CALDELIO GW 2
                var nd200_6 = new ND200Device(string.Format("ND200 #{0}", i), panel);
                nd200_6.ConnectTo(caldelio_gateway_2.Loop);
                nd200_6.Area = area;
            }

            // Add SE2x0 to CALDELIO GW 2
            var se2x0_2 = new SE2x0Device("SE2x0 Coupler #2", panel);
            se2x0_2.PopulateDefaultPorts();
            se2x0_2.ConnectTo(caldelio_gateway_2.Loop);

            // The smart key is attached to the coupler before the coupler's area is set, which is
            // the same order used for every coupler.
            var se2x0_2_smartKey = new SE2x0Smartkey("SE210", panel);
            se2x0_2_smartKey.ConnectTo(se2x0_2);
            se2x0_2.Area = panel.FindLevel2Area("Area 19");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 19");

            // Add SE3x0 #2 to CALDELIO GW 2
            var se3x0_2 = new SE3x0Device("SE3x0 Coupler #2", panel);
            // This coupler is connected without a PopulateDefaultPorts call. Its FirstPointPort,
            // SecondPointPort and RelayPort are then used directly for two points and an output,
            // all in Area 19.
            se3x0_2.ConnectTo(caldelio_gateway_2.Loop);

            var se3x0_2_smartKey = new SE3x0Smartkey("SE320", panel);
            se3x0_2_smartKey.ConnectTo(se3x0_2);
            se3x0_2.Area = area;

            // Add first point FP1
            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(se3x0_2.FirstPointPort);
            point.Area = area;

            // Add second point FP2
            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(se3x0_2.SecondPointPort);
            point.Area = area;

            // Add output
            var output_2 = new LEDOutputDevice("Output", panel);
            output_2.Name = panel.GenerateNewDeviceName(output_2);
            // The output goes on RelayPort here, while the SE3x0 on the seventh gateway takes its
            // output on CPointPort.
            output_2.ConnectTo(se3x0_2.RelayPort);
            output_2.Area = area;

            // Add NVK100 #3 to CALDELIO GW 2
            var nvk100_3 = new NVK100Device("NVK100 #3", panel);
            nvk100_3.PopulateDefaultPorts();
            nvk100_3.ConnectTo(caldelio_gateway_2.Loop);

            // The variable blockLock is reused for a new lock. The earlier lock was already passed
            // to ConnectTo, and nothing below reads it again.
            blockLock = new Blocklock("Blocklock", panel);
            blockLock.ConnectTo(nvk100_3);

            nvk100_3.Area = panel.FindLevel2Area("Area 20");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 18");
            // KD55-1 #5 to #8 get Area 18 for the module and for its port devices. ConnectTo comes
            // before PopulateAllSingleDevicePorts here, and the sweep follows the population as it
            // must.
            for (int i = 5; i <= 8; i++)
            {
                // Add KD55-1 to CALDELIO GW 2
                var kD55_1 = new KD551Device(string.Format("KD55-1 #{0}", i), panel);
                kD55_1.ConnectTo(caldelio_gateway_2.Loop);
                kD55_1.Area = area;
                kD55_1.PopulateAllSingleDevicePorts();
                foreach (Port port in kD55_1.GetPortsWithConnectedDevices())
                {
                    if (port is SingleDevicePort)
                    {
                        (port as SingleDevicePort).ConnectedDevice.Area = area;
                    }
                }
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 19");

            // NNK100 #4 and #5 get Area 19, but their ports are not populated. Each gets only an
            // IR270TExtendedPoint attached to the module object, and that point is given no area
            // in this method.
            for (int i = 4; i <= 5; i++)
            {
                // Add NNK100 #4 to #5 to CALDELIO GW 2
                var nnk100_5 = new NNK100Device(string.Format("NNK100 #{0}", i), panel);
                nnk100_5.ConnectTo(caldelio_gateway_2.Loop);
                nnk100_5.Area = area;

                var ir270T = new IR270TExtendedPoint("IR270T", panel);
                ir270T.ConnectTo(nnk100_5);
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 19");

            // DS935 numbering is split across gateways. #1 to #4 are on the seventh gateway, #5 to
            // #8 here, #9 to #58 on the fifth and #59 to #108 on the sixth, so no name repeats.
            for (int i = 5; i <= 8; i++)
            {
                // Add DS935 to CALDELIO GW 2
                var DS935_5 = new DS935Device(string.Format("DS935 #{0}", i), panel);
                DS935_5.ConnectTo(caldelio_gateway_2.Loop);
                DS935_5.Area = area;
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 19");

            // Only IR200 #21 and #22 are made here. The eighth gateway carries #1 to #20.
            for (int i = 21; i <= 22; i++)
            {
                // Add IR200 #21 to #22 to CALDELIO GW 2
                var ir200_20 = new IR200Device(string.Format("IR200 #{0}", i), panel);
                ir200_20.ConnectTo(caldelio_gateway_2.Loop);
                ir200_20.Area = area;
            }

            // UP370 #22 continues the numbering used elsewhere: #1 is on the seventh gateway and
            // #2 to #21 are on the eighth.
            var up370_22 = new UP370Device("UP370 #22", panel);
            up370_22.ConnectTo(caldelio_gateway_2.Loop);
            up370_22.Area = panel.FindLevel2Area("Area 19");

            var gm570_1 = new GM570Device("GM570 #1", panel);
            gm570_1.ConnectTo(caldelio_gateway_2.Loop);
            gm570_1.Area = panel.FindLevel2Area("Area 19");

            caldelio_gateway_2.GenerateAllDeviceIdentifiers();
            /////////////////////////////////////////////////////////////
            // *** Connect third CALDELIO GW to internal peripheral bus ***
            var caldelio_gateway_3 = new ZalnoNexDevice("CALDELIO GW 3", panel);
            caldelio_gateway_3.PopulateDefaultPorts();
            caldelio_gateway_3.SerialNumber = "0224750000000000";
            caldelio_gateway_3.ConnectTo(panel.InternalPeripheralBusPort);
            caldelio_gateway_3.Area = panel.FindLevel2Area("Area 11");

            // Add ATX100 #1 to CALDELIO GW 3
            var atx100_1 = new ATx100Device("ATx100 #1", panel);
            // ATx100 #1 itself gets Area 10, while the sweep below gives its port devices Area 22.
            atx100_1.PopulateAllSingleDevicePorts();
            atx100_1.ConnectTo(caldelio_gateway_3.Loop);
            atx100_1.Area = panel.FindLevel2Area("Area 10");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 22");
            foreach (Port port in atx100_1.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 22");

            // Add NKK100 #1 to #12 to CALDELIO GW 3
            for (int i = 1; i <= 12; i++)
            {
                // The module is connected before its ports are populated; the sweep still follows
                // the population.
                var nnk100_1 = new NKK100Device(string.Format("NKK100 #{0}", i), panel);
                nnk100_1.ConnectTo(caldelio_gateway_3.Loop);
                nnk100_1.PopulateAllSingleDevicePorts();
                // The module area is ceil(i / 4), and the decimal cast keeps the division from
                // truncating. For example, i = 1..4 gives Area 1, i = 5..8 gives Area 2 and i =
                // 9..12 gives Area 3; for i = 6, 6 / 4 = 1.5 rounds up to 2. The port devices all
                // get Area 22, set before the loop.
                nnk100_1.Area = panel.FindLevel2Area(string.Format("Area {0}", (int)Math.Ceiling((decimal)i / 4)));
                foreach (Port port in nnk100_1.GetPortsWithConnectedDevices())
                {
                    if (port is SingleDevicePort)
                    {
                        (port as SingleDevicePort).ConnectedDevice.Area = area;
                    }
                }
            }

            // Add ATX100 #2 to CALDELIO GW 3
            var atx100_2 = new ATx100Device("ATx100 #2", panel);
            atx100_2.PopulateAllSingleDevicePorts();
            atx100_2.ConnectTo(caldelio_gateway_3.Loop);
            atx100_2.Area = panel.FindLevel2Area("Area 10");
            // Add Area to devices
            area = panel.FindLevel2Area("Area 22");
            foreach (Port port in atx100_2.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // Identifiers for this gateway are generated only after the second ATx100 and all
            // twelve NKK100 modules are attached.
            caldelio_gateway_3.GenerateAllDeviceIdentifiers();

            /////////////////////////////////////////////////////////////
            // *** Connect four CALDELIO GW to internal peripheral bus ***
            var caldelio_gateway_4 = new ZalnoNexDevice("CALDELIO GW 4", panel);
            caldelio_gateway_4.PopulateDefaultPorts();
            caldelio_gateway_4.SerialNumber = "1224750000000001";
            caldelio_gateway_4.ConnectTo(panel.InternalPeripheralBusPort);
            caldelio_gateway_4.Area = panel.FindLevel2Area("Area 11");

            // Add ATX100 #3 to CALDELIO GW 4
            var atx100_3 = new ATx100Device("ATx100 #3", panel);
            // ATx100 #3 itself gets Area 14; the sweep gives its port devices Area 22.
            atx100_3.PopulateAllSingleDevicePorts();
            atx100_3.ConnectTo(caldelio_gateway_4.Loop);
            atx100_3.Area = panel.FindLevel2Area("Area 14");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 22");
            foreach (Port port in atx100_3.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 22");

            // Add NKK100 #13 to 24 to CALDELIO GW 4
            for (int i = 13; i <= 24; i++)
            {
                var nkk100_10 = new NKK100Device(string.Format("NKK100 #{0}", i), panel);
                nkk100_10.ConnectTo(caldelio_gateway_4.Loop);
                nkk100_10.PopulateAllSingleDevicePorts();
                // Same formula as on the third gateway, applied to i = 13..24. For example, i = 13
                // gives 13 / 4 = 3.25, which rounds up to Area 4. i = 13..16 gives Area 4, 17..20
                // gives Area 5, and 21..24 gives Area 6.
                nkk100_10.Area = panel.FindLevel2Area(string.Format("Area {0}", (int)Math.Ceiling((decimal)i / 4)));

                // Add Area to devices
                foreach (Port port in nkk100_10.GetPortsWithConnectedDevices())
                {
                    if (port is SingleDevicePort)
                    {
                        (port as SingleDevicePort).ConnectedDevice.Area = area;
                    }
                }
            }

            // Add ATX100 #3 to CALDELIO GW 4
            atx100_3 = new ATx100Device("ATx100 #3", panel);
            atx100_3.PopulateAllSingleDevicePorts();
            atx100_3.ConnectTo(caldelio_gateway_4.Loop);
            atx100_3.Area = panel.FindLevel2Area("Area 14");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 22");
            // This sweep reads the ports of the device created just above, because atx100_3 now
            // refers to that newer device.
            foreach (Port port in atx100_3.GetPortsWithConnectedDevices())
            {
                if (port is SingleDevicePort)
                {
                    (port as SingleDevicePort).ConnectedDevice.Area = area;
                }
            }

            caldelio_gateway_4.GenerateAllDeviceIdentifiers();

            /////////////////////////////////////////////////////////////
            // *** Connect five CALDELIO GW to internal peripheral bus ***
            // Just with 50 DS935 detectors on it
            var caldelio_gateway_5 = new ZalnoNexDevice("CALDELIO GW 5 - 50x DS935", panel);
            caldelio_gateway_5.PopulateDefaultPorts();
            caldelio_gateway_5.SerialNumber = "9224750000000009";
            caldelio_gateway_5.ConnectTo(panel.InternalPeripheralBusPort);
            caldelio_gateway_5.Area = panel.FindLevel2Area("Area 11");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 20");
            // i runs from 9 to 58, which is 50 detectors, matching the gateway name. All of them
            // share Area 20.
            for (int i = 9; i <= 58; i++)
            {
                // Add DS935 to CALDELIO GW
                var ds935 = new DS935Device(string.Format("DS935 #{0}", i), panel);
                ds935.ConnectTo(caldelio_gateway_5.Loop);
                ds935.Area = area;
            }
            caldelio_gateway_5.GenerateAllDeviceIdentifiers();

            /////////////////////////////////////////////////////////////
            // *** Connect sixth CALDELIO GW to internal peripheral bus ***
            // Just with 50 DS935 detectors on it
            var caldelio_gateway_6 = new ZalnoNexDevice("CALDELIO GW 6 - 50x DS935", panel);
            caldelio_gateway_6.PopulateDefaultPorts();
            caldelio_gateway_6.SerialNumber = "0324750000000001";
            caldelio_gateway_6.ConnectTo(panel.InternalPeripheralBusPort);
            caldelio_gateway_6.Area = panel.FindLevel2Area("Area 11");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 21");
            // i runs from 59 to 108, another 50 detectors, all in Area 21.
            for (int i = 59; i <= 108; i++)
            {
                // Add DS935 to CALDELIO GW
                var ds935 = new DS935Device(string.Format("DS935 #{0}", i), panel);
                ds935.ConnectTo(caldelio_gateway_6.Loop);
                ds935.Area = area;
            }
            caldelio_gateway_6.GenerateAllDeviceIdentifiers();

            /////////////////////////////////////////////////////////////
            // *** Connect seventh CALDELIO GW to internal peripheral bus ***
            var caldelio_gateway_7 = new ZalnoNexDevice("CALDELIO GW 7", panel);
            caldelio_gateway_7.PopulateDefaultPorts();
            caldelio_gateway_7.SerialNumber = "1324750000000002";
            caldelio_gateway_7.ConnectTo(panel.InternalPeripheralBusPort);
            caldelio_gateway_7.Area = panel.FindLevel2Area("Area 11");

            // Add ATX100 #5 - #7 to CALDELIO GW
            for (int i = 5; i <= 7; i++)
            {
                var atx100 = new ATx100Device(string.Format("ATx100 #{0}", i), panel);
                atx100.PopulateAllSingleDevicePorts();
                atx100.ConnectTo(caldelio_gateway_7.Loop);
                // The conditional gives ATx100 #5 Area 11, and #6 and #7 Area 15. The port devices
                // of all three get Area 22.
                atx100.Area = panel.FindLevel2Area(i == 5 ? "Area 11" : "Area 15");

                // Add Area to devices
                area = panel.FindLevel2Area("Area 22");
                foreach (Port port in atx100.GetPortsWithConnectedDevices())
                {
                    if (port is SingleDevicePort)
                    {
                        (port as SingleDevicePort).ConnectedDevice.Area = area;
                    }
                }
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 12");

            // NTK100 #1 to #4 and their LED outputs all share Area 12, as on the second gateway,
            // where the outputs take their module's area.
            for (int i = 1; i <= 4; i++)
            {
                // Add NTK100 #1 to #4 to CALDELIO GW 7
                var ntk100_5 = new NTK100Device(string.Format("NTK100 #{0}", i), panel);
                ntk100_5.ConnectTo(caldelio_gateway_7.Loop);
                ntk100_5.Area = area;

                // Add output device
                foreach (Port port in ntk100_5.GetOutputPortList())
                {
                    var output = new LEDOutputDevice("Output", panel);
                    output.Name = panel.GenerateNewDeviceName(output);
                    output.ConnectTo(port);
                    output.Area = area;
                }
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 12");

            // ND200 #1 to #4 get Area 12.
            for (int i = 1; i <= 4; i++)
            {
                // Add ND200 to CALDELIO GW 7
                var nd200 = new ND200Device(string.Format("ND200 #{0}", i), panel);
                nd200.ConnectTo(caldelio_gateway_7.Loop);
                nd200.Area = area;
            }

            // Add SE2x0 to CALDELIO GW 7
            area = panel.FindLevel2Area("Area 13");
            // This coupler and its two points all get Area 13. Both points are named through
            // GenerateNewDeviceName before they are connected.
            var se2x0 = new SE2x0Device("SE2x0 Coupler #1", panel);
            se2x0.ConnectTo(caldelio_gateway_7.Loop);

            var se2x0_smartKey = new SE2x0Smartkey("SE210", panel);
            se2x0_smartKey.ConnectTo(se2x0);
            se2x0.Area = area;

            // Add first point FP1
            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(se2x0.FirstPointPort);
            point.Area = area;

            // Add second point FP2
            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(se2x0.SecondPointPort);
            point.Area = area;

            // Add SE3x0 #1 to CALDELIO GW 7
            area = panel.FindLevel2Area("Area 13");
            // SE3x0 Coupler #1 is attached without PopulateDefaultPorts, like SE3x0 Coupler #2 on
            // the second gateway. Its two points and its output share Area 13.
            var se3x0 = new SE3x0Device("SE3x0 Coupler #1", panel);
            se3x0.ConnectTo(caldelio_gateway_7.Loop);

            var se3x0_smartKey = new SE3x0Smartkey("SE320", panel);
            se3x0_smartKey.ConnectTo(se3x0);
            se3x0.Area = area;

            // Add first point FP1
            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(se3x0.FirstPointPort);
            point.Area = area;

            // Add second point FP2
            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(se3x0.SecondPointPort);
            point.Area = area;

            // Add output
            output_2 = new LEDOutputDevice("Output", panel);
            output_2.Name = panel.GenerateNewDeviceName(output_2);
            // The output here uses CPointPort rather than the RelayPort used by the coupler on the
            // second gateway.
            output_2.ConnectTo(se3x0.CPointPort);
            output_2.Area = area;

            // Add NVK100 #1 to CALDELIO GW 7
            area = panel.FindLevel2Area("Area 12");
            // NVK100 #1, its Blocklock and the four points below all use Area 12, read once just
            // above.
            var nvk100_1 = new NVK100Device("NVK100 #1", panel);
            nvk100_1.PopulateDefaultPorts();
            nvk100_1.ConnectTo(caldelio_gateway_7.Loop);

            blockLock = new Blocklock("Blocklock", panel);
            blockLock.ConnectTo(nvk100_1);

            nvk100_1.Area = area;

            // add points to the second, third, fourth and coded arming point ports
            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(nvk100_1.SecondPointPort);
            point.Area = area;


            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(nvk100_1.ThirdPointPort);
            point.Area = area;

            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(nvk100_1.FourthPointPort);
            point.Area = area;

            point = new PointDevice("Point", panel);
            point.Name = panel.GenerateNewDeviceName(point);
            point.ConnectTo(nvk100_1.CodedArmingPointPort);
            point.Area = area;

            // Add KD55-1 to CALDELIO GW 7
            for (int i = 1; i <= 4; i++)
            {
                var kD55_1 = new KD551Device(string.Format("KD55-1 #{0}", i), panel);
                kD55_1.ConnectTo(caldelio_gateway_7.Loop);
                // Each KD55-1 module gets Area 12, while the sweep gives its port devices Area 22.
                // The area variable is set again in every iteration, but always to the same value.
                kD55_1.Area = panel.FindLevel2Area("Area 12");
                kD55_1.PopulateAllSingleDevicePorts();

                // Add Area to devices
                area = panel.FindLevel2Area("Area 22");
                foreach (Port port in kD55_1.GetPortsWithConnectedDevices())
                {
                    if (port is SingleDevicePort)
                    {
                        (port as SingleDevicePort).ConnectedDevice.Area = area;
                    }
                }
            }

            // Add NNK100 #1 to #2 to CALDELIO GW 7
            area = panel.FindLevel2Area("Area 13");

            for (int i = 1; i <= 2; i++)
            {
                // Unlike NNK100 #4 and #5 on the second gateway, these two get populated
                // single-device ports, and their port devices share the module's Area 13. No
                // extended point is attached.
                var nnk100_5 = new NNK100Device(string.Format("NNK100 #{0}", i), panel);
                nnk100_5.ConnectTo(caldelio_gateway_7.Loop);
                nnk100_5.Area = area;

                nnk100_5.PopulateAllSingleDevicePorts();

                // Add Area to devices
                foreach (Port port in nnk100_5.GetPortsWithConnectedDevices())
                {
                    if (port is SingleDevicePort)
                    {
                        (port as SingleDevicePort).ConnectedDevice.Area = area;
                    }
                }
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 13");

            for (int i = 1; i <= 4; i++)
            {
                // Add DS935 to CALDELIO GW 7
                var DS935_5 = new DS935Device(string.Format("DS935 #{0}", i), panel);
                DS935_5.ConnectTo(caldelio_gateway_7.Loop);
                DS935_5.Area = area;
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 13");

            for (int i = 1; i <= 2; i++)
            {
                // Add DS840 #1 - 2 to CALDELIO GW 7
                var ds840 = new DS840Device(string.Format("DS840 #{0}", i), panel);
                // DS840 #1 and #2 get Area 13, like the other detectors on this gateway.
                ds840.ConnectTo(caldelio_gateway_7.Loop);
                ds840.Area = area;
            }

            // UP370 #1 looks up Area 13 directly instead of using the area variable, which holds
            // the same area at this point.
            var up370_1 = new UP370Device("UP370 #1", panel);
            up370_1.ConnectTo(caldelio_gateway_7.Loop);
            up370_1.Area = panel.FindLevel2Area("Area 13");

            caldelio_gateway_7.GenerateAllDeviceIdentifiers();
            /////////////////////////////////////////////////////////////
            // *** Connect 8th CALDELIO GW to internal peripheral bus ***
            var caldelio_gateway_8 = new ZalnoNexDevice("CALDELIO GW 8", panel);
            caldelio_gateway_8.PopulateDefaultPorts();
            caldelio_gateway_8.SerialNumber = "2324750000000003";
            caldelio_gateway_8.ConnectTo(panel.InternalPeripheralBusPort);
            caldelio_gateway_8.Area = panel.FindLevel2Area("Area 11");

            // Add Area to devices
            area = panel.FindLevel2Area("Area 9");

            // IR200 #1 to #20, which is 20 devices, all get Area 9.
            for (int i = 1; i <= 20; i++)
            {
                // Add IR200
                var ir200 = new IR200Device(string.Format("IR200 #{0}", i), panel);
                ir200.ConnectTo(caldelio_gateway_8.Loop);
                ir200.Area = area;
            }

            // Add Area
            area = panel.FindLevel2Area("Area 7");

            // i runs from 2 to 21, which is 20 UP370 devices, all in Area 7.
            for (int i = 2; i <= 21; i++)
            {
                // Add UP370
                var up370 = new UP370Device(string.Format("UP370 #{0}", i), panel);
                up370.ConnectTo(caldelio_gateway_8.Loop);
                up370.Area = area;
            }

            // Add Area to devices
            area = panel.FindLevel2Area("Area 8");

            // IR270 #1 to #18, which is 18 devices, all get Area 8.
            for (int i = 1; i <= 18; i++)
            {
                // Add devices
                var ir270 = new IR270Device(string.Format("IR270 #{0}", i), panel);
                ir270.ConnectTo(caldelio_gateway_8.Loop);
                ir270.Area = area;
            }

            // This runs after all 58 devices on this loop are attached: 20 IR200, 20 UP370 and 18
            // IR270.
            caldelio_gateway_8.GenerateAllDeviceIdentifiers();

            // This runs last, after all areas have been created. It adds the installer control
            // center chosen at the start to the scope of each Level2Area that panel.AreaList
            // reports.
            foreach (Level2Area a in panel.AreaList)
            {
                a.AddToControlCenterScope(panel.InstallerControlCenter);
            }
        }
    }
}
