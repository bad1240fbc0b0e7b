namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// The Intrusion panel and all the Ixdalin peripherals have a checksum in the last digit, but the serial number
    /// label on them does not show this checksum. This encapsulates parsing and validating that serial number value.
    /// </summary>
    public class DeviceSerialNumber
    {
        /// <summary>
        /// The stored form is 16 characters: 15 digits followed by a checksum digit, which is the
        /// sum of the first 15 digits mod 10.
        /// </summary>
        private string m_SerialNumber;

        /// <summary>
        /// Initializes an empty serial number.
        /// </summary>
        public DeviceSerialNumber()
        {
            // "0" pads to sixteen zeros. IsValid rejects an all-zero number, so a default instance
            // is never valid.
            SerialNumber = "0";
        }

        /// <summary>
        /// Initializes serial number using the provided value.
        /// </summary>
        /// <param name="serialNumber">The serial number to use.</param>
        public DeviceSerialNumber(string serialNumber)
        {
            // A null argument throws in the SerialNumber setter when it calls PadLeft.
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// Gets or sets the overall valid serial number. Should always be 16 chars long.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
            set
            {
                // Shorter input is left-padded with zeros, for example "1236" becomes
                // "0000000000001236". Longer input is kept as is and not truncated.
                m_SerialNumber = value.PadLeft(16, '0');
            }
        }

        private string HumanSerialNumberWithoutChecksum
        {
            get
            {
                // This drops the final checksum digit. For a 16-character value it leaves 15
                // digits.
                return m_SerialNumber.Substring(0, m_SerialNumber.Length - 1);
            }
        }

        /// <summary>
        /// Gets the reversed serial number required to convert from a human entered serial number
        /// to the form used on the panel and other peripherals.
        /// </summary>
        public long ReversedHumanSerialNumber
        {
            get
            {
                // For example, "0000000000001236" becomes "000000000000123", which reversed is
                // "321000000000000" and parses to 321000000000000.
                return System.Convert.ToInt64(Reverse(HumanSerialNumberWithoutChecksum));
            }
        }

        /// <summary>
        /// Gets or sets the serial number in the strange Panel/Onvif format (Hex notation and reversed).
        /// </summary>
        public string PanelSerialNumber
        {
            get
            {
                // The hex digits are left-padded to 12, so together with "0x" the result has the
                // 14 characters the setter requires.
                return "0x" + string.Format("{0:X}", System.Convert.ToInt64(ReversedHumanSerialNumber)).PadLeft(12, '0');
            }
            set
            {
                // The prefix check is case-insensitive, so "0X" is accepted.
                if (value.Substring(0, 2).ToLower() != "0x")
				{
					throw new System.ArgumentException(GlobalizedResourceManager.GetString("PanelSerialNumberFormatException"));
				}

                if (value.Length != 14)
                {
                    throw new System.ArgumentException(GlobalizedResourceManager.GetString("PanelSerialNumberLengthException"));
                }

                // The hex is parsed to decimal and padded to 15 digits before reversing, so the
                // result always has 15 digits and padding zeros end up at the right.
                string reversedDecFormatSerialNumber = Reverse(System.Convert.ToInt64(value.Substring(2), 16).ToString().PadLeft(15, '0'));
                // The checksum is recomputed here and m_SerialNumber is written directly, because
                // the value is already 16 characters long.
                m_SerialNumber = string.Format("{0}{1}", reversedDecFormatSerialNumber, GetChecksumDigit(reversedDecFormatSerialNumber));
            }
        }

        /// <summary>
        /// Gets a subset of the valid serial number used to display on the panel.
        /// We lop off the rest for easy reading. Our panels start with 0400 and 
        /// peripherals 03, but the differentiation of the first 2 digits does not seem critical
        /// enough to deal with that.
        /// </summary>
        public string DisplayLabel
        {
            get
            {
                // This is the first 5 characters, for example "00000" from "0000000000001236".
                return m_SerialNumber.Substring(0,5);
            }
        }

        /// <summary>
        /// Gets a friendly representation valid serial number used in the various peripheral lists.
        /// </summary>
        public string SerialNumberListFormat
        {
            get
            {
                // This splits after the fifth character, so "0000000000001236" shows as
                // "00000.00000001236".
                return string.Format("{0}.{1}", m_SerialNumber.Substring(0, 5), m_SerialNumber.Substring(5));
            }
        }

        
        /// <summary>
        /// Gets a value indicating whether the serial number is valid. Serial numbers MUST be 16 digits
        /// long and the check sum digit must match.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool isValid = true;

                // The null check must come first, because Convert.ToInt64 returns 0 for null,
                // which would otherwise be misreported as the zero case.
                if(m_SerialNumber == null)
                {
                    isValid = false;
                }
                else if(System.Convert.ToInt64(m_SerialNumber) == 0)
                {
                    isValid = false;
                }
                else if(m_SerialNumber.Length != 16)
                {
                    isValid = false;
                }
                else if(!ValidChecksum(m_SerialNumber))
                {
                    isValid = false;
                }

                return isValid;
            }
        }

        /// <summary>
        /// Reverses a string series of numbers. Goofy last minute design of panel databases means
        /// that the serial number MUST be reversed for some reason.
        /// </summary>
        /// <param name="str">The text to reverse.</param>
        /// <returns>The reversed text.</returns>
        private string Reverse(string str)
        {
            // Empty or null input returns null rather than an empty string.
            if (string.IsNullOrEmpty(str))
            {
                return null; 
            }
            else if (str.Length == 1)
            {
                return str;
            }

            // This builds the reversed string recursively, one character per call. "123" becomes
            // "321".
            return Reverse(str.Substring(1)) + str.Substring(0, 1);
        }

        /// <summary>
        /// The panel/peripheral serial number has a checksum in the final digit.
        /// </summary>
        /// <param name="serialNumber">The serial number to examine (all 16 digits).</param>
        /// <returns>True if checksum digit is valid, false if not.</returns>
        private bool ValidChecksum(string serialNumber)
        {
            // The caller must pass at least 16 digits. A non-digit character throws
            // FormatException.
            return System.Convert.ToInt32(serialNumber.Substring(15, 1)) == GetChecksumDigit(serialNumber.Substring(0, 15));
        }

        /// <summary>
        /// Calculates the checksum of a serial number.
        /// </summary>
        /// <param name="serialNumber">The ptiece of panel serial number without the check digit.</param>
        /// <returns>The checksum of the serial number.</returns>
        private int GetChecksumDigit(string serialNumber)
        {
            // This reads exactly indices 0 to 14 and ignores anything after them. Shorter input
            // throws.
            int sum = 0;
            
            for(int i = 0; i <= 14; i++)
            {
                sum += System.Convert.ToInt32(serialNumber.Substring(i, 1));
            }

            // For example, "000000000000123" sums to 6, giving checksum 6. "040012345678901" sums
            // to 50, giving 0.
            return sum % 10;
        }
    }
}
