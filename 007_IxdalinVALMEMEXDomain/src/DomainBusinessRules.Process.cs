/*
 * Sets how one row of a property grid looks and behaves, based on the object the row edits and the
 * row's name. Each call receives an enumerator for a single row, reads the row's target instance,
 * and shows or hides the row, enables or disables it, sets its colors or font, and in one case
 * rewrites data on the target object. When a controlling value has just changed, a rule is applied
 * again to every row the deep enumerator yields, so dependent rows follow the new value. Shared
 * session state decides several rules: whether a panel is connected, the current panel's settings
 * and firmware level, and the operator's permissions. The permission and firmware passes come
 * after all type rules, so their calls are the last ones this method makes on the row.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using Ixdalin.Utilities.Reflection;
    using VisualHint.SmartPropertyGrid;
    using Ixdalin.MAP.Core;

    public static partial class DomainBusinessRules
    {
        /// <summary>
        /// Rules are applied to a single row per call; no value is returned. browsableLevel is used
        /// only for contained output devices, where it is compared with each row's
        /// BrowsableLevelAttribute. updated means this row's value has just changed; several
        /// branches then walk the grid and reapply a related rule to each row, because those rows
        /// depend on the new value. When updated is false, only the current row is evaluated in
        /// those branches.
        /// </summary>
        private static void Process(PropertyEnumerator propertyEnum, BrowsableLevelTypes browsableLevel, bool updated)
        {
            // Rows with no property or no value have no target object to inspect, so the method
            // returns at once. This also skips the permission and firmware passes at the end of
            // the method.
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null)
            {
                return;
            }

            // Later tests compare this type with == typeof(...), which matches only that one type
            // and not its subclasses. The tests written with "is" also accept derived types, so
            // both styles of test appear below with different reach.
            Type targetInstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);

            // MAX Panel Stuff

            if (targetInstanceType == typeof(MapSecurityPanel))
            {
                // Matched by literal names. Panel address, port, serial number and VALMEMEX passcode
                // can be edited only while offline.
                if (propertyEnum.Property.Name == "PanelIpAddress" || propertyEnum.Property.Name == "PanelPortNumber" || propertyEnum.Property.Name == "SerialNumber" || propertyEnum.Property.Name == "VALMEMEXPasscode")
                {
                    // If panel is not offline, READ-ONLY!
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, !ValmemexSession.Connected);
                }
            }

            // LS point stuff
            if (targetInstanceType == typeof(LSPointTypes) || targetInstanceType == typeof(CLogicalStateTrigger))
            {
                // This test stands alone, outside the else-if chain further down. LS point and
                // logical state trigger rows therefore still reach the generic Device, reporting,
                // permission and firmware rules that follow.
                ProcessLSPointTypes(propertyEnum);
            }

            // Make Modules Name field read-only
            if ((propertyEnum.Property.Value.TargetInstance != null
                && ((propertyEnum.Property.Value.TargetInstance is ExtendedPoint)
                    || propertyEnum.Property.Value.TargetInstance is BlocklockUnit
                    || propertyEnum.Property.Value.TargetInstance is Smartkey)) && propertyEnum.Property.Value.Name.Equals("Name"))
            {
                // Disables the Name row of extended points, blocklock units and smartkeys, and of
                // their subclasses, since the test uses "is". The name is matched on
                // Property.Value.Name, while most other tests in this method use Property.Name.
                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
            }

            // Reporting Events
            if (targetInstanceType == typeof(LoggingEvent))
            {
                // LoggingEvent and EventGroups are exact types, so at most one of these two
                // handlers runs for a row. EventGroups rows are also changed later by the
                // reporting-mode rules, which run after this call.
                ProcessLoggingEvent(propertyEnum);
            }
            else if (targetInstanceType == typeof(EventGroups))
            {
                // Group rows handled here may still be hidden, disabled or re-enabled further
                // down, depending on the panel's event reporting mode and the group's name type.
                ProcessLoggingEventGroup(propertyEnum);
            }

            // Keyswitch
            if (targetInstanceType == typeof(KeySwitchEnableAnKeypadAction))
            {
                // The three keyswitch action tests are separate ifs, but each compares the exact
                // type, so at most one of them matches any row.
                ProcessKeySwitchEnableAnKeypadAction(propertyEnum);
            }
            if (targetInstanceType == typeof(KeySwitchArmAreaAction))
            {
                // Arm-area keyswitch actions have their own rule, applied only to rows of that
                // exact type.
                ProcessKeySwitchArmAreaAction(propertyEnum);
            }
            if (targetInstanceType == typeof(KeySwitchMotionDetectorTestAction))
            {
                // The motion detector test action is handled by the helper named for the motion
                // detector area action.
                ProcessKeySwitchMotionDetectorAreaAction(propertyEnum);
            }

            // Output Device Reporting
            if (targetInstanceType == typeof(ReportingOutputSet))
            {
                // The rule runs on the current row first. When the row is ReportableEventString,
                // it runs again on every row the deep enumerator yields, whether or not updated is
                // set.
                ProcessReportingOutputSet(propertyEnum);
                // The lambda refers to the member directly, so renaming ReportableEventString
                // breaks the build here rather than silently ending the match.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<ReportingOutputSet>(reportingOutputSet => reportingOutputSet.ReportableEventString))
                {
                    // The deep enumerator yields the grid rows one by one in depth order; it is
                    // created from this row's enumerator.
                    PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                    // MoveFirst positions the walk on its first row and returns the enumerator for
                    // it.
                    PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                    // The walk ends when MoveNext returns null or yields an enumerator with no
                    // Property, so the loop never passes a null row to the rule.
                    while (currentEnumerator != null && currentEnumerator.Property != null)
                    {
                        // Each yielded row is passed through the same rule as the current row, so
                        // its visibility and enabled state reflect the reportable event value just
                        // set.
                        ProcessReportingOutputSet(currentEnumerator);
                        // Advances to the next row; the loop condition above checks the result
                        // before it is used.
                        currentEnumerator = deepEnumerator.MoveNext();
                    }
                }
            }

            // Input Device Reporting
            if (targetInstanceType == typeof(ReportingEvents))
            {
                // This rule is defined on UIBusinessRules, not on this class. Its walk below does
                // not check updated, so it runs every time the IsReported row is processed.
                UIBusinessRules.ProcessReportingEvents(propertyEnum);
                // The row itself is processed first; after IsReported changes, the rows
                // below it are processed again.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<ReportingEvents>(reportingEvents => reportingEvents.IsReported))
                {
                    // The walk mirrors the one for ReportingOutputSet: depth order, stopping on
                    // null or on a row without a Property.
                    PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                    PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                    while (currentEnumerator != null && currentEnumerator.Property != null)
                    {
                        // Every yielded row, not only ReportingEvents rows, is handed to the UI
                        // rule.
                        UIBusinessRules.ProcessReportingEvents(currentEnumerator);
                        currentEnumerator = deepEnumerator.MoveNext();
                    }
                }
            }

            // Device Status
            // hide fields if they are not applicable to the type of device
            if (targetInstanceType == typeof(DeviceStatus))
            {
                // Only the OperatingStateString row of a device status is normalized and checked
                // here; the SIM rows are handled by the next test.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<DeviceStatus>(deviceStatus => deviceStatus.OperatingStateString))
                {
                    // The exact-type test above ensures that this "as" cast yields a DeviceStatus.
                    DeviceStatus deviceStatus = propertyEnum.Property.Value.TargetInstance as DeviceStatus;
                    // count is the position of the last dot in the SIID. Everything after it is
                    // treated as the port segment. When the SIID has no dot, count is -1.
                    int count = deviceStatus.DeviceSiid.LastIndexOf(".");
                    // Takes the text after the last dot. With no dot, count + 1 is 0, so the whole
                    // SIID becomes portValue.
                    string portValue = deviceStatus.DeviceSiid.Substring(count + 1).ToString();
                    // Port segments shorter than three characters are left-padded with zeros;
                    // segments of three or more characters are left unchanged.
                    if (portValue.Length < 3)
                    {
                        // Cuts the SIID back to its prefix, including the final dot, before the
                        // padded port is appended again.
                        deviceStatus.DeviceSiid = deviceStatus.DeviceSiid.Substring(0, count + 1);
                        // Adds one zero per missing character. For example, "x.y.7.5" has
                        // portValue "5", so the loop runs for index 1 and 2 and builds "005". "12"
                        // gets one zero.
                        for (int index = portValue.Length; index < 3; index++)
                        {
                            portValue = "0" + portValue;
                        }

                        // The padded SIID is written back into the DeviceStatus object itself, not
                        // only to the display. In the example above it now holds "x.y.7.005", and
                        // later calls change nothing because the segment already has three
                        // characters.
                        deviceStatus.DeviceSiid = deviceStatus.DeviceSiid + portValue;
                    }

                    // hide DDIF Tamper logical state 
                    if (ValmemexSession.CurrentPanel.OnboardDDIF.TamperPort.ConnectedDevice.SIID == deviceStatus.DeviceSiid)
                    {
                        // Hides the operating state row when this status belongs to the device on
                        // the onboard DDIF tamper port. The comparison uses the SIID as padded
                        // just above.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }

                    // hide DeviceStatus for Internal PTT Device
                    if (deviceStatus.DeviceSiid.ToUpper() == "1.1.System.7.001".ToUpper())
                    {
                        // Both sides are upper-cased, so the match ignores case. The literal ends
                        // in a three-digit port, which the padding above can produce from a
                        // shorter port segment.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }

                // The four SIM and signal rows apply only to the panel's modem, so they are shown
                // for the modem's status and hidden for all others.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<DeviceStatus>(deviceStatus => deviceStatus.SimPinStateString)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<DeviceStatus>(deviceStatus => deviceStatus.SimGPRSRegistrationString)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<DeviceStatus>(deviceStatus => deviceStatus.SimInsertedString)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<DeviceStatus>(deviceStatus => deviceStatus.SignalQualityString))
                {
                    // The cast cannot fail, because the enclosing test matched the exact
                    // DeviceStatus type.
                    DeviceStatus deviceStatus = propertyEnum.Property.Value.TargetInstance as DeviceStatus;
                    // The status SIID is passed through GetSiidForDatabase before it is compared
                    // with the modem's SIID. When the panel has no modem device, the test fails
                    // and the rows are hidden.
                    if (ValmemexSession.CurrentPanel.PanelRootDevice.ModemDevice != null && ValmemexSession.CurrentPanel.PanelRootDevice.ModemDevice.SIID == ValmemexSession.CurrentPanel.GetSiidForDatabase(deviceStatus.DeviceSiid))
                    {
                        // Visibility is set in both directions, so a row hidden on an earlier call
                        // appears again once the SIID matches the modem.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                    }
                    else
                    {
                        // Status rows of any device other than the modem lose the SIM and signal
                        // fields.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }
            }

            // Arming Device Status
            if (targetInstanceType == typeof(ArmingDeviceStatus))
            {
                // The logical state text is always hidden for arming device status rows; no
                // condition is checked.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<ArmingDeviceStatus>(deviceStatus => deviceStatus.LogicalStateString))
                {
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                }
            }

            // CAN DDIF Port Speed, read only field.  This is only design for status to view actual speed
            if (targetInstanceType == typeof(CanDDIFDevice))
            {
                // Only the PortSpeedString row of a CAN DDIF device is checked.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<CanDDIFDevice>(canDDIFDevice => canDDIFDevice.PortSpeedString))
                {
                    CanDDIFDevice canDDIFDevice = propertyEnum.Property.Value.TargetInstance as CanDDIFDevice;
                    // Both the cast result and the internal peripheral bus are checked. Without a
                    // bus, the row keeps whatever enabled state it already has.
                    if (canDDIFDevice != null && canDDIFDevice.InternalPeripheralBus != null)
                    {
                        // With a bus present, the speed row is shown for viewing only and cannot
                        // be edited.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                }
            }

            // Panel Users and User Passcode values
            if (targetInstanceType == typeof(PanelUser))
            {
                // The smartkey access rule runs for every panel user row, before the name-specific
                // rules below. PanelUser starts an else-if chain, so a row matched here skips
                // every later branch down to the arm area action.
                ProcessSmartkeyAccessRelationship(propertyEnum);

                // A change to the smartkey profile or access type can change which rows the access
                // rule allows, so the rule is reapplied across the grid, but only when the value
                // was just updated.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(Pin => Pin.CurrentSmartkeyProfile) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(Pin => Pin.SmartkeyAccessTypeString))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessSmartkeyAccessRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(Pin => Pin.Pin))
                {
                    // Only the text color changes here, to the grid's disabled color;
                    // EnableProperty is not called for the PIN row.
                    propertyEnum.Property.Value.ForeColor = propertyEnum.Property.Value.DisabledForeColor;
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(Pin => Pin.DuressPin))
                {
                    // A user with a duress PIN sees it in the disabled color. A user without one
                    // has the row hidden entirely.
                    if ((propertyEnum.Property.Value.TargetInstance as PanelUser).DuressPin != null)
                    {
                        propertyEnum.Property.Value.ForeColor = propertyEnum.Property.Value.DisabledForeColor;
                    }
                    else
                    {
                        // A null DuressPin means there is nothing to show, so the row is removed
                        // from view rather than left empty.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(Pin => Pin.DuressPinPasscode))
                {
                    // The duress passcode row is hidden when the passcode is null. When a passcode
                    // is present, this branch leaves the row as it is.
                    if ((propertyEnum.Property.Value.TargetInstance as PanelUser).DuressPinPasscode == null)
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.UserFirstName)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.UserLastName))
                {
                    PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
                    // First and last names are editable for every user type except None.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUser.UserType != UserTypes.None);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.UserLoginIdString))
                {
                    PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
                    // The login id is editable unless the user type is None or Duress.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUser.UserType != UserTypes.None && panelUser.UserType != UserTypes.Duress);
                    // The login id is visible only when the user belongs to an owner whose
                    // UserIdVisibleDigits is above zero. A null BelongsTo, or zero visible digits,
                    // hides it.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, panelUser.BelongsTo != null && panelUser.BelongsTo.UserIdVisibleDigits > 0);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.AutoInactivateDate))
                {
                    PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
                    // The auto-inactivate date is shown for every user that IsStandardUser reports
                    // as not standard, and hidden for standard users.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, !panelUser.IsStandardUser());
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.IsKeypadLoginAllowed))
                {
                    PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
                    // Keypad login can be toggled only for OII users.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUser.IsOIIUser);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.EnableOIILessAuthMode))
                {
                    PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
                    // The OII-less authentication mode can be toggled only for OII users.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUser.IsOIIUser);
                }
                else if(propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.IsOIIUser))
                {
                    PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
                    // One-time and temporary users cannot change their OII flag. For all other
                    // users this branch leaves the row's enabled state as it is.
                    if(panelUser.IsOneTimeUser() || panelUser.IsTemporaryUser())
                    {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }                    
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.OIIUserName))
                {
                    PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
                    // The OII user name is editable only for OII users who are not in OII-less
                    // mode. For example, IsOIIUser true with EnableOIILessAuthMode true gives
                    // false, so the row is disabled.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUser.IsOIIUser && !panelUser.EnableOIILessAuthMode);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUser>(panelUser => panelUser.OIIPassword))
                {
                    PanelUser panelUser = propertyEnum.Property.Value.TargetInstance as PanelUser;
                    // The OII password uses the same condition as the OII user name, so the two
                    // rows are always enabled or disabled together.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUser.IsOIIUser && !panelUser.EnableOIILessAuthMode);
                }
            }

            // Output Devices
            else if (targetInstanceType.BaseType == typeof(OutputDevice) || targetInstanceType.BaseType == typeof(StrobeOutputDevice))
            {
                // if we're not dealing with an CALDELIO output device
                if (!(propertyEnum.Property.Value.TargetInstance is CaldelioOutputDevice))
                {
                    // The branch test compares BaseType with ==, so only classes deriving directly
                    // from OutputDevice or StrobeOutputDevice enter it. CALDELIO outputs are then
                    // skipped entirely by the check just above.
                    OutputDevice outputDevice = propertyEnum.Property.Value.TargetInstance as OutputDevice;

                    // get a browsable level attribute
                    if (outputDevice.ContainedDeviceType != ContainedDeviceTypes.NotContainedDevice)
                    {
                        // For outputs contained in another device, a row is shown or hidden by its
                        // BrowsableLevelAttribute when it has one. Without the attribute, only
                        // Name, ParentName and ModifyBehaviorItems are shown, read-only.
                        Attribute browsableLevelAttribute = propertyEnum.Property.Value.GetAttribute(typeof(BrowsableLevelAttribute));

                        // if we have a browsable level attribute
                        if (browsableLevelAttribute != null)
                        {
                            // Enum values compare by their underlying numbers, so the row appears
                            // when its attribute level is at or below the level passed in, and is
                            // hidden when it is higher.
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, (((BrowsableLevelAttribute)browsableLevelAttribute).Level <= browsableLevel));
                        }

                        // with no attribute we have two spots we need to handle
                        else if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.Name) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ParentName) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ModifyBehaviorItems))
                        {
                            // These three rows stay visible for contained outputs but cannot be
                            // edited here; later rules may still change them.
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                            // For a contained output on a keypad, the keypad block below runs
                            // afterwards and overrides this for Area, ParentName and
                            // ModifyBehaviorItems.
                            propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                        }
                        else
                        {
                            // A contained output's row with neither the attribute nor one of the
                            // three names is hidden.
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                        }
                    }

                    // gives us a way to modify the parent name/area, if the keypad is not assigned to an area
                    if (outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice is SystemKeypadDevice)
                    {
                        // if we have named what we want to show, show and enable if it matches certain rules
                        if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.Name) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.Area) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ParentName) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ModifyBehaviorItems))
                        {
                            // Outputs on a keypad show Name, Area, ParentName and
                            // ModifyBehaviorItems. This block runs after the contained-device
                            // block, so its settings replace the earlier ones for these rows.
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                            // Area and ParentName are shown but read-only on keypad outputs.
                            if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.Area) ||
                                propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ParentName))
                            {
                                // Leaves the area and parent name visible for reference while
                                // blocking edits on the keypad output.
                                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                            }

                            // ModifyBehaviorItems is re-enabled here, undoing the read-only state
                            // set for contained outputs above.
                            if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ModifyBehaviorItems))
                            {
                                // Name is shown but its enabled state is not changed by this
                                // block.
                                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                            }
                        }
                        else
                        {
                            // Any other row of a keypad output is filtered by browsable level, in
                            // the same way as for contained outputs.
                            Attribute browsableLevelAttribute = propertyEnum.Property.Value.GetAttribute(typeof(BrowsableLevelAttribute));

                            // if we have a browsable level attribute
                            if (browsableLevelAttribute != null)
                            {
                                // A row with the attribute is shown only when its level is at or
                                // below browsableLevel.
                                propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, (((BrowsableLevelAttribute)browsableLevelAttribute).Level <= browsableLevel));
                            }
                            else
                            {
                                // A row without the attribute is hidden on keypad outputs.
                                propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                            }
                        }
                    }

                    // True only when the output's port is the CPointPort of its SE3x0 parent
                    // device. Every null check comes before the property reads, so an unconnected
                    // output gives false.
                    bool isAAEnhanceMode = outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice != null 
                                                                            && outputDevice.ConnectedTo.ParentDevice is SE3x0Device
                                                                            && outputDevice.ConnectedTo == (outputDevice.ConnectedTo.ParentDevice as SE3x0Device).CPointPort;

                    // We need to do this so that the computer knows to enable/disable fields
                    ProcessOutputRelationship(propertyEnum, isAAEnhanceMode);

                    // Changing the activation delay or the behavior items can change what the
                    // output rule allows on other rows, so after an update the rule is rerun
                    // across the grid with the same isAAEnhanceMode.
                    if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ActivationDelayString) ||
                        propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ModifyBehaviorItems))
                    {
                        if (updated)
                        {
                            // The walk uses the enhance-mode flag computed for this device, not
                            // one recomputed per row.
                            PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                            PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                            while (currentEnumerator != null && currentEnumerator.Property != null)
                            {
                                ProcessOutputRelationship(currentEnumerator, isAAEnhanceMode);
                                currentEnumerator = deepEnumerator.MoveNext();
                            }
                        }
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.RestPositionString))
                    {
                        // The rest position row is hidden unless the output is connected to
                        // ZalnoNex. Nothing here shows it again in the other case.
                        if (!outputDevice.IsConnectedToZalnoNex)
                        {
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                        }
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.DefaultActivationString))
                    {
                        // The default activation row is hidden for the four FNB420 device types
                        // and for outputs whose parent is an FLM420RHV. Either condition alone is
                        // enough.
                        if (outputDevice is FNB420ABDevice || outputDevice is FNB420BSDevice || outputDevice is FNB420UBSDevice || outputDevice is FNB420UABDevice)
                        {
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                        }

                        if (outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice is FLM420RHVDevice)
                        {
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                        }
                    }

                    // This is the last decision on ModifyBehaviorItems for output devices. For
                    // example, a contained output not on a keypad was shown read-only at the
                    // contained-device step, but it is hidden here.
                    if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputDevice>(device => device.ModifyBehaviorItems))
                    {
                        if (outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice != null && outputDevice.ConnectedTo.ParentDevice is SystemKeypadDevice)
                        {
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                        }
                        else
                        {
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                        }
                    }
                }
            }
            else if (propertyEnum.Property.Value.TargetInstance is SystemKeypadDevice)
            {
                // Keypads are matched with "is", so subclasses also enter this branch. The branch
                // is reached only when the row is neither a PanelUser row nor a direct output
                // device subclass.
                ProcessSystemKeypadRelationship(propertyEnum);

                // Turning outputs on or off for hold-up changes the keypad rule for other rows, so
                // the rule is reapplied after an update.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<SystemKeypadDevice>(systemKeypadDevice => systemKeypadDevice.EnableOutputsOnHoldUp))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessSystemKeypadRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
            }

            // Areas
            else if (propertyEnum.Property.Value.TargetInstance is Area)
            {
                // The area name is colored by whether NameSentToPanel fits on a keypad screen.
                // Both colors are set explicitly, so a name that is shortened again returns to
                // white.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<Area>(area => area.Name))
                {
                    // The fit test is made on NameSentToPanel, not on the raw Name the row edits.
                    if (SystemKeypadDevice.WillFitOnKeypadScreen((propertyEnum.Property.Value.TargetInstance as Area).NameSentToPanel))
                    {
                        propertyEnum.Property.BackColor = Color.White;
                    }
                    else
                    {
                        propertyEnum.Property.BackColor = Color.Yellow;
                    }
                }

                // ControlPanelArea and Level2Area are handled as exclusive cases; only the first
                // type the target matches is used.
                if (propertyEnum.Property.Value.TargetInstance is ControlPanelArea)
                {
                    if (propertyEnum.Property.Name == Reflection.GetMemberName<ControlPanelArea>(cpa => cpa.CpaToAllAreaArmRelationshipString))
                    {
                        ControlPanelArea cpa = propertyEnum.Property.Value.TargetInstance as ControlPanelArea;
                        // The control panel area's arm relationship to all areas is locked while
                        // IsAutoArmedByArea reports true.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, !cpa.IsAutoArmedByArea());
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<ControlPanelArea>(cpa => cpa.CpaToAllAreaDisarmRelationshipString))
                    {
                        ControlPanelArea cpa = propertyEnum.Property.Value.TargetInstance as ControlPanelArea;
                        // The disarm relationship is locked in the same way while
                        // IsAutoDisarmedByArea reports true.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, !cpa.IsAutoDisarmedByArea());
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<ControlPanelArea>(cpa => cpa.UserArmable))
                    {
                        // The cast is not checked for null, because the enclosing test matched
                        // ControlPanelArea.
                        ControlPanelArea cpa = propertyEnum.Property.Value.TargetInstance as ControlPanelArea;
                        // UserArmable is locked when the area contains an armable CALDELIO arming unit.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, !cpa.AreaContainsArmableCaldelioArmingUnit());
                    }
                }
                else if (propertyEnum.Property.Value.TargetInstance is Level2Area)
                {
                    // The level 2 area rule runs for every row of the area, before the
                    // name-specific checks.
                    ProcessLevel2AreaRelationship(propertyEnum);
                    // A new area type can change other rows' rules, so after an update the rule is
                    // reapplied to each row the walk yields.
                    if (propertyEnum.Property.Name == Reflection.GetMemberName<Level2Area>(area => area.AreaTypeString))
                    {
                        if (updated)
                        {
                            PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                            PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                            while (currentEnumerator != null && currentEnumerator.Property != null)
                            {
                                ProcessLevel2AreaRelationship(currentEnumerator);
                                currentEnumerator = deepEnumerator.MoveNext();
                            }
                        }
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<Level2Area>(area => area.VisibleString))
                    {
                        Level2Area area = propertyEnum.Property.Value.TargetInstance as Level2Area;
                        // Visibility cannot be edited for areas that appear in the panel's
                        // top-level area list. All other level 2 areas keep the row editable.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, !ValmemexSession.CurrentPanel.GetTopLevelAreaList().Contains(area));
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<Level2Area>(area => area.AttemptToArmCpaWhenArming) ||
                             propertyEnum.Property.Name == Reflection.GetMemberName<Level2Area>(area => area.CanArmOnlyIfCpaArmed))
                    {
                        // The two arm options are enabled together, from one condition.
                        Level2Area area = propertyEnum.Property.Value.TargetInstance as Level2Area;
                        // The arm options are editable only when the area has a panel whose
                        // control panel area has no arm relationship to all areas (None). Without
                        // a panel they are disabled.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum,
                            (area.Panel != null && area.Panel.ControlPanelArea.CpaToAllAreaArmRelationship == CpaToAllAreaArmingRelationshipTypes.None));
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<Level2Area>(area => area.AttemptToDisarmCpaWhenDisarming) ||
                             propertyEnum.Property.Name == Reflection.GetMemberName<Level2Area>(area => area.CanDisarmOnlyIfCpaDisarmed))
                    {
                        // The two disarm options are enabled together, from one condition.
                        Level2Area area = propertyEnum.Property.Value.TargetInstance as Level2Area;
                        // The disarm options mirror the arm options, using the disarm relationship
                        // and its None value.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum,
                            (area.Panel != null && area.Panel.ControlPanelArea.CpaToAllAreaDisarmRelationship == CpaToAllAreaDisarmingRelationshipTypes.None));
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<Level2Area>(area => area.AutoArmingOnPowerCycle))
                    {
                    }
                }
            }

            // Coded Arming Devices
            else if (propertyEnum.Property.Value.TargetInstance is CaldelioArmingUnit)
            {
                // The coded arming rule runs for each row of a CALDELIO arming unit. After its
                // device list changes, it runs again on every walked row.
                ProcessCodedArmingDeviceRelationship(propertyEnum);
                if (propertyEnum.Property.Name == Reflection.GetMemberName<CaldelioArmingUnit>(caldelioArmingUnit => caldelioArmingUnit.CodedArmingDeviceListPP))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessCodedArmingDeviceRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
            }

            // Smartkey Door Opener
            else if (propertyEnum.Property.Value.TargetInstance is SmartkeyDoorOpenerDevice)
            {
                // The "presentation" variable holds the door opener device this row belongs to.
                SmartkeyDoorOpenerDevice presentation = propertyEnum.Property.Value.TargetInstance as SmartkeyDoorOpenerDevice;
                // Only the DoorOpenerWithPL2 row is governed here.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<SmartkeyDoorOpenerDevice>(SmartkeyDoorOpenerDevice => SmartkeyDoorOpenerDevice.DoorOpenerWithPL2))
                {
                    // If Sk is not connected then ignore "DoorOpenerWithPL2" field
                    if (presentation.ConnectedTo == null)
                    {
                        // An unconnected door opener cannot use the PL2 option, so the row is
                        // disabled.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                    else
                    {
                        // The parent of the connected port is read as an SE3x0 device. Its second
                        // point port decides whether the option can be turned on.
                        SE3x0Device se30Device = presentation.ConnectedTo.ParentDevice as SE3x0Device;

                        // If Sk is connected but set as false then check SE300 PL2 is connected or not
                        if (!presentation.DoorOpenerWithPL2)
                        {
                            // While the option is off, it may be turned on only when nothing is
                            // connected to the SE3x0's second point port.
                            propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, se30Device.SecondPointPort.ConnectedDevice == null);
                        }
                        else
                        {
                            // While the option is on, the row stays editable so it can be turned
                            // off again, whatever is on the second point port.
                            propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                        }
                    }
                }
            }

            // User Tamper Settings
            else if (targetInstanceType == typeof(UserTamperSettings))
            {
                // The tamper settings rule runs for every row; toggling Enabled then reapplies it
                // to each row the walk yields.
                ProcessUserTamperSettingsRelationship(propertyEnum);

                if (propertyEnum.Property.Name == Reflection.GetMemberName<UserTamperSettings>(userTampers => userTampers.Enabled))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessUserTamperSettingsRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
            }

            // AreaTimeModel
            else if (targetInstanceType == typeof(AreaTimeModel))
            {
                // The area time model rows are matched by exact type and get only their
                // relationship rule.
                ProcessAreaTimeModelRelationship(propertyEnum);
            }

            // OutputFunction
            else if (propertyEnum.Property.Value.TargetInstance is OutputFunction)
            {
                // Any OutputFunction, or a subclass of it, gets the output function rule.
                ProcessOutputFunctionRelationship(propertyEnum);
            }

            // OutputFunctionCollection
            else if (propertyEnum.Property.Value.TargetInstance is OutputFunctionCollection)
            {
                // The logic level definition is hidden for outputs of the four FNB420 device
                // types. An "is" test on a null Output is false, so an empty collection does not
                // match.
                if ((propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection).Output is FNB420ABDevice
                    || (propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection).Output is FNB420BSDevice
                    || (propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection).Output is FNB420UBSDevice
                    || (propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection).Output is FNB420UABDevice)
                {
                    if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputFunctionCollection>(outputFuncs => outputFuncs.LogicLevelDefinitionString))
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }

                // The same row is also hidden when the output's port belongs to an FLM420RHV
                // device. The null checks come first, so a missing output or port simply skips
                // this rule.
                if ((propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection).Output != null && (propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection).Output.ConnectedTo != null
                    && (propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection).Output.ConnectedTo.ParentDevice is FLM420RHVDevice)
                {
                    if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputFunctionCollection>(outputFuncs => outputFuncs.LogicLevelDefinitionString))
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }
            }

            // User Passcode
            else if (targetInstanceType == typeof(PanelUserPasscode))
            {
                // Only the Passcode row of a user passcode is examined.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<PanelUserPasscode>(panelUserPasscode => panelUserPasscode.Passcode))
                {
                    PanelUserPasscode panelUserPasscode = propertyEnum.Property.Value.TargetInstance as PanelUserPasscode;
                    // The rule applies only when this passcode object is the same one the user
                    // holds as its duress PIN. Other passcodes are left as they are.
                    if (panelUserPasscode == panelUserPasscode.PanelUser.DuressPin)
                    {
                        // The duress passcode is editable only when the owner's DuressPinOffset is
                        // 0. With any other offset it is disabled.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, panelUserPasscode.PanelUser.BelongsTo.DuressPinOffset == 0);
                    }
                }
            }

            // SE 0x0 Devices
            else if (propertyEnum.Property.Value.TargetInstance is SE0x0Device && propertyEnum.Property.Name == Reflection.GetMemberName<SE0x0Device>(se0x0 => se0x0.EvaluateVUToArm))
            {
                // Only the EvaluateVUToArm row of an SE0x0 device takes this branch. Other rows of
                // the same device fall through to the later else-if tests.
                ProcessSmartkeyDeviceRelationship(propertyEnum);
            }

            // Smartkey Device
            else if (propertyEnum.Property.Value.TargetInstance is SmartkeyDevice)
            {
                // The smartkey device rule runs for each row. A change to the bolt contact setting
                // reapplies it across the walked rows.
                ProcessSmartkeyDeviceRelationship(propertyEnum);
                if (propertyEnum.Property.Name == Reflection.GetMemberName<SmartkeyDevice>(smartkeyDevice => smartkeyDevice.UseSmartkeyBoltContact))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessSmartkeyDeviceRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }

                // SE1x0 devices also get the two PL arm evaluation rows adjusted, after the shared
                // smartkey rule above.
                if (propertyEnum.Property.Value.TargetInstance is SE1x0Device)
                {
                    SE1x0Device se1x0Device = propertyEnum.Property.Value.TargetInstance as SE1x0Device;

                    if (propertyEnum.Property.Name == Reflection.GetMemberName<SE1x0Device>(se1x0 => se1x0.EvaluatePL1ToArm))
                    {
                        // The PL1 evaluation row is visible only when the device has a connected
                        // container, and it is never editable here.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, se1x0Device.ConnectedDeviceContainer != null);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                    else if (propertyEnum.Property.Name == Reflection.GetMemberName<SE1x0Device>(se1x0 => se1x0.EvaluatePL2ToArm))
                    {
                        // PL2 follows exactly the same rule as PL1.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, se1x0Device.ConnectedDeviceContainer != null);
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                }
            }

            // NVK
            else if (propertyEnum.Property.Value.TargetInstance is NVK100Device)
            {
                // The NVK100 device is read once for both of its rows.
                NVK100Device nvk100Device = propertyEnum.Property.Value.TargetInstance as NVK100Device;

                if (propertyEnum.Property.Name == Reflection.GetMemberName<NVK100Device>(NVK100 => NVK100.UseBlocklockBoltContact)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<NVK100Device>(NVK100 => NVK100.BuzzerActivity)
                    )
                {
                    // The bolt contact and buzzer rows appear only when the device has a connected
                    // container; they are hidden when it is null.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, (nvk100Device.ConnectedDeviceContainer != null));
                }
            }

            // EMIL-120
            else if (propertyEnum.Property.Value.TargetInstance is EMIL120Device)
            {
                // The EMIL120 relationship rule runs first; the switch below then adjusts specific
                // rows by their literal names.
                ProcessEMIL120DeviceRelationship(propertyEnum);
                EMIL120Device emil120Device = propertyEnum.Property.Value.TargetInstance as EMIL120Device;

                switch (propertyEnum.Property.Name)
                {
                    case "UseBlocklockBoltContact":
                    case "BuzzerActivity":
                        // These rows appear only when the container is a blocklock unit. An "is"
                        // test is false for null, so the separate null check does not change the
                        // result.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, (emil120Device.ConnectedDeviceContainer != null && emil120Device.ConnectedDeviceContainer is BlocklockUnit));
                        break;
                    case "UseTamperSwitch":
                        // The tamper switch is locked when the container is an NEV3000 extended
                        // point; otherwise its state is left unchanged.
                        if (emil120Device.ConnectedDeviceContainer != null && emil120Device.ConnectedDeviceContainer is NEV3000ExtendedPoint)
                        {
                            propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                        }

                        break;
                }
            }

            // FLM420-RHV
            else if (propertyEnum.Property.Value.TargetInstance is FLM420RHVDevice)
            {
                // Changing either feedback setting of the FLM420RHV reapplies its rule to the
                // walked rows after an update.
                ProcessFLM420RHVDeviceRelationship(propertyEnum);
                if (propertyEnum.Property.Name == Reflection.GetMemberName<FLM420RHVDevice>(flm420rhvDevice => flm420rhvDevice.Feedback1String)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<FLM420RHVDevice>(flm420rhvDevice => flm420rhvDevice.Feedback2String))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessFLM420RHVDeviceRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
            }

            else if (propertyEnum.Property.Value.TargetInstance is OutputAction)
            {
                // Output action rows are matched with "is", so subclasses of OutputAction also get
                // this rule.
                OutputAction outputAction = propertyEnum.Property.Value.TargetInstance as OutputAction;
                if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputAction>(oa => oa.OutputPatternString) || propertyEnum.Property.Name == Reflection.GetMemberName<OutputAction>(oa => oa.OnPeriod))
                {
                    // The pattern and on-period rows only matter for the output-on command, so
                    // they are hidden for any other command.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, (outputAction.Command == ActionCommandTypes.OutputOn));
                }
            }

            else if (propertyEnum.Property.Value.TargetInstance is ScheduledActionTimeConstraint)
            {
                // Each time row is shown according to a static ScheduledActionTimeConstraint
                // helper that takes the frequency type. This keeps the visibility rules in the
                // constraint type.
                ScheduledActionTimeConstraint scheduledActionTimeConstraint = propertyEnum.Property.Value.TargetInstance as ScheduledActionTimeConstraint;
                if (propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledActionTimeConstraint>(sat => sat.TimeOfDay))
                {
                    // The time-of-day row is shown when EnableTimeOfDay allows it for the current
                    // frequency type.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ScheduledActionTimeConstraint.EnableTimeOfDay(scheduledActionTimeConstraint.FrequencyType));
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledActionTimeConstraint>(sat => sat.RunOnDate) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledActionTimeConstraint>(sat => sat.RunAtTime))
                {
                    // The run date and run time rows share one helper, so they always appear or
                    // disappear together.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ScheduledActionTimeConstraint.EnableRunOnDateTime(scheduledActionTimeConstraint.FrequencyType));
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledActionTimeConstraint>(sat => sat.DayOfMonth))
                {
                    // The day-of-month row is shown according to EnableDayOfMonth.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ScheduledActionTimeConstraint.EnableDayOfMonth(scheduledActionTimeConstraint.FrequencyType));
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledActionTimeConstraint>(sat => sat.RunOnMinute))
                {
                    // The run-on-minute row is shown according to EnableRunOnMinute.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ScheduledActionTimeConstraint.EnableRunOnMinute(scheduledActionTimeConstraint.FrequencyType));
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledActionTimeConstraint>(sat => sat.RunOnWeekdays))
                {
                    // The weekday selection row is shown according to EnableRunOnWeekdays.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, ScheduledActionTimeConstraint.EnableRunOnWeekdays(scheduledActionTimeConstraint.FrequencyType));
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledActionTimeConstraint>(sat => sat.RunOnRefDate) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledActionTimeConstraint>(sat => sat.RunAtRefTime))
                {
                    // The reference date and time rows are hidden only for the Immediately
                    // frequency and shown for every other one.
                    if (scheduledActionTimeConstraint.FrequencyType == FrequencyTypes.Immediately)
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                    else
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                    }
                }
            }

            else if (propertyEnum.Property.Value.TargetInstance is ScheduledAction)
            {
                // The scheduled action's own rows depend on its area arm constraint and on the
                // frequency of its time constraint.
                ScheduledAction scheduledAction = propertyEnum.Property.Value.TargetInstance as ScheduledAction;

                if (propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledAction>(sa => sa.AreaArmConstraint))
                {
                    // The area arm constraint row is visible only while that constraint is
                    // enabled.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, scheduledAction.AreaArmConstraint.Enabled);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledAction>(sa => sa.HolidayUsageString) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<ScheduledAction>(sa => sa.HolidayListPP))
                {
                    // The holiday rows follow the same Immediately rule as the reference date and
                    // time rows of the time constraint.
                    if (scheduledAction.TimeConstraint.FrequencyType == FrequencyTypes.Immediately)
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                    else
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                    }
                }
            }

            // GM570 (i.e. EZM-500)
            else if (propertyEnum.Property.Value.TargetInstance is GM570Device)
            {
                // The GM570 rule runs for every row. A new installation place reapplies it across
                // the walked rows after an update.
                ProcessGM570DeviceRelationship(propertyEnum);
                if (propertyEnum.Property.Name == Reflection.GetMemberName<GM570Device>(gm570Device => gm570Device.InstallationPlaceString))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessGM570DeviceRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
            }

            // GM580 (i.e. EZM-400)
            else if (propertyEnum.Property.Value.TargetInstance is GM580Device)
            {
                // The GM580 handling mirrors GM570, using its own relationship rule.
                ProcessGM580DeviceRelationship(propertyEnum);
                if (propertyEnum.Property.Name == Reflection.GetMemberName<GM580Device>(gm580Device => gm580Device.InstallationPlaceString))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessGM580DeviceRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
            }

            // NKS100 (i.e. EWA-121)
            else if (propertyEnum.Property.Value.TargetInstance is NKS100Device)
            {
                // The NKS100 handling follows the same installation-place pattern as the two GM
                // devices above.
                ProcessNKS100DeviceRelationship(propertyEnum);
                if (propertyEnum.Property.Name == Reflection.GetMemberName<NKS100Device>(nksDevice => nksDevice.InstallationPlaceString))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessNKS100DeviceRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
            }

            // MAP Security Panel
            else if (targetInstanceType == typeof(MapSecurityPanel))
            {
                // Panel rows are first passed through the four panel relationship rules. This
                // branch is reached only when no earlier type in the chain matched.
                ProcessPppModemTypeRelationship(propertyEnum);
                ProcessDialInConnectionRelationship(propertyEnum);
                ProcessAuthConnectionRelationship(propertyEnum);
                ProcessBISProgrammingRelationship(propertyEnum);
                // The CMS-specific row rules apply only when the session was launched by CMS.
                if (ValmemexSession.LaunchByCMS)
                {
                    ProcessCMSProperties(propertyEnum);
                }

                // Each controlling panel setting reapplies only its own relationship rule across
                // the walked rows, and only after an update.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.PPPModemTypeString))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessPppModemTypeRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.AllowDialInConnection))
                {
                    // Changing whether dial-in connections are allowed reapplies the dial-in rule
                    // to dependent rows.
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessDialInConnectionRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.BISProgramming))
                {
                    // Changing BIS programming reapplies the BIS programming rule to dependent
                    // rows.
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessBISProgrammingRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.AuthConnection))
                {
                    // Changing the auth connection reapplies the auth connection rule to dependent
                    // rows.
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessAuthConnectionRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.AllowUnbypassEvenIfResultsInEvent))
                {
                    // Unbypassing even if it results in an event can be set only when bypass and
                    // unbypass are allowed while an area is armed.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, (propertyEnum.Property.Value.TargetInstance as MapSecurityPanel).AllowBypassUnbypassEvenIfAreaArmed);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.ReactionlessInterface))
                {
                    // The reactionless interface option can be edited only while OII is enabled.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, (propertyEnum.Property.Value.TargetInstance as MapSecurityPanel).EnableOII);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.UserCodeTamperEnabledForOII))
                {
                    // The OII user code tamper option can be edited only while OII is enabled.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, (propertyEnum.Property.Value.TargetInstance as MapSecurityPanel).EnableOII);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.MaxIncorrectAttemptsForOII))
                {
                    // The OII attempt limit needs both OII and OII user code tamper turned on. For
                    // example, OII on with tamper off leaves it disabled.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, (propertyEnum.Property.Value.TargetInstance as MapSecurityPanel).UserCodeTamperEnabledForOII 
                                                                                  && (propertyEnum.Property.Value.TargetInstance as MapSecurityPanel).EnableOII);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.LockoutMinutesForOII))
                {
                    // The lockout minutes use the same two conditions as the attempt limit.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, (propertyEnum.Property.Value.TargetInstance as MapSecurityPanel).UserCodeTamperEnabledForOII
                                                                                  && (propertyEnum.Property.Value.TargetInstance as MapSecurityPanel).EnableOII);
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.EnableForwardSecrecy))
                {
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(mapSecurityPanel => mapSecurityPanel.TLSVersionsString))
                {
                    // The TLS versions can be edited only while forward secrecy is enabled.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, (propertyEnum.Property.Value.TargetInstance as MapSecurityPanel).EnableForwardSecrecy);
                }
            }

            // SmartKeyProfile
            else if (propertyEnum.Property.Value.TargetInstance is SmartkeyProfile)
            {
                // Changing the disarm authority reapplies the smartkey profile rule across the
                // walked rows after an update.
                ProcessSmartkeyProfileRelationship(propertyEnum);
                if (propertyEnum.Property.Name == Reflection.GetMemberName<SmartkeyProfile>(smartkeyProfile => smartkeyProfile.DisarmAuthorityString))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessSmartkeyProfileRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }
            }

            // Arm Area Action 
            else if (propertyEnum.Property.Value.TargetInstance is ArmAreaAction)
            {
                // Only the ArmOnlyIfAreaIsArm row of an arm area action is examined.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<ArmAreaAction>(armAreaAction => armAreaAction.ArmOnlyIfAreaIsArm))
                {
                    var tempAction = propertyEnum.Property.Value.TargetInstance as ArmAreaAction;
                    // The row is hidden for the DisarmAll command. For other commands nothing here
                    // shows it again.
                    if (tempAction.Command == ActionCommandTypes.DisarmAll)
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                }
            }

            // From here on the tests are independent ifs again, outside the else-if chain. They
            // apply in addition to any branch taken above.
            if (propertyEnum.Property.Value.TargetInstance is GBS2036Device)
            {
                ProcessGBS2036DeviceRelationship(propertyEnum);
            }

            // The disarmed alarm indicator is always hidden for glass break devices and their
            // subclasses.
            if (propertyEnum.Property.Value.TargetInstance is GlassBreakDevice && propertyEnum.Property.Name == Reflection.GetMemberName<GlassBreakDevice>(glassbreak => glassbreak.DisarmedAlarmIndicatorString))
            {
                propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
            }

            // Point Device  
            if (propertyEnum.Property.Value.TargetInstance is PointDevice)
            {
                // Point devices get their relationship rule for every row, whatever type-specific
                // branch above also applied.
                PointDevice pointDevice = propertyEnum.Property.Value.TargetInstance as PointDevice;

                ProcessPointDeviceRelationship(propertyEnum);
                // A change to the point type, entry or exit setting reapplies the point rule to
                // each walked row after an update.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<PointDevice>(pd => pd.PointTypeString)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<PointDevice>(pd => pd.EntryString)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<PointDevice>(pd => pd.ExitString))
                {
                    if (updated)
                    {
                        PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                        PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                        while (currentEnumerator != null && currentEnumerator.Property != null)
                        {
                            ProcessPointDeviceRelationship(currentEnumerator);
                            currentEnumerator = deepEnumerator.MoveNext();
                        }
                    }
                }

                // Bolt Contact should not display PSS View Data fields
                if (propertyEnum.Property.Name == Reflection.GetMemberName<PointDevice>(pd => pd.SIID) && pointDevice.ContainedDeviceType == ContainedDeviceTypes.BoltContact)
                {
                    // A point device contained as a bolt contact hides its SIID row.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                }
            }

            // Device 
            Device dev = propertyEnum.Property.Value.TargetInstance as Device;
            // A target that is not a Device gives null from the "as" cast, so the whole generic
            // device block is skipped.
            if (dev != null)
            {
                // The Area row's handling depends on the kind of device; the order of the tests
                // decides which case a device falls into.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<Device>(device => device.Area))
                {
                    if (dev is CaldelioOutputDevice)
                    {
                        // CALDELIO outputs never show an Area row.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                    else if (dev is BISDevice)
                    {
                        // The BIS device's area is visible but cannot be edited.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                    else if (dev is VirtualPointDevice || dev is VirtualOutputDevice)
                    {
                        // Virtual points and virtual outputs can always have their area edited.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                    }
                    else if (dev is VirtualKeySwitchDevice)
                    {
                        // Virtual keyswitches are also always editable.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                    }
                    else
                    {
                        // Any other device's area is editable only when it is connected and its
                        // port does not enforce the parent's area. Because of &&, ConnectedTo is
                        // not read when IsConnected() returns false.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, dev.IsConnected() && !dev.ConnectedTo.EnforceParentAreaAssignment);
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<Device>(device => device.DeviceTypeName))
                {
                    // The device type name row is hidden when that name is null or empty.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, !string.IsNullOrEmpty(dev.DeviceTypeName));
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<Device>(device => device.Name))
                {
                    // The device name uses the same keypad-fit coloring as area names: white when
                    // NameSentToPanel fits, yellow when it does not.
                    if (SystemKeypadDevice.WillFitOnKeypadScreen(dev.NameSentToPanel))
                    {
                        propertyEnum.Property.BackColor = Color.White;
                    }
                    else
                    {
                        propertyEnum.Property.BackColor = Color.Yellow;
                    }

                    // BIS, Ethernet and wireless modem devices cannot be renamed in this row.
                    if (dev is BISDevice || dev is EthernetDevice || dev is WirelessModemDevice)
                    {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }

                    // The name of an CALDELIO output is locked once its port has a parent device.
                    if (dev is CaldelioOutputDevice && dev.ConnectedTo != null && dev.ConnectedTo.ParentDevice != null)
                    {
                        // The name stays editable while the CALDELIO output's port has no parent
                        // device.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<Device>(device => device.NameSentToPanel)
                    || propertyEnum.Property.Name == Reflection.GetMemberName<Device>(device => device.ControlCenterDisplayName))
                {
                    // These infrastructure device types have no panel-side or control center
                    // display name, so both rows are hidden.
                    if (dev is BISDevice || dev is EthernetDevice || dev is WirelessModemDevice || dev is UserSupervisionDevice)
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }              
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<Device>(device => device.SupportsDelayedTransmissionString))
                {
                    // The delayed transmission checks below are independent, so several of them
                    // can act on the same row. The last call that applies sets the final state.
                    if (dev is OnboardDDIFDevice || dev is VirtualOutputDevice || dev is CaldelioOutputDevice)
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }

                    if (dev is BISDevice || dev is CanDDIFDevice)
                    {
                        // BIS and CAN DDIF devices show the setting read-only.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }                 

                    // A device whose parent is a power supply is hidden unless its port's static
                    // position is 9.
                    if (dev.ConnectedTo != null && dev.ConnectedTo.ParentDevice != null && dev.ConnectedTo.ParentDevice is PowerSupplyDevice && dev.ConnectedTo.StaticPosition != 9)
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }

                    //OutputDevice connected to DE-Module and FLM-RHV supports this property
                    if (dev is OutputDevice)
                    {
                        // Positions 4, 5 and 6 of a DE module, or any port of an FLM420NAC,
                        // support delayed transmission for outputs.
                        if ((dev.ConnectedTo != null && dev.ConnectedTo.ParentDevice != null && dev.ConnectedTo.ParentDevice is DEModuleDevice
                             && (dev.ConnectedTo.StaticPosition == 4 || dev.ConnectedTo.StaticPosition == 5 || dev.ConnectedTo.StaticPosition == 6)) ||
                            (dev.ConnectedTo != null && dev.ConnectedTo.ParentDevice != null && dev.ConnectedTo.ParentDevice is FLM420NACDevice))
                        {
                            // For any OutputDevice, this final show or hide replaces whatever the
                            // checks above set. For example, an output on port 5 of a DE module is
                            // shown.
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                        }
                        else
                        {
                            // Any output on another parent, or on DE module positions other than 4
                            // to 6, is hidden.
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                        }
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<Device>(device => device.PanelWideLD))
                {
                    // The panel-wide LD row is shown for communications, power supply, BIS,
                    // Ethernet, wireless modem and user supervision devices. It is also shown for
                    // devices on DE module positions 4 to 6, and for a tamper device on position 8
                    // of the onboard DDIF.
                    if (dev is CommunicationsDevice || dev is PowerSupplyDevice || dev is BISDevice || dev is EthernetDevice || dev is WirelessModemDevice || dev is UserSupervisionDevice
                        || (dev.ConnectedTo != null && dev.ConnectedTo.ParentDevice != null && dev.ConnectedTo.ParentDevice is DEModuleDevice
                             && (dev.ConnectedTo.StaticPosition == 4 || dev.ConnectedTo.StaticPosition == 5 || dev.ConnectedTo.StaticPosition == 6)) || (dev is TamperDevice
                        && (dev.ConnectedTo != null && dev.ConnectedTo.ParentDevice is OnboardDDIFDevice && dev.ConnectedTo.StaticPosition == 8)))
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                    }
                    else
                    {
                        // Every device not covered by that list has the panel-wide LD row hidden.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }

                // This test is separate from the else-if chain above, so it also runs for Name,
                // Area and the other rows already handled there.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<Device>(device => device.ParentName))
                {
                    if (dev is OnboardDDIFDevice || dev is CanDDIFDevice || dev is VirtualKeySwitchDevice || dev is VirtualOutputDevice || dev is VirtualPointDevice || dev is EthernetDevice || dev is WirelessModemDevice || dev is UserSupervisionDevice)
                    {
                        // These devices have no meaningful parent to display, so the parent name
                        // row is hidden for them.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }

                // The row names come from GenericLogicalDevice but are compared for any Device
                // target. Visibility of both rows is decided by
                // ConfigBusinessRules.IncludeDeviceReportingNumberInLD for this device.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<GenericLogicalDevice>(device => device.DeviceReportingNumber) || propertyEnum.Property.Name == Reflection.GetMemberName<GenericLogicalDevice>(device => device.DeviceNameReported))
                {
                    var isIncludeDevice = ConfigBusinessRules.IncludeDeviceReportingNumberInLD(dev);
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, isIncludeDevice);
                }
            }

            // Misc Options            
            if (propertyEnum.Property.Value.TargetInstance is LPRMiscOptions)
            {
                // The Grade 3 event count row name is taken from MapSecurityPanel but matched on
                // LPRMiscOptions rows. It is shown only when the current panel supports mandatory
                // events.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<MapSecurityPanel>(cs => cs.EnGrade3EventCount))
                {
                    if (ValmemexSession.CurrentPanel.AreMandatoryEventsSupported == true)
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                    }
                    else
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }
                else if (propertyEnum.Property.Name == Reflection.GetMemberName<LPRMiscOptions>(misc => misc.OnboardTamperTobeReported))
                {
                    // Whether the onboard tamper is reported can be edited only when the panel
                    // reports the internal tamper alarm.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported);


                }

                // AT3000 and IPC log event for same event is different. In that case For every event has 2 events 
                // in the option tab 1&2. To Make it clear for the user displaying Panel event for AT3000/IPC
                // 15-Jun-2016
                if (propertyEnum.Property.Name == Reflection.GetMemberName<LPRMiscOptions>(misc => misc.ReportLineNumber))
                {
                    // The report line number is shown only in IP or AT3000 reporting mode, and
                    // only when the IP communicator uses the VDS2465s2 agency standard.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP || ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT3000)
                        && ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDS2465s2);
                }
            }

            // This rule depends on the row's parent in the grid, not only on the row's own target.
            if (propertyEnum.Property.Value.TargetInstance is OutputFunctionCollection)
            {
                // All parent references are null-checked before the parent's target is read, so a
                // row without a parent value skips the rule.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<OutputFunctionCollection>(outputFunctionCollection => outputFunctionCollection.ActivateForOnboardTamper)
                    && propertyEnum.Parent != null && propertyEnum.Parent.Property != null && propertyEnum.Parent.Property.Value != null)
                {
                    // Onboard tamper activation applies only to collections that sit under a bell
                    // output row.
                    if (propertyEnum.Parent.Property.Value.TargetInstance is BellOutputDevice)
                    {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, true);
                        // Under a bell output the row is shown, and it is editable only when the
                        // panel reports the onboard tamper.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, ValmemexSession.CurrentPanel.OnboardTamperTobeReported);
                    }
                    else
                    {
                        // Under any other parent the tamper activation row is hidden.
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }
            }

            // Perform Device|IN ValueChanges in IPCommunicator regards to 2465
            if (propertyEnum.Property.Value.TargetInstance is IPCommunicator)
            {
                // The IP communicator rule runs for each row. Three controlling rows then reapply
                // it across the walk every time they are processed, since updated is not checked
                // here.
                ProcessIPCommunicatorRelationship(propertyEnum);

                if (propertyEnum.Property.Name
                        == Reflection.GetMemberName<IPCommunicator>(ipcommunicator => ipcommunicator.UseNNCAccountNumberString)
                    || propertyEnum.Property.Name
                        == Reflection.GetMemberName<IPCommunicator>(ipcommunicator => ipcommunicator.CyclicSupTimeEachDay)
                    || propertyEnum.Property.Name
                        == Reflection.GetMemberName<IPCommunicator>(ipcommunicator => ipcommunicator.AgencyStandardTypeString))
                {
                    // The walk runs whenever one of the three rows is processed, not only after a
                    // change to it.
                    PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                    PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                    while (currentEnumerator != null && currentEnumerator.Property != null)
                    {
                        ProcessIPCommunicatorRelationship(currentEnumerator);
                        currentEnumerator = deepEnumerator.MoveNext();
                    }
                }
            }       

            if (propertyEnum.Property.Value.TargetInstance is IPReceiver)
            {
                // The IP receiver rule follows the same pattern: encryption, protocol format or
                // NNC account setting reapply it across the walked rows.
                ProcessIPReceiverRelationship(propertyEnum);

                if (propertyEnum.Property.Name
                     == Reflection.GetMemberName<IPReceiver>(ipreceiver => ipreceiver.EncryptionEnabledString)
                    || propertyEnum.Property.Name
                     == Reflection.GetMemberName<IPReceiver>(ipreceiver => ipreceiver.IPCProtocolFormatString)
                    || propertyEnum.Property.Name
                     == Reflection.GetMemberName<IPReceiver>(ipreceiver => ipreceiver.UseConettixNNCAccNumberString))
                {
                    // As for the communicator, this walk does not depend on updated.
                    PropertyEnumerator deepEnumerator = propertyEnum.GetDeepEnumerator();
                    PropertyEnumerator currentEnumerator = deepEnumerator.MoveFirst();
                    while (currentEnumerator != null && currentEnumerator.Property != null)
                    {
                        ProcessIPReceiverRelationship(currentEnumerator);
                        currentEnumerator = deepEnumerator.MoveNext();
                    }
                }                
            }

            // Probber Reporting
            if (ValmemexSession.CurrentPanel.AllowPanelEventReporting != PanelEventReporting.IP
                 && propertyEnum.Property.Value.TargetInstance is EventGroups)
            {
                // Outside IP reporting mode, event groups hide parallel reporting, the
                // failed-destination option and all four IP receiver destinations.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.ParallelReporting) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.ReportToAllFailedDestinations) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.Destination1IPReceiver) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.Destination2IPReceiver) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.Destination3IPReceiver) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.Destination4IPReceiver))
                {
                    // The rows are only hidden here; nothing in this method shows them again for a
                    // mode other than IP.
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                }
            }

            // In AT2000 mode or with no event reporting, the IPC reporting event row of event
            // groups is hidden as well.
            if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT2000
                || ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.None)
            {
                if (propertyEnum.Property.Value.TargetInstance is EventGroups && propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.ReportingEventForIPCPP))
                {
                    propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                }
            }

            // Update Logging Event
            if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP || ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT3000)
            {
                // For AT3000 and IPC log event for same event is different. In that case For every event has 5 events 
                // in the option tab 1..7. To Make it clear for the user displaying Panel event for AT3000/IPC
                // 15-Jun-2016
                if (propertyEnum.Property.Value.TargetInstance is LPRMiscOptions)
                {

                    // nameof gives each member's name at compile time, so these cases match the
                    // row names exactly and follow renames.
                    switch (propertyEnum.Property.Name)
                    {
                        case nameof(LPRMiscOptions.ReportingEvents1):
                        case nameof(LPRMiscOptions.ReportingEvents2):
                        case nameof(LPRMiscOptions.ReportingEvents3):
                        case nameof(LPRMiscOptions.ReportingEvents4):
                        case nameof(LPRMiscOptions.ReportingEvents5):
                        case nameof(LPRMiscOptions.ReportingEvents6):
                        case nameof(LPRMiscOptions.ReportingEvents7):
                        case nameof(LPRMiscOptions.ReportingEvents8):
                        case nameof(LPRMiscOptions.ReportingEvents9):

                        case nameof(LPRMiscOptions.ReportingOutputSet1):
                        case nameof(LPRMiscOptions.ReportingOutputSet2):
                        case nameof(LPRMiscOptions.ReportingOutputSet3):
                        case nameof(LPRMiscOptions.ReportingOutputSet4):
                        case nameof(LPRMiscOptions.ReportingOutputSet5):
                        case nameof(LPRMiscOptions.ReportingOutputSet6):
                        case nameof(LPRMiscOptions.ReportingOutputSet7):
                            // new Font(font, style) applies only the style given, so the row's
                            // font becomes strikeout without any bold or italic it had before.
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                            // In IP or AT3000 mode these legacy reporting rows are struck out and
                            // also locked.
                            propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                            break;
                    }
                }

                if (propertyEnum.Property.Value.TargetInstance is ReportingEvents)
                {
                    switch (propertyEnum.Property.Name)
                    {
                        case nameof(ReportingEvents.InstallerReport):
                        case nameof(ReportingEvents.IsReported):
                        case nameof(ReportingEvents.TransmissionDelayDisplay):
                        case nameof(ReportingEvents.DetectReportedTriggerActionString):
                        case nameof(ReportingEvents.LoggingEventTypeString):
                        case nameof(ReportingEvents.EventGroupName):
                            // Reporting event rows are struck out but not disabled in this method.
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                            break;
                    }
                }

                if (propertyEnum.Property.Value.TargetInstance is ReportingOutputSet)
                {
                    switch (propertyEnum.Property.Name)
                    {
                        case nameof(ReportingOutputSet.ReportableEventString):
                        case nameof(ReportingOutputSet.DefaultStateString):
                        case nameof(ReportingOutputSet.LineStatusRestoralString):
                        case nameof(ReportingOutputSet.LineRestoralEventString):
                            // Reporting output set rows are marked the same way, struck out but
                            // not disabled.
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font, FontStyle.Strikeout);
                            break;
                    }
                }

                // For Event Groups
                if (propertyEnum.Property.Value.TargetInstance is EventGroups)
                {
                    // These event group rules apply only in IP or AT3000 mode, after the earlier
                    // hides for other modes.
                    EventGroups eventGrp = propertyEnum.Property.Value.TargetInstance as EventGroups;
                    if (propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.ReportToAllFailedDestinations))
                    {
                        // Reporting to all failed destinations can be edited only while parallel
                        // reporting is on.
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, eventGrp.ParallelReporting);
                    }
                    // The maintenance event group hides its parallel reporting, destination and
                    // IPC event rows.
                    if (eventGrp.EventGroupNameType == EventGroupNameTypes.Maintenance)
                    {
                        if (propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.ParallelReporting) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.ReportToAllFailedDestinations) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.Destination1IPReceiver) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.Destination2IPReceiver) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.Destination3IPReceiver) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.Destination4IPReceiver) ||
                            propertyEnum.Property.Name == Reflection.GetMemberName<EventGroups>(egroup => egroup.ReportingEventForIPCPP))
                        {
                            // This hide comes after the enable call above, so the maintenance
                            // group's failed-destination row ends up hidden even when parallel
                            // reporting is on.
                            propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                        }
                    }
                }
            }
            else
            {
                // In modes other than IP and AT3000, the AC failure report-when-armed and
                // report-when-disarmed rows are matched by row name alone; the target is then read
                // as ACFailureMonitored.
                if (propertyEnum.Property.Name == Reflection.GetMemberName<ACFailureMonitored>(acfail => acfail.ReportWhenArmed) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<ACFailureMonitored>(acfail => acfail.ReportWhenDisArmed))
                {
                    // Both report options are editable only while AC failure is monitored.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, (propertyEnum.Property.Value.TargetInstance as ACFailureMonitored).Monitored);
                }
            }

            // Event Logging
            if (propertyEnum.Property.Value.TargetInstance is LoggingEvent)
            {
                // This test uses "is", so LoggingEvent subclasses get the IPC logging rule; the
                // exact-type rule near the top of the method applies in addition.
                ProcessLoggingEventRelationshipForIPC(propertyEnum);
            }

            //process AT3000 Communicator
            if (propertyEnum.Property.Value.TargetInstance is CommunicationsDevice)
            {
                // Every communications device, including subclasses, gets the AT3000 communicator
                // rule.
                ProcessAT3000CommunicatorRelationship(propertyEnum);
            }

            // process Network Authentication
            if (propertyEnum.Property.Value.TargetInstance is NetworkAuthentication)
            {
                NetworkAuthentication networkAuthentication = propertyEnum.Property.Value.TargetInstance as NetworkAuthentication;
                if (propertyEnum.Property.Name == Reflection.GetMemberName<NetworkAuthentication>(na => na.NetworkAuthTypeString) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<NetworkAuthentication>(na => na.NetworkAuthUserName) ||
                    propertyEnum.Property.Name == Reflection.GetMemberName<NetworkAuthentication>(na => na.NetworkAuthPasscode))
                {
                    // The auth type, user name and passcode can be edited only while network
                    // authentication is enabled.
                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, networkAuthentication.NetworkAuthEnable);
                }
            }

            // See what access this operator has... if not all access, then we have to disable controls
            if (ValmemexSession.Operator.CanAddChangeDeleteUsers())
            {
                // Operators allowed to add, change and delete users get DisableExceptUsers applied
                // to this row.
                DisableExceptUsers(propertyEnum);
            }

            if (ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
            {
                // The users-and-profiles permission gets its own pass. An operator holding both
                // permissions gets both passes, in this order.
                DisableExceptUsersAndProfiles(propertyEnum);
            }

            if (ValmemexSession.Connected)
            {
                // While a panel is connected, DisableControls runs on every row after all the
                // rules above.
                DisableControls(propertyEnum);
            }

            // Each firmware test below is independent: a connected panel whose firmware type is
            // below a threshold gets that threshold's Disable call. A panel below several
            // thresholds gets every matching call, in the order written.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3)
            {
                // Offline editing skips all the firmware passes, because each one also needs
                // Connected.
                if (ValmemexSession.Connected)
                {
                    DisableControlsForLowerFirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_1)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_3_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_5)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_3_5_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_6)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_3_6_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_6_5)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_3_6_5_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_3_7_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7_6)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_3_7_6FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7_9)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_3_7_9_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_9)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_3_9_FirmwarePanel(propertyEnum);
                }
            }

            // This pass depends on the panel's IPC setting, not on firmware, and runs only when
            // IPC is set to No and the panel is connected.
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.No)
            {
                // In the cases when COM-Values set to "IsIpCEnabled = false", Device Name/ RemoteId/oniontamper/destinationCount ipreceiver
                // it is not updated in the grid. Hence Refresh is required
                if (ValmemexSession.Connected)
                {
                    DisableControlsForComValueChanges(propertyEnum);
                }
            }

            // The firmware passes continue after the IPC-setting pass, with the same
            // below-threshold and connected conditions.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType  < PanelFirmwareVersionTypes.MAP1_4_1_6)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_1_6_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_1_7)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_1_7_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_2)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_2_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_2_5)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_2_5_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_2_6)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_2_6_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_3)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_3_FirmwarePanel(propertyEnum);
                }
            }

            // This test is separate from the ones around it, so its position in the list changes
            // only the order of the calls, not whether its pass runs.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_2_7)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_2_7_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_4)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_4_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_5)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_5_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_6)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_6_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_7)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_7_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_8)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_8_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_9)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_4_9_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_0)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_5_0_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_1)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_5_1_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_2)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_5_2_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_3)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_5_3_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_4)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_5_4_FirmwarePanel(propertyEnum);
                }
            }

            // Mimimum Firware for user security count is 1.5.5.0
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_5)
            {
                // As with every firmware pass, the user security pass also requires a connected
                // panel.
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_5_5_FirmwarePanel(propertyEnum);
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_6)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_5_6_FirmwarePanel(propertyEnum);
                }
            }
            // This is the last firmware pass. No rule in this method runs after it for the row.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_7)
            {
                if (ValmemexSession.Connected)
                {
                    DisableControlsFor_1_dot_5_7_FirmwarePanel(propertyEnum);
                }
            }
        }
    }
}
