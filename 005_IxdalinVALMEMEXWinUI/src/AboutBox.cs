/*
 * Builds the About dialog in code: a fixed-size window centred on its parent, with one label
 * listing the ApplicationDetails values and an OK button that closes it with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The About dialog of the Options page: product, version, database version, company,
    /// copyright and description, as ApplicationDetails tells them.
    /// </summary>
    public class AboutBox : IxdalinForm
    {
        public AboutBox()
        {
            // The localized pattern's {0} receives the product name.
            Text = string.Format(Program.ResourceManager.GetString("About APP_NAME"), ApplicationDetails.ProductName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 170);

            Label detailsLabel = new Label();
            detailsLabel.Location = new Point(12, 12);
            detailsLabel.Size = new Size(336, 110);
            // Name and version share the first line, and each other detail gets its own line,
            // giving five lines in the 336 by 110 label.
            detailsLabel.Text = string.Join("\n", ApplicationDetails.ProductName + " " + ApplicationDetails.ProductVersion,
                                            ApplicationDetails.DatabaseVersion, ApplicationDetails.CompanyName,
                                            ApplicationDetails.Copyright, ApplicationDetails.ProductDescription);

            Button okButton = new Button();
            okButton.Text = Program.ResourceManager.GetString("OK");
            okButton.DialogResult = DialogResult.OK;
            // With the default 75 by 23 button size, OK at (273, 135) reaches (348, 158), inside
            // the 360 by 170 client area.
            okButton.Location = new Point(273, 135);

            Controls.Add(detailsLabel);
            Controls.Add(okButton);
            // Enter activates the OK button.
            AcceptButton = okButton;
        }
    }
}
