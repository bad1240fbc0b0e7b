/*
 * Builds the silence options block of a trigger response: nine items under type
 * SilenceTriggerResponseOptions, each named after one constructor flag and holding that flag
 * converted with ConfigWriterHelper.BoolToYesNo.
 */
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class SilenceTriggerResponseOptionsPackage : ConfigPackage
    {
        public SilenceTriggerResponseOptionsPackage()
        {
        }
        /// <summary>
        /// Flags become items in parameter order, and all nine are booleans, so a caller passing
        /// literals must match this sequence exactly; the trigger response package passes true
        /// second and fourth, which enables silencing on restoral and on a change to armed.
        /// </summary>
        public SilenceTriggerResponseOptionsPackage(
            bool onlySilenceAfterBellTime,
            bool silenceWhenRestoral,
            bool silenceAtBellTime,
            bool silenceArmingChangeToArm,
            bool silenceArmingChangeToDisarm,
            bool silenceWhenAcknowledge,
            bool silenceByLevel_1_User,
            bool silenceByLevel_2_3_4_User,
            bool silenceWhenSilentModeEntered)
            : base("SilenceTriggerResponseOptions", "Acknowledgement Option")
        {
            AddItem(new ConfigItem(
                "OnlySilenceAfterBellTime",
                ConfigWriterHelper.BoolToYesNo(onlySilenceAfterBellTime)));
            AddItem(new ConfigItem(
                "SilenceWhenRestoral",
                ConfigWriterHelper.BoolToYesNo(silenceWhenRestoral)));
            AddItem(new ConfigItem(
                "SilenceAtBellTime",
                ConfigWriterHelper.BoolToYesNo(silenceAtBellTime)));
            AddItem(new ConfigItem(
                "SilenceOnArmingStateChangeToArm",
                ConfigWriterHelper.BoolToYesNo(silenceArmingChangeToArm)));
            AddItem(new ConfigItem(
                "SilenceOnArmingStateChangeToDisarm",
                ConfigWriterHelper.BoolToYesNo(silenceArmingChangeToDisarm)));
            AddItem(new ConfigItem(
                "SilenceWhenAcknowledge",
                ConfigWriterHelper.BoolToYesNo(silenceWhenAcknowledge)));
            // User-level silencing is split into two items, level 1 and levels 2 to 4, and each is
            // set independently.
            AddItem(new ConfigItem(
                "SilenceByLevel_1_User",
                ConfigWriterHelper.BoolToYesNo(silenceByLevel_1_User)));
            AddItem(new ConfigItem(
                "SilenceByLevel_2_3_4_User",
                ConfigWriterHelper.BoolToYesNo(silenceByLevel_2_3_4_User)));
            AddItem(new ConfigItem(
                "SilenceWhenSilentModeEntered",
                ConfigWriterHelper.BoolToYesNo(silenceWhenSilentModeEntered)));
        }
    }
}
