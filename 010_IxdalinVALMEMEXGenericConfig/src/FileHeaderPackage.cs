/*
 * Configuration package for a file header: the base type, name and version plus four settings
 * stored as string ConfigItems.
 */
namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class FileHeaderPackage : ConfigPackage
    {
        /// <summary>
        /// Leaves the package without any items.
        /// </summary>
        public FileHeaderPackage()
        {
        }

        public FileHeaderPackage(string type, 
                                 string name, 
                                 string version, 
                                 bool suspendable, 
                                 bool rebootRequired, 
                                 int containerMaxSize, 
                                 bool homogenousContainers)
            : base(type, name, version) 
        {
            // The booleans are stored through ToString as "True" or "False" and the size as
            // decimal text, so 50 becomes "50"; the items go in this fixed order.
            this.AddItem(new ConfigItem("Suspendable", suspendable.ToString()));
            this.AddItem(new ConfigItem("RebootRequired", rebootRequired.ToString()));
            this.AddItem(new ConfigItem("MaxContainerSize", containerMaxSize.ToString()));
            this.AddItem(new ConfigItem("Homogenous_Containers", homogenousContainers.ToString()));
        }
    }
}
