/*
 * Builds a MapSecurityPanel, gives it creation info and the default licensed feature set, then
 * fills it according to a PanelType. Depending on the type, it sets up only the onboard and CAN
 * interfaces, adds a mainboard with one area plus default users and defaults, or runs mainboard
 * setup followed by a type-specific loader. The shorter MakePanel overloads forward to the full
 * one with zero version info and the default settings set. Instance lazily creates one shared
 * factory under a lock. CreateSampleScheduledAction adds a daily output-on action when the panel
 * has a connected output.
 */
using System;
using System.Data;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Creates a specific type of panel.
    /// </summary>
    public sealed partial class MapSecurityPanelFactory
    {
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the factory exists, and
        /// the inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        public static MapSecurityPanelFactory Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncObject)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new MapSecurityPanelFactory();
                        }
                    }
                }

                return m_Instance;
            }
        }

        public static MapSecurityPanel MakePanel(PanelType panelType, string panelName)
        {
            return MakePanel(panelType, panelName, 
            new PanelCreationInfo(new Version(0, 0, 0, 0), "0"),
            DefaultSettingsSetTypes.Default);
        }

        public static MapSecurityPanel MakePanel(PanelType panelType, string panelName, PanelCreationInfo creationInfo)
        {
            return MakePanel(panelType, panelName, creationInfo, DefaultSettingsSetTypes.Default);
        }

        public static MapSecurityPanel MakePanel(PanelType panelType, string panelName, 
                                                 PanelCreationInfo creationInfo, 
                                                 DefaultSettingsSetTypes defaultSettingsSet)
        {
            // The settings set is passed to the constructor, while creation info and licensed
            // features are assigned before any setup below. This holds for every type, including
            // Empty.
            MapSecurityPanel result = new MapSecurityPanel(panelName, defaultSettingsSet);

            result.CreationInfo = creationInfo;
            result.LicensedFeatures = FeatureSetCollection.DefaultFeatureSet;
            
            // Initialize the panel
            switch (panelType)
            {
                // Sets up only the onboard, internal CAN and external CAN interfaces, with no
                // area, users or defaults.
                case PanelType.PanelOnly:
                    result.PanelRootDevice.InitializeOnboardDDIF(result, true);
                    result.PanelRootDevice.InitializeInternalCanDDIF(result);
                    result.PanelRootDevice.InitializeExternalCanDDIF(result);
                    break;

                case PanelType.WithEmptyLeafPorts:
                    // initialize panel Mainboard components
                    result.PanelRootDevice.InitializeDevice(result);                    

                    // The area name is the localized "Area NUMBER" format filled with 1 and
                    // wrapped in brackets. For example, a resource of "Area {0}" gives "[Area 1]".
                    Level2Area area = new Level2Area(String.Format("[{0}]", String.Format(GlobalizedResourceManager.GetString("Area NUMBER"), 
                                                                                          1)), 
                                                                                          result);
                    result.AddArea(area);
                    // Only this case also creates default point types, event groups, reporting
                    // outputs and reporting events.
                    CreateDefaultUsers(result);
                    CreateSampleUsers(result);
                    CreateDefaultPointTypes(result);
                    CreateDefaultEventGroups(result);
                    CreateDefaultReportingOutputs(result);
                    CreateDefaultReportingEvents(result);
                    break;

                case PanelType.SSI:
                    // initialize panel mainboard components
                    result.PanelRootDevice.InitializeDevice(result);

                    result.AddArea(new Level2Area(String.Format("[{0}]", String.Format(GlobalizedResourceManager.GetString("Area NUMBER"), 
                                                                                          1)), 
                                                                                          result));
                    CreateDefaultUsers(result);
                    CreateSampleUsers(result);
                    // SSI gets the same area and users as WithEmptyLeafPorts, but then runs
                    // LoadSSIPanel instead of the default point, event and reporting setup.
                    LoadSSIPanel(result);
                    break;

                // Igor, Simon and OtGermany add no area and only default users before their
                // loader.
                case PanelType.Igor:
                    result.PanelRootDevice.InitializeDevice(result);
                    CreateDefaultUsers(result);
                    LoadIgor(result);
                    break;

                case PanelType.Simon:
                    // initialize panel mainboard components
                    result.PanelRootDevice.InitializeDevice(result);
                    
                    CreateDefaultUsers(result);
                    LoadSimon(result);
                    break;

                case PanelType.Bertha:
                    result.PanelRootDevice.InitializeDevice(result);
                    CreateDefaultUsers(result);
                    LoadBertha(result);
                    // Bertha adds sample users after its loader has run, not before it as the
                    // other cases do.
                    CreateSampleUsers(result);
                    break;

				case PanelType.OtGermany:
                    // initialize panel mainboard components
                    result.PanelRootDevice.InitializeDevice(result);
                    
                    CreateDefaultUsers(result);
                    LoadOtGermany(result);
                    break;

                case PanelType.LoadTestDefault:
                    // initialize panel mainboard components
                    result.PanelRootDevice.InitializeDevice(result);

                    //
                    // initializing first level 2 area needed for input device creation
                    //
                    result.AddArea(new Level2Area("[Area 1]",result));

                    // Here the area name is the literal "[Area 1]", not the localized format.
                    CreateDefaultUsers(result);
                    CreateSampleUsers(result);
                    // Runs before LoadTestDefaultPanel, so it sees only outputs already connected
                    // at this point. If there are none, nothing is added.
                    CreateSampleScheduledAction(result);
                    LoadTestDefaultPanel(result);
                    break;

                // Returns the panel holding only its constructor state, creation info and
                // features.
                case PanelType.Empty:
                    break;

                // Any other PanelType throws, and no panel is returned.
                default: throw new InvalidOperationException("No panel of this type defined");
            }

            return result;
        }
        
        public static void CreateSampleScheduledAction(MapSecurityPanel panel)
        {
            // Does nothing when the panel has no connected outputs.
            if (panel.GetConnectedOutputList().Count>0)
            {
                ScheduledActionTimeConstraint tc = new ScheduledActionTimeConstraint(ScheduleFrequencyTypes.Daily);
                // Sets 13:14:15 as the time of day for the daily constraint.
                tc.TimeOfDay = new System.DateTime(2008,12,25,13,14,15);
                // The action gets the panel through its constructor, and the output action is
                // linked through its ScheduledAction property; no separate add call is made here.
                ScheduledAction action = new ScheduledAction( "Sample", panel);
                action.TimeConstraint = tc;
                OutputAction op = new OutputAction("Sample Output Action");
                op.Command = ActionCommandTypes.OutputOn;                
                op.ScheduledAction = action;
                // Uses the first connected output; the as cast yields null if that entry is not an
                // OutputDevice.
                op.AddOutput(panel.GetConnectedOutputList()[0] as OutputDevice);
            }
        }
    }
}
