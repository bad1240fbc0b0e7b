namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// LogicalStatesTypes
    /// </summary>
    public enum LogicalStatesTypes
    {
        /// <summary>
        /// None is 0, so a field that was never set reads as None rather than Normal.
        /// </summary>
        None = 0,
        InSystemTrouble = 1,
        InitializationSystemTrouble = 2,
        Normal = 3,
        Active = 4,
        Trouble = 5,
        Tamper = 6,
        Missing = 7,
        AntimaskIntrusionTrouble = 8,
        OpticalTrouble = 9,
        ThermalTrouble = 10,
        ChemicalTrouble = 11,
        ActiveOptical = 12,
        ActiveThermal = 13,
        ActiveChemical = 14,

        // Names that lines written for other versions compare against; no value of this version has them.
        DrillButton = -1
    }
}
