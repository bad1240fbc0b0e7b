/*
 * Validates an optional string property. An empty string passes outright, while any other text
 * must avoid the banned characters and fit the character-length range. The banned list is used
 * exactly as given, with no ';' added. When modify is set, over-long text is cut and written back
 * through the enumerator from the first constructor; results go through the static Message shared
 * by PropertyValidatorBase validators.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PropertyValidatorStringMinZeroMaxLength : PropertyValidatorBase
    {
        private int m_MaxLength;
        private int m_MinLength;
        private char[] m_InvalidCharacters;
        public char[] InvalidCharacters => m_InvalidCharacters;
        public PropertyEnumerator porpEnumerator;
        public int MaxLength => m_MaxLength;
        public int MinLength => m_MinLength;

        public PropertyValidatorStringMinZeroMaxLength(PropertyEnumerator propEnum, int minLength, int maxLength, char[] invalidCharacters)
        {
            m_MaxLength = maxLength;
            m_MinLength = minLength;
            m_InvalidCharacters = invalidCharacters;
            porpEnumerator = propEnum;
        }

        public PropertyValidatorStringMinZeroMaxLength(int minLength, int maxLength, char[] invalidCharacters)
        {
            m_MaxLength = maxLength;
            m_MinLength = minLength;
            m_InvalidCharacters = invalidCharacters;
        }

        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            bool returnResult = true;

            if (value == null)
            {
                return true;
            }
            string stringValue = value as string;

            // Skipping every check for empty text lets it pass whatever m_MinLength is. With min
            // 3, "" passes while "ab" fails.
            if (stringValue.Length > 0)
            {
                try
                {
                    // Validate for invalid characters
                    foreach (char invalidChar in m_InvalidCharacters)
                    {
                        // The first banned character found sets the message and ends Check, so the
                        // length test never runs.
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
                    // Non-empty text made only of spaces fails here, even though an empty string
                    // would have passed.
                    returnResult = stringValue.Length <= m_MaxLength && stringValue.Length >= m_MinLength
                        && !string.IsNullOrEmpty(trimmedValue);
                    if (modify && !returnResult && stringValue.Length > m_MaxLength)
                    {
                        // Only text over the maximum length is cut back to it.
                        stringValue = stringValue.Substring(0, m_MaxLength);
                        // Check still returns false after cutting. With the second constructor,
                        // porpEnumerator is null and the cut value is not written.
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
            }

            // For empty text, returnResult is still true at this point, so Message is cleared.
            if (!returnResult)
            {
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
