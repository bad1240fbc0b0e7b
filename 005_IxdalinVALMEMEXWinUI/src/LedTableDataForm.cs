/*
 * Asks for a panel user and an area from the current panel's lists and hands the two picks to the
 * caller through SelectedPanelUser and SelectedArea.
 */
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class LedTableDataForm : IxdalinForm
    {
        public LedTableDataForm()
        {
            // The controls must exist before Localize replaces their designer texts and before the
            // drop-downs are bound.
            InitializeComponent();
            Localize();
            InitializeUserandAreaDropDown();
        }

        public PanelUser SelectedPanelUser
        {
            get { return m_UserComboBox.SelectedItem as PanelUser; }
        }

        public Area SelectedArea
        {
            get { return m_AreaCombobox.SelectedItem as Area; }
        }

        /// <summary>
        /// Without a current panel neither list is bound, so both selections stay null and OK is
        /// disabled on load.
        /// </summary>
        private void InitializeUserandAreaDropDown()
        {
            var valmemexSession = ValmemexSession.CurrentPanel;
            if (valmemexSession != null)
            {
                m_AreaCombobox.DataSource = valmemexSession.GetAllAreaList();
                m_UserComboBox.DataSource = valmemexSession.GetPanelUserSortedList(true);
            }
        }

        private void Localize()
        {
            Text = Program.ResourceManager.GetString("LEDTableDataFormTitle");
            lblSelectUser.Text = Program.ResourceManager.GetString("Select User");
            lblSelectArea.Text = Program.ResourceManager.GetString("Select Area");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        private void OnLoadLedTableDataForm(object sender, System.EventArgs e)
        {
            // OK is enabled only when both a user and an area are selected, and this is checked
            // once, at load.
            m_OkButton.Enabled = (SelectedPanelUser == null || SelectedArea == null) ? false : true;
        }
    }
}
