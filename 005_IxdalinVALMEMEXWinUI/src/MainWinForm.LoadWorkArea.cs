/*
 * Fills the docking client panel with the editor that matches the current explorer selection. A
 * ZalnoNexDevice or CALDELIOPort in the System group gets a gateway view. A DayModel or single
 * Holiday in the Users group gets its own view when the operator check passes. A List<Holiday>
 * gets a holiday calendar when m_ShowHolidaysInCalendar is set, and anything else shows
 * m_WorkArea. Each view's events are wired to the explorer tree, the property grid and background
 * validation before it loads its data, and controls are only added to m_DockingClientPanel, never
 * removed here. Afterwards a selected DEModuleDevice has its port visibility recomputed, and the
 * selected group is stored in m_LastSelectedGroup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.VALMEMEX.Application;
using AMS.Profile;

using log4net;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Represents the main menu of VALMEMEX application.
    /// </summary>
    public partial class MainWinForm : Syncfusion.Windows.Forms.Tools.RibbonForm  
    {
        #region Private Methods
        
        /// <summary>
        /// Branches are tested in order and the first match wins. When the selected group is System
        /// or Users, SelectedNode.Tag is read, so a node must be selected in those groups.
        /// </summary>
        private void LoadWorkArea()
        {
            // The IsInfoEnabled guard skips the log4net call entirely when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start LoadWorkArea");
            }

            // A port selection is accepted here too; the gateway that owns it is reached through
            // its ParentDevice below.
            if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.System &&
                (m_PanelExplorerView.SelectedNode.Tag is ZalnoNexDevice || m_PanelExplorerView.SelectedNode.Tag is CALDELIOPort))
            {
                // The as-cast yields null when the tag is a port, which triggers the fallback on
                // the next lines.
                ZalnoNexDevice zalnoNex = m_PanelExplorerView.SelectedNode.Tag as ZalnoNexDevice;
                // A selected port whose parent is not an ZalnoNexDevice leaves zalnoNex null
                // and the Topology read below throws.
                if (zalnoNex == null)
                    zalnoNex = ((CALDELIOPort)m_PanelExplorerView.SelectedNode.Tag).ParentDevice as ZalnoNexDevice;

                ZalnoNexView gatewayView;
                // Only the Stubs topology gets the stubs view; every other topology value falls to
                // the loop view.
                if (zalnoNex.Topology == CALDELIOTopologyOptions.Stubs)
                    gatewayView = new ZalnoNexStubsView();
                else
                    gatewayView = new ZalnoNexLoopView();

                gatewayView.Dock = DockStyle.Fill;
                gatewayView.ImageList = m_SmallImageList;

                // The handler captures zalnoNex, so the toolbox refresh always targets the gateway
                // this view was built for, whatever the event argument is.
                gatewayView.OperationCompleted += delegate(object sender, Device e)
                {
                    RefreshToolbox(zalnoNex);
                };

                // This is a reference comparison. Re-selecting the device already shown only
                // refreshes the grid, while a different device is pushed through
                // SetSelectedObject.
                gatewayView.DeviceSelected += delegate(object sender, Device e)
                {
                    if (m_PropertyPageView.PropGrid.SelectedObject != (object)e)
                    {
                        SetSelectedObject(e);
                    }
                    else
                    {
                        m_PropertyPageView.PropGrid.RefreshProperties();
                    }
                };

                // The tree is updated first. Then two separate threads run the panel and
                // unique-name validations without being awaited, so the handler returns at once
                // and both checks run alongside each other and the UI.
                gatewayView.DeviceAdded += delegate(object sender, Device e)
                {
                    m_PanelExplorerView.AddDevice(e);
                    new Thread(() => ValidatePanel()).Start();
                    new Thread(() => ValidatePanelUniqueNames()).Start();
                };

                // This mirrors DeviceAdded: the tree node is removed, then both validations
                // restart on new threads.
                gatewayView.DeviceRemoved += delegate(object sender, Device e)
                {
                    m_PanelExplorerView.RemoveDevice(e);
                    new Thread(() => ValidatePanel()).Start();
                    new Thread(() => ValidatePanelUniqueNames()).Start();
                };

                // Deletion is delegated to DeleteDevice, which is distinct from DeviceRemoved;
                // this handler does not touch the tree or start validation itself.
                gatewayView.DeviceDelete += delegate(object sender, Device e)
                {
                    DeleteDevice(e);
                };

                // The move direction from the view is passed straight to the explorer so the tree
                // order follows the view.
                gatewayView.DeviceMoved += delegate(object sender, Device e, MoveDirection direction)
                {
                    m_PanelExplorerView.MoveDevice(e, direction);
                };

                gatewayView.DeviceDoubleClicked += delegate(object sender, Device e)
                {
                    m_PanelExplorerView.SelectObjectInCurrentGroup(e);
                };

                // Loading comes after every subscription, so any event the view raises while
                // loading already reaches its handler.
                gatewayView.LoadGateway(zalnoNex);

                m_DockingClientPanel.Controls.Add(gatewayView);
            }
            else if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Users &&
                   m_PanelExplorerView.SelectedNode.Tag is DayModel)
            {
                // The view is shown when there is no current panel, no operator, an operator
                // without CanAddChangeDeleteUsers, or an operator with
                // CanAddChangeDeleteUsersAndProfiles. Only an operator with the first right but
                // not the second gets no view, and then nothing is added to the panel.
                if (ValmemexSession.CurrentPanel == null ||
                    ValmemexSession.Operator == null ||
                    !ValmemexSession.Operator.CanAddChangeDeleteUsers() ||
                        ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    DayModelView dayModelView = new DayModelView();
                    dayModelView.Dock = DockStyle.Fill;
                    // With no current panel the view does not allow user interaction.
                    dayModelView.AllowUserInteraction = ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.IsEditable;

                    // A day-model edit only refreshes the property grid; the tree node text is
                    // left as is.
                    dayModelView.DayModelChanged += delegate(object sender, DayModel e)
                    {
                        m_PropertyPageView.PropGrid.RefreshProperties();
                    };

                    // The branch condition already proved the tag is a DayModel, so this cast
                    // cannot yield null.
                    dayModelView.LoadDayModel(m_PanelExplorerView.SelectedNode.Tag as DayModel);

                    m_DockingClientPanel.Controls.Add(dayModelView);

                }
            }
            else if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Users &&
                    m_PanelExplorerView.SelectedNode.Tag is Holiday)
            {
                // This is the same operator test as for day models, so the same operator sees no
                // holiday view and nothing is docked.
                if (ValmemexSession.CurrentPanel == null ||
                   ValmemexSession.Operator == null ||
                   !ValmemexSession.Operator.CanAddChangeDeleteUsers() ||
                       ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    HolidayView holidayView = new HolidayView();
                    holidayView.Dock = DockStyle.Fill;

                    // The theme follows the first checked item in the order Black, Blue, Silver.
                    // If none is checked, the view keeps its own default theme.
                    if (m_BlackToolStripMenuItem.Checked)
                    {
                        holidayView.Office2007Theme = GridVisualStyles.Office2007Black;
                    }
                    else if (m_BlueToolStripMenuItem.Checked)
                    {
                        holidayView.Office2007Theme = GridVisualStyles.Office2007Blue;
                    }
                    else if (m_SilverToolStripMenuItem.Checked)
                    {
                        holidayView.Office2007Theme = GridVisualStyles.Office2007Silver;
                    }

                    // A newly added holiday is inserted into the tree and immediately selected,
                    // which moves the explorer selection away from the current node.
                    holidayView.HolidayAdded += delegate(object sender, Holiday e)
                    {
                        m_PanelExplorerView.AddHoliday(e);
                        
                        m_PanelExplorerView.SelectObjectInCurrentGroup(e);
                    };
                    
                    // Here the changed holiday is the selected node's object, so the selected
                    // node's text is renamed directly, without a lookup.
                    holidayView.HolidayChanged += delegate(object sender, Holiday e)
                    {
                        m_PanelExplorerView.SelectedNode.Text = e.ToString();
                        m_PropertyPageView.PropGrid.RefreshProperties();
                    };

                    holidayView.LoadHoliday(m_PanelExplorerView.SelectedNode.Tag as Holiday);

                    m_DockingClientPanel.Controls.Add(holidayView);
                }
            }
            else if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Users &&
                    m_PanelExplorerView.SelectedNode.Tag is List<Holiday> &&
                    m_ShowHolidaysInCalendar)
            {
                HolidayView holidayView = new HolidayView();
                holidayView.Dock = DockStyle.Fill;

                // Only the calendar variant gets a context menu. Its single item is labelled from
                // the "List View" resource string and invokes OnHolidayListViewClick.
                holidayView.ContextMenuStrip = new ContextMenuStrip();
                holidayView.ContextMenuStrip.Items.Add(new ToolStripMenuItem(Program.ResourceManager.GetString("List View"), null, new EventHandler(OnHolidayListViewClick)));

                if (m_BlackToolStripMenuItem.Checked)
                {
                    holidayView.Office2007Theme = GridVisualStyles.Office2007Black;
                }
                else if (m_BlueToolStripMenuItem.Checked)
                {
                    holidayView.Office2007Theme = GridVisualStyles.Office2007Blue;
                }
                else if (m_SilverToolStripMenuItem.Checked)
                {
                    holidayView.Office2007Theme = GridVisualStyles.Office2007Silver;
                }

                holidayView.HolidayAdded += delegate(object sender, Holiday e) 
                {
                    m_PanelExplorerView.AddHoliday(e);
                    // Unlike the single-holiday view, the calendar does not select the new
                    // holiday; it calls RefreshControls instead.
                    RefreshControls();
                };
                
                holidayView.HolidayChanged += delegate(object sender, Holiday e)
                {
                    // The holiday's node is searched for because the selected node is the list,
                    // not the holiday. When no node is found, the rename is skipped but
                    // RefreshControls still runs.
                    TreeNode node = m_PanelExplorerView.FindObject(e);
                    if (node != null)
                    {
                        node.Text = e.ToString();
                    }
                    RefreshControls();
                };
                holidayView.LoadHolidays(m_PanelExplorerView.SelectedNode.Tag as List<Holiday>);

                m_DockingClientPanel.Controls.Add(holidayView);
            }
            else
            {
                // The shared work area is made visible before being docked as the fallback
                // content.
                m_WorkArea.Visible = true;

                m_DockingClientPanel.Controls.Add(m_WorkArea);
            }


            // This check is separate from the branch chain above, so it runs whichever view was
            // docked.
            if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.System &&
                m_PanelExplorerView.SelectedNode.Tag is DEModuleDevice)
            {
                (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).AddNewOutputports();
				
				// Output ports are shown only while nothing is connected to the communicator port;
				// a connected communicator hides all seven.
				bool isVisible = ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).CommunicatorPort.ConnectedDevice == null) ? true : false;
                // The communicator stays visible only if all seven output ports exist and none is
                // connected. For example, one connected Output3Port or one null Output5Port hides
                // it.
                bool isCommunicatorVisible = true;
                if ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output1Port == null || (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output1Port.ConnectedDevice != null ||
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output2Port == null || (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output2Port.ConnectedDevice != null ||
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output3Port == null || (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output3Port.ConnectedDevice != null ||
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output4Port == null || (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output4Port.ConnectedDevice != null ||
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output5Port == null || (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output5Port.ConnectedDevice != null ||
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output6Port == null || (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output6Port.ConnectedDevice != null ||
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output7Port == null || (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output7Port.ConnectedDevice != null)
                {
                    isCommunicatorVisible = false;
                }

                // Null output ports are skipped here, since their absence has already hidden the
                // communicator.
                if ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output1Port != null)
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output1Port.Visible = isVisible;
                if ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output2Port != null)
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output2Port.Visible = isVisible;
                if ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output3Port != null)
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output3Port.Visible = isVisible;
                if ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output4Port != null)
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output4Port.Visible = isVisible;
                if ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output5Port != null)
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output5Port.Visible = isVisible;
                if ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output6Port != null)
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output6Port.Visible = isVisible;
                if ((m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output7Port != null)
                    (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).Output7Port.Visible = isVisible;
                (m_PanelExplorerView.SelectedNode.Tag as DEModuleDevice).CommunicatorPort.Visible = isCommunicatorVisible;
            }

            // The group recorded here is the one that was loaded, captured after all views and
            // port states have been set.
            m_LastSelectedGroup = m_PanelExplorerView.SelectedGroup;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End LoadWorkArea");
            }
        }
        #endregion
    }
}
