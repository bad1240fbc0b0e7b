/*
 * Translates between the TriggerTypes enum and two other forms: display text, and a four-part
 * trigger description made of a trigger name, a trigger modifier, a response and a response
 * modifier. Display text goes through GlobalizedResourceManager, reached either through the
 * IEnumConverter instance members or through the matching static methods. GetTrigger,
 * GetTriggerModifier, GetTriggerResponse and GetTriggerResponseModifier each build one part of the
 * description from a TriggerTypes value. A base name and bypass, latch and retrigger flags shape
 * some of those parts. GetTriggerTypeFromName joins the four parts and maps the result back to a
 * TriggerTypes value. The class holds no fields, so its methods can be called in any order.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain {
    #region TriggerOptions
    /// <summary>
    /// The instance members implement IEnumConverter by forwarding to the static methods below, and
    /// those static methods can also be called without an instance.
    /// </summary>
    public class TriggerOptions : IEnumConverter {
        #region IEnumConverter Members

        /// <summary>
        /// Represents a conversion
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Converted value</returns>
        public string ToString(Enum value) {
            // Unboxes the Enum to TriggerTypes before delegating, so a null value throws
            // NullReferenceException at this cast rather than reaching the resource manager.
            return ConvertToString((TriggerTypes)value);
        }
        /// <summary>
        /// Represents a conversion
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Converted value</returns>
        public Enum FromString(string value) {
            // Returns the TriggerTypes result boxed as Enum, so callers that need the typed value
            // must cast it back to TriggerTypes.
            return ConvertFromString(value);
        }
        /// <summary>
        /// Represents a conversion
        /// </summary>
        /// <returns>Converted type</returns>
        public Type GetConvertingType() {
            // Reports TriggerTypes as the handled enum, which is the type that ToString(Enum)
            // casts its argument to.
            return typeof(TriggerTypes);
        }
        #endregion

        /// <summary>
        /// Represents a conversion
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Converted value</returns> 
        public static string ConvertToString(TriggerTypes value) {
            // The text comes entirely from GlobalizedResourceManager.GetEnumString, and this class
            // adds no formatting of its own.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Represents a conversion
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Converted value</returns>
        public static TriggerTypes ConvertFromString(string value) {
            // Passes this converter's own type and TriggerTypes.None to GetEnumFromString along
            // with the text, then casts the result to TriggerTypes.
            return (TriggerTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(TriggerOptions), TriggerTypes.None);
        }

        /// <summary>
        /// get the trigger.
        /// </summary>
        /// <param name="value">TriggerTypes</param>
        /// <param name="lsb">Logical State Base Name</param>
        /// <returns>Trigger name for selected location(and product, processor)</returns>
        public static string GetTrigger(TriggerTypes value, LSBaseNameTypes lsb) {
            // Starts empty, so any value not listed in the switch, such as TriggerTypes.None,
            // returns an empty trigger name instead of throwing.
            string retT = string.Empty;
            // Groups values by trigger name. The trouble types, including every fire trouble
            // variant, become T_TROUBLE, and ordinary alarms and the three tamper alarms become
            // T_ALARM. Watch, hold-up, amok, duress and fire supervisory values each get a name of
            // their own.
            switch (value) {
                case TriggerTypes.ExternalInSystemTrouble:
                case TriggerTypes.InitializationExternalSystemTrouble:
                case TriggerTypes.ExternalTechnicalTrouble:
                case TriggerTypes.ExternalIntrusionTrouble:
                case TriggerTypes.AntimaskInternalIntrusionTrouble:
                case TriggerTypes.ExternalSystemTrouble:
                case TriggerTypes.LatchSystemTrouble:
                case TriggerTypes.InternalFireTrouble:
                case TriggerTypes.InternalFireTroubleOptical:
                case TriggerTypes.InternalFireTroubleThermal:
                case TriggerTypes.InternalFireTroubleChemical:
                case TriggerTypes.ExternalFireTrouble:
                case TriggerTypes.ExternalFireTroubleOptical:
                case TriggerTypes.ExternalFireTroubleThermal:
                case TriggerTypes.ExternalFireTroubleChemical:
                case TriggerTypes.InternalSystemTrouble:
                    retT = "T_TROUBLE";
                    break;
                case TriggerTypes.ExternalIntrusionAlarm:
                case TriggerTypes.InternalIntrusionAlarm:
                case TriggerTypes.InternalSystemTamperAlarm:
                case TriggerTypes.ExternalSystemTamperAlarm:
                case TriggerTypes.LatchUntilResetInternalSystemTamperAlarm:
                case TriggerTypes.InternalTechnicalAlarm:
                case TriggerTypes.BoltExternalIntrusionAlarm:
                case TriggerTypes.InternalFireAlarm:
                case TriggerTypes.ExternalFireAlarm:
                    retT = "T_ALARM";
                    break;
                case TriggerTypes.ExternalIntrusionWatch:
                    retT = "T_WATCH";
                    break;
                case TriggerTypes.ExternalIntrusionHoldupAlarm:
                    // lsb is read only here and in the amok case. For
                    // ExternalIntrusionHoldupAlarm, lsb HoldupNonSilent gives T_ALARM_NON_SILENT
                    // and any other lsb gives T_ALARM_HOLD_UP; GetTriggerTypeFromName maps both
                    // names back to the hold-up alarm.
                    retT = (lsb == LSBaseNameTypes.HoldupNonSilent) ? "T_ALARM_NON_SILENT" : "T_ALARM_HOLD_UP";
                    break;
                case TriggerTypes.ExternalIntrusionAmokAlarm:
                    // Same pattern for amok: AmokNonSilent selects T_ALARM_AMOK_NON_SILENT, any
                    // other lsb selects T_ALARM_AMOK, and both lead back to
                    // ExternalIntrusionAmokAlarm in GetTriggerTypeFromName.
                    retT = (lsb == LSBaseNameTypes.AmokNonSilent) ? "T_ALARM_AMOK_NON_SILENT" : "T_ALARM_AMOK";
                    break;
                case TriggerTypes.ExternalIntrusionDuressAlarm:
                    retT = "T_ALARM_DURESS";
                    break;
                case TriggerTypes.InternalFireSupervisoryTrouble:
                case TriggerTypes.ExternalFireSupervisoryTrouble:
                    retT = "T_SUPERVISORY";
                    break;
            }
            // The result is the first of the four parts that GetTriggerTypeFromName joins, so
            // changing a string here means changing the matching case labels there too.
            return retT;
        }

        /// <summary>
        /// get the trigger modifiers.
        /// </summary>
        /// <param name="value">TriggerTypes</param>
        /// <returns>Trigger modifier for selected location(and product, processor)</returns>
        public static string GetTriggerModifier(TriggerTypes value) {
            // Only the three tamper types get TM_TAMPER.
            string retT = string.Empty;
            // Every value that GetTrigger names also gets a modifier here. Only values missing
            // from both switches, such as None, fall through to the empty string.
            switch (value) {
                case TriggerTypes.ExternalIntrusionWatch:
                case TriggerTypes.ExternalInSystemTrouble:
                case TriggerTypes.InitializationExternalSystemTrouble:
                case TriggerTypes.ExternalTechnicalTrouble:
                case TriggerTypes.ExternalIntrusionTrouble:
                case TriggerTypes.AntimaskInternalIntrusionTrouble:
                case TriggerTypes.ExternalSystemTrouble:
                case TriggerTypes.ExternalIntrusionAlarm:
                case TriggerTypes.InternalIntrusionAlarm:
                case TriggerTypes.ExternalIntrusionHoldupAlarm:
                case TriggerTypes.ExternalIntrusionDuressAlarm:
                case TriggerTypes.InternalTechnicalAlarm:
                case TriggerTypes.BoltExternalIntrusionAlarm:
                case TriggerTypes.LatchSystemTrouble:
                case TriggerTypes.InternalFireTrouble:
                case TriggerTypes.InternalFireTroubleOptical:
                case TriggerTypes.InternalFireTroubleThermal:
                case TriggerTypes.InternalFireTroubleChemical:
                case TriggerTypes.InternalFireSupervisoryTrouble:
                case TriggerTypes.InternalFireAlarm:
                case TriggerTypes.ExternalFireTrouble:
                case TriggerTypes.ExternalFireTroubleOptical:
                case TriggerTypes.ExternalFireTroubleThermal:
                case TriggerTypes.ExternalFireTroubleChemical:
                case TriggerTypes.ExternalFireSupervisoryTrouble:
                case TriggerTypes.ExternalFireAlarm:
                case TriggerTypes.InternalSystemTrouble:
                case TriggerTypes.ExternalIntrusionAmokAlarm:
                    retT = "TM_STANDARD";
                    break;
                case TriggerTypes.InternalSystemTamperAlarm:
                case TriggerTypes.ExternalSystemTamperAlarm:
                case TriggerTypes.LatchUntilResetInternalSystemTamperAlarm:
                    retT = "TM_TAMPER";
                    break;
            }
            // Second part of the key joined in GetTriggerTypeFromName, whose case labels use only
            // TM_STANDARD and TM_TAMPER.
            return retT;
        }

        /// <summary>
        /// get the trigger response.
        /// </summary>
        /// <param name="value">TriggerTypes</param>
        /// <returns>Trigger response (Location) for selected location(and product, processor)</returns>
        public static string GetTriggerResponse(TriggerTypes value) {
            string retT = string.Empty;

            // Picks the response category: system, intrusion, technical or fire, each with an
            // internal variant. The category follows these labels and not the word Internal or
            // External in a value's name. For example, BoltExternalIntrusionAlarm gives
            // TYPE_INTRUSION_INTERNAL, and ExternalSystemTamperAlarm gives TYPE_SYSTEM.
            switch (value) {
                case TriggerTypes.ExternalInSystemTrouble:
                case TriggerTypes.InitializationExternalSystemTrouble:
                case TriggerTypes.ExternalSystemTrouble:
                case TriggerTypes.ExternalSystemTamperAlarm:
                case TriggerTypes.LatchSystemTrouble:
                    retT = "TYPE_SYSTEM";
                    break;
                case TriggerTypes.ExternalIntrusionWatch:
                case TriggerTypes.ExternalIntrusionTrouble:
                case TriggerTypes.ExternalIntrusionAlarm:
                case TriggerTypes.ExternalIntrusionHoldupAlarm:
                case TriggerTypes.ExternalIntrusionDuressAlarm:
                case TriggerTypes.ExternalIntrusionAmokAlarm:
                    retT = "TYPE_INTRUSION";
                    break;
                case TriggerTypes.BoltExternalIntrusionAlarm:
                    retT = "TYPE_INTRUSION_INTERNAL";
                    break;
                case TriggerTypes.InternalSystemTamperAlarm:
                case TriggerTypes.LatchUntilResetInternalSystemTamperAlarm:
                case TriggerTypes.InternalSystemTrouble:
                    retT = "TYPE_SYSTEM_INTERNAL";
                    break;
                case TriggerTypes.AntimaskInternalIntrusionTrouble:
                case TriggerTypes.InternalIntrusionAlarm:
                    retT = "TYPE_INTRUSION_INTERNAL";
                    break;
                case TriggerTypes.ExternalTechnicalTrouble:
                    retT = "TYPE_TECHNICAL";
                    break;
                case TriggerTypes.InternalTechnicalAlarm:
                    retT = "TYPE_TECHNICAL_INTERNAL";
                    break;
                case TriggerTypes.InternalFireTrouble:
                case TriggerTypes.InternalFireTroubleOptical:
                case TriggerTypes.InternalFireTroubleThermal:
                case TriggerTypes.InternalFireTroubleChemical:
                case TriggerTypes.InternalFireSupervisoryTrouble:
                case TriggerTypes.InternalFireAlarm:
                    retT = "TYPE_FIRE_INTERNAL";
                    break;
                case TriggerTypes.ExternalFireTrouble:
                case TriggerTypes.ExternalFireTroubleOptical:
                case TriggerTypes.ExternalFireTroubleThermal:
                case TriggerTypes.ExternalFireTroubleChemical:
                case TriggerTypes.ExternalFireSupervisoryTrouble:
                case TriggerTypes.ExternalFireAlarm:
                    retT = "TYPE_FIRE";
                    break;
            }
            // Third part of the joined key. An empty result here, as for None, makes a key that no
            // case in GetTriggerTypeFromName matches.
            return retT;
        }

        /// <summary>
        /// get the trigger response modifiers.
        /// </summary>
        /// <param name="value">TriggerTypes</param>
        /// <param name="byPassable">YesNoTypes byPassable</param>
        /// <param name="Latchable">YesNoTypes Latchable</param>
        /// <param name="Retriggerable">YesNoTypes Retriggerable</param>
        /// <returns>Trigger modifier for selected location(and product, processor)</returns>
        public static string GetTriggerResponseModifier(TriggerTypes value, YesNoTypes byPassable,
            YesNoTypes Latchable, YesNoTypes Retriggerable) {
            // Stays empty unless the outer switch lists the value. Each flag matters only in the
            // cases that test it; Retriggerable is read only for the two technical values.
            string retT = string.Empty;
            switch (value) {
                case TriggerTypes.ExternalIntrusionWatch:
                case TriggerTypes.ExternalTechnicalTrouble:
                case TriggerTypes.ExternalIntrusionTrouble:
                case TriggerTypes.ExternalSystemTrouble:
                case TriggerTypes.ExternalIntrusionAlarm:
                case TriggerTypes.InternalIntrusionAlarm:
                case TriggerTypes.ExternalIntrusionHoldupAlarm:
                case TriggerTypes.ExternalIntrusionDuressAlarm:
                case TriggerTypes.InternalSystemTamperAlarm:
                case TriggerTypes.ExternalSystemTamperAlarm:
                case TriggerTypes.InternalTechnicalAlarm:
                case TriggerTypes.InternalSystemTrouble:
                case TriggerTypes.ExternalIntrusionAmokAlarm:
                case TriggerTypes.LatchSystemTrouble:
                    // The 14 values in this group start at Default. Three checks then refine the
                    // result in turn, and a later check overwrites an earlier one: first the
                    // byPassable No switch, then the byPassable Yes test for the two system
                    // trouble values, then the technical block.
                    retT = "Default";
                    // With byPassable No, watch, technical trouble, intrusion trouble and the two
                    // intrusion alarms become No Bypass. ExternalSystemTrouble, LatchSystemTrouble
                    // and the rest of the group, such as the hold-up, duress, amok and tamper
                    // alarms, keep Default.
                    if (byPassable == YesNoTypes.No) {
                        switch (value) {
                            case TriggerTypes.ExternalInSystemTrouble:
                            case TriggerTypes.InitializationExternalSystemTrouble:
                            case TriggerTypes.AntimaskInternalIntrusionTrouble:
                            case TriggerTypes.ExternalSystemTrouble:
                            case TriggerTypes.LatchSystemTrouble:
                                retT = "Default";
                                break;
                            case TriggerTypes.ExternalIntrusionWatch:
                            case TriggerTypes.ExternalTechnicalTrouble:
                            case TriggerTypes.ExternalIntrusionTrouble:
                            case TriggerTypes.ExternalIntrusionAlarm:
                            case TriggerTypes.InternalIntrusionAlarm:
                                retT = "No Bypass";
                                break;
                        }
                    }
                    // Only ExternalSystemTrouble and LatchSystemTrouble change here: Latchable Yes
                    // gives Bypass, and any other Latchable gives B_AckWhenRestore. For
                    // LatchSystemTrouble, all three possible results (Default, Bypass,
                    // B_AckWhenRestore) map back to ExternalSystemTrouble in
                    // GetTriggerTypeFromName.
                    if (byPassable == YesNoTypes.Yes) {
                        if (Latchable == YesNoTypes.Yes) {
                            if ((value == TriggerTypes.ExternalSystemTrouble) || (value == TriggerTypes.LatchSystemTrouble))
                                retT = "Bypass";
                        } else if ((value == TriggerTypes.ExternalSystemTrouble) ||
                            (value == TriggerTypes.LatchSystemTrouble))
                            retT = "B_AckWhenRestore";
                    }
                    // Runs last, so for the two technical values it replaces whatever the earlier
                    // checks set, and Retriggerable Yes wins over Latchable. Example:
                    // ExternalTechnicalTrouble with byPassable Yes, Latchable Yes and
                    // Retriggerable No gives B_Latching. With byPassable No,
                    // InternalTechnicalAlarm gives No Bypass, although the earlier switch left it
                    // at Default.
                    if ((value == TriggerTypes.ExternalTechnicalTrouble) || (value == TriggerTypes.InternalTechnicalAlarm)) {
                        if (byPassable == YesNoTypes.Yes) {
                            if (Retriggerable == YesNoTypes.Yes)
                                retT = "Default";
                            else if (Latchable == YesNoTypes.Yes)
                                retT = "B_Latching";
                            else
                                retT = "B_AckWhenRestore";
                        } else
                            retT = "No Bypass";
                    }
                    break;
                // Antimask, initializing, in-system, latch-until-reset and bolt values skip the
                // flag logic above. Only Antimask and Bolt look at byPassable, and they switch to
                // an NB_ name when it is No.
                case TriggerTypes.AntimaskInternalIntrusionTrouble:
                    retT = "Antimask";
                    if (byPassable == YesNoTypes.No)
                        retT = "NB_Antimask";
                    break;
                case TriggerTypes.InitializationExternalSystemTrouble:
                    retT = "Initializing";
                    break;
                case TriggerTypes.ExternalInSystemTrouble:
                    retT = "In System";
                    break;
                case TriggerTypes.LatchUntilResetInternalSystemTamperAlarm:
                    retT = "Latch Until Reset";
                    break;
                case TriggerTypes.BoltExternalIntrusionAlarm:
                    retT = "Bolt";
                    if (byPassable == YesNoTypes.No)
                        retT = "NB_Bolt";
                    break;
                // Plain fire trouble combines two flags into four results. byPassable Yes with
                // Latchable Yes gives Default, and Yes with anything else gives BypassNoLatch.
                // Otherwise Latchable Yes gives No Bypass and anything else NoLatchNoBP, so one of
                // the branches always overwrites the first Default.
                case TriggerTypes.InternalFireTrouble:
                case TriggerTypes.ExternalFireTrouble:
                    retT = "Default";
                    if (byPassable == YesNoTypes.Yes) {
                        if (Latchable == YesNoTypes.Yes)
                            retT = "Default";
                        else
                            retT = "BypassNoLatch";
                    } else {
                        if (Latchable == YesNoTypes.Yes)
                            retT = "No Bypass";
                        else
                            retT = "NoLatchNoBP";
                    }
                    break;
                // The optical, thermal and chemical variants ignore Latchable. byPassable No
                // changes the TBP suffix to TNBP, and GetTriggerTypeFromName maps both spellings
                // back to the same variant.
                case TriggerTypes.InternalFireTroubleOptical:
                case TriggerTypes.ExternalFireTroubleOptical:
                    retT = "OpticalTBP";
                    if (byPassable == YesNoTypes.No)
                        retT = "OpticalTNBP";
                    break;
                case TriggerTypes.InternalFireTroubleThermal:
                case TriggerTypes.ExternalFireTroubleThermal:
                    retT = "ThermalTBP";
                    if (byPassable == YesNoTypes.No)
                        retT = "ThermalTNBP";
                    break;
                case TriggerTypes.InternalFireTroubleChemical:
                case TriggerTypes.ExternalFireTroubleChemical:
                    retT = "ChemicalTBP";
                    if (byPassable == YesNoTypes.No)
                        retT = "ChemicalTNBP";
                    break;
                // Fire alarms use the same four-way flag table as plain fire trouble, so both
                // branches always overwrite the first NoLatchNoBP. Example: byPassable Yes with
                // Latchable No gives BypassNoLatch.
                case TriggerTypes.InternalFireAlarm:
                case TriggerTypes.ExternalFireAlarm:
                    retT = "NoLatchNoBP";
                    if (byPassable == YesNoTypes.Yes) {
                        if (Latchable == YesNoTypes.Yes)
                            retT = "Default";
                        else
                            retT = "BypassNoLatch";
                    } else {
                        if (Latchable == YesNoTypes.Yes)
                            retT = "No Bypass";
                        else
                            retT = "NoLatchNoBP";
                    }
                    break;
                // Supervisory values read only byPassable: the result is OutputTrouble normally
                // and OPTroubleNB when byPassable is No.
                case TriggerTypes.InternalFireSupervisoryTrouble:
                case TriggerTypes.ExternalFireSupervisoryTrouble:
                    retT = "OutputTrouble";
                    if (byPassable == YesNoTypes.No)
                        retT = "OPTroubleNB";
                    break;
            }

            // Fourth part of the joined key. A value outside every case, such as None, returns an
            // empty string.
            return retT;
        }

        /// <summary>
        /// get the triggre type from selected trigger name, trigger modifier, 
        /// trigger response, trigger response modifier
        /// </summary>
        /// <param name="T">Trigger name</param>
        /// <param name="TM">Trigger modifier</param>
        /// <param name="TR">Trigger response</param>
        /// <param name="TRM">Trigger responce modifier</param>
        /// <returns>TriggerTypes</returns>
        public static TriggerTypes GetTriggerTypeFromName(string T, string TM, string TR, string TRM) {
            // Starts at None, which is also what any unmatched combination returns through the
            // default case below.
            TriggerTypes retT = TriggerTypes.None;
            string combination = string.Empty;
            // Joins the four parts with commas, in the order the four Get methods produce them.
            // Concatenation turns a null part into an empty segment instead of throwing, and no
            // case has an empty segment, so such input ends at None. Matching is exact and
            // case-sensitive, so extra spaces or different casing also fall through to None.
            combination = T + "," + TM + "," + TR + "," + TRM;
            // The mapping is many-to-one, because several response modifiers that encode bypass
            // and latch choices lead to the same value, and those flags cannot be recovered from
            // the result. Example: T_TROUBLE, TM_STANDARD, TYPE_FIRE with Default, BypassNoLatch,
            // NoLatchNoBP or No Bypass all give ExternalFireTrouble.
            switch (combination) {
                case "T_WATCH,TM_STANDARD,TYPE_INTRUSION,Default":
                    retT = TriggerTypes.ExternalIntrusionWatch;
                    break;
                // Watch gets No Bypass from GetTriggerResponseModifier when byPassable is No and
                // Default otherwise, and both keys lead to the same value.
                case "T_WATCH,TM_STANDARD,TYPE_INTRUSION,No Bypass":
                    retT = TriggerTypes.ExternalIntrusionWatch;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_SYSTEM,In System":
                    retT = TriggerTypes.ExternalInSystemTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_SYSTEM,Initializing":
                    retT = TriggerTypes.InitializationExternalSystemTrouble;
                    break;
                // ExternalTechnicalTrouble has four keys in this switch, one for each outcome of
                // the technical block in GetTriggerResponseModifier; the B_Latching key comes
                // further down.
                case "T_TROUBLE,TM_STANDARD,TYPE_TECHNICAL,Default":
                    retT = TriggerTypes.ExternalTechnicalTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_TECHNICAL,No Bypass":
                    retT = TriggerTypes.ExternalTechnicalTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_TECHNICAL,B_AckWhenRestore":
                    retT = TriggerTypes.ExternalTechnicalTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_INTRUSION_INTERNAL,Antimask":
                    retT = TriggerTypes.AntimaskInternalIntrusionTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_INTRUSION_INTERNAL,NB_Antimask":
                    retT = TriggerTypes.AntimaskInternalIntrusionTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_INTRUSION,Default":
                    retT = TriggerTypes.ExternalIntrusionTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_INTRUSION,No Bypass":
                    retT = TriggerTypes.ExternalIntrusionTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_SYSTEM,Default":
                    retT = TriggerTypes.ExternalSystemTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_SYSTEM_INTERNAL,Default":
                    retT = TriggerTypes.InternalSystemTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_SYSTEM,Bypass":
                    retT = TriggerTypes.ExternalSystemTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_SYSTEM,B_AckWhenRestore":
                    retT = TriggerTypes.ExternalSystemTrouble;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_INTRUSION,Default":
                    retT = TriggerTypes.ExternalIntrusionAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_INTRUSION,No Bypass":
                    retT = TriggerTypes.ExternalIntrusionAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_INTRUSION_INTERNAL,Default":
                    retT = TriggerTypes.InternalIntrusionAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_INTRUSION_INTERNAL,No Bypass":
                    retT = TriggerTypes.InternalIntrusionAlarm;
                    break;
                case "T_ALARM_HOLD_UP,TM_STANDARD,TYPE_INTRUSION,Default":
                    retT = TriggerTypes.ExternalIntrusionHoldupAlarm;
                    break;
                // Both hold-up names that GetTrigger can produce lead to the same value, so the
                // choice made there from lsb does not survive the reverse lookup.
                case "T_ALARM_NON_SILENT,TM_STANDARD,TYPE_INTRUSION,Default":
                    retT = TriggerTypes.ExternalIntrusionHoldupAlarm;
                    break;
                case "T_ALARM_AMOK,TM_STANDARD,TYPE_INTRUSION,Default":
                    retT = TriggerTypes.ExternalIntrusionAmokAlarm;
                    break;
                case "T_ALARM_AMOK_NON_SILENT,TM_STANDARD,TYPE_INTRUSION,Default":
                    retT = TriggerTypes.ExternalIntrusionAmokAlarm;
                    break;
                case "T_ALARM_DURESS,TM_STANDARD,TYPE_INTRUSION,Default":
                    retT = TriggerTypes.ExternalIntrusionDuressAlarm;
                    break;
                case "T_ALARM,TM_TAMPER,TYPE_SYSTEM_INTERNAL,Default":
                    retT = TriggerTypes.InternalSystemTamperAlarm;
                    break;
                case "T_ALARM,TM_TAMPER,TYPE_SYSTEM,Default":
                    retT = TriggerTypes.ExternalSystemTamperAlarm;
                    break;
                // InternalTechnicalAlarm, like ExternalTechnicalTrouble, has a key for each
                // technical-block outcome: Default, No Bypass, B_AckWhenRestore and, further down,
                // B_Latching.
                case "T_ALARM,TM_STANDARD,TYPE_TECHNICAL_INTERNAL,Default":
                    retT = TriggerTypes.InternalTechnicalAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_TECHNICAL_INTERNAL,No Bypass":
                    retT = TriggerTypes.InternalTechnicalAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_TECHNICAL_INTERNAL,B_AckWhenRestore":
                    retT = TriggerTypes.InternalTechnicalAlarm;
                    break;
                // Bolt alarms are matched under TYPE_INTRUSION_INTERNAL, the response
                // GetTriggerResponse gives them, with either Bolt or NB_Bolt as the modifier.
                case "T_ALARM,TM_STANDARD,TYPE_INTRUSION_INTERNAL,NB_Bolt":
                    retT = TriggerTypes.BoltExternalIntrusionAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_INTRUSION_INTERNAL,Bolt":
                    retT = TriggerTypes.BoltExternalIntrusionAlarm;
                    break;
                // Keys ending in Latch Until Reset map to the plain tamper alarms. Example: the
                // forward methods describe LatchUntilResetInternalSystemTamperAlarm as T_ALARM,
                // TM_TAMPER, TYPE_SYSTEM_INTERNAL, Latch Until Reset, and that key comes back as
                // InternalSystemTamperAlarm.
                case "T_ALARM,TM_TAMPER,TYPE_SYSTEM,Latch Until Reset":
                    retT = TriggerTypes.ExternalSystemTamperAlarm;
                    break;
                case "T_ALARM,TM_TAMPER,TYPE_SYSTEM_INTERNAL,Latch Until Reset":
                    retT = TriggerTypes.InternalSystemTamperAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_TECHNICAL_INTERNAL,B_Latching":
                    retT = TriggerTypes.InternalTechnicalAlarm;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_TECHNICAL,B_Latching":
                    retT = TriggerTypes.ExternalTechnicalTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,Default":
                    retT = TriggerTypes.InternalFireTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,BypassNoLatch":
                    retT = TriggerTypes.InternalFireTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,NoLatchNoBP":
                    retT = TriggerTypes.InternalFireTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,No Bypass":
                    retT = TriggerTypes.InternalFireTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,ChemicalTBP":
                    retT = TriggerTypes.InternalFireTroubleChemical;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,ChemicalTNBP":
                    retT = TriggerTypes.InternalFireTroubleChemical;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,OpticalTBP":
                    retT = TriggerTypes.InternalFireTroubleOptical;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,OpticalTNBP":
                    retT = TriggerTypes.InternalFireTroubleOptical;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,ThermalTBP":
                    retT = TriggerTypes.InternalFireTroubleThermal;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE_INTERNAL,ThermalTNBP":
                    retT = TriggerTypes.InternalFireTroubleThermal;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_FIRE_INTERNAL,No Bypass":
                    retT = TriggerTypes.InternalFireAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_FIRE_INTERNAL,NoLatchNoBP":
                    retT = TriggerTypes.InternalFireAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_FIRE_INTERNAL,Default":
                    retT = TriggerTypes.InternalFireAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_FIRE_INTERNAL,BypassNoLatch":
                    retT = TriggerTypes.InternalFireAlarm;
                    break;
                case "T_SUPERVISORY,TM_STANDARD,TYPE_FIRE_INTERNAL,OutputTrouble":
                    retT = TriggerTypes.InternalFireSupervisoryTrouble;
                    break;
                case "T_SUPERVISORY,TM_STANDARD,TYPE_FIRE_INTERNAL,OPTroubleNB":
                    retT = TriggerTypes.InternalFireSupervisoryTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,Default":
                    retT = TriggerTypes.ExternalFireTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,BypassNoLatch":
                    retT = TriggerTypes.ExternalFireTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,NoLatchNoBP":
                    retT = TriggerTypes.ExternalFireTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,No Bypass":
                    retT = TriggerTypes.ExternalFireTrouble;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,OpticalTBP":
                    retT = TriggerTypes.ExternalFireTroubleOptical;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,OpticalTNBP":
                    retT = TriggerTypes.ExternalFireTroubleOptical;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,ThermalTBP":
                    retT = TriggerTypes.ExternalFireTroubleThermal;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,ThermalTNBP":
                    retT = TriggerTypes.ExternalFireTroubleThermal;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,ChemicalTBP":
                    retT = TriggerTypes.ExternalFireTroubleChemical;
                    break;
                case "T_TROUBLE,TM_STANDARD,TYPE_FIRE,ChemicalTNBP":
                    retT = TriggerTypes.ExternalFireTroubleChemical;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_FIRE,No Bypass":
                    retT = TriggerTypes.ExternalFireAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_FIRE,NoLatchNoBP":
                    retT = TriggerTypes.ExternalFireAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_FIRE,Default":
                    retT = TriggerTypes.ExternalFireAlarm;
                    break;
                case "T_ALARM,TM_STANDARD,TYPE_FIRE,BypassNoLatch":
                    retT = TriggerTypes.ExternalFireAlarm;
                    break;
                case "T_SUPERVISORY,TM_STANDARD,TYPE_FIRE,OutputTrouble":
                    retT = TriggerTypes.ExternalFireSupervisoryTrouble;
                    break;
                case "T_SUPERVISORY,TM_STANDARD,TYPE_FIRE,OPTroubleNB":
                    retT = TriggerTypes.ExternalFireSupervisoryTrouble;
                    break;
                // Any key not listed, including one with an empty part from an unlisted value,
                // returns None. These labels must stay in step with the strings the four Get
                // methods return.
                default:
                    retT = TriggerTypes.None;
                    break;
            }

            return retT;
        }
    }
    #endregion
}
