/*
 * Builds and edits the nodes of the solution explorer's tree views (hardware, areas, inputs,
 * outputs, users, schedules and receivers) as domain objects are added, changed, moved or removed.
 * Every node stores its domain object in Tag, and the Find helper later locates nodes by matching
 * that Tag. Category nodes keep a typed List in their own Tag that mirrors their children, so the
 * Add and Remove methods update the tree and that list together. Remove methods call LazyLoad
 * first so the children they search for exist.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Win.UI
{
	public partial class SolutionExplorerView : IxdalinUserControl
	{
		/// <summary>
		/// Adds port child nodes under addTo, choosing the layout by the device's runtime type; a
		/// null device matches no branch and adds nothing.
		/// </summary>
		private void AppendDevicePorts(PortedDevice portedDevice, TreeNode addTo)
		{
			// insert a subnode for each port (Note: this may change when OnboardDDIFDevice and RelayDCMDevice are separated)
			if (portedDevice is OnboardDDIFDevice)
			{
				// Point and generic logical ports are added first, then output and printer ports,
				// so they appear in that order under the device.
				AppendPorts(portedDevice.GetPointAndGenericLogicalPortList(), addTo);
				AppendPorts(portedDevice.GetOutputAndPrinterPortList(), addTo);
			}
			else if (portedDevice is ZalnoNexDevice)
			{
				ZalnoNexDevice zalnoNex = portedDevice as ZalnoNexDevice;

				// First pass adds every port that is not a CALDELIO port directly under the device
				// node.
				foreach (Port port in portedDevice.PortList)
				{
					// CALDELIO ports are skipped here and added below under their loop or stub nodes,
					// which depend on the topology.
					if (!(port is CALDELIOPort))
					{
						AppendPort(port, addTo);
					}
				}

				// With a loop topology a single intermediate node is created; any other topology
				// value yields two stub nodes.
				if (zalnoNex.Topology == CALDELIOTopologyOptions.Loop)
				{
					// The same fixed image index 67 is used for both the normal and the selected
					// image.
					TreeNode loop = new TreeNode(zalnoNex.Loop.ToString()
						, 67
						, 67);
					// Tag
					loop.Tag = zalnoNex.Loop;
					addTo.Nodes.Add(loop);

					// The port's own node goes beneath the intermediate node, giving device, then
					// loop node, then port.
					AppendPort(zalnoNex.Loop, loop);
				}
				else
				{
					// Two sibling nodes are built, one per stub, each with its port appended
					// beneath it, so the first stub is listed before the second.
					TreeNode stub1 = new TreeNode(zalnoNex.FirstStub.ToString()
						, 67
						, 67);
					// Tag
					stub1.Tag = zalnoNex.FirstStub;
					addTo.Nodes.Add(stub1);

					AppendPort(zalnoNex.FirstStub, stub1);

					TreeNode stub2 = new TreeNode(zalnoNex.SecondStub.ToString()
						, 67
						, 67);
					// Tag
					stub2.Tag = zalnoNex.SecondStub;
					addTo.Nodes.Add(stub2);

					AppendPort(zalnoNex.SecondStub, stub2);
				}
			}
			else if (portedDevice != null)
			{
				// Any other ported device lists all its ports directly under addTo.
				AppendPorts(portedDevice.PortList, addTo);
			}
		}

		/// <summary>
		/// Appends a node for the internal program under addTo and returns it, or returns null
		/// without touching the tree when internalProgram is null.
		/// </summary>
		private TreeNode AppendIP(InternalProgramUI internalProgram, TreeNode addTo)
		{
			TreeNode Node = null;

			if (internalProgram != null)
			{
				// The icon is looked up from the object's runtime type, and the same index is used
				// for the normal and the selected image.
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(internalProgram));
				Node = new TreeNode(internalProgram.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = internalProgram;
				addTo.Nodes.Add(Node);
			}
			return Node;
		}

		/// <summary>
		/// Add an Area node to addTo node
		/// </summary>
		/// <param name="area"></param>
		/// <param name="addTo"></param>
		/// <returns></returns>
		private TreeNode AppendArea(Area area, TreeNode addTo)
		{
			TreeNode Node = null;

			if (area != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(area));
				Node = new TreeNode(area.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = area;
				// A Level2Area with contained areas, or any area with devices, gets a placeholder
				// child so the node shows as expandable before its real children are loaded.
				if ((area is Level2Area && (area as Level2Area).ContainedAreaList.Count > 0) || area.DeviceList.Count > 0)
				{
					Node.Nodes.Add("To Expand");
				}
				addTo.Nodes.Add(Node);
			}
			return Node;
		}

		/// <summary>
		/// Add a Level2Area node to addTo node
		/// </summary>
		/// <param name="area"></param>
		/// <param name="addTo"></param>
		/// <returns></returns>
		private TreeNode AppendLevel2Area(Level2Area area, TreeNode addTo)
		{
			TreeNode Node = null;

			if (area != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(area));
				// The label is the area's ToString followed directly by its AreaTypeString, with
				// no separator added.
				Node = new TreeNode(area.ToString() + area.AreaTypeString
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = area;
				// Same placeholder rule as AppendArea: contained areas or devices make the node
				// expandable.
				if ((area!= null && area.ContainedAreaList.Count > 0) || area.DeviceList.Count > 0)
				{
					Node.Nodes.Add("To Expand");
				}
				addTo.Nodes.Add(Node);
			}
			return Node;
		}

		/// <summary>
		/// Appends under the first category node of the users tree, Nodes[0].Nodes[0]; the
		/// following methods use fixed positions 1 to 7 for day models, time models, holidays, area
		/// time models, access profiles, smartkey profiles and users, so those positions must not
		/// change.
		/// </summary>
		private TreeNode AppendOperationSet(OperationSet operationSet)
		{
			TreeNode Node = null;

			if (operationSet != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(operationSet));
				Node = new TreeNode(operationSet.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = operationSet;
				m_UsersTreeView.Nodes[0].Nodes[0].Nodes.Add(Node);
			}
			return Node;
		}

		private TreeNode AppendDayModel(DayModel dayModel)
		{
			TreeNode Node = null;

			if (dayModel != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(dayModel));
				Node = new TreeNode(dayModel.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = dayModel;
				// Category position 1 holds day models.
				m_UsersTreeView.Nodes[0].Nodes[1].Nodes.Add(Node);
			}
			return Node;
		}

		private TreeNode AppendTimeModel(TimeModel timeModel)
		{
			TreeNode Node = null;

			if (timeModel != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(timeModel));
				Node = new TreeNode(timeModel.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = timeModel;
				// Category position 2 holds time models.
				m_UsersTreeView.Nodes[0].Nodes[2].Nodes.Add(Node);
			}
			return Node;
		}

		private TreeNode AppendHoliday(Holiday holiday)
		{
			TreeNode Node = null;

			if (holiday != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(holiday));
				Node = new TreeNode(holiday.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = holiday;
				// Category position 3 holds holidays.
				m_UsersTreeView.Nodes[0].Nodes[3].Nodes.Add(Node);
			}
			return Node;
		}

		private TreeNode AppendAreaTimeModel(AreaTimeModel areaTimeModel)
		{
			TreeNode Node = null;

			if (areaTimeModel != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(areaTimeModel));
				Node = new TreeNode(areaTimeModel.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = areaTimeModel;
				// Category position 4 holds area time models.
				m_UsersTreeView.Nodes[0].Nodes[4].Nodes.Add(Node);
			}
			return Node;
		}

		private TreeNode AppendAccessProfile(AccessProfile accessProfile)
		{
			TreeNode Node = null;

			if (accessProfile != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(accessProfile));
				Node = new TreeNode(accessProfile.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = accessProfile;
				// Category position 5 holds access profiles.
				m_UsersTreeView.Nodes[0].Nodes[5].Nodes.Add(Node);
			}
			return Node;
		}

		private TreeNode AppendSmartkeyProfile(SmartkeyProfile smartkeyProfile)
		{
			TreeNode Node = null;

			if (smartkeyProfile != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(smartkeyProfile));
				Node = new TreeNode(smartkeyProfile.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = smartkeyProfile;
				// Category position 6 holds smartkey profiles.
				m_UsersTreeView.Nodes[0].Nodes[6].Nodes.Add(Node);
			}
			return Node;
		}

		private TreeNode AppendUser(PanelUser user)
		{
			TreeNode Node = null;

			if (user != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(user));
				Node = new TreeNode(user.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = user;
				// The new user is added at the end of the users category, position 7, without
				// regard to sort order; InsertUser is the sorted variant.
				m_UsersTreeView.Nodes[0].Nodes[7].Nodes.Add(Node);
				// Admin accounts are drawn red and user accounts blue; any other account type
				// keeps the default color.
				if (user.AccountType == UserAccountTypes.AdminAccess)
				{
					Node.ForeColor = Color.Red;
				}
				else if (user.AccountType == UserAccountTypes.UserAccess)
				{
					Node.ForeColor = Color.Blue;
				}
			}
			return Node;
		}

		/// <summary>
		/// Like AppendUser, but places the node at the user's position in the panel's sorted user
		/// list rather than at the end.
		/// </summary>
		private TreeNode InsertUser(PanelUser user)
		{
			TreeNode Node = null;

			if (user != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(user));
				Node = new TreeNode(user.ToString(), iconIndex, iconIndex);
				// Tag
				Node.Tag = user;
				TreeNode nodeUsers = m_UsersTreeView.Nodes[0].Nodes[7];
				// The index is the user's position in the sorted list returned by its owning
				// panel.
				int index = user.BelongsTo.GetPanelUserSortedList(!Program.ApplicationOverrides.DebugSolutionExplorer).IndexOf(user);
				// If the first existing child has no Tag, it stays at the top and the user moves
				// one slot down; for example a sorted index of 0 becomes 1, so the new node lands
				// right after that untagged child.
				if (index == 0 &&
					nodeUsers.Nodes.Count > 0 &&
					nodeUsers.Nodes[0].Tag == null)
				{
					index = 1;
				}
				nodeUsers.Nodes.Insert(index, Node);
				if (user.AccountType == UserAccountTypes.AdminAccess)
				{
					Node.ForeColor = Color.Red;
				}
				else if (user.AccountType == UserAccountTypes.UserAccess)
				{
					Node.ForeColor = Color.Blue;
				}
			}
			return Node;
		}

		private TreeNode AppendSchedule(ScheduledAction sked)
		{
			TreeNode Node = null;

			if (sked != null)
			{
				int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(sked));
				Node = new TreeNode(sked.ToString()
					, iconIndex
					, iconIndex);
				// Tag
				Node.Tag = sked;
				// Schedules go directly under the schedules tree's single root node.
				m_SchedulesTreeView.Nodes[0].Nodes.Add(Node);
			}
			return Node;
		}

		/// <summary>
		/// Rebuilds the device's node in both the hardware and the areas views.
		/// </summary>
		public void RefreshDevice(Device device)
		{
			RefreshDevice(device, m_HardwareTreeView);
			RefreshDevice(device, m_AreasTreeView);
		}

		/// <summary>
		/// Replaces the device's node by removing it and appending a freshly built one under the
		/// same parent, keeping its expanded state and, when needed, the selection. A device not
		/// found, or found only as a root node, is left alone.
		/// </summary>
		void RefreshDevice(Device device, TreeView treeView)
		{
			TreeNode node = Find(device, treeView.Nodes, true);
			if (node != null && node.Parent != null)
			{
				// Expanded state, parent and selection are read before Remove, because afterwards
				// the node is detached from the tree.
				bool bExpanded = node.IsExpanded;
				TreeNode parent = node.Parent;
				TreeNode selected = treeView.SelectedNode;
				node.Remove();

				node = AppendDevice(device, parent);
				if (bExpanded)
				{
					node.Expand();
				}
				// A removed node and its descendants report a null TreeView, so this detects that
				// the selection was inside the replaced subtree and moves it to the new node.
				if (selected != null && selected.TreeView == null)
				{
					treeView.SelectedNode = node;
				}
			}
		}

		/// <summary>
		/// Adds a device node under the current selection of the active view, clears the cached
		/// views the device affects, and reloads the group bar item.
		/// </summary>
		public void AddDevice(Device device)
		{
			if (SelectedGroup == GroupBarTypes.Areas)
			{
				// In the areas view only connected devices or the three virtual device types are
				// added, and only when a node is selected to act as the parent.
				if (device != null &&
					(device.ConnectedTo != null
					|| device is VirtualPointDevice
					|| device is VirtualOutputDevice
					|| device is VirtualKeySwitchDevice)
					&& m_AreasTreeView != null
					&& m_AreasTreeView.SelectedNode != null)
				{
					TreeNode areaNode = m_AreasTreeView.SelectedNode;
					AppendDevice(device, areaNode);
				}
			}
			else
			{
				if (device != null && device.ConnectedTo != null && m_HardwareTreeView != null && m_HardwareTreeView.SelectedNode != null)
				{
					TreeNode parentNode = m_HardwareTreeView.SelectedNode;
					// A device on an CALDELIO port belongs under that port's loop or stub node, not
					// under the gateway. If the selection is itself an CALDELIO port, the search steps
					// up to the gateway and then looks for the child node tagged with the device's
					// port. When none matches, the device is appended under the node reached so
					// far.
					if (device.ConnectedTo is CALDELIOPort && !(device.ConnectedTo).Equals(parentNode.Tag))
					{
						if (parentNode.Tag is CALDELIOPort)
						{
							parentNode = parentNode.Parent;
						}

						// Only direct children of the gateway node are searched, which is where
						// the loop and stub nodes sit.
						foreach (TreeNode childNode in parentNode.Nodes)
						{
							if ((device.ConnectedTo).Equals(childNode.Tag))
							{
								parentNode = childNode;
								break;
							}
						}
					}

					AppendDevice(device, parentNode);
					// The parent is scrolled into view and expanded so the new device is visible.
					parentNode.EnsureVisible();
					parentNode.Expand();
				}

				//  Reset  area view in those situations
				ClearAreas();

				// Inputs are cleared for point devices, or for ported devices whose ports have a
				// connected point or generic logical device.
				if ((device is PointDevice) || ((device is PortedDevice) && (device as PortedDevice).GetPortsWithConnectedPointOrGenericLogicalDevice().Count > 0))
				{
					ClearInputs();
				}

				// Outputs are cleared for output devices, or for ported devices with connected
				// outputs or printers.
				if ((device is OutputDevice) || (device is CaldelioOutputDevice) || ((device is PortedDevice) && (device as PortedDevice).GetPortsWithConnectedOutputsOrPrinters().Count > 0))
				{
					ClearOutputs();
				}

				if ((device is KeySwitchDevice) || (device is VirtualKeySwitchDevice))
				{
					ClearInputs();
				}
			}
			// These flags are raised only around the LoadGroupBarItem call and cleared right after
			// it, so they are in effect only for that one reload.
			if (device is VirtualPointDevice)
			{
				m_bCreateVirtualPoint = true;
			}
			if (device is VirtualOutputDevice)
			{
				m_bCreateVirtualOutput = true;
			}
			if (device is VirtualKeySwitchDevice)
			{
				m_bCreateVirtualKeySwitch = true;
			}
			LoadGroupBarItem();
			m_bCreateVirtualPoint = false;
			m_bCreateVirtualOutput = false;
			m_bCreateVirtualKeySwitch = false;
		}

		/// <summary>
		/// Refreshes the device's label in each view that can show it: hardware always, areas when
		/// connected, inputs for point or key switch devices, outputs for output devices.
		/// </summary>
		public void UpdateDevice(Device device)
		{
			if (device != null)
			{
				UpdateDevice(device, m_HardwareTreeView);
				if (device.ConnectedTo != null)
				{
					UpdateDevice(device, m_AreasTreeView);
				}
				if (device is PointDevice || device is KeySwitchDevice)
				{
					UpdateDevice(device, m_InputsTreeView);
				}
				if (device is OutputDevice || device is CaldelioOutputDevice)
				{
					UpdateDevice(device, m_OutputsTreeView);
				}
			}
		}


		/// <summary>
		/// Refreshes the label of a point type node in the inputs view; a missing view or node is
		/// ignored.
		/// </summary>
		public void UpdateLSPointType(LSPointTypes lsp)
		{
			if (lsp != null && m_InputsTreeView != null)
			{
				TreeNode node = Find(lsp, m_InputsTreeView.Nodes, true);
				if (node != null)
				{
					node.Text = lsp.ToString();
				}
			}
		}

		/// <summary>
		/// Updates only the node's text; the node, its children and its Tag are left as they are.
		/// </summary>
		void UpdateDevice(Device device, TreeView treeView)
		{
			if (device != null && treeView != null)
			{
				TreeNode node = Find(device, treeView.Nodes, true);
				if (node != null)
				{
					node.Text = device.ToString();
				}
			}
		}

		public void UpdateIPReceiver(IPReceiver ipReceiver)
		{
			if (ipReceiver != null && m_LPRTreeView != null)
			{
				TreeNode node = Find(ipReceiver, m_LPRTreeView.Nodes, true);
				if (node != null)
				{
					node.Text = ipReceiver.ToString();
				}
			}
		}

		/// <summary>
		/// Moves the device's hardware node one place among its siblings; a node already first (Up)
		/// or last (Down) is reinserted at its own index and stays put.
		/// </summary>
		public void MoveDevice(Device device, MoveDirection direction)
		{
			if (device != null && m_HardwareTreeView != null)
			{
				TreeNode node = Find(device, m_HardwareTreeView.Nodes, true);
				if (node != null)
				{
					TreeNode parent = node.Parent;
					int index = node.Index;

					// Up takes the previous sibling's index, one lower; removing the node and
					// inserting it there puts it before that sibling. With A, B, C, moving B up
					// gives index 0, then A, C, then B, A, C.
					if (direction == MoveDirection.Up)
					{
						if (node.PrevNode != null)
						{
							index = node.PrevNode.Index;
						}
					}
					else
					{
						// Down takes the next sibling's index, one higher; after removal that
						// index is just past the former next sibling. With A, B, C, moving B down
						// gives index 2, then A, C, then A, C, B.
						if (node.NextNode != null)
						{
							index = node.NextNode.Index;
						}
					}

					node.Remove();
					parent.Nodes.Insert(index, node);
				}
			}
		}

		/// <summary>
		/// Removes the device's node from the view of the selected group; in the points and outputs
		/// groups it also removes it from the hardware and areas views and from the category's
		/// device list.
		/// </summary>
		public void RemoveDevice(Device device)
		{
			if (device != null)
			{
				if (SelectedTreeView != null && SelectedTreeView.SelectedNode != null)
				{
					// The selected node is lazily loaded first so its children exist to be
					// searched.
					this.LazyLoad(SelectedTreeView.SelectedNode);
				}

				if ((SelectedGroup == GroupBarTypes.Hardware) && m_HardwareTreeView != null && m_HardwareTreeView.SelectedNode != null)
				{
					TreeNode hwSelected = m_HardwareTreeView.SelectedNode;

					// If the selected node is the device itself, it is removed directly; otherwise
					// the device is looked for among its children.
					TreeNode node = device.Equals(hwSelected.Tag)
						? hwSelected
						: null;

					if (node == null)
					{
						// The same CALDELIO port resolution as in AddDevice is used here so that the
						// device is searched under the node for its own port.
						if (device.ConnectedTo is CALDELIOPort && !(device.ConnectedTo).Equals(hwSelected.Tag))
						{
							if (hwSelected.Tag is CALDELIOPort)
							{
								hwSelected = hwSelected.Parent;
							}

							foreach (TreeNode childNode in hwSelected.Nodes)
							{
								if ((device.ConnectedTo).Equals(childNode.Tag))
								{
									hwSelected = childNode;
									break;
								}
							}
						}

						// Only the children of the resolved node are searched, not the whole tree.
						node = Find(device, hwSelected.Nodes, false);
					}

					if (node != null)
					{
						node.Remove();
					}

					// As in AddDevice, the affected cached views are cleared after removal.
					ClearAreas();

					if ((device is PointDevice) || ((device is PortedDevice) && (device as PortedDevice).GetPortsWithConnectedPointOrGenericLogicalDevice().Count > 0))
					{
						ClearInputs();
					}

					if ((device is KeySwitchDevice) || (device is VirtualKeySwitchDevice))
					{
						ClearInputs();
					}

					if ((device is OutputDevice) || (device is CaldelioOutputDevice) || ((device is PortedDevice) && (device as PortedDevice).GetPortsWithConnectedOutputsOrPrinters().Count > 0))
					{
						ClearOutputs();
					}
				}
				else if (SelectedGroup == GroupBarTypes.Areas && m_AreasTreeView != null && m_AreasTreeView.SelectedNode != null)
				{
					// In the areas view only the selected area's direct children are searched.
					TreeNode node = Find(device, m_AreasTreeView.SelectedNode.Nodes, false);
					if (node != null)
					{
						node.Remove();
					}
				}
				else if (SelectedGroup == GroupBarTypes.Points || SelectedGroup == GroupBarTypes.Outputs)
				{
					if (SelectedTreeView != null)
					{
						// The first root node is the default search base when no category node
						// matches the localized text below.
						TreeNode treeNode = SelectedTreeView.Nodes[0];
						
						if (SelectedGroup == GroupBarTypes.Points)
						{
							// Category nodes are matched by their localized caption, so these
							// resource keys must match the captions the nodes were built with.
							string p = Program.ResourceManager.GetString("Points");
							if (device != null && device is VirtualPointDevice)
							{
								p = Program.ResourceManager.GetString("VirtualPoints");
							}
							if (device != null && device is VirtualKeySwitchDevice)
							{
								p = Program.ResourceManager.GetString("VirtualKeySwitches");
							}
							foreach (TreeNode treeN in SelectedTreeView.Nodes)
							{
								if (treeN.Text == p)
								{
									treeNode = treeN;
									break;
								}
							}
						}
							
						if (SelectedGroup == GroupBarTypes.Outputs)
						{
							string o = Program.ResourceManager.GetString("Outputs");
							if (device != null && device is VirtualOutputDevice)
							{
								o = Program.ResourceManager.GetString("VirtualOutputs");
							}
							foreach (TreeNode treeN in SelectedTreeView.Nodes)
							{
								if (treeN.Text == o)
								{
									treeNode = treeN;
									break;
								}
							}
						}
						TreeNode node = Find(device, treeNode.Nodes, false);
						if (node != null)
						{
							node.Remove();
							(treeNode.Tag as List<Device>).Remove(device);

							// The same device may appear in the hardware and areas trees, so its
							// nodes are removed there as well.
							node = Find(device, m_HardwareTreeView.Nodes, true);
							if (node != null)
							{
								node.Remove();
							}

							node = Find(device, m_AreasTreeView.Nodes, true);
							if (node != null)
							{
								node.Remove();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Remove the area from the view
		/// </summary>
		/// <param name="area"></param>
		public void RemoveArea(Level2Area area)
		{
			if (area != null)
			{
				// The first root is lazily loaded so that Find can reach the area node.
				this.LazyLoad(m_AreasTreeView.Nodes[0]);
				TreeNode node = Find(area, m_AreasTreeView.Nodes[0].Nodes, true);
				if (node != null)
				{
					// Update the Tag
					if (node.Parent != null)
					{
						// The area is removed from the parent's list only when that Tag is a List
						// of Area; the node is removed in either case.
						if (node.Parent.Tag is List<Area>)
							(node.Parent.Tag as List<Area>).Remove(area);
					}

					// Remove the node
					node.Remove();
				}
			}
		}

		/// <summary>
		/// Each removal method below lazily loads its fixed category, removes the object from the
		/// category's Tag list, then removes the node; nothing changes when the node is not found.
		/// </summary>
		public void RemoveOperationSet(OperationSet operationSet)
		{
			if (operationSet != null)
			{
				this.LazyLoad(m_UsersTreeView.Nodes[0].Nodes[0]);
				TreeNode node = Find(operationSet, m_UsersTreeView.Nodes[0].Nodes[0].Nodes, false);
				if (node != null)
				{
					(m_UsersTreeView.Nodes[0].Nodes[0].Tag as List<OperationSet>).Remove(operationSet);
					node.Remove();
				}
			}
		}

		public void RemoveDayModel(DayModel dayModel)
		{
			if (dayModel != null)
			{
				this.LazyLoad(m_UsersTreeView.Nodes[0].Nodes[1]);
				TreeNode node = Find(dayModel, m_UsersTreeView.Nodes[0].Nodes[1].Nodes, false);
				if (node != null)
				{
					(m_UsersTreeView.Nodes[0].Nodes[1].Tag as List<DayModel>).Remove(dayModel);
					node.Remove();
				}
			}
		}

		public void RemoveTimeModel(TimeModel timeModel)
		{
			if (timeModel != null)
			{
				this.LazyLoad(m_UsersTreeView.Nodes[0].Nodes[2]);
				TreeNode node = Find(timeModel, m_UsersTreeView.Nodes[0].Nodes[2].Nodes, false);
				if (node != null)
				{
					(m_UsersTreeView.Nodes[0].Nodes[2].Tag as List<TimeModel>).Remove(timeModel);
					node.Remove();
				}
			}
		}

		public void RemoveHoliday(Holiday holiday)
		{
			if (holiday != null)
			{
				this.LazyLoad(m_UsersTreeView.Nodes[0].Nodes[3]);
				TreeNode node = Find(holiday, m_UsersTreeView.Nodes[0].Nodes[3].Nodes, false);
				if (node != null)
				{
					(m_UsersTreeView.Nodes[0].Nodes[3].Tag as List<Holiday>).Remove(holiday);
					node.Remove();
				}
			}
		}

		public void RemoveAreaTimeModel(AreaTimeModel areaTimeModel)
		{
			if (areaTimeModel != null)
			{
				this.LazyLoad(m_UsersTreeView.Nodes[0].Nodes[4]);
				TreeNode node = Find(areaTimeModel, m_UsersTreeView.Nodes[0].Nodes[4].Nodes, false);
				if (node != null)
				{
					(m_UsersTreeView.Nodes[0].Nodes[4].Tag as List<AreaTimeModel>).Remove(areaTimeModel);
					node.Remove();
				}
			}
		}

		public void RemoveAccessProfile(AccessProfile accessProfile)
		{
			if (accessProfile != null)
			{
				this.LazyLoad(m_UsersTreeView.Nodes[0].Nodes[5]);
				TreeNode node = Find(accessProfile, m_UsersTreeView.Nodes[0].Nodes[5].Nodes, false);
				if (node != null)
				{
					(m_UsersTreeView.Nodes[0].Nodes[5].Tag as List<AccessProfile>).Remove(accessProfile);
					node.Remove();
				}
			}
		}

		public void RemoveSmartkeyProfile(SmartkeyProfile smartkeyProfile)
		{
			if (smartkeyProfile != null)
			{
				this.LazyLoad(m_UsersTreeView.Nodes[0].Nodes[6]);
				TreeNode node = Find(smartkeyProfile, m_UsersTreeView.Nodes[0].Nodes[6].Nodes, false);
				if (node != null)
				{
					(m_UsersTreeView.Nodes[0].Nodes[6].Tag as List<SmartkeyProfile>).Remove(smartkeyProfile);
					node.Remove();
				}
			}
		}

		public void RemoveUser(PanelUser user)
		{
			if (user != null)
			{
				this.LazyLoad(m_UsersTreeView.Nodes[0].Nodes[7]);
				TreeNode node = Find(user, m_UsersTreeView.Nodes[0].Nodes[7].Nodes, false);
				if (node != null)
				{
					(m_UsersTreeView.Nodes[0].Nodes[7].Tag as List<PanelUser>).Remove(user);
					node.Remove();
				}
			}
		}

		public void RemoveSchedule(ScheduledAction sked)
		{
			if (sked != null)
			{
				this.LazyLoad(m_SchedulesTreeView.Nodes[0]);
				TreeNode node = Find(sked, m_SchedulesTreeView.Nodes[0].Nodes, false);
				if (node != null)
				{
					(m_SchedulesTreeView.Nodes[0].Tag as List<ScheduledAction>).Remove(sked);
					node.Remove();
				}
			}
		}

		/// <summary>
		/// Removes a receiver from the list node that is selected, or from the parent of a selected
		/// receiver node; without a selection nothing happens.
		/// </summary>
		public void RemoveIPReceiver(IPReceiver ipReceiver)
		{
			if (ipReceiver != null)
			{
				TreeNode tn = null;
				TreeNode parent = null;
				if (ipReceiver != null && m_LPRTreeView != null && m_LPRTreeView.SelectedNode != null)
				{
					parent = m_LPRTreeView.SelectedNode;
					if (parent.Tag is IPReceiver)
					{
						// A selected receiver is replaced by its parent, which holds the receiver
						// list in its Tag.
						parent = parent.Parent;
					}
					this.LazyLoad(parent);
					tn = Find(ipReceiver, parent.Nodes, false);
					if (tn != null)
					{
						(parent.Tag as List<IPReceiver>).Remove(ipReceiver);
						tn.Remove();
					}
				}				
			}
		}

		/// <summary>
		/// Removes a custom point type node found by localized captions: the point types root, then
		/// its custom point types child, whose Tag holds the matching list.
		/// </summary>
		public void RemovePointType(LSPointTypes LSPoint)
		{
			if (LSPoint != null)
			{
				this.LazyLoad(m_InputsTreeView.Nodes[0]);

				TreeNode root = null;
				foreach (TreeNode tn in m_InputsTreeView.Nodes)
				{
					if (tn.Text == Program.ResourceManager.GetString("PointTypes"))
					{
						root = tn;
						break;
					}
				}
				TreeNode cutomRoot = null;
				foreach (TreeNode tn in root.Nodes)
				{
					if (tn.Text == Program.ResourceManager.GetString("CustomPointTypes"))
					{
						cutomRoot = tn;
						break;
					}
				}

				TreeNode lsPointTn = Find(LSPoint, cutomRoot.Nodes, false);
				if (lsPointTn != null)
				{
					(cutomRoot.Tag as List<LSPointTypes>).Remove(LSPoint);
					lsPointTn.Remove();
				}
			}
		}
		#region Add functions

		/// <summary>
		/// Appends the area under whatever node is selected in the areas view and returns the new
		/// node, or null when nothing is selected or area is null.
		/// </summary>
		public TreeNode AddArea(Area area)
		{
			TreeNode node = null;
			if (area != null)
			{
				if (m_AreasTreeView.SelectedNode != null)
				{
					node = AppendArea(area, m_AreasTreeView.SelectedNode);
					// The area is added to the parent's list only when that Tag is a List of Area,
					// keeping the list in line with the children.
					if (m_AreasTreeView.SelectedNode.Tag is List<Area>)
					{
						(m_AreasTreeView.SelectedNode.Tag as List<Area>).Add(area);
					}
					m_AreasTreeView.SelectedNode.Expand();
				}
			}
			return node;
		}

		/// <summary>
		/// Appends the node, records the object in the category's Tag list, then expands the
		/// category so the new entry shows.
		/// </summary>
		public TreeNode AddOperationSet(OperationSet operationSet)
		{
			TreeNode node = null;
			if (operationSet != null)
			{
				node = AppendOperationSet(operationSet);
				(m_UsersTreeView.Nodes[0].Nodes[0].Tag as List<OperationSet>).Add(operationSet);
				m_UsersTreeView.Nodes[0].Nodes[0].Expand();
			}
			return node;
		}

		/// <summary>
		/// Same sequence as AddOperationSet, using the day model category at position 1.
		/// </summary>
		public TreeNode AddDayModel(DayModel dayModel)
		{
			TreeNode node = null;
			if (dayModel != null)
			{
				node = AppendDayModel(dayModel);
				(m_UsersTreeView.Nodes[0].Nodes[1].Tag as List<DayModel>).Add(dayModel);
				m_UsersTreeView.Nodes[0].Nodes[1].Expand();
			}
			return node;
		}
		#endregion
	}
}
