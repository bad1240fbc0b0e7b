/*
 * Builds the acknowledgement options block that a trigger response carries: seven named items,
 * each holding one constructor flag converted by ConfigWriterHelper.BoolToYesNo. The package type
 * is always AcknowledgeTriggerResponseOptions and its name always Acknowledgement Option, so
 * instances differ only in their flag values.
 */
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class AcknowledgeTriggerResponseOptionsPackage : ConfigPackage
    {
        public AcknowledgeTriggerResponseOptionsPackage()
        {
        }
        /// <summary>
        /// Items are added in parameter order, so the seven booleans must be passed in exactly this
        /// sequence; swapping two flags compiles, since all are bool, but writes the wrong option.
        /// </summary>
        public AcknowledgeTriggerResponseOptionsPackage(
            bool onlyAckIfCpaIsDisarmed,
            bool ackWhenRestoral,
            bool ackOnBellTimeSilence,
            bool ackArmingChangeToArm,
            bool ackArmingChangeToDisarm,
            bool ackByAuthorizedUser,
            bool ackWhenSilentModeEntered)
            : base("AcknowledgeTriggerResponseOptions", "Acknowledgement Option")
        {
            AddItem(new ConfigItem(
                "OnlyAcknowledgeIfControlPanelAreaIsDisarmed",
                ConfigWriterHelper.BoolToYesNo(onlyAckIfCpaIsDisarmed)));
            AddItem(new ConfigItem(
                "AcknowledgeWhenRestoral",
                ConfigWriterHelper.BoolToYesNo(ackWhenRestoral)));
            AddItem(new ConfigItem(
                "AcknowledgeOnBellTime_Silence",
                ConfigWriterHelper.BoolToYesNo(ackOnBellTimeSilence)));
            AddItem(new ConfigItem(
                "AcknowledgeOnArmingStateChangeToArm",
                ConfigWriterHelper.BoolToYesNo(ackArmingChangeToArm)));
            AddItem(new ConfigItem(
                "AcknowledgeOnArmingStateChangeToDisarm",
                ConfigWriterHelper.BoolToYesNo(ackArmingChangeToDisarm)));
            AddItem(new ConfigItem(
                "AcknowledgeByAuthorizedUser",
                ConfigWriterHelper.BoolToYesNo(ackByAuthorizedUser)));
            AddItem(new ConfigItem(
                "AcknowledgeWhenSilentModeEntered",
                ConfigWriterHelper.BoolToYesNo(ackWhenSilentModeEntered)));
        }
    }
}
