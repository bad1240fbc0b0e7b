/*
 * A ConfigFile subtype whose constructors do no work of their own.
 */
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class RMHConfigFile : ConfigFile
    {
        protected RMHConfigFile()
        {

        }

        public RMHConfigFile(int panelId)
        {

        }
    }
}
