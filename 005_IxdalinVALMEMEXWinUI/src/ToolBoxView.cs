/*
 * Builds a toolbox side panel on a Syncfusion GroupBar. Each group added by the Add methods holds
 * a ListView whose items keep their source object in Tag: a toolbox entry, a device, an area or a
 * panel user. CreateListView copies the current ImageList and theme colours onto each new list
 * when it is made, so callers set ImageList and Office2007Theme before adding groups. Selected
 * items can be dragged out as a DataObject wrapping a list of ListViewItems, while drops onto the
 * toolbox itself are refused. When AllowDeviceDeletion is set, a right click in a device list
 * offers deleting one device or emptying the group; either path raises DeviceRemoved, destroys the
 * device, regenerates identifiers on the ZalnoNexDevice it hung under, and removes the group once
 * its list is empty. F1 help picks a topic from the selected item's type name.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Design;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class ToolBoxView : IxdalinUserControl
    {
        /// <summary>
        /// Used only by OnHelpRequested, to log errors raised while showing help.
        /// </summary>
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// The second argument is the device being removed, not an EventArgs.
        /// </summary>
        public delegate void DeviceRemovedHandler(object sender, Ixdalin.VALMEMEX.Domain.Device e);

        /// <summary>
        /// Raised once per device, before the item leaves its list and before Destroy, so handlers
        /// still see the device with its connections in place.
        /// </summary>
        public event DeviceRemovedHandler DeviceRemoved;

        #region Client Members

        /// <summary>
        /// These colours are copied onto each new list and group view. The Office2007Theme setter
        /// recolours only GroupView clients, so a ListView keeps the colours it was built with.
        /// </summary>
        private Color m_Office2007ThemeBackColor = System.Drawing.SystemColors.Control;
        private Color m_Office2007ThemeForeColor = System.Drawing.Color.Black;

        #region Constructor

        public ToolBoxView()
        {
            InitializeComponent();

            // Replaces the fixed font set in InitializeComponent with the system caption font
            // family at 9 points, bold.
            m_GroupBar.Font = new Font(System.Drawing.SystemFonts.CaptionFont.FontFamily, 9, FontStyle.Bold);

            // Removes and disposes the "DO NOT DELETE" placeholder group built by
            // InitializeComponent, so the bar starts with no groups.
            Clear();
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Disposes the container's components only when disposing is true, then lets the base
        /// class release the control itself.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GroupBar = new Syncfusion.Windows.Forms.Tools.GroupBar();
            this.m_DoNotDeleteGroupView = new Syncfusion.Windows.Forms.Tools.GroupView();
            this.m_DoNotDeleteGroupBarItem = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.m_GroupBar)).BeginInit();
            this.m_GroupBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBar
            // 
            this.m_GroupBar.AllowDrop = true;
            this.m_GroupBar.AnimatedSelection = false;
            this.m_GroupBar.BackColor = System.Drawing.SystemColors.Control;
            this.m_GroupBar.BarHighlight = false;
            this.m_GroupBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_GroupBar.Controls.Add(this.m_DoNotDeleteGroupView);
            this.m_GroupBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GroupBar.Font = new Font("Corbel", 9F, FontStyle.Bold);
            this.m_GroupBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.m_GroupBar.GroupBarItems.AddRange(new GroupBarItem[] {this.m_DoNotDeleteGroupBarItem});
            this.m_GroupBar.Location = new System.Drawing.Point(0, 0);
            this.m_GroupBar.Name = "m_GroupBar";
            this.m_GroupBar.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_GroupBar.PopupClientSize = new System.Drawing.Size(0, 0);
            this.m_GroupBar.SelectedItem = 0;
            this.m_GroupBar.Size = new System.Drawing.Size(216, 568);
            this.m_GroupBar.TabIndex = 1;
            this.m_GroupBar.TextAlign = Syncfusion.Windows.Forms.Tools.TextAlignment.Center;
            this.m_GroupBar.ThemesEnabled = true;
            this.m_GroupBar.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2007;
            this.m_GroupBar.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            // 
            // m_DoNotDeleteGroupView
            // 
            this.m_DoNotDeleteGroupView.LargeImageList = null;
            this.m_DoNotDeleteGroupView.Location = new System.Drawing.Point(1, 23);
            this.m_DoNotDeleteGroupView.Name = "m_DoNotDeleteGroupView";
            this.m_DoNotDeleteGroupView.Size = new System.Drawing.Size(213, 522);
            this.m_DoNotDeleteGroupView.SmallImageList = null;
            this.m_DoNotDeleteGroupView.TabIndex = 0;
            this.m_DoNotDeleteGroupView.ThemesEnabled = true;
            // 
            // m_DoNotDeleteGroupBarItem
            // 
            this.m_DoNotDeleteGroupBarItem.Client = this.m_DoNotDeleteGroupView;
            this.m_DoNotDeleteGroupBarItem.Text = "DO NOT DELETE";
            // 
            // ToolBoxView
            // 
            this.Controls.Add(this.m_GroupBar);
            this.Name = "ToolBoxView";
            this.Size = new System.Drawing.Size(216, 568);
            this.HelpRequested += new HelpEventHandler(this.OnHelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.m_GroupBar)).EndInit();
            this.m_GroupBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds one GroupBarItem per group, and each item's Client is that group's list.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.GroupBar m_GroupBar;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem m_DoNotDeleteGroupBarItem;
        private Syncfusion.Windows.Forms.Tools.GroupView m_DoNotDeleteGroupView;
        /// <summary>
        /// Null until set; each list built by CreateListView takes whatever value this has at that
        /// moment.
        /// </summary>
        private ImageList m_ImageList = null;

        #endregion
        #endregion

        #region Public Properties

        /// <summary>
        /// Setting a theme also picks matching back and fore colours for Blue, Silver and Black,
        /// then pushes them to every GroupView client and to the bar's background.
        /// </summary>
        [Category("Appearance")]
        public Office2007Theme Office2007Theme
        {
            set
            {
                m_GroupBar.Office2007Theme = value;

                // Any other theme value matches no case, so the colours picked earlier stay in
                // effect.
                switch (m_GroupBar.Office2007Theme)
                {
                    case Office2007Theme.Blue:
                        m_Office2007ThemeBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(235)))), ((int)(((byte)(254)))));
                        m_Office2007ThemeForeColor = Color.MidnightBlue;
                        break;
                    case Office2007Theme.Silver:
                        m_Office2007ThemeBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
                        m_Office2007ThemeForeColor = Color.Black;
                        break;
                    case Office2007Theme.Black:
                        m_Office2007ThemeBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(232)))), ((int)(((byte)(233)))));
                        m_Office2007ThemeForeColor = Color.Black;
                        break;
                }

                // Only clients that are GroupViews are recoloured; the ListViews made by
                // CreateListView fail the cast and keep their colours.
                foreach (GroupBarItem item in m_GroupBar.GroupBarItems)
                {
                    GroupView workView = (item.Client as GroupView);
                    if (workView != null)
                    {
                        workView.BackColor = m_Office2007ThemeBackColor;
                        workView.ForeColor = m_Office2007ThemeForeColor;
                    }
                }

                this.m_GroupBar.BackColor = m_Office2007ThemeBackColor;
            }

            get
            {
                return m_GroupBar.Office2007Theme;
            }
        }

        /// <summary>
        /// The value is read only when a list is created, so a new image list does not reach groups
        /// that already exist.
        /// </summary>
        public ImageList ImageList
        {
            set
            {
                m_ImageList = value;
            }
            get
            {
                return m_ImageList;
            }
        }

        /// <summary>
        /// The setter ignores the current index and anything outside 0 to Count minus 1; with three
        /// groups, setting 3 or -1 does nothing.
        /// </summary>
        public int SelectedGroupIndex
        {
            get
            {
                return m_GroupBar.SelectedItem;
            }
            set
            {
                if ((value != m_GroupBar.SelectedItem) &&
                     ((value >= 0) && (value < m_GroupBar.GroupBarItems.Count)))
                {
                    m_GroupBar.SelectedItem = value;
                }
            }
        }
        
        /// <summary>
        /// Checked on every right mouse-up in a device list. It is false by default, so no delete
        /// or empty entries are offered until it is turned on.
        /// </summary>
        public bool AllowDeviceDeletion
        {
            get { return m_AllowDeviceDeletion; }
            set { m_AllowDeviceDeletion = value; }
        }
        private bool m_AllowDeviceDeletion = false;

        #endregion

        #region Public Methods

        /// <summary>
        /// A null or empty list adds no group. Each row shows DisplayText with IconIndex into
        /// ImageList and keeps the toolbox item in Tag, which the help lookup and drag data read.
        /// The group is appended after any existing groups.
        /// </summary>
        public void AddToolboxItems(List<Application.ToolboxItem> items, string groupName, bool allowMultiSelect)
        {
            if ((items != null) && (items.Count > 0))
            {
                ListView workListView = CreateListView();
                workListView.MultiSelect = allowMultiSelect;

                ListViewItem workItem;
                foreach (Application.ToolboxItem toolboxItem in items)
                {
                    workItem = new ListViewItem(toolboxItem.DisplayText, toolboxItem.IconIndex);
                    workItem.Tag = toolboxItem;
                    workItem.ToolTipText = toolboxItem.DisplayToolTip;
                    workListView.Items.Add(workItem);
                }

                m_GroupBar.GroupBarItems.Add(CreateGroupBarItem(workListView, groupName));
            }
        }


        /// <summary>
        /// Only device groups get the mouse-up handler and a context menu, so only they can offer
        /// delete and empty. Devices rejected by the current panel's
        /// IsGenericLogicalDeviceSupported check are skipped, and if every device is skipped an
        /// empty group is still added.
        /// </summary>
        public void AddDevices(List<Device> devices, string groupName, bool allowMultiSelect)
        {
            if ((devices != null) && (devices.Count > 0))
            {
                ListView workListView = CreateListView();
                workListView.MultiSelect = allowMultiSelect;

                int bIcon;
                ListViewItem workItem;
                workListView.MouseUp += new MouseEventHandler(OnToolBoxMouseUp);
                workListView.ContextMenuStrip = new ContextMenuStrip();
                // The menu starts empty and is cleared on every close, so the entries
                // OnToolBoxMouseUp adds do not pile up over repeated right-clicks.
                workListView.ContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e) { workListView.ContextMenuStrip.Items.Clear(); };
                foreach (Device device in devices)
                {
                    if (ValmemexSession.CurrentPanel.IsGenericLogicalDeviceSupported(device))
                    {
                        // A device whose ConnectedTo is null gets the inactive icon and a
                        // connected one gets the active icon; both are looked up by the device's
                        // runtime type.
                        bIcon = device.ConnectedTo == null ? DisplayInfo.GetInactiveIconIndex(Reflection.GetType(device)) : DisplayInfo.GetActiveIconIndex(Reflection.GetType(device));
                        workItem = new ListViewItem(device.ToString(), bIcon);
                        workItem.Tag = device;
                        workListView.Items.Add(workItem);
                    }
                }

                m_GroupBar.GroupBarItems.Add(CreateGroupBarItem(workListView, groupName));
            }
        }

        /// <summary>
        /// A null or empty list adds no group. Every area gets the active icon for its type, and
        /// Tag keeps the area.
        /// </summary>
        public void AddAreas(List<Area> areas, string groupName, bool allowMultiSelect)
        {
            if ((areas != null) && (areas.Count > 0))
            {
                ListView workListView = CreateListView();
                workListView.MultiSelect = allowMultiSelect;

                ListViewItem workItem;
                foreach (Area area in areas)
                {
                    workItem = new ListViewItem(area.ToString(), DisplayInfo.GetActiveIconIndex(Reflection.GetType(area)));
                    workItem.Tag = area;
                    workListView.Items.Add(workItem);
                }

                m_GroupBar.GroupBarItems.Add(CreateGroupBarItem(workListView, groupName));
            }
        }

        /// <summary>
        /// A null or empty list adds no group. Every user gets the active icon for its type, and
        /// Tag keeps the user.
        /// </summary>
        public void AddUsers(List<PanelUser> users, string groupName, bool allowMultiSelect)
        {
            if ((users != null) && (users.Count > 0))
            {
                ListView workListView = CreateListView();
                workListView.MultiSelect = allowMultiSelect;

                ListViewItem workItem;
                foreach (PanelUser user in users)
                {
                    workItem = new ListViewItem(user.ToString(), DisplayInfo.GetActiveIconIndex(Reflection.GetType(user)));
                    workItem.Tag = user;
                    workListView.Items.Add(workItem);
                }

                m_GroupBar.GroupBarItems.Add(CreateGroupBarItem(workListView, groupName));
            }
        }
        
        /// <summary>
        /// Always takes index 0 until the bar is empty, disposing each client control first and
        /// clearing Client so the bar no longer points at a disposed control.
        /// </summary>
        public void Clear()
        {
            while (m_GroupBar.GroupBarItems.Count > 0)
            {
                if (m_GroupBar.GroupBarItems[0].Client != null)
                {
                    m_GroupBar.GroupBarItems[0].Client.Dispose();
                    m_GroupBar.GroupBarItems[0].Client = null;
                }
                m_GroupBar.GroupBarItems.RemoveAt(0);
            }
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// Builds a Details view with one header-less column. The Resize handler below keeps that
        /// column as wide as the list, so each row spans the full width.
        /// </summary>
        private ListView CreateListView()
        {
            ListView workListView = new ListView();
            workListView.AllowDrop = true;
            workListView.BackColor = m_Office2007ThemeBackColor;
            workListView.BorderStyle = BorderStyle.FixedSingle;
            workListView.Columns.Add(string.Empty);
            workListView.Font = new Font(System.Drawing.SystemFonts.MenuFont.FontFamily, 9, FontStyle.Regular);
            workListView.ForeColor = m_Office2007ThemeForeColor;
            workListView.FullRowSelect = true;
            workListView.HeaderStyle = ColumnHeaderStyle.None;
            // The name comes from the group count before this group is added; with two groups
            // present, the new list is named m_ListView2.
            workListView.Name = string.Format("m_ListView{0}", m_GroupBar.GroupBarItems.Count);
            workListView.ShowItemToolTips = true;
            workListView.SmallImageList = this.m_ImageList;
            workListView.View = System.Windows.Forms.View.Details;
            // AllowDrop is on, but this handler sets the effect to None, so drops are refused
            // rather than left unhandled.
            workListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            // Packs every selected item, not only the one under the mouse, into a List of
            // ListViewItem, so a drop target must read that list type from the DataObject.
            workListView.ItemDrag += delegate(object sender, ItemDragEventArgs e) 
            {
                List<ListViewItem> workList = new List<ListViewItem>();

                foreach (ListViewItem workItem in workListView.SelectedItems)
                {
                    workList.Add(workItem);
                }

                workListView.DoDragDrop(new DataObject(workList), DragDropEffects.All); 
            };
            workListView.Resize += delegate(object sender, EventArgs e)
            {
                if (workListView.Columns.Count > 0)
                {
                    workListView.Columns[0].Width = workListView.Width;
                }
            };

            return workListView;
        }

        /// <summary>
        /// Pointing client.Tag back at the group item lets DeleteDevice and OnEmptyClick remove the
        /// group when all they hold is the list.
        /// </summary>
        private GroupBarItem CreateGroupBarItem(Control client, string groupName)
        {
            GroupBarItem groupBarItem = new GroupBarItem();
            groupBarItem.Client = client;
            groupBarItem.Text = groupName;
            client.Tag = groupBarItem;

            return groupBarItem;
        }

        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Shared by the bar and every list; setting None refuses every drop onto the toolbox.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }


        /// <summary>
        /// Acts only on a right-button release while device deletion is allowed, and reads only the
        /// first selected item.
        /// </summary>
        private void OnToolBoxMouseUp(object sender, MouseEventArgs e)
        {
            if (m_AllowDeviceDeletion && 
                 e.Button == MouseButtons.Right)
            {
                ListView workListView =sender as ListView;
                if (workListView.SelectedItems.Count > 0)
                {
                    ListViewItem workItem = workListView.SelectedItems[0];
                    // For items whose Tag is not a Device, the delete entry is skipped.
                    Device device = (workItem.Tag as Device);       // device is only set for device lists
                    if (device != null)
                    {
                        ToolStripMenuItem workMenuItem = new ToolStripMenuItem(
                            string.Format(Program.ResourceManager.GetString("Delete ITEM"), device),
                            null,
                            new EventHandler(OnDeleteClick));
                        workMenuItem.Tag = workItem;
                        workListView.ContextMenuStrip.Items.Add(workMenuItem);
                        // Show is called only when a delete entry was added, and the empty entry
                        // below is added after that call.
                        workListView.ContextMenuStrip.Show();
                    }
                }

                if (workListView.Items.Count > 0)
                {
                    // The label uses the selected group's text, on the basis that the list clicked
                    // belongs to the selected group.
                    ToolStripMenuItem workMenuItem = new ToolStripMenuItem(
                        string.Format(Program.ResourceManager.GetString("Empty ITEMS"), m_GroupBar.GroupBarItems[SelectedGroupIndex].Text),
                        null,
                        new EventHandler(OnEmptyClick));
                    workListView.ContextMenuStrip.Items.Add(workMenuItem);
                }
            }
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            // The menu item's Tag holds the ListViewItem stored in OnToolBoxMouseUp.
            DeleteDevice((sender as ToolStripItem).Tag as ListViewItem);
        }


        /// <summary>
        /// Nothing changes unless the user answers Yes. The steps then run in order: notify, remove
        /// the row, find the ZalnoNexDevice, Destroy, regenerate identifiers, and drop the group if
        /// it is now empty.
        /// </summary>
        private void DeleteDevice(ListViewItem workItem)
        {
            Device device = (workItem.Tag as Device);
            if (device != null)
            {
                if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteConfirmText"), device),
                    Program.ResourceManager.GetString("DeleteConfirmCaption"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (DeviceRemoved != null)
                    {
                        DeviceRemoved(this, device);
                    }

                    // The list is read from the item before removal, because afterwards the item
                    // no longer belongs to a list.
                    ListView workListView = workItem.ListView;
                    workListView.Items.Remove(workItem);

                    // The gateway has to be found before Destroy, because it is reached through
                    // the device's connection. It sits either directly above the device or one
                    // level higher, behind an intermediate CALDELIO device.
                    ZalnoNexDevice workDevice = null;
                    if (device.IsConnectedToZalnoNex)
                    {
                        if (device.ConnectedTo.ParentDevice is ZalnoNexDevice)
                        {
                            workDevice = device.ConnectedTo.ParentDevice as ZalnoNexDevice;
                        }
                        else if (device.ConnectedTo.ParentDevice is ILSNDevice)
                        {
                            workDevice = (device.ConnectedTo.ParentDevice as Device).ConnectedTo.ParentDevice as ZalnoNexDevice;
                        }
                    }

                    // GenerateAllDeviceIdentifiers runs after Destroy, on the ZalnoNexDevice found
                    // before the connection was torn down.
                    device.Destroy();

                    if (workDevice != null)
                    {
                        workDevice.GenerateAllDeviceIdentifiers();
                    }

                    // Removing the last row also removes its group from the bar.
                    if (workListView.Items.Count == 0)
                    {
                        m_GroupBar.GroupBarItems.Remove(workListView.Tag as GroupBarItem);
                    }
                }
            }
        }

        /// <summary>
        /// Works on the selected group's list, not on the list that raised the menu.
        /// </summary>
        private void OnEmptyClick(object sender, EventArgs e)
        {
            if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("EmptyConfirmText"), m_GroupBar.GroupBarItems[SelectedGroupIndex].Text),
                Program.ResourceManager.GetString("EmptyConfirmCaption"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Collects each ZalnoNexDevice once, so identifiers are regenerated once per
                // gateway after all deletions; three devices under one gateway give a single call.
                List<ZalnoNexDevice> workList = new List<ZalnoNexDevice>();

                ListView workListView = m_GroupBar.GroupBarItems[SelectedGroupIndex].Client as ListView;
                // Runs from the end so that RemoveAt(i) never shifts an item still to be visited.
                // Rows whose Tag is not a Device stay, and the group then survives.
                for (int i = workListView.Items.Count - 1; i >= 0; i--)
                {
                    Device device = (workListView.Items[i].Tag as Device);       // device is only set for device lists
                    if (device != null)
                    {
                        if (DeviceRemoved != null)
                        {
                            DeviceRemoved(this, device);
                        }

                        workListView.Items.RemoveAt(i);

                        ZalnoNexDevice workDevice = null;
                        if (device.IsConnectedToZalnoNex)
                        {
                            if (device.ConnectedTo.ParentDevice is ZalnoNexDevice)
                            {
                                workDevice = device.ConnectedTo.ParentDevice as ZalnoNexDevice;
                            }
                            else if (device.ConnectedTo.ParentDevice is ILSNDevice)
                            {
                                workDevice = (device.ConnectedTo.ParentDevice as Device).ConnectedTo.ParentDevice as ZalnoNexDevice;
                            }
                        }

                        device.Destroy();

                        if ((workDevice != null) && (!workList.Contains(workDevice)))
                        {
                            workList.Add(workDevice);
                        }
                    }
                }

                foreach (ZalnoNexDevice gateway in workList)
                {
                    gateway.GenerateAllDeviceIdentifiers();
                }

                // The group is removed only if no rows remain.
                if (workListView.Items.Count == 0)
                {
                    m_GroupBar.GroupBarItems.Remove(workListView.Tag as GroupBarItem);
                }
            }
        }

        /// <summary>
        /// The help topic is ToolboxItem.Type.Name for toolbox rows and the runtime type name of
        /// Tag for other rows. With no group or no selection, the topic is "ToolboxGeneral". A
        /// missing help file reports the file name; any other error is logged and its message
        /// shown.
        /// </summary>
        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The count check keeps SelectedGroupIndex from indexing an empty bar. A client that
            // is not a ListView gives null and falls through to general help.
            ListView selectedView = (m_GroupBar.GroupBarItems.Count > 0) ? m_GroupBar.GroupBarItems[SelectedGroupIndex].Client as ListView : null;
            if ((selectedView != null) && (selectedView.SelectedItems.Count > 0))
            {
                if (selectedView.SelectedItems[0].Tag is Ixdalin.VALMEMEX.Application.ToolboxItem)
                {
                    try
                    {
                        HelpHelper.ShowHelp(this, (selectedView.SelectedItems[0].Tag as Ixdalin.VALMEMEX.Application.ToolboxItem).Type.Name);
                    }
                    catch (System.IO.FileNotFoundException ex)
                    {
                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), ex.FileName),
                                Program.ResourceManager.GetString("FileNotFoundCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                    }
                    catch (Exception exc)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error("Error diplaying help", exc);
                        }

                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), exc.Message),
                                   Program.ResourceManager.GetString("Error"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Stop,
                                   MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    try
                    {
                        HelpHelper.ShowHelp(this, Reflection.GetType(selectedView.SelectedItems[0].Tag).Name);
                    }
                    catch (System.IO.FileNotFoundException ex)
                    {
                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), ex.FileName),
                                Program.ResourceManager.GetString("FileNotFoundCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                    }
                    catch (Exception exc)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error("Error diplaying help", exc);
                        }

                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), exc.Message),
                                   Program.ResourceManager.GetString("Error"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Stop,
                                   MessageBoxDefaultButton.Button1);
                    }
                }            
            }
            else
            {
                try
                {
                    HelpHelper.ShowHelp(this, "ToolboxGeneral");
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), ex.FileName),
                            Program.ResourceManager.GetString("FileNotFoundCaption"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                }
                catch (Exception exc)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Error diplaying help", exc);
                    }

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), exc.Message),
                               Program.ResourceManager.GetString("Error"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Stop,
                               MessageBoxDefaultButton.Button1);
                }
            }
        }
        #endregion
    }
}
