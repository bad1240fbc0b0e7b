/*
 * Supplies the event argument types and delegate signatures that the solution explorer tree uses
 * to report selection, addition, removal and domain edits, plus several of the view's menu and
 * keyboard handlers. Copy handlers take the domain object from the tree node that the clicked menu
 * item carries in its Tag. Paste handlers first ask the application's own Clipboard class, aliased
 * over the Windows Forms one, whether anything can be pasted. They then pass the result to
 * creation routines or to the CreateIPReceiverOnPaste event. Context help and MID file export both
 * start from the selected or menu-bound node and its Tag.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Domain;

using log4net;

using Clipboard = Ixdalin.VALMEMEX.Application.Clipboard;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Passed with a node selection; the node and the flag are fixed at construction and exposed
    /// read-only, so handlers cannot change them.
    /// </summary>
    public class NodeSelectedEventArgs : EventArgs
    {
        private TreeNode m_SelectedNode;
        /// <summary>
        /// Set by the raiser to tell handlers whether the selection also needs dependent views
        /// redrawn; this class only stores it.
        /// </summary>
        private bool m_RefreshRequired;

        public NodeSelectedEventArgs ( TreeNode selectedNode, bool refreshRequired )
        {
            m_SelectedNode = selectedNode;
            m_RefreshRequired = refreshRequired;
        }

        public TreeNode SelectedNode
        {
            get { return m_SelectedNode; }
        }

        public bool RefreshRequired
        {
            get { return m_RefreshRequired; }
        }
    }

    /// <summary>
    /// Carries only the tree node that was added; handlers reach the domain object through the
    /// node's Tag.
    /// </summary>
    public class NodeAddedEventArgs : EventArgs
    {
        private TreeNode m_AddedNode;

        public NodeAddedEventArgs ( TreeNode addedNode )
        {
            m_AddedNode = addedNode;
        }

        public TreeNode AddedNode
        {
            get { return m_AddedNode; }
        }
    }

    /// <summary>
    /// Reports a removal with both the tree node and the domain objects, so handlers can act after
    /// the node has left the tree.
    /// </summary>
    public class NodeRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// Port the device was detached from; kept apart from the device so handlers know which
        /// port's device list changed.
        /// </summary>
        private Port m_RemovedFromPort;
        private Device m_RemovedDevice;
        private TreeNode m_RemovedNode;
        /// <summary>
        /// Two separate flags let the raiser ask for a work area refresh, a toolbox refresh, both
        /// or neither.
        /// </summary>
        private bool m_WorkAreaRefreshRequired;
        private bool m_ToolboxRefreshRequired;

        public NodeRemovedEventArgs ( Port removedFromPort, Device removedDevice, TreeNode removedNode, bool workAreaRefreshRequired, bool toolboxRefreshRequired )
        {
            m_RemovedFromPort = removedFromPort;
            m_RemovedDevice = removedDevice;
            m_RemovedNode = removedNode;

            m_WorkAreaRefreshRequired = workAreaRefreshRequired;
            m_ToolboxRefreshRequired = toolboxRefreshRequired;
        }

        public Port RemovedFromPort
        {
            get { return m_RemovedFromPort; }
        }

        public Device RemovedDevice
        {
            get { return m_RemovedDevice; }
        }

        public TreeNode RemovedNode
        {
            get { return m_RemovedNode; }
        }

        public bool WorkAreaRefreshRequired
        {
            get { return m_WorkAreaRefreshRequired; }
        }

        public bool ToolboxRefreshRequired
        {
            get { return m_ToolboxRefreshRequired; }
        }
    }

    /// <summary>
    /// Mutable pairing of an area and a device, passed as the argument of
    /// AssignDeviceToAreaHandler; both properties have setters, so either side can be replaced
    /// after construction.
    /// </summary>
    public class AreaDevice
    {
        private Area m_Area;
        private Device m_Device;

        public AreaDevice ( Area area, Device device )
        {
            m_Area = area;
            m_Device = device;
        }

        public Area Area
        {
            get { return m_Area; }
            set { m_Area = value; }
        }

        public Device Device
        {
            get { return m_Device; }
            set { m_Device = value; }
        }
    }

    public partial class SolutionExplorerView : IxdalinUserControl
    {
        /// <summary>
        /// OnHelpRequested switches on this value to pick a help keyword; only Areas, Hardware,
        /// Outputs, Points, Schedules, Users and LPR have a case there, so the rest leave the
        /// keyword empty.
        /// </summary>
        public enum GroupBarTypes
        {
            Hardware,
            Areas,
            Users,
            Points,
            Outputs,
            Schedules,
            LPR,
            // Groups that some MainWinForm pieces test for; no group bar item of this view carries them.
            Devices,
            Panel,
            Network,
            System,
            None
        }

        /// <summary>
        /// Orders tree nodes by their display text with String.Compare, which is culture-sensitive
        /// and case-sensitive, so "Area 10" sorts before "Area 2" because '1' precedes '2'.
        /// </summary>
        private class NodeSorter : IComparer
        {
            public int Compare ( object x, object y )
            {
                // Both arguments must be TreeNode instances; the as casts give null for anything
                // else, and the Text property is then read on that null reference.
                return String.Compare ( (x as TreeNode).Text, (y as TreeNode).Text );
            }
        }

        //Initialized an object of type Logger
        private static readonly ILog m_Logger = LogManager.GetLogger ( System.Reflection.MethodBase.GetCurrentMethod ().DeclaringType );

        public delegate void NodeSelectedHandler ( object sender, NodeSelectedEventArgs e );

        public delegate void NodeAddedHandler ( object sender, NodeAddedEventArgs e );

        public delegate void NodeRemovedHandler ( object sender, NodeRemovedEventArgs e );

        public delegate void GroupSelectedHandler ( object sender, EventArgs e );

        /// <summary>
        /// Deletion of an area is signalled with a Level2Area, not the general Area type used in
        /// AreaDevice.
        /// </summary>
        public delegate void DeleteAreaHandler ( object sender, Level2Area e );

        public delegate void DeleteDeviceHandler ( object sender, Device e );

        public delegate void DisconnectDeviceHandler ( object sender, Device e );

        public delegate void DeleteUserHandler ( object sender, PanelUser e );

        public delegate void CreateUserHandler ( object sender, EventArgs e );

        public delegate void CopyUserHandler ( object sender, PanelUser e );

        public delegate void CreateAccessProfileHandler ( object sender, EventArgs e );

        public delegate void DeleteAccessProfileHandler ( object sender, AccessProfile e );

        public delegate void CreateTimeModelHandler ( object sender, EventArgs e );

        public delegate void DeleteTimeModelHandler ( object sender, TimeModel e );

        public delegate void CreateAreaTimeModelHandler ( object sender, EventArgs e );

        public delegate void DeleteAreaTimeModelHandler ( object sender, AreaTimeModel e );

        public delegate void CreateDayModelHandler ( object sender, EventArgs e );

        public delegate void DeleteDayModelHandler ( object sender, DayModel e );

        public delegate void CreateScheduleHandler ( object sender, EventArgs e );

        public delegate void DeleteScheduleHandler ( object sender, ScheduledAction e );

        public delegate void DeletePointTypeHandler ( object sender, LSPointTypes e );

        public delegate void CreateLSPointTypesHandler ( object sender, EventArgs e );

        public delegate void CreateOperationSetHandler ( object sender, EventArgs e );

        public delegate void CopyOperationSetHandler ( object sender, OperationSet e );

        public delegate void DeleteOperationSetHandler ( object sender, OperationSet e );

        public delegate void CreateSmartkeyProfileHandler ( object sender, EventArgs e );

        public delegate void DeleteSmartkeyProfileHandler ( object sender, SmartkeyProfile e );

        /// <summary>
        /// Raised with an AreaDevice pair so the handler receives the target area and the device in
        /// one argument.
        /// </summary>
        public delegate void AssignDeviceToAreaHandler ( object sender, AreaDevice e );

        public delegate void CreateHolidayHandler ( object sender, EventArgs e );

        public delegate void DeleteHolidayHandler ( object sender, Holiday e );

        public delegate void CreateIPReceiverHandler ( object sender, EventArgs e );

        public delegate void DeleteIPReceiverHandler ( object sender, IPReceiver e );

        /// <summary>
        /// Unlike CreateIPReceiverHandler, this signature carries the receiver object produced by a
        /// paste.
        /// </summary>
        public delegate void CreateIPReceiverOnPasteHandler ( object sender, IPReceiver e );

        private void OnCopyIPReceiverToClipboardClick ( object sender, EventArgs e )
        {
            // The menu item's Tag holds the tree node and the node's Tag holds the domain object;
            // an object that does not implement ICopyPaste reaches CopyToClipboard as null.
            CopyToClipboard ( ( ( (ToolStripItem)sender ).Tag as TreeNode ).Tag as ICopyPaste );
        }

        private void OnPasteIPReceiverFromClipboardClick ( object sender, EventArgs e )
        {
            if ( !Clipboard.CanPaste () ) return;
            // The event is raised only when it has subscribers; the pasted object is cast with as,
            // so non-IPReceiver clipboard content arrives as null.
            if ( this.CreateIPReceiverOnPaste != null )
                this.CreateIPReceiverOnPaste ( this, Clipboard.Paste () as IPReceiver );
        }

        private void OnCopyDeviceToClipboardClick ( object sender, EventArgs e )
        {
            CopyToClipboard ( ( ( (ToolStripItem)sender ).Tag as TreeNode ).Tag as ICopyPaste );
        }

        /// <summary>
        /// The first pasted object is used only for the limit checks and is destroyed whether or
        /// not pasting proceeds; CreateNewDevice receives the result of a second Paste call.
        /// </summary>
        private void OnPasteDeviceFromClipboardClick ( object sender, EventArgs e )
        {
            if ( !Clipboard.CanPaste () ) return;
            Device device = Clipboard.Paste () as Device;
            // Clipboard content that is not a Device ends the paste without a message.
            if ( device == null ) return;
            // The total connected-device limit is checked only for virtual point, output and key
            // switch devices; other device types pass this test even with 1500 or more connected
            // devices.
            if ( ValmemexSession.CurrentPanel.GetConnectedDeviceList ().Count >= 1500 )
            {
                if ( ( device is VirtualPointDevice ) || ( device is VirtualOutputDevice ) || ( device is VirtualKeySwitchDevice ) )
                {
                    device.Destroy ();
                    ShowMessageBox ( Program.ResourceManager.GetString ( "MaximumConnectedDeviceCountExceededMessage" ), Program.ResourceManager.GetString ( "CouldNotAddDeviceCaption" ), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
                    return;
                }
            }

            // The virtual key switch test comes first, so such a device is held to the virtual key
            // switch licence limit and never reaches the KeySwitchDevice branch.
            if ( device is VirtualKeySwitchDevice )
            {
                // The comparison is strict: pasting is refused only when the creatable count is
                // greater than the licensed maximum, so a count equal to the maximum still passes.
                if ( ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount > ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfVirtualKeySwitches )
                {
                    device.Destroy ();
                    ShowMessageBox ( Program.ResourceManager.GetString ( "MaximumVirtualKeySwitchCountExceededMessage" ), Program.ResourceManager.GetString ( "CouldNotAddDeviceCaption" ), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
                    return;
                }
            }
            else if ( device is KeySwitchDevice )
            {
                // Uses the same combined key switch and virtual key count as the virtual branch,
                // but compares it to the licence limit for ordinary key switches.
                if ( ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount > ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfKeySwitches )
                {
                    device.Destroy ();
                    ShowMessageBox ( Program.ResourceManager.GetString ( "MaximumKeySwitchCountExceededMessage" ), Program.ResourceManager.GetString ( "CouldNotAddDeviceCaption" ), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
                    return;
                }
            }
            // Reached when no limit stopped the paste; the checked instance is destroyed before a
            // fresh Paste result is handed on.
            device.Destroy ();
            this.CreateNewDevice ( Clipboard.Paste () as Device );
        }

        private void OnCopyPointTypeToClipboardClick ( object sender, EventArgs e )
        {
            CopyToClipboard ( ( ( (ToolStripItem)sender ).Tag as TreeNode ).Tag as ICopyPaste );
        }

        private void OnPastePointTypeFromClipboardClick ( object sender, EventArgs e )
        {
            if ( !Clipboard.CanPaste () ) return;
            // No type test here: content that is not an LSPointTypes reaches CreateNewPointType as
            // null.
            this.CreateNewPointType ( Clipboard.Paste () as LSPointTypes );
        }

        /// <summary>
        /// Help opens only when a node is selected; the keyword is the reflection helper's type
        /// name for a matching Tag, otherwise a fixed "GroupBarTypes.&lt;group&gt;" string.
        /// </summary>
        private void OnHelpRequested ( object sender, HelpEventArgs hlpevent )
        {
            string keyWord = String.Empty;
            if ( SelectedNode != null )
            {
                switch ( SelectedGroup )
                {
                    case GroupBarTypes.Areas:
                        if ( SelectedNode.Tag is Area )
                        {
                            // For example, with the Areas group active and an Area on the selected
                            // node, the keyword is the name of the type that the reflection helper
                            // returns for that tag; a folder node without an Area falls back to
                            // "GroupBarTypes.Areas".
                            keyWord = Ixdalin.Utilities.Reflection.Reflection.GetType ( SelectedNode.Tag ).Name;
                        }
                        else
                        {
                            keyWord = "GroupBarTypes.Areas";
                        }
                        break;
                    case GroupBarTypes.Hardware:
                        if ( SelectedNode.Tag is Device )
                        {
                            keyWord = Ixdalin.Utilities.Reflection.Reflection.GetType ( SelectedNode.Tag ).Name;
                        }
                        else
                        {
                            keyWord = "GroupBarTypes.Hardware";
                        }
                        break;
                    case GroupBarTypes.Outputs:
                        if ( SelectedNode.Tag is OutputDevice )
                        {
                            keyWord = Ixdalin.Utilities.Reflection.Reflection.GetType ( SelectedNode.Tag ).Name;
                        }
                        else
                        {
                            keyWord = "GroupBarTypes.Outputs";
                        }
                        break;
                    case GroupBarTypes.Points:
                        if ( SelectedNode.Tag is PointDevice )
                        {
                            keyWord = Ixdalin.Utilities.Reflection.Reflection.GetType ( SelectedNode.Tag ).Name;
                        }
                        else
                        {
                            keyWord = "GroupBarTypes.Points";
                        }
                        break;
                    case GroupBarTypes.Schedules:
                        if ( SelectedNode.Tag is ScheduledAction )
                        {
                            keyWord = Ixdalin.Utilities.Reflection.Reflection.GetType ( SelectedNode.Tag ).Name;
                        }
                        else
                        {
                            keyWord = "GroupBarTypes.Schedules";
                        }
                        break;
                    case GroupBarTypes.Users:
                        // The Users group covers users and all access-related objects shown under
                        // it, so any of these seven tag types gets its own type-name keyword.
                        if ( SelectedNode.Tag is PanelUser ||
                             SelectedNode.Tag is AccessProfile ||
                             SelectedNode.Tag is AreaTimeModel ||
                             SelectedNode.Tag is TimeModel ||
                             SelectedNode.Tag is DayModel ||
                             SelectedNode.Tag is OperationSet ||
                             SelectedNode.Tag is SmartkeyProfile )
                        {
                            keyWord = Ixdalin.Utilities.Reflection.Reflection.GetType ( SelectedNode.Tag ).Name;
                        }
                        else
                        {
                            keyWord = "GroupBarTypes.Users";
                        }
                        break;
                    // LPR nodes never get a type-specific keyword; the group string is always
                    // used.
                    case GroupBarTypes.LPR:
                        keyWord = "GroupBarTypes.LPR";
                        break;
                    // Groups with no case, such as Devices, Panel, Network, System and None, keep
                    // the empty keyword and still reach ShowHelp with it.
                    default:
                        break;
                }
                //Bring up the help window for the selected page on the tree pane
                try
                {
                    // The FileNotFoundException handler comes first because it is more specific
                    // and can report the missing file's path; any other failure is logged and
                    // shown with its message.
                    HelpHelper.ShowHelp ( this, keyWord );
                }
                catch ( FileNotFoundException ex )
                {
                    ShowMessageBox ( string.Format ( Program.ResourceManager.GetString ( "HelpFileNotFound FILE_LOCATION" ), ex.FileName ), Program.ResourceManager.GetString ( "FileNotFoundCaption" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                catch ( Exception ex )
                {
                    if ( m_Logger.IsErrorEnabled )
                        m_Logger.Error ( "Error diplaying help", ex );
                    ShowMessageBox ( string.Format ( Program.ResourceManager.GetString ( "ShowHelpError MESSAGE" ), ex.Message ), Program.ResourceManager.GetString ( "Error" ), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
                }
            }
        }

        /// <summary>
        /// Writes the device lists of an CALDELIO gateway to MID files. A loop topology with a loop
        /// present writes one file for the loop. Otherwise, when both stubs are present, one file
        /// is written per stub that has at least one connected device, so the user may see zero,
        /// one or two save dialogs. If either stub is null, nothing is written.
        /// </summary>
        private void OnMIDFileGenerateClick ( object sender, EventArgs e )
        {
            // The menu item carries the gateway's tree node in its Tag, so the export works on the
            // node the menu was opened for, not necessarily the selected node.
            TreeNode node = ( (ToolStripItem)sender ).Tag as TreeNode;
            if ( node != null && node.Tag is ZalnoNexDevice )
            {
                ZalnoNexDevice panel = node.Tag as ZalnoNexDevice;
                if ( panel != null )
                {
                    // A loop topology whose Loop is null does not stop here; it falls through to
                    // the stub branch, which writes only if both stubs exist.
                    if ( panel.Topology == CALDELIOTopologyOptions.Loop && panel.Loop != null )
                    {
                        // The loop branch has no device count check, so a loop with no connected
                        // devices still opens a save dialog.
                        string fileName = MidFileInfo.ShowSaveFileDialog ( panel.Name, panel.Loop.Name, String.Format ( Program.ResourceManager.GetString ( "SelectFile" ), panel.Loop.Name ) );
                        // A null or empty name from the dialog skips writing, so cancelling leaves
                        // no file behind.
                        if ( !String.IsNullOrEmpty ( fileName ) )
                        {
                            MidFileInfo.WriteToMIDFile ( panel.Loop.ConnectedDeviceListPP, fileName );
                        }
                    }
                    else if ( panel.FirstStub != null && panel.SecondStub != null )
                    {
                        // Each stub is handled on its own: the first stub's dialog outcome does
                        // not affect whether the second stub is offered.
                        if ( panel.FirstStub.ConnectedDeviceListPP.Count > 0 )
                        {
                            string fileName = MidFileInfo.ShowSaveFileDialog ( panel.Name, panel.FirstStub.Name, String.Format ( Program.ResourceManager.GetString ( "SelectFile" ), panel.FirstStub.Name ) );
                            if ( !String.IsNullOrEmpty ( fileName ) )
                            {
                                MidFileInfo.WriteToMIDFile ( panel.FirstStub.ConnectedDeviceListPP, fileName );
                            }
                        }
                        if ( panel.SecondStub.ConnectedDeviceListPP.Count > 0 )
                        {
                            string fileName = MidFileInfo.ShowSaveFileDialog ( panel.Name, panel.SecondStub.Name, String.Format ( Program.ResourceManager.GetString ( "SelectFile" ), panel.SecondStub.Name ) );
                            if ( !String.IsNullOrEmpty ( fileName ) )
                            {
                                MidFileInfo.WriteToMIDFile ( panel.SecondStub.ConnectedDeviceListPP, fileName );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the selected CALDELIO port's device list to a MID file. The parent node's text is used
        /// as the panel name, so the port node is assumed to sit under its panel node.
        /// </summary>
        private void OnMIDFileGeneratePortClick ( object sender, EventArgs e )
        {
            // Unlike the gateway export, this handler reads the tree's selected node, not the menu
            // item's Tag.
            if ( SelectedNode != null && SelectedNode.Tag is CALDELIOPort )
            {
                // SelectedNode.Parent must be non-null; its text becomes the panel name passed to
                // the save dialog together with the port node's text.
                string fileName = MidFileInfo.ShowSaveFileDialog ( SelectedNode.Parent.Text, SelectedNode.Text, String.Format ( Program.ResourceManager.GetString ( "SelectFile" ), SelectedNode.Text ) );
                if ( !String.IsNullOrEmpty ( fileName ) )
                {
                    MidFileInfo.WriteToMIDFile ( ( SelectedNode.Tag as CALDELIOPort ).ConnectedDeviceListPP, fileName );
                }
            }
        }

        /// <summary>
        /// Insert acts only when a panel is loaded and editable; the target is picked by comparing
        /// the selected node's text with localized resource strings, so it depends on tree labels
        /// coming from the same resources.
        /// </summary>
        private void OnInputTreeViewKeyUp ( object sender, KeyEventArgs e )
        {
            if ( m_Panel != null && m_Panel.IsEditable )
            {
                if ( e.KeyCode == Keys.Insert )
                {
                    TreeView view = sender as TreeView;
                    if ( view != null )
                    {
                        if ( view.SelectedNode != null )
                        {
                            if ( view.SelectedNode.Text == Program.ResourceManager.GetString ( "Points" ) )
                            {
                                // A point device is created directly with an empty name for the
                                // current panel, while virtual points go through the same handler
                                // as their menu command.
                                this.CreateNewDevice ( new PointDevice ( string.Empty, m_Panel ) );
                            }
                            else if( view.SelectedNode.Text == Program.ResourceManager.GetString ( "VirtualPoints" ) )
                            {
                                OnCreateVirtualPointClick ( sender, new EventArgs () );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Output counterpart of the input handler: Insert on the "VirtualOutputs" node reuses the
        /// virtual output creation handler, and no other output node reacts to the key.
        /// </summary>
        private void OnOutputTreeViewKeyUp ( object sender, KeyEventArgs e )
        {
            if ( m_Panel != null && m_Panel.IsEditable )
            {
                if ( e.KeyCode == Keys.Insert )
                {
                    TreeView view = sender as TreeView;
                    if ( view != null && view.SelectedNode != null )
                    {
                        if ( view.SelectedNode.Text == Program.ResourceManager.GetString ( "VirtualOutputs" ) )
                        {
                            OnCreateVirtualOutputClick ( sender, new EventArgs () );
                        }
                    }
                }
            }
        }
    }
}
