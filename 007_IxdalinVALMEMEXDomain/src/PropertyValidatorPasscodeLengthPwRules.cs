/*
 * Validates a password-rule passcode: the text must be from 8 characters up to the configured
 * Length, inclusive. A failure is reported through the static Message shared by
 * PropertyValidatorBase validators.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PropertyValidatorPasscodeLengthPwRules : PropertyValidatorBase
    {
        private int m_Length;
        public int Length => m_Length;

        public PropertyValidatorPasscodeLengthPwRules(PropertyEnumerator propEnum, int Length)
        {
            m_Length = Length;
        }

        public PropertyValidatorPasscodeLengthPwRules(int Length)
        {
            m_Length = Length;
        }

        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            bool returnResult = true;

            if (value == null)
            {
                // A null value passes without touching Message.
                return true;
            }
            string stringValue = value as string;

            try
            {
                PropertyValidatorBase.Message = string.Empty; //reset message prior to continued validation.

                // Validate for length
                string newEmailText = stringValue;
                // With Length 16, lengths 8 through 16 pass while 7 and 17 fail. A Length below 8
                // rejects every value.
                returnResult = !string.IsNullOrEmpty(newEmailText) && (newEmailText.Length >= 8) && !(newEmailText.Length > m_Length);
                if (!returnResult)
                {
                    // Both bounds reach the localized text as arguments 0 and 1.
                    PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("PanelUserPinTooLongExceptionPWRulesLength"), 8, m_Length);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return true;
            }
            return returnResult;
        }
    }
}
