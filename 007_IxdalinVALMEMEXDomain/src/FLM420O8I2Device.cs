/*
 * Models an expander with eight relay outputs and two inputs as a ported device. Its constructor
 * shares one position counter across two loops. The eight outputs are added first at positions 1
 * to 8, then the two point inputs at 9 and 10. The STxxPort and PLxxPort getters look ports up by
 * exactly those numbers. Two input-mode values and an operating indicator are each stored once and
 * exposed as an enum hidden from the grid plus a string form the grid edits. CALDELIOPort
 * connections go to ConnectToPort, and other ports go to the base class.
 */
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
  public class FLM420O8I2Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
  {
    /// <summary>
    /// Both input modes start as Short_Open.
    /// </summary>
    private InputModeLessTypes m_InputMode1 = InputModeLessTypes.Short_Open;
    private InputModeLessTypes m_InputMode2 = InputModeLessTypes.Short_Open;
    private YesNoTypes m_OperatingIndicator;

    #region Constructors

    /// <summary>
    /// Creates no ports and leaves each field at its initializer value.
    /// </summary>
    protected FLM420O8I2Device()
    {
    }

    public FLM420O8I2Device(string name, MapSecurityPanel panel)
      : base(name, DeviceTypes.Coupler, panel)
    {
      Port port = null;
      int numberOfRelayOutput = 8;
      int numberOfInput = 2;
      // pos runs on across both loops without resetting: outputs take 1 to 8, and the two inputs
      // take 9 and 10.
      int pos = 1;

      OutputPort opport = null;
      for (int i = 1; i <= numberOfRelayOutput; i++)
      {
        // The name uses the loop index i, so names restart in each loop. The first input is named
        // with 1 while it sits at position 9.
        opport =
          new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("IF100OutputPortName"), i),
                            "Output", "02", pos++);
        // Each relay output allows only these four output device kinds, a narrower set than the
        // device-level list.
        opport.AddAllowedDeviceType(typeof(LEDOutputDevice));
        opport.AddAllowedDeviceType(typeof(BellOutputDevice));
        opport.AddAllowedDeviceType(typeof(ControlOutputDevice));
        opport.AddAllowedDeviceType(typeof(StrobeOutputDevice));
        AddPort(opport);
      }
      for (int i = 1; i <= numberOfInput; i++)
      {
        // Point ports are added without any allowed-type list, unlike the outputs above.
        port =
          new CALDELIOPointPort(string.Format(GlobalizedResourceManager.GetString("IF100PointPortName"), i),
                           "Point", "01", pos++);
        AddPort(port);
      }
    }

    #endregion

    #region ILSNDevice Members

    #region Constants

    /// <summary>
    /// Always reports the constant 5.5. The setter discards assigned values.
    /// </summary>
    [ReadOnly(true)]
    public decimal LoopCurrent
    {
      get { return LoopCurrentConsumption; }
      set { }
    }


    private const decimal LoopCurrentConsumption = 5.5m;

    [ReadOnly(true)]
    public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
    {
      // Fixed to Coupler, matching the DeviceTypes.Coupler given to the base constructor.
      get { return CALDELIODeviceCategoryTypes.Coupler; }
    }

    #endregion

    #endregion

    #region IContainsManagedItems Members

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual int ManagedItemCount
    {
      // Counted on every read by ManagedItemHelper; nothing is cached here.
      get { return ManagedItemHelper.GetManagedItemCount(this); }
    }

    #endregion

    /// <summary>
    /// Device-level accepted types: tamper, the four output kinds, point and key switch.
    /// </summary>
    protected override void SetSupportedDeviceTypes()
    {
      SupportedDeviceTypes.Add(typeof(TamperDevice));
      SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
      SupportedDeviceTypes.Add(typeof(BellOutputDevice));
      SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
      SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
      SupportedDeviceTypes.Add(typeof(PointDevice));
      SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
    }

    #region Public properties

    /// <summary>
    /// ST01 to ST08 map to positions 1 to 8. The as cast yields null when the port found there is
    /// not a CALDELIOOutputPort.
    /// </summary>
    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST01Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOOutputPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST02Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOOutputPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST03Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 3) as CALDELIOOutputPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST04Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 4) as CALDELIOOutputPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST05Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 5) as CALDELIOOutputPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST06Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 6) as CALDELIOOutputPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST07Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 7) as CALDELIOOutputPort; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOOutputPort ST08Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 8) as CALDELIOOutputPort; }
    }

    /// <summary>
    /// The inputs follow the outputs, so PL01 is position 9 and PL02 is position 10. Reordering the
    /// constructor loops would break these lookups.
    /// </summary>
    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL01Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 9) as CALDELIOPointPort; }
    }


    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual CALDELIOPointPort PL02Port
    {
      get { return PortListPP.Find(op => op.StaticPosition == 10) as CALDELIOPointPort; }
    }

    /// <summary>
    /// Shares one field with OperatingIndicatorString, and both are hidden from the grid.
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
    /// Holds the raw mode for the first input, with Short_Open as its default.
    /// </summary>
    [Browsable(false)]
    public virtual InputModeLessTypes InputMode1
    {
      get { return m_InputMode1; }
      set { m_InputMode1 = value; }
    }

    /// <summary>
    /// Converts through InputModeLessOptions and writes via InputMode1, so the enum field stays the
    /// only store.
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

    /// <summary>
    /// Same pattern for the second input. Handling of an unrecognised string is left to
    /// ConvertFromString.
    /// </summary>
    [TypeConverter(typeof(InputModeLessConverter))]
    [PropertyFeel("list")]
    public virtual string InputMode2String
    {
      get { return InputModeLessOptions.ConvertToString(InputMode2); }
      set { InputMode2 = InputModeLessOptions.ConvertFromString(value); }
    }

    #endregion

    #region Device Members

    [Browsable(false)]
    public override byte DeviceTypeIdentifier
    {
      // Constant identifier, hidden from the grid.
      get { return 0x03; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public override string SIType
    {
      get { return "Module"; }
    }

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public override bool NeedsResetCommand
    {
      // Always true, independent of any setting on the device.
      get { return true; }
    }

    #endregion

    #region Node Members

    /// <summary>
    /// CALDELIOPort instances go to ConnectToPort, and anything else goes to the inherited
    /// ConnectTo.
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
