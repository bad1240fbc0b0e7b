using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// VALMEMEX Globalized Category Attribute for use with Property Grid.<br />
    /// Replacement for Ixdalin.Utilties.GlobalizedCategoryAttribute which is used with the Max 3000 panel.
    /// </summary>
    /// <seealso cref="System.ComponentModel.CategoryAttribute" />
    public class GlobalizedCategoryAttribute : CategoryAttribute
	{
        /// <summary>
        /// The m category
        /// </summary>
        private string m_Category = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalizedCategoryAttribute"/> class.
        /// </summary>
        /// <param name="category">The category.</param>
        public GlobalizedCategoryAttribute(string category) : base(category)
		{
            // Looked up once, when the attribute is built. Without a resource entry, the key
            // itself is shown as the category.
            m_Category = GlobalizedResourceManager.GetString(category);
            if (m_Category == null)
            {
                m_Category = category; 
            }
        }

        /// <summary>
        /// Gets the localized string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected override string GetLocalizedString(string value)
		{
			// Ignores the argument and returns the text resolved in the constructor.
			return m_Category;
		}
	}
}
