/*
 * Hosts a Crystal Reports document in a form. One ReportDocument is loaded from a template file,
 * its field headings and header parameters are filled with localized text, and it is bound to the
 * embedded viewer. Callers load a template through ReportFileName or SetReportViewer, then pass
 * data to one of the SetDataSource overloads, and each overload hands the data to the document and
 * then fills the header from Panel and ReportName. For panel-detail reports, domain objects are
 * shown in a property grid that is never added to the form, and each visible property with a value
 * becomes a ReportingProperty row of PanelDetails.rpt. Panel, ReportName and BrowsableLevel are
 * read while data is supplied, so they must be set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using VisualHint.SmartPropertyGrid;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Reporting
{
    public partial class ReportViewerForm : IxdalinForm
    {
        /// <summary>
        /// One document instance is used for the form's whole life; each Load replaces its contents
        /// rather than creating a new document.
        /// </summary>
        private ReportDocument m_Report = new ReportDocument();
        /// <summary>
        /// Written into the report's ReportName parameter by SetupHeader; it stays empty unless a
        /// caller sets ReportName.
        /// </summary>
        private string m_ReportName = string.Empty;
        /// <summary>
        /// Passed to the business rules each time the property grid creates a property, so it must
        /// be set before LoadPanelDetailsReport runs.
        /// </summary>
        private BrowsableLevelTypes m_Level;
        /// <summary>
        /// Source of the header subreport values; SetupHeader reads its fields directly whenever a
        /// header subreport is found.
        /// </summary>
        private MapSecurityPanel m_Panel = null;

        /// <summary>
        /// Gets or sets the report file name.
        /// </summary>
        /// <value>The report file name.</value>
        public String ReportFileName
        {
            // Returns whatever file name the loaded document reports, not necessarily the exact
            // string that was assigned.
            get { return m_Report.FileName; }
            set
            {
                // Switches the process-wide current directory to the application folder so
                // relative names such as PanelDetails.rpt resolve there; this stays in effect
                // after the setter returns.
                Environment.CurrentDirectory = System.Windows.Forms.Application.StartupPath;

                this.m_Report.Load(value);

                // Every section is scanned so headings anywhere in the template are translated,
                // not only those in the page header.
                foreach (Section section in m_Report.ReportDefinition.Sections)
                {
                    foreach(ReportObject reportObject in section.ReportObjects)
                    {
                        // Only text objects that act as field headings are changed; their
                        // design-time text is used as a resource key and replaced by the localized
                        // string.
                        if ((reportObject.Kind == ReportObjectKind.FieldHeadingObject) && (reportObject is TextObject))
                        {
                            (reportObject as TextObject).Text = GlobalizedResourceManager.GetString((reportObject as TextObject).Text);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the panel.
        /// </summary>
        /// <value>The panel.</value>
        public MapSecurityPanel Panel
        {
            // Plain accessor; no header is built until a SetDataSource overload runs.
            get { return m_Panel; }
            set { m_Panel = value; }
        }

        /// <summary>
        /// Gets or sets the browsable level.
        /// </summary>
        /// <value>The browsable level.</value>
        public BrowsableLevelTypes BrowsableLevel
        {
            // Plain accessor; a change takes effect only for properties created after it.
            get { return m_Level; }
            set { m_Level = value; }
        }

        /// <summary>
        /// Gets or sets the name of the report.
        /// </summary>
        /// <value>The name of the report.</value>
        public String ReportName
        {
            // Plain accessor; the value reaches the report only on the next SetupHeader call.
            get { return m_ReportName; }
            set { m_ReportName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether DisplayGroupTree.
        /// </summary>
        /// <value>
        /// <c>true</c> if DisplayGroupTree; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayGroupTree
        {
            get
            {
                // Only the group tree view counts as true; any other tool panel view reads as
                // false.
                if (m_ReportViewer.ToolPanelView == ToolPanelViewType.GroupTree)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Setting false hides the tool panel completely (None) rather than switching to
                // another panel view.
                if (value)
                {
                    m_ReportViewer.ToolPanelView = ToolPanelViewType.GroupTree;
                }
                else
                {
                    m_ReportViewer.ToolPanelView = ToolPanelViewType.None;
                }
            }
        }

        /// <summary>
        /// Sets the report viewer.
        /// </summary>
        /// <param name="path">The path.</param>
        public void SetReportViewer(string path)
        {
            // Only the exact empty string skips loading, which lets a caller bind an already
            // loaded document; any other value, null included, is passed to Load.
            if (path != string.Empty)
            {
                this.m_Report.Load(path);
            }
            // Binding happens whether or not a new file was loaded, so the viewer always shows the
            // current m_Report.
            this.m_ReportViewer.ReportSource = this.m_Report;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportViewerForm"/> class.
        /// </summary>
        public ReportViewerForm()
        {
            // Must run before Localize, because the designer sets the caption that Localize then
            // overwrites.
            InitializeComponent();
            Localize();
        }

        /// <summary>
        /// Localizes this instance.
        /// </summary>
        private void Localize()
        {
            // Replaces the designer's fixed caption with the localized title.
            this.Text = GlobalizedResourceManager.GetString("ReportViewerFormTitle");
        }


        /// <summary>
        /// Sets one discrete string value on a parameter inside the named subreport;
        /// ApplyCurrentValues replaces the parameter's current values with this single value.
        /// </summary>
        private void SetHeaderValue(String parameterName, String parameterValue, string subreportName)
        {
            // A fresh value collection is built on each call, so earlier values of the parameter
            // are not kept.
            ParameterValues reportParameters = new ParameterValues();
            ParameterDiscreteValue reportParameterValue = new ParameterDiscreteValue();
            reportParameterValue.Value = parameterValue;
            reportParameters.Add(reportParameterValue);
            m_Report.DataDefinition.ParameterFields[parameterName, subreportName].ApplyCurrentValues(reportParameters);
        }

        /// <summary>
        /// Setups the header.
        /// </summary>
        private void SetupHeader()
        {
            // The landscape header is tried first; the portrait one is opened only if that result
            // is null, so a template with both gets the landscape header filled.
            ReportDocument subreport = this.m_Report.OpenSubreport("PanelHeaderLandscape.rpt");
            if (subreport == null)
            {
                subreport = this.m_Report.OpenSubreport("PanelHeaderPortrate.rpt");
            }

            // Without a header subreport the panel is not read at all, and only the two
            // main-report parameters below are set.
            if (subreport != null)
            {
                StringBuilder builder = new StringBuilder();
                // Each street line is added only when it has text, and a line break is put in only
                // between lines that were written, so empty lines leave no blank rows.
                if (!string.IsNullOrEmpty(m_Panel.Address.FirstAddressLine))
                {
                    builder.Append(m_Panel.Address.FirstAddressLine);
                }
                if (!string.IsNullOrEmpty(m_Panel.Address.SecondAddressLine))
                {
                    if (builder.Length > 0)
                        builder.AppendLine();
                    builder.Append(m_Panel.Address.SecondAddressLine);
                }
                if (!string.IsNullOrEmpty(m_Panel.Address.ThirdAddressLine))
                {
                    if (builder.Length > 0)
                        builder.AppendLine();
                    builder.Append(m_Panel.Address.ThirdAddressLine);
                }
                // Ends the street block with a break only when something was written, so the city
                // line starts its own row or begins the text.
                if (builder.Length > 0)
                    builder.AppendLine();
                if (!string.IsNullOrEmpty(m_Panel.Address.City))
                {
                    builder.Append(m_Panel.Address.City);
                    // The comma after the city is added only if something follows it. Example:
                    // City "Springfield", State "IL", PostalCode "62701", no country gives
                    // "Springfield, IL 62701".
                    if (!string.IsNullOrEmpty(m_Panel.Address.State) || !string.IsNullOrEmpty(m_Panel.Address.PostalCode) || !string.IsNullOrEmpty(m_Panel.Address.Country))
                    {
                        builder.Append(", ");
                    }
                }
                // Trim removes only the outer spaces left by empty fields; if a middle field is
                // empty, the double space between the others stays.
                builder.Append(string.Format("{0} {1} {2}", m_Panel.Address.State, m_Panel.Address.PostalCode, m_Panel.Address.Country).Trim());

                // Each header row is a label/value pair: the label comes from the property
                // display-name resource and the value from the panel, both sent to parameters of
                // the chosen subreport.
                this.SetHeaderValue("ConfigurationNameText", GlobalizedResourceManager.GetString("MapSecurityPanel.PanelConfigurationName.DisplayName"), subreport.Name);
                this.SetHeaderValue("ConfigurationNameValue", m_Panel.PanelConfigurationName, subreport.Name);
                this.SetHeaderValue("PanelSerialNumberText", GlobalizedResourceManager.GetString("MapSecurityPanel.SerialNumber.DisplayName"), subreport.Name);
                // The serial number is shown in its list format, not its raw value.
                this.SetHeaderValue("PanelSerialNumberValue", m_Panel.PanelSerialNumber.SerialNumberListFormat, subreport.Name);
                this.SetHeaderValue("ContractNumberText", GlobalizedResourceManager.GetString("MapSecurityPanel.ContractNumber.DisplayName"), subreport.Name);
                this.SetHeaderValue("ContractNumberValue", m_Panel.ContractNumber, subreport.Name);
                this.SetHeaderValue("ContactNameText", GlobalizedResourceManager.GetString("MapSecurityPanel.ContactName.DisplayName"), subreport.Name);
                this.SetHeaderValue("ContactNameValue", m_Panel.ContactName, subreport.Name);
                this.SetHeaderValue("ContactPhoneNumberText", GlobalizedResourceManager.GetString("MapSecurityPanel.ContactPhoneNumber.DisplayName"), subreport.Name);
                this.SetHeaderValue("ContactPhoneNumberValue", m_Panel.ContactPhoneNumber, subreport.Name);
                this.SetHeaderValue("AddressText", GlobalizedResourceManager.GetString("MapSecurityPanel.Address.DisplayName"), subreport.Name);
                // The value is the multi-line address built above, with line breaks as produced by
                // AppendLine.
                this.SetHeaderValue("AddressValue", builder.ToString(), subreport.Name);
            }

            // Runs whether or not a header subreport was found; templates without a ReportName
            // parameter are tolerated, because any exception here is swallowed and a null
            // definition is skipped.
            try
            {
                ParameterFieldDefinition parameterNameField = this.m_Report.DataDefinition.ParameterFields["ReportName"];
                if (parameterNameField != null)
                {
                    ParameterValues reportParameters = new ParameterValues();
                    ParameterDiscreteValue reportParameterValue = new ParameterDiscreteValue();
                    // m_ReportName may still be empty, in which case the parameter receives an
                    // empty string.
                    reportParameterValue.Value = m_ReportName;
                    reportParameters.Add(reportParameterValue);
                    parameterNameField.ApplyCurrentValues(reportParameters);
                }
            }
            catch
            {
            }

            // Same pattern as above for the localized report header text; a failure here leaves
            // the parameter unset without stopping the report.
            try
            {
                ParameterFieldDefinition reportHeaderField = this.m_Report.DataDefinition.ParameterFields["ReportHeader"];
                if (reportHeaderField != null)
                {
                    ParameterValues reportParameters = new ParameterValues();
                    ParameterDiscreteValue reportParameterValue = new ParameterDiscreteValue();
                    reportParameterValue.Value = GlobalizedResourceManager.GetString("ReportHeaderText");
                    reportParameters.Add(reportParameterValue);
                    reportHeaderField.ApplyCurrentValues(reportParameters);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        public void SetDataSource(DataSet dataSet)
        {
            // Data is attached before the header is filled, so the header parameters are the last
            // values applied before the viewer renders.
            this.m_Report.SetDataSource(dataSet);
            this.SetupHeader();
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        public void SetDataSource(DataTable dataTable)
        {
            // Same sequence as the DataSet overload: bind the table, then fill the header
            // parameters.
            this.m_Report.SetDataSource(dataTable);
            this.SetupHeader();
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        public void SetDataSource(IDataReader dataReader)
        {
            // Same sequence as the other overloads: bind the reader, then fill the header
            // parameters.
            this.m_Report.SetDataSource(dataReader);
            this.SetupHeader();
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="enumerable">The enumerable.</param>
        public void SetDataSource(IEnumerable enumerable)
        {
            // This overload receives the ReportingProperty lists built for PanelDetails.rpt; the
            // explicit casts elsewhere select it instead of the object overload.
            this.m_Report.SetDataSource(enumerable);
            this.SetupHeader();
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="propertyGrid">The property grid.</param>
        public void SetDataSource(PropertyGrid propertyGrid)
        {
            // Rows are read from the grid's current selection before the template is loaded, so
            // the grid must already show the object to report.
            List<ReportingProperty> props = GetProperties(propertyGrid);

            // Loading through the property also translates the template's headings; this overload
            // does not assign the viewer's ReportSource itself.
            ReportFileName = "PanelDetails.rpt";
            SetDataSource((IEnumerable)props);
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public void SetDataSource(object obj)
        {
            // Overloads are chosen at compile time, so any argument whose static type is object
            // comes here and is wrapped in a one-element list, even a DataSet held in an object
            // variable.
            LoadPanelDetailsReport(new List<object>( new object[] {obj} ));
        }

        /// <summary>
        /// Builds a single PanelDetails report from several objects, adding their rows in the order
        /// of the list so sections follow that order.
        /// </summary>
        public void LoadPanelDetailsReport(List<object> objects)
        {
            List<ReportingProperty> props = new List<ReportingProperty>();
                // One grid is reused for every object; its handler applies the domain rules and
                // then the UI rules to each property as it is created, using the current
                // BrowsableLevel.
                PropertyGrid propertyGrid = new PropertyGrid();
                propertyGrid.LazyLoading = true;
                propertyGrid.PropertyCreated += new PropertyGrid.PropertyCreatedEventHandler(delegate(object sender, PropertyCreatedEventArgs e)
                {
                    DomainBusinessRules.ProcessPropertyCreated(e.PropertyEnum, BrowsableLevel);
                    UIBusinessRules.ProcessPropertyCreated(e.PropertyEnum, BrowsableLevel, false);
                });

                // Each object in turn becomes the grid's selection and is fully expanded, so
                // nested properties are present in the visible tree that GetProperties walks.
                foreach (object obj in objects)
                {
                    propertyGrid.SelectedObject = obj;
                    propertyGrid.ExpandAllProperties(true);
                    props.AddRange(GetProperties(propertyGrid));
                }

                // The template is loaded once through the property, which also translates
                // headings; SetReportViewer then only binds the loaded document to the viewer.
                ReportFileName = "PanelDetails.rpt";
                // Passing the empty string binds the loaded template without reloading it, so the
                // translated headings are kept.
                SetReportViewer(string.Empty);
                m_ReportViewer.ReportSource = this.m_Report;
                // The cast picks the IEnumerable overload, which attaches the rows and then fills
                // the header, so Panel must be set if the template has a header subreport.
                this.SetDataSource((IEnumerable)props);
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <param name="propertyGrid">The property grid.</param>
        /// <returns></returns>
        private List<ReportingProperty> GetProperties(PropertyGrid propertyGrid)
        {
            // Returns one row per visible property with a value, in the grid's visible depth-first
            // order; an empty grid yields an empty list.
            List<ReportingProperty> props = new List<ReportingProperty>();

            PropertyEnumerator iter = propertyGrid.FirstProperty;
            if (iter != null)
            {
                PropertyEnumerator deepIter = iter.GetVisibleDeepEnumerator();

                // get printable first property
                PropertyEnumerator first = deepIter.MoveFirst();

                // For all printable properties in all property grid objects...
                // Add to the property list all property names and their values
                // (property values are being kept in the list as formatted strings)
                while (first != null && first.Property != null)
                {
                    // Properties that are hidden or have no value wrapper produce no row, though
                    // the walk still goes on into the next property.
                    if (first.Property.Visible && first.Property.Value != null)
                    {
                        ReportingProperty outer = new ReportingProperty();
                        // Every row of one grid pass gets the same object name, taken from the
                        // selected object's ToString.
                        outer.ObjectName = propertyGrid.SelectedObject.ToString();
                        outer.DisplayName = first.Property.DisplayName;
                        outer.Description = first.Property.Comment;
                        // The stored depth is one less than the enumerator's depth, which the
                        // report can use for indentation.
                        outer.Depth = first.Depth - 1;
                        
                        // A nested property takes its category from its outermost ancestor that
                        // still has a value; for example, a property two levels below top-level
                        // property X is grouped under X's category and subcategory.
                        if (first.HasParent && first.Parent.Property.Value != null)
                        {
                            PropertyEnumerator parent = first.Parent;
                            // The climb stops at the first ancestor whose own parent has no value,
                            // so it ends at the topmost valued property.
                            while (parent.HasParent && parent.Parent.Property.Value != null)
                            {
                                parent = parent.Parent;
                            }
                            outer.Category = parent.Property.Value.PropertyDescriptor.Category;
                            Attribute subCategory = parent.Property.Value.GetAttribute(typeof(SubCategoryAttribute));
                            if (subCategory != null)
                            {
                                outer.SubCategory = (subCategory as SubCategoryAttribute).SubCategory;
                            }
                        }
                        else
                        {
                            // A property with no valued parent uses its own descriptor's category
                            // and subcategory.
                            outer.Category = first.Property.Value.PropertyDescriptor.Category;
                            Attribute subCategory = first.Property.Value.GetAttribute(typeof(SubCategoryAttribute));
                            if (subCategory != null)
                            {
                                outer.SubCategory = (subCategory as SubCategoryAttribute).SubCategory;
                            }
                        }


                        // Booleans are read raw from the target instance and shown as Yes/No text
                        // through YesNoOptions instead of the grid's display string.
                        if (first.Property.Value.PropertyDescriptor.PropertyType == typeof(Boolean))
                        {
                            outer.Value =
                                YesNoOptions.ConvertToString(((bool)first.Property.Value.PropertyDescriptor.GetValue(first.Property.Value.TargetInstance)) == true ? YesNoTypes.Yes : YesNoTypes.No);
                        }
                        else
                        {
                            // All other types keep the grid's formatted display string.
                            outer.Value = first.Property.Value.DisplayString;
                        }

                        // The section heading depends on the selected object's runtime type; the
                        // first matching test wins, and since "is" also matches subclasses, the
                        // order of these tests decides the result for derived types.
                        if (propertyGrid.SelectedObject is Ixdalin.VALMEMEX.Domain.Area)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("AreasReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is OperationSet)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("OperationSetsReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is DayModel)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("DayModelsReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is TimeModel)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("TimeModelsReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is Holiday)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("HolidaysReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is AreaTimeModel)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("AreaTimeModelsReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is AccessProfile)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("AccessProfilesReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is SmartkeyProfile)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("SmartkeyProfilesReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is PanelUser)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("UsersReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is ScheduledAction)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("SchedulesReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is LPRMiscOptions || propertyGrid.SelectedObject is EventGroups || propertyGrid.SelectedObject is LoggingEvent)
                        {
                            // Three event-related types share one section.
                            outer.Section = GlobalizedResourceManager.GetString("EventReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is LSPointTypes)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("PointTypesReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is VirtualPointDevice || propertyGrid.SelectedObject is VirtualOutputDevice || propertyGrid.SelectedObject is VirtualKeySwitchDevice)
                        {
                            // All three virtual device types are reported under one section.
                            outer.Section = GlobalizedResourceManager.GetString("VirtualDeviceSectionName");
                        }
                        else if (propertyGrid.SelectedObject is InternalProgramUI)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("InternalProgramsSectionName");
                        }
                        else if (propertyGrid.SelectedObject is IPReceiver)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("IPReceiversReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is EthernetDevice || propertyGrid.SelectedObject is WirelessModemDevice)
                        {
                            // Ethernet and wireless modem devices share the IP transmission path
                            // section.
                            outer.Section = GlobalizedResourceManager.GetString("IPTransmissionPathReportingSectionName");
                        }
                        else if (propertyGrid.SelectedObject is UserSupervisionDevice)
                        {
                            outer.Section = GlobalizedResourceManager.GetString("UserSupervisionLDReportingSectionName");
                        }
                        else
                        {
                            // Any type not matched above falls into the hardware section.
                            outer.Section = GlobalizedResourceManager.GetString("HardwareReportingSectionName");
                        }
                        props.Add(outer);
                    }
                    // Advances through all visible nodes, including nested ones, until the
                    // enumerator returns null or a node without a property.
                    first = deepIter.MoveNext();
                }
            }

            return props;
        }

        /// <summary>
        /// Handles the FormClosed event of the ReportViewerForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void ReportViewerForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // The null check makes a second call harmless; after this runs, m_Report is null and
            // any member that uses the document would throw.
            if (m_Report != null)
            {
                // The report is closed before it is disposed, and the field is cleared so the
                // released document cannot be reached again.
                m_Report.Close();

                m_Report.Dispose();

                m_Report = null;
            }
        }
    }
}
