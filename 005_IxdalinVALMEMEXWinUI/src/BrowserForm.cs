using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
  /// <summary>
  /// Form to provide a small browser window for documents
  /// </summary>
  public class BrowserForm : IxdalinForm
  {
    #region Public methods

    /// <summary>
    /// A null uri throws when the title is set, after the browser has already been pointed at it.
    /// </summary>
    public void SetDocumentUrl(Uri uri)
    {
      m_BrowserWindow.Url = uri;
      // The title shows the uri exactly as given, not a normalized form.
      this.Text = uri.OriginalString;
    }

    #endregion

    #region Constructors

    public BrowserForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    #endregion

    #region Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_BrowserWindow = new System.Windows.Forms.WebBrowser();
      this.SuspendLayout();
      // 
      // m_BrowserWindow
      // 
      this.m_BrowserWindow.AllowNavigation = false;
      this.m_BrowserWindow.AllowWebBrowserDrop = false;
      this.m_BrowserWindow.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_BrowserWindow.IsWebBrowserContextMenuEnabled = false;
      this.m_BrowserWindow.Location = new System.Drawing.Point(0, 0);
      this.m_BrowserWindow.MinimumSize = new System.Drawing.Size(20, 20);
      this.m_BrowserWindow.Name = "m_BrowserWindow";
      this.m_BrowserWindow.Size = new System.Drawing.Size(885, 643);
      this.m_BrowserWindow.TabIndex = 0;
      // 
      // BrowserForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(885, 643);
      this.Controls.Add(this.m_BrowserWindow);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "BrowserForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Browser";
      this.ResumeLayout(false);

    }
    private System.Windows.Forms.WebBrowser m_BrowserWindow;
    private System.ComponentModel.IContainer components;
    #endregion
  }
}
