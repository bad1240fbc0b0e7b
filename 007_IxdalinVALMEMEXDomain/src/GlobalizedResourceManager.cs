using System;
using System.IO;
using System.Text;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Provides the translated strings of the domain resources.
    /// </summary>
    public class GlobalizedResourceManager
    {
        #region Fields
        private static Ixdalin.Utilities.GlobalizedResourceManager m_ResourceManager;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the static resource manager, preferring the resource file
        /// in the local resource directory when it exists.
        /// </summary>
        static GlobalizedResourceManager()
        {
            // A resource file in this local folder overrides the embedded resources, allowing
            // translations to be swapped without rebuilding.
            if (File.Exists("C:\\ValmemexMapResourceFiles\\Domain.resources"))
            {
                m_ResourceManager = new Ixdalin.Utilities.GlobalizedResourceManager("Domain", "C:\\ValmemexMapResourceFiles\\");
                return;
            }

            m_ResourceManager = new Ixdalin.Utilities.GlobalizedResourceManager("Languages.Domain");
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the translated string for the specified resource name.
        /// </summary>
        /// <param name="name">Resource name.</param>
        /// <returns>Translated string.</returns>
        public static string GetString(string name)
        {
            // Returns null for missing names; callers above test for null to decide whether a
            // translation exists.
            return m_ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the translated string for an enum value.
        /// </summary>
        /// <param name="value">Enum value.</param>
        /// <returns>Translated string, or the enum value name if no translation exists.</returns>
        public static string GetEnumString(Enum value)
        {
            // The key is the enum type name and value name, for example CALDELIOBusModeTypes.Classic.
            string enumString = GetString(String.Format("{0}.{1}",
                Ixdalin.Utilities.Reflection.Reflection.GetType(value).Name, value));

            if (enumString != null)
            {
                return enumString;
            }

            // Without a translation the enum name itself is shown, which FromString can still map
            // back because comparison uses the same texts.
            return value.ToString();
        }

        /// <summary>
        /// Gets the enum value whose translated string matches the specified string.
        /// </summary>
        /// <param name="value">Translated string.</param>
        /// <param name="converterType">Type of the enum converter.</param>
        /// <param name="defaultValue">Value returned when no match is found.</param>
        /// <returns>Matching enum value.</returns>
        public static Enum GetEnumFromString(string value, Type converterType, Enum defaultValue)
        {
            // The converter type must implement IEnumConverter and have a parameterless
            // constructor, otherwise converter is null and the loop throws.
            IEnumConverter converter = Activator.CreateInstance(converterType) as IEnumConverter;

            foreach (Enum enumValue in Enum.GetValues(converter.GetConvertingType()))
            {
                // Values whose texts are equal cannot be told apart; the first in enum order wins.
                if (GetEnumString(enumValue) == value)
                {
                    return enumValue;
                }
            }

            return defaultValue;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the underlying resource manager.
        /// </summary>
        public static Ixdalin.Utilities.GlobalizedResourceManager ResourceManager
        {
            get
            {
                return m_ResourceManager;
            }
        }
        #endregion
    }
}
