/*
 * Exposes the PanelHistory.rpt report as a typed ReportClass whose properties reach its sections
 * and parameter fields by fixed position. ResourceName ties the class to that report file. Each
 * accessor reads ReportDefinition.Sections or DataDefinition.ParameterFields with a hard-coded
 * index, so a property matches its name only while the .rpt keeps the same order.
 * CachedPanelHistory.CreateReport constructs this class and hands it the Site of the caching
 * component.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Ixdalin.VALMEMEX.Reporting
{
	/// <summary>
	/// Summary description for PanelHistory.
	/// </summary>
    public class PanelHistory : ReportClass
    {
		#region Public Properties

        /// <summary>
        /// The getter always returns the same file name and the setter discards any assigned value,
        /// so the report engine loads PanelHistory.rpt whatever a caller tries to set.
        /// </summary>
        public override string ResourceName
        {
            get { return "PanelHistory.rpt"; }
            set { /* Do nothing. The resource name for this report is fixed. */ }
        }


		/// <summary>
		/// These two attributes, repeated on every accessor below, keep the read-only views of the
		/// loaded report out of the designer property grid and out of designer-generated code.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			get
			{
				// Position 0 in the section collection. The seven section accessors use indices 0
				// through 6, so inserting, removing or moving a section in the .rpt makes later
				// accessors return a different section than their names say.
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailsSection1
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
		{
			get
			{
				// The report footer is read from index 5, ahead of the page footer at index 6.
				// Each name must follow the section's position in the report definition, not its
				// place on the printed page, and swapping either index swaps which footer is
				// returned.
				return ReportDefinition.Sections[5];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}


		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ReportName
        {
            // Parameter fields are positional too: the fourteen accessors use indices 0 through
            // 13. A field added or removed in the .rpt shifts every later accessor onto a
            // different parameter.
            get { return DataDefinition.ParameterFields[0]; }
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_ReportHeader
		{
			get { return DataDefinition.ParameterFields[1]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_ConfigurationNameText
		{
			// From index 2 on, parameters come in Text and Value pairs. Each even index holds a
			// Text field and the next odd index holds its Value field, for example
			// ConfigurationNameText at 2 and ConfigurationNameValue at 3, up to
			// PanelSerialNumberText at 12 and PanelSerialNumberValue at 13.
			get { return DataDefinition.ParameterFields[2]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_ConfigurationNameValue
		{
			get { return DataDefinition.ParameterFields[3]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_ContractNumberText
		{
			get { return DataDefinition.ParameterFields[4]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_ContractNumberValue
		{
			get { return DataDefinition.ParameterFields[5]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_ContactNameText
		{
			get { return DataDefinition.ParameterFields[6]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_ContactNameValue
		{
			get { return DataDefinition.ParameterFields[7]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_ContactPhoneNumberText
		{
			get { return DataDefinition.ParameterFields[8]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_ContactPhoneNumberValue
		{
			get { return DataDefinition.ParameterFields[9]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_AddressText
		{
			get { return DataDefinition.ParameterFields[10]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_AddressValue
		{
			get { return DataDefinition.ParameterFields[11]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_PanelSerialNumberText
		{
			get { return DataDefinition.ParameterFields[12]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PanelHeaderLandscaperpt_PanelSerialNumberValue
		{
			// Index 13 is the last parameter these accessors reach; any further fields in the .rpt
			// are available only through DataDefinition.ParameterFields directly.
			get { return DataDefinition.ParameterFields[13]; }
		}

		#endregion
	}
}
