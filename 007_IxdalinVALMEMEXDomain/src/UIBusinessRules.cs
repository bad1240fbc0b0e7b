/*
 * Applies UI rules to rows of a SmartPropertyGrid as they are created or changed.
 * ProcessPropertyCreated handles each new row in order. It finds a default value, first in the
 * session's overrides and then in the current panel's resource manager. Next it calls
 * ProcessPropertyChanged, which hides rows by browsable level and moves rows into subcategories.
 * Last, it runs one branch picked by the row's target type, which appends child rows or deletes
 * and disables nested rows. ProcessReportingEvents enables or disables reporting columns. All of
 * it reads shared static session state through ValmemexSession and the static sPName list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Xml.Schema;
using Ixdalin.Utilities.Reflection;
using Microsoft.Win32;
using VisualHint.SmartPropertyGrid;
using JetBrains.Annotations;

namespace Ixdalin.VALMEMEX.Domain {
    /// <summary>
    /// Static class of Rule that apply to UI code.
    /// Only client UI code can call methods in this class
    /// </summary>
    public static class UIBusinessRules {
        #region Custom Guide Properties Modifications

        /// <summary>
        /// This is called by source code in the UI
        /// </summary>
        /// <param name="propertyEnum"></param>
        /// <param name="browsableLevel">Current property browsable level (User, Dealer, MFG)</param>
        /// <param name="debugPropertyName">Set to true to show property object type name in tooltips</param>
        public static void ProcessPropertyCreated(PropertyEnumerator propertyEnum, BrowsableLevelTypes browsableLevel,
            bool debugPropertyName) {
            // Entry point for each newly created grid row. Rows without a Value object are skipped
            // entirely. ProcessPropertyChanged relies on this, because it treats a child with a
            // null Value as a subcategory row. Everything below assumes Value is set.
            if (propertyEnum.Property.Value != null) {
                #region UI Default Value settings

                // The runtime type of the edited object serves two purposes. Its Name is the first
                // part of the default-value key, and its assembly is searched for the converter
                // type named in the TypeConverterAttribute.
                Type targetInstanceType = Reflection.GetType(propertyEnum.Property.Value.TargetInstance);
                string propertyName = propertyEnum.Property.Name;
                // Stays null unless the property's converter is a DropDownConverter that names a
                // ConverterType. When it is set, the resource default is shown through that enum
                // converter's string form instead of being parsed with the property's own type.
                IEnumConverter converter = null;
                Attribute attrbTypeConverter =
                    propertyEnum.Property.Value.GetAttribute(typeof(TypeConverterAttribute));
                if (attrbTypeConverter != null) {
                    TypeConverterAttribute typeConverterAttr = attrbTypeConverter as TypeConverterAttribute;
                    if (!string.IsNullOrEmpty(typeConverterAttr.ConverterTypeName)) {
                        // ConverterTypeName is an assembly-qualified name, so only the text before
                        // the first comma, the type's full name, is kept. Because it is looked up
                        // only in the target's assembly, a converter from another assembly makes
                        // GetType return null. CreateInstance then throws, the catch swallows it,
                        // and converter stays null.
                        string[] name = typeConverterAttr.ConverterTypeName.Split(',');
                        string typeName = name[0].Trim();

                        try {
                            object converterObject =
                                Activator.CreateInstance(targetInstanceType.Assembly.GetType(typeName));
                            if ((converterObject is DropDownConverter) &&
                                ((converterObject as DropDownConverter).ConverterType != null)) {
                                converter =
                                    Activator.CreateInstance((converterObject as DropDownConverter).ConverterType)
                                        as IEnumConverter;

                                // Strips a trailing "String" so the key names the underlying
                                // property, e.g. "AbortTimeUnitString" becomes "AbortTimeUnit".
                                // The check index > 0 leaves a property named exactly "String"
                                // unchanged. The trimmed name is also the one used in the debug
                                // tooltip prefix.
                                int index = propertyName.LastIndexOf("String");
                                if (index > 0) {
                                    propertyName = propertyName.Substring(0, index);
                                }
                            }
                        }
                        catch {
                            // Ignore exceptions
                        }
                    }
                }

                // Key format is "<TypeName>.<PropertyName>.DefaultValue", e.g.
                // "Area.AbortTime.DefaultValue". Session overrides win. The panel's resource file
                // is read only when no override exists for the key.
                string key = string.Format("{0}.{1}.DefaultValue", targetInstanceType.Name, propertyName);
                object defaultValue = ValmemexSession.DefaultValueOverrides.GetDefaultValue(key);
                if (defaultValue == null) {
                    // A resource lookup happens only when the current panel has a default-values
                    // resource manager. Otherwise a property with no override gets no default at
                    // all.
                    if (ValmemexSession.CurrentPanel.DefaultValuesResourceManager != null) {
                        string strDefault =
                            ValmemexSession.CurrentPanel.DefaultValuesResourceManager.GetString(key);
                        // defaultValue is set to the raw string before any conversion. If
                        // Enum.Parse, CreateInstance or Parse throws, the catch leaves that string
                        // as the default instead of dropping it.
                        if (strDefault != null) {
                            defaultValue = strDefault;
                            try {
                                if (converter != null) {
                                    // Parses the text as a member of the converter's enum type,
                                    // then asks the converter for its display text. The default
                                    // therefore matches the entries shown in the dropdown, not the
                                    // enum identifier.
                                    defaultValue =
                                        converter.ToString(
                                            (Enum)Enum.Parse(converter.GetConvertingType(), strDefault));
                                }
                                else {
                                    Type propertyType = propertyEnum.Property.Value.UnderlyingType;
                                    // String properties keep the resource text as it is. Every
                                    // other type is converted below.
                                    if (propertyType != typeof(string)) {
                                        // Needs a public parameterless constructor. Value types
                                        // always have one, but a class without one throws here,
                                        // and the raw string stays as the default. The instance is
                                        // only passed as the target object for the Parse call
                                        // below.
                                        object propertyInstance = Activator.CreateInstance(propertyType);

                                        if (propertyType.IsEnum) {
                                            // Enum properties are parsed by name, e.g. a resource
                                            // text "Seconds" gives that enum member. An unknown
                                            // name throws and falls back to the string.
                                            defaultValue = Enum.Parse(propertyType, strDefault);
                                        }
                                        else {
                                            // ReportingEvents entries in the default resource file
                                            // cannot be converted this way, so exclude them
                                            const string typeName = "Ixdalin.VALMEMEX.Domain.ReportingEvents";
                                            // Any other type is converted through its own
                                            // Parse(string) method, e.g. an int property with
                                            // resource text "30" gets the int 30. ReportingEvents
                                            // is excluded by full name and keeps the raw string.
                                            if (propertyType.FullName != typeName) {
                                                defaultValue = propertyType.InvokeMember("Parse",
                                                    BindingFlags.InvokeMethod,
                                                    null, propertyInstance, new object[] { strDefault });
                                            }
                                        }
                                    }
                                }
                            }
                            catch {
                                // Ignore exceptions
                            }
                        }
                    }
                }

                // Null only when neither the overrides nor the resource file produced a value. In
                // that case no DefaultValueAttribute is added, so the row keeps whatever attribute
                // it already had.
                if (defaultValue != null) {
                    propertyEnum.Property.Value.SetAttribute(new DefaultValueAttribute(defaultValue));
                }

                #endregion

                // Show PropertyName in comment. We may want this to be active in a debug variant only
                if (debugPropertyName) {
                    // Builds a prefix such as "*** Area.AbortTime ***\n" from the type name and
                    // the trimmed property name. The StartsWith test keeps the prefix from being
                    // added twice if the same row is processed again.
                    string propertyKey = string.Format("*** {0}.{1} ***\n",
                        targetInstanceType.Name, propertyName);
                    if (!propertyEnum.Property.Comment.StartsWith(propertyKey)) {
                        propertyEnum.Property.Comment = string.Format("{0}{1}",
                            propertyKey, propertyEnum.Property.Comment);
                    }
                }

                // Visibility and subcategory regrouping run before the type-specific branches. The
                // branches below still run for a row that this call has just hidden.
                ProcessPropertyChanged(propertyEnum, browsableLevel);                

                // The branches form one else-if chain, so at most one runs for a row. The first
                // matching type test wins. The Area and DeviceStatus branches also need a specific
                // property name, so other Area or DeviceStatus rows fall through to the later
                // tests.
                if (propertyEnum.Property.Value.TargetInstance is MapSecurityPanel) {
                    #region MapSecurityPanel

                    // This attribute is applied after the generic default from the overrides or
                    // resources, so for this property the default is "Default".
                    if (propertyEnum.Property.Name == "DefaultSettingsSetString") {
                        propertyEnum.Property.Value.SetAttribute(
                            new DefaultValueAttribute("Default"));
                    }
                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is OutputFunctionCollection) {
                    #region OutputFunctionCollection
                    // Special case: associate PropertyObject with Global Models Collection
                    if (propertyEnum.Property.Name == "OutputFunctions") {
                        // Adds one child row per output function, labelled with its
                        // FunctionTypeDisplayName and bound to that function's "Instance"
                        // property. The GlobalizedObjectConverter handles how each child is
                        // displayed.
                        foreach (OutputFunction outputFunction in
                            (propertyEnum.Property.Value.TargetInstance as OutputFunctionCollection)
                            .OutputFunctions) {
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                outputFunction.FunctionTypeDisplayName, outputFunction, "Instance",
                                "", new TypeConverterAttribute(typeof(GlobalizedObjectConverter)));
                        }
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is DayModel) {
                    #region DayModel

                    // Special case: associate PropertyObject with DayModel.Intervals
                    if (propertyEnum.Property.Name == "Intervals") {
                        // Counts only the intervals whose IsSet is true, and that count fills the
                        // display name.
                        DayModel dayModel = propertyEnum.Property.Value.TargetInstance as DayModel;
                        int intervalCount = 0;
                        foreach (TimeInterval interval in dayModel.Intervals) {
                            if (interval.IsSet) {
                                intervalCount++;
                            }
                        }
                        // The display name itself is used as a format string. For example,
                        // "Intervals ({0})" with two set intervals becomes "Intervals (2)". A name
                        // without {0} is left unchanged.
                        propertyEnum.Property.DisplayName = string.Format(propertyEnum.Property.DisplayName,
                            intervalCount);                                                

                        // The three interval rows are appended whether or not each interval is
                        // set. Each is bound to that interval's DisplayValue property.
                        propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                            GlobalizedResourceManager.GetString("FirstInterval"),
                            dayModel.FirstInterval, "DisplayValue", "");
                        propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                            GlobalizedResourceManager.GetString("SecondInterval"),
                            dayModel.SecondInterval, "DisplayValue", "");
                        propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                            GlobalizedResourceManager.GetString("ThirdInterval"),
                            dayModel.ThirdInterval, "DisplayValue", "");
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is TimeModel) {
                    #region TimeModel

                    // "Period" gets one row per TimeModelDay, labelled with the localized "Day
                    // NUMBER" format and its DayNumber, and drawn with the time glider look.
                    // "HolidayListPP" gets one row per holiday, bound to the holiday's
                    // ReadOnlyInstance property.
                    TimeModel timeModel = propertyEnum.Property.Value.TargetInstance as TimeModel;
                    if (propertyEnum.Property.Name == "Period") {
                        foreach (TimeModelDay timeModelDay in timeModel.TimeModelDayListPP) {
                            propertyEnum.Property.ParentGrid.AppendProperty(
                                propertyEnum, 0, string.Format(
                                    GlobalizedResourceManager.GetString("Day NUMBER"),
                                    timeModelDay.DayNumber),
                                timeModelDay, "Instance", "",
                                new TypeConverterAttribute(typeof(GlobalizedObjectConverter)),
                                new PropertyFeelAttribute("none"),
                                new PropertyLookAttribute(typeof(PropertyTimeGliderLook)));
                        }
                    }
                    else if (propertyEnum.Property.Name == "HolidayListPP") {
                        foreach (Holiday holiday in timeModel.HolidayListPP) {
                            propertyEnum.Property.ParentGrid.AppendProperty(
                                propertyEnum, 0, holiday.Name, holiday, "ReadOnlyInstance", "",
                                new TypeConverterAttribute(typeof(GlobalizedObjectConverter)));
                        }
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is Holiday) {
                    #region Holiday

                    // Depth is found by walking the HasParent links. A root Holiday row is left
                    // alone. A row whose parent is a root keeps only Instance, Name and
                    // NextOccurrence. The branches below trim the Holiday rows nested further
                    // down.
                    if (propertyEnum.HasParent) // second level
                    {
                        if (!propertyEnum.Parent.HasParent) // first level
                        {
                            // At the first nested level, everything except the summary fields
                            // Instance, Name and NextOccurrence is removed.
                            if (propertyEnum.Property.Name != "Instance" && propertyEnum.Property.Name != "Name" &&
                                propertyEnum.Property.Name != "NextOccurrence") {
                                propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                        }
                        else {
                            // third level
                            if (!propertyEnum.Parent.Parent.HasParent) {
                                // At the second nested level, directly under a Holiday row, the
                                // summary fields are deleted again so they do not repeat the
                                // parent's label columns.
                                if ((propertyEnum.Property.Name == "Instance" ||
                                     propertyEnum.Property.Name == "Name" ||
                                     propertyEnum.Property.Name == "NextOccurrence") &&
                                    propertyEnum.Parent.Property.Value.TargetInstance is Holiday)
                                    propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                            else {
                                // At deeper levels the summary fields are deleted. Every other row
                                // except ReadOnlyInstance is disabled, which makes the expanded
                                // holiday read-only.
                                if (propertyEnum.Property.Name == "Instance" ||
                                    propertyEnum.Property.Name == "Name" ||
                                    propertyEnum.Property.Name == "NextOccurrence")
                                    propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                                else {
                                    if (propertyEnum.Property.Name != "ReadOnlyInstance")
                                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                                }
                            }
                        }
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is AreaTimeModel) {
                    #region AreaTimeModel

                    // Follows the same depth rules as Holiday, but only Instance and Name are kept
                    // at the first nested level. At the deepest levels every remaining row is
                    // disabled, with no exception.
                    if (propertyEnum.HasParent) {
                        // first level under AccessProfile
                        if (!propertyEnum.Parent.HasParent) {
                            if (propertyEnum.Property.Name != "Instance" &&
                                propertyEnum.Property.Name != "Name") {
                                propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                        }
                        else {
                            // second level under AccessProfile
                            if (!propertyEnum.Parent.Parent.HasParent) {
                                if ((propertyEnum.Property.Name == "Instance" ||
                                     propertyEnum.Property.Name == "Name") &&
                                    propertyEnum.Parent.Property.Value.TargetInstance is AreaTimeModel)
                                    propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                            else {
                                if (propertyEnum.Property.Name == "Instance" ||
                                    propertyEnum.Property.Name == "Name")
                                    propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                                else {
                                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                                }
                            }
                        }
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is AccessProfile) {
                    #region AccessProfile

                    // Adds one row per area time model, labelled with its ToString() and bound to
                    // its "Instance" property. EmptyTypeConverter handles how the value is
                    // displayed.
                    if (propertyEnum.Property.Name == "AreaTimeModelListPP") {
                        foreach (AreaTimeModel areaTimeModel in
                            (propertyEnum.Property.Value.TargetInstance as AccessProfile).
                            AreaTimeModelListPP) {
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                areaTimeModel.ToString(), areaTimeModel, "Instance", "",
                                new TypeConverterAttribute(typeof(EmptyTypeConverter)),
                                new PropertyFeelAttribute("none"));
                        }
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is ScheduledAction) {
                    #region ScheduledAction

                    // Follows the same depth pattern as Holiday with Instance and Name as the
                    // summary fields. At the second nested level, the action list and holiday list
                    // rows are also expanded into one child row per item.
                    ScheduledAction scheduledAction = propertyEnum.Property.Value.TargetInstance as
                        ScheduledAction;

                    if (propertyEnum.HasParent) // second level
                    {
                        if (!propertyEnum.Parent.HasParent) // first level
                        {
                            if (propertyEnum.Property.Name != "Instance" && propertyEnum.Property.Name !=
                                "Name") {
                                propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                        }
                        else {
                            // third level
                            if (!propertyEnum.Parent.Parent.HasParent) {
                                if ((propertyEnum.Property.Name == "Instance" ||
                                     propertyEnum.Property.Name == "Name") &&
                                    propertyEnum.Parent.Property.Value.TargetInstance is ScheduledAction)
                                    propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                                else if (propertyEnum.Property.Name == "ActionListPP") {
                                    // Each action row is labelled by its CommandString and bound
                                    // to the action's Instance property.
                                    foreach (Action action in scheduledAction.ActionListPP) {
                                        propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                            action.CommandString, action, "Instance", "",
                                            new TypeConverterAttribute(typeof(GlobalizedObjectConverter)));
                                    }
                                }
                                else if (propertyEnum.Property.Name == "HolidayListPP") {
                                    // Holidays listed under a scheduled action are bound to
                                    // ReadOnlyInstance, as in the TimeModel branch.
                                    foreach (Holiday holiday in scheduledAction.HolidayListPP) {
                                        propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                            holiday.Name, holiday, "ReadOnlyInstance", "",
                                            new TypeConverterAttribute(typeof(GlobalizedObjectConverter)));
                                    }
                                }
                            }
                            else {
                                if (propertyEnum.Property.Name == "Instance" || propertyEnum.Property.Name ==
                                    "Name")
                                    propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                        }
                    }

                    #endregion
                }
                #region keyswitch device

                else if (propertyEnum.Property.Value.TargetInstance is KeySwitchDevice) {
                    #region KeySwitchDevice

                    // Follows the same depth pattern, but the kept summary fields are Instance
                    // plus every name in sPName, such as Name, Area and DeviceTypeName. Unlike
                    // Holiday and AreaTimeModel, the deepest rows are only trimmed, never
                    // disabled.
                    if (propertyEnum.HasParent) // second level
                    {
                        if (!propertyEnum.Parent.HasParent) // first level
                        {
                            if (propertyEnum.Property.Name != "Instance" && !sPName.Contains(
                                    propertyEnum.Property.Name)) {
                                propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                        }
                        else {
                            // third level
                            if (!propertyEnum.Parent.Parent.HasParent) {
                                if ((propertyEnum.Property.Name == "Instance" || sPName.Contains(
                                         propertyEnum.Property.Name)) &&
                                    propertyEnum.Parent.Property.Value.TargetInstance is KeySwitchDevice)
                                    propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                            else {
                                if (propertyEnum.Property.Name == "Instance" || sPName.Contains(propertyEnum
                                    .Property.Name))
                                    propertyEnum.Property.ParentGrid.DeleteProperty(propertyEnum);
                            }
                        }
                    }

                    #endregion
                }

                #endregion
                #region Area
				else if (propertyEnum.Property.Value.TargetInstance is Area && propertyEnum.Property.Name == "AbortTime") {
                    #region Area && propertyEnum.Property.Name == "AbortTime"
                    // Adds a second value named "unit", bound to AbortTimeUnitString on the same
                    // Area. It then switches the look and the registered "editunit" feel so the
                    // time and its unit are shown and edited in one cell.
                    propertyEnum.Property.AddValue("unit", propertyEnum.Property.Value.TargetInstance, "AbortTimeUnitString", null);
                    propertyEnum.Property.Look = new PropertyUnitLook();
                    propertyEnum.Property.Feel = propertyEnum.Property.Value.Grid.GetRegisteredFeel("editunit");
                    #endregion
                }
                #endregion

                #region Event Log And Logging Profile System

                // Happens in LoggingPanel and ReportingPanel
                // Also on 'New' button on Event Profiles (X07)                
                else if (propertyEnum.Property.Value.TargetInstance is PanelEvent) {
                    #region Event Profile
                    // Special case: associate PropertyObject with PanelEvent.ParameterListPP
                    if (propertyEnum.Property.Name == "ParameterListPP") {
                        // Adds one child row per event parameter, labelled by its Name and bound
                        // to that parameter's Value property.
                        foreach (PanelEventParameter panelEventParameter in
                            (propertyEnum.Property.Value.TargetInstance as PanelEvent).ParameterListPP) {
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                panelEventParameter.Name, panelEventParameter, "Value", "");
                        }
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is EventGroups) {
                    #region IsReported

                    /* case: TargetInstance is EventGroups and PropertyName is ReportingEventPP.
                      * This will happen on Event Reporting page when a user clicks in the
                     * Reporting column on the EventGroup row */
                    if (propertyEnum.Property.Name == "ReportingEventPP") {
                        // The three option rows use literal English labels, not localized ones.
                        // They are bound to the EventGroups properties for alarm counting,
                        // installer-mode reporting and the reporting-result trigger.
                        EventGroups eventGroups = propertyEnum.Property.Value.TargetInstance as EventGroups;
                        if (eventGroups != null) {
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                "Events Included for Alarm counting", eventGroups,
                                "EnabledForAlarmCountingPP", "");
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                "Events Reported during Installer mode", eventGroups,
                                "IsInstallerModeReportingPP", "");
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                "Detect Reporting result for", eventGroups,
                                "DetectReportedTriggerActionOnPP", "");
                        }
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is LoggingEvent) {
                    #region IsReported

                    /* case: TargetInstance is LoggingEvnet and PropertyName is IsReported.
                      * This will happen on Event Logging page when a user clicks in the
                     * Reported column on the Logging Event row */
                    if (propertyEnum.Property.Name == "IsReported") {
                        // Mirrors the EventGroups branch with the same labels. Here the rows are
                        // bound to the LoggingEvent's own properties.
                        LoggingEvent loggingEvent = propertyEnum.Property.Value.TargetInstance as
                            LoggingEvent;
                        if (loggingEvent != null) {
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                "Events Included for Alarm counting", loggingEvent,
                                "IsEnabledForAlarmCounting", "");
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                "Events Reported during Installer mode",
                                loggingEvent, "IsInstallerModeReporting", "");
                            propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum, 0,
                                "Detect Reporting result for",
                                loggingEvent, "DetectReportedTriggerActionOnString", "");
                        }
                    }

                    // The enable rules below run only when there is no current panel, no operator,
                    // or the operator lacks both user-management rights. An operator with either
                    // right keeps the row as it was created.
                    if (propertyEnum.Property.Name == "IsEnabledForAlarmCounting") {
                        // Special handling for Event Logging / Alarm counting for X05 Panels that has older
                        // firmware. These panels does not support Alarm counting for the events
                        // Also see XML. UC_LoggingEvent.IsEnabledForAlarmCounting for subcategory for PPC
                        if (ValmemexSession.CurrentPanel == null || ValmemexSession.Operator == null
                                                            || (!ValmemexSession.Operator.CanAddChangeDeleteUsers()
                                                                && !ValmemexSession.Operator
                                                                    .CanAddChangeDeleteUsersAndProfiles()
                                                            )) {
                            LoggingEvent loggingEvent = propertyEnum.Property.Value.TargetInstance as
                                LoggingEvent;
                            // These six alarm types are disabled only when a connected panel
                            // reports firmware below MM. Offline, where Connected is false, they
                            // are always enabled. For example, a connected panel below MM disables
                            // the Duress row, and the same panel offline enables it.
                            if (loggingEvent.LoggingEventType == LoggingEventTypes.HoldupAlarm ||
                                loggingEvent.LoggingEventType == LoggingEventTypes.DuressAlarm ||
                                loggingEvent.LoggingEventType == LoggingEventTypes.ExternalIntrusionAlarm ||
                                loggingEvent.LoggingEventType == LoggingEventTypes.ExternalTamperAlarm ||
                                loggingEvent.LoggingEventType == LoggingEventTypes.ExternalSystemAlarm ||
                                loggingEvent.LoggingEventType == LoggingEventTypes.AmokAlarm) {
                                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType <
                                    PanelFirmwareVersionTypes.MM && ValmemexSession.Connected) {
                                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                                }
                                else {
                                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                                }
                            }
                            else if (loggingEvent.LoggingEventType == LoggingEventTypes.ExternalFireAlarm) {
                                // Fire alarms use a different threshold, OverlayUlcAlarm, with the
                                // same offline rule.
                                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType <
                                    PanelFirmwareVersionTypes.OverlayUlcAlarm && ValmemexSession.Connected) {
                                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                                }
                                else {
                                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                                }
                            }
                            else if (loggingEvent.LoggingEventType == LoggingEventTypes.InternalTamperAlarm) {
                                // Internal tamper alarms use the SS8 threshold, with the same
                                // offline rule.
                                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType <
                                    PanelFirmwareVersionTypes.SS8 && ValmemexSession.Connected) {
                                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                                }
                                else {
                                    propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                                }
                            }
                            else {
                                // Every other logging event type is disabled whenever this block
                                // runs.
                                propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                            }
                        }
                    }

                    #endregion
                }
                else if (propertyEnum.Property.Value.TargetInstance is ReportingEvents) {
                    #region Reporting Profile

                    // Applies the reporting column rules to this row first. When the row is the
                    // IsReported parent, every row in its deep enumerator is checked again as
                    // well, so the dependent columns follow the new IsReported value.
                    ProcessReportingEvents(propertyEnum);

                    if (propertyEnum.Property.Name == "IsReported") {
                        // process for clicking on a parent.
                        PropertyEnumerator pe = propertyEnum.GetDeepEnumerator();
                        for (PropertyEnumerator pt = pe.MoveFirst();
                            pt != null && pt.Property != null;
                            pt = pe.MoveNext()) {
                            ProcessReportingEvents(pt);
                        }
                    }

                    #endregion
                }

                #endregion

                else if (propertyEnum.Property.Value.TargetInstance is DeviceStatus &&
                         (propertyEnum.Property.Name == "PhysicalStateString")) {
                    // Only the PhysicalStateString row of a DeviceStatus triggers this branch. Its
                    // parent is used so the added rows appear as siblings of the physical state
                    // row.
                    DeviceStatus deviceStatus = propertyEnum.Property.Value.TargetInstance as DeviceStatus;
                    if (deviceStatus != null) {
                        if (propertyEnum.Parent != null) {

                            #region Append Device Status for System Keypads

                            // Appends the device status properties since this page 
                            // has a custom page loader.

                            if (deviceStatus.DeviceSiid.Contains("SystemKeypad")) {
                                // Both tests check the same SystemKeypad condition, so a system
                                // keypad gets three rows in order: Deactivated, HardwareVersion
                                // and KeypadType. Any other device gets none. Labels come from the
                                // localized DisplayName keys.
                                propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum.Parent, 0,
                                    GlobalizedResourceManager.GetString(
                                        "DeviceStatusBase.DeactivatedString.DisplayName"),
                                    deviceStatus, "DeactivatedString", "");
                            }
                            if (deviceStatus.DeviceSiid.Contains("SystemKeypad")) {
                                propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum.Parent, 0,
                                    GlobalizedResourceManager.GetString(
                                        "DeviceStatusBase.HardwareVersion.DisplayName"),
                                    deviceStatus, "HardwareVersion", "");
                                propertyEnum.Property.ParentGrid.AppendProperty(propertyEnum.Parent, 0,
                                    GlobalizedResourceManager.GetString(
                                        "DeviceStatusBase.KeypadTypeString.DisplayName"),
                                    deviceStatus, "KeypadTypeString", "");
                            }

                            #endregion
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables one reporting column according to its ReportingEvents owner. It
        /// returns quietly on a missing enumerator, Property or Value. The exact type comparison
        /// with == typeof matches ReportingEvents itself, not subclasses. Each column is identified
        /// by Value.Name, and any other column name is left unchanged.
        /// </summary>
        internal static void ProcessReportingEvents(PropertyEnumerator propertyEnum) {
            if (propertyEnum == null || propertyEnum.Property == null || propertyEnum.Property.Value == null) {
                return;
            }
            // A connected panel with firmware below OverlayUlcAlarm returns early for external
            // fire alarms. Those rows keep whatever enabled state they already had.
            if (Reflection.GetType(propertyEnum.Property.Value.TargetInstance) == typeof(ReportingEvents)) {
                ReportingEvents reportingEvent = propertyEnum.Property.Value.TargetInstance as ReportingEvents;

                // Handling for X05/X11/X-series panels does not support reporting profile for older firmware.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType <
                    PanelFirmwareVersionTypes.OverlayUlcAlarm && ValmemexSession.Connected &&
                    reportingEvent.LoggingEventType == LoggingEventTypes.ExternalFireAlarm) {
                    return;
                }
                // InstallerReport is editable only while the event is reported.
                if (propertyEnum.Property.Value.Name == "InstallerReport") {
                    if (reportingEvent.IsReported == false) {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                    else {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                    }
                }

                // Duress, Holdup, PanelSummaryArmed and Amok always have their transmission delay
                // disabled, whatever IsReported is. For other types the delay follows IsReported.
                if (propertyEnum.Property.Value.Name == "TransmissionDelayDisplay") {
                    // If duress and hold up is checked for isReporting making  isReporting don't cares
                    // as per 4.09.031 requirement changes
                    if (reportingEvent.LoggingEventType == LoggingEventTypes.DuressAlarm ||
                        reportingEvent.LoggingEventType == LoggingEventTypes.HoldupAlarm ||
                        reportingEvent.LoggingEventType == LoggingEventTypes.PanelSummaryArmed ||
                        reportingEvent.LoggingEventType == LoggingEventTypes.AmokAlarm) {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                    else if (reportingEvent.IsReported == false) {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                    else {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                    }
                }

                // The reporting-result trigger column also follows IsReported: disabled when it is
                // false, enabled otherwise.
                if (propertyEnum.Property.Value.Name == "DetectReportedTriggerActionString") {
                    if (reportingEvent.IsReported == false) {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, false);
                    }
                    else {
                        propertyEnum.Property.ParentGrid.EnableProperty(propertyEnum, true);
                    }
                }
            }
        }

        /// <summary>
        /// Hides rows the current browsable level may not see, then moves first-level rows into
        /// subcategory rows. Rows without a Value are skipped. This method only ever hides a row
        /// and never shows one again. ProcessPropertyCreated calls it for every new row, and the UI
        /// can call it directly after a change.
        /// </summary>
        [PublicAPI]
        public static void ProcessPropertyChanged(PropertyEnumerator propertyEnum,
            BrowsableLevelTypes browsableLevel) {
            if (propertyEnum.Property.Value != null) {
                Attribute baseAttribute = null;

                // Rows that are already hidden skip the level check. `visible` stays false for
                // them, so they are also never moved into a subcategory below.
                bool visible = propertyEnum.Property.Visible;
                if (visible) {
                    baseAttribute =
                        propertyEnum.Property.Value.GetAttribute(typeof(BrowsableLevelAttribute));
                    if (baseAttribute != null) {
                        BrowsableLevelTypes attrLevel = ((BrowsableLevelAttribute)baseAttribute).Level;
                        // Compares the enum's integer values, so the order of BrowsableLevelTypes
                        // defines the hierarchy. A row marked with a level whose value is above
                        // the current level becomes hidden.
                        visible = (int)attrLevel <= (int)browsableLevel;

                        // Engineering-level rows are drawn in italics so they stand out. Children
                        // without their own attribute inherit that italic style below.
                        if (attrLevel == BrowsableLevelTypes.Engineering) {

                            // Put mark that this property is a ENGINEERING property
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font,
                                FontStyle.Italic);
                        }
                    }
                    else if (propertyEnum.HasParent && propertyEnum.Parent.Property.Value != null) {
                        // Test to allow event parameters to be hidden when auto are hidden.
                        visible = propertyEnum.Parent.Property.Visible;
                        // A child without a BrowsableLevelAttribute takes its parent's visibility
                        // and italic style. This lets nested rows, such as event parameters, hide
                        // together with their parent.
                        if (propertyEnum.Parent.Property.Font.Italic == true) {
                            propertyEnum.Property.Font = new Font(propertyEnum.Property.Font,
                                FontStyle.Italic);
                        }
                    }

                    // Only hides. A row that passes the level check is not shown again here if it
                    // was hidden elsewhere.
                    if (!visible) {
                        propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);
                    }
                }

                PropertyEnumerator parentPropertyEnumerator = null;
                if (propertyEnum.HasParent) {
                    parentPropertyEnumerator = propertyEnum.Parent;
                }

                #region SmartPropertyGrid Custom Sub Category Handling

                // Handling for subcategories

                string category = @"Misc";
                // Rows without a CategoryAttribute count as category "Misc", which is compared
                // with the parent's display name below.
                baseAttribute = propertyEnum.Property.Value.GetAttribute(typeof(CategoryAttribute));
                if (baseAttribute != null) {
                    category = ((CategoryAttribute)baseAttribute).Category;
                }

                // Test if we are on the first-level of items
                if (parentPropertyEnumerator != null && propertyEnum.Property.Value != null &&
                    category == parentPropertyEnumerator.Property.DisplayName &&
                    !parentPropertyEnumerator.HasParent) {
                    // Runs only for a row directly under a root category row whose display name
                    // equals the row's category. The category row is shown only if at least one of
                    // its children is visible at this moment, so the result depends on which
                    // siblings have already been processed.
                    bool visibleProperties = false;
                    // Test if at least one item is visible. Thus subcategory is visible. Right?
                    PropertyEnumerator parentPropertyEnumerator2 = parentPropertyEnumerator.Children;
                    if (parentPropertyEnumerator2.Count > 0) {
                        for (parentPropertyEnumerator2 = parentPropertyEnumerator2.MoveFirst();
                            parentPropertyEnumerator2 != null && parentPropertyEnumerator2.Property != null;
                            parentPropertyEnumerator2 = parentPropertyEnumerator2.MoveNext()) {
                            if (parentPropertyEnumerator2.Property.Visible) {
                                visibleProperties = true;
                                break;
                            }
                        }
                    }

                    // Test here if category main-tag should be visibile or not
                    propertyEnum.Property.ParentGrid.ShowProperty(parentPropertyEnumerator, visibleProperties);
                    // A row is moved only when it is visible and its category row has a visible
                    // child. Hidden rows stay where they are.
                    if (visibleProperties & visible) {
                        baseAttribute = propertyEnum.Property.Value.GetAttribute(typeof(SubCategoryAttribute));
                        if (baseAttribute != null) {
                            SubCategoryAttribute subCategoryAttr = baseAttribute as SubCategoryAttribute;
                            // A row whose subcategory has the same name as its parent is not
                            // moved.
                            if (parentPropertyEnumerator.Property == null ||
                                !parentPropertyEnumerator.HasParent ||
                                subCategoryAttr.SubCategory != parentPropertyEnumerator.Property.DisplayName) {
                                // Check if sub-category already exists
                                PropertyEnumerator subCategoryPropertyEnumerator = null;
                                // Searches the category's children for an existing subcategory
                                // row. Such a row has the subcategory's display name and a null
                                // Value, so a real property row with the same name is not reused.
                                parentPropertyEnumerator2 = parentPropertyEnumerator.Children;
                                if (parentPropertyEnumerator2.Count > 0) {
                                    for (parentPropertyEnumerator2 = parentPropertyEnumerator2.MoveFirst();
                                        parentPropertyEnumerator2 != null &&
                                        parentPropertyEnumerator2.Property != null;
                                        parentPropertyEnumerator2 = parentPropertyEnumerator2.MoveNext()) {
                                        if (parentPropertyEnumerator2.Property.DisplayName ==
                                            subCategoryAttr.SubCategory &&
                                            parentPropertyEnumerator2.Property.Value == null) {
                                            subCategoryPropertyEnumerator = parentPropertyEnumerator2;
                                            break;
                                        }
                                    }
                                }

                                // The subcategory row is created the first time a row needs it.
                                // Later rows with the same subcategory reuse it.
                                if (subCategoryPropertyEnumerator == null) {
                                    subCategoryPropertyEnumerator =
                                        propertyEnum.Property.ParentGrid.AppendSubCategory(
                                            parentPropertyEnumerator, 0,
                                            subCategoryAttr.SubCategory);
                                }

                                // Appends a copy of the row under the subcategory, using the same
                                // Id, display name, target, property name and comment. The
                                // original is then hidden, so the grid holds both a hidden
                                // original and a visible copy.
                                propertyEnum.Property.ParentGrid.AppendProperty(subCategoryPropertyEnumerator,
                                    propertyEnum
                                        .Property.Id, propertyEnum.Property.Value.DisplayName,
                                    propertyEnum.Property.Value
                                        .TargetInstance,
                                    propertyEnum.Property.Value.Name,
                                    propertyEnum.Property.Comment);
                                propertyEnum.Property.ParentGrid.ShowProperty(propertyEnum, false);

                                // The subcategory whose localized name matches
                                // "PointDevice.InternalProgram1String.SubCategory" is collapsed
                                // each time a row is added to it.
                                if (subCategoryAttr != null &&
                                    subCategoryAttr.SubCategory ==
                                    GlobalizedResourceManager.GetString(
                                        "PointDevice.InternalProgram1String.SubCategory") &&
                                    subCategoryPropertyEnumerator != null) {
                                    subCategoryPropertyEnumerator.Property.ParentGrid
                                        .ExpandAllProperties(subCategoryPropertyEnumerator, false);
                                }
                            }
                        }
                    }
                }

                #endregion
            }
        }

        #region sPropertyNameArray

        /// <summary>
        /// Property names that the KeySwitchDevice branch treats as summary fields, alongside
        /// "Instance", when trimming nested rows.
        /// </summary>
        private static string[] sPropertyNameArray = new[]
        {"Name", "NameSentToPanel", "Area", "ControlCenterDisplayName", "DeviceTypeName", "SupportsDelayedTransmissionString", "WalkTestCategoryString", "ParentName"};

        /// <summary>
        /// Static fields are initialized in textual order, so this list needs the array declared
        /// above it. If the two were swapped, the list would be built from null and the type
        /// initializer would throw.
        /// </summary>
        private static List<string> sPName = new List<string>(sPropertyNameArray);

        #endregion

        #endregion
    }
}
