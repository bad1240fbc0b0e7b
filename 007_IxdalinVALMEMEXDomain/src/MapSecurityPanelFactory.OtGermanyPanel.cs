/*
 * Fills a MapSecurityPanel with one fixed configuration: serial numbers, the panel IP address, an
 * installer control center, four Level2Area instances and three ZalnoNexDevice gateways on the
 * panel's internal peripheral bus port. Each gateway has its default ports populated and is
 * connected to the bus. Devices are then attached to its stub or loop and given areas, and
 * GenerateAllDeviceIdentifiers is called last.
 */
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public sealed partial class MapSecurityPanelFactory
    {
        private static void LoadOtGermany( MapSecurityPanel panel )
        {
            panel.SerialNumber = "1136232742992427";
            panel.PanelIpAddress = "192.168.0.29";
            // Takes the first connected control center, so that list needs at least one entry; the
            // as cast gives null if that entry is not a SystemKeypadDevice.
            panel.InstallerControlCenter = panel.GetConnectedControlCenterList()[ 0 ] as SystemKeypadDevice;

            // Not kept in a local, so no device below is assigned to this area.
            new Level2Area( "Bereich für SE110", panel );
            Level2Area securityLevel1Area1 = new Level2Area( "Bereich für SE310", panel );
            Level2Area securityLevel1Area2 = new Level2Area( "Bereich für NVK (3)", panel );
            Level2Area securityLevel1Area3 = new Level2Area( "Bereich für NVK (6)", panel );

            // Runs after all four areas are created; an area added to AreaList later would not get
            // this scope.
            foreach ( Level2Area currentArea in panel.AreaList )
            {
                currentArea.AddToControlCenterScope( panel.InstallerControlCenter );
            }

            // Each index 0 needs the matching connected list to hold at least one entry.
            panel.GetConnectedDEModuleList()[ 0 ].SerialNumber = "6013000000000000";
            panel.GetConnectedPowerSupplyList()[ 0 ].SerialNumber = "4331370002904422";
            panel.GetConnectedControlCenterList()[ 0 ].SerialNumber = "8157358722453426";

            // Create first ZalnoNex
            ZalnoNexDevice zalnonex1 = new ZalnoNexDevice( "[CALDELIO GW 1]", panel );
            zalnonex1.PopulateDefaultPorts();
            zalnonex1.ConnectTo( panel.InternalPeripheralBusPort );
            zalnonex1.SerialNumber = "8632651018011002";
            zalnonex1.ChangeToStubTopology( 0 );
            zalnonex1.Area = panel.ControlPanelArea;
            // Attaches 64 IR270 devices to the first stub. Counter values 1 to 5 go to the NVK (3)
            // area and 6 to 10 go to the NVK (6) area, so IR270 (7) lands in securityLevel1Area3.
            // Values 11 to 64 get no area here.
            for ( int bdIdHasher = 1; bdIdHasher <= 64; bdIdHasher++ )
            {
                IR270Device storeBDID = new IR270Device( string.Format( "IR270 ({0})", bdIdHasher ), panel );
                storeBDID.ConnectTo( zalnonex1.FirstStub );
                if ( bdIdHasher <= 5 )
                {
                    storeBDID.Area = securityLevel1Area2;
                }
                else if ( bdIdHasher <= 10 )
                {
                    storeBDID.Area = securityLevel1Area3;
                }
            }

            // Called only after all 64 devices are connected to this gateway.
            zalnonex1.GenerateAllDeviceIdentifiers();


            ////Create second ZalnoNex
            ZalnoNexDevice zalnonex2 = new ZalnoNexDevice( "[CALDELIO GW 2]", panel );
            zalnonex2.PopulateDefaultPorts();
            zalnonex2.ConnectTo( panel.InternalPeripheralBusPort );
            zalnonex2.SerialNumber = "1441686119155002";

            SE1x0Device se110Level1Device1 = new SE1x0Device( "SE110 (1)", panel );
            se110Level1Device1.ConnectTo( zalnonex2.Loop );
            se110Level1Device1.ConnectDeviceContainer( new SE1x0Smartkey( "SE110 (1)", panel ) );
            se110Level1Device1.Area = panel.ControlPanelArea;

            SE3x0Device se310Level1Device2 = new SE3x0Device( "SE310 (2)", panel );
            se310Level1Device2.ConnectTo( zalnonex2.Loop );
            se310Level1Device2.ConnectDeviceContainer( new SE3x0Smartkey( "SE310 (2)", panel ) );
            se310Level1Device2.Area = securityLevel1Area1;

            NVK100Device nvk1 = new NVK100Device( "NVK100 (3)", panel );
            nvk1.ConnectTo( zalnonex2.Loop );
            nvk1.Area = securityLevel1Area2;
            new Blocklock( "Blocklock NVK(3)", panel ).ConnectTo( nvk1 );

            KD55Device kd55Level1Device4 = new KD55Device( "KD55 (4)", panel );
            kd55Level1Device4.ConnectTo( zalnonex2.Loop );
            kd55Level1Device4.PopulateAllSingleDevicePorts();
            kd55Level1Device4.Area = securityLevel1Area2;

            // Must follow the Area assignment above: each device on a KD55 port that has no area
            // takes the KD55 area, securityLevel1Area2, while a device that already has an area
            // keeps it.
            foreach ( SingleDevicePort port in kd55Level1Device4.GetSingleDevicePortsWithConnectedDevices() )
            {
                if ( port.ConnectedDevice.Area == null )
                {
                    port.ConnectedDevice.Area = kd55Level1Device4.Area;
                }
            }

            ND100Device nd100Level1Device5 = new ND100Device( "ND100 (5)", panel );
            nd100Level1Device5.ConnectTo( zalnonex2.Loop );
            nd100Level1Device5.Area = securityLevel1Area3;

            NVK100Device nvk2 = new NVK100Device( "NVK100 (6)", panel );
            nvk2.ConnectTo( zalnonex2.Loop );
            nvk2.Area = securityLevel1Area3;
            new Blocklock( "Blocklock NVK (6)", panel ).ConnectTo( nvk2 );

            // No area is assigned to this device here.
            NNK100Device nnk100 = new NNK100Device( "NNK100 (7)", panel );
            nnk100.ConnectTo( zalnonex2.Loop );

            zalnonex2.GenerateAllDeviceIdentifiers();


            // Create third ZalnoNex
            ZalnoNexDevice zalnonex3 = new ZalnoNexDevice( "[CALDELIO GW 3]", panel );
            zalnonex3.PopulateDefaultPorts();
            zalnonex3.ConnectTo( panel.InternalPeripheralBusPort );
            zalnonex3.SerialNumber = "2441686119155003";
            zalnonex3.ChangeToStubTopology( 0 );
            zalnonex3.Area = panel.ControlPanelArea;

            // Connected to the stub with no area and no Blocklock, unlike the two NVK100 devices
            // on the second gateway.
            NVK100Device izUEZNvk = new NVK100Device( "NVK100 (3-1)", panel );
            izUEZNvk.ConnectTo( zalnonex3.FirstStub );

            NKK100Device nkk100 = new NKK100Device( "NKK100 (3-2)", panel );
            nkk100.ConnectTo( zalnonex3.FirstStub );

            // The three points hang off NKK100 ports PL1, PL3 and PL8 rather than off the stub.
            PointDevice point1 = new PointDevice( "NKK Point 1", panel );
            point1.ConnectTo( nkk100.PL1Port );

            PointDevice point2 = new PointDevice( "NKK Point 2", panel );
            point2.ConnectTo( nkk100.PL3Port );

            PointDevice point3 = new PointDevice( "NKK Point 3", panel );
            point3.ConnectTo( nkk100.PL8Port );

            // Runs after the points are connected to the NKK100.
            zalnonex3.GenerateAllDeviceIdentifiers();
        }
    }
}
