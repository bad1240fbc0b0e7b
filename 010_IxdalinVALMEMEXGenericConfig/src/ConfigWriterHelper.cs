/*
 * Builds configuration packages and expands output functions into separate entries, one for each
 * area, keypad or internal program, before they are written out. DetectableTriggerPackage and
 * HeaderPackage fill a ConfigPackage with named items in a fixed order, and HeaderPackage uses
 * BoolToYesNo for its flags. ExplodeOutputFunctions splits each function by its runtime class.
 * ExplodeOutputFunctionsKeypad splits by FunctionType for one keypad, either across that keypad's
 * areas or panel wide. Each copy is made through OutputFunctionFactory.Make and gets the source's
 * name, timing, pattern, rules, logic level, volume and Guid, plus the single area, keypad or
 * program flag it stands for.
 */
using log4net;
using System;
using Ixdalin.VALMEMEX.Domain;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.GenericConfig
{
  /// <summary>
  /// All members are static, and the only shared state is the logger and the one formatter instance
  /// below.
  /// </summary>
  public static class ConfigWriterHelper
  {
    /// <summary>
    /// Every message in this class is guarded by IsInfoEnabled or IsDebugEnabled, so the format
    /// arguments are only built when that level is on.
    /// </summary>
    private static readonly ILog m_Logger = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

    /// <summary>
    /// Items are added in the order Trigger Modifier, Trigger Response, Trigger Response Modifier,
    /// Display Index, Print Index. Every value goes to ConfigItem exactly as the caller passed it,
    /// with no checks here, so null or empty strings reach the items unchanged.
    /// </summary>
    public static ConfigPackage DetectableTriggerPackage( string name, string triggerModifier, string triggerResponse, string triggerResponseModifier, string displayIndex, string printIndex )
    {
      ConfigPackage package = new ConfigPackage( "Detectable Trigger", name );
      package.AddItem( new ConfigItem( "Trigger Modifier", triggerModifier ) );
      package.AddItem( new ConfigItem( "Trigger Response", triggerResponse ) );
      package.AddItem( new ConfigItem( "Trigger Response Modifier", triggerResponseModifier ) );
      package.AddItem( new ConfigItem( "Display Index", displayIndex ) );
      package.AddItem( new ConfigItem( "Print Index", printIndex ) );
      return package;
    }

    /// <summary>
    /// The type, name and version go into the package itself, and five settings follow as items in
    /// a fixed order. The flags become text through BoolToYesNo and the two ints through ToString,
    /// so a containerMaxSize of 64 becomes the item value "64".
    /// </summary>
    public static ConfigPackage HeaderPackage( string type, string name, string version, bool suspendable, int containerMaxSize, int containerDepth, bool rebootRequired, bool homogenousContainers, string valmemexVersionString )
    {
      ConfigPackage header = new ConfigPackage( type, name, version );
      // Suspendable, Reboot_Required and Homogenous_Containers all go through the same shared
      // formatter.
      header.AddItem( new ConfigItem( "Suspendable", BoolToYesNo( suspendable ) ) );
      header.AddItem( new ConfigItem( "Container_Max_Size", containerMaxSize.ToString() ) );
      header.AddItem( new ConfigItem( "Container_Depth", containerDepth.ToString() ) );
      header.AddItem( new ConfigItem( "Reboot_Required", BoolToYesNo( rebootRequired ) ) );
      header.AddItem( new ConfigItem( "Homogenous_Containers", BoolToYesNo( homogenousContainers ) ) );
      // This entry is an VALMEMEXItem rather than a ConfigItem, so it records which VALMEMEX version made
      // the package apart from the panel settings.
      header.AddItem( new VALMEMEXItem( "VALMEMEXCreatedByVersion", valmemexVersionString ) );
      return header;
    }

    /// <summary>
    /// One formatter instance serves every call, and it is created during type initialization after
    /// m_Logger because static field initializers run in textual order.
    /// </summary>
    private static BooleanFormatter m_YesNoFormatter = new BooleanFormatter();
    /// <summary>
    /// The format text YES/NO and the BooleanFormatter go to string.Format as format and provider,
    /// so the text written for true and false comes from how that formatter handles the YES/NO
    /// format.
    /// </summary>
    public static string BoolToYesNo( bool value )
    {
      return string.Format( m_YesNoFormatter, "{0:YES/NO}", value );
    }

    /// <summary>
    /// Expands output functions for one keypad, and the result holds only objects newly made by the
    /// factory, never the input instances. With bKeypadScope true the keypad's areas drive the
    /// split. With it false, the function type alone picks per-keypad, per-program,
    /// per-visible-area or single panel-wide copies. An empty input list gives an empty result, and
    /// a null list throws.
    /// </summary>
    public static IList<OutputFunction> ExplodeOutputFunctionsKeypad( IList<OutputFunction> outputFunctionList, SystemKeypadDevice keyPad, bool bKeypadScope )
    {
      if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "Exploding List of {0} Output Functions for Keypad", outputFunctionList.Count );

      IList<OutputFunction> explodedOutputFunctions = new List<OutputFunction>();

      // Keypad scope: every function is copied across the keypad's areas unless it is user-active
      // or internal-program typed.
      if ( bKeypadScope )
      {
        foreach ( OutputFunction outputFunction in outputFunctionList )
        {
          if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "Exploding output function {0} for Keypad", outputFunction );

          // Get the all areas that the keypad is assigned to
          List<Area> areaList = keyPad.AreaScopePP;
          // LocalArea is appended to the list AreaScopePP returns, so the area loop always runs at
          // least once. The user-active and internal-program branches rely on that to do their
          // work in a single pass.
          areaList.Add( keyPad.LocalArea );
         
          // For each area
          foreach ( Area area in areaList )
          {
            // sourceArea is the area tied to each keypad-specific copy. For example, AreaScopePP
            // [A1, A2] with LocalArea L gives three copies of a plain function, with source areas
            // A1, A2 and L.
            Area sourceArea = area;
            
            // Active User functions are split per keypad in the function's own list, not per area,
            // so this branch ends the area loop after its first pass.
            if ( outputFunction.FunctionType == OutputFunctionType.UserActiveFunctionType )
            {
              // A function typed UserActiveFunctionType must be a UserSpecificOutputFunction.
              // Otherwise the as gives null and reading SystemKeypadDeviceList throws
              // NullReferenceException.
              UserSpecificOutputFunction curOutputFunction = outputFunction as UserSpecificOutputFunction;
              // For each system Keypad
              foreach ( SystemKeypadDevice keypadDevice in curOutputFunction.SystemKeypadDeviceList )
              {
                SystemKeypadDevice sourceKeypad = keypadDevice;        

                if ( m_Logger.IsDebugEnabled ) m_Logger.DebugFormat( "Creating Output Function for Active User {0}", curOutputFunction.Name );

                // Make gets the source's own scope here, while the area branches below force
                // KeypadSpecific. Each copy holds only the keypad from this loop, so a function
                // listing keypads K1 and K2 yields two copies.
                UserSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( curOutputFunction.FunctionType, curOutputFunction.Scope ) as UserSpecificOutputFunction;
                explodedOutputFunction.Name = curOutputFunction.Name;
                explodedOutputFunction.MaximumTimeBeforeDeactivation = curOutputFunction.MaximumTimeBeforeDeactivation;
                explodedOutputFunction.OutputPattern = curOutputFunction.OutputPattern;
                explodedOutputFunction.SilentRule = curOutputFunction.SilentRule;
                explodedOutputFunction.SingleRingEnabled = curOutputFunction.SingleRingEnabled;
                explodedOutputFunction.LogicLevelDefinition = curOutputFunction.LogicLevelDefinition;
                explodedOutputFunction.SounderVolume = curOutputFunction.SounderVolume;
                explodedOutputFunction.SystemKeypadDeviceList.Add(sourceKeypad);
                explodedOutputFunction.UserActiveOutputFunctionUser = curOutputFunction.UserActiveOutputFunctionUser;
                // Each copy keeps the source Guid, so several entries in the result can share one
                // Guid.
                explodedOutputFunction.Guid = curOutputFunction.Guid;
                explodedOutputFunctions.Add(explodedOutputFunction);
              }
              break;
            }
            else if ( outputFunction.FunctionType == OutputFunctionType.InternalProgramArmedFunctionType )
            {
              if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "IP-SPECIFIC OUTPUT FUNCTION. Add an output function for each Internal Program" );

              // A function typed InternalProgramArmedFunctionType must be an
              // IPSpecificOutputFunction, or reading InternalPrograms below throws
              // NullReferenceException.
              IPSpecificOutputFunction ipsof = outputFunction as IPSpecificOutputFunction;

              // One copy is made for each internal program whose flag is set, and only that index
              // is set on the copy. For example, flags true,false,true give two copies, with index
              // 0 set on one and index 2 set on the other. The copies are not per area, so this
              // branch too ends the area loop after its first pass.
              for (int i = 0; i < ipsof.InternalPrograms.InternalProgram.Length; i++)
              {
                if (ipsof.InternalPrograms.InternalProgram[i] == true)
                {
                  if (m_Logger.IsDebugEnabled) m_Logger.DebugFormat("Creating Output Function for IP {0}", i);

                  IPSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make(ipsof.FunctionType, ipsof.Scope) as IPSpecificOutputFunction;
                  explodedOutputFunction.Name = ipsof.Name;
                  explodedOutputFunction.MaximumTimeBeforeDeactivation = ipsof.MaximumTimeBeforeDeactivation;
                  explodedOutputFunction.OutputPattern = ipsof.OutputPattern;
                  explodedOutputFunction.SilentRule = ipsof.SilentRule;
                  explodedOutputFunction.SingleRingEnabled = ipsof.SingleRingEnabled;
                  // Only index i is set on the copy. Any other flags it holds are whatever Make
                  // gave it.
                  explodedOutputFunction.InternalPrograms.InternalProgram[i] = true;
                  explodedOutputFunction.LogicLevelDefinition = ipsof.LogicLevelDefinition;
                  explodedOutputFunction.SounderVolume = ipsof.SounderVolume;
                  explodedOutputFunction.Guid = ipsof.Guid;

                  explodedOutputFunctions.Add(explodedOutputFunction);
                }
              }
              break;
            }
                else if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.v3_01 || ValmemexSession.Connected == false) &&
                ((outputFunction.FunctionType == OutputFunctionType.HoldUpAlarmFunctionType) ||
                  (outputFunction.FunctionType == OutputFunctionType.DuressAlarmFunctionType) ||
                  (outputFunction.FunctionType == OutputFunctionType.SummaryAreaArmedFunctionType) ||
                  (outputFunction.FunctionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType) ||
                  (outputFunction.FunctionType == OutputFunctionType.HoldUpAlarmFunctionType)))
            {
              // Reached when the panel firmware is v3_01 or later, or when the session is not
              // connected, and the type is hold-up, duress, summary-area-armed or
              // reportable-external-tamper. CurrentPanel is read before Connected is tested, so a
              // current panel must be set even when offline. The copy is forced to KeypadSpecific
              // scope and tied to this one area.
              KeypadSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( outputFunction.FunctionType, OutputFunctionScopeTypes.KeypadSpecific ) as KeypadSpecificOutputFunction;
              explodedOutputFunction.Name = outputFunction.Name;
              explodedOutputFunction.MaximumTimeBeforeDeactivation = outputFunction.MaximumTimeBeforeDeactivation;
              explodedOutputFunction.OutputPattern = outputFunction.OutputPattern;
              explodedOutputFunction.SilentRule = outputFunction.SilentRule;
              explodedOutputFunction.SingleRingEnabled = outputFunction.SingleRingEnabled;
              explodedOutputFunction.LogicLevelDefinition = outputFunction.LogicLevelDefinition;
              explodedOutputFunction.SounderVolume = outputFunction.SounderVolume;
              explodedOutputFunction.SourceAreaList.Add( sourceArea );
              explodedOutputFunction.Guid = outputFunction.Guid;

              explodedOutputFunctions.Add( explodedOutputFunction );
            }
            else
            {
              // Every other function type ends up here and gets the same keypad-specific copy for
              // this area. That includes the listed types on a connected panel below v3_01.
              KeypadSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( outputFunction.FunctionType, OutputFunctionScopeTypes.KeypadSpecific ) as KeypadSpecificOutputFunction;
              explodedOutputFunction.Name = outputFunction.Name;
              explodedOutputFunction.MaximumTimeBeforeDeactivation = outputFunction.MaximumTimeBeforeDeactivation;
              explodedOutputFunction.OutputPattern = outputFunction.OutputPattern;
              explodedOutputFunction.SilentRule = outputFunction.SilentRule;
              explodedOutputFunction.SingleRingEnabled = outputFunction.SingleRingEnabled;
              explodedOutputFunction.LogicLevelDefinition = outputFunction.LogicLevelDefinition;
              explodedOutputFunction.SounderVolume = outputFunction.SounderVolume;
              explodedOutputFunction.SourceAreaList.Add( sourceArea );
              explodedOutputFunction.Guid = outputFunction.Guid;

              explodedOutputFunctions.Add( explodedOutputFunction );
            }
          }
          if ( m_Logger.IsDebugEnabled ) m_Logger.DebugFormat( "Keypad : Exploded output function count so far: {0}", explodedOutputFunctions.Count );
        }
      }
      else if ( bKeypadScope == false )
      {
        // Panel-wide scope: the keypad's own areas play no part here. Only the function type,
        // firmware check and the panel's visible areas decide the copies.
        foreach ( OutputFunction outputFunction in outputFunctionList )
        {
          if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "Exploding output function {0} for Keypad Panel Wide", outputFunction );
          if ( outputFunction.FunctionType == OutputFunctionType.UserActiveFunctionType )
          {
            UserSpecificOutputFunction curOutputFunction = outputFunction as UserSpecificOutputFunction;
            // No area loop surrounds this, so no break is needed, and each keypad in the
            // function's list gets one copy. An empty keypad list leaves the function out of the
            // result.
            foreach ( SystemKeypadDevice keypadDevice in curOutputFunction.SystemKeypadDeviceList )
            {
              SystemKeypadDevice sourceKeypad = keypadDevice;

              if ( m_Logger.IsDebugEnabled ) m_Logger.DebugFormat( "Creating Output Function for Active User {0}", curOutputFunction.Name );

              UserSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( curOutputFunction.FunctionType, curOutputFunction.Scope ) as UserSpecificOutputFunction;
              explodedOutputFunction.Name = curOutputFunction.Name;
              explodedOutputFunction.MaximumTimeBeforeDeactivation = curOutputFunction.MaximumTimeBeforeDeactivation;
              explodedOutputFunction.OutputPattern = curOutputFunction.OutputPattern;
              explodedOutputFunction.SilentRule = curOutputFunction.SilentRule;
              explodedOutputFunction.SingleRingEnabled = curOutputFunction.SingleRingEnabled;
              explodedOutputFunction.LogicLevelDefinition = curOutputFunction.LogicLevelDefinition;
              explodedOutputFunction.SounderVolume = curOutputFunction.SounderVolume;
              explodedOutputFunction.SystemKeypadDeviceList.Add(sourceKeypad);
              explodedOutputFunction.UserActiveOutputFunctionUser = curOutputFunction.UserActiveOutputFunctionUser;
              explodedOutputFunction.Guid = curOutputFunction.Guid;
              explodedOutputFunctions.Add(explodedOutputFunction);
            }
          
          }
          else if (outputFunction.FunctionType == OutputFunctionType.InternalProgramArmedFunctionType)
          {
              if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("IP-SPECIFIC OUTPUT FUNCTION. Add an output function for each Internal Program");

              IPSpecificOutputFunction ipsof = outputFunction as IPSpecificOutputFunction;

              // One copy is made per true flag, as in the keypad branch. If every flag is false,
              // no copy is made and the function drops out of the result.
              for (int i = 0; i < ipsof.InternalPrograms.InternalProgram.Length; i++)
              {
                  if (ipsof.InternalPrograms.InternalProgram[i] == true)
                  {
                      if (m_Logger.IsDebugEnabled) m_Logger.DebugFormat("Creating Output Function for IP {0}", i);

                      IPSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make(ipsof.FunctionType, ipsof.Scope) as IPSpecificOutputFunction;
                      explodedOutputFunction.Name = ipsof.Name;
                      explodedOutputFunction.MaximumTimeBeforeDeactivation = ipsof.MaximumTimeBeforeDeactivation;
                      explodedOutputFunction.OutputPattern = ipsof.OutputPattern;
                      explodedOutputFunction.SilentRule = ipsof.SilentRule;
                      explodedOutputFunction.SingleRingEnabled = ipsof.SingleRingEnabled;
                      explodedOutputFunction.InternalPrograms.InternalProgram[i] = true;
                      explodedOutputFunction.LogicLevelDefinition = ipsof.LogicLevelDefinition;
                      explodedOutputFunction.SounderVolume = ipsof.SounderVolume;
                      explodedOutputFunction.Guid = ipsof.Guid;

                      explodedOutputFunctions.Add(explodedOutputFunction);
                  }
              }
          }
                  else if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.v3_01 || ValmemexSession.Connected == false) &&
                    ((outputFunction.FunctionType == OutputFunctionType.AreaArmedFunctionType) ||
                    (outputFunction.FunctionType == OutputFunctionType.AreaDisarmFunctionType) ||
                    (outputFunction.FunctionType == OutputFunctionType.AreaReadyToArmFunctionType) ||
                    (outputFunction.FunctionType == OutputFunctionType.WatchChimeFunctionType) ||
                    (outputFunction.FunctionType == OutputFunctionType.BlockingTimeActiveFunctionType) ||
                    (outputFunction.FunctionType == OutputFunctionType.WalkTestFunctionType) ||
                    (outputFunction.FunctionType == OutputFunctionType.MotionDetectorTestFunctionType) ||
                    (outputFunction.FunctionType == OutputFunctionType.ExitDelayActiveFunctionType) ||
                    (outputFunction.FunctionType == OutputFunctionType.EntryDelayActiveFunctionType)))
          {
              // Only the area-related types reach here, and only with firmware v3_01 or later or
              // while offline. One keypad-specific copy is made per visible area of the current
              // panel, so three visible areas give three copies.
              List<Area> areaList = ValmemexSession.CurrentPanel.GetAllVisibleAreaList();
              foreach(Area area in areaList)
              {
                  Area sourceArea = area;
                  // Exit-delay and entry-delay functions skip ControlPanelArea entries. With
                  // visible areas [P, A1, A2], where P is a ControlPanelArea, they give two
                  // copies, while the other listed types give three. The single & evaluates both
                  // operands, which here costs only a type test.
                  if( ((outputFunction.FunctionType == OutputFunctionType.ExitDelayActiveFunctionType) & (sourceArea is ControlPanelArea))
                      ||  (outputFunction.FunctionType == OutputFunctionType.EntryDelayActiveFunctionType & (sourceArea is ControlPanelArea)))
                  {
                     //Do not create duplicate output per area
                  }
                  else
                  {
                      KeypadSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( outputFunction.FunctionType, OutputFunctionScopeTypes.KeypadSpecific ) as KeypadSpecificOutputFunction;
                      explodedOutputFunction.Name = outputFunction.Name;
                      explodedOutputFunction.MaximumTimeBeforeDeactivation = outputFunction.MaximumTimeBeforeDeactivation;
                      explodedOutputFunction.OutputPattern = outputFunction.OutputPattern;
                      explodedOutputFunction.SilentRule = outputFunction.SilentRule;
                      explodedOutputFunction.SingleRingEnabled = outputFunction.SingleRingEnabled;
                      explodedOutputFunction.LogicLevelDefinition = outputFunction.LogicLevelDefinition;
                      explodedOutputFunction.SounderVolume = outputFunction.SounderVolume;
                      // Each copy carries just this one area in SourceAreaList.
                      explodedOutputFunction.SourceAreaList.Add( sourceArea );
                      explodedOutputFunction.Guid = outputFunction.Guid;

                      explodedOutputFunctions.Add( explodedOutputFunction );
                  }
              }
          }
          else
          {
            // Any other type, and the area types on a connected panel below v3_01, becomes a
            // single PanelWide copy with no source area.
            PanelWideOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( outputFunction.FunctionType, OutputFunctionScopeTypes.PanelWide ) as PanelWideOutputFunction;
            explodedOutputFunction.Name = outputFunction.Name;
            explodedOutputFunction.MaximumTimeBeforeDeactivation = outputFunction.MaximumTimeBeforeDeactivation;
            explodedOutputFunction.OutputPattern = outputFunction.OutputPattern;
            explodedOutputFunction.SilentRule = outputFunction.SilentRule;
            explodedOutputFunction.SingleRingEnabled = outputFunction.SingleRingEnabled;
            explodedOutputFunction.LogicLevelDefinition = outputFunction.LogicLevelDefinition;
            explodedOutputFunction.SounderVolume = outputFunction.SounderVolume;
            explodedOutputFunction.Guid = outputFunction.Guid;

            explodedOutputFunctions.Add( explodedOutputFunction );
          }
          if ( m_Logger.IsDebugEnabled ) m_Logger.DebugFormat( "Keypad Panel wide : Exploded output function count so far: {0}", explodedOutputFunctions.Count );
        }
      }
      return explodedOutputFunctions;
    }

    /// <summary>
    /// Splits by the runtime class of each function, not by FunctionType. The checks run in the
    /// order AreaWide, KeypadSpecific, IPSpecific, UserSpecific, so the first matching class wins.
    /// Copies keep the source scope. A function of any other class is added as the same object, so
    /// the result can mix new copies with the caller's own instances.
    /// </summary>
    public static IList<OutputFunction> ExplodeOutputFunctions( IList<OutputFunction> outputFunctionList )
    {
      if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "Exploding List of {0} Output Functions", outputFunctionList.Count );

      IList<OutputFunction> explodedOutputFunctions = new List<OutputFunction>();

      foreach ( OutputFunction outputFunction in outputFunctionList )
      {
        if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "Exploding output function {0}", outputFunction );

        if ( outputFunction is AreaWideOutputFunction )
        {
          if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "AREA-WIDE OUTPUT FUNCTION. Add an output function for each area" );

          AreaWideOutputFunction awof = outputFunction as AreaWideOutputFunction;

          // One copy per source area, each holding only that area, so areas A and B give two
          // copies. An empty SourceAreaList makes no copies and drops the function.
          foreach ( Area sourceArea in awof.SourceAreaList )
          {
            AreaWideOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( awof.FunctionType, awof.Scope ) as AreaWideOutputFunction;
            explodedOutputFunction.Name = awof.Name;
            explodedOutputFunction.MaximumTimeBeforeDeactivation = awof.MaximumTimeBeforeDeactivation;
            explodedOutputFunction.OutputPattern = awof.OutputPattern;
            explodedOutputFunction.SilentRule = awof.SilentRule;
            explodedOutputFunction.SingleRingEnabled = awof.SingleRingEnabled;
            explodedOutputFunction.LogicLevelDefinition = awof.LogicLevelDefinition;
            explodedOutputFunction.SounderVolume = awof.SounderVolume;
            explodedOutputFunction.SourceAreaList.Add( sourceArea );
            explodedOutputFunction.Guid = awof.Guid;

            explodedOutputFunctions.Add( explodedOutputFunction );
          }   
        }
        else if ( outputFunction is KeypadSpecificOutputFunction )
        {
          if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "KEYPAD SPECIFIC OUTPUT FUNCTION. Add an output function for each area" );

          KeypadSpecificOutputFunction kpof = outputFunction as KeypadSpecificOutputFunction;
          // The keypad is found through the output this function belongs to. If that output's
          // parent device is not a SystemKeypadDevice, keyPad is null and the next line throws
          // NullReferenceException.
          SystemKeypadDevice keyPad = kpof.OutputFunctionCollection.Output.ConnectedTo.ParentDevice as SystemKeypadDevice;
          List<Area> areaList = keyPad.AreaScopePP;
          // As in the keypad variant, LocalArea is appended to the AreaScopePP list, so at least
          // one copy is made. With AreaScopePP [A1] and LocalArea L, the function yields two
          // copies.
          areaList.Add( keyPad.LocalArea );

          foreach ( Area sourceArea in areaList )
          {
            KeypadSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( kpof.FunctionType, kpof.Scope ) as KeypadSpecificOutputFunction;
            explodedOutputFunction.Name = kpof.Name;
            explodedOutputFunction.MaximumTimeBeforeDeactivation = kpof.MaximumTimeBeforeDeactivation;
            explodedOutputFunction.OutputPattern = kpof.OutputPattern;
            explodedOutputFunction.SilentRule = kpof.SilentRule;
            explodedOutputFunction.SingleRingEnabled = kpof.SingleRingEnabled;
            explodedOutputFunction.LogicLevelDefinition = kpof.LogicLevelDefinition;
            explodedOutputFunction.SounderVolume = kpof.SounderVolume;
            explodedOutputFunction.SourceAreaList.Add( sourceArea );
            explodedOutputFunction.Guid = kpof.Guid;

            explodedOutputFunctions.Add( explodedOutputFunction );
          }
        }
        else if ( outputFunction is IPSpecificOutputFunction )
        {
          if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "IP-SPECIFIC OUTPUT FUNCTION. Add an output function for each Internal Program" );

          IPSpecificOutputFunction ipsof = outputFunction as IPSpecificOutputFunction;

          // Each true flag gives one copy with only that index set. Flags true,true give two
          // copies, and all-false flags give none.
          for(int i = 0; i < ipsof.InternalPrograms.InternalProgram.Length; i++ )
          {
            if ( ipsof.InternalPrograms.InternalProgram[i] == true )
            {
              if ( m_Logger.IsDebugEnabled ) m_Logger.DebugFormat( "Creating Output Function for IP {0}", i );

              IPSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( ipsof.FunctionType, ipsof.Scope ) as IPSpecificOutputFunction;
              explodedOutputFunction.Name = ipsof.Name;
              explodedOutputFunction.MaximumTimeBeforeDeactivation = ipsof.MaximumTimeBeforeDeactivation;
              explodedOutputFunction.OutputPattern = ipsof.OutputPattern;
              explodedOutputFunction.SilentRule = ipsof.SilentRule;
              explodedOutputFunction.SingleRingEnabled = ipsof.SingleRingEnabled;
              explodedOutputFunction.InternalPrograms.InternalProgram[i] = true;
              explodedOutputFunction.LogicLevelDefinition = ipsof.LogicLevelDefinition;
              explodedOutputFunction.SounderVolume = ipsof.SounderVolume;
              explodedOutputFunction.Guid = ipsof.Guid;

              explodedOutputFunctions.Add( explodedOutputFunction );
            }
          }
        }
        else if ( outputFunction is UserSpecificOutputFunction )
        {
          if ( m_Logger.IsInfoEnabled ) m_Logger.InfoFormat( "IP-SPECIFIC OUTPUT FUNCTION. Add an output function for each Internal Program" );

          UserSpecificOutputFunction uof = outputFunction as UserSpecificOutputFunction;

          // One copy per keypad in the list, each holding just that keypad and the same active
          // user as the source.
          foreach ( SystemKeypadDevice skd in uof.SystemKeypadDeviceList )
          {
            if ( m_Logger.IsDebugEnabled ) m_Logger.DebugFormat( "Creating Output Function for Active User {0}", uof.Name );

            UserSpecificOutputFunction explodedOutputFunction = OutputFunctionFactory.Make( uof.FunctionType, uof.Scope ) as UserSpecificOutputFunction;
            explodedOutputFunction.Name = uof.Name;
            explodedOutputFunction.MaximumTimeBeforeDeactivation = uof.MaximumTimeBeforeDeactivation;
            explodedOutputFunction.OutputPattern = uof.OutputPattern;
            explodedOutputFunction.SilentRule = uof.SilentRule;
            explodedOutputFunction.SingleRingEnabled = uof.SingleRingEnabled;
            explodedOutputFunction.LogicLevelDefinition = uof.LogicLevelDefinition;
            explodedOutputFunction.SounderVolume = uof.SounderVolume;
            explodedOutputFunction.SystemKeypadDeviceList.Add( skd );
            explodedOutputFunction.UserActiveOutputFunctionUser = uof.UserActiveOutputFunctionUser;
            explodedOutputFunction.Guid = uof.Guid;
            explodedOutputFunctions.Add( explodedOutputFunction );
          }
        }
        else
        {
          if ( m_Logger.IsDebugEnabled ) m_Logger.DebugFormat( "Not an exploding output function. Adding to list as is" );

          // The original object is added, not a copy. Later changes to this entry therefore also
          // change the caller's object, and the same instance can appear in both lists.
          explodedOutputFunctions.Add( outputFunction );
        }

        if ( m_Logger.IsDebugEnabled ) m_Logger.DebugFormat( "Exploded output function count so far: {0}", explodedOutputFunctions.Count );
      }

      return explodedOutputFunctions;
    }
  }
}
