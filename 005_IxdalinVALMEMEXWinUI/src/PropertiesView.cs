/*
 * A WinForms user control that hosts a SmartPropertyGrid, styles it with a Krypton drawing manager
 * whose palette is exposed as a property, and adds two behaviours on top of it. The constructor
 * attaches the custom draw manager and the validation handler once the designer code has built the
 * grid. Failed value validations become localized messages in a balloon tip placed over the active
 * in-place editor. F1 opens help for the selected property, or the main help when nothing is
 * selected, and any failure is shown in a message box. Refresh can be called from any thread and
 * is marshalled onto the UI thread.
 */
using Ixdalin.VALMEMEX.Domain;
using ComponentFactory.Krypton.Toolkit;
using log4net;
using Skybound.VisualTips;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The Project Properties User Control
    /// </summary>
    public class PropertiesView : IxdalinUserControl
    {
        /// <summary>
        /// The logger is named after the declaring type, found through reflection so the line needs
        /// no change if copied to another class.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private VisualHint.SmartPropertyGrid.PropertyGrid m_PropertyGrid;
        /// <summary>
        /// The tip provider is built with the components container, so disposing the control also
        /// disposes the provider.
        /// </summary>
        private Skybound.VisualTips.VisualTipProvider m_TipProvider;

        #region Properties

        /// <summary>
        /// The PropGrid Property
        /// </summary>
        public VisualHint.SmartPropertyGrid.PropertyGrid PropGrid
        {
            get { return m_PropertyGrid; }
            // The setter only swaps the field; the draw manager and the validation subscription
            // set in the constructor stay with the grid that was assigned before.
            set { m_PropertyGrid = value; }
        }

        /// <summary>
        /// Set the Palette for the PropertyGrid control..
        /// </summary>
        public PaletteMode Office2007Theme
        {
            // The grid draws through this same manager instance, so changing the palette here
            // restyles the grid.
            get { return m_DrawingManager.PaletteMode; }
            set { m_DrawingManager.PaletteMode = value; }
        }

        #endregion

        /// <summary>
        /// Field initializers run before the constructor body, so this manager exists when the
        /// constructor hands it to the grid.
        /// </summary>
        VisualHint.SmartPropertyGrid.KryptonDrawingManager m_DrawingManager = new KryptonDrawingManager();

        //Used to display the validation results.
        private VisualTip m_Tip = new VisualTip { };


        public PropertiesView()
        {
            // The grid is null until this runs, so the lines after it depend on this order.
            InitializeComponent();

            // The grid is switched to custom drawing before the manager instance is assigned to
            // it.
            m_PropertyGrid.DrawingManager = VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.Custom;
            m_PropertyGrid.DrawManager = m_DrawingManager;

            m_PropertyGrid.ValueValidation += OnPropertyGridValueValidation;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the tip provider, so this is where the provider gets disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_PropertyGrid = new VisualHint.SmartPropertyGrid.PropertyGrid();
            this.m_TipProvider = new Skybound.VisualTips.VisualTipProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_PropertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PropertyGrid
            // 
            this.m_PropertyGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PropertyGrid.CommentsHeight = 70;
            this.m_PropertyGrid.CommentsVisibility = true;
            this.m_PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PropertyGrid.LazyLoading = true;
            this.m_PropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.m_PropertyGrid.Name = "m_PropertyGrid";
            this.m_PropertyGrid.NavigationKeyMode = VisualHint.SmartPropertyGrid.PropertyGrid.NavigationKeyModes.MultiGrid;
            this.m_PropertyGrid.ReadOnlyVisual = VisualHint.SmartPropertyGrid.PropertyGrid.ReadOnlyVisuals.Grayed;
            this.m_PropertyGrid.SelectedObject = this.m_PropertyGrid;
            this.m_PropertyGrid.ShowAdditionalIndentation = true;
            this.m_PropertyGrid.ShowDefaultValues = true;
            this.m_PropertyGrid.Size = new System.Drawing.Size(216, 392);
            this.m_PropertyGrid.TabIndex = 4;
            this.m_PropertyGrid.TabKeyNavigationMode = VisualHint.SmartPropertyGrid.PropertyGrid.TabKeyNavigationModes.EnterMoveY;
            this.m_PropertyGrid.ToolbarVisibility = true;
            this.m_PropertyGrid.ToolTipMode = VisualHint.SmartPropertyGrid.PropertyGrid.ToolTipModes.Auto;
            this.m_PropertyGrid.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnPropertyGridHelpRequested);
            // 
            // m_TipProvider
            // 
            this.m_TipProvider.DisplayMode = Skybound.VisualTips.VisualTipDisplayMode.Custom;
            // 
            // PropertiesView
            // 
            this.Controls.Add(this.m_PropertyGrid);
            this.Name = "PropertiesView";
            this.Size = new System.Drawing.Size(216, 392);
            ((System.ComponentModel.ISupportInitialize)(this.m_PropertyGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Display the error found from the validator.
        /// </summary>
        void OnPropertyGridValueValidation(object sender, VisualHint.SmartPropertyGrid.ValueValidationEventArgs e)
        {
            // The handler acts only when the result carries at least one of the five failure
            // flags, the grid is in Beep mode, no tip is already on screen and an in-place editor
            // is active; the IsTipDisplayed check keeps a visible tip from being replaced by
            // another error.
            if ((e.ValueValidationResult & (PropertyValue.ValueValidationResult.ParseException |
                                             PropertyValue.ValueValidationResult.ConverterException |
                                             PropertyValue.ValueValidationResult.ConverterNotAvailable |
                                             PropertyValue.ValueValidationResult.ValidatorException |
                                             PropertyValue.ValueValidationResult.ValidatorFailed)) != 0
                && m_PropertyGrid.ValueNotValidBehaviorMode == VisualHint.SmartPropertyGrid.PropertyGrid.ValueNotValidBehaviorModes.Beep
                && !m_TipProvider.IsTipDisplayed
                && m_PropertyGrid.InPlaceControl != null)
            {
                // The anchor control is picked in order of preference: the editor's inner text
                // box, then the editor itself if it is a TextBoxBase, then the bare editor
                // control.
                Control control = (m_PropertyGrid.InPlaceControl as IInPlaceControl).TextBox;

                if (control == null)
                {
                    control = m_PropertyGrid.InPlaceControl as System.Windows.Forms.TextBoxBase;
                }
                if (control == null)
                {
                    control = m_PropertyGrid.InPlaceControl;
                }

                if (control != null)
                {
                    string errorMessage = e.Message;

                    // This is an exact equality test, so a result that mixes ValidatorFailed with
                    // another flag, for example ParseException plus ValidatorFailed, keeps the
                    // grid's own message.
                    if (e.ValueValidationResult == PropertyValue.ValueValidationResult.ValidatorFailed)
                    {
                        PropertyValidatorAttribute attribute = e.PropertyEnum.Property.Value.GetAttribute(typeof(PropertyValidatorAttribute)) as PropertyValidatorAttribute;

                        if (attribute != null
                            && attribute.Validator is PropertyValidatorMinMax)
                        {
                            PropertyValidatorMinMax validatorMinMax = attribute.Validator as PropertyValidatorMinMax;

                            // The format arguments are value, display name, minimum and maximum;
                            // entering 150 in a property limited to 0 and 100 passes 150, its
                            // name, 0 and 100.
                            errorMessage = string.Format(GlobalizedResourceManager.GetString("MinMaxException"),
                                                            e.ValueToValidate, e.PropertyEnum.Property.DisplayName, validatorMinMax.Min, validatorMinMax.Max);
                        }
                        else if (attribute != null
                            && attribute.Validator is PropertyValidatorAreaReportingNumber)
                        {
                            errorMessage = string.Format(GlobalizedResourceManager.GetString("MaximumAreaCanBeAddedException"), e.ValueToValidate);
                        }
                        else
                        {
                            // These compare against exact English .NET exception texts; any other
                            // text, including the same error in another UI culture, passes through
                            // unchanged.
                            if (errorMessage == "Input string was not in a correct format.")
                            {
                                errorMessage = GlobalizedResourceManager.GetString("InvalidInputException");
                            }
                            else if (errorMessage == "Value was either too large or too small for an Int32.")
                            {
                                errorMessage = GlobalizedResourceManager.GetString("InvalidInt32Exception");
                            }
                            else if (errorMessage == "Index was outside the bounds of the array.")
                            {
                                errorMessage = GlobalizedResourceManager.GetString("InvalidArrayIndexException");
                            }
                        }
                    }

                    m_Tip.Text = errorMessage;
                    // A new Regular-style font is built from the current tip font each time the
                    // tip is shown.
                    m_Tip.Font = new System.Drawing.Font(m_Tip.Font, System.Drawing.FontStyle.Regular);
                    m_Tip.Title = e.PropertyEnum.Property.DisplayName;

                    // The tip is registered against the property's enumerator before it is shown.
                    m_TipProvider.SetVisualTip(e.PropertyEnum, m_Tip);

                    // The editor's client area is turned into screen coordinates through the
                    // chosen anchor control, as ShowTip expects screen coordinates.
                    Rectangle inPlaceControlRectangle = control.RectangleToScreen(m_PropertyGrid.InPlaceControl.ClientRectangle);

                    m_TipProvider.ShowTip(m_Tip, inPlaceControlRectangle, // Screen coordinates 
                    control,
                    VisualTipDisplayOptions.ShowBalloon | VisualTipDisplayOptions.ShowOutsideControl | VisualTipDisplayOptions.AllowInput | VisualTipDisplayOptions.ShowOnMouseOver | VisualTipDisplayOptions.ShowOnKey);
                }
            }
        }

        /// <summary>
        /// Whenever the user presses F1, then open the SPG online help file and navigate to the Topic for the property currently in focus.
        /// </summary>        
        /// <param name="sender">object</param>
        /// <param name="hlpevent">EventArgs</param>
        void OnPropertyGridHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // With a selected object, help is opened for the selected property; otherwise the main
            // help is opened.
            if (m_PropertyGrid.SelectedObject != null)
            {
                string propertyHierarchy = string.Empty;
                PropertyEnumerator propertyEnumerator = m_PropertyGrid.SelectedPropertyEnumerator;
                int propertyDepth = propertyEnumerator.Depth;

                // The loop climbs Depth levels of parents and puts each name in front, so the path
                // reads outer to inner; selecting Width under Size (depth 2) gives 'Width' and
                // then 'Size'->'Width'.
                for (int i = 0; i < propertyDepth; i++)
                {
                    if (string.IsNullOrEmpty(propertyHierarchy))
                    {
                        propertyHierarchy = string.Format("'{0}'", propertyEnumerator.Property.Name);
                    }
                    else
                    {
                        propertyHierarchy = string.Format("'{0}'->{1}", propertyEnumerator.Property.Name, propertyHierarchy);
                    }

                    propertyEnumerator = propertyEnumerator.Parent;
                }

                try
                {
                    // The built path is only logged; the help call receives the selected object
                    // and the leaf property name.
                    HelpHelper.ShowHelp(this, m_PropertyGrid.SelectedObject, m_PropertyGrid.SelectedPropertyEnumerator.Property.Name);
                }
                catch (System.IO.FileNotFoundException fnfEx)
                {
                    // A missing help file is caught first so the message can name the file; any
                    // other exception is logged and then reported with its message.
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnfEx.FileName),
                                   Program.ResourceManager.GetString("FileNotFoundCaption"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.Error("Error diplaying help", ex);

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message),
                                   Program.ResourceManager.GetString("Error"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                   MessageBoxDefaultButton.Button1);
                }


                // This runs whether or not help opened, and a depth of 0 leaves the path empty,
                // which is logged as ''.
                if (m_Logger.IsInfoEnabled)
                    m_Logger.InfoFormat("***** PropertyGrid Depth: {0}; Hierarchy: {1}",
                        propertyDepth, string.IsNullOrEmpty(propertyHierarchy) ? "''" : propertyHierarchy);
            }
            else
            {
                //Show Main Help
                try
                {
                    HelpHelper.ShowHelp(this);
                }
                catch (System.IO.FileNotFoundException fnfEx)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnfEx.FileName),
                                   Program.ResourceManager.GetString("FileNotFoundCaption"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.Error("Error diplaying help", ex);

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message),
                                   Program.ResourceManager.GetString("Error"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                   MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Refresh the Properties Browser
        /// </summary>
        public override void Refresh()
        {
            // When called from a worker thread, Invoke runs Refresh again on the UI thread, where
            // InvokeRequired is false and the base refresh runs; the return stops the worker
            // thread from also touching the control.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Refresh));
                return;
            }

            base.Refresh();
        }
    }
}
