/*
 * Holds one config package for the contained level-one areas plus a list of per-area packages,
 * both replaceable through settable properties.
 */
namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class ContainedLevel1Areas
    {
        /// <summary>
        /// Starts as an empty list for each instance, so readers get an empty list rather than null
        /// until the setter is used.
        /// </summary>
        private System.Collections.Generic.List<ConfigPackage> m_LevelOneAreaPackages = new System.Collections.Generic.List<ConfigPackage>();
        private ConfigPackage m_ContainedLevel1ConfigPackage = new ConfigPackage("ContainedLevel1Areas", "Contained L1 Areas");

        public ContainedLevel1Areas() { }

        public ConfigPackage ContainedLevel1ConfigPackage
        {
            get
            {
                return m_ContainedLevel1ConfigPackage;
            }

            set
            {
                m_ContainedLevel1ConfigPackage = value;
            }
        }

        public System.Collections.Generic.List<ConfigPackage> Level1AreaPackages
        {
            get
            {
                return m_LevelOneAreaPackages;
            }

            set
            {
                // Assigns the given reference as is, with no copy or null check.
                m_LevelOneAreaPackages = value;
            }
        }

    }
}
