using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Reporting
{
    partial class ReportViewerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportViewerForm));
            this.m_ReportViewer = new Ixdalin.VALMEMEX.Reporting.IxdalinReportViewer();
            this.SuspendLayout();
            // 
            // m_ReportViewer
            // 
            this.m_ReportViewer.ActiveViewIndex = -1;
            this.m_ReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_ReportViewer.DisplayStatusBar = false;
            this.m_ReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ReportViewer.Location = new System.Drawing.Point(0, 0);
            this.m_ReportViewer.Name = "m_ReportViewer";
            this.m_ReportViewer.SelectionFormula = "";
            this.m_ReportViewer.ShowExportButton = false;
            this.m_ReportViewer.ShowRefreshButton = false;
            this.m_ReportViewer.ShowTextSearchButton = false;
            this.m_ReportViewer.Size = new System.Drawing.Size(1254, 651);
            this.m_ReportViewer.TabIndex = 0;
            this.m_ReportViewer.ViewTimeSelectionFormula = "";
            // 
            // ReportViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1254, 651);
            this.Controls.Add(this.m_ReportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportViewerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Viewer";
            this.ResumeLayout(false);

        }

        #endregion

        private IxdalinReportViewer m_ReportViewer;

    }

}
