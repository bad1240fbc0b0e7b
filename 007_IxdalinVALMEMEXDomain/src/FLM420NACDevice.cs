/*
 * Models an expander with one relay output and two power-supply logical ports as a ported device.
 * Its constructor gives each port a hard-coded static position instead of a running counter. The
 * output port is added last yet takes position 1, while the battery and auxiliary power ports take
 * 2 and 3. BatteryPort and ACInputPort find their ports by those positions, but ST01Port picks by
 * list index. The operating indicator is stored once and exposed as both an enum and a
 * grid-editable string, and CALDELIOPort connections go to ConnectToPort.
 */
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
  public class FLM420NACDevice : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
  {
    private YesNoTypes m_OperatingIndicator;

    #region Constructors

    /// <summary>
    /// Creates no ports, so ST01Port cannot find an output on such an instance.
    /// </summary>
    protected FLM420NACDevice()
    {
    }

    public FLM420NACDevice(string name, MapSecurityPanel panel)
      : base(name, DeviceTypes.Coupler, panel)
    {
      Port port = null;

      #region Battery port (2)

      // Both power ports share the type name PowerSupply and the code 01, so they differ only in
      // name and position. EnforceParentAreaAssignment is set in the object initializer, before
      // AddPort receives the port.
      port = new GenericLogicalPort(GlobalizedResourceManager.GetString("NEV300BatteryPortName"),
                                    "PowerSupply",
                                    "01",
                                    2)
               {EnforceParentAreaAssignment = true};
      AddPort(port);

      #endregion

      #region AUX PWR 1 port (3)

      // Built from the auxiliary-power name resource, yet this is the port ACInputPort returns,
      // because it sits at position 3.
      port =
        new GenericLogicalPort(GlobalizedResourceManager.GetString("NEV300AuxPowerPortName"),
                               "PowerSupply", "01", 3)
          {EnforceParentAreaAssignment = true};
      AddPort(port);

      #endregion

      #region Output port (1)

      // Given position 1 explicitly, so it is numbered ahead of the two power ports although it is
      // added after them. Its name index is fixed at 1.
      OutputPort newPort =
        new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("IF100OutputPortName"), 1),
                          "Output", "02", 1);
      newPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
      newPort.AddAllowedDeviceType(typeof(BellOutputDevice));
      newPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
      newPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
      AddPort(newPort);

      #endregion
    }

    #endregion

    #region ILSNDevice Members

    #region Constants

    /// <summary>
    /// Always reports the constant 6.06. The setter discards assigned values.
    /// </summary>
    [ReadOnly(true)]
    public decimal LoopCurrent
    {
      get { return LoopCurrentConsumption; }
      set { }
    }

    private const decimal LoopCurrentConsumption = 6.06m;

    [ReadOnly(true)]
    public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
    {
      get { return CALDELIODeviceCategoryTypes.Coupler; }
    }

    #endregion

    #endregion

    #region IContainsManagedItems Members

    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    public virtual int ManagedItemCount
    {
      get { return ManagedItemHelper.GetManagedItemCount(this); }
    }

    #endregion

    /// <summary>
    /// Accepts the four output kinds plus the power device. No point, tamper or key switch types
    /// are registered here.
    /// </summary>
    protected override void SetSupportedDeviceTypes()
    {
      SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
      SupportedDeviceTypes.Add(typeof(BellOutputDevice));
      SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
      SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
      SupportedDeviceTypes.Add(typeof(CaldelioNev300PowerDevice));
    }

    #region Public properties

    /// <summary>
    /// Hidden from the grid, reflection and XML, so it is never persisted. It is the generic
    /// logical port at position 2.
    /// </summary>
    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual GenericLogicalPort BatteryPort
    {
      get { return PortListPP.Find(p => p.StaticPosition == 2) as GenericLogicalPort; }
    }

    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual GenericLogicalPort ACInputPort
    {
      // Yields null when position 3 holds something other than a GenericLogicalPort. Like
      // BatteryPort, it is kept out of the grid, reflection and XML.
      get { return PortListPP.Find(op => op.StaticPosition == 3) as GenericLogicalPort; }
    }

    /// <summary>
    /// This takes the first CALDELIO output port by list index instead of by static position. It throws
    /// if no output port exists, for example on an instance made with the parameterless
    /// constructor.
    /// </summary>
    [Browsable(false)]
    public virtual CALDELIOOutputPort ST01Port
    {
      get { return (CALDELIOOutputPort)GetCALDELIOOutputPortList()[0]; }
    }

    [Browsable(false)]
    public virtual YesNoTypes OperatingIndicator
    {
      get { return m_OperatingIndicator; }
      set { m_OperatingIndicator = value; }
    }

    /// <summary>
    /// Unlike the enum, this string form carries no Browsable(false), so the grid shows it. It
    /// reads and writes the same field the enum uses.
    /// </summary>
    [TypeConverter(typeof(YesNoConverter))]
    [PropertyFeel("list")]
    public virtual string OperatingIndicatorString
    {
      get { return YesNoOptions.ConvertToString(m_OperatingIndicator); }
      set { m_OperatingIndicator = YesNoOptions.ConvertFromString(value); }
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
      get { return true; }
    }

    #endregion

    #region Node Members

    public override void ConnectTo(Port port)
    {
      // CALDELIOPort instances go to ConnectToPort, and every other port goes to the base
      // implementation.
      if (port is CALDELIOPort)
        ConnectToPort(port);
      else
        base.ConnectTo(port);
    }

    #endregion
  }
}
