/*
 * Modal dialog that asks how many areas to create. The designer limits the number box to 1 through
 * 499, starting at 1. OK and Cancel set the DialogResult, and Enter and Escape map to them. After
 * ShowDialog, the caller reads the chosen number through GetNewAreaCount.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Form to select number of areas to be created.
    /// </summary>
    public class SelectAreaCountForm : IxdalinForm
    {
        #region Private Data Members
        /// <summary>
        /// Auto generated code.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Cancel button.
        /// </summary>
        private System.Windows.Forms.Button m_CancelButton;

        /// <summary>
        /// Ok button.
        /// </summary>
        private System.Windows.Forms.Button m_OkButton;

        /// <summary>
        /// Info label.
        /// </summary>
        private System.Windows.Forms.Label m_InfoLabel;

        /// <summary>
        /// User input on number of areas.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_NumberOfAreas;
        #endregion Private Data Members

        /// <summary>
        /// Creates a new instance of <see cref="SelectAreaCountForm"/>.
        /// </summary>
        public SelectAreaCountForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the controls exist only then and the
            // resource text replaces the designer's default captions.
            Localize();
        }

        /// <summary>
        /// Sets the title, the prompt and both button captions from the program's resource strings.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("SelectAreaCountFormTitle");
            m_InfoLabel.Text = Program.ResourceManager.GetString("SelectAreaCountInfo");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        #region Public Methods
        /// <summary>
        /// Returns number of areas specified by the user.
        /// </summary>
        /// <returns>Number of areas.</returns>
        public int GetNewAreaCount()
        {
            // The designer's 1 to 499 range means the cast to int cannot overflow; for example, a
            // value of 12 returns 12.
            return ((int)m_NumberOfAreas.Value);
        }
        #endregion Public Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check is what keeps
            // disposal from failing.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_InfoLabel = new System.Windows.Forms.Label();
            this.m_NumberOfAreas = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumberOfAreas)).BeginInit();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(194, 44);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 7;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(113, 44);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 6;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_InfoLabel
            // 
            this.m_InfoLabel.AutoSize = true;
            this.m_InfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_InfoLabel.Location = new System.Drawing.Point(10, 11);
            this.m_InfoLabel.Name = "m_InfoLabel";
            this.m_InfoLabel.Size = new System.Drawing.Size(244, 15);
            this.m_InfoLabel.TabIndex = 4;
            this.m_InfoLabel.Text = "Number of devices to create/connect:";
            // 
            // m_NumberOfAreas
            // 
            this.m_NumberOfAreas.Location = new System.Drawing.Point(13, 47);
            this.m_NumberOfAreas.Maximum = new decimal(new int[] {
            499,
            0,
            0,
            0});
            this.m_NumberOfAreas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumberOfAreas.Name = "m_NumberOfAreas";
            this.m_NumberOfAreas.Size = new System.Drawing.Size(83, 20);
            this.m_NumberOfAreas.TabIndex = 8;
            this.m_NumberOfAreas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_NumberOfAreas.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // SelectAreaCountForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(284, 104);
            this.ControlBox = false;
            this.Controls.Add(this.m_NumberOfAreas);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_InfoLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectAreaCountForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Area Count";
            ((System.ComponentModel.ISupportInitialize)(this.m_NumberOfAreas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
    }
}
