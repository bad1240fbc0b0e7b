/*
 * Converts scheduled-action domain objects to and from generic config packages. The constructor
 * that takes an Action picks one of three writers by runtime type: arm/disarm areas, switch
 * outputs, or switch internal programs. Each writer sets Type and Name, maps the command enum to a
 * fixed keyword and appends one ConfigItem per setting or affected object. The static Deserialize
 * goes the other way: it dispatches on the Type string to a reader that walks the items, resolves
 * SIIDs against the scheduled action's panel and builds a new action bound to that scheduled
 * action. Keywords written and accepted by each writer/reader pair must stay identical for a round
 * trip to work.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using log4net;

using Ixdalin.Utilities;
using Ixdalin.VALMEMEX.Domain;

using Action = Ixdalin.VALMEMEX.Domain.Action;


namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class ActionPackage : ConfigPackage
    {
        /// <summary>
        /// Public parameterless constructor for XmlSerializer, which creates this type through the
        /// XmlInclude list on ConfigPackage.
        /// </summary>
        public ActionPackage()
            : base()
        {
        }

        /// <summary>
        /// Type tests run in order, and each writer fills the package. An Action of any other type,
        /// or null, matches none of them and leaves the package without Type, Name or items.
        /// </summary>
        public ActionPackage(Action action)
        { 
            if (action is ArmAreaAction)
            {
                GenerateActionPackage(action as ArmAreaAction);
            }
            else if (action is OutputAction)
            {
                GenerateActionPackage(action as OutputAction);
            }
            else if (action is OnIPAction)
            {
                GenerateActionPackage(action as OnIPAction);
            }
        }
        
        /// <summary>
        /// Item order is Command, then one AffectedArea per area SIID in list order, then
        /// ArmOnlyIfReady where it applies. An empty AreaList writes no AffectedArea items, and the
        /// reader turns that back into an empty list.
        /// </summary>
        private void GenerateActionPackage(ArmAreaAction armAreaAction)
        {
            // Action.EnableAreaSelection must accept the command before any property of the
            // package is set.
            if (!Action.EnableAreaSelection(armAreaAction.Command))
                throw new ApplicationException(String.Format("Invalid command for ArmAreaAction: {0}", armAreaAction.Command));

            Type = "Area_Action";
            Name = armAreaAction.Name;

            string command = string.Empty;
            // Maps the enum to the exact keyword MakeArmAreaAction accepts. A command that passes
            // EnableAreaSelection but has no case here still throws.
            switch (armAreaAction.Command)
            {
                case ActionCommandTypes.AllArmDelay:
                    command = "AllArmDelayed"; break;
                case ActionCommandTypes.AllArmInstant:
                    command = "AllArmInstant"; break;
                case ActionCommandTypes.DisarmAll:
                    command = "DisarmAll"; break;
                default:
                    throw new ApplicationException(String.Format("Invalid command for ArmAreaAction: {0}", armAreaAction.Command));
            }
            
            this.AddItem(new ConfigItem("Command", command));

            foreach (Area area in armAreaAction.AreaList)
            {
                this.AddItem(new ConfigItem("AffectedArea", area.SIID));
            }
            // ArmOnlyIfReady is written when the current panel reports Version_4_10_3 or later, or
            // when the session is not connected. The output therefore depends on static
            // ValmemexSession state at construction time.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version_4_10_3 || !ValmemexSession.Connected)
            {
                // DisarmAll never carries the flag; only the two arm commands do. For example, a
                // DisarmAll action for a connected Version_4_10_3 panel gets only Command and
                // AffectedArea items.
                if (armAreaAction.Command == ActionCommandTypes.AllArmDelay || armAreaAction.Command == ActionCommandTypes.AllArmInstant)
                {
                    // Formatted with the shared BooleanFormatter and the YES/NO format string;
                    // MakeArmAreaAction reads it back with ConfigManager.IsTrue.
                    this.AddItem(new ConfigItem("ArmOnlyIfReady", String.Format(m_YesNoFormatter, "{0:YES/NO}", armAreaAction.ArmOnlyIfAreaIsArm)));
                }
            }
        }

        private void GenerateActionPackage(OnIPAction IPAction)
        {
            if (!Action.EnableIPSelection(IPAction.Command))
                throw new ApplicationException(String.Format("Invalid command for IP Selection: {0}", IPAction.Command));

            Type = "IP_Action";
            Name = IPAction.Name;

            string command = string.Empty;
            switch (IPAction.Command)
            {
                case ActionCommandTypes.InternalProgramOn:
                    command = "IPOn"; break;
                case ActionCommandTypes.InternalProgramOff:
                    command = "IPOff"; break;
                default:
                    throw new ApplicationException(String.Format("Invalid command for IPAction: {0}", IPAction.Command));
            }

            this.AddItem(new ConfigItem("Command", command));

            // Builds a 15-entry flag list in which index n is true when InternalProgram n is
            // selected; index 0 has no program and is always false. The length matches the width
            // 15 that MakeIPAction passes to DecimalToBitSet. For example, selecting
            // InternalProgram3 and InternalProgram7 sets only entries 3 and 7.
            List<bool> IPSelection = new List<bool>();
            IPSelection.Add(false);
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram1));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram2));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram3));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram4));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram5));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram6));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram7));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram8));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram9));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram10));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram11));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram12));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram13));
            IPSelection.Add(IPAction.IPList.Contains(InternalProgramTypes.InternalProgram14));
            // All selected programs travel as one decimal string produced by
            // BitSet.BitSetToDecimal, so a package holds at most one AffectedIP item.
            this.AddItem(new ConfigItem("AffectedIP", BitSet.BitSetToDecimal(IPSelection).ToString()));
        }

        private void GenerateActionPackage(OutputAction outputAction)
        {
            if (!Action.EnableOutputSelection(outputAction.Command))
                throw new ApplicationException(String.Format("Invalid command for OutputAction: {0}", outputAction.Command));

            Type = "Output_Action";
            Name = outputAction.Name;

            string command = string.Empty;
            switch (outputAction.Command)
            {               
                case ActionCommandTypes.OutputOff:
                    command = "OutputOFF"; break;
                case ActionCommandTypes.OutputOn:
                    command = "OutputON"; break;                
                default:
                    throw new ApplicationException(String.Format("Invalid command for OutputAction: {0}", outputAction.Command));
            }

            this.AddItem(new ConfigItem("Command", command));
            // Written as plain text; MakeOutputAction reads it back with Int32.Parse.
            this.AddItem(new ConfigItem("OnPeriod", outputAction.OnPeriod.ToString()));
            this.AddItem(new ConfigItem("OutputPattern", OutputPatternOptions.ConvertToConfigString(outputAction.OutputPattern)));

            foreach (OutputDevice output in outputAction.OutputList)
            {
                this.AddItem(new ConfigItem("AffectedOutput", output.SIID));
            }
        }

        /// <summary>
        /// Dispatches on the Type string that the matching writer sets. A Type matching none of the
        /// three is ignored without error. Each reader links its new action to scheduledAction
        /// through the ScheduledAction property.
        /// </summary>
        public static void Deserialize(ConfigPackage configPackage, ScheduledAction scheduledAction)
        {
                        
            if (configPackage.Type == "Output_Action")
            {
                MakeOutputAction(configPackage, scheduledAction);
            }
            else if (configPackage.Type == "Area_Action")
            {
                MakeArmAreaAction(configPackage, scheduledAction);
            }
            else if (configPackage.Type == "IP_Action")
            {
                MakeIPAction(configPackage, scheduledAction);
            }
        }

        /// <summary>
        /// Items may come in any order. If an item is absent, its default applies: DisarmAll, no
        /// areas, and armOnlyIfReady false. A repeated Command overwrites the earlier one, while
        /// each AffectedArea adds an entry, duplicates included. Every area SIID must resolve on
        /// scheduledAction.Panel, or the read fails.
        /// </summary>
        private static Action MakeArmAreaAction(ConfigPackage configPackage, ScheduledAction scheduledAction)
        {
            ActionCommandTypes command = ActionCommandTypes.DisarmAll;
            List<Area> affectedAreas = new List<Area>();

            // Stays false when the item is absent, as in packages the writer produced for a
            // connected panel below Version_4_10_3.
            bool armOnlyIfReady = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deserializing ArmActionPackage: {0}", configPackage.Name);
            }

            
            foreach(Item item in configPackage.Items)
            {
                
                // Any nested package or VALMEMEXItem aborts the whole read.
                if(item is ConfigItem)
                {
                    switch((item as ConfigItem).Item)
                    {
                        case "Command":
                            switch((item as ConfigItem).Value)
                            {
                                case "AllArmDelayed":
                                    command = ActionCommandTypes.AllArmDelay; break;
                                case "AllArmInstant":
                                    command = ActionCommandTypes.AllArmInstant; break;
                                case "DisarmAll":
                                    command = ActionCommandTypes.DisarmAll; break;
                                default:
                                    throw new ApplicationException(string.Format("Undefined command '{0}' for ArmAreaAction", (item as ConfigItem).Value));
                            }
                                                     
                            break;
                        case "AffectedArea":
                            Area area = scheduledAction.Panel.FindAreaBySiid((item as ConfigItem).Value);
                            if(area == null)
                                throw new ApplicationException(string.Format("Could not find Area with SIID '{0}'", (item as ConfigItem).Value));

                            if (m_Logger.IsDebugEnabled)
                            {
                                m_Logger.DebugFormat("Add area '{0}' to the action", area.SIID);
                            }

                            affectedAreas.Add(area);
                            break;
                        case "ArmOnlyIfReady":
                            armOnlyIfReady = ConfigManager.IsTrue((item as ConfigItem).Value);
                            break;
                        default:
                            // Unknown tags are rejected rather than skipped, so a new item added
                            // in GenerateActionPackage needs a matching case here.
                            throw new ApplicationException(string.Format("Undefined ConfigItem: {0}",(item as ConfigItem).Item));
                    }
                }
                else
                {
                    throw new ApplicationException("Action Packages can only contain ConfigItems.");
                }
            }

            // The action is built only after every item has been read, so a throw partway through
            // leaves no half-filled action.
            ArmAreaAction newAction = new ArmAreaAction(configPackage.Name);
            newAction.ScheduledAction = scheduledAction;
            newAction.Command = command;
            newAction.AreaList = affectedAreas;
            newAction.ArmOnlyIfAreaIsArm = armOnlyIfReady;

            return newAction;
        }

        /// <summary>
        /// If an item is absent, its default applies: OutputOn, OnPeriod 0, the Steady pattern, and
        /// no outputs.
        /// </summary>
        private static Action MakeOutputAction(ConfigPackage configPackage, ScheduledAction scheduledAction)
        {
            ActionCommandTypes command = ActionCommandTypes.OutputOn;
            int onPeriod = 0;
            OutputPatternTypes outputPattern = OutputPatternTypes.Steady;
            List<OutputDevice> affectedOutputs = new List<OutputDevice>();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deserializing OutputActionPackage: {0}", configPackage.Name);
            }

            foreach (Item item in configPackage.Items)
            {

                if (item is ConfigItem)
                {
                    switch ((item as ConfigItem).Item)
                    {
                        case "Command":
                            switch ((item as ConfigItem).Value)
                            {
                                case "OutputON":
                                    command = ActionCommandTypes.OutputOn; break;
                                case "OutputOFF":
                                    command = ActionCommandTypes.OutputOff; break;
                                default:
                                    throw new ApplicationException(string.Format("Undefined command '{0}' for OutputAction", (item as ConfigItem).Value));
                            }
                            break;
                        case "AffectedOutput":
                            // The lookup result is cast with as. A SIID belonging to a device that
                            // is not an OutputDevice therefore yields null and fails with the same
                            // not-found message.
                            OutputDevice output = scheduledAction.Panel.FindDeviceBySiid((item as ConfigItem).Value) as OutputDevice;
                            if (output == null)
                                throw new ApplicationException(string.Format("Could not find OutputDevice with SIID '{0}'", (item as ConfigItem).Value));

                            if (m_Logger.IsDebugEnabled)
                            {
                                m_Logger.DebugFormat("Add output '{0}' to the action", output.SIID);
                            }

                            affectedOutputs.Add(output);
                            break;
                        case "OnPeriod":
                            // Any Int32.Parse failure (empty, non-numeric or out of Int32 range)
                            // is rethrown as an ApplicationException naming the bad text; the
                            // original exception is not kept.
                            try
                            {
                                onPeriod = Int32.Parse((item as ConfigItem).Value);
                            }
                            catch (Exception)
                            {
                                throw new ApplicationException(string.Format("Unable to convert string '{0}' to a valid OnPeriod", (item as ConfigItem).Value));
                            }
                            break;
                        case "OutputPattern":
                            // Upper-cased first, so "steady" and "STEADY" reach the converter as
                            // the same string.
                            outputPattern = OutputPatternOptions.ConvertFromConfigString((item as ConfigItem).Value.ToUpper());
                            break;
                        default:
                            throw new ApplicationException(string.Format("Undefined ConfigItem: {0}", (item as ConfigItem).Item));
                    }
                }
                else
                {
                    throw new ApplicationException("Action Packages can only contain ConfigItems.");
                }
            }

            OutputAction newAction = new OutputAction(configPackage.Name);
            newAction.ScheduledAction = scheduledAction;
            newAction.Command = command;
            newAction.OutputList = affectedOutputs;
            newAction.OnPeriod = onPeriod;
            newAction.OutputPattern = outputPattern;
            return newAction;
        }

        private static Action MakeIPAction(ConfigPackage configPackage, ScheduledAction scheduledAction)
        {
            ActionCommandTypes command = ActionCommandTypes.InternalProgramOn;
            List<InternalProgramTypes> affectedIP = new List<InternalProgramTypes>();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deserializing OutputActionPackage: {0}", configPackage.Name);
            }

            foreach (Item item in configPackage.Items)
            {

                if (item is ConfigItem)
                {
                    switch ((item as ConfigItem).Item)
                    {
                        case "Command":
                            switch ((item as ConfigItem).Value)
                            {
                                case "IPOn":
                                    command = ActionCommandTypes.InternalProgramOn; break;
                                case "IPOff":
                                    command = ActionCommandTypes.InternalProgramOff; break;
                                default:
                                    throw new ApplicationException(string.Format("Undefined command '{0}' for IPAction", (item as ConfigItem).Value));
                            }
                            break;
                        case "AffectedIP":
                            int ipValue = 0;
                            // The TryParse result is ignored: unparsable text leaves ipValue at 0
                            // instead of raising, unlike OnPeriod in MakeOutputAction.
                            Int32.TryParse((item as ConfigItem).Value, out ipValue);
                            // Expands the number into 15 flags, the same width the writer builds.
                            // Index 0 is skipped because the writer always leaves it false.
                            List<bool> IPSelection = BitSet.DecimalToBitSet(ipValue, 15);
                            for (int index = 1; index < IPSelection.Count; index++)
                            {
                                if (IPSelection[index])
                                {
                                    // The index text, for example "3" for entry 3, goes through
                                    // InternalProgramOptions.ConvertFromConfigString. Several
                                    // AffectedIP items accumulate, so the same program can be
                                    // added twice.
                                    InternalProgramTypes ipType = InternalProgramOptions.ConvertFromConfigString(index.ToString());
                                    affectedIP.Add(ipType);
                                }
                            }
                            break;
                        default:
                            throw new ApplicationException(string.Format("Undefined ConfigItem: {0}", (item as ConfigItem).Item));
                    }
                }
                else
                {
                    throw new ApplicationException("Action Packages can only contain ConfigItems.");
                }
            }
            OnIPAction newAction = new OnIPAction(configPackage.Name);
            newAction.ScheduledAction = scheduledAction;
            newAction.Command = command;
            newAction.IPList = affectedIP;
            return newAction;
        }

        /// <summary>
        /// One static logger per class, named after the declaring type found by reflection. Info
        /// and Debug calls are guarded by IsInfoEnabled and IsDebugEnabled, so formatting is
        /// skipped when logging is off.
        /// </summary>
        static private readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);  
        static private BooleanFormatter m_YesNoFormatter = new BooleanFormatter();
    }
}
