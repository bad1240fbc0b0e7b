/*
 * Empty control; the statistics panel uses it as a one-pixel black separator.
 */
using System.Windows.Forms;


namespace Ixdalin.VALMEMEX.Win.UI
{
    public class Line : Control
    {
        public Line()
        {

        }
    }
}
