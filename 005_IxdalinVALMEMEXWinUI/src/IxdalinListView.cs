using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The main window's work area: a list view of the selected group's items (MainWinForm uses
    /// only what ListView has).
    /// </summary>
    public class IxdalinListView : ListView
    {
    }
}
