/*
 * Holds an identifier fixed at construction and acts as a level-1 area contained item whose
 * connection check returns true.
 */
namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class SystemDevice : Domain.ILevel1AreaContainedItem
    {
        private string m_SIID = string.Empty;

        public SystemDevice(string siid)
        {
            m_SIID = siid;
        }

        public string SIID
        {
            get { return m_SIID; }
        }

        public bool IsConnected()
        {
            return true;
        }
    }
}
