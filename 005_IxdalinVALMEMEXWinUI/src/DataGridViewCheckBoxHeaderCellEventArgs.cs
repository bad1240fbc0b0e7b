using System;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Provides the checked state of a change to the a DataGridView checkbox cell
    /// and the column index of the cell that was changed to the event handlers.
    /// </summary>
    public class DataGridViewCheckBoxHeaderCellEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are set once in the constructor and exposed only through getters.
        /// </summary>
        private bool m_Checked;
        private int m_ColumnIndex;

        /// <summary>
        /// Initializes a new instance of the DataGridViewCheckBoxHeaderCellEventArgs class.
        /// </summary>
        /// <param name="isChecked">True if checkbox is checked; otherwise, false.</param>
        /// <param name="index">Column index of the checkbox cell which changed state.</param>
        public DataGridViewCheckBoxHeaderCellEventArgs(bool isChecked, int index)
        {
            // isChecked is the state after the header click toggled it; the index tells a handler
            // which column to update.
            m_Checked = isChecked;
            m_ColumnIndex = index;
        }

        /// <summary>
        /// Indicates whether the checkbox is checked.
        /// </summary>
        public bool Checked
        {
            get { return m_Checked; }
        }

        /// <summary>
        /// The column index of the checkbox cell whose state was changed.
        /// </summary>
        public int ColumnIndex
        {
            get { return m_ColumnIndex; }
        }

    }
}
