/*
 * Builds an OutputOptions package holding three YES/NO flags, converted by
 * ConfigWriterHelper.BoolToYesNo and added in a fixed order.
 */
using Ixdalin.Utilities;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class OutputOptionsPackage : ConfigPackage
    {
        /// <summary>
        /// Public parameterless constructor for XmlSerializer, which creates this type through
        /// XmlInclude on ConfigPackage.
        /// </summary>
        public OutputOptionsPackage() 
        {
           
        }

        public OutputOptionsPackage(bool singleRingEnabled, bool outputOnTime, bool evenForAllOutputsOff)
            : base("OutputOptions", "Output Option") 
        {
            AddItem(new ConfigItem("SingleRingEnabled", ConfigWriterHelper.BoolToYesNo(singleRingEnabled)));
            AddItem(new ConfigItem("OutputOnTime",      ConfigWriterHelper.BoolToYesNo(outputOnTime)));
            AddItem(new ConfigItem("EvenForAllOutputsOff", ConfigWriterHelper.BoolToYesNo(evenForAllOutputsOff)));
        }

    }

}
