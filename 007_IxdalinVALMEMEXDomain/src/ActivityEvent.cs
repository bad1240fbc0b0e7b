using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Object containing all the data describing an activity event.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class ActivityEvent
    {
        #region fields
        private int m_Id;
        private DateTime m_LogDate;
        private ActivityCategoryGroupTypes m_CategoryGroup;
        private ActivityCategoryTypes m_Category;
        private ActivitySeverityTypes m_Severity;
        private string m_PanelName;
        private PanelTypes m_PanelType;
        private string m_UnformattedPanelSerialNumber;
        private string m_ValmemexUserData;
        private string m_MessageKey;
        private string m_MessageParameters;
        #endregion
        #region Constructors
        /// <summary>
        /// Parameterless constructor for NHibernate materialization. Fields stay at their defaults.
        /// </summary>
        protected ActivityEvent() { }

        public ActivityEvent(int id, DateTime logDate, ActivityCategoryGroupTypes categoryGroup, ActivitySeverityTypes severity, ActivityCategoryTypes category, string panelName, PanelTypes panelType, string panelSerialNumber, int valmemexUserId, string valmemexUserName, string messageKey, List<string> messageParameters)
        {
            this.m_Id = id;
            this.m_LogDate = logDate;
            this.m_CategoryGroup = categoryGroup;
            this.m_Severity = severity;
            this.m_Category = category;
            this.m_PanelName = panelName;
            this.m_PanelType = panelType;
            this.m_UnformattedPanelSerialNumber = panelSerialNumber;
            // Same "id;name" layout as ActivityLogger. An id of 0 makes ValmemexUserName show the
            // unknown-user text.
            this.m_ValmemexUserData = string.Format("{0};{1}", valmemexUserId, valmemexUserName);

            this.m_MessageKey = messageKey;

            StringBuilder sb = new StringBuilder();
            // Joined with char 5 exactly like ActivityLogger, so Details can split both alike. A
            // null list throws here.
            foreach (string msgParam in messageParameters)
            {
                if (sb.Length > 0)
                {
                    sb.Append((char)5);
                }
                sb.Append(msgParam);
            }
            this.m_MessageParameters = sb.ToString();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Activity Event's database Id.
        /// </summary>
        public virtual int Id
        {
            get
            {
                return m_Id;
            }
        }

        /// <summary>
        /// Timestamp of when the event occured.
        /// </summary>
        [Browsable(false)]
        public virtual DateTime LogDate
        {
            get
            {
                return m_LogDate;
            }
        }

        [Browsable(false)]
        public virtual ActivityCategoryGroupTypes CategoryGroup
        {
            get
            {
                return m_CategoryGroup;
            }
        }

        [Browsable(false)]
        public virtual int CategoryGroupValue
        {
            get
            {
                return (int)CategoryGroup;
            }
        }

        [TypeConverter(typeof(ActivityCategoryGroupConverter))]
        public virtual string CategoryGroupString
        {
            get
            {
                return ActivityCategoryGroupOptions.ConvertToString(CategoryGroup);
            }
        }
        /// <summary>
        /// The severity of the event.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual ActivitySeverityTypes Severity
        {
            get
            {
                return m_Severity;
            }
        }

        [Browsable(false)]
        public virtual int SeverityValue
        {
            get
            {
                return (int)Severity;
            }
        }

        [TypeConverter(typeof(ActivitySeverityConverter))]
        public virtual string SeverityString
        {
            get
            {
                return ActivitySeverityOptions.ConvertToString(Severity);
            }
        }

        /// <summary>
        /// The type of event that occured.
        /// </summary>
        [Browsable(false)]
        public virtual ActivityCategoryTypes Category
        {
            get
            {
                return m_Category;
            }
        }

        public virtual string CategoryString
        {
            get
            {
                return ActivityCategoryOptions.ConvertToString(Category);
            }
        }

        /// <summary>
        /// The name of the panel that the event occured on (or "n/a"). This is a cached value, therefore if the panel is renamed in the database, this does not reflect the new value.
        /// </summary>
        public virtual string PanelName
        {
            get
            {
                // Non-panel events show localized "not applicable" text instead of the stored
                // name, whatever the name is.
                if (PanelType != PanelTypes.NotApplicable)
                {
                    return m_PanelName;
                }
                else
                {
                    return GlobalizedResourceManager.GetString("ActivityEvent.NotApplicablePanelName");
                }
            }
        }

        /// <summary>
        /// The panel type. If this is set to not applicable, then its not a panel event.
        /// </summary>
        [Browsable(false)]
        public virtual PanelTypes PanelType
        {
            get
            {
                return m_PanelType;
            }
        }

        /// <summary>
        /// The panel type.
        /// </summary>
        public virtual string PanelTypeString
        {
            get
            {
                return PanelTypeOptions.ConvertToString(PanelType);
            }
        }

        /// <summary>
        /// The serial number of the panel that the event occured on (or empty string). This is a cached value so there is no database lookup involved.
        /// </summary>
        public virtual string PanelSerialNumber
        {
            get
            {
                // The raw serial is reformatted for display on every read. An empty or null serial
                // yields an empty string without constructing DeviceSerialNumber.
                if (!string.IsNullOrEmpty(m_UnformattedPanelSerialNumber))
                {
                    DeviceSerialNumber deviceSerialNumber = new DeviceSerialNumber(m_UnformattedPanelSerialNumber);
                    return deviceSerialNumber.SerialNumberListFormat;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The raw serial number of the panel that the event occured on (or empty string). This is a cached value so there is no database lookup involved.
        /// </summary>
        [Browsable(false)]
        public virtual string UnformattedPanelSerialNumber
        {
            get
            {
                return m_UnformattedPanelSerialNumber;
            }
        }

        /// <summary>
        /// The raw string that contains VALMEMEX user data. This is a cached value.
        /// </summary>
        [Browsable(false)]
        public virtual string ValmemexUserData
        {
            get
            {
                return m_ValmemexUserData;
            }
        }

        /// <summary>
        /// The name of the VALMEMEX user that performed the event (or "unknown").
        /// </summary>
        public virtual string ValmemexUserName
        {
            get
            {
                // Relies on at least one ';' in the data. Anything that splits into a single token
                // with a first token other than "0" would throw on index 1.
                string[] userTokens = ValmemexUserData.Split(';');
                if (userTokens[0] != "0")
                {
                    return userTokens[1];
                }
                else
                {
                    return GlobalizedResourceManager.GetString("ActivityEvent.UnknownUserName");
                }
            }
        }

        /// <summary>
        /// The message key.
        /// </summary>
        [Browsable(false)]
        public virtual string MessageKey
        {
            get
            {
                return m_MessageKey;
            }
        }

        /// <summary>
        /// The raw message parameter string
        /// </summary>
        [Browsable(false)]
        public virtual string MessageParameters
        {
            get
            {
                return m_MessageParameters;
            }
        }

        /// <summary>
        /// This is a derivative string using the messagekey and messageparameters.
        /// </summary>
        public virtual string Details
        {
            get
            {
                string message = string.Empty;
                // With no key, the details are empty. With a key but no parameters, the raw
                // resource text is returned without going through string.Format, so literal braces
                // in it are safe.
                if (!string.IsNullOrEmpty(MessageKey))
                {
                    message = GlobalizedResourceManager.GetString(MessageKey);
                    if (!string.IsNullOrEmpty(MessageParameters))
                    {
                        // Each char 5-separated piece fills {0}, {1} and so on in order. A
                        // resource with more placeholders than stored parameters throws
                        // FormatException.
                        message = string.Format(message, MessageParameters.Split((char)5));
                    }
                }
                return message;
            }
        }

        /// <summary>
        /// The local time equivalent of LogDate
        /// </summary>
        public virtual DateTime LocalLogDate
        {
            get
            {
                // ToLocalTime treats an Unspecified kind as UTC, so the stored date is assumed to
                // be UTC.
                return LogDate.ToLocalTime();
            }
        }

        #endregion
        #region Public methods

        /// <summary>
        /// The display name is a localized format string filled with the database id.
        /// </summary>
        public override string ToString()
        {
            return string.Format(GlobalizedResourceManager.GetString("ActivityEventName"), Id);
        }

        #endregion
    }
}
