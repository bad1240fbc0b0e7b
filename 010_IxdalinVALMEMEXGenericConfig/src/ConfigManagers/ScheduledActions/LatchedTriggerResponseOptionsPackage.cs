/*
 * Builds the reset options block of a trigger response: seven items under type
 * LatchedTriggerResponseOptions and name Reset Option, one per constructor flag, each converted
 * with ConfigWriterHelper.BoolToYesNo.
 */
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class LatchedTriggerResponseOptionsPackage : ConfigPackage
    {
        public LatchedTriggerResponseOptionsPackage()
        {
        }
        /// <summary>
        /// Flags map to items strictly by position, so callers passing literal booleans must follow
        /// this order; for example the trigger response package passes true second and fourth,
        /// which enables reset on a change to armed and on acknowledge.
        /// </summary>
        public LatchedTriggerResponseOptionsPackage(
            bool resetOnBellTimeSilence,
            bool resetArmingChangeToArm,
            bool resetArmingChangeToDisarm,
            bool resetOnAck,
            bool resetWhenSilentModeEntered,
            bool resetWhenWalkTestExited,
            bool resetByAuthorizedUser)
            : base("LatchedTriggerResponseOptions", "Reset Option")
        {
            AddItem(new ConfigItem(
                "ResetOnBellTime_Silence",
                ConfigWriterHelper.BoolToYesNo(resetOnBellTimeSilence)));
            AddItem(new ConfigItem(
                "ResetOnArmingStateChangeToArm",
                ConfigWriterHelper.BoolToYesNo(resetArmingChangeToArm)));
            AddItem(new ConfigItem(
                "ResetOnArmingStateChangeToDisarm",
                ConfigWriterHelper.BoolToYesNo(resetArmingChangeToDisarm)));
            AddItem(new ConfigItem(
                "ResetOnAcknowledge",
                ConfigWriterHelper.BoolToYesNo(resetOnAck)));
            AddItem(new ConfigItem(
                "ResetWhenSilentModeEntered",
                ConfigWriterHelper.BoolToYesNo(resetWhenSilentModeEntered)));
            AddItem(new ConfigItem(
                "ResetWhenWalkTestExited",
                ConfigWriterHelper.BoolToYesNo(resetWhenWalkTestExited)));
            AddItem(new ConfigItem(
                "ResetByAuthorizedUser",
                ConfigWriterHelper.BoolToYesNo(resetByAuthorizedUser)));
        }
    }
}
