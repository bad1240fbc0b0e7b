using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Represents a form used for posting the name of a new or renamed panel configuration. New or 
    /// renamed panel configuration names must be unique. Serial numbers are appended to new configuration
    /// names to ensure uniqueness.
    /// </summary>
	public class ConfigurationNameForm : IxdalinForm
	{
		/// <summary>
		/// Enumeration denoting the operation to be performed for which the form is being posted 
		/// (i.e. new configuration or rename a configuration).
		/// </summary>
		public enum Operation
		{
			New,
			Rename
		};

		/// <summary>
		/// New default names are prefix, number and suffix joined, with the number chosen by
		/// GetNewConfigurationName.
		/// </summary>
		private static readonly string m_UntitledPanelConfigurationNamePrefix = 
			String.Format("[{0} ", Program.ResourceManager.GetString("ConfigurationNameForm.UntitledPanelConfigurationNamePrefix"));
		private static readonly string m_UntitledPanelConfigurationNameSuffix = "]";
		/// <summary>
		/// Stays empty for New; for Rename it holds the starting name so an unchanged name can be
		/// detected on OK.
		/// </summary>
		private string m_OriginalName = String.Empty;
		private Operation m_Operation;

		#region Controls

		private System.Windows.Forms.Label m_NameLabel;
		private System.Windows.Forms.TextBox m_NameTextBox;
		private System.Windows.Forms.Button m_OkButton;
		private System.Windows.Forms.Button m_CancelButton;
		private System.ComponentModel.IContainer components;
		
		#endregion

		/// <summary>
		/// Initializes a new instance of this form for the specified operation.
		/// </summary>
		/// <param name="operation">The operation being performed (i.e. new configuraton, 
		/// rename configuration).</param>
		/// <param name="currentName">When renaming, the current PANEL_CONFIGURATION name.</param>
		public ConfigurationNameForm(Operation operation, string currentName)
		{
			m_Operation = operation;

			InitializeComponent();

			if (operation == Operation.New)
			{
                m_NameTextBox.Text = GetNewConfigurationName(m_UntitledPanelConfigurationNamePrefix,
                    m_UntitledPanelConfigurationNameSuffix);
				m_OriginalName = String.Empty;
			}
			else
			{
				m_OriginalName = currentName;
                m_NameTextBox.Text = currentName;
			}

			// Must run after m_OriginalName is set, because the rename title shows the original
			// name.
			Localize(operation);
		}

        #region Window Getter/Setters

        /// <summary>
        /// Gets and sets the panel configuration name associated with this form.
        /// </summary>
        public string PanelConfigurationName
        {
            get { return this.m_NameTextBox.Text; }
            set { this.m_NameTextBox.Text = value; }
        }

        #endregion

		/// <summary>
		/// Sets form text fields according to the resource file for the selected language.
		/// </summary>
		private void Localize(Operation operation)
		{
			if (operation == Operation.New)
			{
				Text = Program.ResourceManager.GetString("ConfigurationNameForm.Title");
			}
			else
			{
				Text = String.Format(Program.ResourceManager.GetString("ConfigurationNameForm.RenameTitle PANELNAME"), m_OriginalName);
			}
			m_NameLabel.Text = Program.ResourceManager.GetString("ConfigurationNameForm.NameLabel");
			m_OkButton.Text = Program.ResourceManager.GetString("OK");
			m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
		}


		/// <summary>
		/// Validates the PANEL_CONFIGURATION name. If name is valid, closes this 
		/// form; otherwise, prompts for a new name that is not null or empty and is
		/// unique.
		/// </summary>
		private void OnOkButtonClick(object sender, EventArgs e)
		{
			// Whitespace-only text counts as empty; the box is refilled with a fresh default name
			// and the form stays open.
			if (String.IsNullOrEmpty(m_NameTextBox.Text.Trim()))
			{
				ShowMessageBox(
					String.Format(Program.ResourceManager.GetString("ConfigurationNameForm.EmptyNameMessage")),
					Program.ResourceManager.GetString("ErrorMessageCaption"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_NameTextBox.Text = GetNewConfigurationName(m_UntitledPanelConfigurationNamePrefix,
					m_UntitledPanelConfigurationNameSuffix);
			}
			else if ((m_Operation == Operation.Rename) && (m_OriginalName == m_NameTextBox.Text))
			{
				// Cancel if the same name has been specified for a rename.
				DialogResult = DialogResult.Cancel;
				Close();
			}
			else if (NameIsUnique(m_NameTextBox.Text))
			{
				// The uniqueness check trims the text, but PanelConfigurationName returns it as
				// typed.
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				// Suggest the trimmed name, a space and the first free number with no suffix:
				// "Main" becomes "Main 1", or "Main 2" when "Main 1" exists. The form stays open
				// with the suggestion selected so typing replaces it.
				string newName = GetNewConfigurationName(
                    String.Format("{0} ", m_NameTextBox.Text.Trim()), String.Empty);
				ShowMessageBox(
					String.Format(Program.ResourceManager.GetString("ConfigurationNameForm.DuplicateNameMessage"), m_NameTextBox.Text, newName),
					Program.ResourceManager.GetString("ErrorMessageCaption"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_NameTextBox.Text = newName;
				m_NameTextBox.SelectAll();
			}
		}


        /// <summary>
        /// Indicates whether the PANEL_CONFIGURATION name is unique.
        /// </summary>
        /// <param name="name">The PANEL_CONFIGURATION name to be checked for uniqueness</param>
        /// <returns>True if the name is not currently in use for any existing PANEL_CONFIGURATION;
        /// otherwise, false.</returns>
        public static bool NameIsUnique(string name)
        {
            PanelSummary p = null;
            // A new session is used for each check, so the answer holds only for that moment;
            // nothing reserves the name.
            using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                IPanelSummaryDao dao = new NHibernateDaoFactory().GetPanelSummaryDao();
                p = dao.GetByPanelConfigurationName(session, name.Trim());
            }
            // A null lookup result means no configuration has this trimmed name.
            return (p == null);
        }

        /// <summary>
        /// Generates a new PANEL_CONFIGURATION name.
        /// </summary>
        /// <param name="namePrefix">The prefix to be used in the new name (e.g. '[Untitled ').</param>
        /// <param name="nameSuffix">The suffix to be used in the new name (e.g. ']').</param>
        /// <returns>The complete new PANEL_CONFIGURATION name.</returns>
        private string GetNewConfigurationName(string namePrefix, string nameSuffix)
        {
            List<PanelSummary> panelConfigurations = new List<PanelSummary>();
            IPanelSummaryDao dao = new NHibernateDaoFactory().GetPanelSummaryDao();
            using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                // Only names starting with the prefix can clash with a generated name, so the
                // query narrows the candidates first.
                panelConfigurations = dao.GetByPanelConfigurationsNamesStartsWith(session, namePrefix);
            }
            // Each pass removes entries equal to the candidate, ignoring case; the first number
            // with no match is returned. With "[X 1]" and "[X 3]" present, 1 is taken and 2 is
            // returned.
            int configurationNumber = 1;
            // Find the first value that hasn't been used yet to start the numbering.
            while (panelConfigurations.RemoveAll(
                    ps => ps.PanelConfigurationName.Equals(
                        String.Format("{0}{1}{2}", namePrefix, configurationNumber, nameSuffix),
                            StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                configurationNumber++;
            }

            return String.Format("{0}{1}{2}", namePrefix, configurationNumber, nameSuffix);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_NameLabel = new System.Windows.Forms.Label();
			this.m_NameTextBox = new System.Windows.Forms.TextBox();
			this.m_OkButton = new System.Windows.Forms.Button();
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_NameLabel
			// 
			this.m_NameLabel.AutoSize = true;
			this.m_NameLabel.Location = new System.Drawing.Point(49, 19);
			this.m_NameLabel.Name = "m_NameLabel";
			this.m_NameLabel.Size = new System.Drawing.Size(35, 13);
			this.m_NameLabel.TabIndex = 0;
			this.m_NameLabel.Text = "Name";
			this.m_NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_NameTextBox
			// 
			this.m_NameTextBox.Location = new System.Drawing.Point(90, 16);
			this.m_NameTextBox.MaxLength = 400;
			this.m_NameTextBox.Name = "m_NameTextBox";
			this.m_NameTextBox.Size = new System.Drawing.Size(174, 20);
			this.m_NameTextBox.TabIndex = 1;
			// 
			// m_OkButton
			// 
			this.m_OkButton.Location = new System.Drawing.Point(108, 52);
			this.m_OkButton.Name = "m_OkButton";
			this.m_OkButton.Size = new System.Drawing.Size(75, 23);
			this.m_OkButton.TabIndex = 2;
			this.m_OkButton.Text = "&OK";
			this.m_OkButton.UseVisualStyleBackColor = true;
			this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.Location = new System.Drawing.Point(189, 52);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_CancelButton.TabIndex = 3;
			this.m_CancelButton.Text = "&Cancel";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			// 
			// ConfigurationNameForm
			// 
			this.AcceptButton = this.m_OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(291, 87);
			this.ControlBox = false;
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_OkButton);
			this.Controls.Add(this.m_NameTextBox);
			this.Controls.Add(this.m_NameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigurationNameForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Panel Configuration Name";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
