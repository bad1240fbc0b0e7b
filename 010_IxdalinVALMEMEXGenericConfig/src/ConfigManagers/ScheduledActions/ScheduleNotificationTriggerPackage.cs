/*
 * Builds a ScheduleNotificationTrigger package holding four items, Trigger, TriggerModifier,
 * TriggerResponse and TriggerResponseModifier, in that order. Their values are the caller's
 * strings written unchanged; the separate name argument becomes the package name.
 */
using Ixdalin.VALMEMEX.Domain;
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class ScheduleNotificationTriggerPackage : ConfigPackage
    {
        public static readonly string PackageName = "ScheduleNotificationTrigger";

        public ScheduleNotificationTriggerPackage()
        {
        }

        public ScheduleNotificationTriggerPackage(
            string name,            
            string trigger,             
            string triggerModifier,
            string triggerResponse,            
            string triggerResponseModifier)
            : base(PackageName, name)
        {
            AddItem(new ConfigItem("Trigger", trigger));
            AddItem(new ConfigItem("TriggerModifier", triggerModifier));
            AddItem(new ConfigItem("TriggerResponse", triggerResponse));
            AddItem(new ConfigItem("TriggerResponseModifier", triggerResponseModifier));
        }
    }
}
