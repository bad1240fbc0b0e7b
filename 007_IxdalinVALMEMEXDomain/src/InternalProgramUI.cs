/*
 * Shows one of fourteen internal programs of the session's current panel in the property grid,
 * without storing the program's data itself. m_InternalProgramType chooses the slot.
 * InternalProgramName reads and writes the matching InternalProgram01..14 string on
 * ValmemexSession.CurrentPanel. IPDeviceList is worked out live from the InternalProgramN Yes/No
 * flag on each eligible PointDevice, and assigning IPDeviceListPP rewrites those flags.
 * IPNameReported is derived from the name through the panel's ReplaceSIACharsforName. Every member
 * switches on the program type, so the type has to be set, by constructor or by
 * InternalProgramType, before the object is used.
 */
using System.Drawing.Design;
using System.Collections.Generic;
using System.ComponentModel;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Derived generic (not MAP) SmartPropertyGrid presentation class InternalProgramUI
	/// based on Domain InternalProgram.
	/// </summary> 
	[TypeConverterAttribute(typeof(GlobalizedObjectConverter))]
	public class InternalProgramUI : IValidatable
	{
		/// <summary>
		/// Leaves m_InternalProgramType at the enum's default value; set InternalProgramType
		/// afterwards to target the wanted slot.
		/// </summary>
		public InternalProgramUI()
		{
		}

		/// <summary>
		/// Only records the slot; name and device list are read from the current panel each time
		/// they are accessed, so nothing is cached here.
		/// </summary>
		public InternalProgramUI(InternalProgramTypes ipType)
		{
			m_InternalProgramType = ipType;
		}

		#region Properties Handling

        private string m_IPNameReported = string.Empty;

        /// <summary>
        /// The grid validator gets the length bounds 1 and 32 and the character list double quote
        /// and at-sign; the setter below does not check them itself.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), (int)1, (int)32, new char[] { '"', '@' })]
	    public virtual string InternalProgramName
		{
			get
			{
                // With no current panel, and also for a type outside the fourteen cases, the
                // getter falls through to the empty string.
                if (ValmemexSession.CurrentPanel != null)
                {
                    switch (m_InternalProgramType)
                    {
                        // Slot mapping, for example: InternalProgram3 reads
                        // CurrentPanel.InternalProgram03; single-digit programs map to zero-padded
                        // panel properties.
                        case InternalProgramTypes.InternalProgram1:
                            return ValmemexSession.CurrentPanel.InternalProgram01;
                        case InternalProgramTypes.InternalProgram2:
                            return ValmemexSession.CurrentPanel.InternalProgram02;
                        case InternalProgramTypes.InternalProgram3:
                            return ValmemexSession.CurrentPanel.InternalProgram03;
                        case InternalProgramTypes.InternalProgram4:
                            return ValmemexSession.CurrentPanel.InternalProgram04;
                        case InternalProgramTypes.InternalProgram5:
                            return ValmemexSession.CurrentPanel.InternalProgram05;
                        case InternalProgramTypes.InternalProgram6:
                            return ValmemexSession.CurrentPanel.InternalProgram06;
                        case InternalProgramTypes.InternalProgram7:
                            return ValmemexSession.CurrentPanel.InternalProgram07;
                        case InternalProgramTypes.InternalProgram8:
                            return ValmemexSession.CurrentPanel.InternalProgram08;
                        case InternalProgramTypes.InternalProgram9:
                            return ValmemexSession.CurrentPanel.InternalProgram09;
                        case InternalProgramTypes.InternalProgram10:
                            return ValmemexSession.CurrentPanel.InternalProgram10;
                        case InternalProgramTypes.InternalProgram11:
                            return ValmemexSession.CurrentPanel.InternalProgram11;
                        case InternalProgramTypes.InternalProgram12:
                            return ValmemexSession.CurrentPanel.InternalProgram12;
                        case InternalProgramTypes.InternalProgram13:
                            return ValmemexSession.CurrentPanel.InternalProgram13;
                        case InternalProgramTypes.InternalProgram14:
                            return ValmemexSession.CurrentPanel.InternalProgram14;
                    }
                }

                return "";
	        }
			set
			{
                // With no current panel the assigned name is dropped silently, and a later get
                // returns the empty string.
                if (ValmemexSession.CurrentPanel != null)
                {
                    // An unmatched type stores nothing; each case writes only its own panel slot
                    // and leaves the other thirteen unchanged.
                    switch (m_InternalProgramType)
                    {
                        case InternalProgramTypes.InternalProgram1:
                            ValmemexSession.CurrentPanel.InternalProgram01 = value;
                            break;
                        case InternalProgramTypes.InternalProgram2:
                            ValmemexSession.CurrentPanel.InternalProgram02 = value;
                            break;
                        case InternalProgramTypes.InternalProgram3:
                            ValmemexSession.CurrentPanel.InternalProgram03 = value;
                            break;
                        case InternalProgramTypes.InternalProgram4:
                            ValmemexSession.CurrentPanel.InternalProgram04 = value;
                            break;
                        case InternalProgramTypes.InternalProgram5:
                            ValmemexSession.CurrentPanel.InternalProgram05 = value;
                            break;
                        case InternalProgramTypes.InternalProgram6:
                            ValmemexSession.CurrentPanel.InternalProgram06 = value;
                            break;
                        case InternalProgramTypes.InternalProgram7:
                            ValmemexSession.CurrentPanel.InternalProgram07 = value;
                            break;
                        case InternalProgramTypes.InternalProgram8:
                            ValmemexSession.CurrentPanel.InternalProgram08 = value;
                            break;
                        case InternalProgramTypes.InternalProgram9:
                            ValmemexSession.CurrentPanel.InternalProgram09 = value;
                            break;
                        case InternalProgramTypes.InternalProgram10:
                            ValmemexSession.CurrentPanel.InternalProgram10 = value;
                            break;
                        case InternalProgramTypes.InternalProgram11:
                            ValmemexSession.CurrentPanel.InternalProgram11 = value;
                            break;
                        case InternalProgramTypes.InternalProgram12:
                            ValmemexSession.CurrentPanel.InternalProgram12 = value;
                            break;
                        case InternalProgramTypes.InternalProgram13:
                            ValmemexSession.CurrentPanel.InternalProgram13 = value;
                            break;
                        case InternalProgramTypes.InternalProgram14:
                            ValmemexSession.CurrentPanel.InternalProgram14 = value;
                            break;
                    }
                }
            }
		}

        /// <summary>
        /// This property provides the Internal Program type.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual InternalProgramTypes InternalProgramType
        {
            // Changing the type moves no data; it only retargets the name, list and flag members
            // to another slot.
            get { return m_InternalProgramType; }
            set { m_InternalProgramType = value; }
        }

        /// <summary>
        /// This property provides the list of Point Devices IP Mode is enabled.
        /// </summary>
		[Browsable(false)]
		[ReflectionIgnore(true)]
		[XmlIgnore]
		public virtual IList<Device> IPDeviceList
		{
			get
			{
				// A new list is built on every access, so it is empty with no current panel and
				// never shared between callers.
				IList<Device> localreturn = new List<Device>();
                if (ValmemexSession.CurrentPanel != null)
                {
                    // A device is eligible when it is a PointDevice, its point type is not Holdup,
                    // Duress or Fire, and it either has no container or its container is not a
                    // BlocklockUnit. The setter of IPDeviceListPP repeats this filter, and the two
                    // must stay identical, or the displayed list and the cleared flags would cover
                    // different devices.
                    foreach (PointDevice pd in ValmemexSession.CurrentPanel.DeviceListPP.FindAll(
						                            delegate (Device d)
						                            {
						                                return (d is PointDevice)
						                                       && (d as PointDevice).PointType != PointTypes.Holdup
						                                       && (d as PointDevice).PointType != PointTypes.Duress
						                                       && (d as PointDevice).PointType != PointTypes.Fire
						                                       && (((d as PointDevice).DeviceContainer == null)
						                                           || (((d as PointDevice).DeviceContainer != null)
						                                               && !((d as PointDevice).DeviceContainer is BlocklockUnit)));
						                            }))
                    {
                        // Only the flag for this object's program is tested. Example: with type
                        // InternalProgram5, a device with InternalProgram5 = Yes is listed even if
                        // all its other program flags are No.
                        switch (m_InternalProgramType)
                        {
                            case InternalProgramTypes.InternalProgram1:
                                if (pd.InternalProgram1 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram2:
                                if (pd.InternalProgram2 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram3:
                                if (pd.InternalProgram3 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram4:
                                if (pd.InternalProgram4 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram5:
                                if (pd.InternalProgram5 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram6:
                                if (pd.InternalProgram6 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram7:
                                if (pd.InternalProgram7 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram8:
                                if (pd.InternalProgram8 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram9:
                                if (pd.InternalProgram9 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram10:
                                if (pd.InternalProgram10 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram11:
                                if (pd.InternalProgram11 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram12:
                                if (pd.InternalProgram12 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram13:
                                if (pd.InternalProgram13 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                            case InternalProgramTypes.InternalProgram14:
                                if (pd.InternalProgram14 == YesNoTypes.Yes)
                                {
                                    localreturn.Add(pd);
                                }
                                break;
                        }
                    }
                }
				return localreturn;
			}
		}

        /// <summary>
        /// This property provides the property grid list of Point Devices IP Mode is enabled.
        /// </summary>
        [TypeConverter(typeof(InternalProgramsConverter))]
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
		public virtual List<Device> IPDeviceListPP
		{
			get
			{
				// Returns a copy, so adding or removing entries in it changes no flags; the list
				// must be assigned back through the setter to take effect.
				return new List<Device>(IPDeviceList);
			}
			set
			{
				// The getter builds a new list on every call, so this reference comparison only
				// filters out null; any non-null list runs the full update.
				if (value != null && value != IPDeviceListPP)
				{
                    // Step one clears this program's flag on every eligible device, and step two
                    // sets it on the listed ones. This order makes the assignment replace
                    // membership, not add to it. Example: A and B flagged, value [B, C]: both are
                    // cleared, then B and C are set, so the result is B and C. This loop
                    // dereferences CurrentPanel with no null check, so the setter needs a current
                    // panel.
                    foreach (PointDevice pd in ValmemexSession.CurrentPanel.DeviceListPP.FindAll(
						                            delegate (Device d)
						                            {
						                                return (d is PointDevice)
						                                       && (d as PointDevice).PointType != PointTypes.Holdup
						                                       && (d as PointDevice).PointType != PointTypes.Duress
						                                       && (d as PointDevice).PointType != PointTypes.Fire
						                                       && (((d as PointDevice).DeviceContainer == null)
						                                           || (((d as PointDevice).DeviceContainer != null)
						                                               && !((d as PointDevice).DeviceContainer is BlocklockUnit)));
						                            }))
                    {
                        switch (m_InternalProgramType)
                        {
                            case InternalProgramTypes.InternalProgram1:
                                pd.InternalProgram1 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram2:
                                pd.InternalProgram2 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram3:
                                pd.InternalProgram3 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram4:
                                pd.InternalProgram4 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram5:
                                pd.InternalProgram5 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram6:
                                pd.InternalProgram6 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram7:
                                pd.InternalProgram7 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram8:
                                pd.InternalProgram8 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram9:
                                pd.InternalProgram9 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram10:
                                pd.InternalProgram10 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram11:
                                pd.InternalProgram11 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram12:
                                pd.InternalProgram12 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram13:
                                pd.InternalProgram13 = YesNoTypes.No;
                                break;
                            case InternalProgramTypes.InternalProgram14:
                                pd.InternalProgram14 = YesNoTypes.No;
                                break;
                        }
                    }
					// Each entry is cast to PointDevice, so any other Device type in the list
					// throws InvalidCastException partway through, after flags have already been
					// cleared.
					foreach (PointDevice pd in value)
					{
						// Null entries are skipped. Listed devices are not checked against the
						// eligibility filter, so a listed Fire point would still get its flag set.
						// Duplicates just set Yes again.
						if (pd != null)
						{
                            switch (m_InternalProgramType)
                            {
                                case InternalProgramTypes.InternalProgram1:
                                    pd.InternalProgram1 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram2:
                                    pd.InternalProgram2 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram3:
                                    pd.InternalProgram3 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram4:
                                    pd.InternalProgram4 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram5:
                                    pd.InternalProgram5 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram6:
                                    pd.InternalProgram6 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram7:
                                    pd.InternalProgram7 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram8:
                                    pd.InternalProgram8 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram9:
                                    pd.InternalProgram9 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram10:
                                    pd.InternalProgram10 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram11:
                                    pd.InternalProgram11 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram12:
                                    pd.InternalProgram12 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram13:
                                    pd.InternalProgram13 = YesNoTypes.Yes;
                                    break;
                                case InternalProgramTypes.InternalProgram14:
                                    pd.InternalProgram14 = YesNoTypes.Yes;
                                    break;
                            }
						}
					}
				}
			}
		}

        [ReadOnly(true)]
        public virtual string IPNameReported
        {
            get
            {
                // Recomputed from the current InternalProgramName on every read, so it follows
                // renames at once; the field written by the setter plays no part in the value
                // returned.
                if (ValmemexSession.CurrentPanel != null)
                {
                    return ValmemexSession.CurrentPanel.ReplaceSIACharsforName(InternalProgramName);
                }
                return string.Empty;
            }
            set { m_IPNameReported = value; }
        }

		#endregion

		#region Validation Methods
		/// <summary>
		/// The method provides a list of ValidationErrors for a duplicate internal program name.
		/// </summary>
		/// <returns>List of ValidationErrors</returns>
		public virtual List<ValidationError> ValidateUniqueName()
		{
			return ValidateUniqueName(new List<ValidationError>());
		}

		public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
		{
			// Returns a new list that holds zero or one entry.
			List<ValidationError> errors = new List<ValidationError>();
			ValidationError ValidationError = null;

			// A false result from IsValidUniqueName for the current name records one DuplicateName
			// error on InternalProgramName, at DuplicateNames level and in the DuplicateNames
			// category.
			if (!IsValidUniqueName(InternalProgramName))
			{
				ValidationError = new ValidationError(this, "InternalProgramName",
					ValidationErrorCodeTypes.DuplicateName, ValidationErrorLevelTypes.DuplicateNames, ValidationCategoryTypes.DuplicateNames);
				errors.Add(ValidationError);
			}

			return errors;
		}

		public virtual List<ValidationError> Validate()
		{
			return Validate(new List<ValidationError>());
		}

		public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
		{
			return null;
		}

		public virtual bool IsValidENGrade3(string propertyName)
		{
			return true;
		}

		public virtual bool IsValidVDS(string propertyName)
		{
			return true;
		}

		public virtual bool IsValidUniqueName(string name)
		{
			// The panel's CheckforDuplicateNames decides the result; CurrentPanel is dereferenced
			// without a null check, so this needs an active panel.
			return ValmemexSession.CurrentPanel.CheckforDuplicateNames(name);
		}

		public virtual bool IsValid(string propertyName)
		{
			return false;
		}
		#endregion

		public override string ToString()
		{
			// Shows the localized name of the program type, not the user-entered
			// InternalProgramName, so two objects with the same type display the same text.
			return GlobalizedResourceManager.GetEnumString(m_InternalProgramType);
		}

	    /// <summary>
	    /// Selects which of the fourteen panel slots and device flags every member reads and
	    /// writes.
	    /// </summary>
	    private InternalProgramTypes m_InternalProgramType;
	}
}
