/*
 * Groups the qualifying conditions of a scheduled action into one Qualification package holding at
 * most one SpecialDaysPackage and one CheckArmingStatePackage. When writing, callers attach
 * children through AddPackage. When reading, the static Deserialize walks the children, dispatches
 * each by its Type to the matching package's Deserialize, and stores the results on the
 * ScheduledAction.
 */
using Ixdalin.VALMEMEX.Domain;
using log4net;
using System;
using System.Reflection;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class QualificationPackage : ConfigPackage
    {
        public static readonly string PackageName = "Qualification";
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private bool m_HasSpecialDaysPackage = false;
        private bool m_HasCheckArmingStatePackage = false;

        public QualificationPackage()
        {
        }

        /// <summary>
        /// The name is the action name followed by _Qualifications_, so Lobby gives
        /// Lobby_Qualifications_.
        /// </summary>
        public QualificationPackage(string scheduledActionName)
            : base(PackageName, String.Format("{0}_", String.Format("{0}_Qualifications", scheduledActionName)))
        {
        }

        public void AddPackage(SpecialDaysPackage specialDaysPackage)
        {
            // Each overload refuses a second child of its kind and checks before AddItem, so the
            // list never holds two.
            if (m_HasSpecialDaysPackage)
            {
                throw new ApplicationException("Qualification package may only have one SpecialDaysPackage");
            }
            AddItem(specialDaysPackage);
            m_HasSpecialDaysPackage = true;
        }

        public void AddPackage(CheckArmingStatePackage checkArmingStatePackage)
        {
            if (m_HasCheckArmingStatePackage)
            {
                throw new ApplicationException("Qualification package may only have one CheckArmingStatePackage");
            }
            AddItem(checkArmingStatePackage);
            m_HasCheckArmingStatePackage = true;
        }

        public static void Deserialize(ConfigPackage configPackage, ScheduledAction scheduledAction)
        {
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Deserializing QualificationPackage: {0}", configPackage.Name);
            }

            // Only child packages are allowed; a bare item, or a package of any other type, throws
            // ApplicationException.
            foreach (Item item in configPackage.Items)
            {
                ConfigPackage package = item as ConfigPackage;
                if (package != null)
                {
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("Package Name: {0}", package.Type);
                    }

                    if (package.Type == SpecialDaysPackage.PackageName)
                    {
                        SpecialDaysPackage.Deserialize(package, scheduledAction);
                    }
                    else if (package.Type == CheckArmingStatePackage.PackageName)
                    {
                        scheduledAction.AreaArmConstraint = CheckArmingStatePackage.Deserialize(package, scheduledAction);
                    }
                    else
                    {
                        throw new ApplicationException(string.Format("Invalid package type '{0}' for Qualification Package", package.Type));
                    }
                }
                else
                {
                    throw new ApplicationException("Qualification Package can only contain packages.");
                }
            }

            // When there was no CheckArmingState child and the action had no constraint
            // beforehand, a default constraint is installed, so AreaArmConstraint is never null
            // after a successful call.
            if (scheduledAction.AreaArmConstraint == null)
            {
                scheduledAction.AreaArmConstraint = new ScheduledActionAreaArmConstraint();
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
