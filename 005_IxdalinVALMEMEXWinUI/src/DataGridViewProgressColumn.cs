/*
 * Grid column whose cells all paint as progress bars, set through its cell template.
 */
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class DataGridViewProgressColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewProgressColumn()
        {
            this.CellTemplate = new DataGridViewProgressCell();
        }
    }
}
