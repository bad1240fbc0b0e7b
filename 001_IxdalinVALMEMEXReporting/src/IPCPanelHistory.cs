/*
 * Strongly typed wrapper over the IPCPanelHistory.rpt report definition. It loads its layout from
 * a fixed resource name and exposes seven report sections and fourteen parameter fields as named
 * properties, each reading the underlying collection by position. Every one of these properties is
 * marked non-browsable and hidden from designer serialization, so designers neither show nor
 * persist them.
 */
using System.ComponentModel;
using CrystalDecisions.Shared;


namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    /// Summary description for IPCPanelHistory.
    /// </summary>
    public class IPCPanelHistory : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public IPCPanelHistory()
        {
        }

        /// <summary>
        /// ReportClass uses this name to find the embedded report layout, and the getter returns
        /// the same name on every call.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "IPCPanelHistory.rpt";
            }
            // Assignments are dropped, so setting ResourceName can never point the class at a
            // different report file.
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Each section property returns the section at a fixed position in
        /// ReportDefinition.Sections, numbered 0 to 6. These indices must stay in step with the
        /// section order in the report file; if sections are added or reordered there, a getter
        /// returns the wrong section, or fails when its index is past the end.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Index 4 follows the report header at 0 and the three page headers at 1 to 3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailsSection1
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// The report footer comes before the page footer in this order, at index 5 versus 6, so
        /// the two must not be swapped when the layout changes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Parameter properties read DataDefinition.ParameterFields by position: ReportName at 0,
        /// ReportHeader at 1, and the panel header fields from 2 to 13.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_ReportName
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ReportHeader
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// The panel header parameters come in pairs, with a Text field at an even index and its
        /// Value field at the next odd index. For example, ConfigurationNameText is at 2 and
        /// ConfigurationNameValue is at 3, and the last pair ends at 13.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_ConfigurationNameText
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_ConfigurationNameValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_ContractNumberText
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_ContractNumberValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_ContactNameText
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_ContactNameValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_ContactPhoneNumberText
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_ContactPhoneNumberValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_AddressText
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_AddressValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_PanelSerialNumberText
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }

        /// <summary>
        /// Index 13 is the highest one read, so every property here resolves only if the report
        /// defines at least fourteen parameters in this order.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_PanelHeaderLandscaperpt_PanelSerialNumberValue
        {
            get
            {
                return this.DataDefinition.ParameterFields[13];
            }
        }
    }
}
