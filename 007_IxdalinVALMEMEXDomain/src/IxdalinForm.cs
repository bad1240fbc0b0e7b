using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
  /// <summary>IxdalinForm is the base class for all the forms</summary>
  public class IxdalinForm : Form
  {
    /// <summary>Closes all the message boxes when the form is closing</summary>
    /// <param name="e">Event data of the closing event</param>
    protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
    {
      // Run the base handlers first so that a handler can still cancel; the message boxes are
      // closed only when the close goes ahead.
      base.OnClosing( e );
      if( !e.Cancel )
        CloseMessageBoxes();
    }

    /// <summary>Closes all the messageboxes</summary>
    protected void CloseMessageBoxes()
    {
      // Closing must happen on the UI thread. Invoke blocks until the marshalled call has
      // finished.
      if( InvokeRequired )
      {
        Invoke( new MethodInvoker( CloseMessageBoxes ) );
        return;
      }

      // Empties the list from the front until nothing is left. Removing a box here makes the later
      // Remove in ShowMessageBox find nothing, which is harmless.
      while( m_MessageBoxList.Count > 0 )
      {
        m_MessageBoxList[0].Visible = false;
        m_MessageBoxList[0].Close();
        m_MessageBoxList[0] = null;
        m_MessageBoxList.RemoveAt( 0 );
      }
    }

    /// <summary>Shows the message box</summary>
    /// <param name="text">Text to be shown in message box</param>
    /// <param name="caption">caption to be shoen in message box</param>
    /// <param name="buttons">Buttons to be shoen in message box</param>
    /// <param name="icon">Icon to be shown in message box</param>
    /// <returns>Dialog result</returns>  
    protected DialogResult ShowMessageBox( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
    {
      return ShowMessageBox( text, caption, buttons, icon, MessageBoxDefaultButton.Button1 );
    }

    /// <summary>Shows the message box</summary>
    /// <param name="text">Text to be displayed in message box</param>
    /// <param name="caption">caption to be displayed in message box</param>
    /// <param name="buttons">Buttons to be displayed in message box</param>
    /// <param name="icon">Icon to be displayed in message box</param>
    /// <param name="defaultButton">Defaultbutton to be shoen in messagebox</param>
    /// <returns>Dialog result</returns>  
    protected DialogResult ShowMessageBox( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton )
    {
      // A call from another thread is rerun on the UI thread, and its result comes back through
      // Invoke.
      if( InvokeRequired )
        return ( DialogResult ) Invoke( new ShowMessageBoxHandler( ShowMessageBox ), new object[] { text, caption, buttons, icon, defaultButton } );

      var messageBox = new MessageBox();
      // The box is registered before Show so that CloseMessageBoxes can reach it while it is open.
      // It is unregistered once Show returns.
      m_MessageBoxList.Add( messageBox );
      DialogResult dialogResult = messageBox.Show( this, text, caption, buttons, icon, defaultButton );
      m_MessageBoxList.Remove( messageBox );

      return dialogResult;
    }

    private List<MessageBox> m_MessageBoxList = new List<MessageBox>();
  }
}
