using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Reflection;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using log4net;
using VisualHint.SmartPropertyGrid;
using System.Resources;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents a System Keypad device.
    /// </summary>
    [Serializable]
    public class SystemKeypadDevice : PortedDevice, ICanArmArea, IValidatable
	{
        #region Fields

        /// <summary>
        /// The log for this class.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The areas in the scope of this <c>SystemKeypadDevice</c>.
        /// </summary>
        private IList<Area> m_AreaScope = new List<Area>();

        /// <summary>
        /// The number of seconds that the keypad should be idle until it auto-logs off the current user.
        /// </summary>
        private int m_IdleTimeoutSecs = 120;

        /// <summary>
        /// The number of seconds a message stays on the keypad's screen before the keypad returns to the main access screen.
        /// </summary>
        private int m_MessageDelaySecs = 5;

        /// <summary>
        /// The number of seconds that the keypad waits after a successfully completed command until the keypad returns to the access screen.
        /// </summary>
        private int m_SuccessDelaySecs = 1;

        /// <summary>
        /// The default language.
        /// </summary>
        private LanguageTypes m_DefaultLanguage = LanguageTypes.German;

        /// <summary>
        /// The Duress or Hold-Up logical modifier.
        /// </summary>
        /// <remarks>
        /// Internal only right now.
        /// </remarks>
        private int m_LogicalModifierDuress = 27;

        /// <summary>
        /// The user tamper logical modifier.
        /// </summary>
        /// <remarks>
        /// Internal only right now.
        /// </remarks>
        private int m_LogicalModifierUserTamper = 22;

        /// <summary>
        /// The list of outputs that this keypad can command directly.
        /// </summary>
        private IList<OutputDevice> m_DirectlyCommandableOutputList = new List<OutputDevice>();

        /// <summary>
        /// The user tamper settings.
        /// </summary>
        private UserTamperSettings m_UserTamper = new UserTamperSettings();

        /// <summary>
        /// The factory default and minimum value for <see cref="m_WalktestTimeoutMinutes"/>.
        /// </summary>
        private int m_WalktestTimeoutMinutes = 2;

        /// <summary>
        /// The factory default and minimum value for <see cref="m_WalktestWarningMinutesBeforeEnd"/>.
        /// </summary>
        private int m_WalktestWarningMinutesBeforeEnd = 1;

        /// <summary>
        /// Line 1 of Keypad VdS solution
        /// If set to false, the property below will be set based on the default setting or Locked to False(doesn't matter which one is most restrictive)
        /// Export: -- No Setting for the OA today, but once the cloud supports it, should be boolean
        /// </summary>
        private bool m_AllowAccessOutsideScope = true;

        /// <summary>
        /// The volume of the alarm tone played on the keypad speaker
        /// </summary>
        private int m_KeypadAlarmVolume = 7;

        /// <summary>
        /// The volume of the trouble tone played on the keypad speaker	
        /// </summary>
        private int m_KeypadTroubleVolume = 7;

        /// <summary>
        /// The exit delay for this keypad.
        /// </summary>
        private ExitDelayTypes m_ExitDelay = ExitDelayTypes.ExitDelay1;

        /// <summary>
        /// The guid of the default printer.
        /// </summary>
        private Guid m_DefaultPrinterGuid = Guid.Empty;

        /// <summary>
        /// List of Siids that need to be resolved to areas during deserialization
        /// </summary>
        private List<string> m_AreaScopeListSiids = new List<string>();

        /// <summary>
        /// List of guids that need to be resolved to OutputDevices during deserialization
        /// </summary>
        private List<Guid> m_DirectlyCommandableOutputListGuids = new List<Guid>();

        /// <summary>
        /// Suppress Indications on the LCD Keypad for Armed Areas in Scope
        /// </summary>
        private bool m_SuppressIndicationsArmedAreas = true;

        /// <summary>
        /// Indicates if arm/disarm all is supported
        /// </summary>
        private bool m_SupportArmDisarmAll = true;

        /// <summary>
        /// Indicates whether the language check is performed.
        /// </summary>
        private bool m_LanguageCheck = true;

        /// <summary>
        /// The scope of the LED indications for armed areas.
        /// </summary>
        private KeypadLEDScopeTypes m_KeypadLEDScope = KeypadLEDScopeTypes.KeypadScope;

        /// <summary>
        /// Indicates whether the local area is disarmed on login.
        /// </summary>
        private bool m_DisarmLocalAreaOnLogin;

        /// <summary>
        /// Indicates whether all areas in scope are disarmed on login.
        /// </summary>
        private bool m_DisarmAllInScopeOnLogin;

        /// <summary>
        /// Indicates whether this keypad is public.
        /// </summary>
        private bool m_PublicKeypad;

        /// <summary>
        /// The number of manufacturer hours authorized to this keypad.
        /// </summary>
        private int m_ManufacturerHoursAuthorized;

        /// <summary>
        /// The default printer.
        /// </summary>
        private PrinterDevice m_DefaultPrinter;

        /// <summary>
        /// Indicates whether Duress and Hold Up alarm indications are suppressed.
        /// </summary>
        private bool m_SuppressDuressHoldupAlarms;

        /// <summary>
        /// Indicates whether Amok alarm indications are suppressed.
        /// </summary>
        private bool m_SuppressAmokAlarm;

        /// <summary>
        /// Indicates whether the outputs are enabled on hold up.
        /// </summary>
        private bool m_EnableOutputsOnHoldUp;

        /// <summary>
        /// Indicates whether the speaker is enabled on amok alarm.
        /// </summary>
        private bool m_EnableSpeakerOnAmokAlarm;

        /// <summary>
        /// The output silent rule for the speaker.
        /// </summary>
        private OutputSilentRuleTypes m_KeypadSilentRule;

        /// <summary>
        /// The output silent rule for the speaker in amok alarm.
        /// </summary>
        private OutputSilentRuleTypes m_KeypadSilentRuleAmok;

        /// <summary>
        /// Indicates whether the split arming menu is in use.
        /// </summary>
        private bool m_SplitArmingMenu;

        /// <summary>
        /// The keypad type.
        /// </summary>
        private KeypadTypes m_KeypadType;

        /// <summary>
        /// The number of seconds before the keypad backlight turns off.
        /// </summary>
        private int m_KeypadDisplayOff;
        #endregion

        #region Constructors

        /// <summary>
        /// Needed for serialization.
        /// </summary>
        /// <remarks>
        /// Warning: Do not use this constructor for instantiation.
        /// </remarks>
        protected SystemKeypadDevice()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name of the device.</param>
        /// <param name="panel">The panel that this device lives on.</param>
        public SystemKeypadDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.SystemKeypad, panel)
        {
            // The constructor creates the four fixed ports in a set order: tamper point first,
            // then speaker and the two LED outputs. Each port gets a static position (2, 8, 10,
            // 11) that the position-based lookups below depend on.
            GenericLogicalPort port = null;

            // PLEASE NOTE: There is code in SystemKeypadAttachDevicesDialog (and the relevant part of LCD Keypad) that assumes the
            //  contact port for tamper is the FIRST logical point port created.
            // PLEASE ALSO NOTE: SystemKeypadAttachDevicesDialog.GetInRangePortFromModelDevice is interpreting the port positions
            //  from Device.DefaultKeypadPeripheralBusDevice.PortListPP, and applying them to SystemKeypadDevice. Higher position
            //  numbers aren't allowed as actual positions on the keypad, so those are being remapped. This means this code
            //  needs to create new Ports w/the same positions as the positions in Device.DefaultKeypadPeripheralBusDevice.PortListPP.
            port = new GenericLogicalPort(GlobalizedResourceManager.GetString("KeypadTamperPortName"), "Point", KeypadTamperDeviceID, 2);
            // The tamper point must stay in the keypad's own area, so area assignment is enforced
            // from the parent device.
            port.EnforceParentAreaAssignment = true;
            AddPort(port);

            OutputPort outputPort = null;

            // The speaker port accepts only speaker outputs. Its static position 8 is the value
            // the SpeakerPort lookup searches for.
            outputPort = new OutputPort(GlobalizedResourceManager.GetString("KeypadSpeakerPortName"), "Output", KeypadSpeakerDeviceID, 8);
            outputPort.AddAllowedDeviceType(typeof(SpeakerOutputDevice));
            outputPort.EnforceParentAreaAssignment = true;
            outputPort.Visible = true;
            AddPort(outputPort);

            // The yellow LED sits at static position 10. SecondLedPort finds it by that number,
            // not by its name.
            outputPort = new OutputPort(GlobalizedResourceManager.GetString("KeypadYellowLEDPortName"), "Output", KeypadYellowLedDeviceID, 10);
            outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
            outputPort.EnforceParentAreaAssignment = true;
            outputPort.Visible = true;
            AddPort(outputPort);

            // The red LED sits at static position 11, which ThirdLedPort looks up. No port is
            // created at position 9, so FirstLedPort finds nothing on a freshly built keypad.
            outputPort = new OutputPort(GlobalizedResourceManager.GetString("KeypadRedLEDPortName"), "Output", KeypadRedLedDeviceID, 11);
            outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
            outputPort.EnforceParentAreaAssignment = true;
            outputPort.Visible = true;
            AddPort(outputPort);
        }
        
        #endregion

        #region Constants
        /// <summary>
        /// Device ID for the keypad's tamper contact.
        /// </summary>
        public const string KeypadTamperDeviceID = "0x010001";

		/// <summary>
		/// Device ID for the keypad's supervised hard-wired input point 1.
		/// </summary>
		public const string KeypadPoint1ADeviceID = "0x010002";

        /// <summary>
        /// Device ID for the keypad's supervised hard-wired input point 2.
        /// </summary>
        public const string KeypadPoint2ADeviceID = "0x010004";

        /// <summary>
        /// Device ID for the keypad's open collector PGM output.
        /// </summary>
        public const string KeypadOutputDeviceID = "0x020006";
		
        /// <summary>
        /// Device ID for the keypad's onboard speaker.
        /// </summary>
        public const string KeypadSpeakerDeviceID = "0x020007";

        /// <summary>
        /// Device ID for the keypad's green LED.
        /// </summary>
        public const string KeypadGreenLedDeviceID = "0x020008";

        /// <summary>
        /// Device ID for the keypad's yellow LED.
        /// </summary>
        public const string KeypadYellowLedDeviceID = "0x020009";

        /// <summary>
        /// Device ID for the keypad's red LED.
        /// </summary>
        public const string KeypadRedLedDeviceID = "0x02000A";
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether [language check].
        /// </summary>
        /// <value><c>true</c> if [language check]; otherwise, <c>false</c>.</value>
        [Browsable(false), XmlIgnore]
        public virtual bool LanguageCheck
        {
            get
            {
                return m_LanguageCheck;
            }
            set
            {
                m_LanguageCheck = value;
            }
        }
        /// <summary>
        /// Gets or sets whether to suppress Duress and Hold Up alarm indications in scope.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool SuppressDuressHoldupAlarms
        {
            get
            {
                return m_SuppressDuressHoldupAlarms;
            }
            set
            {
                m_SuppressDuressHoldupAlarms = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to suppress Amok alarm indications.
        /// </summary>
        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool SuppressAmokAlarm
        {
            get
            {
                return m_SuppressAmokAlarm;
            }
            set
            {
                m_SuppressAmokAlarm = value;
            }
        }

        /// <summary>
        /// Gets or sets the guid of the default printer.
        /// Needed for serialization.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "DefaultPrinter")]
        public virtual Guid DefaultPrinterGuid
        {
            get
            {
                // With no printer resolved, Guid.Empty is serialized. AfterDeserialize treats that
                // value as "no printer" and skips the lookup.
                if (m_DefaultPrinter == null)
                {
                    return Guid.Empty;
                }
                return m_DefaultPrinter.Guid;
            }
            set
            {
                // The setter only stores the guid. It is resolved to a PrinterDevice in
                // AfterDeserialize, so DefaultPrinter stays null until that runs.
                m_DefaultPrinterGuid = value;
            }
        }

        /// <summary>
        /// Gets or sets the volume of the alarm tone played on the onboard speaker.
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 7)]
        public virtual int KeypadAlarmVolume
        {
            get
            {
                return m_KeypadAlarmVolume;
            }
            set
            {
                m_KeypadAlarmVolume = value;
            }
        }

        /// <summary>
        /// Gets or sets the volume of the trouble tone played on the onboard speaker.
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 7)]
        public virtual int KeypadTroubleVolume
        {
            get
            {
                return m_KeypadTroubleVolume;
            }
            set
            {
                m_KeypadTroubleVolume = value;
            }
        }

        /// <summary>
        /// Gets the list of areas in scope for this keypad, as SIIDs.
        /// Needed for serialization.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Area")]
        [XmlArray("AreasInScope")]
        public virtual string[] AreaScopeListSiids
        {
            get
            {
                // The scope is written as area SIIDs so the XML holds references, not copies of
                // the areas.
                List<string> listSiids = new List<string>();
                foreach(Area area in AreaScope)
                {
                    listSiids.Add(area.SIID);
                }
                return listSiids.ToArray();
            }
            set
            {
                // These SIIDs are only held here until AfterDeserialize resolves them. A null
                // value throws here, because the List constructor rejects null.
                m_AreaScopeListSiids = new List<string>(value);
            }
        }

        /// <summary>
        /// Gets the list of outputs that can be commanded by this keypad, as guids.
        /// Needed for serialization.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Output")]
        [XmlArray("DirectlyCommandableOutputs")]
        public virtual Guid[] DirectlyCommandableOutputListGuids
        {
            get
            {
                // Outputs are written by guid and resolved again in AfterDeserialize.
                List<Guid> listGuids = new List<Guid>();
                foreach (OutputDevice output in DirectlyCommandableOutputList)
                {
                    listGuids.Add(output.Guid);
                }
                return listGuids.ToArray();
            }
            set
            {
                // These guids are kept until AfterDeserialize. A null array throws in the List
                // constructor.
                m_DirectlyCommandableOutputListGuids = new List<Guid>(value);
            }
        }

        /// <summary>
        /// Gets or sets the area that this keypad is in.
        /// </summary>
        /// <remarks>
        /// Overrides the base class in order to ensure that the local area isn't also in the scope.
        /// </remarks>
        [XmlIgnore]
        public override Area Area
        {
            get
            {
                return base.Area;
            }
            set
            {
                // if there is already an assigned area, add it to the scope.
                if (Area != null)
                {
                    // The outgoing local area goes back into the scope, so the keypad can still
                    // reach it after being moved.
                    AddAreaToScope(Area);
                }
                // The base area is set between the two scope updates. Because the current Area is
                // read before this assignment, the old area is added and the new one removed.
                // Setting the same area again leaves it out of the scope.
                base.Area = value;
                if (value != null)
                {
                    //remove the new area if it's in scope
                    RemoveAreaFromScope(value);
                }
            }
        }

        /// <summary>
        /// The areas that are in scope for this Control Center
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Area> AreaScope
        {
            get
            {
                return m_AreaScope;
            }
        }

        /// <summary>
        /// Provides access to the AreaScope for property grid purposes.
        /// </summary>
        [TypeConverter(typeof(ControlCenterAreasInScopeCollectionConverter))]
        [Editor(typeof (ListManagementEditor), typeof (UITypeEditor))]
        [XmlIgnore]
        public virtual List<Area> AreaScopePP
        {
            get
            {
                // A copy is returned so the property grid cannot change the live scope list
                // without going through the setter.
                return new List<Area>(AreaScope);
            }
            set
            {
                //remove from old areas in scope
                IList<Area> oldScope = AreaScope;
                // The loop runs backwards because RemoveAreaFromScope removes entries from this
                // same list while it is being walked.
                for (int i = oldScope.Count - 1; i >= 0; i--)
                {
                    RemoveAreaFromScope(oldScope[i]);
                }

                // add to new areas in scope
                if(value != null)
                {
                    // A null value simply leaves the scope empty. Duplicates in the value are
                    // ignored by AddAreaToScope. The setter does not strip the local area the way
                    // the Area setter does.
                    foreach (Area value1 in value)
                    {
                        AddAreaToScope(value1);
                    }
                }
            }
        }

        /// <summary>
        /// Adds an area to the scope that this device can control. This method will NOT remove the area from the 'Area' assignment.
        /// </summary>
        /// <param name="area">The area that will be added to the scope that this device can control.</param>
        public virtual Area AddAreaToScope(Area area)
        {
            // The Contains check stops duplicate entries and a second back-link on the area. The
            // area is not checked for null, so a null argument throws when the back-link is made.
            if (!m_AreaScope.Contains(area))
            {
                m_AreaScope.Add(area);
                // The area's side of the link is updated too, so both ends stay in step.
                area.AddToControlCenterScope(this);
            }
            return area;
        }

        /// <summary>
        /// Removes an area from the scope that this device can control. This method will NOT remove the area from the 'Area ASSIGNMENT'.
        /// </summary>
        /// <param name="area">The area that will be removed from the scope that this device can control.</param>
        public virtual void RemoveAreaFromScope(Area area)
        {
            // By default the area's back-reference to this keypad is cleared as well.
            RemoveAreaFromScope(area, true);
        }

        /// <summary>
        /// Removes an area from the scope that this device can control. This method will NOT remove the area from the 'Area ASSIGNMENT'.
        /// </summary>
        /// <param name="area">The area that will be removed from the scope that this device can control.</param>
        /// <param name="removeFromArea">Whether to remove this device from the areas ControlCenterScope.</param>
        internal virtual void RemoveAreaFromScope(Area area, bool removeFromArea)
        {
            if (m_AreaScope.Contains(area))
            {
                m_AreaScope.Remove(area);
                // Callers that are already updating the area pass false, which avoids calling back
                // into the area again. In the call made here, false is also passed to the area so
                // it does not call back into the keypad.
                if (removeFromArea)
                {
                    area.RemoveFromControlCenterScope(this, false);
                }
            }
        }

        /// <summary>
        /// Gets or sets how long in seconds before the keypad backlight turns off.
        /// </summary>
        [Browsable(false)]
        public virtual int KeypadDisplayOff
        {
            get
            {
                // The getter clamps any stored value above 7199 seconds (1:59:59) and writes the
                // clamped value back into the field. Reading the property therefore changes the
                // stored value.
                if (m_KeypadDisplayOff > 7199)
                {
                    m_KeypadDisplayOff = 7199;
                }
                return m_KeypadDisplayOff;
            }
            set
            {
                m_KeypadDisplayOff = value;
            }
        }

        /// <summary>
        /// Gets or sets how long in seconds before the keypad backlight turns off.
        /// </summary>
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm:ss")]
        [PropertyValidator(typeof(PropertyValidatorMaxHour), 2)]
        [XmlIgnore]
        public virtual DateTime KeypadDisplayOffDisplay
        {
            get
            {
                // The seconds are shown as a time of day on today's date. For example, 150 seconds
                // displays as 00:02:30.
                return DateTime.Today.Date + new TimeSpan(0, 0, m_KeypadDisplayOff);
            }
            set
            {
                // Only the time part is used. For example, 01:02:03 gives 3600 + 120 + 3 = 3723
                // seconds.
                m_KeypadDisplayOff = ((value.Hour * 60) * 60) + value.Minute * 60 + value.Second;
            }
        }

        /// <summary>
        /// Gets or sets whether Split Arming Menu is in use.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(20)]
        public virtual bool SplitArmingMenu
        {
            get
            {
                return m_SplitArmingMenu;
            }
            set
            {
                m_SplitArmingMenu = value;
            }
        }

        /// <summary>
        /// Gets or sets whether arm/disarm all is supported
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(21)]
        public virtual bool SupportArmDisarmAll
        {
            get
            {
                return m_SupportArmDisarmAll;
            }
            set
            {
                m_SupportArmDisarmAll = value;
            }
        }

        /// <summary>
        /// Gets the list of outputs that can be commanded by this keypad.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<OutputDevice> DirectlyCommandableOutputList
        {
            get
            {
                return m_DirectlyCommandableOutputList;
            }
        }

        /// <summary>
        /// Gets the list of outputs that can be commanded by this keypad.
        /// <remarks>
        /// For use to interface things like ComboBoxModel.
        /// </remarks>
        /// </summary>
        [TypeConverter(typeof(CommandableOutputCollectionConverter))]
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public virtual List<OutputDevice> DirectlyCommandableOutputListPP
        {
            get
            {
                // A copy is returned, so changes made to the copy do not touch the live list.
                return new List<OutputDevice>(DirectlyCommandableOutputList);
            }
            set
            {
                // remove previous links
                foreach (OutputDevice output in DirectlyCommandableOutputList)
                {
                    output.RemoveCommandingKeypad(this, false);
                }
                if (value == null)
                {
                    // A null value becomes an empty list, so the field is never left null.
                    m_DirectlyCommandableOutputList = new List<OutputDevice>();
                }
                else
                {
                    // The caller's list is adopted as the live list, not copied.
                    m_DirectlyCommandableOutputList = value;
                }

                // reapply links
                foreach (OutputDevice output in DirectlyCommandableOutputList)
                {
                    // Each output in the new list gets this keypad added back as a commander, with
                    // true as the flag.
                    output.AddCommandingKeypad(this, true);
                }
            }
        }

        /// <summary>
        /// Adds an output to the list of outputs that this keypad can command directly.
        /// </summary>
        /// <param name="output">The output to add.</param>
        /// <param name="addToOutput">Indicates whether to add this keypad to the output.</param>
        /// <returns>The output added to the keypad.</returns>
        public virtual OutputDevice AddOutputToCommandableOutputs(OutputDevice output, bool addToOutput)
        {
            // An output is added only once. When addToOutput is false, the caller is expected to
            // be updating the output side itself.
            if (!m_DirectlyCommandableOutputList.Contains(output))
            {
                m_DirectlyCommandableOutputList.Add(output);
                if (addToOutput)
                {
                    output.AddCommandingKeypad(this, false);
                }
            }

            return output;
        }

        /// <summary>
        /// Removes an output from the list of outputs that this keypad can command directly.
        /// </summary>
        /// <param name="output">The output to remove.</param>
        /// <param name="removeFromOutput">Specifies whether to remove this keypad from the output's list of allowed commanders.</param>
        internal virtual void RemoveOutputFromCommandableOutputs(OutputDevice output, bool removeFromOutput)
        {
            // Removing an output that is not in the list does nothing.
            if (m_DirectlyCommandableOutputList.Contains(output))
            {
                m_DirectlyCommandableOutputList.Remove(output);
                if (removeFromOutput)
                {
                    output.RemoveCommandingKeypad(this, false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of seconds that the keypad should be idle until it auto-logs off the current user.
        /// </summary>
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 9999)]
        public virtual int IdleTimeoutSecs
        {
            get
            {
                return m_IdleTimeoutSecs;
            }
            set
            {
                m_IdleTimeoutSecs = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of seconds a message stays on the keypad's screen before the keypad returns to the main access screen.
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 30)]
        public virtual int MessageDelaySecs
        {
            get
            {
                return m_MessageDelaySecs;
            }
            set
            {
                m_MessageDelaySecs = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of seconds that the keypad waits after a successfully completed command until the keypad returns to the main access screen.
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 30)]
        public virtual int SuccessDelaySecs
        {
            get
            {
                return m_SuccessDelaySecs;
            }
            set
            {
                m_SuccessDelaySecs = value;
            }
        }

        /// <summary>
        /// Gets or sets the default language.
        /// </summary>
        [Browsable(false)]
        public virtual LanguageTypes DefaultLanguage
        {
            get
            {
                return m_DefaultLanguage;
            }
            set
            {
                // A value equal to the current one is ignored.
                if (m_DefaultLanguage != value)
                {
                    // An enum value whose ToString is "0" has no named member for 0, so it falls
                    // back to German.
                    if (value.ToString() == "0")
                    {
                        value = LanguageTypes.German;
                    }
                    m_DefaultLanguage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the default language as a string.
        /// </summary>
        /// <remarks>
        /// This is a utility property, for binding purposes, not for serialization.
        /// </remarks>
        [TypeConverter(typeof(LanguageConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string DefaultLanguageString
        {
            get
            {
                return LanguageOptions.ConvertToString(m_DefaultLanguage);
            }
            set
            {
                // This setter writes the field directly and skips the "0" fallback in
                // DefaultLanguage.
                m_DefaultLanguage = LanguageOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Suppress Indications on the LCD Keypad for Areas Armed in Scope of this Keypad
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool SuppressIndicationsArmedAreas
        {
            get
            {
                return m_SuppressIndicationsArmedAreas;
            }
            set
            {
                m_SuppressIndicationsArmedAreas = value;
            }
        }        
        
        /// <summary>
        /// Enable outputs on keypad 1 on hold up
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool EnableOutputsOnHoldUp
        {
            get
            {
                return m_EnableOutputsOnHoldUp;
            }
            set
            {
                // Turning hold-up outputs off also resets the speaker silent rule to Off, so no
                // hold-up rule is left behind without effect.
                if (m_EnableOutputsOnHoldUp != value)
                {
                    m_EnableOutputsOnHoldUp = value;
                    if (!m_EnableOutputsOnHoldUp)
                    {
                        this.KeypadSilentRule = OutputSilentRuleTypes.Off;
                    }
                }
            }
        }        
        
        /// <summary>
        /// Enable outputs on amok alarm
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool EnableSpeakerOnAmokAlarm
        {
            get
            {
                return m_EnableSpeakerOnAmokAlarm;
            }
            set
            {
                // Turning the amok speaker off resets the amok silent rule to Off.
                if (m_EnableSpeakerOnAmokAlarm != value)
                {
                    m_EnableSpeakerOnAmokAlarm = value;
                    if (!m_EnableSpeakerOnAmokAlarm)
                    {
                        this.KeypadSilentRuleAmok = OutputSilentRuleTypes.Off;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the output silent rule for the speaker on keyapd 1
        /// </summary>
        [Browsable(false)]
        public virtual OutputSilentRuleTypes KeypadSilentRule
        {
            get
            {
                return m_KeypadSilentRule;
            }
            set
            {
                m_KeypadSilentRule = value;
            }
        }

        /// <summary>
        /// Gets or sets the output silent rule for the speaker on keyapd 1 as a string.
        /// </summary>
        [TypeConverter(typeof(OutputSilentRuleConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string KeypadSilentRuleString
        {
            get
            {
                return OutputSilentRuleOptions.ConvertToString(KeypadSilentRule);
            }
            set
            {
                KeypadSilentRule = OutputSilentRuleOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Gets or sets the output silent rule for the speaker on keyapd 1 in amok alarm
        /// </summary>
        [Browsable(false)]
        public virtual OutputSilentRuleTypes KeypadSilentRuleAmok
        {
            get
            {
                return m_KeypadSilentRuleAmok;
            }
            set
            {
                m_KeypadSilentRuleAmok = value;
            }
        }

        /// <summary>
        /// Gets or sets the output silent rule for the speaker on keyapd 1 in amok alarm as a string.
        /// </summary>
        [TypeConverter(typeof(OutputSilentRuleConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string KeypadSilentRuleAmokString
        {
            get
            {
                return OutputSilentRuleOptions.ConvertToString(KeypadSilentRuleAmok);
            }
            set
            {
                KeypadSilentRuleAmok = OutputSilentRuleOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Gets or sets the keypad type.
        /// </summary>
        [Browsable(false)]
        public virtual KeypadTypes KeypadType
        {
            get
            {
                return m_KeypadType;
            }
            set
            {
                m_KeypadType = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad type as a string.
        /// </summary>
        [TypeConverter(typeof(KeypadTypesConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedProperty(1)]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string KeypadTypeString
        {
            get
            {
                return KeypadTypesOptions.ConvertToString(this.KeypadType);
            }
            set
            {
                KeypadType = KeypadTypesOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Gets or sets if this control center is public.
        /// </summary>
        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool PublicKeypad
        {
            get
            {
                return m_PublicKeypad;
            }
            set
            {
                m_PublicKeypad = value;
            }
        }

        /// <summary>
        /// Gets or sets if the keypad should disarm the cp area on login.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool DisarmLocalAreaOnLogin
        {
            get
            {
                return m_DisarmLocalAreaOnLogin;
            }
            set
            {
                m_DisarmLocalAreaOnLogin = value;
            }
        }

        /// <summary>
        /// Gets or sets if the keypad should disarm all CP in scope on login.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool DisarmAllInScopeOnLogin
        {
            get
            {
                return m_DisarmAllInScopeOnLogin;
            }
            set
            {
                m_DisarmAllInScopeOnLogin = value;
            }
        }

        /// <summary>
        /// Gets if this keypad is the installer Control Center
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual bool IsInstallerControlCenter
        {
            get
            {
                // The result is false when the keypad is not attached to a panel.
                return (this.Panel != null && this.Equals(this.Panel.InstallerControlCenter));
            }
        }

        /// <summary>
        /// Gets or sets the number of manufacturer hours authorized to this control center.
        /// </summary>
        [Browsable(false)]
        public virtual int ManufacturerHoursAuthorized
        {
            get
            {
                return m_ManufacturerHoursAuthorized;
            }
            set
            {
                m_ManufacturerHoursAuthorized = value;
            }
        }

        /// <summary>
        /// Gets or sets the logical modifier to use for Duress and Hold-Up alarms.
        /// </summary>
        /// <remarks>
        /// This is internal only right now. Since all CPs and LCD Keypads share the same logical modifier,
        /// only serialization will be using it.
        /// </remarks>
        [Browsable(false)]
        public virtual int LogicalModifierDuress
        {
            get
            {
                return m_LogicalModifierDuress;
            }
            // The setter is empty on purpose, so deserialization can run without changing the
            // shared value.
            set
            {}
        }

        /// <summary>
        /// Gets or sets the logical modifier to user for user tamper.
        /// </summary>
        /// <remarks>
        /// This is internal only right now. Since all CPs and LCD Keypads share the same logical modifier,
        /// only serialization will be using it.
        /// </remarks>
        [Browsable(false)]
        public virtual int LogicalModifierUserTamper
        {
            get
            {
                return m_LogicalModifierUserTamper;
            }
            // As with the duress modifier, assignments are ignored and the value stays fixed.
            set
            {}
        }

        /// <summary>
        /// Gets or sets the default printer device.
        /// </summary>
        [PropertyFeel("list")]
        [TypeConverter(typeof(PrinterDeviceConverter))]
        [XmlIgnore]
        public virtual PrinterDevice DefaultPrinter
        {
            get
            {
                return m_DefaultPrinter;
            }
            set
            {
                m_DefaultPrinter = value;
            }
        }

        /// <summary>
        /// Gets the port to which the tamper device is attatched.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual GenericLogicalPort TamperPort
        {
            get
            {
                // Find the port that won't come off the keypad.
                return this.PortListPP.Find(
                    delegate(Port p)
                    {
                        // Position 2 is the tamper port created first in the constructor. Returns
                        // null if no such port exists.
                        return p.StaticPosition == 2;
                    }) as GenericLogicalPort;
            }
        }

        /// <summary>
        /// Gets the port to which the speaker device is attatched.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort SpeakerPort
        {
            get
            {
                // Find the port that won't come off the keypad.
                return this.PortListPP.Find(
                    delegate(Port p)
                    {
                        // Position 8 is the speaker port from the constructor.
                        return p.StaticPosition == 8;
                    }) as OutputPort;
            }
        }

        /// <summary>
        /// Looks for static position 9. The constructor creates no port there, so this returns null
        /// unless one is added elsewhere.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort FirstLedPort
        {
            get
            {
                // Find the port that won't come off the keypad.
                return this.PortListPP.Find(
                    delegate(Port p)
                    {
                        // Position 9 has no matching port in the constructor.
                        return p.StaticPosition == 9;
                    }) as OutputPort;
            }
        }

        /// <summary>
        /// The yellow LED port, found at static position 10.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort SecondLedPort
        {
            get
            {
                // Find the port that won't come off the keypad.
                return this.PortListPP.Find(
                    delegate(Port p)
                    {
                        // Position 10 is the yellow LED port.
                        return p.StaticPosition == 10;
                    }) as OutputPort;
            }
        }

        /// <summary>
        /// The red LED port, found at static position 11.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort ThirdLedPort
        {
            get
            {
                // Find the port that won't come off the keypad.
                return this.PortListPP.Find(
                    delegate(Port p)
                    {
                        // Position 11 is the red LED port.
                        return p.StaticPosition == 11;
                    }) as OutputPort;
            }
        }

        /// <summary>
        /// Gets or sets the user tamper settings.
        /// </summary>
        public virtual UserTamperSettings UserTamper
        {
            get
            {
                return m_UserTamper;
            }
            set
            {
                m_UserTamper = value;
            }
        }

        /// <summary>
        /// Gets or sets the walk test timeout minutes.
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 2, 99)]
        public virtual int WalktestTimeoutMinutes
        {
            get
            {
                return m_WalktestTimeoutMinutes;
            }
            set
            {
                m_WalktestTimeoutMinutes = value;
                // The warning must stay below the timeout. For example, setting the timeout to 2
                // while the warning is 5 lowers the warning to 1.
                if (m_WalktestTimeoutMinutes <= m_WalktestWarningMinutesBeforeEnd)
                {
                    m_WalktestWarningMinutesBeforeEnd = m_WalktestTimeoutMinutes - 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets the walk test warning minutes before end.
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 1, 98)]
        public virtual int WalktestWarningMinutesBeforeEnd
        {
            get
            {
                return m_WalktestWarningMinutesBeforeEnd;
            }
            set
            {
                m_WalktestWarningMinutesBeforeEnd = value;
                // This mirrors the timeout setter. For example, setting the warning to 10 while
                // the timeout is 5 raises the timeout to 11.
                if (m_WalktestWarningMinutesBeforeEnd >= m_WalktestTimeoutMinutes)
                {
                    m_WalktestTimeoutMinutes = m_WalktestWarningMinutesBeforeEnd + 1;
                }
            }
        }

        /// <summary>
        /// Line 1 of Keypad VdS solution
        /// If set to false, the property below will be set based on the default setting or Locked to False(doesn't matter which one is most restrictive)
        /// Export: -- No Setting for the OA today, but once the cloud supports it, should be boolean
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool AllowAccessOutsideScope
        {
            get
            {
                return m_AllowAccessOutsideScope;
            }
            set
            {
                m_AllowAccessOutsideScope = value;
            }
        }

        /// <summary>
        /// Gets the device type identifier.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                // This is the fixed identifier for the keypad device type.
                return 12;
            }
        }

        /// <summary>
        /// Gets the SI type of this device.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get
            {
                return "SystemKeypad";
            }
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        [Browsable(true)]
        public override string SerialNumber
        {
            get
            {
                return base.SerialNumber;
            }
            set
            {
                base.SerialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a missing device is reported as alarm, as a string.
        /// </summary>
        [Browsable(true)]
        public override string DeviceMissingAsAlarmString
        {
            get
            {
                return base.DeviceMissingAsAlarmString;
            }
            set
            {
                base.DeviceMissingAsAlarmString = value;
            }
        }

        /// <summary>
        /// Gets the device identifier.
        /// </summary>
        [ReadOnly(true)]
        public override string DeviceIdentifier
        {
            get
            {
                // The identifier is the serial number in the panel's format.
                return SerialNumberPanelFormat;
            }
        }

        /// <summary>
        /// Gets the local area of this keypad.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual Area LocalArea
        {
            get
            {
                return this.Area;
            }
        }

        /// <summary>
        /// Gets the arming device; a keypad has none.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual PointDevice ArmingDevice
        {
            get
            {
                // Keypads have no arming point, so this always returns null.
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the Exit delay of this keypad.
        /// </summary>
        [Browsable(false)]
        public virtual ExitDelayTypes ExitDelay
        {
            get
            {
                return m_ExitDelay;
            }
            set
            {
                m_ExitDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the Exit Delay of this keypad as a string.
        /// </summary>
        [TypeConverter(typeof(ExitDelayConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ExitDelayString
        {
            get
            {
                return ExitDelayOptions.ConvertToString(this.ExitDelay);
            }
            set
            {
                ExitDelay = ExitDelayOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Gets or sets whether to display LED indications for armed areas of all CPs or just the CP where the user logged in.
        /// </summary>
        [Browsable(false)]
        public virtual KeypadLEDScopeTypes KeypadLEDScope
        {
            get
            {
                return m_KeypadLEDScope;
            }
            set
            {
                m_KeypadLEDScope = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to display LED indications for armed areas of all CPs or just the CP where the user logged in as a String
        /// </summary>
        [TypeConverter(typeof(KeypadLEDScopeConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string KeypadLEDScopeString
        {
            get
            {
                return KeypadLEDScopeOptions.ConvertToString(KeypadLEDScope);
            }
            set
            {
                KeypadLEDScope = KeypadLEDScopeOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Registers the device types that may be attached to this keypad.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(SpeakerOutputDevice));
        }

        /// <summary>
        /// Connects this device to the specified port.
        /// </summary>
        /// <param name="port">The port to connect to.</param>
        public override void ConnectTo(Port port)
        {
            // Peripheral bus ports skip the base connection logic and connect the port directly.
            if (port is PeripheralBusPort)
            {
                ConnectToPort(port);
                return;
            }
            base.ConnectTo(port);
        }

        /// <summary>
        /// Resolves the references read during deserialization.
        /// </summary>
        /// <param name="panel">The panel that this device lives on.</param>
        internal override void AfterDeserialize(MapSecurityPanel panel)
        {
            // The base class resolves its own references first.
            base.AfterDeserialize(panel);

            // Guid.Empty means no printer, so the lookup is skipped. A printer that cannot be
            // found is logged and left null.
            if (m_DefaultPrinterGuid != Guid.Empty)
            {
                m_DefaultPrinter = panel.DeviceListPP.Find(
                    delegate(Device d)
                    {
                        return d.Guid == m_DefaultPrinterGuid;
                    }) as PrinterDevice;
                if (m_DefaultPrinter == null && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("PrinterDevice '{0}' was not found", m_DefaultPrinterGuid);
                }
            }

            // Unknown SIIDs are dropped after logging. The scope is filled directly, without
            // back-links to the areas.
            foreach (string siid in m_AreaScopeListSiids)
            {
                Area area = panel.FindAreaBySiid(siid);
                if (area != null)
                {
                    m_AreaScope.Add(area);
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Area '{0}' was not found", siid);
                }
            }

            foreach (Guid deviceGuid in m_DirectlyCommandableOutputListGuids)
            {
                // The loop variable is copied into a local before the anonymous delegate captures
                // it.
                Guid outputGuid = deviceGuid;
                OutputDevice output = panel.DeviceListPP.Find(
                    delegate(Device d)
                    {
                        return d.Guid == outputGuid;
                    }) as OutputDevice;
                if (output != null)
                {
                    // The output is added without calling AddCommandingKeypad, so the output side
                    // is not updated here.
                    m_DirectlyCommandableOutputList.Add(output);
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("OutputDevice '{0}' was not found", outputGuid);
                }
            }
        }

        /// <summary>
        /// Validates this keypad.
        /// </summary>
        /// <param name="existingErrors">The errors found so far.</param>
        /// <returns>The validation errors of this keypad.</returns>
        public override List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            List<ValidationError> errors = new List<ValidationError>();
            // Keypads that are not connected to the panel produce no errors at all. This includes
            // the base validation and the firmware checks.
            if (IsConnectedToPanel)
            {
                if (!IsValid("SerialNumber"))
                {
                    errors.Add(new ValidationError(this, "SerialNumber", ValidationErrorCodeTypes.InvalidSerialNumber, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
                if (this.Area == null)
                {
                    errors.Add(new ValidationError(this, "Area", ValidationErrorCodeTypes.MissingAreaAssignment, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                // VdS checks run only when panel validation is enabled and the VdS default set is
                // chosen. Any violations are reported at Info level.
                if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
                {
                    string message = string.Empty;
                    if (!IsValidVDS("DisarmAllInScopeOnLogin"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterDisarmAllInScopeOnLogin), GlobalizedResourceManager.GetString("SystemKeypadDevice.DisarmAllInScopeOnLogin.DisplayName"));
                        errors.Add(new ValidationError(this, "DisarmAllInScopeOnLogin", message, ValidationErrorCodeTypes.VdSControlCenterDisarmAllInScopeOnLogin, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("DisarmLocalAreaOnLogin"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterDisarmLocalAreaOnLogin), GlobalizedResourceManager.GetString("SystemKeypadDevice.DisarmLocalAreaOnLogin.DisplayName"));
                        errors.Add(new ValidationError(this, "DisarmLocalAreaOnLogin", message, ValidationErrorCodeTypes.VdSControlCenterDisarmLocalAreaOnLogin, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    // The base class check is called on purpose, because this class does not
                    // handle DeviceMissingAsAlarmString.
                    if (!base.IsValidVDS("DeviceMissingAsAlarmString"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm), GlobalizedResourceManager.GetString("Device.DeviceMissingAsAlarmString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        errors.Add(new ValidationError(this, "DeviceMissingAsAlarmString", message, ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("ExitDelayString"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterExitDelay), GlobalizedResourceManager.GetString("SystemKeypadDevice.ExitDelayString.DisplayName"), GlobalizedResourceManager.GetString("ExitDelayTypes.NoDelay"));
                        errors.Add(new ValidationError(this, "ExitDelayString", message, ValidationErrorCodeTypes.VdSControlCenterExitDelay, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("KeypadLEDScopeString"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterScopeofIndications), GlobalizedResourceManager.GetString("SystemKeypadDevice.KeypadLEDScopeString.DisplayName"), GlobalizedResourceManager.GetString("KeypadLEDScopeTypes.KeypadScope"));
                        errors.Add(new ValidationError(this, "KeypadLEDScopeString", message, ValidationErrorCodeTypes.VdSControlCenterScopeofIndications, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("AllowAccessOutsideScope"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAllowAccessOutsideScope), GlobalizedResourceManager.GetString("SystemKeypadDevice.AllowAccessOutsideScope.DisplayName"));
                        errors.Add(new ValidationError(this, "AllowAccessOutsideScope", message, ValidationErrorCodeTypes.VdSAllowAccessOutsideScope, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("DirectlyCommandableOutputListPP"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterDirectlyCommandableOutputListPP), GlobalizedResourceManager.GetString("SystemKeypadDevice.DirectlyCommandableOutputListPP.DisplayName"));
                        errors.Add(new ValidationError(this, "DirectlyCommandableOutputListPP", message, ValidationErrorCodeTypes.VdSControlCenterDirectlyCommandableOutputListPP, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("IdleTimeoutSecs"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterIdleTimeoutSecs), GlobalizedResourceManager.GetString("SystemKeypadDevice.IdleTimeoutSecs.DisplayName"));
                        errors.Add(new ValidationError(this, "IdleTimeoutSecs", message, ValidationErrorCodeTypes.VdSControlCenterIdleTimeoutSecs, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("KeypadAlarmVolume"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSKeypadAlarmTroubleVolumeValidation), GlobalizedResourceManager.GetString("SystemKeypadDevice.KeypadAlarmVolume.DisplayName"));
                        errors.Add(new ValidationError(this, "KeypadAlarmVolume", message, ValidationErrorCodeTypes.VdSKeypadAlarmTroubleVolumeValidation, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("KeypadTroubleVolume"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSKeypadAlarmTroubleVolumeValidation_Touble), GlobalizedResourceManager.GetString("SystemKeypadDevice.KeypadTroubleVolume.DisplayName"));
                        errors.Add(new ValidationError(this, "KeypadTroubleVolume", message, ValidationErrorCodeTypes.VdSKeypadAlarmTroubleVolumeValidation_Touble, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    // These property keys are the names IsValidVDS knows. The error is filed under
                    // the UserTamperSettings property name instead.
                    if (!IsValidVDS("UserPasscodeRetryCount"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.UserPasscodeRetryCountValidation), GlobalizedResourceManager.GetString("UserTamperSettings.MaxIncorrectAttempts.DisplayName"));
                        errors.Add(new ValidationError(this, "MaxIncorrectAttempts", message, ValidationErrorCodeTypes.UserPasscodeRetryCountValidation, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("EnableUserPasscodeTamper"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported), GlobalizedResourceManager.GetString("UserTamperSettings.Enabled.DisplayName"));
                        errors.Add(new ValidationError(this, "Enabled", message, ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("UserPasscodeLockoutTime"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.UserPasscodeLockoutTimeKPValidation), GlobalizedResourceManager.GetString("UserTamperSettings.LockoutMinutes.DisplayName"));
                        errors.Add(new ValidationError(this, "LockoutMinutes", message, ValidationErrorCodeTypes.UserPasscodeLockoutTimeKPValidation, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                }

                // EN 50131 grade 3 checks use the same enable flag but the grade 3 default set.
                // Errors here use the grade 3 level.
                if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
                {
                    string message = string.Empty;
                    if (!base.IsValidENGrade3("DeviceMissingAsAlarmString"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm), GlobalizedResourceManager.GetString("Device.DeviceMissingAsAlarmString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        errors.Add(new ValidationError(this, "DeviceMissingAsAlarmString", message, ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!IsValidENGrade3("IdleTimeoutSecs"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3ControlCenterIdleTimeoutSecs), GlobalizedResourceManager.GetString("SystemKeypadDevice.IdleTimeoutSecs.DisplayName"));
                        errors.Add(new ValidationError(this, "IdleTimeoutSecs", message, ValidationErrorCodeTypes.EnGrade3ControlCenterIdleTimeoutSecs, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!IsValidENGrade3("Enabled"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3EnableUserPasscodeTamper), GlobalizedResourceManager.GetString("UserTamperSettings.Enabled.DisplayName"));
                        errors.Add(new ValidationError(this, "Enabled", message, ValidationErrorCodeTypes.EnGrade3EnableUserPasscodeTamper, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!IsValidENGrade3("LockoutMinutes"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3LockoutMinutes), GlobalizedResourceManager.GetString("UserTamperSettings.LockoutMinutes.DisplayName"));
                        errors.Add(new ValidationError(this, "LockoutMinutes", message, ValidationErrorCodeTypes.EnGrade3LockoutMinutes, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!IsValidENGrade3("MaxIncorrectAttempts"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3MaxIncorrectAttempts), GlobalizedResourceManager.GetString("UserTamperSettings.MaxIncorrectAttempts.DisplayName"));
                        errors.Add(new ValidationError(this, "MaxIncorrectAttempts", message, ValidationErrorCodeTypes.EnGrade3MaxIncorrectAttempts, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!IsValidENGrade3("DirectlyCommandableOutputListPP"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterDirectlyCommandableOutputListPP), GlobalizedResourceManager.GetString("SystemKeypadDevice.DirectlyCommandableOutputListPP.DisplayName"));
                        errors.Add(new ValidationError(this, "DirectlyCommandableOutputListPP", message, ValidationErrorCodeTypes.VdSControlCenterDirectlyCommandableOutputListPP, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!IsValidENGrade3("DisarmAllInScopeOnLogin"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterDisarmAllInScopeOnLogin), GlobalizedResourceManager.GetString("SystemKeypadDevice.DisarmAllInScopeOnLogin.DisplayName"));
                        errors.Add(new ValidationError(this, "DisarmAllInScopeOnLogin", message, ValidationErrorCodeTypes.VdSControlCenterDisarmAllInScopeOnLogin, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!IsValidENGrade3("DisarmLocalAreaOnLogin"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSControlCenterDisarmLocalAreaOnLogin), GlobalizedResourceManager.GetString("SystemKeypadDevice.DisarmLocalAreaOnLogin.DisplayName"));
                        errors.Add(new ValidationError(this, "DisarmLocalAreaOnLogin", message, ValidationErrorCodeTypes.VdSControlCenterDisarmLocalAreaOnLogin, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    // This line reuses the VdS lockout check (at least 90 minutes) with VdS level
                    // and category, even inside the grade 3 branch.
                    if (!IsValidVDS("UserPasscodeLockoutTime"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.UserPasscodeLockoutTimeKPValidation), GlobalizedResourceManager.GetString("UserTamperSettings.LockoutMinutes.DisplayName"));
                        errors.Add(new ValidationError(this, "LockoutMinutes", message, ValidationErrorCodeTypes.UserPasscodeLockoutTimeKPValidation, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                }

                // Base errors are added after the checks specific to this keypad.
                errors.AddRange(base.Validate(errors));
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Found {0} Total Errors for {1}", errors.Count, this);
                }

                // languages that older panel firmware does not support
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3 && ValmemexSession.Connected)
                {
                    if (DefaultLanguage == LanguageTypes.Dutch || DefaultLanguage == LanguageTypes.French)
                    {
                        errors.Add(new ValidationError(this, "DefaultLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }
                // Italian needs firmware enum ordinal 10 or later.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7 && ValmemexSession.Connected && DefaultLanguage == LanguageTypes.Italian)
                {
                    errors.Add(new ValidationError(this, "DefaultLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7_9 && ValmemexSession.Connected)
                {
                    if (DefaultLanguage == LanguageTypes.Russian || DefaultLanguage == LanguageTypes.Spanish || DefaultLanguage == LanguageTypes.Czech || DefaultLanguage == LanguageTypes.Portugese || DefaultLanguage == LanguageTypes.Latvian)
                    {
                        errors.Add(new ValidationError(this, "DefaultLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }
                // Romanian and Lithuanian need ordinal 27 or later.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_4 && ValmemexSession.Connected)
                {
                    if (DefaultLanguage == LanguageTypes.Romanian || DefaultLanguage == LanguageTypes.Lithuanian)
                    {
                        errors.Add(new ValidationError(this, "DefaultLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }
                // Ukrainian needs ordinal 37 or later.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_4 && ValmemexSession.Connected && DefaultLanguage == LanguageTypes.Ukrainian)
                {
                    errors.Add(new ValidationError(this, "DefaultLanguageString", ValidationErrorCodeTypes.LanguageNotSupportedInMapOlderFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
                // The touch keypad type needs ordinal 39 or later. The error is attached to Name.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_6 && ValmemexSession.Connected && KeypadType == KeypadTypes.TouchKeypad5000)
                {
                    errors.Add(new ValidationError(this, "Name", ValidationErrorCodeTypes.TouchKeypadNotSupportedValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                // older firmware only supports lockout times in whole hours up to 15 hours
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_5_7 && ValmemexSession.Connected && UserTamper.Enabled
                    && UserTamper.LockoutMinutes != 60 && UserTamper.LockoutMinutes != 120 && UserTamper.LockoutMinutes != 180
                    && UserTamper.LockoutMinutes != 240 && UserTamper.LockoutMinutes != 300 && UserTamper.LockoutMinutes != 360
                    && UserTamper.LockoutMinutes != 420 && UserTamper.LockoutMinutes != 480 && UserTamper.LockoutMinutes != 540
                    && UserTamper.LockoutMinutes != 600 && UserTamper.LockoutMinutes != 660 && UserTamper.LockoutMinutes != 720
                    && UserTamper.LockoutMinutes != 780 && UserTamper.LockoutMinutes != 840 && UserTamper.LockoutMinutes != 900)
                {
                    // For example, a lockout of 90 minutes fails this check on older firmware,
                    // while 60 or 900 passes.
                    string message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.UserPasscodeLockoutMinBackCompatibility), GlobalizedResourceManager.GetString("UserTamperSettings.LockoutMinutes.DisplayName"));
                    errors.Add(new ValidationError(this, "LockoutMinutes", message, ValidationErrorCodeTypes.UserPasscodeLockoutMinBackCompatibility, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }
            return errors;
        }

        /// <summary>
        /// Determines whether the specified property complies with EN 50131 grade 3.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns><c>true</c> if the property complies; otherwise, <c>false</c>.</returns>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            // Unrecognised property names count as compliant.
            bool isValid = true;
            if (propertyName.Equals("IdleTimeoutSecs"))
            {
                // Zero disables the idle logout, so it fails grade 3.
                isValid = m_IdleTimeoutSecs > 0;
            }
            else if (propertyName.Equals("Enabled"))
            {
                isValid = m_UserTamper.Enabled;
            }
            else if (propertyName.Equals("LockoutMinutes"))
            {
                // Requires more than 1 minute, so 0 and 1 fail.
                isValid = m_UserTamper.LockoutMinutes > 1;
            }
            else if (propertyName.Equals("MaxIncorrectAttempts"))
            {
                // The accepted range is 3 to 10 attempts, inclusive.
                isValid = m_UserTamper.MaxIncorrectAttempts >= 3 && m_UserTamper.MaxIncorrectAttempts <= 10;
            }
            else if (propertyName.Equals("DirectlyCommandableOutputListPP"))
            {
                // Any commandable output that has functions or a bell test fails. Outputs without
                // function data are skipped.
                foreach (OutputDevice output in DirectlyCommandableOutputListPP)
                {
                    if (output.OutputFunctions != null && output.OutputFunctions.OutputFunctions != null)
                    {
                        if (output.OutputFunctions.OutputFunctions.Count > 0 || output.OutputFunctions.IncludeBellTest)
                        {
                            isValid = false;
                            break;
                        }
                    }
                }
            }
            else if (propertyName.Equals("DisarmAllInScopeOnLogin"))
            {
                isValid = !m_DisarmAllInScopeOnLogin;
            }
            else if (propertyName.Equals("DisarmLocalAreaOnLogin"))
            {
                isValid = !m_DisarmLocalAreaOnLogin;
            }
            return isValid;
        }

        /// <summary>
        /// Determines whether the specified property complies with VdS.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns><c>true</c> if the property complies; otherwise, <c>false</c>.</returns>
        public virtual bool IsValidVDS(string propertyName)
        {
            // Unrecognised names count as compliant. The later checks are separate ifs rather than
            // else-ifs, but each one compares a different name, so at most one of them applies.
            bool isValid = true;
            if (propertyName.Equals("DisarmAllInScopeOnLogin"))
            {
                isValid = !m_DisarmAllInScopeOnLogin;
            }
            else if (propertyName.Equals("DisarmLocalAreaOnLogin"))
            {
                isValid = !m_DisarmLocalAreaOnLogin;
            }
            else if (propertyName.Equals("ExitDelayString"))
            {
                // Only the enum value 0 passes.
                isValid = (int)m_ExitDelay == 0;
            }
            else if (propertyName.Equals("KeypadLEDScopeString"))
            {
                isValid = m_KeypadLEDScope == KeypadLEDScopeTypes.KeypadScope;
            }
            if (propertyName.Equals("AllowAccessOutsideScope"))
            {
                // VdS requires access outside the scope to be off, while the default is true.
                isValid = !m_AllowAccessOutsideScope;
            }
            if (propertyName.Equals("DirectlyCommandableOutputListPP"))
            {
                foreach (OutputDevice output in DirectlyCommandableOutputListPP)
                {
                    if (output.OutputFunctions != null && output.OutputFunctions.OutputFunctions != null)
                    {
                        if (output.OutputFunctions.OutputFunctions.Count > 0 || output.OutputFunctions.IncludeBellTest)
                        {
                            isValid = false;
                            break;
                        }
                    }
                }
            }
            if (propertyName.Equals("IdleTimeoutSecs"))
            {
                // The accepted range is 1 to 600 seconds. For example, the default of 120 passes.
                isValid = m_IdleTimeoutSecs >= 1 && m_IdleTimeoutSecs <= 600;
            }
            if (propertyName.Equals("KeypadAlarmVolume"))
            {
                // The volume must be at the maximum of 7, matching the grid's range of 0 to 7.
                isValid = KeypadAlarmVolume >= 7;
            }
            if (propertyName.Equals("KeypadTroubleVolume"))
            {
                isValid = KeypadTroubleVolume >= 7;
            }
            if (propertyName.Equals("UserPasscodeRetryCount"))
            {
                // Only an upper limit of 10 is checked here. There is no minimum.
                isValid = UserTamper.MaxIncorrectAttempts <= 10;
            }
            if (propertyName.Equals("EnableUserPasscodeTamper"))
            {
                isValid = UserTamper.Enabled;
            }
            if (propertyName.Equals("UserPasscodeLockoutTime"))
            {
                // For example, 60 fails and 90 passes.
                isValid = UserTamper.LockoutMinutes >= 90;
            }
            return isValid;
        }

        /// <summary>
        /// Determines whether the specified property is valid.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns><c>true</c> if the property is valid; otherwise, <c>false</c>.</returns>
        public override bool IsValid(string propertyName)
        {
            bool isValid;
            if (propertyName == "Area")
            {
                isValid = this.Area != null;
            }
            else if (propertyName == "DefaultLanguageString")
            {
                isValid = true;
                // This list also covers Polish and Hungarian (below ordinal 6), which Validate
                // does not check. It does not include Ukrainian.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3 && ValmemexSession.Connected)
                {
                    if (DefaultLanguage == LanguageTypes.Dutch || DefaultLanguage == LanguageTypes.French)
                    {
                        isValid = false;
                    }
                }
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_2 && ValmemexSession.Connected)
                {
                    if (DefaultLanguage == LanguageTypes.Polish || DefaultLanguage == LanguageTypes.Hungarian)
                    {
                        isValid = false;
                    }
                }
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7 && ValmemexSession.Connected && DefaultLanguage == LanguageTypes.Italian)
                {
                    isValid = false;
                }
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_7_9 && ValmemexSession.Connected)
                {
                    if (DefaultLanguage == LanguageTypes.Russian || DefaultLanguage == LanguageTypes.Spanish || DefaultLanguage == LanguageTypes.Czech || DefaultLanguage == LanguageTypes.Portugese || DefaultLanguage == LanguageTypes.Latvian)
                    {
                        isValid = false;
                    }
                }
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_4 && ValmemexSession.Connected && (DefaultLanguage == LanguageTypes.Romanian || DefaultLanguage == LanguageTypes.Lithuanian))
                {
                    isValid = false;
                }
            }
            else
            {
                isValid = base.IsValid(propertyName);
            }
            return isValid;
        }

        /// <summary>
        /// Creates the default devices on the fixed ports of this keypad.
        /// </summary>
        public override void PopulateDefaultPorts()
        {
            // Only empty fixed ports are filled, so running this again does not create duplicates.
            // It throws if a fixed port is missing.
            if (TamperPort.ConnectedDevice == null)
            {
                TamperDevice tamper = new TamperDevice(GlobalizedResourceManager.GetString("KeypadTamperDeviceName"), Panel);
                if (Panel != null)
                {
                    tamper.Name = Panel.GenerateNewDeviceName(tamper);
                }
                tamper.ConnectTo(TamperPort);
            }
            if (SpeakerPort.ConnectedDevice == null)
            {
                OutputDevice speaker = new SpeakerOutputDevice(GlobalizedResourceManager.GetString("KeypadSpeakerDeviceName"), Panel);
                if (Panel != null)
                {
                    speaker.Name = Panel.GenerateNewDeviceName(speaker);
                }
                // Each default output ignores silent alarms before its functions are added.
                speaker.SilentAlarmRule = OutputSilentRuleTypes.Ignore;
                speaker.ConnectTo(SpeakerPort);
                CreateDefaultOutputFunctionsForSpeaker(speaker);
            }
            // The yellow LED goes on the second LED port at position 10. Nothing is created at
            // position 9.
            if (SecondLedPort.ConnectedDevice == null)
            {
                OutputDevice yellowLed = new LEDOutputDevice(GlobalizedResourceManager.GetString("KeypadYellowLEDDeviceName"), Panel);
                if (Panel != null)
                {
                    yellowLed.Name = Panel.GenerateNewDeviceName(yellowLed);
                }
                yellowLed.SilentAlarmRule = OutputSilentRuleTypes.Ignore;
                yellowLed.ConnectTo(SecondLedPort);
                CreateDefaultOutputFunctionsForSecondLed(yellowLed);
            }
            if (ThirdLedPort.ConnectedDevice == null)
            {
                OutputDevice redLed = new LEDOutputDevice(GlobalizedResourceManager.GetString("KeypadRedLEDDeviceName"), Panel);
                if (Panel != null)
                {
                    redLed.Name = Panel.GenerateNewDeviceName(redLed);
                }
                redLed.SilentAlarmRule = OutputSilentRuleTypes.Ignore;
                redLed.ConnectTo(ThirdLedPort);
                CreateDefaultOutputFunctionsForThirdLed(redLed);
            }
        }

        /// <summary>
        /// Creates the default output functions for the speaker.
        /// </summary>
        /// <param name="speaker">The speaker output.</param>
        public void CreateDefaultOutputFunctionsForSpeaker(OutputDevice speaker)
        {
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "External Intrusion Alarm In Any Area", OutputFunctionType.ExternalIntrusionAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Internal Intrusion Alarm In Any Area", OutputFunctionType.InternalIntrusionAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Internal Technical Alarm In Any Area", OutputFunctionType.InternalTechnicalAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "External System Trouble In Any Area", OutputFunctionType.SystemTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Internal System Trouble In Any Area", OutputFunctionType.InternalSystemTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "External Intrusion Trouble In Any Area", OutputFunctionType.ExternalIntrusionTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Internal Intrusion Trouble In Any Area", OutputFunctionType.InternalIntrusionTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Internal Technical Trouble In Any Area", OutputFunctionType.InternalTechnicalTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "External System Tamper In Any Area", OutputFunctionType.ExternalSystemTamperFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Internal System Tamper In Any Area", OutputFunctionType.InternalSystemTamperFunctionType);
            CreateFireOutputFunctionsForSpeaker(speaker);
            CreateHoldupOutputFunctionForSpeaker(speaker);
            CreateAmokOutputFunctionForSpeaker(speaker);
            // The bell test is switched on for the default speaker.
            speaker.OutputFunctions.IncludeBellTest = true;

            // Indexes 0 to 9 match the order of the ten calls above. Later entries (fire, hold-up,
            // amok) keep the patterns their helpers set. Reordering the calls would change the
            // patterns.
            for (int i = 0; i < speaker.OutputFunctions.OutputFunctionList.Count; i++)
            {
                speaker.OutputFunctions.OutputFunctionList[i].SilentRule = OutputSilentRuleTypes.Off;
                switch (i)
                {
                    case 0:
                    case 1:
                    case 2:
                    // Indexes 8 and 9 are the two tamper functions, which use the alarm pattern.
                    case 8:
                    case 9:
                        speaker.OutputFunctions.OutputFunctionList[i].OutputPattern = OutputPatternTypes.IntrusionAlarm;
                        break;
                    // Indexes 3 to 7 are the trouble functions.
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        speaker.OutputFunctions.OutputFunctionList[i].OutputPattern = OutputPatternTypes.IntrusionTrouble;
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the default output functions for the second (yellow) LED.
        /// </summary>
        /// <param name="secondLed">The second LED output.</param>
        public void CreateDefaultOutputFunctionsForSecondLed(OutputDevice secondLed)
        {
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Panel External System Trouble", OutputFunctionType.SystemTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Panel Internal System Trouble", OutputFunctionType.InternalSystemTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Panel External Intrusion Trouble", OutputFunctionType.ExternalIntrusionTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Panel Internal Intrusion Trouble", OutputFunctionType.InternalIntrusionTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Panel Internal Technical Trouble", OutputFunctionType.InternalTechnicalTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Bypass In Any Area", OutputFunctionType.SummaryBypassFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Block In Any Area", OutputFunctionType.SummaryBlockFunctionType);
            CreateFireOutputFunctionsForSecondLed(secondLed);
            secondLed.OutputFunctions.IncludeBellTest = true;
            foreach (OutputFunction function in secondLed.OutputFunctions.OutputFunctionList)
            {
                function.SilentRule = OutputSilentRuleTypes.Off;
            }
        }

        /// <summary>
        /// Creates the default output functions for the third (red) LED.
        /// </summary>
        /// <param name="thirdLed">The third LED output.</param>
        public void CreateDefaultOutputFunctionsForThirdLed(OutputDevice thirdLed)
        {
            MapSecurityPanelFactory.AddPanelWideOutputFunction(thirdLed, "Panel External Intrusion Alarm", OutputFunctionType.ExternalIntrusionAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(thirdLed, "Panel Internal Intrusion Alarm", OutputFunctionType.InternalIntrusionAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(thirdLed, "Panel Internal Technical Alarm", OutputFunctionType.InternalTechnicalAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(thirdLed, "External System Tamper In Any Area", OutputFunctionType.ExternalSystemTamperFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(thirdLed, "Internal System Tamper In Any Area", OutputFunctionType.InternalSystemTamperFunctionType);
            CreateFireOutputFunctionsForThirdLed(thirdLed);
            thirdLed.OutputFunctions.IncludeBellTest = true;
            foreach (OutputFunction function in thirdLed.OutputFunctions.OutputFunctionList)
            {
                function.SilentRule = OutputSilentRuleTypes.Off;
            }
        }

        /// <summary>
        /// Creates the hold up output function for the speaker.
        /// </summary>
        /// <param name="speaker">The speaker output.</param>
        public void CreateHoldupOutputFunctionForSpeaker(OutputDevice speaker)
        {
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Hold Up Alarm In Any Area", OutputFunctionType.HoldUpAlarmFunctionType);
            // The whole list is scanned, so any earlier hold-up functions are reset as well.
            for (int i = 0; i < speaker.OutputFunctions.OutputFunctionList.Count; i++)
            {
                if (speaker.OutputFunctions.OutputFunctionList[i].FunctionType == OutputFunctionType.HoldUpAlarmFunctionType)
                {
                    speaker.OutputFunctions.OutputFunctionList[i].OutputPattern = OutputPatternTypes.IntrusionAlarm;
                }
            }
        }

        /// <summary>
        /// Creates the amok output function for the speaker.
        /// </summary>
        /// <param name="speaker">The speaker output.</param>
        public void CreateAmokOutputFunctionForSpeaker(OutputDevice speaker)
        {
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Amok Alarm In Any Area", OutputFunctionType.AmokAlarmFunctionType);
            for (int i = 0; i < speaker.OutputFunctions.OutputFunctionList.Count; i++)
            {
                if (speaker.OutputFunctions.OutputFunctionList[i].FunctionType == OutputFunctionType.AmokAlarmFunctionType)
                {
                    speaker.OutputFunctions.OutputFunctionList[i].OutputPattern = OutputPatternTypes.IntrusionAlarm;
                }
            }
        }

        /// <summary>
        /// Creates the fire output functions for the speaker.
        /// </summary>
        /// <param name="speaker">The speaker output.</param>
        public void CreateFireOutputFunctionsForSpeaker(OutputDevice speaker)
        {
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "External Fire Alarm In Any Area", OutputFunctionType.ExternalFireAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Internal Fire Alarm In Any Area", OutputFunctionType.InternalFireAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "External Fire Trouble In Any Area", OutputFunctionType.ExternalFireTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(speaker, "Internal Fire Trouble In Any Area", OutputFunctionType.InternalFireTroubleFunctionType);
            // Every fire function on the speaker is set, including ones added before this call.
            for (int i = 0; i < speaker.OutputFunctions.OutputFunctionList.Count; i++)
            {
                OutputFunction function = speaker.OutputFunctions.OutputFunctionList[i];
                if (function.FunctionType == OutputFunctionType.ExternalFireAlarmFunctionType || function.FunctionType == OutputFunctionType.InternalFireAlarmFunctionType)
                {
                    function.SilentRule = OutputSilentRuleTypes.Off;
                    function.OutputPattern = OutputPatternTypes.IntrusionAlarm;
                }
                if (function.FunctionType == OutputFunctionType.ExternalFireTroubleFunctionType || function.FunctionType == OutputFunctionType.InternalFireTroubleFunctionType)
                {
                    function.SilentRule = OutputSilentRuleTypes.Off;
                    function.OutputPattern = OutputPatternTypes.IntrusionTrouble;
                }
            }
        }

        /// <summary>
        /// Creates the fire output functions for the second LED.
        /// </summary>
        /// <param name="secondLed">The second LED output.</param>
        public void CreateFireOutputFunctionsForSecondLed(OutputDevice secondLed)
        {
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Panel External Fire Trouble", OutputFunctionType.ExternalFireTroubleFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(secondLed, "Panel Internal Fire Trouble", OutputFunctionType.InternalFireTroubleFunctionType);
        }

        /// <summary>
        /// Creates the fire output functions for the third LED.
        /// </summary>
        /// <param name="thirdLed">The third LED output.</param>
        public void CreateFireOutputFunctionsForThirdLed(OutputDevice thirdLed)
        {
            MapSecurityPanelFactory.AddPanelWideOutputFunction(thirdLed, "Panel External Fire Alarm", OutputFunctionType.ExternalFireAlarmFunctionType);
            MapSecurityPanelFactory.AddPanelWideOutputFunction(thirdLed, "Panel Internal Fire Alarm", OutputFunctionType.InternalFireAlarmFunctionType);
        }

        /// <summary>
        /// Determines whether the specified port is locked on this keypad.
        /// </summary>
        /// <param name="port">The port to check.</param>
        /// <returns><c>true</c> if the port is locked; otherwise, <c>false</c>.</returns>
        public override bool PortShouldBeLocked(Port port)
        {
            bool locked = false;
            // The four ports created in the constructor are locked. Note that the second and third
            // LED ports are the ones included here.
            if (port.Equals(TamperPort) || port.Equals(SpeakerPort) || port.Equals(SecondLedPort) || port.Equals(ThirdLedPort))
            {
                locked = true;
            }
            return locked;
        }

        /// <summary>
        /// Destroys this keypad and removes its links.
        /// </summary>
        public override void Destroy()
        {
            // The installer reference is cleared first, so the panel does not keep pointing at a
            // removed keypad.
            if (Panel.InstallerControlCenter == this)
            {
                Panel.InstallerControlCenter = null;
            }
            // The loop runs backwards because RemoveCommandingKeypad(true) is expected to shrink
            // this list.
            for (int i = DirectlyCommandableOutputList.Count - 1; i >= 0; i--)
            {
                DirectlyCommandableOutputList[i].RemoveCommandingKeypad(this, true);
            }
            base.Destroy();
            // The scope is cleared after base.Destroy, with area back-links removed in reverse
            // order.
            for (int i = AreaScope.Count - 1; i >= 0; i--)
            {
                RemoveAreaFromScope(AreaScope[i]);
            }
        }

        /// <summary>
        /// Disconnects this keypad.
        /// </summary>
        public override void Disconnect()
        {
            if (Panel.InstallerControlCenter == this)
            {
                Panel.InstallerControlCenter = null;
            }
            base.Disconnect();
        }
        #endregion

        #region Static Methods
        
        /// <summary>
        /// Determines whether the specified string will fit on the keypad screen based on character length for each configured language.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <returns></returns>
        public static bool WillFitOnKeypadScreen(string value)
        {
            // For example, ten 'W' characters at 11 pixels each come to 110 pixels, which is
            // within the limit of 200.
            return GetPixelWidthOnKeypadScreen(value) <= m_MaxDisplayPixels;
        }

        /// <summary>
        /// Gets how many pixels on the keypad screen width the specified string will take up based on the average character length for each configured language.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>The number of pixels as the passed in String would be displayed on the Keypad screen.</returns>
        public static int GetPixelWidthOnKeypadScreen(string value)
        {
            int charWidthSum = 0;
            // A null string throws here.
            foreach (char c in value)
            {
                charWidthSum += PixelsForChar(c);
            }
            return charWidthSum;
        }

        /// <summary>
        /// Gets the number of pixels that the keypad screen can display.
        /// </summary>
        /// <returns></returns>
        public static int GetMaxStringDisplayPixels()
        {
            return m_MaxDisplayPixels;
        }

        /// <summary>
        /// Gets the actual value the keypad should display based on character length for configured languages.
        /// </summary>
        /// <param name="value">The desired value.</param>
        /// <returns>The actual value the keypad user interface will display.</returns>
        public static string GetStringAsShownOnKeypad(string value)
        {
            int charWidthSum = 0;
            int nextCharPixelWidth;
            string result = string.Empty;
            foreach (char c in value)
            {
                nextCharPixelWidth = PixelsForChar(c);
                // The cut-off drops characters that would pass 200 pixels. For example, twenty 'M'
                // characters at 9 pixels each is 180 pixels, and a twenty-third would make 207, so
                // twenty-two are shown (198 pixels).
                if (charWidthSum + nextCharPixelWidth > m_MaxDisplayPixels)break;
                    charWidthSum += nextCharPixelWidth;
                result += c.ToString();
            }
            return result;
        }

        #endregion

        #region Static Fields
        /// <summary>
        /// This is a translation chart for pixel widths of characters.
        /// </summary>
        /// <remarks>
        /// NOT ALL registered characters are in here yet, we are only 
        /// supporting the default character set. (notice no UTF/unicode.)
        /// </remarks>
        private static int[] m_CharacterPixelWidth = new int[256];
        /// <summary>
        /// This is the usable display width in pixels for one line.
        /// </summary>
        private static int m_MaxDisplayPixels = 200;
        static SystemKeypadDevice()
        {
            // Control characters are given the full default width of 11.
            m_CharacterPixelWidth[0] = 11;//NULL 
            m_CharacterPixelWidth[1] = 11;//not defined
            m_CharacterPixelWidth[2] = 11;//not defined
            m_CharacterPixelWidth[3] = 11;//not defined
            m_CharacterPixelWidth[4] = 11;//not defined
            m_CharacterPixelWidth[5] = 11;//not defined
            m_CharacterPixelWidth[6] = 11;//not defined
            m_CharacterPixelWidth[7] = 11;//not defined
            m_CharacterPixelWidth[8] = 11;//not defined
            m_CharacterPixelWidth[9] = 11;//not defined
            m_CharacterPixelWidth[10] = 11;//not defined
            m_CharacterPixelWidth[11] = 11;//not defined
            m_CharacterPixelWidth[12] = 11;//not defined
            m_CharacterPixelWidth[13] = 11;//not defined
            m_CharacterPixelWidth[14] = 11;//not defined
            m_CharacterPixelWidth[15] = 11;//not defined
            m_CharacterPixelWidth[16] = 11;//not defined
            m_CharacterPixelWidth[17] = 11;//not defined
            m_CharacterPixelWidth[18] = 11;//not defined
            m_CharacterPixelWidth[19] = 11;//not defined
            m_CharacterPixelWidth[20] = 11;//not defined
            m_CharacterPixelWidth[21] = 11;//not defined
            m_CharacterPixelWidth[22] = 11;//not defined
            m_CharacterPixelWidth[23] = 11;//not defined
            m_CharacterPixelWidth[24] = 11;//not defined
            m_CharacterPixelWidth[25] = 11;//not defined
            m_CharacterPixelWidth[26] = 11;//not defined
            m_CharacterPixelWidth[27] = 11;//not defined
            m_CharacterPixelWidth[28] = 11;//not defined
            m_CharacterPixelWidth[29] = 11;//not defined
            m_CharacterPixelWidth[30] = 11;//not defined
            m_CharacterPixelWidth[31] = 11;//not defined

            m_CharacterPixelWidth[32] = 3; //Space
            m_CharacterPixelWidth[33] = 3; //'!'

            m_CharacterPixelWidth[34] = 5; //'"'
            m_CharacterPixelWidth[35] = 7; //'#'
            m_CharacterPixelWidth[36] = 6; //'$'
            m_CharacterPixelWidth[37] = 8; //'%'
            m_CharacterPixelWidth[38] = 6; //'&'
            m_CharacterPixelWidth[39] = 2; //'''

            //Special characters
            m_CharacterPixelWidth[40] = 3; //'('
            m_CharacterPixelWidth[41] = 3; //')'
            m_CharacterPixelWidth[42] = 4; //'*'
            m_CharacterPixelWidth[43] = 6; //'+'
            m_CharacterPixelWidth[44] = 3; //','
            m_CharacterPixelWidth[45] = 3; //'-'
            m_CharacterPixelWidth[46] = 3; //'.'
            m_CharacterPixelWidth[47] = 5; //'/'

            //Numbers
            m_CharacterPixelWidth[48] = 6; //'0'
            m_CharacterPixelWidth[49] = 6; //'1'
            m_CharacterPixelWidth[50] = 6; //'2'
            m_CharacterPixelWidth[51] = 6; //'3'
            m_CharacterPixelWidth[52] = 6; //'4'
            m_CharacterPixelWidth[53] = 6; //'5'
            m_CharacterPixelWidth[54] = 6; //'6'
            m_CharacterPixelWidth[55] = 6; //'7'
            m_CharacterPixelWidth[56] = 6; //'8'
            m_CharacterPixelWidth[57] = 6; //'9'

            //special characters
            m_CharacterPixelWidth[58] = 3; //':'
            m_CharacterPixelWidth[59] = 3; //';'
            m_CharacterPixelWidth[60] = 6; //'<'
            m_CharacterPixelWidth[61] = 6; //'='
            m_CharacterPixelWidth[62] = 6; //'>'
            m_CharacterPixelWidth[63] = 6; //'?'
            m_CharacterPixelWidth[64] = 11; //'@'

            //Uppercase Characters
            m_CharacterPixelWidth[65] = 7; //'A'
            m_CharacterPixelWidth[66] = 7; //'B'
            m_CharacterPixelWidth[67] = 7; //'C'
            m_CharacterPixelWidth[68] = 8; //'D'
            m_CharacterPixelWidth[69] = 7; //'E'
            m_CharacterPixelWidth[70] = 6; //'F'
            m_CharacterPixelWidth[71] = 8; //'G'
            m_CharacterPixelWidth[72] = 8; //'H'
            m_CharacterPixelWidth[73] = 3; //'I'
            m_CharacterPixelWidth[74] = 5; //'J'
            m_CharacterPixelWidth[75] = 7; //'K'
            m_CharacterPixelWidth[76] = 6; //'L'
            m_CharacterPixelWidth[77] = 9; //'M'
            m_CharacterPixelWidth[78] = 8; //'N'
            m_CharacterPixelWidth[79] = 8; //'O'
            m_CharacterPixelWidth[80] = 7; //'P'
            m_CharacterPixelWidth[81] = 8; //'Q'
            m_CharacterPixelWidth[82] = 8; //'R'
            m_CharacterPixelWidth[83] = 7; //'S'
            m_CharacterPixelWidth[84] = 7; //'T'
            m_CharacterPixelWidth[85] = 8; //'U'
            m_CharacterPixelWidth[86] = 7; //'V'
            m_CharacterPixelWidth[87] = 11; //'W'
            m_CharacterPixelWidth[88] = 7; //'X'
            m_CharacterPixelWidth[89] = 7; //'Y'
            m_CharacterPixelWidth[90] = 7; //'Z'

            //special characters
            m_CharacterPixelWidth[91] = 3; //'['
            m_CharacterPixelWidth[92] = 5; //'\'
            m_CharacterPixelWidth[93] = 3; //']'
            m_CharacterPixelWidth[94] = 6; //'^'
            m_CharacterPixelWidth[95] = 6; //'_'
            m_CharacterPixelWidth[96] = 3; //'`'

            //Lowercase Alphabet
            m_CharacterPixelWidth[97] = 6; //'a'
            m_CharacterPixelWidth[98] = 6; //'b'
            m_CharacterPixelWidth[99] = 6; //'c'
            m_CharacterPixelWidth[100] = 6; //'d'
            m_CharacterPixelWidth[101] = 6; //'e'
            m_CharacterPixelWidth[102] = 3; //'f'
            m_CharacterPixelWidth[103] = 6; //'g'
            m_CharacterPixelWidth[104] = 6; //'h'
            m_CharacterPixelWidth[105] = 2; //'i'
            m_CharacterPixelWidth[106] = 2; //'j'
            m_CharacterPixelWidth[107] = 6; //'k'
            m_CharacterPixelWidth[108] = 2; //'l'
            m_CharacterPixelWidth[109] = 8; //'m'
            m_CharacterPixelWidth[110] = 6; //'n'
            m_CharacterPixelWidth[111] = 6; //'o'
            m_CharacterPixelWidth[112] = 6; //'p'
            m_CharacterPixelWidth[113] = 6; //'q'
            m_CharacterPixelWidth[114] = 3; //'r'
            m_CharacterPixelWidth[115] = 5; //'s'
            m_CharacterPixelWidth[116] = 3; //'t'
            m_CharacterPixelWidth[117] = 6; //'u'
            m_CharacterPixelWidth[118] = 6; //'v'
            m_CharacterPixelWidth[119] = 8; //'w'
            m_CharacterPixelWidth[120] = 5; //'x'
            m_CharacterPixelWidth[121] = 5; //'y'
            m_CharacterPixelWidth[122] = 5; //'z'

            //special characters
            m_CharacterPixelWidth[123] = 4; //'{'
            m_CharacterPixelWidth[124] = 2; //'|'
            m_CharacterPixelWidth[125] = 4; //'}'
            m_CharacterPixelWidth[126] = 7; //'~'
            m_CharacterPixelWidth[127] = 3; //'del'

            //Western European referencing
            //special characters registered here. (128 - 149)
            m_CharacterPixelWidth[128] = 6;
            // Codes 129 to 161 are all counted as 3 pixels wide.
            for (int i = 129; i <= 149; i++)
            {
                m_CharacterPixelWidth[i] = 3;
            }

            //Numeric Registrations. (150 - 161)
            for (int i = 150; i <= 161; i++)
            {
                m_CharacterPixelWidth[i] = 3;
            }

            //More Special Characters. (162 - 191)
            m_CharacterPixelWidth[162] = 6;
            m_CharacterPixelWidth[163] = 6;
            m_CharacterPixelWidth[164] = 6;
            m_CharacterPixelWidth[165] = 6;
            m_CharacterPixelWidth[166] = 2;
            m_CharacterPixelWidth[167] = 6;
            m_CharacterPixelWidth[168] = 3;
            m_CharacterPixelWidth[169] = 9;
            m_CharacterPixelWidth[170] = 4;
            m_CharacterPixelWidth[171] = 6;
            m_CharacterPixelWidth[172] = 6;
            m_CharacterPixelWidth[173] = 3;
            m_CharacterPixelWidth[174] = 8;
            m_CharacterPixelWidth[175] = 6;
            m_CharacterPixelWidth[176] = 4;
            m_CharacterPixelWidth[177] = 6;
            m_CharacterPixelWidth[178] = 3;
            m_CharacterPixelWidth[179] = 3;
            m_CharacterPixelWidth[180] = 3;
            m_CharacterPixelWidth[181] = 6;
            m_CharacterPixelWidth[182] = 6;
            m_CharacterPixelWidth[183] = 3;
            m_CharacterPixelWidth[184] = 3;
            m_CharacterPixelWidth[185] = 3;
            m_CharacterPixelWidth[186] = 4;
            m_CharacterPixelWidth[187] = 6;
            m_CharacterPixelWidth[188] = 8;
            m_CharacterPixelWidth[189] = 8;
            m_CharacterPixelWidth[190] = 8;

            m_CharacterPixelWidth[191] = 6;

            //Uppercase characters. (192 - 223).
            for (int i = 192; i <= 197; i++)
            {
                m_CharacterPixelWidth[i] = 7;
            }
            m_CharacterPixelWidth[198] = 10;
            for (int i = 199; i <= 203; i++)
            {
                m_CharacterPixelWidth[i] = 7;
            }
            for (int i = 204; i <= 207; i++)
            {
                m_CharacterPixelWidth[i] = 3;
            }
            m_CharacterPixelWidth[208] = 8;
            for (int i = 209; i <= 213; i++)
            {
                m_CharacterPixelWidth[i] = 8;
            }
            m_CharacterPixelWidth[214] = 8;
            m_CharacterPixelWidth[215] = 6;
            m_CharacterPixelWidth[216] = 8;
            for (int i = 217; i <= 220; i++)
            {
                m_CharacterPixelWidth[i] = 8;
            }
            m_CharacterPixelWidth[221] = 7;
            m_CharacterPixelWidth[222] = 7;
            m_CharacterPixelWidth[223] = 6;

            //Lowercase Characters. (224 - 255).
            for (int i = 224; i <= 229; i++)
            {
                m_CharacterPixelWidth[i] = 6;
            }
            m_CharacterPixelWidth[230] = 10;
            for (int i = 231; i <= 235; i++)
            {
                m_CharacterPixelWidth[i] = 6;
            }
            m_CharacterPixelWidth[236] = 2;
            for (int i = 237; i <= 239; i++)
            {
                m_CharacterPixelWidth[i] = 4;
            }
            m_CharacterPixelWidth[240] = 6;
            for (int i = 241; i <= 246; i++)
            {
                m_CharacterPixelWidth[i] = 6;
            }
            m_CharacterPixelWidth[247] = 6;
            m_CharacterPixelWidth[248] = 6;
            for (int i = 249; i <= 252; i++)
            {
                m_CharacterPixelWidth[i] = 6;
            }
            m_CharacterPixelWidth[253] = 5;
            m_CharacterPixelWidth[254] = 6;
            m_CharacterPixelWidth[255] = 5;
        }
        /// <summary>
        /// The NUL character and any code of 256 or above fall back to 11 pixels, because the
        /// lookup requires a code greater than 0.
        /// </summary>
        private static int PixelsForChar(char c)
        {
            int charNumber = c;
            int resultSize = 11;//the default size for unregistered characters.
            if (charNumber > 0 && charNumber < m_CharacterPixelWidth.Length)
                resultSize = m_CharacterPixelWidth[charNumber];

            return resultSize;
        }
        #endregion
    }
}
