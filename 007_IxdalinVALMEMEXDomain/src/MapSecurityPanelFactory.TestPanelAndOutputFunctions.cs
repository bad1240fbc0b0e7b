using System;
using System.Collections.Generic;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	public sealed partial class MapSecurityPanelFactory
	{
		#region Nested types

		public enum PanelType
		{
			/// <summary>
			/// No ports populated.
			/// </summary>
			Empty,
			/// <summary>
			/// Leaf ports populated, but no devices.
			/// </summary>
			WithEmptyLeafPorts,
			/// <summary>
			/// The United States default configuration.
			/// </summary>
			DefaultUS,
			/// <summary>
			/// The Germany default configuration.
			/// </summary>
			DefaultDE,
			/// <summary>
			/// The Load Test default configuration.
			/// </summary>
			LoadTestDefault,
			/// <summary>
			/// Just SSI devices.
			/// </summary>
			SSI,
			/// <summary>
			/// Igor, designed to be the minimum to light up an orange LED.
			/// </summary>
			Igor,
			/// <summary>
			/// Simon, designed to be a few more devices that lights ups an orange LED.
			/// </summary>
			Simon,
			/// <summary>
			/// Bertha, designed to be a few more devices that lights ups an orange LED.
			/// </summary>
			Bertha,
			/// <summary>
			/// The Over-Test Germany configuration.
			/// </summary>
			OtGermany,
			/// <summary>
			/// Panel Only
			/// </summary>
			PanelOnly,
		}

		#endregion // Nested types

		#region Fields

		/// <summary>
		/// Volatile, together with the sync object, supports double-checked locking on the single
		/// instance.
		/// </summary>
		private static volatile MapSecurityPanelFactory m_Instance = null;
		private static object m_SyncObject = new object();

		#endregion // Fields

		#region Methods
		/// <summary>
		/// Builds the load-test sample: fills all single-device ports, puts every eligible device
		/// into one area, and gives every output a panel-wide alarm function.
		/// </summary>
		static void LoadTestDefaultPanel(MapSecurityPanel panel)
		{
			panel.OnboardDDIF.PopulateAllSingleDevicePorts();
			// Each bus device is cast to PortedDevice without a check, so every device on both
			// buses must be a PortedDevice or this throws a null reference.
			foreach (Device device in panel.InternalPeripheralBusPort.ConnectedDeviceList)
			{
				(device as PortedDevice).PopulateAllSingleDevicePorts();
			}
			foreach (Device device in panel.ExternalPeripheralBusPort.ConnectedDeviceList)
			{
				(device as PortedDevice).PopulateAllSingleDevicePorts();
			}

			Level2Area bigArea = new Level2Area("Big Area", panel);
			// Only devices the panel reports as available for this area are assigned, so devices
			// that cannot belong to an area keep none.
			foreach (Device device in panel.GetAvailableForAreaAssignmentDeviceList(bigArea))
			{
				device.Area = bigArea;
			}

			foreach (Device device in panel.GetConnectedOutputList())
			{
				OutputFunction outputFunction = OutputFunctionFactory.Make(OutputFunctionType.ExternalIntrusionAlarmFunctionType, OutputFunctionScopeTypes.PanelWide);
				outputFunction.Name = outputFunction.FunctionTypeName;
				(device as OutputDevice).OutputFunctions.AddOutputFunction(outputFunction);
			}

			// The first connected output gets the extra area-armed and trouble functions as well,
			// so the panel must have at least one connected output and one behavior source device,
			// or indexing throws.
			OutputDevice outputDevice = panel.GetConnectedOutputList()[0] as OutputDevice;
			Device outputFunctionSourceDevice = panel.GetBehaviorItemSourceDeviceList(null)[0];

			// The area must already hold its devices before this function is added, since the
			// function watches that area.
			AreaWideOutputFunction bigAreaArmedFunction = OutputFunctionFactory.Make(OutputFunctionType.AreaArmedFunctionType, OutputFunctionScopeTypes.AreaWide) as AreaWideOutputFunction;
			bigAreaArmedFunction.AddArea(bigArea);
			bigAreaArmedFunction.Name = "Big Area Armed";
			outputDevice.OutputFunctions.AddOutputFunction(bigAreaArmedFunction);

			DeviceSpecificOutputFunction deviceTroubleFunction = OutputFunctionFactory.Make(OutputFunctionType.ExternalIntrusionTroubleFunctionType, OutputFunctionScopeTypes.DeviceSpecific) as DeviceSpecificOutputFunction;
			deviceTroubleFunction.SourceDevice = outputFunctionSourceDevice;
			deviceTroubleFunction.Name = "Device Trouble";
			outputDevice.OutputFunctions.AddOutputFunction(deviceTroubleFunction);

			// Bell test is switched on only for this first output device.
			outputDevice.OutputFunctions.IncludeBellTest = true;
		}

		static void ConnectPopulatedZalnoNexs(MapSecurityPanel panel)
		{
			ZalnoNexDevice zalnoNexDevice0 = new ZalnoNexDevice("Populated CALDELIO Devices", panel);
			zalnoNexDevice0.ConnectTo(panel.InternalPeripheralBusPort);
			zalnoNexDevice0.PopulateAllSingleDevicePorts();

			// Sorting by type name makes the devices appear on the loop in the same order on every
			// run, whatever order reflection returns.
			List<Type> iCALDELIOClassList = Reflection.GetInterfaceClassList(typeof(ILSNDevice));
			iCALDELIOClassList.Sort(new GenericComparer<Type>("Name", GenericComparer<Type>.SortOrder.Ascending));
			foreach (Type type in iCALDELIOClassList)
			{
				string constructorArg = type.Name;
				// Every ILSNDevice implementation must expose a constructor taking (string,
				// panel), or CreateInstance throws.
				ILSNDevice device = Activator.CreateInstance(type, new object[] { constructorArg, panel }) as ILSNDevice;
				device.ConnectTo(zalnoNexDevice0.Loop);
			}
			// Only ported devices can have their ports populated; plain alarm devices on the loop
			// are skipped.
			foreach (Device alarmDevice in zalnoNexDevice0.Loop.ConnectedDeviceList)
			{
				if (alarmDevice is PortedDevice)
				{
					(alarmDevice as PortedDevice).PopulateAllSingleDevicePorts();
				}
			}

			ZalnoNexDevice zalnoNexDevice1 = new ZalnoNexDevice("Populated CALDELIO Couplers", panel);
			zalnoNexDevice1.ConnectTo(panel.InternalPeripheralBusPort);
			zalnoNexDevice1.PopulateAllSingleDevicePorts();

			List<Type> caldelioExtendedCouplerClassList = Reflection.GetSubClassList(typeof(CALDELIOExtendedCoupler));
			caldelioExtendedCouplerClassList.Sort(new GenericComparer<Type>("Name", GenericComparer<Type>.SortOrder.Ascending));
			foreach (Type type in caldelioExtendedCouplerClassList)
			{
				CALDELIOExtendedCoupler caldelioExtendedCoupler;

				// Abstract types cannot be instantiated, and EMIL120Device is left out here
				// because it gets its own gateway below with a different naming scheme.
				if (!type.IsAbstract && (type.Name != "EMIL120Device"))
				{
					// This throwaway instance exists only to ask which device types the coupler
					// accepts; it is destroyed before any real coupler is built.
					caldelioExtendedCoupler = (CALDELIOExtendedCoupler)Activator.CreateInstance(type, new object[] { string.Empty, panel });

					List<Type> extendedCouplingDeviceTypeList = caldelioExtendedCoupler.GetAvailableDeviceTypeList();
					extendedCouplingDeviceTypeList.Sort(new GenericComparer<Type>("Name", GenericComparer<Type>.SortOrder.Ascending));
					// Destroying the probe keeps it from staying attached to the panel alongside
					// the couplers built in the loop below.
					caldelioExtendedCoupler.Destroy();

					foreach (Type deviceType in extendedCouplingDeviceTypeList)
					{
						string deviceName = string.Format("{0} ({1})", type.Name, deviceType.Name);
						caldelioExtendedCoupler = (CALDELIOExtendedCoupler)Activator.CreateInstance(type, new object[] { deviceName, panel });
						caldelioExtendedCoupler.ConnectTo(zalnoNexDevice1.Loop);
						// Default ports are populated before the device connects, so the device
						// has a port to land on; the check below then sees which ports remain
						// empty.
						caldelioExtendedCoupler.PopulateDefaultPorts();

						object o = Activator.CreateInstance(deviceType, new object[] { deviceType.Name, panel });
						IDeviceContainer device = o as IDeviceContainer;
						device.ConnectTo(caldelioExtendedCoupler);

						// If connecting the one device did not fill every port, a second
						// "Populated" coupler of the same type is added with all single-device
						// ports filled, so both layouts appear in the sample.
						bool allConnected = true;
						foreach (Port port in caldelioExtendedCoupler.PortListPP)
						{
							if (port.ConnectedDeviceList.Count == 0)
							{
								allConnected = false;
								break;
							}
						}

						if (!allConnected)
						{
							string deviceNameTemp = string.Format("Populated {0} ({1})", type.Name, deviceType.Name);
							caldelioExtendedCoupler = (CALDELIOExtendedCoupler)Activator.CreateInstance(type, new object[] { deviceNameTemp, panel });
							caldelioExtendedCoupler.ConnectTo(zalnoNexDevice1.Loop);

							o = Activator.CreateInstance(deviceType, new object[] { deviceType.Name, panel });
							device = o as IDeviceContainer;
							device.ConnectTo(caldelioExtendedCoupler);
							caldelioExtendedCoupler.PopulateAllSingleDevicePorts();
						}
					}
				}
			}

			ZalnoNexDevice zalnoNexDevice2 = new ZalnoNexDevice("Populated Emil120 (Caldelio)", panel);
			zalnoNexDevice2.ConnectTo(panel.InternalPeripheralBusPort);
			zalnoNexDevice2.PopulateAllSingleDevicePorts();

			EMIL120Device EMIL120 = new EMIL120Device(string.Empty, panel);
			{
				List<Type> extendedCouplingDeviceTypeList = EMIL120.GetAvailableDeviceTypeList();
				extendedCouplingDeviceTypeList.Sort(new GenericComparer<Type>("Name", GenericComparer<Type>.SortOrder.Ascending));
				EMIL120.Destroy();

				foreach (Type deviceType in extendedCouplingDeviceTypeList)
				{
					EMIL120 = new EMIL120Device(string.Format("Emil120 Caldelio ({0})", deviceType.Name), panel);
					EMIL120.ConnectTo(zalnoNexDevice2.Loop);
					EMIL120.PopulateDefaultPorts();

					object o = Activator.CreateInstance(deviceType, new object[] { deviceType.Name, panel });
					IDeviceContainer device = o as IDeviceContainer;
					device.ConnectTo(EMIL120);
				}
			}

			// Identifiers are generated once, after all three loops are fully wired, so every
			// device is already present when numbering runs.
			zalnoNexDevice0.GenerateAllDeviceIdentifiers();
			zalnoNexDevice1.GenerateAllDeviceIdentifiers();
			zalnoNexDevice2.GenerateAllDeviceIdentifiers();
		}

		static void Connect(Device device, Port port)
		{
			device.ConnectTo(port);
		}

		/// <summary>
		/// Method to add an Area-wide Output Function to a single Device. 
		/// </summary>
		/// <param name="device">The Device that is being given the new Area-wide Output Function</param>
		/// <param name="name">The name of the Area-wide Output Function</param>
		/// <param name="type">The type of the Area-wide Output Function</param>
		/// <param name="area">The Area which the Area-wide Output Function will monitor</param>
		/// <remarks>This method assumes that the Area-wide Output Function has already been registered
		/// via the OutputFunctionFactory.Register typeof(T) and subsequently changed it's properties.  It
		/// is intended to simplify addition of Area-wide Output functions a single Device.</remarks>
		public static void AddAreaWideOutputFunction(Device device, string name, OutputFunctionType type,
			Ixdalin.VALMEMEX.Domain.Area area)
		{
			// A single area is wrapped in a one-item list so both overloads share one code path.
			List<Area> areaList = new List<Area>();
			areaList.Add(area);
			AddAreaWideOutputFunction(device, name, type, areaList);
		}

		/// <summary>
		/// Method to add an Area-wide Output Function to a single Device. 
		/// </summary>
		/// <param name="device">The Device that is being given the new Area-wide Output Function</param>
		/// <param name="name">The name of the Area-wide Output Function</param>
		/// <param name="type">The type of the Area-wide Output Function</param>
		/// <param name="areaList">The List of Areas which the Area-wide Output Function will monitor</param>
		/// <remarks>This method assumes that the Area-wide Output Function has already been registered
		/// via the OutputFunctionFactory.Register typeof(T) and subsequently changed it's properties.  It
		/// is intended to simplify addition of Area-wide Output functions a single Device.</remarks>
		static void AddAreaWideOutputFunction(Device device, string name, OutputFunctionType type,
			System.Collections.Generic.List<Area> areaList)
		{
			// A device that is not an OutputDevice is rejected with an exception rather than
			// silently ignored.
			OutputDevice outputDevice = device as OutputDevice;
			if (outputDevice == null)
			{
				throw new System.ApplicationException("Only Output Devices may have OutputFunctions");
			}

			AreaWideOutputFunction newAreaWideOutputFunction =
				(AreaWideOutputFunction)OutputFunctionFactory.Make(type, OutputFunctionScopeTypes.AreaWide);
			newAreaWideOutputFunction.Name = name;
			// An empty list adds a function that watches no area.
			foreach (Area area in areaList)
			{
				newAreaWideOutputFunction.AddArea(area);
			}

			outputDevice.OutputFunctions.AddOutputFunction(newAreaWideOutputFunction);
		}

		/// <summary>
		/// Method to add a Panel-wide Output Function to a single Device. 
		/// </summary>
		/// <param name="device">The Device that is being given the new Panel-wide Output Function</param>
		/// <param name="name">The name of the Panel-wide Output Function</param>
		/// <param name="type">The type of the Panel-wide Output Function</param>
		/// <remarks>This method assumes that the Panel-wide Output Function has already been registered
		/// via the OutputFunctionFactory.Register typeof(T) and subsequently changed it's properties.  It
		/// is intended to simplify addition of Panel-wide Output functions a single Device.</remarks>
		public static void AddPanelWideOutputFunction(Device device, string name, OutputFunctionType type)
		{
			// Same guard as the area-wide case: a device that is not an output throws here.
			OutputDevice outputDevice = device as OutputDevice;
			if (outputDevice == null)
			{
				throw new System.ApplicationException("Only Output Devices may have OutputFunctions");
			}

			PanelWideOutputFunction newPanelWideOutputFunction =
				(PanelWideOutputFunction)OutputFunctionFactory.Make(type, OutputFunctionScopeTypes.PanelWide);
			newPanelWideOutputFunction.Name = name;
			outputDevice.OutputFunctions.AddOutputFunction(newPanelWideOutputFunction);
		}

		#endregion // Methods
	} // class MapSecurityPanelFactory
} // namespace Ixdalin.VALMEMEX.Domain
