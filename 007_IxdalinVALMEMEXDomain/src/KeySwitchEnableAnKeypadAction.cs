using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using System.Reflection;
using Ixdalin.Utilities;
using System.Drawing.Design;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Provides VALMEMEX logic to handle key switch action on enable a keypad
    /// </summary>
    public class KeySwitchEnableAnKeypadAction : KeySwitchAction
    {
        #region Data

        /// <summary>
        /// m_ControlCenterSiid only holds the SIID read from XML until AfterDeserialize resolves it
        /// into m_ControlCenter.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string m_ControlCenterSiid = String.Empty;
        private SystemKeypadDevice m_ControlCenter;
        private int m_TimeoutForAutomicDisable;

        #endregion

        #region Constructor

        public KeySwitchEnableAnKeypadAction()
        {
            // Each subclass fixes its own operation type, and ToString relies on it for display
            // text.
            KeySwitchOperationType = KeySwitchOperationTypes.EnableKeypad;
        }

        #endregion Constructor

        #region public Properties

        /// <summary>
        /// Sets or Gets the Control Center of the Keypad
        /// </summary>
        [ReflectionIgnore(true)]
        [XmlIgnore]
        [TypeConverter(typeof(SystemKeypadWithoutBlankConverter))]
        [PropertyFeel("list")]
        public virtual SystemKeypadDevice ControlCenter
        {
            get
            {
                return m_ControlCenter;
            }
            set
            {
                m_ControlCenter = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual string ControlCenterString
        {
            get
            {
                if (m_ControlCenter != null)
                {
                    return m_ControlCenter.ToString();
                }
                return String.Empty;
            }
        }

        [Browsable(false)]
        public virtual int TimeoutForAutomicDisable
        {
            get
            {
                // Limitation of SmartPropertyGrid control with DateTime properties
                // 23:59:59 is not possible as the grid stores a day under the hood
                // 7199 is threshold for 23:59:59, limitation of SmartPropertyGrid control
                if (m_TimeoutForAutomicDisable > 7199)
                    {
                    m_TimeoutForAutomicDisable = 7199;
                    
                    }
                return m_TimeoutForAutomicDisable;
            }
            set
            {
                m_TimeoutForAutomicDisable = value;
            }
        }

        /// <summary>
        /// Convert internal time representation (int) to .NET time representation (DateTime)
        /// </summary>
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm:ss")]
        // Limitation of SmartPropertyGrid control with DateTime properties
        // 23:59:59 is not possible as the grid stores a day under the hood
        [PropertyValidator(typeof(PropertyValidatorMaxHour), 2)]
        [XmlIgnore]
        public virtual DateTime TimeoutForAutomicDisableDisplay
        {
            get
            {
                // Seconds are shown as a time of day today. For example, 3725 seconds shows as
                // 01:02:05.
                return DateTime.Today.Date + new TimeSpan(0, 0, m_TimeoutForAutomicDisable);
            }
            set
            {
                // Only the time part is used and the date is dropped. For example, 01:02:05 stores
                // 3725.
                m_TimeoutForAutomicDisable = (value.Hour * 60 * 60) + (value.Minute * 60) + value.Second;
            }
        }
        #endregion

        #region public Properties for database and max association

        /// <summary>
        /// Gets the SIID of the control center
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "ControlCenter")]
        public virtual String ControlCenterSiid
        {
            get
            {
                if (m_ControlCenter == null)
                {
                    return null;
                }
                else
                {
                    return m_ControlCenter.SIID;
                }
            }
            set
            {
                m_ControlCenterSiid = value;
            }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Find ControlCenter
        /// </summary>
        /// <param name="keySwitchDevice"></param>
        internal override void AfterDeserialize(KeySwitchDevice keySwitchDevice)
        {
            // The base call runs first so the parent device is set before the panel is searched.
            base.AfterDeserialize(keySwitchDevice);
            if (!String.IsNullOrEmpty(m_ControlCenterSiid))
            {
                if (keySwitchDevice != null)
                {
                    Device systemObject = keySwitchDevice.Panel.FindDeviceBySiid(m_ControlCenterSiid);

                    // A SIID that points to a device of another type is ignored, and ControlCenter
                    // stays null.
                    if (systemObject is SystemKeypadDevice)
                    {
                        m_ControlCenter = systemObject as SystemKeypadDevice;
                    }
                }
                // Logs an error only when a SIID was given but could not be resolved, whether the
                // device was missing or the key switch device was null.
                if (m_ControlCenter == null && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Control center '{0}' was not found", m_ControlCenterSiid);
                }
            }
        }

        public override void Destroy()
        {
            // The control center reference is cleared before the base clears the parent link.
            ControlCenter = null;
            base.Destroy();
        }
        #endregion
    }
}
