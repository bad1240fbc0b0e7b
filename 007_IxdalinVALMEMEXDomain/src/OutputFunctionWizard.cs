/*
 * Runs a multi-page dialog that collects the settings of one output function, either new or loaded
 * through OriginalFunction, and exposes the choices through read-only properties after Finish sets
 * DialogResult to OK. The constructor fills the type list and combo boxes.
 * OnWizardControlBeforeNext then picks each page's successor from the chosen function type and
 * scope, so the route through the area, device, internal program, user or keypad pages differs per
 * type. Each PageLoad handler rebuilds its controls from private fields, and ValidatePage or
 * BeforeNext writes the choice back. These fields are the state shared across pages and kept
 * across Back navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Wizard that creates or edits an output function.
	/// </summary>
	public class OutputFunctionWizard : IxdalinForm
	{
		private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Functions already configured. The function type page uses them to generate a default
		/// name, and the common information page rejects a name that any of them except the one
		/// being edited already has.
		/// </summary>
		private List<OutputFunction> m_ExistingOutputFunctions = new List<OutputFunction>();
		/// <summary>
		/// Areas chosen for an area-wide function. They come from the edited function or from the
		/// checked tree nodes, and are used to pre-check nodes each time the area page loads.
		/// </summary>
		private IList<Area> m_SelectedAreaList = new List<Area>();
		/// <summary>
		/// Program selections kept between visits. Index i-1 holds program number i, so the 14
		/// check boxes map to indices 0 through 13.
		/// </summary>
		private InternalProgramBitSet m_InternalPrograms = new InternalProgramBitSet();
		/// <summary>
		/// Defaults to Steady, is replaced for the FNB420 devices in the constructor and by an
		/// edited function's pattern, and is kept in step with the pattern combo box by its change
		/// handler.
		/// </summary>
		private OutputPatternTypes m_SelectedOutputPattern = OutputPatternTypes.Steady;
		private OutputSilentRuleTypes m_SelectedSilentRule = OutputSilentRuleTypes.Ignore;
		private OutputFunction m_OriginalFunction;
		private Device m_SelectedDevice;
		/// <summary>
		/// Holds the display text of the chosen scope rather than the enum value. SelectedScope
		/// converts it back, and the scope page compares its list items against it to restore the
		/// earlier choice.
		/// </summary>
		private string m_SelectedScopeString = string.Empty;
		/// <summary>
		/// Null until the function type page is validated or an existing function is loaded. Most
		/// page handlers read it without a null check, so they rely on the type page having been
		/// passed first.
		/// </summary>
		private OutputFunctionType m_SelectedFunctionType;
		private IList<SystemKeypadDevice> m_SelectedKeypadList = new List<SystemKeypadDevice>();
		/// <summary>
		/// User chosen on the user page for user-specific functions, kept so the list box can
		/// reselect it when the page is revisited.
		/// </summary>
		private PanelUser m_UserActiveOutputFunstionUser;
		/// <summary>
		/// Driven by the inverted-logic check box and the logic level combo box; until either sets
		/// it, it holds the enum's default value.
		/// </summary>
		private LogicLevelDefinitionTypes m_LogicLevelDefinitionType;
		/// <summary>
		/// Output being configured; may be null. Its type and the device it is connected to decide
		/// the offered function types, preset patterns and page routing.
		/// </summary>
		private OutputDevice m_outputDevice;

		private WizardControl m_WizardControl;
		private GradientPanel m_PageTitleGradientPanel;
		private WizardContainer m_WizardContainer;
		private System.Windows.Forms.Label m_ControlPageTitleLabel;
		private WizardControlPage m_ControlPageFunctionType;
		private WizardControlPage m_ControlPageAreaSelection;
		private WizardControlPage m_ControlPageDeviceSelection;
		private WizardControlPage m_ControlPageComplete;
		private System.Windows.Forms.Label m_CongratulationsLabel;
		private System.Windows.Forms.Label m_FinishInstructionsLabel;
		private System.Windows.Forms.ListBox m_OutputFunctionsListBox;
		private System.Windows.Forms.Label m_SelectAreasLabel;
		private System.Windows.Forms.Label m_SelectSourceLabel;
		private System.Windows.Forms.Label m_OutputFunctionsLabel;
		private WizardControlPage m_ControlPageCommonInfo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_OutputPatternComboBox;
		private System.Windows.Forms.ComboBox m_LogiclevelDefinitionBox;
		private System.Windows.Forms.Label lblLogicLevelDefinition;
		private System.Windows.Forms.ComboBox m_SilentRuleComboBox;
		private System.Windows.Forms.TextBox m_FunctionNameTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private WizardControlPage m_ControlPageScope;
		private System.Windows.Forms.ListBox m_DeviceListBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox m_ScopeListBox;
		private System.Windows.Forms.GroupBox filterGroupBox;
		private System.Windows.Forms.ListBox m_AreaFilterListBox;
		private System.Windows.Forms.CheckBox m_AreaFilterCheckBox;
		private System.Windows.Forms.CheckBox m_FilterByNameCheckBox;
		private System.Windows.Forms.TextBox m_NameFilterTextBox;
		private CheckBoxAdv m_SingleRingEnabledCheckBox;
		private WizardControlPage m_ControlPageInternalProgramSelection;
		private System.Windows.Forms.CheckedListBox m_InternalProgramsCheckedListBox;
		private System.Windows.Forms.Label m_SelectInternalProgramsLabel;
		private System.Windows.Forms.TreeView m_AreasCheckedTreeView;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DateTimePicker m_OffTimerUpDown;
		private WizardControlPage m_ControlPageUserSelection;
		private WizardControlPage m_ControlPageKeypadSelection;
		private System.Windows.Forms.Label m_SelectUserLabel;
		private System.Windows.Forms.ListBox m_UserListBox;
		private System.Windows.Forms.CheckedListBox m_KeypadsCheckedListBox;
		private System.Windows.Forms.Label m_SelectKeypadLabel;
		private System.Windows.Forms.Label lblVolume;
		private System.Windows.Forms.CheckBox m_chkInvertedLogic;
		private System.Windows.Forms.NumericUpDown m_VolumeUpDown;
				
		#region Construction/Destruction
		/// <summary>
		/// Constructor.
		/// </summary>
		public OutputFunctionWizard(OutputDevice outputDevice, List<string> supportedOutputPatterns, List<OutputFunction> existingOutputFunctions )
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Replaces the designer texts with localized strings, so it has to run after
			// InitializeComponent, which creates the controls it writes to.
			this.Localize();

			// The designer leaves the common information page selected, so the wizard is moved
			// back to the first page.
			m_WizardControl.SelectedPage = m_ControlPageFunctionType;			
			// The picker's time of day serves as a duration, and the earliest allowed date has a
			// midnight time, so the period starts at zero.
			m_OffTimerUpDown.Value = m_OffTimerUpDown.MinDate;
			this.m_outputDevice = outputDevice;

			List<OutputFunctionType> functionTypeList;
			// Outputs on a port that MapSecurityPanel reports as keypad-output enabled get the
			// keypad type list; all other outputs, including a null device, get the general list.
			if (outputDevice != null && outputDevice.ConnectedTo != null && MapSecurityPanel.IsKeypadOutputEnabledPortStaticIdentifiers(outputDevice.ConnectedTo.StaticIdentifier))
			{
				
				functionTypeList = OutputFunctionType.OutputFunctionTypeListForKeypad;
				// The three system alarm types are removed from whichever list is used, so they
				// cannot be chosen in this wizard.
				functionTypeList.RemoveAll(
					(OutputFunctionType outputFunctionType) =>
					OutputFunctionType.SystemAlarmFunctionType == outputFunctionType ||
					OutputFunctionType.InternalSystemAlarmFunctionType == outputFunctionType ||
                    OutputFunctionType.ReportableExternalSystemAlarmFunctionType == outputFunctionType);
				
				// The list box shows each type's DisplayName, as set by DisplayMember in the
				// designer code, while SelectedItem stays the OutputFunctionType object.
				this.m_OutputFunctionsListBox.DataSource = functionTypeList;

			}
			else
			{
				functionTypeList = OutputFunctionType.OutputFunctionTypeList;
				functionTypeList.RemoveAll(
					(OutputFunctionType outputFunctionType) =>
					OutputFunctionType.SystemAlarmFunctionType == outputFunctionType ||
                    OutputFunctionType.InternalSystemAlarmFunctionType == outputFunctionType ||
                    OutputFunctionType.ReportableExternalSystemAlarmFunctionType == outputFunctionType);

				this.m_OutputFunctionsListBox.DataSource = functionTypeList;
			}
			// Every silent rule value is offered as its display string in enum order; the change
			// handler converts the chosen string back with ConvertFromString.
			foreach ( OutputSilentRuleTypes silentRule in Enum.GetValues( typeof( OutputSilentRuleTypes )))
			{
				m_SilentRuleComboBox.Items.Add( OutputSilentRuleOptions.ConvertToString( silentRule ));
			}

			// Only the patterns passed in by the caller are offered, so the set depends on what
			// the caller reports the output supports.
			foreach ( string outputPattern in supportedOutputPatterns )
			{
				m_OutputPatternComboBox.Items.Add( outputPattern );
			}			

			// The caller's list is stored by reference, so the name checks see any later changes
			// the caller makes to it.
			m_ExistingOutputFunctions = existingOutputFunctions;

            if (outputDevice != null && outputDevice.ConnectedTo != null)
            {
                // A speaker output whose connection belongs to a system keypad gets the intrusion
                // trouble pattern preselected. If that string is among the offered items, the
                // selection raises the combo's change handler, which updates
                // m_SelectedOutputPattern too.
                if ((outputDevice.ConnectedTo.ParentDevice != null) && (outputDevice as SpeakerOutputDevice != null))
                {
                    if (outputDevice.ConnectedTo.ParentDevice as SystemKeypadDevice != null)
                    {
                        m_OutputPatternComboBox.SelectedItem = OutputPatternOptions.ConvertToString(OutputPatternTypes.IntrusionTrouble);
                    }
                }
            }

			// All logic level values are listed even though Localize hides this combo.
			// OnCommonInfoPageLoad selects the entry matching m_LogicLevelDefinitionType so that
			// the validation requiring a selection can pass.
			foreach (LogicLevelDefinitionTypes logicLevelDefinitionType in Enum.GetValues(typeof(LogicLevelDefinitionTypes)))
            {
				m_LogiclevelDefinitionBox.Items.Add(LogicLevelDefinitionOptions.ConvertToString(logicLevelDefinitionType));
            }

			if (outputDevice != null)
			{
				// These four device types default to the DIN33404 pattern, and
				// OnCommonInfoPageLoad shows the volume control for the same four types.
				if (outputDevice is FNB420ABDevice ||
                    outputDevice is FNB420BSDevice ||
                    outputDevice is FNB420UBSDevice ||
                    outputDevice is FNB420UABDevice)
                {
					m_SelectedOutputPattern = OutputPatternTypes.DIN33404;
                }
            }
		}

		/// <summary>
		/// Pulls each visible text from GlobalizedResourceManager by key; page descriptions and
		/// titles reuse the same title key.
		/// </summary>
		private void Localize()
		{
			this.Text = GlobalizedResourceManager.GetString("OutputFunctionWizardTitle");
			this.m_WizardControl.BackButton.Text = GlobalizedResourceManager.GetString("BackButtonText");
			this.m_WizardControl.CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
			this.m_WizardControl.FinishButton.Text = GlobalizedResourceManager.GetString("FinishButtonText");
			this.m_WizardControl.HelpButton.Text = GlobalizedResourceManager.GetString("HelpButtonText");
			this.m_WizardControl.NextButton.Text = GlobalizedResourceManager.GetString("NextButtonText");
			this.m_ControlPageFunctionType.Description = GlobalizedResourceManager.GetString("ControlPageFunctionTypeTitle");
			this.m_ControlPageFunctionType.Title = GlobalizedResourceManager.GetString("ControlPageFunctionTypeTitle");
			this.m_OutputFunctionsLabel.Text = GlobalizedResourceManager.GetString("OutputFunctionsLabelText");
			this.m_ControlPageAreaSelection.Description = GlobalizedResourceManager.GetString("ControlPageAreaSelectionTitle");
			this.m_ControlPageAreaSelection.Title = GlobalizedResourceManager.GetString("ControlPageAreaSelectionTitle");
			this.m_SelectAreasLabel.Text = GlobalizedResourceManager.GetString("SelectAreasLabelText");
			this.m_ControlPageDeviceSelection.Description = GlobalizedResourceManager.GetString("ControlPageDeviceSelectionTitle");
			this.m_ControlPageDeviceSelection.Title = GlobalizedResourceManager.GetString("ControlPageDeviceSelectionTitle");
			this.m_SelectSourceLabel.Text = GlobalizedResourceManager.GetString("SelectSourceLabelText");
			this.filterGroupBox.Text = GlobalizedResourceManager.GetString("FilterGroupBoxText");
			this.m_FilterByNameCheckBox.Text = GlobalizedResourceManager.GetString("FilterByDeviceCheckBoxText");
			this.m_AreaFilterCheckBox.Text = GlobalizedResourceManager.GetString("FilterByAreaCheckBoxText");
			this.m_ControlPageScope.Title = GlobalizedResourceManager.GetString("ControlPageScopeTitle");
			this.label5.Text = GlobalizedResourceManager.GetString("ScopeLabelText");
			this.m_ControlPageCommonInfo.Title = GlobalizedResourceManager.GetString("ControlPageCommonInfoTitle");
			this.label4.Text = GlobalizedResourceManager.GetString("OutputPatternLabelText");
			this.label3.Text = GlobalizedResourceManager.GetString("MaxTimeBeforeDeactivationLabelText");
			this.label2.Text = GlobalizedResourceManager.GetString("SilentRuleLabelText");
			this.label1.Text = GlobalizedResourceManager.GetString("FunctionNameLabelText");
			this.m_SingleRingEnabledCheckBox.Text = GlobalizedResourceManager.GetString("SingleRingEnabledCheckBoxText");
			this.m_ControlPageComplete.Description = GlobalizedResourceManager.GetString("ControlPageCompleteTitle");
			this.m_ControlPageComplete.Title = GlobalizedResourceManager.GetString("ControlPageCompleteTitle");
			this.m_FinishInstructionsLabel.Text = GlobalizedResourceManager.GetString("FinishInstructionsLabelText");
			this.m_CongratulationsLabel.Text = GlobalizedResourceManager.GetString("CongratulationsLabelText");
			this.m_SelectUserLabel.Text = GlobalizedResourceManager.GetString("UserActiveUserLabelText");
			this.m_SelectKeypadLabel.Text = GlobalizedResourceManager.GetString("UserActiveKeypadLabelText");
			this.m_ControlPageUserSelection.Title = GlobalizedResourceManager.GetString("ControlPageUserSelectionTitle");
			this.m_ControlPageKeypadSelection.Title = GlobalizedResourceManager.GetString("ControlPageKeypadSelectionTitle");
			this.lblLogicLevelDefinition.Text = GlobalizedResourceManager.GetString("LogicLevelText");
			this.lblVolume.Text = GlobalizedResourceManager.GetString("SounderVolumeText");
			this.m_chkInvertedLogic.Text = GlobalizedResourceManager.GetString("InvertedLogicString");
			// The logic level row is hidden here; the inverted-logic check box on the function
			// type page is the visible way to choose the level.
			this.lblLogicLevelDefinition.Visible = false;
			this.m_LogiclevelDefinitionBox.Visible = false;
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Sets the original output function and loads its settings into the wizard.
		/// </summary>
		public OutputFunction OriginalFunction
		{
			// Loading copies each setting into the private fields and controls that the page load
			// handlers read, so it has to happen before the pages are shown; a null value only
			// resets the selected page.
			set
			{
				m_OriginalFunction = value;
				if (value != null)
				{
					// Only the source that matches the function's Scope is loaded, by casting to
					// the subclass for that scope; the other sources keep their defaults.
					if (m_OriginalFunction.Scope == OutputFunctionScopeTypes.AreaWide)
					{
						m_SelectedAreaList = (m_OriginalFunction as AreaWideOutputFunction).SourceAreaListPP;
					}
					else if (m_OriginalFunction.Scope == OutputFunctionScopeTypes.DeviceSpecific)
					{
						m_SelectedDevice = (m_OriginalFunction as DeviceSpecificOutputFunction).SourceDevice;
					}
					else if (m_OriginalFunction.Scope == OutputFunctionScopeTypes.InternalProgramSpecific)
					{
						m_InternalPrograms = (m_OriginalFunction as IPSpecificOutputFunction).InternalPrograms;
					}
					else if (m_OriginalFunction.Scope == OutputFunctionScopeTypes.UserSpecific)
					{
						m_UserActiveOutputFunstionUser = (m_OriginalFunction as UserSpecificOutputFunction).UserActiveOutputFunctionUser ;
						m_SelectedKeypadList = (m_OriginalFunction as UserSpecificOutputFunction).SystemKeypadDeviceListPP;
					}

					m_FunctionNameTextBox.Text = m_OriginalFunction.Name;
					// The picker accepts only values between its MinDate and MaxDate; the time of
					// day of this stored value is the deactivation period.
					m_OffTimerUpDown.Value = m_OriginalFunction.MaximumTimeBeforeDeactivationDisplay;
					m_SelectedSilentRule = m_OriginalFunction.SilentRule;
					m_SelectedOutputPattern = m_OriginalFunction.OutputPattern;
					m_SelectedFunctionType = m_OriginalFunction.FunctionType;
					// Stored as the display string so the scope page can compare it against its
					// list items.
					m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(m_OriginalFunction.Scope);
					m_SingleRingEnabledCheckBox.Checked = m_OriginalFunction.SingleRingEnabled;
					m_LogicLevelDefinitionType = m_OriginalFunction.LogicLevelDefinition;
					// NumericUpDown throws ArgumentOutOfRangeException for values outside the
					// designer range of 1 to 5.
					m_VolumeUpDown.Value = m_OriginalFunction.SounderVolume;
					
					// Mirrors the level onto the inverted-logic box: ActiveLow checks it,
					// ActiveHigh clears it, and any other value leaves it alone. A change of
					// Checked raises its handler, which writes the same level back.
					if (m_LogicLevelDefinitionType == LogicLevelDefinitionTypes.ActiveHigh)
				    {
						m_chkInvertedLogic.Checked = false;
                    }
					else if (m_LogicLevelDefinitionType == LogicLevelDefinitionTypes.ActiveLow)
				    {
						m_chkInvertedLogic.Checked = true;
                    }
				}

				// Returns to the first page so editing starts at the type selection with the
				// loaded values.
				m_WizardControl.SelectedPage = m_ControlPageFunctionType;
			}
		}

		/// <summary>
		/// Gets a value indicating the selected output function type.
		/// </summary>
		public OutputFunctionType FunctionType
		{
			get
			{
				return m_SelectedFunctionType;
			}
		}

		/// <summary>
		/// Gets a value indicating the output function name.
		/// </summary>
		public string SelectedName
		{
			get
			{
				// Read live from the text box, so it reflects any edit made after the last
				// validation.
				return m_FunctionNameTextBox.Text;
			}
		}

		/// <summary>
		/// Gets a value indicating the length of time before an output function becomes automatically deactivated.
		/// </summary>
		public DateTime SelectedOffTimerPeriod
		{
			get
			{
				// Only the time of day carries meaning; the date part is whatever the picker
				// holds.
				return m_OffTimerUpDown.Value;
			}
		}

		/// <summary>
		/// Gets a value indicating the selected output function output pattern.
		/// </summary>
		public OutputPatternTypes SelectedOutputPattern
		{
			get
			{
				return m_SelectedOutputPattern;
			}
		}

		public OutputSilentRuleTypes SelectedSilentRule
		{
			get
			{
				return m_SelectedSilentRule;
			}
		}

		public bool SingleRingEnabled
		{
			get
			{
				return m_SingleRingEnabledCheckBox.Checked;
			}
		}

		public LogicLevelDefinitionTypes LogicLevelDefinitionType
		{
			get
			{
				return m_LogicLevelDefinitionType;
			}
		}

		public int SounderVolume
		{
			get
			{
				// The decimal is truncated to int; the control's range limits it to 1 through 5.
				return (int)m_VolumeUpDown.Value;
			}
		}

		public List<Area> SelectedAreas
		{
			get
			{
				// Computed fresh from the tree's check boxes on every read, nested nodes included.
				return GetSelectedAreas(m_AreasCheckedTreeView.Nodes);
			}
		}

		/// <summary>
		/// Counts checked nodes at every depth by recursing into each node's children; a checked
		/// parent with two checked children counts as 3. TreeView does not pass checks on to
		/// children, so each node counts on its own.
		/// </summary>
		private int GetCheckedNodesCount(TreeNodeCollection nodes)
		{
			int checkedNodesCount = 0;
			for (int i = 0; i < nodes.Count; i++)
			{
				TreeNode currentNode = nodes[i];
				if (currentNode.Checked)
				{
					checkedNodesCount++;
				}
				if (currentNode.Nodes.Count > 0)
				{
					checkedNodesCount += GetCheckedNodesCount(currentNode.Nodes);
				}
			}
			return checkedNodesCount;
		}

		/// <summary>
		/// Maps checked nodes back to Area objects by comparing each node's Name with the Name of
		/// the panel's areas, first match wins. Nodes are named from area.ToString(), so an area is
		/// found only when that text equals its Name. Children are searched recursively and
		/// appended after their parent.
		/// </summary>
		private List<Area> GetSelectedAreas(TreeNodeCollection nod)
		{
			List<Area> lstSelArea = new List<Area>();
			List<Area> lstArea = new List<Area>();
			// The full area list is fetched again at every level of the recursion.
			lstArea = ValmemexSession.CurrentPanel.GetAllAreaList();
			for (int i = 0; i < nod.Count; i++)
			{
				TreeNode current = nod[i];
				if (current.Checked)
				{
					string text = current.Name;
					foreach (Area t in lstArea)
					{
						if (t.Name.Equals(text))
						{
							lstSelArea.Add(t);
							break;
						}
					}
				}
				TreeNode currentNode = current;
				if (currentNode.Nodes.Count > 0)
				{
					lstSelArea.AddRange(GetSelectedAreas(currentNode.Nodes));
				}
			}
			return lstSelArea;
		}


		/// <summary>
		/// Hidden from the designer's property grid.
		/// </summary>
		[Browsable(false)]
		public OutputFunctionScopeTypes SelectedScope
		{
			get
			{
				// Converts the display string held in m_SelectedScopeString back to the enum, so
				// callers and the routing code see the scope last chosen.
				return OutputFunctionScopeOptions.ConvertFromString(m_SelectedScopeString);
			}
		}

		public Device SourceDevice
		{
			get
			{
				return m_SelectedDevice;
			}
		}

		public InternalProgramBitSet SelectedInternalProgramBitSet
		{
			get
			{
				// Built from the checked list box rather than m_InternalPrograms, so it reflects
				// the boxes on screen. Item values are program numbers 1 to 14 stored at index
				// number - 1; checking 3 and 14 sets indices 2 and 13.
				InternalProgramBitSet selectedProgramBitSet = new InternalProgramBitSet();
				foreach (int internalProgramNum in m_InternalProgramsCheckedListBox.CheckedItems)
				{
					selectedProgramBitSet.InternalProgram[internalProgramNum - 1] = true;
				}

				return selectedProgramBitSet;
			}
		}

		public PanelUser UserActiveOutputFunstionUser
		{
			get
			{
				return m_UserActiveOutputFunstionUser;
			}
		}

		public List<SystemKeypadDevice> SelectedKeypads
		{
			get
			{
				List<SystemKeypadDevice> selectedKeypads = new List<SystemKeypadDevice>();
				// Checked items are keypad display strings, so each is matched against every
				// connected keypad's Name; keypads sharing that name are all added.
				foreach (object item in m_KeypadsCheckedListBox.CheckedItems)
				{
					foreach(SystemKeypadDevice keypad in ValmemexSession.CurrentPanel.GetConnectedControlCenterList())
					{
						if (keypad.Name == item.ToString())
						{
							selectedKeypads.Add(keypad);
						}
					}
				}
				return selectedKeypads;
			}
		}

		#endregion /* Properties */

		#region Generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputFunctionWizard));
			this.m_WizardControl = new Syncfusion.Windows.Forms.Tools.WizardControl();
			this.m_PageTitleGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.m_ControlPageTitleLabel = new System.Windows.Forms.Label();
			this.m_WizardContainer = new Syncfusion.Windows.Forms.Tools.WizardContainer();
			this.m_ControlPageFunctionType = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.m_chkInvertedLogic = new System.Windows.Forms.CheckBox();
			this.m_OutputFunctionsLabel = new System.Windows.Forms.Label();
			this.m_OutputFunctionsListBox = new System.Windows.Forms.ListBox();
			this.m_ControlPageUserSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.m_SelectUserLabel = new System.Windows.Forms.Label();
			this.m_UserListBox = new System.Windows.Forms.ListBox();
			this.m_ControlPageKeypadSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.m_KeypadsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.m_SelectKeypadLabel = new System.Windows.Forms.Label();
			this.m_ControlPageCommonInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.m_VolumeUpDown = new System.Windows.Forms.NumericUpDown();
			this.lblVolume = new System.Windows.Forms.Label();
			this.m_OffTimerUpDown = new System.Windows.Forms.DateTimePicker();
			this.m_SingleRingEnabledCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.lblLogicLevelDefinition = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_OutputPatternComboBox = new System.Windows.Forms.ComboBox();
			this.m_LogiclevelDefinitionBox = new System.Windows.Forms.ComboBox();
			this.m_SilentRuleComboBox = new System.Windows.Forms.ComboBox();
			this.m_FunctionNameTextBox = new System.Windows.Forms.TextBox();
			this.m_ControlPageComplete = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.m_FinishInstructionsLabel = new System.Windows.Forms.Label();
			this.m_CongratulationsLabel = new System.Windows.Forms.Label();
			this.m_ControlPageScope = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.label5 = new System.Windows.Forms.Label();
			this.m_ScopeListBox = new System.Windows.Forms.ListBox();
			this.m_ControlPageAreaSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.m_AreasCheckedTreeView = new System.Windows.Forms.TreeView();
			this.m_SelectAreasLabel = new System.Windows.Forms.Label();
			this.m_ControlPageDeviceSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.m_SelectSourceLabel = new System.Windows.Forms.Label();
			this.m_DeviceListBox = new System.Windows.Forms.ListBox();
			this.filterGroupBox = new System.Windows.Forms.GroupBox();
			this.m_NameFilterTextBox = new System.Windows.Forms.TextBox();
			this.m_FilterByNameCheckBox = new System.Windows.Forms.CheckBox();
			this.m_AreaFilterCheckBox = new System.Windows.Forms.CheckBox();
			this.m_AreaFilterListBox = new System.Windows.Forms.ListBox();
			this.m_ControlPageInternalProgramSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.m_InternalProgramsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.m_SelectInternalProgramsLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).BeginInit();
			this.m_WizardControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).BeginInit();
			this.m_PageTitleGradientPanel.SuspendLayout();
			this.m_WizardContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageFunctionType)).BeginInit();
			this.m_ControlPageFunctionType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageUserSelection)).BeginInit();
			this.m_ControlPageUserSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageKeypadSelection)).BeginInit();
			this.m_ControlPageKeypadSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageCommonInfo)).BeginInit();
			this.m_ControlPageCommonInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_VolumeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_SingleRingEnabledCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageComplete)).BeginInit();
			this.m_ControlPageComplete.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageScope)).BeginInit();
			this.m_ControlPageScope.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreaSelection)).BeginInit();
			this.m_ControlPageAreaSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageDeviceSelection)).BeginInit();
			this.m_ControlPageDeviceSelection.SuspendLayout();
			this.filterGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageInternalProgramSelection)).BeginInit();
			this.m_ControlPageInternalProgramSelection.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_WizardControl
			// 
			this.m_WizardControl.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_WizardControl.BackButton.BeforeTouchSize = new System.Drawing.Size(75, 23);
			this.m_WizardControl.BackButton.IsBackStageButton = false;
			this.m_WizardControl.BackButton.Location = new System.Drawing.Point(317, 362);
			this.m_WizardControl.BackButton.Name = "backButton";
			this.m_WizardControl.BackButton.Text = "<< Back";
			this.m_WizardControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_WizardControl.Banner = null;
			this.m_WizardControl.BannerPanel = this.m_PageTitleGradientPanel;
			this.m_WizardControl.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_WizardControl.CancelButton.BeforeTouchSize = new System.Drawing.Size(75, 23);
			this.m_WizardControl.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_WizardControl.CancelButton.IsBackStageButton = false;
			this.m_WizardControl.CancelButton.Location = new System.Drawing.Point(237, 362);
			this.m_WizardControl.CancelButton.Name = "cancelButton";
			this.m_WizardControl.CancelButton.Text = "Cancel";
			this.m_WizardControl.Controls.Add(this.m_WizardContainer);
			this.m_WizardControl.Controls.Add(this.m_PageTitleGradientPanel);
			this.m_WizardControl.Description = null;
			this.m_WizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_WizardControl.FinishButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_WizardControl.FinishButton.BeforeTouchSize = new System.Drawing.Size(75, 23);
			this.m_WizardControl.FinishButton.Enabled = false;
			this.m_WizardControl.FinishButton.IsBackStageButton = false;
			this.m_WizardControl.FinishButton.Location = new System.Drawing.Point(472, 362);
			this.m_WizardControl.FinishButton.Name = "finishButton";
			this.m_WizardControl.FinishButton.Text = "Finish";
			this.m_WizardControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_WizardControl.ForeColor = System.Drawing.Color.White;
			this.m_WizardControl.GridBagLayout.ContainerControl = this.m_WizardControl;
			this.m_WizardControl.HelpButton.BeforeTouchSize = new System.Drawing.Size(75, 23);
			this.m_WizardControl.HelpButton.Enabled = false;
			this.m_WizardControl.HelpButton.IsBackStageButton = false;
			this.m_WizardControl.HelpButton.Location = new System.Drawing.Point(472, 362);
			this.m_WizardControl.HelpButton.Name = "helpButton";
			this.m_WizardControl.HelpButton.Text = "Help";
			this.m_WizardControl.HelpButton.Visible = false;
			this.m_WizardControl.Location = new System.Drawing.Point(0, 0);
			this.m_WizardControl.Name = "m_WizardControl";
			this.m_WizardControl.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_WizardControl.NextButton.BeforeTouchSize = new System.Drawing.Size(75, 23);
			this.m_WizardControl.NextButton.IsBackStageButton = false;
			this.m_WizardControl.NextButton.Location = new System.Drawing.Point(392, 362);
			this.m_WizardControl.NextButton.Name = "nextButton";
			this.m_WizardControl.NextButton.Text = "Next >>";
			this.m_WizardControl.SelectedWizardPage = this.m_ControlPageCommonInfo;
			this.m_WizardControl.Size = new System.Drawing.Size(552, 390);
			this.m_WizardControl.TabIndex = 0;
			this.m_WizardControl.Title = this.m_ControlPageTitleLabel;
			this.m_WizardControl.WizardPageContainer = this.m_WizardContainer;
			this.m_WizardControl.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
				this.m_ControlPageFunctionType,
				this.m_ControlPageScope,
				this.m_ControlPageAreaSelection,
				this.m_ControlPageDeviceSelection,
				this.m_ControlPageInternalProgramSelection,
				this.m_ControlPageUserSelection,
				this.m_ControlPageKeypadSelection,
				this.m_ControlPageCommonInfo,
				this.m_ControlPageComplete};
			this.m_WizardControl.BeforeNext += new System.ComponentModel.CancelEventHandler(this.OnWizardControlBeforeNext);
			this.m_WizardControl.BeforePageSelect += new Syncfusion.Windows.Forms.Tools.Wizard.WizardPageSelectEventHandler(this.OnWizardControlBeforePageSelect);
			// 
			// m_PageTitleGradientPanel
			// 
			this.m_PageTitleGradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(253, 254, 253), System.Drawing.Color.FromArgb(231, 240, 220));
			this.m_PageTitleGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.m_PageTitleGradientPanel.BorderSides = System.Windows.Forms.Border3DSide.Bottom;
			this.m_PageTitleGradientPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_PageTitleGradientPanel.Controls.Add(this.m_ControlPageTitleLabel);
			this.m_PageTitleGradientPanel.Location = new System.Drawing.Point(0, 0);
			this.m_PageTitleGradientPanel.Name = "m_PageTitleGradientPanel";
			this.m_PageTitleGradientPanel.Size = new System.Drawing.Size(552, 70);
			this.m_PageTitleGradientPanel.TabIndex = 11;
			// 
			// m_ControlPageTitleLabel
			// 
			this.m_ControlPageTitleLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_ControlPageTitleLabel.AutoSize = true;
			this.m_ControlPageTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_ControlPageTitleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_ControlPageTitleLabel.ForeColor = System.Drawing.Color.FromArgb(51, 66, 125);
			this.m_ControlPageTitleLabel.Location = new System.Drawing.Point(10, 10);
			this.m_ControlPageTitleLabel.Name = "m_ControlPageTitleLabel";
			this.m_ControlPageTitleLabel.Size = new System.Drawing.Size(214, 13);
			this.m_ControlPageTitleLabel.TabIndex = 1;
			this.m_ControlPageTitleLabel.Text = "Name and Common Information";
			// 
			// m_WizardContainer
			// 
			this.m_WizardContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.m_WizardContainer.Controls.Add(this.m_ControlPageFunctionType);
			this.m_WizardContainer.Controls.Add(this.m_ControlPageScope);
			this.m_WizardContainer.Controls.Add(this.m_ControlPageAreaSelection);
			this.m_WizardContainer.Controls.Add(this.m_ControlPageDeviceSelection);
			this.m_WizardContainer.Controls.Add(this.m_ControlPageInternalProgramSelection);
			this.m_WizardContainer.Controls.Add(this.m_ControlPageUserSelection);
			this.m_WizardContainer.Controls.Add(this.m_ControlPageKeypadSelection);
			this.m_WizardContainer.Controls.Add(this.m_ControlPageCommonInfo);
			this.m_WizardContainer.Controls.Add(this.m_ControlPageComplete);
			this.m_WizardContainer.Location = new System.Drawing.Point(0, 70);
			this.m_WizardContainer.Name = "m_WizardContainer";
			this.m_WizardContainer.Size = new System.Drawing.Size(552, 279);
			this.m_WizardContainer.TabIndex = 1;
			// 
			// m_ControlPageFunctionType
			// 
			this.m_ControlPageFunctionType.BackColor = System.Drawing.Color.Transparent;
			this.m_ControlPageFunctionType.BackEnabled = false;
			this.m_ControlPageFunctionType.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageFunctionType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageFunctionType.CancelOverFinish = false;
			this.m_ControlPageFunctionType.Controls.Add(this.m_chkInvertedLogic);
			this.m_ControlPageFunctionType.Controls.Add(this.m_OutputFunctionsLabel);
			this.m_ControlPageFunctionType.Controls.Add(this.m_OutputFunctionsListBox);
			this.m_ControlPageFunctionType.Description = "Behavior Item";
			this.m_ControlPageFunctionType.FinishEnabled = false;
			this.m_ControlPageFunctionType.FullPage = false;
			this.m_ControlPageFunctionType.HelpEnabled = false;
			this.m_ControlPageFunctionType.HelpVisible = false;
			this.m_ControlPageFunctionType.LayoutName = "Card1";
			this.m_ControlPageFunctionType.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageFunctionType.Name = "m_ControlPageFunctionType";
			this.m_ControlPageFunctionType.NextPage = this.m_ControlPageInternalProgramSelection;
			this.m_ControlPageFunctionType.PreviousPage = null;
			this.m_ControlPageFunctionType.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageFunctionType.TabIndex = 1;
			this.m_ControlPageFunctionType.Title = "Behavior Item";
			this.m_ControlPageFunctionType.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnFunctionTypeValidatePage);
			this.m_ControlPageFunctionType.PageLoad += new System.EventHandler(this.OnFunctionTypePageLoad);
			// 
			// m_chkInvertedLogic
			// 
			this.m_chkInvertedLogic.AutoSize = true;
			this.m_chkInvertedLogic.Location = new System.Drawing.Point(94, 248);
			this.m_chkInvertedLogic.Name = "m_chkInvertedLogic";
			this.m_chkInvertedLogic.Size = new System.Drawing.Size(106, 19);
			this.m_chkInvertedLogic.TabIndex = 14;
			this.m_chkInvertedLogic.Text = "Inverted Logic";
			this.m_chkInvertedLogic.UseVisualStyleBackColor = true;
			this.m_chkInvertedLogic.CheckedChanged += new System.EventHandler(this.m_chkInvertedLogic_CheckedChanged);
			// 
			// m_OutputFunctionsLabel
			// 
			this.m_OutputFunctionsLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_OutputFunctionsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_OutputFunctionsLabel.ForeColor = System.Drawing.Color.White;
			this.m_OutputFunctionsLabel.Location = new System.Drawing.Point(91, 16);
			this.m_OutputFunctionsLabel.Name = "m_OutputFunctionsLabel";
			this.m_OutputFunctionsLabel.Size = new System.Drawing.Size(184, 23);
			this.m_OutputFunctionsLabel.TabIndex = 13;
			this.m_OutputFunctionsLabel.Text = "Behavior Item Type";
			// 
			// m_OutputFunctionsListBox
			// 
			this.m_OutputFunctionsListBox.DisplayMember = "DisplayName";
			this.m_OutputFunctionsListBox.FormattingEnabled = true;
			this.m_OutputFunctionsListBox.HorizontalScrollbar = true;
			this.m_OutputFunctionsListBox.ItemHeight = 15;
			this.m_OutputFunctionsListBox.Location = new System.Drawing.Point(94, 42);
			this.m_OutputFunctionsListBox.Name = "m_OutputFunctionsListBox";
			this.m_OutputFunctionsListBox.Size = new System.Drawing.Size(330, 199);
			this.m_OutputFunctionsListBox.TabIndex = 12;
			this.m_OutputFunctionsListBox.SelectedValueChanged += new System.EventHandler(this.OnOutputFunctionsListBoxSelectedValueChanged);
			// 
			// m_ControlPageUserSelection
			// 
			this.m_ControlPageUserSelection.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.m_ControlPageUserSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageUserSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageUserSelection.CancelOverFinish = false;
			this.m_ControlPageUserSelection.Controls.Add(this.m_SelectUserLabel);
			this.m_ControlPageUserSelection.Controls.Add(this.m_UserListBox);
			this.m_ControlPageUserSelection.Description = "User Details";
			this.m_ControlPageUserSelection.FinishEnabled = false;
			this.m_ControlPageUserSelection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_ControlPageUserSelection.ForeColor = System.Drawing.Color.White;
			this.m_ControlPageUserSelection.FullPage = false;
			this.m_ControlPageUserSelection.HelpVisible = false;
			this.m_ControlPageUserSelection.LayoutName = "Card6";
			this.m_ControlPageUserSelection.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageUserSelection.Name = "m_ControlPageUserSelection";
			this.m_ControlPageUserSelection.NextPage = this.m_ControlPageKeypadSelection;
			this.m_ControlPageUserSelection.PreviousPage = this.m_ControlPageFunctionType;
			this.m_ControlPageUserSelection.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageUserSelection.TabIndex = 9;
			this.m_ControlPageUserSelection.Title = "User Details";
			this.m_ControlPageUserSelection.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnUserSelectionValidatePage);
			this.m_ControlPageUserSelection.PageLoad += new System.EventHandler(this.OnUserSelectionPageLoad);
			// 
			// m_SelectUserLabel
			// 
			this.m_SelectUserLabel.AutoSize = true;
			this.m_SelectUserLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_SelectUserLabel.Location = new System.Drawing.Point(91, 16);
			this.m_SelectUserLabel.Name = "m_SelectUserLabel";
			this.m_SelectUserLabel.Size = new System.Drawing.Size(126, 15);
			this.m_SelectUserLabel.TabIndex = 21;
			this.m_SelectUserLabel.Text = "Please select a user:";
			// 
			// m_UserListBox
			// 
			this.m_UserListBox.FormattingEnabled = true;
			this.m_UserListBox.HorizontalScrollbar = true;
			this.m_UserListBox.ItemHeight = 15;
			this.m_UserListBox.Location = new System.Drawing.Point(94, 42);
			this.m_UserListBox.Name = "m_UserListBox";
			this.m_UserListBox.Size = new System.Drawing.Size(382, 199);
			this.m_UserListBox.TabIndex = 20;
			this.m_UserListBox.SelectedValueChanged += new System.EventHandler(this.OnUserListBoxSelectedValueChanged);
			// 
			// m_ControlPageKeypadSelection
			// 
			this.m_ControlPageKeypadSelection.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.m_ControlPageKeypadSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageKeypadSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageKeypadSelection.CancelOverFinish = false;
			this.m_ControlPageKeypadSelection.Controls.Add(this.m_KeypadsCheckedListBox);
			this.m_ControlPageKeypadSelection.Controls.Add(this.m_SelectKeypadLabel);
			this.m_ControlPageKeypadSelection.Description = "Keypad Details";
			this.m_ControlPageKeypadSelection.FinishEnabled = false;
			this.m_ControlPageKeypadSelection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_ControlPageKeypadSelection.ForeColor = System.Drawing.Color.White;
			this.m_ControlPageKeypadSelection.FullPage = false;
			this.m_ControlPageKeypadSelection.HelpVisible = false;
			this.m_ControlPageKeypadSelection.LayoutName = "Card7";
			this.m_ControlPageKeypadSelection.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageKeypadSelection.Name = "m_ControlPageKeypadSelection";
			this.m_ControlPageKeypadSelection.NextPage = this.m_ControlPageCommonInfo;
			this.m_ControlPageKeypadSelection.PreviousPage = this.m_ControlPageUserSelection;
			this.m_ControlPageKeypadSelection.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageKeypadSelection.TabIndex = 10;
			this.m_ControlPageKeypadSelection.Title = "Keypad Details";
			this.m_ControlPageKeypadSelection.PageLoad += new System.EventHandler(this.OnKeypadSelectionPageLoad);
			// 
			// m_KeypadsCheckedListBox
			// 
			this.m_KeypadsCheckedListBox.CheckOnClick = true;
			this.m_KeypadsCheckedListBox.FormattingEnabled = true;
			this.m_KeypadsCheckedListBox.HorizontalScrollbar = true;
			this.m_KeypadsCheckedListBox.Location = new System.Drawing.Point(94, 42);
			this.m_KeypadsCheckedListBox.Name = "m_KeypadsCheckedListBox";
			this.m_KeypadsCheckedListBox.Size = new System.Drawing.Size(382, 212);
			this.m_KeypadsCheckedListBox.TabIndex = 21;
			this.m_KeypadsCheckedListBox.SelectedValueChanged += new System.EventHandler(this.OnKeypadChekedListBoxSelectedValueChanged);
			// 
			// m_SelectKeypadLabel
			// 
			this.m_SelectKeypadLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_SelectKeypadLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_SelectKeypadLabel.ForeColor = System.Drawing.Color.White;
			this.m_SelectKeypadLabel.Location = new System.Drawing.Point(91, 16);
			this.m_SelectKeypadLabel.Name = "m_SelectKeypadLabel";
			this.m_SelectKeypadLabel.Size = new System.Drawing.Size(384, 23);
			this.m_SelectKeypadLabel.TabIndex = 20;
			this.m_SelectKeypadLabel.Text = "Please select keypads:";
			// 
			// m_ControlPageCommonInfo
			// 
			this.m_ControlPageCommonInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageCommonInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageCommonInfo.CancelOverFinish = false;
			this.m_ControlPageCommonInfo.Controls.Add(this.m_VolumeUpDown);
			this.m_ControlPageCommonInfo.Controls.Add(this.lblVolume);
			this.m_ControlPageCommonInfo.Controls.Add(this.m_OffTimerUpDown);
			this.m_ControlPageCommonInfo.Controls.Add(this.m_SingleRingEnabledCheckBox);
			this.m_ControlPageCommonInfo.Controls.Add(this.lblLogicLevelDefinition);
			this.m_ControlPageCommonInfo.Controls.Add(this.label4);
			this.m_ControlPageCommonInfo.Controls.Add(this.label3);
			this.m_ControlPageCommonInfo.Controls.Add(this.label2);
			this.m_ControlPageCommonInfo.Controls.Add(this.label1);
			this.m_ControlPageCommonInfo.Controls.Add(this.m_OutputPatternComboBox);
			this.m_ControlPageCommonInfo.Controls.Add(this.m_LogiclevelDefinitionBox);
			this.m_ControlPageCommonInfo.Controls.Add(this.m_SilentRuleComboBox);
			this.m_ControlPageCommonInfo.Controls.Add(this.m_FunctionNameTextBox);
			this.m_ControlPageCommonInfo.Description = "This is the description of the Wizard Page";
			this.m_ControlPageCommonInfo.FinishEnabled = false;
			this.m_ControlPageCommonInfo.FullPage = false;
			this.m_ControlPageCommonInfo.HelpEnabled = false;
			this.m_ControlPageCommonInfo.HelpVisible = false;
			this.m_ControlPageCommonInfo.LayoutName = "Card8";
			this.m_ControlPageCommonInfo.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageCommonInfo.Name = "m_ControlPageCommonInfo";
			this.m_ControlPageCommonInfo.NextPage = this.m_ControlPageComplete;
			this.m_ControlPageCommonInfo.PreviousPage = this.m_ControlPageInternalProgramSelection;
			this.m_ControlPageCommonInfo.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageCommonInfo.TabIndex = 6;
			this.m_ControlPageCommonInfo.Title = "Name and Common Information";
			this.m_ControlPageCommonInfo.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnCommonInfoValidatePage);
			this.m_ControlPageCommonInfo.PageLoad += new System.EventHandler(this.OnCommonInfoPageLoad);
			// 
			// m_VolumeUpDown
			// 
			this.m_VolumeUpDown.Location = new System.Drawing.Point(240, 175);
			this.m_VolumeUpDown.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
			this.m_VolumeUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.m_VolumeUpDown.Name = "m_VolumeUpDown";
			this.m_VolumeUpDown.Size = new System.Drawing.Size(97, 21);
			this.m_VolumeUpDown.TabIndex = 29;
			this.m_VolumeUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.m_VolumeUpDown.Visible = false;
			// 
			// lblVolume
			// 
			this.lblVolume.BackColor = System.Drawing.Color.Transparent;
			this.lblVolume.Location = new System.Drawing.Point(6, 177);
			this.lblVolume.Name = "lblVolume";
			this.lblVolume.Size = new System.Drawing.Size(230, 15);
			this.lblVolume.TabIndex = 28;
			this.lblVolume.Text = "Volume";
			this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblVolume.Visible = false;
			// 
			// m_OffTimerUpDown
			// 
			this.m_OffTimerUpDown.CustomFormat = "HH:mm:ss";
			this.m_OffTimerUpDown.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.m_OffTimerUpDown.Location = new System.Drawing.Point(240, 146);
			this.m_OffTimerUpDown.Name = "m_OffTimerUpDown";
			this.m_OffTimerUpDown.ShowUpDown = true;
			this.m_OffTimerUpDown.Size = new System.Drawing.Size(97, 21);
			this.m_OffTimerUpDown.TabIndex = 26;
			this.m_OffTimerUpDown.Value = new System.DateTime(2011, 3, 7, 0, 0, 0, 0);
			this.m_OffTimerUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.OnOffTimerUpDownValidating);
			// 
			// m_SingleRingEnabledCheckBox
			// 
			this.m_SingleRingEnabledCheckBox.AutoHeight = true;
			this.m_SingleRingEnabledCheckBox.BeforeTouchSize = new System.Drawing.Size(250, 18);
			this.m_SingleRingEnabledCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_SingleRingEnabledCheckBox.Location = new System.Drawing.Point(6, 173);
			this.m_SingleRingEnabledCheckBox.MetroColor = System.Drawing.Color.FromArgb(88, 89, 91);
			this.m_SingleRingEnabledCheckBox.Name = "m_SingleRingEnabledCheckBox";
			this.m_SingleRingEnabledCheckBox.Size = new System.Drawing.Size(250, 18);
			this.m_SingleRingEnabledCheckBox.TabIndex = 8;
			this.m_SingleRingEnabledCheckBox.Text = "Single Ring Enabled";
			this.m_SingleRingEnabledCheckBox.TextContentAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.m_SingleRingEnabledCheckBox.ThemesEnabled = false;
			// 
			// lblLogicLevelDefinition
			// 
			this.lblLogicLevelDefinition.BackColor = System.Drawing.Color.Transparent;
			this.lblLogicLevelDefinition.Location = new System.Drawing.Point(6, 177);
			this.lblLogicLevelDefinition.Name = "lblLogicLevelDefinition";
			this.lblLogicLevelDefinition.Size = new System.Drawing.Size(230, 15);
			this.lblLogicLevelDefinition.TabIndex = 8;
			this.lblLogicLevelDefinition.Text = "Logic level Definition";
			this.lblLogicLevelDefinition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(6, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(230, 15);
			this.label4.TabIndex = 7;
			this.label4.Text = "Output Pattern";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(6, 149);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(230, 15);
			this.label3.TabIndex = 6;
			this.label3.Text = "Max Time Before Deactivation";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(6, 91);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(230, 15);
			this.label2.TabIndex = 5;
			this.label2.Text = "Output Behavior During Silent Mode";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(6, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(230, 15);
			this.label1.TabIndex = 4;
			this.label1.Text = "Function Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_OutputPatternComboBox
			// 
			this.m_OutputPatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_OutputPatternComboBox.FormattingEnabled = true;
			this.m_OutputPatternComboBox.Location = new System.Drawing.Point(240, 117);
			this.m_OutputPatternComboBox.Name = "m_OutputPatternComboBox";
			this.m_OutputPatternComboBox.Size = new System.Drawing.Size(290, 23);
			this.m_OutputPatternComboBox.TabIndex = 2;
			this.m_OutputPatternComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOutputPatternComboBoxSelectedIndexChanged);
			// 
			// m_LogiclevelDefinitionBox
			// 
			this.m_LogiclevelDefinitionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_LogiclevelDefinitionBox.FormattingEnabled = true;
			this.m_LogiclevelDefinitionBox.Location = new System.Drawing.Point(240, 175);
			this.m_LogiclevelDefinitionBox.Name = "m_LogiclevelDefinitionBox";
			this.m_LogiclevelDefinitionBox.Size = new System.Drawing.Size(290, 23);
			this.m_LogiclevelDefinitionBox.TabIndex = 3;
			this.m_LogiclevelDefinitionBox.SelectedIndexChanged += new System.EventHandler(this.OnLogicLevelDefinitionBoxSelectedIndexChanged);
			// 
			// m_SilentRuleComboBox
			// 
			this.m_SilentRuleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_SilentRuleComboBox.FormattingEnabled = true;
			this.m_SilentRuleComboBox.Location = new System.Drawing.Point(240, 88);
			this.m_SilentRuleComboBox.Name = "m_SilentRuleComboBox";
			this.m_SilentRuleComboBox.Size = new System.Drawing.Size(290, 23);
			this.m_SilentRuleComboBox.TabIndex = 1;
			this.m_SilentRuleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSilentRuleComboBoxSelectedIndexChanged);
			// 
			// m_FunctionNameTextBox
			// 
			this.m_FunctionNameTextBox.Location = new System.Drawing.Point(240, 61);
			this.m_FunctionNameTextBox.MaxLength = 50;
			this.m_FunctionNameTextBox.Name = "m_FunctionNameTextBox";
			this.m_FunctionNameTextBox.Size = new System.Drawing.Size(290, 21);
			this.m_FunctionNameTextBox.TabIndex = 0;
			this.m_FunctionNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnFunctionNameTextBoxValidating);
			// 
			// m_ControlPageComplete
			// 
			this.m_ControlPageComplete.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageComplete.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageComplete.CancelOverFinish = false;
			this.m_ControlPageComplete.Controls.Add(this.m_FinishInstructionsLabel);
			this.m_ControlPageComplete.Controls.Add(this.m_CongratulationsLabel);
			this.m_ControlPageComplete.Description = "This is the Wizard's final page";
			this.m_ControlPageComplete.FullPage = false;
			this.m_ControlPageComplete.HelpEnabled = false;
			this.m_ControlPageComplete.HelpVisible = false;
			this.m_ControlPageComplete.LayoutName = "Card9";
			this.m_ControlPageComplete.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageComplete.Name = "m_ControlPageComplete";
			this.m_ControlPageComplete.NextEnabled = false;
			this.m_ControlPageComplete.NextPage = this.m_ControlPageComplete;
			this.m_ControlPageComplete.PreviousPage = this.m_ControlPageCommonInfo;
			this.m_ControlPageComplete.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageComplete.TabIndex = 4;
			this.m_ControlPageComplete.Title = "Commit Changes";
			this.m_ControlPageComplete.FinishClick += new System.EventHandler(this.OnFinishButtonClick);
			// 
			// m_FinishInstructionsLabel
			// 
			this.m_FinishInstructionsLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_FinishInstructionsLabel.ForeColor = System.Drawing.Color.White;
			this.m_FinishInstructionsLabel.Location = new System.Drawing.Point(64, 238);
			this.m_FinishInstructionsLabel.Name = "m_FinishInstructionsLabel";
			this.m_FinishInstructionsLabel.Size = new System.Drawing.Size(424, 36);
			this.m_FinishInstructionsLabel.TabIndex = 1;
			this.m_FinishInstructionsLabel.Text = "Click finish to close the wizard and commit changes.";
			this.m_FinishInstructionsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_CongratulationsLabel
			// 
			this.m_CongratulationsLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_CongratulationsLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_CongratulationsLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_CongratulationsLabel.ForeColor = System.Drawing.Color.White;
			this.m_CongratulationsLabel.Location = new System.Drawing.Point(56, 64);
			this.m_CongratulationsLabel.Name = "m_CongratulationsLabel";
			this.m_CongratulationsLabel.Size = new System.Drawing.Size(432, 48);
			this.m_CongratulationsLabel.TabIndex = 0;
			this.m_CongratulationsLabel.Text = "Congratulations, you have successfully configured a behavior item.";
			// 
			// m_ControlPageScope
			// 
			this.m_ControlPageScope.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageScope.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageScope.CancelOverFinish = false;
			this.m_ControlPageScope.Controls.Add(this.label5);
			this.m_ControlPageScope.Controls.Add(this.m_ScopeListBox);
			this.m_ControlPageScope.Description = "This is the description of the Wizard Page";
			this.m_ControlPageScope.FinishEnabled = false;
			this.m_ControlPageScope.FullPage = false;
			this.m_ControlPageScope.HelpEnabled = false;
			this.m_ControlPageScope.HelpVisible = false;
			this.m_ControlPageScope.LayoutName = "Card2";
			this.m_ControlPageScope.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageScope.Name = "m_ControlPageScope";
			this.m_ControlPageScope.NextPage = null;
			this.m_ControlPageScope.PreviousPage = this.m_ControlPageFunctionType;
			this.m_ControlPageScope.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageScope.TabIndex = 7;
			this.m_ControlPageScope.Title = "Page Title";
			this.m_ControlPageScope.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnScopeSelectionValidatePage);
			this.m_ControlPageScope.PageLoad += new System.EventHandler(this.OnScopeSelectionPageLoad);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(148, 49);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(138, 15);
			this.label5.TabIndex = 17;
			this.label5.Text = "Scope of Behavior Item";
			// 
			// m_ScopeListBox
			// 
			this.m_ScopeListBox.FormattingEnabled = true;
			this.m_ScopeListBox.HorizontalScrollbar = true;
			this.m_ScopeListBox.ItemHeight = 15;
			this.m_ScopeListBox.Location = new System.Drawing.Point(151, 69);
			this.m_ScopeListBox.Name = "m_ScopeListBox";
			this.m_ScopeListBox.Size = new System.Drawing.Size(247, 109);
			this.m_ScopeListBox.TabIndex = 16;
			this.m_ScopeListBox.SelectedValueChanged += new System.EventHandler(this.OnScopeListBoxSelectedValueChanged);
			// 
			// m_ControlPageAreaSelection
			// 
			this.m_ControlPageAreaSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageAreaSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageAreaSelection.CancelOverFinish = false;
			this.m_ControlPageAreaSelection.Controls.Add(this.m_AreasCheckedTreeView);
			this.m_ControlPageAreaSelection.Controls.Add(this.m_SelectAreasLabel);
			this.m_ControlPageAreaSelection.Description = "Area Details";
			this.m_ControlPageAreaSelection.FinishEnabled = false;
			this.m_ControlPageAreaSelection.FullPage = false;
			this.m_ControlPageAreaSelection.HelpEnabled = false;
			this.m_ControlPageAreaSelection.HelpVisible = false;
			this.m_ControlPageAreaSelection.LayoutName = "Card3";
			this.m_ControlPageAreaSelection.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageAreaSelection.Name = "m_ControlPageAreaSelection";
			this.m_ControlPageAreaSelection.NextPage = this.m_ControlPageDeviceSelection;
			this.m_ControlPageAreaSelection.PreviousPage = this.m_ControlPageFunctionType;
			this.m_ControlPageAreaSelection.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageAreaSelection.TabIndex = 2;
			this.m_ControlPageAreaSelection.Title = "Area Details";
			this.m_ControlPageAreaSelection.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnAreaDetailsValidatePage);
			this.m_ControlPageAreaSelection.PageLoad += new System.EventHandler(this.OnAreaDetailsPageLoad);
			// 
			// m_AreasCheckedTreeView
			// 
			this.m_AreasCheckedTreeView.CheckBoxes = true;
			this.m_AreasCheckedTreeView.Location = new System.Drawing.Point(133, 40);
			this.m_AreasCheckedTreeView.Name = "m_AreasCheckedTreeView";
			this.m_AreasCheckedTreeView.Size = new System.Drawing.Size(382, 219);
			this.m_AreasCheckedTreeView.TabIndex = 4;
			this.m_AreasCheckedTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.m_AreasCheckedTreeView_AfterCheck);
			// 
			// m_SelectAreasLabel
			// 
			this.m_SelectAreasLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_SelectAreasLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_SelectAreasLabel.ForeColor = System.Drawing.Color.White;
			this.m_SelectAreasLabel.Location = new System.Drawing.Point(24, 16);
			this.m_SelectAreasLabel.Name = "m_SelectAreasLabel";
			this.m_SelectAreasLabel.Size = new System.Drawing.Size(184, 23);
			this.m_SelectAreasLabel.TabIndex = 3;
			this.m_SelectAreasLabel.Text = "Please select areas:";
			// 
			// m_ControlPageDeviceSelection
			// 
			this.m_ControlPageDeviceSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageDeviceSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageDeviceSelection.CancelOverFinish = false;
			this.m_ControlPageDeviceSelection.Controls.Add(this.m_SelectSourceLabel);
			this.m_ControlPageDeviceSelection.Controls.Add(this.m_DeviceListBox);
			this.m_ControlPageDeviceSelection.Controls.Add(this.filterGroupBox);
			this.m_ControlPageDeviceSelection.Description = "Source Detail";
			this.m_ControlPageDeviceSelection.FinishEnabled = false;
			this.m_ControlPageDeviceSelection.FullPage = false;
			this.m_ControlPageDeviceSelection.HelpEnabled = false;
			this.m_ControlPageDeviceSelection.HelpVisible = false;
			this.m_ControlPageDeviceSelection.LayoutName = "Card4";
			this.m_ControlPageDeviceSelection.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageDeviceSelection.Name = "m_ControlPageDeviceSelection";
			this.m_ControlPageDeviceSelection.NextPage = null;
			this.m_ControlPageDeviceSelection.PreviousPage = this.m_ControlPageAreaSelection;
			this.m_ControlPageDeviceSelection.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageDeviceSelection.TabIndex = 3;
			this.m_ControlPageDeviceSelection.Title = "Source Detail";
			this.m_ControlPageDeviceSelection.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnDeviceSelectionValidatePage);
			this.m_ControlPageDeviceSelection.PageLoad += new System.EventHandler(this.OnDeviceSelectionPageLoad);
			// 
			// m_SelectSourceLabel
			// 
			this.m_SelectSourceLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_SelectSourceLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_SelectSourceLabel.ForeColor = System.Drawing.Color.White;
			this.m_SelectSourceLabel.Location = new System.Drawing.Point(24, 16);
			this.m_SelectSourceLabel.Name = "m_SelectSourceLabel";
			this.m_SelectSourceLabel.Size = new System.Drawing.Size(184, 23);
			this.m_SelectSourceLabel.TabIndex = 6;
			this.m_SelectSourceLabel.Text = "Please select one device:";
			// 
			// m_DeviceListBox
			// 
			this.m_DeviceListBox.FormattingEnabled = true;
			this.m_DeviceListBox.HorizontalScrollbar = true;
			this.m_DeviceListBox.ItemHeight = 15;
			this.m_DeviceListBox.Location = new System.Drawing.Point(27, 42);
			this.m_DeviceListBox.Name = "m_DeviceListBox";
			this.m_DeviceListBox.Size = new System.Drawing.Size(278, 214);
			this.m_DeviceListBox.Sorted = true;
			this.m_DeviceListBox.TabIndex = 7;
			this.m_DeviceListBox.SelectedValueChanged += new System.EventHandler(this.OnDeviceListBoxSelectedValueChanged);
			// 
			// filterGroupBox
			// 
			this.filterGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.filterGroupBox.Controls.Add(this.m_NameFilterTextBox);
			this.filterGroupBox.Controls.Add(this.m_FilterByNameCheckBox);
			this.filterGroupBox.Controls.Add(this.m_AreaFilterCheckBox);
			this.filterGroupBox.Controls.Add(this.m_AreaFilterListBox);
			this.filterGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.filterGroupBox.ForeColor = System.Drawing.Color.White;
			this.filterGroupBox.Location = new System.Drawing.Point(328, 16);
			this.filterGroupBox.Name = "filterGroupBox";
			this.filterGroupBox.Size = new System.Drawing.Size(217, 239);
			this.filterGroupBox.TabIndex = 10;
			this.filterGroupBox.TabStop = false;
			this.filterGroupBox.Text = "Filters";
			// 
			// m_NameFilterTextBox
			// 
			this.m_NameFilterTextBox.Location = new System.Drawing.Point(24, 172);
			this.m_NameFilterTextBox.Name = "m_NameFilterTextBox";
			this.m_NameFilterTextBox.Size = new System.Drawing.Size(177, 21);
			this.m_NameFilterTextBox.TabIndex = 11;
			this.m_NameFilterTextBox.TextChanged += new System.EventHandler(this.m_NameFilterTextBox_TextChanged);
			// 
			// m_FilterByNameCheckBox
			// 
			this.m_FilterByNameCheckBox.AutoSize = true;
			this.m_FilterByNameCheckBox.Location = new System.Drawing.Point(7, 146);
			this.m_FilterByNameCheckBox.Name = "m_FilterByNameCheckBox";
			this.m_FilterByNameCheckBox.Size = new System.Drawing.Size(147, 19);
			this.m_FilterByNameCheckBox.TabIndex = 10;
			this.m_FilterByNameCheckBox.Text = "Filter by Device Name";
			this.m_FilterByNameCheckBox.UseVisualStyleBackColor = true;
			this.m_FilterByNameCheckBox.CheckedChanged += new System.EventHandler(this.m_FilterByNameCheckBox_CheckedChanged);
			// 
			// m_AreaFilterCheckBox
			// 
			this.m_AreaFilterCheckBox.AutoSize = true;
			this.m_AreaFilterCheckBox.Location = new System.Drawing.Point(6, 20);
			this.m_AreaFilterCheckBox.Name = "m_AreaFilterCheckBox";
			this.m_AreaFilterCheckBox.Size = new System.Drawing.Size(100, 19);
			this.m_AreaFilterCheckBox.TabIndex = 9;
			this.m_AreaFilterCheckBox.Text = "Filter by Area";
			this.m_AreaFilterCheckBox.UseVisualStyleBackColor = true;
			this.m_AreaFilterCheckBox.CheckedChanged += new System.EventHandler(this.OnAreaFilterCheckBoxCheckedChanged);
			// 
			// m_AreaFilterListBox
			// 
			this.m_AreaFilterListBox.FormattingEnabled = true;
			this.m_AreaFilterListBox.HorizontalScrollbar = true;
			this.m_AreaFilterListBox.ItemHeight = 15;
			this.m_AreaFilterListBox.Location = new System.Drawing.Point(24, 45);
			this.m_AreaFilterListBox.Name = "m_AreaFilterListBox";
			this.m_AreaFilterListBox.Size = new System.Drawing.Size(177, 94);
			this.m_AreaFilterListBox.TabIndex = 8;
			this.m_AreaFilterListBox.SelectedValueChanged += new System.EventHandler(this.OnAreaFilterListBoxSelectedValueChanged);
			// 
			// m_ControlPageInternalProgramSelection
			// 
			this.m_ControlPageInternalProgramSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
			this.m_ControlPageInternalProgramSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ControlPageInternalProgramSelection.CancelOverFinish = false;
			this.m_ControlPageInternalProgramSelection.Controls.Add(this.m_InternalProgramsCheckedListBox);
			this.m_ControlPageInternalProgramSelection.Controls.Add(this.m_SelectInternalProgramsLabel);
			this.m_ControlPageInternalProgramSelection.Description = "Internal Program Details";
			this.m_ControlPageInternalProgramSelection.FinishEnabled = false;
			this.m_ControlPageInternalProgramSelection.FullPage = false;
			this.m_ControlPageInternalProgramSelection.HelpVisible = false;
			this.m_ControlPageInternalProgramSelection.LayoutName = "Card5";
			this.m_ControlPageInternalProgramSelection.Location = new System.Drawing.Point(0, 0);
			this.m_ControlPageInternalProgramSelection.Name = "m_ControlPageInternalProgramSelection";
			this.m_ControlPageInternalProgramSelection.NextPage = this.m_ControlPageCommonInfo;
			this.m_ControlPageInternalProgramSelection.PreviousPage = this.m_ControlPageFunctionType;
			this.m_ControlPageInternalProgramSelection.Size = new System.Drawing.Size(552, 279);
			this.m_ControlPageInternalProgramSelection.TabIndex = 8;
			this.m_ControlPageInternalProgramSelection.Title = "Internal Program Details";
			this.m_ControlPageInternalProgramSelection.PageLoad += new System.EventHandler(this.OnInternalProgramDetailsPageLoad);
			// 
			// m_InternalProgramsCheckedListBox
			// 
			this.m_InternalProgramsCheckedListBox.CheckOnClick = true;
			this.m_InternalProgramsCheckedListBox.FormattingEnabled = true;
			this.m_InternalProgramsCheckedListBox.HorizontalScrollbar = true;
			this.m_InternalProgramsCheckedListBox.Location = new System.Drawing.Point(133, 40);
			this.m_InternalProgramsCheckedListBox.Name = "m_InternalProgramsCheckedListBox";
			this.m_InternalProgramsCheckedListBox.Size = new System.Drawing.Size(382, 212);
			this.m_InternalProgramsCheckedListBox.TabIndex = 6;
			// 
			// m_SelectInternalProgramsLabel
			// 
			this.m_SelectInternalProgramsLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_SelectInternalProgramsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_SelectInternalProgramsLabel.ForeColor = System.Drawing.Color.White;
			this.m_SelectInternalProgramsLabel.Location = new System.Drawing.Point(24, 16);
			this.m_SelectInternalProgramsLabel.Name = "m_SelectInternalProgramsLabel";
			this.m_SelectInternalProgramsLabel.Size = new System.Drawing.Size(384, 23);
			this.m_SelectInternalProgramsLabel.TabIndex = 5;
			this.m_SelectInternalProgramsLabel.Text = "Please select internal programs:";
			// 
			// OutputFunctionWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_WizardControl.CancelButton;
			this.ClientSize = new System.Drawing.Size(552, 390);
			this.Controls.Add(this.m_WizardControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OutputFunctionWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Behavior Item Wizard";
			this.Load += new System.EventHandler(this.OnOutputFunctionWizardLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).EndInit();
			this.m_WizardControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).EndInit();
			this.m_PageTitleGradientPanel.ResumeLayout(false);
			this.m_PageTitleGradientPanel.PerformLayout();
			this.m_WizardContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageFunctionType)).EndInit();
			this.m_ControlPageFunctionType.ResumeLayout(false);
			this.m_ControlPageFunctionType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageUserSelection)).EndInit();
			this.m_ControlPageUserSelection.ResumeLayout(false);
			this.m_ControlPageUserSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageKeypadSelection)).EndInit();
			this.m_ControlPageKeypadSelection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageCommonInfo)).EndInit();
			this.m_ControlPageCommonInfo.ResumeLayout(false);
			this.m_ControlPageCommonInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_VolumeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_SingleRingEnabledCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageComplete)).EndInit();
			this.m_ControlPageComplete.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageScope)).EndInit();
			this.m_ControlPageScope.ResumeLayout(false);
			this.m_ControlPageScope.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreaSelection)).EndInit();
			this.m_ControlPageAreaSelection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageDeviceSelection)).EndInit();
			this.m_ControlPageDeviceSelection.ResumeLayout(false);
			this.filterGroupBox.ResumeLayout(false);
			this.filterGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ControlPageInternalProgramSelection)).EndInit();
			this.m_ControlPageInternalProgramSelection.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion /* Generated code */

		#region OnOutputFunctionWizardLoad
		/// <summary>
		/// Runs when the form loads, after construction, to adjust the grid bag layout of the
		/// wizard's buttons.
		/// </summary>
		private void OnOutputFunctionWizardLoad(object sender, EventArgs e)
		{
			// Adjust the insets of the navigation buttons to correct their alignment.
			this.m_WizardControl.GridBagLayout.GetConstraintsRef(this.m_WizardControl.BackButton).Insets = new Insets(0, 0, 5, 0);
			this.m_WizardControl.GridBagLayout.GetConstraintsRef(this.m_WizardControl.CancelButton).Insets = new Insets(5, 0, 5, 0);
			this.m_WizardControl.GridBagLayout.GetConstraintsRef(this.m_WizardControl.FinishButton).Insets = new Insets(0, 0, 5, 0);
			this.m_WizardControl.NextButton.TabIndex = 0; // resolve tabbing order of the buttons
		}
		#endregion /* OnOutputFunctionWizardLoad */

		#region OnClosing (override virtual method)
		protected override void OnClosing(CancelEventArgs e)
		{
			// Only a cancelled close asks for confirmation, and answering No sets e.Cancel to keep
			// the wizard open. Finish sets DialogResult to OK first, so it closes without the
			// question.
			if (this.DialogResult == DialogResult.Cancel)
			{
				e.Cancel = ShowMessageBox(
					GlobalizedResourceManager.GetString("WizardCancelText"), 
					GlobalizedResourceManager.GetString("WizardCancelCaption"), 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question) == DialogResult.No;
			}

			// The base call raises the Closing event with the possibly cancelled arguments.
			base.OnClosing(e);
		}
		#endregion /* OnClosing (override virtual method) */

		#region OnFinishButtonClick
		private void OnFinishButtonClick(object sender, EventArgs e)
		{
			// Setting OK before Close lets OnClosing skip the cancel prompt and tells the caller
			// to read the selection properties.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion /* OnFinishButtonClick */

		#region OnWizardControlBeforePageSelect
		private void OnWizardControlBeforePageSelect(object sender, WizardPageSelectEventArgs e)
		{
		}
		#endregion /* OnWizardControlBeforePageSelect */

		#region OnWizardControlBeforeNext
		/// <summary>
		/// Chooses the page that follows the current one by setting its NextPage, and for the area
		/// and keypad pages blocks the move when nothing is selected. It reads
		/// m_SelectedFunctionType, which OnFunctionTypeValidatePage sets from the list box, and
		/// m_SelectedScopeString, set by the routing branches or the scope page.
		/// </summary>
		private void OnWizardControlBeforeNext(object sender, CancelEventArgs e)
		{
			WizardPage selectedPage = m_WizardControl.SelectedPage;
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("SelectedWizardPage: {0}", selectedPage.LayoutName);
				// The type can still be null here before any type has been validated, so the debug
				// line checks it.
				if (m_SelectedFunctionType != null)
				{
					m_Logger.DebugFormat("FunctionType: {3}; Panel-wide?: {0}; Area-wide?: {1}; Point-specific?: {2}", m_SelectedFunctionType.IsPanelWideType, m_SelectedFunctionType.IsAreaWideType, m_SelectedFunctionType.IsPointSpecificType, m_SelectedFunctionType.Name);
				}
			}

			if (selectedPage == this.m_ControlPageFunctionType)
			{
				// Each branch tests for exactly one flag. A type with no scope flag and a purely
				// panel-wide type both go straight to common information with panel-wide scope,
				// and a type with one other flag goes to that scope's page and records the scope.
				// Types with several flags fall through to the later branches.
				if (!m_SelectedFunctionType.IsPanelWideType && !m_SelectedFunctionType.IsAreaWideType && !m_SelectedFunctionType.IsPointSpecificType && !m_SelectedFunctionType.IsInternalProgramSpecificType && !m_SelectedFunctionType.IsKeypadSpecificType && !m_SelectedFunctionType.IsUserSpecificType)
				{
					selectedPage.NextPage = this.m_ControlPageCommonInfo;
					this.m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.PanelWide);
				}
				else if (m_SelectedFunctionType.IsPanelWideType && !m_SelectedFunctionType.IsAreaWideType && !m_SelectedFunctionType.IsPointSpecificType && !m_SelectedFunctionType.IsInternalProgramSpecificType && !m_SelectedFunctionType.IsKeypadSpecificType && !m_SelectedFunctionType.IsUserSpecificType)
				{
					selectedPage.NextPage = this.m_ControlPageCommonInfo;
					this.m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.PanelWide);
				}
				else if (!m_SelectedFunctionType.IsPanelWideType && m_SelectedFunctionType.IsAreaWideType && !m_SelectedFunctionType.IsPointSpecificType && !m_SelectedFunctionType.IsInternalProgramSpecificType && !m_SelectedFunctionType.IsKeypadSpecificType && !m_SelectedFunctionType.IsUserSpecificType)
				{
				    // When the output hangs off a system keypad, these ten area types skip area
				    // selection and go straight to common information; this branch leaves the
				    // scope string unchanged.
				    if ((m_outputDevice != null) && (m_outputDevice.ConnectedTo != null) && (m_outputDevice.ConnectedTo.ParentDevice as SystemKeypadDevice != null))
                    {
				        if (((m_SelectedFunctionType == OutputFunctionType.AreaArmedFunctionType) || (m_SelectedFunctionType == OutputFunctionType.AreaDisarmFunctionType) || (m_SelectedFunctionType == OutputFunctionType.AreaReadyToArmFunctionType) || (m_SelectedFunctionType == OutputFunctionType.BlockingTimeActiveFunctionType) || (m_SelectedFunctionType == OutputFunctionType.WalkTestFunctionType) || (m_SelectedFunctionType == OutputFunctionType.MotionDetectorTestFunctionType) || (m_SelectedFunctionType == OutputFunctionType.ExitDelayActiveFunctionType) || (m_SelectedFunctionType == OutputFunctionType.EntryDelayActiveFunctionType) || (m_SelectedFunctionType == OutputFunctionType.SileneAreaXFunctionType) || (m_SelectedFunctionType == OutputFunctionType.ResetAreaXFunctionType)))
                        {
				            selectedPage.NextPage = this.m_ControlPageCommonInfo;
                        }
                        else
				        {
				            selectedPage.NextPage = this.m_ControlPageAreaSelection;
				            this.m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.AreaWide);
				        }
                    }
                    else
                    {
                        selectedPage.NextPage = this.m_ControlPageAreaSelection;
					    this.m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.AreaWide);
                    }
				}
				else if (!m_SelectedFunctionType.IsPanelWideType && !m_SelectedFunctionType.IsAreaWideType && m_SelectedFunctionType.IsPointSpecificType && !m_SelectedFunctionType.IsInternalProgramSpecificType && !m_SelectedFunctionType.IsKeypadSpecificType && !m_SelectedFunctionType.IsUserSpecificType)
				{
					selectedPage.NextPage = this.m_ControlPageDeviceSelection;
					this.m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.DeviceSpecific);
				}
				else if (!m_SelectedFunctionType.IsPanelWideType && !m_SelectedFunctionType.IsAreaWideType && !m_SelectedFunctionType.IsPointSpecificType && m_SelectedFunctionType.IsInternalProgramSpecificType && !m_SelectedFunctionType.IsKeypadSpecificType && !m_SelectedFunctionType.IsUserSpecificType)
				{
					selectedPage.NextPage = this.m_ControlPageInternalProgramSelection;
					this.m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.InternalProgramSpecific);
				}
				else if (!m_SelectedFunctionType.IsPanelWideType && !m_SelectedFunctionType.IsAreaWideType && !m_SelectedFunctionType.IsPointSpecificType && !m_SelectedFunctionType.IsInternalProgramSpecificType && m_SelectedFunctionType.IsKeypadSpecificType && !m_SelectedFunctionType.IsUserSpecificType)
				{
					// Keypad-specific types go to the keypad selection page.
					selectedPage.NextPage = this.m_ControlPageKeypadSelection;
					this.m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.KeypadSpecific);
				}
				else if (!m_SelectedFunctionType.IsPanelWideType && !m_SelectedFunctionType.IsAreaWideType && !m_SelectedFunctionType.IsPointSpecificType && !m_SelectedFunctionType.IsInternalProgramSpecificType && !m_SelectedFunctionType.IsKeypadSpecificType && m_SelectedFunctionType.IsUserSpecificType)
				{
					selectedPage.NextPage = this.m_ControlPageUserSelection;
					this.m_SelectedScopeString = OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.UserSpecific);
				}
				else if (m_SelectedFunctionType == OutputFunctionType.InterfaceSupervisoryTroubleFunctionType)
				{
					selectedPage.NextPage = this.m_ControlPageCommonInfo;
				}
                else
                {
                    // For outputs under a system keypad, the listed multi-scope types skip the
                    // scope page and go straight to common information; every other multi-scope
                    // type, and every such type on other outputs, goes to the scope page where the
                    // user picks.
                    if ((m_outputDevice != null) && (m_outputDevice.ConnectedTo != null) && (m_outputDevice.ConnectedTo.ParentDevice as SystemKeypadDevice != null))
                    {
                        if ((m_SelectedFunctionType == OutputFunctionType.HoldUpAlarmFunctionType) || 
                            (m_SelectedFunctionType == OutputFunctionType.DuressAlarmFunctionType) ||
	                        (m_SelectedFunctionType == OutputFunctionType.ExternalIntrusionAlarmFunctionType) ||
	                        (m_SelectedFunctionType == OutputFunctionType.InternalIntrusionAlarmFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.InternalTechnicalAlarmFunctionType) || 
                            (m_SelectedFunctionType == OutputFunctionType.InternalSystemTroubleFunctionType) || 
                            (m_SelectedFunctionType == OutputFunctionType.SystemTroubleFunctionType) || 
                            (m_SelectedFunctionType == OutputFunctionType.InternalIntrusionTroubleFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.InternalTechnicalTroubleFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.ExternalIntrusionTroubleFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.SummaryAreaArmedFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.AreaArmedFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.AreaDisarmFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.AreaReadyToArmFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.InternalSystemTamperFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.ExternalSystemTamperFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.SummaryBypassFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.SummaryBlockFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.ExternalFireAlarmFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.InternalFireAlarmFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.ExternalFireTroubleFunctionType) ||
                            (m_SelectedFunctionType == OutputFunctionType.InternalFireTroubleFunctionType) ||                            
	                        (m_SelectedFunctionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType) ||
	                        (m_SelectedFunctionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType) ||
	                        (m_SelectedFunctionType == OutputFunctionType.WatchChimeFunctionType) ||
	                        (m_SelectedFunctionType == OutputFunctionType.SileneAreaXFunctionType) ||
	                        (m_SelectedFunctionType == OutputFunctionType.ResetAreaXFunctionType) ||
	                        (m_SelectedFunctionType == OutputFunctionType.AmokAlarmFunctionType) 
	                        )
                        {
					        selectedPage.NextPage = this.m_ControlPageCommonInfo;
				        }
                        else
                        {
                            selectedPage.NextPage = this.m_ControlPageScope;
                        }
                    }
                    else
                    {
                        selectedPage.NextPage = this.m_ControlPageScope;
                    }
                }
            }
            else if (selectedPage == this.m_ControlPageScope)
            {
                // Routes by the scope the user picked; panel-wide, keypad-specific and any other
                // scope go straight to common information.
                if (this.SelectedScope == OutputFunctionScopeTypes.DeviceSpecific)
				{
					selectedPage.NextPage = this.m_ControlPageDeviceSelection;
				}
				else if (this.SelectedScope == OutputFunctionScopeTypes.AreaWide)
				{
					selectedPage.NextPage = this.m_ControlPageAreaSelection;
				}
				else if (this.SelectedScope == OutputFunctionScopeTypes.InternalProgramSpecific)
				{
					selectedPage.NextPage = this.m_ControlPageInternalProgramSelection;
				}
				else
				{
					selectedPage.NextPage = this.m_ControlPageCommonInfo;
				}
			}
			else if (selectedPage == this.m_ControlPageAreaSelection)
			{
				// The tree is read again when leaving. With no checked area the move is cancelled,
				// Next is disabled and a message explains why; the tree's AfterCheck handler
				// enables Next again once an area is checked.
				m_SelectedAreaList = SelectedAreas;
				if (m_SelectedAreaList.Count == 0)
				{
					e.Cancel = true;
					m_ControlPageAreaSelection.NextEnabled = false;
					ShowMessageBox(
						GlobalizedResourceManager.GetString("MissingAreaSelectionText"), 
						GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"), 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Hand);
				}

				// NextPage is set even when the move was cancelled, so a later successful Next
				// still lands on common information.
				selectedPage.NextPage = this.m_ControlPageCommonInfo;
			}
			else if (selectedPage == this.m_ControlPageDeviceSelection)
			{
				// The chosen device is stored by the page's ValidatePage handler, not here.
				selectedPage.NextPage = this.m_ControlPageCommonInfo;
			}
			else if (selectedPage == this.m_ControlPageInternalProgramSelection)
			{
				// The on-screen checks are copied into m_InternalPrograms so a return visit
				// restores them.
				m_InternalPrograms = SelectedInternalProgramBitSet;
				selectedPage.NextPage = this.m_ControlPageCommonInfo;
			}
			else if (selectedPage == this.m_ControlPageKeypadSelection)
			{
				// Same rule as the area page: at least one keypad must be checked. The keypad
				// list's SelectedValueChanged handler recomputes Next from the checked count.
				m_SelectedKeypadList = SelectedKeypads;
				if (m_SelectedKeypadList.Count == 0)
				{
					e.Cancel = true;
					m_ControlPageKeypadSelection.NextEnabled = false;
					ShowMessageBox(
						GlobalizedResourceManager.GetString("MissingKeypadSelectionText"),
						GlobalizedResourceManager.GetString("MissingKeypadSelectionCaption"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
				selectedPage.NextPage = this.m_ControlPageCommonInfo;
			}
			else if (selectedPage == this.m_ControlPageCommonInfo)
			{
				selectedPage.NextPage = this.m_ControlPageComplete;
			}

			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Next page is {0} for {1}", selectedPage.Name, selectedPage.NextPage.Name);
			}
		}
		#endregion /* OnWizardControlBeforeNext */

		#region OnFunctionTypePageLoad
		/// <summary>
		/// Reselects the stored type when the page is shown again; Next stays disabled until a type
		/// is selected.
		/// </summary>
		private void OnFunctionTypePageLoad(object sender, EventArgs e)
		{
			m_OutputFunctionsListBox.SelectedItem = m_SelectedFunctionType;
			m_ControlPageFunctionType.NextEnabled = m_OutputFunctionsListBox.SelectedItem != null;
		}
		#endregion /* OnFunctionTypePageLoad */

		#region OnFunctionTypeValidatePage
		private void OnFunctionTypeValidatePage(object sender, CancelEventArgs e)
		{
			// The name is regenerated only when the type actually changes. Revisiting the page
			// without a change keeps any name the user typed, and choosing a different type
			// overwrites it.
			if (m_SelectedFunctionType != m_OutputFunctionsListBox.SelectedItem)
			{
				m_SelectedFunctionType = m_OutputFunctionsListBox.SelectedItem as OutputFunctionType;
				
				if (ValmemexSession.CurrentPanel != null)
				{
					// The panel builds the default name from the type's display name and the
					// existing functions; without a current panel the plain display name is used.
					m_FunctionNameTextBox.Text = ValmemexSession.CurrentPanel.GenerateNewOutputFunctionName(m_SelectedFunctionType.DisplayName, m_ExistingOutputFunctions);
				}
				else
				{
					m_FunctionNameTextBox.Text = m_SelectedFunctionType.DisplayName;
				}
			}
		}
		#endregion /* OnFunctionTypeValidatePage */

		#region OnOutputFunctionsListBoxSelectedValueChanged
		private void OnOutputFunctionsListBoxSelectedValueChanged(object sender, EventArgs e)
		{
			// Keeps Next in step with whether any type is selected.
			m_ControlPageFunctionType.NextEnabled = m_OutputFunctionsListBox.SelectedItem != null;
		}
		#endregion /* OnOutputFunctionsListBoxSelectedValueChanged */

		#region OnScopeSelectionPageLoad
		private void OnScopeSelectionPageLoad(object sender, EventArgs e)
		{
			// The list is rebuilt on every visit from the type's scope flags, in the fixed order
			// panel, area, device, internal program, keypad.
			m_ScopeListBox.Items.Clear();
			if (m_SelectedFunctionType.IsPanelWideType)
			{
				m_ScopeListBox.Items.Add(OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.PanelWide));	
			}
			if (m_SelectedFunctionType.IsAreaWideType)
			{
				m_ScopeListBox.Items.Add(OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.AreaWide));	
			}
			if (m_SelectedFunctionType.IsPointSpecificType)
			{
				m_ScopeListBox.Items.Add(OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.DeviceSpecific));
			}
			if (m_SelectedFunctionType.IsInternalProgramSpecificType)
			{
				m_ScopeListBox.Items.Add(OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.InternalProgramSpecific));
			}
			// Keypad scope is offered only when the output's connection has a system keypad as its
			// parent device.
			if (m_SelectedFunctionType.IsKeypadSpecificType && m_outputDevice.ConnectedTo != null && m_outputDevice.ConnectedTo.ParentDevice as SystemKeypadDevice != null && m_outputDevice.ConnectedTo.ParentDevice as SystemKeypadDevice != null)
			{
				m_ScopeListBox.Items.Add(OutputFunctionScopeOptions.ConvertToString(OutputFunctionScopeTypes.KeypadSpecific));
			}

			// A single option is selected automatically. Otherwise the earlier choice is restored
			// if it is still offered, else nothing is selected; a type that is both panel-wide and
			// area-wide shows two items and needs a click on its first visit.
			if (m_ScopeListBox.Items.Count == 1)
			{
				m_ScopeListBox.SelectedItem = m_ScopeListBox.Items[0];
			}
			else if (m_ScopeListBox.Items.Contains(m_SelectedScopeString))
			{
				m_ScopeListBox.SelectedItem = m_SelectedScopeString;
			}
			else
			{
				m_ScopeListBox.SelectedItem = null;
			}

			// Next is enabled only when a scope is selected, whichever of the three cases above
			// applied.
			m_ControlPageScope.NextEnabled = m_ScopeListBox.SelectedItem != null;
		}
		#endregion /* OnScopeSelectionPageLoad */

		#region OnScopeSelectionValidatePage
		private void OnScopeSelectionValidatePage(object sender, CancelEventArgs e)
		{
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Scope: {0}", m_ScopeListBox.SelectedItem);
			}

			if (m_ScopeListBox.SelectedItem != null)
			{
				// The display string is stored; BeforeNext converts it through SelectedScope to
				// pick the next page.
				m_SelectedScopeString = m_ScopeListBox.SelectedItem.ToString();
			}
		}
		#endregion /* OnScopeSelectionValidatePage */

		#region OnScopeListBoxSelectedValueChanged
		private void OnScopeListBoxSelectedValueChanged(object sender, EventArgs e)
		{
			m_ControlPageScope.NextEnabled = m_ScopeListBox.SelectedItem != null;
		}
		#endregion /* OnScopeListBoxselectedValueChanged */

		#region OnAreaDetailsPageLoad
		/// <summary>
		/// Rebuilds the area tree on every visit. Control panel areas become top-level nodes, and
		/// level-2 areas without a parent become roots with their contained areas nested below.
		/// Check marks come from m_SelectedAreaList, and all nodes are expanded.
		/// </summary>
		private void OnAreaDetailsPageLoad(object sender, EventArgs e)
		{
			m_AreasCheckedTreeView.Nodes.Clear();
			foreach (Area area in ValmemexSession.CurrentPanel.GetAllAreaList())
			{				
				// Text and Name both come from ToString(); Name is the key that Find and
				// GetSelectedAreas use.
				TreeNode node = new TreeNode(area.ToString());
				node.Name = area.ToString();
				if (area is ControlPanelArea)
				{
					node.Checked = m_SelectedAreaList.Contains(area);
			        // Because && binds tighter than ||, a control panel area is added when no type
			        // is chosen or when the type is neither exit-delay nor entry-delay active; for
			        // those two types such areas are left out of the tree and cannot be selected.
			        if (m_SelectedFunctionType == null || m_SelectedFunctionType != OutputFunctionType.ExitDelayActiveFunctionType && m_SelectedFunctionType != OutputFunctionType.EntryDelayActiveFunctionType)
				    {
					    m_AreasCheckedTreeView.Nodes.Add(node);
				    }
				}
				else
				{
					// Every other area is treated as a Level2Area; only those without a parent
					// become roots, because nested ones are added by AddAreaContained.
					if ((area as Level2Area).ParentArea == null)
					{
						node.Checked = m_SelectedAreaList.Contains(area);
						m_AreasCheckedTreeView.Nodes.Add(node);
						//Add contained areas
						if (((Level2Area)area).ContainedAreaListPP.Count > 0)
						{
							AddAreaContained((Level2Area)area);
						}
						
					}														
				}
			}
			m_AreasCheckedTreeView.ExpandAll();
			// Next is enabled only when at least one node at any depth is checked.
			m_ControlPageAreaSelection.NextEnabled = (GetCheckedNodesCount( m_AreasCheckedTreeView.Nodes ) > 0);
		}

		/// <summary>
		/// Adds each contained area under the node whose Name equals the parent's ToString(), found
		/// by searching the whole tree, then recurses into that area's own contained areas. If no
		/// such node exists the child is skipped, but its descendants are still visited.
		/// </summary>
		private void AddAreaContained(Level2Area l2area)
		{
			for (int i = 0; i < l2area.ContainedAreaListPP.Count; i++)
			{
				TreeNode node = new TreeNode(l2area.ContainedAreaListPP[i].ToString()); 
				node.Name = l2area.ContainedAreaListPP[i].ToString();
				string parentArea = l2area.ToString();
				// Find with searchAllChildren true looks at every depth; only the first match
				// receives the child, so with duplicate names it lands under the first.
				TreeNode[] nod = m_AreasCheckedTreeView.Nodes.Find(parentArea, true);
				if (nod.Length > 0)
				{
					node.Checked = m_SelectedAreaList.Contains((Area)l2area.ContainedAreaListPP[i]);
					nod[0].Nodes.Add(node);
				}

				if (l2area.ContainedAreaListPP[i].ContainedAreaListPP.Count > 0)
				{
					AddAreaContained(l2area.ContainedAreaListPP[i]);
				}
			}
		}

		private void OnAreasCheckedListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
		}
		#endregion /* OnAreaDetailsPageLoad */

		#region OnAreaDetailsValidatePage
		private void OnAreaDetailsValidatePage(object sender, CancelEventArgs e)
		{
			// Stores the checked areas so a later visit to the page re-checks them.
			m_SelectedAreaList = SelectedAreas;
		}
		#endregion /* OnAreaDetailsValidatePage */

		#region OnDeviceSelectionPageLoad
		/// <summary>
		/// Each visit shows the source devices for the chosen type with both filters cleared, then
		/// reselects the earlier device.
		/// </summary>
		private void OnDeviceSelectionPageLoad(object sender, EventArgs e)
		{
			m_DeviceListBox.DataSource = GetDeviceList();
			m_AreaFilterListBox.DataSource = ValmemexSession.CurrentPanel.GetAllVisibleAreaSortedList();
			// Unchecking a filter that was checked raises its CheckedChanged handler, which
			// rebuilds the device list; the Enabled settings below cover boxes that were already
			// unchecked, where no event fires.
			m_AreaFilterCheckBox.Checked = false;
			m_FilterByNameCheckBox.Checked = false;
			m_AreaFilterListBox.Enabled = m_AreaFilterCheckBox.Checked;
			m_NameFilterTextBox.Enabled = m_FilterByNameCheckBox.Checked;


			if (this.FunctionType == OutputFunctionType.EthernetPathLayer1TroubleFunctionType || this.FunctionType == OutputFunctionType.WirelessPathLayer1TroubleFunctionType)
			{
				// For the two path layer-1 trouble types the first source device is preselected,
				// which needs the list to hold at least one device; for other types the earlier
				// choice, possibly null, is restored.
				m_SelectedDevice = this.GetDeviceList()[0];
			}
			m_DeviceListBox.SelectedItem = m_SelectedDevice;
			// Next stays disabled until a device is selected.
			m_ControlPageDeviceSelection.NextEnabled = m_DeviceListBox.SelectedItem != null;
		}
		#endregion /* OnDeviceSelectionPageLoad */

		#region OnDeviceSelectionValidatePage
		private void OnDeviceSelectionValidatePage(object sender, CancelEventArgs e)
		{
			// Stores null when nothing is selected or the item is not a Device.
			m_SelectedDevice = m_DeviceListBox.SelectedItem as Device;
		}
		#endregion /* OnDeviceSelectionValidatePage */
		
		#region OnDeviceListBoxSelectedValueChanged
		private void OnDeviceListBoxSelectedValueChanged(object sender, EventArgs e)
		{
			m_ControlPageDeviceSelection.NextEnabled = m_DeviceListBox.SelectedItem != null;
		}
		#endregion /* OnDeviceListBoxSelectedValueChanged */
		
		#region OnAreaFilterListBoxSelectedValueChanged
		private void OnAreaFilterListBoxSelectedValueChanged(object sender, EventArgs e)
		{
			// Picking another area rebuilds the list with the new filter.
			m_DeviceListBox.DataSource = GetDeviceList();
		}
		#endregion /* OnAreaFilterListBoxSelectedValueChanged */
		
		#region OnAreaFilterCheckBoxCheckedChanged
		private void OnAreaFilterCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			// The area list is usable only while its filter is on, and the devices are rebuilt at
			// once to apply or drop the filter.
			m_AreaFilterListBox.Enabled = m_AreaFilterCheckBox.Checked;
			m_DeviceListBox.DataSource = GetDeviceList();
		}
		#endregion /* OnAreaFilterCheckBoxCheckedChanged */

		#region m_NameFilterTextBox_TextChanged
		private void m_NameFilterTextBox_TextChanged(object sender, EventArgs e)
		{
			// Every keystroke rebuilds the list so the name filter applies as the user types.
			m_DeviceListBox.DataSource = GetDeviceList();
		}
		#endregion /* m_NameFilterTextBox_TextChanged */

		#region m_FilterByNameCheckBox_CheckedChanged
		private void m_FilterByNameCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The name box is usable only while its filter is on, and the devices are rebuilt at
			// once.
			m_NameFilterTextBox.Enabled = m_FilterByNameCheckBox.Checked;	    
			m_DeviceListBox.DataSource = GetDeviceList();
		}
		#endregion /* m_FilterByNameCheckBox_CheckedChanged */

		#region GetDeviceList
		/// <summary>
		/// Starts from the panel's source devices for the chosen type. With the area filter on,
		/// keeps the selected area's devices that are also sources and then optionally narrows by
		/// name; with only the name filter on, narrows the full list; with neither, or an empty
		/// name, returns the full list.
		/// </summary>
		private List<Device> GetDeviceList()
		{
			List<Device> sourceDevices = ValmemexSession.CurrentPanel.GetBehaviorItemSourceDeviceList(m_SelectedFunctionType);

			List<Device> devices = new List<Device>();
			if (m_AreaFilterCheckBox.Checked && m_AreaFilterListBox != null)
			{	    
			    devices = (m_AreaFilterListBox.SelectedItem as Area).DeviceListPP.FindAll(delegate(Device d) { return sourceDevices.Contains(d); });
                if (m_FilterByNameCheckBox.Checked && !string.IsNullOrEmpty(m_NameFilterTextBox.Text))
                {
					// Case-insensitive substring match on the display text: the filter "door"
					// keeps "Front Door 1" because "FRONT DOOR 1" contains "DOOR".
					devices = devices.FindAll(delegate(Device dev) { return dev.ToString().ToUpper().IndexOf(m_NameFilterTextBox.Text.ToUpper()) >= 0; });
                }
            }
			else if (m_FilterByNameCheckBox.Checked && !string.IsNullOrEmpty(m_NameFilterTextBox.Text))
			{
				devices = sourceDevices.FindAll(delegate(Device dev) { return dev.ToString().ToUpper().IndexOf(m_NameFilterTextBox.Text.ToUpper()) >= 0; });
			}
			else
			{
				// The panel's list itself is returned here, not a filtered copy.
				devices = sourceDevices;
			}   
			return devices;
		}
		#endregion /* GetDeviceList */

		#region OnInternalProgramDetailsPageLoad
		private void OnInternalProgramDetailsPageLoad(object sender, EventArgs e)
		{
			m_InternalProgramsCheckedListBox.Items.Clear();
			// Rebuilds the 14 check boxes on each visit; item value i is program number i, and its
			// check state comes from index i-1 of m_InternalPrograms.
			for (int i = 1; i <= 14; ++i )
			{
				m_InternalProgramsCheckedListBox.Items.Add(i, m_InternalPrograms.InternalProgram[i-1]);
			}
		}
		#endregion /* OnInternalProgramDetailsPageLoad */
			
		#region OnCommonInfoPageLoad
		private void OnCommonInfoPageLoad(object sender, EventArgs e)
		{
			// Only a new function gets a type-based silent rule default: Off for the four
			// transmission path trouble types, Ignore for all others. An edited function keeps its
			// loaded rule.
			if (m_OriginalFunction == null)
			{
				if (this.FunctionType == OutputFunctionType.TransmissionPathTroubleFunctionType || this.FunctionType == OutputFunctionType.EthernetPathLayer1TroubleFunctionType ||
                    this.FunctionType == OutputFunctionType.WirelessPathLayer1TroubleFunctionType || this.FunctionType == OutputFunctionType.TransmissionPathTroubleForS1SFunctionType)
				{
					m_SelectedSilentRule = OutputSilentRuleTypes.Off;
				}
				else
				{
					m_SelectedSilentRule = OutputSilentRuleTypes.Ignore;
				}
			}

			// Each combo is selected from its field, so values chosen on earlier visits or loaded
			// from an edited function appear again.
			m_SilentRuleComboBox.SelectedItem = OutputSilentRuleOptions.ConvertToString(m_SelectedSilentRule);
			m_OutputPatternComboBox.SelectedItem = OutputPatternOptions.ConvertToString(m_SelectedOutputPattern);
			m_LogiclevelDefinitionBox.SelectedItem = LogicLevelDefinitionOptions.ConvertToString(m_LogicLevelDefinitionType);
			// The single-ring box is shown only for types that support single ring;
			// SingleRingEnabled still returns its Checked state when hidden.
			m_SingleRingEnabledCheckBox.Visible = m_SelectedFunctionType.SupportsSingleRing;
			if (m_LogicLevelDefinitionType == LogicLevelDefinitionTypes.ActiveHigh)
			{
				m_chkInvertedLogic.Checked = false;
			}
			else if(m_LogicLevelDefinitionType == LogicLevelDefinitionTypes.ActiveLow)
			{
				m_chkInvertedLogic.Checked = true;
			}
			// A new watch chime function must not start with a zero period, so a time of day of
			// exactly 00:00:00 is raised to MinDate plus one second, 00:00:01.
			if (m_OriginalFunction == null)
			{
				if (m_SelectedFunctionType == OutputFunctionType.WatchChimeFunctionType)
				{
					if ( m_OffTimerUpDown.Value.TimeOfDay.Hours <= 0 )
					{
						if (SelectedOffTimerPeriod.TimeOfDay.Minutes <= 0)
						{
							if (SelectedOffTimerPeriod.TimeOfDay.Seconds <= 0)
							{
								m_OffTimerUpDown.Value = new DateTime(m_OffTimerUpDown.MinDate.Ticks + new TimeSpan(0, 0, 1).Ticks);
							}
						}
					}
				}
			}
			

			// The four FNB420 types show the volume row in place of the hidden logic level row;
			// both rows sit at the same position in the layout.
			if (m_outputDevice is FNB420ABDevice ||
				m_outputDevice is FNB420BSDevice ||
				m_outputDevice is FNB420UBSDevice ||
				m_outputDevice is FNB420UABDevice)
			{
				this.lblVolume.Visible = true;
				this.m_VolumeUpDown.Visible = true;
				this.lblLogicLevelDefinition.Visible = false;
				this.m_LogiclevelDefinitionBox.Visible = false;
			}
		}
		#endregion /* OnCommonInfoPageLoad */

		#region OnSilentRuleComboBoxSelectedIndexChanged
		private void OnSilentRuleComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// Translates the display string back into the enum so the field matches the visible
			// choice.
			m_SelectedSilentRule = OutputSilentRuleOptions.ConvertFromString(m_SilentRuleComboBox.SelectedItem.ToString());
		}
		#endregion /* OnSilentRuleComboBoxSelectedIndexChanged */
            
		#region OnOutputPatternComboBoxSelectedIndexChanged
		private void OnOutputPatternComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps m_SelectedOutputPattern equal to the pattern shown, including selections made
			// in code.
			m_SelectedOutputPattern = OutputPatternOptions.ConvertFromString(m_OutputPatternComboBox.SelectedItem.ToString());
		}
		#endregion /* OnOutputPatternComboBoxSelectedIndexChanged */

		#region OnLogicLevelDefinitionBoxSelectedIndexChanged
		private void OnLogicLevelDefinitionBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			m_LogicLevelDefinitionType = LogicLevelDefinitionOptions.ConvertFromString(m_LogiclevelDefinitionBox.SelectedItem.ToString());
			
		}
		#endregion /* OnLogicLevelDefinitionBoxSelectedIndexChanged */

		#region m_chkInvertedLogic_CheckedChanged
		private void m_chkInvertedLogic_CheckedChanged(object sender, EventArgs e)
		{
			// Checked maps to ActiveLow and unchecked to ActiveHigh. The level goes to its display
			// string and back before it is stored, and a null string leaves the field untouched.
			// The hidden combo picks up the field on the next common information page load.
			LogicLevelDefinitionTypes logicLvlDefinitionType = LogicLevelDefinitionTypes.ActiveHigh;
			string activeLvlDefinition = string.Empty;
			if (m_chkInvertedLogic.Checked)
			{
				logicLvlDefinitionType = LogicLevelDefinitionTypes.ActiveLow;
            }

			activeLvlDefinition = LogicLevelDefinitionOptions.ConvertToString(logicLvlDefinitionType);
			if (activeLvlDefinition != null)
			{
				m_LogicLevelDefinitionType = LogicLevelDefinitionOptions.ConvertFromString(activeLvlDefinition);
			}
		}
		#endregion /* m_chkInvertedLogic_CheckedChanged */

		#region OnFunctionNameTextBoxValidating
		private void OnFunctionNameTextBoxValidating(object sender, CancelEventArgs e)
		{

		}
		#endregion /* OnFunctionNameTextBoxValidating */
		 
		#region OnOffTimerUpDownValidating
		/// <summary>
		/// Two limits apply when the picker loses focus: a watch chime needs a period above
		/// 00:00:00, and any type fails when the hour part exceeds 1. So 01:59:59 passes, 02:00:00
		/// fails, and for watch chime 00:00:00 fails while 00:00:01 passes. Cancelling keeps focus
		/// in the picker.
		/// </summary>
		private void OnOffTimerUpDownValidating(object sender, CancelEventArgs e)
		{
			if( m_SelectedFunctionType ==  OutputFunctionType.WatchChimeFunctionType)
			{
				if ( m_OffTimerUpDown.Value.TimeOfDay.Hours <= 0 )
				{
					if (m_OffTimerUpDown.Value.TimeOfDay.Minutes <= 0)
					{
						if (m_OffTimerUpDown.Value.TimeOfDay.Seconds <= 0)
						{
							e.Cancel = true;                					
							ShowMessageBox(
								string.Format(GlobalizedResourceManager.GetString("OffTimerPeriodErrorText LOWER_LIMIT UPPER_LIMIT"), new object[] {}), 
								GlobalizedResourceManager.GetString("InvalidOffTimerPeriodCaption"), 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Hand);
						}
					}
				}
			}         
			if ( m_OffTimerUpDown.Value.TimeOfDay.Hours > 1) 
			{   
				e.Cancel = true;                					
				ShowMessageBox(
					string.Format(GlobalizedResourceManager.GetString("MaxTimeStringException"), new object[] {}), 
					GlobalizedResourceManager.GetString("InvalidOffTimerPeriodCaption"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
			}
		}
		#endregion /* OnOffTimerUpDownValidating */
		 
		#region OnCommonInfoValidatePage
		private void OnCommonInfoValidatePage(object sender, CancelEventArgs e)
		{
			// NOTE: We need to set the value again in order to bring the 'Value' up to date with
			// what the user selected.
			m_OffTimerUpDown.Value = m_OffTimerUpDown.Value;

			// Checks run in order and stop at the first failure: empty name, name held by another
			// existing function, missing silent rule, pattern or logic level, and a zero watch
			// chime period. Each failure cancels the move and shows a message.
			if (string.IsNullOrEmpty(m_FunctionNameTextBox.Text))
			{
				e.Cancel = true;
				ShowMessageBox(
					GlobalizedResourceManager.GetString("MissingFunctionNameText"), 
					GlobalizedResourceManager.GetString("MissingFunctionNameCaption"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
			}
			else if (m_ExistingOutputFunctions.Exists(delegate(OutputFunction of) { return !of.Equals( m_OriginalFunction ) && of.Name == m_FunctionNameTextBox.Text; }))
			{
				e.Cancel = true;
				ShowMessageBox(
					GlobalizedResourceManager.GetString("DuplicateOutputFunctionNameErrorText"), 
					GlobalizedResourceManager.GetString("DuplicateOutputFunctionNameCaption"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
			}
			else if (m_SilentRuleComboBox.SelectedItem == null)
			{
				e.Cancel = true;
				ShowMessageBox(
					GlobalizedResourceManager.GetString("MissingSilentRuleText"), 
					GlobalizedResourceManager.GetString("MissingSilentRuleCaption"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
			}
			else if (m_OutputPatternComboBox.SelectedItem == null)
			{
				e.Cancel = true;
				ShowMessageBox(
					GlobalizedResourceManager.GetString("MissingOutputPatternText"), 
					GlobalizedResourceManager.GetString("MissingOutputPatternCaption"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
			}
			else if (m_LogiclevelDefinitionBox.SelectedItem == null)
			{
				e.Cancel = true;
				ShowMessageBox(
					GlobalizedResourceManager.GetString("LogiclevelDefinitionPatternText"), 
					GlobalizedResourceManager.GetString("MissingOutputPatternCaption"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
			}
			else if (m_SelectedFunctionType == OutputFunctionType.WatchChimeFunctionType)
			{
				if (m_OffTimerUpDown.Value.TimeOfDay.Hours <= 0)
				{
					if (m_OffTimerUpDown.Value.TimeOfDay.Minutes <= 0)
					{
						if (m_OffTimerUpDown.Value.TimeOfDay.Seconds <= 0)
						{
							e.Cancel = true;
							ShowMessageBox(
								string.Format(GlobalizedResourceManager.GetString("OffTimerPeriodErrorText LOWER_LIMIT UPPER_LIMIT"), new object[] { }),
								GlobalizedResourceManager.GetString("InvalidOffTimerPeriodCaption"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
						}
					}
				}
			}
			// This hour check sits outside the chain above, so it runs even after an earlier
			// failure and can show a second message.
			if ( m_OffTimerUpDown.Value.TimeOfDay.Hours > 1) 
			{   
				e.Cancel = true;                					
				ShowMessageBox(
					string.Format(GlobalizedResourceManager.GetString("MaxTimeStringException"), new object[] {}), 
					GlobalizedResourceManager.GetString("InvalidOffTimerPeriodCaption"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
			}
		}
		#endregion /* OnCommonInfoValidatePage */

		private void m_AreasCheckedTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Recounts on every check change so Next tracks whether any area is checked.
			m_ControlPageAreaSelection.NextEnabled = (GetCheckedNodesCount(m_AreasCheckedTreeView.Nodes) > 0);
		}

		#region OnUserSelectionPageLoad
		private void OnUserSelectionPageLoad(object sender, EventArgs e)
		{
			// Reselects the earlier user; Next stays disabled until one is chosen.
			m_UserListBox.DataSource = ValmemexSession.CurrentPanel.GetPanelUserSortedList(true);
			m_UserListBox.SelectedItem = m_UserActiveOutputFunstionUser;
			this.m_ControlPageUserSelection.NextEnabled = m_UserListBox.SelectedItem != null;
		}
		#endregion /* OnUserSelectionPageLoad */

		#region OnUserSelectionValidatePage
		private void OnUserSelectionValidatePage(object sender, CancelEventArgs e)
		{
			// Stores null when nothing is selected.
			m_UserActiveOutputFunstionUser = m_UserListBox.SelectedItem as PanelUser;
		}
		#endregion /* OnUserSelectionValidatePage */

		#region OnUserListBoxSelectedValueChanged
		private void OnUserListBoxSelectedValueChanged(object sender, EventArgs e)
		{
			this.m_ControlPageUserSelection.NextEnabled = this.m_UserListBox.SelectedItem != null;
		}
		#endregion /* OnUserListBoxSelectedValueChanged */

		#region OnKeypadSelectionPageLoad
		private void OnKeypadSelectionPageLoad(object sender, EventArgs e)
		{
			// Items are the keypads' display strings; previously chosen keypads are checked again
			// by matching their Name to the item text.
			m_KeypadsCheckedListBox.Items.Clear();
			foreach (Device keypad in ValmemexSession.CurrentPanel.GetConnectedControlCenterList())
			{
				m_KeypadsCheckedListBox.Items.Add(keypad.ToString());
			}

			foreach (SystemKeypadDevice connectedKeypad in m_SelectedKeypadList)
			{
				for (int i=0; i < m_KeypadsCheckedListBox.Items.Count; i++)
				{
					if (connectedKeypad.Name == m_KeypadsCheckedListBox.Items[i].ToString())
					{
						// IndexOf returns the first item equal to this text, which is i unless an
						// earlier item has the same text.
						m_KeypadsCheckedListBox.SetItemChecked(m_KeypadsCheckedListBox.Items.IndexOf(m_KeypadsCheckedListBox.Items[i]), true);
					}
				}
			}
			// Next requires at least one checked keypad.
			m_ControlPageKeypadSelection.NextEnabled = m_KeypadsCheckedListBox.CheckedItems.Count > 0;
		}
		#endregion /* OnKeypadSelectionPageLoad */

		#region OnKeypadChekedListBoxSelectedValueChanged
		private void OnKeypadChekedListBoxSelectedValueChanged(object sender, EventArgs e)
		{
			// Recomputes Next from the checked count whenever the list's selected value changes.
			m_ControlPageKeypadSelection.NextEnabled = m_KeypadsCheckedListBox.CheckedItems.Count > 0;
		}
		#endregion /* OnKeypadChekedListBoxSelectedValueChanged */
	}
}
