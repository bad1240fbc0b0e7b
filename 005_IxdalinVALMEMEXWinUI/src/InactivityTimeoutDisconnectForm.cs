/*
 * Counts down from the progress bar's value to zero once per timer tick, shading the bar from lime
 * through yellow to red. At zero the dialog closes itself with an Abort result.
 */
using System;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class InactivityTimeoutDisconnectForm : Domain.IxdalinForm
    {
        public InactivityTimeoutDisconnectForm()
        {
            InitializeComponent();
            Localize();

            // Starts with no result. The buttons set Retry or Cancel, and the countdown sets
            // Abort.
            DialogResult = DialogResult.None;
        }

        private void Localize()
        {
            Text = Program.ResourceManager.GetString("InactivityTimeoutDisconnectFormTitle");
            m_KeepConnectedButton.Text = Program.ResourceManager.GetString("Keep Connected");
            m_DisconnectNowButton.Text = Program.ResourceManager.GetString("Disconnect Now");
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            m_ProgressBar.Value -= 1;

            // Integer percentage of time left. For example, a value of 45 out of 60 gives 75,
            // which makes the red component (100-75)*5 = 125.
            int opacity = m_ProgressBar.Value * 100 / m_ProgressBar.Maximum;

            if (opacity > 50)
            {
                // Change color from Lime to Yellow
                m_ProgressBar.ForeColor = System.Drawing.Color.FromArgb((100 - opacity) * 5 , 255, 0);
            }
            else if (opacity == 50)
            {
                // Set color to Yellow
                m_ProgressBar.ForeColor = System.Drawing.Color.FromArgb(255, 255, 0);
            }
            else    // Below 50%
            {
                // Change color from Yellow to Red
                m_ProgressBar.ForeColor = System.Drawing.Color.FromArgb(255, opacity * 5, 0);

                // Reached only when the value hits zero; a value of 1 still gives 100/60 = 1.
                if (opacity == 0)
                {
                    DialogResult = DialogResult.Abort;
                    Close();
                }
            }
        }
    }
}
