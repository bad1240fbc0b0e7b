/*
 * Lets the user type or browse for a folder path, and refuses to close until that path names an
 * existing directory. The text box is the only store of the path. SelectedPath reads and writes
 * it, the browse handler seeds the folder dialog from it, and both the OK and FormClosing handlers
 * test it with Directory.Exists. Localize runs after InitializeComponent so resource strings
 * replace the designer's default texts.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
  /// <summary>
  /// Provides form for user to enter path for database folder.
  /// </summary>
  public class DatabasePathForm : IxdalinForm
  {
    private IContainer components;
    private Label Folder;
    private Label label1;
    private TextBox m_DbPathName;
    private Button m_BrowseButton;
    private Button m_OkButton;
    private FolderBrowserDialog m_FolderBrowserDialog;

    public DatabasePathForm()
    {
      InitializeComponent();
      Localize();
    }

    public DatabasePathForm(String initialPath)
      : this()
    {
      // Runs after the parameterless constructor, so the text box already exists when the initial
      // path is written into it.
      SelectedPath = initialPath;
    }

    /// <summary>
    /// Returns the path selected by the user.
    /// </summary>
    public String SelectedPath
    {
      get
      {
        return m_DbPathName.Text;
      }

      protected set
      {
        m_DbPathName.Text = value;
      }
    }

    /// <summary>
    /// Localize text.
    /// </summary>
    private void Localize()
    {
      this.Text = Program.ResourceManager.GetString("DatabasePathFormTitle");
      Folder.Text = Program.ResourceManager.GetString("Folder");
      label1.Text = Program.ResourceManager.GetString("NewDatabaseInstructionsText");
      m_BrowseButton.Text = Program.ResourceManager.GetString("Browse");
      m_OkButton.Text = Program.ResourceManager.GetString("OK");
    }

    private void OnBrowseButtonClick(object sender, EventArgs e)
    {
      // Seeding the dialog with the typed text opens it at that folder; a cancelled dialog leaves
      // the text unchanged.
      m_FolderBrowserDialog.SelectedPath = SelectedPath;
      if (m_FolderBrowserDialog.ShowDialog() == DialogResult.OK)
      {
        SelectedPath = m_FolderBrowserDialog.SelectedPath;
      }
    }

    private void OnOkButtonClick(object sender, EventArgs e)
    {
      // An empty path gets its own message and returns before the existence check, so the form
      // stays open.
      if (String.IsNullOrEmpty(SelectedPath))
      {
        ShowMessageBox(Program.ResourceManager.GetString("FolderRequiredErrorText"),
          Program.ResourceManager.GetString("FolderRequiredErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      if(Directory.Exists(SelectedPath))
      {
        this.Close();
      }
      else
      {
        ShowMessageBox(String.Format(Program.ResourceManager.GetString("FolderDoesNotExistErrorText"), SelectedPath),
          Program.ResourceManager.GetString("FolderDoesNotExistErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void OnDatabasePathFormFormClosing(object sender, FormClosingEventArgs e)
    {
      // Runs on any close request, not only OK; an empty path fails Directory.Exists, so the
      // message shows a blank folder and the close is cancelled.
      if(!Directory.Exists(SelectedPath))
      {
        ShowMessageBox(String.Format(Program.ResourceManager.GetString("FolderDoesNotExistErrorText"), SelectedPath),
          Program.ResourceManager.GetString("FolderDoesNotExistErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


		/// <summary>
		/// ControlBox is false, so there is no title-bar close button, and AcceptButton makes Enter
		/// run the OK handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.Folder = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_DbPathName = new System.Windows.Forms.TextBox();
			this.m_BrowseButton = new System.Windows.Forms.Button();
			this.m_OkButton = new System.Windows.Forms.Button();
			this.m_FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();

			this.Folder.AutoSize = true;
			this.Folder.Location = new System.Drawing.Point(17, 72);
			this.Folder.Name = "Folder";
			this.Folder.Size = new System.Drawing.Size(36, 13);
			this.Folder.TabIndex = 0;
			this.Folder.Text = "Folder";

			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label1.Location = new System.Drawing.Point(16, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(442, 40);
			this.label1.TabIndex = 1;
			this.label1.Text = "A new database must be created. \nPlease choose a folder to store the Sql Server Da" +
    "tabase files.";

			this.m_DbPathName.Location = new System.Drawing.Point(60, 69);
			this.m_DbPathName.Name = "m_DbPathName";
			this.m_DbPathName.Size = new System.Drawing.Size(487, 20);
			this.m_DbPathName.TabIndex = 2;

			this.m_BrowseButton.Location = new System.Drawing.Point(553, 67);
			this.m_BrowseButton.Name = "m_BrowseButton";
			this.m_BrowseButton.Size = new System.Drawing.Size(75, 23);
			this.m_BrowseButton.TabIndex = 3;
			this.m_BrowseButton.Text = "Browse ...";
			this.m_BrowseButton.UseVisualStyleBackColor = true;
			this.m_BrowseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);

			this.m_OkButton.Location = new System.Drawing.Point(553, 97);
			this.m_OkButton.Name = "m_OkButton";
			this.m_OkButton.Size = new System.Drawing.Size(75, 23);
			this.m_OkButton.TabIndex = 4;
			this.m_OkButton.Text = "OK";
			this.m_OkButton.UseVisualStyleBackColor = true;
			this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);

			this.m_FolderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;

			this.AcceptButton = this.m_OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 136);
			this.ControlBox = false;
			this.Controls.Add(this.m_OkButton);
			this.Controls.Add(this.m_BrowseButton);
			this.Controls.Add(this.m_DbPathName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Folder);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabasePathForm";
			this.Text = "Select folder for database";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnDatabasePathFormFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
