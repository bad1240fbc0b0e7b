/*
 * Wraps one CancelOption value in a CancelReportingResponseOptions package named Cancel Option,
 * storing the text exactly as given.
 */
namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{    
    public class CancelReportingResponseOptionsPackage : ConfigPackage
    {
        public CancelReportingResponseOptionsPackage() 
        {
           
        }

        public CancelReportingResponseOptionsPackage(string cancelAllowed)
            : base("CancelReportingResponseOptions", "Cancel Option")
        {
            AddItem(new ConfigItem("CancelOption", cancelAllowed));
        }

    }

}
