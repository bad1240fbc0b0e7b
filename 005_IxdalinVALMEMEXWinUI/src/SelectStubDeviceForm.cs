/*
 * Dialog for choosing the device after which a gateway's loop is broken. LoadGateway fills the
 * list, and GetSelectedDeviceIndex maps the choice back to a position in the loop's connected
 * device list.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Ixdalin.VALMEMEX.Domain;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Win.UI
{
	public partial class SelectStubDeviceForm : IxdalinForm
	{
        #region Constructor

        public SelectStubDeviceForm() : base()
        {
            // Required by Windows Designer                     
            InitializeComponent();

            // Initialize localization
            this.Localize();
        }

        #endregion // Constructor

        private void Localize()
        {
            this.Text = Program.ResourceManager.GetString("SelectStubDeviceFormTitle");
            m_InfoLabel.Text = Program.ResourceManager.GetString("SelectStubDeviceInfo");

            // Set text of OK/Cancel buttons
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        public void LoadGateway(ZalnoNexDevice gateway)
        {
            if (gateway != null && gateway.Topology == CALDELIOTopologyOptions.Simple)
            {
                List<string> deviceList = new List<string>();
                // A blank first entry stands for no device, and the list is filled only for a
                // non-null gateway with Simple topology.
                deviceList.Add(string.Empty);
                foreach (Device device in ((Port)gateway.Loop).ConnectedDeviceList)
                {
                    deviceList.Add(device.NameSentToPanelWithAddr);
                }

                m_DevicesComboBox.DataSource = deviceList;
            }
        }

        public int GetSelectedDeviceIndex()
        {
            // Subtracts 1 for the blank entry: the first device gives 0, the blank entry gives -1,
            // and an unfilled list (SelectedIndex -1) gives -2.
            return m_DevicesComboBox.SelectedIndex - 1;
        }
    }
}
