/*
 * Validates a string property against banned characters, a character-length range, and a UTF-8
 * byte budget equal to the maximum length. Check tests the banned characters first and stops at
 * the first hit; only after that does it test the lengths. When modify is set, it can cut an
 * over-long value and write it back through the enumerator given to the constructor. Results are
 * reported through the static Message shared by all PropertyValidatorBase validators.
 */
using System;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PropertyValidatorStringMinMaxByteLength : PropertyValidatorBase
    {
        private int m_MaxLength;
        private int m_MinLength;
        private char[] m_InvalidCharacters;
        public char[] InvalidCharacters => m_InvalidCharacters;
        public PropertyEnumerator porpEnumerator;
        public int MaxLength => m_MaxLength;
        public int MinLength => m_MinLength;

        public PropertyValidatorStringMinMaxByteLength(PropertyEnumerator propEnum, int minLength, int maxLength, char[] invalidCharacters)
        {
            m_MaxLength = maxLength;
            m_MinLength = minLength;
            AssignInvalidChars(invalidCharacters);
            porpEnumerator = propEnum;
        }

        public PropertyValidatorStringMinMaxByteLength(int minLength, int maxLength, char[] invalidCharacters)
        {
            m_MaxLength = maxLength;
            m_MinLength = minLength;
            AssignInvalidChars(invalidCharacters);
        }

        /// <summary>
        /// The caller's characters are copied and ';' is appended, so {'&lt;','&gt;'} becomes
        /// {'&lt;','&gt;',';'}. A null array throws when its Length is read, so the catch keeps
        /// null, and Check then bans nothing, not even ';'.
        /// </summary>
        private void AssignInvalidChars(char[] invalidCharacters)
        {
            try
            {
                char[] _invalidCharacters = invalidCharacters;
                m_InvalidCharacters = new char[invalidCharacters.Length + 1];
                _invalidCharacters.CopyTo(m_InvalidCharacters, 0);
                m_InvalidCharacters[m_InvalidCharacters.Length - 1] = ';';
            }
            catch
            {
                m_InvalidCharacters = invalidCharacters;
            }
        }        

        /// <summary>
        /// Counts UTF-8 bytes, not characters. With maxLength 10, "ééééé" is 10 bytes and passes,
        /// while six of them (12 bytes) fail; CJK characters take 3 bytes each.
        /// </summary>
        public static bool ByteCount(string str, int maxLength)
        {
            if (Encoding.UTF8.GetByteCount(str) <= maxLength) return true;
            else return false;
        }

        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            bool returnResult = true;

            if (value == null)
            {
                return true;
            }
            string stringValue = value as string;

            try
            {
                // Validate for invalid characters
                foreach (char invalidChar in m_InvalidCharacters ?? new char[0])
                {
                    // The first banned character found is named in the message, and Check returns
                    // false at once, skipping the length tests.
                    if (stringValue.Contains(invalidChar.ToString()))
                    {
                        returnResult = false;
                        PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("InvalidCharacterException"), invalidChar);
                        break;
                    }
                }

                if (returnResult)
                {
                    PropertyValidatorBase.Message = string.Empty; //reset message prior to continued validation.  If invalid characters were included, no other checks are necessary.
                }
                else
                {
                    return returnResult;
                }

                // Validate for length
                string trimmedValue = stringValue.Trim();                
                // A value passes only if its character count is within the minimum and maximum, it
                // is not empty or whitespace-only, and its UTF-8 size also fits in the maximum
                // number of bytes.
                returnResult = stringValue.Length <= m_MaxLength && stringValue.Length >= m_MinLength
                    && !string.IsNullOrEmpty(trimmedValue) && ByteCount(stringValue, m_MaxLength);
                // Only text with too many characters is cut; text within the character limit but
                // over the byte budget is left as it is. After cutting, this call still returns
                // false. The write goes through porpEnumerator, which only the first constructor
                // sets, not through the propEnum argument.
                if (modify && !returnResult && stringValue.Length > m_MaxLength)
                {
                    stringValue = stringValue.Substring(0, m_MaxLength);
                    if (porpEnumerator != null)
                    {
                        porpEnumerator.Property.Value.SetValue(stringValue);
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return true;
            }

            if (!returnResult)
            {   
                // The third argument is the maximum halved by integer division, so 21 gives 10.
                PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("TextMinMaxByteLengthException"), m_MinLength, m_MaxLength, m_MaxLength/2);
            }
            else
            {
                PropertyValidatorBase.Message = string.Empty;
            }

            return returnResult;
        }
    }
}
