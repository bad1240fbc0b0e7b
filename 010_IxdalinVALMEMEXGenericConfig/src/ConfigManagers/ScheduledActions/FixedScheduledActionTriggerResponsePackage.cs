/*
 * Builds a complete TriggerResponse package with almost every option fixed: only the name, the
 * response priority, whether an authorized user may acknowledge, and one print and display index
 * vary. The constructor adds four literal items and then nests seven option packages, passing the
 * same index to both the logging package and the user interface notification package.
 */
using Ixdalin.VALMEMEX.Domain;
using log4net;
using System.Reflection;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class FixedScheduledActionTriggerResponsePackage : ConfigPackage
    {
        public static readonly string PackageName = "TriggerResponse";
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public FixedScheduledActionTriggerResponsePackage()
        {
        }

        public FixedScheduledActionTriggerResponsePackage(
            string name,
            int responsePriority,
            bool acknowledgeByAuthorizedUser,
            int printAndDisplayIndex)
            : base(PackageName, name)
        {
            AddItem(new ConfigItem("ResponsePriority", responsePriority.ToString()));
            AddItem(new ConfigItem("EvenDuringSilentMode", "NO"));
            AddItem(new ConfigItem("OnlyAfterReportFails", "NO"));
            AddItem(new ConfigItem("CanNotAbortReportingResponses", "NO"));

            AddItem(new CancelReportingResponseOptionsPackage("AnyTime"));
            // By position this enables acknowledgement on restoral and on a change to armed, plus
            // acknowledgement by an authorized user when the caller asks for it.
            AddItem(new AcknowledgeTriggerResponseOptionsPackage(false, true, false, true, false, acknowledgeByAuthorizedUser, false));
            AddItem(new LatchedTriggerResponseOptionsPackage(false, true, false, true, false, false, false));
            AddItem(new SilenceTriggerResponseOptionsPackage(false, true, false, true, false, false, false, false, false));
            AddItem(new LoggingPrintingAndReportingNotificationOptionsPackage(printAndDisplayIndex));
            AddItem(new OutputOptionsPackage(true, false, true));
            AddItem(new UserInterfaceNotificationOptionsPackage(printAndDisplayIndex));
        }
    }
}
