/*
 * Validates a PIN-style passcode: the text must be exactly the configured length and numeric. Each
 * failure sets the shared static Message to a localized reason.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PropertyValidatorPasscodeLength : PropertyValidatorBase
    {
        private int m_Length;
        public int Length => m_Length;

        public PropertyValidatorPasscodeLength(PropertyEnumerator propEnum, int Length)
        {
            m_Length = Length;   
        }

        public PropertyValidatorPasscodeLength(int Length)
        {
            m_Length = Length;
        }

        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            bool returnResult = true;

            if (value == null)
            {
                // A null value passes and leaves Message untouched.
                return true;
            }
            string stringValue = value as string;

            try
            {
                PropertyValidatorBase.Message = string.Empty; //reset message prior to continued validation.

                // Validate for length
                string newEmailText = stringValue;
                // The length must match exactly, not merely stay under the limit. With Length 4,
                // both "123" and "12345" fail here.
                returnResult = !string.IsNullOrEmpty(newEmailText) && newEmailText.Length == m_Length;
                if (!returnResult)
                {
                    PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("PanelUserPinTooLongException"), m_Length);
                }
                else
                {
                    PropertyValidatorBase.Message = string.Empty; //reset message prior to continued validation.
                    int newVal = 0;
                    // The raw length already equals m_Length, so the trimmed-length test rejects
                    // leading or trailing spaces; " 123" trims to 3. int.TryParse accepts a
                    // leading sign and only Int32-range values, so a 10-digit code such as
                    // "9999999999" can pass only through Ixdalin.Utilities.Number.IsNumber.
                    if (!(newEmailText.Trim().Length == m_Length && (int.TryParse(newEmailText, out newVal) || Ixdalin.Utilities.Number.IsNumber(newEmailText))))
                    {
                        returnResult = false;
                        PropertyValidatorBase.Message = GlobalizedResourceManager.GetString("PanelUserPinNonNumericException");
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // An ArgumentOutOfRangeException raised during the checks makes the value pass.
                return true;
            }
            return returnResult;
        }
    }
}
