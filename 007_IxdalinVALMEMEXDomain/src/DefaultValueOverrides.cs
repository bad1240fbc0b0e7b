using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Maps property names to default values that take the place of the editor's normal defaults.
    /// Keys are unique, and a later add for the same name wins.
    /// </summary>
    public class DefaultValueOverrides
    {
        /// <summary>
        /// Gets a default value given the property name
        /// </summary>
        /// <returns>The object value or null if not found</returns>
        public object GetDefaultValue(string key)
        {
            // An unknown key gives null rather than an exception, so a stored null value cannot be
            // told apart from a missing key.
            if (!m_DefaultValues.ContainsKey(key))
            {
                return null;
            }
            else
            {
                return m_DefaultValues[key];
            }
        }

        /// <summary>
        /// Adds or replaces a default value for the given property name
        /// </summary>
        public void AddDefaultValue(string key, object value)
        {
            // Removing first lets Add replace an existing entry without throwing on a duplicate
            // key.
            if (m_DefaultValues.ContainsKey(key))
            {
                m_DefaultValues.Remove(key);
            }
            m_DefaultValues.Add(key, value);
        }

        /// <summary>
        /// Clears the Default values list.
        /// </summary>
        public void ClearDefaultValues()
        {
            m_DefaultValues.Clear();
        }

        private Dictionary<string, object> m_DefaultValues = new Dictionary<string, object>();
    }
}
