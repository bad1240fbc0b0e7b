namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Type of a panel user, in the order PanelUserOptions lists them (blocklock, human, system), then the rest.
    /// ActivatePanelOutputs and DisarmArmNoDelay are authorities that combine: a blocklock's user is made as
    /// None | ActivatePanelOutputs | DisarmArmNoDelay (CaldelioArmingUnit), which is the MasterKey type.
    /// </summary>
    public enum UserTypes
    {
        MasterKey = ActivatePanelOutputs | DisarmArmNoDelay,
        CardKey = 1,
        KeypadCode,
        CardPlusCode,
        CardOrCode,
        RemoteKey,
        OnVifUser,
        AmplifiedDuress,
        SmartCardKey,
        OnVifUser6,
        OnVifUser7,
        IntelliKey,
        IxdalinEmployeeKey,
        Unused,
        None = 0,
        User = 14,
        Duress,
        DuressArmOnly,
        DuressStay,
        Installer,
        NonDefaultInstaller,
        OneTimeInstaller,
        TemporaryInstaller,
        IxdalinInstaller,
        OneTimeUser,
        TemporaryUser,
        Service,
        ServiceUser,
        ServiceTechnician,
        ProductionTester,
        TechUser,
        AccessOnlyUser,
        BlockUser,
        GuardTour,
        UserWithAccessAndGuardTour,
        EmergencyMedicalUser,
        ActivatePanelOutputs = 0x100,
        DisarmArmNoDelay = 0x200,
        DeDoorUser = 35,
        DeDoorOneTimeUser,
        DeDoorTemporaryUser,
        DeOpenUser,
        DeOpenOneTimeUser,
        DeOpenTemporaryUser,
        DeTimerUser,
        DeTimerOneTimeUser,
        DeTimerTemporaryUser,
        UT_INSTALLER,
        UT_REMOTE_SERVICE,
        UT_SYS_MANAGER
    }
}
