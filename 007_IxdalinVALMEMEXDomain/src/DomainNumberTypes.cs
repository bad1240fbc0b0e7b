namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Keypad volume levels (0 to 7) that the panel upgrade raises.
    /// </summary>
    public enum KeypadVolumeTypes
    {
        Loud = 6,
        Loudest = 7
    }

    /// <summary>
    /// Device type identifiers of the SIID for devices on a gateway.
    /// </summary>
    public enum DeviceTypeIdentifierTypes
    {
        CALDELIOLoop = 5,
        ZalnoNex = 0x12,
        CALDELIOArmingDevice = 0x13,
        LSNIPMStandArmingDevice = 0x14
    }

    /// <summary>
    /// The first device number that gets a CALDELIO device identifier.
    /// </summary>
    public enum ReportingNumberTypes
    {
        StartCALDELIOAddress = 1
    }

    /// <summary>
    /// Static positions of the DE module outputs that drive controlled devices (Output1 to Output7).
    /// </summary>
    public enum DEModuleControlledDevice
    {
        CardReader = DEModuleDevice.Output1StaticPosition,
        ELR = DEModuleDevice.Output1StaticPosition + 6
    }

    /// <summary>
    /// Frequencies of other schedule versions; Immediately is no frequency of this version's
    /// scheduled actions, so no action has it.
    /// </summary>
    public static class FrequencyTypes
    {
        public const ScheduleFrequencyTypes Immediately = (ScheduleFrequencyTypes)(-1);
    }

    /// <summary>
    /// Access profile levels of other versions; AllOperations is no level of this version (levels
    /// run from 4 to 998).
    /// </summary>
    public enum SmartkeyAccessOperation
    {
        AllOperations = -1
    }

    /// <summary>
    /// Device type identifiers of other versions that carry point ids; no device of this version
    /// has the panel expansion card's.
    /// </summary>
    public enum DeviceTypesWithPointID
    {
        PANELEXPC = -1
    }
}
