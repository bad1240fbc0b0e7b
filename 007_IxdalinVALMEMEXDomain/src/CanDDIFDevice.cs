using System;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using Ixdalin.Utilities.Reflection;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines the domain object CanDDIFDevice which is a control panel device.
    /// </summary>
    public class CanDDIFDevice : DDIFDevice, IValidatable
    {
        #region CONSTANTS
        /// <summary>
        /// These positions identify the bus ports in PortListPP, though the getters below use the
        /// literals 4 and 6.
        /// </summary>
        public const int InternalPeripheralBusStaticPosition = 4;
        public const int ExternalPeripheralBusStaticPosition = 6;
        #endregion // CONSTANTS

        #region Fields.
        private CanDDIFPortSpeedTypes m_PortSpeed;
        #endregion // Fields.

        #region Properties.

        #region Read Only Properties. 

        /// <summary>
        /// Defines the InternalPeripheralBus property.
        /// </summary>
        [Browsable(false)]
        [Ixdalin.Utilities.Reflection.ReflectionIgnoreAttribute(true)]
        [XmlIgnore]
        public virtual PeripheralBusPort InternalPeripheralBus
        {
            get
            {
                // Returns null if there is no port at position 4 or it is not a PeripheralBusPort.
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 4; }) as PeripheralBusPort;
            }
        }

        /// <summary>
        /// Defines the ExternalPeripheralBus property.
        /// </summary>
        [Browsable(false)]
        [Ixdalin.Utilities.Reflection.ReflectionIgnoreAttribute(true)]
        [XmlIgnore]
        public virtual PeripheralBusPort ExternalPeripheralBus
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 6; }) as PeripheralBusPort;
            }
        }
        #endregion // Read Only Properties

        #region Writeable Properties.

        /// <summary>
        /// Defines the PortSpeed property.
        /// </summary>
        [Browsable(false)]
        public virtual CanDDIFPortSpeedTypes PortSpeed
        {
            get { return m_PortSpeed; }
            set { m_PortSpeed = value; }
        }

        /// <summary>
        /// Defines the PortSpeedString property.
        /// </summary>
        [TypeConverter(typeof(CanDDIFPortSpeedConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual String PortSpeedString
        {
            get { return CanDDIFPortSpeedOptions.ConvertToString(PortSpeed); } 
            set { PortSpeed = CanDDIFPortSpeedOptions.ConvertFromString(value); }
        }
        #endregion Writable Properties

        #endregion// Properties.

        #region Constructors

        /// <summary>
        /// Used by the XmlSerializer.  Do not use.
        /// </summary>
        protected CanDDIFDevice()
        {
        }

        /// <summary>
        /// Defines the CanDDIFDevice constructor.
        /// </summary>
        public CanDDIFDevice(String name, MapSecurityPanel panel, String deviceFile, CanDDIFPortSpeedTypes portSpeed, String portInterface)
            : base(name, Device.DeviceTypes.CANDDIF, panel, deviceFile, portInterface)
        {
            m_PortSpeed   = portSpeed;
        }

        #endregion// Constructors.

        #region Methods.
        /// <summary>
        /// Defines the ConnectTo method.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            // We have to override this so we know what type of device is trying to connect
            // to us.
            if (port is CanDDIFPort)
            {
                ConnectToPort(port);
                return;
            }

            base.ConnectTo(port);
        }

       

        /// <summary>
        /// Validates the CanDDIFDevice
        /// </summary>
        public virtual List<ValidationError> Validate()
        {
            // Validates starting from an empty list.
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Validates the CanDDIFDevice
        /// </summary>
        public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // This list is replaced right away by the base result, which skips errors already in
            // existingErrors; as in the base, only this device's errors are returned.
            List<ValidationError> errors = new List<ValidationError>();
            
            errors = base.Validate(existingErrors);
            
            // The firmware checks apply only below V310, while connected, and when this device is
            // connected to the panel.
            if (PanelFirmwareVersionTypes.V310 > ValmemexSession.CurrentPanel.PanelFirmwareVersionType
                && ValmemexSession.Connected && IsConnectedToPanel)
            {
                if (ExternalPeripheralBus != null)
                {
                    foreach (Device dev in ExternalPeripheralBus.ConnectedDeviceList)
                    {
                        if (dev is ZalnoNexDevice)
                        {
                            // One error is added per CALDELIO gateway found on the external bus, so
                            // several gateways give duplicate errors.
                            errors.Add(new ValidationError(this, "Name",
                                ValidationErrorCodeTypes.LSNGWNotSupportedExternalBDBInMapOldFirmware, ValidationErrorLevelTypes.Error,
                                ValidationCategoryTypes.Panel));
                        }
                    }
                }

                // Old firmware accepts only 50K on the external bus.
                if (ExternalPeripheralBus != null && PortSpeed != CanDDIFPortSpeedTypes.FiftyK)
                {
                    errors.Add(new ValidationError(this, "PortSpeedString",
                        ValidationErrorCodeTypes.PortSpeedNotSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error,
                        ValidationCategoryTypes.Panel));
                }
            }

            return errors;
        }

        /// <summary>
        /// Defines the IsValid method.
        /// </summary>
        public override bool IsValid(string sPropertyName)
        {
            bool valid = true;

            // The base result is kept unless a firmware rule below sets valid to false; nothing
            // here sets it back to true.
            valid = base.IsValid(sPropertyName);

            // This mirrors the CALDELIO gateway check in Validate, so the grid flag and the error list
            // agree.
            if (sPropertyName == "Name" && PanelFirmwareVersionTypes.V310 > ValmemexSession.CurrentPanel.PanelFirmwareVersionType
                && ValmemexSession.Connected && IsConnectedToPanel)                
            {
                if (ExternalPeripheralBus != null)
                {
                    foreach (Device dev in ExternalPeripheralBus.ConnectedDeviceList)
                    {
                        if (dev is ZalnoNexDevice)
                        {
                            valid = false;
                        }
                    }
                }
            }

            // This mirrors the port speed check in Validate.
            if (sPropertyName == "PortSpeedString" && PanelFirmwareVersionTypes.V310 > ValmemexSession.CurrentPanel.PanelFirmwareVersionType
                && ValmemexSession.Connected && IsConnectedToPanel)
            {
                if (ExternalPeripheralBus != null && PortSpeed != CanDDIFPortSpeedTypes.FiftyK)
                {
                    valid = false;
                }
            }

            return valid;
        }

        #endregion// Methods
    }
}
