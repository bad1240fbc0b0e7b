/*
 * Runs a modal wizard that edits an existing KeySwitchDevice, or builds a new one, from a name and
 * static/dynamic type, a panel user, one operation, and an operation-specific page of keypads,
 * areas or internal programs. The constructors fill every list from ValmemexSession.CurrentPanel.
 * When given a device, they preselect controls from its first action. BeforeNext sends the
 * operation page on to the matching detail page, and the check-list handlers keep Finish states
 * and single-check limits in step with the chosen operation and type. On Finish the choices are
 * validated and written into the device, and DialogResult becomes OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VisualHint.SmartPropertyGrid;

using log4net;
using NHibernate;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Presents a Wizard User Interface to guide the entry of key switch common command and type
    ///  and delegate the action, then create a KeySwitch for the given device.
    /// </summary>
    public class KeySwitchWizard : IxdalinForm
    {
        #region Private Data Members
        /// <summary>
        /// Holds the device passed to the constructor, or null when the wizard was opened by name.
        /// The Finish handler creates and stores a new device here while it is still null, so the
        /// caller reads the result through KeySwitch.
        /// </summary>
        private KeySwitchDevice m_KeySwitchDevice;
        /// <summary>
        /// Container the wizard pages are built with; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv m_ProcessIfMissedCheckBox;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv m_EnabledCheckBox;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv m_MayBeEditedAtKeypadCheckBox;
        private System.Windows.Forms.Label m_SkedNameLabel;
        private System.Windows.Forms.TextBox m_SkedNameTextBox;
        /// <summary>
        /// Serves as the wizard's banner panel and hosts the title label that the wizard uses as
        /// its Title.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.GradientPanel m_PageTitleGradientPanel;
        private System.Windows.Forms.Label m_ControlPageTitleLabel;
        /// <summary>
        /// Hosts all eight wizard pages; the wizard control shows one at a time.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.WizardContainer m_WizardContainer;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage m_PageCommonInfo;
        private System.Windows.Forms.Label m_KeySwitchNameLabel;
        private System.Windows.Forms.TextBox m_keySwitchNameTextBox;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage m_PagePanelUser;
        /// <summary>
        /// Holds PanelUser objects rather than text, so the selected item can be cast back to
        /// PanelUser on Finish and matched with IndexOf against a device's user.
        /// </summary>
        private System.Windows.Forms.ComboBox m_PanelUsersComboBox;
        private System.Windows.Forms.Label m_KeySwitchSelectUserLabel;
        private Syncfusion.Windows.Forms.Tools.WizardControl m_WizardControl;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage m_PageOperation;
        /// <summary>
        /// Rows are display strings from KeySwitchOperationOptions.ConvertToString. All routing and
        /// saving compares against these strings or converts them back with ConvertFromString, so
        /// the two conversions must round-trip.
        /// </summary>
        private System.Windows.Forms.ListBox m_ActionCommandsListBox;
        private System.Windows.Forms.Label m_KeySwitchTypeLabel;
        /// <summary>
        /// Checking this radio makes the arm and motion-detector-test pages single-choice and shows
        /// the enable-keypad timeout fields.
        /// </summary>
        private System.Windows.Forms.RadioButton m_DynamicRadiobtn;
        private System.Windows.Forms.RadioButton m_StaticRadiobtn;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage m_PageLoginOnKeypadActionDevice;
        /// <summary>
        /// Rows are the text of the connected control centres. The selection handler keeps at most
        /// one row checked.
        /// </summary>
        private System.Windows.Forms.CheckedListBox m_DeviceForLoginActionCheckedListBox;
        private System.Windows.Forms.Label m_DeviceForLoginActionLabel;
        private System.Windows.Forms.Label m_ActionCommandsLabel;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage m_PageEnableAnKeypadActionDevice;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage m_PageArmAreaActionDevice;
        /// <summary>
        /// Filled from the same control-centre list and in the same order as the login list, so
        /// equal indexes name the same keypad in both lists.
        /// </summary>
        private System.Windows.Forms.CheckedListBox m_DeviceForEnableKeypadActionCheckedListBox;
        private System.Windows.Forms.Label m_DeviceForEnableKeypadActionLabel;
        private System.Windows.Forms.Label m_TimeOutForEnableKeypadActionLabel;
        /// <summary>
        /// Area rows offered for arming. Areas that IsAreaContainsBlocklock reports are left out.
        /// </summary>
        private System.Windows.Forms.CheckedListBox m_DeviceForArmAreaActionCheckedListBox;
        private System.Windows.Forms.Label m_DeviceForArmAreaActionLabel;
        private System.Windows.Forms.Label m_ExitDelayForArmAreaActionLabel;
        private System.Windows.Forms.ComboBox m_ExitDelayForArmAreaActionComboBox;
        /// <summary>
        /// Shown as an HH:mm:ss up-down picker. Its whole DateTime Value is stored on the action.
        /// Resets use DateTime.Today, whose time part is 00:00:00.
        /// </summary>
        private System.Windows.Forms.DateTimePicker m_TimeOutNumForEnableKeypadActionUpDown;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage m_PageAreaForReset;
        /// <summary>
        /// One area list shared by the reset, silence and motion-detector-test operations, so the
        /// checks made here feed whichever of the three is selected.
        /// </summary>
        private System.Windows.Forms.CheckedListBox m_AreasForResetActionCheckedListBox;
        private System.Windows.Forms.Label m_SelectAreaForResetActionLabel;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage m_InternalProgramsPage;
        /// <summary>
        /// Checks or clears every row in the shared area list at once.
        /// </summary>
        private System.Windows.Forms.CheckBox m_CheckClearAllAreas;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Rows are the boxed integers 1 to 14, added by the page-load handler.
        /// </summary>
        private System.Windows.Forms.CheckedListBox m_InternalProgramsListBox;
        /// <summary>
        /// Bit set whose flags decide which internal-program rows start checked. It is rebuilt each
        /// time the internal-programs page loads.
        /// </summary>
        InternalProgramBitSet m_InternalPrograms;
        #endregion Private Data Members

        #region Public Properties
        /// <summary>
        /// Gets or sets the key switch device.
        /// </summary>
        /// <value>The key switch device.</value>
        public KeySwitchDevice KeySwitch
        {
            get
            {
                return m_KeySwitchDevice;
            }
            set
            {
                m_KeySwitchDevice = value;
            }
        }

        /// <summary>
        /// Builds a fresh bit set on every read. Each checked row number n sets slot n-1; for
        /// example, checking rows 3 and 14 sets InternalProgram[2] and InternalProgram[13]. Slots
        /// for unchecked rows keep whatever a new InternalProgramBitSet holds.
        /// </summary>
        public InternalProgramBitSet SelectedInternalProgramBitSet
        {
            get
            {
                InternalProgramBitSet objInternalProgram = new InternalProgramBitSet();

                // The rows are boxed ints, so the foreach cast to int is valid. Any other item
                // type would throw here.
                foreach (int intIndex in m_InternalProgramsListBox.CheckedItems)
                {
                    objInternalProgram.InternalProgram[intIndex - 1] = true;
                }

                return objInternalProgram;
            }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="KeySwitchWizard"/> class.
        /// </summary>
        protected KeySwitchWizard()
        {
            // Every control is created here, so this call must come before any line that touches a
            // control.
            InitializeComponent();
            // Replaces the layout's placeholder texts and page titles with resource strings.
            Localize();

            // Starts on the common-info page rather than the page the layout left selected.
            m_WizardControl.SelectedPage = m_PageCommonInfo;

            // The lists are filled before any preselection, because the device constructor finds
            // rows with IndexOf and needs the items present.
            LoadPagePanelUsers();
            LoadPageOperation();
            LoadPageLoginOnKeypad();
            LoadPageEnableAnKeypad();
            LoadPageAreas();

            // Selecting the first user up front lets the user page allow Next without a click.
            // With no users, the combo stays at -1.
            if (m_PanelUsersComboBox.Items.Count > 0)
            {
                m_PanelUsersComboBox.SelectedIndex = 0;
            }

            // The exit delay defaults to the no-delay text. If that text is not among the items,
            // IndexOf yields -1 and the combo has no selection.
            m_ExitDelayForArmAreaActionComboBox.SelectedIndex = m_ExitDelayForArmAreaActionComboBox.Items.IndexOf(ExitDelayOptions.ConvertToString(ExitDelayTypes.NoDelay));
            // Called directly so that the user page's Next state is set even when the list is
            // empty and no selection event fired.
            OnOperatorsComboBoxIndexChanged(m_PanelUsersComboBox, new EventArgs());
            
            // Seeds every page's Next or Finish flag from the current control state. All the check
            // lists are still unchecked here, so each Finish flag starts false.
            m_PagePanelUser.NextEnabled = (m_PanelUsersComboBox.SelectedIndex > -1);
            m_PageOperation.NextEnabled = (m_ActionCommandsListBox.SelectedItems.Count > 0);
            m_PageLoginOnKeypadActionDevice.FinishEnabled = (m_DeviceForLoginActionCheckedListBox.CheckedItems.Count > 0);
            m_PageEnableAnKeypadActionDevice.FinishEnabled = (m_DeviceForEnableKeypadActionCheckedListBox.CheckedItems.Count > 0);
            m_PageArmAreaActionDevice.FinishEnabled = (m_DeviceForArmAreaActionCheckedListBox.CheckedItems.Count > 0);
            m_PageAreaForReset.FinishEnabled = (m_AreasForResetActionCheckedListBox.CheckedItems.Count > 0);
                        
            // Puts the Next button first in the tab order.
            this.m_WizardControl.NextButton.TabIndex = 0;  

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeySwitchWizard"/> class with given device.
        /// </summary>
        /// <param name="objKeySwitchDevice">The key switch device.</param>
        public KeySwitchWizard(KeySwitchDevice objKeySwitchDevice) : this()
        {
            // A null device is accepted. The wizard then behaves as if opened empty, and Finish
            // creates a new device.
            m_KeySwitchDevice = objKeySwitchDevice;
            if (m_KeySwitchDevice != null)
            {
                m_keySwitchNameTextBox.Text = this.KeySwitch.Name;
                // A type other than Static or Dynamic leaves the layout default, Static, checked.
                if (this.KeySwitch.KeySwitchType == KeySwitchTypes.Static)
                {
                    m_StaticRadiobtn.Checked = true;
                }
                else if (this.KeySwitch.KeySwitchType == KeySwitchTypes.Dynamic)
                {
                    m_DynamicRadiobtn.Checked = true;
                }
                if (this.KeySwitch.KeySwitchUser != null)
                {
                    // IndexOf matches the stored user against the PanelUser items. A user missing
                    // from the list gives -1 and clears the selection.
                    m_PanelUsersComboBox.SelectedIndex = m_PanelUsersComboBox.Items.IndexOf(this.KeySwitch.KeySwitchUser);
                }

                // Only the first action in KeySwitchActionList is read back. In every branch the
                // operation row is selected first, because that selection runs
                // OnActionCommandsListBoxSelectedIndexChanged, which clears all checks, the exit
                // delay and the timeout. The checks are then set afterwards so they survive.
                if (this.KeySwitch.KeySwitchActionList[0] is KeySwitchLoginOnKeypadAction)
                {
                    m_ActionCommandsListBox.SelectedIndex = m_ActionCommandsListBox.Items.IndexOf(KeySwitchOperationOptions.ConvertToString(this.KeySwitch.KeySwitchActionList[0].KeySwitchOperationType));
                    // The index is looked up in the enable-keypad list by the control centre's
                    // text. Both keypad lists were filled from the same source in the same order,
                    // so that index names the same row in the login list.
                    int intIndex = m_DeviceForEnableKeypadActionCheckedListBox.Items.IndexOf((this.KeySwitch.KeySwitchActionList[0] as KeySwitchLoginOnKeypadAction).ControlCenter.ToString());
                    m_DeviceForLoginActionCheckedListBox.SetItemChecked(intIndex, true);
                    // Selecting the row also runs the single-check handler, which leaves this row
                    // checked.
                    m_DeviceForLoginActionCheckedListBox.SelectedIndex = intIndex;
                }
                else if (this.KeySwitch.KeySwitchActionList[0] is KeySwitchEnableAnKeypadAction)
                {
                    m_ActionCommandsListBox.SelectedIndex = m_ActionCommandsListBox.Items.IndexOf(KeySwitchOperationOptions.ConvertToString(this.KeySwitch.KeySwitchActionList[0].KeySwitchOperationType));
                    int intIndex = m_DeviceForEnableKeypadActionCheckedListBox.Items.IndexOf((this.KeySwitch.KeySwitchActionList[0] as KeySwitchEnableAnKeypadAction).ControlCenter.ToString());
                    m_DeviceForEnableKeypadActionCheckedListBox.SetItemChecked(intIndex, true);
                    m_DeviceForEnableKeypadActionCheckedListBox.SelectedIndex = intIndex;
                    // The timeout is restored after the operation selection, because that
                    // selection reset the picker to today's midnight.
                    m_TimeOutNumForEnableKeypadActionUpDown.Value = (this.KeySwitch.KeySwitchActionList[0] as KeySwitchEnableAnKeypadAction).TimeoutForAutomicDisableDisplay;
                }
                else if (this.KeySwitch.KeySwitchActionList[0] is KeySwitchArmAreaAction)
                {
                    m_ActionCommandsListBox.SelectedIndex = m_ActionCommandsListBox.Items.IndexOf(KeySwitchOperationOptions.ConvertToString(((this.KeySwitch.KeySwitchActionList[0] as KeySwitchArmAreaAction)).KeySwitchOperationType));
                    // Each stored area checks every row whose text equals its Name. Areas missing
                    // from the arm list find no row and are skipped.
                    foreach (Area area in (this.KeySwitch.KeySwitchActionList[0] as KeySwitchArmAreaAction).AreaList)
                    {
                        for (int i = 0; i < m_DeviceForArmAreaActionCheckedListBox.Items.Count; i++)
                        {
                            if (area.Name == m_DeviceForArmAreaActionCheckedListBox.Items[i].ToString())
                            {
                                // IndexOf returns the first row equal to Items[i], which is i
                                // itself unless two rows hold equal items.
                                m_DeviceForArmAreaActionCheckedListBox.SetItemChecked(m_DeviceForArmAreaActionCheckedListBox.Items.IndexOf(m_DeviceForArmAreaActionCheckedListBox.Items[i]), true);
                            }
                        }
                    }
                    // The exit delay is restored after the selection handler reset it to the
                    // no-delay text.
                    m_ExitDelayForArmAreaActionComboBox.SelectedIndex = m_ExitDelayForArmAreaActionComboBox.Items.IndexOf(ExitDelayOptions.ConvertToString((this.KeySwitch.KeySwitchActionList[0] as KeySwitchArmAreaAction).ExitDelay));
                }
                else if (this.KeySwitch.KeySwitchActionList[0] is KeySwitchResetCommandAction)
                {
                    // Reset areas are restored into the shared area list, matching rows by area
                    // Name.
                    m_ActionCommandsListBox.SelectedIndex = m_ActionCommandsListBox.Items.IndexOf(KeySwitchOperationOptions.ConvertToString((this.KeySwitch.KeySwitchActionList[0] as KeySwitchResetCommandAction).KeySwitchOperationType));
                    foreach (Area area in (this.KeySwitch.KeySwitchActionList[0] as KeySwitchResetCommandAction).AreaList)
                    {
                        for (int i = 0; i < m_AreasForResetActionCheckedListBox.Items.Count; i++)
                        {
                            if (area.Name == m_AreasForResetActionCheckedListBox.Items[i].ToString())
                            {
                                m_AreasForResetActionCheckedListBox.SetItemChecked(m_AreasForResetActionCheckedListBox.Items.IndexOf(m_AreasForResetActionCheckedListBox.Items[i]), true);
                            }
                        }
                    }
                }
                else if (this.KeySwitch.KeySwitchActionList[0] is KeySwitchIPOnOffAction)
                {
                    // Only the operation is selected here. The internal-program checks are loaded
                    // from the device when the internal-programs page loads.
                    m_ActionCommandsListBox.SelectedIndex = m_ActionCommandsListBox.Items.IndexOf(KeySwitchOperationOptions.ConvertToString(((this.KeySwitch.KeySwitchActionList[0] as KeySwitchIPOnOffAction)).KeySwitchOperationType));
                }
                else if (this.KeySwitch.KeySwitchActionList[0] is KeySwitchIPOnlyOffAction)
                {
                    m_ActionCommandsListBox.SelectedIndex = m_ActionCommandsListBox.Items.IndexOf(KeySwitchOperationOptions.ConvertToString(((this.KeySwitch.KeySwitchActionList[0] as KeySwitchIPOnlyOffAction)).KeySwitchOperationType));
                }
                else if (this.KeySwitch.KeySwitchActionList[0] is KeySwitchSilentAction)
                {
                    // Silence areas use the same shared list and Name matching as the reset areas.
                    m_ActionCommandsListBox.SelectedIndex = m_ActionCommandsListBox.Items.IndexOf(KeySwitchOperationOptions.ConvertToString((this.KeySwitch.KeySwitchActionList[0] as KeySwitchSilentAction).KeySwitchOperationType));
                    foreach (Area area in (this.KeySwitch.KeySwitchActionList[0] as KeySwitchSilentAction).AreaList)
                    {
                        for (int i = 0; i < m_AreasForResetActionCheckedListBox.Items.Count; i++)
                        {
                            if (area.Name == m_AreasForResetActionCheckedListBox.Items[i].ToString())
                            {
                                m_AreasForResetActionCheckedListBox.SetItemChecked(m_AreasForResetActionCheckedListBox.Items.IndexOf(m_AreasForResetActionCheckedListBox.Items[i]), true);
                            }
                        }
                    }
                }
                else if (this.KeySwitch.KeySwitchActionList[0] is KeySwitchMotionDetectorTestAction)
                {
                    // Motion-detector-test areas use the same shared list and Name matching as the
                    // reset areas.
                    m_ActionCommandsListBox.SelectedIndex = m_ActionCommandsListBox.Items.IndexOf(KeySwitchOperationOptions.ConvertToString((this.KeySwitch.KeySwitchActionList[0] as KeySwitchMotionDetectorTestAction).KeySwitchOperationType));
                    foreach (Area area in (this.KeySwitch.KeySwitchActionList[0] as KeySwitchMotionDetectorTestAction).AreaList)
                    {
                        for (int i = 0; i < m_AreasForResetActionCheckedListBox.Items.Count; i++)
                        {
                            if (area.Name == m_AreasForResetActionCheckedListBox.Items[i].ToString())
                            {
                                m_AreasForResetActionCheckedListBox.SetItemChecked(m_AreasForResetActionCheckedListBox.Items.IndexOf(m_AreasForResetActionCheckedListBox.Items[i]), true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeySwitchWizard"/> class with given name.
        /// </summary>
        /// <param name="keySwitchName">The key switch name.</param>
        public KeySwitchWizard(string keySwitchName)
            : this()
        {
            // The device stays null, so Finish creates a new device with whatever name is in the
            // box by then.
            this.m_keySwitchNameTextBox.Text = keySwitchName;
        }

        #endregion

        #region Page Loading
        /// <summary>
        /// Load the panel users.
        /// </summary>
        private void LoadPagePanelUsers()
        {
            // PanelUser objects are added in the order GetPanelUserSortedList(true) returns them.
            System.Collections.Generic.List<PanelUser> sortedlist = ValmemexSession.CurrentPanel.GetPanelUserSortedList(true);
            foreach (PanelUser user in sortedlist)
            {
                this.m_PanelUsersComboBox.Items.Add(user);
            }
        }

        /// <summary>
        /// Adds one row per KeySwitchOperationTypes value, in enum order, as display text.
        /// </summary>
        private void LoadPageOperation()
        {
            foreach (KeySwitchOperationTypes type in Enum.GetValues(typeof(KeySwitchOperationTypes)))
            {
                m_ActionCommandsListBox.Items.Add(KeySwitchOperationOptions.ConvertToString(type));                
            }           
        }

        /// <summary>
        /// Adds each connected control centre's ToString text as a row. The enable-keypad list is
        /// filled the same way.
        /// </summary>
        private void LoadPageLoginOnKeypad()
        {
            foreach (Device d in ValmemexSession.CurrentPanel.GetConnectedControlCenterList())
            {
                m_DeviceForLoginActionCheckedListBox.Items.Add(d.ToString());                
            }
        }

        private void LoadPageEnableAnKeypad()
        {
            foreach (Device d in ValmemexSession.CurrentPanel.GetConnectedControlCenterList())
            {
                m_DeviceForEnableKeypadActionCheckedListBox.Items.Add(d.ToString());
            }
        }

        /// <summary>
        /// One pass over all areas fills both lists. The arm list skips areas for which
        /// IsAreaContainsBlocklock is true, while the shared reset list takes every area.
        /// </summary>
        private void LoadPageAreas()
        {
            foreach (Area a in ValmemexSession.CurrentPanel.GetAllAreaList())
            {
                if (!ValmemexSession.CurrentPanel.IsAreaContainsBlocklock(a))
                {
                    m_DeviceForArmAreaActionCheckedListBox.Items.Add(a.ToString());
                }
                m_AreasForResetActionCheckedListBox.Items.Add(a.ToString());
            }

            // Adds one exit-delay row per ExitDelayTypes value, in enum order.
            foreach (ExitDelayTypes type in Enum.GetValues(typeof(ExitDelayTypes)))
            {
                m_ExitDelayForArmAreaActionComboBox.Items.Add(ExitDelayOptions.ConvertToString(type));
            }
        }

        /// <summary>
        /// Runs on every PageLoad of the internal-programs page. The rows are rebuilt each time, so
        /// checks made on an earlier visit are lost when the user goes Back and returns.
        /// </summary>
        private void OnInternalProgramDetailsPageLoad(object sender, EventArgs e)
        {
            m_InternalProgramsListBox.Items.Clear();
            m_InternalPrograms = null;
            if (m_KeySwitchDevice != null)
            {
                // The existing device's bit set is used only when the chosen operation matches the
                // type of its first action; for example, an on/off action feeds the on/off
                // operation but not the only-off one. Any other case starts from a new
                // InternalProgramBitSet.
                if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.InternalProgramOnOff)
                    && this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchIPOnOffAction)
                {
                    m_InternalPrograms = (this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchIPOnOffAction).InternalProgramsOnOff;
                }
                else if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.InternalProgramOnlyOff)
                    && this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchIPOnlyOffAction)
                {
                    m_InternalPrograms = (this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchIPOnlyOffAction).InternalProgramsOnlyOff;
                }
                else
                {
                    m_InternalPrograms = new InternalProgramBitSet();
                }
            }
            else
            {
                m_InternalPrograms = new InternalProgramBitSet();
            }

            // There are a fixed 14 rows, numbered 1 to 14, and row n starts checked when
            // InternalProgram[n-1] is set.
            for (int intIndex = 1; intIndex <= 14; intIndex++)
            {
                m_InternalProgramsListBox.Items.Add(intIndex, m_InternalPrograms.InternalProgram[intIndex - 1]);
            }

            // Finish on this page depends on at least one program starting checked.
            m_InternalProgramsPage.FinishEnabled = (m_InternalProgramsListBox.CheckedItems.Count > 0);
        }
        #endregion

        #region Event Handling
        // Common Info Page (first)
        private void OnCommonInfoValidation(object sender, CancelEventArgs e)
        {
            // The name is rejected if it contains a double quote or '@'.
            PropertyValidatorInvalidCharacter invalidNameValidator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });

            // The check runs with a null property enumerator. On failure, the message shown is
            // read from PropertyValidatorBase.Message.
            if (!invalidNameValidator.Check((PropertyEnumerator)null, this.m_keySwitchNameTextBox.Text, false))
            {
                ShowMessageBox(PropertyValidatorBase.Message, GlobalizedResourceManager.GetString("InvalidNameErrorCaption"),
                               MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Cancelling Validating keeps focus in the name box, so the user cannot leave it
                // with a bad name.
                e.Cancel = true;
            }
            else if (ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.DeviceListPP.Exists(delegate (Device d) { return d is KeySwitchDevice && !d.Equals(m_KeySwitchDevice) && d.Name == this.m_keySwitchNameTextBox.Text; }))
            {
                // Reached when another KeySwitchDevice on the current panel already has exactly
                // this name, compared case-sensitively with ==. The device being edited is
                // excluded, so keeping its own name passes, while renaming it to an existing
                // device's name lands here.
                ShowMessageBox(GlobalizedResourceManager.GetString("DuplicateKeySwitchNameErrorText"), GlobalizedResourceManager.GetString("DuplicateNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
            }
        }

        // Panel User Page (second)
        private void OnOperatorsComboBoxIndexChanged(object sender, EventArgs e)
        {
            // Next on the user page is allowed only while a user is selected.
            this.m_PagePanelUser.NextEnabled = (this.m_PanelUsersComboBox.SelectedIndex > -1);
        }

        // Operation Page (third)
        private void OnActionCommandsListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Next on the operation page is allowed only while an operation is selected.
            this.m_PageOperation.NextEnabled = (this.m_ActionCommandsListBox.SelectedItems.Count > 0);
            // Any new operation choice wipes every detail page (checks, selections, exit delay and
            // timeout), so choices made for one operation do not carry into another.
            if (this.m_PageOperation.NextEnabled)
            {
                m_DeviceForLoginActionCheckedListBox.SelectedItems.Clear();
                m_DeviceForEnableKeypadActionCheckedListBox.SelectedItems.Clear();
                m_DeviceForArmAreaActionCheckedListBox.SelectedItems.Clear();
                m_AreasForResetActionCheckedListBox.SelectedItems.Clear();
                m_ExitDelayForArmAreaActionComboBox.SelectedIndex = m_ExitDelayForArmAreaActionComboBox.Items.IndexOf(ExitDelayOptions.ConvertToString(ExitDelayTypes.NoDelay));
                // Resets the timeout to today's midnight, which shows as 00:00:00.
                m_TimeOutNumForEnableKeypadActionUpDown.Value = DateTime.Today.Date;
                foreach (int intIndex in m_DeviceForLoginActionCheckedListBox.CheckedIndices)
                {
                    m_DeviceForLoginActionCheckedListBox.SetItemChecked(intIndex, false);
                }
                foreach (int intIndex in m_DeviceForEnableKeypadActionCheckedListBox.CheckedIndices)
                {
                    m_DeviceForEnableKeypadActionCheckedListBox.SetItemChecked(intIndex, false);
                }
                foreach (int intIndex in m_DeviceForArmAreaActionCheckedListBox.CheckedIndices)
                {
                    m_DeviceForArmAreaActionCheckedListBox.SetItemChecked(intIndex, false);
                }
                foreach (int intIndex in m_AreasForResetActionCheckedListBox.CheckedIndices)
                {
                    m_AreasForResetActionCheckedListBox.SetItemChecked(intIndex, false);
                }
            }
        }

        // Login On KeySwitch Operation Page (fourth for login option)
        private void OnKeypadCheckListForLoginActionSelectedIndexChanged(object sender, EventArgs e)
        {
            // Finish on the login page is allowed once a keypad is checked.
            this.m_PageLoginOnKeypadActionDevice.FinishEnabled = (this.m_DeviceForLoginActionCheckedListBox.CheckedItems.Count > 0);
            // When more than one row is checked, all rows are cleared and only the selected row is
            // checked again. For example, rows 1 and 3 checked with row 3 selected ends with row 3
            // alone, so the login action names one keypad.
            if (this.m_DeviceForLoginActionCheckedListBox.CheckedItems.Count > 1)
            {
                foreach (int intIndex in m_DeviceForLoginActionCheckedListBox.CheckedIndices)
                {
                    m_DeviceForLoginActionCheckedListBox.SetItemChecked(intIndex, false);
                }
                m_DeviceForLoginActionCheckedListBox.SetItemChecked(m_DeviceForLoginActionCheckedListBox.SelectedIndex, true);
            }
        }

        // Enable AnKeypad Operation Page (fourth for enable option)
        private void OnKeypadCheckListForEnableKeypadActionSelectedIndexChanged(object sender, EventArgs e)
        {
            // The same single-keypad rule as the login page, applied to the enable-keypad list.
            this.m_PageEnableAnKeypadActionDevice.FinishEnabled = (this.m_DeviceForEnableKeypadActionCheckedListBox.CheckedItems.Count > 0);
            if (this.m_DeviceForEnableKeypadActionCheckedListBox.CheckedItems.Count > 1)
            {
                foreach (int intIndex in m_DeviceForEnableKeypadActionCheckedListBox.CheckedIndices)
                {
                    m_DeviceForEnableKeypadActionCheckedListBox.SetItemChecked(intIndex, false);
                }
                m_DeviceForEnableKeypadActionCheckedListBox.SetItemChecked(m_DeviceForEnableKeypadActionCheckedListBox.SelectedIndex, true);
            }
        }

        // Arm Area Operation Page (fourth for arm option)
        private void OnKeypadCheckListForArmAreaActionSelectedIndexChanged(object sender, EventArgs e)
        {
            // Finish on the arm page is allowed once any area is checked. The one-area limit below
            // applies only to a dynamic switch with the arm operation, so a static switch may arm
            // several areas.
            this.m_PageArmAreaActionDevice.FinishEnabled = (this.m_DeviceForArmAreaActionCheckedListBox.CheckedItems.Count > 0);
            if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.Arm
                && m_DynamicRadiobtn.Checked && this.m_DeviceForArmAreaActionCheckedListBox.CheckedItems.Count > 1)
            {
                foreach (int intIndex in m_DeviceForArmAreaActionCheckedListBox.CheckedIndices)
                {
                    m_DeviceForArmAreaActionCheckedListBox.SetItemChecked(intIndex, false);
                }
                m_DeviceForArmAreaActionCheckedListBox.SetItemChecked(m_DeviceForArmAreaActionCheckedListBox.SelectedIndex, true);
            }
        }

        // Reset Area Operation Page (fourth for reset option)
        private void OnAreaCheckListForResetActionSelectedIndexChanged(object sender, EventArgs e)
        {
            // Finish on the area page is allowed once any area is checked. Reset and silence allow
            // many areas, while a dynamic switch with the motion-detector-test operation is cut
            // back to the selected row alone.
            this.m_PageAreaForReset.FinishEnabled = (this.m_AreasForResetActionCheckedListBox.CheckedItems.Count > 0);
            if ((KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.MotionDetectorTest
                && m_DynamicRadiobtn.Checked && m_AreasForResetActionCheckedListBox.CheckedItems.Count > 1))
            {
                foreach (int intIndex in m_AreasForResetActionCheckedListBox.CheckedIndices)
                {
                    m_AreasForResetActionCheckedListBox.SetItemChecked(intIndex, false);
                }
                // The selected row is rechecked only when one exists, so a negative index is not
                // passed to SetItemChecked.
                if (m_AreasForResetActionCheckedListBox.SelectedIndex >= 0)
                {
                    m_AreasForResetActionCheckedListBox.SetItemChecked(m_AreasForResetActionCheckedListBox.SelectedIndex, true);
                }
            }
        }

        /// <summary>
        /// Localizes the dialog's controls
        /// </summary>
        private void Localize()
        {
            // All visible texts come from resource strings. The radio labels use the same
            // KeySwitchTypeOptions text as elsewhere.
            this.Text = GlobalizedResourceManager.GetString("KeySwitchWizardTitle");

            m_StaticRadiobtn.Text = KeySwitchTypeOptions.ConvertToString(KeySwitchTypes.Static);
            m_DynamicRadiobtn.Text = KeySwitchTypeOptions.ConvertToString(KeySwitchTypes.Dynamic);
            m_WizardControl.BackButton.Text = GlobalizedResourceManager.GetString("BackButtonText");
            m_WizardControl.CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
            m_WizardControl.FinishButton.Text = GlobalizedResourceManager.GetString("FinishButtonText");
            m_WizardControl.HelpButton.Text = GlobalizedResourceManager.GetString("HelpButtonText");
            m_WizardControl.NextButton.Text = GlobalizedResourceManager.GetString("NextButtonText");

            m_PageCommonInfo.Description = GlobalizedResourceManager.GetString("PageCommonInfoTitle");
            m_PageCommonInfo.Title = GlobalizedResourceManager.GetString("PageCommonInfoTitle");

            m_PagePanelUser.Description = GlobalizedResourceManager.GetString("PagePanelUserTitle");
            m_PagePanelUser.Title = GlobalizedResourceManager.GetString("PagePanelUserTitle");

            m_PageOperation.Description = GlobalizedResourceManager.GetString("PageOperationTitle");
            m_PageOperation.Title = GlobalizedResourceManager.GetString("PageOperationTitle");

            m_PageLoginOnKeypadActionDevice.Description = GlobalizedResourceManager.GetString("PageLoginOnKeypadActionDeviceTitle");
            m_PageLoginOnKeypadActionDevice.Title = GlobalizedResourceManager.GetString("PageLoginOnKeypadActionDeviceTitle");

            m_PageEnableAnKeypadActionDevice.Description = GlobalizedResourceManager.GetString("PageEnableAnKeypadActionDeviceTitle");
            m_PageEnableAnKeypadActionDevice.Title = GlobalizedResourceManager.GetString("PageEnableAnKeypadActionDeviceTitle");

            m_PageArmAreaActionDevice.Description = GlobalizedResourceManager.GetString("PageArmAreaActionDeviceTitle");
            m_PageArmAreaActionDevice.Title = GlobalizedResourceManager.GetString("PageArmAreaActionDeviceTitle");

            m_PageAreaForReset.Description = GlobalizedResourceManager.GetString("PageArmAreaActionDeviceTitle");
            m_PageAreaForReset.Title = GlobalizedResourceManager.GetString("PageArmAreaActionDeviceTitle");

            m_KeySwitchNameLabel.Text = GlobalizedResourceManager.GetString("KeySwitchNameLabel");
            m_KeySwitchTypeLabel.Text = GlobalizedResourceManager.GetString("KeySwitchTypeLabel");
            m_KeySwitchSelectUserLabel.Text = GlobalizedResourceManager.GetString("KeySwitchSelectUserLabel");
            m_ActionCommandsLabel.Text = GlobalizedResourceManager.GetString("KeySwitchSelectOperationLabel");
            m_DeviceForLoginActionLabel.Text = GlobalizedResourceManager.GetString("DeviceForLoginActionLabel");
            m_DeviceForEnableKeypadActionLabel.Text = GlobalizedResourceManager.GetString("DeviceForEnableKeypadActionLabel");
            m_TimeOutForEnableKeypadActionLabel.Text = GlobalizedResourceManager.GetString("TimeOutForEnableKeypadActionLabel");
            m_DeviceForArmAreaActionLabel.Text = GlobalizedResourceManager.GetString("DeviceForArmAreaActionLabel");
            m_ExitDelayForArmAreaActionLabel.Text = GlobalizedResourceManager.GetString("ExitDelayForArmAreaActionLabel");
            m_SelectAreaForResetActionLabel.Text = GlobalizedResourceManager.GetString("SelectAreaForResetActionLabel");
            m_InternalProgramsPage.Description = GlobalizedResourceManager.GetString("PageInternalProgramTitle");
            m_InternalProgramsPage.Title = GlobalizedResourceManager.GetString("PageInternalProgramTitle");
            m_CheckClearAllAreas.Text = GlobalizedResourceManager.GetString("CheckClearAllAreas");
        }

        // General wizard event handling
        private void m_WizardControl_BeforeNext(object sender, CancelEventArgs e)
        {
            // Runs before each Next. It validates the page being left and prepares the flags of
            // the page that follows.
            if (m_WizardControl.SelectedPage == m_PageCommonInfo)
            {
                // A name that is empty after trimming blocks the move. A name of spaces only
                // counts as empty.
                if (String.IsNullOrEmpty(this.m_keySwitchNameTextBox.Text.Trim()))
                {
                    e.Cancel = true;
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingKeySwitchNameText"), GlobalizedResourceManager.GetString("MissingKeySwitchCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                // Refreshes the user page's Next flag before that page shows.
                m_PagePanelUser.NextEnabled = (this.m_PanelUsersComboBox.SelectedIndex > -1);
            }
            else if (m_WizardControl.SelectedPage == m_PagePanelUser)
            {
                // Refreshes the operation page's Next flag before that page shows.
                this.m_PageOperation.NextEnabled = (this.m_ActionCommandsListBox.SelectedItems.Count > 0);
            }
            else if (m_WizardControl.SelectedPage == m_PageOperation)
            {
                // Sets the operation page's NextPage to the detail page for the chosen operation,
                // comparing display strings. If no branch matches, the NextPage set in the layout,
                // the area page, stays in effect.
                if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.LoginOnKeypad))
                {
                    this.m_WizardControl.SelectedPage.NextPage = m_PageLoginOnKeypadActionDevice;
                    m_PageLoginOnKeypadActionDevice.FinishEnabled = (this.m_DeviceForLoginActionCheckedListBox.CheckedItems.Count > 0);
                }
                else if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.EnableKeypad))
                {
                    this.m_WizardControl.SelectedPage.NextPage = m_PageEnableAnKeypadActionDevice;
                    // The timeout picker and its label are shown only for a dynamic switch.
                    m_TimeOutNumForEnableKeypadActionUpDown.Visible = m_DynamicRadiobtn.Checked;
                    m_TimeOutForEnableKeypadActionLabel.Visible = m_DynamicRadiobtn.Checked;
                    m_PageEnableAnKeypadActionDevice.FinishEnabled = (this.m_DeviceForEnableKeypadActionCheckedListBox.CheckedItems.Count > 0);
                }
                else if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.Arm))
                {
                    this.m_WizardControl.SelectedPage.NextPage = m_PageArmAreaActionDevice;
                    m_PageArmAreaActionDevice.FinishEnabled = (this.m_DeviceForArmAreaActionCheckedListBox.CheckedItems.Count > 0);
                }
                else if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.ResetCommand))
                {
                    this.m_WizardControl.SelectedPage.NextPage = m_PageAreaForReset;
                    m_PageAreaForReset.FinishEnabled = (this.m_AreasForResetActionCheckedListBox.CheckedItems.Count > 0);
                }
                else if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.InternalProgramOnOff))
                {
                    // Both internal-program operations share one page. Its PageLoad handler
                    // rebuilds the rows for whichever operation is chosen.
                    this.m_WizardControl.SelectedPage.NextPage = m_InternalProgramsPage;
                    m_InternalProgramsPage.FinishEnabled = (this.m_InternalProgramsListBox.CheckedItems.Count > 0);
                }
                else if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.InternalProgramOnlyOff))
                {
                    this.m_WizardControl.SelectedPage.NextPage = m_InternalProgramsPage;
                    m_InternalProgramsPage.FinishEnabled = (this.m_InternalProgramsListBox.CheckedItems.Count > 0);
                }
                else if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.Silence))
                {
                    // Silence reuses the reset area page and its shared list.
                    this.m_WizardControl.SelectedPage.NextPage = m_PageAreaForReset;
                    m_PageAreaForReset.FinishEnabled = (this.m_AreasForResetActionCheckedListBox.CheckedItems.Count > 0);
                }
                else if (m_ActionCommandsListBox.SelectedItem.ToString() == KeySwitchOperationOptions.ConvertToString(KeySwitchOperationTypes.MotionDetectorTest))
                {
                    // The motion-detector test also reuses the reset area page and its shared
                    // list.
                    this.m_WizardControl.SelectedPage.NextPage = m_PageAreaForReset;
                    m_PageAreaForReset.FinishEnabled = (this.m_AreasForResetActionCheckedListBox.CheckedItems.Count > 0);
                }

            }
            // Runs on every Next. If the box was checked, turning it off fires its handler, which
            // unchecks every row in the shared area list.
            m_CheckClearAllAreas.Checked = false;
        }

        /// <summary>
        /// Finish handler. It validates first, then creates or updates the device, replaces or
        /// reuses its action, and sets DialogResult to OK.
        /// </summary>
        private void m_WizardControl_FinishButton_Click(object sender, EventArgs e)
        {
            if (!this.IsValidKeySwitchActionDevice())
            {
                // On failed validation the dialog stays open with all choices intact.
                return;
            }

            if (m_KeySwitchDevice == null)
            {
                // A new device is created only when none was given, using the trimmed name and the
                // current panel.
                m_KeySwitchDevice = new KeySwitchDevice(this.m_keySwitchNameTextBox.Text.Trim(), ValmemexSession.CurrentPanel);
            }

            // The trimmed name is written again, so that an edited existing device picks up a
            // rename.
            m_KeySwitchDevice.Name = this.m_keySwitchNameTextBox.Text.Trim();

            if (m_StaticRadiobtn.Checked)
            {
                m_KeySwitchDevice.KeySwitchType = KeySwitchTypes.Static;
            }
            else if (m_DynamicRadiobtn.Checked)
            {
                m_KeySwitchDevice.KeySwitchType = KeySwitchTypes.Dynamic;
            }

            // Stores the selected PanelUser, or null when the combo has no selection.
            m_KeySwitchDevice.KeySwitchUser = m_PanelUsersComboBox.SelectedItem as PanelUser;

            // Each branch follows the same pattern. If the first action already has the matching
            // type, it is reused and updated. Otherwise every existing action is removed and one
            // new action of the right type is added, so the device ends with a single action for
            // the chosen operation.
            if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.Arm)
            {
                KeySwitchArmAreaAction objArmArca;
                if (m_KeySwitchDevice.KeySwitchActionListPP.Count == 0 || !(this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchArmAreaAction))
                {
                    objArmArca = new KeySwitchArmAreaAction();
                    // Removal runs from the last index down to 0 so that removing an item does not
                    // shift the indexes still to be visited.
                    for (int i = m_KeySwitchDevice.KeySwitchActionList.Count - 1; i >= 0; i--)
                    {
                        m_KeySwitchDevice.RemoveKeySwitchAction(m_KeySwitchDevice.KeySwitchActionList[i]);
                    }
                    m_KeySwitchDevice.AddKeySwitchAction(objArmArca);
                }
                else
                {
                    objArmArca = this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchArmAreaAction;
                }
                // Drops the areas from the previous save before adding the ones now checked.
                foreach (Area objarea in objArmArca.AreaListPP)
                {
                    objArmArca.RemoveArea(objarea);
                }
                // Checked rows are mapped back to Area objects by Name against every panel area. A
                // name shared by several areas adds each of them.
                foreach (object l in this.m_DeviceForArmAreaActionCheckedListBox.CheckedItems)
                {
                    foreach (Area a in ValmemexSession.CurrentPanel.GetAllAreaList())
                    {
                        if (a.Name == l.ToString())
                        {
                            objArmArca.AddArea(a);
                        }
                    }
                }
                // The exit delay is converted from its display text back to ExitDelayTypes.
                objArmArca.ExitDelay = ExitDelayOptions.ConvertFromString(this.m_ExitDelayForArmAreaActionComboBox.SelectedItem.ToString());
                objArmArca.KeySwitchOperationType = KeySwitchOperationTypes.Arm;
            }
            else if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.EnableKeypad)
            {
                KeySwitchEnableAnKeypadAction objEnableSK;
                if (m_KeySwitchDevice.KeySwitchActionListPP.Count == 0 || !(this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchEnableAnKeypadAction))
                {
                    objEnableSK = new KeySwitchEnableAnKeypadAction();
                    for (int i = m_KeySwitchDevice.KeySwitchActionList.Count - 1; i >= 0; i--)
                    {
                        m_KeySwitchDevice.RemoveKeySwitchAction(m_KeySwitchDevice.KeySwitchActionList[i]);
                    }
                    m_KeySwitchDevice.AddKeySwitchAction(objEnableSK);
                }
                else
                {
                    objEnableSK = this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchEnableAnKeypadAction;
                }
                // The keypad comes from the checked row matched by Name. The single-check
                // handlers keep the selected row checked once more than one row was checked.
                foreach (SystemKeypadDevice c in ValmemexSession.CurrentPanel.GetConnectedControlCenterList())
                {
                    if (c.Name == this.m_DeviceForEnableKeypadActionCheckedListBox.CheckedItems[0].ToString())
                    {
                        objEnableSK.ControlCenter = c;
                        break;
                    }
                }
                // Static switches arrive here with the timeout already reset to today's midnight
                // by IsValidKeySwitchActionDevice.
                objEnableSK.TimeoutForAutomicDisableDisplay = this.m_TimeOutNumForEnableKeypadActionUpDown.Value;
                objEnableSK.KeySwitchOperationType = KeySwitchOperationTypes.EnableKeypad;
            }
            else if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.LoginOnKeypad)
            {
                KeySwitchLoginOnKeypadAction objLoginSK;
                if (m_KeySwitchDevice.KeySwitchActionListPP.Count == 0 || !(this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchLoginOnKeypadAction))
                {
                    objLoginSK = new KeySwitchLoginOnKeypadAction();
                    for (int i = m_KeySwitchDevice.KeySwitchActionList.Count - 1; i >= 0; i--)
                    {
                        m_KeySwitchDevice.RemoveKeySwitchAction(m_KeySwitchDevice.KeySwitchActionList[i]);
                    }
                    m_KeySwitchDevice.AddKeySwitchAction(objLoginSK);
                }
                else
                {
                    objLoginSK = this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchLoginOnKeypadAction;
                }
                foreach (SystemKeypadDevice c in ValmemexSession.CurrentPanel.GetConnectedControlCenterList())
                {
                    // The login keypad is matched by Name against the first checked row, which the
                    // single-check handler keeps to one.
                    if (c.Name == this.m_DeviceForLoginActionCheckedListBox.CheckedItems[0].ToString())
                    {
                        objLoginSK.ControlCenter = c;
                        break;
                    }
                }
                objLoginSK.KeySwitchOperationType = KeySwitchOperationTypes.LoginOnKeypad;
            }
            else if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.ResetCommand)
            {
                KeySwitchResetCommandAction objResetArea;
                if (m_KeySwitchDevice.KeySwitchActionListPP.Count == 0 || !(this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchResetCommandAction))
                {
                    objResetArea = new KeySwitchResetCommandAction();
                    for (int i = m_KeySwitchDevice.KeySwitchActionList.Count - 1; i >= 0; i--)
                    {
                        m_KeySwitchDevice.RemoveKeySwitchAction(m_KeySwitchDevice.KeySwitchActionList[i]);
                    }
                    m_KeySwitchDevice.AddKeySwitchAction(objResetArea);
                }
                else
                {
                    objResetArea = this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchResetCommandAction;
                }
                // Drops the areas from the previous save before adding the ones now checked.
                foreach (Area area in objResetArea.AreaListPP)
                {
                    objResetArea.RemoveArea(area);
                }
                // Checked rows are mapped back to Area objects by Name against every panel area. A
                // name shared by several areas adds each of them.
                foreach (object l in this.m_AreasForResetActionCheckedListBox.CheckedItems)
                {
                    foreach (Area a in ValmemexSession.CurrentPanel.GetAllAreaList())
                    {
                        if (a.Name == l.ToString())
                        {
                            objResetArea.AddArea(a);
                        }
                    }
                }
                objResetArea.KeySwitchOperationType = KeySwitchOperationTypes.ResetCommand;
            }
            else if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.InternalProgramOnOff)
            {
                KeySwitchIPOnOffAction objIPOnOffAction;
                if (m_KeySwitchDevice.KeySwitchActionListPP.Count == 0 || !(this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchIPOnOffAction))
                {
                    objIPOnOffAction = new KeySwitchIPOnOffAction();
                    for (int i = m_KeySwitchDevice.KeySwitchActionList.Count - 1; i >= 0; i--)
                    {
                        m_KeySwitchDevice.RemoveKeySwitchAction(m_KeySwitchDevice.KeySwitchActionList[i]);
                    }
                    m_KeySwitchDevice.AddKeySwitchAction(objIPOnOffAction);
                }
                else
                {
                    objIPOnOffAction = this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchIPOnOffAction;
                }
                // Takes a newly built bit set from the checked rows; see
                // SelectedInternalProgramBitSet.
                objIPOnOffAction.InternalProgramsOnOff = SelectedInternalProgramBitSet;
                objIPOnOffAction.KeySwitchOperationType = KeySwitchOperationTypes.InternalProgramOnOff;
            }
            else if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.InternalProgramOnlyOff)
            {
                KeySwitchIPOnlyOffAction objIPOnlyOffAction;
                if (m_KeySwitchDevice.KeySwitchActionListPP.Count == 0 || !(this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchIPOnlyOffAction))
                {
                    objIPOnlyOffAction = new KeySwitchIPOnlyOffAction();
                    for (int i = m_KeySwitchDevice.KeySwitchActionList.Count - 1; i >= 0; i--)
                    {
                        m_KeySwitchDevice.RemoveKeySwitchAction(m_KeySwitchDevice.KeySwitchActionList[i]);
                    }
                    m_KeySwitchDevice.AddKeySwitchAction(objIPOnlyOffAction);
                }
                else
                {
                    objIPOnlyOffAction = this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchIPOnlyOffAction;
                }
                objIPOnlyOffAction.KeySwitchOperationType = KeySwitchOperationTypes.InternalProgramOnlyOff;
                // Takes a newly built bit set from the checked rows for the only-off action.
                objIPOnlyOffAction.InternalProgramsOnlyOff = this.SelectedInternalProgramBitSet;
            }
            else if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.Silence)
            {
                KeySwitchSilentAction objSilentAction;
                if (m_KeySwitchDevice.KeySwitchActionListPP.Count == 0 || !(this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchSilentAction))
                {
                    objSilentAction = new KeySwitchSilentAction();
                    for (int i = m_KeySwitchDevice.KeySwitchActionList.Count - 1; i >= 0; i--)
                    {
                        m_KeySwitchDevice.RemoveKeySwitchAction(m_KeySwitchDevice.KeySwitchActionList[i]);
                    }
                    m_KeySwitchDevice.AddKeySwitchAction(objSilentAction);
                }
                else
                {
                    objSilentAction = this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchSilentAction;
                }
                // Drops the areas from the previous save before adding the ones now checked.
                foreach (Area area in objSilentAction.AreaListPP)
                {
                    objSilentAction.RemoveArea(area);
                }
                // Checked rows are mapped back to Area objects by Name against every panel area. A
                // name shared by several areas adds each of them.
                foreach (object l in this.m_AreasForResetActionCheckedListBox.CheckedItems)
                {
                    foreach (Area a in ValmemexSession.CurrentPanel.GetAllAreaList())
                    {
                        if (a.Name == l.ToString())
                        {
                            objSilentAction.AddArea(a);
                        }
                    }
                }
                objSilentAction.KeySwitchOperationType = KeySwitchOperationTypes.Silence;
            }
            else if (KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.MotionDetectorTest)
            {
                KeySwitchMotionDetectorTestAction objMotionDetectorTestAction;
                if (m_KeySwitchDevice.KeySwitchActionListPP.Count == 0 || !(this.m_KeySwitchDevice.KeySwitchActionList[0] is KeySwitchMotionDetectorTestAction))
                {
                    objMotionDetectorTestAction = new KeySwitchMotionDetectorTestAction();
                    for (int i = m_KeySwitchDevice.KeySwitchActionList.Count - 1; i >= 0; i--)
                    {
                        m_KeySwitchDevice.RemoveKeySwitchAction(m_KeySwitchDevice.KeySwitchActionList[i]);
                    }
                    m_KeySwitchDevice.AddKeySwitchAction(objMotionDetectorTestAction);

                }
                else
                {
                    objMotionDetectorTestAction = this.m_KeySwitchDevice.KeySwitchActionList[0] as KeySwitchMotionDetectorTestAction;
                }
                // Drops the areas from the previous save before adding the ones now checked.
                foreach (Area area in objMotionDetectorTestAction.AreaListPP)
                {
                    objMotionDetectorTestAction.RemoveArea(area);
                }
                // Checked rows are mapped back to Area objects by Name against every panel area. A
                // name shared by several areas adds each of them.
                foreach (object l in this.m_AreasForResetActionCheckedListBox.CheckedItems)
                {
                    foreach (Area a in ValmemexSession.CurrentPanel.GetAllAreaList())
                    {
                        if (a.Name == l.ToString())
                        {
                            objMotionDetectorTestAction.AddArea(a);
                        }
                    }
                }
                objMotionDetectorTestAction.KeySwitchOperationType = KeySwitchOperationTypes.MotionDetectorTest;
            }

            // Setting OK closes the modal form. OnClosing asks for confirmation only when the
            // result is Cancel, so no prompt appears here.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Determines whether [is valid keyswitch contact device].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is valid keyswitch contact device]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsValidKeySwitchActionDevice()
        {
            // Each branch runs only when an operation is selected and requires at least one
            // checked row on that operation's page. It shows a message and returns false when the
            // list is empty.
            if (m_ActionCommandsListBox.SelectedItems.Count > 0 && KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.Arm)
            {
                if (this.m_DeviceForArmAreaActionCheckedListBox.CheckedItems.Count == 0)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingAreaSelectionText"), GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            else if (m_ActionCommandsListBox.SelectedItems.Count > 0 && KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.EnableKeypad)
            {
                if (this.m_DeviceForEnableKeypadActionCheckedListBox.CheckedItems.Count == 0)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingKeypadSelectionText"), GlobalizedResourceManager.GetString("MissingKeypadSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                // For a static switch the timeout is forced to today's midnight, so 00:00:00 is
                // stored whatever the picker showed.
                if (m_StaticRadiobtn.Checked)
                {
                    this.m_TimeOutNumForEnableKeypadActionUpDown.Value = DateTime.Today.Date;
                }
                else if (this.m_TimeOutNumForEnableKeypadActionUpDown.Value.TimeOfDay.Hours > 1)
                {
                    // Only the hour field is tested for a dynamic switch. For example, 01:59:59
                    // passes, while 02:00:00 is rejected.
                    ShowMessageBox(GlobalizedResourceManager.GetString("MaxTimeStringException"), GlobalizedResourceManager.GetString("OutOfRangeErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            else if (m_ActionCommandsListBox.SelectedItems.Count > 0 && KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.LoginOnKeypad)
            {
                if (this.m_DeviceForLoginActionCheckedListBox.CheckedItems.Count == 0)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingKeypadSelectionText"), GlobalizedResourceManager.GetString("MissingKeypadSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            else if (m_ActionCommandsListBox.SelectedItems.Count > 0 && KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.ResetCommand)
            {
                if (this.m_AreasForResetActionCheckedListBox.CheckedItems.Count == 0)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingAreaSelectionText"), GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            else if (m_ActionCommandsListBox.SelectedItems.Count > 0 && KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.Silence)
            {
                if (this.m_AreasForResetActionCheckedListBox.CheckedItems.Count == 0)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingAreaSelectionText"), GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            else if (m_ActionCommandsListBox.SelectedItems.Count > 0 && KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.InternalProgramOnOff)
            {
                // Both internal-program operations need at least one program checked.
                if (this.m_InternalProgramsListBox.CheckedItems.Count == 0)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingIPSelectionText"), GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            else if (m_ActionCommandsListBox.SelectedItems.Count > 0 && KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.InternalProgramOnlyOff)
            {
                if (this.m_InternalProgramsListBox.CheckedItems.Count == 0)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingIPSelectionText"), GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            else if (m_ActionCommandsListBox.SelectedItems.Count > 0 && KeySwitchOperationOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.MotionDetectorTest)
            {
                if (this.m_AreasForResetActionCheckedListBox.CheckedItems.Count == 0)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingAreaSelectionText"), GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            // No selected operation, or an operation with no branch above, passes validation.
            return true;
        }

        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Form.Closing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The Cancel button carries DialogResult.Cancel, and closing a modal form from its
            // title bar also leaves Cancel. Either way the user is asked to confirm.
            if (DialogResult == DialogResult.Cancel)
            {
                // Answering No cancels the close, so the wizard stays open with its state intact.
                e.Cancel = (ShowMessageBox(GlobalizedResourceManager.GetString("WizardCancelText"),
                                    GlobalizedResourceManager.GetString("WizardCancelCaption"),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No);
            }

            // The base call raises the Closing event, with the cancel flag set above.
            base.OnClosing(e);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container only on an explicit dispose; the base class
            // handles the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fires when the dynamic radio is checked or unchecked, and acts only when it becomes
        /// checked. All arm areas are cleared because a dynamic arm allows one area. The shared
        /// area checks are cleared too, but only when the motion-detector test is the chosen
        /// operation.
        /// </summary>
        private void OnKeySwitchTypeRadiobtnCheckedChanged(object sender, EventArgs e)
        {
            if (m_DynamicRadiobtn.Checked)
            {
                    foreach (int intIndex in m_DeviceForArmAreaActionCheckedListBox.CheckedIndices)
                    {
                        m_DeviceForArmAreaActionCheckedListBox.SetItemCheckState(intIndex, CheckState.Unchecked);
                    }
                    
                    if (this.m_ActionCommandsListBox.SelectedItem != null && KeySwitchOperationOptions.ConvertFromString(this.m_ActionCommandsListBox.SelectedItem.ToString()) == KeySwitchOperationTypes.MotionDetectorTest)
                    {
                        foreach (int intIndex in m_AreasForResetActionCheckedListBox.CheckedIndices)
                        {
                            m_AreasForResetActionCheckedListBox.SetItemCheckState(intIndex, CheckState.Unchecked);
                        }
                    }
            }
        }

        /// <summary>
        /// Finish on the internal-programs page is allowed once any program is checked.
        /// </summary>
        private void OnIPOnOffActionSelectedIndexChanged(object sender, EventArgs e)
        {
            m_InternalProgramsPage.FinishEnabled = (this.m_InternalProgramsListBox.CheckedItems.Count > 0);
        }
        #endregion

        /// <summary>
        /// Checks every row in the shared area list when the box turns on, and clears every row
        /// when it turns off. Finish is then recomputed from the result.
        /// </summary>
        private void m_CheckClearAllAreas_CheckedChanged(object sender, EventArgs e)
        {
            if(m_CheckClearAllAreas.Checked)
            {
                for (int intIndex = 0; intIndex < m_AreasForResetActionCheckedListBox.Items.Count; intIndex++)
                {
                    m_AreasForResetActionCheckedListBox.SetItemCheckState(intIndex, CheckState.Checked);
                }
            }
            else
            {
                for (int intIndex = 0; intIndex < m_AreasForResetActionCheckedListBox.Items.Count; intIndex++)
                {
                    m_AreasForResetActionCheckedListBox.SetItemCheckState(intIndex, CheckState.Unchecked);
                }
            }
            m_PageAreaForReset.FinishEnabled = (this.m_AreasForResetActionCheckedListBox.CheckedItems.Count > 0);
        }

        #region Layout Definition
        /// <summary>
        /// Creates every control and page and links the fixed page chain: common info, then panel
        /// user, then operation, with each detail page returning to the operation page. It also
        /// hooks all the handlers above. The constructor relies on this running before any control
        /// is used.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.m_ProcessIfMissedCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.m_EnabledCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.m_MayBeEditedAtKeypadCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.m_SkedNameLabel = new System.Windows.Forms.Label();
            this.m_SkedNameTextBox = new System.Windows.Forms.TextBox();
            this.m_PageTitleGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_ControlPageTitleLabel = new System.Windows.Forms.Label();
            this.m_WizardContainer = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.m_PageCommonInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_KeySwitchTypeLabel = new System.Windows.Forms.Label();
            this.m_DynamicRadiobtn = new System.Windows.Forms.RadioButton();
            this.m_StaticRadiobtn = new System.Windows.Forms.RadioButton();
            this.m_KeySwitchNameLabel = new System.Windows.Forms.Label();
            this.m_keySwitchNameTextBox = new System.Windows.Forms.TextBox();
            this.m_PagePanelUser = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_PanelUsersComboBox = new System.Windows.Forms.ComboBox();
            this.m_KeySwitchSelectUserLabel = new System.Windows.Forms.Label();
            this.m_PageOperation = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_ActionCommandsLabel = new System.Windows.Forms.Label();
            this.m_ActionCommandsListBox = new System.Windows.Forms.ListBox();
            this.m_PageArmAreaActionDevice = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_ExitDelayForArmAreaActionLabel = new System.Windows.Forms.Label();
            this.m_ExitDelayForArmAreaActionComboBox = new System.Windows.Forms.ComboBox();
            this.m_DeviceForArmAreaActionCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_DeviceForArmAreaActionLabel = new System.Windows.Forms.Label();
            this.m_PageLoginOnKeypadActionDevice = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_DeviceForLoginActionCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_DeviceForLoginActionLabel = new System.Windows.Forms.Label();
            this.m_PageEnableAnKeypadActionDevice = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_TimeOutNumForEnableKeypadActionUpDown = new System.Windows.Forms.DateTimePicker();
            this.m_TimeOutForEnableKeypadActionLabel = new System.Windows.Forms.Label();
            this.m_DeviceForEnableKeypadActionCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_DeviceForEnableKeypadActionLabel = new System.Windows.Forms.Label();
            this.m_PageAreaForReset = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_CheckClearAllAreas = new System.Windows.Forms.CheckBox();
            this.m_AreasForResetActionCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_SelectAreaForResetActionLabel = new System.Windows.Forms.Label();
            this.m_InternalProgramsPage = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.m_InternalProgramsListBox = new System.Windows.Forms.CheckedListBox();
            this.m_WizardControl = new Syncfusion.Windows.Forms.Tools.WizardControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProcessIfMissedCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EnabledCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MayBeEditedAtKeypadCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).BeginInit();
            this.m_PageTitleGradientPanel.SuspendLayout();
            this.m_WizardContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageCommonInfo)).BeginInit();
            this.m_PageCommonInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PagePanelUser)).BeginInit();
            this.m_PagePanelUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageOperation)).BeginInit();
            this.m_PageOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageArmAreaActionDevice)).BeginInit();
            this.m_PageArmAreaActionDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageLoginOnKeypadActionDevice)).BeginInit();
            this.m_PageLoginOnKeypadActionDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageEnableAnKeypadActionDevice)).BeginInit();
            this.m_PageEnableAnKeypadActionDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageAreaForReset)).BeginInit();
            this.m_PageAreaForReset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_InternalProgramsPage)).BeginInit();
            this.m_InternalProgramsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).BeginInit();
            this.m_WizardControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ProcessIfMissedCheckBox
            // 
            this.m_ProcessIfMissedCheckBox.AutoHeight = true;
            this.m_ProcessIfMissedCheckBox.Checked = true;
            this.m_ProcessIfMissedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ProcessIfMissedCheckBox.Location = new System.Drawing.Point(205, 179);
            this.m_ProcessIfMissedCheckBox.Name = "m_ProcessIfMissedCheckBox";
            this.m_ProcessIfMissedCheckBox.Size = new System.Drawing.Size(335, 17);
            this.m_ProcessIfMissedCheckBox.TabIndex = 10;
            this.m_ProcessIfMissedCheckBox.Text = "PROCESS SCHEDULE IF MISSED";
            this.m_ProcessIfMissedCheckBox.ThemesEnabled = false;
            // 
            // m_EnabledCheckBox
            // 
            this.m_EnabledCheckBox.AutoHeight = true;
            this.m_EnabledCheckBox.Checked = true;
            this.m_EnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_EnabledCheckBox.Location = new System.Drawing.Point(205, 145);
            this.m_EnabledCheckBox.Name = "m_EnabledCheckBox";
            this.m_EnabledCheckBox.Size = new System.Drawing.Size(335, 17);
            this.m_EnabledCheckBox.TabIndex = 9;
            this.m_EnabledCheckBox.Text = "Enabled";
            this.m_EnabledCheckBox.ThemesEnabled = false;
            // 
            // m_MayBeEditedAtKeypadCheckBox
            // 
            this.m_MayBeEditedAtKeypadCheckBox.AutoHeight = true;
            this.m_MayBeEditedAtKeypadCheckBox.Checked = true;
            this.m_MayBeEditedAtKeypadCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_MayBeEditedAtKeypadCheckBox.Location = new System.Drawing.Point(205, 111);
            this.m_MayBeEditedAtKeypadCheckBox.Name = "m_MayBeEditedAtKeypadCheckBox";
            this.m_MayBeEditedAtKeypadCheckBox.Size = new System.Drawing.Size(335, 17);
            this.m_MayBeEditedAtKeypadCheckBox.TabIndex = 8;
            this.m_MayBeEditedAtKeypadCheckBox.Text = "May Be Edited At Keypad";
            this.m_MayBeEditedAtKeypadCheckBox.ThemesEnabled = false;
            // 
            // m_SkedNameLabel
            // 
            this.m_SkedNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_SkedNameLabel.Location = new System.Drawing.Point(23, 64);
            this.m_SkedNameLabel.Name = "m_SkedNameLabel";
            this.m_SkedNameLabel.Size = new System.Drawing.Size(176, 15);
            this.m_SkedNameLabel.TabIndex = 4;
            this.m_SkedNameLabel.Text = "Schedule Name";
            this.m_SkedNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_SkedNameTextBox
            // 
            this.m_SkedNameTextBox.Location = new System.Drawing.Point(205, 61);
            this.m_SkedNameTextBox.MaxLength = 50;
            this.m_SkedNameTextBox.Name = "m_SkedNameTextBox";
            this.m_SkedNameTextBox.Size = new System.Drawing.Size(217, 20);
            this.m_SkedNameTextBox.TabIndex = 0;
            // 
            // m_PageTitleGradientPanel
            // 
            this.m_PageTitleGradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(253))))), System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(240)))), ((int)(((byte)(220))))));
            this.m_PageTitleGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_PageTitleGradientPanel.BorderSides = System.Windows.Forms.Border3DSide.Bottom;
            this.m_PageTitleGradientPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PageTitleGradientPanel.Controls.Add(this.m_ControlPageTitleLabel);
            this.m_PageTitleGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.m_PageTitleGradientPanel.Name = "m_PageTitleGradientPanel";
            this.m_PageTitleGradientPanel.Size = new System.Drawing.Size(552, 70);
            this.m_PageTitleGradientPanel.TabIndex = 12;
            // 
            // m_ControlPageTitleLabel
            // 
            this.m_ControlPageTitleLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_ControlPageTitleLabel.AutoSize = true;
            this.m_ControlPageTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageTitleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_ControlPageTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(66)))), ((int)(((byte)(125)))));
            this.m_ControlPageTitleLabel.Location = new System.Drawing.Point(10, 10);
            this.m_ControlPageTitleLabel.Name = "m_ControlPageTitleLabel";
            this.m_ControlPageTitleLabel.Size = new System.Drawing.Size(72, 13);
            this.m_ControlPageTitleLabel.TabIndex = 1;
            this.m_ControlPageTitleLabel.Text = "Page Title";
            // 
            // m_WizardContainer
            // 
            this.m_WizardContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_WizardContainer.Controls.Add(this.m_PageCommonInfo);
            this.m_WizardContainer.Controls.Add(this.m_PagePanelUser);
            this.m_WizardContainer.Controls.Add(this.m_PageOperation);
            this.m_WizardContainer.Controls.Add(this.m_PageLoginOnKeypadActionDevice);
            this.m_WizardContainer.Controls.Add(this.m_PageEnableAnKeypadActionDevice);
            this.m_WizardContainer.Controls.Add(this.m_PageArmAreaActionDevice);
            this.m_WizardContainer.Controls.Add(this.m_PageAreaForReset);
            this.m_WizardContainer.Controls.Add(this.m_InternalProgramsPage);
            this.m_WizardContainer.Location = new System.Drawing.Point(0, 70);
            this.m_WizardContainer.Name = "m_WizardContainer";
            this.m_WizardContainer.Size = new System.Drawing.Size(552, 279);
            this.m_WizardContainer.TabIndex = 1;
            // 
            // m_PageCommonInfo
            // 
            this.m_PageCommonInfo.BackEnabled = false;
            this.m_PageCommonInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_PageCommonInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PageCommonInfo.CancelOverFinish = false;
            this.m_PageCommonInfo.Controls.Add(this.m_KeySwitchTypeLabel);
            this.m_PageCommonInfo.Controls.Add(this.m_DynamicRadiobtn);
            this.m_PageCommonInfo.Controls.Add(this.m_StaticRadiobtn);
            this.m_PageCommonInfo.Controls.Add(this.m_KeySwitchNameLabel);
            this.m_PageCommonInfo.Controls.Add(this.m_keySwitchNameTextBox);
            this.m_PageCommonInfo.Description = "CommonInfo Page";
            this.m_PageCommonInfo.FinishEnabled = false;
            this.m_PageCommonInfo.FullPage = false;
            this.m_PageCommonInfo.HelpVisible = false;
            this.m_PageCommonInfo.LayoutName = "Card1";
            this.m_PageCommonInfo.Location = new System.Drawing.Point(0, 0);
            this.m_PageCommonInfo.Name = "m_PageCommonInfo";
            this.m_PageCommonInfo.NextPage = this.m_PagePanelUser;
            this.m_PageCommonInfo.PreviousPage = null;
            this.m_PageCommonInfo.Size = new System.Drawing.Size(552, 279);
            this.m_PageCommonInfo.TabIndex = 0;
            this.m_PageCommonInfo.Title = "Page Title";
            // 
            // m_KeySwitchTypeLabel
            // 
            this.m_KeySwitchTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_KeySwitchTypeLabel.Location = new System.Drawing.Point(25, 90);
            this.m_KeySwitchTypeLabel.Name = "m_KeySwitchTypeLabel";
            this.m_KeySwitchTypeLabel.Size = new System.Drawing.Size(200, 23);
            this.m_KeySwitchTypeLabel.TabIndex = 19;
            this.m_KeySwitchTypeLabel.Text = "Key Switch Type:";
            this.m_KeySwitchTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_DynamicRadiobtn
            // 
            this.m_DynamicRadiobtn.BackColor = System.Drawing.Color.Transparent;
            this.m_DynamicRadiobtn.Location = new System.Drawing.Point(240, 122);
            this.m_DynamicRadiobtn.Name = "m_DynamicRadiobtn";
            this.m_DynamicRadiobtn.Size = new System.Drawing.Size(250, 23);
            this.m_DynamicRadiobtn.TabIndex = 18;
            this.m_DynamicRadiobtn.Text = "Dynamic";
            this.m_DynamicRadiobtn.UseVisualStyleBackColor = false;
            this.m_DynamicRadiobtn.CheckedChanged += new System.EventHandler(this.OnKeySwitchTypeRadiobtnCheckedChanged);
            // 
            // m_StaticRadiobtn
            // 
            this.m_StaticRadiobtn.BackColor = System.Drawing.Color.Transparent;
            this.m_StaticRadiobtn.Checked = true;
            this.m_StaticRadiobtn.Location = new System.Drawing.Point(240, 90);
            this.m_StaticRadiobtn.Name = "m_StaticRadiobtn";
            this.m_StaticRadiobtn.Size = new System.Drawing.Size(250, 23);
            this.m_StaticRadiobtn.TabIndex = 17;
            this.m_StaticRadiobtn.TabStop = true;
            this.m_StaticRadiobtn.Text = "Static";
            this.m_StaticRadiobtn.UseVisualStyleBackColor = false;
            // 
            // m_KeySwitchNameLabel
            // 
            this.m_KeySwitchNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_KeySwitchNameLabel.Location = new System.Drawing.Point(25, 40);
            this.m_KeySwitchNameLabel.Name = "m_KeySwitchNameLabel";
            this.m_KeySwitchNameLabel.Size = new System.Drawing.Size(200, 23);
            this.m_KeySwitchNameLabel.TabIndex = 6;
            this.m_KeySwitchNameLabel.Text = "Key Switch Name:";
            this.m_KeySwitchNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_keySwitchNameTextBox
            // 
            this.m_keySwitchNameTextBox.Location = new System.Drawing.Point(240, 40);
            this.m_keySwitchNameTextBox.MaxLength = 32;
            this.m_keySwitchNameTextBox.Name = "m_keySwitchNameTextBox";
            this.m_keySwitchNameTextBox.Size = new System.Drawing.Size(220, 21);
            this.m_keySwitchNameTextBox.TabIndex = 5;
            this.m_keySwitchNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnCommonInfoValidation);
            // 
            // m_PagePanelUser
            // 
            this.m_PagePanelUser.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_PagePanelUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PagePanelUser.CancelOverFinish = false;
            this.m_PagePanelUser.Controls.Add(this.m_PanelUsersComboBox);
            this.m_PagePanelUser.Controls.Add(this.m_KeySwitchSelectUserLabel);
            this.m_PagePanelUser.Description = "panel User Page";
            this.m_PagePanelUser.FinishEnabled = false;
            this.m_PagePanelUser.FullPage = false;
            this.m_PagePanelUser.HelpVisible = false;
            this.m_PagePanelUser.LayoutName = "Card2";
            this.m_PagePanelUser.Location = new System.Drawing.Point(0, 0);
            this.m_PagePanelUser.Name = "m_PagePanelUser";
            this.m_PagePanelUser.NextPage = this.m_PageOperation;
            this.m_PagePanelUser.PreviousPage = this.m_PageCommonInfo;
            this.m_PagePanelUser.Size = new System.Drawing.Size(552, 279);
            this.m_PagePanelUser.TabIndex = 1;
            this.m_PagePanelUser.Title = "Page Title";
            // 
            // m_PanelUsersComboBox
            // 
            this.m_PanelUsersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_PanelUsersComboBox.FormattingEnabled = true;
            this.m_PanelUsersComboBox.Location = new System.Drawing.Point(240, 40);
            this.m_PanelUsersComboBox.MaxDropDownItems = 10;
            this.m_PanelUsersComboBox.Name = "m_PanelUsersComboBox";
            this.m_PanelUsersComboBox.Size = new System.Drawing.Size(220, 23);
            this.m_PanelUsersComboBox.TabIndex = 13;
            this.m_PanelUsersComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperatorsComboBoxIndexChanged);
            // 
            // m_KeySwitchSelectUserLabel
            // 
            this.m_KeySwitchSelectUserLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_KeySwitchSelectUserLabel.Location = new System.Drawing.Point(25, 40);
            this.m_KeySwitchSelectUserLabel.Name = "m_KeySwitchSelectUserLabel";
            this.m_KeySwitchSelectUserLabel.Size = new System.Drawing.Size(200, 23);
            this.m_KeySwitchSelectUserLabel.TabIndex = 12;
            this.m_KeySwitchSelectUserLabel.Text = "Select User:";
            this.m_KeySwitchSelectUserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_PageOperation
            // 
            this.m_PageOperation.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_PageOperation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PageOperation.CancelOverFinish = false;
            this.m_PageOperation.Controls.Add(this.m_ActionCommandsLabel);
            this.m_PageOperation.Controls.Add(this.m_ActionCommandsListBox);
            this.m_PageOperation.Description = "Operation Page";
            this.m_PageOperation.FinishEnabled = false;
            this.m_PageOperation.FullPage = false;
            this.m_PageOperation.HelpVisible = false;
            this.m_PageOperation.LayoutName = "Card3";
            this.m_PageOperation.Location = new System.Drawing.Point(0, 0);
            this.m_PageOperation.Name = "m_PageOperation";
            this.m_PageOperation.NextPage = this.m_PageAreaForReset;
            this.m_PageOperation.PreviousPage = this.m_PagePanelUser;
            this.m_PageOperation.Size = new System.Drawing.Size(552, 279);
            this.m_PageOperation.TabIndex = 2;
            this.m_PageOperation.Title = "Page Title";
            // 
            // m_ActionCommandsLabel
            // 
            this.m_ActionCommandsLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ActionCommandsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ActionCommandsLabel.ForeColor = System.Drawing.Color.White;
            this.m_ActionCommandsLabel.Location = new System.Drawing.Point(25, 14);
            this.m_ActionCommandsLabel.Name = "m_ActionCommandsLabel";
            this.m_ActionCommandsLabel.Size = new System.Drawing.Size(500, 23);
            this.m_ActionCommandsLabel.TabIndex = 16;
            this.m_ActionCommandsLabel.Text = "Please select Key Switch Operation:";
            // 
            // m_ActionCommandsListBox
            // 
            this.m_ActionCommandsListBox.FormattingEnabled = true;
            this.m_ActionCommandsListBox.HorizontalScrollbar = true;
            this.m_ActionCommandsListBox.ItemHeight = 15;
            this.m_ActionCommandsListBox.Location = new System.Drawing.Point(25, 40);
            this.m_ActionCommandsListBox.Name = "m_ActionCommandsListBox";
            this.m_ActionCommandsListBox.Size = new System.Drawing.Size(500, 214);
            this.m_ActionCommandsListBox.TabIndex = 14;
            this.m_ActionCommandsListBox.SelectedIndexChanged += new System.EventHandler(this.OnActionCommandsListBoxSelectedIndexChanged);
            // 
            // m_PageArmAreaActionDevice
            // 
            this.m_PageArmAreaActionDevice.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_PageArmAreaActionDevice.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_PageArmAreaActionDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PageArmAreaActionDevice.CancelOverFinish = false;
            this.m_PageArmAreaActionDevice.Controls.Add(this.m_ExitDelayForArmAreaActionLabel);
            this.m_PageArmAreaActionDevice.Controls.Add(this.m_ExitDelayForArmAreaActionComboBox);
            this.m_PageArmAreaActionDevice.Controls.Add(this.m_DeviceForArmAreaActionCheckedListBox);
            this.m_PageArmAreaActionDevice.Controls.Add(this.m_DeviceForArmAreaActionLabel);
            this.m_PageArmAreaActionDevice.Description = "This is the description of the Wizard Page";
            this.m_PageArmAreaActionDevice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_PageArmAreaActionDevice.ForeColor = System.Drawing.Color.White;
            this.m_PageArmAreaActionDevice.FullPage = false;
            this.m_PageArmAreaActionDevice.HelpVisible = false;
            this.m_PageArmAreaActionDevice.LayoutName = "Card6";
            this.m_PageArmAreaActionDevice.Location = new System.Drawing.Point(0, 0);
            this.m_PageArmAreaActionDevice.Name = "m_PageArmAreaActionDevice";
            this.m_PageArmAreaActionDevice.NextEnabled = false;
            this.m_PageArmAreaActionDevice.NextPage = null;
            this.m_PageArmAreaActionDevice.PreviousPage = this.m_PageOperation;
            this.m_PageArmAreaActionDevice.Size = new System.Drawing.Size(552, 279);
            this.m_PageArmAreaActionDevice.TabIndex = 5;
            this.m_PageArmAreaActionDevice.Title = "Page Title";
            // 
            // m_ExitDelayForArmAreaActionLabel
            // 
            this.m_ExitDelayForArmAreaActionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ExitDelayForArmAreaActionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ExitDelayForArmAreaActionLabel.ForeColor = System.Drawing.Color.White;
            this.m_ExitDelayForArmAreaActionLabel.Location = new System.Drawing.Point(25, 195);
            this.m_ExitDelayForArmAreaActionLabel.Name = "m_ExitDelayForArmAreaActionLabel";
            this.m_ExitDelayForArmAreaActionLabel.Size = new System.Drawing.Size(500, 23);
            this.m_ExitDelayForArmAreaActionLabel.TabIndex = 16;
            this.m_ExitDelayForArmAreaActionLabel.Text = "Exit Delay:";
            this.m_ExitDelayForArmAreaActionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExitDelayForArmAreaActionComboBox
            // 
            this.m_ExitDelayForArmAreaActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ExitDelayForArmAreaActionComboBox.FormattingEnabled = true;
            this.m_ExitDelayForArmAreaActionComboBox.Location = new System.Drawing.Point(25, 221);
            this.m_ExitDelayForArmAreaActionComboBox.MaxDropDownItems = 100;
            this.m_ExitDelayForArmAreaActionComboBox.Name = "m_ExitDelayForArmAreaActionComboBox";
            this.m_ExitDelayForArmAreaActionComboBox.Size = new System.Drawing.Size(320, 23);
            this.m_ExitDelayForArmAreaActionComboBox.TabIndex = 15;
            // 
            // m_DeviceForArmAreaActionCheckedListBox
            // 
            this.m_DeviceForArmAreaActionCheckedListBox.CheckOnClick = true;
            this.m_DeviceForArmAreaActionCheckedListBox.FormattingEnabled = true;
            this.m_DeviceForArmAreaActionCheckedListBox.HorizontalScrollbar = true;
            this.m_DeviceForArmAreaActionCheckedListBox.Location = new System.Drawing.Point(25, 40);
            this.m_DeviceForArmAreaActionCheckedListBox.Name = "m_DeviceForArmAreaActionCheckedListBox";
            this.m_DeviceForArmAreaActionCheckedListBox.Size = new System.Drawing.Size(500, 148);
            this.m_DeviceForArmAreaActionCheckedListBox.TabIndex = 12;
            this.m_DeviceForArmAreaActionCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnKeypadCheckListForArmAreaActionSelectedIndexChanged);
            // 
            // m_DeviceForArmAreaActionLabel
            // 
            this.m_DeviceForArmAreaActionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_DeviceForArmAreaActionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DeviceForArmAreaActionLabel.ForeColor = System.Drawing.Color.White;
            this.m_DeviceForArmAreaActionLabel.Location = new System.Drawing.Point(25, 14);
            this.m_DeviceForArmAreaActionLabel.Name = "m_DeviceForArmAreaActionLabel";
            this.m_DeviceForArmAreaActionLabel.Size = new System.Drawing.Size(500, 23);
            this.m_DeviceForArmAreaActionLabel.TabIndex = 11;
            this.m_DeviceForArmAreaActionLabel.Text = "Please Select Area(s) for Arm/Disarm:";
            // 
            // m_PageLoginOnKeypadActionDevice
            // 
            this.m_PageLoginOnKeypadActionDevice.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_PageLoginOnKeypadActionDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PageLoginOnKeypadActionDevice.CancelOverFinish = false;
            this.m_PageLoginOnKeypadActionDevice.Controls.Add(this.m_DeviceForLoginActionCheckedListBox);
            this.m_PageLoginOnKeypadActionDevice.Controls.Add(this.m_DeviceForLoginActionLabel);
            this.m_PageLoginOnKeypadActionDevice.Description = "Device for Login On KeySwitch Action";
            this.m_PageLoginOnKeypadActionDevice.FullPage = false;
            this.m_PageLoginOnKeypadActionDevice.HelpVisible = false;
            this.m_PageLoginOnKeypadActionDevice.LayoutName = "Card4";
            this.m_PageLoginOnKeypadActionDevice.Location = new System.Drawing.Point(0, 0);
            this.m_PageLoginOnKeypadActionDevice.Name = "m_PageLoginOnKeypadActionDevice";
            this.m_PageLoginOnKeypadActionDevice.NextEnabled = false;
            this.m_PageLoginOnKeypadActionDevice.NextPage = null;
            this.m_PageLoginOnKeypadActionDevice.PreviousPage = this.m_PageOperation;
            this.m_PageLoginOnKeypadActionDevice.Size = new System.Drawing.Size(552, 279);
            this.m_PageLoginOnKeypadActionDevice.TabIndex = 3;
            this.m_PageLoginOnKeypadActionDevice.Title = "Page Title";
            // 
            // m_DeviceForLoginActionCheckedListBox
            // 
            this.m_DeviceForLoginActionCheckedListBox.CheckOnClick = true;
            this.m_DeviceForLoginActionCheckedListBox.FormattingEnabled = true;
            this.m_DeviceForLoginActionCheckedListBox.HorizontalScrollbar = true;
            this.m_DeviceForLoginActionCheckedListBox.Location = new System.Drawing.Point(25, 40);
            this.m_DeviceForLoginActionCheckedListBox.Name = "m_DeviceForLoginActionCheckedListBox";
            this.m_DeviceForLoginActionCheckedListBox.Size = new System.Drawing.Size(500, 212);
            this.m_DeviceForLoginActionCheckedListBox.TabIndex = 10;
            this.m_DeviceForLoginActionCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnKeypadCheckListForLoginActionSelectedIndexChanged);
            // 
            // m_DeviceForLoginActionLabel
            // 
            this.m_DeviceForLoginActionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_DeviceForLoginActionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DeviceForLoginActionLabel.ForeColor = System.Drawing.Color.White;
            this.m_DeviceForLoginActionLabel.Location = new System.Drawing.Point(25, 14);
            this.m_DeviceForLoginActionLabel.Name = "m_DeviceForLoginActionLabel";
            this.m_DeviceForLoginActionLabel.Size = new System.Drawing.Size(500, 23);
            this.m_DeviceForLoginActionLabel.TabIndex = 9;
            this.m_DeviceForLoginActionLabel.Text = "Please Select System Keypad for Login:";
            // 
            // m_PageEnableAnKeypadActionDevice
            // 
            this.m_PageEnableAnKeypadActionDevice.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_PageEnableAnKeypadActionDevice.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_PageEnableAnKeypadActionDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PageEnableAnKeypadActionDevice.CancelOverFinish = false;
            this.m_PageEnableAnKeypadActionDevice.Controls.Add(this.m_TimeOutNumForEnableKeypadActionUpDown);
            this.m_PageEnableAnKeypadActionDevice.Controls.Add(this.m_TimeOutForEnableKeypadActionLabel);
            this.m_PageEnableAnKeypadActionDevice.Controls.Add(this.m_DeviceForEnableKeypadActionCheckedListBox);
            this.m_PageEnableAnKeypadActionDevice.Controls.Add(this.m_DeviceForEnableKeypadActionLabel);
            this.m_PageEnableAnKeypadActionDevice.Description = "This is the description of the Wizard Page";
            this.m_PageEnableAnKeypadActionDevice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_PageEnableAnKeypadActionDevice.ForeColor = System.Drawing.Color.White;
            this.m_PageEnableAnKeypadActionDevice.FullPage = false;
            this.m_PageEnableAnKeypadActionDevice.HelpVisible = false;
            this.m_PageEnableAnKeypadActionDevice.LayoutName = "Card5";
            this.m_PageEnableAnKeypadActionDevice.Location = new System.Drawing.Point(0, 0);
            this.m_PageEnableAnKeypadActionDevice.Name = "m_PageEnableAnKeypadActionDevice";
            this.m_PageEnableAnKeypadActionDevice.NextEnabled = false;
            this.m_PageEnableAnKeypadActionDevice.NextPage = null;
            this.m_PageEnableAnKeypadActionDevice.PreviousPage = this.m_PageOperation;
            this.m_PageEnableAnKeypadActionDevice.Size = new System.Drawing.Size(552, 279);
            this.m_PageEnableAnKeypadActionDevice.TabIndex = 4;
            this.m_PageEnableAnKeypadActionDevice.Title = "Page Title";
            // 
            // m_TimeOutNumForEnableKeypadActionUpDown
            // 
            this.m_TimeOutNumForEnableKeypadActionUpDown.CustomFormat = "HH:mm:ss";
            this.m_TimeOutNumForEnableKeypadActionUpDown.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_TimeOutNumForEnableKeypadActionUpDown.Location = new System.Drawing.Point(428, 245);
            this.m_TimeOutNumForEnableKeypadActionUpDown.Name = "m_TimeOutNumForEnableKeypadActionUpDown";
            this.m_TimeOutNumForEnableKeypadActionUpDown.ShowUpDown = true;
            this.m_TimeOutNumForEnableKeypadActionUpDown.Size = new System.Drawing.Size(97, 21);
            this.m_TimeOutNumForEnableKeypadActionUpDown.TabIndex = 25;
            this.m_TimeOutNumForEnableKeypadActionUpDown.Value = new System.DateTime(2011, 3, 7, 0, 0, 0, 0);
            this.m_TimeOutNumForEnableKeypadActionUpDown.Visible = false;
            // 
            // m_TimeOutForEnableKeypadActionLabel
            // 
            this.m_TimeOutForEnableKeypadActionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_TimeOutForEnableKeypadActionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TimeOutForEnableKeypadActionLabel.ForeColor = System.Drawing.Color.White;
            this.m_TimeOutForEnableKeypadActionLabel.Location = new System.Drawing.Point(25, 245);
            this.m_TimeOutForEnableKeypadActionLabel.Name = "m_TimeOutForEnableKeypadActionLabel";
            this.m_TimeOutForEnableKeypadActionLabel.Size = new System.Drawing.Size(400, 23);
            this.m_TimeOutForEnableKeypadActionLabel.TabIndex = 13;
            this.m_TimeOutForEnableKeypadActionLabel.Text = "Timeout For Automic Disable:";
            this.m_TimeOutForEnableKeypadActionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_TimeOutForEnableKeypadActionLabel.Visible = false;
            // 
            // m_DeviceForEnableKeypadActionCheckedListBox
            // 
            this.m_DeviceForEnableKeypadActionCheckedListBox.CheckOnClick = true;
            this.m_DeviceForEnableKeypadActionCheckedListBox.FormattingEnabled = true;
            this.m_DeviceForEnableKeypadActionCheckedListBox.HorizontalScrollbar = true;
            this.m_DeviceForEnableKeypadActionCheckedListBox.Location = new System.Drawing.Point(25, 40);
            this.m_DeviceForEnableKeypadActionCheckedListBox.Name = "m_DeviceForEnableKeypadActionCheckedListBox";
            this.m_DeviceForEnableKeypadActionCheckedListBox.Size = new System.Drawing.Size(500, 196);
            this.m_DeviceForEnableKeypadActionCheckedListBox.TabIndex = 12;
            this.m_DeviceForEnableKeypadActionCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnKeypadCheckListForEnableKeypadActionSelectedIndexChanged);
            // 
            // m_DeviceForEnableKeypadActionLabel
            // 
            this.m_DeviceForEnableKeypadActionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_DeviceForEnableKeypadActionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DeviceForEnableKeypadActionLabel.ForeColor = System.Drawing.Color.White;
            this.m_DeviceForEnableKeypadActionLabel.Location = new System.Drawing.Point(25, 14);
            this.m_DeviceForEnableKeypadActionLabel.Name = "m_DeviceForEnableKeypadActionLabel";
            this.m_DeviceForEnableKeypadActionLabel.Size = new System.Drawing.Size(500, 23);
            this.m_DeviceForEnableKeypadActionLabel.TabIndex = 11;
            this.m_DeviceForEnableKeypadActionLabel.Text = "Please Select System Keypad for Enable or Disable:";
            // 
            // m_PageAreaForReset
            // 
            this.m_PageAreaForReset.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_PageAreaForReset.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PageAreaForReset.CancelOverFinish = false;
            this.m_PageAreaForReset.Controls.Add(this.m_CheckClearAllAreas);
            this.m_PageAreaForReset.Controls.Add(this.m_AreasForResetActionCheckedListBox);
            this.m_PageAreaForReset.Controls.Add(this.m_SelectAreaForResetActionLabel);
            this.m_PageAreaForReset.Description = "This is the description of the Wizard Page";
            this.m_PageAreaForReset.FullPage = false;
            this.m_PageAreaForReset.HelpVisible = false;
            this.m_PageAreaForReset.LayoutName = "Card7";
            this.m_PageAreaForReset.Location = new System.Drawing.Point(0, 0);
            this.m_PageAreaForReset.Name = "m_PageAreaForReset";
            this.m_PageAreaForReset.NextEnabled = false;
            this.m_PageAreaForReset.NextPage = null;
            this.m_PageAreaForReset.PreviousPage = this.m_PageOperation;
            this.m_PageAreaForReset.Size = new System.Drawing.Size(552, 279);
            this.m_PageAreaForReset.TabIndex = 6;
            this.m_PageAreaForReset.Title = "Page Title";
            // 
            // m_CheckClearAllAreas
            // 
            this.m_CheckClearAllAreas.AutoSize = true;
            this.m_CheckClearAllAreas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171)))));
            this.m_CheckClearAllAreas.Location = new System.Drawing.Point(28, 258);
            this.m_CheckClearAllAreas.Name = "m_CheckClearAllAreas";
            this.m_CheckClearAllAreas.Size = new System.Drawing.Size(148, 19);
            this.m_CheckClearAllAreas.TabIndex = 14;
            this.m_CheckClearAllAreas.Text = "Check/Clear all Areas";
            this.m_CheckClearAllAreas.UseVisualStyleBackColor = false;
            this.m_CheckClearAllAreas.CheckedChanged += new System.EventHandler(this.m_CheckClearAllAreas_CheckedChanged);
            // 
            // m_AreasForResetActionCheckedListBox
            // 
            this.m_AreasForResetActionCheckedListBox.CheckOnClick = true;
            this.m_AreasForResetActionCheckedListBox.FormattingEnabled = true;
            this.m_AreasForResetActionCheckedListBox.HorizontalScrollbar = true;
            this.m_AreasForResetActionCheckedListBox.Location = new System.Drawing.Point(25, 40);
            this.m_AreasForResetActionCheckedListBox.Name = "m_AreasForResetActionCheckedListBox";
            this.m_AreasForResetActionCheckedListBox.Size = new System.Drawing.Size(500, 212);
            this.m_AreasForResetActionCheckedListBox.TabIndex = 13;
            this.m_AreasForResetActionCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnAreaCheckListForResetActionSelectedIndexChanged);
            // 
            // m_SelectAreaForResetActionLabel
            // 
            this.m_SelectAreaForResetActionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_SelectAreaForResetActionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SelectAreaForResetActionLabel.ForeColor = System.Drawing.Color.White;
            this.m_SelectAreaForResetActionLabel.Location = new System.Drawing.Point(25, 14);
            this.m_SelectAreaForResetActionLabel.Name = "m_SelectAreaForResetActionLabel";
            this.m_SelectAreaForResetActionLabel.Size = new System.Drawing.Size(500, 23);
            this.m_SelectAreaForResetActionLabel.TabIndex = 12;
            this.m_SelectAreaForResetActionLabel.Text = "Please Select Area(s) for Reset:";
            // 
            // m_InternalProgramsPage
            // 
            this.m_InternalProgramsPage.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_InternalProgramsPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_InternalProgramsPage.CancelOverFinish = false;
            this.m_InternalProgramsPage.Controls.Add(this.label1);
            this.m_InternalProgramsPage.Controls.Add(this.m_InternalProgramsListBox);
            this.m_InternalProgramsPage.Description = "This is the description of the Wizard Page";
            this.m_InternalProgramsPage.FullPage = false;
            this.m_InternalProgramsPage.HelpVisible = false;
            this.m_InternalProgramsPage.LayoutName = "Card8";
            this.m_InternalProgramsPage.Location = new System.Drawing.Point(0, 0);
            this.m_InternalProgramsPage.Name = "m_InternalProgramsPage";
            this.m_InternalProgramsPage.NextEnabled = false;
            this.m_InternalProgramsPage.NextPage = null;
            this.m_InternalProgramsPage.PreviousPage = null;
            this.m_InternalProgramsPage.Size = new System.Drawing.Size(552, 279);
            this.m_InternalProgramsPage.TabIndex = 7;
            this.m_InternalProgramsPage.Title = "Page Title";
            this.m_InternalProgramsPage.PageLoad += new System.EventHandler(this.OnInternalProgramDetailsPageLoad);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(23, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 23);
            this.label1.TabIndex = 15;
            this.label1.Text = "Please Select Internal Programs:";
            // 
            // m_InternalProgramsListBox
            // 
            this.m_InternalProgramsListBox.CheckOnClick = true;
            this.m_InternalProgramsListBox.FormattingEnabled = true;
            this.m_InternalProgramsListBox.HorizontalScrollbar = true;
            this.m_InternalProgramsListBox.Location = new System.Drawing.Point(26, 36);
            this.m_InternalProgramsListBox.Name = "m_InternalProgramsListBox";
            this.m_InternalProgramsListBox.Size = new System.Drawing.Size(500, 212);
            this.m_InternalProgramsListBox.TabIndex = 14;
            this.m_InternalProgramsListBox.SelectedIndexChanged += new System.EventHandler(this.OnIPOnOffActionSelectedIndexChanged);
            // 
            // m_WizardControl
            // 
            this.m_WizardControl.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_WizardControl.BackButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.BackButton.Location = new System.Drawing.Point(317, 362);
            this.m_WizardControl.BackButton.Name = "backButton";
            this.m_WizardControl.BackButton.Text = "<< Back";
            this.m_WizardControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_WizardControl.Banner = null;
            this.m_WizardControl.BannerPanel = this.m_PageTitleGradientPanel;
            this.m_WizardControl.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_WizardControl.CancelButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.CancelButton.CausesValidation = false;
            this.m_WizardControl.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_WizardControl.CancelButton.Location = new System.Drawing.Point(237, 362);
            this.m_WizardControl.CancelButton.Name = "cancelButton";
            this.m_WizardControl.CancelButton.Text = "Cancel";
            this.m_WizardControl.Controls.Add(this.m_WizardContainer);
            this.m_WizardControl.Controls.Add(this.m_PageTitleGradientPanel);
            this.m_WizardControl.Description = null;
            this.m_WizardControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_WizardControl.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_WizardControl.FinishButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.FinishButton.Location = new System.Drawing.Point(472, 362);
            this.m_WizardControl.FinishButton.Name = "finishButton";
            this.m_WizardControl.FinishButton.Text = "Finish";
            this.m_WizardControl.FinishButton.Click += new System.EventHandler(this.m_WizardControl_FinishButton_Click);
            this.m_WizardControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_WizardControl.ForeColor = System.Drawing.Color.White;
            this.m_WizardControl.GridBagLayout.ContainerControl = this.m_WizardControl;
            this.m_WizardControl.HelpButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.HelpButton.Location = new System.Drawing.Point(472, 362);
            this.m_WizardControl.HelpButton.Name = "helpButton";
            this.m_WizardControl.HelpButton.Text = "Help";
            this.m_WizardControl.HelpButton.Visible = false;
            this.m_WizardControl.Location = new System.Drawing.Point(0, 0);
            this.m_WizardControl.Name = "m_WizardControl";
            this.m_WizardControl.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_WizardControl.NextButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.NextButton.Enabled = false;
            this.m_WizardControl.NextButton.Location = new System.Drawing.Point(392, 362);
            this.m_WizardControl.NextButton.Name = "nextButton";
            this.m_WizardControl.NextButton.Text = "Next >>";
            this.m_WizardControl.SelectedWizardPage = this.m_InternalProgramsPage;
            this.m_WizardControl.Size = new System.Drawing.Size(552, 390);
            this.m_WizardControl.TabIndex = 0;
            this.m_WizardControl.Title = this.m_ControlPageTitleLabel;
            this.m_WizardControl.WizardPageContainer = this.m_WizardContainer;
            this.m_WizardControl.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
        this.m_PageCommonInfo,
        this.m_PagePanelUser,
        this.m_PageOperation,
        this.m_PageLoginOnKeypadActionDevice,
        this.m_PageEnableAnKeypadActionDevice,
        this.m_PageArmAreaActionDevice,
        this.m_PageAreaForReset,
        this.m_InternalProgramsPage};
            this.m_WizardControl.BeforeNext += new System.ComponentModel.CancelEventHandler(this.m_WizardControl_BeforeNext);
            // 
            // KeySwitchWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.m_WizardControl.CancelButton;
            this.ClientSize = new System.Drawing.Size(552, 390);
            this.Controls.Add(this.m_WizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeySwitchWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Key Switch Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.m_ProcessIfMissedCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EnabledCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MayBeEditedAtKeypadCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).EndInit();
            this.m_PageTitleGradientPanel.ResumeLayout(false);
            this.m_PageTitleGradientPanel.PerformLayout();
            this.m_WizardContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageCommonInfo)).EndInit();
            this.m_PageCommonInfo.ResumeLayout(false);
            this.m_PageCommonInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PagePanelUser)).EndInit();
            this.m_PagePanelUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageOperation)).EndInit();
            this.m_PageOperation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageArmAreaActionDevice)).EndInit();
            this.m_PageArmAreaActionDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageLoginOnKeypadActionDevice)).EndInit();
            this.m_PageLoginOnKeypadActionDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageEnableAnKeypadActionDevice)).EndInit();
            this.m_PageEnableAnKeypadActionDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageAreaForReset)).EndInit();
            this.m_PageAreaForReset.ResumeLayout(false);
            this.m_PageAreaForReset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_InternalProgramsPage)).EndInit();
            this.m_InternalProgramsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).EndInit();
            this.m_WizardControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
