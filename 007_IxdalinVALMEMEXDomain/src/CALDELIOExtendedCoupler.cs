/*
 * Base for couplers that host one device container, a group of devices wired to a fixed set of the
 * coupler's ports. Subclasses decide which ports a container or container type needs; this class
 * checks that those ports are free, applies area rules for arming units, and on disconnect unlocks
 * the ports and destroys the container. The container is kept in a list whose first entry is
 * exposed. XML stores only its GUIDs, which AfterDeserialize resolves against containers already
 * in the panel's list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// A base class for CALDELIO extended couplers
	/// </summary>
	public abstract partial class CALDELIOExtendedCoupler : PortedDevice, IHasDeviceTypeConstraints, IContainsManagedItems
	{
		#region Fields
		/// <summary>
		/// GetAllowedDeviceTypeList returns this list itself, not a copy, so a caller that changes
		/// the result changes the coupler.
		/// </summary>
		protected List<System.Type> m_AllowedDeviceTypeList = new List<System.Type>();

		/// <summary>
		/// Only index 0 is read as the connected container; the ConnectedDeviceContainer setter
		/// replaces the whole list with a one-item list.
		/// </summary>
		protected IList<IDeviceContainer> m_ConnectedDeviceContainerList = new List<IDeviceContainer>();

		/// <summary>
		/// GUIDs read from XML, held until AfterDeserialize turns them into container objects.
		/// </summary>
		private List<Guid> m_ConnectedDeviceContainerListGuids = new List<Guid>();
		#endregion

		/// <summary>
		/// The <see cref="CALDELIOExtendedCoupler"/> handles logging for this class
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	   
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CALDELIOExtendedCoupler"/> class.
		/// </summary>
		public CALDELIOExtendedCoupler()
		{
		}

		/// <summary>
		/// Constructor for CALDELIOExtendedCoupler
		/// </summary>
		/// <param name="name">Name of this extended coupler</param>
		/// <param name="deviceType">Type of device</param>
		/// <param name="panel">Parent panel</param>
		public CALDELIOExtendedCoupler(string name, Device.DeviceTypes deviceType, MapSecurityPanel panel)
			: base(name, deviceType, panel)
		{
		}
		#endregion

		#region Device container members, each coupler fills them for the containers it takes

		public abstract bool CanAddDevice(object device);

		public abstract bool CanAddDeviceType(Type type);

		public abstract void ConnectDeviceContainer(IDeviceContainer deviceContainer);

		public abstract List<Port> GetPortsForDeviceContainer(IDeviceContainer deviceContainer);

		public abstract List<Port> GetPortsForDeviceContainerType(Type type);

		#endregion

		#region Vr Weirdness To Presenter

		public List<Type> GetAvailableDeviceTypeList()
		{
			// Empty while a container is connected; otherwise only the allowed types that the
			// subclass's CanAddDeviceType accepts.
			return (ConnectedDeviceContainer != null) ? new List<Type>() : GetAllowedDeviceTypeList().FindAll(type => CanAddDeviceType(type) == true);
		}

		public List<Type> GetAllowedDeviceTypeList()
		{
			return m_AllowedDeviceTypeList;
		}

		/// <summary>
		/// Gets the value of the current managed item count.
		/// Value used by the Presentation layer to show the count in a property editor
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}

		#endregion

		public virtual bool CanAddDeviceContainer(IDeviceContainer deviceContainer)
		{
			bool canAdd = true;

			// An arming unit that supports arming is refused when the coupler's area is a
			// Level2Area of type PassThruDoor or Shared; any other container or area is allowed.
			if (deviceContainer is CaldelioArmingUnit
				&& Area is Level2Area
				&& (Area as Level2Area).AreaType == AreaParentTypes.PassThruDoor)
			{
				canAdd = (deviceContainer as CaldelioArmingUnit).SupportsArming == false;
			}
			else if (deviceContainer is CaldelioArmingUnit
				&& Area is Level2Area
				&& (Area as Level2Area).AreaType == AreaParentTypes.Shared)
			{
				canAdd = (deviceContainer as CaldelioArmingUnit).SupportsArming == false;
			}

			return canAdd;
		}

		public virtual bool ArePortsAvailableForDeviceContainer(IDeviceContainer deviceContainer)
		{
			bool arePortsAvailable = true;

			// One occupied port is enough to answer false; an empty port list answers true.
			foreach (Port port in GetPortsForDeviceContainer(deviceContainer))
			{
				if (port.ConnectedDeviceList.Count != 0)
				{
					arePortsAvailable = false;
					break;
				}
			}

			return arePortsAvailable;
		}

		public virtual bool ArePortsAvailableForDeviceContainerType(Type type)
		{
			bool arePortsAvailable = true;

			foreach (Port port in GetPortsForDeviceContainerType(type))
			{
				if (port.ConnectedDeviceList.Count != 0)
				{
					arePortsAvailable = false;
					break;
				}
			}

			return arePortsAvailable;
		}

		public virtual void DisconnectDeviceContainer()
		{
			if (ConnectedDeviceContainer != null)
			{
				// Ports are looked up by the container's type, so every port that type can use is
				// unlocked, not only those filled by this instance.
				foreach (Port port in GetPortsForDeviceContainerType(Reflection.GetType(ConnectedDeviceContainer)))
				{
					port.Locked = false;
					port.EnforceParentAreaAssignment = false;

					// For a Smartkey, a port still holding an arming device is hidden instead of
					// left visible.
					if (ConnectedDeviceContainer is Smartkey && port is SingleDevicePort)
					{
						SingleDevicePort singleDevicePort = port as SingleDevicePort;

						if (singleDevicePort.ConnectedDevice != null && 
							singleDevicePort.ConnectedDevice.ContainedDeviceType == ContainedDeviceTypes.ArmingDevice)
						{
							port.Visible = false;
						}
					}
				}

				// The field is cleared before Destroy, so the coupler already reports no container
				// while the container is torn down.
				IDeviceContainer connectedContainer = ConnectedDeviceContainer;
				ConnectedDeviceContainer = null;
				connectedContainer.Destroy();
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public virtual IDeviceContainer ConnectedDeviceContainer
		{
			get
			{
				return (m_ConnectedDeviceContainerList.Count > 0) ? m_ConnectedDeviceContainerList[0] : null;
			}

			protected set
			{
				// Assigning null leaves a list holding one null entry; the getter returns it as
				// null and the GUID getter skips it.
				m_ConnectedDeviceContainerList = new List<IDeviceContainer>();
				m_ConnectedDeviceContainerList.Add(value);
			}
		}

		[Browsable(false)]
		[XmlArray("ConnectedDeviceContainers")]
		[XmlArrayItem("DeviceContainer")]
		public virtual Guid[] ConnectedDeviceContainerListGuids
		{
			get
			{
				List<Guid> list = new List<Guid>();

				foreach (IDeviceContainer container in m_ConnectedDeviceContainerList)
				{
					if (container != null)
					{
						list.Add(container.Guid);
					}
				}

				return list.ToArray();
			}

			set
			{
				m_ConnectedDeviceContainerListGuids = new List<Guid>(value);
			}
		}

		internal override void AfterDeserialize(MapSecurityPanel panel)
		{
			base.AfterDeserialize(panel);

			foreach (Guid containerGuid in m_ConnectedDeviceContainerListGuids)
			{
				// A GUID with no matching container in the panel is logged and dropped, leaving
				// the coupler without that container.
				IDeviceContainer deviceContainer = panel.DeviceContainerListPP.Find(c => { return c.Guid == containerGuid; });

				if (deviceContainer != null)
				{
					m_ConnectedDeviceContainerList.Add(deviceContainer);
				}
				else
				{
					if (m_Logger.IsErrorEnabled)
						m_Logger.ErrorFormat("DeviceContainer '{0}' was not found", containerGuid);
				}
			}
		}

		public override void Destroy()
		{
			// Disconnecting first unlocks the ports and destroys the container before the base
			// teardown runs.
			if (ConnectedDeviceContainer != null)
			{
				DisconnectDeviceContainer();
			}
			base.Destroy();
		}
	}
}
