/*
 * Defines the objects an editor's property grid shows for tamper lockout settings and for the live
 * status of devices, outputs, points and arming units, plus enum-to-text converters for drop-down
 * lists. Each status class keeps raw enum values in hidden properties and shows them through
 * paired string properties, which pass the value to an Options class and on to
 * GlobalizedResourceManager for localized text. SortedProperty numbers set the display order, and
 * each subclass adds its own fields after those in DeviceStatusBase. UserTamperSettings turns into
 * one localized summary line through ToString and is rebuilt from a semicolon-separated string by
 * Parse. AreaParentConverter narrows the drop-down of area parent types based on the Level2Area
 * being edited.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

using VisualHint.SmartPropertyGrid;
using Ixdalin.MAP.Core;


namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Tamper lockout settings edited as one expandable grid entry. GlobalizedObjectConverter
    /// presents the members, and ToString gives the collapsed summary.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class UserTamperSettings
    {
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                m_Enabled = value;
            }
        }


        
        /// <summary>
        /// The 1 to 15 range is checked only by the grid validator. The setter itself and Parse
        /// store any int without checking it.
        /// </summary>
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 1, 15)]
        [PropertyFeel("trackbaredit")]
        public int MaxIncorrectAttempts
        {
            get
            {
                return m_MaxIncorrectAttempts;
            }
            set
            {
                m_MaxIncorrectAttempts = value;
            }
        }


        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 900)]
        [PropertyFeel("trackbaredit")]
        public int LockoutMinutes
        {
            get
            {
                return m_LockoutMinutes;
            }
            set
            {
                m_LockoutMinutes = value;
            }
        }


        /// <summary>
        /// Defaults apply to new instances and to fields that Parse leaves empty: enabled, 10
        /// attempts, 90 minutes.
        /// </summary>
        private bool m_Enabled = true;
        private int m_MaxIncorrectAttempts = 10;
        private int m_LockoutMinutes = 90;

        /// <summary>
        /// When enabled, the resource format gets MaxIncorrectAttempts as {0} and LockoutMinutes as
        /// {1}. When disabled, a fixed localized string is returned and the numbers are not shown.
        /// </summary>
        public override string ToString()
        {
            string str;

            if (m_Enabled)
            {
                str = string.Format(GlobalizedResourceManager.GetString("UserTamperSettingsEnabled"), m_MaxIncorrectAttempts, m_LockoutMinutes);
            }
            else
            {
                str = GlobalizedResourceManager.GetString("UserTamperSettingsDisabled");
            }

            return str;
        }

        /// <summary>
        /// A null value throws NullReferenceException at Split. Empty or whitespace fields keep the
        /// defaults. For example, "true;;3" gives Enabled true, LockoutMinutes 90 and
        /// MaxIncorrectAttempts 3.
        /// </summary>
        public static UserTamperSettings Parse(string value)
        {
            UserTamperSettings str = new UserTamperSettings();
            // Fields are read by position: 0 is Enabled, 1 is LockoutMinutes, 2 is
            // MaxIncorrectAttempts. Anything after the third ';' is ignored, so "false;30;5" gives
            // false, 30 and 5.
            string[] split = value.Split(';');
            if (split.Length >= 1 && !String.IsNullOrEmpty(split[0].Trim()))
            {
                bool tmp = true;
                // TryParse sets its out value to false when parsing fails, so text such as "yes"
                // disables the setting instead of keeping the starting value of true.
                bool.TryParse(split[0].Trim(), out tmp);
                str.Enabled = tmp;
            }
            if (split.Length >= 2 && !String.IsNullOrEmpty(split[1].Trim()))
            {
                // On a failed parse int.TryParse writes 0, overwriting this starting value. So
                // "true;abc" sets LockoutMinutes to 0, not 2. The same applies to the 15 below.
                int tmp = 2;
                int.TryParse(split[1].Trim(), out tmp);
                str.LockoutMinutes = tmp;
            }
            if (split.Length >= 3 && !String.IsNullOrEmpty(split[2].Trim()))
            {
                int tmp = 15;
                int.TryParse(split[2].Trim(), out tmp);
                str.MaxIncorrectAttempts = tmp;
            }
            return str;
        }
    }

    /// <summary>
    /// Status of an arming device. It adds the arming state, shown through
    /// ArmingDeviceConditionOptions at sort position 6.
    /// </summary>
    public class ArmingDeviceStatus : DeviceStatusBase
    {

        private ArmingDeviceConditionTypes m_ArmingState;


        [Browsable(false)]
        public ArmingDeviceConditionTypes ArmingState
        {
            get { return m_ArmingState; }
            set { m_ArmingState = value; }
        }

        [SortedProperty(6)]
        public string ArmingStateString
        {
            get { return ArmingDeviceConditionOptions.ConvertToString(ArmingState); }
        }
    }


    /// <summary>
    /// Status of a communicating device, adding operating state, SIM and signal fields. The SIM PIN
    /// text is hidden from the grid even though it has a sort position.
    /// </summary>
    public class DeviceStatus : DeviceStatusBase
    {

        private OperatingStateTypes m_OperatingStateModifier;


        [Browsable(false)]
        public OperatingStateTypes OperatingState
        {
            get { return m_OperatingStateModifier; }
            set { m_OperatingStateModifier = value; }
        }

        [SortedProperty(6)]
        public string OperatingStateString
        {
            get { return OperatingStateOptions.ConvertToString(OperatingState); }
        }


        private SimPinStateTypes m_SimPin;


        [Browsable(false)]
        public SimPinStateTypes SimPinState
        {
            get { return m_SimPin; }
            set { m_SimPin = value; }
        }

        [SortedProperty(1)]
        [Browsable(false)]
        public string SimPinStateString
        {
            get { return SimPinStateOptions.ConvertToString(SimPinState); }
        }


        /// <summary>
        /// Until the status source sets these, GPRS registration reads as NotAvailable and the SIM
        /// as NotInserted.
        /// </summary>
        private SimGPRSRegistrationTypes m_SimGPRS = SimGPRSRegistrationTypes.NotAvailable;


        [Browsable(false)]
        public SimGPRSRegistrationTypes SimGPRSRegistration
        {
            get { return m_SimGPRS; }
            set { m_SimGPRS = value; }
        }

        [SortedProperty(2)]
        public string SimGPRSRegistrationString
        {
            get { return SimGPRSRegistrationOptions.ConvertToString(SimGPRSRegistration); }
        }


        private SimInsertedTypes m_SimInserted = SimInsertedTypes.NotInserted;


        [Browsable(false)]
        public SimInsertedTypes SimInserted
        {
            get { return m_SimInserted; }
            set { m_SimInserted = value; }
        }

        [SortedProperty(3)]
        public string SimInsertedString
        {
            get { return SimInsertedOptions.ConvertToString(SimInserted); }
        }


        private SignalQualityTypes m_SignalQuality;


        [Browsable(false)]
        public SignalQualityTypes SignalQuality
        {
            get { return m_SignalQuality; }
            set { m_SignalQuality = value; }
        }

        [SortedProperty(4)]
        public string SignalQualityString
        {
            get { return SignalQualityOptions.ConvertToString(SignalQuality); }
        }


    }


    /// <summary>
    /// Holds the state fields shared by every device status. Each enum property is hidden with
    /// Browsable(false), and its String twin gives the localized text that the grid shows in
    /// SortedProperty order.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract class DeviceStatusBase
    {

        /// <summary>
        /// Starts as an empty string so that ToString, which returns DeviceName, gives "" rather
        /// than null for a new status. DeviceSiid has no initializer and starts null.
        /// </summary>
        protected string m_DeviceName = string.Empty;
        private string m_DeviceSiid;


        [Browsable(false)]
        public string DeviceSiid
        {
            get { return m_DeviceSiid; }
            set { m_DeviceSiid = value; }
        }

        [Browsable(false)]
        public string DeviceName
        {
            get { return m_DeviceName; }
            set { m_DeviceName = value; }
        }


        private PhysicalStateTypes m_PhysicalState;


        [Browsable(false)]
        public PhysicalStateTypes PhysicalState
        {
            get { return m_PhysicalState; }
            set { m_PhysicalState = value; }
        }

        [SortedProperty(1)]
        public string PhysicalStateString
        {
            get { return PhysicalStateOptions.ConvertToString(PhysicalState); }
        }


        private LogicalStateTypes m_LogicalState;


        [Browsable(false)]
        public LogicalStateTypes LogicalState
        {
            get { return m_LogicalState; }
            set { m_LogicalState = value; }
        }

        [SortedProperty(2)]
        public string LogicalStateString
        {
            get { return LogicalStateOptions.ConvertToString(LogicalState); }
        }


        private LogicalStateModifierTypes m_LogicalStateModifier;

        
        [Browsable(false)]
        public LogicalStateModifierTypes LogicalStateModifier
        {
            get { return m_LogicalStateModifier; }
            set { m_LogicalStateModifier = value; }
        }

        [SortedProperty(3)]
        public string LogicalStateModifierString
        {
            // Shows the localized name followed by the raw numeric value in brackets. For example,
            // a modifier whose int value is 3 displays as "Name (3)", with the name taken from
            // LogicalStateModifierOptions.
            get { return String.Format("{0} ({1})", LogicalStateModifierOptions.ConvertToString(LogicalStateModifier), (int)LogicalStateModifier);}
        }


        private YesNoTypes m_Disabled;

        [Browsable(false)]
        public YesNoTypes Disabled
        {
            get { return m_Disabled; }
            set { m_Disabled = value; }
        }

        [SortedProperty(4)]
        public string DisabledString
        {
            get { return YesNoOptions.ConvertToString(Disabled); }
        }


        /// <summary>
        /// Area identifiers that go with Disabled and BypassCondition. Both start as empty strings
        /// and are not shown in the grid.
        /// </summary>
        private string m_DisabledInAreaSiid = string.Empty;

        [Browsable(false)]
        public string DisabledInAreaSiid
        {
            get { return m_DisabledInAreaSiid; }
            set { m_DisabledInAreaSiid = value; }
        }


        private BypassConditionTypes m_BypassCondition;

        
        [Browsable(false)]
        public BypassConditionTypes BypassCondition
        {
            get { return m_BypassCondition; }
            set { m_BypassCondition = value; }
        }

        [SortedProperty(5)]
        public string BypassConditionString
        {
            get { return BypassConditionOptions.ConvertToString(BypassCondition); }
        }


        private string m_BypassedInAreaSiid = string.Empty;

        [Browsable(false)]
        public string BypassedInAreaSiid
        {
            get { return m_BypassedInAreaSiid; }
            set { m_BypassedInAreaSiid = value; }
        }


        /// <summary>
        /// Software and hardware versions show the literal "N/A" until they are assigned. Both are
        /// read-only in the grid, and the hardware version is also hidden.
        /// </summary>
        private string m_SoftwareVersion = "N/A";

        [SortedProperty(6)]
        [ReadOnly(true)]
        public string SoftwareVersion
        {
            get { return m_SoftwareVersion; }
            set { m_SoftwareVersion = value; }
        }

        
        private string m_HardwareVersion = "N/A";

        [SortedProperty(7)]
        [ReadOnly(true)]
        [Browsable(false)]
        public string HardwareVersion
        {
            get { return m_HardwareVersion; }
            set { m_HardwareVersion = value; }
        }


        private YesNoTypes m_Deactivated;

        [Browsable(false)]
        public YesNoTypes Deactivated
        {
            get { return m_Deactivated; }
            set { m_Deactivated = value; }
        }

        [SortedProperty(8)]
        [Browsable(false)]
        public string DeactivatedString
        {
            get { return YesNoOptions.ConvertToString(Deactivated); }
        }

        private string m_KeypadTypeString = "N/A";
        private KeypadTypes m_KeypadType = KeypadTypes.NotAvailable;
        [Browsable(false)]
        public virtual KeypadTypes KeypadType
        {
            get { return m_KeypadType; }
            set { m_KeypadType = value; }
        }

        [SortedProperty(10)]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string KeypadTypeString
        {
            get { return KeypadTypesOptions.ConvertToString(KeypadType); }
            // Assigning text converts it back through KeypadTypesOptions.ConvertFromString and
            // stores the enum. The getter always derives the text from KeypadType, so no text is
            // stored separately.
            set { KeypadType = KeypadTypesOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Lists and grids label a status by its device name.
        /// </summary>
        public override string ToString()
        {
            return DeviceName;
        }
    }


    public class OutputStatus : DeviceStatusBase
    {


        private OutputPatternTypes m_OutputPattern;

        
        [Browsable(false)]
        public OutputPatternTypes OutputPattern
        {
            get { return m_OutputPattern; }
            set { m_OutputPattern = value; }
        }

        [SortedProperty(6)]
        public string OutputPatternString
        {
            get { return OutputPatternOptions.ConvertToString(OutputPattern); }
        }

    }


    /// <summary>
    /// Status of a detection point: activity, days since the last activity, walk-test advice and
    /// the time of the last walk test.
    /// </summary>
    public class PointStatus : DeviceStatusBase
    {

        private ActivityStatusTypes m_ActivityStatus;

        
        [Browsable(false)]
        public ActivityStatusTypes ActivityStatus
        {
            get { return m_ActivityStatus; }
            set { m_ActivityStatus = value; }
        }

        [SortedProperty(6)]
        public string ActivityStatusString
        {
            get { return ActivityStatusOptions.ConvertToString(ActivityStatus); }
        }


        /// <summary>
        /// Stored as a byte, so the value is limited to 0 through 255.
        /// </summary>
        private byte m_DaysSinceActivity;
        [ReadOnly(true)]
        [SortedProperty(7)]
        public byte DaysSinceActivity
        {
            get { return m_DaysSinceActivity; }
            set { m_DaysSinceActivity = value; }
        }


        private WalkTestAdviseTypes m_WalkTestAdvise;

        
        [Browsable(false)]
        public WalkTestAdviseTypes WalkTestAdvise
        {
            get { return m_WalkTestAdvise; }
            set { m_WalkTestAdvise = value; }
        }

        [SortedProperty(8)]
        public string WalkTestAdviseString
        {
            get { return WalkTestAdviseOptions.ConvertToString(WalkTestAdvise); }
        }


        private DateTime m_LastWalkTestTime;

        [Browsable(false)]
        public DateTime LastWalkTestTime
        {
            get { return m_LastWalkTestTime; }
            set { m_LastWalkTestTime = value; }
        }

        [SortedProperty(9)]
        public string LastWalkTestTimeString
        {
            get
            {
                // If converting the stored time with Utilities.Convert.ToUtcTime gives 0, the
                // localized NotApplicable text is shown instead of the formatted DateTime.
                if (Utilities.Convert.ToUtcTime(m_LastWalkTestTime) != 0)
                    return m_LastWalkTestTime.ToString();
                else
                    return GlobalizedResourceManager.GetString("NotApplicable");
            }
        }
    }


    /// <summary>
    /// Connects ActivityStatusTypes to the IEnumConverter interface. The instance methods cast and
    /// pass the call to the static pair, which uses localized enum text.
    /// </summary>
    public class ActivityStatusOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((ActivityStatusTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(ActivityStatusTypes);
        }

        public static string ConvertToString(ActivityStatusTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Looks up localized text against the ActivityStatusOptions type, passing NoActivity as
        /// the default value to GetEnumFromString.
        /// </summary>
        public static ActivityStatusTypes ConvertFromString(string value)
        {
            return (ActivityStatusTypes)
                GlobalizedResourceManager.GetEnumFromString(value, typeof(ActivityStatusOptions), ActivityStatusTypes.NoActivity);
        }

    }


    /// <summary>
    /// Drop-down converter that gets its list and its conversions through ActivityStatusOptions,
    /// named by ConverterType.
    /// </summary>
    internal class ActivityStatusConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(ActivityStatusOptions); }
        }
    }


    

    /// <summary>
    /// Same delegation pattern as ActivityStatusOptions, for AreaParentTypes, with None passed as
    /// the default value when converting from text.
    /// </summary>
    public class AreaParentOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((AreaParentTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(AreaParentTypes);
        }

        public static string ConvertToString(AreaParentTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static AreaParentTypes ConvertFromString(string value)
        {
            return (AreaParentTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(AreaParentOptions), AreaParentTypes.None);
        }

    }


    /// <summary>
    /// Drop-down converter for area parent types. It filters the offered values by the state of a
    /// Level2Area.
    /// </summary>
    internal class AreaParentConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof(AreaParentOptions); }
        }

        /// <summary>
        /// For a Level2Area, every AreaParentTypes value is offered as localized text unless a rule
        /// below excludes it. For example, an area with two contained areas whose first coupled
        /// arming unit supports arming is offered neither None, PassThruDoor nor Shared.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context.Instance is Level2Area)
            {
                Level2Area area = context.Instance as Level2Area;

                List<string> options = new List<string>();
                // Values are offered in the order SortedByValueEnum.GetValues returns them. Values
                // other than None, PassThruDoor and Shared are always kept.
                foreach (Enum val in Ixdalin.Utilities.SortedByValueEnum.GetValues(typeof(AreaParentTypes)))
                {
                    // Reset for every value. matched set to true means the value is excluded.
                    bool matched = false;
                    if ((AreaParentTypes)val == AreaParentTypes.None)
                    {
                        // None is removed as soon as the area contains at least one other area.
                        matched = area.ContainedAreaList.Count > 0;
                    }
                    else if ((AreaParentTypes)val == AreaParentTypes.PassThruDoor || (AreaParentTypes)val == AreaParentTypes.Shared)
                    {
                        // PassThruDoor and Shared are left out when the first arming unit found
                        // behind an CALDELIO extended coupler supports arming. With no such unit they
                        // stay offered.
                        foreach (Device d in area.DeviceListPP)
                        {
                            if (d is CALDELIOExtendedCoupler)
                            {
                                // The "as" cast gives null for couplers whose connected container
                                // is not a CaldelioArmingUnit, so the loop skips them and moves on
                                // to the next device.
                                CaldelioArmingUnit l = (d as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit;
                                if (l != null)
                                {
                                    matched = l.SupportsArming;
                                    break; // only the first arming unit found matters
                                }
                            }
                        }
                    }
                    // Only values that no rule excluded reach the returned collection.
                    if (!matched)
                    {
                        options.Add(AreaParentOptions.ConvertToString((AreaParentTypes)val));
                    }
                }
                return new StandardValuesCollection(options);
            }

            // Any other instance type gets the unfiltered list from DropDownConverter.
            return base.GetStandardValues(context);
        }

    }


}
