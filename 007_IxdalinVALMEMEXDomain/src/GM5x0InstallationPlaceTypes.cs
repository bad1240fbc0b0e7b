namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Custom is 0 and is the default; the other values are fixed explicitly to the listed
    /// installation places.
    /// </summary>
    public enum GM5x0InstallationPlaceTypes
    {
        Custom = 0,
        Steel1point5m = 1, // 1.5 m Hohlstahl
        Steel2m = 2, // 2 m Hohlstahl
        ConcreteSteel2point5m = 3, // 2.5 m Betonstahl
        ConcreteSteel4m = 4, // 4 m Betonstahl
        SytheticArmor1point5m = 5, // 1.5 m synthetische Panzerung
        SytheticArmor2m = 6 // 2 m synthetische Panzerung 
    }
}
