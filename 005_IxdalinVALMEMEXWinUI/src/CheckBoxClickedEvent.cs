/*
 * Delegate type for handlers taking a sender and DataGridViewCheckBoxHeaderCellEventArgs.
 */
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public delegate void CheckBoxClickedHandler(object sender, DataGridViewCheckBoxHeaderCellEventArgs e);
}
