using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for NetworkAdapter.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(GlobalizedObjectConverter))]
    public class NetworkAdapter
    {
        #region Fields (5) 

        /// <summary>
        /// Every field starts as an empty string rather than null, so readers can use them without
        /// a null check.
        /// </summary>
        private string m_NetworkIpAddress = String.Empty;
        private string m_SubnetMask = String.Empty;
        private string m_DefaultGateway = String.Empty;
        private string m_PrefferedDNSServer = String.Empty;
        private string m_AlternateDNSServer = String.Empty;

        #endregion Fields 

        #region Properties (5) 

        /// <summary>
        /// Gets or sets the network IP address.
        /// </summary>
        /// <value>The network IP address.</value>
        [System.ComponentModel.ReadOnly(true)]
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        public virtual string NetworkIpAddress
        {
            get { return m_NetworkIpAddress; }
            set { m_NetworkIpAddress = value; }
        }


        /// <summary>
        /// Gets or sets the subnet mask.
        /// </summary>
        /// <value>The subnet mask.</value>
        [System.ComponentModel.ReadOnly(true)]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual string SubnetMask
        {
            get { return m_SubnetMask; }
            set { m_SubnetMask = value; }
        }


        /// <summary>
        /// Gets or sets the default gateway.
        /// </summary>
        /// <value>The default gateway.</value>
        [System.ComponentModel.ReadOnly(true)]
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        public virtual string DefaultGateway
        {
            get { return m_DefaultGateway; }
            set { m_DefaultGateway = value; }
        }


        /// <summary>
        /// Gets or sets the preffered DNS server.
        /// </summary>
        /// <value>The preffered DNS server.</value>
        [System.ComponentModel.ReadOnly(true)]
        [VisualHint.SmartPropertyGrid.SortedProperty(4)]
        public virtual string PrefferedDNSServer
        {
            get { return m_PrefferedDNSServer; }
            set { m_PrefferedDNSServer = value; }
        }


        /// <summary>
        /// Gets or sets the alternate DNS server.
        /// </summary>
        /// <value>The alternate DNS server.</value>
        [System.ComponentModel.ReadOnly(true)]
        [VisualHint.SmartPropertyGrid.SortedProperty(5)]
        public virtual string AlternateDNSServer
        {
            get { return m_AlternateDNSServer; }
            set { m_AlternateDNSServer = value; }
        }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkAdapter"/> class.
        /// </summary>
        public NetworkAdapter()
        {
        }

        #endregion Constructors 

        #region Methods (2) 

        // Public Methods (2) 

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Equals is not overridden, so hashing stays reference-based to match object identity.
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
            // The grid shows this object with a blank summary text.
            return String.Empty;
        }
        #endregion Methods 
    }
}
