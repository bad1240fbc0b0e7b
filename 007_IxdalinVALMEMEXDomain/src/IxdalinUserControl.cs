using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
  /// <summary>IxdalinUserControl is the base class for the user controls</summary>
  public class IxdalinUserControl : UserControl
  {
    /// <summary>Closes the messageboxes</summary>
    /// <param name="disposing">Either ture or false</param>
    protected override void Dispose( bool disposing )
    {
      // Boxes are closed only on an explicit Dispose, not from the finalizer path. Unlike the
      // form, this does not marshal to the UI thread.
      if( disposing )
      {
        // Drains the list from the front until it is empty. The Remove that ShowMessageBox does
        // afterwards then finds nothing.
        while( m_MessageBoxList.Count > 0 )
        {
          m_MessageBoxList[0].Visible = false;
          m_MessageBoxList[0].Close();
          m_MessageBoxList[0] = null;
          m_MessageBoxList.RemoveAt( 0 );
        }
      }

      base.Dispose( disposing );
    }

    /// <summary>Shows the messageboxes</summary>
    /// <param name="text">Text to be shown in messageboxes</param>
    /// <param name="caption">caption to be shown in messageboxes</param>
    /// <param name="buttons">Messagebox buttons to be shown</param>
    /// <param name="icon">Messagebox icon to be displayed</param>
    /// <returns>Messagebox buttons result</returns>
    protected DialogResult ShowMessageBox( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
    {
      return ShowMessageBox( text, caption, buttons, icon, MessageBoxDefaultButton.Button1 );
    }

    /// <summary>Shows the messageboxes</summary>
    /// <param name="text">Text to be shown in messageboxes</param>
    /// <param name="caption">caption to be shown in messageboxes</param>
    /// <param name="buttons">Messagebox buttons to be shown</param>
    /// <param name="icon">Messagebox icon to be displayed</param>
    /// <param name="defaultButton">Default buttons to be displayed</param>
    /// <returns>Messagebox buttons result</returns>
    protected DialogResult ShowMessageBox( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton )
    {
      // A call from a worker thread is rerun on the UI thread, and the result is returned through
      // Invoke.
      if( InvokeRequired )
        return ( DialogResult ) Invoke( new ShowMessageBoxHandler( ShowMessageBox ), new object[] { text, caption, buttons, icon, defaultButton } );

      var messageBox = new MessageBox();
      // The box is tracked while it is shown so that Dispose can close it, and removed once Show
      // returns.
      m_MessageBoxList.Add( messageBox );
      DialogResult dialogResult = messageBox.Show( this, text, caption, buttons, icon, defaultButton );
      m_MessageBoxList.Remove( messageBox );

      return dialogResult;
    }

    private List<MessageBox> m_MessageBoxList = new List<MessageBox>();
  }
}
