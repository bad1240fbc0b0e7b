/*
 * Checks a string property against two rules, chosen by the first character's code. Text at or
 * over the maximum length whose first character code is above 33 is checked for length and may be
 * trimmed. Text whose first code is below 33, which covers a leading space, control characters and
 * the empty string, is rejected. Both rules set the shared message.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// To handle maximum length to be entered
    /// </summary>
    public class PropertyValidatorFirstCharEmpty : PropertyValidatorBase
    {
        private int m_MaxLength;
        /// <summary>
        /// Set only by the two-argument constructor. Check writes trimmed text through this field,
        /// not through its own propEnum argument.
        /// </summary>
        public PropertyEnumerator porpEnumerator;

        /// <summary>
        /// Gets the maximum length value
        /// </summary>
        public int MaxLength
        {
            get
            {
                return m_MaxLength;
            }
        }

        /// <summary>
        /// Initializes PropertyValidatorFirstCharEmpty
        /// </summary>
        /// <param name="maxLength"></param>
        public PropertyValidatorFirstCharEmpty(PropertyEnumerator propEnum, int maxLength)
        {
            m_MaxLength = maxLength;
            porpEnumerator = propEnum;
        }

        public PropertyValidatorFirstCharEmpty(int maxLength)
        {
            m_MaxLength = maxLength;
        }
        #region IPropertyValidator Members

        /// <summary>
        /// Checks number of allowed characters 
        /// </summary>
        /// <param name="propEnum"></param>
        /// <param name="value"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            if (value == null)
                return true;

            bool isValid = true;
            string valueString = value as string;
            int valueChar = 0;
            if (!string.IsNullOrEmpty(valueString))
            {
                // An empty string leaves valueChar at 0, so it fails the first-character rule.
                valueChar = (int)valueString[0];
            }
            // Example with m_MaxLength 10: the 10-character "Abcdefghij" passes here and a
            // 12-character value fails. " abc" (space, code 32) goes to the first-character rule
            // instead. A first character with code exactly 33 matches neither rule and passes.
            if (valueString.Length >= m_MaxLength && valueChar > 33)
            {
                try
                {
                    isValid = (valueString.Length <= m_MaxLength);
                    if (modify && !isValid)
                    {
                        // With modify set, the value is cut to m_MaxLength and written back when
                        // porpEnumerator is set. The check still returns false and sets the length
                        // message.
                        valueString = valueString.Substring(0, m_MaxLength);
                        if (porpEnumerator != null)
                        {
                            porpEnumerator.Property.Value.SetValue(valueString);
                        }
                    }
                }

                catch (ArgumentOutOfRangeException)
                {
                    return true;
                }

                if (!isValid)
                {
                    PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("TextLengthException"), m_MaxLength);
                }
                else
                {
                    PropertyValidatorBase.Message = string.Empty;
                }

                return isValid;
            }
            else
            {
                if (valueChar < 33)
                {
                    try
                    {
                        if (valueChar < 33)
                        {
                            isValid = false;
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        return true;
                    }

                    if (!isValid)
                    {
                        PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("TextExceptionFirstCharEmpt"));
                    }
                    else
                    {
                        PropertyValidatorBase.Message = string.Empty;
                    }

                    return isValid;
                }
            }
            return isValid;
        }

        #endregion
    }
}
