using System.Drawing;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The start-up window: the product's name and a status line, shown while Program.Main migrates
    /// the database and MainWinForm builds itself; closed once the main window is up.
    /// </summary>
    public static class Splash
    {
        private static Form m_Form;
        private static Label m_StatusLabel;

        public static void Show()
        {
            m_Form = new Form();
            m_Form.FormBorderStyle = FormBorderStyle.None;
            m_Form.StartPosition = FormStartPosition.CenterScreen;
            m_Form.ShowInTaskbar = false;
            m_Form.Size = new Size(400, 120);
            m_Form.BackColor = SystemColors.Window;

            Label productLabel = new Label();
            productLabel.Text = ApplicationDetails.ProductName;
            productLabel.Font = new Font(FontFamily.GenericSansSerif, 18F, FontStyle.Bold);
            productLabel.TextAlign = ContentAlignment.MiddleCenter;
            productLabel.Dock = DockStyle.Fill;

            m_StatusLabel = new Label();
            m_StatusLabel.Dock = DockStyle.Bottom;
            m_StatusLabel.Height = 30;
            m_StatusLabel.TextAlign = ContentAlignment.MiddleCenter;

            m_Form.Controls.Add(productLabel);
            m_Form.Controls.Add(m_StatusLabel);
            m_Form.Show();
            // Main has no message loop yet: the window is painted here.
            System.Windows.Forms.Application.DoEvents();
        }

        public static string Status
        {
            set
            {
                if (m_Form != null)
                {
                    m_StatusLabel.Text = value;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        public static void Close()
        {
            if (m_Form != null)
            {
                m_Form.Close();
                m_Form.Dispose();
                m_Form = null;
            }
        }
    }
}
