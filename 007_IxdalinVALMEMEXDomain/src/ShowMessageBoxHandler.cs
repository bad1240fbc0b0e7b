/*
 * Delegate whose parameters mirror a Windows Forms message box call; it returns the DialogResult a
 * handler chooses.
 */
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
    public delegate DialogResult ShowMessageBoxHandler(
        string text,
        string caption,
        MessageBoxButtons buttons,
        MessageBoxIcon icon,
        MessageBoxDefaultButton defaultButton);
}
