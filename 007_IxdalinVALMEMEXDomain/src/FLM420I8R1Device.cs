/*
 * Models an expander with eight inputs and one relay output as a ported device, whose constructor
 * creates every port in a fixed order. The public constructor adds eight CALDELIOPointPort objects
 * at static positions 1 to 8, then one CALDELIOOutputPort at position 9. The PLxxPort and ST01Port
 * getters find ports by exactly those numbers. Eight input-mode values and an operating indicator
 * are each stored in one field and exposed twice: as an enum hidden from the grid and as a string
 * the grid edits through a converter. Connections to a CALDELIOPort go to ConnectToPort, and all
 * other ports go to the base class.
 */
using System.ComponentModel;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
  public class FLM420I8R1Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
  {
    /// <summary>
    /// Every input mode starts as Short_Open, so a device that is never edited reports that mode
    /// for all eight inputs.
    /// </summary>
    private InputModeLessTypes m_InputMode1 = InputModeLessTypes.Short_Open;
    private InputModeLessTypes m_InputMode2 = InputModeLessTypes.Short_Open;
    private InputModeLessTypes m_InputMode3 = InputModeLessTypes.Short_Open;
    private InputModeLessTypes m_InputMode4 = InputModeLessTypes.Short_Open;
    private InputModeLessTypes m_InputMode5 = InputModeLessTypes.Short_Open;
    private InputModeLessTypes m_InputMode6 = InputModeLessTypes.Short_Open;
    private InputModeLessTypes m_InputMode7 = InputModeLessTypes.Short_Open;
    private InputModeLessTypes m_InputMode8 = InputModeLessTypes.Short_Open;
    private YesNoTypes m_OperatingIndicator;

    #region Constructors

    /// <summary>
    /// Creates no ports and leaves each field at its initializer value.
    /// </summary>
    protected FLM420I8R1Device()
    {
    }

    public FLM420I8R1Device(string name, MapSecurityPanel panel)
      : base(name, DeviceTypes.Coupler, panel)
    {
      Port port = null;
      // pos is shared by both loops and post-incremented, so it never restarts. The points take
      // positions 1 to 8 and the relay output takes 9, which is the position ST01Port looks up.
      int pointsIn = 8;
      int relayOut = 1;
      int pos = 1;

      for (int i = 1; i <= pointsIn; i++)
      {
        // The display name is formatted with the loop index i, not with pos, so numbering restarts
        // in each loop. The output port is therefore named with 1 even though it sits at position
        // 9.
        port =
          new CALDELIOPointPort(string.Format(GlobalizedResourceManager.GetString("IF100PointPortName"), i),
                           "Point", "01", pos++);
        AddPort(port);
      }

      OutputPort newPort = null;
      for (int i = 1; i <= relayOut; i++)
      {
        newPort =
          new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("IF100OutputPortName"), i),
                            "Output", "02", pos++);
        // Only these four output device kinds are allowed on the relay port, which is narrower
        // than the device-level list in SetSupportedDeviceTypes.
        newPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
        newPort.AddAllowedDeviceType(typeof(BellOutputDevice));
        newPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
        newPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
        AddPort(newPort);
      }
    }

    #endregion

    #region ILSNDevice Members

    #region Constants

    /// <summary>
    /// Always reports the constant 5.5. The setter discards any assigned value, so writes through
    /// the grid or through code cannot change it.
    /// </summary>
    [ReadOnly(true)]
    public decimal LoopCurrent
    {
      get { return LoopCurrentConsumption; }
      set { }
    }


    private const decimal LoopCurrentConsumption = 5.5m;

    /// <summary>
    /// Fixed to the Coupler category, matching the DeviceTypes.Coupler passed to the base
    /// constructor.
    /// </summary>
    [ReadOnly(true)]
    public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
    {
      get { return CALDELIODeviceCategoryTypes.Coupler; }
    }

    #endregion

    #endregion

    #region IContainsManagedItems Members

    /// <summary>
    /// Recomputed on every read by handing this instance to ManagedItemHelper; nothing is cached
    /// here.
    /// </summary>
    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual int ManagedItemCount
    {
      get { return ManagedItemHelper.GetManagedItemCount(this); }
    }

    #endregion

    /// <summary>
    /// Registers the device types accepted at device level: tamper, point, the four output kinds
    /// and key switch.
    /// </summary>
    protected override void SetSupportedDeviceTypes()
    {
      SupportedDeviceTypes.Add(typeof(TamperDevice));
      SupportedDeviceTypes.Add(typeof(PointDevice));
      SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
      SupportedDeviceTypes.Add(typeof(BellOutputDevice));
      SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
      SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
      SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
    }

    #region Public properties

    /// <summary>
    /// Each PLxxPort getter searches the port list for one static position and casts with as. It
    /// yields null when the port found is not a CALDELIOPointPort. PL01 to PL08 map to positions 1
    /// to 8.
    /// </summary>
    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL01Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOPointPort; }
    }


    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL02Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOPointPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL03Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 3) as CALDELIOPointPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL04Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 4) as CALDELIOPointPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL05Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 5) as CALDELIOPointPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL06Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 6) as CALDELIOPointPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL07Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 7) as CALDELIOPointPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL08Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 8) as CALDELIOPointPort; }
    }

    /// <summary>
    /// Position 9 is the slot the constructor gives the single relay output, after the eight
    /// points.
    /// </summary>
    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST01Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 9) as CALDELIOOutputPort; }
    }

    /// <summary>
    /// This enum and OperatingIndicatorString read and write the same field, so either stays in
    /// step with the other. Both are hidden from the grid in this class.
    /// </summary>
    [Browsable(false)]
    public virtual YesNoTypes OperatingIndicator
    {
      get { return m_OperatingIndicator; }
      set { m_OperatingIndicator = value; }
    }

    [Browsable(false)]
    [TypeConverter(typeof(YesNoConverter))]
    [PropertyFeel("list")]
    public virtual string OperatingIndicatorString
    {
      get { return YesNoOptions.ConvertToString(m_OperatingIndicator); }
      set { m_OperatingIndicator = YesNoOptions.ConvertFromString(value); }
    }


    /// <summary>
    /// InputMode1 to InputMode8 each hold a raw enum hidden from the grid. The matching ...String
    /// property is the form the grid shows.
    /// </summary>
    [Browsable(false)]
    public virtual InputModeLessTypes InputMode1
    {
      get { return m_InputMode1; }
      set { m_InputMode1 = value; }
    }

    /// <summary>
    /// Converts through InputModeLessOptions in both directions and writes via InputMode1, so the
    /// enum field stays the only store. What happens with an unrecognised string depends on
    /// ConvertFromString.
    /// </summary>
    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode1String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode1); }
      set { InputMode1 = InputModeLessOptions.ConvertFromString(value); }
    }


    [Browsable(false)]
    public virtual InputModeLessTypes InputMode2
    {
      get { return m_InputMode2; }
      set { m_InputMode2 = value; }
    }

    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode2String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode2); }
      set { InputMode2 = InputModeLessOptions.ConvertFromString(value); }
    }


    [Browsable(false)]
    public virtual InputModeLessTypes InputMode3
    {
      get { return m_InputMode3; }
      set { m_InputMode3 = value; }
    }

    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode3String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode3); }
      set { InputMode3 = InputModeLessOptions.ConvertFromString(value); }
    }


    [Browsable(false)]
    public virtual InputModeLessTypes InputMode4
    {
      get { return m_InputMode4; }
      set { m_InputMode4 = value; }
    }

    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode4String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode4); }
      set { InputMode4 = InputModeLessOptions.ConvertFromString(value); }
    }

    [Browsable(false)]
    public virtual InputModeLessTypes InputMode5
    {
      get { return m_InputMode5; }
      set { m_InputMode5 = value; }
    }

    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode5String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode5); }
      set { InputMode5 = InputModeLessOptions.ConvertFromString(value); }
    }


    [Browsable(false)]
    public virtual InputModeLessTypes InputMode6
    {
      get { return m_InputMode6; }
      set { m_InputMode6 = value; }
    }

    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode6String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode6); }
      set { InputMode6 = InputModeLessOptions.ConvertFromString(value); }
    }


    [Browsable(false)]
    public virtual InputModeLessTypes InputMode7
    {
      get { return m_InputMode7; }
      set { m_InputMode7 = value; }
    }

    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode7String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode7); }
      set { InputMode7 = InputModeLessOptions.ConvertFromString(value); }
    }


    /// <summary>
    /// The eighth mode pairs with point number 8. The code itself holds no link between these
    /// fields and the ports.
    /// </summary>
    [Browsable(false)]
    public virtual InputModeLessTypes InputMode8
    {
      get { return m_InputMode8; }
      set { m_InputMode8 = value; }
    }

    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode8String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode8); }
      set { InputMode8 = InputModeLessOptions.ConvertFromString(value); }
    }

    #endregion

    #region Device Members

    /// <summary>
    /// Constant identifier, hidden from the grid.
    /// </summary>
    [Browsable(false)]
    public override byte DeviceTypeIdentifier
    {
      get { return 0x03; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public override string SIType
    {
      get { return "Module"; }
    }

    /// <summary>
    /// Always true for this module, whatever its configuration.
    /// </summary>
    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public override bool NeedsResetCommand
    {
      get { return true; }
    }

    #endregion

    #region Node Members

    /// <summary>
    /// Ports of the CALDELIOPort family are attached through ConnectToPort. Any other port type
    /// falls through to the inherited ConnectTo.
    /// </summary>
    public override void ConnectTo(Port port)
    {
      if (port is CALDELIOPort)
        ConnectToPort(port);
      else
        base.ConnectTo(port);
    }

    #endregion
  }
}
