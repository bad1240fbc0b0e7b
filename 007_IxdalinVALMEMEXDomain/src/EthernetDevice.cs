/*
 * Models an Ethernet transmission-path device that is created already attached to a panel, placed
 * in the panel's control area and given the next free reporting number. Validate adds at most one
 * warning. It does so only when the session's current panel reports events over IP under one of
 * three agency standards, this device supports delayed transmission, and an IP receiver uses the
 * Ethernet path. The other IValidatable members report no errors and accept every property.
 */
using System.Text;
using System.Collections.Generic;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
namespace Ixdalin.VALMEMEX.Domain
{
    public class EthernetDevice : Device,IValidatable
    {
        /// <summary>
        /// Starts at 5; the grid validator on DiagnosticTime allows 0 to 100, but the setter itself
        /// stores any int.
        /// </summary>
        private int m_DiagnosticTime = 5;

        #region Properties Handling

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            // Fixed mask: Bypassed is returned whatever the device's state is.
            get { return BinaryStateMaskBits.Bypassed; }
        }

        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), (int)0, (int)100)]
        public virtual int DiagnosticTime
        {
            get { return m_DiagnosticTime; }
            set { m_DiagnosticTime = value; }
        }

        #endregion
        /// <summary>
        /// Sets only the connection flag, leaving name, type, panel and area to whatever assigns
        /// them later.
        /// </summary>
        protected EthernetDevice()
        {
            IsConnectedToPanel = true;
        }
        public EthernetDevice(string name, MapSecurityPanel panel)
			: base(name, Device.DeviceTypes.TransmissionPathDevice, panel)
        {
			IsConnectedToPanel = true;
			// Dereferences panel, so a null panel throws here.
			this.Area = panel.ControlPanelArea;
            SIID = "1.1.System.8.1";
			// The inherited Panel supplies the number, so the base constructor must have run
			// first.
			DeviceReportingNumber = Panel.GenerateFirstAvaiableDeviceReportingNumber();
        }
        public List<ValidationError> Validate()
        {
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Builds and returns a new list holding zero or one warning.
        /// </summary>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            List<ValidationError> errors = new List<ValidationError>();
            // Reads ValmemexSession.CurrentPanel rather than this device's own panel.
            if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP
                && (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.ENGrade3
                || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.AFNOR
                || ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.INCERT))
            {
                // Find returns null when no receiver uses the Ethernet path, and then no warning
                // is added.
                if ((this.SupportsDelayedTransmission == YesNoTypes.Yes) &&
                    (ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP.Find(delegate(IPReceiver receiver1)
                                                                                    {
                                                                                        return receiver1.
                                                                                                   IPCTransmissionPath ==
                                                                                               IPCTransmissionPathTypes.
                                                                                                   Ethernet;
                                                                                    }) != null))
                {
                    // The error code's format string is filled with three localized display names,
                    // in the order shown.
                    string text = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommReactionTimeWithSupportsDelayed),
                        GlobalizedResourceManager.GetString("Device.SupportsDelayedTransmissionString.DisplayName"),
                        GlobalizedResourceManager.GetString("YesNoTypes.Yes"),
                        GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"));
                    // Attaches the warning to the SupportsDelayedTransmissionString property, at
                    // Warning level in the Panel category.
                    errors.Add(new ValidationError(this, "SupportsDelayedTransmissionString", text, ValidationErrorCodeTypes.ENCommReactionTimeWithSupportsDelayed,ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
                }
            }
            return errors;
        }
        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
		}
		public bool IsValid(string sPropertyName)
		{
			return true;
		}

        public List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            return new List<ValidationError>();
        }
        public bool IsValidVDS(string propertyName)
        {
            return true;
        }

        public bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

		public bool IsValidUniqueName(string propertyName)
		{
			return true;
		}
    }
}
