/*
 * Dialog asking how many devices to create or connect. Its texts come from
 * Program.ResourceManager, and GetDeviceCount returns the spin box value as an int.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
	public partial class SelectDeviceCountForm : IxdalinForm
	{

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectDeviceCountForm()
            : base()
        {
            // Required by Windows Designer                     
            InitializeComponent();

            // Initialize localization
            this.Localize();
        }

        #endregion // Constructor

        private void Localize()
        {
            this.Text = Program.ResourceManager.GetString("SelectDeviceCountFormTitle");
            m_InfoLabel.Text = Program.ResourceManager.GetString("SelectDeviceCountInfo");

            // Set text of OK/Cancel buttons
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        /// <summary>
        /// The spin box is limited to 1 through 500 with no decimal places, so the cast returns a
        /// whole number in that range.
        /// </summary>
        public int GetDeviceCount()
        {
            return (int)m_NumberOfDevices.Value;
        }
    }
}
