/*
 * Holds the panel's miscellaneous logging and reporting options for a property grid and checks
 * them against the current panel's firmware, connection state and chosen settings set. Most scalar
 * options are not stored on this object: their accessors read and write
 * ValmemexSession.CurrentPanel and fall back to fixed defaults when no panel is open. The two
 * print options, seven reporting output sets and nine reporting event blocks live here. Validate
 * runs these values through firmware- and connection-dependent checks, calling the private line
 * helpers, IsValidVDS, IsValidENGrade3 and ReportingWithoutLogging. It skips many errors when the
 * caller's list already holds one with the same property name, code and category.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain {
	/// <summary>
	/// Represents the Misc Options of the Panel.
	/// </summary>
	[TypeConverter(typeof(GlobalizedObjectConverter))]
	public class LPRMiscOptions : DomainObject, IValidatable 
	{
		/// <summary>
		/// The Print in Silent Mode option.
		/// </summary>
		private EnabledDisabledTypes m_edPrintInSilentMode;

		/// <summary>
		/// The Printeven if Area Armed option.
		/// </summary>
		private EnabledDisabledTypes m_edPrintevenIfAreaArmed;

		private bool m_ReportLineNumber;

        /// <summary>
        /// Identifier column
        /// </summary>
        private int m_Id;
        /// <summary>
        /// Gets or sets the LPRMiscOptionsID (unique identifier)
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Gets the hashcode for this instance
        /// </summary>
        public override int GetHashCode()
        {
            // The hash code is the Id alone, so two instances with the same Id hash alike, and
            // changing Id while the object sits in a hash-based collection keeps it from being
            // found there.
            return Id;
        }

		/// <summary>
		/// Initializes a new instance of the LPRMiscOptions class.
		/// </summary>
		public LPRMiscOptions() : base() {}

		#region Properties

		/// <summary>
		/// Gets/Sets the Log Capacity.
		/// </summary>
		[
		XmlIgnore,
		PropertyValidatorAttribute(typeof(GlobalizedPropertyValidatorMinMax), 500, 5000),
		SortedPropertyAttribute(1)
		]
		public virtual int LogCapacity
		{
			get
			{
				// Reads through to the open panel's HistoryLogCapacity, so the value is shared
				// with the panel object rather than kept here, which is also why the property is
				// excluded from XML.
				if (ValmemexSession.CurrentPanel != null)
				{
					return ValmemexSession.CurrentPanel.HistoryLogCapacity;
				}
				// With no panel the getter reports 500, the lower bound of the 500 to 5000 range
				// the validator attribute allows.
				return 500;
			}
			set
			{
				// With no panel open the assignment is dropped, so a value set before a panel
				// exists is lost rather than stored.
				if (ValmemexSession.CurrentPanel != null)
				{
					ValmemexSession.CurrentPanel.HistoryLogCapacity = value;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the Log for Therehold Event.
		/// </summary>
		[
		XmlIgnore,
		PropertyValidatorAttribute(typeof(GlobalizedPropertyValidatorMinMax), 1, 100),
		SortedPropertyAttribute(2)
		]
		public virtual int LogforThersholdEvent
		{
			get
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// Backed by the panel's HistoryThresholdPercentage, which the validator
					// attribute limits to 1 to 100 when edited in the grid.
					return ValmemexSession.CurrentPanel.HistoryThresholdPercentage;
				}
				// The no-panel default 1 is the lowest value the validator accepts.
				return 1;
			}
			set
			{
				// Like the other panel-backed setters, a write with no open panel has no effect.
				if (ValmemexSession.CurrentPanel != null)
				{
					ValmemexSession.CurrentPanel.HistoryThresholdPercentage = value;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the Print in Silent Mode option.
		/// </summary>
		[
		Browsable(false)
		]
		public virtual EnabledDisabledTypes PrintInSilentMode
		{
			// Hidden from the grid but, lacking XmlIgnore, this enum form is the one XML
			// serialization carries; the string twin below edits the same field for the grid.
			get { return m_edPrintInSilentMode; }
			set { m_edPrintInSilentMode = value; }
		}

		/// <summary>
		/// Gets/Sets the Print in Silent Mode option as a string.
		/// </summary>
		/// 
		[XmlIgnore]
		[TypeConverter(typeof(EnabledDisabledConverter))]
		[PropertyFeel("list")]
		[SortedProperty(3)]
		public virtual string PrintInSilentModeString
		{
			get
			{
				// Both directions go through EnabledDisabledOptions, so a text chosen from the
				// grid's list must convert back through ConvertFromString to land in the field the
				// enum property exposes.
				return EnabledDisabledOptions.ConvertToString(m_edPrintInSilentMode);
			}
			set
			{
				// Writing this string replaces the enum value directly; no separate state keeps
				// the two forms apart.
				m_edPrintInSilentMode = EnabledDisabledOptions.ConvertFromString(value);
			}
		}

		/// <summary>
		/// Gets/Sets the Printeven if Area Armed option.
		/// </summary>
		[
		Browsable(false)
		]
		public virtual EnabledDisabledTypes PrintevenIfAreaArmed
		{
			// Serialized form of the second print option; the grid edits it only through the
			// string property below.
			get { return m_edPrintevenIfAreaArmed; }
			set { m_edPrintevenIfAreaArmed = value; }
		}

		/// <summary>
		/// Gets/Sets the Printeven if Area Armed option as a string.
		/// </summary>
		/// 
		[XmlIgnore]
		[TypeConverter(typeof(EnabledDisabledConverter))]
		[PropertyFeel("list")]
		[SortedProperty(4)]
		public virtual string PrintevenIfAreaArmedString
		{
			get
			{
				// Same conversion pair as the silent-mode option, applied to the armed-area print
				// field.
				return EnabledDisabledOptions.ConvertToString(m_edPrintevenIfAreaArmed);
			}
			set
			{
				m_edPrintevenIfAreaArmed = EnabledDisabledOptions.ConvertFromString(value);
			}
		}

		/// <summary>
		/// Returns a String representing this instance.
		/// </summary>
		public override string ToString()
		{
			// Returns the localized resource text for the key LPRMiscOptions rather than any
			// option value, so the object shows a fixed caption.
			return GlobalizedResourceManager.GetString("LPRMiscOptions");		
		}

		#endregion

		#region Enagrade3

		/// <summary>
		/// Gets/Sets the Are Mandatory Events Supported option.
		/// </summary>
		[
		XmlIgnore,
		PropertyValueDisplayedAs( new string[] { "", "" }),
		PropertyFeel("checkbox"),
		PropertyLook(typeof(PropertyCheckboxLook)),
		SortedProperty(5)
		]
		public virtual bool AreMandatoryEventsSupported
		{
			get
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// Backed by the panel; with no panel the getter reports false.
					return ValmemexSession.CurrentPanel.AreMandatoryEventsSupported;
				}
				return false;
			}
			set
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					ValmemexSession.CurrentPanel.AreMandatoryEventsSupported = value;
				}
				// The flag is read back from the panel after the write, so whenever it ends up
				// false the event count is forced to 3, the lowest value of the 3 to 10 range
				// EnGrade3EventCount accepts in the grid.
				if (ValmemexSession.CurrentPanel != null && !ValmemexSession.CurrentPanel.AreMandatoryEventsSupported)
				{
					// set the property "EnGrade3EventCount" to 3.
					ValmemexSession.CurrentPanel.EnGrade3EventCount = 3;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the Number of Events in 30 sec option.
		/// </summary>
		[
		XmlIgnore,
		PropertyValidatorAttribute(typeof(GlobalizedPropertyValidatorMinMax), 3, 10),
		PropertyFeel("trackbaredit"),
		SortedProperty(6)
		]
		public virtual int EnGrade3EventCount
		{
			get
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// Backed by the panel's EnGrade3EventCount, which the setter above also writes
					// when mandatory events are turned off.
					return ValmemexSession.CurrentPanel.EnGrade3EventCount;
				}
				// With no panel this returns 0, which lies below the 3 to 10 range the validator
				// attribute enforces for edits.
				return 0;
			}
			set
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// The value is passed to the panel as given; the range check comes only from
					// the grid's validator attribute.
					ValmemexSession.CurrentPanel.EnGrade3EventCount = value;
				}
			}
		}

		#endregion

		#region En50131GradeOne

		/// <summary>
		/// Gets/Sets the Is Internal Tamper Alarm Reportedd option.
		/// </summary>		
		[
		XmlIgnore,
		PropertyValueDisplayedAs( new string[] { "", "" }),
		PropertyFeel("checkbox"),
		PropertyLook(typeof(PropertyCheckboxLook)),
		SortedProperty(7)
		]
		public virtual bool IsInternalTamperAlarmReported
		{
			get
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// Backed by the panel; with no panel the getter reports false.
					return ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported;
				}
				return false;
			}
			set
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported = value;
				}
				// Read back after the write, so turning this flag off also turns
				// OnboardTamperTobeReported off on the panel; turning it on leaves the onboard
				// flag unchanged.
				if (ValmemexSession.CurrentPanel != null && !ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported)
				{
					// set the property "OnboardTamperTobeReported" to false.
					ValmemexSession.CurrentPanel.OnboardTamperTobeReported = false;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the Onboard Tamper To be Reported option.
		/// </summary>		
		[
		XmlIgnore,
		PropertyValueDisplayedAs( new string[] { "", "" }),
		PropertyFeel("checkbox"),
		PropertyLook(typeof(PropertyCheckboxLook)),
		SortedProperty(8)
		]
		public virtual bool OnboardTamperTobeReported
		{
			get
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// Backed by the panel and cleared automatically when
					// IsInternalTamperAlarmReported is switched off.
					return ValmemexSession.CurrentPanel.OnboardTamperTobeReported;
				}
				return false;
			}
			set
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// Setting this to true while the internal tamper flag is false is accepted
					// here; nothing in this setter checks the other flag.
					ValmemexSession.CurrentPanel.OnboardTamperTobeReported = value;
				}
			}
		}

		#endregion

		/// <summary>
		/// Gets/Sets the Report Line Number option.
		/// </summary>		
		[
		XmlIgnore,
		PropertyValueDisplayedAs( new string[] { "", "" }),
		PropertyFeel("checkbox"),
		PropertyLook(typeof(PropertyCheckboxLook))
		]
		public virtual bool ReportLineNumber
		{
			get
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// Backed by the panel's ReportLineNumber; false with no panel.
					return ValmemexSession.CurrentPanel.ReportLineNumber;
				}
				return false;
			}
			set
			{
				if (ValmemexSession.CurrentPanel != null)
				{
					// A write with no open panel has no effect.
					ValmemexSession.CurrentPanel.ReportLineNumber = value;
				}
			}
		}

        /// <summary>
        /// Each output set starts as a fresh instance, so Validate and the lookup helpers read
        /// ReportableEvent without null checks; the setters accept any replacement object.
        /// SortedProperty values 17 to 23 order the outputs in the grid after the event blocks.
        /// </summary>
        private ReportingOutputSet m_ReportingOutputSet1 = new ReportingOutputSet();
        [SortedProperty(17)]
        public virtual ReportingOutputSet ReportingOutputSet1
        {
            get { return m_ReportingOutputSet1; }
            set { m_ReportingOutputSet1 = value; }
        }

        /// <summary>
        /// Output 2 takes part in every duplicate-event comparison in Validate, in both firmware
        /// branches.
        /// </summary>
        private ReportingOutputSet m_ReportingOutputSet2 = new ReportingOutputSet();
        [SortedProperty(18)]
        public virtual ReportingOutputSet ReportingOutputSet2
        {
            get { return m_ReportingOutputSet2; }
            set { m_ReportingOutputSet2 = value; }
        }

        private ReportingOutputSet m_ReportingOutputSet3 = new ReportingOutputSet();
        [SortedProperty(19)]
        public virtual ReportingOutputSet ReportingOutputSet3
        {
            get { return m_ReportingOutputSet3; }
            set { m_ReportingOutputSet3 = value; }
        }

        private ReportingOutputSet m_ReportingOutputSet4 = new ReportingOutputSet();
        [SortedProperty(20)]
        public virtual ReportingOutputSet ReportingOutputSet4
        {
            get { return m_ReportingOutputSet4; }
            set { m_ReportingOutputSet4 = value; }
        }

        private ReportingOutputSet m_ReportingOutputSet5 = new ReportingOutputSet();
        [SortedProperty(21)]
        public virtual ReportingOutputSet ReportingOutputSet5
        {
            get { return m_ReportingOutputSet5; }
            set { m_ReportingOutputSet5 = value; }
        }

        /// <summary>
        /// Output 6 is compared for duplicate events only in the branch for offline panels or
        /// firmware 1.03 and newer.
        /// </summary>
        private ReportingOutputSet m_ReportingOutputSet6 = new ReportingOutputSet();
        [SortedProperty(22)]
        public virtual ReportingOutputSet ReportingOutputSet6
        {
            get { return m_ReportingOutputSet6; }
            set { m_ReportingOutputSet6 = value; }
        }

        private ReportingOutputSet m_ReportingOutputSet7 = new ReportingOutputSet();
        [SortedProperty(23)]
        public virtual ReportingOutputSet ReportingOutputSet7
        {
            get { return m_ReportingOutputSet7; }
            set { m_ReportingOutputSet7 = value; }
        }

        /// <summary>
        /// Reporting event blocks 1 to 9 also start non-null. Validate treats them by position:
        /// block 1 is the one rejected when reported on firmware 28.00 or newer, blocks 2, 3, 4, 5,
        /// 8 and 9 feed the External Panel Alarm restoral check, and only blocks 1, 4, 5 and 6
        /// carry the VdS transmission delay rule.
        /// </summary>
        private ReportingEvents m_ReportingEvents1 = new ReportingEvents();
        [SortedProperty(9)]
        public virtual ReportingEvents ReportingEvents1
        {
            get { return m_ReportingEvents1; }
            set { m_ReportingEvents1 = value; }
        }

        private ReportingEvents m_ReportingEvents2 = new ReportingEvents();
        [SortedProperty(10)]
        public virtual ReportingEvents ReportingEvents2
        {
            get { return m_ReportingEvents2; }
            set { m_ReportingEvents2 = value; }
        }

        private ReportingEvents m_ReportingEvents3 = new ReportingEvents();
        [SortedProperty(11)]
        public virtual ReportingEvents ReportingEvents3
        {
            get { return m_ReportingEvents3; }
            set { m_ReportingEvents3 = value; }
        }

        private ReportingEvents m_ReportingEvents4 = new ReportingEvents();
        [SortedProperty(12)]
        public virtual ReportingEvents ReportingEvents4
        {
            get { return m_ReportingEvents4; }
            set { m_ReportingEvents4 = value; }
        }

        private ReportingEvents m_ReportingEvents5 = new ReportingEvents();
        [SortedProperty(13)]
        public virtual ReportingEvents ReportingEvents5
        {
            get { return m_ReportingEvents5; }
            set { m_ReportingEvents5 = value; }
        }

        private ReportingEvents m_ReportingEvents6 = new ReportingEvents();
        [SortedProperty(14)]
        public virtual ReportingEvents ReportingEvents6
        {
            get { return m_ReportingEvents6; }
            set { m_ReportingEvents6 = value; }
        }

        private ReportingEvents m_ReportingEvents7 = new ReportingEvents();
        [SortedProperty(15)]
        public virtual ReportingEvents ReportingEvents7
        {
            get { return m_ReportingEvents7; }
            set { m_ReportingEvents7 = value; }
        }

        private ReportingEvents m_ReportingEvents8 = new ReportingEvents();
        [SortedProperty(16)]
        public virtual ReportingEvents ReportingEvents8
        {
            get { return m_ReportingEvents8; }
            set { m_ReportingEvents8 = value; }
        }

        private ReportingEvents m_ReportingEvents9 = new ReportingEvents();
        [SortedProperty(17)]
        public virtual ReportingEvents ReportingEvents9
        {
            get { return m_ReportingEvents9; }
            set { m_ReportingEvents9 = value; }
        }

		#region IValidatable Members

		/// <summary>
		/// To return the Error message.
		/// </summary>
		public virtual List<ValidationError> Validate()
		{
			// Starts from an empty list, so no error is suppressed as already known and every
			// applicable check reports.
			return Validate(new List<ValidationError>());
		}

		/// <summary>
		/// Scans outputs 1 through 7 in order and returns the first whose ReportableEvent matches,
		/// so when outputs 3 and 5 both carry the event, output 3 is returned.
		/// </summary>
		private ReportingOutputSet GetReportingOutputSetFromLineEvent(EventTypes eventType)
		{
			if (ReportingOutputSet1.ReportableEvent == eventType)
				return ReportingOutputSet1;
			if (ReportingOutputSet2.ReportableEvent == eventType)
				return ReportingOutputSet2;
			if (ReportingOutputSet3.ReportableEvent == eventType)
				return ReportingOutputSet3;
			if (ReportingOutputSet4.ReportableEvent == eventType)
				return ReportingOutputSet4;
			if (ReportingOutputSet5.ReportableEvent == eventType)
				return ReportingOutputSet5;
			if (ReportingOutputSet6.ReportableEvent == eventType)
				return ReportingOutputSet6;
			if (ReportingOutputSet7.ReportableEvent == eventType)
				return ReportingOutputSet7;
			// With no match the result is output 1, whose event then differs from the one asked
			// for.
			return ReportingOutputSet1;
		}

		/// <summary>
		/// Maps an output set back to its property name by comparing it with == against outputs 1
		/// to 7 in order, so the error raised for it points at the matching grid property.
		/// </summary>
		private string GetLineNumFromReportingOutputSet(ReportingOutputSet reportingOutputSet)
		{
			if (ReportingOutputSet1 == reportingOutputSet)
				return "ReportingOutputSet1";
			if (ReportingOutputSet2 == reportingOutputSet)
				return "ReportingOutputSet2";
			if (ReportingOutputSet3 == reportingOutputSet)
				return "ReportingOutputSet3";
			if (ReportingOutputSet4 == reportingOutputSet)
				return "ReportingOutputSet4";
			if (ReportingOutputSet5 == reportingOutputSet)
				return "ReportingOutputSet5";
			if (ReportingOutputSet6 == reportingOutputSet)
				return "ReportingOutputSet6";
			if (ReportingOutputSet7 == reportingOutputSet)
				return "ReportingOutputSet7";

			// An object matching none of the seven is still named ReportingOutputSet1.
			return "ReportingOutputSet1";
		}

		public virtual List<ValidationError> ValidateUniqueName()
		{
			return ValidateUniqueName(new List<ValidationError>());
		}
		/// <summary>
		/// To return the Error message.
		/// </summary>
		public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
		{
			return null;
		}

		public virtual bool IsValidUniqueName(string name)
		{
			return true;
		}
		/// <summary>
		/// To return the Error message.
		/// </summary>
		public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
		{
			// Only errors found by this call go into errorList; existingErrors is read for
			// duplicates and never modified, so the caller merges the result itself. Unlike the
			// properties, this method reads ValmemexSession.CurrentPanel without a null check, so
			// a panel must be open.
			List<ValidationError> errorList = new List<ValidationError>();

			#region External Fire validation
			// Returns the still-empty list before any check when panel event reporting is IP and
			// either IPC is enabled on a connected panel or no panel is connected; every later
			// check, including VdS and EN, is then skipped.
			if (((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes) && ValmemexSession.Connected) || !ValmemexSession.Connected)
			{
				if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP)
					return errorList;
			}
			// Reads as (firmware at least 21.00 and connected) or offline, since && binds tighter
			// than ||; a connected panel on firmware below 21.00 with AT3000 reporting falls
			// through to the checks, while the same settings offline return at once.
			if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersionTypes.v21_00) && ValmemexSession.Connected || !ValmemexSession.Connected)
			{
				if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT3000)
					return errorList;
			}

			// Connected panels older than 1.03 get the duplicate check over outputs 1 to 5 and 7,
			// plus the External Fire Alarm check; offline or newer panels take the else branch,
			// which also compares output 6.
			if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < FirmwareVersionTypes.v1_03) && ValmemexSession.Connected)
			{
				// Each output is compared only with the outputs after it, so of a duplicated pair
				// only the lower-numbered one gets the error: if outputs 1 and 3 carry the same
				// event, ReportingOutputSet1 is flagged and ReportingOutputSet3 is not. None is
				// skipped so unused outputs never count as duplicates.
				if (ReportingOutputSet1.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet1.ReportableEvent == ReportingOutputSet2.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet3.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet4.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet5.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet7.ReportableEvent)
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet1",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						// The new error is kept only when the caller's list has none with the same
						// property name, error code and category; errors added earlier in this
						// same call are not consulted.
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				// Output 2 is compared with outputs 3, 4, 5 and 7; output 1 has already been
				// compared with it.
				if (ReportingOutputSet2.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet2.ReportableEvent == ReportingOutputSet3.ReportableEvent ||
						ReportingOutputSet2.ReportableEvent == ReportingOutputSet4.ReportableEvent ||
						ReportingOutputSet2.ReportableEvent == ReportingOutputSet5.ReportableEvent ||
						ReportingOutputSet2.ReportableEvent == ReportingOutputSet7.ReportableEvent)
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet2",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				// With outputs 3, 5 and 7 on one event, this block flags output 3 and the block
				// for output 5 flags output 5, leaving output 7 unflagged.
				if (ReportingOutputSet3.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet3.ReportableEvent == ReportingOutputSet4.ReportableEvent ||
						ReportingOutputSet3.ReportableEvent == ReportingOutputSet5.ReportableEvent ||
						ReportingOutputSet3.ReportableEvent == ReportingOutputSet7.ReportableEvent) 
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet3",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				// Output 4 needs only the outputs after it, 5 and 7.
				if (ReportingOutputSet4.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet4.ReportableEvent == ReportingOutputSet5.ReportableEvent ||
						ReportingOutputSet4.ReportableEvent == ReportingOutputSet7.ReportableEvent) 
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet4",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				// The last comparison in this branch; output 7 has no later output to be compared
				// with.
				if (ReportingOutputSet5.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet5.ReportableEvent == ReportingOutputSet7.ReportableEvent) 
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet5",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				// The message is built once from the ExternalFireAlarmNotSupported template filled
				// with the localized External Fire Alarm name, and shared by every output below.
				string extString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ExternalFireAlarmNotSupported), GlobalizedResourceManager.GetString("EventTypes.ExternalFireAlarm"));

				// External Fire Alarm on any of outputs 1 to 5 and 7 is an error on this firmware;
				// these entries are added without the existingErrors lookup, so they appear on
				// every call while the setting stands.
				if (ReportingOutputSet1.ReportableEvent == EventTypes.ExternalFireAlarm)
				{
					ValidationError newError = new ValidationError(this,
																	"ReportingOutputSet1",
                                                                    extString,
                                                                    ValidationErrorCodeTypes.ExternalFireAlarmNotSupported,
                                                                    ValidationErrorLevelTypes.Error,
                                                                    ValidationCategoryTypes.Panel);
					errorList.Add(newError);
				}
				if (ReportingOutputSet2.ReportableEvent == EventTypes.ExternalFireAlarm)
				{
					ValidationError newError = new ValidationError(this,
																	"ReportingOutputSet2",
                                                                    extString,
                                                                    ValidationErrorCodeTypes.ExternalFireAlarmNotSupported,
                                                                    ValidationErrorLevelTypes.Error,
                                                                    ValidationCategoryTypes.Panel);
					errorList.Add(newError);
				}
				if (ReportingOutputSet3.ReportableEvent == EventTypes.ExternalFireAlarm)
				{
					ValidationError newError = new ValidationError(this,
																	"ReportingOutputSet3",
                                                                    extString,
                                                                    ValidationErrorCodeTypes.ExternalFireAlarmNotSupported,
                                                                    ValidationErrorLevelTypes.Error,
                                                                    ValidationCategoryTypes.Panel);
					errorList.Add(newError);
				}
				if (ReportingOutputSet4.ReportableEvent == EventTypes.ExternalFireAlarm)
				{
					ValidationError newError = new ValidationError(this,
																	"ReportingOutputSet4",
                                                                    extString,
                                                                    ValidationErrorCodeTypes.ExternalFireAlarmNotSupported,
                                                                    ValidationErrorLevelTypes.Error,
                                                                    ValidationCategoryTypes.Panel);
					errorList.Add(newError);
				}
				if (ReportingOutputSet5.ReportableEvent == EventTypes.ExternalFireAlarm)
				{
					ValidationError newError = new ValidationError(this,
																	"ReportingOutputSet5",
                                                                    extString,
                                                                    ValidationErrorCodeTypes.ExternalFireAlarmNotSupported,
                                                                    ValidationErrorLevelTypes.Error,
                                                                    ValidationCategoryTypes.Panel);
					errorList.Add(newError);
				}
				
				if (ReportingOutputSet7.ReportableEvent == EventTypes.ExternalFireAlarm)
				{
					ValidationError newError = new ValidationError(this,
																	"ReportingOutputSet7",
                                                                    extString,
                                                                    ValidationErrorCodeTypes.ExternalFireAlarmNotSupported,
                                                                    ValidationErrorLevelTypes.Error,
                                                                    ValidationCategoryTypes.Panel);
					errorList.Add(newError);
				}
			}
			else
			{
				// Same pattern over all seven outputs: with outputs 2, 5 and 6 set to one event,
				// errors go on ReportingOutputSet2 and ReportingOutputSet5 only.
				if (ReportingOutputSet1.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet1.ReportableEvent == ReportingOutputSet2.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet3.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet4.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet5.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet6.ReportableEvent ||
						ReportingOutputSet1.ReportableEvent == ReportingOutputSet7.ReportableEvent)
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet1",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				// Output 2 is checked against outputs 3 to 7.
				if (ReportingOutputSet2.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet2.ReportableEvent == ReportingOutputSet3.ReportableEvent ||
						ReportingOutputSet2.ReportableEvent == ReportingOutputSet4.ReportableEvent ||
						ReportingOutputSet2.ReportableEvent == ReportingOutputSet5.ReportableEvent ||
						ReportingOutputSet2.ReportableEvent == ReportingOutputSet6.ReportableEvent ||
						ReportingOutputSet2.ReportableEvent == ReportingOutputSet7.ReportableEvent)
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet2",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				if (ReportingOutputSet3.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet3.ReportableEvent == ReportingOutputSet4.ReportableEvent ||
						ReportingOutputSet3.ReportableEvent == ReportingOutputSet5.ReportableEvent ||
						ReportingOutputSet3.ReportableEvent == ReportingOutputSet6.ReportableEvent ||
						ReportingOutputSet3.ReportableEvent == ReportingOutputSet7.ReportableEvent) 
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet3",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				if (ReportingOutputSet4.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet4.ReportableEvent == ReportingOutputSet5.ReportableEvent ||
						ReportingOutputSet4.ReportableEvent == ReportingOutputSet6.ReportableEvent ||
						ReportingOutputSet4.ReportableEvent == ReportingOutputSet7.ReportableEvent) 
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet4",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				if (ReportingOutputSet5.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet5.ReportableEvent == ReportingOutputSet6.ReportableEvent ||
						ReportingOutputSet5.ReportableEvent == ReportingOutputSet7.ReportableEvent) 
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet5",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
				// Output 6 is checked only against output 7, the last comparison of this branch.
				if (ReportingOutputSet6.ReportableEvent != EventTypes.None)
				{
					if (ReportingOutputSet6.ReportableEvent == ReportingOutputSet7.ReportableEvent) 
					{
						ValidationError newError = new ValidationError(this, 
																		"ReportingOutputSet6",
																		ValidationErrorCodeTypes.ReportableEventIsSameForMoreThanOneOutput,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);					
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
			}
			#endregion

			#region Fire and Pwr Event validation
			// On firmware 28.00 or newer, or offline, having reporting event block 1 reported is
			// itself an error.
			if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersionTypes.v28_00) && ValmemexSession.Connected || !ValmemexSession.Connected)
			{
				if(ReportingEvents1.IsReported)
				{
					// The message is filled with the localized Is Reported label, block 1's
					// logging event type text and its sub-category caption.
					string eventString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SystemAlarmReportingNotSupported), 
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"), 
                        ReportingEvents1.LoggingEventTypeString, 
                        GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents1.SubCategory"));
					ValidationError newError = new ValidationError(this,
																	"ReportingEvents1",
																	eventString,
																	ValidationErrorCodeTypes.SystemAlarmReportingNotSupported,
																	ValidationErrorLevelTypes.Error,
																	ValidationCategoryTypes.Panel);
					// Suppressed when the caller already holds this error for ReportingEvents1.
					if (!existingErrors.Exists(delegate(ValidationError ve){
                        return (ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category); }))
							{errorList.Add(newError);}
				}
			}
            #endregion

			// The two conditions are exact complements, connected below 28.00 versus 28.00 or
			// newer or offline, so exactly one of the two sets of per-output checks runs.
			if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < FirmwareVersionTypes.v28_00) && ValmemexSession.Connected)
			{
				// Older connected firmware checks each output's restoral mode against its event.
				ValidateReportableEventOnLines(existingErrors, ref errorList, ReportingOutputSet1, "ReportingOutputSet1");
				ValidateReportableEventOnLines(existingErrors, ref errorList, ReportingOutputSet2, "ReportingOutputSet2");
				ValidateReportableEventOnLines(existingErrors, ref errorList, ReportingOutputSet3, "ReportingOutputSet3");
				ValidateReportableEventOnLines(existingErrors, ref errorList, ReportingOutputSet4, "ReportingOutputSet4");
				ValidateReportableEventOnLines(existingErrors, ref errorList, ReportingOutputSet5, "ReportingOutputSet5");
				ValidateReportableEventOnLines(existingErrors, ref errorList, ReportingOutputSet6, "ReportingOutputSet6");
				ValidateReportableEventOnLines(existingErrors, ref errorList, ReportingOutputSet7, "ReportingOutputSet7");
			}
			else if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersionTypes.v28_00) && ValmemexSession.Connected || !ValmemexSession.Connected)
			{
				// Newer or offline configurations instead require the reporting event block behind
				// each output's event to be reported.
				ValidateLines(existingErrors, ref errorList, ReportingOutputSet1, "ReportingOutputSet1");
				ValidateLines(existingErrors, ref errorList, ReportingOutputSet2, "ReportingOutputSet2");
				ValidateLines(existingErrors, ref errorList, ReportingOutputSet3, "ReportingOutputSet3");
				ValidateLines(existingErrors, ref errorList, ReportingOutputSet4, "ReportingOutputSet4");
				ValidateLines(existingErrors, ref errorList, ReportingOutputSet5, "ReportingOutputSet5");
				ValidateLines(existingErrors, ref errorList, ReportingOutputSet6, "ReportingOutputSet6");
				ValidateLines(existingErrors, ref errorList, ReportingOutputSet7, "ReportingOutputSet7");

				// When no output carries External Panel Alarm, this falls back to output 1, so the
				// check below first confirms that the returned output really carries that event.
				ReportingOutputSet extPanelReportingLine = GetReportingOutputSetFromLineEvent(EventTypes.ExternalPanelAlarm);
				// Applies only when the output found really carries External Panel Alarm with
				// Eventbased restoral; that output is the lowest-numbered one with the event.
				if (extPanelReportingLine != null && extPanelReportingLine.ReportableEvent == EventTypes.ExternalPanelAlarm && extPanelReportingLine.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
				{ 
					// The restoral lookups below search this System group's LoggingEventPP list.
					EventGroups sysEventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate(EventGroups eg){ return eg.EventGroupNameType == EventGroupNameTypes.System; });

					// Collects one bracketed, comma-terminated localized name per reported block
					// whose matching restoral event is absent from the System group, in the order
					// Duress (block 2), Holdup (3), Fire (8), Tamper (5), Intrusion (4), Amok (9).
					StringBuilder extPanelEventsCommaSep = new StringBuilder();
					if(ReportingEvents2.IsReported)
					{
						// Find returns null when the System group lacks this restoral event, and
						// only then is its name added.
						LoggingEvent le = sysEventGroup.LoggingEventPP.Find(delegate(LoggingEvent lg) { return lg.LoggingEventType == LoggingEventTypes.PanelSummaryDuressAlarmRestoral; });
						if (le == null) extPanelEventsCommaSep.AppendFormat("[{0}],", GlobalizedResourceManager.GetString("LoggingEventTypes.PanelSummaryDuressAlarmRestoral"));
					}
					if(ReportingEvents3.IsReported)
					{
						LoggingEvent le = sysEventGroup.LoggingEventPP.Find(delegate(LoggingEvent lg) { return lg.LoggingEventType == LoggingEventTypes.PanelSummaryHoldupAlarmRestoral; });
						if (le == null) extPanelEventsCommaSep.AppendFormat("[{0}],", GlobalizedResourceManager.GetString("LoggingEventTypes.PanelSummaryHoldupAlarmRestoral"));
					}
					if(ReportingEvents8.IsReported)
					{
						LoggingEvent le = sysEventGroup.LoggingEventPP.Find(delegate(LoggingEvent lg) { return lg.LoggingEventType == LoggingEventTypes.PanelSummaryFireAlarmRestoral; });
						if (le == null) extPanelEventsCommaSep.AppendFormat("[{0}],", GlobalizedResourceManager.GetString("LoggingEventTypes.PanelSummaryFireAlarmRestoral"));
					}
					if(ReportingEvents5.IsReported)
					{
						LoggingEvent le = sysEventGroup.LoggingEventPP.Find(delegate(LoggingEvent lg) { return lg.LoggingEventType == LoggingEventTypes.PanelSummaryTamperAlarmRestoral; });
						if (le == null) extPanelEventsCommaSep.AppendFormat("[{0}],", GlobalizedResourceManager.GetString("LoggingEventTypes.PanelSummaryTamperAlarmRestoral"));
					}
					if(ReportingEvents4.IsReported)
					{
						LoggingEvent le = sysEventGroup.LoggingEventPP.Find(delegate(LoggingEvent lg) { return lg.LoggingEventType == LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral; });
						if (le == null) extPanelEventsCommaSep.AppendFormat("[{0}],", GlobalizedResourceManager.GetString("LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral"));
					}
					if(ReportingEvents9.IsReported)
					{
						LoggingEvent le = sysEventGroup.LoggingEventPP.Find(delegate(LoggingEvent lg) { return lg.LoggingEventType == LoggingEventTypes.PanelSummaryAmokAlarmRestoral; });
						if (le == null) extPanelEventsCommaSep.AppendFormat("[{0}],", GlobalizedResourceManager.GetString("LoggingEventTypes.PanelSummaryAmokAlarmRestoral"));
					}
					// Drops the final comma, so with blocks 2 and 8 missing their restorals the
					// list reads [Duress restoral name],[Fire restoral name].
					if (extPanelEventsCommaSep.Length > 0)
					{
						extPanelEventsCommaSep.Remove(extPanelEventsCommaSep.Length - 1, 1);
						// The template takes the restoral caption, the External Panel Alarm name,
						// the Eventbased text and the list of missing events.
						string eventString = string.Format(
							ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ExternalPanelAlarmEventbasedValidation),
							GlobalizedResourceManager.GetString("ReportingOutputSet.LineStatusRestoralString.DisplayName"),
							GlobalizedResourceManager.GetString("EventTypes.ExternalPanelAlarm"),
							LineStatusRestoralOptions.ConvertToString(LineStatusRestoralTypes.Eventbased),
							extPanelEventsCommaSep.ToString());
						// The error is attached to the output that actually carries External Panel
						// Alarm, named by GetLineNumFromReportingOutputSet.
						ValidationError newError = new ValidationError(this,
																		GetLineNumFromReportingOutputSet(extPanelReportingLine),
																		eventString,
																		ValidationErrorCodeTypes.ExternalPanelAlarmEventbasedValidation,
																		ValidationErrorLevelTypes.Error,
																		ValidationCategoryTypes.Panel);
						// Suppressed when the caller already holds this error for that output.
						if (!existingErrors.Exists(delegate(ValidationError ve){
							return (ve.PropertyName == newError.PropertyName &&
								ve.ErrorCode == newError.ErrorCode &&
								ve.Category == newError.Category); }))
						{
							errorList.Add(newError);
						}
					}
				}
			}

			// Runs for connected firmware 1.01 or newer, or offline.
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersionTypes.v1_01 && ValmemexSession.Connected || !ValmemexSession.Connected)
			{
				// Block 1 is checked here only on connected firmware below 28.00, the exact
				// opposite of the earlier check that rejects a reported block 1 on newer or
				// offline panels.
				if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < FirmwareVersionTypes.v28_00 && ValmemexSession.Connected)
				{
					ReportingWithoutLogging(ReportingEvents1, "ReportingEvents1", errorList, existingErrors);
				}

				// Blocks 2 to 9 are checked on every configuration this enclosing condition
				// admits.
				ReportingWithoutLogging(ReportingEvents2, "ReportingEvents2", errorList, existingErrors);
				ReportingWithoutLogging(ReportingEvents3, "ReportingEvents3", errorList, existingErrors);
				ReportingWithoutLogging(ReportingEvents4, "ReportingEvents4", errorList, existingErrors);
				ReportingWithoutLogging(ReportingEvents5, "ReportingEvents5", errorList, existingErrors);
				ReportingWithoutLogging(ReportingEvents6, "ReportingEvents6", errorList, existingErrors);
				ReportingWithoutLogging(ReportingEvents7, "ReportingEvents7", errorList, existingErrors);
				ReportingWithoutLogging(ReportingEvents8, "ReportingEvents8", errorList, existingErrors);
				ReportingWithoutLogging(ReportingEvents9, "ReportingEvents9", errorList, existingErrors);
			}

			// Only connected panels below 37.00 cap the history log at 4000, below the 5000 the
			// property validator allows: 4500 on such a panel is an error, while the same value
			// offline or on 37.00 passes this check.
			if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < FirmwareVersionTypes.v37_00 && ValmemexSession.Connected && ValmemexSession.CurrentPanel.HistoryLogCapacity > 4000)
			{
                // The message names the localized Log Capacity display name.
                string logCapacityString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.HistoryLogCapacityValidation),
                    GlobalizedResourceManager.GetString("LPRMiscOptions.LogCapacity.DisplayName"));
                ValidationError newError = new ValidationError(this,
																"LogCapacity",
                                                                logCapacityString,
                                                                ValidationErrorCodeTypes.HistoryLogCapacityValidation,
                                                                ValidationErrorLevelTypes.Error,
                                                                ValidationCategoryTypes.Panel);
				// Suppressed when the caller already holds a LogCapacity error with this code and
				// category.
				if (!existingErrors.Exists(delegate(ValidationError ve){
					return (ve.PropertyName == newError.PropertyName &&
						ve.ErrorCode == newError.ErrorCode &&
						ve.Category == newError.Category); }))
				{
					errorList.Add(newError);
				}
			}


			#region VdS Panel Validation
			// VdS checks run only when VdSPanelValidate is set and the default settings set is
			// VdS; they add Info-level entries in the VdS category directly, with no
			// existingErrors lookup, so each failing rule adds one entry per call.
			if (ValmemexSession.CurrentPanel.VdSPanelValidate &&
				ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
			{
				// One message variable is reused and overwritten by each rule before its error is
				// added.
				string vdsString = string.Empty;

				// IsValidVDS requires a log capacity of at least 1000; 999 fails and 1000 passes.
				if (!IsValidVDS("LogCapacity"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSEventGroupLogCapacity),
                        GlobalizedResourceManager.GetString("LPRMiscOptions.LogCapacity.DisplayName"));
					errorList.Add(new ValidationError(this, "LogCapacity", vdsString, ValidationErrorCodeTypes.VdSEventGroupLogCapacity, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				// Both print options must be Disabled under VdS; the message names the Disabled
				// text as the expected value.
				if (!IsValidVDS("PrintInSilentModeString"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSEventGroupPrintInSilentMode),
                        GlobalizedResourceManager.GetString("LPRMiscOptions.PrintInSilentModeString.DisplayName"),
                        GlobalizedResourceManager.GetString("EnabledDisabledTypes.Disabled"));
					errorList.Add(new ValidationError(this, "PrintInSilentModeString", vdsString, ValidationErrorCodeTypes.VdSEventGroupPrintInSilentMode, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (!IsValidVDS("PrintevenIfAreaArmedString"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSEventGroupPrintevenIfAreaArmed),
                        GlobalizedResourceManager.GetString("LPRMiscOptions.PrintevenIfAreaArmedString.DisplayName"),
                        GlobalizedResourceManager.GetString("EnabledDisabledTypes.Disabled"));
					errorList.Add(new ValidationError(this, "PrintevenIfAreaArmedString", vdsString, ValidationErrorCodeTypes.VdSEventGroupPrintevenIfAreaArmed, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				// Transmission delay must be 0, checked only for event blocks 1, 4, 5 and 6, and
				// whether or not those blocks are reported.
				if (!IsValidVDS("TransmissionDelay1"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay),
                        GlobalizedResourceManager.GetString("ReportingEvents.TransmissionDelayDisplay.DisplayName"));
					// The error is filed under the event block's property name, not under the
					// transmission delay name used for the lookup.
					errorList.Add(new ValidationError(this, "ReportingEvents1", vdsString, ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (!IsValidVDS("TransmissionDelay4"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay),
                        GlobalizedResourceManager.GetString("ReportingEvents.TransmissionDelayDisplay.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents4", vdsString, ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (!IsValidVDS("TransmissionDelay5"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay),
                        GlobalizedResourceManager.GetString("ReportingEvents.TransmissionDelayDisplay.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents5", vdsString, ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (!IsValidVDS("TransmissionDelay6"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay),
                        GlobalizedResourceManager.GetString("ReportingEvents.TransmissionDelayDisplay.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents6", vdsString, ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				// Trigger action must be Failure, but only for reported blocks 1 to 6; an
				// unreported block passes whatever its trigger action.
				if (ReportingEvents1.IsReported && !IsValidVDS("DetectReportedTriggerAction1"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents1", vdsString, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (ReportingEvents2.IsReported && !IsValidVDS("DetectReportedTriggerAction2"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents2", vdsString, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (ReportingEvents3.IsReported && !IsValidVDS("DetectReportedTriggerAction3"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents3", vdsString, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (ReportingEvents4.IsReported && !IsValidVDS("DetectReportedTriggerAction4"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents4", vdsString, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (ReportingEvents5.IsReported && !IsValidVDS("DetectReportedTriggerAction5"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents5", vdsString, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				if (ReportingEvents6.IsReported && !IsValidVDS("DetectReportedTriggerAction6"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents6", vdsString, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}

				// Mandatory event support must be on; this reads the panel-backed
				// AreMandatoryEventsSupported flag.
				if (!IsValidVDS("AreMandatoryEventsSupported"))
				{
                    vdsString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported),
                        GlobalizedResourceManager.GetString("LPRMiscOptions.AreMandatoryEventsSupported.DisplayName"));
					errorList.Add(new ValidationError(this, "AreMandatoryEventsSupported", vdsString, ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
				}
			}
		   #endregion

			#region EN group Panel Vaidation
			// EN 50131 Grade 3 checks share the VdSPanelValidate switch but need the En50131Grade3
			// settings set, so at most one of this block and the VdS block runs on a call.
			if ((ValmemexSession.CurrentPanel.VdSPanelValidate &&
				ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3))
			{
				// Entries here are added without the existingErrors lookup.
				string en50131Gp3String = string.Empty;

				#region Reportable validation
				// Same trigger-action rule as the VdS block, for reported blocks 1 to 6.
				if (ReportingEvents1.IsReported && !IsValidENGrade3("DetectReportedTriggerAction1"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					// Reuses the VdS trigger-action error code but carries the En50131Grade3 level
					// and category.
					errorList.Add(new ValidationError(this, "ReportingEvents1", en50131Gp3String, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}

				if (ReportingEvents2.IsReported && !IsValidENGrade3("DetectReportedTriggerAction2"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents2", en50131Gp3String, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}

				if (ReportingEvents3.IsReported && !IsValidENGrade3("DetectReportedTriggerAction3"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents3", en50131Gp3String, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}

				if (ReportingEvents4.IsReported && !IsValidENGrade3("DetectReportedTriggerAction4"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents4", en50131Gp3String, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}

				if (ReportingEvents5.IsReported && !IsValidENGrade3("DetectReportedTriggerAction5"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents5", en50131Gp3String, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}

				if (ReportingEvents6.IsReported && !IsValidENGrade3("DetectReportedTriggerAction6"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction),
                        GlobalizedResourceManager.GetString("ReportingEvents.DetectReportedTriggerActionString.DisplayName"),
                        GlobalizedResourceManager.GetString("DetectReportedTriggerActionTypes.Failure"),
                        GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));
					errorList.Add(new ValidationError(this, "ReportingEvents6", en50131Gp3String, ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}
				#endregion

				#region En50131GradeOneValidations
				// Grade 3 requires all three panel flags to be true; since clearing
				// IsInternalTamperAlarmReported also clears OnboardTamperTobeReported, turning it
				// off yields two errors here.
				if (!IsValidENGrade3("AreMandatoryEventsSupported"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported),
                        GlobalizedResourceManager.GetString("LPRMiscOptions.AreMandatoryEventsSupported.DisplayName"));
					errorList.Add(new ValidationError(this, "AreMandatoryEventsSupported", en50131Gp3String, ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}

				if (!IsValidENGrade3("IsInternalTamperAlarmReported"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3IsInternalTamperAlarmReported),
                        GlobalizedResourceManager.GetString("LPRMiscOptions.IsInternalTamperAlarmReported.DisplayName"));
					errorList.Add(new ValidationError(this, "IsInternalTamperAlarmReported", en50131Gp3String, ValidationErrorCodeTypes.EnGrade3IsInternalTamperAlarmReported, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}
				if (!IsValidENGrade3("OnboardTamperTobeReported"))
				{
                    en50131Gp3String = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3OnboardTamperTobeReported),
                        GlobalizedResourceManager.GetString("LPRMiscOptions.OnboardTamperTobeReported.DisplayName"));
					errorList.Add(new ValidationError(this, "OnboardTamperTobeReported", en50131Gp3String, ValidationErrorCodeTypes.EnGrade3OnboardTamperTobeReported, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
				}
				#endregion
			}
			#endregion

			// is reported but communicator is not available
			if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersionTypes.v1_01 && ValmemexSession.Connected || !ValmemexSession.Connected) &&
				 ValmemexSession.CurrentPanel.PanelFirmwareVersionType < FirmwareVersionTypes.v28_00 &&
				 ValmemexSession.Connected)
			{
					// The enclosing condition reduces to connected firmware from 1.01 up to but
					// not including 28.00, because its last term requires a connection and so
					// cancels the offline alternative.
					string eventString = string.Empty;

					// Without a communications device on any connected module, each reported block
					// becomes an error, added without the existingErrors lookup.
					if (!IsCommunicatorConnected())
					{
                        eventString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable),
                            GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"));

						// The one message built above is shared by every block's error.
						if (ReportingEvents1.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents1", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
						if (ReportingEvents2.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents2", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
						if (ReportingEvents3.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents3", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
						if (ReportingEvents4.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents4", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
						if (ReportingEvents5.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents5", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
						if (ReportingEvents6.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents6", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
						if (ReportingEvents7.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents7", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
						// Since the panel is known to be connected here, these conditions reduce
						// to firmware 1.03 or newer for block 8 and 1.15 or newer for block 9; on
						// older firmware those blocks are not checked.
						if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersionTypes.v1_03 && ValmemexSession.Connected || !ValmemexSession.Connected)
							&& ReportingEvents8.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents8", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
						if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersionTypes.v1_15 && ValmemexSession.Connected || !ValmemexSession.Connected)
							&& ReportingEvents9.IsReported)
						{
							errorList.Add(new ValidationError(this, "ReportingEvents9", eventString, ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
						}
					}
			 }

			return errorList;
		}

		/// <summary>
		/// Checks one output for connected firmware below 28.00. errorList is only appended to,
		/// never reassigned, so the ref affects nothing the caller sees beyond the added entries.
		/// </summary>
		private void ValidateReportableEventOnLines(List<ValidationError> existingErrors, ref List<ValidationError> errorList, ReportingOutputSet ReportingOutputSet,string ReportingOutputSetName)
		{
			// Summary Panel Trouble and Summary Panel All Arm are rejected with Disabled restoral,
			// the message offering Automatic Pulse instead.
			if(ReportingOutputSet.ReportableEvent == EventTypes.SummaryPanelTrouble || ReportingOutputSet.ReportableEvent == EventTypes.SummaryPanelAllArm)
			{
				if(ReportingOutputSet.LineStatusRestoral == LineStatusRestoralTypes.Disabled)
				{
					string summaryEventString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ReportableEventNotSupportedLineRestoral),EventOptions.ConvertToString(ReportingOutputSet.ReportableEvent),
                            GlobalizedResourceManager.GetString("ReportingOutputSet.LineStatusRestoralString.DisplayName"),
                            LineStatusRestoralOptions.ConvertToString(LineStatusRestoralTypes.AutomaticPulse));

					ValidationError newError = new ValidationError(this,
																	ReportingOutputSetName,
																	summaryEventString,
																	ValidationErrorCodeTypes.ReportableEventNotSupportedLineRestoral,
																	ValidationErrorLevelTypes.Error,
																	ValidationCategoryTypes.Panel);

					// Suppressed when the caller already holds this error for the same output.
					if (!existingErrors.Exists(delegate(ValidationError ve){
						return (ve.PropertyName == newError.PropertyName &&
							ve.ErrorCode == newError.ErrorCode &&
							ve.Category == newError.Category); }))
					{
						errorList.Add(newError);
					}
				}
			}
			else if (ReportingOutputSet.ReportableEvent != EventTypes.None && ReportingOutputSet.LineStatusRestoral == LineStatusRestoralTypes.Eventbased)
			{
				// Any other assigned event is rejected with Eventbased restoral; External Fire
				// Alarm below 1.03 is skipped because Validate already subjects it to the
				// ExternalFireAlarmNotSupported check on that firmware.
				if(ReportingOutputSet.ReportableEvent != EventTypes.ExternalFireAlarm || ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersionTypes.v1_03)
				{
					// The message names the event, the restoral caption and the Eventbased text.
					string summaryEventString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ReportableEventNotSupportedLineRestoral),EventOptions.ConvertToString(ReportingOutputSet.ReportableEvent),
                            GlobalizedResourceManager.GetString("ReportingOutputSet.LineStatusRestoralString.DisplayName"),
                            LineStatusRestoralOptions.ConvertToString(LineStatusRestoralTypes.Eventbased));
					
					ValidationError newError = new ValidationError(this,
																	ReportingOutputSetName,
																	summaryEventString,
																	ValidationErrorCodeTypes.ReportableEventNotSupportedLineRestoral,
																	ValidationErrorLevelTypes.Error,
																	ValidationCategoryTypes.Panel);

					if (!existingErrors.Exists(delegate(ValidationError ve) {
						return (ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category); }))
						{errorList.Add(newError);}
				}
			}
		}

		/// <summary>
		/// Used on firmware 28.00 or newer, or offline: an output's event is accepted only when the
		/// reporting event block that drives it is reported. An output with no event is skipped.
		/// </summary>
		private void ValidateLines(List<ValidationError> existingErrors, ref List<ValidationError> errorList, ReportingOutputSet ReportingOutputSet,string ReportingOutputSetName)
		{
			if(ReportingOutputSet.ReportableEvent != EventTypes.None)
			{
				if (ReportingOutputSet.ReportableEvent == EventTypes.ExternalPnlIntrandTmprAlarm)
				{
                    // The combined intrusion and tamper event needs block 4 or block 5 reported;
                    // both are read from the current panel's LPRMiscOptions rather than from this
                    // instance.
                    if (!(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.IsReported || ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.IsReported))
                    {
                        // Names both blocks by their ToString text, giving [block 4 text] or
                        // [block 5 text] for the message.
                        string isReportedEventString = "[" + ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.ToString() + "] or [" + ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.ToString() + "]";
                        string isReportedstring = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IsReportedPropertyCheck),
                                                            GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"),
                                                            isReportedEventString, 
                                                            GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents1.SubCategory"),
                                                            EventOptions.ConvertToString(ReportingOutputSet.ReportableEvent));
                        ValidationError newError = new ValidationError(this, ReportingOutputSetName, isReportedstring, ValidationErrorCodeTypes.IsReportedPropertyCheck, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(delegate(ValidationError ve){
                        return (ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category); }))
                        {errorList.Add(newError);}
                    }
				}
                else
                {
                    // ReportingValidations maps the output's event to the reporting event block
                    // that drives it.
                    ReportingEvents reportingEvent = ReportingValidations.GetReportingEventFromLine(ReportingOutputSet.ReportableEvent);
                    if (!reportingEvent.IsReported)
                    {
                        // The bracketed term reduces to connected below 28.00, which Validate has
                        // ruled out whenever it calls this method, so External Panel Alarm is not
                        // flagged here and is left to the External Panel Alarm check in Validate.
                        if (ReportingOutputSet.ReportableEvent != EventTypes.ExternalPanelAlarm ||
                            (!ValmemexSession.Connected || ValmemexSession.CurrentPanel.PanelFirmwareVersionType < FirmwareVersionTypes.v28_00) && ValmemexSession.Connected)
                        {
                            // The message names the Is Reported label, the block's text, the
                            // sub-category and the output's event.
                            string isReportedstring = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IsReportedPropertyCheck),
                                                                GlobalizedResourceManager.GetString("ReportingEvents.IsReported.DisplayName"),
                                                                reportingEvent.ToString(), 
                                                                GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents1.SubCategory"),
                                                                EventOptions.ConvertToString(ReportingOutputSet.ReportableEvent));
                            ValidationError newError = new ValidationError(this, ReportingOutputSetName, isReportedstring, ValidationErrorCodeTypes.IsReportedPropertyCheck, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                            // Suppressed when the caller already holds this error for the same
                            // output.
                            if (!existingErrors.Exists(delegate(ValidationError ve)
                            {
                                return (ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category);
                            }))
                            { errorList.Add(newError); }
                        }
                    }
                }
			}
		}

		private bool IsCommunicatorConnected()
		{
			// With no open panel the method reports false.
			if (ValmemexSession.CurrentPanel != null)
			{
				// ConvertAll with as turns any entry that is not a DEModuleDevice into null, and
				// the predicate below skips those.
				List<DEModuleDevice> deviceList = ValmemexSession.CurrentPanel.GetConnectedDEModuleList().ConvertAll(d => d as DEModuleDevice);
                // True as soon as one module's communicator port has a CommunicationsDevice
                // attached; if no module qualifies the result is false.
                if (deviceList.Exists(delegate(DEModuleDevice de) { return (de != null &&
                                                                            de.CommunicatorPort != null &&
                                                                            de.CommunicatorPort.ConnectedDevice is CommunicationsDevice); }))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Validates the given property.
		/// </summary>
		public virtual bool IsValid(string propertyName)
		{
			return true;
		}

		/// <summary>
        /// Checks the extra information with respect to the property
        /// </summary>
		/// <param name="propertyName">Property name.</param>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            // Dispatches on the property name with exact, case-sensitive string matching; names
            // not listed stay valid.
            bool isValid = true;

			if (propertyName.Equals("DetectReportedTriggerAction1"))
			{
				// Trigger action names 1 to 6 pass only when the block's action is Failure.
				isValid = ((ReportingEvents1.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction2"))
			{
				isValid = ((ReportingEvents2.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction3"))
			{
				isValid = ((ReportingEvents3.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction4"))
			{
				isValid = ((ReportingEvents4.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction5"))
			{
				isValid = ((ReportingEvents5.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction6"))
			{
				isValid = ((ReportingEvents6.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("AreMandatoryEventsSupported"))
			{
				// The three flag names pass only when the panel-backed flag is true, so they all
				// fail when no panel is open.
				isValid = AreMandatoryEventsSupported;

			}
			else if (propertyName.Equals("IsInternalTamperAlarmReported"))
			{
				isValid = IsInternalTamperAlarmReported;
			}
			else if (propertyName.Equals("OnboardTamperTobeReported"))
			{
				isValid = OnboardTamperTobeReported;
			}

            return isValid;
        }

		/// <summary>
        /// Checks the extra information with respect to the property
        /// </summary>
		/// <param name="propertyName">Property name.</param>
        public virtual bool IsValidVDS(string propertyName)
        {
            // Same dispatch as the Grade 3 check with a wider set of names; unknown names return
            // true.
            bool isValid = true;

			if (propertyName.Equals("LogCapacity"))
			{
				// For example 999 fails and 1000 passes; with no panel the 500 default fails.
				isValid = ((LogCapacity < 1000) ? false : true);
			}
			else if (propertyName.Equals("PrintInSilentModeString"))
			{
				// Print options pass only when Disabled, read from the fields rather than through
				// the string properties.
				isValid = ((m_edPrintInSilentMode == EnabledDisabledTypes.Disabled) ? true : false);
			}
			else if (propertyName.Equals("PrintevenIfAreaArmedString"))
			{
				isValid = ((m_edPrintevenIfAreaArmed == EnabledDisabledTypes.Disabled) ? true : false);
			}
			else if (propertyName.Equals("TransmissionDelay1"))
			{
				// Transmission delays pass only at exactly 0.
				isValid = ((ReportingEvents1.TransmissionDelay == 0) ? true : false);
			}
			else if (propertyName.Equals("TransmissionDelay4"))
			{
				isValid = ((ReportingEvents4.TransmissionDelay == 0) ? true : false);
			}
			else if (propertyName.Equals("TransmissionDelay5"))
			{
				isValid = ((ReportingEvents5.TransmissionDelay == 0) ? true : false);
			}
			else if (propertyName.Equals("TransmissionDelay6"))
			{
				isValid = ((ReportingEvents6.TransmissionDelay == 0) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction1"))
			{
				// Trigger action names 1 to 6 pass only at Failure, as in the Grade 3 check.
				isValid = ((ReportingEvents1.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction2"))
			{
				isValid = ((ReportingEvents2.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction3"))
			{
				isValid = ((ReportingEvents3.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction4"))
			{
				isValid = ((ReportingEvents4.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction5"))
			{
				isValid = ((ReportingEvents5.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("DetectReportedTriggerAction6"))
			{
				isValid = ((ReportingEvents6.DetectReportedTriggerAction == DetectReportedTriggerActionTypes.Failure) ? true : false);
			}
			else if (propertyName.Equals("AreMandatoryEventsSupported"))
			{
				// Passes only while the panel-backed flag is true.
				isValid = AreMandatoryEventsSupported;

			}

            return isValid;
        }

		/// <summary>
		/// Adds an error when a reported block depends on logging events that are not logged; an
		/// unreported block, or one whose logging event type maps to no logging events, adds
		/// nothing. The list is changed in place, so the caller sees the addition without a ref
		/// parameter.
		/// </summary>
		public virtual void ReportingWithoutLogging(ReportingEvents reportingEvent, string eventName, List<ValidationError> errorList, List<ValidationError> existingErrors)
		{
			if(reportingEvent.IsReported)
			{
				// Get all the relevant logging events
				List<LoggingEventTypes> logEvents = ReportingValidations.GetLoggingEventsForReporting(reportingEvent.LoggingEventType);

				// errorArisen is set whenever a name is appended, so it is true exactly when
				// logString is non-empty.
				bool errorArisen = false;

                string logString = string.Empty;
				// A null or empty list of logging events means there is nothing to require.
				if (logEvents != null && logEvents.Count > 0)
				{
					foreach (LoggingEventTypes loggingEvent in logEvents)
					{
						// ReportingValidations answers whether each logging event is currently
						// logged.
						if(!ReportingValidations.GetIsLoggedValue(loggingEvent))
						{
							errorArisen = true;
                            // Each missing event is appended as a bracketed name plus comma and
                            // space; with A and B unlogged the text becomes [A], [B], before the
                            // tail is trimmed.
                            string str = "[" + LoggingEventOptions.ConvertToString(loggingEvent) + "], ";
							logString += str;
						}
					}
				}
				// Removes the last separator, leaving [A], [B].
				if (logString.EndsWith(", "))
				{
					logString = logString.Remove(logString.Length - 2, 2);
				}
				if(errorArisen)
				{
					// The message names the block's logging event type and the list of unlogged
					// events.
					string loggedString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IsReportedValidation),
															reportingEvent.LoggingEventTypeString,
															logString);
					ValidationError newError = new ValidationError(this,
																	eventName,
																	loggedString,
																	ValidationErrorCodeTypes.IsReportedValidation,
																	ValidationErrorLevelTypes.Error,
																	ValidationCategoryTypes.Panel);
					// Suppressed when the caller already holds this error for the same block.
					if (!existingErrors.Exists(delegate(ValidationError ve){
						return (ve.PropertyName == newError.PropertyName &&
							ve.ErrorCode == newError.ErrorCode &&
							ve.Category == newError.Category); }))
					{
						errorList.Add(newError);
					}
				}
			}
		}

		#endregion
	}
}
