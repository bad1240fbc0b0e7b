/*
 * Decides, for each row of a SmartPropertyGrid, whether that row is shown and whether it can be
 * edited, based on the current state of the domain object behind it. Each method takes a
 * PropertyEnumerator and returns at once if the enumerator, its property or the property value is
 * null. Otherwise it narrows TargetInstance to one device, output, profile or panel type and
 * switches on the property name. It then calls ShowProperty or EnableProperty on the row's
 * ParentGrid. Except for the Smartkey profile rule, which writes ArmAuthority back into the model,
 * the only effect is on the grid. The methods share no state; the profile rule also reads
 * ValmemexSession.
 */
using VisualHint.SmartPropertyGrid;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using System;
using System.Diagnostics.CodeAnalysis;
using Ixdalin.MAP.Core;
namespace Ixdalin.VALMEMEX.Domain
{
    public static partial class DomainBusinessRules
    {
        /// <summary>
        /// Processes the point device relationship by showing or enabling the point properties depending on
        /// the point type, entry/exit delays and the port the point is connected to.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessPointDeviceRelationship(PropertyEnumerator propEnum)
        {
            // Any missing link in the enumerator chain ends processing without touching the grid.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // The `as` cast gives null for any target that isn't a PointDevice, and then every
            // rule below is skipped.
            PointDevice pt = propEnum.Property.Value.TargetInstance as PointDevice;

            if (pt != null)
            {
                // Property names with no case here fall through untouched; the prefix and name
                // checks after this switch still run for every property.
                switch (propEnum.Property.Name)
                {
                    case "WatchString":
                        // Shown only for Standard points and hidden for every other point type.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (pt.PointType == PointTypes.Standard));
                        break;

                    case "BypassableString":

                        // The start value comes from the point's own bypass support; the delay
                        // rules below can only clear it, never set it.
                        bool bypassEnabled = pt.SupportsBypassable();

                        // Only Standard points can lose bypass here, so other types keep whatever
                        // SupportsBypassable returned.
                        if (bypassEnabled && (pt.PointType == PointTypes.Standard))
                        {
                            // Example: a Standard point that supports bypass with Entry = Delay1
                            // is disabled. So is one with Exit = Exit whose Panel has
                            // UnvacatedPremises set. A Standard point with no entry delay and
                            // another exit type stays enabled.
                            if ((pt.Entry == PointEntryDelayTypes.Delay1) || (pt.Entry == PointEntryDelayTypes.Delay2) ||
                                ((pt.Exit == PointExitDelayTypes.Exit) && (pt.Panel.UnvacatedPremises)))
                            {
                                // AND-ing with false always clears the flag.
                                bypassEnabled &= false;
                            }
                        }


                        // The row is always made visible; only whether it can be edited depends on
                        // the point.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, bypassEnabled);
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, true);

                        break;

                    case "RetriggerableString":

                        // Shown only for Technical points.
                        if (pt.PointType == PointTypes.Technical)
                        {
                            propEnum.Property.ParentGrid.ShowProperty(propEnum, true);
                        }
                        else
                        {
                            propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                        }
                        break;

                    case "FeedbackString":
                        // Shown only for Fire points.
                        if (pt.PointType == PointTypes.Fire)
                        {
                            propEnum.Property.ParentGrid.ShowProperty(propEnum, true);
                        }
                        else
                        {
                            propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                        }
                        break;
                    case "LatchableString":
                        // Always shown, which undoes any earlier hide of this row.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, true);

                        break;

                    case "VerifyString":
                        // Shown only for Standard or TwentyFourHour points that are connected to a
                        // port and whose point object itself implements ICaldelioGlassBreak or
                        // ICaldelioSeismic. The type test is on the point, not on the port's
                        // device.
                        if ((pt.PointType == PointTypes.Standard) || (pt.PointType == PointTypes.TwentyFourHour))
                        {
                            if (pt.ConnectedTo == null)
                            {
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                            }
                            else if ((pt is ICaldelioGlassBreak) || (pt is ICaldelioSeismic))
                            {
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, true);
                            }
                            else
                            {
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                            }

                        }
                        else
                        {
                            propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                        }
                        break;

                    case "InactivityHours":
                        // Inactivity hours apply only to Standard points wired to an onboard DDIF
                        // device or to an ICaldelio expander. An unconnected point hides the property.
                        if (pt.PointType == PointTypes.Standard)
                        {
                            if (pt.ConnectedTo == null)
                            {
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                            }
                            else if ((pt.ConnectedTo.ParentDevice is OnboardDDIFDevice) || (pt.ConnectedTo.ParentDevice is ICaldelioExpander))
                            {
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, true);
                            }
                            else
                            {
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                            }

                        }
                        else
                        {
                            propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                        }

                        break;

                    case "EntryString":
                        // A converter is created by reflection from ConverterType on each call.
                        // The row is shown only when the point supports more than one entry
                        // option. With a count of 0 or 1 there is nothing to choose, so it is
                        // hidden.
                        var entryConverter = Activator.CreateInstance(new PointEntryDelayConverter().ConverterType) as IEnumConverter;
                        propEnum.Property.ParentGrid.ShowProperty(propEnum,
                            pt.GetSupportedEntryEnumerationStrings(entryConverter).Count > 1);
                        break;

                    case "ExitString":
                        // Same rule as entry: hidden unless more than one exit option is
                        // supported.
                        var exitConverter = Activator.CreateInstance(new PointExitDelayConverter().ConverterType) as IEnumConverter;
                        propEnum.Property.ParentGrid.ShowProperty(propEnum,
                            pt.GetSupportedExitEnumerationStrings(exitConverter).Count > 1);
                        break;

                    case "WalkTestCategoryString":
                        // Same rule: the walk-test category row is shown only when more than one
                        // category string is supported.
                        var walkTestCategoryConverter = Activator.CreateInstance(new PointWalktestCategoryConverter().ConverterType) as IEnumConverter;
                        propEnum.Property.ParentGrid.ShowProperty(propEnum,
                            pt.GetSupportedWalkTestCategoryEnumerationStrings(walkTestCategoryConverter).Count > 1);
                        break;

                    case "TriggerFrequencyString":
                        // Same rule: the trigger frequency row is shown only when more than one
                        // frequency string is supported.
                        var triggerFrequencyConverter = Activator.CreateInstance(new PointTriggerFrequencyConverter().ConverterType) as IEnumConverter;
                        propEnum.Property.ParentGrid.ShowProperty(propEnum,
                            pt.GetSupportedTriggerFrequencyEnumerationStrings(triggerFrequencyConverter).Count > 1);

                        break;
                    case "SupportsDelayedTransmissionString":
                        {
                            // Hidden only for a Standard point with any entry delay other than
                            // None. Every non-Standard point, and a Standard point with no entry
                            // delay, shows it.
                            if ((pt.PointType == PointTypes.Standard) && (pt.Entry != PointEntryDelayTypes.None))
                            {
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                            }
                            else
                            {
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, true);
                            }
                        }

                        break;

                }

                // A prefix match, so this applies to every property whose name begins with
                // InternalProgram. It runs after the switch for every property.
                if (propEnum.Property.Name.StartsWith("InternalProgram"))
                {
                    var showVisionProperty = true;

                    // Holdup, Duress and Fire points always hide these rows, whatever container
                    // they are in.
                    if ((pt.PointType == PointTypes.Holdup) ||
                        (pt.PointType == PointTypes.Duress) ||
                        (pt.PointType == PointTypes.Fire))
                    {
                        showVisionProperty = false;
                    }
                    else if ((pt.DeviceContainer != null) && (pt.DeviceContainer is BlocklockUnit))
                    {
                        showVisionProperty = false;
                    }

                    propEnum.Property.ParentGrid.ShowProperty(propEnum, showVisionProperty);
                }

                // Starts hidden. Shown only for Standard or TwentyFourHour points whose entry is
                // None or Follower. A Standard point with a Delay1 entry, for example, hides it.
                if (propEnum.Property.Name == "DelayForAlarmDetection")
                {
                    bool enabled = false;


                    if ((pt.PointType == PointTypes.Standard) ||
                        (pt.PointType == PointTypes.TwentyFourHour))
                    {
                        if ((pt.Entry == PointEntryDelayTypes.None) || (pt.Entry == PointEntryDelayTypes.Follower))
                        {
                            enabled = true;
                        }
                    }

                    propEnum.Property.ParentGrid.ShowProperty(propEnum, enabled);
                }

                // This block runs last, so it overrides every decision above. It applies when the
                // point is on a CALDELIOPointPort of a SmartkeyDevice at that device's
                // ArmingDeviceStaticPosition.
                if (pt.ConnectedTo != null && pt.ConnectedTo is CALDELIOPointPort 
                    && pt.ConnectedTo.ParentDevice!= null && pt.ConnectedTo.ParentDevice is SmartkeyDevice 
                    && pt.ConnectedTo.StaticPosition == (pt.ConnectedTo.ParentDevice as SmartkeyDevice).ArmingDeviceStaticPosition)
                {
                    // For such a point only these identity rows (Name, NameSentToPanel, Area,
                    // ControlCenterDisplayName, ParentName) are forced visible.
                    if(propEnum.Property.Name.Equals("Name") || propEnum.Property.Name.Equals("NameSentToPanel")
                        || propEnum.Property.Name.Equals("Area") || propEnum.Property.Name.Equals("ControlCenterDisplayName")
                        || propEnum.Property.Name.Equals("ParentName"))
                    {
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, true);
                    }
                    else if (propEnum.Parent == null || propEnum.Parent.Property == null || !propEnum.Parent.Property.Name.Equals("ArmingDevice"))
                    {
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                    }
                }
            }
        }

        /// <summary>
        /// Processes the Smartkey device relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessSmartkeyDeviceRelationship(PropertyEnumerator propEnum)
        {
            // Returns without grid changes when any part of the enumerator chain is null.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // Targets that aren't SmartkeyDevice instances skip both rules.
            SmartkeyDevice element = propEnum.Property.Value.TargetInstance as SmartkeyDevice;

            if (element != null)
            {
                switch (propEnum.Property.Name)
                {
                    case "UseSmartkeyBoltContact":

                        // Visible only when the Smartkey has a connected device container.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, element.ConnectedDeviceContainer != null);

                        // For SE3x0 devices whose RelayPort is connected to an E43 or E44 fault
                        // door device, the row is also disabled. Its visibility still follows the
                        // container check above. No path re-enables it.
                        if (element is SE3x0Device && ((element as SE3x0Device).RelayPort.ConnectedDevice is SmartkeyFaultDoorE43Device ||
                            (element as SE3x0Device).RelayPort.ConnectedDevice is SmartkeyFaultDoorE44Device))
                        {
                            propEnum.Property.ParentGrid.EnableProperty(propEnum, false);
                        }
                                

                        break;

                    case "EvaluateVUToArm":
                        // Visibility follows the container, but the row is always read-only here.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, element.ConnectedDeviceContainer != null);
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, false);

                        break;
                }
            }
        }

        /// <summary>
        /// Processes the EMIL120 device relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessEMIL120DeviceRelationship(PropertyEnumerator propEnum)
        {
            // Same null guard as the other rule methods.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // Only EMIL120Device targets are processed; others leave the grid untouched.
            EMIL120Device element = propEnum.Property.Value.TargetInstance as EMIL120Device;
            if (element != null)
            {
                switch (propEnum.Property.Name)
                {
                    case "PL1ModeString":
                        // Each PLn mode row is shown only when something is connected to the
                        // matching PLn port.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, element.PL1Port.ConnectedDevice != null);
                        break;

                    case "PL2ModeString":
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, element.PL2Port.ConnectedDevice != null);
                        break;

                    case "PL3ModeString":
                        // PL3 mode is shown only when a device is connected, that device has no
                        // DeviceContainer and it isn't a CodedArmingDevice.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (element.PL3Port.ConnectedDevice != null) && (element.PL3Port.ConnectedDevice.DeviceContainer == null) && !(element.PL3Port.ConnectedDevice.DeviceContainer is BlocklockUnit) && !(element.PL3Port.ConnectedDevice is CodedArmingDevice));
                        break;

                    case "PL4ModeString":
                        // PL4 mode is hidden when the port is empty or holds a CodedArmingDevice.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (element.PL4Port.ConnectedDevice != null) && !(element.PL4Port.ConnectedDevice is CodedArmingDevice));
                        break;

                    case "PL5ModeString":
                        // PL5 and PL6 are hidden when the port is empty or holds a
                        // GlassBreakDevice.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (element.PL5Port.ConnectedDevice != null) && !(element.PL5Port.ConnectedDevice is GlassBreakDevice));
                        break;

                    case "PL6ModeString":
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (element.PL6Port.ConnectedDevice != null) && !(element.PL6Port.ConnectedDevice is GlassBreakDevice));
                        break;

                    case "ActivateFirstOutputOnFirstInputAlarm":
                        // Each output-on-input row is tied to the S-port with the same ordinal. It
                        // is shown only when that port has a device and the device is not inside a
                        // container.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (element.S1Port.ConnectedDevice != null)
                            && (element.S1Port.ConnectedDevice.DeviceContainer == null));
                        break;

                    case "ActivateSecondOutputOnSecondInputAlarm":
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (element.S2Port.ConnectedDevice != null)
                            && (element.S2Port.ConnectedDevice.DeviceContainer == null));
                        break;

                    case "ActivateThirdOutputOnThirdInputAlarm":
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (element.S3Port.ConnectedDevice != null)
                            && (element.S3Port.ConnectedDevice.DeviceContainer == null));
                        break;

                    case "ActivateFourthOutputOnFourthInputAlarm":
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, (element.S4Port.ConnectedDevice != null)
                            && (element.S4Port.ConnectedDevice.DeviceContainer == null));
                        break;
                }
            }
        }

        /// <summary>
        /// Processes the FLM-420-RHV Device relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessFLM420RHVDeviceRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // Non-FLM420RHV targets fall through without any grid change.
            FLM420RHVDevice element = propEnum.Property.Value.TargetInstance as FLM420RHVDevice;
            if (element != null)
            {
                switch (propEnum.Property.Name)
                {
                    case "Input1FeedbackTimeout":
                        // Each input's feedback timeout is shown only when that input's feedback
                        // type is MonitoredWithAck. Input 1 reads Feedback1 and input 2 reads
                        // Feedback2.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, element.Feedback1 == FeedbackTypes.MonitoredWithAck);
                        break;

                    case "Input2FeedbackTimeout":
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, element.Feedback2 == FeedbackTypes.MonitoredWithAck);
                        break;
                }
            }
        }

        /// <summary>
        /// Processes the GBS-2036 device relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessGBS2036DeviceRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // The `is` test guarantees the following cast is non-null.
            if (propEnum.Property.Value.TargetInstance is GBS2036Device)
            {
                GBS2036Device element = propEnum.Property.Value.TargetInstance as GBS2036Device;
                switch (propEnum.Property.Name)
                {
                    case "DisarmedAlarmIndicatorString":
                        // Only the edit state changes: TwentyFourHour points see the row but can't
                        // change it, and every other point type can.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, element.PointType != PointTypes.TwentyFourHour);
                        break;
                }

            }
        }

        /// <summary>
        /// Processes the GM-570 device relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessGM570DeviceRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            if (propEnum.Property.Value.TargetInstance is GM570Device)
            {
                GM570Device element = propEnum.Property.Value.TargetInstance as GM570Device;
                switch (propEnum.Property.Name)
                {
                    case "ReactionTimeSecondsString":
                    case "UpIntegrationString":
                    case "DownIntegrationString":
                        // The three tuning values are editable only when InstallationPlace is
                        // Custom. For any preset place they stay visible but read-only.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, element.InstallationPlace == GM5x0InstallationPlaceTypes.Custom);
                        break;
                }

            }
        }

        /// <summary>
        /// Processes the GM-580 device relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessGM580DeviceRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            if (propEnum.Property.Value.TargetInstance is GM580Device)
            {
                GM580Device element = propEnum.Property.Value.TargetInstance as GM580Device;
                switch (propEnum.Property.Name)
                {
                    case "ReactionTimeSecondsString":
                    case "UpIntegrationString":
                    case "DownIntegrationString":
                        // Same rule as GM570, using the shared GM5x0InstallationPlaceTypes: the
                        // tuning rows are editable only for Custom.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, element.InstallationPlace == GM5x0InstallationPlaceTypes.Custom);
                        break;
                }

            }
        }

        /// <summary>
        /// Processes the NKS-100 device relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessNKS100DeviceRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            if (propEnum.Property.Value.TargetInstance is NKS100Device)
            {
                NKS100Device element = propEnum.Property.Value.TargetInstance as NKS100Device;
                switch (propEnum.Property.Name)
                {
                    case "IntegrationTypeString":
                    case "UpIntegrationString":
                    case "DownIntegrationString":
                    case "AttackCounterString":
                        // The integration and attack counter rows are editable only for a Custom
                        // installation place.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, element.InstallationPlace == NKS100InstallationPlaceTypes.Custom);
                        break;

                    case "LeadTimeString":
                        // Lead time follows a different set: editable only for Conventional or
                        // SteelModularVault. So a Custom place disables it while enabling the rows
                        // above.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum,
                            (element.InstallationPlace == NKS100InstallationPlaceTypes.Conventional) ||
                            (element.InstallationPlace == NKS100InstallationPlaceTypes.SteelModularVault));
                        break;
                }

            }
        }

        /// <summary>
        /// Processes the Output relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessOutputRelationship(PropertyEnumerator propEnum, bool connectedToSe320CPointPort)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            if (propEnum.Property.Value.TargetInstance is OutputDevice)
            {
                OutputDevice element = propEnum.Property.Value.TargetInstance as OutputDevice;

                // The caller decides through connectedToSe320CPointPort which rule set applies.
                if (connectedToSe320CPointPort == true)
                {
                    switch (propEnum.Property.Name)
                    {
                        case "DefaultActivationString":
                            // On that port, the default activation is editable only while
                            // ActivationDelay is None.
                            propEnum.Property.ParentGrid.EnableProperty(propEnum,
                                element.ActivationDelay == CaldelioOutputTimeCodingTypes.None);
                            break;
                        case "ActivationDelayString":
                            // Hidden in both branches, so this method never makes the activation
                            // delay row visible.
                            propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                            break;
                    }
                }
                else if (propEnum.Property.Name == "ActivationDelayString")
                {
                    propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                }

                // The checks from here run after the port rules above. A later EnableProperty call
                // on DefaultActivationString replaces the earlier decision.
                if (element.ConnectedTo != null)
                { 

                    // Applies only to ports on a power supply or system keypad whose
                    // StaticIdentifier appears in the panel's list of non-programmable output
                    // ports.
                    if (((element.ConnectedTo.ParentDevice is PowerSupplyDevice) ||
                         (element.ConnectedTo.ParentDevice is SystemKeypadDevice)) &&
                        (MapSecurityPanel.GetNonProgrammableOutputPortStaticIdentifiers().Contains
                            (element.ConnectedTo.StaticIdentifier)))
                    {
                        switch (propEnum.Property.Name)
                        {
                            case "OutputFunctions":
                                // On a keypad port, OutputFunctions is shown as the output's
                                // ModifyBehaviorItems flag says. On a power supply port, it is
                                // shown only when the panel reports keypad output as enabled for
                                // that identifier.
                                if (element.ConnectedTo.ParentDevice is SystemKeypadDevice)
                                {
                                    propEnum.Property.ParentGrid.ShowProperty(propEnum,
                                        element.ModifyBehaviorItems);
                                }
                                else if (MapSecurityPanel.IsKeypadOutputEnabledPortStaticIdentifiers(element.ConnectedTo.StaticIdentifier))
                                {
                                    propEnum.Property.ParentGrid.ShowProperty(propEnum, true);
                                }
                                else
                                {
                                    propEnum.Property.ParentGrid.ShowProperty(propEnum, false); 
                                }
                                break;
                            case "OffTimerPeriodDisplay":
                            case "SilentAlarmRuleString":
                                // These rows are always hidden for non-programmable ports.
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                                break;

                            case "DefaultActivationString":
                                // Always disabled here, even if the Se320C rule above had enabled
                                // it.
                                propEnum.Property.ParentGrid.EnableProperty(propEnum, false);
                                break;
                        }
                    }
                }

                // A separate check that depends only on position on a power supply, not on the
                // non-programmable list.
                if (element.ConnectedTo != null && element.ConnectedTo.ParentDevice != null
                    && element.ConnectedTo.ParentDevice is PowerSupplyDevice)
                {
                    // Only ports at StaticPosition 6 or 7 hide the timing and trigger rows listed
                    // below. Other positions leave them as they are.
                    if (element.ConnectedTo.StaticPosition == 6 || element.ConnectedTo.StaticPosition == 7)
                    {
                        switch (propEnum.Property.Name)
                        {
                            case "ActivationDelayTimeDisplay":
                            case "DetectOutputTrigger":
                            case "OutputTurnOnLogicString":
                            case "TurnOffOnlyWhenMaxTimerExpires":
                            case "ActivationDuringInsatallerMode":
                                propEnum.Property.ParentGrid.ShowProperty(propEnum, false);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes the COms device relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessPppModemTypeRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // Uses equality with typeof(MapSecurityPanel) rather than `is`, so the rule applies
            // only when the returned Type is exactly that class.
            if (Reflection.GetType(propEnum.Property.Value.TargetInstance) == typeof(MapSecurityPanel))
            {
                MapSecurityPanel element = propEnum.Property.Value.TargetInstance as MapSecurityPanel;

                switch (propEnum.Property.Name)
                {
                    case "PPPModemPhoneNumber":
                        // The phone number row is shown only when the PPP modem type is Microlink.
                        propEnum.Property.ParentGrid.ShowProperty(propEnum, element.PPPModemType == ModemTypes.Microlink);
                        break;

                    case "PPPBaudRateString":
                        // The baud rate row always stays visible but is editable only for
                        // Microlink.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, element.PPPModemType == ModemTypes.Microlink);
                        break;
                }
            }
        }

        /// <summary>
        /// Processes the DevCom auth connection relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessAuthConnectionRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // Same exact-type comparison as the modem rule.
            if (Reflection.GetType(propEnum.Property.Value.TargetInstance) == typeof(MapSecurityPanel))
            {
                MapSecurityPanel element = propEnum.Property.Value.TargetInstance as MapSecurityPanel;

                switch (propEnum.Property.Name)
                {
                    case "TeleserviceAuthorizedMinutes":
                        // The authorized minutes can be edited only while AuthConnection is true.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, element.AuthConnection);
                        break;
                }
            }
        }

        /// <summary>
        /// Processes the DevCom DialIn Connection relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessDialInConnectionRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // Same exact-type comparison as the modem rule.
            if (Reflection.GetType(propEnum.Property.Value.TargetInstance) == typeof(MapSecurityPanel))
            {
                MapSecurityPanel element = propEnum.Property.Value.TargetInstance as MapSecurityPanel;

                switch (propEnum.Property.Name)
                {
                    case "RequireCallback":
                        // RequireCallback can be edited only while dial-in connections are
                        // allowed.
                        propEnum.Property.ParentGrid.EnableProperty(propEnum, element.AllowDialInConnection);
                        break;
                }
            }
        }

        /// <summary>
        /// Processes the BIS Programming relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessBISProgrammingRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // Same exact-type comparison as the modem rule.
            if (Reflection.GetType(propEnum.Property.Value.TargetInstance) == typeof(MapSecurityPanel))
            {
                MapSecurityPanel element = propEnum.Property.Value.TargetInstance as MapSecurityPanel;

                switch (propEnum.Property.Name)
                {
                    case "BlockCommandsFromBIS":
                        // The edit state follows BISProgramming only while the row's font style is
                        // Regular. Any other style leaves the row's current enable state
                        // unchanged.
                        if (propEnum.Property.Font.Style == System.Drawing.FontStyle.Regular)
                        {
                            propEnum.Property.ParentGrid.EnableProperty(propEnum, element.BISProgramming);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Processes the CMS properties.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessCMSProperties(PropertyEnumerator propEnum)
        {
            // No type check is made, so these rules apply to any target whose grid has rows with
            // these names.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // All listed contact and contract rows stay visible but are always read-only; any
            // other name is ignored.
            switch (propEnum.Property.Name)
            {
                case "ContactName":
                case "ContactEmailAddress":
                case "ContactPhoneNumber":
                case "ContractNumber":
                case "ContactFax":
                case "ContactCity":
                case "ContactStreet":
                case "ContactPostalCode":
                    propEnum.Property.ParentGrid.EnableProperty(propEnum, false);
                    break;
            }
        }

        /// <summary>
        /// Processes the Smartkey Profile relationship.
        /// </summary>
        /// <param name="propEnum">Property enumerator.</param>
        private static void ProcessSmartkeyProfileRelationship(PropertyEnumerator propEnum)
        {
            // Returns early when the enumerator chain is incomplete.
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Value == null)
                return;

            // Targets that aren't SmartkeyProfile instances skip both rules.
            SmartkeyProfile element = propEnum.Property.Value.TargetInstance as SmartkeyProfile;

            if (element != null)
            {
                switch (propEnum.Property.Name)
                {
                    case "ArmAuthorityString":

                        // A profile with no disarm authority gets a locked arm authority row.
                        if (element.DisarmAuthority == SmartkeyDisarmAuthorityTypes.None)
                        {
                            propEnum.Property.ParentGrid.EnableProperty(propEnum, false);
                            // The model is also written: ArmAuthority is forced to Partial each
                            // time this row is processed with DisarmAuthority None.
                            element.ArmAuthority = SmartkeyArmAuthorityTypes.Partial;

                        }
                        else
                        {
                            // Any other disarm authority leaves ArmAuthority as stored and makes
                            // it editable.
                            propEnum.Property.ParentGrid.EnableProperty(propEnum, true);
                        }
                        break;

                    case "LimitedByTimeModelString":

                        // Disabled only when a panel is loaded and the session operator can add,
                        // change and delete users and profiles. It is enabled in every other case,
                        // including when there is no current panel or no operator.
                        if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null 
                            && ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                        {
                            propEnum.Property.ParentGrid.EnableProperty(propEnum, false);
                        }
                        else
                        {
                            propEnum.Property.ParentGrid.EnableProperty(propEnum, true);
                        }
                        break;
                }
            }
        }


    }
}
