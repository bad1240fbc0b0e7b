/*
 * Converts a scheduled action's area arming constraint to and from a CheckArmingState package. The
 * constructor writes the constrained area as its SIID plus three ArmingState items, each pairing a
 * state name with a flag. The static Deserialize reads the same item shapes back, resolves the
 * SIID through the action's panel and returns a new constraint. The AddPackage overloads attach
 * child packages, each kind at most once per instance, tracked by two instance flags.
 */
using Ixdalin.VALMEMEX.Domain;
using log4net;
using System;
using System.Reflection;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class CheckArmingStatePackage : ConfigPackage
    {
        public static readonly string PackageName = "CheckArmingState";
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set after the first SchedulePackage is added, so a second AddPackage(SchedulePackage)
        /// call throws.
        /// </summary>
        private bool m_HasSpecialDaysPackage = false;
        /// <summary>
        /// The same guard for the ActionPackage overload.
        /// </summary>
        private bool m_HasCheckArmingStatePackage = false;

        public CheckArmingStatePackage()
        {
        }

        /// <summary>
        /// The name is derived from the action name, so an action called Lobby yields
        /// Lobby_CheckArmingStatePackage. When the constraint is disabled no items are added, and
        /// that empty package deserializes back with a null area and all three flags false.
        /// </summary>
        public CheckArmingStatePackage(
            string scheduledActionName,
            ScheduledActionAreaArmConstraint armConstraint)
            : base(PackageName, String.Format("{0}_CheckArmingStatePackage", scheduledActionName))
        {
            if (armConstraint.Enabled)
            {
                AddItem(new ConfigItem("CheckArea", armConstraint.ConstrainingArea.SIID));
                // Every state shares the item name ArmingState; the state name goes in the value
                // and the flag in the second value, which is the layout Deserialize expects.
                AddItem(new ConfigItem("ArmingState", "ArmedAllOnDelay", ConfigWriterHelper.BoolToYesNo(armConstraint.ArmedAllOnDelay)));
                AddItem(new ConfigItem("ArmingState", "ArmedAllOnInstant", ConfigWriterHelper.BoolToYesNo(armConstraint.ArmedAllOnInstant)));
                AddItem(new ConfigItem("ArmingState", "Disarmed", ConfigWriterHelper.BoolToYesNo(armConstraint.Disarmed)));
            }
        }

        public void AddPackage(SchedulePackage specialDaysPackage)
        {
            // The flag is checked before adding, so a rejected second package never reaches the
            // item list.
            if (m_HasSpecialDaysPackage)
            {
                throw new ApplicationException("Qualification package may only have one SpecialDaysPackage");
            }
            AddItem(specialDaysPackage);
            m_HasSpecialDaysPackage = true;
        }

        public void AddPackage(ActionPackage checkArmingStatePackage)
        {
            if (m_HasCheckArmingStatePackage)
            {
                throw new ApplicationException("Qualification package may only have one CheckArmingStatePackage");
            }
            AddItem(checkArmingStatePackage);
            m_HasCheckArmingStatePackage = true;
        }

        public static ScheduledActionAreaArmConstraint Deserialize(ConfigPackage configPackage, ScheduledAction scheduledAction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deserializing CheckArmingState: {0}", configPackage.Name);
            }

            Area checkArea = null;
            bool armedAllOnDelay = false;
            bool armedAllOnInstant = false;
            bool disarmed = false;

            // Parsing is strict: any child that is not a ConfigItem, or any unknown item name,
            // aborts with ApplicationException, and a repeated item overwrites the earlier value.
            foreach (Item item in configPackage.Items)
            {
                ConfigItem configItem = item as ConfigItem;
                if (configItem != null)
                {
                    if (configItem.Item == "CheckArea")
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("{0}: {1}", configItem.Item, configItem.Value);
                        }
                        // this is a siid, so translate this into an area object
                        checkArea = scheduledAction.Panel.FindAreaBySiid(configItem.Value);
                        // An unresolved SIID is fatal rather than leaving the constraint without
                        // an area.
                        if (checkArea == null)
                        {
                            throw new ApplicationException(String.Format("Area SIID '{0}' not found in panel", configItem.Value));
                        }
                    }
                    else if (configItem.Item == "ArmingState")
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("{0}: {1} = {2}", configItem.Item, configItem.Value, configItem.SecondValue);
                        }
                        // Only the three state names that the constructor writes are accepted; the
                        // flag text is read with ConfigManager.IsTrue.
                        switch (configItem.Value)
                        {
                            case "ArmedAllOnDelay":
                                armedAllOnDelay = ConfigManager.IsTrue(configItem.SecondValue);
                                break;
                            case "ArmedAllOnInstant":
                                armedAllOnInstant = ConfigManager.IsTrue(configItem.SecondValue);
                                break;
                            case "Disarmed":
                                disarmed = ConfigManager.IsTrue(configItem.SecondValue);
                                break;
                            default:
                                throw new ApplicationException(String.Format("Invalid Arming State Value '{0}'", configItem.Value));
                        }
                    }
                    else
                    {
                        throw new ApplicationException(String.Format("Invalid item '{0}' for CheckArmingState Package", configItem.Item));
                    }
                }
                else
                {
                    throw new ApplicationException("CheckArmingState Package can only contain ConfigItems.");
                }
            }

            // States that never appear stay false, and checkArea stays null when no CheckArea item
            // is present.
            return new ScheduledActionAreaArmConstraint(checkArea, armedAllOnDelay, armedAllOnInstant, disarmed);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
