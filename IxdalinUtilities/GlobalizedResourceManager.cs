using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Looks up translated strings, either from resources embedded in the calling assembly
    /// (e.g. "Languages.UI") or from a .resources file in a folder. All instances share the
    /// culture set by <see cref="SetCultureName"/>.
    /// </summary>
    public class GlobalizedResourceManager
    {
        #region Fields
        private static CultureInfo s_Culture;
        private readonly ResourceManager m_ResourceManager;
        private readonly bool m_IsExternal;
        #endregion

        #region Constructors

        /// <summary>
        /// Uses the embedded resources of the calling assembly whose name ends with the base name.
        /// </summary>
        /// <param name="baseName">Base name, e.g. "Languages.UI" or "DefaultSettings.Default".</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GlobalizedResourceManager(string baseName)
        {
            Assembly callingAssembly = Assembly.GetCallingAssembly();
            List<Assembly> assemblies = new List<Assembly> { callingAssembly };
            // Should the caller have been inlined elsewhere, the other loaded assemblies are searched too.
            assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies());

            foreach (Assembly assembly in assemblies)
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }

                // The manifest name carries the assembly's root namespace in front of the base name.
                foreach (string resourceName in assembly.GetManifestResourceNames())
                {
                    if (resourceName == baseName + ".resources" || resourceName.EndsWith("." + baseName + ".resources"))
                    {
                        m_ResourceManager = new ResourceManager(resourceName.Substring(0, resourceName.Length - ".resources".Length), assembly);
                        return;
                    }
                }
            }

            m_ResourceManager = new ResourceManager(baseName, callingAssembly);
        }

        /// <summary>
        /// Uses the file "baseName.resources" in the given folder (translations swapped without rebuilding).
        /// </summary>
        /// <param name="baseName">Base name of the resource file.</param>
        /// <param name="resourceDir">Folder holding the file.</param>
        public GlobalizedResourceManager(string baseName, string resourceDir)
        {
            m_ResourceManager = ResourceManager.CreateFileBasedResourceManager(baseName, resourceDir, null);
            m_IsExternal = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether looked-up strings are returned in upper case.
        /// </summary>
        public bool UseUpperCase { get; set; }

        /// <summary>
        /// Gets whether the strings come from a resource file outside the program.
        /// </summary>
        public bool IsExternal
        {
            get { return m_IsExternal; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the culture all resource managers translate to.
        /// </summary>
        /// <param name="cultureName">Culture name, e.g. "de-DE".</param>
        public static void SetCultureName(string cultureName)
        {
            s_Culture = CultureInfo.GetCultureInfo(cultureName);
        }

        /// <summary>
        /// Gets the translated string for a key.
        /// </summary>
        /// <param name="name">Resource key.</param>
        /// <returns>The string, or null when the key does not exist.</returns>
        public string GetString(string name)
        {
            return GetString(name, true);
        }

        /// <summary>
        /// Gets the translated string for a key.
        /// </summary>
        /// <param name="name">Resource key.</param>
        /// <param name="allowUpperCase">False returns the text as stored even when <see cref="UseUpperCase"/> is set (values that are parsed).</param>
        /// <returns>The string, or null when the key does not exist.</returns>
        public string GetString(string name, bool allowUpperCase)
        {
            CultureInfo culture = s_Culture ?? CultureInfo.CurrentUICulture;
            string value;

            try
            {
                value = m_ResourceManager.GetString(name, culture);
            }
            catch (MissingManifestResourceException)
            {
                value = null;
            }

            if (value != null && UseUpperCase && allowUpperCase)
            {
                value = value.ToUpper(culture);
            }

            return value;
        }
        #endregion
    }
}
