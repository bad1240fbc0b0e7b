// Enumerations of the gateway configuration schema that the generated classes name (same xsd style).
using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerBooleanYesNoType
{
    no,
    yes,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerBooleanOnOffType
{
    off,
    on,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum LogicalLayerBooleanYesNoType
{
    no,
    yes,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum LogicalLayerBlocklockType
{
    blocklock,
    blockingUnit,
    smartkeySE50Glt,
    smartkeySE100Glt,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum LogicalLayerOutActivation
{
    none,
    shortTime,
    steady,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerTimeCoding
{
    none,
    durationOnOff,
    threeSeconds,
    tenSeconds,
    twentySeconds,
    thirtySeconds,
    fortyFiveSeconds,
    sixtySeconds,
    ninetySeconds,
    twoMinutes,
    threeMinutes,
    fiveMinutes,
    sevenMinutes,
    tenMinutes,
    fifteenMinutes,
    twentyMinutes,
    thirtyMinutes,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerBlockingElementActivation
{
    faultDoorTypeE43,
    faultDoorTypeE44,
    noFaultDoor,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerHardwareConfiguration
{
    onlyKeypad,
    onlyReader,
    readerAndKeypad,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerKeyRegistrationPoint
{
    left,
    right,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerPasscodeLength
{
    [XmlEnumAttribute("4")]
    Item4,
    [XmlEnumAttribute("6")]
    Item6,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerLedColourType
{
    none,
    red,
    green,
    yellow,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerRemoteAlarmIndicator
{
    none,
    steady,
    blinking,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerFireHighMediumLowSensitivity
{
    high,
    medium,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerDS840Sensitivity
{
    high,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerDS935Sensitivity
{
    high,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerEV435Sensitivity
{
    high10meter,
    high16meter,
    low10meter,
    low16meter,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerEV435AntimaskSensitivity
{
    high,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerEMIL120InputPL1
{
    intrusionEOL,
    contactLine,
    dualEOL,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerEMIL120InputPL2
{
    intrusionEOL,
    contactLine,
    dualEOL,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerEMIL120InputPL3
{
    intrusionEOL,
    contactLine,
    dualEOL,
    codedArmingDeviceLine,
    blocklockLine,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerEMIL120InputPL4
{
    intrusionEOL,
    contactLine,
    dualEOL,
    codedArmingDeviceLine,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerEMIL120InputPL5
{
    intrusionEOL,
    contactLine,
    dualEOL,
    glassBreakDetectorLine,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerEMIL120InputPL6
{
    intrusionEOL,
    contactLine,
    dualEOL,
    glassBreakDetectorLine,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerFAPOC500Sensitivity
{
    conferenceHall,
    edpRoom,
    garage,
    highStorageWarehouse,
    kitchenCasino,
    officeAfterHour,
    officeDayMode,
    officeSmoker,
    school,
    theater,
    warehouse,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerFAPOT420Sensitivity
{
    conferenceHall,
    edpRoom,
    fixedTempHeatOnly,
    garage,
    highStorageWarehouse,
    kitchenCasino,
    officeAfterHour,
    officeDayMode,
    officeSmoker,
    opticalOnly,
    productionLocation,
    rateOfRiseOnly,
    school,
    theater,
    warehouse,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerFAPOTC420Sensitivity
{
    conferenceHall,
    edpRoom,
    garage,
    highStorageWarehouse,
    kitchenCasino,
    officeAfterHour,
    officeDayMode,
    officeSmoker,
    productionLocation,
    school,
    theater,
    warehouse,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerMAGO400Sensitivity
{
    high,
    low,
    medium,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerMAGOC410Sensitivity
{
    conferenceHall,
    edpRoom,
    garage,
    highStorageWarehouse,
    kitchenCasino,
    officeAfterHour,
    officeDayMode,
    officeSmoker,
    productionLocation,
    school,
    theater,
    warehouse,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerMAGOT400Sensitivity
{
    conferenceHall,
    edpRoom,
    fixedTempHeatOnly,
    garage,
    highStorageWarehouse,
    kitchenCasino,
    officeAfterHour,
    officeDayMode,
    officeSmoker,
    opticalOnly,
    productionLocation,
    rateOfRiseOnly,
    school,
    theater,
    warehouse,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerMAGOTC410Sensitivity
{
    conferenceHall,
    edpRoom,
    fixedTempHeatOnly,
    garage,
    highStorageWarehouse,
    kitchenCasino,
    officeAfterHour,
    officeDayMode,
    officeSmoker,
    opticalOnly,
    productionLocation,
    rateOfRiseOnly,
    school,
    theater,
    warehouse,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerMAGT400Sensitivity
{
    temperatureRangeA1,
    temperatureRangeA1R,
    temperatureRangeA2R,
    temperatureRangeA2S,
    temperatureRangeBR,
    temperatureRangeBS,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerFLM420IoInputMode
{
    [XmlEnumAttribute("3k9_Open")]
    Item3k9_Open,
    [XmlEnumAttribute("3k9_Short")]
    Item3k9_Short,
    Open_Short,
    Short_Open,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerFLM420RHVInputMode
{
    Open_Short,
    Short_Open,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerFLM420NACProtocol
{
    none,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerGM570Sensitivity
{
    standard100percent,
    veryLow12percent,
    low25percent,
    medium50percent,
    high150percent,
    veryHigh300percent,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerGM570RemoteSensitivity
{
    minimum,
    reduced12percent,
    reduced25percent,
    reduced50percent,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerGM570UpIntegration
{
    standard,
    fast,
    slow,
    verySlow,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerGM570DownIntegration
{
    standard,
    fast,
    slow,
    verySlow,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerGM570ReactionTime
{
    [XmlEnumAttribute("30sec")]
    Item30sec,
    [XmlEnumAttribute("60sec")]
    Item60sec,
    [XmlEnumAttribute("90sec")]
    Item90sec,
    [XmlEnumAttribute("120sec")]
    Item120sec,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerIR200Sensitivity
{
    high,
    medium,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerIR250Sensitivity
{
    high,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerIR270Sensitivity
{
    standard,
    high,
    increasedStability,
    rawEnvironment,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerIR270AntimaskSensitivity
{
    high,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerNKS100Sensitivity
{
    veryLow,
    low,
    medium,
    high,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerNKS100IntegrationType
{
    diff,
    subs,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerNKS100UpIntegration
{
    fast,
    slow,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerNKS100DownIntegration
{
    fast,
    slow,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerSTDINTR50Sensitivity
{
    level1,
    level2,
    level3,
    level4,
    level5,
    level6,
    level7,
    level8,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerSTDINTR50AntimaskSensitivity
{
    high,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerUP350Sensitivity
{
    high,
    low,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerUP370Sensitivity
{
    high10meter,
    medium10meter,
    low10meter,
    reduced6meter,
}

/// <remarks/>
[Serializable]
[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
public enum PhysicalLayerUP370AntimaskSensitivity
{
    high,
    low,
}
