using System.Windows.Forms;
using System.Drawing;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Represents a cell in a DataGridView column used for selecting all rows by 
    /// checking or unchecking the box, displaying a checked or uncheck box based on state.
    /// </summary>
    public class DataGridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Set in Paint in grid coordinates and read in OnMouseClick; before the first paint they
        /// are empty points and zero size.
        /// </summary>
        private Point m_CellLocation = new Point();
        private Point m_Location = new Point();
        private Size m_Size = new Size();
        private bool m_Checked;

        public event CheckBoxClickedHandler OnCheckBoxClicked;

        /// <summary>
        /// Initializes a new instance of the DataGridViewCheckBoxHeaderCell class.
        /// </summary>
        public DataGridViewCheckBoxHeaderCell() : base()
        {

        }

        /// <summary>
        /// Paints the cell representation after the column header cell content has been 
        /// painted, including a checkbox instead of the text in the value field.
        /// </summary>
        /// <param name="graphics">The System.Drawing.Graphics in which the column header 
        /// cell is painted.</param>
        /// <param name="clipBounds">A System.Drawing.Rectangle which represents the clip 
        /// region.</param>
        /// <param name="cellBounds">A System.Drawing.Rectangle that contains the bounds 
        /// of the cell.</param>
        /// <param name="rowIndex">The zero-based row index of the cell.</param>
        /// <param name="dataGridViewElementState">A bitwise combination of the values 
        /// specifying the state of the editing interface. The default is None.</param>
        /// <param name="value">The data in the data grid view cell.</param>
        /// <param name="formattedValue">The formatted data in the data grid view cell.</param>
        /// <param name="errorText">An error message that is associated with the cell.</param>
        /// <param name="cellStyle">A System.Windows.Forms.DataGridViewCellStyle that 
        /// contains formatting and style information about the cell.</param>
        /// <param name="advancedBorderStyle">A System.Windows.Forms.DataGridViewAdvancedBorderStyle 
        /// that contains the cell border styles for the current, previous, and next 
        /// cells in the row.</param>
        /// <param name="paintParts">One of the values of System.Windows.Forms.DataGridViewPaintParts 
        /// that specifies which parts of the cell need to be painted.</param>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates dataGridViewElementState, object value, object formattedValue,
          string errorText, DataGridViewCellStyle cellStyle,
          DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {

            m_CellLocation = cellBounds.Location;
            // Centres the glyph in the cell with integer division: a 100×24 cell at (0,0) and a
            // 13×13 glyph give (44,6).
            m_Size = CheckBoxRenderer.GetGlyphSize(graphics,
                m_Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            m_Location = new Point(m_CellLocation.X + cellBounds.Width / 2 - m_Size.Width / 2,
             m_CellLocation.Y + cellBounds.Height / 2 - m_Size.Height / 2);

            // Draw the existing cell supported features without text in the value field.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, string.Empty,
                            string.Empty, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Draw checkbox to replace text field element.
            CheckBoxRenderer.DrawCheckBox(graphics, m_Location,
             m_Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal :
             System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
        }

        /// <summary>
        /// Handles changing the state of the column cells when the cell is clicked.
        /// </summary>
        /// <param name="e">Provides the row and column index of the changed column cell.</param>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Change state only if cell is editable.
            if (!OwningColumn.ReadOnly)
            {
                // Mouse coordinates are relative to the cell; adding the cell location puts them
                // in the same grid coordinates as m_Location.
                Point p = new Point(e.X + m_CellLocation.X, e.Y + m_CellLocation.Y);

                //check to see if it's click on check box 
                if ((p.X >= m_Location.X) && (p.X <= m_Location.X + m_Size.Width) &&
                     p.Y >= m_Location.Y && p.Y <= m_Location.Y + m_Size.Height)
                {
                    // Toggled before the event is raised, so handlers receive the new state.
                    m_Checked = !m_Checked;
                    //fire the event 
                    if (OnCheckBoxClicked != null)
                    {
                        OnCheckBoxClicked(this, new DataGridViewCheckBoxHeaderCellEventArgs(m_Checked, ColumnIndex));
                        // Cause header row to be repainted to reflect changes.
                        DataGridView.InvalidateCell(this);
                    }
                }
            }
            // Runs for every click, inside or outside the box and on read-only columns, so default
            // header handling still happens.
            base.OnMouseClick(e);
        }

    }
}
