using System.Collections.Generic;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter class for user types.
    /// </summary>
    public class PanelUserOptions : IEnumConverter
    {
        /// <summary>
        /// These lists are static and shared by every caller. They are filled once by the static
        /// constructor.
        /// </summary>
        private static List<UserTypes> m_SystemUserTypes;
        private static List<UserTypes> m_HumanUserTypes;
        private static List<UserTypes> m_BlocklockUserTypes;
        private static List<UserTypes> m_CreatableUserTypes;

        /// <summary>
        /// Every user type that GetAccountType must classify has to be added to exactly one of the
        /// human, system or blocklock lists here.
        /// </summary>
        static PanelUserOptions()
        {
            m_SystemUserTypes = new List<UserTypes>();
            m_HumanUserTypes = new List<UserTypes>();
            m_BlocklockUserTypes = new List<UserTypes>();
            m_CreatableUserTypes = new List<UserTypes>();

            m_BlocklockUserTypes.Add(UserTypes.MasterKey);

            m_HumanUserTypes.Add(UserTypes.CardKey);
            m_HumanUserTypes.Add(UserTypes.KeypadCode);
            m_HumanUserTypes.Add(UserTypes.CardPlusCode);
            m_HumanUserTypes.Add(UserTypes.CardOrCode);
            m_HumanUserTypes.Add(UserTypes.RemoteKey);
            m_HumanUserTypes.Add(UserTypes.OnVifUser);
            m_HumanUserTypes.Add(UserTypes.AmplifiedDuress);
            m_HumanUserTypes.Add(UserTypes.SmartCardKey);
            m_HumanUserTypes.Add(UserTypes.OnVifUser6);
            m_HumanUserTypes.Add(UserTypes.OnVifUser7);

            m_SystemUserTypes.Add(UserTypes.IntelliKey);
            m_SystemUserTypes.Add(UserTypes.IxdalinEmployeeKey);

            // The user types PanelUser itself works with (a new user is a User; the standard,
            // temporary and one-time groups of PanelUser) are people too; the factory's default
            // installer is the panel's own account.
            m_HumanUserTypes.AddRange(new[] { UserTypes.User, UserTypes.Installer, UserTypes.NonDefaultInstaller, UserTypes.Service,
                UserTypes.AccessOnlyUser, UserTypes.TemporaryUser, UserTypes.TemporaryInstaller, UserTypes.OneTimeUser, UserTypes.OneTimeInstaller,
                UserTypes.DeOpenUser, UserTypes.DeOpenTemporaryUser, UserTypes.DeOpenOneTimeUser, UserTypes.DeTimerUser, UserTypes.DeTimerTemporaryUser,
                UserTypes.DeTimerOneTimeUser, UserTypes.DeDoorUser, UserTypes.DeDoorTemporaryUser, UserTypes.DeDoorOneTimeUser });
            m_SystemUserTypes.Add(UserTypes.IxdalinInstaller);

            // Every creatable type is also listed as human, so each one classifies as a Human
            // account.
            m_CreatableUserTypes.Add(UserTypes.KeypadCode);
            m_CreatableUserTypes.Add(UserTypes.CardPlusCode);
            m_CreatableUserTypes.Add(UserTypes.CardOrCode);
            m_CreatableUserTypes.Add(UserTypes.SmartCardKey);
            m_CreatableUserTypes.Add(UserTypes.OnVifUser6);
            m_CreatableUserTypes.Add(UserTypes.OnVifUser7);
        }

        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as UserTypes.
            return ConvertToString((UserTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            return typeof(UserTypes);
        }
        #endregion

        /// <summary>
        /// This returns the shared list itself, so adding to or removing from it changes the result
        /// for every caller.
        /// </summary>
        public static List<UserTypes> BlockLockUserTypes
        {
            get { return m_BlocklockUserTypes; }
        }
        
        public static List<UserTypes> HumanUserTypes
        {
            get { return m_HumanUserTypes; }
        }
        
        public static List<UserTypes> SystemUserTypes
        {
            get { return m_SystemUserTypes; }
        }
        
        public static List<UserTypes> CreatableUserTypes
        {
            get { return m_CreatableUserTypes; }
        }
        
        /// <summary>
        /// The lists are checked in the order human, system, blocklock. A type in none of them,
        /// Unused for example, throws ApplicationException.
        /// </summary>
        public static UserAccountTypes GetAccountType(UserTypes userType)
        {
            if (m_HumanUserTypes.Contains(userType))
            {
                return UserAccountTypes.Human;
            }
            else if(m_SystemUserTypes.Contains(userType))
            {
                return UserAccountTypes.System;
            }
            else if(m_BlocklockUserTypes.Contains(userType))
            {
                return UserAccountTypes.Blocklock;
            }

            throw new System.ApplicationException(string.Format("Unable to determine account type for user type {0}", userType));
        }
        
        public static string ConvertToString(UserTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }
        
        public static UserTypes ConvertFromString(string value)
        {
            // Unused is handed to GetEnumFromString as the default. GetAccountType throws for
            // Unused, since it is in none of the lists.
            return (UserTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(PanelUserOptions), MAP.Core.UserTypes.Unused);
        }
    }

    /// <summary>
    ///  Type converter class for user types.
    /// </summary>
    internal class PanelUserConverter : DropDownConverter
    {
        #region DropDownConverter (Overridden) Members

        /// <summary>
        /// Gets the type of the converter to use.
        /// </summary>
        public override System.Type ConverterType
        {
            get
            {
                return typeof(PanelUserOptions);
            }
        }

        /// <summary>
        /// We only display those user types that can be created (no intellikeys, systems, etc.)
        /// </summary>
        /// <param name="context">The context object.</param>
        /// <returns>Collection.</returns>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            // The list is filtered to creatable types, so intellikey, employee-key and master-key
            // users never appear as choices.
            List<string> creatableTypes = new List<string>();
            IEnumConverter converter = System.Activator.CreateInstance(ConverterType) as IEnumConverter;

            // Entries keep the order of Enum.GetValues, which sorts by underlying value, not the
            // order of CreatableUserTypes.
            foreach(System.Enum enumerator in System.Enum.GetValues(converter.GetConvertingType()))
            {
                if(PanelUserOptions.CreatableUserTypes.Contains((UserTypes)enumerator))
                {
                    creatableTypes.Add(converter.ToString(enumerator));
                }
            }

            // A type the UI cannot create is shown as its current value but is not offered in the
            // list.
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(creatableTypes);
        }
        #endregion
    }
}
