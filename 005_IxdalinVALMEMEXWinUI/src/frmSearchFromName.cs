/*
 * Searches the current panel for items whose name contains a typed text and hands the matches to
 * the caller in foundResults, closing itself after each search. Matches are gathered per kind into
 * local lists. Each is then wrapped in a FindResult that records the object, the property searched
 * and that property's display name as reported by GlobalizedObjectConverter. Loop and stub names
 * on ZalnoNex devices are matched too, but the result holds the matching CALDELIO port. The load
 * handler only replaces the designer texts with localized strings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixdalin.Utilities.Reflection;
using Ixdalin.VALMEMEX.Domain;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class frmSearchFromName : Form
    {
        /// <summary>
        /// Public so the opener can read the matches after the form closes; it is cleared at the
        /// start of each search.
        /// </summary>
        public List<FindResult> foundResults = new List<FindResult>();

        public frmSearchFromName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Collects every panel item whose name contains the search text, ignoring case, as
        /// FindResult entries, then closes the form. The results are added in a fixed order: areas,
        /// devices, scheduled actions, internal programs, users, IP receivers, then CALDELIO ports.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A current panel is required here; with none, the first list access below throws.
            MapSecurityPanel panel = ValmemexSession.CurrentPanel;
            List<Area> areaList = new List<Area>();
            List<Device> deviceList = new List<Device>();
            List<ScheduledAction> ActionList = new List<ScheduledAction>();
            List<InternalProgramUI> InternalProgramUIList = new List<InternalProgramUI>();
            List<PanelUser> panelUsersList = new List<PanelUser>();
            List<IPReceiver> ipReceiverList = new List<IPReceiver>();
            List<CALDELIOPort> NetworkPortList = new List<CALDELIOPort>();

            // Clearing first means an empty search returns an empty result set instead of the
            // previous one.
            foundResults.Clear();
            string searchText = txtSearch.Text.Trim();
            // Blank or whitespace-only text closes the form with no results.
            if (string.IsNullOrEmpty(searchText))
            {
                this.Close();
                return;
            }
            // Matching is a case-insensitive substring test: "hall" matches "Main Hall".
            if (panel.GetAllAreaList().Count > 0)
                areaList = panel.GetAllAreaList().FindAll(a => a.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
            if (panel.GetConnectedDeviceList().Count > 0)
                deviceList = panel.GetConnectedDeviceList().FindAll(d => d.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
            if (panel.GetConnectedZalnoNexList().Count > 0)
            {
                foreach (ZalnoNexDevice zalnoNexDev in panel.GetConnectedZalnoNexList())
                {
                    // A loop device has one named network, found on its first CALDELIO port.
                    if (zalnoNexDev.Topology == CALDELIOTopologyOptions.Loop)
                    {
                        if (zalnoNexDev.Loop.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                            NetworkPortList.Add((CALDELIOPort)zalnoNexDev.GetCALDELIOPortList()[0]);
                    }
                    else //StubAndLoop
                    {
                        // A stub device's first and second stubs map to ports 0 and 1, so one
                        // device can add two ports when both names match.
                        if (zalnoNexDev.FirstStub.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                            NetworkPortList.Add((CALDELIOPort)zalnoNexDev.GetCALDELIOPortList()[0]);
                        if (zalnoNexDev.SecondStub.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                            NetworkPortList.Add((CALDELIOPort)zalnoNexDev.GetCALDELIOPortList()[1]);
                    }
                }
            }
            if (panel.ScheduledActionListPP.Count > 0)
                ActionList = panel.ScheduledActionListPP.FindAll(s => s.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
            // Internal programs are matched on InternalProgramName, not Name, and the FindResult
            // below records that property.
            foreach (InternalProgramUI IpUI in panel.InternalProgramUIList)
            {
                if (IpUI.InternalProgramName.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                    InternalProgramUIList.Add(IpUI);
            }
            if (panel.PanelUserListPP.Count > 0)
                panelUsersList = panel.PanelUserListPP.FindAll(p => p.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
            if (panel.IPCommunicator.IPReceiverListPP.Count > 0)
                ipReceiverList = panel.IPCommunicator.IPReceiverListPP.FindAll(p => p.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);

            if (areaList != null)
            {
                foreach (Area area in areaList)
                {
                    // The named property must be among those GlobalizedObjectConverter reports for
                    // the object, since a missing name gives a null descriptor and the DisplayName
                    // read throws.
                    FindResult foundComponent = new FindResult(area, "Name");
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(foundComponent.FoundObject)[foundComponent.PropertyName];
                    foundComponent.DisplayName = property.DisplayName;
                    foundResults.Add(foundComponent);
                }
            }
            if (deviceList != null)
            {
                foreach (Device dev in deviceList)
                {
                    FindResult foundComponent = new FindResult(dev, "Name");
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(foundComponent.FoundObject)[foundComponent.PropertyName];
                    foundComponent.DisplayName = property.DisplayName;
                    foundResults.Add(foundComponent);
                }
            }
            if (ActionList != null)
            {
                foreach (ScheduledAction sc in ActionList)
                {
                    FindResult foundComponent = new FindResult(sc, "Name");
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(foundComponent.FoundObject)[foundComponent.PropertyName];
                    foundComponent.DisplayName = property.DisplayName;
                    foundResults.Add(foundComponent);
                }
            }
            if (InternalProgramUIList != null)
            {
                foreach (InternalProgramUI ipUI in InternalProgramUIList)
                {
                    // The property name passed here must match the one searched above, or the
                    // recorded display name would describe a different field.
                    FindResult foundComponent = new FindResult(ipUI, "InternalProgramName");
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(foundComponent.FoundObject)[foundComponent.PropertyName];
                    foundComponent.DisplayName = property.DisplayName;
                    foundResults.Add(foundComponent);
                }
            }
            if (panelUsersList != null)
            {
                foreach (PanelUser u in panelUsersList)
                {
                    FindResult foundComponent = new FindResult(u, "Name");
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(foundComponent.FoundObject)[foundComponent.PropertyName];
                    foundComponent.DisplayName = property.DisplayName;
                    foundResults.Add(foundComponent);
                }

            }
            if (ipReceiverList != null)
            {
                foreach (IPReceiver receiver in ipReceiverList)
                {
                    FindResult foundComponent = new FindResult(receiver, "Name");
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(foundComponent.FoundObject)[foundComponent.PropertyName];
                    foundComponent.DisplayName = property.DisplayName;
                    foundResults.Add(foundComponent);
                }

            }
            if (NetworkPortList != null)
            {
                foreach (CALDELIOPort netPort in NetworkPortList)
                {
                    FindResult foundComponent = new FindResult(netPort, "Name");
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(foundComponent.FoundObject)[foundComponent.PropertyName];
                    foundComponent.DisplayName = property.DisplayName;
                    foundResults.Add(foundComponent);
                }

            }
            // The caller sees the results only after this close, in the order the blocks above
            // added them.
            this.Close();
        }

        /// <summary>
        /// A key missing from the resources yields null from GetString, which leaves that text
        /// empty.
        /// </summary>
        private void frmSearchFromName_Load(object sender, EventArgs e)
        {
            lblCaption.Text = Program.ResourceManager.GetString("SearchInLabelText");
            label1.Text = Program.ResourceManager.GetString("TextSearchFormTitle");
            btnSearch.Text = Program.ResourceManager.GetString("SearchTextTitle");
            this.Text = Program.ResourceManager.GetString("SearchTextTitle");
        }
    }
}
