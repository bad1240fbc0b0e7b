/*
 * Validates a string property against a regular expression. On a mismatch, it sets the shared
 * message from a resource key, formatted with optional arguments. Every constructor ends in
 * Initialize, which compiles the pattern and stores the key and arguments; a PropertyEnumerator
 * passed to a constructor is not kept. Null values pass.
 */
using System.Text;
using System.Text.RegularExpressions;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class defines validations based on regular expression
    /// </summary>
    public class PropertyValidatorRegex : PropertyValidatorBase
    {
        private Regex m_Regex;
        private string[] m_MessageArgs;

        /// <summary>
        /// Gets RegularExpression
        /// </summary>
        public Regex RegularExpression
        {
            get
            {
                return m_Regex;
            }
        }

        /// <summary>
        /// Defaults to the "InvalidValueException" key, while the constructor taking only a pattern
        /// defaults to "InvalidValueExceptionText".
        /// </summary>
        public PropertyValidatorRegex(PropertyEnumerator propEnum, string regexString) :
            this(propEnum, regexString, "InvalidValueException") { }

        /// <summary>
        /// Always overwritten by Initialize.
        /// </summary>
        private string m_InvalidMessageKey = string.Empty;

        public PropertyValidatorRegex(PropertyEnumerator propEnum, string regexString, string invalidMessageKey) :
            this(propEnum, regexString, invalidMessageKey, new string[0])
        { }

        /// <summary>
        /// Initializes PropertyValidatorRegex
        /// </summary>
        /// <param name="regexString"></param>        
        /// <param name="invalidMessageKey"></param>
        /// <param name="args"></param>
        public PropertyValidatorRegex(PropertyEnumerator propEnum, string regexString, string invalidMessageKey, string[] args)
        {
            Initialize(regexString, invalidMessageKey, args);
        }

        /// <summary>
        /// Initializes PropertyValidatorRegex
        /// </summary>
        /// <param name="regexString"></param>
        public PropertyValidatorRegex(string regexString) :
            this(regexString, "InvalidValueExceptionText")
        { }

        /// <summary>
        /// Initializes PropertyValidatorRegex
        /// </summary>
        /// <param name="regexString"></param>        
        /// <param name="invalidMessageKey"></param>
        public PropertyValidatorRegex(string regexString, string invalidMessageKey)
        {
            Initialize(regexString, invalidMessageKey, new string[0]);
        }

        /// <summary>
        /// Initializes PropertyValidatorRegex
        /// </summary>
        /// <param name="regexString"></param>        
        /// <param name="invalidMessageKey"></param>
        /// <param name="args"></param>
        public PropertyValidatorRegex(string regexString, string invalidMessageKey, string[] args)
        {
            Initialize(regexString, invalidMessageKey, args);
        }

        private void Initialize(string regexString, string invalidMessageKey, string[] messageArgs)
        {
            // An invalid pattern throws ArgumentException here, when the validator is built,
            // rather than at the first check.
            m_Regex = new Regex(regexString);
            m_InvalidMessageKey = invalidMessageKey;
            m_MessageArgs = messageArgs;
        }

        #region IPropertyValidator Members

        /// <summary>
        /// Checks if the value matches the regular expression
        /// </summary>
        /// <param name="value"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            if (value == null)
                return true;

            // IsMatch succeeds on a match anywhere in the text, so a pattern must use ^ and $ to
            // require the whole value to match.
            bool isValid = m_Regex.IsMatch(value as string);
            if (!isValid)
            {
                // With no arguments, the resource text is used as is, so braces in it are not
                // treated as format placeholders.
                if (m_MessageArgs.Length == 0)
                {
                    PropertyValidatorBase.Message = GlobalizedResourceManager.GetString(m_InvalidMessageKey);
                }
                else
                {
                    // The string array is passed as the object[] arguments of string.Format, so
                    // each element fills its own placeholder. For example, args { "1", "8" } fill
                    // {0} and {1}.
                    object[] messageArgs = m_MessageArgs;
                    PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString(m_InvalidMessageKey), messageArgs);
                }
            }
            else
            {
                PropertyValidatorBase.Message = string.Empty;
            }
            return isValid;
        }

        #endregion
    }
}
