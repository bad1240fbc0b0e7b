/*
 * Shows a device's loop current figures in a WinForms user control: maximum allowed, actually
 * used, and the difference between them, each in a read-only text box followed by a unit label.
 * The constructor builds the designer layout first and then swaps the captions for resource
 * strings when a resource manager is available. Callers push new figures through UpdateStatistics,
 * and a null device resets all three boxes to zero.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class CurrentStatistics : IxdalinUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox m_CurrentStatisticsGroupBox;
        private System.Windows.Forms.Label m_RemainingCurrentLabel;
        private System.Windows.Forms.Label m_MaxAllowedCurrentLabel;
        private System.Windows.Forms.Label m_ConsumedCurrentLabel;
        private System.Windows.Forms.Label m_RemainingLabel;
        private System.Windows.Forms.Label m_ConsumedLabel;
        private System.Windows.Forms.Label m_MaxAllowedLabel;
        private Line m_Line;
        private System.Windows.Forms.TextBox m_MaxAllowedTextBox;
        private System.Windows.Forms.TextBox m_RemainingTextBox;
        private System.Windows.Forms.TextBox m_ConsumedTextBox;

        public CurrentStatistics()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it writes to label fields that are only
            // created there.
            Localize();
        }

        /// <summary>
        /// Localize the control that the controls where displayed 
        /// in the language that client wants.
        /// </summary>
        private void Localize()
        {
			// With no resource manager, the English captions set by the designer stay in place.
			if (Program.ResourceManager != null)
			{
				m_CurrentStatisticsGroupBox.Text = Program.ResourceManager.GetString("Loop Current Statistics");
				m_RemainingCurrentLabel.Text = Program.ResourceManager.GetString("mA");
				m_MaxAllowedCurrentLabel.Text = Program.ResourceManager.GetString("mA");
				m_ConsumedCurrentLabel.Text = Program.ResourceManager.GetString("mA");
				m_RemainingLabel.Text = Program.ResourceManager.GetString("Remaining");
				m_ConsumedLabel.Text = Program.ResourceManager.GetString("Actual Used");
				m_MaxAllowedLabel.Text = Program.ResourceManager.GetString("Max Allowed");
			}
		}

        /// <summary>
        /// Updates the current statistics information in the controls.
        /// </summary>
        /// <param name="gateway">The gateway whose information to be displayed.</param>
        public void UpdateStatistics(ZalnoNexDevice gateway)
        {
            // Zero defaults are what a null gateway displays, matching the designer's initial "0"
            // text.
            decimal maxAllowed = 0;
            decimal consumed = 0;
            decimal remaining = 0;
            
            if (gateway != null)
            {
                maxAllowed = gateway.CurrentAllowed;
                consumed = gateway.CurrentConsumed;
                // Remaining can go negative, for example 20 allowed minus 23.5 consumed gives
                // -3.5.
                remaining = maxAllowed - consumed;
            }
            
            m_MaxAllowedTextBox.Text = maxAllowed.ToString();
            m_ConsumedTextBox.Text = consumed.ToString();
            m_RemainingTextBox.Text = remaining.ToString();
            // Black is set explicitly so that a red value from an earlier update does not persist
            // once the figure is back at zero or above.
            m_RemainingTextBox.ForeColor = remaining < 0 ? Color.Red : Color.Black;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer added non-visual components, so the check
            // avoids a null dereference.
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
            this.m_CurrentStatisticsGroupBox = new System.Windows.Forms.GroupBox();
            this.m_RemainingTextBox = new System.Windows.Forms.TextBox();
            this.m_ConsumedTextBox = new System.Windows.Forms.TextBox();
            this.m_MaxAllowedTextBox = new System.Windows.Forms.TextBox();
            this.m_RemainingCurrentLabel = new System.Windows.Forms.Label();
            this.m_MaxAllowedCurrentLabel = new System.Windows.Forms.Label();
            this.m_ConsumedCurrentLabel = new System.Windows.Forms.Label();
            this.m_RemainingLabel = new System.Windows.Forms.Label();
            this.m_ConsumedLabel = new System.Windows.Forms.Label();
            this.m_MaxAllowedLabel = new System.Windows.Forms.Label();
            this.m_Line = new Ixdalin.VALMEMEX.Win.UI.Line();
            this.m_CurrentStatisticsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CurrentStatisticsGroupBox
            // 
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_RemainingTextBox);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_ConsumedTextBox);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_MaxAllowedTextBox);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_RemainingCurrentLabel);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_MaxAllowedCurrentLabel);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_ConsumedCurrentLabel);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_RemainingLabel);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_ConsumedLabel);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_MaxAllowedLabel);
            this.m_CurrentStatisticsGroupBox.Controls.Add(this.m_Line);
            this.m_CurrentStatisticsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CurrentStatisticsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CurrentStatisticsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.m_CurrentStatisticsGroupBox.Name = "m_CurrentStatisticsGroupBox";
            this.m_CurrentStatisticsGroupBox.Size = new System.Drawing.Size(150, 100);
            this.m_CurrentStatisticsGroupBox.TabIndex = 12;
            this.m_CurrentStatisticsGroupBox.TabStop = false;
            this.m_CurrentStatisticsGroupBox.Text = "Loop Current Statistics";
            // 
            // m_RemainingTextBox
            // 
            this.m_RemainingTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_RemainingTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_RemainingTextBox.Location = new System.Drawing.Point(70, 74);
            this.m_RemainingTextBox.Name = "m_RemainingTextBox";
            this.m_RemainingTextBox.ReadOnly = true;
            this.m_RemainingTextBox.Size = new System.Drawing.Size(49, 13);
            this.m_RemainingTextBox.TabIndex = 21;
            this.m_RemainingTextBox.Text = "0";
            this.m_RemainingTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_ConsumedTextBox
            // 
            this.m_ConsumedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_ConsumedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ConsumedTextBox.Location = new System.Drawing.Point(70, 48);
            this.m_ConsumedTextBox.Name = "m_ConsumedTextBox";
            this.m_ConsumedTextBox.ReadOnly = true;
            this.m_ConsumedTextBox.Size = new System.Drawing.Size(49, 13);
            this.m_ConsumedTextBox.TabIndex = 20;
            this.m_ConsumedTextBox.Text = "0";
            this.m_ConsumedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_MaxAllowedTextBox
            // 
            this.m_MaxAllowedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_MaxAllowedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_MaxAllowedTextBox.Location = new System.Drawing.Point(70, 24);
            this.m_MaxAllowedTextBox.Name = "m_MaxAllowedTextBox";
            this.m_MaxAllowedTextBox.ReadOnly = true;
            this.m_MaxAllowedTextBox.Size = new System.Drawing.Size(49, 13);
            this.m_MaxAllowedTextBox.TabIndex = 19;
            this.m_MaxAllowedTextBox.Text = "0";
            this.m_MaxAllowedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_RemainingCurrentLabel
            // 
            this.m_RemainingCurrentLabel.AutoSize = true;
            this.m_RemainingCurrentLabel.Location = new System.Drawing.Point(121, 74);
            this.m_RemainingCurrentLabel.Name = "m_RemainingCurrentLabel";
            this.m_RemainingCurrentLabel.Size = new System.Drawing.Size(22, 13);
            this.m_RemainingCurrentLabel.TabIndex = 17;
            this.m_RemainingCurrentLabel.Text = "mA";
            // 
            // m_MaxAllowedCurrentLabel
            // 
            this.m_MaxAllowedCurrentLabel.AutoSize = true;
            this.m_MaxAllowedCurrentLabel.Location = new System.Drawing.Point(121, 24);
            this.m_MaxAllowedCurrentLabel.Name = "m_MaxAllowedCurrentLabel";
            this.m_MaxAllowedCurrentLabel.Size = new System.Drawing.Size(22, 13);
            this.m_MaxAllowedCurrentLabel.TabIndex = 16;
            this.m_MaxAllowedCurrentLabel.Text = "mA";
            // 
            // m_ConsumedCurrentLabel
            // 
            this.m_ConsumedCurrentLabel.AutoSize = true;
            this.m_ConsumedCurrentLabel.Location = new System.Drawing.Point(121, 48);
            this.m_ConsumedCurrentLabel.Name = "m_ConsumedCurrentLabel";
            this.m_ConsumedCurrentLabel.Size = new System.Drawing.Size(22, 13);
            this.m_ConsumedCurrentLabel.TabIndex = 15;
            this.m_ConsumedCurrentLabel.Text = "mA";
            // 
            // m_RemainingLabel
            // 
            this.m_RemainingLabel.AutoSize = true;
            this.m_RemainingLabel.Location = new System.Drawing.Point(4, 74);
            this.m_RemainingLabel.Name = "m_RemainingLabel";
            this.m_RemainingLabel.Size = new System.Drawing.Size(60, 13);
            this.m_RemainingLabel.TabIndex = 14;
            this.m_RemainingLabel.Text = "Remaining:";
            // 
            // m_ConsumedLabel
            // 
            this.m_ConsumedLabel.AutoSize = true;
            this.m_ConsumedLabel.Location = new System.Drawing.Point(4, 48);
            this.m_ConsumedLabel.Name = "m_ConsumedLabel";
            this.m_ConsumedLabel.Size = new System.Drawing.Size(68, 13);
            this.m_ConsumedLabel.TabIndex = 13;
            this.m_ConsumedLabel.Text = "Actual Used:";
            // 
            // m_MaxAllowedLabel
            // 
            this.m_MaxAllowedLabel.AutoSize = true;
            this.m_MaxAllowedLabel.Location = new System.Drawing.Point(4, 24);
            this.m_MaxAllowedLabel.Name = "m_MaxAllowedLabel";
            this.m_MaxAllowedLabel.Size = new System.Drawing.Size(70, 13);
            this.m_MaxAllowedLabel.TabIndex = 12;
            this.m_MaxAllowedLabel.Text = "Max Allowed:";
            // 
            // m_Line
            // 
            this.m_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Line.BackColor = System.Drawing.Color.Black;
            this.m_Line.Location = new System.Drawing.Point(4, 65);
            this.m_Line.Name = "m_Line";
            this.m_Line.Size = new System.Drawing.Size(142, 1);
            this.m_Line.TabIndex = 18;
            // 
            // CurrentStatistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_CurrentStatisticsGroupBox);
            this.Name = "CurrentStatistics";
            this.Size = new System.Drawing.Size(150, 100);
            this.m_CurrentStatisticsGroupBox.ResumeLayout(false);
            this.m_CurrentStatisticsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
