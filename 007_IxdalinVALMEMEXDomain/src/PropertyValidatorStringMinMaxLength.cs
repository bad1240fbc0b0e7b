/*
 * Validates a string property against banned characters and a character-length range. Check
 * reports the first banned character and returns at once; otherwise it tests the length. When
 * modify is set, it cuts an over-long value and writes it back through the enumerator supplied to
 * the first constructor. Outcomes are reported through the static Message that all
 * PropertyValidatorBase validators share.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PropertyValidatorStringMinMaxLength : PropertyValidatorBase
    {
        private int m_MaxLength;
        private int m_MinLength;
        private char[] m_InvalidCharacters;
        public char[] InvalidCharacters => m_InvalidCharacters;
        public PropertyEnumerator porpEnumerator;
        public int MaxLength => m_MaxLength;
        public int MinLength => m_MinLength;

        public PropertyValidatorStringMinMaxLength(PropertyEnumerator propEnum, int minLength, int maxLength, char[] invalidCharacters)
        {
            m_MaxLength = maxLength;
            m_MinLength = minLength;
            AssignInvalidChars(invalidCharacters);
            porpEnumerator = propEnum;
        }

        public PropertyValidatorStringMinMaxLength(int minLength, int maxLength, char[] invalidCharacters)
        {
            m_MaxLength = maxLength;
            m_MinLength = minLength;
            AssignInvalidChars(invalidCharacters);
        }

        /// <summary>
        /// Adds ';' to the caller's banned characters, so ';' is always banned. When the array is
        /// null, only ';' is banned.
        /// </summary>
        private void AssignInvalidChars(char[] invalidCharacters)
        {
            try
            {
                char[] _invalidCharacters = invalidCharacters;
                // Example: {'<','>'} becomes {'<','>',';'}. A null array throws when its Length is
                // read and falls into the catch.
                m_InvalidCharacters = new char[invalidCharacters.Length + 1];
                _invalidCharacters.CopyTo(m_InvalidCharacters, 0);
                m_InvalidCharacters[m_InvalidCharacters.Length - 1] = ';';
            }
            catch
            {
                m_InvalidCharacters = new char[] { ';' };
            }
        }

        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            bool returnResult = true;

            if (value == null)
            {
                // A null value passes without any checks.
                return true;
            }
            string stringValue = value as string;

            try
            {
                // Validate for invalid characters
                foreach (char invalidChar in m_InvalidCharacters)
                {
                    // String.Contains compares ordinally, so matching is case-sensitive, and the
                    // first banned character hit decides the message.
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
                // Whitespace-only text fails even when m_MinLength is 0. With min 1 and max 5,
                // "abc" passes, while "   " and "abcdef" fail.
                returnResult = stringValue.Length <= m_MaxLength && stringValue.Length >= m_MinLength && !string.IsNullOrEmpty(trimmedValue);
                if (modify && !returnResult && stringValue.Length > m_MaxLength)
                {
                    // When modify is set, a value longer than the maximum is cut to the maximum.
                    stringValue = stringValue.Substring(0, m_MaxLength);
                    // With modify set, "abcdef" is cut to "abcde" and written through
                    // porpEnumerator, yet this call still returns false. When the second
                    // constructor was used, porpEnumerator is null and nothing is written.
                    if (porpEnumerator != null)
                    {
                        porpEnumerator.Property.Value.SetValue(stringValue);
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // An ArgumentOutOfRangeException raised in the checks makes the value pass.
                return true;
            }

            if (!returnResult)
            {
                // The message names both bounds as arguments 0 and 1.
                PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("TextMinMaxLengthException"), m_MinLength, m_MaxLength);
            }
            else
            {
                PropertyValidatorBase.Message = string.Empty;
            }

            return returnResult;
        }
    }
}
