/*
 * Wraps one DisplayIndex value, written as decimal text, in a UserInterfaceNotificationOptions
 * package. The parameterless constructor leaves the package empty for XmlSerializer.
 */
namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{    
    public class UserInterfaceNotificationOptionsPackage : ConfigPackage
    {
        public UserInterfaceNotificationOptionsPackage() 
        {
           
        }

        public UserInterfaceNotificationOptionsPackage(int displayIndex)
            : base("UserInterfaceNotificationOptions", "User Interface Notification Option")
        {
            AddItem(new ConfigItem("DisplayIndex", displayIndex.ToString()));
        }

    }

}
