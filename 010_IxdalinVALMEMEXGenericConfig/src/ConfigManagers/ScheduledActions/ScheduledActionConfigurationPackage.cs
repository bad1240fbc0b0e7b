/*
 * Builds and reads the configuration package for one scheduled action. On write, the constructor
 * stores two yes/no flags as items, and the AddPackage overloads attach at most one schedule
 * package, at most one qualification package and any number of action packages. On read,
 * Deserialize walks the package's items, turns the two flag items into properties of a new
 * ScheduledAction, and hands each nested package to the matching sub-package deserializer based on
 * its Type. Trigger packages written by SkedCfgManager are skipped, and any other nested type
 * aborts the read.
 */
using System;
using System.Reflection;
using log4net;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class ScheduledActionConfigurationPackage : ConfigPackage
    {
        /// <summary>
        /// The Type string that ScheduledActionPackage.Deserialize matches against, so writer and
        /// reader stay in step through this one value.
        /// </summary>
        public static readonly string PackageName = "ScheduledActionConfiguration";
        /// <summary>
        /// These flags count only sub-packages attached through the AddPackage overloads; packages
        /// added directly with AddItem are not counted.
        /// </summary>
        bool m_HasSchedulePackage = false;
        bool m_HasQualificationPackage = false;
        static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ScheduledActionConfigurationPackage()
        { }

        public ScheduledActionConfigurationPackage(string name, bool canKeypadEditSchedule, bool processIfMissed)
            : base(PackageName, name)
        {

            // These item names must match the strings Deserialize compares at the
            // IsScheduleEditable and ExecuteEvenWhenUserChangeTime checks; values are written with
            // BoolToYesNo and read back with ConfigManager.IsTrue.
            AddItem(new ConfigItem("IsScheduleEditable", ConfigWriterHelper.BoolToYesNo(canKeypadEditSchedule)));
            AddItem(new ConfigItem("ExecuteEvenWhenUserChangeTime", ConfigWriterHelper.BoolToYesNo(processIfMissed)));
        }

        public void AddPackage(SchedulePackage schedulePackage)
        {
            // A second call throws before AddItem, so the package keeps only the first schedule.
            if (m_HasSchedulePackage)
            {
                throw new ApplicationException("ScheduledActionConfiguration may only have one SchedulePackage");
            }
            AddItem(schedulePackage);
            m_HasSchedulePackage = true;
        }

        public void AddPackage(QualificationPackage qualificationPackage)
        {
            if (m_HasQualificationPackage)
            {
                throw new ApplicationException("ScheduledActionConfiguration may only have one QualificationPackage");
            }
            AddItem(qualificationPackage);
            m_HasQualificationPackage = true;
        }

        /// <summary>
        /// There is no limit here; each action becomes its own item, in call order.
        /// </summary>
        public void AddPackage(ActionPackage actionPackage)
        {
            AddItem(actionPackage);
        }

        /// <summary>
        /// The result is named after the package's Name; any property whose item is absent keeps
        /// the ScheduledAction default.
        /// </summary>
        public static ScheduledAction Deserialize(ConfigPackage configPackage, MapSecurityPanel panel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deserializing ScheduledActionConfigurationPackage: {0}", configPackage.Name);
            }
            ScheduledAction newScheudledAction = new ScheduledAction(configPackage.Name, panel);

            foreach (Item item in configPackage.Items)
            {
                ConfigItem ci = item as ConfigItem;
                if (ci != null)
                {
                    // These are two independent checks, not an else-if chain; a ConfigItem with
                    // any other name is ignored without a log entry.
                    if (ci.Item == "IsScheduleEditable")
                    {
                        newScheudledAction.MayBeEditedAtKeypad = ConfigManager.IsTrue(ci.Value);
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("IsScheduleEditable: {0}", ci.Value);
                        }
                    }
                    if (ci.Item == "ExecuteEvenWhenUserChangeTime")
                    {
                        newScheudledAction.ProcessIfMissed = ConfigManager.IsTrue(ci.Value);
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("ExecuteEvenWhenUserChangeTime: {0}", ci.Value);
                        }
                    }
                }
                else
                {
                	// Items that are neither ConfigItem nor ConfigPackage fall through both casts
                	// and are ignored.
                	ConfigPackage inner = item as ConfigPackage;
                	if (inner != null)
                	{
                		if (inner.Type == SchedulePackage.PackageName)
                		{
                            // The action being built is passed in, and the result replaces
                            // TimeConstraint, so a second schedule package in the input would
                            // overwrite the first.
                            newScheudledAction.TimeConstraint = SchedulePackage.Deserialize(inner, newScheudledAction);
                		}
                		else if (inner.Type == QualificationPackage.PackageName)
                		{
                            // The action is passed in, and nothing is assigned from this call
                            // here.
                            QualificationPackage.Deserialize(inner, newScheudledAction);
                		}
                        else if (inner.Type == "Area_Action" || inner.Type == "Output_Action"
                            || inner.Type == "IP_Action")
                        {
                            // Action types are matched by literal strings rather than by a
                            // PackageName constant.
                            ActionPackage.Deserialize(inner, newScheudledAction);
                        }
                        else if (inner.Type == FixedScheduledActionTriggerResponsePackage.PackageName
                                 || inner.Type == "NotificationTriggers")
                        {
                            //Ignore all the hard coded packages.
                            if (m_Logger.IsInfoEnabled)
                            {
                                // These are the packages that
                                // SkedCfgManager.GenerateHardCodedPackages appends on write;
                                // without this branch, reading back a generated file would hit the
                                // throw below.
                                m_Logger.InfoFormat("Skipping package: {0}", inner.Type);
                            }
                        }
                        else
                        {
                            // This aborts the whole file read, because ReadConfigFile rethrows
                            // every exception other than FileNotFoundException.
                            throw new ApplicationException(
                                    string.Format("Invalid contained package in ScheduledActionConfigurationPackages: '{0}'", inner.Type));
                        }	
                    }
                }
            }

            return newScheudledAction;
        }

        public override string ToString()
        {
            return Name;
        }
   }
}
