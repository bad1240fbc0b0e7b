using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using log4net;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using System.IO;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// OutputWindowView is a UserControl that contains a listbox and a context menu to hold
    /// the controller output messages.  New messages are appended to the bottom of the list
    /// box.  An option exists to "follow tail" to orient the list
    /// box so that the last log message is visible.  The view also provides clear and copy
    /// options.
    /// </summary>
    public class OutputWindowView : IxdalinUserControl
    {
        //
        // System class used to log the application behavior
        //
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //
        // UserControl data members
        //
        private Panel m_OutputPanel;                // Holds the output list box control which displays output messages
        private ListBox m_OutputListBox;            // Displays the output messages
        private ContextMenuStrip m_ContextMenuStrip;
        private ToolStripMenuItem m_ClearToolStripMenuItem;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem m_CopyToolStripMenuItem;
        private ToolStripMenuItem m_FollowTailToolStripMenuItem;

        private int m_MaxOutputLines = 100;         // Maximum number of output lines kept in the list box

        public OutputWindowView()
        {
            InitializeComponent();
            Localize();
        }

        /// <summary>
        /// For Localization substitute the string resources
        /// </summary>
        public void Localize()
        {
            // Without a resource manager the designer text set in InitializeComponent stays in
            // use.
            if (Program.ResourceManager != null)
            {
                this.m_ClearToolStripMenuItem.Text = Program.ResourceManager.GetString("Clear");
                this.m_CopyToolStripMenuItem.Text = Program.ResourceManager.GetString("Copy");
                this.m_FollowTailToolStripMenuItem.Text = Program.ResourceManager.GetString("Follow Tail");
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


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_OutputPanel = new System.Windows.Forms.Panel();
            this.m_OutputListBox = new System.Windows.Forms.ListBox();
            this.m_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_ClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FollowTailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_OutputPanel.SuspendLayout();
            this.m_ContextMenuStrip.SuspendLayout();
            this.SuspendLayout();

            // 
            // m_OutputPanel
            // 
            this.m_OutputPanel.Controls.Add(this.m_OutputListBox);
            this.m_OutputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_OutputPanel.Location = new System.Drawing.Point(0, 0);
            this.m_OutputPanel.Name = "m_OutputPanel";
            this.m_OutputPanel.Size = new System.Drawing.Size(728, 190);
            this.m_OutputPanel.TabIndex = 0;
            // 
            // m_OutputListBox
            // 
            this.m_OutputListBox.ContextMenuStrip = this.m_ContextMenuStrip;
            this.m_OutputListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_OutputListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_OutputListBox.HorizontalScrollbar = true;
            this.m_OutputListBox.Location = new System.Drawing.Point(0, 0);
            this.m_OutputListBox.Name = "m_OutputListBox";
            this.m_OutputListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_OutputListBox.Size = new System.Drawing.Size(728, 186);
            this.m_OutputListBox.TabIndex = 1;
            this.m_OutputListBox.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnOutputListBoxHelpRequested);
            // 
            // m_ContextMenuStrip
            // 
            this.m_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ClearToolStripMenuItem,
            this.m_CopyToolStripMenuItem,
            this.m_FollowTailToolStripMenuItem});
            this.m_ContextMenuStrip.Name = "m_ContextMenuStrip";
            this.m_ContextMenuStrip.Size = new System.Drawing.Size(153, 92);
            // 
            // m_ClearToolStripMenuItem
            // 
            this.m_ClearToolStripMenuItem.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Eraser;
            this.m_ClearToolStripMenuItem.Name = "m_ClearToolStripMenuItem";
            this.m_ClearToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_ClearToolStripMenuItem.Text = "Clear";
            this.m_ClearToolStripMenuItem.Click += new System.EventHandler(this.OnClearToolStripMenuItemClick);
            // 
            // m_CopyToolStripMenuItem
            // 
            this.m_CopyToolStripMenuItem.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.copy;
            this.m_CopyToolStripMenuItem.Name = "m_CopyToolStripMenuItem";
            this.m_CopyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_CopyToolStripMenuItem.Text = "Copy";
            this.m_CopyToolStripMenuItem.Click += new System.EventHandler(this.OnCopyToolStripMenuItemClick);
            // 
            // m_FollowTailToolStripMenuItem
            // 
            this.m_FollowTailToolStripMenuItem.Checked = true;
            this.m_FollowTailToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_FollowTailToolStripMenuItem.Name = "m_FollowTailToolStripMenuItem";
            this.m_FollowTailToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_FollowTailToolStripMenuItem.Text = "Follow Tail";
            this.m_FollowTailToolStripMenuItem.Click += new System.EventHandler(this.OnFollowTailToolStripMenuItemClick);
            // 
            // OutputWindowView
            // 
            this.Controls.Add(this.m_OutputPanel);
            this.Name = "OutputWindowView";
            this.Size = new System.Drawing.Size(728, 190);
            this.m_OutputPanel.ResumeLayout(false);
            this.m_ContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// The maximum log output in lines.  After max lines output are visible
        /// in the view, the oldest lines are removed from the view log output listing.
        /// </summary>
        public int MaxOutputLines
        {
            get { return m_MaxOutputLines; }
            set { m_MaxOutputLines = value; }
        }

        /// <summary>
        /// Clears the log output from the output list view, relaxes the scroll bars
        /// to reflect no log entries.
        /// </summary>
        public void Clear()
        {
            // Clearing does not change the follow-tail setting or MaxOutputLines.
            m_OutputListBox.Items.Clear();
        }

        /// <summary>
        /// Adds a log output to the output list box.
        /// </summary>
        /// <param name="message"></param>
        public void AddMessage(string message)
        {
            // Trims before adding, so the count never exceeds MaxOutputLines while it stays at
            // least 1; with the default 100, the 101st message drops the oldest line first. Only
            // one line is removed per call, so lowering MaxOutputLines below the current count
            // shrinks the list one line per new message. At zero or less the list is emptied and
            // refilled on every call, keeping one line.
            if (m_OutputListBox.Items.Count > 0 && m_OutputListBox.Items.Count >= m_MaxOutputLines)
            {
                m_OutputListBox.Items.RemoveAt(0);
            }

            if (m_FollowTailToolStripMenuItem.Checked)
            {
                // The selection is cleared first because in MultiExtended mode setting
                // SelectedIndex adds to the existing selection rather than replacing it; the new
                // selection then scrolls the list so the last line is visible.
                m_OutputListBox.SelectedIndex = -1;
                // Items.Add returns the index of the new line, which is always the last index, so
                // the newest message becomes the only selected item.
                m_OutputListBox.SelectedIndex = m_OutputListBox.Items.Add(message);
            }
            else
            {
                // Without follow tail the selection and scroll position are left alone, so a user
                // reading older lines is not moved.
                m_OutputListBox.Items.Add(message);
            }
            
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// The output list box context menu Clear menu item event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearToolStripMenuItemClick(object sender, EventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// The output list box context menu Copy menu item click event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCopyToolStripMenuItemClick(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            // The context menu belongs to the list box, so this copies exactly the lines the user
            // selected, in list order, each ending with a line break. With nothing selected an
            // empty string is put on the clipboard.
            foreach (string line in m_OutputListBox.SelectedItems)
            {
                sb.AppendLine(line);
            }

            // SetDataObject with a single argument places the text on the clipboard without
            // keeping it after the application exits.
            Clipboard.SetDataObject(sb.ToString());
        }

        /// <summary>
        /// The context menu Follow Tail menu item click event handler.  Sets the
        /// list view to "follow tail" log messages indicating the last message is
        /// visible to the user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFollowTailToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The check mark is the only follow-tail state; AddMessage reads it on every call.
            m_FollowTailToolStripMenuItem.Checked = !m_FollowTailToolStripMenuItem.Checked;

            if (m_FollowTailToolStripMenuItem.Checked)
            {
                // deselect all, then select the bottom item so the
                // visible content is scrolled to the bottom of the list
                m_OutputListBox.SelectedIndex = -1;
                // On an empty list this sets SelectedIndex to -1, which just leaves nothing
                // selected.
                m_OutputListBox.SelectedIndex = m_OutputListBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Invokes the log output help file to aide the user in response to a help
        /// request (F1) on the log output user control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void OnOutputListBoxHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                HelpHelper.ShowHelp(this, "OutputWindowView");
            }
            catch (FileNotFoundException fnfe)
            {
                // A missing help file gets its own message naming the file; all other failures are
                // logged and shown below.
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnfe.FileName),
                                    Program.ResourceManager.GetString("FileNotFoundCaption"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error diplaying help", ex);
                }

                ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message),
                                    Program.ResourceManager.GetString("Error"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
    }
}
