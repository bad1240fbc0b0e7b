/*
 * Runs a multi-page wizard dialog that edits the SpecialDay passed to the constructor. Each page
 * copies that object's values into its controls when it loads, and writes the controls back into
 * the object when it is validated, so later pages and the summary see what earlier pages
 * committed. The first page's repeat choice sets the route: it leads to the custom-repeat page,
 * the Easter offset page, or straight to the summary. The recurrence and summary pages set their
 * Back targets to match. The summary asks the object for its next occurrence and enables Finish
 * only when one is found. Finish closes with OK, and Cancel asks for confirmation first.
 */
using Ixdalin.VALMEMEX.Domain;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A fixed-size modal dialog. Its DialogResult becomes OK only through the Finish button, and
    /// by then every visited page has already written its values into the edited SpecialDay.
    /// </summary>
    public class HolidayWizard : IxdalinForm
    {
        /// <summary>
        /// The object being edited. Pages write into it in place as they are validated, so values
        /// from pages the user has passed are already stored even if the dialog is later cancelled.
        /// </summary>
        private SpecialDay m_SpecialDay;
        private WizardControl m_WizardControl;
        private GradientPanel m_PageTitleGradientPanel;
        private WizardContainer m_WizardContainer;
        private Label m_ControlPageTitleLabel;
        private WizardControlPage m_ControlPageCustomRepeatInfo;
        private WizardControlPage m_ControlPageHolidayCommonInfo;
        private Label m_HolidayNameLabel;
        private TextBox m_HolidayNameTextBox;
        private ComboBox m_DayModelComboBox;
        private Label m_AccessTimesLabel;
        private Label m_PriorityLabel;
        private NumericUpDown m_PriorityNumericUpDown;
        /// <summary>
        /// Preview strip showing the chosen day model's three time intervals. The designer turns
        /// user interaction off, so it only displays values.
        /// </summary>
        private AdminX.UI.MapPlugIn.TimeGlider m_TimeGlider;
        private WizardControlPage m_ControlPageSummary;
        private Label m_NextOccurrenceLabel;
        private Label m_DateInThisYearLabel;
        private Label m_NextOccurrenceValueLabel;
        private Label m_DateInThisYearValueLabel;
        private MonthCalendar m_MonthCalendar;
        private Label m_DayModelPreviewLabel;
        private Label m_EarliestDateLabel;
        private DateTimePicker m_EarliestDatePicker;
        private Label m_RepeatLabel;
        private ComboBox m_MainRepeatComboBox;
        private Label m_CustomFrequencyLabel;
        private ComboBox m_CustomFrequencyComboBox;
        private GroupBox m_CustomMonthGroupbox;
        private ComboBox m_CustomMonthDayOfWeekComboBox;
        private ComboBox m_CustomMonthDayOfWeekInstanceComboBox;
        private RadioButton m_CustomMonthByDayOfWeekRadioButton;
        private GroupBox m_CustomAnnualGroupBox;
        private ComboBox m_CustomAnnualDayOfWeekInstanceComboBox;
        private RadioButton m_CustomAnnualByDayOfWeekRadioButton;
        private RadioButton m_CustomAnnualByDayRadioButton;
        private ComboBox m_CustomMonthDayComboBox;
        private RadioButton m_CustomMonthByDayRadioButton;
        private ComboBox m_CustomAnnualDayOfWeekComboBox;
        private ComboBox m_CustomAnnualDayOfWeekMonthComboBox;
        private Label m_CustomAnnualOfLabel;
        /// <summary>
        /// Shown only on the Custom and Easter routes, between the repeat details and the summary.
        /// </summary>
        private WizardControlPage m_ControlPageRecurranceInfo;
        private RadioButtonAdv m_RecurranceRepeatUntilRadioButton;
        private RadioButtonAdv m_RecurranceNoEndDateRadioButton;
        private DateTimePicker m_RecurranceEndDatePicker;
        private TextBox m_SummaryDescriptionTextBox;
        private Label m_SummaryDescriptionLabel;
        private DateTimePicker m_CustomAnnualDatePicker;
        private WizardControlPage m_ControlPageEasterOffsetInfo;
        private Label m_OffsetLabel;
        private ComboBox m_OffsetComboBox;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run before Localize and the dropdown binding, because both
        /// touch the controls it creates. The data sources must be bound before any page-load
        /// handler sets SelectedItem on them.
        /// </summary>
        public HolidayWizard(SpecialDay specialDay)
        {
            m_SpecialDay = specialDay;
            InitializeComponent();

            Localize();

            // Hook the dropdowns
            m_MainRepeatComboBox.DataSource = DropDownConverter.GetValues(typeof(SpecialDayRepeatOptions));
            // Dropdown items come from DropDownConverter and are selected by the text that the
            // matching ConvertToString returns. Handlers read them back through
            // SelectedItem.ToString() and ConvertFromString, so the two conversions must produce
            // matching text.
            m_OffsetComboBox.DataSource = DropDownConverter.GetValues(typeof(EasterBasedSpecialDays));
            m_OffsetComboBox.SelectedItem = EasterBasedSpecialDays.ConvertToString(m_SpecialDay.OffsetFromEaster);
            m_DayModelComboBox.DataSource = ValmemexSession.CurrentPanel.DayModelListPP;
            // Binding a list selects its first entry, so the selection is cleared here to avoid
            // preselecting a day model. CommonInfoCardComplete stays false until a model is chosen
            // or loaded from the SpecialDay.
            m_DayModelComboBox.SelectedItem = null;
            m_CustomFrequencyComboBox.DataSource = DropDownConverter.GetValues(typeof(SpecialDayCustomFrequencyOptions));
            m_CustomAnnualDayOfWeekComboBox.DataSource = DropDownConverter.GetValues(typeof(SpecialDayWeekdayOptions));
            m_CustomAnnualDayOfWeekInstanceComboBox.DataSource = DropDownConverter.GetValues(typeof(SpecialDayWeekdayInstanceOptions));
            m_CustomAnnualDayOfWeekMonthComboBox.DataSource = DropDownConverter.GetValues(typeof(MonthOptions));
            // Added as items rather than bound. Each item is a boxed int, which lets the custom
            // page select by the stored int and cast SelectedItem straight back to int.
            m_CustomMonthDayComboBox.Items.AddRange(GetDayNumbers());
            m_CustomMonthDayOfWeekComboBox.DataSource = DropDownConverter.GetValues(typeof(SpecialDayWeekdayOptions));
            m_CustomMonthDayOfWeekInstanceComboBox.DataSource = DropDownConverter.GetValues(typeof(SpecialDayWeekdayInstanceOptions));

            // The designer leaves the Easter offset page selected, so this assignment is needed
            // for the wizard to open on the name and common-info page.
            m_WizardControl.SelectedPage = m_ControlPageHolidayCommonInfo;
        }

        /// <summary>
        /// Replaces the placeholder texts assigned in InitializeComponent with resource strings. It
        /// must run after InitializeComponent or the designer texts would win.
        /// </summary>
        private void Localize()
        {
            //Dialog Title
            Text = GlobalizedResourceManager.GetString("HolidayWizardTitle");

            //button Text
            m_WizardControl.BackButton.Text = GlobalizedResourceManager.GetString("BackButtonText");
            m_WizardControl.CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
            m_WizardControl.FinishButton.Text = GlobalizedResourceManager.GetString("FinishButtonText");
            m_WizardControl.HelpButton.Text = GlobalizedResourceManager.GetString("HelpButtonText");
            m_WizardControl.NextButton.Text = GlobalizedResourceManager.GetString("NextButtonText");

            //pages title and description
            m_ControlPageHolidayCommonInfo.Description = GlobalizedResourceManager.GetString("ControlPageHolidayCommonInfoTitle");
            // Each page uses one resource key for both its Title and Description, so both show the
            // same string.
            m_ControlPageHolidayCommonInfo.Title = GlobalizedResourceManager.GetString("ControlPageHolidayCommonInfoTitle");
            m_ControlPageCustomRepeatInfo.Description = GlobalizedResourceManager.GetString("ControlPageCustomRepeatInfoTitle");
            m_ControlPageCustomRepeatInfo.Title = GlobalizedResourceManager.GetString("ControlPageCustomRepeatInfoTitle");
            m_ControlPageRecurranceInfo.Description = GlobalizedResourceManager.GetString("ControlPageRecurranceInfoTitle");
            m_ControlPageRecurranceInfo.Title = GlobalizedResourceManager.GetString("ControlPageRecurranceInfoTitle");
            m_ControlPageSummary.Description = GlobalizedResourceManager.GetString("ControlPageSummaryTitle");
            m_ControlPageSummary.Title = GlobalizedResourceManager.GetString("ControlPageSummaryTitle");

            // Holiday Common Info
            m_HolidayNameLabel.Text = GlobalizedResourceManager.GetString("HolidayNameLabelText");
            m_AccessTimesLabel.Text = GlobalizedResourceManager.GetString("Holiday.AccessTimes.DisplayName");
            m_PriorityLabel.Text = GlobalizedResourceManager.GetString("Holiday.Priority.DisplayName");
            m_EarliestDateLabel.Text = GlobalizedResourceManager.GetString("Holiday.EarliestDate.DisplayName");
            m_RepeatLabel.Text = GlobalizedResourceManager.GetString("HolidayWizard.RepeatLabel");
            m_DayModelPreviewLabel.Text = GlobalizedResourceManager.GetString("AccessTimesPreviewLabelText");


            // Custom Repeat Info
            m_CustomFrequencyLabel.Text = GlobalizedResourceManager.GetString("HolidayWizard.CustomFrequencyLabel");
            m_CustomAnnualByDayOfWeekRadioButton.Text = GlobalizedResourceManager.GetString("HolidayWizard.AnnualByDayOfWeekLabel");
            m_CustomAnnualByDayRadioButton.Text = GlobalizedResourceManager.GetString("HolidayWizard.AnnualByDayLabel");
            m_CustomAnnualOfLabel.Text = GlobalizedResourceManager.GetString("HolidayWizard.OfLabel");
            m_CustomMonthByDayOfWeekRadioButton.Text = GlobalizedResourceManager.GetString("HolidayWizard.MonthByDayOfWeekLabel");
            m_CustomMonthByDayRadioButton.Text = GlobalizedResourceManager.GetString("HolidayWizard.MonthByDayLabel");

            // Recurrance Info
            m_RecurranceNoEndDateRadioButton.Text = GlobalizedResourceManager.GetString("NoEndDate");
            m_RecurranceRepeatUntilRadioButton.Text = GlobalizedResourceManager.GetString("RepeatUntil");

            //Summary
            m_DateInThisYearLabel.Text = GlobalizedResourceManager.GetString("DateInThisYearLabelText");
            m_NextOccurrenceLabel.Text = GlobalizedResourceManager.GetString("Holiday.NextOccurrence.DisplayName");
            m_SummaryDescriptionLabel.Text = GlobalizedResourceManager.GetString("Holiday.HolidayDescription.DisplayName");

            //Mapped Holiday Description
            m_ControlPageEasterOffsetInfo.Description = GlobalizedResourceManager.GetString("ControlPageEasterOffsetInfoTitle");
            // The designer set this title from the OffsetFromEaster key. This line replaces it
            // with the page-title key used for the description.
            m_ControlPageEasterOffsetInfo.Title = GlobalizedResourceManager.GetString("ControlPageEasterOffsetInfoTitle");
            m_OffsetLabel.Text = GlobalizedResourceManager.GetString("OffsetFromEaster");

            // Cancel must not trigger page validation
            m_WizardControl.CancelButton.CausesValidation = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base class handles the controls
            // added to the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Win Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayWizard));
            this.m_WizardControl = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.m_PageTitleGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_ControlPageTitleLabel = new System.Windows.Forms.Label();
            this.m_WizardContainer = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.m_ControlPageHolidayCommonInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_MainRepeatComboBox = new System.Windows.Forms.ComboBox();
            this.m_RepeatLabel = new System.Windows.Forms.Label();
            this.m_EarliestDateLabel = new System.Windows.Forms.Label();
            this.m_EarliestDatePicker = new System.Windows.Forms.DateTimePicker();
            this.m_DayModelPreviewLabel = new System.Windows.Forms.Label();
            this.m_TimeGlider = new AdminX.UI.MapPlugIn.TimeGlider();
            this.m_PriorityLabel = new System.Windows.Forms.Label();
            this.m_PriorityNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_DayModelComboBox = new System.Windows.Forms.ComboBox();
            this.m_AccessTimesLabel = new System.Windows.Forms.Label();
            this.m_HolidayNameLabel = new System.Windows.Forms.Label();
            this.m_HolidayNameTextBox = new System.Windows.Forms.TextBox();
            this.m_ControlPageCustomRepeatInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_CustomAnnualGroupBox = new System.Windows.Forms.GroupBox();
            this.m_CustomAnnualDatePicker = new System.Windows.Forms.DateTimePicker();
            this.m_CustomAnnualOfLabel = new System.Windows.Forms.Label();
            this.m_CustomAnnualDayOfWeekMonthComboBox = new System.Windows.Forms.ComboBox();
            this.m_CustomAnnualDayOfWeekComboBox = new System.Windows.Forms.ComboBox();
            this.m_CustomAnnualDayOfWeekInstanceComboBox = new System.Windows.Forms.ComboBox();
            this.m_CustomAnnualByDayOfWeekRadioButton = new System.Windows.Forms.RadioButton();
            this.m_CustomAnnualByDayRadioButton = new System.Windows.Forms.RadioButton();
            this.m_CustomMonthGroupbox = new System.Windows.Forms.GroupBox();
            this.m_CustomMonthDayComboBox = new System.Windows.Forms.ComboBox();
            this.m_CustomMonthByDayRadioButton = new System.Windows.Forms.RadioButton();
            this.m_CustomMonthDayOfWeekComboBox = new System.Windows.Forms.ComboBox();
            this.m_CustomMonthDayOfWeekInstanceComboBox = new System.Windows.Forms.ComboBox();
            this.m_CustomMonthByDayOfWeekRadioButton = new System.Windows.Forms.RadioButton();
            this.m_CustomFrequencyLabel = new System.Windows.Forms.Label();
            this.m_CustomFrequencyComboBox = new System.Windows.Forms.ComboBox();
            this.m_ControlPageRecurranceInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_RecurranceEndDatePicker = new System.Windows.Forms.DateTimePicker();
            this.m_RecurranceRepeatUntilRadioButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.m_RecurranceNoEndDateRadioButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.m_ControlPageSummary = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_SummaryDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.m_SummaryDescriptionLabel = new System.Windows.Forms.Label();
            this.m_MonthCalendar = new System.Windows.Forms.MonthCalendar();
            this.m_NextOccurrenceValueLabel = new System.Windows.Forms.Label();
            this.m_DateInThisYearValueLabel = new System.Windows.Forms.Label();
            this.m_NextOccurrenceLabel = new System.Windows.Forms.Label();
            this.m_DateInThisYearLabel = new System.Windows.Forms.Label();
            this.m_ControlPageEasterOffsetInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_OffsetLabel = new System.Windows.Forms.Label();
            this.m_OffsetComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).BeginInit();
            this.m_WizardControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).BeginInit();
            this.m_PageTitleGradientPanel.SuspendLayout();
            this.m_WizardContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageHolidayCommonInfo)).BeginInit();
            this.m_ControlPageHolidayCommonInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PriorityNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageCustomRepeatInfo)).BeginInit();
            this.m_ControlPageCustomRepeatInfo.SuspendLayout();
            this.m_CustomAnnualGroupBox.SuspendLayout();
            this.m_CustomMonthGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageRecurranceInfo)).BeginInit();
            this.m_ControlPageRecurranceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RecurranceRepeatUntilRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RecurranceNoEndDateRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageSummary)).BeginInit();
            this.m_ControlPageSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageEasterOffsetInfo)).BeginInit();
            this.m_ControlPageEasterOffsetInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_WizardControl
            // 
            this.m_WizardControl.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.BackButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.BackButton.Location = new System.Drawing.Point(317, 362);
            this.m_WizardControl.BackButton.Name = "backButton";
            this.m_WizardControl.BackButton.Text = "<< Back";
            this.m_WizardControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_WizardControl.Banner = null;
            this.m_WizardControl.BannerPanel = this.m_PageTitleGradientPanel;
            this.m_WizardControl.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.CancelButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_WizardControl.CancelButton.Location = new System.Drawing.Point(237, 362);
            this.m_WizardControl.CancelButton.Name = "cancelButton";
            this.m_WizardControl.CancelButton.Text = "Cancel";
            this.m_WizardControl.Controls.Add(this.m_WizardContainer);
            this.m_WizardControl.Controls.Add(this.m_PageTitleGradientPanel);
            this.m_WizardControl.Description = null;
            this.m_WizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WizardControl.FinishButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.FinishButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.FinishButton.Enabled = false;
            this.m_WizardControl.FinishButton.Location = new System.Drawing.Point(472, 362);
            this.m_WizardControl.FinishButton.Name = "finishButton";
            this.m_WizardControl.FinishButton.Text = "Finish";
            this.m_WizardControl.FinishButton.Click += new System.EventHandler(this.OnFinishButtonClick);
            this.m_WizardControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_WizardControl.ForeColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.m_WizardControl.GridBagLayout.ContainerControl = this.m_WizardControl;
            this.m_WizardControl.HelpButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.HelpButton.Location = new System.Drawing.Point(472, 362);
            this.m_WizardControl.HelpButton.Name = "helpButton";
            this.m_WizardControl.HelpButton.Text = "Help";
            this.m_WizardControl.HelpButton.Visible = false;
            this.m_WizardControl.Location = new System.Drawing.Point(0, 0);
            this.m_WizardControl.Name = "m_WizardControl";
            this.m_WizardControl.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.NextButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.NextButton.Location = new System.Drawing.Point(392, 362);
            this.m_WizardControl.NextButton.Name = "nextButton";
            this.m_WizardControl.NextButton.Text = "Next >>";
            this.m_WizardControl.SelectedWizardPage = this.m_ControlPageEasterOffsetInfo;
            this.m_WizardControl.Size = new System.Drawing.Size(552, 390);
            this.m_WizardControl.TabIndex = 0;
            this.m_WizardControl.Title = this.m_ControlPageTitleLabel;
            this.m_WizardControl.WizardPageContainer = this.m_WizardContainer;
            this.m_WizardControl.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
        this.m_ControlPageHolidayCommonInfo,        this.m_ControlPageEasterOffsetInfo,
        this.m_ControlPageCustomRepeatInfo,
        this.m_ControlPageRecurranceInfo,        this.m_ControlPageSummary};
            this.m_WizardControl.BeforeNext += new System.ComponentModel.CancelEventHandler(this.OnWizardControlBeforeNext);
            // 
            // m_PageTitleGradientPanel
            // 
            this.m_PageTitleGradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(253, 254, 253), System.Drawing.Color.FromArgb(231, 240, 220));
            this.m_PageTitleGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_PageTitleGradientPanel.BorderColor = System.Drawing.Color.Black;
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
            this.m_ControlPageTitleLabel.Size = new System.Drawing.Size(107, 13);
            this.m_ControlPageTitleLabel.TabIndex = 1;
            this.m_ControlPageTitleLabel.Text = "Repeat Monthly";
            // 
            // m_WizardContainer
            // 
            this.m_WizardContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_WizardContainer.Controls.Add(this.m_ControlPageHolidayCommonInfo);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageEasterOffsetInfo);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageCustomRepeatInfo);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageRecurranceInfo);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageSummary);
            this.m_WizardContainer.Location = new System.Drawing.Point(0, 70);
            this.m_WizardContainer.Name = "m_WizardContainer";
            this.m_WizardContainer.Size = new System.Drawing.Size(552, 279);
            this.m_WizardContainer.TabIndex = 1;
            // 
            // m_ControlPageHolidayCommonInfo
            // 
            this.m_ControlPageHolidayCommonInfo.BackEnabled = false;
            this.m_ControlPageHolidayCommonInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageHolidayCommonInfo.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageHolidayCommonInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageHolidayCommonInfo.CancelOverFinish = false;
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_MainRepeatComboBox);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_RepeatLabel);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_EarliestDateLabel);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_EarliestDatePicker);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_DayModelPreviewLabel);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_TimeGlider);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_PriorityLabel);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_PriorityNumericUpDown);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_DayModelComboBox);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_AccessTimesLabel);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_HolidayNameLabel);
            this.m_ControlPageHolidayCommonInfo.Controls.Add(this.m_HolidayNameTextBox);
            this.m_ControlPageHolidayCommonInfo.Description = "Name and Common Information";
            this.m_ControlPageHolidayCommonInfo.FinishEnabled = false;
            this.m_ControlPageHolidayCommonInfo.FullPage = false;
            this.m_ControlPageHolidayCommonInfo.HelpVisible = false;
            this.m_ControlPageHolidayCommonInfo.LayoutName = "Card1";
            this.m_ControlPageHolidayCommonInfo.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageHolidayCommonInfo.Name = "m_ControlPageHolidayCommonInfo";
            this.m_ControlPageHolidayCommonInfo.NextPage = this.m_ControlPageEasterOffsetInfo;
            this.m_ControlPageHolidayCommonInfo.PreviousPage = null;
            this.m_ControlPageHolidayCommonInfo.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageHolidayCommonInfo.TabIndex = 6;
            this.m_ControlPageHolidayCommonInfo.Title = "Name and Common Information";
            this.m_ControlPageHolidayCommonInfo.PageLoad += new System.EventHandler(this.OnHolidayCommonInfoPageLoad);
            this.m_ControlPageHolidayCommonInfo.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnControlPageHolidayCommonInfoValidatePage);
            // 
            // m_MainRepeatComboBox
            // 
            this.m_MainRepeatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_MainRepeatComboBox.FormattingEnabled = true;
            this.m_MainRepeatComboBox.Location = new System.Drawing.Point(210, 138);
            this.m_MainRepeatComboBox.Name = "m_MainRepeatComboBox";
            this.m_MainRepeatComboBox.Size = new System.Drawing.Size(121, 23);
            this.m_MainRepeatComboBox.TabIndex = 4;
            this.m_MainRepeatComboBox.SelectedIndexChanged += new System.EventHandler(this.OnMainRepeatComboBoxSelectedIndexChanged);
            // 
            // m_RepeatLabel
            // 
            this.m_RepeatLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_RepeatLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RepeatLabel.ForeColor = System.Drawing.Color.White;
            this.m_RepeatLabel.Location = new System.Drawing.Point(20, 137);
            this.m_RepeatLabel.Name = "m_RepeatLabel";
            this.m_RepeatLabel.Size = new System.Drawing.Size(184, 23);
            this.m_RepeatLabel.TabIndex = 26;
            this.m_RepeatLabel.Text = "REPEAT";
            this.m_RepeatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_EarliestDateLabel
            // 
            this.m_EarliestDateLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_EarliestDateLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_EarliestDateLabel.ForeColor = System.Drawing.Color.White;
            this.m_EarliestDateLabel.Location = new System.Drawing.Point(20, 112);
            this.m_EarliestDateLabel.Name = "m_EarliestDateLabel";
            this.m_EarliestDateLabel.Size = new System.Drawing.Size(184, 23);
            this.m_EarliestDateLabel.TabIndex = 17;
            this.m_EarliestDateLabel.Text = "DATE";
            this.m_EarliestDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_EarliestDatePicker
            // 
            this.m_EarliestDatePicker.CustomFormat = "";
            this.m_EarliestDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_EarliestDatePicker.Location = new System.Drawing.Point(210, 111);
            this.m_EarliestDatePicker.MaxDate = new System.DateTime(2036, 12, 31, 0, 0, 0, 0);
            this.m_EarliestDatePicker.MinDate = new System.DateTime(1969, 1, 1, 0, 0, 0, 0);
            this.m_EarliestDatePicker.Name = "m_EarliestDatePicker";
            this.m_EarliestDatePicker.Size = new System.Drawing.Size(100, 21);
            this.m_EarliestDatePicker.TabIndex = 3;
            // 
            // m_DayModelPreviewLabel
            // 
            this.m_DayModelPreviewLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_DayModelPreviewLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DayModelPreviewLabel.ForeColor = System.Drawing.Color.White;
            this.m_DayModelPreviewLabel.Location = new System.Drawing.Point(29, 187);
            this.m_DayModelPreviewLabel.Name = "m_DayModelPreviewLabel";
            this.m_DayModelPreviewLabel.Size = new System.Drawing.Size(495, 23);
            this.m_DayModelPreviewLabel.TabIndex = 25;
            this.m_DayModelPreviewLabel.Text = "Access Times Preview";
            this.m_DayModelPreviewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_TimeGlider
            // 
            this.m_TimeGlider.AllowUserInteraction = false;
            this.m_TimeGlider.BackColor = System.Drawing.SystemColors.Window;
            this.m_TimeGlider.Location = new System.Drawing.Point(26, 213);
            this.m_TimeGlider.Name = "m_TimeGlider";
            this.m_TimeGlider.Size = new System.Drawing.Size(498, 33);
            this.m_TimeGlider.TabIndex = 24;
            // 
            // m_PriorityLabel
            // 
            this.m_PriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_PriorityLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PriorityLabel.ForeColor = System.Drawing.Color.White;
            this.m_PriorityLabel.Location = new System.Drawing.Point(34, 82);
            this.m_PriorityLabel.Name = "m_PriorityLabel";
            this.m_PriorityLabel.Size = new System.Drawing.Size(170, 23);
            this.m_PriorityLabel.TabIndex = 23;
            this.m_PriorityLabel.Text = "PRIORITY";
            this.m_PriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_PriorityNumericUpDown
            // 
            this.m_PriorityNumericUpDown.Location = new System.Drawing.Point(210, 84);
            this.m_PriorityNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PriorityNumericUpDown.Name = "m_PriorityNumericUpDown";
            this.m_PriorityNumericUpDown.Size = new System.Drawing.Size(100, 21);
            this.m_PriorityNumericUpDown.TabIndex = 2;
            this.m_PriorityNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_PriorityNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_DayModelComboBox
            // 
            this.m_DayModelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_DayModelComboBox.FormattingEnabled = true;
            this.m_DayModelComboBox.Location = new System.Drawing.Point(210, 55);
            this.m_DayModelComboBox.Name = "m_DayModelComboBox";
            this.m_DayModelComboBox.Size = new System.Drawing.Size(217, 23);
            this.m_DayModelComboBox.TabIndex = 1;
            this.m_DayModelComboBox.SelectedIndexChanged += new System.EventHandler(this.OnDayModelSelectionChanged);
            // 
            // m_AccessTimesLabel
            // 
            this.m_AccessTimesLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_AccessTimesLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_AccessTimesLabel.ForeColor = System.Drawing.Color.White;
            this.m_AccessTimesLabel.Location = new System.Drawing.Point(31, 54);
            this.m_AccessTimesLabel.Name = "m_AccessTimesLabel";
            this.m_AccessTimesLabel.Size = new System.Drawing.Size(173, 23);
            this.m_AccessTimesLabel.TabIndex = 15;
            this.m_AccessTimesLabel.Text = "ACCESS TIMES";
            this.m_AccessTimesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_HolidayNameLabel
            // 
            this.m_HolidayNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_HolidayNameLabel.Location = new System.Drawing.Point(28, 31);
            this.m_HolidayNameLabel.Name = "m_HolidayNameLabel";
            this.m_HolidayNameLabel.Size = new System.Drawing.Size(176, 15);
            this.m_HolidayNameLabel.TabIndex = 4;
            this.m_HolidayNameLabel.Text = "HOLIDAY NAME";
            this.m_HolidayNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_HolidayNameTextBox
            // 
            this.m_HolidayNameTextBox.Location = new System.Drawing.Point(210, 28);
            this.m_HolidayNameTextBox.MaxLength = 64;
            this.m_HolidayNameTextBox.Name = "m_HolidayNameTextBox";
            this.m_HolidayNameTextBox.Size = new System.Drawing.Size(217, 21);
            this.m_HolidayNameTextBox.TabIndex = 0;
            this.m_HolidayNameTextBox.TextChanged += new System.EventHandler(this.OnHolidayNameTextBoxTextChanged);
            this.m_HolidayNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnHolidayNameValidating);
            // 
            // m_ControlPageCustomRepeatInfo
            // 
            this.m_ControlPageCustomRepeatInfo.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageCustomRepeatInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageCustomRepeatInfo.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageCustomRepeatInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageCustomRepeatInfo.CancelOverFinish = false;
            this.m_ControlPageCustomRepeatInfo.Controls.Add(this.m_CustomAnnualGroupBox);
            this.m_ControlPageCustomRepeatInfo.Controls.Add(this.m_CustomMonthGroupbox);
            this.m_ControlPageCustomRepeatInfo.Controls.Add(this.m_CustomFrequencyLabel);
            this.m_ControlPageCustomRepeatInfo.Controls.Add(this.m_CustomFrequencyComboBox);
            this.m_ControlPageCustomRepeatInfo.Description = "Repeat Monthly";
            this.m_ControlPageCustomRepeatInfo.FinishEnabled = false;
            this.m_ControlPageCustomRepeatInfo.FullPage = false;
            this.m_ControlPageCustomRepeatInfo.HelpVisible = false;
            this.m_ControlPageCustomRepeatInfo.LayoutName = "Card3";
            this.m_ControlPageCustomRepeatInfo.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageCustomRepeatInfo.Name = "m_ControlPageCustomRepeatInfo";
            this.m_ControlPageCustomRepeatInfo.NextPage = this.m_ControlPageRecurranceInfo;
            this.m_ControlPageCustomRepeatInfo.PreviousPage = this.m_ControlPageHolidayCommonInfo;
            this.m_ControlPageCustomRepeatInfo.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageCustomRepeatInfo.TabIndex = 1;
            this.m_ControlPageCustomRepeatInfo.Title = "Repeat Monthly";
            this.m_ControlPageCustomRepeatInfo.PageLoad += new System.EventHandler(this.OnControlPageCustomRepeatInfoPageLoad);
            this.m_ControlPageCustomRepeatInfo.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnControlPageCustomRepeatInfoValidatePage);
            // 
            // m_CustomAnnualGroupBox
            // 
            this.m_CustomAnnualGroupBox.Controls.Add(this.m_CustomAnnualDatePicker);
            this.m_CustomAnnualGroupBox.Controls.Add(this.m_CustomAnnualOfLabel);
            this.m_CustomAnnualGroupBox.Controls.Add(this.m_CustomAnnualDayOfWeekMonthComboBox);
            this.m_CustomAnnualGroupBox.Controls.Add(this.m_CustomAnnualDayOfWeekComboBox);
            this.m_CustomAnnualGroupBox.Controls.Add(this.m_CustomAnnualDayOfWeekInstanceComboBox);
            this.m_CustomAnnualGroupBox.Controls.Add(this.m_CustomAnnualByDayOfWeekRadioButton);
            this.m_CustomAnnualGroupBox.Controls.Add(this.m_CustomAnnualByDayRadioButton);
            this.m_CustomAnnualGroupBox.Location = new System.Drawing.Point(45, 81);
            this.m_CustomAnnualGroupBox.Name = "m_CustomAnnualGroupBox";
            this.m_CustomAnnualGroupBox.Size = new System.Drawing.Size(466, 124);
            this.m_CustomAnnualGroupBox.TabIndex = 5;
            this.m_CustomAnnualGroupBox.TabStop = false;
            // 
            // m_CustomAnnualDatePicker
            // 
            this.m_CustomAnnualDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_CustomAnnualDatePicker.Location = new System.Drawing.Point(154, 20);
            this.m_CustomAnnualDatePicker.MaxDate = new System.DateTime(2036, 12, 31, 0, 0, 0, 0);
            this.m_CustomAnnualDatePicker.MinDate = new System.DateTime(1969, 1, 1, 0, 0, 0, 0);
            this.m_CustomAnnualDatePicker.Name = "m_CustomAnnualDatePicker";
            this.m_CustomAnnualDatePicker.Size = new System.Drawing.Size(100, 21);
            this.m_CustomAnnualDatePicker.TabIndex = 8;
            // 
            // m_CustomAnnualOfLabel
            // 
            this.m_CustomAnnualOfLabel.AutoSize = true;
            this.m_CustomAnnualOfLabel.Location = new System.Drawing.Point(208, 81);
            this.m_CustomAnnualOfLabel.Name = "m_CustomAnnualOfLabel";
            this.m_CustomAnnualOfLabel.Size = new System.Drawing.Size(22, 15);
            this.m_CustomAnnualOfLabel.TabIndex = 7;
            this.m_CustomAnnualOfLabel.Text = "OF";
            this.m_CustomAnnualOfLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_CustomAnnualDayOfWeekMonthComboBox
            // 
            this.m_CustomAnnualDayOfWeekMonthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CustomAnnualDayOfWeekMonthComboBox.FormattingEnabled = true;
            this.m_CustomAnnualDayOfWeekMonthComboBox.Location = new System.Drawing.Point(232, 78);
            this.m_CustomAnnualDayOfWeekMonthComboBox.Name = "m_CustomAnnualDayOfWeekMonthComboBox";
            this.m_CustomAnnualDayOfWeekMonthComboBox.Size = new System.Drawing.Size(141, 23);
            this.m_CustomAnnualDayOfWeekMonthComboBox.TabIndex = 6;
            // 
            // m_CustomAnnualDayOfWeekComboBox
            // 
            this.m_CustomAnnualDayOfWeekComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CustomAnnualDayOfWeekComboBox.FormattingEnabled = true;
            this.m_CustomAnnualDayOfWeekComboBox.Location = new System.Drawing.Point(301, 49);
            this.m_CustomAnnualDayOfWeekComboBox.Name = "m_CustomAnnualDayOfWeekComboBox";
            this.m_CustomAnnualDayOfWeekComboBox.Size = new System.Drawing.Size(146, 23);
            this.m_CustomAnnualDayOfWeekComboBox.TabIndex = 5;
            // 
            // m_CustomAnnualDayOfWeekInstanceComboBox
            // 
            this.m_CustomAnnualDayOfWeekInstanceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CustomAnnualDayOfWeekInstanceComboBox.FormattingEnabled = true;
            this.m_CustomAnnualDayOfWeekInstanceComboBox.Location = new System.Drawing.Point(154, 49);
            this.m_CustomAnnualDayOfWeekInstanceComboBox.Name = "m_CustomAnnualDayOfWeekInstanceComboBox";
            this.m_CustomAnnualDayOfWeekInstanceComboBox.Size = new System.Drawing.Size(141, 23);
            this.m_CustomAnnualDayOfWeekInstanceComboBox.TabIndex = 4;
            // 
            // m_CustomAnnualByDayOfWeekRadioButton
            // 
            this.m_CustomAnnualByDayOfWeekRadioButton.AutoSize = true;
            this.m_CustomAnnualByDayOfWeekRadioButton.Location = new System.Drawing.Point(11, 51);
            this.m_CustomAnnualByDayOfWeekRadioButton.Name = "m_CustomAnnualByDayOfWeekRadioButton";
            this.m_CustomAnnualByDayOfWeekRadioButton.Size = new System.Drawing.Size(90, 19);
            this.m_CustomAnnualByDayOfWeekRadioButton.TabIndex = 3;
            this.m_CustomAnnualByDayOfWeekRadioButton.TabStop = true;
            this.m_CustomAnnualByDayOfWeekRadioButton.Text = "REPEAT ON";
            this.m_CustomAnnualByDayOfWeekRadioButton.UseVisualStyleBackColor = true;
            this.m_CustomAnnualByDayOfWeekRadioButton.CheckedChanged += new System.EventHandler(this.OnCustomAnnualByDayOfWeekRadioButtonCheckedChanged);
            // 
            // m_CustomAnnualByDayRadioButton
            // 
            this.m_CustomAnnualByDayRadioButton.AutoSize = true;
            this.m_CustomAnnualByDayRadioButton.Location = new System.Drawing.Point(11, 22);
            this.m_CustomAnnualByDayRadioButton.Name = "m_CustomAnnualByDayRadioButton";
            this.m_CustomAnnualByDayRadioButton.Size = new System.Drawing.Size(62, 19);
            this.m_CustomAnnualByDayRadioButton.TabIndex = 0;
            this.m_CustomAnnualByDayRadioButton.TabStop = true;
            this.m_CustomAnnualByDayRadioButton.Text = "EVERY";
            this.m_CustomAnnualByDayRadioButton.UseVisualStyleBackColor = true;
            this.m_CustomAnnualByDayRadioButton.CheckedChanged += new System.EventHandler(this.OnCustomAnnualByDayRadioButtonCheckedChanged);
            // 
            // m_CustomMonthGroupbox
            // 
            this.m_CustomMonthGroupbox.Controls.Add(this.m_CustomMonthDayComboBox);
            this.m_CustomMonthGroupbox.Controls.Add(this.m_CustomMonthByDayRadioButton);
            this.m_CustomMonthGroupbox.Controls.Add(this.m_CustomMonthDayOfWeekComboBox);
            this.m_CustomMonthGroupbox.Controls.Add(this.m_CustomMonthDayOfWeekInstanceComboBox);
            this.m_CustomMonthGroupbox.Controls.Add(this.m_CustomMonthByDayOfWeekRadioButton);
            this.m_CustomMonthGroupbox.Location = new System.Drawing.Point(45, 81);
            this.m_CustomMonthGroupbox.Name = "m_CustomMonthGroupbox";
            this.m_CustomMonthGroupbox.Size = new System.Drawing.Size(466, 85);
            this.m_CustomMonthGroupbox.TabIndex = 2;
            this.m_CustomMonthGroupbox.TabStop = false;
            this.m_CustomMonthGroupbox.Visible = false;
            // 
            // m_CustomMonthDayComboBox
            // 
            this.m_CustomMonthDayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CustomMonthDayComboBox.FormattingEnabled = true;
            this.m_CustomMonthDayComboBox.Location = new System.Drawing.Point(105, 47);
            this.m_CustomMonthDayComboBox.Name = "m_CustomMonthDayComboBox";
            this.m_CustomMonthDayComboBox.Size = new System.Drawing.Size(44, 23);
            this.m_CustomMonthDayComboBox.TabIndex = 4;
            // 
            // m_CustomMonthByDayRadioButton
            // 
            this.m_CustomMonthByDayRadioButton.AutoSize = true;
            this.m_CustomMonthByDayRadioButton.Location = new System.Drawing.Point(11, 50);
            this.m_CustomMonthByDayRadioButton.Name = "m_CustomMonthByDayRadioButton";
            this.m_CustomMonthByDayRadioButton.Size = new System.Drawing.Size(84, 19);
            this.m_CustomMonthByDayRadioButton.TabIndex = 3;
            this.m_CustomMonthByDayRadioButton.TabStop = true;
            this.m_CustomMonthByDayRadioButton.Text = "Repeat On";
            this.m_CustomMonthByDayRadioButton.UseVisualStyleBackColor = true;
            this.m_CustomMonthByDayRadioButton.CheckedChanged += new System.EventHandler(this.OnCustomMonthByDayRadioButtonCheckedChanged);
            // 
            // m_CustomMonthDayOfWeekComboBox
            // 
            this.m_CustomMonthDayOfWeekComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CustomMonthDayOfWeekComboBox.FormattingEnabled = true;
            this.m_CustomMonthDayOfWeekComboBox.Location = new System.Drawing.Point(232, 21);
            this.m_CustomMonthDayOfWeekComboBox.Name = "m_CustomMonthDayOfWeekComboBox";
            this.m_CustomMonthDayOfWeekComboBox.Size = new System.Drawing.Size(146, 23);
            this.m_CustomMonthDayOfWeekComboBox.TabIndex = 2;
            // 
            // m_CustomMonthDayOfWeekInstanceComboBox
            // 
            this.m_CustomMonthDayOfWeekInstanceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CustomMonthDayOfWeekInstanceComboBox.FormattingEnabled = true;
            this.m_CustomMonthDayOfWeekInstanceComboBox.Location = new System.Drawing.Point(105, 21);
            this.m_CustomMonthDayOfWeekInstanceComboBox.Name = "m_CustomMonthDayOfWeekInstanceComboBox";
            this.m_CustomMonthDayOfWeekInstanceComboBox.Size = new System.Drawing.Size(121, 23);
            this.m_CustomMonthDayOfWeekInstanceComboBox.TabIndex = 1;
            // 
            // m_CustomMonthByDayOfWeekRadioButton
            // 
            this.m_CustomMonthByDayOfWeekRadioButton.AutoSize = true;
            this.m_CustomMonthByDayOfWeekRadioButton.Location = new System.Drawing.Point(11, 22);
            this.m_CustomMonthByDayOfWeekRadioButton.Name = "m_CustomMonthByDayOfWeekRadioButton";
            this.m_CustomMonthByDayOfWeekRadioButton.Size = new System.Drawing.Size(46, 19);
            this.m_CustomMonthByDayOfWeekRadioButton.TabIndex = 0;
            this.m_CustomMonthByDayOfWeekRadioButton.TabStop = true;
            this.m_CustomMonthByDayOfWeekRadioButton.Text = "The";
            this.m_CustomMonthByDayOfWeekRadioButton.UseVisualStyleBackColor = true;
            this.m_CustomMonthByDayOfWeekRadioButton.CheckedChanged += new System.EventHandler(this.OnCustomMonthByDayOfWeekRadioButtonCheckedChanged);
            // 
            // m_CustomFrequencyLabel
            // 
            this.m_CustomFrequencyLabel.Location = new System.Drawing.Point(3, 33);
            this.m_CustomFrequencyLabel.Name = "m_CustomFrequencyLabel";
            this.m_CustomFrequencyLabel.Size = new System.Drawing.Size(191, 18);
            this.m_CustomFrequencyLabel.TabIndex = 1;
            this.m_CustomFrequencyLabel.Text = "REPEAT";
            this.m_CustomFrequencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_CustomFrequencyComboBox
            // 
            this.m_CustomFrequencyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CustomFrequencyComboBox.FormattingEnabled = true;
            this.m_CustomFrequencyComboBox.Location = new System.Drawing.Point(199, 33);
            this.m_CustomFrequencyComboBox.Name = "m_CustomFrequencyComboBox";
            this.m_CustomFrequencyComboBox.Size = new System.Drawing.Size(121, 23);
            this.m_CustomFrequencyComboBox.TabIndex = 0;
            this.m_CustomFrequencyComboBox.SelectedIndexChanged += new System.EventHandler(this.OnCustomFrequencyComboBoxSelectedIndexChanged);
            // 
            // m_ControlPageRecurranceInfo
            // 
            this.m_ControlPageRecurranceInfo.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageRecurranceInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageRecurranceInfo.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageRecurranceInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageRecurranceInfo.CancelOverFinish = false;
            this.m_ControlPageRecurranceInfo.Controls.Add(this.m_RecurranceEndDatePicker);
            this.m_ControlPageRecurranceInfo.Controls.Add(this.m_RecurranceRepeatUntilRadioButton);
            this.m_ControlPageRecurranceInfo.Controls.Add(this.m_RecurranceNoEndDateRadioButton);
            this.m_ControlPageRecurranceInfo.Description = "This is the description of the Wizard Page";
            this.m_ControlPageRecurranceInfo.FinishEnabled = false;
            this.m_ControlPageRecurranceInfo.FullPage = false;
            this.m_ControlPageRecurranceInfo.HelpVisible = false;
            this.m_ControlPageRecurranceInfo.LayoutName = "Card4";
            this.m_ControlPageRecurranceInfo.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageRecurranceInfo.Name = "m_ControlPageRecurranceInfo";
            this.m_ControlPageRecurranceInfo.NextPage = this.m_ControlPageSummary;
            this.m_ControlPageRecurranceInfo.PreviousPage = this.m_ControlPageCustomRepeatInfo;
            this.m_ControlPageRecurranceInfo.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageRecurranceInfo.TabIndex = 8;
            this.m_ControlPageRecurranceInfo.Title = "Recurrance Options";
            this.m_ControlPageRecurranceInfo.PageLoad += new System.EventHandler(this.OnControlPageRecurranceInfoPageLoad);
            this.m_ControlPageRecurranceInfo.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnControlPageRecurranceInfoValidatePage);
            // 
            // m_RecurranceEndDatePicker
            // 
            this.m_RecurranceEndDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_RecurranceEndDatePicker.Location = new System.Drawing.Point(276, 107);
            this.m_RecurranceEndDatePicker.MaxDate = new System.DateTime(2036, 12, 31, 0, 0, 0, 0);
            this.m_RecurranceEndDatePicker.MinDate = new System.DateTime(1969, 1, 1, 0, 0, 0, 0);
            this.m_RecurranceEndDatePicker.Name = "m_RecurranceEndDatePicker";
            this.m_RecurranceEndDatePicker.Size = new System.Drawing.Size(113, 21);
            this.m_RecurranceEndDatePicker.TabIndex = 2;
            // 
            // m_RecurranceRepeatUntilRadioButton
            // 
            this.m_RecurranceRepeatUntilRadioButton.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_RecurranceRepeatUntilRadioButton.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.m_RecurranceRepeatUntilRadioButton.GradientStart = System.Drawing.SystemColors.Control;
            this.m_RecurranceRepeatUntilRadioButton.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_RecurranceRepeatUntilRadioButton.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.m_RecurranceRepeatUntilRadioButton.Location = new System.Drawing.Point(120, 107);
            this.m_RecurranceRepeatUntilRadioButton.Name = "m_RecurranceRepeatUntilRadioButton";
            this.m_RecurranceRepeatUntilRadioButton.ShadowColor = System.Drawing.Color.Black;
            this.m_RecurranceRepeatUntilRadioButton.ShadowOffset = new System.Drawing.Point(2, 2);
            this.m_RecurranceRepeatUntilRadioButton.Size = new System.Drawing.Size(150, 21);
            this.m_RecurranceRepeatUntilRadioButton.TabIndex = 1;
            this.m_RecurranceRepeatUntilRadioButton.Text = "REPEAT UNTIL";
            this.m_RecurranceRepeatUntilRadioButton.ThemesEnabled = false;
            this.m_RecurranceRepeatUntilRadioButton.CheckChanged += new System.EventHandler(this.OnRecurranceRepeatUntilRadioButtonCheckChanged);
            // 
            // m_RecurranceNoEndDateRadioButton
            // 
            this.m_RecurranceNoEndDateRadioButton.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_RecurranceNoEndDateRadioButton.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.m_RecurranceNoEndDateRadioButton.GradientStart = System.Drawing.SystemColors.Control;
            this.m_RecurranceNoEndDateRadioButton.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_RecurranceNoEndDateRadioButton.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.m_RecurranceNoEndDateRadioButton.Location = new System.Drawing.Point(120, 79);
            this.m_RecurranceNoEndDateRadioButton.Name = "m_RecurranceNoEndDateRadioButton";
            this.m_RecurranceNoEndDateRadioButton.ShadowColor = System.Drawing.Color.Black;
            this.m_RecurranceNoEndDateRadioButton.ShadowOffset = new System.Drawing.Point(2, 2);
            this.m_RecurranceNoEndDateRadioButton.Size = new System.Drawing.Size(150, 21);
            this.m_RecurranceNoEndDateRadioButton.TabIndex = 0;
            this.m_RecurranceNoEndDateRadioButton.Text = "NO END DATE";
            this.m_RecurranceNoEndDateRadioButton.ThemesEnabled = false;
            // 
            // m_ControlPageSummary
            // 
            this.m_ControlPageSummary.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageSummary.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageSummary.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageSummary.CancelOverFinish = false;
            this.m_ControlPageSummary.Controls.Add(this.m_SummaryDescriptionTextBox);
            this.m_ControlPageSummary.Controls.Add(this.m_SummaryDescriptionLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_MonthCalendar);
            this.m_ControlPageSummary.Controls.Add(this.m_NextOccurrenceValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_DateInThisYearValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_NextOccurrenceLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_DateInThisYearLabel);
            this.m_ControlPageSummary.Description = "Holiday Summary";
            this.m_ControlPageSummary.FullPage = false;
            this.m_ControlPageSummary.HelpVisible = false;
            this.m_ControlPageSummary.LayoutName = "Card5";
            this.m_ControlPageSummary.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageSummary.Name = "m_ControlPageSummary";
            this.m_ControlPageSummary.NextEnabled = false;
            this.m_ControlPageSummary.NextPage = null;
            this.m_ControlPageSummary.PreviousPage = this.m_ControlPageRecurranceInfo;
            this.m_ControlPageSummary.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageSummary.TabIndex = 7;
            this.m_ControlPageSummary.Title = "Summary";
            this.m_ControlPageSummary.PageLoad += new System.EventHandler(this.OnControlPageSummaryPageLoad);
            // 
            // m_SummaryDescriptionTextBox
            // 
            this.m_SummaryDescriptionTextBox.Enabled = false;
            this.m_SummaryDescriptionTextBox.Location = new System.Drawing.Point(205, 84);
            this.m_SummaryDescriptionTextBox.Multiline = true;
            this.m_SummaryDescriptionTextBox.Name = "m_SummaryDescriptionTextBox";
            this.m_SummaryDescriptionTextBox.Size = new System.Drawing.Size(251, 127);
            this.m_SummaryDescriptionTextBox.TabIndex = 23;
            // 
            // m_SummaryDescriptionLabel
            // 
            this.m_SummaryDescriptionLabel.Location = new System.Drawing.Point(46, 84);
            this.m_SummaryDescriptionLabel.Name = "m_SummaryDescriptionLabel";
            this.m_SummaryDescriptionLabel.Size = new System.Drawing.Size(147, 15);
            this.m_SummaryDescriptionLabel.TabIndex = 22;
            this.m_SummaryDescriptionLabel.Text = "DESCRIPTION";
            this.m_SummaryDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_MonthCalendar
            // 
            this.m_MonthCalendar.Location = new System.Drawing.Point(205, 84);
            this.m_MonthCalendar.MaxDate = new System.DateTime(2036, 12, 31, 0, 0, 0, 0);
            this.m_MonthCalendar.MinDate = new System.DateTime(1969, 1, 1, 0, 0, 0, 0);
            this.m_MonthCalendar.Name = "m_MonthCalendar";
            this.m_MonthCalendar.TabIndex = 21;
            this.m_MonthCalendar.Visible = false;
            // 
            // m_NextOccurrenceValueLabel
            // 
            this.m_NextOccurrenceValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_NextOccurrenceValueLabel.Location = new System.Drawing.Point(202, 56);
            this.m_NextOccurrenceValueLabel.Name = "m_NextOccurrenceValueLabel";
            this.m_NextOccurrenceValueLabel.Size = new System.Drawing.Size(337, 19);
            this.m_NextOccurrenceValueLabel.TabIndex = 20;
            this.m_NextOccurrenceValueLabel.Text = "[Date]";
            // 
            // m_DateInThisYearValueLabel
            // 
            this.m_DateInThisYearValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_DateInThisYearValueLabel.Location = new System.Drawing.Point(202, 27);
            this.m_DateInThisYearValueLabel.Name = "m_DateInThisYearValueLabel";
            this.m_DateInThisYearValueLabel.Size = new System.Drawing.Size(337, 19);
            this.m_DateInThisYearValueLabel.TabIndex = 19;
            this.m_DateInThisYearValueLabel.Text = "[Date]";
            this.m_DateInThisYearValueLabel.Visible = false;
            // 
            // m_NextOccurrenceLabel
            // 
            this.m_NextOccurrenceLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_NextOccurrenceLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_NextOccurrenceLabel.ForeColor = System.Drawing.Color.White;
            this.m_NextOccurrenceLabel.Location = new System.Drawing.Point(12, 52);
            this.m_NextOccurrenceLabel.Name = "m_NextOccurrenceLabel";
            this.m_NextOccurrenceLabel.Size = new System.Drawing.Size(184, 23);
            this.m_NextOccurrenceLabel.TabIndex = 18;
            this.m_NextOccurrenceLabel.Text = "NEXT OCCURRENCE";
            this.m_NextOccurrenceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_DateInThisYearLabel
            // 
            this.m_DateInThisYearLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_DateInThisYearLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DateInThisYearLabel.ForeColor = System.Drawing.Color.White;
            this.m_DateInThisYearLabel.Location = new System.Drawing.Point(12, 23);
            this.m_DateInThisYearLabel.Name = "m_DateInThisYearLabel";
            this.m_DateInThisYearLabel.Size = new System.Drawing.Size(184, 23);
            this.m_DateInThisYearLabel.TabIndex = 17;
            this.m_DateInThisYearLabel.Text = "Date In This Year";
            this.m_DateInThisYearLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_DateInThisYearLabel.Visible = false;
            // 
            // m_ControlPageEasterOffsetInfo
            // 
            this.m_ControlPageEasterOffsetInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageEasterOffsetInfo.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageEasterOffsetInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageEasterOffsetInfo.CancelOverFinish = false;
            this.m_ControlPageEasterOffsetInfo.Controls.Add(this.m_OffsetComboBox);
            this.m_ControlPageEasterOffsetInfo.Controls.Add(this.m_OffsetLabel);
            this.m_ControlPageEasterOffsetInfo.Description = GlobalizedResourceManager.GetString("ControlPageEasterOffsetInfoTitle");
            this.m_ControlPageEasterOffsetInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ControlPageEasterOffsetInfo.FinishEnabled = false;
            this.m_ControlPageEasterOffsetInfo.FullPage = false;
            this.m_ControlPageEasterOffsetInfo.HelpVisible = false;
            this.m_ControlPageEasterOffsetInfo.LayoutName = "Card2";
            this.m_ControlPageEasterOffsetInfo.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageEasterOffsetInfo.Name = "m_ControlPageEasterOffsetInfo";
            this.m_ControlPageEasterOffsetInfo.NextPage = this.m_ControlPageRecurranceInfo;
            this.m_ControlPageEasterOffsetInfo.PreviousPage = this.m_ControlPageHolidayCommonInfo;
            this.m_ControlPageEasterOffsetInfo.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageEasterOffsetInfo.TabIndex = 28;
            this.m_ControlPageEasterOffsetInfo.Title = GlobalizedResourceManager.GetString("OffsetFromEaster");
            this.m_ControlPageEasterOffsetInfo.PageLoad += new System.EventHandler(this.OnControlPageEasterOffsetInfoPageLoad);
            this.m_ControlPageEasterOffsetInfo.ValidatePage += new System.ComponentModel.CancelEventHandler(this.OnControlPageEasterOffsetInfoPageValidate);
            // 
            // m_OffsetLabel
            // 
            this.m_OffsetLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_OffsetLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_OffsetLabel.ForeColor = System.Drawing.Color.White;
            this.m_OffsetLabel.Location = new System.Drawing.Point(31, 114);
            this.m_OffsetLabel.Name = "m_OffsetLabel";
            this.m_OffsetLabel.Size = new System.Drawing.Size(173, 23);
            this.m_OffsetLabel.TabIndex = 15;
            this.m_OffsetLabel.Text = "Offset( in Days)";
            this.m_OffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_OffsetComboBox
            // 
            this.m_OffsetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_OffsetComboBox.FormattingEnabled = true;
            this.m_OffsetComboBox.Location = new System.Drawing.Point(221, 112);
            this.m_OffsetComboBox.Name = "m_OffsetComboBox";
            this.m_OffsetComboBox.Size = new System.Drawing.Size(204, 23);
            this.m_OffsetComboBox.TabIndex = 16;
            // 
            // HolidayWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_WizardControl.CancelButton;
            this.ClientSize = new System.Drawing.Size(552, 390);
            this.Controls.Add(this.m_WizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HolidayWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Holiday Wizard";
            this.Load += new System.EventHandler(this.OnHolidayWizardLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).EndInit();
            this.m_WizardControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).EndInit();
            this.m_PageTitleGradientPanel.ResumeLayout(false);
            this.m_PageTitleGradientPanel.PerformLayout();
            this.m_WizardContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageHolidayCommonInfo)).EndInit();
            this.m_ControlPageHolidayCommonInfo.ResumeLayout(false);
            this.m_ControlPageHolidayCommonInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PriorityNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageCustomRepeatInfo)).EndInit();
            this.m_ControlPageCustomRepeatInfo.ResumeLayout(false);
            this.m_CustomAnnualGroupBox.ResumeLayout(false);
            this.m_CustomAnnualGroupBox.PerformLayout();
            this.m_CustomMonthGroupbox.ResumeLayout(false);
            this.m_CustomMonthGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageRecurranceInfo)).EndInit();
            this.m_ControlPageRecurranceInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_RecurranceRepeatUntilRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RecurranceNoEndDateRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageSummary)).EndInit();
            this.m_ControlPageSummary.ResumeLayout(false);
            this.m_ControlPageSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageEasterOffsetInfo)).EndInit();
            this.m_ControlPageEasterOffsetInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adjusts the button insets in the wizard's grid-bag layout once the form loads. Then it
        /// puts Next first in the tab order.
        /// </summary>
        private void OnHolidayWizardLoad(object sender, EventArgs e)
        {
            // here we assign some properties that can't just be set.
            // we need the insets specified
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.BackButton).Insets = new Insets(0, 0, 5, 0);
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.CancelButton).Insets = new Insets(5, 0, 5, 0);
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.FinishButton).Insets = new Insets(0, 0, 5, 0);
            // work around a Syncfusion tab order issue by resetting the tab index
            m_WizardControl.NextButton.TabIndex = 0;
        }

        /// <summary>
        /// Any close with DialogResult Cancel asks the user to confirm. That includes the Cancel
        /// button and Escape, since that button is the form's CancelButton. Answering No sets
        /// e.Cancel and keeps the dialog open. Finish sets OK before closing, so it skips the
        /// prompt.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
                e.Cancel = (ShowMessageBox(GlobalizedResourceManager.GetString("WizardCancelText"),
                    GlobalizedResourceManager.GetString("WizardCancelCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No);

            // Called after e.Cancel is decided so that Closing subscribers see the user's answer.
            base.OnClosing(e);
        }

        private void OnFinishButtonClick(object sender, EventArgs e)
        {
            // Setting OK first is what keeps OnClosing from showing the cancel confirmation.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Checks only apply when leaving the first page. Setting e.Cancel keeps the wizard on that
        /// page.
        /// </summary>
        private void OnWizardControlBeforeNext(object sender, CancelEventArgs e)
        {
            if (m_WizardControl.SelectedPage == m_ControlPageHolidayCommonInfo)
            {
                // Length is counted in UTF-8 bytes, while the text box MaxLength of 64 counts
                // characters. So 40 characters of 2 bytes each make 80 bytes, which is over 64,
                // and the name is refused even though the box accepted it.
                if (Encoding.UTF8.GetByteCount(m_HolidayNameTextBox.Text) > 64)
                {
                    e.Cancel = true;
                    // Next stays disabled until the name text or the day model selection changes,
                    // because those handlers recompute NextEnabled through CommonInfoCardComplete.
                    m_ControlPageHolidayCommonInfo.NextEnabled = false;
                    ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("TextMinMaxByteLengthException"), 1,
                        64, 32), GlobalizedResourceManager.GetString("InvalidNameErrorCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (m_SpecialDay != null)
                {
                    // if a holiday already exists with the same name, warn the user
                    if (ValmemexSession.CurrentPanel.HolidayListPP.Exists(h => h != m_SpecialDay.Holiday && h.Name == m_HolidayNameTextBox.Text))
                    {
                        e.Cancel = true;
                        m_ControlPageHolidayCommonInfo.NextEnabled = false;
                        ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), m_HolidayNameTextBox.Text),
                            GlobalizedResourceManager.GetString("DuplicateNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the page from the edited object each time the page is shown, including when the
        /// user returns with Back.
        /// </summary>
        private void OnHolidayCommonInfoPageLoad(object sender, EventArgs e)
        {
            m_HolidayNameTextBox.Text = m_SpecialDay.Name;
            // When the selection index changes, this raises OnDayModelSelectionChanged, which
            // redraws the preview and recomputes NextEnabled. A null or unlisted model leaves
            // nothing selected, and Next disabled.
            m_DayModelComboBox.SelectedItem = m_SpecialDay.AccessTimes;
            m_PriorityNumericUpDown.Value = m_SpecialDay.Priority;
            m_EarliestDatePicker.Value = m_SpecialDay.BaseDate;
            m_MainRepeatComboBox.SelectedItem = SpecialDayRepeatOptions.ConvertToString(m_SpecialDay.Repeat);

            m_ControlPageHolidayCommonInfo.NextEnabled = CommonInfoCardComplete();

            // The route is set here as well as in the repeat combo's handler. Assigning the same
            // SelectedItem again raises no SelectedIndexChanged, so without this the NextPage
            // chosen by the designer or a previous visit could remain.
            if (SpecialDayRepeatOptions.ConvertFromString(m_MainRepeatComboBox.SelectedItem.ToString()) == SpecialDayRepeatTypes.Custom)
            {
                m_ControlPageHolidayCommonInfo.NextPage = m_ControlPageCustomRepeatInfo;
            }
            else if (SpecialDayRepeatOptions.ConvertFromString(m_MainRepeatComboBox.SelectedItem.ToString()) == SpecialDayRepeatTypes.Easter)
            {
                m_ControlPageHolidayCommonInfo.NextPage = m_ControlPageEasterOffsetInfo;
            }
            else
            {
                m_ControlPageHolidayCommonInfo.NextPage = m_ControlPageSummary;
            }
        }

        private void OnControlPageEasterOffsetInfoPageLoad(object sender, EventArgs e)
        {
            // The constructor already made this selection. It is repeated on every visit so the
            // combo reflects the object's current offset.
            m_OffsetComboBox.SelectedItem = EasterBasedSpecialDays.ConvertToString(m_SpecialDay.OffsetFromEaster);
        }

        private void OnControlPageEasterOffsetInfoPageValidate(object sender, EventArgs e)
        {
            // Commits the chosen offset when the page is left. It never cancels.
            m_SpecialDay.OffsetFromEaster = EasterBasedSpecialDays.ConvertFromString(m_OffsetComboBox.SelectedItem.ToString());
        }
        private void OnHolidayNameTextBoxTextChanged(object sender, EventArgs e)
        {
            // Keeps Next in step with the name field, and re-enables it after a rejected name is
            // edited.
            m_ControlPageHolidayCommonInfo.NextEnabled = CommonInfoCardComplete();
        }

        /// <summary>
        /// Runs when the name box loses focus. A name containing a double quote or @ shows the
        /// validator's message, and e.Cancel keeps focus in the box. Cancel does not trigger
        /// validation, so the user can still abandon the wizard while the name is invalid.
        /// </summary>
        private void OnHolidayNameValidating(object sender, CancelEventArgs e)
        {
            var validator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });
            if (!validator.Check(null, m_HolidayNameTextBox.Text, false))
            {
                ShowMessageBox(PropertyValidatorBase.Message, GlobalizedResourceManager.GetString("InvalidNameErrorCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        private void OnDayModelSelectionChanged(object sender, EventArgs e)
        {
            // Cleared first so that a previous model's intervals don't stay drawn when the
            // selection becomes null.
            m_TimeGlider.Reset();
            var selectedDM = m_DayModelComboBox.SelectedItem as DayModel;
            if (selectedDM != null)
            {
                // Passes the start and stop of the model's first, second and third intervals, in
                // that order.
                m_TimeGlider.SetTimeIntervals(selectedDM.FirstInterval.StartTime.TimeSpan, selectedDM.FirstInterval.StopTime.TimeSpan,
                    selectedDM.SecondInterval.StartTime.TimeSpan, selectedDM.SecondInterval.StopTime.TimeSpan,
                    selectedDM.ThirdInterval.StartTime.TimeSpan, selectedDM.ThirdInterval.StopTime.TimeSpan);
            }
            m_ControlPageHolidayCommonInfo.NextEnabled = CommonInfoCardComplete();
        }

        /// <summary>
        /// Only the forward route depends on the repeat type. Custom goes to the custom-repeat
        /// page, Easter to the offset page, and any other type skips straight to the summary. The
        /// recurrence and summary pages set their own PreviousPage when they load.
        /// </summary>
        private void OnMainRepeatComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpecialDayRepeatOptions.ConvertFromString(m_MainRepeatComboBox.SelectedItem.ToString()) == SpecialDayRepeatTypes.Custom)
            {
                m_ControlPageHolidayCommonInfo.NextPage = m_ControlPageCustomRepeatInfo;
            }
            else if (SpecialDayRepeatOptions.ConvertFromString(m_MainRepeatComboBox.SelectedItem.ToString()) == SpecialDayRepeatTypes.Easter)
            {
                m_ControlPageHolidayCommonInfo.NextPage = m_ControlPageEasterOffsetInfo;
            }
            else
            {
                m_ControlPageHolidayCommonInfo.NextPage = m_ControlPageSummary;
            }
        }

        private void OnControlPageHolidayCommonInfoValidatePage(object sender, CancelEventArgs e)
        {
            // Commits the page into the edited object. Later pages, such as the recurrence check
            // and the summary, compute from these stored values.
            m_SpecialDay.Name = m_HolidayNameTextBox.Text;
            m_SpecialDay.AccessTimes = m_DayModelComboBox.SelectedItem as DayModel;
            // The NumericUpDown has a minimum of 1 and keeps the default maximum of 100, so the
            // cast from decimal always yields a whole number in that range.
            m_SpecialDay.Priority = (int)m_PriorityNumericUpDown.Value;
            // The custom-repeat page may overwrite this base date later.
            m_SpecialDay.BaseDate = m_EarliestDatePicker.Value;
            m_SpecialDay.Repeat = SpecialDayRepeatOptions.ConvertFromString(m_MainRepeatComboBox.SelectedItem.ToString());
        }

        private bool CommonInfoCardComplete()
        {
            // Priority, date and repeat type always have a value, so the page counts as complete
            // once the name is non-empty and a day model is selected.
            return (!string.IsNullOrEmpty(m_HolidayNameTextBox.Text)) &&
                (m_DayModelComboBox.SelectedItem != null);
        }

        private void OnControlPageCustomRepeatInfoPageLoad(object sender, EventArgs e)
        {
            if (m_SpecialDay.CustomRepeatAnnuallyType == SpecialDayCustomRepeatTypes.ByDay)
            {
                // The controls are enabled here as well as in the CheckedChanged handlers.
                // Checking a radio button that is already checked raises no event, so the handlers
                // alone could leave the wrong fields enabled.
                m_CustomAnnualByDayRadioButton.Checked = true;

                m_CustomAnnualDatePicker.Enabled = true;
                m_CustomAnnualDayOfWeekComboBox.Enabled = false;
                m_CustomAnnualDayOfWeekInstanceComboBox.Enabled = false;
                m_CustomAnnualDayOfWeekMonthComboBox.Enabled = false;
            }
            else
            {
                m_CustomAnnualByDayOfWeekRadioButton.Checked = true;

                m_CustomAnnualDatePicker.Enabled = false;
                m_CustomAnnualDayOfWeekComboBox.Enabled = true;
                m_CustomAnnualDayOfWeekInstanceComboBox.Enabled = true;
                m_CustomAnnualDayOfWeekMonthComboBox.Enabled = true;
            }

            // The picker only accepts values between its designer-set MinDate and MaxDate, and
            // assigning a BaseDate outside that range throws.
            m_CustomAnnualDatePicker.Value = m_SpecialDay.BaseDate;
            m_CustomAnnualDayOfWeekInstanceComboBox.SelectedItem = SpecialDayWeekdayInstanceOptions.ConvertToString(m_SpecialDay.CustomRepeatAnnuallyDayOfWeekInstance);
            m_CustomAnnualDayOfWeekComboBox.SelectedItem = SpecialDayWeekdayOptions.ConvertToString(m_SpecialDay.CustomRepeatAnnuallyDayOfWeek);
            m_CustomAnnualDayOfWeekMonthComboBox.SelectedItem = MonthOptions.ConvertToString(m_SpecialDay.CustomRepeatAnnuallyOnDayOfWeekMonth);

            if (m_SpecialDay.CustomRepeatMonthlyType == SpecialDayCustomRepeatTypes.ByDay)
            {
                m_CustomMonthByDayRadioButton.Checked = true;

                m_CustomMonthDayComboBox.Enabled = true;
                m_CustomMonthDayOfWeekInstanceComboBox.Enabled = false;
                m_CustomMonthDayOfWeekComboBox.Enabled = false;
            }
            else
            {
                m_CustomMonthByDayOfWeekRadioButton.Checked = true;

                m_CustomMonthDayComboBox.Enabled = false;
                m_CustomMonthDayOfWeekInstanceComboBox.Enabled = true;
                m_CustomMonthDayOfWeekComboBox.Enabled = true;
            }

            // Matches one of the boxed int items 1 to 31 by value.
            m_CustomMonthDayComboBox.SelectedItem = m_SpecialDay.CustomRepeatMonthlyDay;
            m_CustomMonthDayOfWeekInstanceComboBox.SelectedItem = SpecialDayWeekdayInstanceOptions.ConvertToString(m_SpecialDay.CustomRepeatMonthlyDayOfWeekInstance);
            m_CustomMonthDayOfWeekComboBox.SelectedItem = SpecialDayWeekdayOptions.ConvertToString(m_SpecialDay.CustomRepeatMonthlyDayOfWeek);

            m_CustomFrequencyComboBox.SelectedItem = SpecialDayCustomFrequencyOptions.ConvertToString(m_SpecialDay.CustomFrequency);
            // Called directly because re-selecting the same frequency raises no
            // SelectedIndexChanged, so the frequency handler would not switch the groups.
            ShowCustomRepeatInfoFields(m_SpecialDay.CustomFrequency);
        }

        /// <summary>
        /// Writes the annual and the monthly settings alike, whatever the frequency, so the hidden
        /// group's values are stored too. Each dropdown must have a selection, or
        /// SelectedItem.ToString() fails.
        /// </summary>
        private void OnControlPageCustomRepeatInfoValidatePage(object sender, CancelEventArgs e)
        {
            m_SpecialDay.CustomFrequency = SpecialDayCustomFrequencyOptions.ConvertFromString(m_CustomFrequencyComboBox.SelectedItem.ToString());

            if (m_CustomAnnualByDayRadioButton.Checked)
            {
                m_SpecialDay.CustomRepeatAnnuallyType = SpecialDayCustomRepeatTypes.ByDay;
                // This runs for any frequency. With a monthly frequency, the annual date picker
                // still replaces BaseDate before the monthly day adjustment below.
                m_SpecialDay.BaseDate = m_CustomAnnualDatePicker.Value;
            }
            else
            {
                m_SpecialDay.CustomRepeatAnnuallyType = SpecialDayCustomRepeatTypes.ByDayOfWeek;
            }

            m_SpecialDay.CustomRepeatAnnuallyDate = m_CustomAnnualDatePicker.Value;
            m_SpecialDay.CustomRepeatAnnuallyDayOfWeek = SpecialDayWeekdayOptions.ConvertFromString(m_CustomAnnualDayOfWeekComboBox.SelectedItem.ToString());
            m_SpecialDay.CustomRepeatAnnuallyDayOfWeekInstance = SpecialDayWeekdayInstanceOptions.ConvertFromString(m_CustomAnnualDayOfWeekInstanceComboBox.SelectedItem.ToString());
            m_SpecialDay.CustomRepeatAnnuallyOnDayOfWeekMonth = MonthOptions.ConvertFromString(m_CustomAnnualDayOfWeekMonthComboBox.SelectedItem.ToString());

            if (m_CustomMonthByDayRadioButton.Checked)
            {
                m_SpecialDay.CustomRepeatMonthlyType = SpecialDayCustomRepeatTypes.ByDay;
            }
            else
            {
                m_SpecialDay.CustomRepeatMonthlyType = SpecialDayCustomRepeatTypes.ByDayOfWeek;
            }

            // Unboxes the selected day item, which GetDayNumbers created as an int.
            m_SpecialDay.CustomRepeatMonthlyDay = (int)m_CustomMonthDayComboBox.SelectedItem;
            m_SpecialDay.CustomRepeatMonthlyDayOfWeek = SpecialDayWeekdayOptions.ConvertFromString(m_CustomMonthDayOfWeekComboBox.SelectedItem.ToString());
            m_SpecialDay.CustomRepeatMonthlyDayOfWeekInstance = SpecialDayWeekdayInstanceOptions.ConvertFromString(m_CustomMonthDayOfWeekInstanceComboBox.SelectedItem.ToString());

            if (m_SpecialDay.CustomFrequency == SpecialDayCustomFrequencyTypes.Annually &&
                m_SpecialDay.CustomRepeatAnnuallyType == SpecialDayCustomRepeatTypes.ByDay)
            {
                // Annual by-day: the chosen date becomes the base date.
                m_SpecialDay.BaseDate = m_CustomAnnualDatePicker.Value;
            }
            else if (m_SpecialDay.CustomFrequency == SpecialDayCustomFrequencyTypes.Monthly &&
                m_SpecialDay.CustomRepeatMonthlyType == SpecialDayCustomRepeatTypes.ByDay)
            {
                // set the day value based on the chose day
                m_SpecialDay.BaseDate = new DateTime(m_SpecialDay.BaseDate.Year, m_SpecialDay.BaseDate.Month,
                    Math.Min((int)m_CustomMonthDayComboBox.SelectedItem, DateTime.DaysInMonth(m_SpecialDay.BaseDate.Year, m_SpecialDay.BaseDate.Month)));
            }
        }

        private void OnCustomFrequencyComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-shows the right group while the user changes the frequency on the page.
            ShowCustomRepeatInfoFields(SpecialDayCustomFrequencyOptions.ConvertFromString(m_CustomFrequencyComboBox.SelectedItem.ToString()));
        }

        private void OnCustomAnnualByDayRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share the annual group box and so exclude each other. Between
            // this handler and the by-day-of-week handler, exactly one set of annual fields is
            // enabled.
            m_CustomAnnualDatePicker.Enabled = m_CustomAnnualByDayRadioButton.Checked;
        }

        private void OnCustomAnnualByDayOfWeekRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            m_CustomAnnualDayOfWeekComboBox.Enabled = m_CustomAnnualByDayOfWeekRadioButton.Checked;
            m_CustomAnnualDayOfWeekInstanceComboBox.Enabled = m_CustomAnnualByDayOfWeekRadioButton.Checked;
            m_CustomAnnualDayOfWeekMonthComboBox.Enabled = m_CustomAnnualByDayOfWeekRadioButton.Checked;
        }

        private void OnCustomMonthByDayOfWeekRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // The weekday and instance combos are editable only in by-day-of-week mode. The by-day
            // handler enables the day number in the other mode.
            m_CustomMonthDayOfWeekComboBox.Enabled = m_CustomMonthByDayOfWeekRadioButton.Checked;
            m_CustomMonthDayOfWeekInstanceComboBox.Enabled = m_CustomMonthByDayOfWeekRadioButton.Checked;
        }

        private void OnCustomMonthByDayRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // The day-number combo is editable only in by-day mode.
            m_CustomMonthDayComboBox.Enabled = m_CustomMonthByDayRadioButton.Checked;
        }

        private void ShowCustomRepeatInfoFields(SpecialDayCustomFrequencyTypes chosenFrequency)
        {
            // Both group boxes sit at the same location, so exactly one is visible. Any frequency
            // other than Annually shows the monthly group.
            if (chosenFrequency == SpecialDayCustomFrequencyTypes.Annually)
            {
                m_CustomMonthGroupbox.Visible = false;
                m_CustomAnnualGroupBox.Visible = true;
            }
            else
            {
                m_CustomMonthGroupbox.Visible = true;
                m_CustomAnnualGroupBox.Visible = false;
            }
        }

        private void OnControlPageRecurranceInfoPageLoad(object sender, EventArgs e)
        {
            // The date picker is enabled here as well as in the CheckChanged handler, because
            // re-checking an already checked option raises no event.
            if (m_SpecialDay.RangeOfOccurence == SpecialDayRangeOfOccurenceTypes.NoEndDate)
            {
                m_RecurranceNoEndDateRadioButton.Checked = true;

                m_RecurranceEndDatePicker.Enabled = false;
            }
            else
            {
                m_RecurranceRepeatUntilRadioButton.Checked = true;

                m_RecurranceEndDatePicker.Enabled = true;
            }

            // Loaded in both modes, so switching to "repeat until" shows the stored end date.
            m_RecurranceEndDatePicker.Value = m_SpecialDay.RangeOfOccurenceEndDate;

            // Back returns to whichever page led here. For other repeat types this page is not on
            // the route, so PreviousPage is left unchanged.
            if (m_SpecialDay.Repeat == SpecialDayRepeatTypes.Easter)
            {
                m_ControlPageRecurranceInfo.PreviousPage = m_ControlPageEasterOffsetInfo;
            }
            else
            {
                if (m_SpecialDay.Repeat == SpecialDayRepeatTypes.Custom)
                {
                    m_ControlPageRecurranceInfo.PreviousPage = m_ControlPageCustomRepeatInfo;
                }
            }
        }

        private void OnControlPageRecurranceInfoValidatePage(object sender, CancelEventArgs e)
        {
            // Computed from the values already committed by the earlier pages, and ignoring any
            // end date. This way the new end date is not judged by the old one.
            DateTime nextOccurrence = m_SpecialDay.GetNextOccurrenceRegardlessOfEndDate();

            if (m_RecurranceRepeatUntilRadioButton.Checked)
            {
                // The end date must fall strictly after the next occurrence. If the next
                // occurrence falls on day 10, an end date of day 10 is refused and the picker
                // moves to day 11.
                if (m_RecurranceEndDatePicker.Value.Date <= nextOccurrence)
                {
                    e.Cancel = true;
                    m_RecurranceEndDatePicker.Value = nextOccurrence.AddDays(1);
                    ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("RecurranceEndDateError MIMIMUM_DATE"),
                        nextOccurrence.ToShortDateString()), GlobalizedResourceManager.GetString("RecurranceEndDateCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            if (m_RecurranceNoEndDateRadioButton.Checked)
            {
                m_SpecialDay.RangeOfOccurence = SpecialDayRangeOfOccurenceTypes.NoEndDate;
            }
            else
            {
                m_SpecialDay.RangeOfOccurence = SpecialDayRangeOfOccurenceTypes.RepeatUntil;
            }

            // Stored even in no-end-date mode, so the date is kept if the user switches back
            // later.
            m_SpecialDay.RangeOfOccurenceEndDate = m_RecurranceEndDatePicker.Value.Date;
        }

        private void OnRecurranceRepeatUntilRadioButtonCheckChanged(object sender, EventArgs e)
        {
            // The end date is editable only while "repeat until" is checked.
            m_RecurranceEndDatePicker.Enabled = m_RecurranceRepeatUntilRadioButton.Checked;
        }

        private void OnControlPageSummaryPageLoad(object sender, EventArgs e)
        {
            // Sets Back to the page the user came from: recurrence for Custom and Easter, and the
            // first page otherwise. This must run before the catch below, which jumps to this
            // PreviousPage.
            if ((m_SpecialDay.Repeat == SpecialDayRepeatTypes.Custom) || (m_SpecialDay.Repeat == SpecialDayRepeatTypes.Easter))
            {
                m_ControlPageSummary.PreviousPage = m_ControlPageRecurranceInfo;
            }
            else
            {
                m_ControlPageSummary.PreviousPage = m_ControlPageHolidayCommonInfo;
            }

            try
            {
                // Throws NoFutureDateException when the settings produce no future date. Finish is
                // enabled only when a date comes back.
                DateTime nextOccurrence = m_SpecialDay.GetNextOccurrence();
                m_NextOccurrenceValueLabel.Text = nextOccurrence.ToShortDateString();
                m_ControlPageSummary.FinishEnabled = true;
            }
            catch (NoFutureDateException)
            {
                m_NextOccurrenceValueLabel.Text = GlobalizedResourceManager.GetString("Never");
                m_ControlPageSummary.FinishEnabled = false;
                ShowMessageBox(GlobalizedResourceManager.GetString("HolidayWizard.DateNeverOccursError"),
                    GlobalizedResourceManager.GetString("HolidayWizard.DateNeverOccursCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // Sends the user back one step to change the settings, with Finish left disabled.
                m_WizardControl.SelectedPage = m_ControlPageSummary.PreviousPage;
            }

            // Filled in both cases, including after the jump back.
            m_SummaryDescriptionTextBox.Text = m_SpecialDay.GetDescription();
        }

        // use this function to limit the number of dates somebody can choose in order to prevent the database errors with CustomRepeatMonthlyDay
        // Jan:1-31 Feb:1-28 Mar:1-31 Apr:1-30 May:1-31 Jun:1-30 Jul:1-31 Aug:1-31 Sep:1-30 Oct:1-31 Nov:1-30 Dec:1-31
        private object[] GetDayNumbers()
        {
            // Listed as object values so that ComboBox.Items.AddRange takes them directly as boxed
            // ints.
            object[] dayNums = {1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28,
                                   29, 30, 31};
            return dayNums;
        }
    }
}
