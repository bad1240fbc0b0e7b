using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for NetworkAuthentication.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(GlobalizedObjectConverter))]
    public class NetworkAuthentication
    {
        #region Fields (4) 

        private bool m_NetworkAuthEnable;

        private NetworkAuthType m_NetworkAuthType;

        private string m_NetworkAuthUserName = String.Empty;
        private string m_NetworkAuthPasscode = String.Empty;
        #endregion Fields 

        #region Properties (6) 

        /// <summary>
        /// Gets or sets a value indicating whether [network auth enable].
        /// </summary>
        /// <value><c>true</c> if [network auth enable]; otherwise, <c>false</c>.</value>
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        public virtual bool NetworkAuthEnable
        {
            get { return m_NetworkAuthEnable; }
            set 
            { 
                m_NetworkAuthEnable = value; 
                // Disabling authentication clears the stored user name and passcode. Enabling it
                // again does not bring them back.
                if (!value)
                {
                    NetworkAuthUserName = string.Empty;
                    NetworkAuthPasscode = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the network auth user name.
        /// </summary>
        /// <value>The network auth user name.</value>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 8, 64, new char[] { '\0' })]
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        public virtual string NetworkAuthUserName
        {
            get { return m_NetworkAuthUserName; }
            set { m_NetworkAuthUserName = value; }
        }

        /// <summary>
        /// Gets or sets the network auth passcode.
        /// </summary>
        /// <value>The network auth passcode.</value>
        [VisualHint.SmartPropertyGrid.SortedProperty(4)]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 8, 64, new char[] { '\0' })]
        [System.ComponentModel.PasswordPropertyText(true)]
        public virtual string NetworkAuthPasscode
        {
            get { return m_NetworkAuthPasscode; }
            set { m_NetworkAuthPasscode = value; }
        }

        /// <summary>
        /// Gets the raw network auth passcode
        /// </summary>
        /// <value>The Network Authentication Passcode</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.ComponentModel.ReadOnly(true)]
        public virtual string NetworkAuthPasscodeDeveloper
        {
            // This returns the same unmasked value as NetworkAuthPasscode. It is shown only at
            // engineering browse level and is read-only.
            get { return m_NetworkAuthPasscode; }
        }

        /// <summary>
        /// Gets or sets the type of the network auth.
        /// </summary>
        /// <value>The type of the network auth.</value>
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual NetworkAuthType NetworkAuthType
        {
            get { return m_NetworkAuthType; }
            set { m_NetworkAuthType = value; }
        }

        /// <summary>
        /// Return the description of the network auth type
        /// </summary>
        /// <value>String</value>
        [System.ComponentModel.TypeConverter(typeof(NetworkAuthTypeConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [System.Xml.Serialization.XmlIgnore]  
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual string NetworkAuthTypeString
        {
            get { return NetworkAuthTypeOptions.ConvertToString(this.NetworkAuthType); }
            // The display string is converted to and from NetworkAuthType. Only the enum value is
            // persisted, because this string is excluded from XML.
            set { this.NetworkAuthType = NetworkAuthTypeOptions.ConvertFromString(value); }
        }
   
        #endregion Properties 


        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkAuthentication"/> class.
        /// </summary>
        public NetworkAuthentication()
        {
        }

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (3) 

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is NetworkAuthentication)
            {
                NetworkAuthentication networkAuthentication = obj as NetworkAuthentication;

                // Two settings are equal when all four fields match. Any object that is not a
                // NetworkAuthentication falls back to reference equality.
                return networkAuthentication.NetworkAuthEnable == NetworkAuthEnable
                    && networkAuthentication.NetworkAuthType == NetworkAuthType
                    && networkAuthentication.NetworkAuthUserName == NetworkAuthUserName
                    && networkAuthentication.NetworkAuthPasscode == NetworkAuthPasscode;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Equals compares field values while the hash stays reference-based, so two equal
            // instances can hash differently.
            return base.GetHashCode();
        }


        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return String.Empty;
        }
        #endregion Methods 
    }
}
