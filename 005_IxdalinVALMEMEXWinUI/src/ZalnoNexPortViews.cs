using System.Collections.Generic;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// A gateway editor that shows each CALDELIO port of the gateway as a list of its devices
    /// (the list's Tag is the port, each item's Tag its device), with the current statistics below.
    /// ZalnoNexView handles selection, context menus, moves and drag-n-drop on the lists.
    /// </summary>
    public abstract class ZalnoNexPortListView : ZalnoNexView
    {
        private readonly Label m_StatisticsLabel = new Label();
        private readonly List<ListView> m_PortLists = new List<ListView>();

        protected ZalnoNexPortListView(int portCount)
        {
            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = portCount;
            for (int i = 0; i < portCount; i++)
            {
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / portCount));
                ListView listView = new ListView();
                listView.Dock = DockStyle.Fill;
                listView.View = View.List;
                listView.AllowDrop = true;
                listView.HideSelection = false;
                listView.ItemSelectionChanged += OnWorkAreaItemSelected;
                listView.MouseUp += OnWorkAreaMouseUp;
                listView.KeyUp += OnWorkAreaKeyUp;
                listView.MouseDoubleClick += OnWorkAreaMouseDoubleClick;
                listView.DragEnter += OnWorkAreaDragEnter;
                listView.DragLeave += OnWorkAreaDragLeave;
                listView.DragOver += OnWorkAreaDragOver;
                listView.DragDrop += OnWorkAreaDragDrop;
                listView.ItemDrag += (sender, e) =>
                {
                    ListView source = sender as ListView;
                    List<ListViewItem> items = new List<ListViewItem>();
                    foreach (ListViewItem item in source.SelectedItems)
                    {
                        items.Add(item);
                    }
                    source.DoDragDrop(items, DragDropEffects.Move);
                };
                m_PortLists.Add(listView);
                layout.Controls.Add(listView, i, 0);
            }
            m_StatisticsLabel.Dock = DockStyle.Bottom;
            Controls.Add(layout);
            Controls.Add(m_StatisticsLabel);
        }

        /// <summary>
        /// The gateway's ports, one for each list, in order.
        /// </summary>
        protected abstract CALDELIOPort[] Ports { get; }

        public override ImageList ImageList
        {
            get { return base.ImageList; }
            set
            {
                base.ImageList = value;
                m_PortLists.ForEach(l => l.SmallImageList = value);
            }
        }

        public override void UpdateStatistics()
        {
            m_StatisticsLabel.Text = ZalnoNex == null ? string.Empty
                : string.Format("{0} / {1}", ZalnoNex.CurrentConsumed, ZalnoNex.CurrentAllowed);
        }

        protected override void RefreshControls(Device selectedDevice)
        {
            CALDELIOPort[] ports = (ZalnoNex != null) ? Ports : new CALDELIOPort[m_PortLists.Count];
            for (int i = 0; i < m_PortLists.Count; i++)
            {
                ListView listView = m_PortLists[i];
                listView.BeginUpdate();
                listView.Items.Clear();
                listView.Tag = ports[i];
                if (ports[i] != null)
                {
                    foreach (Device device in ports[i].ConnectedDeviceList)
                    {
                        ListViewItem item = listView.Items.Add(device.ToString());
                        item.Tag = device;
                        item.Selected = (device == selectedDevice);
                    }
                }
                listView.EndUpdate();
            }
            UpdateStatistics();
        }
    }

    /// <summary>
    /// The gateway editor for a loop: the devices of the gateway's loop port.
    /// </summary>
    public class ZalnoNexLoopView : ZalnoNexPortListView
    {
        public ZalnoNexLoopView() : base(1)
        {
        }

        protected override CALDELIOPort[] Ports
        {
            get { return new[] { ZalnoNex.Loop }; }
        }
    }

    /// <summary>
    /// The gateway editor for stubs: the devices of the gateway's first and second stub port.
    /// </summary>
    public class ZalnoNexStubsView : ZalnoNexPortListView
    {
        public ZalnoNexStubsView() : base(2)
        {
        }

        protected override CALDELIOPort[] Ports
        {
            get { return new[] { ZalnoNex.FirstStub, ZalnoNex.SecondStub }; }
        }
    }
}
