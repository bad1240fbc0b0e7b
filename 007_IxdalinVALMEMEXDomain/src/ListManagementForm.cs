/*
 * Lets the user move objects between an Available list and an Existing list, keeping the Existing
 * count within a minimum and an optional maximum. Callers fill both sides through AvailableList
 * and ExistingList and read them back after the dialog closes. Each item shows the object's
 * ToString text and keeps the object itself in its Tag. Buttons, double-clicks and drag-and-drop
 * all go through MoveObjects. Whether a move is allowed depends only on the Add and Remove button
 * states that RefreshControls recomputes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class ListManagementForm : IxdalinForm
    {
        /// <summary>
        /// Remove stays enabled only while Existing holds more than this many items, so 0 lets the
        /// list be emptied.
        /// </summary>
        int m_MinimumSelectedCount;
        /// <summary>
        /// -1 means no upper limit, and the two-argument constructor leaves it that way.
        /// </summary>
        int m_MaximumSelectedCount = -1;

        public ListManagementForm(string propertyDisplayName, int minSelectedCount)
        {
            m_MinimumSelectedCount = minSelectedCount;
            // Controls must exist before Localize and RefreshControls touch them. The header text
            // is set last so that it replaces the designer's default.
            InitializeComponent();
            Localize();
            RefreshControls();
            m_ExistingColumnHeader.Text = propertyDisplayName;
        }
        public ListManagementForm(string propertyDisplayName, int minSelectedCount, int maxSelectedCount)
        {
            m_MinimumSelectedCount = minSelectedCount;
            m_MaximumSelectedCount = maxSelectedCount;
            InitializeComponent();
            Localize();
            RefreshControls();
            m_ExistingColumnHeader.Text = propertyDisplayName;
        }
        private void Localize()
        {
            Text = GlobalizedResourceManager.GetString("ListManagementFormTitle");
            m_OkButton.Text = GlobalizedResourceManager.GetString("OkButtonText");
            m_CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
            m_AvaiableColumnHeader.Text = GlobalizedResourceManager.GetString("AvailableColumnHeader");
        }

        /// <summary>
        /// The getter builds a new list of the Tag objects in display order, so editing that list
        /// does not change the view; assign it back to update.
        /// </summary>
        public List<object> AvailableList
        {
            get
            {
                List<object> availableList = new List<object>();
                foreach (ListViewItem lvi in m_AvailableListView.Items)
                {
                    availableList.Add(lvi.Tag);
                }
                return availableList;
            }
            set
            {
                // A null value leaves the list empty. Elements must be non-null because each one's
                // ToString supplies the item text. Button states are recomputed afterwards because
                // Add depends on this count.
                m_AvailableListView.Items.Clear();
                if (value != null)
                {
                    foreach (object o in value)
                    {
                        ListViewItem lvi = new ListViewItem(o.ToString());
                        lvi.Tag = o;
                        m_AvailableListView.Items.Add(lvi);
                    }
                }
                RefreshControls();
            }
        }
        public List<object> ExistingList
        {
            get
            {
                List<object> existingList = new List<object>();
                foreach (ListViewItem lvi in m_ExistingListView.Items)
                {
                    existingList.Add(lvi.Tag);
                }
                return existingList;
            }
            set
            {
                m_ExistingListView.Items.Clear();
                if (value != null)
                {
                    foreach (object o in value)
                    {
                        ListViewItem lvi = new ListViewItem(o.ToString());
                        lvi.Tag = o;
                        m_ExistingListView.Items.Add(lvi);
                    }
                }
                RefreshControls();
            }
        }
        /// <summary>
        /// Add is on while anything is available, and Remove is on while Existing is above the
        /// minimum. When a maximum is set and reached, Add is turned off and Remove is forced on.
        /// For example, min 2 and max 2 with 2 existing gives Remove on, although 2 &gt; 2 alone
        /// would have disabled it.
        /// </summary>
        void RefreshControls()
        {
            m_AddButton.Enabled = (m_AvailableListView.Items.Count > 0);
            m_RemoveButton.Enabled = (m_ExistingListView.Items.Count > m_MinimumSelectedCount);
            if (m_MaximumSelectedCount != -1 && m_ExistingListView.Items.Count >= m_MaximumSelectedCount)
            {
                // Special code to make sure no more than maxSelectedCount.
                m_AddButton.Enabled = false;
                m_RemoveButton.Enabled = true;
            }
        }
        /// <summary>
        /// Each selected item moves only while the button for that direction is enabled.
        /// RefreshControls runs after every single move, so the limits are re-checked per item
        /// rather than once for the whole selection. Moved items are re-created with the same text
        /// and Tag.
        /// </summary>
        protected void MoveObjects(ListView fromListView, ListView toListView)
        {
            foreach (ListViewItem item in fromListView.SelectedItems)
            {
                bool moveItem = true;
                if (fromListView == m_AvailableListView)
                {
                    moveItem = m_AddButton.Enabled;
                }
                else
                {
                    moveItem = m_RemoveButton.Enabled;
                }
                if (moveItem)
                {
                    fromListView.Items.Remove(item);
                    ListViewItem clonedListViewItem = new ListViewItem(item.Text);
                    clonedListViewItem.Tag = item.Tag;
                    toListView.Items.Add(clonedListViewItem);
                    RefreshControls();
                }
            }
        }
        private void OnAddButtonClick(object sender, EventArgs e)
        {
            MoveObjects(m_AvailableListView, m_ExistingListView);
        }
        private void OnRemoveButtonClick(object sender, EventArgs e)
        {
            MoveObjects(m_ExistingListView, m_AvailableListView);
        }
        private void OnListViewDoubleClick(object sender, EventArgs e)
        {
            if (sender == m_AvailableListView)
            {
                MoveObjects(m_AvailableListView, m_ExistingListView);
            }
            else
            {
                MoveObjects(m_ExistingListView, m_AvailableListView);
            }
        }
        /// <summary>
        /// Packs the selected items into a List&lt;ListViewItem&gt; so that drop targets can
        /// recognise the drag by that type.
        /// </summary>
        private void OnListViewItemDrag(object sender, ItemDragEventArgs e)
        {
            List<ListViewItem> selectedItems = new List<ListViewItem>();
            foreach (ListViewItem lvi in ((ListView)sender).SelectedItems)
            {
                selectedItems.Add(lvi);
            }
            ((ListView)sender).DoDragDrop(new DataObject(selectedItems), DragDropEffects.Move);
        }
        /// <summary>
        /// A drop into Available counts as a removal and a drop into Existing as an addition, so
        /// each target uses the matching button's enabled state.
        /// </summary>
        private void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            bool dropAllowed = true;
            if (sender == m_AvailableListView)
            {
                dropAllowed = m_RemoveButton.Enabled;
            }
            else if (sender == m_ExistingListView)
            {
                dropAllowed = m_AddButton.Enabled;
            }
            if (e.Data.GetDataPresent(typeof(List<ListViewItem>)) && dropAllowed)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The dragged data is only checked for presence. The items actually moved are the other
        /// list's current selection, and the drop target sets the direction.
        /// </summary>
        private void OnListViewDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(List<ListViewItem>)) &&
               ((List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>))) != null)
            {
                // From what list view is this one coming from?
                if (sender == m_AvailableListView)
                {
                    MoveObjects(m_ExistingListView, m_AvailableListView);
                }
                else
                {
                    MoveObjects(m_AvailableListView, m_ExistingListView);
                }
            }
        }
    }
}
