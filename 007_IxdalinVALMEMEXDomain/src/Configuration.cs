using System;
using System.Text;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines any subcategory.
    /// </summary>
    public class SubCategoryAttribute : Attribute
    {
        private string m_SubCategory;

        /// <summary>
        /// Initializes a new instance of the SubCategoryAttribute class.
        /// </summary>
        /// <param name="subcategory">Sub category.</param>
        public SubCategoryAttribute(string subcategory)
        {
            m_SubCategory = subcategory;
        }

        /// <summary>
        /// Gets sub category.
        /// </summary>
        public virtual string SubCategory
        {
            get
            {
                return m_SubCategory;
            }
        }

        /// <summary>
        /// SubCategory Value.
        /// </summary>
        protected string SubCategoryValue
        {
            get
            {
                return m_SubCategory;
            }
            set
            {
                m_SubCategory = value;
            }
        }

    }

    /// <summary>
    /// Defines globalized sub category.
    /// </summary>
    public class GlobalizedSubCategoryAttribute : SubCategoryAttribute
    {
        private bool m_Replaced;

        /// <summary>
        /// Initializes a new instance of the GlobalizedSubCategoryAttribute class.
        /// </summary>
        /// <param name="subcategory">Name of the subcategory.</param>
        public GlobalizedSubCategoryAttribute(string subcategory)
            : base(subcategory)
        {
        }

        /// <summary>
        /// Gets the Sub category.
        /// <para>
        /// NOTE: It is important to hold off on the translation of SubCategory until
        /// request time because the SubCategory may depend on parentcomponent.
        /// Don't call GetString in constructor!
        /// </para>
        /// </summary>
        public override string SubCategory
        {
            get
            {
                // Translation runs once on first read, so the stored key is replaced by its text;
                // a missing resource leaves null afterwards.
                if (!m_Replaced)
                {
                    m_Replaced = true;
                    // Deferring the lookup until first read lets the text depend on the component
                    // context at request time.
                    SubCategoryValue = GlobalizedResourceManager.GetString(base.SubCategory);
                }

                return base.SubCategory;
            }
        }
    }

    /// <summary>
    /// Represents the BrowabilityLevel attribute.
    /// </summary>
    public class BrowsableLevelAttribute : Attribute
    {
        /// <summary>
        /// The browsability level of a property.
        /// </summary>
        private BrowsableLevelTypes m_Level;

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowsableLevelAttribute"/> class.
        /// </summary>
        /// <param name="level">Browsability level.</param>
        public BrowsableLevelAttribute(BrowsableLevelTypes level)
        {
            m_Level = level;
        }

        /// <summary>
        /// Gets the browsability level of the attribute.
        /// </summary>
        public BrowsableLevelTypes Level
        {
            get
            {
                return m_Level;
            }
        }
    }
}
