using System;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Dialog for the debug options.
    /// </summary>
    public partial class DebugOptionsForm : Ixdalin.VALMEMEX.Domain.IxdalinForm
    {
        /// <summary>
        /// Folder where debug file should be saved.
        /// </summary>
        public string DebugFileFolder
        {
            get { return m_DebugFileFolderTextBox.Text; }
            set { m_DebugFileFolderTextBox.Text = value; }
        }

        /// <summary>
        /// Flag to determine whether or not to include the panel account information in the debug file.
        /// </summary>
        public bool IncludePanelAccount
        {
            get { return m_IncludePanelAccountCheckBox.Checked; }
            set { m_IncludePanelAccountCheckBox.Checked = value; }
        }

        /// <summary>
        /// Constructor for DebugOptionsForm.
        /// </summary>
        public DebugOptionsForm()
        {
            InitializeComponent();
            Localize();
        }

        /// <summary>
        /// Localize the dialog
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("DebugOptionsFormTitle");
            m_DebugFileFolderLabel.Text = Program.ResourceManager.GetString("DebugFileLocationLabelText");
            m_IncludePanelAccountCheckBox.Text = Program.ResourceManager.GetString("IncludePanelAccountCheckBoxText");
            m_DebugFileFolderBrowseButton.Text = Program.ResourceManager.GetString("Browse");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        /// <summary>
        /// Handles the debug file folder browse button click event.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">empty event</param>
        private void OnDebugFileFolderBrowseButtonClick(object sender, EventArgs e)
        {
            // Opens the browser at the current folder so a repeat browse starts where the user
            // left off.
            m_FolderBrowserDialog.SelectedPath = m_DebugFileFolderTextBox.Text;
            // Cancelling the browser keeps the previous folder unchanged.
            if (m_FolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The folder text box is disabled, so the browser is the only way to change it
                // from the dialog; the property setter can still preset it.
                m_DebugFileFolderTextBox.Text = m_FolderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Handles the OK button click events.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">empty event</param>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Only empty is rejected; the folder is not checked for existence here. The OK button
            // has no DialogResult of its own, so the dialog stays open after this message.
            if (String.IsNullOrEmpty(m_DebugFileFolderTextBox.Text))
            {
                ShowMessageBox(Program.ResourceManager.GetString("SupportFileLocationRequiredErrorText"),
                               Program.ResourceManager.GetString("SupportFileLocationRequiredErrorCaption"), 
                               MessageBoxButtons.OK, 
                               MessageBoxIcon.Error);
            }
            else
            {
                // Set explicitly because the OK button carries no DialogResult; callers test for
                // OK before reading DebugFileFolder and IncludePanelAccount.
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
