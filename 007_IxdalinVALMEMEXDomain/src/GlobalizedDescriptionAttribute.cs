using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// VALMEMEX Globalized Description Attribute for use with Property Grid.<br />
    /// Replacement for Ixdalin.Utilties.GlobalizedDescriptionAttribute which is used with the Max 3000 panel.
    /// </summary>
    /// <seealso cref="System.ComponentModel.DescriptionAttribute" />
    public class GlobalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// The replaced.
        /// </summary>
        private bool m_Replaced;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalizedDescriptionAttribute"/> class.
        /// </summary>
        /// <param name="description">The description.</param>
        public GlobalizedDescriptionAttribute(string description) : base(description)
        {
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                if (!m_Replaced)
                {
                    // Set before the lookup so it runs only on the first read, even when no
                    // resource exists and the key stays as the description.
                    m_Replaced = true;
                    // The text passed to the constructor serves as the resource key.
                    string globalizedString = GlobalizedResourceManager.GetString(base.Description);
                    if (globalizedString != null)
                    {
                        DescriptionValue = globalizedString;
                    }
                }
                return base.Description;
            }
        }
    }
}
