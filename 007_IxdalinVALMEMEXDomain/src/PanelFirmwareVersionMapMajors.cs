namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// The minor number of a panel firmware version string, e.g. 3 in "1.3.9570".
    /// </summary>
    public enum PanelFirmwareVersionMapMajors
    {
        MAP1_2 = 2,
        MAP1_3 = 3,
        MAP1_4 = 4
    }
}
