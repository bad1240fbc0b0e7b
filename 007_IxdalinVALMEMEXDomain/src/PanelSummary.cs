/*
 * A plain data holder listing a stored panel: its id, configuration and panel names, serial
 * number, creation and update times, and lock info. Every property only reads or writes its
 * backing field, except SerialNumber, which goes through the DeviceSerialNumber object. The serial
 * number and lock info have protected setters.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;

    public class PanelSummary
	{
		#region Private Fields

        private int m_Id;
        private String m_PanelConfigurationName = String.Empty;
        private String m_PanelName = String.Empty;
        /// <summary>
        /// Starts as a new instance, so SerialNumber can be read or written right away unless a
        /// derived class sets it to null.
        /// </summary>
        private DeviceSerialNumber m_PanelSerialNumber = new DeviceSerialNumber();
        private DateTime m_CreatedDate;
        private DateTime m_UpdatedDate;
        /// <summary>
        /// Null until the protected setter assigns it.
        /// </summary>
        private PanelLockInfo m_LockInfo;

		#endregion

        #region Constructors

		public PanelSummary()
            : base()
		{
		}	
		#endregion

        #region Public Properties

        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public virtual string PanelConfigurationName
        {
            get { return m_PanelConfigurationName; }
            set { m_PanelConfigurationName = value; }
        }

        public virtual string PanelName
        {
            get { return m_PanelName; }
            set { m_PanelName = value; }
        }

        public virtual DeviceSerialNumber PanelSerialNumber
        {
            get
            {
                return m_PanelSerialNumber;
            }
            protected set
            {
                m_PanelSerialNumber = value;
            }
        }

        /// <summary>
        /// serial number composed of a list of serial numbers
        /// </summary>
        public virtual String SerialNumber
        {
            // Reads come from SerialNumberListFormat while writes go to SerialNumber, so the value
            // read back is the list format and not necessarily the string written.
            get
            {
                return m_PanelSerialNumber.SerialNumberListFormat;
            }
            set
            {
                m_PanelSerialNumber.SerialNumber = value;
            }
        }

        public virtual DateTime CreatedDate
        {
            get { return m_CreatedDate; }
            set { m_CreatedDate = value; }
        }

        public virtual DateTime UpdatedDate
        {
            get { return m_UpdatedDate; }
            set { m_UpdatedDate = value; }
        }

        public virtual PanelLockInfo LockInfo
        {
            get
            {
                return m_LockInfo;
            }
            protected set
            {
                m_LockInfo = value;
            }
        }

		#endregion

        #region Public Methods

        public override String ToString()
        {
            // Uses the configuration name, not PanelName: configuration "Main" with id 12 gives
            // "Panel: Main (Id: 12)".
            return String.Format("Panel: {0} (Id: {1})", m_PanelConfigurationName, m_Id);
        }

        #endregion
	}
}
