using System;

namespace Ixdalin.Utilities.Reflection
{
    /// <summary>
    /// Marks a property that the reference search of <see cref="Reflection"/> does not walk
    /// (back references and derived lists that would report the same object twice).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class ReflectionIgnoreAttribute : Attribute
    {
        private readonly bool m_Ignore;

        /// <summary>
        /// Initializes a new instance of the ReflectionIgnoreAttribute class.
        /// </summary>
        /// <param name="ignore">True to leave the property out of the search.</param>
        public ReflectionIgnoreAttribute(bool ignore)
        {
            m_Ignore = ignore;
        }

        /// <summary>
        /// Gets whether the property is left out of the search.
        /// </summary>
        public bool Ignore
        {
            get { return m_Ignore; }
        }
    }
}
