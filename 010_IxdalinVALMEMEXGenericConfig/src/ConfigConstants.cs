using System.Collections.Generic;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
	/// <summary>
	/// Fixed names, device IDs and SIIDs of the panel's onboard switches, jumpers, LEDs, buses and
	/// modules.
	/// </summary>
	public static class ConfigConstants
	{
        public const string InstallerSwitchName = "Standby/Installer Switch";
        public const string InstallerSwitchDeviceID = "0x010001";

        public const string BootJumperName = "Onboard Boot Jumper";
        public const string BootJumperDeviceID = "0x010003";

        public const string ConsoleJumperName = "Onboard Console Jumper";
        public const string ConsoleJumperDeviceID = "0x010004";

        public const string GreenLedName = "Onboard Green LED";
        public const string GreenLedDeviceID = "0x020028";

        public const string AmberLedName = "Onboard Amber LED";
        public const string AmberLedDeviceID = "0x020029";

        public const string RedLedName = "Onboard Red LED";
        public const string RedLedDeviceID = "0x02002A";

        public const string PeripheralBusADeviceID = "0x160001";
        public const string PeripheralBusBDeviceID = "0x160002";

        /// <summary>
        /// Unlike the other device IDs, this one is a plain "0", not a hex string.
        /// </summary>
        public const string SerialDdifDeviceID = "0";

        public const string OnboardDeviceID = "0x150000";


        public static DeviceSIID InstallerSwitchSIID = new DeviceSIID("0.0.Point.00001.007");
        
        public static DeviceSIID BootJumperSIID = new DeviceSIID("0.0.Point.00001.009");

        public static DeviceSIID ConsoleJumperSIID = new DeviceSIID("0.0.Point.00001.010");

        public static DeviceSIID GreenLedSIID = new DeviceSIID("0.0.Output.00001.048");

        public static DeviceSIID AmberLedSIID = new DeviceSIID("0.0.Output.00001.049");

        public static DeviceSIID RedLedSIID = new DeviceSIID("0.0.Output.00001.050");
        
        public static DeviceSIID PeripheralBusASIID = new DeviceSIID("0.0.PeripheralBus.021001.004");
        
        public static DeviceSIID PeripheralBusBSIID = new DeviceSIID("0.0.PeripheralBus.021001.006");
        
        public static DeviceSIID SerialDdifSIID = new DeviceSIID("0.0.Module.00001.007");

        public static DeviceSIID OnboardSIID = new DeviceSIID("0.0.Module.21001.002");

        /// <summary>
        /// Holds the same static instances as the fields above, so replacing a field after startup
        /// does not update this list.
        /// </summary>
        public static List<DeviceSIID> SIIDList = new List<DeviceSIID>
	        {
                InstallerSwitchSIID,
                BootJumperSIID,
                ConsoleJumperSIID,
                GreenLedSIID,
                AmberLedSIID,
                RedLedSIID,
                PeripheralBusASIID,
                PeripheralBusBSIID,
                SerialDdifSIID,
                OnboardSIID
            };
    }
}
