/*
 * Maps domain types to localized display names, tooltips, and active and inactive icon indexes for
 * the user interface. The static constructor first calls Localize, which fills the name and
 * tooltip tables from resource strings, and then fills the two icon tables with fixed indexes.
 * GetDisplayName and GetDisplayToolTip read their tables by exact type and fall back to the type's
 * own Name. The icon getters pass their table to LookupIcon, which climbs the base-type chain so
 * that one entry can serve a whole family of subclasses. All four tables are shared static state
 * exposed as live dictionaries, and Localize can be called again later to rebuild only the name
 * and tooltip tables.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Ixdalin.Utilities.Reflection;

using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class contains localized strings for the different object types
    /// </summary>
    public static class DisplayInfo
    {
        #region Attributes

        /// <summary>
        /// Logger named after DisplayInfo's own type; misses and failures are logged, and each call
        /// checks the level first so no message is formatted when that level is off.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Localized display names keyed by exact type, cleared and refilled by every Localize
        /// call.
        /// </summary>
        private static Dictionary<Type, string> m_TypeNames = new Dictionary<Type, string>();

        /// <summary>
        /// Localized tooltips keyed by exact type, also rebuilt by Localize; not every type in the
        /// name table gets an entry here.
        /// </summary>
        private static Dictionary<Type, string> m_TypeToolTips = new Dictionary<Type, string>();

        /// <summary>
        /// Icon indexes per type, filled once in the static constructor and never cleared; callers
        /// normally read them through LookupIcon, which adds a base-type fallback.
        /// </summary>
        private static Dictionary<Type, int> m_TypeActiveIcons = new Dictionary<Type, int>();

        private static Dictionary<Type, int> m_TypeInactiveIcons = new Dictionary<Type, int>();

        #endregion Attributes

        /// <summary>
        /// Every table is filled with Dictionary.Add, which throws on a repeated key, so listing
        /// one type twice in the same table makes this static constructor fail and leaves the whole
        /// class unusable for the rest of the process.
        /// </summary>
        static DisplayInfo()
        {
            Localize();

            // Only types listed here, or reached through LookupIcon's base-type walk, get an
            // active icon; a subclass without its own entry inherits the index of its nearest
            // listed ancestor.
            m_TypeActiveIcons.Add(typeof(BatteryDevice), 81);
            m_TypeActiveIcons.Add(typeof(CanDDIFDevice), 67);
            m_TypeActiveIcons.Add(typeof(CommunicationsDevice), 81);
            m_TypeActiveIcons.Add(typeof(DEModuleDevice), 94);
            m_TypeActiveIcons.Add(typeof(ILSNDevice), 107);
            m_TypeActiveIcons.Add(typeof(ZalnoNexDevice), 98);
            m_TypeActiveIcons.Add(typeof(ZalnoNexPowerDevice), 81);
            m_TypeActiveIcons.Add(typeof(OnboardDDIFDevice), 67);
            m_TypeActiveIcons.Add(typeof(OutputDevice), 82);
            m_TypeActiveIcons.Add(typeof(CaldelioOutputDevice), 82);
            m_TypeActiveIcons.Add(typeof(PointDevice), 86);
            m_TypeActiveIcons.Add(typeof(GenericLogicalDevice), 84);
            m_TypeActiveIcons.Add(typeof(TamperDevice), 84);
            m_TypeActiveIcons.Add(typeof(KeySwitchDevice), 137);
            m_TypeActiveIcons.Add(typeof(CodedArmingDevice), 84);
            m_TypeActiveIcons.Add(typeof(GlassBreakDevice), 84);
            m_TypeActiveIcons.Add(typeof(SmartkeyDoorOpenerDevice), 84);
            m_TypeActiveIcons.Add(typeof(SmartkeyErrorIndicatorDevice), 84);
            m_TypeActiveIcons.Add(typeof(SmartkeyLocalDevice), 84);
            m_TypeActiveIcons.Add(typeof(SmartkeyFaultDoorE43Device), 84);
            m_TypeActiveIcons.Add(typeof(SmartkeyFaultDoorE44Device), 84);
            m_TypeActiveIcons.Add(typeof(PowerSupplyDevice), 92);
            m_TypeActiveIcons.Add(typeof(PrinterDevice), 81);
            m_TypeActiveIcons.Add(typeof(SystemKeypadDevice), 95);
            m_TypeActiveIcons.Add(typeof(ExtendedPoint), 99);
            m_TypeActiveIcons.Add(typeof(BlocklockUnit), 99);
            m_TypeActiveIcons.Add(typeof(Smartkey), 99);
            m_TypeActiveIcons.Add(typeof(CALDELIOExtendedCoupler), 99);

            // Port is the fallback active icon for subclasses of CALDELIOPointPort and CALDELIOOutputPort,
            // because LookupIcon maps those to Port.
            m_TypeActiveIcons.Add(typeof(Port), 81);

            m_TypeActiveIcons.Add(typeof(PanelUser), 104);
            m_TypeActiveIcons.Add(typeof(Area), 96);
            m_TypeActiveIcons.Add(typeof(AccessProfile), 109);
            m_TypeActiveIcons.Add(typeof(SmartkeyProfile), 110);
            m_TypeActiveIcons.Add(typeof(OperationSet), 111);
            m_TypeActiveIcons.Add(typeof(DayModel), 112);
            m_TypeActiveIcons.Add(typeof(TimeModel), 113);
            m_TypeActiveIcons.Add(typeof(AreaTimeModel), 114);
            m_TypeActiveIcons.Add(typeof(Holiday), 115);
            m_TypeActiveIcons.Add(typeof(ScheduledAction), 25);

            m_TypeActiveIcons.Add(typeof(SpeakerOutputDevice), 116);
            m_TypeActiveIcons.Add(typeof(LEDOutputDevice), 117);
            m_TypeActiveIcons.Add(typeof(LEDOutputDeviceforATG420), 117);

            m_TypeActiveIcons.Add(typeof(BellOutputDevice), 118);
            m_TypeActiveIcons.Add(typeof(StrobeOutputDevice), 119);
            m_TypeActiveIcons.Add(typeof(ControlOutputDevice), 120);

           m_TypeActiveIcons.Add(typeof(LoggingEvent), 121);
           m_TypeActiveIcons.Add(typeof(EventGroups), 122);
           m_TypeActiveIcons.Add(typeof(LSPointTypes), 136);
           m_TypeActiveIcons.Add(typeof(BISDevice), 84);

           m_TypeActiveIcons.Add(typeof(VirtualPointDevice), 139);

           m_TypeActiveIcons.Add(typeof(VirtualOutputDevice), 140);

           
            m_TypeActiveIcons.Add(typeof(VirtualKeySwitchDevice), 141);

            m_TypeActiveIcons.Add(typeof(InternalProgramUI), 142);

            m_TypeActiveIcons.Add(typeof(LEDTableDevice), 143);

            m_TypeActiveIcons.Add(typeof(IPReceiver), 81);

            m_TypeActiveIcons.Add(typeof(EthernetDevice), 84);

            m_TypeActiveIcons.Add(typeof(WirelessModemDevice), 84);

            m_TypeActiveIcons.Add(typeof(UserSupervisionDevice), 84);

          


            // The inactive table is separate from the active one, so a type listed in only one of
            // them falls back to a base-type entry in the other.
            m_TypeInactiveIcons.Add(typeof(CALDELIOPointPort), 83);

            m_TypeInactiveIcons.Add(typeof(PointPort), 83);
            m_TypeInactiveIcons.Add(typeof(CALDELIOOutputPort), 83);
            m_TypeInactiveIcons.Add(typeof(OutputPort), 83);

            m_TypeInactiveIcons.Add(typeof(Port), 83);
            m_TypeInactiveIcons.Add(typeof(CanDDIFDevice), 60);
            m_TypeInactiveIcons.Add(typeof(ILSNDevice), 108);
            m_TypeInactiveIcons.Add(typeof(ZalnoNexDevice), 60);
            m_TypeInactiveIcons.Add(typeof(OnboardDDIFDevice), 60);
            m_TypeInactiveIcons.Add(typeof(OutputDevice), 83);
            m_TypeInactiveIcons.Add(typeof(CaldelioOutputDevice), 83);
            m_TypeInactiveIcons.Add(typeof(PointDevice), 87);
            m_TypeInactiveIcons.Add(typeof(GenericLogicalDevice), 85);
            m_TypeInactiveIcons.Add(typeof(TamperDevice), 85);
            m_TypeInactiveIcons.Add(typeof(KeySwitchDevice), 138);
            m_TypeInactiveIcons.Add(typeof(CodedArmingDevice), 85);
            m_TypeInactiveIcons.Add(typeof(GlassBreakDevice), 85);
            m_TypeInactiveIcons.Add(typeof(SmartkeyDoorOpenerDevice), 85);
            m_TypeInactiveIcons.Add(typeof(SmartkeyErrorIndicatorDevice), 85);
            m_TypeInactiveIcons.Add(typeof(SmartkeyLocalDevice), 85);
            m_TypeInactiveIcons.Add(typeof(SmartkeyFaultDoorE43Device), 85);
            m_TypeInactiveIcons.Add(typeof(SmartkeyFaultDoorE44Device), 85);
            m_TypeInactiveIcons.Add(typeof(ExtendedPoint), 80);
            m_TypeInactiveIcons.Add(typeof(BlocklockUnit), 80);
            m_TypeInactiveIcons.Add(typeof(Smartkey), 80);
            m_TypeInactiveIcons.Add(typeof(CALDELIOExtendedCoupler), 80);
            // Device appears only in the inactive table, so a Device subclass with no closer
            // listed ancestor ends at 80 here, while the active table has no such catch-all and
            // can return -1 for the same type.
            m_TypeInactiveIcons.Add(typeof(Device), 80);

            m_TypeInactiveIcons.Add(typeof(PanelUser), 104);
            m_TypeInactiveIcons.Add(typeof(Area), 96);
            m_TypeInactiveIcons.Add(typeof(AccessProfile), 109);
            m_TypeInactiveIcons.Add(typeof(SmartkeyProfile), 110);
            m_TypeInactiveIcons.Add(typeof(OperationSet), 111);
            m_TypeInactiveIcons.Add(typeof(DayModel), 112);
            m_TypeInactiveIcons.Add(typeof(TimeModel), 113);
            m_TypeInactiveIcons.Add(typeof(AreaTimeModel), 114);
            m_TypeInactiveIcons.Add(typeof(Holiday), 115);
            m_TypeInactiveIcons.Add(typeof(ScheduledAction), 25);

            m_TypeInactiveIcons.Add(typeof(LoggingEvent), 121);
            m_TypeInactiveIcons.Add(typeof(EventGroups), 122);
            m_TypeInactiveIcons.Add(typeof(LSPointTypes), 136);
            m_TypeInactiveIcons.Add(typeof(BISDevice), 84);

            m_TypeInactiveIcons.Add(typeof(VirtualPointDevice), 139);

            m_TypeInactiveIcons.Add(typeof(VirtualOutputDevice), 140);


            m_TypeInactiveIcons.Add(typeof(VirtualKeySwitchDevice), 141);

            m_TypeInactiveIcons.Add(typeof(InternalProgramUI), 142);
            m_TypeInactiveIcons.Add(typeof(LEDTableDevice), 143);

            m_TypeInactiveIcons.Add(typeof(IPReceiver), 81);

            m_TypeInactiveIcons.Add(typeof(EthernetDevice), 84);

            m_TypeInactiveIcons.Add(typeof(WirelessModemDevice), 84);

            m_TypeInactiveIcons.Add(typeof(UserSupervisionDevice), 84);

            m_TypeInactiveIcons.Add(typeof(LEDOutputDeviceforATG420), 117);


            // Mumuser has an active entry only; its inactive lookup walks up its base types and
            // yields -1 if none of them is listed.
            m_TypeActiveIcons.Add(typeof(Mumuser), 81);

        }

        /// <summary>
        /// Rebuilds the name and tooltip tables from resource strings and leaves the icon tables
        /// untouched.
        /// </summary>
        public static void Localize()
        {
            if(m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start");
            }

            // Clearing first is required because every entry below is added with Add, which throws
            // on an existing key, so a second call without the clear would fail on the first type.
            m_TypeNames.Clear();
            m_TypeToolTips.Clear();

            // Concrete subclasses of Device, BlocklockUnit, Smartkey and ExtendedPoint get both a
            // name and a tooltip through AddTypeNameAndToolTip; the types added explicitly further
            // down get only a name, so GetDisplayToolTip falls back to the bare type name for
            // them.
            foreach (Type t in Reflection.GetSubClassList(typeof(Device)))
            {
                AddTypeNameAndToolTip(t);
            }
            AddTypeNameAndToolTip(typeof(LEDTableDevice));

            foreach (Type t in Reflection.GetSubClassList(typeof(BlocklockUnit)))
            {
                AddTypeNameAndToolTip(t);
            }
            foreach (Type t in Reflection.GetSubClassList(typeof(Smartkey)))
            {
                AddTypeNameAndToolTip(t);
            }

            foreach (Type t in Reflection.GetSubClassList(typeof(ExtendedPoint)))
            {
                AddTypeNameAndToolTip(t);
            }



            // Unlike AddTypeNameAndToolTip, these entries store whatever the resource lookup
            // returns, without checking for null or empty.
            m_TypeNames.Add(typeof(Level2Area), GlobalizedResourceManager.GetString("ObjectTypeName.Level2Area"));

            m_TypeNames.Add(typeof(OperationSet), GlobalizedResourceManager.GetString("ObjectTypeName.OperationSet"));
            m_TypeNames.Add(typeof(DayModel), GlobalizedResourceManager.GetString("ObjectTypeName.DayModel"));
            m_TypeNames.Add(typeof(TimeModel), GlobalizedResourceManager.GetString("ObjectTypeName.TimeModel"));
            m_TypeNames.Add(typeof(Holiday), GlobalizedResourceManager.GetString("ObjectTypeName.Holiday"));
            m_TypeNames.Add(typeof(AreaTimeModel), GlobalizedResourceManager.GetString("ObjectTypeName.AreaTimeModel"));
            m_TypeNames.Add(typeof(AccessProfile), GlobalizedResourceManager.GetString("ObjectTypeName.AccessProfile"));
            m_TypeNames.Add(typeof(SmartkeyProfile), GlobalizedResourceManager.GetString("ObjectTypeName.SmartkeyProfile"));
            m_TypeNames.Add(typeof(PanelUser), GlobalizedResourceManager.GetString("ObjectTypeName.PanelUser"));
            m_TypeNames.Add(typeof(ScheduledAction), GlobalizedResourceManager.GetString("ObjectTypeName.ScheduledAction"));
            m_TypeNames.Add(typeof(IPReceiver), GlobalizedResourceManager.GetString("ObjectTypeName.IPReceiver"));
            m_TypeNames.Add(typeof(Mumuser), GlobalizedResourceManager.GetString("ObjectTypeName.Mumuser"));
        }

        /// <summary>
        /// Returns the live table rather than a copy, so callers see the result of a later
        /// Localize, and any change they make affects every later lookup.
        /// </summary>
        public static Dictionary<Type, string> TypeNames
        {
            get
            {
                return m_TypeNames;
            }
        }

        public static Dictionary<Type, string> TypeToolTips
        {
            get
            {
                return m_TypeToolTips;
            }
        }

        /// <summary>
        /// Exposes the live active table; a direct read here gets no base-type fallback, unlike
        /// GetActiveIconIndex.
        /// </summary>
        public static Dictionary<Type, int> ActiveIcons
        {
            get
            {
                return m_TypeActiveIcons;
            }
        }

        public static  Dictionary<Type, int> InactiveIcons
        {
            get
            {
                return m_TypeInactiveIcons;
            }
        }

        /// <summary>
        /// Lookup the display name that we want to use in any given context 
        /// </summary>
        public static string GetDisplayName(Type type)
        {
            string retVal = string.Empty;
            try
            {
                // This is an exact-type match with no base-type walk. For example, if the resource
                // string for DeviceTypeName.PointDevice was missing, PointDevice has no entry,
                // shows as "PointDevice", and a warning is logged.
                if (TypeNames.ContainsKey(type))
                {
                    retVal = TypeNames[type];
                }
                else
                {
                    if (m_Logger.IsWarnEnabled)
                    {
                        m_Logger.WarnFormat("DeviceType {0} does not have a display name in TypeDisplayNames. Using name of type",
                            type.Name);
                    }
                    retVal = type.Name;
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error looking up Type Name", ex);
                }
                // A null type makes ContainsKey throw ArgumentNullException, which is logged and
                // rethrown, so the caller still receives the original exception.
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Lookup the tooltip that we want to use in any given context 
        /// </summary>
        public static string GetDisplayToolTip(Type type)
        {
            string retVal = string.Empty;
            try
            {
                // Uses the same exact-match-then-Name rule as GetDisplayName, but against the
                // tooltip table, so types given only an ObjectTypeName entry in Localize land in
                // the fallback.
                if (TypeToolTips.ContainsKey(type))
                {
                    retVal = TypeToolTips[type];
                }
                else
                {
                    if (m_Logger.IsWarnEnabled)
                    {
                        m_Logger.WarnFormat("DeviceType {0} does not have a display tool tip in TypeToolTips. Using name of type",
                            type.Name);
                    }
                    retVal = type.Name;
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error looking up Type Tool Tip", ex);
                }
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Returns -1 when neither the type nor any of its base types is in the active table.
        /// </summary>
        public static int GetActiveIconIndex(Type type)
        {
            return LookupIcon(type, m_TypeActiveIcons);
        }

        public static int GetInactiveIconIndex(Type type)
        {            
            return LookupIcon(type, m_TypeInactiveIcons);
        }

        /// <summary>
        /// Walks from the given type up the base-type chain until a table entry is found. A type
        /// that implements ILSNDevice, or relates to CALDELIOExtendedCoupler as ImplementsInterface
        /// reports, is looked up as that type. CALDELIO port subclasses are looked up as Port. When
        /// Object has been passed and nothing matched, the result is -1.
        /// </summary>
        private static int LookupIcon(Type type, Dictionary<Type, int> dict)
        {
            // tmptype moves up the hierarchy, while type keeps the caller's original type for the
            // GBS2036Device test below.
            Type tmptype = type;
            int retVal = -1;
            bool found = false;

            // Each pass applies the substitutions below and then tries the table, and a miss moves
            // one step to the base type. The substitutions run again on every pass, so a base type
            // that matches them is redirected just as the original type would be.
            while (!found)
            {
                try
                {
                    // When ImplementsInterface reports ILSNDevice, the key becomes ILSNDevice
                    // itself, which is listed with 107 active and 108 inactive, so the lookup ends
                    // on that pass.
                    if (Reflection.ImplementsInterface(tmptype, typeof(ILSNDevice)))
                    {
                        tmptype = typeof(ILSNDevice);
                    }
                    else if (Reflection.ImplementsInterface(tmptype, typeof(CALDELIOExtendedCoupler)))
                    {
                        tmptype = typeof(CALDELIOExtendedCoupler);
                    }
                    else if (tmptype.IsSubclassOf(typeof(CALDELIOPointPort)) ||
                            tmptype.IsSubclassOf(typeof(CALDELIOOutputPort)))
                    {
                        // For example, a subclass of CALDELIOPointPort becomes Port and gets 81
                        // from the active table and 83 from the inactive one. CALDELIOPointPort
                        // itself is not its own subclass, so it is looked up directly.
                        tmptype = typeof(Port);
                    }
                    // This test uses the caller's original type, not tmptype, and runs after the
                    // other substitutions. Any GBS2036Device subclass therefore gets the
                    // GlassBreakDevice key, which yields 84 active or 85 inactive on the first
                    // pass.
                    if (type.IsSubclassOf(typeof(GBS2036Device)))
                    {
                        tmptype = typeof(GlassBreakDevice);
                    }

                    if (dict.ContainsKey(tmptype))
                    {
                        retVal = dict[tmptype];
                        found = true;
                    }
                    else
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Couldn't find listing for type {0}", tmptype.Name);
                        }
                        // When no base type is left, the walk stops and returns the -1 set at the
                        // start.
                        if (tmptype.BaseType != null)
                        {
                            tmptype = tmptype.BaseType;
                        }
                        else
                        {
                            //Couldnt find one for this type so on the next run, we'll want to exit so that we don't
                            //get an infinite loop. We know that it is unknown at this point.
                            found = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Error looking up Type Name", ex);
                    }
                    throw;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Abstract types are skipped, so an abstract base gets no entry and GetDisplayName reports
        /// its bare Name.
        /// </summary>
        private static void AddTypeNameAndToolTip(Type type)
        {
            if (!type.IsAbstract)
            {
                // Resource keys are built from the short type name: PointDevice reads
                // DeviceTypeName.PointDevice. Types with the same short name in different
                // namespaces therefore share one string.
                string name = GlobalizedResourceManager.GetString(string.Format("DeviceTypeName.{0}", type.Name));
                if (string.IsNullOrEmpty(name))
                {
                    if (m_Logger.IsWarnEnabled)
                    {
                        m_Logger.WarnFormat("No type name found for 'DeviceTypeName.{0}'", type.Name);
                    }
                }
                else
                {
                    // Only a non-empty name is stored, and the tooltip below is handled on its
                    // own, so a type can end up with a name and no tooltip, or the reverse.
                    m_TypeNames.Add(type, name);
                }

                string toolTip = GlobalizedResourceManager.GetString(string.Format("DeviceTypeToolTip.{0}", type.Name));
                if (string.IsNullOrEmpty(toolTip))
                {
                    if (m_Logger.IsWarnEnabled)
                    {
                        m_Logger.WarnFormat("No tool tip found for 'DeviceTypeToolTip.{0}'", type.Name);
                    }
                }
                else
                {
                    m_TypeToolTips.Add(type, toolTip);
                }
            }
        }
    }
}
