/*
 * A small fixed-size dialog that reads a page number from a text box and asks the given report
 * viewer to show that page. The constructor lays out the controls by hand and wires OK to
 * OnOkButtonClick. Cancel and Esc close the dialog through DialogResult and CancelButton without
 * touching the viewer.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    /// 窗口（跳转到指定的页）
    /// </summary>
    public class GoToPageForm : IxdalinForm
    {
        private CrystalReportViewer m_Viewer;
        private TextBox m_PageTextBox = new TextBox();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="viewer">报表查看器。</param>
        public GoToPageForm(CrystalReportViewer viewer)
        {
            this.m_Viewer = viewer;

            Label pageLabel = new Label { Text = "Go to &page:", Location = new System.Drawing.Point(18, 20), AutoSize = true };
            m_PageTextBox.SetBounds(18, 46, 240, 22);
            Button okButton = new Button { Text = "&OK", Bounds = new System.Drawing.Rectangle(276, 46, 118, 28) };
            Button cancelButton = new Button { Text = "&Cancel", Bounds = new System.Drawing.Rectangle(276, 78, 118, 28), DialogResult = DialogResult.Cancel };
            // Only a click on OK, or its &O mnemonic, runs the handler. OK is not set as
            // AcceptButton, so Enter does not trigger it here.
            okButton.Click += new EventHandler(this.OnOkButtonClick);
            this.Controls.AddRange(new Control[] { pageLabel, m_PageTextBox, okButton, cancelButton });
            this.CancelButton = cancelButton;
            this.ClientSize = new System.Drawing.Size(419, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = this.ShowIcon = this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Go to Page";
        }

        /// <summary>
        /// OK按钮单击事件：显示指定的页；不是整数时窗口保持打开。
        /// </summary>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            int pageNumber;
            // TryParse accepts surrounding whitespace and a sign, so " 7 " gives 7. Text such as
            // "7a" or an empty box fails, nothing is shown and no message appears.
            if (Int32.TryParse(m_PageTextBox.Text, out pageNumber))
            {
                m_Viewer.ShowNthPage(pageNumber);
                this.Close();
            }
        }
    }
}
