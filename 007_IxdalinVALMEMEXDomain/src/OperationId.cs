namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Panel operation ids of the status and remote service categories, for OperationIdAttribute.
    /// They lie in the ranges the other categories leave free, in the order of their properties.
    /// </summary>
    internal static class OperationId
    {
        public const int MayViewPanelVersion = 44;
        public const int MayViewPanelHistory = 45;
        public const int MayPrintPanelHistory = 46;
        public const int MayViewAlarmMemory = 47;
        public const int MayViewAlarmCount = 48;
        public const int MayViewPanelStatus = 49;
        public const int MayViewAreaStatus = 50;
        public const int MayViewDeviceStatus = 51;
        public const int MayViewDuressAndHoldupAlarms = 52;
        public const int MayAuthorizeManufactureUser = 107;
        public const int MayAuthorizeVALMEMEXUser = 108;
    }
}
