namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting or reordering them
    /// changes the number of every later member.
    /// </summary>
    public enum ContainedDeviceTypes
    {
        NotContainedDevice,
        Intrusion,
        Tamper,
        FirstOutput,
        SecondOutput,
        ThirdOutput,
        BoltContact,
        BlocklockPoint,
        BSMagnet,
        LockStatus,
        AreaStatus,
        CPOINT,
        ArmingDevice,
        BlockingElement,
        UserUnit,
        MainPowerFailure,
        BatteryPowerFailure,

        // Names that lines written for other versions compare against; no value of this version has them.
        AlarmRelay = -1,
        Beacon = -2,
        FaultRelay = -3,
        SirenDriver = -4,
        None = NotContainedDevice
    }
}
