/*
 * Dialog that reads a zoom percentage from a text box and applies it to the viewer passed in. The
 * viewer is stored before the controls are built and localized. OK either applies the zoom and
 * closes the dialog, or reports that the text is not an integer; Cancel closes the dialog through
 * the form's cancel button.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;


namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    /// 窗口（指定缩放的比例）
    /// </summary>
    public partial class ZoomForm : IxdalinForm
    {
        #region 成员变量

        /// <summary>
        /// 报表查看器。
        /// </summary>
        private CrystalReportViewer m_Viewer;
        #endregion

        #region

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="viewer">报表查看器。</param>
        public ZoomForm(CrystalReportViewer viewer)
        {
            this.m_Viewer = viewer;

            InitializeComponent();
            // Localize overwrites the designer's English texts, so it must run after
            // InitializeComponent has created the controls.
            Localize();
        }
        #endregion

        #region 私有方法

        #region 事件处理函数

        /// <summary>
        /// OK按钮单击事件。
        /// </summary>
        /// <param name="sender">事件源。</param>
        /// <param name="e">事件参数。</param>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            int zoomFactor = 0;
            if (Int32.TryParse(m_ZoomTextBox.Text, out zoomFactor))
            {
                // Values from 3 to 24 are raised to 25, and values above 400 are lowered to 400,
                // so 10 becomes 25 and 999 becomes 400. The values 1 and 2 pass through and select
                // the viewer's page-width and whole-page modes; 0 and negative values are passed
                // on unchanged.
                if (zoomFactor > 2 && zoomFactor < 25)
                {
                    zoomFactor = 25;
                }
                else if (zoomFactor > 400)
                {
                    zoomFactor = 400;
                }
                m_Viewer.Zoom(zoomFactor);
                this.Close();
            }
            else
            {
                // Text that is not an integer keeps the dialog open and repeats the entry in the
                // message.
                this.ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("InvalidZoomFactorInfoText"), m_ZoomTextBox.Text),
                    GlobalizedResourceManager.GetString("InvalidZoomFactorInfoCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 本地化

        /// <summary>
        /// 本地化 
        /// </summary>
        private void Localize()
        {
            this.Text = GlobalizedResourceManager.GetString("ZoomFormTitle");
            m_ZoomLabel.Text = GlobalizedResourceManager.GetString("ZoomFormLabelText");
            m_OkButton.Text = GlobalizedResourceManager.GetString("OkButtonText");
            m_CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText"); 
        }
        #endregion
        #endregion
    }
}
