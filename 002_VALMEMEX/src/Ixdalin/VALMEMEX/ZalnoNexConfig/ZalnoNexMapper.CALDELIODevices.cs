/*
 * Converts one domain-model Device into the physical-layer configuration object for its type, for
 * the DM.GatewayConfiguration classes. ConvertToConfigDevice tests the device's runtime type
 * against a long chain of `is` checks, builds a new PhysicalLayer object for the first type that
 * matches, and translates each setting. Booleans and domain enums become the configuration's own
 * yes/no, on/off and named enum values, and connected ports and sub-devices are read to derive
 * some settings. Output lists, time codings and standard-intrusion sensitivity come from helper
 * methods of the same partial class, and the SE3x0 branch also reads the shared m_Panel field. A
 * null device, or one of a type not listed, yields null.
 */
using System.Collections.Generic;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;

namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{
    public static partial class ZalnoNexMapper
    {
        /// <summary>
        /// Returns a freshly built configuration object, typed as object because the branches
        /// produce unrelated PhysicalLayer classes, so the caller has to test or cast the result
        /// before using its fields. The domain device is not assigned to; settings are only read
        /// from it and from the devices connected to its ports, and every call creates new output
        /// objects rather than reusing any.
        /// </summary>
        private static object ConvertToConfigDevice(Device device)
        {
            // Stays null unless a branch below assigns it. A null device makes every `is` test
            // false, so null comes back without an exception, and so does a device whose type
            // matches none of the branches.
            object configDevice = null;

            // The chain is evaluated top to bottom and the first `is` that matches wins. If one
            // domain type derived from another type tested higher up, its own branch further down
            // would never be reached, so a branch for a subtype has to sit above the branch for
            // its base type.
            if (device is ATx100Device)
            {
                // The `as` cast cannot give null here because the `is` test above has already
                // matched; every branch that needs the device's properties repeats this
                // test-then-cast pattern.
                ATx100Device realDevice = device as ATx100Device;

                PhysicalLayerATX100 ATX100 = new PhysicalLayerATX100();
                // BuzzerActivity is a plain bool on the domain side, so true becomes yes and false
                // becomes no. The configuration expresses its flags as yes/no enum values rather
                // than bools, which is why the same conditional pattern appears throughout this
                // method.
                ATX100.buzzerActivity = realDevice.BuzzerActivity ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // One LED entry is appended per port in PortList order, so the position of an
                // entry in the led collection matches the position of its port. A device with an
                // empty PortList produces an ATX100 object with no LED entries added here.
                foreach (var port in realDevice.PortList)
                {
                    PhysicalLayerLed led = new PhysicalLayerLed();
                    // Off is the rest position written for a port with nothing connected; it is
                    // only replaced when the port has at least one connected device.
                    led.restPosition = PhysicalLayerBooleanOnOffType.off;
                    if (port.ConnectedDeviceList.Count > 0)
                    {
                        // Only the first device in the port's ConnectedDeviceList is consulted;
                        // any further connected devices on the same port have no effect on the LED
                        // entry.
                        var outputDevice = port.ConnectedDeviceList[0] as OutputDevice;
                        // Off maps to off and every other RestPositionTypes value maps to on. For
                        // example, a port whose first connected device has RestPosition On yields
                        // an LED entry resting on, while an empty port yields off.
                        led.restPosition = outputDevice.RestPosition == RestPositionTypes.Off ? PhysicalLayerBooleanOnOffType.off : PhysicalLayerBooleanOnOffType.on;
                    }
                    // The entry is added whether or not a device was connected, keeping exactly
                    // one LED entry per port.
                    ATX100.led.Add(led);
                }
                configDevice = ATX100;
            }
            else if (device is ATG420Device)
            {
                // The ATG420 conversion follows the ATX100 one, but its LED entries also carry a
                // colour taken from the connected LEDOutputDeviceforATG420.
                ATG420Device realDevice = device as ATG420Device;

                PhysicalLayerATG420 ATG420 = new PhysicalLayerATG420();
                ATG420.buzzerActivity = realDevice.BuzzerActivity ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                foreach (var port in realDevice.PortList)
                {
                    // Each port gets its own entry, so a device with two ports produces two LED
                    // entries even when only one of the ports has a device connected.
                    PhysicalLayerLedforATG led = new PhysicalLayerLedforATG();
                    led.restPosition = PhysicalLayerBooleanOnOffType.off;
                    // Red is the colour written for an empty port. It also stays red when the
                    // connected device reports a colour other than red, green or yellow, because
                    // the colour chain below ends without a final else.
                    led.ledColour = PhysicalLayerLedColourType.red;
                    if (port.ConnectedDeviceList.Count > 0)
                    {
                        // The first connected device is read as LEDOutputDeviceforATG420, which
                        // supplies both the rest position and the colour for this port's entry.
                        var ledOutputDeviceforATG420 = port.ConnectedDeviceList[0] as LEDOutputDeviceforATG420;
                        led.restPosition = ledOutputDeviceforATG420.RestPosition == RestPositionTypes.Off ? PhysicalLayerBooleanOnOffType.off : PhysicalLayerBooleanOnOffType.on;
                        // Example: a port whose first device has RestPosition Off and LEDColor
                        // green gives restPosition off and ledColour green, while an empty port
                        // next to it gives off and red.
                        if (ledOutputDeviceforATG420.LEDColor == ATG420LEDTypes.red)
                        {
                            led.ledColour = PhysicalLayerLedColourType.red;
                        }
                        else if (ledOutputDeviceforATG420.LEDColor == ATG420LEDTypes.green)
                        {
                            led.ledColour = PhysicalLayerLedColourType.green;
                        }
                        else if (ledOutputDeviceforATG420.LEDColor == ATG420LEDTypes.yellow)
                        {
                            led.ledColour = PhysicalLayerLedColourType.yellow;
                        }
                    }
                    ATG420.led.Add(led);
                }
                configDevice = ATG420;
            }
            else if (device is ATB420Device)
            {
                // The ATB420 conversion reuses the ATG LED entry type, but the colour it writes is
                // none in every case, so only the rest position can differ from port to port.
                ATB420Device realDevice = device as ATB420Device;

                PhysicalLayerATB420 ATB420 = new PhysicalLayerATB420();
                ATB420.buzzerActivity = realDevice.BuzzerActivity ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                foreach (var port in realDevice.PortList)
                {
                    PhysicalLayerLedforATG led = new PhysicalLayerLedforATG();
                    led.restPosition = PhysicalLayerBooleanOnOffType.off;
                    // Colour is none by default and is set to none again when a device is
                    // connected, so the colour written for an ATB420 never depends on what is
                    // attached to the port.
                    led.ledColour = PhysicalLayerLedColourType.none;
                    if (port.ConnectedDeviceList.Count > 0)
                    {
                        // As with ATX100, only the first connected device's RestPosition counts:
                        // Off gives off and any other value gives on.
                        var outputDevice = port.ConnectedDeviceList[0] as OutputDevice;
                        led.restPosition = outputDevice.RestPosition == RestPositionTypes.Off ? PhysicalLayerBooleanOnOffType.off : PhysicalLayerBooleanOnOffType.on;
                        led.ledColour = PhysicalLayerLedColourType.none;
                    }
                    ATB420.led.Add(led);
                }
                configDevice = ATB420;
            }
            else if (device is DS840Device)
            {
                DS840Device realDevice = device as DS840Device;

                PhysicalLayerDS840 DS840 = new PhysicalLayerDS840();
                // DS840 sensitivity is two-way: High maps to high and every other
                // DS840SensitivityTypes value maps to low.
                DS840.sensitivity = realDevice.Sensitivity == DS840SensitivityTypes.High ? PhysicalLayerDS840Sensitivity.high : PhysicalLayerDS840Sensitivity.low;

                configDevice = DS840;
            }
            else if (device is DS935Device)
            {
                DS935Device realDevice = device as DS935Device;

                PhysicalLayerDS935 DS935 = new PhysicalLayerDS935();
                // Same two-way mapping as DS840 but with the DS935 enums on both sides; only High
                // produces high.
                DS935.sensitivity = realDevice.Sensitivity == DS935SensitivityTypes.High ? PhysicalLayerDS935Sensitivity.high : PhysicalLayerDS935Sensitivity.low;

                configDevice = DS935;
            }
            else if (device is EMK36Device)
            {
                // EMK36 has no settings to copy, so the device is not cast at all; the new
                // object's class alone identifies the device type in the output.
                PhysicalLayerEMK36 EMK36 = new PhysicalLayerEMK36();

                configDevice = EMK36;
            }
            else if (device is EMK36SDevice)
            {
                // Like EMK36, the EMK36S object is written without any settings from the device.
                PhysicalLayerEMK36S EMK36S = new PhysicalLayerEMK36S();

                configDevice = EMK36S;
            }
            else if (device is EV435Device)
            {
                // EV435 combines two antimask settings with a sensitivity that encodes both level
                // and range in one value.
                EV435Device realDevice = device as EV435Device;
                PhysicalLayerEV435 EV435 = new PhysicalLayerEV435();
                // AntimaskLatched is a YesNoTypes value rather than a bool; only Yes becomes yes,
                // and any other value becomes no.
                EV435.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Antimask sensitivity is two-way: High gives high and every other value gives
                // low.
                EV435.antimaskSensitivity = realDevice.AntimaskSensitivity == EV435AntimaskSensitivityTypes.High ? PhysicalLayerEV435AntimaskSensitivity.high : PhysicalLayerEV435AntimaskSensitivity.low;
                // Each of the four level-and-range values maps to its same-named configuration
                // value, for example Low16Meter to low16meter. A value outside these four leaves
                // sensitivity at whatever the PhysicalLayerEV435 constructor set, because the
                // switch has no default case.
                switch (realDevice.Sensitivity)
                {
                    case EV435SensitivityTypes.High10Meter:
                        EV435.sensitivity = PhysicalLayerEV435Sensitivity.high10meter; break;
                    case EV435SensitivityTypes.High16Meter:
                        EV435.sensitivity = PhysicalLayerEV435Sensitivity.high16meter; break;
                    case EV435SensitivityTypes.Low10Meter:
                        EV435.sensitivity = PhysicalLayerEV435Sensitivity.low10meter; break;
                    case EV435SensitivityTypes.Low16Meter:
                        EV435.sensitivity = PhysicalLayerEV435Sensitivity.low16meter; break;
                }

                configDevice = EV435;
            }
            else if (device is GBS2036Device)
            {
                GBS2036Device realDevice = device as GBS2036Device;

                PhysicalLayerGBS2036 GBS2036 = new PhysicalLayerGBS2036();
                // The domain property DisarmedAlarmIndicator feeds the configuration field
                // disarmedAlarmIndication; Yes gives yes and anything else no.
                GBS2036.disarmedAlarmIndication = realDevice.DisarmedAlarmIndicator == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;

                configDevice = GBS2036;
            }
            else if (device is GM570Device)
            {
                // GM570 carries the most settings of the seismic types here: installation place,
                // temperature supervision, two integration speeds, reaction time, remote
                // sensitivity and sensitivity, each mapped separately.
                GM570Device realDevice = device as GM570Device;

                PhysicalLayerGM570 GM570 = new PhysicalLayerGM570();
                // The installation place is written as the numeric value of InstallationPlace
                // through a direct (uint) cast, with no lookup table, so the configuration
                // receives the same number the domain model holds.
                GM570.installationPlaceId = (uint)realDevice.InstallationPlace;
                // Temperature supervision is yes only when the domain value is Yes.
                GM570.temperatureSupervision = realDevice.TemperatureSupervision == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Down and up integration share GM5x0IntegrationTypes on the domain side but map
                // to separate configuration enums. Each of the four speeds maps to its same-named
                // value, and any other value leaves downIntegration at its constructed default
                // since there is no default case.
                switch (realDevice.DownIntegration)
                {
                    case GM5x0IntegrationTypes.Fast:
                        GM570.downIntegration = PhysicalLayerGM570DownIntegration.fast; break;
                    case GM5x0IntegrationTypes.Slow:
                        GM570.downIntegration = PhysicalLayerGM570DownIntegration.slow; break;
                    case GM5x0IntegrationTypes.Standard:
                        GM570.downIntegration = PhysicalLayerGM570DownIntegration.standard; break;
                    case GM5x0IntegrationTypes.VerySlow:
                        GM570.downIntegration = PhysicalLayerGM570DownIntegration.verySlow; break;
                }
                // Reaction times become ItemNNsec names in the configuration: ThirtySeconds gives
                // Item30sec, SixtySeconds Item60sec, NinetySeconds Item90sec and TwoMinutes
                // Item120sec.
                switch (realDevice.ReactionTimeSeconds)
                {
                    case GM5x0ReactionTimeTypes.NinetySeconds:
                        GM570.reactionTime = PhysicalLayerGM570ReactionTime.Item90sec; break;
                    case GM5x0ReactionTimeTypes.SixtySeconds:
                        GM570.reactionTime = PhysicalLayerGM570ReactionTime.Item60sec; break;
                    case GM5x0ReactionTimeTypes.ThirtySeconds:
                        GM570.reactionTime = PhysicalLayerGM570ReactionTime.Item30sec; break;
                    case GM5x0ReactionTimeTypes.TwoMinutes:
                        GM570.reactionTime = PhysicalLayerGM570ReactionTime.Item120sec; break;
                }
                // The four remote sensitivity levels map one to one, for example Reduced25percent
                // to reduced25percent; an unlisted value leaves the field unassigned.
                switch (realDevice.RemoteSensitivity)
                {
                    case GM5x0RemoteSensitivityTypes.Minimum:
                        GM570.remoteSensitivity = PhysicalLayerGM570RemoteSensitivity.minimum; break;
                    case GM5x0RemoteSensitivityTypes.Reduced12percent:
                        GM570.remoteSensitivity = PhysicalLayerGM570RemoteSensitivity.reduced12percent; break;
                    case GM5x0RemoteSensitivityTypes.Reduced25percent:
                        GM570.remoteSensitivity = PhysicalLayerGM570RemoteSensitivity.reduced25percent; break;
                    case GM5x0RemoteSensitivityTypes.Reduced50percent:
                        GM570.remoteSensitivity = PhysicalLayerGM570RemoteSensitivity.reduced50percent; break;
                }
                // The six domain sensitivity levels gain a percentage in their configuration
                // names: VeryLow gives veryLow12percent, Low low25percent, Medium medium50percent,
                // Standard standard100percent, High high150percent and VeryHigh
                // veryHigh300percent.
                switch (realDevice.Sensitivity)
                {
                    case GM5x0SensitivityTypes.High:
                        GM570.sensitivity = PhysicalLayerGM570Sensitivity.high150percent; break;
                    case GM5x0SensitivityTypes.Low:
                        GM570.sensitivity = PhysicalLayerGM570Sensitivity.low25percent; break;
                    case GM5x0SensitivityTypes.Medium:
                        GM570.sensitivity = PhysicalLayerGM570Sensitivity.medium50percent; break;
                    case GM5x0SensitivityTypes.Standard:
                        GM570.sensitivity = PhysicalLayerGM570Sensitivity.standard100percent; break;
                    case GM5x0SensitivityTypes.VeryHigh:
                        GM570.sensitivity = PhysicalLayerGM570Sensitivity.veryHigh300percent; break;
                    case GM5x0SensitivityTypes.VeryLow:
                        GM570.sensitivity = PhysicalLayerGM570Sensitivity.veryLow12percent; break;
                }
                // Up integration uses the same four-speed table as down integration above, written
                // into the separate upIntegration field.
                switch (realDevice.UpIntegration)
                {
                    case GM5x0IntegrationTypes.Fast:
                        GM570.upIntegration = PhysicalLayerGM570UpIntegration.fast; break;
                    case GM5x0IntegrationTypes.Slow:
                        GM570.upIntegration = PhysicalLayerGM570UpIntegration.slow; break;
                    case GM5x0IntegrationTypes.Standard:
                        GM570.upIntegration = PhysicalLayerGM570UpIntegration.standard; break;
                    case GM5x0IntegrationTypes.VerySlow:
                        GM570.upIntegration = PhysicalLayerGM570UpIntegration.verySlow; break;
                }

                configDevice = GM570;
            }
            else if (device is GM580Device)
            {
                // GM580 is converted field for field like GM570 and is filled with the GM570
                // configuration enums, so changing any GM5x0 mapping means editing both branches
                // in the same way.
                GM580Device realDevice = device as GM580Device;

                PhysicalLayerGM580 GM580 = new PhysicalLayerGM580();
                GM580.installationPlaceId = (uint)realDevice.InstallationPlace;
                GM580.temperatureSupervision = realDevice.TemperatureSupervision == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Same four-speed integration mapping as the GM570 branch, into the GM570
                // down-integration enum.
                switch (realDevice.DownIntegration)
                {
                    case GM5x0IntegrationTypes.Fast:
                        GM580.downIntegration = PhysicalLayerGM570DownIntegration.fast; break;
                    case GM5x0IntegrationTypes.Slow:
                        GM580.downIntegration = PhysicalLayerGM570DownIntegration.slow; break;
                    case GM5x0IntegrationTypes.Standard:
                        GM580.downIntegration = PhysicalLayerGM570DownIntegration.standard; break;
                    case GM5x0IntegrationTypes.VerySlow:
                        GM580.downIntegration = PhysicalLayerGM570DownIntegration.verySlow; break;
                }
                // Same reaction-time table as GM570: TwoMinutes, for example, becomes Item120sec.
                switch (realDevice.ReactionTimeSeconds)
                {
                    case GM5x0ReactionTimeTypes.NinetySeconds:
                        GM580.reactionTime = PhysicalLayerGM570ReactionTime.Item90sec; break;
                    case GM5x0ReactionTimeTypes.SixtySeconds:
                        GM580.reactionTime = PhysicalLayerGM570ReactionTime.Item60sec; break;
                    case GM5x0ReactionTimeTypes.ThirtySeconds:
                        GM580.reactionTime = PhysicalLayerGM570ReactionTime.Item30sec; break;
                    case GM5x0ReactionTimeTypes.TwoMinutes:
                        GM580.reactionTime = PhysicalLayerGM570ReactionTime.Item120sec; break;
                }
                switch (realDevice.RemoteSensitivity)
                {
                    case GM5x0RemoteSensitivityTypes.Minimum:
                        GM580.remoteSensitivity = PhysicalLayerGM570RemoteSensitivity.minimum; break;
                    case GM5x0RemoteSensitivityTypes.Reduced12percent:
                        GM580.remoteSensitivity = PhysicalLayerGM570RemoteSensitivity.reduced12percent; break;
                    case GM5x0RemoteSensitivityTypes.Reduced25percent:
                        GM580.remoteSensitivity = PhysicalLayerGM570RemoteSensitivity.reduced25percent; break;
                    case GM5x0RemoteSensitivityTypes.Reduced50percent:
                        GM580.remoteSensitivity = PhysicalLayerGM570RemoteSensitivity.reduced50percent; break;
                }
                // Same percentage-named sensitivity table as GM570, so VeryHigh again becomes
                // veryHigh300percent.
                switch (realDevice.Sensitivity)
                {
                    case GM5x0SensitivityTypes.High:
                        GM580.sensitivity = PhysicalLayerGM570Sensitivity.high150percent; break;
                    case GM5x0SensitivityTypes.Low:
                        GM580.sensitivity = PhysicalLayerGM570Sensitivity.low25percent; break;
                    case GM5x0SensitivityTypes.Medium:
                        GM580.sensitivity = PhysicalLayerGM570Sensitivity.medium50percent; break;
                    case GM5x0SensitivityTypes.Standard:
                        GM580.sensitivity = PhysicalLayerGM570Sensitivity.standard100percent; break;
                    case GM5x0SensitivityTypes.VeryHigh:
                        GM580.sensitivity = PhysicalLayerGM570Sensitivity.veryHigh300percent; break;
                    case GM5x0SensitivityTypes.VeryLow:
                        GM580.sensitivity = PhysicalLayerGM570Sensitivity.veryLow12percent; break;
                }
                switch (realDevice.UpIntegration)
                {
                    case GM5x0IntegrationTypes.Fast:
                        GM580.upIntegration = PhysicalLayerGM570UpIntegration.fast; break;
                    case GM5x0IntegrationTypes.Slow:
                        GM580.upIntegration = PhysicalLayerGM570UpIntegration.slow; break;
                    case GM5x0IntegrationTypes.Standard:
                        GM580.upIntegration = PhysicalLayerGM570UpIntegration.standard; break;
                    case GM5x0IntegrationTypes.VerySlow:
                        GM580.upIntegration = PhysicalLayerGM570UpIntegration.verySlow; break;
                }

                configDevice = GM580;
            }
            else if (device is IC400Device)
            {
                // IC400 carries only outputs: whatever GetOutputsForDevice returns is appended to
                // the object's out collection, spelled @out because out is a C# keyword.
                IC400Device realDevice = device as IC400Device;

                PhysicalLayerIC400 IC400 = new PhysicalLayerIC400();
                IC400.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = IC400;
            }
            else if (device is IF100Device)
            {
                IF100Device realDevice = device as IF100Device;

                PhysicalLayerIF100 IF100 = new PhysicalLayerIF100();
                // IF100 uses the same outputs-only conversion as IC400.
                IF100.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = IF100;
            }
            else if (device is IR200Device)
            {
                IR200Device realDevice = device as IR200Device;

                PhysicalLayerIR200 IR200 = new PhysicalLayerIR200();
                // The three levels map one to one; a value outside High, Medium and Low leaves
                // sensitivity at its constructed default because the switch has no default case.
                switch (realDevice.Sensitivity)
                {
                    case IR200SensitivityTypes.High:
                        IR200.sensitivity = PhysicalLayerIR200Sensitivity.high; break;
                    case IR200SensitivityTypes.Low:
                        IR200.sensitivity = PhysicalLayerIR200Sensitivity.low; break;
                    case IR200SensitivityTypes.Medium:
                        IR200.sensitivity = PhysicalLayerIR200Sensitivity.medium; break;
                }

                configDevice = IR200;
            }
            else if (device is IR210Device)
            {
                // IR210 has no settings to copy; only the object type is written.
                PhysicalLayerIR210 IR210 = new PhysicalLayerIR210();

                configDevice = IR210;
            }
            else if (device is IR250Device)
            {
                IR250Device realDevice = device as IR250Device;

                PhysicalLayerIR250 IR250 = new PhysicalLayerIR250();
                // IR250 sensitivity is two-way: High gives high, everything else low.
                IR250.sensitivity = realDevice.Sensitivity == IR250SensitivityTypes.High ? PhysicalLayerIR250Sensitivity.high : PhysicalLayerIR250Sensitivity.low;

                configDevice = IR250;
            }
            else if (device is IR270Device)
            {
                IR270Device realDevice = device as IR270Device;

                PhysicalLayerIR270 IR270 = new PhysicalLayerIR270();
                IR270.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                IR270.antimaskSensitivity = realDevice.AntimaskSensitivity == IR270AntimaskSensitivityTypes.High ? PhysicalLayerIR270AntimaskSensitivity.high : PhysicalLayerIR270AntimaskSensitivity.low;
                // The four IR270 modes map one to one, for example RawEnvironment to
                // rawEnvironment and IncreasedStability to increasedStability; there is no default
                // case.
                switch (realDevice.Sensitivity)
                {
                    case IR270SensitivityTypes.High:
                        IR270.sensitivity = PhysicalLayerIR270Sensitivity.high; break;
                    case IR270SensitivityTypes.IncreasedStability:
                        IR270.sensitivity = PhysicalLayerIR270Sensitivity.increasedStability; break;
                    case IR270SensitivityTypes.RawEnvironment:
                        IR270.sensitivity = PhysicalLayerIR270Sensitivity.rawEnvironment; break;
                    case IR270SensitivityTypes.Standard:
                        IR270.sensitivity = PhysicalLayerIR270Sensitivity.standard; break;
                }

                configDevice = IR270;
            }
            else if (device is KD55Device)
            {
                // KD55 carries no settings; only the object type is written.
                PhysicalLayerKD55 KD55 = new PhysicalLayerKD55();

                configDevice = KD55;
            }
            else if (device is FLM420NACDevice)
            {
                FLM420NACDevice realDevice = device as FLM420NACDevice;

                PhysicalLayerFLM420NAC FLM420NAC = new PhysicalLayerFLM420NAC();
                // The FLM420NAC object takes only the operating indicator: Yes gives yes, anything
                // else no.
                FLM420NAC.operatingIndicator = realDevice.OperatingIndicator == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;

                configDevice = FLM420NAC;
            }
            else if (device is FLM420RHVDevice)
            {
                FLM420RHVDevice realDevice = device as FLM420RHVDevice;

                PhysicalLayerFLM420RHV FLM420RHV = new PhysicalLayerFLM420RHV();
                // Both feedback flags are written as no regardless of the device; nothing on
                // FLM420RHVDevice is read for them.
                FLM420RHV.feedback1 = PhysicalLayerBooleanYesNoType.no;
                FLM420RHV.feedback2 = PhysicalLayerBooleanYesNoType.no;
                // Each of the two inputs has its own mode. Only Open_Short and Short_Open are
                // handled, so any other InputModeTypes value leaves that input's mode at its
                // constructed default.
                switch (realDevice.InputMode1)
                {
                    case InputModeTypes.Open_Short:
                        FLM420RHV.inputMode1 = PhysicalLayerFLM420RHVInputMode.Open_Short; break;
                    case InputModeTypes.Short_Open:
                        FLM420RHV.inputMode1 = PhysicalLayerFLM420RHVInputMode.Short_Open; break;
                }
                switch (realDevice.InputMode2)
                {
                    case InputModeTypes.Open_Short:
                        FLM420RHV.inputMode2 = PhysicalLayerFLM420RHVInputMode.Open_Short; break;
                    case InputModeTypes.Short_Open:
                        FLM420RHV.inputMode2 = PhysicalLayerFLM420RHVInputMode.Short_Open; break;
                }
                FLM420RHV.operatingIndicator = realDevice.OperatingIndicator == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // The relay outputs come from GetOutputsForDevice and are appended after the
                // indicator and input settings.
                FLM420RHV.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = FLM420RHV;
            }
            else if (device is FLM420RLV8Device)
            {
                FLM420RLV8Device realDevice = device as FLM420RLV8Device;

                PhysicalLayerFLM420RLV8 FLM420RLV8 = new PhysicalLayerFLM420RLV8();
                FLM420RLV8.operatingIndicator = realDevice.OperatingIndicator == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // FLM420RLV8 carries the operating indicator and the outputs from
                // GetOutputsForDevice, with no input modes.
                FLM420RLV8.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = FLM420RLV8;
            }
            else if (device is FLM420I8R1Device)
            {
                FLM420I8R1Device realDevice = device as FLM420I8R1Device;

                PhysicalLayerFLM420I8R1 FLM420I8R1 = new PhysicalLayerFLM420I8R1();
                // The eight input modes are collected in a local list first and then appended in
                // one AddRange, so the order of the switches below fixes the order of the entries:
                // InputMode1 first, InputMode8 last.
                List<PhysicalLayerFLM420IoInputMode> inputModeList = new List<PhysicalLayerFLM420IoInputMode>();
                // Each switch adds at most one entry. If an input's mode matches none of the four
                // cases, nothing is added for it and every later input's entry moves up one place;
                // for example an unmatched InputMode3 leaves seven entries with InputMode4's mode
                // in the third position.
                switch (realDevice.InputMode1)
                {
                    // The 3k9 modes are named Item3k9_* on both sides, since an identifier cannot
                    // start with a digit.
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                // Input 2 uses the same four-case table as input 1 and appends right after it.
                switch (realDevice.InputMode2)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                switch (realDevice.InputMode3)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                switch (realDevice.InputMode4)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                switch (realDevice.InputMode5)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                switch (realDevice.InputMode6)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                switch (realDevice.InputMode7)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                switch (realDevice.InputMode8)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                // The collected modes are appended to the object's inputMode collection rather
                // than assigned, so they follow any entries the object already holds after
                // construction.
                FLM420I8R1.inputMode.AddRange(inputModeList);
                FLM420I8R1.operatingIndicator = realDevice.OperatingIndicator == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Unlike the other FLM420 branches, out is set to a newly constructed
                // PhysicalLayerOut instead of being filled from GetOutputsForDevice, so nothing
                // from the device's outputs is written for FLM420I8R1.
                FLM420I8R1.@out = new PhysicalLayerOut();

                configDevice = FLM420I8R1;
            }
            else if (device is FLM420O8I2Device)
            {
                // FLM420O8I2 has only two input modes, built with the same list-then-AddRange
                // pattern as FLM420I8R1, and its outputs do come from GetOutputsForDevice.
                FLM420O8I2Device realDevice = device as FLM420O8I2Device;

                PhysicalLayerFLM420O8I2 FLM420O8I2 = new PhysicalLayerFLM420O8I2();
                List<PhysicalLayerFLM420IoInputMode> inputModeList = new List<PhysicalLayerFLM420IoInputMode>();
                // As above, an input mode outside the four cases adds no entry, so an unmatched
                // InputMode1 would leave InputMode2's mode as the only entry.
                switch (realDevice.InputMode1)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                switch (realDevice.InputMode2)
                {
                    case InputModeLessTypes.Item3k9_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Short); break;
                    case InputModeLessTypes.Open_Short:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Open_Short); break;
                    case InputModeLessTypes.Item3k9_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Item3k9_Open); break;
                    case InputModeLessTypes.Short_Open:
                        inputModeList.Add(PhysicalLayerFLM420IoInputMode.Short_Open); break;
                }
                FLM420O8I2.inputMode.AddRange(inputModeList);
                FLM420O8I2.operatingIndicator = realDevice.OperatingIndicator == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // The outputs are appended after the input modes and operating indicator.
                FLM420O8I2.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = FLM420O8I2;
            }
            else if (device is KD551Device)
            {
                // KD551, ND100 and ND200 carry no device settings; each branch writes an empty
                // object of its own type.
                PhysicalLayerKD551 KD551 = new PhysicalLayerKD551();

                configDevice = KD551;
            }
            else if (device is ND100Device)
            {
                PhysicalLayerND100 ND100 = new PhysicalLayerND100();

                configDevice = ND100;
            }
            else if (device is ND200Device)
            {
                PhysicalLayerND200 ND200 = new PhysicalLayerND200();

                configDevice = ND200;
            }
            else if (device is NEV300Device)
            {
                NEV300Device realDevice = device as NEV300Device;

                PhysicalLayerNEV300 NEV300 = new PhysicalLayerNEV300();
                // NEV300 carries only the outputs from GetOutputsForDevice.
                NEV300.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = NEV300;
            }
            else if (device is NKK100Device)
            {
                NKK100Device realDevice = device as NKK100Device;

                PhysicalLayerNKK100 NKK100 = new PhysicalLayerNKK100();
                // NKK100 takes only the buzzer flag, a bool turned into yes or no.
                NKK100.buzzerActivity = realDevice.BuzzerActivity ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;

                configDevice = NKK100;
            }
            else if (device is NKS100Device)
            {
                NKS100Device realDevice = device as NKS100Device;

                PhysicalLayerNKS100 NKS100 = new PhysicalLayerNKS100();
                NKS100.attackCounter = realDevice.AttackCounter == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Down integration is two-way: Fast gives fast and every other
                // NKS100IntegrationTypes value gives slow; upIntegration below follows the same
                // rule.
                NKS100.downIntegration = realDevice.DownIntegration == NKS100IntegrationTypes.Fast ? PhysicalLayerNKS100DownIntegration.fast : PhysicalLayerNKS100DownIntegration.slow;
                // As for GM570, the installation place is written as its numeric value through a
                // (uint) cast.
                NKS100.installationPlaceId = (uint)realDevice.InstallationPlace;
                // Anything other than Constant is written as subs.
                NKS100.integrationType = realDevice.IntegrationType == NKS100IntegrationTypeTypes.Constant ? PhysicalLayerNKS100IntegrationType.diff : PhysicalLayerNKS100IntegrationType.subs;
                NKS100.leadTime = realDevice.LeadTime == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                NKS100.upIntegration = realDevice.UpIntegration == NKS100IntegrationTypes.Fast ? PhysicalLayerNKS100UpIntegration.fast : PhysicalLayerNKS100UpIntegration.slow;
                // Four levels map one to one, including VeryLow to veryLow; a value outside them
                // leaves sensitivity unassigned.
                switch (realDevice.Sensitivity)
                {
                    case NKS100SensitivityTypes.High:
                        NKS100.sensitivity = PhysicalLayerNKS100Sensitivity.high; break;
                    case NKS100SensitivityTypes.Low:
                        NKS100.sensitivity = PhysicalLayerNKS100Sensitivity.low; break;
                    case NKS100SensitivityTypes.Medium:
                        NKS100.sensitivity = PhysicalLayerNKS100Sensitivity.medium; break;
                    case NKS100SensitivityTypes.VeryLow:
                        NKS100.sensitivity = PhysicalLayerNKS100Sensitivity.veryLow; break;
                }

                configDevice = NKS100;
            }
            else if (device is NNK100Device)
            {
                // An NNK100 device is written as a PhysicalLayerNNK110 object, carrying the buzzer
                // flag and the outputs from GetOutputsForDevice.
                NNK100Device realDevice = device as NNK100Device;

                PhysicalLayerNNK110 NNK110 = new PhysicalLayerNNK110();
                NNK110.buzzerActivity = realDevice.BuzzerActivity ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                NNK110.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = NNK110;
            }
            else if (device is NTK100Device)
            {
                NTK100Device realDevice = device as NTK100Device;

                PhysicalLayerNTK100 NTK100 = new PhysicalLayerNTK100();
                NTK100.buzzerActivity = realDevice.BuzzerActivity ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                NTK100.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = NTK100;
            }
            else if (device is NVK100Device)
            {
                NVK100Device realDevice = device as NVK100Device;

                PhysicalLayerNVK100 NVK100 = new PhysicalLayerNVK100();
                // This flag is derived from what is connected rather than from a stored setting:
                // yes when the device on CodedArmingPointPort is a CodedArmingDevice, and no
                // otherwise, including when nothing is connected, since `is` is false for null.
                NVK100.installedCodedArmingDevicePL6 = realDevice.CodedArmingPointPort.ConnectedDevice is CodedArmingDevice ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                NVK100.@out.AddRange(GetOutputsForDevice(realDevice));

                configDevice = NVK100;
            }
            else if (device is EMIL120Device)
            {
                EMIL120Device realDevice = device as EMIL120Device;

                PhysicalLayerEMIL120 EMIL120 = new PhysicalLayerEMIL120();
                // The two EMIL120 bools become yes/no values: true gives yes, false no.
                EMIL120.buzzerActivityOnAlarm = realDevice.BuzzerActivityOnAlarm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                EMIL120.useTamperSwitch = realDevice.UseTamperSwitch ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // PL1 and PL2 are set from their configured mode alone. ContactLine, IntrusionEol
                // and DualEol each map to their configuration value, and any other mode leaves the
                // field untouched because the chain ends without an else.
                if (realDevice.PL1Mode == EMIL120PointModeTypes.ContactLine)
                {
                    EMIL120.inPL1Mode = PhysicalLayerEMIL120InputPL1.contactLine;
                }
                else if (realDevice.PL1Mode == EMIL120PointModeTypes.IntrusionEol)
                {
                    EMIL120.inPL1Mode = PhysicalLayerEMIL120InputPL1.intrusionEOL;
                }
                else if (realDevice.PL1Mode == EMIL120PointModeTypes.DualEol)
                {
                    EMIL120.inPL1Mode = PhysicalLayerEMIL120InputPL1.dualEOL;
                }
                // PL2 uses the same three-mode mapping as PL1, into the PL2 enum.
                if (realDevice.PL2Mode == EMIL120PointModeTypes.ContactLine)
                {
                    EMIL120.inPL2Mode = PhysicalLayerEMIL120InputPL2.contactLine;
                }
                else if (realDevice.PL2Mode == EMIL120PointModeTypes.IntrusionEol)
                {
                    EMIL120.inPL2Mode = PhysicalLayerEMIL120InputPL2.intrusionEOL;
                }
                else if (realDevice.PL2Mode == EMIL120PointModeTypes.DualEol)
                {
                    EMIL120.inPL2Mode = PhysicalLayerEMIL120InputPL2.dualEOL;
                }
                // PL3 is decided in order of precedence: being held in a BlocklockUnit container
                // overrides everything, then a CodedArmingDevice on PL3's port, and only then the
                // configured PL3Mode. For example, an EMIL120 inside a BlocklockUnit with PL3Mode
                // ContactLine still gets blocklockLine.
                if(realDevice.ConnectedDeviceContainer is BlocklockUnit)
                {
                    EMIL120.inPL3Mode = PhysicalLayerEMIL120InputPL3.blocklockLine;
                }
                else if (realDevice.PL3Port.ConnectedDevice is CodedArmingDevice)
                {
                    EMIL120.inPL3Mode = PhysicalLayerEMIL120InputPL3.codedArmingDeviceLine;
                }
                else if (realDevice.PL3Mode == EMIL120PointModeTypes.ContactLine)
                {
                    EMIL120.inPL3Mode = PhysicalLayerEMIL120InputPL3.contactLine;
                }
                else if (realDevice.PL3Mode == EMIL120PointModeTypes.IntrusionEol)
                {
                    EMIL120.inPL3Mode = PhysicalLayerEMIL120InputPL3.intrusionEOL;
                }
                else if (realDevice.PL3Mode == EMIL120PointModeTypes.DualEol)
                {
                    EMIL120.inPL3Mode = PhysicalLayerEMIL120InputPL3.dualEOL;
                }
                // PL4 gives a connected CodedArmingDevice precedence over PL4Mode, so the
                // configured mode only matters when no coded arming device sits on PL4's port.
                if (realDevice.PL4Port.ConnectedDevice is CodedArmingDevice)
                {
                    EMIL120.inPL4Mode = PhysicalLayerEMIL120InputPL4.codedArmingDeviceLine;
                }
                else if (realDevice.PL4Mode == EMIL120PointModeTypes.ContactLine)
                {
                    EMIL120.inPL4Mode = PhysicalLayerEMIL120InputPL4.contactLine;
                }
                else if (realDevice.PL4Mode == EMIL120PointModeTypes.IntrusionEol)
                {
                    EMIL120.inPL4Mode = PhysicalLayerEMIL120InputPL4.intrusionEOL;
                }
                else if (realDevice.PL4Mode == EMIL120PointModeTypes.DualEol)
                {
                    EMIL120.inPL4Mode = PhysicalLayerEMIL120InputPL4.dualEOL;
                }
                // PL5 lets a connected GlassBreakDevice override the configured mode with
                // glassBreakDetectorLine; otherwise PL5Mode maps as for PL1.
                if (realDevice.PL5Port.ConnectedDevice is GlassBreakDevice)
                {
                    EMIL120.inPL5Mode = PhysicalLayerEMIL120InputPL5.glassBreakDetectorLine;
                }
                else if (realDevice.PL5Mode == EMIL120PointModeTypes.ContactLine)
                {
                    EMIL120.inPL5Mode = PhysicalLayerEMIL120InputPL5.contactLine;
                }
                else if (realDevice.PL5Mode == EMIL120PointModeTypes.IntrusionEol)
                {
                    EMIL120.inPL5Mode = PhysicalLayerEMIL120InputPL5.intrusionEOL;
                }
                else if (realDevice.PL5Mode == EMIL120PointModeTypes.DualEol)
                {
                    EMIL120.inPL5Mode = PhysicalLayerEMIL120InputPL5.dualEOL;
                }
                // PL6 follows the same glass-break-first rule as PL5, using PL6's own port and
                // mode.
                if (realDevice.PL6Port.ConnectedDevice is GlassBreakDevice)
                {
                    EMIL120.inPL6Mode = PhysicalLayerEMIL120InputPL6.glassBreakDetectorLine;
                }
                else if (realDevice.PL6Mode == EMIL120PointModeTypes.ContactLine)
                {
                    EMIL120.inPL6Mode = PhysicalLayerEMIL120InputPL6.contactLine;
                }
                else if (realDevice.PL6Mode == EMIL120PointModeTypes.IntrusionEol)
                {
                    EMIL120.inPL6Mode = PhysicalLayerEMIL120InputPL6.intrusionEOL;
                }
                else if (realDevice.PL6Mode == EMIL120PointModeTypes.DualEol)
                {
                    EMIL120.inPL6Mode = PhysicalLayerEMIL120InputPL6.dualEOL;
                }
                // EMIL120 outputs come from a dedicated helper and go into the output collection,
                // not the out collection used by the other output-carrying types.
                EMIL120.output.AddRange(GetPhysicalLayerOutputListForEmil120(realDevice));

                configDevice = EMIL120;
            }
            else if (device is SE3x0Device)
            {
                SE3x0Device realDevice = device as SE3x0Device;

                PhysicalLayerSE3X0 SE3X0 = new PhysicalLayerSE3X0();
                SE3X0.alarmDisplayOnReader = realDevice.AlarmDisplayOnReader ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE3X0.blockingElementActivation = PhysicalLayerBlockingElementActivation.noFaultDoor; // will be overwritten if a fault door device was configured see next 20 lines
                // The registration point is two-way: Panel maps to left and every other
                // SmartkeyRegistrationPointTypes value maps to right.
                SE3X0.keyRegistrationPoint = realDevice.KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Panel ? PhysicalLayerKeyRegistrationPoint.left : PhysicalLayerKeyRegistrationPoint.right;
                // This flag is copied from the domain bool; only the SE3x0 branch writes it.
                SE3X0.keypadUsedOnlyForDooropener = realDevice.KeypadUsedOnlyForDooropener ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Three independent local ready-to-arm flags, for PL1, PL2 and VU, each copied
                // from its own bool.
                SE3X0.localReadyToArmEvaluationPL1 = realDevice.EvaluatePL1ToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE3X0.localReadyToArmEvaluationPL2 = realDevice.EvaluatePL2ToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE3X0.localReadyToArmEvaluationVU = realDevice.EvaluateVUToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Passcode requirements for arming and disarming are set separately, so either can
                // be yes while the other is no.
                SE3X0.passcodeForArming = realDevice.RequirePasscodeForArming ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE3X0.passcodeForDisarming = realDevice.RequirePasscodeForDisarming ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Passcode length is two-way: FourDigit gives Item4 and any other length gives
                // Item6.
                SE3X0.passcodeLength = realDevice.PasscodeLength == SmartkeyPasscodeLengthTypes.FourDigit ? PhysicalLayerPasscodeLength.Item4 : PhysicalLayerPasscodeLength.Item6;
                // The holdup offset is not a per-device setting: it is read from the panel held in
                // m_Panel and cast to uint, so every SE3x0 converted against the same panel gets
                // the same offset.
                SE3X0.passcodeOffsetForHoldup = (uint)m_Panel.DuressPinOffset;
                // The three hardware configurations map one to one; an unlisted value leaves
                // hardwareConfiguration unassigned since there is no default case.
                switch (realDevice.HardwareConfiguration)
                {
                    case SmartkeyHardwareConfigurationTypes.OnlyKeypad:
                        SE3X0.hardwareConfiguration = PhysicalLayerHardwareConfiguration.onlyKeypad;
                        break;
                    case SmartkeyHardwareConfigurationTypes.OnlyReader:
                        SE3X0.hardwareConfiguration = PhysicalLayerHardwareConfiguration.onlyReader;
                        break;
                    case SmartkeyHardwareConfigurationTypes.ReaderAndKeypad:
                        SE3X0.hardwareConfiguration = PhysicalLayerHardwareConfiguration.readerAndKeypad;
                        break;
                }

                // The CPoint setting goes into the object's Item field, and the class stored there
                // says which kind was chosen: external, local or error indicator. A connected
                // device of none of the three recognised types leaves Item unassigned.
                if (realDevice.CPointPort.ConnectedDevice != null) //  if no device is connected, the CPoint is treated as external
                {
                    // OutputDevice is tested first, so a device that is an OutputDevice is written
                    // as an external CPoint even if it also matched one of the later types.
                    var outputDevice = realDevice.CPointPort.ConnectedDevice as OutputDevice;

                    if (outputDevice != null)
                    {
                        PhysicalLayerCpointExternal CpointIsExternal = new PhysicalLayerCpointExternal();
                        // The external CPoint takes the connected device's rest position (Off
                        // gives off, anything else on) and its activation delay translated by
                        // ConvertToConfigTimeCoding.
                        CpointIsExternal.restPosition = outputDevice.RestPosition == RestPositionTypes.Off ? PhysicalLayerBooleanOnOffType.off : PhysicalLayerBooleanOnOffType.on;
                        CpointIsExternal.activationDelay = ConvertToConfigTimeCoding(outputDevice.ActivationDelay);
                        SE3X0.Item = CpointIsExternal;
                    }
                    else
                    {
                        var connectedSmartkeyLocalDevice = realDevice.CPointPort.ConnectedDevice as SmartkeyLocalDevice;
                        if (connectedSmartkeyLocalDevice != null)
                        {
                            PhysicalLayerCpointLocal CpointIsLocal = new PhysicalLayerCpointLocal();
                            // A local CPoint carries only the activation time of the
                            // SmartkeyLocalDevice, translated by the same time-coding helper.
                            CpointIsLocal.activationTime = ConvertToConfigTimeCoding(connectedSmartkeyLocalDevice.ActivationTime);
                            SE3X0.Item = CpointIsLocal;
                        }
                        else
                        {
                            var connectedSmartkeyErrorIndicatorDevice = realDevice.CPointPort.ConnectedDevice as SmartkeyErrorIndicatorDevice;
                            if (connectedSmartkeyErrorIndicatorDevice != null)
                            {
                                PhysicalLayerCpointErrorIndicator CpointIsErrorIndicator = new PhysicalLayerCpointErrorIndicator();
                                // An error-indicator device has no settings of its own here; the
                                // CPoint only records errorIndicator as yes.
                                CpointIsErrorIndicator.errorIndicator = PhysicalLayerBooleanYesNoType.yes;
                                SE3X0.Item = CpointIsErrorIndicator;
                            }
                        }
                    }
                }
                else
                {
                    // With nothing connected, Item still gets an external CPoint, with rest
                    // position off and activation delay PhysicalLayerTimeCoding.none, rather than
                    // being left empty.
                    PhysicalLayerCpointExternal CpointIsExternal = new PhysicalLayerCpointExternal();
                    CpointIsExternal.restPosition = PhysicalLayerBooleanOnOffType.off;
                    CpointIsExternal.activationDelay = PhysicalLayerTimeCoding.none;
                    SE3X0.Item = CpointIsExternal;
                }

                // The relay goes into Item1 and is chosen by the connected device's type in this
                // order: OutputDevice, SmartkeyLocalDevice, SmartkeyDoorOpenerDevice, with every
                // other case, null included, falling to the final else.
                if (realDevice.RelayPort.ConnectedDevice is OutputDevice)
                {
                    var outputDevice = realDevice.RelayPort.ConnectedDevice as OutputDevice;
                    PhysicalLayerRelayExternal relayIsExternal = new PhysicalLayerRelayExternal();
                    // The external relay copies only the rest position; unlike the external CPoint
                    // it has no activation delay.
                    relayIsExternal.restPosition = outputDevice.RestPosition == RestPositionTypes.Off ? PhysicalLayerBooleanOnOffType.off : PhysicalLayerBooleanOnOffType.on;
                    SE3X0.Item1 = relayIsExternal;
                }
                else if (realDevice.RelayPort.ConnectedDevice is SmartkeyLocalDevice)
                {
                    var connectedSmartkeyLocalDevice = realDevice.RelayPort.ConnectedDevice as SmartkeyLocalDevice;
                    PhysicalLayerRelayLocal relayIsLocal = new PhysicalLayerRelayLocal();
                    // A local relay carries the activation time from the connected
                    // SmartkeyLocalDevice.
                    relayIsLocal.activationTime = ConvertToConfigTimeCoding(connectedSmartkeyLocalDevice.ActivationTime);
                    SE3X0.Item1 = relayIsLocal;
                }
                else if (realDevice.RelayPort.ConnectedDevice is SmartkeyDoorOpenerDevice)
                {
                    var smartkeyDoorOpenerDevice = realDevice.RelayPort.ConnectedDevice as SmartkeyDoorOpenerDevice;
                    PhysicalLayerRelayDooropener relayIsDooropener = new PhysicalLayerRelayDooropener();
                    // The door opener relay carries three separate timings, each converted by
                    // ConvertToConfigTimeCoding: activation delay, activation delay on alarm and
                    // activation time.
                    relayIsDooropener.activationDelay = ConvertToConfigTimeCoding(smartkeyDoorOpenerDevice.ActivationDelay);
                    relayIsDooropener.activationDelayOnAlarm = ConvertToConfigTimeCoding(smartkeyDoorOpenerDevice.ActivationDelayOnAlarm);
                    relayIsDooropener.activationTime = ConvertToConfigTimeCoding(smartkeyDoorOpenerDevice.ActivationTime);
                    // The three door-opener bools become yes/no flags: opening with PL2, opening
                    // only with the keypad, and the reduced door-opener passcode length.
                    relayIsDooropener.dooropeningWithPL2 = smartkeyDoorOpenerDevice.DoorOpenerWithPL2 ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                    relayIsDooropener.dooropeningOnlyWithKeypad = smartkeyDoorOpenerDevice.DoorOpenerOnlyWithKeypad ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                    relayIsDooropener.reducedDooropenerPasscodeLength = smartkeyDoorOpenerDevice.UseReducedDoorOpenerPasscodeLength ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                    SE3X0.Item1 = relayIsDooropener;
                }
                else
                {
                    // Fault-door devices are not written as a relay of their own: they only switch
                    // blockingElementActivation to the E43 or E44 type. With no device, or a
                    // device of any other type, blockingElementActivation keeps noFaultDoor.
                    if (realDevice.RelayPort.ConnectedDevice is SmartkeyFaultDoorE43Device)
                    {
                        SE3X0.blockingElementActivation = PhysicalLayerBlockingElementActivation.faultDoorTypeE43;

                    }
                    else if (realDevice.RelayPort.ConnectedDevice is SmartkeyFaultDoorE44Device)
                    {
                        SE3X0.blockingElementActivation = PhysicalLayerBlockingElementActivation.faultDoorTypeE44;
                    }

                    // Every case reaching this else, fault doors included, gets an external relay
                    // resting off, so Item1 is always set for an SE3x0.
                    PhysicalLayerRelayExternal relayIsExternal = new PhysicalLayerRelayExternal();
                    relayIsExternal.restPosition = PhysicalLayerBooleanOnOffType.off;
                    SE3X0.Item1 = relayIsExternal;
                }

                configDevice = SE3X0;
            }
            else if (device is SE2x0Device)
            {
                // SE2x0 carries a subset of the SE3x0 settings: no CPoint, relay, hardware
                // configuration, keypad door-opener flag, holdup offset or blocking element is
                // written.
                SE2x0Device realDevice = device as SE2x0Device;

                PhysicalLayerSE2X0 SE2X0 = new PhysicalLayerSE2X0();
                SE2X0.alarmDisplayOnReader = realDevice.AlarmDisplayOnReader ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Same two-way registration point mapping as SE3x0: Panel gives left, anything
                // else right.
                SE2X0.keyRegistrationPoint = realDevice.KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Panel ? PhysicalLayerKeyRegistrationPoint.left : PhysicalLayerKeyRegistrationPoint.right;
                SE2X0.localReadyToArmEvaluationPL1 = realDevice.EvaluatePL1ToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE2X0.localReadyToArmEvaluationPL2 = realDevice.EvaluatePL2ToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE2X0.localReadyToArmEvaluationVU = realDevice.EvaluateVUToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE2X0.passcodeForArming = realDevice.RequirePasscodeForArming ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE2X0.passcodeForDisarming = realDevice.RequirePasscodeForDisarming ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE2X0.passcodeLength = realDevice.PasscodeLength == SmartkeyPasscodeLengthTypes.FourDigit ? PhysicalLayerPasscodeLength.Item4 : PhysicalLayerPasscodeLength.Item6;

                configDevice = SE2X0;
            }
            else if (device is SE1x0Device)
            {
                // SE1x0 keeps only the reader alarm display, the registration point and the three
                // local ready-to-arm flags; no passcode settings are written.
                SE1x0Device realDevice = device as SE1x0Device;

                PhysicalLayerSE1X0 SE1X0 = new PhysicalLayerSE1X0();
                SE1X0.alarmDisplayOnReader = realDevice.AlarmDisplayOnReader ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE1X0.keyRegistrationPoint = realDevice.KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Panel ? PhysicalLayerKeyRegistrationPoint.left : PhysicalLayerKeyRegistrationPoint.right;
                SE1X0.localReadyToArmEvaluationPL1 = realDevice.EvaluatePL1ToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE1X0.localReadyToArmEvaluationPL2 = realDevice.EvaluatePL2ToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                SE1X0.localReadyToArmEvaluationVU = realDevice.EvaluateVUToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;

                configDevice = SE1X0;
            }
            else if (device is SE0x0Device)
            {
                SE0x0Device realDevice = device as SE0x0Device;

                // An SE0x0 device is written as a PhysicalLayerSE50 object whose only setting is
                // the VU ready-to-arm flag.
                PhysicalLayerSE50 SE50 = new PhysicalLayerSE50();
                SE50.localReadyToArmEvaluationVU = realDevice.EvaluateVUToArm ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;

                configDevice = SE50;
            }
            else if (device is SKI100Device)
            {
                // SKI100 carries no settings; only the object type is written.
                PhysicalLayerSKI100 SKI100 = new PhysicalLayerSKI100();

                configDevice = SKI100;
            }
            else if (device is StdIntr50Device)
            {
                StdIntr50Device realDevice = device as StdIntr50Device;

                PhysicalLayerSTDINTR50 STDINTR50 = new PhysicalLayerSTDINTR50();
                // The StdIntr family shares one field set: antimask latched and mode, antimask
                // sensitivity, chip current index, magnetic switch, microwave/ultrasonic mode, PIR
                // mode and sensitivity.
                STDINTR50.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR50.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // Antimask sensitivity is two-way, and every StdIntr variant below writes it with
                // the STDINTR50 enum even into its own object type.
                STDINTR50.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                // The chip current is written as the numeric value of CaldelioChipCurrent through
                // a (uint) cast, used as an index by the configuration field.
                STDINTR50.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR50.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR50.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // PIR mode is fixed at yes for STDINTR50 and is not read from the device; the
                // StdIntr52 and later branches read PIRMode instead.
                STDINTR50.pirMode = PhysicalLayerBooleanYesNoType.yes;
                // Sensitivity is translated by the shared helper
                // ConvertToConfigStdIntrSensitivity, so all StdIntr variants map it identically.
                STDINTR50.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);

                configDevice = STDINTR50;
            }
            else if (device is StdIntr51Device)
            {
                // StdIntr51 writes the same fields as StdIntr50, including the fixed PIR mode,
                // into a PhysicalLayerSTDINTR51 object.
                StdIntr51Device realDevice = device as StdIntr51Device;

                PhysicalLayerSTDINTR51 STDINTR51 = new PhysicalLayerSTDINTR51();
                STDINTR51.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR51.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR51.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                STDINTR51.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR51.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR51.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // As for StdIntr50, PIR mode is fixed at yes here.
                STDINTR51.pirMode = PhysicalLayerBooleanYesNoType.yes;
                STDINTR51.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);

                configDevice = STDINTR51;
            }
            else if (device is CALDELIOProWA16KDevice)
            {
                // All settings are read from the CALDELIO Pro WA16K device under the same property
                // names the StdIntr devices use.
                CALDELIOProWA16KDevice realDevice = device as CALDELIOProWA16KDevice;

                // The CALDELIO Pro WA16K is written as an STDINTR51 device. Only the subTypeId set at
                // the end tells it apart from a real StdIntr51.
                PhysicalLayerSTDINTR51 STDINTR51 = new PhysicalLayerSTDINTR51();
                STDINTR51.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR51.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR51.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                STDINTR51.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR51.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR51.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // PIR mode is fixed at yes, matching the StdIntr51 branch it is written like.
                STDINTR51.pirMode = PhysicalLayerBooleanYesNoType.yes;
                STDINTR51.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);
                // The subtype marks this STDINTR51 as the CALDELIO Pro variant. Plain StdIntr51 devices
                // leave subTypeId unset.
                STDINTR51.subTypeId = SubTypeOfCALDELIOPro;

                configDevice = STDINTR51;
            }
            else if (device is StdIntr52Device)
            {
                // From StdIntr52 on, the conversion is the same as StdIntr50 except that PIR mode
                // follows the device.
                StdIntr52Device realDevice = device as StdIntr52Device;

                PhysicalLayerSTDINTR52 STDINTR52 = new PhysicalLayerSTDINTR52();
                STDINTR52.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR52.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR52.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                STDINTR52.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR52.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR52.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                // PIR mode is read from the device's PIRMode: Yes gives yes, anything else no.
                STDINTR52.pirMode = realDevice.PIRMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR52.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);

                configDevice = STDINTR52;
            }
            else if (device is StdIntr53Device)
            {
                // StdIntr53 is converted like StdIntr52, with PIR mode taken from the device.
                StdIntr53Device realDevice = device as StdIntr53Device;

                PhysicalLayerSTDINTR53 STDINTR53 = new PhysicalLayerSTDINTR53();
                STDINTR53.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                STDINTR53.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR53.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.pirMode = realDevice.PIRMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);

                configDevice = STDINTR53;
            }
            else if (device is CALDELIOProWA18KDevice)
            {
                // This branch writes the same common StdIntr settings as the StdIntr53 branch
                // above it, before the subtype is added.
                CALDELIOProWA18KDevice realDevice = device as CALDELIOProWA18KDevice;

                // The CALDELIO Pro WA18K is written as an STDINTR53. Unlike a real StdIntr53, PIR mode
                // is fixed at yes, and the CALDELIO Pro subtype is set.
                PhysicalLayerSTDINTR53 STDINTR53 = new PhysicalLayerSTDINTR53();
                STDINTR53.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                STDINTR53.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR53.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR53.pirMode = PhysicalLayerBooleanYesNoType.yes;
                STDINTR53.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);
                // The same SubTypeOfCALDELIOPro constant is used as in the WA16K branch, so the
                // subtype alone does not tell the two CALDELIO Pro models apart; the object's
                // class, STDINTR51 or STDINTR53, does.
                STDINTR53.subTypeId = SubTypeOfCALDELIOPro;

                configDevice = STDINTR53;
            }
            else if (device is StdIntr54Device)
            {
                // StdIntr54 is converted like StdIntr52, with PIR mode taken from the device.
                StdIntr54Device realDevice = device as StdIntr54Device;

                PhysicalLayerSTDINTR54 STDINTR54 = new PhysicalLayerSTDINTR54();
                STDINTR54.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR54.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR54.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                STDINTR54.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR54.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR54.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR54.pirMode = realDevice.PIRMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR54.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);

                configDevice = STDINTR54;
            }
            else if (device is StdIntr55Device)
            {
                // StdIntr55 follows the same pattern, into a PhysicalLayerSTDINTR55 object.
                StdIntr55Device realDevice = device as StdIntr55Device;

                PhysicalLayerSTDINTR55 STDINTR55 = new PhysicalLayerSTDINTR55();
                STDINTR55.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR55.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR55.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                STDINTR55.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR55.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR55.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR55.pirMode = realDevice.PIRMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR55.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);

                configDevice = STDINTR55;
            }
            else if (device is StdIntr56Device)
            {
                // StdIntr56 follows the same pattern, into a PhysicalLayerSTDINTR56 object.
                StdIntr56Device realDevice = device as StdIntr56Device;

                PhysicalLayerSTDINTR56 STDINTR56 = new PhysicalLayerSTDINTR56();
                STDINTR56.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR56.antimaskMode = realDevice.AntimaskMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR56.antimaskSensitivity = realDevice.AntimaskSensitivity == StdIntrAntimaskSensitivityTypes.High ? PhysicalLayerSTDINTR50AntimaskSensitivity.high : PhysicalLayerSTDINTR50AntimaskSensitivity.low;
                STDINTR56.caldelioChipCurrentIndex = (uint)realDevice.CaldelioChipCurrent;
                STDINTR56.magneticSwitchMode = realDevice.MagneticSwitchMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR56.microwaveUltrasonicMode = realDevice.MicrowaveUltrasonicMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR56.pirMode = realDevice.PIRMode == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                STDINTR56.sensitivity = ConvertToConfigStdIntrSensitivity(realDevice.Sensitivity);

                configDevice = STDINTR56;
            }
            else if (device is UP350Device)
            {
                UP350Device realDevice = device as UP350Device;

                PhysicalLayerUP350 UP350 = new PhysicalLayerUP350();
                // UP350 sensitivity is two-way: High gives high and everything else low.
                UP350.sensitivity = realDevice.Sensitivity == UP350SensitivityTypes.High ? PhysicalLayerUP350Sensitivity.high : PhysicalLayerUP350Sensitivity.low;

                configDevice = UP350;
            }
            else if (device is UP370Device)
            {
                UP370Device realDevice = device as UP370Device;

                PhysicalLayerUP370 UP370 = new PhysicalLayerUP370();
                // UP370 has the antimask pair seen for EV435 and IR270, with its own enum types.
                UP370.antimaskLatched = realDevice.AntimaskLatched == YesNoTypes.Yes ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
                UP370.antimaskSensitivity = realDevice.AntimaskSensitivity == UP370AntimaskSensitivityTypes.High ? PhysicalLayerUP370AntimaskSensitivity.high : PhysicalLayerUP370AntimaskSensitivity.low;
                // Four level-and-range values map one to one, including Reduced6Meter to
                // reduced6meter; there is no default case.
                switch (realDevice.Sensitivity)
                {
                    case UP370SensitivityTypes.High10Meter:
                        UP370.sensitivity = PhysicalLayerUP370Sensitivity.high10meter;
                        break;
                    case UP370SensitivityTypes.Low10Meter:
                        UP370.sensitivity = PhysicalLayerUP370Sensitivity.low10meter;
                        break;
                    case UP370SensitivityTypes.Medium10Meter:
                        UP370.sensitivity = PhysicalLayerUP370Sensitivity.medium10meter;
                        break;
                    case UP370SensitivityTypes.Reduced6Meter:
                        UP370.sensitivity = PhysicalLayerUP370Sensitivity.reduced6meter;
                        break;
                }

                configDevice = UP370;
            }
            else if (device is FAPO420Device)
            {
                // The fire detectors from here on share a pattern: a main sensitivity and an
                // alternative sensitivity mapped with the same table, then indicator settings.
                FAPO420Device realDevice = device as FAPO420Device;
                PhysicalLayerFAPO420 FAPO420 = new PhysicalLayerFAPO420();
                // Main and alternative sensitivities are mapped separately with the same
                // three-level table; for example Sensitivity High with SensitivityAlternative Low
                // gives high and low.
                switch (realDevice.Sensitivity)
                {
                    case FireHighMediumLowSensitivityTypes.High:
                        FAPO420.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.high;
                        break;
                    case FireHighMediumLowSensitivityTypes.Low:
                        FAPO420.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.low;
                        break;
                    case FireHighMediumLowSensitivityTypes.Medium:
                        FAPO420.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.medium;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FireHighMediumLowSensitivityTypes.High:
                        FAPO420.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.high;
                        break;
                    case FireHighMediumLowSensitivityTypes.Low:
                        FAPO420.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.low;
                        break;
                    case FireHighMediumLowSensitivityTypes.Medium:
                        FAPO420.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.medium;
                        break;
                }
                // Written as a switch rather than a conditional, so a value other than Yes or No
                // leaves operatingIndicator at its default instead of turning into no.
                switch (realDevice.OperatingIndicator)
                {
                    case YesNoTypes.Yes:
                        FAPO420.operatingIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        FAPO420.operatingIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                // The remote alarm indicator has three states, none, blinking and steady, each
                // mapped to its same-named value.
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case RemoteAlarmIndicatorTypes.Blinking:
                        FAPO420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.blinking;
                        break;
                    case RemoteAlarmIndicatorTypes.None:
                        FAPO420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.none;
                        break;
                    case RemoteAlarmIndicatorTypes.Steady:
                        FAPO420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.steady;
                        break;
                }

                configDevice = FAPO420;
            }
            else if (device is FMC210Device)
            {
                // An FMC210 device produces a PhysicalLayerDM210 object with no settings.
                PhysicalLayerDM210 DM210 = new PhysicalLayerDM210();

                configDevice = DM210;
            }
            else if (device is FNB420ABDevice)
            {
                // FNB420AB and FNB420BS carry no settings; each branch writes an empty object of
                // its own type.
                PhysicalLayerFNB420AB FNB420AB = new PhysicalLayerFNB420AB();

                configDevice = FNB420AB;
            }
            else if (device is FNB420BSDevice)
            {
                PhysicalLayerFNB420BS FNB420BS = new PhysicalLayerFNB420BS();

                configDevice = FNB420BS;
            }
            else if (device is FNB420UBSDevice)
            {
                FNB420UBSDevice realDevice = device as FNB420UBSDevice;

                PhysicalLayerFNB420UBS FNB420UBS = new PhysicalLayerFNB420UBS();
                // BatterySupervis is a string field, so the bool becomes the literal text yes or
                // no rather than a PhysicalLayerBooleanYesNoType value.
                FNB420UBS.BatterySupervis = realDevice.BatterySupervision ? "yes" : "no";

                configDevice = FNB420UBS;
            }
            else if (device is FNB420UABDevice)
            {
                FNB420UABDevice realDevice = device as FNB420UABDevice;

                PhysicalLayerFNB420UAB FNB420UAB = new PhysicalLayerFNB420UAB();
                // Same string-valued battery supervision as FNB420UBS.
                FNB420UAB.BatterySupervis = realDevice.BatterySupervision ? "yes" : "no";

                configDevice = FNB420UAB;
            }
            else if (device is FNS420RDevice)
            {
                // FNS420R takes only the three-state remote alarm indicator.
                FNS420RDevice realDevice = device as FNS420RDevice;
                PhysicalLayerFNS420R FNS420R = new PhysicalLayerFNS420R();
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case RemoteAlarmIndicatorTypes.Blinking:
                        FNS420R.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.blinking;
                        break;
                    case RemoteAlarmIndicatorTypes.None:
                        FNS420R.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.none;
                        break;
                    case RemoteAlarmIndicatorTypes.Steady:
                        FNS420R.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.steady;
                        break;
                }

                configDevice = FNS420R;
            }
            else if (device is FAPO520Device)
            {
                // FAPO520 is converted like FAPO420: two three-level sensitivities, the operating
                // indicator and the three-state remote alarm indicator.
                FAPO520Device realDevice = device as FAPO520Device;
                PhysicalLayerFAPO520 FAPO520 = new PhysicalLayerFAPO520();
                switch (realDevice.Sensitivity)
                {
                    case FireHighMediumLowSensitivityTypes.High:
                        FAPO520.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.high;
                        break;
                    case FireHighMediumLowSensitivityTypes.Low:
                        FAPO520.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.low;
                        break;
                    case FireHighMediumLowSensitivityTypes.Medium:
                        FAPO520.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.medium;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FireHighMediumLowSensitivityTypes.High:
                        FAPO520.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.high;
                        break;
                    case FireHighMediumLowSensitivityTypes.Low:
                        FAPO520.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.low;
                        break;
                    case FireHighMediumLowSensitivityTypes.Medium:
                        FAPO520.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.medium;
                        break;
                }
                switch (realDevice.OperatingIndicator)
                {
                    case YesNoTypes.Yes:
                        FAPO520.operatingIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        FAPO520.operatingIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case RemoteAlarmIndicatorTypes.Blinking:
                        FAPO520.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.blinking;
                        break;
                    case RemoteAlarmIndicatorTypes.None:
                        FAPO520.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.none;
                        break;
                    case RemoteAlarmIndicatorTypes.Steady:
                        FAPO520.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.steady;
                        break;
                }

                configDevice = FAPO520;
            }
            else if (device is FAPOTC420Device)
            {
                // The twelve application environments map one to one onto the configuration's
                // environment values, for example EdpRoom to edpRoom and KitchenCasino to
                // kitchenCasino.
                FAPOTC420Device realDevice = device as FAPOTC420Device;
                PhysicalLayerFAPOTC420 FAPOTC420 = new PhysicalLayerFAPOTC420();
                switch (realDevice.Sensitivity)
                {
                    case FAPOTC420SensitivityTypes.ConferenceHall:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.conferenceHall;
                        break;
                    case FAPOTC420SensitivityTypes.EdpRoom:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.edpRoom;
                        break;
                    case FAPOTC420SensitivityTypes.Garage:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.garage;
                        break;
                    case FAPOTC420SensitivityTypes.HighStorageWarehouse:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOTC420SensitivityTypes.KitchenCasino:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.kitchenCasino;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeAfterHour:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeAfterHour;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeDayMode:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeDayMode;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeSmoker:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeSmoker;
                        break;
                    case FAPOTC420SensitivityTypes.ProductionLocation:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.productionLocation;
                        break;
                    case FAPOTC420SensitivityTypes.School:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.school;
                        break;
                    case FAPOTC420SensitivityTypes.Theater:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.theater;
                        break;
                    case FAPOTC420SensitivityTypes.Warehouse:
                        FAPOTC420.sensitivity = PhysicalLayerFAPOTC420Sensitivity.warehouse;
                        break;
                }
                // The alternative sensitivity uses the same twelve-value table, written into
                // sensitivityAlternative.
                switch (realDevice.SensitivityAlternative)
                {
                    case FAPOTC420SensitivityTypes.ConferenceHall:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.conferenceHall;
                        break;
                    case FAPOTC420SensitivityTypes.EdpRoom:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.edpRoom;
                        break;
                    case FAPOTC420SensitivityTypes.Garage:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.garage;
                        break;
                    case FAPOTC420SensitivityTypes.HighStorageWarehouse:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOTC420SensitivityTypes.KitchenCasino:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.kitchenCasino;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeAfterHour:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeAfterHour;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeDayMode:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeDayMode;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeSmoker:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeSmoker;
                        break;
                    case FAPOTC420SensitivityTypes.ProductionLocation:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.productionLocation;
                        break;
                    case FAPOTC420SensitivityTypes.School:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.school;
                        break;
                    case FAPOTC420SensitivityTypes.Theater:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.theater;
                        break;
                    case FAPOTC420SensitivityTypes.Warehouse:
                        FAPOTC420.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.warehouse;
                        break;
                }
                // As in the other fire branches, an operating indicator outside Yes and No leaves
                // the field unassigned.
                switch (realDevice.OperatingIndicator)
                {
                    case YesNoTypes.Yes:
                        FAPOTC420.operatingIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        FAPOTC420.operatingIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case RemoteAlarmIndicatorTypes.Blinking:
                        FAPOTC420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.blinking;
                        break;
                    case RemoteAlarmIndicatorTypes.None:
                        FAPOTC420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.none;
                        break;
                    case RemoteAlarmIndicatorTypes.Steady:
                        FAPOTC420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.steady;
                        break;
                }

                configDevice = FAPOTC420;
            }
            else if (device is FAPOC520Device)
            {
                // FAPOC520 reuses the FAPOTC420 enums on both sides, so its twelve environment
                // cases match the FAPOTC420 branch one for one.
                FAPOC520Device realDevice = device as FAPOC520Device;
                PhysicalLayerFAPOC520 FAPOC520 = new PhysicalLayerFAPOC520();
                switch (realDevice.Sensitivity)
                {
                    case FAPOTC420SensitivityTypes.ConferenceHall:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.conferenceHall;
                        break;
                    case FAPOTC420SensitivityTypes.EdpRoom:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.edpRoom;
                        break;
                    case FAPOTC420SensitivityTypes.Garage:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.garage;
                        break;
                    case FAPOTC420SensitivityTypes.HighStorageWarehouse:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOTC420SensitivityTypes.KitchenCasino:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.kitchenCasino;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeAfterHour:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeAfterHour;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeDayMode:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeDayMode;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeSmoker:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeSmoker;
                        break;
                    case FAPOTC420SensitivityTypes.ProductionLocation:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.productionLocation;
                        break;
                    case FAPOTC420SensitivityTypes.School:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.school;
                        break;
                    case FAPOTC420SensitivityTypes.Theater:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.theater;
                        break;
                    case FAPOTC420SensitivityTypes.Warehouse:
                        FAPOC520.sensitivity = PhysicalLayerFAPOTC420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FAPOTC420SensitivityTypes.ConferenceHall:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.conferenceHall;
                        break;
                    case FAPOTC420SensitivityTypes.EdpRoom:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.edpRoom;
                        break;
                    case FAPOTC420SensitivityTypes.Garage:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.garage;
                        break;
                    case FAPOTC420SensitivityTypes.HighStorageWarehouse:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOTC420SensitivityTypes.KitchenCasino:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.kitchenCasino;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeAfterHour:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeAfterHour;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeDayMode:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeDayMode;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeSmoker:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeSmoker;
                        break;
                    case FAPOTC420SensitivityTypes.ProductionLocation:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.productionLocation;
                        break;
                    case FAPOTC420SensitivityTypes.School:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.school;
                        break;
                    case FAPOTC420SensitivityTypes.Theater:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.theater;
                        break;
                    case FAPOTC420SensitivityTypes.Warehouse:
                        FAPOC520.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.OperatingIndicator)
                {
                    case YesNoTypes.Yes:
                        FAPOC520.operatingIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        FAPOC520.operatingIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case RemoteAlarmIndicatorTypes.Blinking:
                        FAPOC520.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.blinking;
                        break;
                    case RemoteAlarmIndicatorTypes.None:
                        FAPOC520.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.none;
                        break;
                    case RemoteAlarmIndicatorTypes.Steady:
                        FAPOC520.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.steady;
                        break;
                }

                configDevice = FAPOC520;
            }
            else if (device is FAPOT420Device)
            {
                // Fifteen values: the twelve environments of FAPOTC420 plus FixedTempHeatOnly,
                // OpticalOnly and RateOfRiseOnly, each mapped to the same-named configuration
                // value.
                FAPOT420Device realDevice = device as FAPOT420Device;
                PhysicalLayerFAPOT420 FAPOT420 = new PhysicalLayerFAPOT420();
                switch (realDevice.Sensitivity)
                {
                    case FAPOT420SensitivityTypes.ConferenceHall:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.conferenceHall;
                        break;
                    case FAPOT420SensitivityTypes.EdpRoom:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.edpRoom;
                        break;
                    case FAPOT420SensitivityTypes.FixedTempHeatOnly:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly;
                        break;
                    case FAPOT420SensitivityTypes.Garage:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.garage;
                        break;
                    case FAPOT420SensitivityTypes.HighStorageWarehouse:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOT420SensitivityTypes.KitchenCasino:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.kitchenCasino;
                        break;
                    case FAPOT420SensitivityTypes.OfficeAfterHour:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeAfterHour;
                        break;
                    case FAPOT420SensitivityTypes.OfficeDayMode:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeDayMode;
                        break;
                    case FAPOT420SensitivityTypes.OfficeSmoker:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeSmoker;
                        break;
                    case FAPOT420SensitivityTypes.OpticalOnly:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.opticalOnly;
                        break;
                    case FAPOT420SensitivityTypes.ProductionLocation:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.productionLocation;
                        break;
                    case FAPOT420SensitivityTypes.RateOfRiseOnly:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly;
                        break;
                    case FAPOT420SensitivityTypes.School:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.school;
                        break;
                    case FAPOT420SensitivityTypes.Theater:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.theater;
                        break;
                    case FAPOT420SensitivityTypes.Warehouse:
                        FAPOT420.sensitivity = PhysicalLayerFAPOT420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FAPOT420SensitivityTypes.ConferenceHall:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.conferenceHall;
                        break;
                    case FAPOT420SensitivityTypes.EdpRoom:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.edpRoom;
                        break;
                    case FAPOT420SensitivityTypes.FixedTempHeatOnly:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly;
                        break;
                    case FAPOT420SensitivityTypes.Garage:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.garage;
                        break;
                    case FAPOT420SensitivityTypes.HighStorageWarehouse:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOT420SensitivityTypes.KitchenCasino:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.kitchenCasino;
                        break;
                    case FAPOT420SensitivityTypes.OfficeAfterHour:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeAfterHour;
                        break;
                    case FAPOT420SensitivityTypes.OfficeDayMode:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeDayMode;
                        break;
                    case FAPOT420SensitivityTypes.OfficeSmoker:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeSmoker;
                        break;
                    case FAPOT420SensitivityTypes.OpticalOnly:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.opticalOnly;
                        break;
                    case FAPOT420SensitivityTypes.ProductionLocation:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.productionLocation;
                        break;
                    case FAPOT420SensitivityTypes.RateOfRiseOnly:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly;
                        break;
                    case FAPOT420SensitivityTypes.School:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.school;
                        break;
                    case FAPOT420SensitivityTypes.Theater:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.theater;
                        break;
                    case FAPOT420SensitivityTypes.Warehouse:
                        FAPOT420.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.OperatingIndicator)
                {
                    case YesNoTypes.Yes:
                        FAPOT420.operatingIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        FAPOT420.operatingIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case RemoteAlarmIndicatorTypes.Blinking:
                        FAPOT420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.blinking;
                        break;
                    case RemoteAlarmIndicatorTypes.None:
                        FAPOT420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.none;
                        break;
                    case RemoteAlarmIndicatorTypes.Steady:
                        FAPOT420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.steady;
                        break;
                }

                configDevice = FAPOT420;
            }
            else if (device is FAPO500Device)
            {
                // FAPO500 has no operating indicator, and its remote alarm indicator is a yes/no
                // value from YesNoTypes rather than the none/blinking/steady choice of FAPO420.
                FAPO500Device realDevice = device as FAPO500Device;
                PhysicalLayerFAPO500 FAPO500 = new PhysicalLayerFAPO500();
                switch (realDevice.Sensitivity)
                {
                    case FireHighMediumLowSensitivityTypes.High:
                        FAPO500.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.high;
                        break;
                    case FireHighMediumLowSensitivityTypes.Low:
                        FAPO500.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.low;
                        break;
                    case FireHighMediumLowSensitivityTypes.Medium:
                        FAPO500.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.medium;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FireHighMediumLowSensitivityTypes.High:
                        FAPO500.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.high;
                        break;
                    case FireHighMediumLowSensitivityTypes.Low:
                        FAPO500.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.low;
                        break;
                    case FireHighMediumLowSensitivityTypes.Medium:
                        FAPO500.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.medium;
                        break;
                }
                // Yes gives yes and No gives no; any other value leaves remoteAlarmIndicator
                // unassigned.
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case YesNoTypes.Yes:
                        FAPO500.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        FAPO500.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }

                configDevice = FAPO500;
            }
            else if (device is FAPOC500Device)
            {
                // FAPOC500 has its own sensitivity enums on both sides; its switch lists eleven
                // environments, and any value outside them leaves the field at its default.
                FAPOC500Device realDevice = device as FAPOC500Device;
                PhysicalLayerFAPOC500 FAPOC500 = new PhysicalLayerFAPOC500();
                switch (realDevice.Sensitivity)
                {
                    case FAPOC500SensitivityTypes.ConferenceHall:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.conferenceHall;
                        break;
                    case FAPOC500SensitivityTypes.EdpRoom:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.edpRoom;
                        break;
                    case FAPOC500SensitivityTypes.Garage:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.garage;
                        break;
                    case FAPOC500SensitivityTypes.HighStorageWarehouse:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOC500SensitivityTypes.KitchenCasino:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.kitchenCasino;
                        break;
                    case FAPOC500SensitivityTypes.OfficeAfterHour:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.officeAfterHour;
                        break;
                    case FAPOC500SensitivityTypes.OfficeDayMode:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.officeDayMode;
                        break;
                    case FAPOC500SensitivityTypes.OfficeSmoker:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.officeSmoker;
                        break;
                    case FAPOC500SensitivityTypes.School:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.school;
                        break;
                    case FAPOC500SensitivityTypes.Theater:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.theater;
                        break;
                    case FAPOC500SensitivityTypes.Warehouse:
                        FAPOC500.sensitivity = PhysicalLayerFAPOC500Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FAPOC500SensitivityTypes.ConferenceHall:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.conferenceHall;
                        break;
                    case FAPOC500SensitivityTypes.EdpRoom:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.edpRoom;
                        break;
                    case FAPOC500SensitivityTypes.Garage:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.garage;
                        break;
                    case FAPOC500SensitivityTypes.HighStorageWarehouse:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOC500SensitivityTypes.KitchenCasino:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.kitchenCasino;
                        break;
                    case FAPOC500SensitivityTypes.OfficeAfterHour:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.officeAfterHour;
                        break;
                    case FAPOC500SensitivityTypes.OfficeDayMode:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.officeDayMode;
                        break;
                    case FAPOC500SensitivityTypes.OfficeSmoker:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.officeSmoker;
                        break;
                    case FAPOC500SensitivityTypes.School:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.school;
                        break;
                    case FAPOC500SensitivityTypes.Theater:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.theater;
                        break;
                    case FAPOC500SensitivityTypes.Warehouse:
                        FAPOC500.sensitivityAlternative = PhysicalLayerFAPOC500Sensitivity.warehouse;
                        break;
                }
                // As for FAPO500, the remote alarm indicator here is a yes/no value, and there is
                // no operating indicator.
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case YesNoTypes.Yes:
                        FAPOC500.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        FAPOC500.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                configDevice = FAPOC500;
            }
            else if (device is O400Device)
            {
                // O400 uses the three-level fire sensitivity table for both sensitivities and a
                // yes/no remote alarm indicator, with no operating indicator.
                O400Device realDevice = device as O400Device;

                PhysicalLayerO400 O400 = new PhysicalLayerO400();
                switch (realDevice.Sensitivity)
                {
                    case FireHighMediumLowSensitivityTypes.High:
                        O400.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.high;
                        break;
                    case FireHighMediumLowSensitivityTypes.Low:
                        O400.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.low;
                        break;
                    case FireHighMediumLowSensitivityTypes.Medium:
                        O400.sensitivity = PhysicalLayerFireHighMediumLowSensitivity.medium;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FireHighMediumLowSensitivityTypes.High:
                        O400.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.high;
                        break;
                    case FireHighMediumLowSensitivityTypes.Low:
                        O400.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.low;
                        break;
                    case FireHighMediumLowSensitivityTypes.Medium:
                        O400.sensitivityAlternative = PhysicalLayerFireHighMediumLowSensitivity.medium;
                        break;
                }
                // The yes/no remote alarm indicator is set through a switch, so only Yes and No
                // assign it.
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case YesNoTypes.Yes:
                        O400.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        O400.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }

                configDevice = O400;
            }
            else if (device is OC410Device)
            {
                // OC410 uses the twelve-value FAPOTC420 enums for both sensitivities and a yes/no
                // remote alarm indicator.
                OC410Device realDevice = device as OC410Device;
                PhysicalLayerOC410 OC410 = new PhysicalLayerOC410();
                switch (realDevice.Sensitivity)
                {
                    case FAPOTC420SensitivityTypes.ConferenceHall:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.conferenceHall;
                        break;
                    case FAPOTC420SensitivityTypes.EdpRoom:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.edpRoom;
                        break;
                    case FAPOTC420SensitivityTypes.Garage:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.garage;
                        break;
                    case FAPOTC420SensitivityTypes.HighStorageWarehouse:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOTC420SensitivityTypes.KitchenCasino:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.kitchenCasino;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeAfterHour:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeAfterHour;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeDayMode:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeDayMode;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeSmoker:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.officeSmoker;
                        break;
                    case FAPOTC420SensitivityTypes.ProductionLocation:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.productionLocation;
                        break;
                    case FAPOTC420SensitivityTypes.School:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.school;
                        break;
                    case FAPOTC420SensitivityTypes.Theater:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.theater;
                        break;
                    case FAPOTC420SensitivityTypes.Warehouse:
                        OC410.sensitivity = PhysicalLayerFAPOTC420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FAPOTC420SensitivityTypes.ConferenceHall:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.conferenceHall;
                        break;
                    case FAPOTC420SensitivityTypes.EdpRoom:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.edpRoom;
                        break;
                    case FAPOTC420SensitivityTypes.Garage:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.garage;
                        break;
                    case FAPOTC420SensitivityTypes.HighStorageWarehouse:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOTC420SensitivityTypes.KitchenCasino:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.kitchenCasino;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeAfterHour:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeAfterHour;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeDayMode:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeDayMode;
                        break;
                    case FAPOTC420SensitivityTypes.OfficeSmoker:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.officeSmoker;
                        break;
                    case FAPOTC420SensitivityTypes.ProductionLocation:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.productionLocation;
                        break;
                    case FAPOTC420SensitivityTypes.School:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.school;
                        break;
                    case FAPOTC420SensitivityTypes.Theater:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.theater;
                        break;
                    case FAPOTC420SensitivityTypes.Warehouse:
                        OC410.sensitivityAlternative = PhysicalLayerFAPOTC420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case YesNoTypes.Yes:
                        OC410.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        OC410.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                configDevice = OC410;
            }
            else if (device is OT400Device)
            {
                // OT400 uses the fifteen-value FAPOT420 enums for both sensitivities and a yes/no
                // remote alarm indicator.
                OT400Device realDevice = device as OT400Device;
                PhysicalLayerOT400 OT400 = new PhysicalLayerOT400();
                switch (realDevice.Sensitivity)
                {
                    case FAPOT420SensitivityTypes.ConferenceHall:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.conferenceHall;
                        break;
                    case FAPOT420SensitivityTypes.EdpRoom:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.edpRoom;
                        break;
                    case FAPOT420SensitivityTypes.FixedTempHeatOnly:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly;
                        break;
                    case FAPOT420SensitivityTypes.Garage:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.garage;
                        break;
                    case FAPOT420SensitivityTypes.HighStorageWarehouse:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOT420SensitivityTypes.KitchenCasino:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.kitchenCasino;
                        break;
                    case FAPOT420SensitivityTypes.OfficeAfterHour:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeAfterHour;
                        break;
                    case FAPOT420SensitivityTypes.OfficeDayMode:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeDayMode;
                        break;
                    case FAPOT420SensitivityTypes.OfficeSmoker:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeSmoker;
                        break;
                    case FAPOT420SensitivityTypes.OpticalOnly:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.opticalOnly;
                        break;
                    case FAPOT420SensitivityTypes.ProductionLocation:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.productionLocation;
                        break;
                    case FAPOT420SensitivityTypes.RateOfRiseOnly:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly;
                        break;
                    case FAPOT420SensitivityTypes.School:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.school;
                        break;
                    case FAPOT420SensitivityTypes.Theater:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.theater;
                        break;
                    case FAPOT420SensitivityTypes.Warehouse:
                        OT400.sensitivity = PhysicalLayerFAPOT420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FAPOT420SensitivityTypes.ConferenceHall:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.conferenceHall;
                        break;
                    case FAPOT420SensitivityTypes.EdpRoom:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.edpRoom;
                        break;
                    case FAPOT420SensitivityTypes.FixedTempHeatOnly:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly;
                        break;
                    case FAPOT420SensitivityTypes.Garage:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.garage;
                        break;
                    case FAPOT420SensitivityTypes.HighStorageWarehouse:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOT420SensitivityTypes.KitchenCasino:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.kitchenCasino;
                        break;
                    case FAPOT420SensitivityTypes.OfficeAfterHour:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeAfterHour;
                        break;
                    case FAPOT420SensitivityTypes.OfficeDayMode:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeDayMode;
                        break;
                    case FAPOT420SensitivityTypes.OfficeSmoker:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeSmoker;
                        break;
                    case FAPOT420SensitivityTypes.OpticalOnly:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.opticalOnly;
                        break;
                    case FAPOT420SensitivityTypes.ProductionLocation:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.productionLocation;
                        break;
                    case FAPOT420SensitivityTypes.RateOfRiseOnly:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly;
                        break;
                    case FAPOT420SensitivityTypes.School:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.school;
                        break;
                    case FAPOT420SensitivityTypes.Theater:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.theater;
                        break;
                    case FAPOT420SensitivityTypes.Warehouse:
                        OT400.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case YesNoTypes.Yes:
                        OT400.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        OT400.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                configDevice = OT400;
            }
            else if (device is OTC410Device)
            {
                // OTC410 is converted like OT400, with the same fifteen-value tables and yes/no
                // remote alarm indicator.
                OTC410Device realDevice = device as OTC410Device;
                PhysicalLayerOTC410 OTC410 = new PhysicalLayerOTC410();
                switch (realDevice.Sensitivity)
                {
                    case FAPOT420SensitivityTypes.ConferenceHall:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.conferenceHall;
                        break;
                    case FAPOT420SensitivityTypes.EdpRoom:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.edpRoom;
                        break;
                    case FAPOT420SensitivityTypes.FixedTempHeatOnly:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly;
                        break;
                    case FAPOT420SensitivityTypes.Garage:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.garage;
                        break;
                    case FAPOT420SensitivityTypes.HighStorageWarehouse:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOT420SensitivityTypes.KitchenCasino:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.kitchenCasino;
                        break;
                    case FAPOT420SensitivityTypes.OfficeAfterHour:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeAfterHour;
                        break;
                    case FAPOT420SensitivityTypes.OfficeDayMode:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeDayMode;
                        break;
                    case FAPOT420SensitivityTypes.OfficeSmoker:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.officeSmoker;
                        break;
                    case FAPOT420SensitivityTypes.OpticalOnly:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.opticalOnly;
                        break;
                    case FAPOT420SensitivityTypes.ProductionLocation:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.productionLocation;
                        break;
                    case FAPOT420SensitivityTypes.RateOfRiseOnly:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly;
                        break;
                    case FAPOT420SensitivityTypes.School:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.school;
                        break;
                    case FAPOT420SensitivityTypes.Theater:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.theater;
                        break;
                    case FAPOT420SensitivityTypes.Warehouse:
                        OTC410.sensitivity = PhysicalLayerFAPOT420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case FAPOT420SensitivityTypes.ConferenceHall:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.conferenceHall;
                        break;
                    case FAPOT420SensitivityTypes.EdpRoom:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.edpRoom;
                        break;
                    case FAPOT420SensitivityTypes.FixedTempHeatOnly:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly;
                        break;
                    case FAPOT420SensitivityTypes.Garage:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.garage;
                        break;
                    case FAPOT420SensitivityTypes.HighStorageWarehouse:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse;
                        break;
                    case FAPOT420SensitivityTypes.KitchenCasino:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.kitchenCasino;
                        break;
                    case FAPOT420SensitivityTypes.OfficeAfterHour:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeAfterHour;
                        break;
                    case FAPOT420SensitivityTypes.OfficeDayMode:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeDayMode;
                        break;
                    case FAPOT420SensitivityTypes.OfficeSmoker:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.officeSmoker;
                        break;
                    case FAPOT420SensitivityTypes.OpticalOnly:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.opticalOnly;
                        break;
                    case FAPOT420SensitivityTypes.ProductionLocation:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.productionLocation;
                        break;
                    case FAPOT420SensitivityTypes.RateOfRiseOnly:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly;
                        break;
                    case FAPOT420SensitivityTypes.School:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.school;
                        break;
                    case FAPOT420SensitivityTypes.Theater:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.theater;
                        break;
                    case FAPOT420SensitivityTypes.Warehouse:
                        OTC410.sensitivityAlternative = PhysicalLayerFAPOT420Sensitivity.warehouse;
                        break;
                }
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case YesNoTypes.Yes:
                        OTC410.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        OTC410.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                configDevice = OTC410;
            }
            else if (device is T400Device)
            {
                // The six MAGT400 temperature ranges map one to one, for example
                // TemperatureRangeA2S to temperatureRangeA2S.
                T400Device realDevice = device as T400Device;
                PhysicalLayerT400 T400 = new PhysicalLayerT400();
                switch (realDevice.Sensitivity)
                {
                    case MAGT400SensitivityTypes.TemperatureRangeA1:
                        T400.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeA1;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA1R:
                        T400.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeA1R;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA2R:
                        T400.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeA2R;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA2S:
                        T400.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeA2S;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeBR:
                        T400.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeBR;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeBS:
                        T400.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeBS;
                        break;
                }
                // The alternative sensitivity uses the same six-range table.
                switch (realDevice.SensitivityAlternative)
                {
                    case MAGT400SensitivityTypes.TemperatureRangeA1:
                        T400.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeA1;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA1R:
                        T400.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeA1R;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA2R:
                        T400.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeA2R;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA2S:
                        T400.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeA2S;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeBR:
                        T400.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeBR;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeBS:
                        T400.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeBS;
                        break;
                }
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case YesNoTypes.Yes:
                        T400.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        T400.remoteAlarmIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                configDevice = T400;
            }
            else if (device is FAHT420Device)
            {
                // FAHT420 uses the same six MAGT400 ranges as T400 but also writes an operating
                // indicator and the three-state remote alarm indicator.
                FAHT420Device realDevice = device as FAHT420Device;
                PhysicalLayerFAHT420 FAHT420 = new PhysicalLayerFAHT420();
                switch (realDevice.Sensitivity)
                {
                    case MAGT400SensitivityTypes.TemperatureRangeA1:
                        FAHT420.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeA1;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA1R:
                        FAHT420.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeA1R;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA2R:
                        FAHT420.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeA2R;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA2S:
                        FAHT420.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeA2S;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeBR:
                        FAHT420.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeBR;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeBS:
                        FAHT420.sensitivity = PhysicalLayerMAGT400Sensitivity.temperatureRangeBS;
                        break;
                }
                switch (realDevice.SensitivityAlternative)
                {
                    case MAGT400SensitivityTypes.TemperatureRangeA1:
                        FAHT420.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeA1;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA1R:
                        FAHT420.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeA1R;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA2R:
                        FAHT420.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeA2R;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeA2S:
                        FAHT420.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeA2S;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeBR:
                        FAHT420.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeBR;
                        break;
                    case MAGT400SensitivityTypes.TemperatureRangeBS:
                        FAHT420.sensitivityAlternative = PhysicalLayerMAGT400Sensitivity.temperatureRangeBS;
                        break;
                }
                // Only Yes and No assign the operating indicator.
                switch (realDevice.OperatingIndicator)
                {
                    case YesNoTypes.Yes:
                        FAHT420.operatingIndicator = PhysicalLayerBooleanYesNoType.yes;
                        break;
                    case YesNoTypes.No:
                        FAHT420.operatingIndicator = PhysicalLayerBooleanYesNoType.no;
                        break;
                }
                // The cases are listed with None first, but the mapping is the same one-to-one
                // three-state table as in the other fire branches.
                switch (realDevice.RemoteAlarmIndicator)
                {
                    case RemoteAlarmIndicatorTypes.None:
                        FAHT420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.none;
                        break;
                    case RemoteAlarmIndicatorTypes.Blinking:
                        FAHT420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.blinking;
                        break;
                    case RemoteAlarmIndicatorTypes.Steady:
                        FAHT420.remoteAlarmIndicator = PhysicalLayerRemoteAlarmIndicator.steady;
                        break;
                }
                configDevice = FAHT420;
            }

            // Returns the object built by the matching branch, or null when no branch matched.
            return configDevice;
        }
    }
}
