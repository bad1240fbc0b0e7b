using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Contains the physical address of the VALMEMEX's site
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class Address 
    {

        #region fields

        private string m_FirstAddressLine = string.Empty;       // Contains the first address line for the address of the VALMEMEX's site
        private string m_SecondAddressLine = string.Empty;      // Contains the second address line for the address of the VALMEMEX's site
        private string m_ThirdAddressLine = string.Empty;       // Contains the third address line for the address of the VALMEMEX's site
        private string m_City = string.Empty;                   // Contains the city for the address of the VALMEMEX's site
        private string m_State = string.Empty;                  // Contains the state for the address of the VALMEMEX's site
        private string m_PostalCode = string.Empty;             // Contains the postal code for the address of the VALMEMEX's site
        private string m_Country = string.Empty;                // Contains the country for the address of the VALMEMEX's site

        #endregion

        #region constructors
        public Address()
        {
        }

        /// <summary>
        /// Arguments are stored as given. Null is not replaced with empty, and the 60-character
        /// limits are not checked here.
        /// </summary>
        public Address(string firstAddressLine, string secondAddressLine, string thirdAddressLine, string city, string state, string postalCode, string country)
        {
            m_FirstAddressLine = firstAddressLine;
            m_SecondAddressLine = secondAddressLine;
            m_ThirdAddressLine = thirdAddressLine;
            m_City = city;
            m_State = state;
            m_PostalCode = postalCode;
            m_Country = country;
           
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets/sets the first address line for the address.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 60)]
        public string FirstAddressLine
        {
            get
            {
                return this.m_FirstAddressLine;
            }
            set
            {
                this.m_FirstAddressLine = value;
            }
        }

        /// <summary>
        /// Gets/sets the second address line for the address.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 60)]
        public string SecondAddressLine
        {
            get
            {
                return this.m_SecondAddressLine;
            }
            set
            {
                this.m_SecondAddressLine = value;
            }
        }

        /// <summary>
        /// Gets/sets the third address line for the address.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 60)]
        public string ThirdAddressLine
        {
            get
            {
                return this.m_ThirdAddressLine;
            }
            set
            {
                this.m_ThirdAddressLine = value;
            }
        }

        /// <summary>
        /// Gets/sets the city for the address.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 60)]
        public string City
        {
            get
            {
                return this.m_City;
            }
            set
            {
                this.m_City = value;
            }
        }

        /// <summary>
        /// Gets/sets the state for the address.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 60)]
        public string State
        {
            get
            {
                return this.m_State;
            }
            set
            {
                this.m_State = value;
            }
        }

        /// <summary>
        /// Gets/sets the postal code for the address.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 60)]
        public string PostalCode
        {
            get
            {
                return this.m_PostalCode;
            }
            set
            {
                this.m_PostalCode = value;
            }
        }

        /// <summary>
        /// Gets/sets the country for the address.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 60)]
        public string Country
        {
            get
            {
                return this.m_Country;
            }
            set
            {
                this.m_Country = value;
            }
        }

        /// <summary>
        /// Two addresses are equal when all seven fields match by ordinal string comparison. A null
        /// field equals only null, not an empty string.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Address)
            {
                Address other = obj as Address;
                return (other.FirstAddressLine == this.FirstAddressLine
                    && other.SecondAddressLine == this.SecondAddressLine
                    && other.ThirdAddressLine == this.ThirdAddressLine
                    && other.City == this.City
                    && other.State == this.State
                    && other.PostalCode == this.PostalCode
                    && other.Country == this.Country);
            }
            else
            {
                // For a non-Address, this falls back to reference equality, which is false for any
                // other object or null.
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (m_FirstAddressLine == null ? 0 : m_FirstAddressLine.GetHashCode());
                hash = hash * 31 + (m_SecondAddressLine == null ? 0 : m_SecondAddressLine.GetHashCode());
                hash = hash * 31 + (m_ThirdAddressLine == null ? 0 : m_ThirdAddressLine.GetHashCode());
                hash = hash * 31 + (m_City == null ? 0 : m_City.GetHashCode());
                hash = hash * 31 + (m_State == null ? 0 : m_State.GetHashCode());
                hash = hash * 31 + (m_PostalCode == null ? 0 : m_PostalCode.GetHashCode());
                hash = hash * 31 + (m_Country == null ? 0 : m_Country.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// Shown in the property grid row. An address with every field null or empty shows as
        /// blank, and any content at all shows a fixed placeholder instead of the text.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(FirstAddressLine)
                && string.IsNullOrEmpty(SecondAddressLine)
                && string.IsNullOrEmpty(ThirdAddressLine)
                && string.IsNullOrEmpty(City)
                && string.IsNullOrEmpty(State)
                && string.IsNullOrEmpty(PostalCode)
                && string.IsNullOrEmpty(Country))
            {
                return string.Empty;
            }
            else
            {
                return "(...)";
            }
        }
        #endregion
    }
}
