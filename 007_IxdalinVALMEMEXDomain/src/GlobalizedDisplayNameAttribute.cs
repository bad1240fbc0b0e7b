using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// VALMEMEX Globalized Display Name Attribute for use with Property Grid.<br />
    /// Replacement for Ixdalin.Utilties.GlobalizedDisplayNameAttribute which is used with the Max 3000 panel.
    /// </summary>
    /// <seealso cref="System.ComponentModel.DisplayNameAttribute" />
    public class GlobalizedDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// The replaced.
        /// </summary>
        private bool m_Replaced;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalizedDisplayNameAttribute"/> class.
        /// </summary>
        /// <param name="displayName">Display name.</param>
        public GlobalizedDisplayNameAttribute(string displayName) : base(displayName)
		{
		}

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public override string DisplayName
		{
			get
			{
				if (!m_Replaced)
				{
					// Set before the lookup so it runs only on the first read, even when no
					// resource exists and the key stays as the name.
					m_Replaced = true;
					// The text passed to the constructor serves as the resource key.
					string globalizedString = GlobalizedResourceManager.GetString(base.DisplayName);
					if (globalizedString != null)
					{
						DisplayNameValue = globalizedString;
					}
				}
				return base.DisplayName;
			}
		}
	}
}
