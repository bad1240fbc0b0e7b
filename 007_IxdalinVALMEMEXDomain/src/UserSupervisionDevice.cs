using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Business entity used to hold information relating to the PanelUser
    /// device in UserSupervision. Functionality to create the correct messages
    /// for the UserSupervision Settings page
    /// </summary>
    public class UserSupervisionDevice : Device
    {
        #region Fields (2)

        private int m_DiagnosticTime = 5;

        private PanelUser m_User;

        #endregion Fields

        #region Properties (3)

        /// <summary>
        /// Bypassed State should be visible on new user supervison objects
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            // The mask is fixed to Bypassed and cannot be set.
            get { return BinaryStateMaskBits.Bypassed; }
        }

        /// <summary>
        /// Returns the diagnostic time
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("editupdown")]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 1, 60)]
        public virtual int DiagnosticTime
        {
            get { return m_DiagnosticTime; }
            set { m_DiagnosticTime = value; }
        }

        /// <summary>
        /// Returns the associated paneluser for a user supervision
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(OIISupervisionUserConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        public virtual PanelUser AssociatedUser
        {
            get { return m_User; }
            set { m_User = value; }
        }

        #endregion Properties

        #region Constructors (2)

        /// <summary>
        /// For Ridl, No Device Ports attached
        /// </summary>
        protected UserSupervisionDevice()
        {
            // Verify this device instance is for use within the panel
            this.IsConnectedToPanel = true;
        }

        /// <summary>
        /// Initializes a new instance of the UserSuperviosun object.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public UserSupervisionDevice(string name, MapSecurityPanel panel)
            : base(name, Device.DeviceTypes.UserSupervisionDevice, panel)
        {
            // Verify this device instance is for use within the panel
            this.IsConnectedToPanel = true;
            // New devices are placed in the panel's control panel area and take the first free
            // reporting number. The panel argument must therefore be non-null.
            this.Area = panel.ControlPanelArea;

            this.DeviceReportingNumber = panel.GenerateFirstAvaiableDeviceReportingNumber();
        }

        #endregion Constructors

        #region Methods (1) 

        // Internal Methods (1) 

        /// <summary>
        /// Performs logic necessary after Deserialize has been called.
        /// </summary>
        /// <param name="panel">If this object is a child object, this is the parent.</param>
        internal virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            if (AssociatedUser != null)
            {
                // The deserialized user is replaced by the panel's own instance that has the same
                // Guid. If no user matches, AssociatedUser becomes null.
                this.AssociatedUser = panel.PanelUserListPP.Find(delegate(PanelUser user)
                {
                    return user.Guid == AssociatedUser.Guid;
                });
            }
        }
        #endregion Methods
    }
}
