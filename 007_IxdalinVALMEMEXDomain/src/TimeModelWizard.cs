/*
 * Runs a two-page wizard dialog that creates a new time model or edits an existing one. The first
 * page collects the name, period, reference date and ignore-special-days flag. The second page is
 * a grid with one row per day of the period, and each row holds a day model and a priority. Rows
 * are private TimeModelDayLocal copies held in a BindingList, so the model's day list changes only
 * when Finish is clicked. Leaving the first page validates its inputs and grows or trims the rows
 * to match the period; Finish validates every row, then rebuilds the model's days from the rows.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    #region Usings

    using System;
    using System.Reflection;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using AdminX.UI.MapPlugIn;

    using log4net;

    using Syncfusion.Drawing;
    using Syncfusion.Windows.Forms.Tools;

    using VisualHint.SmartPropertyGrid;

    

    #endregion

    public class TimeModelWizard : IxdalinForm
    {
        /// <summary>
        /// One editable grid row. The grid columns bind to these property names through
        /// DataPropertyName, so renaming a property breaks the binding. Priority starts at 50,
        /// inside the 1..100 range that is checked on edit and on finish. DayModel starts null and
        /// must be chosen before Finish succeeds.
        /// </summary>
        private class TimeModelDayLocal
        {
            private int m_DayNumber;
            private int m_Priority = 50;
            private DayModel m_DayModel;

            public virtual int DayNumber
            {
                get
                {
                    return m_DayNumber;
                }
                set
                {
                    m_DayNumber = value;
                }
            }

            public int Priority
            {
                get
                {
                    return m_Priority;
                }
                set
                {
                    m_Priority = value;
                }
            }

            /// <summary>
            /// Type-descriptor consumers such as the grid convert DayModel values through
            /// DayModelConverter.
            /// </summary>
            [TypeConverter(typeof(DayModelConverter))]
            public DayModel DayModel
            {
                get
                {
                    return m_DayModel;
                }
                set
                {
                    m_DayModel = value;
                }
            }
        }

        #region Members

        /// <summary>
        /// Used only by the grid's DataError handler.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Null in create mode until Finish builds the model. In edit mode it is the model being
        /// edited, and the duplicate-name check skips it so the model does not clash with its own
        /// name.
        /// </summary>
        private TimeModel m_TimeModel;
        private WizardControl m_WizardControl;
        private GradientPanel m_PageTitleGradientPanel;
        private WizardContainer m_WizardContainer;
        private Label m_ControlPageTitleLabel;
        private WizardControlPage m_ControlPageTimeModelDays;
        private WizardControlPage m_ControlPageTimeModelInfo;
        private Label m_TimeModelNameLabel;
        private TextBox m_TimeModelNameTextBox;
        private Label m_TimeModelPeriodLabel;
        private NumericUpDown m_TimeModelPeriodNumericUpDown;
        private DataGridView m_TimeModelDaysDataGridView;
        private Label m_ReferenceDayLabel;
        private CheckBox m_IgnoreSpecialDaysCheckBox;
        private Label m_IgnoreSpecialDaysLabel;
        private DateTimePicker m_ReferenceDayDateTimePicker;
        private DataGridViewTextBoxColumn m_DayNumberColumn;
        private DataGridViewComboBoxColumn m_DayModelColumn;
        private DataGridViewTimeGliderColumn m_DayModelViewColumn;
        private DataGridViewTextBoxColumn m_PriorityColumn;
        private IContainer components;
        #endregion

        #region Constructors

        /// <summary>
        /// Shared setup that the other two constructors chain to before they set data sources.
        /// InitializeComponent must run first because Localize writes texts onto the controls it
        /// creates. The handlers below match columns by header text, which Localize sets.
        /// </summary>
        public TimeModelWizard()
        {
            InitializeComponent();
            Localize();

            // Logs and reports cell values the grid cannot commit, for example a DayModel that is
            // not among the combo column's items.
            m_TimeModelDaysDataGridView.DataError += (sender, e) =>
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("", e.Exception);
                }
                ShowMessageBox(e.Exception.Message, GlobalizedResourceManager.GetString("ErrorOccuredCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            m_TimeModelDaysDataGridView.CellValidating += (sender, e) =>
            {
                // The Priority column is identified by its localized header, so this depends on
                // Localize giving m_PriorityColumn this same resource string.
                if (m_TimeModelDaysDataGridView.Columns[e.ColumnIndex].HeaderText == GlobalizedResourceManager.GetString("TimeModelDay.Priority.DisplayName"))
                {
                    int priority = 0;
                    // A failed parse leaves 0, so "abc" or an empty cell gives 0 and is rejected,
                    // just like "150".
                    int.TryParse(e.FormattedValue.ToString(), out priority);
                    if (priority < 1 || priority > 100)
                    {
                        // Cancelling keeps the user in the cell until a value from 1 to 100 is
                        // entered.
                        e.Cancel = true;
                        ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("MinMaxException"),
                            e.FormattedValue, GlobalizedResourceManager.GetString("TimeModelDay.Priority.DisplayName"), 1, 100),
                            GlobalizedResourceManager.GetString("OutOfRangeErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            };
            // Only the Day Model column uses a combo editor, and the grid reuses editing controls,
            // which is why the handler is detached before it is attached.
            m_TimeModelDaysDataGridView.EditingControlShowing += (sender, e) =>
            {
                ComboBox cb = e.Control as ComboBox;
                if (cb != null)
                {
                    // first remove event handler to keep from attaching multiple:
                    cb.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
                    // now attach the event handler
                    cb.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
                }
            };
            // Both the combo and the preview column bind to DayModel, so a repaint is needed for
            // the preview to show a newly chosen model. A RowIndex of -1 is the header row.
            m_TimeModelDaysDataGridView.CellValueChanged += (sender, e) =>
            {
                if (m_TimeModelDaysDataGridView.Columns[e.ColumnIndex].HeaderText == GlobalizedResourceManager.GetString("TimeModelDay.DayModel.DisplayName") && e.RowIndex >= 0)
                {
                    m_TimeModelDaysDataGridView.Refresh();
                }
            };

            m_WizardControl.SelectedPage = m_ControlPageTimeModelInfo;
        }

        /// <summary>
        /// Edit mode. Each existing day is copied into a local row, so grid edits stay out of the
        /// model's day list until Finish.
        /// </summary>
        public TimeModelWizard(TimeModel timeModel)
            : this()
        {
            m_TimeModel = timeModel;
            if (m_TimeModel != null)
            {
                BindingList<TimeModelDayLocal> timeModelDayLocalList = new BindingList<TimeModelDayLocal>();
                foreach (TimeModelDay timeModelDay in m_TimeModel.TimeModelDayListPP)
                {
                    TimeModelDayLocal timeModelDayLocal = new TimeModelDayLocal();
                    timeModelDayLocal.DayNumber = timeModelDay.DayNumber;
                    timeModelDayLocal.Priority = timeModelDay.Priority;
                    timeModelDayLocal.DayModel = timeModelDay.DayModel;
                    timeModelDayLocalList.Add(timeModelDayLocal);
                }

                // Edit mode
                m_TimeModelNameTextBox.Text = m_TimeModel.Name;
                m_TimeModelNameTextBox.Visible = false; // Cannot change name
                m_TimeModelNameLabel.Visible = false;

                // Setting this raises ValueChanged, which runs EnableNext. The value must lie
                // within the control's 0..90 range, or the setter throws.
                m_TimeModelPeriodNumericUpDown.Value = m_TimeModel.Period;

                // Must lie between the picker's MinDate and MaxDate, or the setter throws.
                m_ReferenceDayDateTimePicker.Value = m_TimeModel.ReferenceDate;
                m_ReferenceDayDateTimePicker.Visible = false; // Cannot change reference day
                m_ReferenceDayLabel.Visible = false;

                m_IgnoreSpecialDaysCheckBox.Checked = m_TimeModel.IgnoreSpecialDays;
                m_IgnoreSpecialDaysCheckBox.Visible = false; // Cannot change ignore special days
                m_IgnoreSpecialDaysLabel.Visible = false;

                // The combo items are set before the grid's data source so that the rows' existing
                // DayModel values can be matched against them.
                m_DayModelColumn.DataSource = ValmemexSession.CurrentPanel.DayModelListPP;
                m_TimeModelDaysDataGridView.DataSource = timeModelDayLocalList;
            }
        }

        /// <summary>
        /// Create mode. The grid starts with no rows, and the rows are built in
        /// OnWizardControlBeforeNext once the period is confirmed. m_TimeModel stays null until
        /// Finish.
        /// </summary>
        public TimeModelWizard(string timeModelName)
            : this()
        {
            m_TimeModelNameTextBox.Text = timeModelName;
            m_ReferenceDayDateTimePicker.Value = DateTime.Today.Date;

            m_DayModelColumn.DataSource = ValmemexSession.CurrentPanel.DayModelListPP;
            m_TimeModelDaysDataGridView.DataSource = new BindingList<TimeModelDayLocal>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Null after a create-mode wizard is cancelled. After Finish it holds the new or edited
        /// model.
        /// </summary>
        public virtual TimeModel TimeModel
        {
            get
            {
                return m_TimeModel;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two wizard pages and the four grid columns. The Day Model and preview columns
        /// both bind to DayModel. The period defaults to 7 with a maximum of 90, and the name is
        /// limited to 64 characters. Most texts set here are replaced later by Localize.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TimeModelWizard));
            m_WizardControl = new WizardControl();
            m_PageTitleGradientPanel = new GradientPanel();
            m_ControlPageTitleLabel = new Label();
            m_WizardContainer = new WizardContainer();
            m_ControlPageTimeModelInfo = new WizardControlPage(components);
            m_IgnoreSpecialDaysCheckBox = new CheckBox();
            m_IgnoreSpecialDaysLabel = new Label();
            m_ReferenceDayDateTimePicker = new DateTimePicker();
            m_ReferenceDayLabel = new Label();
            m_TimeModelPeriodNumericUpDown = new NumericUpDown();
            m_TimeModelPeriodLabel = new Label();
            m_TimeModelNameLabel = new Label();
            m_TimeModelNameTextBox = new TextBox();
            m_ControlPageTimeModelDays = new WizardControlPage(components);
            m_TimeModelDaysDataGridView = new DataGridView();
            m_DayNumberColumn = new DataGridViewTextBoxColumn();
            m_DayModelColumn = new DataGridViewComboBoxColumn();
            m_DayModelViewColumn = new DataGridViewTimeGliderColumn();
            m_PriorityColumn = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)m_WizardControl).BeginInit();
            ((ISupportInitialize)m_WizardControl.GridBagLayout).BeginInit();
            m_WizardControl.SuspendLayout();
            ((ISupportInitialize)m_PageTitleGradientPanel).BeginInit();
            m_PageTitleGradientPanel.SuspendLayout();
            m_WizardContainer.SuspendLayout();
            ((ISupportInitialize)m_ControlPageTimeModelInfo).BeginInit();
            m_ControlPageTimeModelInfo.SuspendLayout();
            ((ISupportInitialize)m_TimeModelPeriodNumericUpDown).BeginInit();
            ((ISupportInitialize)m_ControlPageTimeModelDays).BeginInit();
            m_ControlPageTimeModelDays.SuspendLayout();
            ((ISupportInitialize)m_TimeModelDaysDataGridView).BeginInit();
            SuspendLayout();
            // 
            // m_WizardControl
            // 
            m_WizardControl.BackButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_WizardControl.BackButton.Location = new Point(317, 362);
            m_WizardControl.BackButton.Name = "backButton";
            m_WizardControl.BackButton.Text = "<< Back";
            m_WizardControl.BackColor = SystemColors.ControlLightLight;
            m_WizardControl.Banner = null;
            m_WizardControl.BannerPanel = m_PageTitleGradientPanel;
            m_WizardControl.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_WizardControl.CancelButton.DialogResult = DialogResult.Cancel;
            m_WizardControl.CancelButton.Location = new Point(237, 362);
            m_WizardControl.CancelButton.Name = "cancelButton";
            m_WizardControl.CancelButton.Text = "Cancel";
            m_WizardControl.Controls.Add(m_WizardContainer);
            m_WizardControl.Controls.Add(m_PageTitleGradientPanel);
            m_WizardControl.Description = null;
            m_WizardControl.Dock = DockStyle.Fill;
            m_WizardControl.FinishButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_WizardControl.FinishButton.Location = new Point(472, 362);
            m_WizardControl.FinishButton.Name = "finishButton";
            m_WizardControl.FinishButton.Text = "Finish";
            m_WizardControl.Font = new Font("Arial", 9F, FontStyle.Bold);
            m_WizardControl.ForeColor = Color.White;
            m_WizardControl.GridBagLayout.ContainerControl = m_WizardControl;
            m_WizardControl.HelpButton.Enabled = false;
            m_WizardControl.HelpButton.Location = new Point(472, 362);
            m_WizardControl.HelpButton.Name = "helpButton";
            m_WizardControl.HelpButton.Text = "Help";
            m_WizardControl.HelpButton.Visible = false;
            m_WizardControl.Location = new Point(0, 0);
            m_WizardControl.Name = "m_WizardControl";
            m_WizardControl.NextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_WizardControl.NextButton.Enabled = false;
            m_WizardControl.NextButton.Location = new Point(392, 362);
            m_WizardControl.NextButton.Name = "nextButton";
            m_WizardControl.NextButton.Text = "Next >>";
            m_WizardControl.SelectedWizardPage = m_ControlPageTimeModelInfo;
            m_WizardControl.Size = new Size(552, 390);
            m_WizardControl.TabIndex = 0;
            m_WizardControl.Title = m_ControlPageTitleLabel;
            m_WizardControl.WizardPageContainer = m_WizardContainer;
            m_WizardControl.WizardPages = new WizardControlPage[] { m_ControlPageTimeModelInfo, m_ControlPageTimeModelDays };
            m_WizardControl.BeforeNext += new CancelEventHandler(OnWizardControlBeforeNext);
            // 
            // m_PageTitleGradientPanel
            // 
            m_PageTitleGradientPanel.BackgroundColor = new BrushInfo(GradientStyle.Vertical, Color.FromArgb(253, 254, 253), Color.FromArgb(231, 240, 220));
            m_PageTitleGradientPanel.Border3DStyle = Border3DStyle.Etched;
            m_PageTitleGradientPanel.BorderColor = Color.Black;
            m_PageTitleGradientPanel.BorderSides = Border3DSide.Bottom;
            m_PageTitleGradientPanel.BorderStyle = BorderStyle.None;
            m_PageTitleGradientPanel.Controls.Add(m_ControlPageTitleLabel);
            m_PageTitleGradientPanel.Location = new Point(0, 0);
            m_PageTitleGradientPanel.Name = "m_PageTitleGradientPanel";
            m_PageTitleGradientPanel.Size = new Size(552, 70);
            m_PageTitleGradientPanel.TabIndex = 11;
            // 
            // m_ControlPageTitleLabel
            // 
            m_ControlPageTitleLabel.Anchor = AnchorStyles.Left;
            m_ControlPageTitleLabel.AutoSize = true;
            m_ControlPageTitleLabel.BackColor = Color.Transparent;
            m_ControlPageTitleLabel.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            m_ControlPageTitleLabel.ForeColor = Color.FromArgb(51, 66, 125);
            m_ControlPageTitleLabel.Location = new Point(10, 10);
            m_ControlPageTitleLabel.Name = "m_ControlPageTitleLabel";
            m_ControlPageTitleLabel.Size = new Size(235, 13);
            m_ControlPageTitleLabel.TabIndex = 1;
            m_ControlPageTitleLabel.Text = "This is the title of the Wizard Page.";
            // 
            // m_WizardContainer
            // 
            m_WizardContainer.BackColor = SystemColors.ActiveBorder;
            m_WizardContainer.Controls.Add(m_ControlPageTimeModelInfo);
            m_WizardContainer.Controls.Add(m_ControlPageTimeModelDays);
            m_WizardContainer.Location = new Point(0, 70);
            m_WizardContainer.Name = "m_WizardContainer";
            m_WizardContainer.Size = new Size(552, 279);
            m_WizardContainer.TabIndex = 1;
            // 
            // m_ControlPageTimeModelInfo
            // 
            m_ControlPageTimeModelInfo.BackEnabled = false;
            m_ControlPageTimeModelInfo.BackgroundColor = new BrushInfo(Color.FromArgb(61, 101, 171));
            m_ControlPageTimeModelInfo.BorderColor = Color.Black;
            m_ControlPageTimeModelInfo.BorderStyle = BorderStyle.None;
            m_ControlPageTimeModelInfo.CancelOverFinish = false;
            m_ControlPageTimeModelInfo.Controls.Add(m_IgnoreSpecialDaysCheckBox);
            m_ControlPageTimeModelInfo.Controls.Add(m_IgnoreSpecialDaysLabel);
            m_ControlPageTimeModelInfo.Controls.Add(m_ReferenceDayDateTimePicker);
            m_ControlPageTimeModelInfo.Controls.Add(m_ReferenceDayLabel);
            m_ControlPageTimeModelInfo.Controls.Add(m_TimeModelPeriodNumericUpDown);
            m_ControlPageTimeModelInfo.Controls.Add(m_TimeModelPeriodLabel);
            m_ControlPageTimeModelInfo.Controls.Add(m_TimeModelNameLabel);
            m_ControlPageTimeModelInfo.Controls.Add(m_TimeModelNameTextBox);
            m_ControlPageTimeModelInfo.Description = "Time Model Information";
            m_ControlPageTimeModelInfo.FinishEnabled = false;
            m_ControlPageTimeModelInfo.FullPage = false;
            m_ControlPageTimeModelInfo.HelpEnabled = false;
            m_ControlPageTimeModelInfo.HelpVisible = false;
            m_ControlPageTimeModelInfo.LayoutName = "Card1";
            m_ControlPageTimeModelInfo.Location = new Point(0, 0);
            m_ControlPageTimeModelInfo.Name = "m_ControlPageTimeModelInfo";
            m_ControlPageTimeModelInfo.NextPage = m_ControlPageTimeModelDays;
            m_ControlPageTimeModelInfo.PreviousPage = null;
            m_ControlPageTimeModelInfo.Size = new Size(552, 279);
            m_ControlPageTimeModelInfo.TabIndex = 6;
            m_ControlPageTimeModelInfo.Title = "Time Model Information";
            // 
            // m_IgnoreSpecialDaysCheckBox
            // 
            m_IgnoreSpecialDaysCheckBox.AutoSize = true;
            m_IgnoreSpecialDaysCheckBox.Location = new Point(205, 156);
            m_IgnoreSpecialDaysCheckBox.Name = "m_IgnoreSpecialDaysCheckBox";
            m_IgnoreSpecialDaysCheckBox.Size = new Size(15, 14);
            m_IgnoreSpecialDaysCheckBox.TabIndex = 10;
            m_IgnoreSpecialDaysCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_IgnoreSpecialDaysLabel
            // 
            m_IgnoreSpecialDaysLabel.BackColor = Color.Transparent;
            m_IgnoreSpecialDaysLabel.Location = new Point(29, 155);
            m_IgnoreSpecialDaysLabel.Name = "m_IgnoreSpecialDaysLabel";
            m_IgnoreSpecialDaysLabel.Size = new Size(170, 15);
            m_IgnoreSpecialDaysLabel.TabIndex = 9;
            m_IgnoreSpecialDaysLabel.Text = "Ignore Special Days";
            m_IgnoreSpecialDaysLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_ReferenceDayDateTimePicker
            // 
            m_ReferenceDayDateTimePicker.Location = new Point(205, 122);
            m_ReferenceDayDateTimePicker.MaxDate = new DateTime(2036, 12, 31, 0, 0, 0, 0);
            m_ReferenceDayDateTimePicker.MinDate = new DateTime(1969, 1, 1, 0, 0, 0, 0);
            m_ReferenceDayDateTimePicker.Name = "m_ReferenceDayDateTimePicker";
            m_ReferenceDayDateTimePicker.Size = new Size(217, 21);
            m_ReferenceDayDateTimePicker.TabIndex = 8;
            // 
            // m_ReferenceDayLabel
            // 
            m_ReferenceDayLabel.BackColor = Color.Transparent;
            m_ReferenceDayLabel.Location = new Point(29, 127);
            m_ReferenceDayLabel.Name = "m_ReferenceDayLabel";
            m_ReferenceDayLabel.Size = new Size(170, 15);
            m_ReferenceDayLabel.TabIndex = 7;
            m_ReferenceDayLabel.Text = "Reference Day";
            m_ReferenceDayLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_TimeModelPeriodNumericUpDown
            // 
            m_TimeModelPeriodNumericUpDown.Location = new Point(205, 92);
            m_TimeModelPeriodNumericUpDown.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            m_TimeModelPeriodNumericUpDown.Name = "m_TimeModelPeriodNumericUpDown";
            m_TimeModelPeriodNumericUpDown.Size = new Size(120, 21);
            m_TimeModelPeriodNumericUpDown.TabIndex = 6;
            m_TimeModelPeriodNumericUpDown.Value = new decimal(new int[] { 7, 0, 0, 0 });
            m_TimeModelPeriodNumericUpDown.ValueChanged += new EventHandler(OnTimeModelPeriodChanged);
            // 
            // m_TimeModelPeriodLabel
            // 
            m_TimeModelPeriodLabel.BackColor = Color.Transparent;
            m_TimeModelPeriodLabel.Location = new Point(29, 94);
            m_TimeModelPeriodLabel.Name = "m_TimeModelPeriodLabel";
            m_TimeModelPeriodLabel.Size = new Size(170, 15);
            m_TimeModelPeriodLabel.TabIndex = 5;
            m_TimeModelPeriodLabel.Text = "Period (in days)";
            m_TimeModelPeriodLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_TimeModelNameLabel
            // 
            m_TimeModelNameLabel.BackColor = Color.Transparent;
            m_TimeModelNameLabel.Location = new Point(26, 64);
            m_TimeModelNameLabel.Name = "m_TimeModelNameLabel";
            m_TimeModelNameLabel.Size = new Size(173, 15);
            m_TimeModelNameLabel.TabIndex = 4;
            m_TimeModelNameLabel.Text = "Time Model Name";
            m_TimeModelNameLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_TimeModelNameTextBox
            // 
            m_TimeModelNameTextBox.Location = new Point(205, 61);
            m_TimeModelNameTextBox.MaxLength = 64;
            m_TimeModelNameTextBox.Name = "m_TimeModelNameTextBox";
            m_TimeModelNameTextBox.Size = new Size(217, 21);
            m_TimeModelNameTextBox.TabIndex = 0;
            m_TimeModelNameTextBox.TextChanged += new EventHandler(OnTimeModelNameChanged);
            m_TimeModelNameTextBox.Validating += new CancelEventHandler(OnTimeModelNameValidating);
            // 
            // m_ControlPageTimeModelDays
            // 
            m_ControlPageTimeModelDays.BackColor = Color.Transparent;
            m_ControlPageTimeModelDays.BackgroundColor = new BrushInfo(Color.FromArgb(61, 101, 171));
            m_ControlPageTimeModelDays.BorderColor = Color.Black;
            m_ControlPageTimeModelDays.BorderStyle = BorderStyle.None;
            m_ControlPageTimeModelDays.CancelOverFinish = false;
            m_ControlPageTimeModelDays.Controls.Add(m_TimeModelDaysDataGridView);
            m_ControlPageTimeModelDays.Description = "Time Model Days";
            m_ControlPageTimeModelDays.FullPage = false;
            m_ControlPageTimeModelDays.HelpEnabled = false;
            m_ControlPageTimeModelDays.HelpVisible = false;
            m_ControlPageTimeModelDays.LayoutName = "Card2";
            m_ControlPageTimeModelDays.Location = new Point(0, 0);
            m_ControlPageTimeModelDays.Name = "m_ControlPageTimeModelDays";
            m_ControlPageTimeModelDays.NextEnabled = false;
            m_ControlPageTimeModelDays.NextPage = null;
            m_ControlPageTimeModelDays.PreviousPage = m_ControlPageTimeModelInfo;
            m_ControlPageTimeModelDays.Size = new Size(552, 279);
            m_ControlPageTimeModelDays.TabIndex = 1;
            m_ControlPageTimeModelDays.Title = "Time Model Days";
            m_ControlPageTimeModelDays.FinishClick += new EventHandler(OnFinishButtonClick);
            // 
            // m_TimeModelDaysDataGridView
            // 
            m_TimeModelDaysDataGridView.AllowUserToAddRows = false;
            m_TimeModelDaysDataGridView.AllowUserToDeleteRows = false;
            m_TimeModelDaysDataGridView.AllowUserToResizeRows = false;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersCellStyle.BackColor = SystemColors.Control;
            columnHeadersCellStyle.Font = new Font("Arial", 9F, FontStyle.Bold);
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            m_TimeModelDaysDataGridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            m_TimeModelDaysDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            m_TimeModelDaysDataGridView.Columns.AddRange(new DataGridViewColumn[] { m_DayNumberColumn, m_DayModelColumn, m_DayModelViewColumn, m_PriorityColumn });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Arial", 9F, FontStyle.Bold);
            defaultCellStyle.ForeColor = SystemColors.WindowText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            m_TimeModelDaysDataGridView.DefaultCellStyle = defaultCellStyle;
            m_TimeModelDaysDataGridView.Location = new Point(12, 16);
            m_TimeModelDaysDataGridView.MultiSelect = false;
            m_TimeModelDaysDataGridView.Name = "m_TimeModelDaysDataGridView";
            m_TimeModelDaysDataGridView.RowHeadersVisible = false;
            m_TimeModelDaysDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            m_TimeModelDaysDataGridView.Size = new Size(528, 251);
            m_TimeModelDaysDataGridView.TabIndex = 0;
            // 
            // m_DayNumberColumn
            // 
            m_DayNumberColumn.DataPropertyName = "DayNumber";
            m_DayNumberColumn.Frozen = true;
            m_DayNumberColumn.HeaderText = "Day #";
            m_DayNumberColumn.Name = "m_DayNumberColumn";
            m_DayNumberColumn.ReadOnly = true;
            m_DayNumberColumn.Resizable = DataGridViewTriState.False;
            m_DayNumberColumn.Width = 70;
            // 
            // m_DayModelColumn
            // 
            m_DayModelColumn.DataPropertyName = "DayModel";
            m_DayModelColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            m_DayModelColumn.HeaderText = "Day Model";
            m_DayModelColumn.Name = "m_DayModelColumn";
            m_DayModelColumn.Width = 150;
            // 
            // m_DayModelViewColumn
            // 
            m_DayModelViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            m_DayModelViewColumn.DataPropertyName = "DayModel";
            m_DayModelViewColumn.HeaderText = "Day Model Preview";
            m_DayModelViewColumn.Name = "m_DayModelViewColumn";
            m_DayModelViewColumn.ReadOnly = true;
            m_DayModelViewColumn.Resizable = DataGridViewTriState.True;
            m_DayModelViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // m_PriorityColumn
            // 
            m_PriorityColumn.DataPropertyName = "Priority";
            m_PriorityColumn.HeaderText = "Priority";
            m_PriorityColumn.MaxInputLength = 3;
            m_PriorityColumn.Name = "m_PriorityColumn";
            m_PriorityColumn.Width = 70;
            // 
            // TimeModelWizard
            // 
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = m_WizardControl.CancelButton;
            ClientSize = new Size(552, 390);
            Controls.Add(m_WizardControl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TimeModelWizard";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Time Model Wizard";
            Load += new EventHandler(OnTimeModelWizardLoad);
            ((ISupportInitialize)m_WizardControl.GridBagLayout).EndInit();
            ((ISupportInitialize)m_WizardControl).EndInit();
            m_WizardControl.ResumeLayout(false);
            ((ISupportInitialize)m_PageTitleGradientPanel).EndInit();
            m_PageTitleGradientPanel.ResumeLayout(false);
            m_PageTitleGradientPanel.PerformLayout();
            m_WizardContainer.ResumeLayout(false);
            ((ISupportInitialize)m_ControlPageTimeModelInfo).EndInit();
            m_ControlPageTimeModelInfo.ResumeLayout(false);
            m_ControlPageTimeModelInfo.PerformLayout();
            ((ISupportInitialize)m_TimeModelPeriodNumericUpDown).EndInit();
            ((ISupportInitialize)m_ControlPageTimeModelDays).EndInit();
            m_ControlPageTimeModelDays.ResumeLayout(false);
            ((ISupportInitialize)m_TimeModelDaysDataGridView).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the designer texts with localized strings. The Priority and Day Model header
        /// keys are the same keys the grid handlers compare against, so changing one side alone
        /// silently disables the priority check or the preview refresh.
        /// </summary>
        private void Localize()
        {
            Text = GlobalizedResourceManager.GetString("TimeModelWizardTitle");

            m_WizardControl.BackButton.Text = GlobalizedResourceManager.GetString("BackButtonText");
            m_WizardControl.CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
            m_WizardControl.FinishButton.Text = GlobalizedResourceManager.GetString("FinishButtonText");
            m_WizardControl.HelpButton.Text = GlobalizedResourceManager.GetString("HelpButtonText");
            m_WizardControl.NextButton.Text = GlobalizedResourceManager.GetString("NextButtonText");

            m_ControlPageTimeModelInfo.Description = GlobalizedResourceManager.GetString("ControlPageTimeModelInfoTitle");
            m_ControlPageTimeModelInfo.Title = GlobalizedResourceManager.GetString("ControlPageTimeModelInfoTitle");
            m_IgnoreSpecialDaysLabel.Text = GlobalizedResourceManager.GetString("TimeModel.IgnoreSpecialDays.DisplayName");
            m_ReferenceDayLabel.Text = GlobalizedResourceManager.GetString("TimeModel.ReferenceDate.DisplayName");
            m_TimeModelPeriodLabel.Text = GlobalizedResourceManager.GetString("TimeModel.Period.DisplayName");
            m_TimeModelNameLabel.Text = GlobalizedResourceManager.GetString("TimeModelNameLabelText");

            m_ControlPageTimeModelDays.Description = GlobalizedResourceManager.GetString("ControlPageTimeModelDaysTitle");
            m_ControlPageTimeModelDays.Title = GlobalizedResourceManager.GetString("ControlPageTimeModelDaysTitle");
            m_DayNumberColumn.HeaderText = GlobalizedResourceManager.GetString("DayNumberColumnHeaderText");
            m_DayModelColumn.HeaderText = GlobalizedResourceManager.GetString("TimeModelDay.DayModel.DisplayName");
            m_DayModelViewColumn.HeaderText = GlobalizedResourceManager.GetString("DayModelPreviewColumnHeaderText");
            m_PriorityColumn.HeaderText = GlobalizedResourceManager.GetString("TimeModelDay.Priority.DisplayName");

            // Cancel can then be pressed without first passing the name's Validating check.
            m_WizardControl.CancelButton.CausesValidation = false;
        }

        /// <summary>
        /// Adjusts the spacing of the wizard buttons in the grid-bag layout and puts the Next
        /// button first in tab order.
        /// </summary>
        private void OnTimeModelWizardLoad(object sender, EventArgs e)
        {
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.BackButton).Insets = new Insets(0, 0, 5, 0);
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.CancelButton).Insets = new Insets(5, 0, 5, 0);
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.NextButton).Insets = new Insets(0, 0, 5, 0);
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.FinishButton).Insets = new Insets(0, 0, 5, 0);

            m_WizardControl.NextButton.TabIndex = 0;
        }

        /// <summary>
        /// Both the Cancel button and closing the window leave DialogResult as Cancel, so the user
        /// is asked to confirm. Answering No keeps the dialog open. Finish sets OK before closing,
        /// so it skips this prompt.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
            {
                e.Cancel = ShowMessageBox(GlobalizedResourceManager.GetString("WizardCancelText"), GlobalizedResourceManager.GetString("WizardCancelCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// All rows are checked before anything is changed, so an invalid row leaves the model
        /// untouched and the dialog open.
        /// </summary>
        private void OnFinishButtonClick(object sender, EventArgs e)
        {
            foreach(TimeModelDayLocal localTimeModelDay in m_TimeModelDaysDataGridView.DataSource as BindingList<TimeModelDayLocal>)
            {
                if (localTimeModelDay.DayModel == null)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("DayModelRequiredText"), GlobalizedResourceManager.GetString("DayModelRequiredCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Rechecks the range for every row, because CellValidating only covers the cells
                // the user edited.
                if (localTimeModelDay.Priority < 1 || localTimeModelDay.Priority > 100)
                {
                    ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("MinMaxException"),
                        localTimeModelDay.Priority, GlobalizedResourceManager.GetString("TimeModelDay.Priority.DisplayName"), 1, 100),
                        GlobalizedResourceManager.GetString("OutOfRangeErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (m_TimeModel == null)
            {
                // Name, reference date and flag are written only when a new model is created. In
                // edit mode those controls are hidden, and their values are not written back.
                m_TimeModel = new TimeModel(m_TimeModelNameTextBox.Text, ValmemexSession.CurrentPanel);
                m_TimeModel.ReferenceDate = m_ReferenceDayDateTimePicker.Value;
                m_TimeModel.IgnoreSpecialDays = m_IgnoreSpecialDaysCheckBox.Checked;
            }

            // The existing days are destroyed first, then replaced by one new day per grid row in
            // row order.
            foreach(TimeModelDay timeModelDay in m_TimeModel.TimeModelDayListPP)
            {
                timeModelDay.Destroy();
            }

            foreach (TimeModelDayLocal localTimeModelDay in m_TimeModelDaysDataGridView.DataSource as BindingList<TimeModelDayLocal>)
            {
                m_TimeModel.AddTimeModelDay(new TimeModelDay(localTimeModelDay.DayModel, localTimeModelDay.Priority));
            }

            // Set before Close so that OnClosing does not ask for confirmation.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs only when leaving the first page. The checks run in order, and the first failure
        /// cancels the step and disables Next until EnableNext re-evaluates the inputs.
        /// </summary>
        private void OnWizardControlBeforeNext(object sender, CancelEventArgs e)
        {
            if (m_WizardControl.SelectedPage == m_ControlPageTimeModelInfo)
            {
                if (string.IsNullOrEmpty(m_TimeModelNameTextBox.Text))
                {
                    e.Cancel = true;
                    m_ControlPageTimeModelInfo.NextEnabled = false;
                    ShowMessageBox(GlobalizedResourceManager.GetString("TimeModelNameRequiredText"), GlobalizedResourceManager.GetString("TimeModelNameRequiredCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Encoding.UTF8.GetByteCount(m_TimeModelNameTextBox.Text) > 64)
                {
                    // MaxLength counts characters, but the limit here is 64 UTF-8 bytes. For
                    // example, 40 characters that each take 2 bytes make 80 bytes and are
                    // rejected.
                    e.Cancel = true;
                    m_ControlPageTimeModelInfo.NextEnabled = false;
                    ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("TextMinMaxByteLengthException"), 1, 64, 32),
                        GlobalizedResourceManager.GetString("InvalidNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                else if (ValmemexSession.CurrentPanel.TimeModelListPP.Exists(tm => tm != m_TimeModel && tm.Name == m_TimeModelNameTextBox.Text))
                {
                    // An exact, case-sensitive name match against the panel's other time models.
                    e.Cancel = true;
                    m_ControlPageTimeModelInfo.NextEnabled = false;
                    ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), m_TimeModelNameTextBox.Text), GlobalizedResourceManager.GetString("DuplicateNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (m_TimeModelPeriodNumericUpDown.Value <= 0 || m_TimeModelPeriodNumericUpDown.Value > 90)
                {
                    e.Cancel = true;
                    m_ControlPageTimeModelInfo.NextEnabled = false;
                    ShowMessageBox(GlobalizedResourceManager.GetString("InvalidPeriodErrorText"), GlobalizedResourceManager.GetString("InvalidPeriodErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The grid is resized to the period while existing rows keep their values. For
                    // example, with 10 rows and a period of 7, rows 10, 9 and 8 are removed; with
                    // 5 rows, rows 6 and 7 are added with priority 50 and no day model.
                    BindingList<TimeModelDayLocal> timeModelDayLocalList = m_TimeModelDaysDataGridView.DataSource as BindingList<TimeModelDayLocal>;
                    if (timeModelDayLocalList == null)
                    {
                        timeModelDayLocalList = new BindingList<TimeModelDayLocal>();
                        m_TimeModelDaysDataGridView.DataSource = timeModelDayLocalList;
                    }

                    if (timeModelDayLocalList.Count != m_TimeModelPeriodNumericUpDown.Value)
                    {
                        while (timeModelDayLocalList.Count > m_TimeModelPeriodNumericUpDown.Value)
                        {
                            timeModelDayLocalList.RemoveAt(timeModelDayLocalList.Count - 1);
                        }
                        while (timeModelDayLocalList.Count < m_TimeModelPeriodNumericUpDown.Value)
                        {
                            TimeModelDayLocal timeModelDayLocal = new TimeModelDayLocal();
                            timeModelDayLocal.DayNumber = timeModelDayLocalList.Count + 1;
                            timeModelDayLocalList.Add(timeModelDayLocal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rejects names containing a double quote or an at sign. Cancelling the event keeps focus
        /// in the name box.
        /// </summary>
        private void OnTimeModelNameValidating(object sender, CancelEventArgs e)
        {
            PropertyValidatorInvalidCharacter validator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });
            if (!validator.Check(null, m_TimeModelNameTextBox.Text, false))
            {
                ShowMessageBox(PropertyValidatorBase.Message, GlobalizedResourceManager.GetString("InvalidNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Editing the name re-evaluates whether Next is allowed.
        /// </summary>
        private void OnTimeModelNameChanged(object sender, EventArgs e)
        {
            EnableNext();
        }

        /// <summary>
        /// Changing the period re-evaluates whether Next is allowed.
        /// </summary>
        private void OnTimeModelPeriodChanged(object sender, EventArgs e)
        {
            EnableNext();
        }

        /// <summary>
        /// Commits the chosen item straight into the cell, so CellValueChanged fires and the
        /// preview updates before the user leaves the cell.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_TimeModelDaysDataGridView.CurrentCell.Value = (sender as ComboBox).SelectedItem;
        }
        #endregion

        /// <summary>
        /// Repeats only the empty-name and period-range checks from OnWizardControlBeforeNext. The
        /// byte length, character and duplicate checks are left to that handler and to Validating.
        /// </summary>
        private void EnableNext()
        {
            if (m_WizardControl.SelectedPage == m_ControlPageTimeModelInfo)
            {
                m_ControlPageTimeModelInfo.NextEnabled = !string.IsNullOrEmpty(m_TimeModelNameTextBox.Text) &&
                    m_TimeModelPeriodNumericUpDown.Value > 0 && m_TimeModelPeriodNumericUpDown.Value <= 90;
            }
        }
    }
}
