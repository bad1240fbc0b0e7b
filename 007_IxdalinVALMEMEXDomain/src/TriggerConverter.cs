/*
 * Builds the list of trigger choices that a property grid shows in a drop-down for a logical state
 * trigger, based on the base name of the point type that trigger belongs to. GetStandardValues
 * reads BelongToPointTypes.LSBaseName from the edited object, turns a fixed set of TriggerTypes
 * values into display strings through the converter named by ConverterType, adds a None entry,
 * sorts the strings and returns them. Any other edited object, or a base name with no case below,
 * gets whatever the base DropDownConverter offers. No state is kept between calls; each request
 * rebuilds the list from scratch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Offers the trigger options that fit the point type of a logical state trigger.
    /// </summary>
    internal class TriggerConverter : DropDownConverter
    {
        #region Methods
        /// <summary>
        /// Return Converter Class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                // GetStandardValues creates its string converter from this type with
                // Activator.CreateInstance and casts it to IEnumConverter, so the type must have a
                // public parameterless constructor and implement that interface; otherwise
                // Activator throws or the cast gives null and the first ToString call below
                // throws.
                return typeof(TriggerOptions);
            }
        }

        /// <summary>
        /// Return Available Options
        /// </summary>
        /// <param name="context">The exact context</param>
        /// <returns>Available Options</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null only until one of the branches below assigns it; every path through the
            // method sets it before the return.
            StandardValuesCollection values = null;
            // Reads context.Instance directly, so this needs a non-null context. Only an instance
            // of CLogicalStateTrigger gets the filtered list; anything else goes to the base class
            // in the else branch.
            if (context.Instance is CLogicalStateTrigger)
            {
                // Only the LSBaseName of this point type decides the choices; the trigger's
                // current value plays no part, so the list is the same for every trigger on the
                // same kind of point.
                LSPointTypes pointType = (context.Instance as CLogicalStateTrigger).BelongToPointTypes;
                // A fresh converter is created on every call and used only to turn TriggerTypes
                // values into the strings the drop-down shows. The list therefore holds display
                // text, not enum values.
                IEnumConverter enumConverter = Activator.CreateInstance(ConverterType) as IEnumConverter;
                // Filled with strings, not TriggerTypes, so a value picked from the drop-down
                // comes back as text and must be turned back into an enum by the converter.
                List<string> items = new List<string>();
                // Every handled base name offers None, so a trigger can always be cleared. Because
                // Sort runs afterwards, None ends up wherever its text sorts, not necessarily
                // first.
                items.Add(enumConverter.ToString(TriggerTypes.None));
                // Each case adds its allowed triggers in no particular order and then sorts. The
                // add order inside a case never affects the result, so two cases that add the same
                // values in a different order produce the same list.
                switch (pointType.LSBaseName)
                {
                    // Intrusion points get None plus 11 triggers, 12 entries in all. This is the
                    // only group besides the non-bypassable intrusion case with
                    // ExternalIntrusionWatch and AntimaskInternalIntrusionTrouble.
                    case LSBaseNameTypes.IntrusionBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionWatch));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.AntimaskInternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        // List<string>.Sort uses the default string comparison of the current
                        // culture, so the final order follows the display text produced by the
                        // converter, not the enum order.
                        items.Sort();
                        // The sorted list is handed over as is. Items must be added before this
                        // point, because nothing is added after the collection is built.
                        values = new StandardValuesCollection(items);
                        break;
                    // Adds the same 11 values as the bypassable intrusion case, only in another
                    // order. After sorting, both cases give the same 12 entries, so a change to
                    // one usually has to be made to the other as well.
                    case LSBaseNameTypes.IntrusionNonBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionWatch));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.AntimaskInternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Bolt contacts drop ExternalIntrusionWatch and
                    // AntimaskInternalIntrusionTrouble from the intrusion set and add
                    // BoltExternalIntrusionAlarm, the only case that offers it. With None that
                    // makes 11 entries.
                    case LSBaseNameTypes.BoltContactBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.BoltExternalIntrusionAlarm));                       
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Adds the same 10 values as the bypassable bolt contact case, so after
                    // sorting both give the same 11 entries.
                    case LSBaseNameTypes.BoltContactNonBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.BoltExternalIntrusionAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // The nine values here are the intrusion set without ExternalIntrusionWatch
                    // and AntimaskInternalIntrusionTrouble. With None the drop-down shows 10
                    // entries.
                    case LSBaseNameTypes.Intrusion24HourBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Adds the same nine values as the bypassable 24-hour case in another order,
                    // so the sorted result is the same.
                    case LSBaseNameTypes.Intrusion24HourNonBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Four base names share this case through fall-through. Together with Duress,
                    // they are the only groups that offer the holdup, duress and amok alarms: None
                    // plus 12 values, 13 entries.
                    case LSBaseNameTypes.AmokSilent:
                    case LSBaseNameTypes.AmokNonSilent:
                    case LSBaseNameTypes.Holdup:
                    case LSBaseNameTypes.HoldupNonSilent:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionHoldupAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionDuressAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAmokAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Adds exactly the 12 values of the Amok and Holdup group above, so Duress
                    // gets the same 13 sorted entries even though it has its own case.
                    case LSBaseNameTypes.Duress:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionHoldupAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionDuressAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAmokAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Technical points get no intrusion or system trouble entries. Instead they
                    // offer ExternalTechnicalTrouble and InternalTechnicalAlarm next to the two
                    // start-up trouble and two tamper values: None plus 6, 7 entries.
                    case LSBaseNameTypes.TechnicalNonBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalTechnicalTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalTechnicalAlarm)); 
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Adds the same nine values as the 24-hour intrusion cases, so this trouble
                    // point gets the same 10 sorted entries.
                    case LSBaseNameTypes.TroubleNonBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Same six values as the non-bypassable technical case, so both give 7
                    // entries.
                    case LSBaseNameTypes.TechnicalBypassableRetriggerable:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalTechnicalAlarm)); 
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalTechnicalTrouble));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // The technical set of six plus ExternalSystemTrouble and
                    // InternalSystemTrouble, 8 values. With None that makes 9 entries.
                    case LSBaseNameTypes.TechnicalBypassableLatching:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm)); 
                        items.Add(enumConverter.ToString(TriggerTypes.InternalTechnicalAlarm));                        
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalTechnicalTrouble));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Same eight values as the latching case in another order, so after sorting
                    // both give the same 9 entries.
                    case LSBaseNameTypes.TechnicalBypassableNonLatching:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalTechnicalTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalTechnicalAlarm)); 
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Same nine values as the non-bypassable trouble case, giving 10 entries.
                    case LSBaseNameTypes.TroubleBypassableLatching:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalIntrusionAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalIntrusionAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Only the two start-up trouble values, the two system trouble values and the
                    // two tamper alarms: no intrusion alarm or intrusion trouble, unlike the
                    // latching and non-bypassable trouble cases. With None that is 7 entries.
                    case LSBaseNameTypes.TroubleBypassableNonLatching:
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalInSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InitializationExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                         items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Both fire base names share this case. These are the only lists without
                    // ExternalInSystemTrouble and InitializationExternalSystemTrouble. They pair
                    // each internal and external fire trouble (general, thermal, optical,
                    // chemical) with the fire alarms and tamper alarms: None plus 12, 13 entries.
                    case LSBaseNameTypes.FireNonBypassable :
                    case LSBaseNameTypes.FireBypassable:
                        items.Add(enumConverter.ToString(TriggerTypes.InternalFireTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalFireTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalFireTroubleThermal));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalFireTroubleThermal));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalFireTroubleOptical));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalFireTroubleOptical));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalFireTroubleChemical));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalFireTroubleChemical));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalFireAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalFireAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    // Feedback points get the supervisory trouble pair in place of the fire
                    // trouble variants, plus the fire and tamper alarm pairs: None plus 6, 7
                    // entries.
                    case LSBaseNameTypes.FireFeedback:
                        items.Add(enumConverter.ToString(TriggerTypes.InternalFireSupervisoryTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalFireSupervisoryTrouble));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalFireAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalFireAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.InternalSystemTamperAlarm));
                        items.Add(enumConverter.ToString(TriggerTypes.ExternalSystemTamperAlarm));
                        items.Sort();
                        values = new StandardValuesCollection(items);
                        break;
                    default :
                        // A base name with no case above gets the base converter's values, and the
                        // items already built, including None, are thrown away. A new
                        // LSBaseNameTypes value therefore shows the base list until it gets a case
                        // here.
                        values = base.GetStandardValues(context);
                        break;
                }
            }
            else
            {
                // Objects other than CLogicalStateTrigger, for example another instance type
                // reaching this converter, get the base class's values unchanged.
                values = base.GetStandardValues(context);
            }
            // Either the sorted strings of the matching case or the base class's collection. The
            // method does not mix the two.
            return values;
        }
        #endregion
    }
}
