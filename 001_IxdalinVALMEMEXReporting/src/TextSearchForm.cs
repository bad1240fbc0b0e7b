/*
 * A small fixed-size dialog that passes the typed text to the report viewer's SearchForText on
 * each Find Next and shows the outcome in a label under the box. AcceptButton maps Enter to Find
 * Next and CancelButton maps Esc to Cancel. Repeated Enter presses therefore keep searching while
 * the dialog stays open.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    /// 窗口（在报表中查找文本）
    /// </summary>
    public class TextSearchForm : IxdalinForm
    {
        private CrystalReportViewer m_Viewer;
        private TextBox m_SearchTextBox = new TextBox();
        /// <summary>
        /// Kept as a field because the click handler rewrites it. It starts empty, and AutoSize
        /// lets it grow to fit "Not found.".
        /// </summary>
        private Label m_ResultLabel = new Label { Location = new System.Drawing.Point(18, 80), AutoSize = true };

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="viewer">报表查看器。</param>
        public TextSearchForm(CrystalReportViewer viewer)
        {
            this.m_Viewer = viewer;

            Label searchLabel = new Label { Text = "Find &what:", Location = new System.Drawing.Point(18, 20), AutoSize = true };
            m_SearchTextBox.SetBounds(18, 46, 240, 22);
            Button findButton = new Button { Text = "&Find Next", Bounds = new System.Drawing.Rectangle(276, 46, 118, 28) };
            Button cancelButton = new Button { Text = "&Cancel", Bounds = new System.Drawing.Rectangle(276, 78, 118, 28), DialogResult = DialogResult.Cancel };
            findButton.Click += new EventHandler(this.OnFindButtonClick);
            this.Controls.AddRange(new Control[] { searchLabel, m_SearchTextBox, m_ResultLabel, findButton, cancelButton });
            this.AcceptButton = findButton;
            this.CancelButton = cancelButton;
            this.ClientSize = new System.Drawing.Size(419, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = this.ShowIcon = this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Find Text";
        }

        /// <summary>
        /// 查找按钮单击事件：每次单击查找下一处；窗口保持打开。
        /// </summary>
        private void OnFindButtonClick(object sender, EventArgs e)
        {
            // A hit clears the label, so a "Not found." left by an earlier search disappears as
            // soon as the viewer finds the text again.
            m_ResultLabel.Text = m_Viewer.SearchForText(m_SearchTextBox.Text) ? string.Empty : "Not found.";
        }
    }
}
