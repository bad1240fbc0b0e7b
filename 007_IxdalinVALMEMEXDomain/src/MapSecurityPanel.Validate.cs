/*
 * Checks a panel's configuration and returns what it finds as a new list of ValidationError
 * entries, each tagged with an owner object, a property name, an error code, a severity level and
 * a category. The single Validate method runs a fixed series of independent checks from top to
 * bottom, and each check appends to one local list; no check reads what an earlier check added.
 * Many checks read shared state from ValmemexSession: whether a panel is connected, the current
 * panel's firmware version type, its event reporting mode, its settings set and its IP
 * communicator. When no panel is connected, checks guarded by "at least this firmware or not
 * connected" run, while checks guarded by "older firmware and connected" are skipped, so offline
 * editing is held to the newer rules. Only a few checks consult the caller's existingErrors list
 * to avoid raising a duplicate; the rest add their entry unconditionally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        /// <summary>
        /// This method validates the current object and checks it for incorrect values.
        /// </summary>
        /// <returns>List of validation errors.
        /// </returns>
        public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // Logging is guarded by IsInfoEnabled, so the log4net message is only written when the
            // logger is active at Info level; the same guard closes the method.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Beginning Panel Validation");
            }

            // Collects only the errors found in this call. existingErrors is read for duplicate
            // checks but never added to, so the caller must merge the returned list with its own.
            List<ValidationError> validationErrors = new List<ValidationError>();
            // Reused by every check that builds a localized message. Each branch assigns it before
            // reading it, so text left over from an earlier check is never shown by a later one.
            string strErrorMessage;
            // Shared by the deduplicated checks. Each of them builds its candidate here, then
            // passes a lambda to existingErrors.Exists that compares property name, error code and
            // category. Exists runs at once, so the lambda always sees the error that was just
            // built. Owner object and level are not compared.
            ValidationError newError;

            // Check if the Serial Number is correct coding.
            if (!IsValid("SerialNumber"))
            {
                // IsValid takes the property name as a string, so renaming SerialNumber also needs
                // this literal changed. This overload takes no message text, unlike the later ones
                // that pass a formatted string. existingErrors is dereferenced on the next step,
                // so a null list throws as soon as this branch is reached.
                newError = new ValidationError(this,
                    "SerialNumber",
                    ValidationErrorCodeTypes.InvalidSerialNumber,
                    ValidationErrorLevelTypes.Error,
                    ValidationCategoryTypes.Panel);

                //Check to see if the current error to be added already exists in the list of panel errors.
                //If it does, do not add it to the list, as it is a duplicate error.
                if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                {
                    // A matching entry already in existingErrors suppresses this one, even if its
                    // owner or level differs. Example: an earlier run that reported
                    // InvalidSerialNumber in the Panel category stops a second copy.
                    validationErrors.Add(newError);
                }
            }

            //If this panel has connected keypads, then ensure there is an assigned Installer Control Center.
            if (GetConnectedControlCenterList().Count > 0)
            {
                // Only reached when at least one control center is connected. With none, the else
                // branch raises the no-keypads warning instead, so one of these two checks runs on
                // every call and never both.
                if (this.InstallerControlCenter == null)
                {
                    // Attached to the InstallerControlCenter property at Error level and
                    // deduplicated like the serial number error.
                    newError = new ValidationError(this,
                                                   "InstallerControlCenter",
                                                   ValidationErrorCodeTypes.MissingInstallerKeypad,
                                                   ValidationErrorLevelTypes.Error,
                                                   ValidationCategoryTypes.Panel);

                    //Check to see if the current error to be added already exists in the list of panel errors.
                    //If it does, do not add it to the list, as it is a duplicate error.
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        validationErrors.Add(newError);
                    }
                }
            }
            else
            {
                // Zero connected control centers gives a Warning rather than an Error, and
                // validation carries on with the remaining rules. This overload is given no
                // property name.
                newError = new ValidationError(this,
                                               ValidationErrorCodeTypes.PanelHasNoKeypads,
                                               ValidationErrorLevelTypes.Warning,
                                               ValidationCategoryTypes.Panel);
                //Check to see if the current error to be added already exists in the list of panel errors.
                //If it does, do not add it to the list, as it is a duplicate error.
                if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                {
                    // Deduplicated with the same property name, code and category test as the
                    // checks above.
                    validationErrors.Add(newError);
                }
            }

            // The test is strictly greater than, so 1500 connected points and programmable outputs
            // pass and 1501 raise the warning. This warning is not checked against existingErrors,
            // so every run that exceeds the limit reports it again.
            if (ConnectedPointAndProgrammableOutputCount > 1500)
            {
                // Attached to this panel with no property name, at Warning level only; the count
                // does not block anything here.
                validationErrors.Add(new ValidationError(this,
                                                         ValidationErrorCodeTypes.RecommendedIOCountExceeded,
                                                         ValidationErrorLevelTypes.Warning,
                                                         ValidationCategoryTypes.Panel));
            }

            // Both limits below apply only while connected and only when the session's current
            // panel reports the Map5001 type. Offline, neither count is checked. The type comes
            // from the session's current panel, while the counts come from this object.
            if (ValmemexSession.Connected && ValmemexSession.CurrentPanel.MapPanelType == MapPanelTypes.Map5001)
            {
                // One ZalnoNex device is allowed; a second one raises an Error.
                if (ConnectedZalnoNexCount > 1)
                {
                    // Error level, so unlike the general point and output limit this one is
                    // reported as a hard problem. Not deduplicated.
                    validationErrors.Add(new ValidationError(this,
                                                 ValidationErrorCodeTypes.RecommendedLSNGWCountExceeded,
                                                 ValidationErrorLevelTypes.Error,
                                                 ValidationCategoryTypes.Panel));
                }

                // Up to two control centers pass; a third one raises an Error.
                if (ConnectedControlCenterCount > 2)
                {
                    // Attached to this panel without a property name and not deduplicated against
                    // existingErrors.
                    validationErrors.Add(new ValidationError(this,
                                                 ValidationErrorCodeTypes.RecommendedControlCenterCountExceeded,
                                                 ValidationErrorLevelTypes.Error,
                                                 ValidationCategoryTypes.Panel));
                }
            }

            // Check that CALDELIO gateways with different firmware version types are not used in the same panel.
            if (ValmemexSession.Connected && GetConnectedZalnoNexList().Count > 0)
            {
                // Holds the first firmware version type other than None seen in the loop; None
                // also serves as the marker for nothing seen yet.
                LSNGWFirmwareVersionTypes initialValue = LSNGWFirmwareVersionTypes.None;
                // Becomes true only when a gateway reports a type other than None that differs
                // from initialValue; it alone decides whether the warning below is added.
                bool isFirmwareVersionTypeInSameBranch = false;
                // Example: gateways report None, A, A, B. None is skipped, the first A is stored,
                // the second A matches, and B differs, so the flag is set and the loop stops. If
                // every gateway reports None, or all report the same type, the flag stays false
                // and no warning is raised.
                foreach (ZalnoNexDevice ZalnoNex in GetConnectedZalnoNexList())
                {
                    // Gateways without a known firmware version type are ignored, so they can
                    // neither set the reference value nor trigger the warning.
                    if (ZalnoNex.LSNGWFirmwareVersionType != LSNGWFirmwareVersionTypes.None)
                    {
                        if (initialValue == LSNGWFirmwareVersionTypes.None)
                        {
                            // The first known type becomes the reference that every later gateway
                            // is compared with.
                            initialValue = ZalnoNex.LSNGWFirmwareVersionType;
                            // Skips the comparison for the gateway that set the reference, since
                            // it would always match itself.
                            continue;
                        }
                        else
                        {
                            // Only a gateway with a different known type reaches this branch;
                            // equal types just continue the loop.
                            if (initialValue != ZalnoNex.LSNGWFirmwareVersionType)
                            {
                                isFirmwareVersionTypeInSameBranch = true;
                                // One mismatch is enough for the single warning, so the rest of
                                // the list is not examined.
                                break;
                            }
                        }
                    }

                }
                if (isFirmwareVersionTypeInSameBranch)
                {
                    // Only one warning is added however many different types are present, and it
                    // is not deduplicated against existingErrors.
                    validationErrors.Add(new ValidationError(this,
                                                ValidationErrorCodeTypes.MultipleLSNGWFirmwareVersions,
                                                ValidationErrorLevelTypes.Warning,
                                                ValidationCategoryTypes.Panel));
                }
            }

            // IsValid receives the property name as a string. The message is built from the code's
            // template and the localized display name from GlobalizedResourceManager.
            if (!this.IsValid("HeartbeatPanelTimeoutSeconds"))
            {
                // ValidationErrorCodeOptions.ConvertToString supplies the template for the code
                // and string.Format fills its placeholder with the display name; most checks below
                // build their message the same way.
                strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.HeartbeatPanelTimeoutRangeWithOldPanelWarning),
                                               GlobalizedResourceManager.GetString("MapSecurityPanel.HeartbeatPanelTimeoutSeconds.DisplayName"));
                // The property name string must match the one passed to IsValid so the error
                // points at the field that failed.
                validationErrors.Add(new ValidationError(this, "HeartbeatPanelTimeoutSeconds", strErrorMessage,
                                                    ValidationErrorCodeTypes.HeartbeatPanelTimeoutRangeWithOldPanelWarning,
                                                    ValidationErrorLevelTypes.Warning,
                                                    ValidationCategoryTypes.Panel));
            }

            // Same check and error code as the heartbeat timeout above but for the PPP variant.
            // Each property gets its own entry, so both can be reported in one run.
            if (!this.IsValid("PPPHeartbeatPanelTimeoutSeconds"))
            {
                // The PPP display name replaces the plain heartbeat name, so the shared template
                // names the right field.
                strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.HeartbeatPanelTimeoutRangeWithOldPanelWarning),
                                               GlobalizedResourceManager.GetString("MapSecurityPanel.PPPHeartbeatPanelTimeoutSeconds.DisplayName"));
                validationErrors.Add(new ValidationError(this, "PPPHeartbeatPanelTimeoutSeconds", strErrorMessage,
                                                    ValidationErrorCodeTypes.HeartbeatPanelTimeoutRangeWithOldPanelWarning,
                                                    ValidationErrorLevelTypes.Warning,
                                                    ValidationCategoryTypes.Panel));
            }

            //VdS specific diagnosis messages
            if ( ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
            {
                // Runs only when the session's current panel asks for VdS validation and uses the
                // VdS settings set. Every rule in this block goes through IsValidVDS by property
                // name, is reported at Info level in the VdS category, and none is deduplicated.
                strErrorMessage = string.Empty;

                // Each rule follows the same shape: test the property by name, format the code's
                // template with its display name, and attach the entry to this panel under that
                // property name.
                if (!this.IsValidVDS("AllowConnectionIfArmed"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelAllowConnectionIfArmed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowConnectionIfArmed.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "AllowConnectionIfArmed", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelAllowConnectionIfArmed,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("ArmIfUnableToBypass"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelArmIfUnableToBypass),
                         GlobalizedResourceManager.GetString("MapSecurityPanel.ArmIfUnableToBypass.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "ArmIfUnableToBypass", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelArmIfUnableToBypass,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                // The property name string is used three times in each rule: for IsValidVDS, for
                // the resource key and for the error's property name, and all three must change
                // together.
                if (!this.IsValidVDS("DeviceBypassCount"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelDeviceBypassCount),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.DeviceBypassCount.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "DeviceBypassCount", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelDeviceBypassCount,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("MaximumTimesADeviceMayBeBypassed"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelMaximumTimesADeviceMayBeBypassed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.MaximumTimesADeviceMayBeBypassed.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "MaximumTimesADeviceMayBeBypassed", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelMaximumTimesADeviceMayBeBypassed,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("SilenceAlarmTroubleOnTouch"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelSilenceAlarmTroubleOnTouch),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.SilenceAlarmTroubleOnTouch.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "SilenceAlarmTroubleOnTouch", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelSilenceAlarmTroubleOnTouch,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("ClearEventsInArmedState"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelClearEventsInArmedState),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.ClearEventsInArmedState.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "ClearEventsInArmedState", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelClearEventsInArmedState,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("InterfaceSupervisoryConsiderReadyToARM"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelInterfaceSupervisoryConsiderReadyToARM),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.InterfaceSupervisoryConsiderReadyToARM.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "InterfaceSupervisoryConsiderReadyToARM", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelInterfaceSupervisoryConsiderReadyToARM,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("InterfaceSupervisoryLatchable"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelInterfaceSupervisoryLatchable),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.InterfaceSupervisoryLatchable.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "InterfaceSupervisoryLatchable", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelInterfaceSupervisoryLatchable,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("AuthConnection"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelAuthConnection),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AuthConnection.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "AuthConnection", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelAuthConnection,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                // The && short-circuits, so IsValidVDS is not called for this rule unless
                // m_BISProgramming is true. The message combines two display names, and the error
                // is attached to BlockCommandsFromBIS rather than to the name passed to
                // IsValidVDS.
                if (m_BISProgramming && !this.IsValidVDS("BISProgrammingWithBlockCommandsFromBISValidation"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSBISProgrammingWithBlockCommandsFromBISValidation),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.BlockCommandsFromBIS.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.BISProgramming.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "BlockCommandsFromBIS", strErrorMessage,
                        ValidationErrorCodeTypes.VdSBISProgrammingWithBlockCommandsFromBISValidation,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                // The display name is passed twice so the template can fill two placeholders;
                // string.Format ignores any argument a template does not use.
                if (!this.IsValidVDS("AllowBypassUnbypassEvenIfAreaArmed"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowBypassUnbypassEvenIfAreaArmed.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowBypassUnbypassEvenIfAreaArmed.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "AllowBypassUnbypassEvenIfAreaArmed", strErrorMessage,
                        ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("EnableOII"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.EnableOII.DisplayName"),
                       GlobalizedResourceManager.GetString("MapSecurityPanel.EnableOII.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "EnableOII", strErrorMessage,
                        ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }

                if (!this.IsValidVDS("AllowSendingUserDBEvenIfArmed"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowSendingUserDBEvenIfArmed.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowSendingUserDBEvenIfArmed.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "AllowSendingUserDBEvenIfArmed", strErrorMessage,
                        ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed,
                        ValidationErrorLevelTypes.Info,
                        ValidationCategoryTypes.VdS));
                }
            }

            //EN Grade3 specific diagnosis message
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
            {
                // Runs for the En50131Grade3 settings set under the same VdSPanelValidate flag as
                // the VdS block. DefaultSettingsSet holds one value, so at most one of the two
                // blocks runs. Rules here go through IsValidENGrade3 and are reported at the
                // En50131Grade3 level and category, several of them reusing VdS error codes and
                // templates.
                strErrorMessage = string.Empty;

                if (!this.IsValidENGrade3("ArmIfUnableToBypass"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelArmIfUnableToBypass),
                         GlobalizedResourceManager.GetString("MapSecurityPanel.ArmIfUnableToBypass.DisplayName"));
                    // Same code, template and property name as the VdS rule for this property;
                    // only the level and category tell the two apart.
                    validationErrors.Add(new ValidationError(this, "ArmIfUnableToBypass", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelArmIfUnableToBypass,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                if (!this.IsValidENGrade3("AuthConnection"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelAuthConnection),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AuthConnection.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "AuthConnection", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelAuthConnection,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                // As in the VdS block, the BIS rule is evaluated only when m_BISProgramming is
                // true and is attached to BlockCommandsFromBIS.
                if (m_BISProgramming && !this.IsValidENGrade3("BISProgrammingWithBlockCommandsFromBISValidation"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSBISProgrammingWithBlockCommandsFromBISValidation),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.BlockCommandsFromBIS.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.BISProgramming.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "BlockCommandsFromBIS", strErrorMessage,
                        ValidationErrorCodeTypes.VdSBISProgrammingWithBlockCommandsFromBISValidation,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                // This rule and the two after it appear only in the EN Grade3 set, each with its
                // own EnGrade3 code.
                if (!this.IsValidENGrade3("AllowDialInConnection"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3AllowDialInConnection),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowDialInConnection.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "AllowDialInConnection", strErrorMessage,
                        ValidationErrorCodeTypes.EnGrade3AllowDialInConnection,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                if (!this.IsValidENGrade3("ChangeArmingAtExitDelay"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3ChangeArmingAtExitDelay),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.ChangeArmingAtExitDelay.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "ChangeArmingAtExitDelay", strErrorMessage,
                        ValidationErrorCodeTypes.EnGrade3ChangeArmingAtExitDelay,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                if (!this.IsValidENGrade3("SWUpdateWithManufacturerUserActive"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3SWUpdateWithManufacturerUserActive),
                    GlobalizedResourceManager.GetString("MapSecurityPanel.SWUpdateWithManufacturerUserActive.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "SWUpdateWithManufacturerUserActive", strErrorMessage,
                        ValidationErrorCodeTypes.EnGrade3SWUpdateWithManufacturerUserActive,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                if (!this.IsValidENGrade3("AllowConnectionIfArmed"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPanelAllowConnectionIfArmed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowConnectionIfArmed.DisplayName"));
                    // Shares its code with the VdS connection-if-armed rule; consumers must read
                    // the category to know which settings set raised it.
                    validationErrors.Add(new ValidationError(this, "AllowConnectionIfArmed", strErrorMessage,
                        ValidationErrorCodeTypes.VdSPanelAllowConnectionIfArmed,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                if (!this.IsValidENGrade3("AllowBypassUnbypassEvenIfAreaArmed"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowBypassUnbypassEvenIfAreaArmed.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowBypassUnbypassEvenIfAreaArmed.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "AllowBypassUnbypassEvenIfAreaArmed", strErrorMessage,
                        ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                if (!this.IsValidENGrade3("EnableOII"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.EnableOII.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.EnableOII.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "EnableOII", strErrorMessage,
                        ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }

                if (!this.IsValidENGrade3("AllowSendingUserDBEvenIfArmed"))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowSendingUserDBEvenIfArmed.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowSendingUserDBEvenIfArmed.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "AllowSendingUserDBEvenIfArmed", strErrorMessage,
                        ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed,
                        ValidationErrorLevelTypes.En50131Grade3,
                        ValidationCategoryTypes.EN50131Grade3));
                }
            }

	        //Panels with older firmware support only a limited set of time zones
	        if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7_9  && ValmemexSession.Connected)
	        {
				// Only two time zones are accepted on these older panels; any other TimeZone value
				// is an Error. The guard needs a connection, so offline editing never raises it.
				if (TimeZone != TimeZoneTypes.Europe_Berlin && TimeZone != TimeZoneTypes.US_Eastern)
		        {
			        // The template is filled with the enum value itself, formatted by
			        // string.Format, not with a localized display name.
			        string strValidationErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(
				        ValidationErrorCodeTypes.SupportedInMapCyrillicRelease), TimeZone);

			        validationErrors.Add(new ValidationError(this, "TimeZoneString", strValidationErrorMessage,
				        ValidationErrorCodeTypes.SupportedInMapCyrillicRelease,
				        ValidationErrorLevelTypes.Error,
				        ValidationCategoryTypes.Panel));
                }
	        }

	        // The event reporting module checks apply from MAP1_4_1_5 on, or whenever no panel is
	        // connected. The comparison uses the enum's underlying values, so
	        // PanelFirmwareVersionTypes members must keep ascending order by release.
	        if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_1_5 || !ValmemexSession.Connected)
			{
				// With AT2000 reporting, every connected DE module needs a device on its
				// communicator port. If there are no DE modules at all, the panel itself gets one
				// error instead.
				if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT2000)
				{
					if (ValmemexSession.CurrentPanel.GetConnectedDEModuleList().Count > 0)
					{
						// One error per module lacking a communicator. Example: three modules of
						// which one has no connected port give exactly one error.
						foreach (DEModuleDevice connectedDEModuleDevice in ValmemexSession.CurrentPanel.GetConnectedDEModuleList())
						{
							if (connectedDEModuleDevice.CommunicatorPort.ConnectedDevice == null)
							{
								string strMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.CommunicatorMustConfigureWhenEventReportingIsAT2000), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.AT2000"));
								// The error is attached to the module, not the panel, and its
								// property name is the localized communicator port name, so it
								// changes with the user's language.
								validationErrors.Add(new ValidationError(connectedDEModuleDevice, GlobalizedResourceManager.GetString("DEModuleCommunicatorPortName"), strMessage,
									ValidationErrorCodeTypes.CommunicatorMustConfigureWhenEventReportingIsAT2000,
									ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
							}
						}
					}
					else
					{
						// The message names the event reporting setting and the AT2000 option, so
						// the user sees which choice needs a DE module.
						string strMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.DEModuleMustConfigureWhenEventReportingIsAT2000), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.AT2000"));
						// The owner is the session's current panel, not this object, with the
						// property name AllowPanelEventReportingString.
						validationErrors.Add(new ValidationError(ValmemexSession.CurrentPanel, "AllowPanelEventReportingString", strMessage,
																ValidationErrorCodeTypes.DEModuleMustConfigureWhenEventReportingIsAT2000,
																ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
					}
				}

				// With reporting set to None the rule is reversed: any module that has a
				// communicator connected raises an error. With no modules the loop does nothing
				// and nothing is reported.
				if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.None)
				{
					foreach (DEModuleDevice connectedDEModuleDevice in ValmemexSession.CurrentPanel.GetConnectedDEModuleList())
					{
						if (connectedDEModuleDevice.CommunicatorPort.ConnectedDevice != null)
						{
							// The None display name fills the shared template so the message names
							// the mode that forbids the communicator.
							string strMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.CommunicatorNotSupportedWhenEventReportingIsNotAT2000), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.None"));
							validationErrors.Add(new ValidationError(connectedDEModuleDevice, GlobalizedResourceManager.GetString("DEModuleCommunicatorPortName"), strMessage,
									ValidationErrorCodeTypes.CommunicatorNotSupportedWhenEventReportingIsNotAT2000,
									ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
					}
				}
			}

            // These IP reporting checks run when the current panel reports IPC enabled, or
            // offline. Connected with IPC disabled is handled by a separate check further down.
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected)
            {
                // IP reporting brings three rules: wireless modem receivers need a DE module, DE
                // modules must not carry a communicator, and at least one IP receiver must exist.
                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP)
                {
                    // A receiver on a wireless modem path with no DE module connected yields a
                    // Warning, not an Error.
                    if (ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count > 0 &&
                        ValmemexSession.CurrentPanel.GetConnectedDEModuleList().Count == 0)
                    {
                        string strMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.DEModuleMustConfigureForWirelessPathIPReceiver),
                                                            GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), 
                                                            GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.WirelessModemSerial"));
                        // Attached to the session's current panel under the reporting setting's
                        // property name, and not deduplicated.
                        validationErrors.Add(new ValidationError(ValmemexSession.CurrentPanel, "AllowPanelEventReportingString", strMessage,
                                                                ValidationErrorCodeTypes.DEModuleMustConfigureForWirelessPathIPReceiver,
                                                                ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
                    }

                    //A communicator assigned to a DE module is not supported when reporting via IP
                    foreach (DEModuleDevice connectedDEModuleDevice in ValmemexSession.CurrentPanel.GetConnectedDEModuleList())
                    {
                        // Any DE module with a communicator is reported, reusing the
                        // communicator-not-supported code with the IP option name in the message.
                        if (connectedDEModuleDevice.CommunicatorPort.ConnectedDevice != null)
                        {
                            string strMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.CommunicatorNotSupportedWhenEventReportingIsNotAT2000), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                            validationErrors.Add(new ValidationError(connectedDEModuleDevice, GlobalizedResourceManager.GetString("DEModuleCommunicatorPortName"), strMessage,
                                    ValidationErrorCodeTypes.CommunicatorNotSupportedWhenEventReportingIsNotAT2000,
                                    ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }


                    // An empty IPReceiverListPP under IP reporting is an Error attached to the
                    // IPCommunicator object.
                    if (IPCommunicator.IPReceiverListPP.Count == 0)
                    {
                        strErrorMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPReceiverMustConfigureWhenEventReportingIsIP), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                        // The property name is the localized section name, so the duplicate test
                        // below compares against that localized string.
                        newError = new ValidationError(IPCommunicator, GlobalizedResourceManager.GetString("IPReceiversReportingSectionName"), strErrorMessage,
                                                          ValidationErrorCodeTypes.IPReceiverMustConfigureWhenEventReportingIsIP,
                                                          ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);

                        //Check to see if the current error to be added already exists in the list of panel errors.
                        //If it does, do not add it to the list, as it is a duplicate error.
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            validationErrors.Add(newError);
                        }
                    }
                }

                // Reads this panel's AllowPanelEventReporting, while the branch above reads the
                // session's current panel. Any of the three non-IP modes gives a Warning that the
                // IP configuration is not sent; this warning is not deduplicated.
                if (AllowPanelEventReporting == PanelEventReporting.AT2000 || AllowPanelEventReporting == PanelEventReporting.None || AllowPanelEventReporting == PanelEventReporting.AT3000)
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPConfigNotSentWhenEventReportingIsNotIP),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                    validationErrors.Add(new ValidationError(this, "AllowPanelEventReportingString", strErrorMessage,
                        ValidationErrorCodeTypes.IPConfigNotSentWhenEventReportingIsNotIP,
                        ValidationErrorLevelTypes.Warning,
                        ValidationCategoryTypes.Panel));

                    // Receivers still configured under a non-IP mode add a second Warning,
                    // deduplicated and attached to the session's current panel.
                    if (IPCommunicator.IPReceiverListPP.Count > 0)
                    {
                        strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPReceiverNotSupportedWhenEventReportingIsNotIP),
                            GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                        newError = new ValidationError(ValmemexSession.CurrentPanel, "AllowPanelEventReportingString", strErrorMessage,
                            ValidationErrorCodeTypes.IPReceiverNotSupportedWhenEventReportingIsNotIP,
                            ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel);

                        //Check to see if the current error to be added already exists in the list of panel errors.
                        //If it does, do not add it to the list, as it is a duplicate error.
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            validationErrors.Add(newError);
                        }
                    }
                }
            }

            // Connected, IPC disabled and IP reporting selected is an Error. Offline this never
            // fires, because the IPC block above runs instead.
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.No && ValmemexSession.Connected &&
              AllowPanelEventReporting == PanelEventReporting.IP)
            {
                 strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ReportingViaIPNotSupportedValidation),
                    GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                validationErrors.Add(new ValidationError(ValmemexSession.CurrentPanel, "AllowPanelEventReportingString", strErrorMessage,
                    ValidationErrorCodeTypes.ReportingViaIPNotSupportedValidation,
                    ValidationErrorLevelTypes.Error,
                    ValidationCategoryTypes.Panel));
            }

            // Counts the session's current panel's connected devices. More than 1500 is an Error,
            // so 1500 passes and 1501 fails, unlike the earlier point and output limit, which is
            // only a Warning.
            if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count > 1500)
            {
                strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.MaximumConnectedDeviceCountExceeded), GlobalizedResourceManager.GetString("MapSecurityPanel.ConnectedDeviceCount.DisplayName"));
                validationErrors.Add(new ValidationError(this, "ConnectedDeviceCount", strErrorMessage,
                                                         ValidationErrorCodeTypes.MaximumConnectedDeviceCountExceeded,
                                                         ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }

			// AT3000 module checks mirror the AT2000 ones and apply from MAP1_4_1_6 on, or
			// offline.
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_1_6 || !ValmemexSession.Connected)
			{
				if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT3000)
				{
					if (ValmemexSession.CurrentPanel.GetConnectedDEModuleList().Count > 0)
					{
						foreach (DEModuleDevice connectedDEModuleDevice in ValmemexSession.CurrentPanel.GetConnectedDEModuleList())
						{
							if (connectedDEModuleDevice.CommunicatorPort.ConnectedDevice == null)
							{
								// Reuses the AT2000 code; only the AT3000 option name in the
								// message shows which mode raised it.
								strErrorMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.CommunicatorMustConfigureWhenEventReportingIsAT2000), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.AT3000"));
								validationErrors.Add(new ValidationError(connectedDEModuleDevice, GlobalizedResourceManager.GetString("DEModuleCommunicatorPortName"), strErrorMessage,
									ValidationErrorCodeTypes.CommunicatorMustConfigureWhenEventReportingIsAT2000,
									ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
							}
						}
					}
					else
					{
						// No DE module at all under AT3000 gives one panel-level error, as in the
						// AT2000 case.
						strErrorMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.DEModuleMustConfigureWhenEventReportingIsAT2000), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.AT3000"));
						validationErrors.Add(new ValidationError(ValmemexSession.CurrentPanel, "AllowPanelEventReportingString", strErrorMessage,
																ValidationErrorCodeTypes.DEModuleMustConfigureWhenEventReportingIsAT2000,
																ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
					}
				}
			}

			// Connected panels older than MAP1_4_1_6 cannot use AT3000 at all, so they get this
			// Error instead of the module checks. For any connected firmware with AT3000 selected,
			// exactly one of the two applies.
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_1_6 && ValmemexSession.Connected && AllowPanelEventReporting == PanelEventReporting.AT3000)
			{
				strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ReportingViaAT3000NotSupportedValidation),
					GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.AT3000"));
				validationErrors.Add(new ValidationError(ValmemexSession.CurrentPanel, "AllowPanelEventReportingString", strErrorMessage,
					ValidationErrorCodeTypes.ReportingViaAT3000NotSupportedValidation,
					ValidationErrorLevelTypes.Error,
					ValidationCategoryTypes.Panel));
			}

			if (AllowDialInConnection)
			{

                // Find returns the first receiver whose transmission path is WirelessModemSerial,
                // or null when none matches. The lookup runs even when the mode test below fails.
                IPReceiver receiverDevice1 = IPCommunicator.IPReceiverListPP.Find(delegate(IPReceiver receiver1)
				{
					return (receiver1.IPCTransmissionPath == IPCTransmissionPathTypes.WirelessModemSerial);
				});
				// Dial-in together with IP or AT3000 reporting is an Error only if such a wireless
				// modem receiver exists. With AT2000 or None reporting nothing is raised here.
				if (AllowPanelEventReporting == PanelEventReporting.IP || AllowPanelEventReporting == PanelEventReporting.AT3000)
				{
				    
					if (receiverDevice1 != null)
					{
                        // Four display names fill the template: the dial-in setting, the reporting
                        // setting and both mode names.
                        strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.AllowDialUPConnectionValidation),
                            GlobalizedResourceManager.GetString("MapSecurityPanel.AllowDialInConnection.DisplayName"), GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"),
                                                    GlobalizedResourceManager.GetString("PanelEventReporting.IP"), GlobalizedResourceManager.GetString("PanelEventReporting.AT3000"));
                            validationErrors.Add(new ValidationError(ValmemexSession.CurrentPanel, "AllowDialInConnection", strErrorMessage,
							ValidationErrorCodeTypes.AllowDialUPConnectionValidation,
							ValidationErrorLevelTypes.Error,
							ValidationCategoryTypes.Panel));
					}
				}
			}

			// A lockout of zero minutes is flagged as a Warning on the session's current panel;
			// any non-zero value passes.
			if (LockoutMinutesForOII == 0)
			{
				strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.UserPasscodeLockoutTimeValidation),
					GlobalizedResourceManager.GetString("MapSecurityPanel.LockoutMinutesForOII.DisplayName"));
				validationErrors.Add(new ValidationError(ValmemexSession.CurrentPanel, "LockoutMinutesForOII", strErrorMessage,
					ValidationErrorCodeTypes.UserPasscodeLockoutTimeValidation,
					ValidationErrorLevelTypes.Warning,
					ValidationCategoryTypes.Panel));

			}

			// Applies only when the current panel's IP communicator uses the ENGrade3, AFNOR or
			// INCERT agency standard.
			if (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.ENGrade3 ||
				ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.AFNOR ||
				ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.INCERT)
			{
				// The enum name is appended to "AgencyStandardTypes." to form a resource key, so
				// renaming a member needs a matching resource entry.
				string selectedAgencyStandardType = ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType.ToString();

				// Raised only when BIS programming is on and the BIS passcode equals this exact
				// literal; any other value passes this rule.
				if (BISPasscode == "999999" && BISProgramming == true)
				{
					strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VALMEMEXPasscodeValidationForENComm),
						GlobalizedResourceManager.GetString("MapSecurityPanel.BISPasscode.DisplayName"),
						GlobalizedResourceManager.GetString("IPCommunicator.AgencyStandardTypeString.DisplayName"),
						GlobalizedResourceManager.GetString("AgencyStandardTypes." + selectedAgencyStandardType));
					validationErrors.Add(new ValidationError(this, "BISPasscode", strErrorMessage,
						ValidationErrorCodeTypes.VALMEMEXPasscodeValidationForENComm,
						ValidationErrorLevelTypes.Error,
						ValidationCategoryTypes.Panel));
				}
			}
			//Panel Specific Validation Changes  
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType > PanelFirmwareVersionTypes.MAP1_5_1 || !ValmemexSession.Connected)
			{
                // Applies to firmware strictly newer than MAP1_5_1, or offline, using the
                // CheckStrengthBISPasscode16 rule. With the MAP1_5_1 block and the
                // older-than-MAP1_5_1 block below, a connected panel meets exactly one BIS
                // passcode rule.
                if (!PasswordAdvisor.CheckStrengthBISPasscode16(BISPasscode))
                {
                    // The display name is passed twice so the template may use it in two
                    // placeholders.
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.BISPasscodeSpecificValidation), GlobalizedResourceManager.GetString("MapSecurityPanel.BISPasscode.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.BISPasscode.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "BISPasscode", strErrorMessage,
                        ValidationErrorCodeTypes.BISPasscodeSpecificValidation,
                        ValidationErrorLevelTypes.Error,
                        ValidationCategoryTypes.Panel));
                }
			}

			// Firmware MAP1_5_1 has its own BIS strength rule, and this specific VALMEMEX passcode is
			// rejected. Both checks apply only while connected.
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.MAP1_5_1 && ValmemexSession.Connected)
            {
                // MAP1_5_1 uses CheckStrengthBISPasscode instead of the 16 variant, reported under
                // its own error code.
                if (!PasswordAdvisor.CheckStrengthBISPasscode(BISPasscode))
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.BISPasscodeSpecificValidation151), GlobalizedResourceManager.GetString("MapSecurityPanel.BISPasscode.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "BISPasscode", strErrorMessage,
                        ValidationErrorCodeTypes.BISPasscodeSpecificValidation151,
                        ValidationErrorLevelTypes.Error,
                        ValidationCategoryTypes.Panel));
                }

                // Compared as an exact literal. The error code is the same one the general
                // strength check below uses for newer firmware.
                if (VALMEMEXPasscode == "9999999")
                {
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VALMEMEXPasscodeSpecificValidationGeneral), GlobalizedResourceManager.GetString("MapSecurityPanel.VALMEMEXPasscode.DisplayName"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.VALMEMEXPasscode.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "VALMEMEXPasscode", strErrorMessage,
                        ValidationErrorCodeTypes.VALMEMEXPasscodeSpecificValidationGeneral,
                        ValidationErrorLevelTypes.Error,
                        ValidationCategoryTypes.Panel));
                }

            }
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_1 && ValmemexSession.Connected)
			{
                // Firmware older than MAP1_5_1 needs a BIS passcode that int.TryParse accepts and
                // that is exactly six characters long.
                string strBISPasscode = this.BISPasscode;

                int val = 0;
                // Examples: "123456" passes; "12345" parses but has five characters and fails;
                // "abc123", null, or a value beyond the int range fails to parse and gets the same
                // error. A leading sign is accepted by TryParse and counted by the length test.
                if (int.TryParse(strBISPasscode, out val))
                {
                    if (strBISPasscode.Length != 6)
                    {
                        strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.BISPasscodeNumericValidation),
                                                     GlobalizedResourceManager.GetString("MapSecurityPanel.BISPasscode.DisplayName"));
                        validationErrors.Add(new ValidationError(this, "BISPasscode", strErrorMessage,
                                                                 ValidationErrorCodeTypes.BISPasscodeNumericValidation,
                                                                 ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }
                else
                {
                    // Same code and message as the wrong-length case, so the user gets one wording
                    // for either failure.
                    strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.BISPasscodeNumericValidation),
                                                     GlobalizedResourceManager.GetString("MapSecurityPanel.BISPasscode.DisplayName"));
                    validationErrors.Add(new ValidationError(this, "BISPasscode", strErrorMessage,
                                                             ValidationErrorCodeTypes.BISPasscodeNumericValidation,
                                                             ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
			}

			// Network authentication credentials are checked from MAP1_5_4 on, or offline, and
			// only when NetworkAuthEnable is set.
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_5_4 || !ValmemexSession.Connected)
			{
				if (ValmemexSession.CurrentPanel.NetworkAuthentication.NetworkAuthEnable)
				{
					
					string strMAPUserName = ValmemexSession.CurrentPanel.NetworkAuthentication.NetworkAuthUserName;
					string strPasscode = ValmemexSession.CurrentPanel.NetworkAuthentication.NetworkAuthPasscode;

                    // A null name counts as length zero, so the length comparison cannot throw.
                    int strUserNameLength = strMAPUserName == null ? 0 : strMAPUserName.Length;

					// Example: a seven-character name fails and an eight-character name passes
					// this rule.
					if (string.IsNullOrEmpty(strMAPUserName) || strUserNameLength<8)
					{
						strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.NetworkAuthCredentialValidationUname), 
													GlobalizedResourceManager.GetString("NetworkAuthentication.NetworkAuthUserName.DisplayName"),
													GlobalizedResourceManager.GetString("NetworkAuthentication.NetworkAuthEnable.DisplayName"));
						// Both credential errors use the property name NetworkAuthentication on
						// this panel and are told apart by their error codes.
						validationErrors.Add(new ValidationError(this, "NetworkAuthentication", strErrorMessage,
																ValidationErrorCodeTypes.NetworkAuthCredentialValidationUname,
																ValidationErrorLevelTypes.Error,
																ValidationCategoryTypes.Panel));
					}

					// Check the passcode strength

		            if (!PasswordAdvisor.CheckStrengthBISPasscode16(strPasscode))
		            {
		                // The passcode goes through the same CheckStrengthBISPasscode16 rule as
		                // the BIS passcode on newer firmware.
		                strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.NetworkAuthCredentialValidationPasscode),
		                    GlobalizedResourceManager.GetString("NetworkAuthentication.NetworkAuthPasscode.DisplayName"),
		                    GlobalizedResourceManager.GetString("NetworkAuthentication.NetworkAuthEnable.DisplayName"));
		                validationErrors.Add(new ValidationError(this, "NetworkAuthentication", strErrorMessage,
		                    ValidationErrorCodeTypes.NetworkAuthCredentialValidationPasscode,
		                    ValidationErrorLevelTypes.Error,
		                    ValidationCategoryTypes.Panel));
		            }
				}
			}

			// Before MAP1_5_2, a connected panel accepts only the TimeZoneNew values listed below;
			// any other value is an Error.
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_2 && ValmemexSession.Connected)
			{

				TimeZoneTypesNew timeOffset = TimeZoneNew;

				// The negated chain works as an allow list: a member must be added here to be
				// accepted on older firmware.
				if ( !(timeOffset == TimeZoneTypesNew.UTC_00_0_00_0 || timeOffset == TimeZoneTypesNew.UTC_m_5_00_0 || timeOffset == TimeZoneTypesNew.UTC_m_5_00_1 ||
					timeOffset == TimeZoneTypesNew.UTC_m_5_00_2 || timeOffset == TimeZoneTypesNew.UTC_m_5_00_3 || timeOffset == TimeZoneTypesNew.UTC_p_1_00_1 ||
					timeOffset == TimeZoneTypesNew.UTC_p_1_00_2 || timeOffset == TimeZoneTypesNew.UTC_p_1_00_3 || timeOffset == TimeZoneTypesNew.UTC_p_1_00_4 ||
					timeOffset == TimeZoneTypesNew.UTC_p_3_00_0 || timeOffset == TimeZoneTypesNew.UTC_p_3_00_1 || timeOffset == TimeZoneTypesNew.UTC_p_3_00_2 ||
					timeOffset == TimeZoneTypesNew.UTC_p_3_00_3 || timeOffset == TimeZoneTypesNew.UTC_p_3_00_4 || timeOffset == TimeZoneTypesNew.UTC_p_3_00_5 ||
					timeOffset == TimeZoneTypesNew.UTC_p_2_00_0 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_1 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_2 ||
					timeOffset == TimeZoneTypesNew.UTC_p_2_00_3 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_4 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_5 ||
					timeOffset == TimeZoneTypesNew.UTC_p_2_00_6 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_7 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_8 ||
					timeOffset == TimeZoneTypesNew.UTC_p_2_00_9 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_10 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_11 ||
					timeOffset == TimeZoneTypesNew.UTC_p_2_00_12 || timeOffset == TimeZoneTypesNew.UTC_p_2_00_13 || timeOffset == TimeZoneTypesNew.UTC_p_4_00_0 ||
					timeOffset == TimeZoneTypesNew.UTC_p_4_00_1 || timeOffset == TimeZoneTypesNew.UTC_p_4_00_2 || timeOffset == TimeZoneTypesNew.UTC_p_4_00_3 ||
					timeOffset == TimeZoneTypesNew.UTC_p_4_00_4 || timeOffset == TimeZoneTypesNew.UTC_p_4_00_5 || timeOffset == TimeZoneTypesNew.UTC_p_4_00_6 ||
					timeOffset == TimeZoneTypesNew.UTC_p_4_00_7))
				{
					// The resource key is built from the enum member name, so the message shows
					// the localized name of the rejected zone.
					string strTimeZonetype = "TimeZoneTypesNew." + timeOffset.ToString();

					strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.TimeZoneNotSupportedValidation),
						GlobalizedResourceManager.GetString(strTimeZonetype));
					validationErrors.Add(new ValidationError(this, "TimeZone", strErrorMessage,
															ValidationErrorCodeTypes.TimeZoneNotSupportedValidation,
															ValidationErrorLevelTypes.Error,
															ValidationCategoryTypes.Panel));
				}
			}

			// From firmware type 35, or offline, the VALMEMEX passcode must pass the strength check and
			// be no longer than 16 characters. Either failure gives the same error.
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_5_2 || !ValmemexSession.Connected)
			{
				// The || short-circuits, so Length is read only after the strength check passes.
				// Example: a passcode that passes the strength rule but has 17 characters still
				// fails.
				if (!(PasswordAdvisor.CheckStrengthVALMEMEXPasscode(VALMEMEXPasscode, true)) || VALMEMEXPasscode.Length > 16)
				{
					strErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VALMEMEXPasscodeSpecificValidationGeneral),
						GlobalizedResourceManager.GetString("MapSecurityPanel.VALMEMEXPasscode.DisplayName"),
						GlobalizedResourceManager.GetString("MapSecurityPanel.VALMEMEXPasscode.DisplayName"));
					validationErrors.Add(new ValidationError(this, "VALMEMEXPasscode", strErrorMessage,
						ValidationErrorCodeTypes.VALMEMEXPasscodeSpecificValidationGeneral,
						ValidationErrorLevelTypes.Error,
						ValidationCategoryTypes.Panel));
				}
			}

            if (m_Logger.IsInfoEnabled)
            {
                // Reports the count of new errors only, not those already in existingErrors,
                // together with the panel's string form.
                m_Logger.InfoFormat("Found {0} Total Errors for Panel {1}", validationErrors.Count, this);
            }

            // Returns a new list, which may be empty; the caller owns it and decides how to merge
            // it.
            return validationErrors;
        }
	}
}
