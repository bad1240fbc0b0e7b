using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// An CALDELIOPort is a MultiDevicePort of an CALDELIO gateway that allows CALDELIO devices to be connected to it.
	/// </summary>
	public class CALDELIOPort : MultiDevicePort, IHasDeviceTypeConstraints, ILevel1AreaContainedItem, IValidatable
	{
		/// <summary>
		/// Filled by reflection from every class that implements ILSNDevice.
		/// </summary>
		private List<Type> m_AllowedDeviceTypeList = new List<Type>();

		protected CALDELIOPort()
		{
            // This list is not stored, so the serializer constructor rebuilds it.
            m_AllowedDeviceTypeList.AddRange(Ixdalin.Utilities.Reflection.Reflection.GetInterfaceClassList(typeof(ILSNDevice)));
		}

		public CALDELIOPort(string portName, string siType, string staticIdentifier, int staticPosition)
			: base(portName, siType, staticIdentifier, staticPosition)
		{
            m_AllowedDeviceTypeList.AddRange(Ixdalin.Utilities.Reflection.Reflection.GetInterfaceClassList(typeof(ILSNDevice)));
		}

		public virtual void MoveDevice(Device device, int newPosition)
		{
			// The index is checked against the count taken before removal. For example, with 3
			// devices, newPosition 2 passes the check and is then inserted at the end of the 2
			// that remain.
			if (!ConnectedDeviceList.Contains(device))
			{
				throw new ArgumentException("Device being moved is not in list");
			}
			else if (newPosition >= ConnectedDeviceList.Count)
			{
				throw new ArgumentOutOfRangeException("Device being moved past end of list");
			}
			else
			{
				// RemoveDevice runs first, and Insert adds to the list directly, bypassing
				// AddDevice, so no limit checks run for a move.
				RemoveDevice(device);
				ConnectedDeviceList.Insert(newPosition, device);
			}
		}
		/// <summary>
		/// Checks three limits in order: loop current, managed items, then device count. The device
		/// must implement both ILSNDevice and IContainsManagedItems, or the cast gives null and
		/// this throws. If the parent is not an CALDELIO gateway, the device is not added.
		/// </summary>
		internal override void AddDevice(Device device)
		{
			ZalnoNexDevice parentZalnoNexDevice = this.ParentDevice as ZalnoNexDevice;
			if (parentZalnoNexDevice != null)
			{
				// Example: with 80 already consumed, 120 allowed and 30 more for the new device,
				// 110 is under the limit and the add goes ahead. Adding 50 would give 130 and be
				// refused.
				if ((device as ILSNDevice).LoopCurrent + parentZalnoNexDevice.CurrentConsumed > parentZalnoNexDevice.CurrentAllowed)
				{
					throw new OverloadedPortException("Current Exceeds Maximum Allowed");
				}
				if ((device as IContainsManagedItems).ManagedItemCount + parentZalnoNexDevice.TotalManagedItemCount() > parentZalnoNexDevice.TotalAllowedManagedItemCount)
				{
					throw new ManagedItemsExceededException(string.Format("Adding device would exceed Gateway's maximum number of managed items ({0})", parentZalnoNexDevice.TotalAllowedManagedItemCount));
				}
				// The count is checked before the add, so a gateway can hold exactly
				// MaxNumberOfDevices devices.
				if (parentZalnoNexDevice.TotalConnectedDeviceCount >= parentZalnoNexDevice.MaxNumberOfDevices)
				{
					throw new PortDevicesExceededException(string.Format("Adding device would exceed maximum number of devices on CALDELIO gateway ({0})", parentZalnoNexDevice.MaxNumberOfDevices));
				}
				base.AddDevice(device);
			}
		}

        public bool CanAddDevice(object device)
        {
                // Passes the device's type through the Reflection helper; any limits it may apply
                // are checked in CanAddDeviceType.
                return CanAddDeviceType(Ixdalin.Utilities.Reflection.Reflection.GetType(device));
        }
        public bool CanAddDeviceType(Type type)
        {
                // Checks only the device count and the interface, not current or managed items. A
                // true here does not mean AddDevice will succeed.
                ZalnoNexDevice parentZalnoNexDevice = this.ParentDevice as ZalnoNexDevice;
                if ((parentZalnoNexDevice != null) && (parentZalnoNexDevice.TotalConnectedDeviceCount >= parentZalnoNexDevice.MaxNumberOfDevices))
                    return false;

                // The interface is looked up by its full name, so renaming or moving ILSNDevice
                // quietly makes this return false.
                if (type.GetInterface("Ixdalin.VALMEMEX.Domain.ILSNDevice") != null)
                    return true;
            
                return false;
        }
        public List<Type> GetAvailableDeviceTypeList()
        {
            ZalnoNexDevice parentZalnoNexDevice = this.ParentDevice as ZalnoNexDevice;
            if ((parentZalnoNexDevice != null) && (parentZalnoNexDevice.TotalConnectedDeviceCount >= parentZalnoNexDevice.MaxNumberOfDevices))
                return new List<Type>();  // Empty Type List

            // Returns the live list, so a caller that edits it changes what this port accepts.
            return m_AllowedDeviceTypeList;
        }
        public List<Type> GetAllowedDeviceTypeList()
        {
            return m_AllowedDeviceTypeList;
        }
		/// <summary>
		/// SIType - The type of SI (address) that applies to this item.
		/// When applied to a LCN point, it represents the type of point, e.g. system, local, etc.
		/// This is defined by the LCN standards document and should not be changed without good reason.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		[XmlIgnore]
		public virtual string SIID
		{
			get
			{
				string strSIID = string.Empty;
				ZalnoNexDevice parentDevice = ParentDevice as ZalnoNexDevice;
				if (parentDevice != null)
				{
					DeviceSIID deviceSIID = new DeviceSIID(parentDevice.SIID);
					// The sub-device number is 4 when this port is the gateway's second stub, and
					// 2 otherwise.
					deviceSIID.SubDeviceNumber = Equals(parentDevice.SecondStub) ? 4 : 2;
					strSIID = deviceSIID.ToString();
				}
				// The result is empty when the parent is not an CALDELIO gateway.
				return strSIID;
			}
		}

		/// <summary>
		/// DisplaySIID is used to display the SI address in the PersistTree
		/// </summary>
		public string DisplaySIID
		{
			get
			{
				return SIID;
			}
		}

		// Name property on CALDELIO connection is editable
		[System.ComponentModel.ReadOnly(false)]
		[System.Xml.Serialization.XmlIgnore]
		[PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '"', '@' })]
		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}

		#region IIsConnected Members

		public bool IsConnected()
		{
			return this.ParentDevice != null && this.ParentDevice.IsConnected();
		}

		#endregion

		#region IValidatable Members

		public virtual List<ValidationError> Validate()
		{
			return this.Validate(new List<ValidationError>());
		}

		/// <summary>
		/// Returns null rather than a list, and existingErrors is ignored.
		/// </summary>
		public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
		{
			// CALDELIO ports are not validated.
			return null;
		}

		public virtual bool IsValid(string propertyName)
		{
			// There is no verification of this property at this time.
			return true;
		}

		///<summary>
		/// Performs Regional version based verification
		/// We do not send a response for this file.
		///</summary>
		///<criterion name="Indirect SI address Validity">
		/// There is no verification of this property at this time.
		///</criterion>
		public virtual bool IsValidVDS(string propertyName)
		{
			return true;
		}

		///<summary>
		/// Performs Regional version based verification
		/// We do not send a response for this file.
		///</summary>
		///<criterion name="Indirect SI address Validity">
		/// There is no verification of this property at this time.
		///</criterion>
		public virtual bool IsValidENGrade3(string propertyName)
		{
			return true;
		}
        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }
        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            List<ValidationError> errors = new List<ValidationError>();
            ValidationError error = null;

            // The port's name is passed to the current session panel for the duplicate check.
            if (!IsValidUniqueName(this.Name))
            {
                error = new ValidationError(this, "Name", ValidationErrorCodeTypes.DuplicateName, ValidationErrorLevelTypes.DuplicateNames, ValidationCategoryTypes.DuplicateNames);
                errors.Add(error);
            }
            return errors;
        }
        public virtual bool IsValidUniqueName(string name)
        {
            return ValmemexSession.CurrentPanel.CheckforDuplicateNames(name);
        }
        #endregion
    }
}
