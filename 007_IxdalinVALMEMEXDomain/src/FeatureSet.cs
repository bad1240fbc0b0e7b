using System;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class is the feature set definition.  It will define all clients and devices that
    /// the module supports.
    /// </summary>
    public class FeatureSet
    {
        #region Private Members 
        /// <summary>
        /// Licence limits for a panel: numeric maximums and per-bus device constraint lists.
        /// </summary>
        private String m_LicenseDesc;
        private Int32 m_MaxNumberOfUsers;
        private Int32 m_MaxNumberOfSkeds;
        private Int32 m_MaxNumberOfAreas;
        private Int32 m_MaxNumberOfKeySwitches;
        private Int32 m_MaxNumberOfVirtualKeySwitches;
        private Int32 m_MaxNumberOfIPReceivers;
        private Int32 m_MaxNumberOfUserGroups;

        /// <summary>
        /// These initial empty lists are replaced in the constructor, so a null argument leaves the
        /// property null.
        /// </summary>
        private List<PortDeviceConstraint> m_BusADeviceConstraints = new List<PortDeviceConstraint>();
        private List<PortDeviceConstraint> m_BusBDeviceConstraints = new List<PortDeviceConstraint>();
        private List<PortDeviceConstraint> m_CaldelioGwDeviceConstraints = new List<PortDeviceConstraint>();
        private List<PortDeviceConstraint> m_PanelDeviceConstraints = new List<PortDeviceConstraint>();
        #endregion

        #region Constructors
        /// <summary>
        /// Create a new feature set with the given parameters
        /// </summary>
        public FeatureSet(String desc,
            List<PortDeviceConstraint> busAConstraints, List<PortDeviceConstraint> busBConstaints, List<PortDeviceConstraint> caldelioGwConstraints, 
            int maxPanelUsers, int maxScheduledActions, List<PortDeviceConstraint> panelConstraints, int maxNumberOfAreas, 
            int maxNumberOfKeySwitches, int maxNumberOfVirtualKeySwitches, int maxNumberOfIPReceivers, int maxNumberOfUserGroups)
        {
            // set locals
            m_LicenseDesc = desc;

            // The caller's lists are stored as given, not copied, so later changes by the caller
            // show through here.
            m_BusADeviceConstraints = busAConstraints;
            m_BusBDeviceConstraints = busBConstaints;
            m_CaldelioGwDeviceConstraints = caldelioGwConstraints;

            m_MaxNumberOfUsers = maxPanelUsers;
            m_MaxNumberOfSkeds = maxScheduledActions;

            m_PanelDeviceConstraints = panelConstraints;

            m_MaxNumberOfAreas = maxNumberOfAreas;
            m_MaxNumberOfKeySwitches = maxNumberOfKeySwitches;
            m_MaxNumberOfVirtualKeySwitches = maxNumberOfVirtualKeySwitches;
            m_MaxNumberOfIPReceivers = maxNumberOfIPReceivers;
            m_MaxNumberOfUserGroups = maxNumberOfUserGroups;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Get the license class description for this feature set
        /// </summary>
        public String Description
        {
            get { return m_LicenseDesc; }
        }

        /// <summary>
        /// Get the constraints for allowable device Types and Counts by bus on the A-Bus
        /// </summary>
        public List<PortDeviceConstraint> BusADeviceConstraints
        {
            get { return m_BusADeviceConstraints; }
        }

        /// <summary>
        /// Get the constraints for allowable device Types and Counts by bus on the B-Bus
        /// </summary>
        public List<PortDeviceConstraint> BusBDeviceConstraints
        {
            get { return m_BusBDeviceConstraints; }
        }

        /// <summary>
        /// Get the constraints for allowable device Types and Counts by bus on the CALDELIO-Gw
        /// </summary>
        public List<PortDeviceConstraint> CaldelioGwDeviceConstraints
        {
            get { return m_CaldelioGwDeviceConstraints; }
        }

        /// <summary>
        /// Get the maximum number of panel users
        /// </summary>
        public int MaxNumberOfUsers
        {
            get { return m_MaxNumberOfUsers; }
        }

        /// <summary>
        /// Get the maximum number of panel scheduled tasks
        /// </summary>
        public int MaxNumberOfSkeds
        {
            get { return m_MaxNumberOfSkeds; }
        }

        /// <summary>
        /// Like the other limits, this is stored exactly as passed in. The constructor does not
        /// check the range.
        /// </summary>
        public int MaxNumberOfAreas
        {
            get { return m_MaxNumberOfAreas; }
        }

        public int MaxNumberOfKeySwitches
        {
            get { return m_MaxNumberOfKeySwitches; }
        }

        public int MaxNumberOfVirtualKeySwitches
        {
            get { return m_MaxNumberOfVirtualKeySwitches; }
        }

        public int MaxNumberOfIPReceivers
        {
            get { return m_MaxNumberOfIPReceivers; }
        }

        public int MaxNumberOfUserGroups
        {
            get { return m_MaxNumberOfUserGroups; }
        }

        /// <summary>
        /// Get the on-board constraints for the panel
        /// </summary>
        public virtual List<PortDeviceConstraint> PanelDeviceConstraints
        {
            // This is the only virtual limit, so subclasses may supply the panel constraints some
            // other way.
            get { return m_PanelDeviceConstraints; }
        }
        #endregion

    }

}
