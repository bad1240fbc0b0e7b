using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// To handle invalid characters to be entered
    /// </summary>
    public class PropertyValidatorInvalidCharacter : PropertyValidatorBase
    {
        /// <summary>
        /// The stored set is always the caller's characters plus a ';' added at the end.
        /// </summary>
        private char[] m_InvalidCharacters;

        /// <summary>
        /// Gets the invalid characters
        /// </summary>
        public char[] InvalidCharacters
        {
            get
            {
                return m_InvalidCharacters;
            }
        }

        /// <summary>
        /// Initializes PropertyValidatorInvalidCharacter
        /// </summary>
        /// <param name="invalidCharacters"></param>
        public PropertyValidatorInvalidCharacter(PropertyEnumerator propEnum, char[] invalidCharacters)
        {
            AssignInvalidChars(invalidCharacters);
        }

        /// <summary>
        /// Initializes PropertyValidatorInvalidCharacter
        /// </summary>
        /// <param name="invalidCharacters"></param>
        public PropertyValidatorInvalidCharacter(params char[] invalidCharacters)
        {
            AssignInvalidChars(invalidCharacters);
        }

        private void AssignInvalidChars(char[] invalidCharacters)
        {
            try
            {
                char[] tempChar = invalidCharacters;
                // The array is one slot longer so ';' can go in the last position.
                m_InvalidCharacters = new char[invalidCharacters.Length + 1];
                tempChar.CopyTo(m_InvalidCharacters, 0);
                m_InvalidCharacters[m_InvalidCharacters.Length - 1] = ';';
            }
            catch
            {
                // If the copy fails, for example on a null input, only ';' is banned.
                m_InvalidCharacters = new char[] { ';' };
            }
        }
        #region IPropertyValidator Members

        /// <summary>
        /// Checks for invalid characters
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
            // Only the first offending character, in array order, is reported in the message.
            foreach (char c in m_InvalidCharacters)
            {
                if (value.ToString().Contains(c.ToString()))
                {
                    isValid = false;
                    PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("InvalidCharacterException"), c);
                    break;
                }
            }
            if (isValid)
            { 
                PropertyValidatorBase.Message = string.Empty;
            }
            return isValid;
        }

        #endregion
    }
}
