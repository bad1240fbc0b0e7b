/*
 * Builds a panel with a gateway whose loop holds a DS840 and then an IR250. It maps the gateway to
 * its configuration and serializes that configuration as XML. Both conversions go through
 * ZalnoNexConfigConverter: first the XML is turned into the binary file, then the binary is turned
 * back into XML. The test checks that the two devices keep loop addresses 1 and 2 in connection
 * order, and that mapping the result back into a new gateway gives the same device types in the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixdalin.Utilities.XML;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Xunit;
using GatewayConfig = Ixdalin.VALMEMEX.ZalnoNexConfig.ZalnoNex;

namespace Ixdalin.VALMEMEX.Tests.Config
{
    /// <summary>
    /// The gateway configuration the config writer makes for the devices on a gateway's loop,
    /// through the gateway's configuration library (003) to its binary form and back.
    /// </summary>
    public class GatewayConfigTests
    {
        [Fact]
        public void LoopDevicesGoThroughTheBinaryFormAndBackIntoAGateway()
        {
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Site A");
            ValmemexSession.CurrentPanel = panel;
            // The gateway sits on the panel's internal peripheral bus, and the loop devices hang
            // off its Loop port.
            ZalnoNexDevice gateway = new ZalnoNexDevice("Gateway", panel);
            gateway.ConnectTo(panel.InternalPeripheralBusPort);
            // The order in which the devices are connected decides their addresses: Hall gets
            // address 1 and Door gets address 2.
            new DS840Device("Hall", panel).ConnectTo(gateway.Loop);
            new IR250Device("Door", panel).ConnectTo(gateway.Loop);

            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // The binary is read later as Gateway_Config-1.bin from the same folder, so this test
            // relies on the conversion writing it beside the XML with the same base name.
            string xmlFile = Path.Combine(folder, "Gateway_Config-1.xml");
            XmlUtility.Serialize(ZalnoNexMapper.CreateConfig(gateway, panel), xmlFile);

            // The library is installed beside the program under the name the converter loads.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(baseDirectory, "CALDELIODllS"));
            // The copy overwrites any existing file, so a second run on the same output folder
            // does not fail on an existing DLL. The copy is not removed after the test.
            File.Copy(Path.Combine(baseDirectory, "ZalnoNex.dll"), Path.Combine(baseDirectory, "CALDELIODllS", "ZalnoNex.Config_1.4.0.dll"), true);
            ZalnoNexConfigConverter.LoadCaldelioDllDynamically(LSNGWFirmwareVersionTypes.GW_1_4_0, true);
            ZalnoNexConfigConverter.ConvertToBin(xmlFile);
            // The library is loaded again before the conversion back, this time with the second
            // argument set to false.
            ZalnoNexConfigConverter.LoadCaldelioDllDynamically(LSNGWFirmwareVersionTypes.GW_1_4_0, false);
            string backFile = Path.Combine(folder, "back.xml");
            ZalnoNexConfigConverter.ConvertToXml(Path.Combine(folder, "Gateway_Config-1.bin"), backFile);

            GatewayConfig config = (GatewayConfig)XmlUtility.Deserialize(typeof(GatewayConfig), backFile);
            List<object> devices = ((PhysicalLayerBusModeClassic)config.physicalLayer.Item).Items;
            // The devices come back in loop order, so both the index and the address are checked.
            Assert.Equal(1u, ((PhysicalLayerDS840)devices[0]).deviceAddress);
            Assert.Equal(2u, ((PhysicalLayerIR250)devices[1]).deviceAddress);

            ZalnoNexDevice received = new ZalnoNexDevice("Received", panel);
            received.ConnectTo(panel.InternalPeripheralBusPort);
            // CreateDevice fills the gateway's loop in the order of the configuration's device
            // items.
            ZalnoNexMapper.CreateDevice(config, received, new List<Device>());
            Assert.IsType<DS840Device>(received.Loop.ConnectedDeviceList[0]);
            Assert.IsType<IR250Device>(received.Loop.ConnectedDeviceList[1]);
            // Only the temp folder is deleted; the CALDELIODllS folder beside the program remains.
            Directory.Delete(folder, true);
        }
    }
}
