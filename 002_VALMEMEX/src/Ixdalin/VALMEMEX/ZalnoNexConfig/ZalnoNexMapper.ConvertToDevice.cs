/*
 * Turns one deserialized gateway configuration object into the matching domain device for the
 * panel. ConvertToDevice tests the object's runtime type against a long else-if chain, casts it,
 * and builds the domain device from the DisplayInfo display name for the target type and the
 * shared static m_Panel. It then copies settings through zero tests, unchecked enum casts, yes
 * comparisons and switch statements. The smartkey branches also build child devices and attach
 * them to the reader's C-point and relay ports. The EMIL120 branch reads ValmemexSession state,
 * and an object matching no tested type, null included, yields a null result.
 */
using System.Xml.Serialization;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;

namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{
    public static partial class ZalnoNexMapper
    {
        /// <summary>
        /// Returns a newly built domain device, or null when configDevice is null or is of a type
        /// that no branch tests, because an is test on null is false. The branches are tried from
        /// top to bottom and the first type test that succeeds decides the result. If one listed
        /// source type derived from another listed earlier, the earlier branch would take it, so
        /// moving a branch can change which device a derived source produces. A setting the source
        /// does not carry, or a value a switch does not list, keeps whatever the device constructor
        /// gave it.
        /// </summary>
        private static Ixdalin.VALMEMEX.Domain.Device ConvertToDevice(object configDevice)
        {
            #region ATX 100

            // device starts as null and is assigned in at most one branch, because the branches
            // form a single else-if chain. If no branch matches, the null reaches the return
            // statement at the end unchanged. Branches that need extra steps build a typed local
            // first and assign it to device last, so device holds a complete object whenever it is
            // not null.
            Ixdalin.VALMEMEX.Domain.Device device = null;
            if (configDevice is PhysicalLayerATX100)
            {
                // The is test in the branch condition guarantees that this as cast succeeds, so
                // physicalLayerATX100 is not null here. Later branches that read source fields
                // open with the same test-then-cast pair; branches that read nothing from the
                // source skip the cast and use the type test alone.
                PhysicalLayerATX100 physicalLayerATX100 = configDevice as PhysicalLayerATX100;
                // The display name comes from DisplayInfo.GetDisplayName for the domain type, not
                // from any text in the configuration. The second constructor argument is the
                // static m_Panel as it stands when this method runs, so the mapper's panel must be
                // in place before conversion starts. The same two arguments are used by the other
                // top-level device constructions in this method.
                device = new ATx100Device(DisplayInfo.GetDisplayName(typeof(ATx100Device)), m_Panel)
                {

                    // BuzzerActivity is a plain bool. Only the yes member of
                    // PhysicalLayerBooleanYesNoType gives true; no, or any other value of that
                    // enum, gives false. The ternary produces the same value as the comparison on
                    // its own, so removing it would not change the result.
                    BuzzerActivity = (physicalLayerATX100.buzzerActivity == PhysicalLayerBooleanYesNoType.yes ? true : false),
                };

            }

            #endregion

            #region ATG 420

            else if (configDevice is PhysicalLayerATG420)
            {
                // ATG420 follows the ATX100 pattern exactly: a cast, a device built with its own
                // display name and m_Panel, and a single buzzer flag taken from the configuration.
                PhysicalLayerATG420 physicalLayerATG420 = configDevice as PhysicalLayerATG420;
                device = new ATG420Device(DisplayInfo.GetDisplayName(typeof(ATG420Device)), m_Panel)
                {

                    // Example: a source whose buzzerActivity is yes yields BuzzerActivity true; a
                    // source whose buzzerActivity is no yields false. No other field of the ATG420
                    // source is read.
                    BuzzerActivity = (physicalLayerATG420.buzzerActivity == PhysicalLayerBooleanYesNoType.yes ? true : false),
                };

            }

            #endregion

            #region ATB 420

            else if (configDevice is PhysicalLayerATB420)
            {
                // ATB420 is the third keypad-style branch with the same one-flag mapping as ATX100
                // and ATG420; a change to how the buzzer flag is read would have to be repeated in
                // each of these branches and in the NKK100, NNK110 and NTK100 branches.
                PhysicalLayerATB420 physicalLayerATB420 = configDevice as PhysicalLayerATB420;
                device = new ATB420Device(DisplayInfo.GetDisplayName(typeof(ATB420Device)), m_Panel)
                {

                    // The comparison is against the named yes member, so the result depends on the
                    // member, not on its underlying number. This differs from the zero tests used
                    // by several detector branches further down.
                    BuzzerActivity = (physicalLayerATB420.buzzerActivity == PhysicalLayerBooleanYesNoType.yes ? true : false),
                };

            }

            #endregion

            #region DS840

            else if (configDevice is PhysicalLayerDS840)
            {
                // DS840 reads a single field, sensitivity, and compares it through its underlying
                // integer rather than by member name.
                PhysicalLayerDS840 physicalLayerDS840 = configDevice as PhysicalLayerDS840;
                device = new DS840Device(DisplayInfo.GetDisplayName(typeof(DS840Device)), m_Panel)
                {

                    // The zero test maps underlying value 0 to High and every other value to Low.
                    // Example: 1 gives Low, and an undefined value such as 7 gives Low as well,
                    // with no error. If the numbering of the source enum changed, the mapping
                    // would follow the number, not the member name.
                    Sensitivity = ((int)physicalLayerDS840.sensitivity == 0) ? DS840SensitivityTypes.High : DS840SensitivityTypes.Low,
                };

            }

            #endregion

            #region DS935

            else if (configDevice is PhysicalLayerDS935)
            {
                // DS935 uses the same binary zero test as DS840 but a different domain enum for
                // the result.
                PhysicalLayerDS935 physicalLayerDS935 = configDevice as PhysicalLayerDS935;
                device = new DS935Device(DisplayInfo.GetDisplayName(typeof(DS935Device)), m_Panel)
                {

                    // The non-zero side here is Standard, not Low: underlying value 0 gives High
                    // and 1 gives Standard. Any other non-zero number also gives Standard.
                    Sensitivity = ((int)physicalLayerDS935.sensitivity == 0) ? DS935SensitivityTypes.High : DS935SensitivityTypes.Standard,
                };

            }

            #endregion

            #region EMK36

            else if (configDevice is PhysicalLayerEMK36)
            {
                // No source field is read for EMK36, so the configuration object is not cast; its
                // runtime type alone selects the device. The empty initializer leaves every
                // setting at the value the constructor gives it.
                device = new EMK36Device(DisplayInfo.GetDisplayName(typeof(EMK36Device)), m_Panel)
                {

                };

            }

            #endregion

            #region EMK36S

            else if (configDevice is PhysicalLayerEMK36S)
            {
                // EMK36S is handled like EMK36: the type test alone selects the device and nothing
                // is copied from the configuration. The two types are tested separately, so an
                // EMK36S source produces an EMK36SDevice and not an EMK36Device, unless EMK36S
                // derived from EMK36, in which case the earlier EMK36 test would catch it.
                device = new EMK36SDevice(DisplayInfo.GetDisplayName(typeof(EMK36SDevice)), m_Panel)
                {

                };

            }

            #endregion

            #region EV435

            else if (configDevice is PhysicalLayerEV435)
            {
                // EV435 combines two zero tests in the initializer with a switch for its
                // four-valued sensitivity, which is set after construction.
                PhysicalLayerEV435 physicalLayerEV435 = configDevice as PhysicalLayerEV435;
                EV435Device ev435Device = new EV435Device(DisplayInfo.GetDisplayName(typeof(EV435Device)), m_Panel)
                {
                    // antimaskLatched 0 gives No and non-zero gives Yes; antimaskSensitivity 0
                    // gives High and non-zero gives Standard. The direction differs between the
                    // two: for the latch, zero means off, while for the sensitivity, zero means
                    // the higher setting. Example: both fields at 0 give AntimaskLatched No and
                    // AntimaskSensitivity High.
                    AntimaskLatched = ((int)physicalLayerEV435.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskSensitivity = ((int)physicalLayerEV435.antimaskSensitivity == 0) ? EV435AntimaskSensitivityTypes.High : EV435AntimaskSensitivityTypes.Standard,
                };

                // The switch has no default case, so a sensitivity value outside the four listed
                // members leaves ev435Device.Sensitivity at its constructor value rather than
                // raising an error. The antimask values set in the initializer are not read again
                // in this branch.
                switch (physicalLayerEV435.sensitivity)
                {
                    // The four source members combine a level and a range, and each maps to the
                    // domain member with the same level and range, for example high16meter to
                    // High16Meter. The match is by member, so renumbering either enum does not
                    // affect this switch as long as the members keep their names.
                    case PhysicalLayerEV435Sensitivity.high10meter:
                        ev435Device.Sensitivity = EV435SensitivityTypes.High10Meter;
                        break;
                    case PhysicalLayerEV435Sensitivity.high16meter:
                        ev435Device.Sensitivity = EV435SensitivityTypes.High16Meter;
                        break;
                    case PhysicalLayerEV435Sensitivity.low10meter:
                        ev435Device.Sensitivity = EV435SensitivityTypes.Low10Meter;
                        break;
                    case PhysicalLayerEV435Sensitivity.low16meter:
                        ev435Device.Sensitivity = EV435SensitivityTypes.Low16Meter;
                        break;
                }

                // The typed local is assigned to device only after the sensitivity switch has run,
                // so device holds a complete EV435Device when the method returns it as the base
                // type.
                device = ev435Device;
            }

            #endregion

            #region GBS2036

            else if (configDevice is PhysicalLayerGBS2036)
            {
                // GBS2036 copies one setting, the disarmed alarm indicator, from a field whose
                // source name differs slightly from the domain property name.
                PhysicalLayerGBS2036 physicalLayerGBS2036 = configDevice as PhysicalLayerGBS2036;
                device = new GBS2036Device(DisplayInfo.GetDisplayName(typeof(GBS2036Device)), m_Panel)
                {
                    // DisarmedAlarmIndicator becomes a YesNoTypes value rather than a bool: yes
                    // gives Yes, and no or any other value gives No. Because the comparison is
                    // against the named yes member, renumbering the source enum does not change
                    // the result.
                    DisarmedAlarmIndicator = (physicalLayerGBS2036.disarmedAlarmIndication == PhysicalLayerBooleanYesNoType.yes) ? YesNoTypes.Yes : YesNoTypes.No,
                };

            }

            #endregion

            #region GM570

            else if (configDevice is PhysicalLayerGM570)
            {
                // GM570 fills seven settings: installation place and temperature supervision in
                // the initializer, then five switches for down integration, reaction time, remote
                // sensitivity, sensitivity and up integration.
                PhysicalLayerGM570 physicalLayerGM570 = configDevice as PhysicalLayerGM570;
                GM570Device gm570Device = new GM570Device(DisplayInfo.GetDisplayName(typeof(GM570Device)), m_Panel)
                {
                    // InstallationPlace is a direct numeric cast of installationPlaceId with no
                    // range check. Example: an id of 2 becomes the GM5x0InstallationPlaceTypes
                    // value whose underlying number is 2; an id with no named member still casts
                    // and produces an unnamed enum value. TemperatureSupervision on the next line
                    // follows the yes rule: yes gives Yes, anything else No.
                    InstallationPlace = (GM5x0InstallationPlaceTypes)physicalLayerGM570.installationPlaceId,
                    TemperatureSupervision = (physicalLayerGM570.temperatureSupervision == PhysicalLayerBooleanYesNoType.yes) ? YesNoTypes.Yes : YesNoTypes.No,
                };

                // Down integration maps four named speeds, fast, slow, standard and verySlow, one
                // to one into GM5x0IntegrationTypes. A value outside these four leaves the
                // constructor's DownIntegration in place.
                switch (physicalLayerGM570.downIntegration)
                {
                    case PhysicalLayerGM570DownIntegration.fast:
                        gm570Device.DownIntegration = GM5x0IntegrationTypes.Fast;
                        break;
                    case PhysicalLayerGM570DownIntegration.slow:
                        gm570Device.DownIntegration = GM5x0IntegrationTypes.Slow;
                        break;
                    case PhysicalLayerGM570DownIntegration.standard:
                        gm570Device.DownIntegration = GM5x0IntegrationTypes.Standard;
                        break;
                    case PhysicalLayerGM570DownIntegration.verySlow:
                        gm570Device.DownIntegration = GM5x0IntegrationTypes.VerySlow;
                        break;
                }

                // Reaction time source members are named by seconds and map to spelled-out domain
                // members: Item30sec to ThirtySeconds, Item60sec to SixtySeconds, Item90sec to
                // NinetySeconds and Item120sec to TwoMinutes. The cases are not in ascending
                // order, but since each case label is a distinct constant, their order has no
                // effect.
                switch (physicalLayerGM570.reactionTime)
                {
                    case PhysicalLayerGM570ReactionTime.Item120sec:
                        gm570Device.ReactionTimeSeconds = GM5x0ReactionTimeTypes.TwoMinutes;
                        break;
                    case PhysicalLayerGM570ReactionTime.Item30sec:
                        gm570Device.ReactionTimeSeconds = GM5x0ReactionTimeTypes.ThirtySeconds;
                        break;
                    case PhysicalLayerGM570ReactionTime.Item60sec:
                        gm570Device.ReactionTimeSeconds = GM5x0ReactionTimeTypes.SixtySeconds;
                        break;
                    case PhysicalLayerGM570ReactionTime.Item90sec:
                        gm570Device.ReactionTimeSeconds = GM5x0ReactionTimeTypes.NinetySeconds;
                        break;
                }

                // Remote sensitivity has four steps, minimum and reductions of 12, 25 and 50
                // percent, copied member for member into GM5x0RemoteSensitivityTypes, whose member
                // names keep the percentages.
                switch (physicalLayerGM570.remoteSensitivity)
                {
                    case PhysicalLayerGM570RemoteSensitivity.minimum:
                        gm570Device.RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
                        break;
                    case PhysicalLayerGM570RemoteSensitivity.reduced12percent:
                        gm570Device.RemoteSensitivity = GM5x0RemoteSensitivityTypes.Reduced12percent;
                        break;
                    case PhysicalLayerGM570RemoteSensitivity.reduced25percent:
                        gm570Device.RemoteSensitivity = GM5x0RemoteSensitivityTypes.Reduced25percent;
                        break;
                    case PhysicalLayerGM570RemoteSensitivity.reduced50percent:
                        gm570Device.RemoteSensitivity = GM5x0RemoteSensitivityTypes.Reduced50percent;
                        break;
                }

                // The six sensitivity source members carry percentages that the domain enum drops:
                // high150percent becomes High, standard100percent Standard, medium50percent
                // Medium, low25percent Low, veryLow12percent VeryLow and veryHigh300percent
                // VeryHigh. Someone searching for a percentage in GM5x0SensitivityTypes will not
                // find it; the correspondence is written in this switch and in its GM580 copy.
                switch (physicalLayerGM570.sensitivity)
                {
                    case PhysicalLayerGM570Sensitivity.high150percent:
                        gm570Device.Sensitivity = GM5x0SensitivityTypes.High;
                        break;
                    case PhysicalLayerGM570Sensitivity.low25percent:
                        gm570Device.Sensitivity = GM5x0SensitivityTypes.Low;
                        break;
                    case PhysicalLayerGM570Sensitivity.medium50percent:
                        gm570Device.Sensitivity = GM5x0SensitivityTypes.Medium;
                        break;
                    case PhysicalLayerGM570Sensitivity.standard100percent:
                        gm570Device.Sensitivity = GM5x0SensitivityTypes.Standard;
                        break;
                    case PhysicalLayerGM570Sensitivity.veryHigh300percent:
                        gm570Device.Sensitivity = GM5x0SensitivityTypes.VeryHigh;
                        break;
                    case PhysicalLayerGM570Sensitivity.veryLow12percent:
                        gm570Device.Sensitivity = GM5x0SensitivityTypes.VeryLow;
                        break;
                }

                // Up integration targets the same four-speed domain type as down integration but
                // reads its own source enum, PhysicalLayerGM570UpIntegration. Adding a speed
                // therefore means adding a case to both switches here and to both in the GM580
                // branch.
                switch (physicalLayerGM570.upIntegration)
                {
                    case PhysicalLayerGM570UpIntegration.fast:
                        gm570Device.UpIntegration = GM5x0IntegrationTypes.Fast;
                        break;
                    case PhysicalLayerGM570UpIntegration.slow:
                        gm570Device.UpIntegration = GM5x0IntegrationTypes.Slow;
                        break;
                    case PhysicalLayerGM570UpIntegration.standard:
                        gm570Device.UpIntegration = GM5x0IntegrationTypes.Standard;
                        break;
                    case PhysicalLayerGM570UpIntegration.verySlow:
                        gm570Device.UpIntegration = GM5x0IntegrationTypes.VerySlow;
                        break;
                }

                // gm570Device is handed to device after all five switches, so the returned object
                // carries every setting this branch maps.
                device = gm570Device;
            }

            #endregion

            #region GM580

            else if (configDevice is PhysicalLayerGM580)
            {
                // GM580 is built from a GM580 source object whose setting fields use the GM570
                // enum types, as the case labels below show, so its switches match the GM570
                // branch case for case. Only the source class and the target class, GM580Device,
                // differ.
                PhysicalLayerGM580 physicalLayerGM580 = configDevice as PhysicalLayerGM580;
                GM580Device gm580Device = new GM580Device(DisplayInfo.GetDisplayName(typeof(GM580Device)), m_Panel)
                {
                    // The same unchecked numeric cast as in GM570: installationPlaceId is taken as
                    // the GM5x0InstallationPlaceTypes value with that number, whether or not a
                    // member is named for it.
                    InstallationPlace = (GM5x0InstallationPlaceTypes)physicalLayerGM580.installationPlaceId,
                    TemperatureSupervision = (physicalLayerGM580.temperatureSupervision == PhysicalLayerBooleanYesNoType.yes) ? YesNoTypes.Yes : YesNoTypes.No,
                };

                // The five switches that follow are a copy of the GM570 ones, not shared code, so
                // a change to one family's mapping has to be made in both branches to keep the two
                // models consistent.
                switch (physicalLayerGM580.downIntegration)
                {
                    case PhysicalLayerGM570DownIntegration.fast:
                        gm580Device.DownIntegration = GM5x0IntegrationTypes.Fast;
                        break;
                    case PhysicalLayerGM570DownIntegration.slow:
                        gm580Device.DownIntegration = GM5x0IntegrationTypes.Slow;
                        break;
                    case PhysicalLayerGM570DownIntegration.standard:
                        gm580Device.DownIntegration = GM5x0IntegrationTypes.Standard;
                        break;
                    case PhysicalLayerGM570DownIntegration.verySlow:
                        gm580Device.DownIntegration = GM5x0IntegrationTypes.VerySlow;
                        break;
                }

                switch (physicalLayerGM580.reactionTime)
                {
                    case PhysicalLayerGM570ReactionTime.Item120sec:
                        gm580Device.ReactionTimeSeconds = GM5x0ReactionTimeTypes.TwoMinutes;
                        break;
                    case PhysicalLayerGM570ReactionTime.Item30sec:
                        gm580Device.ReactionTimeSeconds = GM5x0ReactionTimeTypes.ThirtySeconds;
                        break;
                    case PhysicalLayerGM570ReactionTime.Item60sec:
                        gm580Device.ReactionTimeSeconds = GM5x0ReactionTimeTypes.SixtySeconds;
                        break;
                    case PhysicalLayerGM570ReactionTime.Item90sec:
                        gm580Device.ReactionTimeSeconds = GM5x0ReactionTimeTypes.NinetySeconds;
                        break;
                }

                switch (physicalLayerGM580.remoteSensitivity)
                {
                    case PhysicalLayerGM570RemoteSensitivity.minimum:
                        gm580Device.RemoteSensitivity = GM5x0RemoteSensitivityTypes.Minimum;
                        break;
                    case PhysicalLayerGM570RemoteSensitivity.reduced12percent:
                        gm580Device.RemoteSensitivity = GM5x0RemoteSensitivityTypes.Reduced12percent;
                        break;
                    case PhysicalLayerGM570RemoteSensitivity.reduced25percent:
                        gm580Device.RemoteSensitivity = GM5x0RemoteSensitivityTypes.Reduced25percent;
                        break;
                    case PhysicalLayerGM570RemoteSensitivity.reduced50percent:
                        gm580Device.RemoteSensitivity = GM5x0RemoteSensitivityTypes.Reduced50percent;
                        break;
                }

                // Example: a GM580 configured with medium50percent ends with Sensitivity Medium,
                // and veryHigh300percent ends with VeryHigh, exactly as a GM570 with the same
                // settings would.
                switch (physicalLayerGM580.sensitivity)
                {
                    case PhysicalLayerGM570Sensitivity.high150percent:
                        gm580Device.Sensitivity = GM5x0SensitivityTypes.High;
                        break;
                    case PhysicalLayerGM570Sensitivity.low25percent:
                        gm580Device.Sensitivity = GM5x0SensitivityTypes.Low;
                        break;
                    case PhysicalLayerGM570Sensitivity.medium50percent:
                        gm580Device.Sensitivity = GM5x0SensitivityTypes.Medium;
                        break;
                    case PhysicalLayerGM570Sensitivity.standard100percent:
                        gm580Device.Sensitivity = GM5x0SensitivityTypes.Standard;
                        break;
                    case PhysicalLayerGM570Sensitivity.veryHigh300percent:
                        gm580Device.Sensitivity = GM5x0SensitivityTypes.VeryHigh;
                        break;
                    case PhysicalLayerGM570Sensitivity.veryLow12percent:
                        gm580Device.Sensitivity = GM5x0SensitivityTypes.VeryLow;
                        break;
                }

                // Up integration is the last setting mapped; an unlisted value again leaves the
                // constructor's UpIntegration in place.
                switch (physicalLayerGM580.upIntegration)
                {
                    case PhysicalLayerGM570UpIntegration.fast:
                        gm580Device.UpIntegration = GM5x0IntegrationTypes.Fast;
                        break;
                    case PhysicalLayerGM570UpIntegration.slow:
                        gm580Device.UpIntegration = GM5x0IntegrationTypes.Slow;
                        break;
                    case PhysicalLayerGM570UpIntegration.standard:
                        gm580Device.UpIntegration = GM5x0IntegrationTypes.Standard;
                        break;
                    case PhysicalLayerGM570UpIntegration.verySlow:
                        gm580Device.UpIntegration = GM5x0IntegrationTypes.VerySlow;
                        break;
                }

                // The finished GM580Device is assigned to device, which ends the branch.
                device = gm580Device;
            }

            #endregion

            #region IC400

            else if (configDevice is PhysicalLayerIC400)
            {
                // IC400 is type-only: the device receives its display name and the panel, and
                // nothing is read from the configuration object.
                device = new IC400Device(DisplayInfo.GetDisplayName(typeof(IC400Device)), m_Panel)
                {

                };

            }

            #endregion

            #region IF100

            else if (configDevice is PhysicalLayerIF100)
            {
                // IF100 is also type-only; the empty initializer sets no property, so the device's
                // settings are whatever its constructor chooses.
                device = new IF100Device(DisplayInfo.GetDisplayName(typeof(IF100Device)), m_Panel)
                {

                };

            }

            #endregion

            #region IR200

            else if (configDevice is PhysicalLayerIR200)
            {
                // IR200 has an empty initializer; its one mapped setting, a three-level
                // sensitivity, is copied by the switch below.
                PhysicalLayerIR200 physicalLayerIR200 = configDevice as PhysicalLayerIR200;
                IR200Device ir200Device = new IR200Device(DisplayInfo.GetDisplayName(typeof(IR200Device)), m_Panel)
                {

                };

                // high, medium and low map to the domain members of the same names. With no
                // default case, a value outside these three leaves ir200Device.Sensitivity
                // unchanged from the constructor.
                switch (physicalLayerIR200.sensitivity)
                {
                    case PhysicalLayerIR200Sensitivity.high:
                        ir200Device.Sensitivity = IR200SensitivityTypes.High;
                        break;
                    case PhysicalLayerIR200Sensitivity.low:
                        ir200Device.Sensitivity = IR200SensitivityTypes.Low;
                        break;
                    case PhysicalLayerIR200Sensitivity.medium:
                        ir200Device.Sensitivity = IR200SensitivityTypes.Medium;
                        break;
                }

                // The IR200Device becomes the method's result once its sensitivity is set.
                device = ir200Device;
            }

            #endregion

            #region IR210

            else if (configDevice is PhysicalLayerIR210)
            {
                // IR210 is type-only, unlike its neighbours IR200, IR250 and IR270, which each
                // take a sensitivity from the configuration.
                device = new IR210Device(DisplayInfo.GetDisplayName(typeof(IR210Device)), m_Panel)
                {

                };

            }

            #endregion

            #region IR250

            else if (configDevice is PhysicalLayerIR250)
            {
                // IR250 reads one field, sensitivity, with the binary zero test also used for
                // DS840 and UP350.
                PhysicalLayerIR250 physicalLayerIR250 = configDevice as PhysicalLayerIR250;
                device = new IR250Device(DisplayInfo.GetDisplayName(typeof(IR250Device)), m_Panel)
                {
                    // Underlying value 0 gives High, any other value gives Low. Example: 1 gives
                    // Low. The source's member names play no part in this comparison.
                    Sensitivity = ((int)physicalLayerIR250.sensitivity == 0) ? IR250SensitivityTypes.High : IR250SensitivityTypes.Low,
                };

            }

            #endregion

            #region IR270

            else if (configDevice is PhysicalLayerIR270)
            {
                // IR270 pairs antimask handling like EV435's with its own four-option sensitivity,
                // set by switch after construction.
                PhysicalLayerIR270 physicalLayerIR270 = configDevice as PhysicalLayerIR270;
                IR270Device ir270Device = new IR270Device(DisplayInfo.GetDisplayName(typeof(IR270Device)), m_Panel)
                {
                    // Zero tests again: antimaskLatched 0 gives No and non-zero gives Yes;
                    // antimaskSensitivity 0 gives High and non-zero gives Standard, using IR270's
                    // own antimask enum.
                    AntimaskLatched = ((int)physicalLayerIR270.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskSensitivity = ((int)physicalLayerIR270.antimaskSensitivity == 0) ? IR270AntimaskSensitivityTypes.High : IR270AntimaskSensitivityTypes.Standard,
                };

                // Two of the four options are named for conditions rather than levels,
                // increasedStability and rawEnvironment, and both map directly to same-named
                // domain members; high and standard complete the set. An unlisted value leaves
                // Sensitivity as constructed.
                switch (physicalLayerIR270.sensitivity)
                {
                    case PhysicalLayerIR270Sensitivity.high:
                        ir270Device.Sensitivity = IR270SensitivityTypes.High;
                        break;
                    case PhysicalLayerIR270Sensitivity.increasedStability:
                        ir270Device.Sensitivity = IR270SensitivityTypes.IncreasedStability;
                        break;
                    case PhysicalLayerIR270Sensitivity.rawEnvironment:
                        ir270Device.Sensitivity = IR270SensitivityTypes.RawEnvironment;
                        break;
                    case PhysicalLayerIR270Sensitivity.standard:
                        ir270Device.Sensitivity = IR270SensitivityTypes.Standard;
                        break;
                }

                // ir270Device is assigned to device after both antimask settings and the
                // sensitivity are in place.
                device = ir270Device;
            }

            #endregion

            #region KD55

            else if (configDevice is PhysicalLayerKD55)
            {
                // KD55 is type-only; no field of the source object is read.
                device = new KD55Device(DisplayInfo.GetDisplayName(typeof(KD55Device)), m_Panel)
                {

                };

            }

            #endregion

            #region FLM420NAC

            else if (configDevice is PhysicalLayerFLM420NAC)
            {
                // For FLM420NAC the operating indicator is the single setting taken over from the
                // configuration.
                PhysicalLayerFLM420NAC physicalLayerFLM420NAC = configDevice as PhysicalLayerFLM420NAC;
                device = new FLM420NACDevice(DisplayInfo.GetDisplayName(typeof(FLM420NACDevice)), m_Panel)
                {
                    // yes gives Yes and no or any other value gives No. This ternary always
                    // assigns a value, whereas the switch-based operating indicator mapping in the
                    // fire detector branches leaves unlisted values untouched.
                    OperatingIndicator = (physicalLayerFLM420NAC.operatingIndicator == PhysicalLayerBooleanYesNoType.yes) ? YesNoTypes.Yes : YesNoTypes.No,
                };

            }

            #endregion

            #region FLM420RHV

            else if (configDevice is PhysicalLayerFLM420RHV)
            {
                // FLM420RHV maps an operating indicator in the initializer and two input modes by
                // switch afterwards.
                PhysicalLayerFLM420RHV physicalLayerFLM420RHV = configDevice as PhysicalLayerFLM420RHV;
                FLM420RHVDevice flm420RHVDevice = new FLM420RHVDevice(DisplayInfo.GetDisplayName(typeof(FLM420RHVDevice)), m_Panel)
                {
                    // The operating indicator uses the same yes rule as FLM420NAC.
                    OperatingIndicator = (physicalLayerFLM420RHV.operatingIndicator == PhysicalLayerBooleanYesNoType.yes) ? YesNoTypes.Yes : YesNoTypes.No,
                };

                // inputMode1 and inputMode2 are separate scalar fields on this source type, unlike
                // FLM420I8R1 and FLM420O8I2, which keep their modes in a list. Each maps to one of
                // two InputModeTypes members, Open_Short or Short_Open.
                switch (physicalLayerFLM420RHV.inputMode1)
                {
                    case PhysicalLayerFLM420RHVInputMode.Open_Short:
                        flm420RHVDevice.InputMode1 = InputModeTypes.Open_Short;
                        break;
                    case PhysicalLayerFLM420RHVInputMode.Short_Open:
                        flm420RHVDevice.InputMode1 = InputModeTypes.Short_Open;
                        break;
                }

                // The second input uses the same two-way mapping; a value outside the two listed
                // members keeps the constructor's InputMode2.
                switch (physicalLayerFLM420RHV.inputMode2)
                {
                    case PhysicalLayerFLM420RHVInputMode.Open_Short:
                        flm420RHVDevice.InputMode2 = InputModeTypes.Open_Short;
                        break;
                    case PhysicalLayerFLM420RHVInputMode.Short_Open:
                        flm420RHVDevice.InputMode2 = InputModeTypes.Short_Open;
                        break;
                }

                // flm420RHVDevice becomes the result after both input modes are mapped.
                device = flm420RHVDevice;
            }

            #endregion

            #region FLM420RLV8

            else if (configDevice is PhysicalLayerFLM420RLV8)
            {
                // FLM420RLV8 maps only its operating indicator, with the same yes rule as the
                // other FLM420 modules.
                PhysicalLayerFLM420RLV8 physicalLayerFLM420RLV8 = configDevice as PhysicalLayerFLM420RLV8;
                device = new FLM420RLV8Device(DisplayInfo.GetDisplayName(typeof(FLM420RLV8Device)), m_Panel)
                {
                    OperatingIndicator = (physicalLayerFLM420RLV8.operatingIndicator == PhysicalLayerBooleanYesNoType.yes) ? YesNoTypes.Yes : YesNoTypes.No,
                };

            }

            #endregion

            #region FLM420I8R1

            else if (configDevice is PhysicalLayerFLM420I8R1)
            {
                // FLM420I8R1 takes its operating indicator unconditionally in the initializer and
                // its eight input modes from the inputMode list below.
                PhysicalLayerFLM420I8R1 physicalLayerFLM420I8R1 = configDevice as PhysicalLayerFLM420I8R1;
                FLM420I8R1Device flm420I8R1Device = new FLM420I8R1Device(DisplayInfo.GetDisplayName(typeof(FLM420I8R1Device)), m_Panel)
                {
                    OperatingIndicator = (physicalLayerFLM420I8R1.operatingIndicator == PhysicalLayerBooleanYesNoType.yes) ? YesNoTypes.Yes : YesNoTypes.No,
                };

                // The eight modes are read by position, so the list must hold exactly eight
                // entries. With seven or nine entries the whole block is skipped and every
                // InputMode property keeps its constructor value; there is no partial copy. The
                // exact count also keeps the indexed reads from running past the end of a shorter
                // list.
                if (physicalLayerFLM420I8R1.inputMode.Count == 8)
                {
                    // Index 0 feeds InputMode1, and the pattern continues to index 7 feeding
                    // InputMode8. Each of these switches maps the four
                    // PhysicalLayerFLM420IoInputMode members to the InputModeLessTypes members of
                    // the same name.
                    switch (physicalLayerFLM420I8R1.inputMode[0])
                    {
                        // Item3k9_Short and Item3k9_Open keep the Item prefix in both enums; a C#
                        // identifier cannot start with a digit.
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420I8R1Device.InputMode1 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420I8R1Device.InputMode1 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420I8R1Device.InputMode1 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420I8R1Device.InputMode1 = InputModeLessTypes.Short_Open;
                            break;
                    }

                    // Index 1 feeds InputMode2. A value not among the four cases leaves InputMode2
                    // as constructed while the other inputs are still mapped.
                    switch (physicalLayerFLM420I8R1.inputMode[1])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420I8R1Device.InputMode2 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420I8R1Device.InputMode2 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420I8R1Device.InputMode2 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420I8R1Device.InputMode2 = InputModeLessTypes.Short_Open;
                            break;
                    }

                    // Index 2 feeds InputMode3. Example: inputMode[2] equal to Open_Short sets
                    // InputMode3 to Open_Short.
                    switch (physicalLayerFLM420I8R1.inputMode[2])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420I8R1Device.InputMode3 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420I8R1Device.InputMode3 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420I8R1Device.InputMode3 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420I8R1Device.InputMode3 = InputModeLessTypes.Short_Open;
                            break;
                    }

                    // Index 3 feeds InputMode4. Example: inputMode[3] equal to Short_Open sets
                    // InputMode4 to Short_Open.
                    switch (physicalLayerFLM420I8R1.inputMode[3])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420I8R1Device.InputMode4 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420I8R1Device.InputMode4 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420I8R1Device.InputMode4 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420I8R1Device.InputMode4 = InputModeLessTypes.Short_Open;
                            break;
                    }

                    // Index 4 feeds InputMode5; the mapping is identical to the earlier inputs.
                    switch (physicalLayerFLM420I8R1.inputMode[4])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420I8R1Device.InputMode5 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420I8R1Device.InputMode5 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420I8R1Device.InputMode5 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420I8R1Device.InputMode5 = InputModeLessTypes.Short_Open;
                            break;
                    }

                    // Index 5 feeds InputMode6.
                    switch (physicalLayerFLM420I8R1.inputMode[5])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420I8R1Device.InputMode6 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420I8R1Device.InputMode6 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420I8R1Device.InputMode6 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420I8R1Device.InputMode6 = InputModeLessTypes.Short_Open;
                            break;
                    }

                    // Index 6 feeds InputMode7.
                    switch (physicalLayerFLM420I8R1.inputMode[6])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420I8R1Device.InputMode7 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420I8R1Device.InputMode7 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420I8R1Device.InputMode7 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420I8R1Device.InputMode7 = InputModeLessTypes.Short_Open;
                            break;
                    }

                    // Index 7, the last entry of an eight-entry list, feeds InputMode8.
                    switch (physicalLayerFLM420I8R1.inputMode[7])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420I8R1Device.InputMode8 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420I8R1Device.InputMode8 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420I8R1Device.InputMode8 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420I8R1Device.InputMode8 = InputModeLessTypes.Short_Open;
                            break;
                    }
                }

                // The module is returned with its operating indicator set even when the input list
                // had the wrong length.
                device = flm420I8R1Device;
            }

            #endregion

            #region FLM420O8I2

            else if (configDevice is PhysicalLayerFLM420O8I2)
            {
                // FLM420O8I2 has an empty initializer; its two input modes and its operating
                // indicator are set afterwards.
                PhysicalLayerFLM420O8I2 physicalLayerFLM420O8I2 = configDevice as PhysicalLayerFLM420O8I2;
                FLM420O8I2Device flm420O8I2Device = new FLM420O8I2Device(DisplayInfo.GetDisplayName(typeof(FLM420O8I2Device)), m_Panel)
                {

                };

                // Two inputs are mapped for this type, so the list must hold exactly two entries.
                // Any other count, including an empty list, skips both mappings and leaves
                // InputMode1 and InputMode2 at their constructor values.
                if (physicalLayerFLM420O8I2.inputMode.Count == 2)
                {
                    // Index 0 feeds InputMode1 through the same four-member mapping used for
                    // FLM420I8R1.
                    switch (physicalLayerFLM420O8I2.inputMode[0])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420O8I2Device.InputMode1 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420O8I2Device.InputMode1 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420O8I2Device.InputMode1 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420O8I2Device.InputMode1 = InputModeLessTypes.Short_Open;
                            break;
                    }

                    // Index 1 feeds InputMode2.
                    switch (physicalLayerFLM420O8I2.inputMode[1])
                    {
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Short:
                            flm420O8I2Device.InputMode2 = InputModeLessTypes.Item3k9_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Open_Short:
                            flm420O8I2Device.InputMode2 = InputModeLessTypes.Open_Short;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Item3k9_Open:
                            flm420O8I2Device.InputMode2 = InputModeLessTypes.Item3k9_Open;
                            break;
                        case PhysicalLayerFLM420IoInputMode.Short_Open:
                            flm420O8I2Device.InputMode2 = InputModeLessTypes.Short_Open;
                            break;
                    }

                }
                // OperatingIndicator is set after the count check and outside it, so it is taken
                // over even when the input list has the wrong length. It is assigned as a
                // statement here instead of in the initializer as in the other FLM420 branches,
                // with the same yes rule and the same result.
                flm420O8I2Device.OperatingIndicator = (physicalLayerFLM420O8I2.operatingIndicator == PhysicalLayerBooleanYesNoType.yes) ? YesNoTypes.Yes : YesNoTypes.No;
                // flm420O8I2Device becomes the result.
                device = flm420O8I2Device;
            }


            #endregion

            #region KD551

            else if (configDevice is PhysicalLayerKD551)
            {
                // KD551 is type-only and is tested separately from KD55, so the two source types
                // produce different device classes.
                device = new KD551Device(DisplayInfo.GetDisplayName(typeof(KD551Device)), m_Panel)
                {

                };

            }

            #endregion

            #region ND100

            else if (configDevice is PhysicalLayerND100)
            {
                // ND100 is type-only; no field of the configuration object is read.
                device = new ND100Device(DisplayInfo.GetDisplayName(typeof(ND100Device)), m_Panel)
                {

                };

            }

            #endregion

            #region ND200

            else if (configDevice is PhysicalLayerND200)
            {
                // ND200 is type-only as well.
                device = new ND200Device(DisplayInfo.GetDisplayName(typeof(ND200Device)), m_Panel)
                {

                };

            }

            #endregion

            #region NEV300

            else if (configDevice is PhysicalLayerNEV300)
            {
                // NEV300 is type-only; its settings are those its constructor gives.
                device = new NEV300Device(DisplayInfo.GetDisplayName(typeof(NEV300Device)), m_Panel)
                {

                };

            }

            #endregion

            #region NKK100

            else if (configDevice is PhysicalLayerNKK100)
            {
                // NKK100 maps one buzzer flag, like the ATX100 family.
                PhysicalLayerNKK100 physicalLayerNKK100 = configDevice as PhysicalLayerNKK100;
                device = new NKK100Device(DisplayInfo.GetDisplayName(typeof(NKK100Device)), m_Panel)
                {


                    // BuzzerActivity is true for yes and false for any other value.
                    BuzzerActivity = (physicalLayerNKK100.buzzerActivity == PhysicalLayerBooleanYesNoType.yes ? true : false),
                };

            }

            #endregion

            #region NKS100

            else if (configDevice is PhysicalLayerNKS100)
            {
                // NKS100 sets seven properties in the initializer, six of them from zero tests or
                // a cast, and a four-level sensitivity by switch.
                PhysicalLayerNKS100 physicalLayerNKS100 = configDevice as PhysicalLayerNKS100;
                NKS100Device nks100Device = new NKS100Device(DisplayInfo.GetDisplayName(typeof(NKS100Device)), m_Panel)
                {
                    // Five initializer fields use zero tests, with these pairings: attackCounter
                    // and leadTime 0 give No, downIntegration and upIntegration 0 give Fast,
                    // integrationType 0 gives Constant; non-zero gives Yes, Slow and Dynamic.
                    // InstallationPlace is an unchecked numeric cast into
                    // NKS100InstallationPlaceTypes, so an id of 1 becomes the value numbered 1.
                    AttackCounter = ((int)physicalLayerNKS100.attackCounter == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    DownIntegration = ((int)physicalLayerNKS100.downIntegration == 0) ? NKS100IntegrationTypes.Fast : NKS100IntegrationTypes.Slow,
                    InstallationPlace = (NKS100InstallationPlaceTypes)physicalLayerNKS100.installationPlaceId,
                    IntegrationType = ((int)physicalLayerNKS100.integrationType == 0) ? NKS100IntegrationTypeTypes.Constant : NKS100IntegrationTypeTypes.Dynamic,
                    LeadTime = ((int)physicalLayerNKS100.leadTime == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    UpIntegration = ((int)physicalLayerNKS100.upIntegration == 0) ? NKS100IntegrationTypes.Fast : NKS100IntegrationTypes.Slow,
                };
                // high, medium, low and veryLow map to the same-named NKS100SensitivityTypes
                // members; a value outside these four leaves Sensitivity as constructed.
                switch (physicalLayerNKS100.sensitivity)
                {
                    case PhysicalLayerNKS100Sensitivity.high:
                        nks100Device.Sensitivity = NKS100SensitivityTypes.High;
                        break;
                    case PhysicalLayerNKS100Sensitivity.low:
                        nks100Device.Sensitivity = NKS100SensitivityTypes.Low;
                        break;
                    case PhysicalLayerNKS100Sensitivity.medium:
                        nks100Device.Sensitivity = NKS100SensitivityTypes.Medium;
                        break;
                    case PhysicalLayerNKS100Sensitivity.veryLow:
                        nks100Device.Sensitivity = NKS100SensitivityTypes.VeryLow;
                        break;
                }

                // nks100Device becomes the result after the sensitivity switch.
                device = nks100Device;
            }

            #endregion

            #region NNK110

            else if (configDevice is PhysicalLayerNNK110)
            {
                // A PhysicalLayerNNK110 source builds an NNK100Device, and the display name is
                // looked up for NNK100Device to match; a search for an NNK110 device class will
                // not lead here.
                PhysicalLayerNNK110 physicalLayerNNK110 = configDevice as PhysicalLayerNNK110;
                device = new NNK100Device(DisplayInfo.GetDisplayName(typeof(NNK100Device)), m_Panel)
                {

                    // BuzzerActivity follows the yes rule used by the other keypad branches.
                    BuzzerActivity = (physicalLayerNNK110.buzzerActivity == PhysicalLayerBooleanYesNoType.yes ? true : false),
                };

            }

            #endregion

            #region NTK100

            else if (configDevice is PhysicalLayerNTK100)
            {
                // NTK100 is another one-flag keypad branch.
                PhysicalLayerNTK100 physicalLayerNTK100 = configDevice as PhysicalLayerNTK100;
                device = new NTK100Device(DisplayInfo.GetDisplayName(typeof(NTK100Device)), m_Panel)
                {

                    // Only yes gives BuzzerActivity true.
                    BuzzerActivity = (physicalLayerNTK100.buzzerActivity == PhysicalLayerBooleanYesNoType.yes ? true : false),
                };

            }

            #endregion

            #region NVK100

            else if (configDevice is PhysicalLayerNVK100)
            {
                // After construction, PopulateDefaultPorts is called on the new device through an
                // as cast that cannot fail, because device was just assigned an NVK100Device.
                // Nothing else is read from the configuration.
                device = new NVK100Device(DisplayInfo.GetDisplayName(typeof(NVK100Device)), m_Panel)
                {

                };
                (device as NVK100Device).PopulateDefaultPorts();

            }

            #endregion

            #region EMIL120

            else if (configDevice is PhysicalLayerEMIL120)
            {
                // EMIL120 is built in steps: construction with an empty initializer,
                // PopulateDefaultPorts, the alarm buzzer flag, and then the tamper switch under
                // the condition below.
                PhysicalLayerEMIL120 physicalLayerEMIL120 = configDevice as PhysicalLayerEMIL120;
                // The as casts on device in the following lines cannot yield null, since device
                // holds the EMIL120Device created here. BuzzerActivityOnAlarm is true for yes and
                // false for any other value, and it is set after the default ports are populated.
                device = new EMIL120Device(DisplayInfo.GetDisplayName(typeof(EMIL120Device)), m_Panel)
                {
                };
                (device as EMIL120Device).PopulateDefaultPorts();
                (device as EMIL120Device).BuzzerActivityOnAlarm = (physicalLayerEMIL120.buzzerActivityOnAlarm == PhysicalLayerBooleanYesNoType.yes);
                // The tamper switch is taken over only when a panel session is connected and its
                // firmware version type is numerically at least 21. Otherwise UseTamperSwitch
                // keeps the constructor value, whatever the gateway data says. The connection
                // state is read from ValmemexSession, not from m_Panel.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_1_7 && ValmemexSession.Connected)
                {
                    (device as EMIL120Device).UseTamperSwitch = (physicalLayerEMIL120.useTamperSwitch == PhysicalLayerBooleanYesNoType.yes);
                }
            }

            #endregion

            #region SE3x0

            else if (configDevice is PhysicalLayerSE3X0)
            {
                // SE3x0 is the largest smartkey branch: it maps reader, keypad and arming options,
                // the hardware configuration, then builds child devices for the C-point and relay
                // ports described by Item and Item1, and finally applies the bolt-contact rule.
                PhysicalLayerSE3X0 physicalLayerSE3X0 = configDevice as PhysicalLayerSE3X0;
                SE3x0Device se3x0Device = new SE3x0Device(DisplayInfo.GetDisplayName(typeof(SE3x0Device)), m_Panel)
                {
                    // Flags compare with yes; KeyRegistrationPoint and PasscodeLength use zero
                    // tests, 0 giving Panel and FourDigit, non-zero giving Reader and SixDigit.
                    // EvaluatePL1ToArm, EvaluatePL2ToArm and EvaluateVUToArm come from the
                    // localReadyToArmEvaluation fields, so source and domain names differ.
                    AlarmDisplayOnReader = (physicalLayerSE3X0.alarmDisplayOnReader == PhysicalLayerBooleanYesNoType.yes),
                    KeyRegistrationPoint = ((int)physicalLayerSE3X0.keyRegistrationPoint == 0) ? SmartkeyRegistrationPointTypes.Panel : SmartkeyRegistrationPointTypes.Reader,
                    KeypadUsedOnlyForDooropener = (physicalLayerSE3X0.keypadUsedOnlyForDooropener == PhysicalLayerBooleanYesNoType.yes),
                    EvaluatePL1ToArm = (physicalLayerSE3X0.localReadyToArmEvaluationPL1 == PhysicalLayerBooleanYesNoType.yes),
                    EvaluatePL2ToArm = (physicalLayerSE3X0.localReadyToArmEvaluationPL2 == PhysicalLayerBooleanYesNoType.yes),
                    EvaluateVUToArm = (physicalLayerSE3X0.localReadyToArmEvaluationVU == PhysicalLayerBooleanYesNoType.yes),
                    RequirePasscodeForArming = (physicalLayerSE3X0.passcodeForArming == PhysicalLayerBooleanYesNoType.yes),
                    RequirePasscodeForDisarming = (physicalLayerSE3X0.passcodeForDisarming == PhysicalLayerBooleanYesNoType.yes),
                    PasscodeLength = ((int)physicalLayerSE3X0.passcodeLength == 0) ? SmartkeyPasscodeLengthTypes.FourDigit : SmartkeyPasscodeLengthTypes.SixDigit,
                };

                // Three hardware layouts, keypad only, reader only, or reader and keypad, map by
                // name; an unlisted value keeps the constructor's HardwareConfiguration.
                switch (physicalLayerSE3X0.hardwareConfiguration)
                {
                    case PhysicalLayerHardwareConfiguration.onlyKeypad:
                        se3x0Device.HardwareConfiguration = SmartkeyHardwareConfigurationTypes.OnlyKeypad;
                        break;
                    case PhysicalLayerHardwareConfiguration.onlyReader:
                        se3x0Device.HardwareConfiguration = SmartkeyHardwareConfigurationTypes.OnlyReader;
                        break;
                    case PhysicalLayerHardwareConfiguration.readerAndKeypad:
                        se3x0Device.HardwareConfiguration = SmartkeyHardwareConfigurationTypes.ReaderAndKeypad;
                        break;
                }

                // Item holds one of several C-point classes, and this is chain picks the child
                // device by runtime type. An external C-point builds nothing, and a null Item or
                // another class builds nothing either, leaving CPointPort as the constructor left
                // it.
                if (physicalLayerSE3X0.Item is PhysicalLayerCpointErrorIndicator)
                {
                    // Child devices get fixed English names instead of a DisplayInfo lookup and
                    // share m_Panel with the reader. The error indicator takes no settings from
                    // the configuration.
                    SmartkeyErrorIndicatorDevice ConnectedSmartkeyErrorIndicator = new SmartkeyErrorIndicatorDevice("Error Indicator", m_Panel);
                    // This method stores the child in no local or property; ConnectTo is the only
                    // link it makes between the child and the reader.
                    ConnectedSmartkeyErrorIndicator.ConnectTo(se3x0Device.CPointPort);
                }
                else if (physicalLayerSE3X0.Item is PhysicalLayerCpointExternal)
                {
                }
                else if (physicalLayerSE3X0.Item is PhysicalLayerCpointLocal)
                {
                    // A local C-point device takes its activation time from the configuration
                    // through ConvertFromConfigTimeCoding, and that value is set before ConnectTo
                    // attaches it to CPointPort.
                    PhysicalLayerCpointLocal ConnectedSmartkeyLocalConfig = physicalLayerSE3X0.Item as PhysicalLayerCpointLocal;
                    SmartkeyLocalDevice ConnectedSmartkeyLocalDevice = new SmartkeyLocalDevice("Local Device", m_Panel);
                    ConnectedSmartkeyLocalDevice.ActivationTime = ConvertFromConfigTimeCoding(ConnectedSmartkeyLocalConfig.activationTime);
                    ConnectedSmartkeyLocalDevice.ConnectTo(se3x0Device.CPointPort);
                }

                // Item1 selects what is attached to the relay port, in the same way Item does for
                // the C-point. A null Item1 or an unlisted class attaches nothing.
                if (physicalLayerSE3X0.Item1 is PhysicalLayerRelayDooropener)
                {
                    PhysicalLayerRelayDooropener ConnectedSmartkeyDoorOpenerConfig = physicalLayerSE3X0.Item1 as PhysicalLayerRelayDooropener;
                    SmartkeyDoorOpenerDevice ConnectedSmartkeyDoorOpenerDevice = new SmartkeyDoorOpenerDevice("Door Opener", m_Panel);
                    // Here ConnectTo runs before the timing and door options are set, whereas the
                    // local devices set ActivationTime first; moving this line changes what the
                    // port sees at connection time.
                    ConnectedSmartkeyDoorOpenerDevice.ConnectTo(se3x0Device.RelayPort);
                    // Activation delay, activation time and delay on alarm each pass through
                    // ConvertFromConfigTimeCoding separately.
                    ConnectedSmartkeyDoorOpenerDevice.ActivationDelay = ConvertFromConfigTimeCoding(ConnectedSmartkeyDoorOpenerConfig.activationDelay);
                    ConnectedSmartkeyDoorOpenerDevice.ActivationTime = ConvertFromConfigTimeCoding(ConnectedSmartkeyDoorOpenerConfig.activationTime);
                    ConnectedSmartkeyDoorOpenerDevice.ActivationDelayOnAlarm = ConvertFromConfigTimeCoding(ConnectedSmartkeyDoorOpenerConfig.activationDelayOnAlarm);
                    // The three door-opening options are yes tests producing bool: only yes gives
                    // true. Example: dooropeningWithPL2 yes gives DoorOpenerWithPL2 true.
                    ConnectedSmartkeyDoorOpenerDevice.DoorOpenerWithPL2 = ConnectedSmartkeyDoorOpenerConfig.dooropeningWithPL2 == PhysicalLayerBooleanYesNoType.yes ? true : false;
                    ConnectedSmartkeyDoorOpenerDevice.DoorOpenerOnlyWithKeypad = ConnectedSmartkeyDoorOpenerConfig.dooropeningOnlyWithKeypad == PhysicalLayerBooleanYesNoType.yes ? true : false;
                    ConnectedSmartkeyDoorOpenerDevice.UseReducedDoorOpenerPasscodeLength = ConnectedSmartkeyDoorOpenerConfig.reducedDooropenerPasscodeLength == PhysicalLayerBooleanYesNoType.yes ? true : false;
                }
                else if (physicalLayerSE3X0.Item1 is PhysicalLayerRelayExternal)
                {
                    // For an external relay, blockingElementActivation decides the fault-door
                    // device: underlying value 0 builds the E43 device, the named faultDoorTypeE44
                    // member builds the E44 device, and any other value builds none. The first
                    // test is numeric and the second by member.
                    if ((int)physicalLayerSE3X0.blockingElementActivation == 0)
                    {
                        // The E43 device takes no further settings and is attached to RelayPort.
                        SmartkeyFaultDoorE43Device ConnectedSmartkeyFaultDoorE43Config = new SmartkeyFaultDoorE43Device("E43", m_Panel);
                        ConnectedSmartkeyFaultDoorE43Config.ConnectTo(se3x0Device.RelayPort);
                    }
                    else if (physicalLayerSE3X0.blockingElementActivation == PhysicalLayerBlockingElementActivation.faultDoorTypeE44)
                    {
                        // The E44 device likewise takes no settings from the configuration before
                        // it is attached to RelayPort.
                        SmartkeyFaultDoorE44Device ConnectedSmartkeyFaultDoorE44Config = new SmartkeyFaultDoorE44Device("E44", m_Panel);
                        ConnectedSmartkeyFaultDoorE44Config.ConnectTo(se3x0Device.RelayPort);
                    }
                }
                else if (physicalLayerSE3X0.Item1 is PhysicalLayerRelayLocal)
                {
                    // A local relay reuses SmartkeyLocalDevice, the class and name also used for a
                    // local C-point device, but connects it to RelayPort. With both Item and Item1
                    // local, two separate SmartkeyLocalDevice objects named Local Device are
                    // created.
                    PhysicalLayerRelayLocal ConnectedSmartkeyRelayLocalConfig = physicalLayerSE3X0.Item1 as PhysicalLayerRelayLocal;
                    SmartkeyLocalDevice ConnectedSmartkeyLocalDevice = new SmartkeyLocalDevice("Local Device", m_Panel);
                    ConnectedSmartkeyLocalDevice.ActivationTime = ConvertFromConfigTimeCoding(ConnectedSmartkeyRelayLocalConfig.activationTime);
                    ConnectedSmartkeyLocalDevice.ConnectTo(se3x0Device.RelayPort);
                }


                // When UseSmartkeyBoltContact is true, VU evaluation is forced on even if the
                // configuration said no. This method does not assign the property, so its value
                // comes from the device object. Example: localReadyToArmEvaluationVU no with the
                // bolt contact true gives EvaluateVUToArm true; with it false, the configured
                // value stands.
                if (se3x0Device.UseSmartkeyBoltContact == true && se3x0Device.EvaluateVUToArm == false)
                {
                    se3x0Device.EvaluateVUToArm = true;
                }

                // se3x0Device becomes the result; its child devices are reachable through its
                // ports.
                device = se3x0Device;
            }

            #endregion

            #region SE2x0

            else if (configDevice is PhysicalLayerSE2X0)
            {
                // SE2x0 maps a subset of the SE3x0 settings: there is no keypad-only flag, no
                // hardware configuration and no C-point or relay children here.
                PhysicalLayerSE2X0 physicalLayerSE2X0 = configDevice as PhysicalLayerSE2X0;
                SE2x0Device se2x0Device = new SE2x0Device(DisplayInfo.GetDisplayName(typeof(SE2x0Device)), m_Panel)
                {
                    // The same rules as SE3x0 apply: yes tests for flags, zero tests for the
                    // registration point and passcode length.
                    AlarmDisplayOnReader = (physicalLayerSE2X0.alarmDisplayOnReader == PhysicalLayerBooleanYesNoType.yes),
                    KeyRegistrationPoint = ((int)physicalLayerSE2X0.keyRegistrationPoint == 0) ? SmartkeyRegistrationPointTypes.Panel : SmartkeyRegistrationPointTypes.Reader,
                    EvaluatePL1ToArm = (physicalLayerSE2X0.localReadyToArmEvaluationPL1 == PhysicalLayerBooleanYesNoType.yes),
                    EvaluatePL2ToArm = (physicalLayerSE2X0.localReadyToArmEvaluationPL2 == PhysicalLayerBooleanYesNoType.yes),
                    EvaluateVUToArm = (physicalLayerSE2X0.localReadyToArmEvaluationVU == PhysicalLayerBooleanYesNoType.yes),
                    RequirePasscodeForArming = (physicalLayerSE2X0.passcodeForArming == PhysicalLayerBooleanYesNoType.yes),
                    RequirePasscodeForDisarming = (physicalLayerSE2X0.passcodeForDisarming == PhysicalLayerBooleanYesNoType.yes),
                    PasscodeLength = ((int)physicalLayerSE2X0.passcodeLength == 0) ? SmartkeyPasscodeLengthTypes.FourDigit : SmartkeyPasscodeLengthTypes.SixDigit,
                };

                // The same bolt-contact rule as SE3x0: a true UseSmartkeyBoltContact forces
                // EvaluateVUToArm on after the initializer.
                if (se2x0Device.UseSmartkeyBoltContact == true && se2x0Device.EvaluateVUToArm == false)
                {
                    se2x0Device.EvaluateVUToArm = true;
                }
                // se2x0Device becomes the result.
                device = se2x0Device;
            }

            #endregion

            #region SE1x0

            else if (configDevice is PhysicalLayerSE1X0)
            {
                // SE1x0 drops the passcode settings of SE2x0 and keeps the reader display, key
                // registration point and the three arming evaluations.
                PhysicalLayerSE1X0 physicalLayerSE1X0 = configDevice as PhysicalLayerSE1X0;
                SE1x0Device se1x0Device = new SE1x0Device(DisplayInfo.GetDisplayName(typeof(SE1x0Device)), m_Panel)
                {
                    // KeyRegistrationPoint again uses the zero test, 0 giving Panel.
                    AlarmDisplayOnReader = (physicalLayerSE1X0.alarmDisplayOnReader == PhysicalLayerBooleanYesNoType.yes),
                    KeyRegistrationPoint = ((int)physicalLayerSE1X0.keyRegistrationPoint == 0) ? SmartkeyRegistrationPointTypes.Panel : SmartkeyRegistrationPointTypes.Reader,
                    EvaluatePL1ToArm = (physicalLayerSE1X0.localReadyToArmEvaluationPL1 == PhysicalLayerBooleanYesNoType.yes),
                    EvaluatePL2ToArm = (physicalLayerSE1X0.localReadyToArmEvaluationPL2 == PhysicalLayerBooleanYesNoType.yes),
                    EvaluateVUToArm = (physicalLayerSE1X0.localReadyToArmEvaluationVU == PhysicalLayerBooleanYesNoType.yes),
                };

                // The bolt-contact rule is applied here as well, after the initializer has set
                // EvaluateVUToArm from the configuration.
                if (se1x0Device.UseSmartkeyBoltContact == true && se1x0Device.EvaluateVUToArm == false)
                {
                    se1x0Device.EvaluateVUToArm = true;
                }
                // se1x0Device becomes the result.
                device = se1x0Device;
            }

            #endregion

            #region SE50

            else if (configDevice is PhysicalLayerSE50)
            {
                // A PhysicalLayerSE50 source builds an SE0x0Device, the class name differing from
                // the region name, and only the VU arming evaluation is read.
                PhysicalLayerSE50 physicalLayerSE50 = configDevice as PhysicalLayerSE50;
                SE0x0Device se0x0Device = new SE0x0Device(DisplayInfo.GetDisplayName(typeof(SE0x0Device)), m_Panel)
                {
                    EvaluateVUToArm = (physicalLayerSE50.localReadyToArmEvaluationVU == PhysicalLayerBooleanYesNoType.yes),
                };

                // With only the VU flag mapped, the result is VU evaluation on if either the
                // configuration or the bolt contact asks for it, and off otherwise.
                if (se0x0Device.UseSmartkeyBoltContact == true && se0x0Device.EvaluateVUToArm == false)
                {
                    se0x0Device.EvaluateVUToArm = true;
                }
                // se0x0Device becomes the result.
                device = se0x0Device;
            }

            #endregion

            #region SKI100

            else if (configDevice is PhysicalLayerSKI100)
            {
                // SKI100 is type-only; nothing is read from its configuration object.
                device = new SKI100Device(DisplayInfo.GetDisplayName(typeof(SKI100Device)), m_Panel)
                {

                };

            }

            #endregion

            #region STD-INTR-50

            else if (configDevice is PhysicalLayerSTDINTR50)
            {
                // STD-INTR-50 sets eight domain properties in a single initializer and needs no
                // switch.
                PhysicalLayerSTDINTR50 physicalLayerSTDINTR50 = configDevice as PhysicalLayerSTDINTR50;
                // Example: a source with pirMode 1, antimaskSensitivity 0 and
                // caldelioChipCurrentIndex 2 yields PIRMode Yes, AntimaskSensitivity High and
                // CaldelioChipCurrent equal to the CaldelioChipCurrentTypes value numbered 2.
                device = new StdIntr50Device(DisplayInfo.GetDisplayName(typeof(StdIntr50Device)), m_Panel)
                {
                    // Flags are zero tests on the underlying value: 0 gives No or Normal, and
                    // anything else gives Yes or Low. CaldelioChipCurrent is a direct numeric cast
                    // without a range check. Sensitivity goes through
                    // ConvertFromConfigStdIntrSensitivity, which is shared by all STD-INTR types.
                    AntimaskLatched = ((int)physicalLayerSTDINTR50.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskMode = ((int)physicalLayerSTDINTR50.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskSensitivity = ((int)physicalLayerSTDINTR50.antimaskSensitivity == 0) ? StdIntrAntimaskSensitivityTypes.High : StdIntrAntimaskSensitivityTypes.Standard,
                    CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR50.caldelioChipCurrentIndex,
                    MagneticSwitchMode = ((int)physicalLayerSTDINTR50.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR50.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    PIRMode = ((int)physicalLayerSTDINTR50.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR50.sensitivity),
                };

            }

            #endregion

            #region STD-INTR-51 (CALDELIO Pro WA 16K)

            else if (configDevice is PhysicalLayerSTDINTR51)
            {
                // The cast is done before the subtype check so that both constructions below read
                // from the same typed source object.
                PhysicalLayerSTDINTR51 physicalLayerSTDINTR51 = configDevice as PhysicalLayerSTDINTR51;
                // The subtype id decides which domain class is built from the same source type. A
                // match with SubTypeOfCALDELIOPro builds the CALDELIO Pro device, and every other id builds
                // StdIntr51Device.
                if (physicalLayerSTDINTR51.subTypeId == SubTypeOfCALDELIOPro)
                {
                    // The CALDELIO Pro device receives AntimaskSensitivity as the constant
                    // Standard; the source's antimaskSensitivity value plays no part in this
                    // branch. The remaining seven properties are computed exactly as in the
                    // StdIntr51Device branch.
                    device = new CALDELIOProWA16KDevice(DisplayInfo.GetDisplayName(typeof(CALDELIOProWA16KDevice)), m_Panel)
                    {
                        // On the CALDELIO Pro device, antimask sensitivity is fixed to Low and the
                        // gateway's antimaskSensitivity is not read. The other fields follow the
                        // same zero tests as STD-INTR-50.
                        AntimaskLatched = ((int)physicalLayerSTDINTR51.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        AntimaskMode = ((int)physicalLayerSTDINTR51.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard,
                        CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR51.caldelioChipCurrentIndex,
                        MagneticSwitchMode = ((int)physicalLayerSTDINTR51.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR51.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        PIRMode = ((int)physicalLayerSTDINTR51.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR51.sensitivity),
                    };
                }
                else
                {
                    // A subTypeId other than SubTypeOfCALDELIOPro lands here, where
                    // antimaskSensitivity is read with the zero test: 0 gives High, non-zero
                    // Standard. Example: a source with antimaskSensitivity 0 gives High here but
                    // Standard in the CALDELIO Pro branch.
                    device = new StdIntr51Device(DisplayInfo.GetDisplayName(typeof(StdIntr51Device)), m_Panel)
                    {
                        AntimaskLatched = ((int)physicalLayerSTDINTR51.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        AntimaskMode = ((int)physicalLayerSTDINTR51.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        AntimaskSensitivity = ((int)physicalLayerSTDINTR51.antimaskSensitivity == 0) ? StdIntrAntimaskSensitivityTypes.High : StdIntrAntimaskSensitivityTypes.Standard,
                        CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR51.caldelioChipCurrentIndex,
                        MagneticSwitchMode = ((int)physicalLayerSTDINTR51.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR51.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        PIRMode = ((int)physicalLayerSTDINTR51.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR51.sensitivity),
                    };
                }
            }

            #endregion

            #region STD-INTR-52

            else if (configDevice is PhysicalLayerSTDINTR52)
            {
                // STD-INTR-52 repeats the STD-INTR-50 mapping field for field into
                // StdIntr52Device, with no subtype split.
                PhysicalLayerSTDINTR52 physicalLayerSTDINTR52 = configDevice as PhysicalLayerSTDINTR52;
                device = new StdIntr52Device(DisplayInfo.GetDisplayName(typeof(StdIntr52Device)), m_Panel)
                {
                    // Example: magneticSwitchMode 0 and microwaveUltrasonicMode 1 give
                    // MagneticSwitchMode No and MicrowaveUltrasonicMode Yes.
                    AntimaskLatched = ((int)physicalLayerSTDINTR52.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskMode = ((int)physicalLayerSTDINTR52.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskSensitivity = ((int)physicalLayerSTDINTR52.antimaskSensitivity == 0) ? StdIntrAntimaskSensitivityTypes.High : StdIntrAntimaskSensitivityTypes.Standard,
                    CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR52.caldelioChipCurrentIndex,
                    MagneticSwitchMode = ((int)physicalLayerSTDINTR52.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR52.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    PIRMode = ((int)physicalLayerSTDINTR52.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR52.sensitivity),
                };

            }

            #endregion

            #region STD-INTR-53 (CALDELIO Pro WA 18K)

            else if (configDevice is PhysicalLayerSTDINTR53)
            {
                PhysicalLayerSTDINTR53 physicalLayerSTDINTR53 = configDevice as PhysicalLayerSTDINTR53;
                // As for STD-INTR-51, the subtype id selects the CALDELIO Pro class or the generic one.
                if (physicalLayerSTDINTR53.subTypeId == SubTypeOfCALDELIOPro)
                {
                    // As with the 16K device, the CALDELIO Pro 18K device gets AntimaskSensitivity
                    // Standard regardless of the source value, and the other seven properties
                    // match the generic branch.
                    device = new CALDELIOProWA18KDevice(DisplayInfo.GetDisplayName(typeof(CALDELIOProWA18KDevice)), m_Panel)
                    {
                        // Antimask sensitivity is again fixed to Low on the CALDELIO Pro device.
                        AntimaskLatched = ((int)physicalLayerSTDINTR53.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        AntimaskMode = ((int)physicalLayerSTDINTR53.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard,
                        CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR53.caldelioChipCurrentIndex,
                        MagneticSwitchMode = ((int)physicalLayerSTDINTR53.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR53.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        PIRMode = ((int)physicalLayerSTDINTR53.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR53.sensitivity),
                    };
                }
                else
                {
                    // Any other subtype builds StdIntr53Device, which reads antimaskSensitivity
                    // with the zero test, 0 giving High.
                    device = new StdIntr53Device(DisplayInfo.GetDisplayName(typeof(StdIntr53Device)), m_Panel)
                    {
                        AntimaskLatched = ((int)physicalLayerSTDINTR53.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        AntimaskMode = ((int)physicalLayerSTDINTR53.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        AntimaskSensitivity = ((int)physicalLayerSTDINTR53.antimaskSensitivity == 0) ? StdIntrAntimaskSensitivityTypes.High : StdIntrAntimaskSensitivityTypes.Standard,
                        CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR53.caldelioChipCurrentIndex,
                        MagneticSwitchMode = ((int)physicalLayerSTDINTR53.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR53.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        PIRMode = ((int)physicalLayerSTDINTR53.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                        Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR53.sensitivity),
                    };
                }
            }

            #endregion

            #region STD-INTR-54

            else if (configDevice is PhysicalLayerSTDINTR54)
            {
                // STD-INTR-54 has no subtype split and uses the generic eight-property mapping
                // into StdIntr54Device.
                PhysicalLayerSTDINTR54 physicalLayerSTDINTR54 = configDevice as PhysicalLayerSTDINTR54;
                device = new StdIntr54Device(DisplayInfo.GetDisplayName(typeof(StdIntr54Device)), m_Panel)
                {
                    // CaldelioChipCurrent is again an unchecked cast, so an index with no named
                    // member produces an unnamed enum value.
                    AntimaskLatched = ((int)physicalLayerSTDINTR54.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskMode = ((int)physicalLayerSTDINTR54.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskSensitivity = ((int)physicalLayerSTDINTR54.antimaskSensitivity == 0) ? StdIntrAntimaskSensitivityTypes.High : StdIntrAntimaskSensitivityTypes.Standard,
                    CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR54.caldelioChipCurrentIndex,
                    MagneticSwitchMode = ((int)physicalLayerSTDINTR54.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR54.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    PIRMode = ((int)physicalLayerSTDINTR54.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR54.sensitivity),
                };

            }

            #endregion

            #region STD-INTR-55

            else if (configDevice is PhysicalLayerSTDINTR55)
            {
                // STD-INTR-55 uses the same eight-property mapping into StdIntr55Device; a change
                // to the STD-INTR rules has to be repeated across the seven STD-INTR branches and
                // both CALDELIO Pro constructions.
                PhysicalLayerSTDINTR55 physicalLayerSTDINTR55 = configDevice as PhysicalLayerSTDINTR55;
                device = new StdIntr55Device(DisplayInfo.GetDisplayName(typeof(StdIntr55Device)), m_Panel)
                {
                    AntimaskLatched = ((int)physicalLayerSTDINTR55.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskMode = ((int)physicalLayerSTDINTR55.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskSensitivity = ((int)physicalLayerSTDINTR55.antimaskSensitivity == 0) ? StdIntrAntimaskSensitivityTypes.High : StdIntrAntimaskSensitivityTypes.Standard,
                    CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR55.caldelioChipCurrentIndex,
                    MagneticSwitchMode = ((int)physicalLayerSTDINTR55.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR55.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    PIRMode = ((int)physicalLayerSTDINTR55.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR55.sensitivity),
                };
            }

            #endregion

            #region STD-INTR-56

            else if (configDevice is PhysicalLayerSTDINTR56)
            {
                // STD-INTR-56 is the last STD-INTR branch and maps identically into
                // StdIntr56Device.
                PhysicalLayerSTDINTR56 physicalLayerSTDINTR56 = configDevice as PhysicalLayerSTDINTR56;
                device = new StdIntr56Device(DisplayInfo.GetDisplayName(typeof(StdIntr56Device)), m_Panel)
                {
                    AntimaskLatched = ((int)physicalLayerSTDINTR56.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskMode = ((int)physicalLayerSTDINTR56.antimaskMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskSensitivity = ((int)physicalLayerSTDINTR56.antimaskSensitivity == 0) ? StdIntrAntimaskSensitivityTypes.High : StdIntrAntimaskSensitivityTypes.Standard,
                    CaldelioChipCurrent = (CaldelioChipCurrentTypes)physicalLayerSTDINTR56.caldelioChipCurrentIndex,
                    MagneticSwitchMode = ((int)physicalLayerSTDINTR56.magneticSwitchMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    MicrowaveUltrasonicMode = ((int)physicalLayerSTDINTR56.microwaveUltrasonicMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    PIRMode = ((int)physicalLayerSTDINTR56.pirMode == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    Sensitivity = ConvertFromConfigStdIntrSensitivity(physicalLayerSTDINTR56.sensitivity),
                };
            }

            #endregion

            #region UP350

            else if (configDevice is PhysicalLayerUP350)
            {
                // UP350 reads a single sensitivity field with the binary zero test.
                PhysicalLayerUP350 physicalLayerUP350 = configDevice as PhysicalLayerUP350;
                device = new UP350Device(DisplayInfo.GetDisplayName(typeof(UP350Device)), m_Panel)
                {
                    // Underlying value 0 gives High and any other value gives Low.
                    Sensitivity = ((int)physicalLayerUP350.sensitivity == 0) ? UP350SensitivityTypes.High : UP350SensitivityTypes.Low,
                };

            }

            #endregion

            #region UP370

            else if (configDevice is PhysicalLayerUP370)
            {
                // UP370 has antimask zero tests like EV435 and IR270 plus a four-option
                // sensitivity switch.
                PhysicalLayerUP370 physicalLayerUP370 = configDevice as PhysicalLayerUP370;
                UP370Device up370Device = new UP370Device(DisplayInfo.GetDisplayName(typeof(UP370Device)), m_Panel)
                {
                    // antimaskLatched 0 gives No; antimaskSensitivity 0 gives High; non-zero gives
                    // Yes and Standard.
                    AntimaskLatched = ((int)physicalLayerUP370.antimaskLatched == 0) ? YesNoTypes.No : YesNoTypes.Yes,
                    AntimaskSensitivity = ((int)physicalLayerUP370.antimaskSensitivity == 0) ? UP370AntimaskSensitivityTypes.High : UP370AntimaskSensitivityTypes.Standard,
                };

                // Three options are 10-meter levels and one is reduced6meter; each maps to the
                // same-named UP370SensitivityTypes member, and an unlisted value keeps the
                // constructor's Sensitivity.
                switch (physicalLayerUP370.sensitivity)
                {
                    case PhysicalLayerUP370Sensitivity.high10meter:
                        up370Device.Sensitivity = UP370SensitivityTypes.High10Meter;
                        break;
                    case PhysicalLayerUP370Sensitivity.low10meter:
                        up370Device.Sensitivity = UP370SensitivityTypes.Low10Meter;
                        break;
                    case PhysicalLayerUP370Sensitivity.medium10meter:
                        up370Device.Sensitivity = UP370SensitivityTypes.Medium10Meter;
                        break;
                    case PhysicalLayerUP370Sensitivity.reduced6meter:
                        up370Device.Sensitivity = UP370SensitivityTypes.Reduced6Meter;
                        break;
                }

                // up370Device becomes the result.
                device = up370Device;
            }

            #endregion

            #region FAP-O-420

            else if (configDevice is PhysicalLayerFAPO420)
            {
                // FAP-O-420 sets four properties by switch: sensitivity, an alternative
                // sensitivity, the operating indicator and a three-state remote alarm indicator.
                PhysicalLayerFAPO420 physicalLayerFAPO420 = configDevice as PhysicalLayerFAPO420;
                FAPO420Device fapo420Device = new FAPO420Device(DisplayInfo.GetDisplayName(typeof(FAPO420Device)), m_Panel)
                {
                };

                // Sensitivity and SensitivityAlternative use the same three-level types but come
                // from separate source fields, so the two can differ, for example high and low.
                switch (physicalLayerFAPO420.sensitivity)
                {
                    case PhysicalLayerFireHighMediumLowSensitivity.high:
                        fapo420Device.Sensitivity = FireHighMediumLowSensitivityTypes.High;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.low:
                        fapo420Device.Sensitivity = FireHighMediumLowSensitivityTypes.Low;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.medium:
                        fapo420Device.Sensitivity = FireHighMediumLowSensitivityTypes.Medium;
                        break;
                }

                // The alternative sensitivity switch mirrors the one above; an unlisted value
                // leaves SensitivityAlternative as constructed.
                switch (physicalLayerFAPO420.sensitivityAlternative)
                {
                    case PhysicalLayerFireHighMediumLowSensitivity.high:
                        fapo420Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.High;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.low:
                        fapo420Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.Low;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.medium:
                        fapo420Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.Medium;
                        break;
                }

                // OperatingIndicator is mapped by a switch over yes and no rather than a ternary,
                // so an unlisted value leaves the constructor's value in place instead of forcing
                // No as the FLM420 branches do.
                switch (physicalLayerFAPO420.operatingIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        fapo420Device.OperatingIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        fapo420Device.OperatingIndicator = YesNoTypes.No;
                        break;
                }

                // RemoteAlarmIndicator has three states here, none, blinking and steady, in
                // RemoteAlarmIndicatorTypes; several later fire branches fill a property of the
                // same name from a yes/no source instead.
                switch (physicalLayerFAPO420.remoteAlarmIndicator)
                {
                    case PhysicalLayerRemoteAlarmIndicator.none:
                        fapo420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.None;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.blinking:
                        fapo420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Blinking;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.steady:
                        fapo420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Steady;
                        break;
                }

                // fapo420Device becomes the result after all four switches.
                device = fapo420Device;
            }

            #endregion

            #region FMC210

            else if (configDevice is PhysicalLayerDM210)
            {
                // A PhysicalLayerDM210 source builds an FMC210Device; the source and domain type
                // names differ, so a search for one will not find the other. Nothing else is
                // copied.
                device = new FMC210Device(DisplayInfo.GetDisplayName(typeof(FMC210Device)), m_Panel)
                {

                };
            }

            #endregion

            #region FNB420AB

            else if (configDevice is PhysicalLayerFNB420AB)
            {
                // FNB420AB is type-only.
                device = new FNB420ABDevice(DisplayInfo.GetDisplayName(typeof(FNB420ABDevice)), m_Panel)
                {
                };
            }

            #endregion

            #region FNB420BS

            else if (configDevice is PhysicalLayerFNB420BS)
            {
                // FNB420BS is type-only as well.
                device = new FNB420BSDevice(DisplayInfo.GetDisplayName(typeof(FNB420BSDevice)), m_Panel)
                {
                };
            }

            #endregion

            #region FNB420UBS

            else if (configDevice is PhysicalLayerFNB420UBS)
            {
                // FNB420UBS maps one setting, battery supervision, from a string field rather than
                // an enum.
                PhysicalLayerFNB420UBS physicalLayerFNB420UBS = configDevice as PhysicalLayerFNB420UBS;
                device = new FNB420UBSDevice(DisplayInfo.GetDisplayName(typeof(FNB420UBSDevice)), m_Panel)
                {
                    // BatterySupervis is compared with the literal yes by ordinal, case-sensitive
                    // string equality: yes gives true, while Yes or null give false. The step
                    // through 1 or 0 followed by != 0 yields the same bool as the comparison
                    // alone.
                    BatterySupervision = (physicalLayerFNB420UBS.BatterySupervis == "yes" ? 1 : 0) != 0,
                };
            }

            #endregion

            #region FNB420UAB

            else if (configDevice is PhysicalLayerFNB420UAB)
            {
                // FNB420UAB maps battery supervision with the same string rule as FNB420UBS.
                PhysicalLayerFNB420UAB physicalLayerFNB420UAB = configDevice as PhysicalLayerFNB420UAB;
                device = new FNB420UABDevice(DisplayInfo.GetDisplayName(typeof(FNB420UABDevice)), m_Panel)
                {
                    BatterySupervision = (physicalLayerFNB420UAB.BatterySupervis == "yes" ? 1 : 0) != 0,
                };
            }

            #endregion

            #region FNS420R

            else if (configDevice is PhysicalLayerFNS420R)
            {
                // FNS420R maps only the three-state remote alarm indicator.
                PhysicalLayerFNS420R physicalLayerFNS420R = configDevice as PhysicalLayerFNS420R;
                FNS420RDevice fns420RDevice = new FNS420RDevice(DisplayInfo.GetDisplayName(typeof(FNS420RDevice)), m_Panel)
                {
                };

                // none, blinking and steady map by name; an unlisted value keeps the constructor's
                // RemoteAlarmIndicator.
                switch (physicalLayerFNS420R.remoteAlarmIndicator)
                {
                    case PhysicalLayerRemoteAlarmIndicator.none:
                        fns420RDevice.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.None;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.blinking:
                        fns420RDevice.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Blinking;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.steady:
                        fns420RDevice.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Steady;
                        break;
                }
                // fns420RDevice becomes the result.
                device = fns420RDevice;
            }

            #endregion

            #region FAP-O-520


            else if (configDevice is PhysicalLayerFAPO520)
            {
                // FAP-O-520 has the same four-switch shape as FAP-O-420 and uses the same enums.
                PhysicalLayerFAPO520 physicalLayerFAPO520 = configDevice as PhysicalLayerFAPO520;
                FAPO520Device fapo520Device = new FAPO520Device(DisplayInfo.GetDisplayName(typeof(FAPO520Device)), m_Panel)
                {
                };

                // Three-level sensitivity, mapped by name.
                switch (physicalLayerFAPO520.sensitivity)
                {
                    case PhysicalLayerFireHighMediumLowSensitivity.high:
                        fapo520Device.Sensitivity = FireHighMediumLowSensitivityTypes.High;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.low:
                        fapo520Device.Sensitivity = FireHighMediumLowSensitivityTypes.Low;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.medium:
                        fapo520Device.Sensitivity = FireHighMediumLowSensitivityTypes.Medium;
                        break;
                }

                switch (physicalLayerFAPO520.sensitivityAlternative)
                {
                    case PhysicalLayerFireHighMediumLowSensitivity.high:
                        fapo520Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.High;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.low:
                        fapo520Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.Low;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.medium:
                        fapo520Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.Medium;
                        break;
                }

                // Operating indicator by switch, so only yes and no change the constructor value.
                switch (physicalLayerFAPO520.operatingIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        fapo520Device.OperatingIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        fapo520Device.OperatingIndicator = YesNoTypes.No;
                        break;
                }

                // Three-state remote alarm indicator, as for FAP-O-420.
                switch (physicalLayerFAPO520.remoteAlarmIndicator)
                {
                    case PhysicalLayerRemoteAlarmIndicator.none:
                        fapo520Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.None;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.blinking:
                        fapo520Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Blinking;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.steady:
                        fapo520Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Steady;
                        break;
                }
                // fapo520Device becomes the result.
                device = fapo520Device;
            }

            #endregion

            #region FAP-TC-420

            else if (configDevice is PhysicalLayerFAPOTC420)
            {
                // FAP-TC-420 replaces the three levels with application profiles named by room
                // type, for both the main and the alternative sensitivity.
                PhysicalLayerFAPOTC420 physicalLayerFAPOTC420 = configDevice as PhysicalLayerFAPOTC420;
                FAPOTC420Device fapotc420Device = new FAPOTC420Device(DisplayInfo.GetDisplayName(typeof(FAPOTC420Device)), m_Panel)
                {
                };

                // The switch lists twelve profiles, from conferenceHall to warehouse, each mapped
                // to the same-named FAPOTC420SensitivityTypes member. A value outside these twelve
                // keeps the constructor's Sensitivity.
                switch (physicalLayerFAPOTC420.sensitivity)
                {
                    case PhysicalLayerFAPOTC420Sensitivity.conferenceHall:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.edpRoom:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.garage:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.kitchenCasino:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeAfterHour:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeDayMode:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeSmoker:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.productionLocation:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.school:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.theater:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.warehouse:
                        fapotc420Device.Sensitivity = FAPOTC420SensitivityTypes.Warehouse;
                        break;
                }

                // SensitivityAlternative lists the same twelve cases. Adding a profile means
                // adding a case to both switches here and to the FAP-OC-520 and FAP-OC-410
                // branches, which use the same enums.
                switch (physicalLayerFAPOTC420.sensitivityAlternative)
                {
                    case PhysicalLayerFAPOTC420Sensitivity.conferenceHall:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.edpRoom:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.garage:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.kitchenCasino:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeAfterHour:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeDayMode:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeSmoker:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.productionLocation:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.school:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.theater:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.warehouse:
                        fapotc420Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Warehouse;
                        break;
                }

                // Operating indicator by switch over yes and no.
                switch (physicalLayerFAPOTC420.operatingIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        fapotc420Device.OperatingIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        fapotc420Device.OperatingIndicator = YesNoTypes.No;
                        break;
                }

                // Three-state remote alarm indicator.
                switch (physicalLayerFAPOTC420.remoteAlarmIndicator)
                {
                    case PhysicalLayerRemoteAlarmIndicator.none:
                        fapotc420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.None;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.blinking:
                        fapotc420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Blinking;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.steady:
                        fapotc420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Steady;
                        break;
                }
                // fapotc420Device becomes the result.
                device = fapotc420Device;
            }

            #endregion

            #region FAP-OC-520

            else if (configDevice is PhysicalLayerFAPOC520)
            {
                // FAP-OC-520 reuses the FAP-TC-420 enums on both sides, so its source sensitivity
                // fields have type PhysicalLayerFAPOTC420Sensitivity and its targets
                // FAPOTC420SensitivityTypes.
                PhysicalLayerFAPOC520 physicalLayerFAPOC520 = configDevice as PhysicalLayerFAPOC520;
                FAPOC520Device fapoc520Device = new FAPOC520Device(DisplayInfo.GetDisplayName(typeof(FAPOC520Device)), m_Panel)
                {
                };

                // The twelve profiles map as in the FAP-TC-420 branch.
                switch (physicalLayerFAPOC520.sensitivity)
                {
                    case PhysicalLayerFAPOTC420Sensitivity.conferenceHall:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.edpRoom:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.garage:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.kitchenCasino:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeAfterHour:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeDayMode:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeSmoker:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.productionLocation:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.school:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.theater:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.warehouse:
                        fapoc520Device.Sensitivity = FAPOTC420SensitivityTypes.Warehouse;
                        break;
                }

                // The alternative sensitivity mirrors the main one.
                switch (physicalLayerFAPOC520.sensitivityAlternative)
                {
                    case PhysicalLayerFAPOTC420Sensitivity.conferenceHall:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.edpRoom:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.garage:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.kitchenCasino:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeAfterHour:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeDayMode:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeSmoker:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.productionLocation:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.school:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.theater:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.warehouse:
                        fapoc520Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Warehouse;
                        break;
                }

                // Operating indicator by switch over yes and no.
                switch (physicalLayerFAPOC520.operatingIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        fapoc520Device.OperatingIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        fapoc520Device.OperatingIndicator = YesNoTypes.No;
                        break;
                }

                // Three-state remote alarm indicator.
                switch (physicalLayerFAPOC520.remoteAlarmIndicator)
                {
                    case PhysicalLayerRemoteAlarmIndicator.none:
                        fapoc520Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.None;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.blinking:
                        fapoc520Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Blinking;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.steady:
                        fapoc520Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Steady;
                        break;
                }
                // fapoc520Device becomes the result.
                device = fapoc520Device;
            }

            #endregion

            #region FAP-O-T420

            else if (configDevice is PhysicalLayerFAPOT420)
            {
                // FAP-O-T420's sensitivity enum has fifteen members: the twelve room profiles plus
                // fixedTempHeatOnly, opticalOnly and rateOfRiseOnly.
                PhysicalLayerFAPOT420 physicalLayerFAPOT420 = configDevice as PhysicalLayerFAPOT420;
                FAPOT420Device fapot420Device = new FAPOT420Device(DisplayInfo.GetDisplayName(typeof(FAPOT420Device)), m_Panel)
                {
                };

                // The fifteen cases map by name into FAPOT420SensitivityTypes, and an unlisted
                // value keeps the constructor's Sensitivity.
                switch (physicalLayerFAPOT420.sensitivity)
                {
                    case PhysicalLayerFAPOT420Sensitivity.conferenceHall:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.edpRoom:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.FixedTempHeatOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.garage:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.kitchenCasino:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeAfterHour:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeDayMode:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeSmoker:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.opticalOnly:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.OpticalOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.productionLocation:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.RateOfRiseOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.school:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.theater:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.warehouse:
                        fapot420Device.Sensitivity = FAPOT420SensitivityTypes.Warehouse;
                        break;
                }

                // The alternative sensitivity switch lists the same fifteen cases.
                switch (physicalLayerFAPOT420.sensitivityAlternative)
                {
                    case PhysicalLayerFAPOT420Sensitivity.conferenceHall:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.edpRoom:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.FixedTempHeatOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.garage:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.kitchenCasino:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeAfterHour:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeDayMode:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeSmoker:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.opticalOnly:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.OpticalOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.productionLocation:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.RateOfRiseOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.school:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.theater:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.warehouse:
                        fapot420Device.SensitivityAlternative = FAPOT420SensitivityTypes.Warehouse;
                        break;
                }

                // Operating indicator by switch over yes and no.
                switch (physicalLayerFAPOT420.operatingIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        fapot420Device.OperatingIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        fapot420Device.OperatingIndicator = YesNoTypes.No;
                        break;
                }

                // Three-state remote alarm indicator.
                switch (physicalLayerFAPOT420.remoteAlarmIndicator)
                {
                    case PhysicalLayerRemoteAlarmIndicator.none:
                        fapot420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.None;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.blinking:
                        fapot420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Blinking;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.steady:
                        fapot420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Steady;
                        break;
                }
                // fapot420Device becomes the result.
                device = fapot420Device;
            }

            #endregion

            #region SB-FAP-O-C500

            else if (configDevice is PhysicalLayerFAPOC500)
            {
                // SB-FAP-O-C500 has its own sensitivity enum with eleven profiles in these
                // switches; productionLocation does not appear.
                PhysicalLayerFAPOC500 physicalLayerFAPOC500 = configDevice as PhysicalLayerFAPOC500;
                FAPOC500Device fapoc500Device = new FAPOC500Device(DisplayInfo.GetDisplayName(typeof(FAPOC500Device)), m_Panel)
                {
                };

                // Each listed profile maps to the same-named FAPOC500SensitivityTypes member.
                switch (physicalLayerFAPOC500.sensitivity)
                {
                    case PhysicalLayerFAPOC500Sensitivity.conferenceHall:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.edpRoom:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.garage:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.highStorageWarehouse:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.kitchenCasino:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.officeAfterHour:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.officeDayMode:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.officeSmoker:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.school:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.theater:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.warehouse:
                        fapoc500Device.Sensitivity = FAPOC500SensitivityTypes.Warehouse;
                        break;
                }

                // The alternative sensitivity lists the same eleven cases.
                switch (physicalLayerFAPOC500.sensitivityAlternative)
                {
                    case PhysicalLayerFAPOC500Sensitivity.conferenceHall:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.edpRoom:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.garage:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.highStorageWarehouse:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.kitchenCasino:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.officeAfterHour:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.officeDayMode:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.officeSmoker:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.school:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.theater:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOC500Sensitivity.warehouse:
                        fapoc500Device.SensitivityAlternative = FAPOC500SensitivityTypes.Warehouse;
                        break;
                }

                // Here RemoteAlarmIndicator is a YesNoTypes value from a yes/no source, not the
                // three-state type, and no operating indicator is mapped in this branch.
                switch (physicalLayerFAPOC500.remoteAlarmIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        fapoc500Device.RemoteAlarmIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        fapoc500Device.RemoteAlarmIndicator = YesNoTypes.No;
                        break;
                }
                // fapoc500Device becomes the result.
                device = fapoc500Device;
            }

            #endregion

            #region SB-FAP-O-500

            else if (configDevice is PhysicalLayerFAPO500)
            {
                // SB-FAP-O-500 combines the three-level sensitivity of FAP-O-420 with the yes/no
                // remote alarm indicator of SB-FAP-O-C500, and maps no operating indicator.
                PhysicalLayerFAPO500 physicalLayerFAPO500 = configDevice as PhysicalLayerFAPO500;
                FAPO500Device fapo500Device = new FAPO500Device(DisplayInfo.GetDisplayName(typeof(FAPO500Device)), m_Panel)
                {
                };

                // high, medium and low map by name.
                switch (physicalLayerFAPO500.sensitivity)
                {
                    case PhysicalLayerFireHighMediumLowSensitivity.high:
                        fapo500Device.Sensitivity = FireHighMediumLowSensitivityTypes.High;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.low:
                        fapo500Device.Sensitivity = FireHighMediumLowSensitivityTypes.Low;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.medium:
                        fapo500Device.Sensitivity = FireHighMediumLowSensitivityTypes.Medium;
                        break;
                }

                switch (physicalLayerFAPO500.sensitivityAlternative)
                {
                    case PhysicalLayerFireHighMediumLowSensitivity.high:
                        fapo500Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.High;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.low:
                        fapo500Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.Low;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.medium:
                        fapo500Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.Medium;
                        break;
                }

                // Remote alarm indicator as YesNoTypes; an unlisted value keeps the constructor's
                // value.
                switch (physicalLayerFAPO500.remoteAlarmIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        fapo500Device.RemoteAlarmIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        fapo500Device.RemoteAlarmIndicator = YesNoTypes.No;
                        break;
                }
                // fapo500Device becomes the result.
                device = fapo500Device;
            }

            #endregion

            #region FAP-O-400

            else if (configDevice is PhysicalLayerO400)
            {
                // A PhysicalLayerO400 source builds an O400Device with the same three settings as
                // SB-FAP-O-500.
                PhysicalLayerO400 physicalLayerO400 = configDevice as PhysicalLayerO400;
                O400Device o400Device = new O400Device(DisplayInfo.GetDisplayName(typeof(O400Device)), m_Panel)
                {
                };

                // Three-level sensitivity, mapped by name.
                switch (physicalLayerO400.sensitivity)
                {
                    case PhysicalLayerFireHighMediumLowSensitivity.high:
                        o400Device.Sensitivity = FireHighMediumLowSensitivityTypes.High;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.low:
                        o400Device.Sensitivity = FireHighMediumLowSensitivityTypes.Low;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.medium:
                        o400Device.Sensitivity = FireHighMediumLowSensitivityTypes.Medium;
                        break;
                }

                switch (physicalLayerO400.sensitivityAlternative)
                {
                    case PhysicalLayerFireHighMediumLowSensitivity.high:
                        o400Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.High;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.low:
                        o400Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.Low;
                        break;
                    case PhysicalLayerFireHighMediumLowSensitivity.medium:
                        o400Device.SensitivityAlternative = FireHighMediumLowSensitivityTypes.Medium;
                        break;
                }

                // Remote alarm indicator as YesNoTypes.
                switch (physicalLayerO400.remoteAlarmIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        o400Device.RemoteAlarmIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        o400Device.RemoteAlarmIndicator = YesNoTypes.No;
                        break;
                }
                // o400Device becomes the result.
                device = o400Device;
            }

            #endregion

            #region FAP-OC-410

            else if (configDevice is PhysicalLayerOC410)
            {
                // FAP-OC-410 uses the twelve-profile FAP-TC-420 enums with a yes/no remote alarm
                // indicator and no operating indicator.
                PhysicalLayerOC410 physicalLayerOC410 = configDevice as PhysicalLayerOC410;
                OC410Device oc410Device = new OC410Device(DisplayInfo.GetDisplayName(typeof(OC410Device)), m_Panel)
                {
                };

                // The twelve profiles map as in the FAP-TC-420 branch.
                switch (physicalLayerOC410.sensitivity)
                {
                    case PhysicalLayerFAPOTC420Sensitivity.conferenceHall:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.edpRoom:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.garage:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.kitchenCasino:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeAfterHour:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeDayMode:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeSmoker:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.productionLocation:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.school:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.theater:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.warehouse:
                        oc410Device.Sensitivity = FAPOTC420SensitivityTypes.Warehouse;
                        break;
                }

                // The alternative sensitivity mirrors the main one.
                switch (physicalLayerOC410.sensitivityAlternative)
                {
                    case PhysicalLayerFAPOTC420Sensitivity.conferenceHall:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.edpRoom:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.garage:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.highStorageWarehouse:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.kitchenCasino:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeAfterHour:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeDayMode:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.officeSmoker:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.productionLocation:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.school:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.theater:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOTC420Sensitivity.warehouse:
                        oc410Device.SensitivityAlternative = FAPOTC420SensitivityTypes.Warehouse;
                        break;
                }

                // Remote alarm indicator as YesNoTypes.
                switch (physicalLayerOC410.remoteAlarmIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        oc410Device.RemoteAlarmIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        oc410Device.RemoteAlarmIndicator = YesNoTypes.No;
                        break;
                }
                // oc410Device becomes the result.
                device = oc410Device;
            }

            #endregion

            #region FAP-OT-400

            else if (configDevice is PhysicalLayerOT400)
            {
                // FAP-OT-400 uses the fifteen-member FAP-O-T420 enums with a yes/no remote alarm
                // indicator.
                PhysicalLayerOT400 physicalLayerOT400 = configDevice as PhysicalLayerOT400;
                OT400Device ot400Device = new OT400Device(DisplayInfo.GetDisplayName(typeof(OT400Device)), m_Panel)
                {
                };

                // The fifteen profiles, including the three ending in Only, map by name.
                switch (physicalLayerOT400.sensitivity)
                {
                    case PhysicalLayerFAPOT420Sensitivity.conferenceHall:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.edpRoom:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.FixedTempHeatOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.garage:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.kitchenCasino:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeAfterHour:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeDayMode:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeSmoker:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.opticalOnly:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.OpticalOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.productionLocation:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.RateOfRiseOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.school:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.theater:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.warehouse:
                        ot400Device.Sensitivity = FAPOT420SensitivityTypes.Warehouse;
                        break;
                }

                // The alternative sensitivity lists the same fifteen cases.
                switch (physicalLayerOT400.sensitivityAlternative)
                {
                    case PhysicalLayerFAPOT420Sensitivity.conferenceHall:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.edpRoom:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.FixedTempHeatOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.garage:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.kitchenCasino:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeAfterHour:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeDayMode:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeSmoker:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.opticalOnly:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.OpticalOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.productionLocation:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.RateOfRiseOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.school:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.theater:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.warehouse:
                        ot400Device.SensitivityAlternative = FAPOT420SensitivityTypes.Warehouse;
                        break;
                }

                // Remote alarm indicator as YesNoTypes.
                switch (physicalLayerOT400.remoteAlarmIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        ot400Device.RemoteAlarmIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        ot400Device.RemoteAlarmIndicator = YesNoTypes.No;
                        break;
                }
                // ot400Device becomes the result.
                device = ot400Device;
            }

            #endregion

            #region FAP-OTC-410

            else if (configDevice is PhysicalLayerOTC410)
            {
                // FAP-OTC-410 maps exactly like FAP-OT-400, with the same source and domain enums,
                // into OTC410Device.
                PhysicalLayerOTC410 physicalLayerOTC410 = configDevice as PhysicalLayerOTC410;
                OTC410Device otc410Device = new OTC410Device(DisplayInfo.GetDisplayName(typeof(OTC410Device)), m_Panel)
                {
                };

                // Fifteen profiles, mapped by name.
                switch (physicalLayerOTC410.sensitivity)
                {
                    case PhysicalLayerFAPOT420Sensitivity.conferenceHall:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.edpRoom:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.FixedTempHeatOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.garage:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.kitchenCasino:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeAfterHour:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeDayMode:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeSmoker:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.opticalOnly:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.OpticalOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.productionLocation:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.RateOfRiseOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.school:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.theater:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.warehouse:
                        otc410Device.Sensitivity = FAPOT420SensitivityTypes.Warehouse;
                        break;
                }

                // The alternative sensitivity lists the same fifteen cases.
                switch (physicalLayerOTC410.sensitivityAlternative)
                {
                    case PhysicalLayerFAPOT420Sensitivity.conferenceHall:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.ConferenceHall;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.edpRoom:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.EdpRoom;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.fixedTempHeatOnly:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.FixedTempHeatOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.garage:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.Garage;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.highStorageWarehouse:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.HighStorageWarehouse;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.kitchenCasino:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.KitchenCasino;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeAfterHour:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeAfterHour;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeDayMode:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeDayMode;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.officeSmoker:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.OfficeSmoker;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.opticalOnly:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.OpticalOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.productionLocation:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.ProductionLocation;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.rateOfRiseOnly:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.RateOfRiseOnly;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.school:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.School;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.theater:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.Theater;
                        break;
                    case PhysicalLayerFAPOT420Sensitivity.warehouse:
                        otc410Device.SensitivityAlternative = FAPOT420SensitivityTypes.Warehouse;
                        break;
                }

                // Remote alarm indicator as YesNoTypes.
                switch (physicalLayerOTC410.remoteAlarmIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        otc410Device.RemoteAlarmIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        otc410Device.RemoteAlarmIndicator = YesNoTypes.No;
                        break;
                }
                // otc410Device becomes the result.
                device = otc410Device;
            }

            #endregion

            #region FAP-T-400

            else if (configDevice is PhysicalLayerT400)
            {
                // FAP-T-400 maps temperature-range classes from the MAGT400 enums for both
                // sensitivities, plus a yes/no remote alarm indicator.
                PhysicalLayerT400 physicalLayerT400 = configDevice as PhysicalLayerT400;
                T400Device t400Device = new T400Device(DisplayInfo.GetDisplayName(typeof(T400Device)), m_Panel)
                {
                };

                switch (physicalLayerT400.sensitivity)
                {
                    // Six range classes, A1, A1R, A2R, A2S, BR and BS, map to the same-named
                    // MAGT400SensitivityTypes members; an unlisted value keeps the constructor's
                    // Sensitivity.
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA1:
                        t400Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA1;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA1R:
                        t400Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA1R;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA2R:
                        t400Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA2R;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA2S:
                        t400Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA2S;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeBR:
                        t400Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeBR;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeBS:
                        t400Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeBS;
                        break;
                }

                // The alternative sensitivity lists the same six classes.
                switch (physicalLayerT400.sensitivityAlternative)
                {
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA1:
                        t400Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA1;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA1R:
                        t400Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA1R;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA2R:
                        t400Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA2R;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA2S:
                        t400Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA2S;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeBR:
                        t400Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeBR;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeBS:
                        t400Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeBS;
                        break;
                }

                // Remote alarm indicator as YesNoTypes.
                switch (physicalLayerT400.remoteAlarmIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        t400Device.RemoteAlarmIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        t400Device.RemoteAlarmIndicator = YesNoTypes.No;
                        break;
                }
                // t400Device becomes the result.
                device = t400Device;
            }

            #endregion

            #region FAH-T-420 

            else if (configDevice is PhysicalLayerFAHT420)
            {
                // FAH-T-420 shares the six MAGT400 range classes with FAP-T-400 but takes a
                // three-state remote alarm indicator and an operating indicator.
                PhysicalLayerFAHT420 physicalLayerFAHT420 = configDevice as PhysicalLayerFAHT420;
                FAHT420Device faht420Device = new FAHT420Device(DisplayInfo.GetDisplayName(typeof(FAHT420Device)), m_Panel)
                {
                };

                // Six range classes, mapped by name.
                switch (physicalLayerFAHT420.sensitivity)
                {
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA1:
                        faht420Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA1;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA1R:
                        faht420Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA1R;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA2R:
                        faht420Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA2R;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA2S:
                        faht420Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA2S;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeBR:
                        faht420Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeBR;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeBS:
                        faht420Device.Sensitivity = MAGT400SensitivityTypes.TemperatureRangeBS;
                        break;
                }

                // The alternative sensitivity lists the same six classes.
                switch (physicalLayerFAHT420.sensitivityAlternative)
                {
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA1:
                        faht420Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA1;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA1R:
                        faht420Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA1R;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA2R:
                        faht420Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA2R;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeA2S:
                        faht420Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA2S;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeBR:
                        faht420Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeBR;
                        break;
                    case PhysicalLayerMAGT400Sensitivity.temperatureRangeBS:
                        faht420Device.SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeBS;
                        break;
                }

                // Three-state remote alarm indicator, unlike the yes/no one of FAP-T-400.
                switch (physicalLayerFAHT420.remoteAlarmIndicator)
                {
                    case PhysicalLayerRemoteAlarmIndicator.none:
                        faht420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.None;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.blinking:
                        faht420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Blinking;
                        break;
                    case PhysicalLayerRemoteAlarmIndicator.steady:
                        faht420Device.RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.Steady;
                        break;
                }

                // Operating indicator by switch over yes and no.
                switch (physicalLayerFAHT420.operatingIndicator)
                {
                    case PhysicalLayerBooleanYesNoType.yes:
                        faht420Device.OperatingIndicator = YesNoTypes.Yes;
                        break;
                    case PhysicalLayerBooleanYesNoType.no:
                        faht420Device.OperatingIndicator = YesNoTypes.No;
                        break;
                }
                // faht420Device becomes the result.
                device = faht420Device;
            }

            #endregion

            // Returns the device built by the matching branch, typed as the base Domain.Device, so
            // callers needing model-specific members must cast. A null result means the type was
            // not recognized; this method itself neither throws nor logs for that case.
            return device;

        }
    }
}
