/*
 * Ties an output function to one source device, held as an object reference and saved as that
 * device's GUID. Reading XML only stores the GUID. AfterDeserialize then finds the device with
 * that GUID in the panel's device list, and writing reads the GUID back off the live device.
 * Validate checks that the device exists, is connected and has an area. For watch chime functions
 * it also checks, through IsValid, that a maximum deactivation time is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class DeviceSpecificOutputFunction : OutputFunction
    {
        #region Field Declarations

        /// <summary>
        /// Create the logger
        /// </summary>
        /// 
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Live source device; stays null when none is chosen or when the saved GUID matched no
        /// device.
        /// </summary>
        private Device m_DevicePoint = null;
        /// <summary>
        /// GUID read from XML; only AfterDeserialize uses it.
        /// </summary>
        private Guid m_SourceDeviceGuid = Guid.Empty;

        #endregion

        #region XML Serialization Constructor
        /// <summary>
        /// Empty constructor needed by the XML Serializer.
        /// </summary>
        /// 
        protected DeviceSpecificOutputFunction() { }

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of DeviceSpecificOutputFunction with a unique GUID.
        /// </summary>
        /// 
        public DeviceSpecificOutputFunction(OutputFunctionType type) : base(type) { }
        #endregion

        #region Promote Public Members
        [XmlElement(ElementName = "SourceDevice")]
        [Browsable(false)]
        public virtual Guid SourceDeviceGuid
        {
            set { m_SourceDeviceGuid = value; }
            get
            {
                // Taken from the live device, so a GUID that was read but never resolved is
                // written back as Guid.Empty.
                if (m_DevicePoint != null)
                {
                    return m_DevicePoint.Guid;
                }
                else
                {
                    return Guid.Empty;
                }
            }
        }

        [XmlIgnore]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [TypeConverterAttribute(typeof(BehaviorItemSourceDeviceConverter))]
        public virtual Device SourceDevice
        {
            set { m_DevicePoint = value; }
            get { return m_DevicePoint; }
        }

        public override OutputFunctionScopeTypes Scope
        {
            get { return OutputFunctionScopeTypes.DeviceSpecific; }
        }
        #endregion

        #region Deserialization Methods
        internal override void AfterDeserialize(OutputFunctionCollection collection)
        {
            base.AfterDeserialize(collection);

            // Guid.Empty means no device was saved, so the lookup is skipped and the device stays
            // unset.
            if (m_SourceDeviceGuid != Guid.Empty)
            {
                // Takes the first device whose Guid equals the saved one; when none does, the
                // result is null and an error is logged below.
                m_DevicePoint = collection.Output.Panel.DeviceListPP.Find(
                    delegate(Device d) { return (d.Guid == m_SourceDeviceGuid); });

                if (m_DevicePoint == null)
                {
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.ErrorFormat("Source Device '{0}' was not found", m_SourceDeviceGuid);
                }
            }
        } 
        #endregion

        #region Public Validation Methods
        public override List<ValidationError> Validate()
        {
            List<ValidationError> errors = new List<ValidationError>();
            
            // The three device checks form one chain, so only the first failing one is reported. A
            // missing or unconnected device is an error on the output, while a device without an
            // area is a warning on the device's Area property.
            if (SourceDevice == null)
            {
                errors.Add(new ValidationError(OutputFunctionCollection.Output,
                                                "OutputFunctions",
                                                ValidationErrorCodeTypes.SourceDeviceMissingFromDeviceSpecificOutputFunction,
                                                ValidationErrorLevelTypes.Error,
                                                ValidationCategoryTypes.Panel));
            }
            else if (!SourceDevice.IsConnectedToPanel)
            {
                errors.Add(new ValidationError(OutputFunctionCollection.Output,
                                               "OutputFunctions",
                                               ValidationErrorCodeTypes.UnconnectedDeviceInDeviceSpecificOutputFunction,
                                               ValidationErrorLevelTypes.Error,
                                               ValidationCategoryTypes.Panel));
            }
            else if (SourceDevice.Area == null)
            {
                errors.Add(new ValidationError(SourceDevice,
                                               "Area",
                                               ValidationErrorCodeTypes.DeviceInOutputFunctionNotAssignedToArea,
                                               ValidationErrorLevelTypes.Warning,
                                               ValidationCategoryTypes.Panel));
            }

            // Runs regardless of the device checks, so a watch chime function can report both
            // kinds of error.
            if(FunctionType == OutputFunctionType.WatchChimeFunctionType)
            {
                string errorDetailString = string.Empty;
                if (!IsValid("MaximumTimeBeforeDeactivationDisplay"))
                {
                   // The message template comes from the error code and is filled with the
                   // localized display name of the time property and this function's Name.
                   errorDetailString = string.Format(
                        ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSOutputFunctionWatchChime),
                               GlobalizedResourceManager.GetString("OutputFunction.MaximumTimeBeforeDeactivationDisplay.DisplayName"),
                               Name);

                   errors.Add(new ValidationError(OutputFunctionCollection.Output,
                                                  "OutputFunctions",
                                                  errorDetailString,
                                                  ValidationErrorCodeTypes.VdSOutputFunctionWatchChime,
                                                  ValidationErrorLevelTypes.Error,
                                                  ValidationCategoryTypes.Panel));
                }
            }

            return errors;
        }

        /// <summary>
        /// Unknown property names return false; "SourceDevice" is true only when the device has an
        /// area.
        /// </summary>
        public override bool IsValid(string propertyName)
        {
            bool isValid = false;
            if (propertyName == "SourceDevice")
            {
                isValid = SourceDevice.Area != null;
            }
            else if (propertyName == "MaximumTimeBeforeDeactivationDisplay" || propertyName == "MaximumTimeBeforeDeactivation")
            {
                // A maximum time of 0 counts as unset and fails; any other value, such as 30,
                // passes.
                isValid = (MaximumTimeBeforeDeactivation == 0) ? false : true;
            }
            
            return isValid;
        }

        #endregion
    }
}
