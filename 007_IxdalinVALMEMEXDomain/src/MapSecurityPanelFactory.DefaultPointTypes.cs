
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Holds the factory defaults for the panel's point types. It has no state; the only member is
    /// the static builder below.
    /// </summary>
    public sealed partial class MapSecurityPanelFactory
    {
        /// <summary>
        /// Builds each default point type, sets its flags, monitor types and per-state responses,
        /// and adds it to the given panel. Types are added in a fixed order that is not numerical:
        /// 22 to 28, 31 to 34, 211 to 213, 226, 300, 35, 222, 223, then 36 to 38. The same panel is
        /// passed to every constructor and to every AddPointTypes call.
        /// </summary>
        public static void CreateDefaultPointTypes(MapSecurityPanel panel)
        {
            ///////////////////////////////////////////////////////////////////////////////
            // Point type 22(Bolt Contact bypassable)
            LSPointTypes ptBypBoltContact = new LSPointTypes(LSBaseNameTypes.BoltContactBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.BoltContactBypassable), panel);
            // Bypass is set explicitly only on bypassable types. The non-bypassable intrusion,
            // bolt and alarm types leave ByPass unassigned, while the technical, trouble and fire
            // non-bypassable types set it to No explicitly.
            ptBypBoltContact.ByPass = YesNoTypes.Yes;           // Bypassable = YES
            ptBypBoltContact.ReadyToArm = YesNoTypes.Yes;       // Ready-to-arm = YES
            ptBypBoltContact.Latch = YesNoTypes.Yes;            // Latch = YES

            // Monitor types
            ptBypBoltContact.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            // Every type except the arming device sets both the user-controllable and the
            // not-user-controllable monitor types.
            ptBypBoltContact.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;       // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1BypBoltcontact = new CLogicalStateTrigger();
            // For the bolt contact, in-system trouble reports nothing in all three modes. Most
            // other types report ExternalInSystemTrouble when armed, so this row differs on
            // purpose from the common pattern.
            tr1BypBoltcontact.LogicalState = LogicalStatesTypes.InSystemTrouble;
            tr1BypBoltcontact.DisarmedResponse = TriggerTypes.None;
            tr1BypBoltcontact.IParmedResponse = TriggerTypes.None;
            tr1BypBoltcontact.ArmedResponse = TriggerTypes.None;

            // Each logical state goes in a numbered LTrigger slot. The slot for a given state is
            // chosen per type, so the same slot number can hold different states on different
            // types.
            ptBypBoltContact.LTrigger1 = tr1BypBoltcontact;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2BypBoltContact = new CLogicalStateTrigger();
            tr2BypBoltContact.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;    // Init Sys Trouble
            tr2BypBoltContact.DisarmedResponse = TriggerTypes.None;                         // Ignore, do nothing
            tr2BypBoltContact.IParmedResponse = TriggerTypes.None;                          // Ignore, do nothing
            // Initialization trouble is reported only when fully armed. This holds for every type
            // in this method.
            tr2BypBoltContact.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble; // Initialization external sys trouble 

            ptBypBoltContact.LTrigger2 = tr2BypBoltContact;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3BypBoltContact = new CLogicalStateTrigger();
            tr3BypBoltContact.LogicalState = LogicalStatesTypes.Normal;     // Normal
            tr3BypBoltContact.DisarmedResponse = TriggerTypes.None;         // Ignore, do nothing
            tr3BypBoltContact.IParmedResponse = TriggerTypes.None;          // Ignore, do nothing
            tr3BypBoltContact.ArmedResponse = TriggerTypes.None;            // Ignore, do nothing

            ptBypBoltContact.LTrigger3 = tr3BypBoltContact;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4BypBoltContact = new CLogicalStateTrigger();
            tr4BypBoltContact.LogicalState = LogicalStatesTypes.Active;     // Active
            tr4BypBoltContact.DisarmedResponse = TriggerTypes.None;         // Ignore
            tr4BypBoltContact.IParmedResponse = TriggerTypes.None;          // Ignore 
            // A bolt contact raises its intrusion alarm only when fully armed. Opening it while
            // disarmed or partly armed is ignored.
            tr4BypBoltContact.ArmedResponse = TriggerTypes.BoltExternalIntrusionAlarm;   // External intrusion alarm            

            ptBypBoltContact.LTrigger4 = tr4BypBoltContact;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5BypBoltContact = new CLogicalStateTrigger();
            tr5BypBoltContact.LogicalState = LogicalStatesTypes.Trouble;    // Trouble Burglary
            // For the bolt contact, trouble is reported only while disarmed, and is ignored when
            // partly or fully armed. This is the reverse of the intrusion types, which escalate
            // trouble to an alarm when armed.
            tr5BypBoltContact.DisarmedResponse = TriggerTypes.ExternalIntrusionTrouble;   // External intrusion trouble
            tr5BypBoltContact.IParmedResponse = TriggerTypes.None;                        // Ignore 
            tr5BypBoltContact.ArmedResponse = TriggerTypes.None;                          // Ignore 

            ptBypBoltContact.LTrigger5 = tr5BypBoltContact;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6BypBoltContact = new CLogicalStateTrigger();
            tr6BypBoltContact.LogicalState = LogicalStatesTypes.Tamper;                 // Burglary Tampered 
            // Tamper and Missing use the same pattern here and in most non-technical types: an
            // internal tamper alarm when disarmed or partly armed, and an external one when armed.
            tr6BypBoltContact.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;  // Internal system tamper alarm
            tr6BypBoltContact.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;   // Internal system tamper alarm
            tr6BypBoltContact.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;     // External system tamper alarm

            ptBypBoltContact.LTrigger6 = tr6BypBoltContact;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7BypBoltContact = new CLogicalStateTrigger();
            // Missing is handled exactly like Tamper for this type.
            tr7BypBoltContact.LogicalState = LogicalStatesTypes.Missing;                // Burglary Missing  -  after the exit procedure
            tr7BypBoltContact.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;  // Internal system tamper alarm
            tr7BypBoltContact.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;   // Internal system tamper alarm
            tr7BypBoltContact.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;     // External system tamper alarm

            ptBypBoltContact.LTrigger7 = tr7BypBoltContact;


            //Add point 22 to Panel
            panel.AddPointTypes(ptBypBoltContact);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 22(Bolt Contact bypassable)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point Type 23(Bolt Contact Non bypassable)
            LSPointTypes ptNonBypBoltContact = new LSPointTypes(LSBaseNameTypes.BoltContactNonBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.BoltContactNonBypassable), panel);
            // This is the same as type 22 except that ByPass is left unassigned. All seven trigger
            // rows below match type 22.
            ptNonBypBoltContact.ReadyToArm = YesNoTypes.Yes;    // Ready-to-arm = YES
            ptNonBypBoltContact.Latch = YesNoTypes.Yes;         // Latch = YES

            // Monitor types
            ptNonBypBoltContact.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;  // Not controllable
            ptNonBypBoltContact.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1NonBypBoltcontact = new CLogicalStateTrigger();
            tr1NonBypBoltcontact.LogicalState = LogicalStatesTypes.InSystemTrouble;
            tr1NonBypBoltcontact.DisarmedResponse = TriggerTypes.None;
            tr1NonBypBoltcontact.IParmedResponse = TriggerTypes.None;
            tr1NonBypBoltcontact.ArmedResponse = TriggerTypes.None;

            ptNonBypBoltContact.LTrigger1 = tr1NonBypBoltcontact;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2NonBypBoltContact = new CLogicalStateTrigger();
            tr2NonBypBoltContact.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		    // Init Sys Trouble
            tr2NonBypBoltContact.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr2NonBypBoltContact.IParmedResponse = TriggerTypes.None;					                    // Ignore, do nothing
            tr2NonBypBoltContact.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			// Initialization external sys trouble 

            ptNonBypBoltContact.LTrigger2 = tr2NonBypBoltContact;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3NonBypBoltContact = new CLogicalStateTrigger();
            tr3NonBypBoltContact.LogicalState = LogicalStatesTypes.Normal;			        // Normal
            tr3NonBypBoltContact.DisarmedResponse = TriggerTypes.None;						// Ignore, do nothing
            tr3NonBypBoltContact.IParmedResponse = TriggerTypes.None;						// Ignore, do nothing
            tr3NonBypBoltContact.ArmedResponse = TriggerTypes.None;							// Ignore, do nothing

            ptNonBypBoltContact.LTrigger3 = tr3NonBypBoltContact;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4NonBypBoltContact = new CLogicalStateTrigger();
            tr4NonBypBoltContact.LogicalState = LogicalStatesTypes.Active;						    // Active
            tr4NonBypBoltContact.DisarmedResponse = TriggerTypes.None;						        // Ignore 
            tr4NonBypBoltContact.IParmedResponse = TriggerTypes.None;						        // Ignore 
            tr4NonBypBoltContact.ArmedResponse = TriggerTypes.BoltExternalIntrusionAlarm;	        // External intrusion alarm            

            ptNonBypBoltContact.LTrigger4 = tr4NonBypBoltContact;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5NonBypBoltContact = new CLogicalStateTrigger();
            tr5NonBypBoltContact.LogicalState = LogicalStatesTypes.Trouble;				            // Trouble Burglary
            tr5NonBypBoltContact.DisarmedResponse = TriggerTypes.ExternalIntrusionTrouble;           // External intrusion trouble
            tr5NonBypBoltContact.IParmedResponse = TriggerTypes.None;						        // Ignore 
            tr5NonBypBoltContact.ArmedResponse = TriggerTypes.None;							        // Ignore 

            ptNonBypBoltContact.LTrigger5 = tr5NonBypBoltContact;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6NonBypBoltContact = new CLogicalStateTrigger();
            tr6NonBypBoltContact.LogicalState = LogicalStatesTypes.Tamper;				            // Burglary Tampered 
            tr6NonBypBoltContact.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;           // Internal system tamper alarm
            tr6NonBypBoltContact.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;            // Internal system tamper alarm
            tr6NonBypBoltContact.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;              // External system tamper alarm

            ptNonBypBoltContact.LTrigger6 = tr6NonBypBoltContact;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7NonBypBoltContact = new CLogicalStateTrigger();
            tr7NonBypBoltContact.LogicalState = LogicalStatesTypes.Missing;                        // Burglary Missing  -  after the exit procedure
            tr7NonBypBoltContact.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;           // Internal system tamper alarm
            tr7NonBypBoltContact.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;            // Internal system tamper alarm
            tr7NonBypBoltContact.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;              // External system tamper alarm

            ptNonBypBoltContact.LTrigger7 = tr7NonBypBoltContact;


            //Add point type 23 to Panel
            panel.AddPointTypes(ptNonBypBoltContact);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 23(Bolt Contact Non bypassable)
            ///////////////////////////////////////////////////////////////////////////////


            ///////////////////////////////////////////////////////////////////////////////
            // Point type 24(Duress) - Silent Alarm
            LSPointTypes ptDuress = new LSPointTypes(LSBaseNameTypes.Duress,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Duress), panel);
            // Duress uses seven slots and no latch.
            ptDuress.ReadyToArm = YesNoTypes.Yes;   // Ready-to-arm = YES

            // Monitor types
            ptDuress.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptDuress.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;       // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1Duress = new CLogicalStateTrigger();
            tr1Duress.LogicalState = LogicalStatesTypes.InSystemTrouble;                        // InSystem trouble
            tr1Duress.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr1Duress.IParmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            // Duress reports in-system trouble when armed, unlike the bolt contacts, which ignore
            // it.
            tr1Duress.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			            // External system trouble 

            ptDuress.LTrigger1 = tr1Duress;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2Duress = new CLogicalStateTrigger();
            tr2Duress.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		        // Init Sys Trouble
            tr2Duress.DisarmedResponse = TriggerTypes.None;						                    // Ignore, do nothing
            tr2Duress.IParmedResponse = TriggerTypes.None;					                        // Ignore, do nothing
            tr2Duress.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			    // External system trouble 

            ptDuress.LTrigger2 = tr2Duress;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3Duress = new CLogicalStateTrigger();
            tr3Duress.LogicalState = LogicalStatesTypes.Normal;			                        // Normal
            tr3Duress.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3Duress.IParmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3Duress.ArmedResponse = TriggerTypes.None;							                // Ignore, do nothing

            ptDuress.LTrigger3 = tr3Duress;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4Duress = new CLogicalStateTrigger();
            tr4Duress.LogicalState = LogicalStatesTypes.Active;						            // Active
            // A duress alarm is raised in every arming mode, so a duress point is never ignored
            // because the panel is disarmed.
            tr4Duress.DisarmedResponse = TriggerTypes.ExternalIntrusionDuressAlarm;                     // External intrusion duress alarm
            tr4Duress.IParmedResponse = TriggerTypes.ExternalIntrusionDuressAlarm;						// External intrusion duress alarm
            tr4Duress.ArmedResponse = TriggerTypes.ExternalIntrusionDuressAlarm;             // External intrusion duress alarm
            ptDuress.LTrigger4 = tr4Duress;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5Duress = new CLogicalStateTrigger();
            tr5Duress.LogicalState = LogicalStatesTypes.Trouble;				                    // Trouble Burglary
            // Trouble on a duress point is reported as the duress alarm itself, not as a trouble
            // event, in all modes.
            tr5Duress.DisarmedResponse = TriggerTypes.ExternalIntrusionDuressAlarm;   // External intrusion duress alarm
            tr5Duress.IParmedResponse = TriggerTypes.ExternalIntrusionDuressAlarm;   // External intrusion duress alarm
            tr5Duress.ArmedResponse = TriggerTypes.ExternalIntrusionDuressAlarm;   // External intrusion duress alarm

            ptDuress.LTrigger5 = tr5Duress;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6Duress = new CLogicalStateTrigger();
            tr6Duress.LogicalState = LogicalStatesTypes.Tamper;				                    // Burglary Tampered 
            tr6Duress.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                      // Internal system tamper alarm
            tr6Duress.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                       // Internal system tamper alarm
            tr6Duress.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                         // External system tamper alarm

            ptDuress.LTrigger6 = tr6Duress;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7Duress = new CLogicalStateTrigger();
            tr7Duress.LogicalState = LogicalStatesTypes.Missing;                                   // Burglary Missing  -  after the exit procedure
            tr7Duress.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                      // Internal system tamper alarm
            tr7Duress.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                       // Internal system tamper alarm
            tr7Duress.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                         // External system tamper alarm
            ptDuress.LTrigger7 = tr7Duress;

            //Add point 24 to Panel
            panel.AddPointTypes(ptDuress);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 24(Duress) - Silent Alarm
            ///////////////////////////////////////////////////////////////////////////////


            ///////////////////////////////////////////////////////////////////////////////
            // Point type 25(Holdup) - Silent Alarm
            LSPointTypes ptHoldup = new LSPointTypes(LSBaseNameTypes.Holdup,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Holdup), panel);
            // Silent holdup (25) and non-silent holdup (26) are configured identically in this
            // method. Only the base name type passed to the constructor tells them apart.
            ptHoldup.ReadyToArm = YesNoTypes.Yes;       // Ready-to-arm = YES

            // Monitor types
            ptHoldup.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptHoldup.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1Holdup = new CLogicalStateTrigger();
            tr1Holdup.LogicalState = LogicalStatesTypes.InSystemTrouble;                                // InSystem trouble
            tr1Holdup.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr1Holdup.IParmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr1Holdup.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			                // External system trouble 

            ptHoldup.LTrigger1 = tr1Holdup;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2Holdup = new CLogicalStateTrigger();
            tr2Holdup.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		            // Init Sys Trouble
            tr2Holdup.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr2Holdup.IParmedResponse = TriggerTypes.None;					                            // Ignore, do nothing
            tr2Holdup.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			        // External system trouble 

            ptHoldup.LTrigger2 = tr2Holdup;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3Holdup = new CLogicalStateTrigger();
            tr3Holdup.LogicalState = LogicalStatesTypes.Normal;			                                // Normal
            tr3Holdup.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr3Holdup.IParmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr3Holdup.ArmedResponse = TriggerTypes.None;							                    // Ignore, do nothing

            ptHoldup.LTrigger3 = tr3Holdup;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4Holdup = new CLogicalStateTrigger();
            tr4Holdup.LogicalState = LogicalStatesTypes.Active;						                    // Active
            // As with duress, a holdup alarm is raised in every arming mode.
            tr4Holdup.DisarmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;                     // External intrusion hold up alarm
            tr4Holdup.IParmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;						// External intrusion hold up alarm
            tr4Holdup.ArmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;			            // External intrusion hold up alarm           

            ptHoldup.LTrigger4 = tr4Holdup;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5Holdup = new CLogicalStateTrigger();
            tr5Holdup.LogicalState = LogicalStatesTypes.Trouble;				                        // Trouble Burglary
            // Holdup trouble escalates to the holdup alarm in all modes.
            tr5Holdup.DisarmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;   // External intrusion hold up alarm
            tr5Holdup.IParmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;   // External intrusion hold up alarm
            tr5Holdup.ArmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;   // External intrusion hold up alarm

            ptHoldup.LTrigger5 = tr5Holdup;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6Holdup = new CLogicalStateTrigger();
            tr6Holdup.LogicalState = LogicalStatesTypes.Tamper;				                            // Burglary Tampered 
            tr6Holdup.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                          // Internal system tamper alarm
            tr6Holdup.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                           // Internal system tamper alarm
            tr6Holdup.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                             // External system tamper alarm

            ptHoldup.LTrigger6 = tr6Holdup;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7Holdup = new CLogicalStateTrigger();
            tr7Holdup.LogicalState = LogicalStatesTypes.Missing;                                        // Burglary Missing  -  after the exit procedure
            tr7Holdup.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                  // Internal system tamper alarm
            tr7Holdup.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                   // Internal system tamper alarm
            tr7Holdup.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                     // External system tamper alarm

            ptHoldup.LTrigger7 = tr7Holdup;


            //Add point 25 to Panel
            panel.AddPointTypes(ptHoldup);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 25(Holdup) - Silent Alarm
            ///////////////////////////////////////////////////////////////////////////////


            ///////////////////////////////////////////////////////////////////////////////
            // Point type 26(Holdup - Non Silent Alarm)
            LSPointTypes ptHoldupNonSilentAlarm = new LSPointTypes(LSBaseNameTypes.HoldupNonSilent,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.HoldupNonSilent), panel);
            // This block must stay field-for-field equal to type 25 apart from the base name type.
            ptHoldupNonSilentAlarm.ReadyToArm = YesNoTypes.Yes;       // Ready-to-arm = YES

            // Monitor types
            ptHoldupNonSilentAlarm.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptHoldupNonSilentAlarm.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1HoldupNonSilentAlarm = new CLogicalStateTrigger();
            tr1HoldupNonSilentAlarm.LogicalState = LogicalStatesTypes.InSystemTrouble;                                // InSystem trouble
            tr1HoldupNonSilentAlarm.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr1HoldupNonSilentAlarm.IParmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr1HoldupNonSilentAlarm.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			                // External sys trouble 

            ptHoldupNonSilentAlarm.LTrigger1 = tr1HoldupNonSilentAlarm;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2HoldupNonSilentAlarm = new CLogicalStateTrigger();
            tr2HoldupNonSilentAlarm.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		            // Init Sys Trouble
            tr2HoldupNonSilentAlarm.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr2HoldupNonSilentAlarm.IParmedResponse = TriggerTypes.None;					                            // Ignore, do nothing
            tr2HoldupNonSilentAlarm.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			        // External initialization sys trouble 

            ptHoldupNonSilentAlarm.LTrigger2 = tr2HoldupNonSilentAlarm;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3HoldupNonSilentAlarm = new CLogicalStateTrigger();
            tr3HoldupNonSilentAlarm.LogicalState = LogicalStatesTypes.Normal;			                                // Normal
            tr3HoldupNonSilentAlarm.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr3HoldupNonSilentAlarm.IParmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr3HoldupNonSilentAlarm.ArmedResponse = TriggerTypes.None;							                        // Ignore, do nothing

            ptHoldupNonSilentAlarm.LTrigger3 = tr3HoldupNonSilentAlarm;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4HoldupNonSilentAlarm = new CLogicalStateTrigger();
            tr4HoldupNonSilentAlarm.LogicalState = LogicalStatesTypes.Active;						                    // Active
            tr4HoldupNonSilentAlarm.DisarmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;                     // External intrusion hold up alarm
            tr4HoldupNonSilentAlarm.IParmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;						// External intrusion hold up alarm
            tr4HoldupNonSilentAlarm.ArmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;			                // External intrusion hold up alarm           

            ptHoldupNonSilentAlarm.LTrigger4 = tr4HoldupNonSilentAlarm;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5HoldupNonSilentAlarm = new CLogicalStateTrigger();
            tr5HoldupNonSilentAlarm.LogicalState = LogicalStatesTypes.Trouble;				                            // Trouble Burglary
            tr5HoldupNonSilentAlarm.DisarmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;   // External intrusion hold up alarm
            tr5HoldupNonSilentAlarm.IParmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;   // External intrusion hold up alarm
            tr5HoldupNonSilentAlarm.ArmedResponse = TriggerTypes.ExternalIntrusionHoldupAlarm;   // External intrusion hold up alarm

            ptHoldupNonSilentAlarm.LTrigger5 = tr5HoldupNonSilentAlarm;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6HoldupNonSilentAlarm = new CLogicalStateTrigger();
            tr6HoldupNonSilentAlarm.LogicalState = LogicalStatesTypes.Tamper;				                            // Burglary Tampered 
            tr6HoldupNonSilentAlarm.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                          // Internal system tamper alarm
            tr6HoldupNonSilentAlarm.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                           // Internal system tamper alarm
            tr6HoldupNonSilentAlarm.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                             // External system tamper alarm

            ptHoldupNonSilentAlarm.LTrigger6 = tr6HoldupNonSilentAlarm;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7HoldupNonSilentAlarm = new CLogicalStateTrigger();
            tr7HoldupNonSilentAlarm.LogicalState = LogicalStatesTypes.Missing;                                        // Burglary Missing  -  after the exit procedure
            tr7HoldupNonSilentAlarm.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                  // Internal system tamper alarm
            tr7HoldupNonSilentAlarm.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                   // Internal system tamper alarm
            tr7HoldupNonSilentAlarm.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                     // External system tamper alarm

            ptHoldupNonSilentAlarm.LTrigger7 = tr7HoldupNonSilentAlarm;


            //Add point type 26 to Panel
            panel.AddPointTypes(ptHoldupNonSilentAlarm);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 26(Holdup - Non Silent Alarm)
            ///////////////////////////////////////////////////////////////////////////////


            ///////////////////////////////////////////////////////////////////////////////
            // Point type 27(Intrusion Bypassable)
            LSPointTypes ptIntrusionBypassable = new LSPointTypes(LSBaseNameTypes.IntrusionBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.IntrusionBypassable), panel);
            // The intrusion types 27 and 28 are the only ones that also get the LD inactivity and
            // unvacated premise monitor types.
            ptIntrusionBypassable.ByPass = YesNoTypes.Yes;              // Bypassable = YES
            ptIntrusionBypassable.ReadyToArm = YesNoTypes.Yes;          // Ready-to-arm = YES
            ptIntrusionBypassable.Latch = YesNoTypes.Yes;               // Latch = YES

            // Monitor types
            ptIntrusionBypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptIntrusionBypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;       // Controllable
            // The LD inactivity monitor type is also set on the technical types 33, 35, 223 and
            // 34, but not on the 24-hour intrusion types.
            ptIntrusionBypassable.TriggerLDInactivity = GenricTriggerTypes.LDInactivity;       // LD inactivity
            ptIntrusionBypassable.TriggerUnvacatedPremise = GenricTriggerTypes.UnvacatedPremise;       // Unvacated premise


            //1.1 InSystem trouble
            CLogicalStateTrigger tr1IntrusionBypassable = new CLogicalStateTrigger();
            tr1IntrusionBypassable.LogicalState = LogicalStatesTypes.InSystemTrouble;                   // InSystem trouble
            tr1IntrusionBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1IntrusionBypassable.IParmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1IntrusionBypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			    // External sys trouble 

            ptIntrusionBypassable.LTrigger1 = tr1IntrusionBypassable;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2IntrusionBypassable = new CLogicalStateTrigger();
            tr2IntrusionBypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;           // Init Sys Trouble
            tr2IntrusionBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr2IntrusionBypassable.IParmedResponse = TriggerTypes.None;					                    // Ignore, do nothing
            tr2IntrusionBypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;		// External initialization sys trouble 

            ptIntrusionBypassable.LTrigger2 = tr2IntrusionBypassable;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3IntrusionBypassable = new CLogicalStateTrigger();
            tr3IntrusionBypassable.LogicalState = LogicalStatesTypes.Normal;			                // Normal
            tr3IntrusionBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr3IntrusionBypassable.IParmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr3IntrusionBypassable.ArmedResponse = TriggerTypes.None;							            // Ignore, do nothing

            ptIntrusionBypassable.LTrigger3 = tr3IntrusionBypassable;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4IntrusionBypassable = new CLogicalStateTrigger();
            tr4IntrusionBypassable.LogicalState = LogicalStatesTypes.Active;						    // Active
            // The response rises with the arming level: a watch when disarmed, an internal alarm
            // when partly armed, and an external alarm when fully armed.
            tr4IntrusionBypassable.DisarmedResponse = TriggerTypes.ExternalIntrusionWatch;              // External intrusion Watch
            tr4IntrusionBypassable.IParmedResponse = TriggerTypes.InternalIntrusionAlarm;				// Internal intrusion alarm
            tr4IntrusionBypassable.ArmedResponse = TriggerTypes.ExternalIntrusionAlarm;                 // External intrusion alarm           

            ptIntrusionBypassable.LTrigger4 = tr4IntrusionBypassable;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5IntrusionBypassable = new CLogicalStateTrigger();
            tr5IntrusionBypassable.LogicalState = LogicalStatesTypes.Trouble;				            // Trouble Burglary
            // Trouble is reported as intrusion trouble when disarmed or partly armed, and
            // escalates to a full external intrusion alarm when armed.
            tr5IntrusionBypassable.DisarmedResponse = TriggerTypes.ExternalIntrusionTrouble;
            tr5IntrusionBypassable.IParmedResponse = TriggerTypes.ExternalIntrusionTrouble;
            tr5IntrusionBypassable.ArmedResponse = TriggerTypes.ExternalIntrusionAlarm;

            ptIntrusionBypassable.LTrigger5 = tr5IntrusionBypassable;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6IntrusionBypassable = new CLogicalStateTrigger();
            tr6IntrusionBypassable.LogicalState = LogicalStatesTypes.Tamper;				            // Burglary Tampered 
            tr6IntrusionBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;             // Internal system tamper alarm
            tr6IntrusionBypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;              // Internal system tamper alarm
            tr6IntrusionBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                // External system tamper alarm

            ptIntrusionBypassable.LTrigger6 = tr6IntrusionBypassable;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7IntrusionBypassable = new CLogicalStateTrigger();
            tr7IntrusionBypassable.LogicalState = LogicalStatesTypes.Missing;                           // Burglary Missing  -  after the exit procedure
            tr7IntrusionBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;             // Internal system tamper alarm
            tr7IntrusionBypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;              // Internal system tamper alarm
            tr7IntrusionBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                // External system tamper alarm

            ptIntrusionBypassable.LTrigger7 = tr7IntrusionBypassable;

            /* 8. Antimask Trouble. */
            CLogicalStateTrigger tr8IntrusionBypassable = new CLogicalStateTrigger();
            // Only types 27, 28, 31 and 32 define an eighth slot for antimask trouble.
            tr8IntrusionBypassable.LogicalState = LogicalStatesTypes.AntimaskIntrusionTrouble;          // Antimask Trouble 
            tr8IntrusionBypassable.DisarmedResponse = TriggerTypes.AntimaskInternalIntrusionTrouble;  // Antimask internal intrusion trouble
            // Antimask trouble is ignored only when partly armed. In both other modes it is
            // reported as internal antimask trouble.
            tr8IntrusionBypassable.IParmedResponse = TriggerTypes.None;                                 // Ignore, do nothing
            tr8IntrusionBypassable.ArmedResponse = TriggerTypes.AntimaskInternalIntrusionTrouble;     // Antimask internal intrusion trouble

            ptIntrusionBypassable.LTrigger8 = tr8IntrusionBypassable;


            //Add point type 27 to Panel
            panel.AddPointTypes(ptIntrusionBypassable);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 27(Intrusion Bypassable)
            ///////////////////////////////////////////////////////////////////////////////


            ///////////////////////////////////////////////////////////////////////////////
            // Point type 28(Intrusion Non bypassable)
            LSPointTypes ptIntrusionNonBypassable = new LSPointTypes(LSBaseNameTypes.IntrusionNonBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.IntrusionNonBypassable), panel);
            // This is the same as type 27 except that ByPass is left unassigned. All eight trigger
            // rows match type 27.
            ptIntrusionNonBypassable.ReadyToArm = YesNoTypes.Yes;           // Ready-to-arm = YES
            ptIntrusionNonBypassable.Latch = YesNoTypes.Yes;                // Latch = YES

            // Monitor types
            ptIntrusionNonBypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptIntrusionNonBypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable
            ptIntrusionNonBypassable.TriggerLDInactivity = GenricTriggerTypes.LDInactivity;       // LD inactivity
            ptIntrusionNonBypassable.TriggerUnvacatedPremise = GenricTriggerTypes.UnvacatedPremise;       // Unvacated premise


            //1.1 InSystem trouble
            CLogicalStateTrigger tr1IntrusionNonBypassable = new CLogicalStateTrigger();
            tr1IntrusionNonBypassable.LogicalState = LogicalStatesTypes.InSystemTrouble;                    // InSystem trouble
            tr1IntrusionNonBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1IntrusionNonBypassable.IParmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1IntrusionNonBypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			    // External sys trouble 

            ptIntrusionNonBypassable.LTrigger1 = tr1IntrusionNonBypassable;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2IntrusionNonBypassable = new CLogicalStateTrigger();
            tr2IntrusionNonBypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		    // Init Sys Trouble
            tr2IntrusionNonBypassable.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr2IntrusionNonBypassable.IParmedResponse = TriggerTypes.None;					                    // Ignore, do nothing
            tr2IntrusionNonBypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			// External sys trouble 

            ptIntrusionNonBypassable.LTrigger2 = tr2IntrusionNonBypassable;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3IntrusionNonBypassable = new CLogicalStateTrigger();
            tr3IntrusionNonBypassable.LogicalState = LogicalStatesTypes.Normal;			                        // Normal
            tr3IntrusionNonBypassable.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3IntrusionNonBypassable.IParmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3IntrusionNonBypassable.ArmedResponse = TriggerTypes.None;							                // Ignore, do nothing

            ptIntrusionNonBypassable.LTrigger3 = tr3IntrusionNonBypassable;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4IntrusionNonBypassable = new CLogicalStateTrigger();
            tr4IntrusionNonBypassable.LogicalState = LogicalStatesTypes.Active;						            // Active
            tr4IntrusionNonBypassable.DisarmedResponse = TriggerTypes.ExternalIntrusionWatch;                   // External intrusion Watch
            tr4IntrusionNonBypassable.IParmedResponse = TriggerTypes.InternalIntrusionAlarm;				    // Internal intrusion alarm
            tr4IntrusionNonBypassable.ArmedResponse = TriggerTypes.ExternalIntrusionAlarm;                      // External intrusion alarm           

            ptIntrusionNonBypassable.LTrigger4 = tr4IntrusionNonBypassable;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5IntrusionNonBypassable = new CLogicalStateTrigger();
            tr5IntrusionNonBypassable.LogicalState = LogicalStatesTypes.Trouble;				        // Trouble Burglary
            tr5IntrusionNonBypassable.DisarmedResponse = TriggerTypes.ExternalIntrusionTrouble;
            tr5IntrusionNonBypassable.IParmedResponse = TriggerTypes.ExternalIntrusionTrouble;
            tr5IntrusionNonBypassable.ArmedResponse = TriggerTypes.ExternalIntrusionAlarm;

            ptIntrusionNonBypassable.LTrigger5 = tr5IntrusionNonBypassable;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6IntrusionNonBypassable = new CLogicalStateTrigger();
            tr6IntrusionNonBypassable.LogicalState = LogicalStatesTypes.Tamper;				                // Burglary Tampered 
            tr6IntrusionNonBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;            // Internal system tamper alarm
            tr6IntrusionNonBypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;             // Internal system tamper alarm
            tr6IntrusionNonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;               // External system tamper alarm

            ptIntrusionNonBypassable.LTrigger6 = tr6IntrusionNonBypassable;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7IntrusionNonBypassable = new CLogicalStateTrigger();
            tr7IntrusionNonBypassable.LogicalState = LogicalStatesTypes.Missing;                                // Burglary Missing  -  after the exit procedure
            tr7IntrusionNonBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                // Internal system tamper alarm
            tr7IntrusionNonBypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                 // Internal system tamper alarm
            tr7IntrusionNonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                   // External system tamper alarm

            ptIntrusionNonBypassable.LTrigger7 = tr7IntrusionNonBypassable;

            /* 8. Antimask Trouble. */
            CLogicalStateTrigger tr8IntrusionNonBypassable = new CLogicalStateTrigger();
            tr8IntrusionNonBypassable.LogicalState = LogicalStatesTypes.AntimaskIntrusionTrouble;            // Antimask Trouble 
            tr8IntrusionNonBypassable.DisarmedResponse = TriggerTypes.AntimaskInternalIntrusionTrouble;     // Antimask internal intrusion trouble
            tr8IntrusionNonBypassable.IParmedResponse = TriggerTypes.None;                                    // Ignore, do nothing
            tr8IntrusionNonBypassable.ArmedResponse = TriggerTypes.AntimaskInternalIntrusionTrouble;        // Antimask internal intrusion trouble

            ptIntrusionNonBypassable.LTrigger8 = tr8IntrusionNonBypassable;

            //Add point type 28 to Panel
            panel.AddPointTypes(ptIntrusionNonBypassable);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 28(Intrusion Non bypassable)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 31(Intrusion 24 Hour Bypassable)
            LSPointTypes ptIntrusion24Bypassable = new LSPointTypes(LSBaseNameTypes.Intrusion24HourBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Intrusion24HourBypassable), panel);
            // 24-hour intrusion types get no LD inactivity or unvacated premise monitor types,
            // unlike 27 and 28.
            ptIntrusion24Bypassable.ByPass = YesNoTypes.Yes;            // Bypassable = YES
            ptIntrusion24Bypassable.ReadyToArm = YesNoTypes.Yes;        // Ready-to-arm = YES
            ptIntrusion24Bypassable.Latch = YesNoTypes.Yes;             // Latch = YES

            // Monitor types
            ptIntrusion24Bypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptIntrusion24Bypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;       // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1Intrusion24Bypassable = new CLogicalStateTrigger();
            tr1Intrusion24Bypassable.LogicalState = LogicalStatesTypes.InSystemTrouble;                   // InSystem trouble
            tr1Intrusion24Bypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1Intrusion24Bypassable.IParmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1Intrusion24Bypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			    // External sys trouble 

            ptIntrusion24Bypassable.LTrigger1 = tr1Intrusion24Bypassable;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2Intrusion24Bypassable = new CLogicalStateTrigger();
            tr2Intrusion24Bypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		    // Init Sys Trouble
            tr2Intrusion24Bypassable.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr2Intrusion24Bypassable.IParmedResponse = TriggerTypes.None;					                    // Ignore, do nothing
            tr2Intrusion24Bypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			// External sys trouble 

            ptIntrusion24Bypassable.LTrigger2 = tr2Intrusion24Bypassable;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3Intrusion24Bypassable = new CLogicalStateTrigger();
            tr3Intrusion24Bypassable.LogicalState = LogicalStatesTypes.Normal;			                        // Normal
            tr3Intrusion24Bypassable.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3Intrusion24Bypassable.IParmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3Intrusion24Bypassable.ArmedResponse = TriggerTypes.None;							                // Ignore, do nothing

            ptIntrusion24Bypassable.LTrigger3 = tr3Intrusion24Bypassable;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4Intrusion24Bypassable = new CLogicalStateTrigger();
            tr4Intrusion24Bypassable.LogicalState = LogicalStatesTypes.Active;						            // Active
            // A 24-hour zone alarms internally even when disarmed. This differs from the watch
            // response of types 27 and 28.
            tr4Intrusion24Bypassable.DisarmedResponse = TriggerTypes.InternalIntrusionAlarm;                    // Internal intrusion alarm
            tr4Intrusion24Bypassable.IParmedResponse = TriggerTypes.InternalIntrusionAlarm;				        // Internal intrusion alarm
            tr4Intrusion24Bypassable.ArmedResponse = TriggerTypes.ExternalIntrusionAlarm;                      // External intrusion alarm           

            ptIntrusion24Bypassable.LTrigger4 = tr4Intrusion24Bypassable;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5Intrusion24Bypassable = new CLogicalStateTrigger();
            tr5Intrusion24Bypassable.LogicalState = LogicalStatesTypes.Trouble;				                    // Trouble Burglary
            tr5Intrusion24Bypassable.DisarmedResponse = TriggerTypes.ExternalIntrusionTrouble;
            tr5Intrusion24Bypassable.IParmedResponse = TriggerTypes.ExternalIntrusionTrouble;
            tr5Intrusion24Bypassable.ArmedResponse = TriggerTypes.ExternalIntrusionAlarm;

            ptIntrusion24Bypassable.LTrigger5 = tr5Intrusion24Bypassable;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6Intrusion24Bypassable = new CLogicalStateTrigger();
            tr6Intrusion24Bypassable.LogicalState = LogicalStatesTypes.Tamper;				                    // Burglary Tampered 
            tr6Intrusion24Bypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                     // Internal system tamper alarm
            tr6Intrusion24Bypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                      // Internal system tamper alarm
            tr6Intrusion24Bypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                        // External system tamper alarm

            ptIntrusion24Bypassable.LTrigger6 = tr6Intrusion24Bypassable;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7Intrusion24Bypassable = new CLogicalStateTrigger();
            tr7Intrusion24Bypassable.LogicalState = LogicalStatesTypes.Missing;                                 // Burglary Missing  -  after the exit procedure
            tr7Intrusion24Bypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                     // Internal system tamper alarm
            tr7Intrusion24Bypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                      // Internal system tamper alarm
            tr7Intrusion24Bypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                        // External system tamper alarm

            ptIntrusion24Bypassable.LTrigger7 = tr7Intrusion24Bypassable;

            /* 8. Antimask Trouble. */
            CLogicalStateTrigger tr8Intrusion24Bypassable = new CLogicalStateTrigger();
            // For 24-hour types, the antimask slot exists but reports nothing in any mode.
            tr8Intrusion24Bypassable.LogicalState = LogicalStatesTypes.AntimaskIntrusionTrouble;                  // Antimask Trouble 
            tr8Intrusion24Bypassable.DisarmedResponse = TriggerTypes.None;                                          // Antimask trouble, do nothing
            tr8Intrusion24Bypassable.IParmedResponse = TriggerTypes.None;                                           // Antimask trouble, do nothing
            tr8Intrusion24Bypassable.ArmedResponse = TriggerTypes.None;                                             // Antimask trouble, do nothing

            ptIntrusion24Bypassable.LTrigger8 = tr8Intrusion24Bypassable;

            //Add point type 31 to Panel
            panel.AddPointTypes(ptIntrusion24Bypassable);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 31(Intrusion 24 Hour Bypassable)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 32(Intrusion 24 Hour non bypassable)
            LSPointTypes ptIntrusion24NonBypassable = new LSPointTypes(LSBaseNameTypes.Intrusion24HourNonBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Intrusion24HourNonBypassable), panel);
            // This is the same as type 31 except that ByPass is left unassigned.
            ptIntrusion24NonBypassable.ReadyToArm = YesNoTypes.Yes;           // Ready-to-arm = YES
            ptIntrusion24NonBypassable.Latch = YesNoTypes.Yes;                // Latch = YES

            // Monitor types
            ptIntrusion24NonBypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptIntrusion24NonBypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1Intrusion24NonBypassable = new CLogicalStateTrigger();
            tr1Intrusion24NonBypassable.LogicalState = LogicalStatesTypes.InSystemTrouble;                    // InSystem trouble
            tr1Intrusion24NonBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1Intrusion24NonBypassable.IParmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1Intrusion24NonBypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			    // External sys trouble 

            ptIntrusion24NonBypassable.LTrigger1 = tr1Intrusion24NonBypassable;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2Intrusion24NonBypassable = new CLogicalStateTrigger();
            tr2Intrusion24NonBypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		    // Init Sys Trouble
            tr2Intrusion24NonBypassable.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr2Intrusion24NonBypassable.IParmedResponse = TriggerTypes.None;					                    // Ignore, do nothing
            tr2Intrusion24NonBypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			// External sys trouble 

            ptIntrusion24NonBypassable.LTrigger2 = tr2Intrusion24NonBypassable;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3Intrusion24NonBypassable = new CLogicalStateTrigger();
            tr3Intrusion24NonBypassable.LogicalState = LogicalStatesTypes.Normal;			                        // Normal
            tr3Intrusion24NonBypassable.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3Intrusion24NonBypassable.IParmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3Intrusion24NonBypassable.ArmedResponse = TriggerTypes.None;							                // Ignore, do nothing

            ptIntrusion24NonBypassable.LTrigger3 = tr3Intrusion24NonBypassable;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4Intrusion24NonBypassable = new CLogicalStateTrigger();
            tr4Intrusion24NonBypassable.LogicalState = LogicalStatesTypes.Active;						            // Active
            // A disarmed activation raises an internal alarm, matching type 31.
            tr4Intrusion24NonBypassable.DisarmedResponse = TriggerTypes.InternalIntrusionAlarm;                     // Internal intrusion alarm           
            tr4Intrusion24NonBypassable.IParmedResponse = TriggerTypes.InternalIntrusionAlarm;				        // Internal intrusion alarm
            tr4Intrusion24NonBypassable.ArmedResponse = TriggerTypes.ExternalIntrusionAlarm;                        // External intrusion alarm           

            ptIntrusion24NonBypassable.LTrigger4 = tr4Intrusion24NonBypassable;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5Intrusion24NonBypassable = new CLogicalStateTrigger();
            tr5Intrusion24NonBypassable.LogicalState = LogicalStatesTypes.Trouble;				                    // Trouble Burglary
            tr5Intrusion24NonBypassable.DisarmedResponse = TriggerTypes.ExternalIntrusionTrouble;
            tr5Intrusion24NonBypassable.IParmedResponse = TriggerTypes.ExternalIntrusionTrouble;
            tr5Intrusion24NonBypassable.ArmedResponse = TriggerTypes.ExternalIntrusionAlarm;

            ptIntrusion24NonBypassable.LTrigger5 = tr5Intrusion24NonBypassable;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6Intrusion24NonBypassable = new CLogicalStateTrigger();
            tr6Intrusion24NonBypassable.LogicalState = LogicalStatesTypes.Tamper;				                    // Burglary Tampered 
            tr6Intrusion24NonBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                     // Internal system tamper alarm
            tr6Intrusion24NonBypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                      // Internal system tamper alarm
            tr6Intrusion24NonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                        // External system tamper alarm

            ptIntrusion24NonBypassable.LTrigger6 = tr6Intrusion24NonBypassable;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7Intrusion24NonBypassable = new CLogicalStateTrigger();
            tr7Intrusion24NonBypassable.LogicalState = LogicalStatesTypes.Missing;                                 // Burglary Missing  -  after the exit procedure
            tr7Intrusion24NonBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                     // Internal system tamper alarm
            tr7Intrusion24NonBypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                      // Internal system tamper alarm
            tr7Intrusion24NonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                        // External system tamper alarm

            ptIntrusion24NonBypassable.LTrigger7 = tr7Intrusion24NonBypassable;

            /* 8. Antimask Trouble. */
            CLogicalStateTrigger tr8Intrusion24NonBypassable = new CLogicalStateTrigger();
            tr8Intrusion24NonBypassable.LogicalState = LogicalStatesTypes.AntimaskIntrusionTrouble;                  // Antimask Trouble 
            tr8Intrusion24NonBypassable.DisarmedResponse = TriggerTypes.None;                                          // Antimask trouble, do nothing
            tr8Intrusion24NonBypassable.IParmedResponse = TriggerTypes.None;                                           // Antimask trouble, do nothing
            tr8Intrusion24NonBypassable.ArmedResponse = TriggerTypes.None;                                             // Antimask trouble, do nothing

            ptIntrusion24NonBypassable.LTrigger8 = tr8Intrusion24NonBypassable;


            //Add point type 32 to Panel
            panel.AddPointTypes(ptIntrusion24NonBypassable);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 32(Intrusion 24 Hour Non bypassable)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 33(Technical Bypassable Retriggerable)
            // Always bypass YES
            //--Point type 33	458 Technical Bypassable Retriggerable Bypassable YES
            //--470 Technical Bypassable Retriggerable Latch NO
            //--471 Technical Bypassable Retriggerable Retriggerable YES
            //--472 Technical Bypassable Retriggerable Ready to arm No
            //--2884 Technical Bypassable Retriggerable Monitor Type ID = 4 - 764 Monitor not user controllable row 1553
            //--2971 Technical Bypassable Retriggerable Monitor Type ID = 5 - 765 Monitor user controllable Row 1554
            //--3045 Technical Bypassable Retriggerable LD Inactivity Monitor type ID = 10 - Row 1584
            LSPointTypes ptTechBypassRetriggerable = new LSPointTypes(LSBaseNameTypes.TechnicalBypassableRetriggerable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.TechnicalBypassableRetriggerable), panel);
            // Type 33 is the only type here with Retriggerable set to Yes. Types 34, 35, 223 and
            // the fire types set it to No.
            ptTechBypassRetriggerable.ByPass = YesNoTypes.Yes;                  // Bypassable = Yes
            ptTechBypassRetriggerable.Retriggerable = YesNoTypes.Yes;           // Retriggerable = Yes			
            ptTechBypassRetriggerable.Latch = YesNoTypes.No;                    // Latch = No
            // Technical types do not take part in the ready-to-arm check.
            ptTechBypassRetriggerable.ReadyToArm = YesNoTypes.No;               // Ready-to-arm = No

            // Monitor types
            ptTechBypassRetriggerable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptTechBypassRetriggerable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;       // Controllable
            ptTechBypassRetriggerable.TriggerLDInactivity = GenricTriggerTypes.LDInactivity;                        // LD inactivity

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1TechBypassRetriggerable = new CLogicalStateTrigger();
            tr1TechBypassRetriggerable.LogicalState = LogicalStatesTypes.InSystemTrouble;                   // InSystem trouble
            tr1TechBypassRetriggerable.DisarmedResponse = TriggerTypes.None;						         // Ignore, do nothing
            tr1TechBypassRetriggerable.IParmedResponse = TriggerTypes.None;						             // Ignore, do nothing
            tr1TechBypassRetriggerable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			   // External sys trouble 

            ptTechBypassRetriggerable.LTrigger1 = tr1TechBypassRetriggerable;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2TechBypassRetriggerable = new CLogicalStateTrigger();
            tr2TechBypassRetriggerable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		   // Init Sys Trouble
            tr2TechBypassRetriggerable.DisarmedResponse = TriggerTypes.None;						           // Ignore, do nothing
            tr2TechBypassRetriggerable.IParmedResponse = TriggerTypes.None;					                 // Ignore, do nothing
            tr2TechBypassRetriggerable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;	// External sys trouble 

            ptTechBypassRetriggerable.LTrigger2 = tr2TechBypassRetriggerable;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3TechBypassRetriggerable = new CLogicalStateTrigger();
            tr3TechBypassRetriggerable.LogicalState = LogicalStatesTypes.Normal;			                   // Normal
            tr3TechBypassRetriggerable.DisarmedResponse = TriggerTypes.None;						           // Ignore, do nothing
            tr3TechBypassRetriggerable.IParmedResponse = TriggerTypes.None;						             // Ignore, do nothing
            tr3TechBypassRetriggerable.ArmedResponse = TriggerTypes.None;							             // Ignore, do nothing

            ptTechBypassRetriggerable.LTrigger3 = tr3TechBypassRetriggerable;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4TechBypassRetriggerable = new CLogicalStateTrigger();
            tr4TechBypassRetriggerable.LogicalState = LogicalStatesTypes.Active;						       // Active
            // A technical alarm is always internal and is the same in every arming mode.
            tr4TechBypassRetriggerable.DisarmedResponse = TriggerTypes.InternalTechnicalAlarm;               // Internal technical alarm
            tr4TechBypassRetriggerable.IParmedResponse = TriggerTypes.InternalTechnicalAlarm;				 // Internal technical alarm
            tr4TechBypassRetriggerable.ArmedResponse = TriggerTypes.InternalTechnicalAlarm;                  // Internal technical alarm           

            ptTechBypassRetriggerable.LTrigger4 = tr4TechBypassRetriggerable;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5TechBypassRetriggerable = new CLogicalStateTrigger();
            tr5TechBypassRetriggerable.LogicalState = LogicalStatesTypes.Trouble;				               // Trouble Burglary
            tr5TechBypassRetriggerable.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;             // External technical trouble
            tr5TechBypassRetriggerable.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;              // External technical trouble
            tr5TechBypassRetriggerable.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble

            ptTechBypassRetriggerable.LTrigger5 = tr5TechBypassRetriggerable;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6TechBypassRetriggerable = new CLogicalStateTrigger();
            tr6TechBypassRetriggerable.LogicalState = LogicalStatesTypes.Tamper;				                  // Burglary Tampered 
            // On technical types, tamper and missing are reported as technical trouble rather than
            // as tamper alarms.
            tr6TechBypassRetriggerable.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;             // External technical trouble
            tr6TechBypassRetriggerable.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;              // External technical trouble
            tr6TechBypassRetriggerable.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble

            ptTechBypassRetriggerable.LTrigger6 = tr6TechBypassRetriggerable;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7TechBypassRetriggerable = new CLogicalStateTrigger();
            tr7TechBypassRetriggerable.LogicalState = LogicalStatesTypes.Missing;                            // Burglary Missing  -  after the exit procedure
            tr7TechBypassRetriggerable.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;             // External technical trouble
            tr7TechBypassRetriggerable.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;              // External technical trouble
            tr7TechBypassRetriggerable.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble

            ptTechBypassRetriggerable.LTrigger7 = tr7TechBypassRetriggerable;


            //Add point type 33 to Panel
            panel.AddPointTypes(ptTechBypassRetriggerable);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 33(Technical Bypassable Retriggerable)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point Type 34(Technical Non Bypassable)
            // Always bypass NO
            //--Point type 34 - 479 Technical Non Bypassable Bypassable NO
            //--483 Technical Non Bypassable Retriggerable NO
            //--484 Technical Non Bypassable Ready to arm No
            //--2888 Technical Non Bypassable Monitor Type ID = 4 - 764 Monitor not user controllable
            //--2975 Technical Non Bypassable Monitor Type ID = 5 - 765 Monitor user controllable
            //--3046 Technical Non bypassable LD inactivity Monitor type ID = 10 - Retriggered Logic
            LSPointTypes ptTechNonBypassable = new LSPointTypes(LSBaseNameTypes.TechnicalNonBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.TechnicalNonBypassable), panel);
            // All four flags are set explicitly to No, so type 34 neither bypasses, latches,
            // retriggers nor blocks arming.
            ptTechNonBypassable.ByPass = YesNoTypes.No;                 // Bypassable = No
            ptTechNonBypassable.Retriggerable = YesNoTypes.No;          // Retriggerable = No			
            ptTechNonBypassable.Latch = YesNoTypes.No;                  // Latch = No
            ptTechNonBypassable.ReadyToArm = YesNoTypes.No;             // Ready-to-arm = No

            // Monitor types
            ptTechNonBypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptTechNonBypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;       // Controllable
            ptTechNonBypassable.TriggerLDInactivity = GenricTriggerTypes.LDInactivity;                        // LD inactivity

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1TechNonBypassable = new CLogicalStateTrigger();
            tr1TechNonBypassable.LogicalState = LogicalStatesTypes.InSystemTrouble;                 // InSystem trouble
            tr1TechNonBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1TechNonBypassable.IParmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1TechNonBypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			    // External sys trouble 

            ptTechNonBypassable.LTrigger1 = tr1TechNonBypassable;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2TechNonBypassable = new CLogicalStateTrigger();
            tr2TechNonBypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		    // Init Sys Trouble
            tr2TechNonBypassable.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr2TechNonBypassable.IParmedResponse = TriggerTypes.None;					                    // Ignore, do nothing
            tr2TechNonBypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			// External sys trouble 

            ptTechNonBypassable.LTrigger2 = tr2TechNonBypassable;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3TechNonBypassable = new CLogicalStateTrigger();
            tr3TechNonBypassable.LogicalState = LogicalStatesTypes.Normal;			                        // Normal
            tr3TechNonBypassable.DisarmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3TechNonBypassable.IParmedResponse = TriggerTypes.None;						                // Ignore, do nothing
            tr3TechNonBypassable.ArmedResponse = TriggerTypes.None;							                // Ignore, do nothing

            ptTechNonBypassable.LTrigger3 = tr3TechNonBypassable;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4TechNonBypassable = new CLogicalStateTrigger();
            tr4TechNonBypassable.LogicalState = LogicalStatesTypes.Active;						            // Active
            // This matches the Active row of type 33.
            tr4TechNonBypassable.DisarmedResponse = TriggerTypes.InternalTechnicalAlarm;                      // Internal technical alarm
            tr4TechNonBypassable.IParmedResponse = TriggerTypes.InternalTechnicalAlarm;				        // Internal technical alarm
            tr4TechNonBypassable.ArmedResponse = TriggerTypes.InternalTechnicalAlarm;                         // Internal technical alarm           

            ptTechNonBypassable.LTrigger4 = tr4TechNonBypassable;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5TechNonBypassable = new CLogicalStateTrigger();
            tr5TechNonBypassable.LogicalState = LogicalStatesTypes.Trouble;				                    // Trouble Burglary
            tr5TechNonBypassable.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;
            tr5TechNonBypassable.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;
            tr5TechNonBypassable.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;

            ptTechNonBypassable.LTrigger5 = tr5TechNonBypassable;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6TechNonBypassable = new CLogicalStateTrigger();
            tr6TechNonBypassable.LogicalState = LogicalStatesTypes.Tamper;				                    // Burglary Tampered 
            // Tamper is downgraded to technical trouble, as on the other technical types.
            tr6TechNonBypassable.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;
            tr6TechNonBypassable.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;
            tr6TechNonBypassable.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;

            ptTechNonBypassable.LTrigger6 = tr6TechNonBypassable;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7TechNonBypassable = new CLogicalStateTrigger();
            tr7TechNonBypassable.LogicalState = LogicalStatesTypes.Missing;                                 // Burglary Missing  -  after the exit procedure
            tr7TechNonBypassable.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;
            tr7TechNonBypassable.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;
            tr7TechNonBypassable.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;

            ptTechNonBypassable.LTrigger7 = tr7TechNonBypassable;


            //Add point type 34 to Panel
            panel.AddPointTypes(ptTechNonBypassable);
            ///////////////////////////////////////////////////////////////////////////////
            // End Point Type 34(Technical Non Bypassable)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 211( Trouble Bypassable Latching)
            // Always bypass YES
            //--Point type 211 - 485 Trouble Bypassable Latching Bypassable YES
            //--497 Trouble Bypassable Latching Latch NO
            //--498 Trouble Bypassable Latching Ready to Arm YES ADDED
            //--2918 Trouble Bypassable Latching Monitor type 19 Antimask n intrusion trouble Retriggered Logic
            //--2919 Trouble Bypassable Latching Monitor type 20 Intrusion Muliti zone programming guard tour monitor Retriggered Logic
            //--3006 Trouble Bypassable Latching Monitor Type ID = 5 - 765 Monitor user controllable Row - 1920
            //--3007 Trouble Bypassable Latching Monitor Type ID = 4 - 764 Monitor not user controllable
            LSPointTypes ptTroubleBypassableLatching = new LSPointTypes(LSBaseNameTypes.TroubleBypassableLatching,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.TroubleBypassableLatching), panel);
            // The trouble types set ReadyToArm to Yes, so an open trouble point is included in the
            // ready-to-arm check, unlike the technical types.
            ptTroubleBypassableLatching.ByPass = YesNoTypes.Yes;                // Bypassable = YES
            ptTroubleBypassableLatching.Latch = YesNoTypes.Yes;                 // Latch = YES
            ptTroubleBypassableLatching.ReadyToArm = YesNoTypes.Yes;            // Ready-to-arm = YES

            // Monitor types
            ptTroubleBypassableLatching.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable; // Controllable		    
            ptTroubleBypassableLatching.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1TroubleBypassableLatching = new CLogicalStateTrigger();
            tr1TroubleBypassableLatching.LogicalState = LogicalStatesTypes.InSystemTrouble;              // InSystem trouble
            tr1TroubleBypassableLatching.DisarmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr1TroubleBypassableLatching.IParmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr1TroubleBypassableLatching.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			          // External sys trouble 

            ptTroubleBypassableLatching.LTrigger1 = tr1TroubleBypassableLatching;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2TroubleBypassableLatching = new CLogicalStateTrigger();
            tr2TroubleBypassableLatching.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;	// Init Sys Trouble
            tr2TroubleBypassableLatching.DisarmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr2TroubleBypassableLatching.IParmedResponse = TriggerTypes.None;					                      // Ignore, do nothing
            tr2TroubleBypassableLatching.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			  // External sys trouble 

            ptTroubleBypassableLatching.LTrigger2 = tr2TroubleBypassableLatching;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3TroubleBypassableLatching = new CLogicalStateTrigger();
            tr3TroubleBypassableLatching.LogicalState = LogicalStatesTypes.Normal;			                  // Normal
            tr3TroubleBypassableLatching.DisarmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr3TroubleBypassableLatching.IParmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr3TroubleBypassableLatching.ArmedResponse = TriggerTypes.None;							                  // Ignore, do nothing

            ptTroubleBypassableLatching.LTrigger3 = tr3TroubleBypassableLatching;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4TroubleBypassableLatching = new CLogicalStateTrigger();
            tr4TroubleBypassableLatching.LogicalState = LogicalStatesTypes.Active;						          // Active
            // For a trouble point, activation itself is the trouble, so Active reports system
            // trouble in every mode.
            tr4TroubleBypassableLatching.DisarmedResponse = TriggerTypes.ExternalSystemTrouble;               // External sys trouble
            tr4TroubleBypassableLatching.IParmedResponse = TriggerTypes.ExternalSystemTrouble;				    // External sys trouble
            tr4TroubleBypassableLatching.ArmedResponse = TriggerTypes.ExternalSystemTrouble;                  // External sys trouble           

            ptTroubleBypassableLatching.LTrigger4 = tr4TroubleBypassableLatching;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5TroubleBypassableLatching = new CLogicalStateTrigger();
            tr5TroubleBypassableLatching.LogicalState = LogicalStatesTypes.Trouble;				                // Trouble Burglary
            tr5TroubleBypassableLatching.DisarmedResponse = TriggerTypes.ExternalSystemTrouble;
            tr5TroubleBypassableLatching.IParmedResponse = TriggerTypes.ExternalSystemTrouble;
            tr5TroubleBypassableLatching.ArmedResponse = TriggerTypes.ExternalSystemTrouble;

            ptTroubleBypassableLatching.LTrigger5 = tr5TroubleBypassableLatching;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6TroubleBypassableLatching = new CLogicalStateTrigger();
            tr6TroubleBypassableLatching.LogicalState = LogicalStatesTypes.Tamper;				                // Burglary Tampered 
            // Unlike the technical types, the trouble types keep the standard tamper alarm pattern
            // for Tamper and Missing.
            tr6TroubleBypassableLatching.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;          // Internal sys tamper alarm
            tr6TroubleBypassableLatching.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;           // Internal sys tamper alarm
            tr6TroubleBypassableLatching.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;             // External sys tamper alarm

            ptTroubleBypassableLatching.LTrigger6 = tr6TroubleBypassableLatching;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7TroubleBypassableLatching = new CLogicalStateTrigger();
            tr7TroubleBypassableLatching.LogicalState = LogicalStatesTypes.Missing;                             // Burglary Missing  -  after the exit procedure
            tr7TroubleBypassableLatching.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;          // Internal sys tamper alarm
            tr7TroubleBypassableLatching.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;           // Internal sys tamper alarm
            tr7TroubleBypassableLatching.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;             // External sys tamper alarm

            ptTroubleBypassableLatching.LTrigger7 = tr7TroubleBypassableLatching;

            //Add point type 211 to Panel
            panel.AddPointTypes(ptTroubleBypassableLatching);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 211( Trouble Bypassable Latching)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point Type 212(Trouble Non bypassable))
            // Always bypass NO
            LSPointTypes ptTroubleNonBypassable = new LSPointTypes(LSBaseNameTypes.TroubleNonBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.TroubleNonBypassable), panel);
            // This is the same as type 211 apart from ByPass being set to No.
            ptTroubleNonBypassable.ByPass = YesNoTypes.No;                              // Bypassable = NO, cannot be bypassed
            ptTroubleNonBypassable.Latch = YesNoTypes.Yes;                              // Latch = YES
            ptTroubleNonBypassable.ReadyToArm = YesNoTypes.Yes;                         // Ready-to-arm = YES

            // Monitor types
            ptTroubleNonBypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable; // Controllable
            ptTroubleNonBypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable


            //1.1 InSystem trouble
            CLogicalStateTrigger tr1TroubleNonBypassable = new CLogicalStateTrigger();
            tr1TroubleNonBypassable.LogicalState = LogicalStatesTypes.InSystemTrouble;                   // InSystem trouble
            tr1TroubleNonBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1TroubleNonBypassable.IParmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr1TroubleNonBypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			    // External sys trouble 

            ptTroubleNonBypassable.LTrigger1 = tr1TroubleNonBypassable;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2TroubleNonBypassable = new CLogicalStateTrigger();
            tr2TroubleNonBypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;       // Init Sys Trouble
            tr2TroubleNonBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr2TroubleNonBypassable.IParmedResponse = TriggerTypes.None;					                // Ignore, do nothing
            tr2TroubleNonBypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;		 // External sys trouble 

            ptTroubleNonBypassable.LTrigger2 = tr2TroubleNonBypassable;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3TroubleNonBypassable = new CLogicalStateTrigger();
            tr3TroubleNonBypassable.LogicalState = LogicalStatesTypes.Normal;			                    // Normal
            tr3TroubleNonBypassable.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr3TroubleNonBypassable.IParmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr3TroubleNonBypassable.ArmedResponse = TriggerTypes.None;							            // Ignore, do nothing

            ptTroubleNonBypassable.LTrigger3 = tr3TroubleNonBypassable;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4TroubleNonBypassable = new CLogicalStateTrigger();
            tr4TroubleNonBypassable.LogicalState = LogicalStatesTypes.Active;						        // Active
            tr4TroubleNonBypassable.DisarmedResponse = TriggerTypes.ExternalSystemTrouble;                  // External sys trouble
            tr4TroubleNonBypassable.IParmedResponse = TriggerTypes.ExternalSystemTrouble;				    // External sys trouble
            tr4TroubleNonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTrouble;                     // External sys trouble           

            ptTroubleNonBypassable.LTrigger4 = tr4TroubleNonBypassable;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5TroubleNonBypassable = new CLogicalStateTrigger();
            tr5TroubleNonBypassable.LogicalState = LogicalStatesTypes.Trouble;				                // Trouble Burglary
            tr5TroubleNonBypassable.DisarmedResponse = TriggerTypes.ExternalSystemTrouble;
            tr5TroubleNonBypassable.IParmedResponse = TriggerTypes.ExternalSystemTrouble;
            tr5TroubleNonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTrouble;

            ptTroubleNonBypassable.LTrigger5 = tr5TroubleNonBypassable;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6TroubleNonBypassable = new CLogicalStateTrigger();
            tr6TroubleNonBypassable.LogicalState = LogicalStatesTypes.Tamper;				                   // Burglary Tampered 
            tr6TroubleNonBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;             // Internal sys tamper alarm
            tr6TroubleNonBypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;              // Internal sys tamper alarm
            tr6TroubleNonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                // External sys tamper alarm

            ptTroubleNonBypassable.LTrigger6 = tr6TroubleNonBypassable;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7TroubleNonBypassable = new CLogicalStateTrigger();
            tr7TroubleNonBypassable.LogicalState = LogicalStatesTypes.Missing;                             // Burglary Missing  -  after the exit procedure
            tr7TroubleNonBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;             // Internal sys tamper alarm
            tr7TroubleNonBypassable.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;              // Internal sys tamper alarm
            tr7TroubleNonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                // External sys tamper alarm

            ptTroubleNonBypassable.LTrigger7 = tr7TroubleNonBypassable;
            //Add point type 212 to Panel
            panel.AddPointTypes(ptTroubleNonBypassable);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point Type 212(Trouble Non bypassable))
            ///////////////////////////////////////////////////////////////////////////////


            ///////////////////////////////////////////////////////////////////////////////
            // Point type 213(Amok alarm non silent)
            LSPointTypes ptAmokNonSilent = new LSPointTypes(LSBaseNameTypes.AmokNonSilent,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.AmokNonSilent), panel);
            // Non-silent amok (213) and silent amok (226) are configured identically here. Only
            // the base name type distinguishes them.
            ptAmokNonSilent.ReadyToArm = YesNoTypes.Yes;       // Ready-to-arm = YES

            // Monitor types
            ptAmokNonSilent.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptAmokNonSilent.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1AmokNonSilent = new CLogicalStateTrigger();
            tr1AmokNonSilent.LogicalState = LogicalStatesTypes.InSystemTrouble;                                // InSystem trouble
            tr1AmokNonSilent.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr1AmokNonSilent.IParmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr1AmokNonSilent.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			                // External sys trouble 

            ptAmokNonSilent.LTrigger1 = tr1AmokNonSilent;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2AmokNonSilent = new CLogicalStateTrigger();
            tr2AmokNonSilent.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		            // Init Sys Trouble
            tr2AmokNonSilent.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr2AmokNonSilent.IParmedResponse = TriggerTypes.None;					                            // Ignore, do nothing
            tr2AmokNonSilent.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			        // External initialization sys trouble 

            ptAmokNonSilent.LTrigger2 = tr2AmokNonSilent;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3AmokNonSilent = new CLogicalStateTrigger();
            tr3AmokNonSilent.LogicalState = LogicalStatesTypes.Normal;			                                // Normal
            tr3AmokNonSilent.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr3AmokNonSilent.IParmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr3AmokNonSilent.ArmedResponse = TriggerTypes.None;							                        // Ignore, do nothing

            ptAmokNonSilent.LTrigger3 = tr3AmokNonSilent;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4AmokNonSilent = new CLogicalStateTrigger();
            tr4AmokNonSilent.LogicalState = LogicalStatesTypes.Active;						                    // Active
            // An amok alarm is raised in all modes, like duress and holdup.
            tr4AmokNonSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;                     // External intrusion amok alarm
            tr4AmokNonSilent.IParmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;						// External intrusion amok alarm
            tr4AmokNonSilent.ArmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;			            // External intrusion amok alarm           

            ptAmokNonSilent.LTrigger4 = tr4AmokNonSilent;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5AmokNonSilent = new CLogicalStateTrigger();
            tr5AmokNonSilent.LogicalState = LogicalStatesTypes.Trouble;				                            // Trouble Burglary
            // Amok trouble escalates to the amok alarm in all modes.
            tr5AmokNonSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;   // External intrusion amok alarm
            tr5AmokNonSilent.IParmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;   // External intrusion amok alarm
            tr5AmokNonSilent.ArmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;   // External intrusion amok alarm

            ptAmokNonSilent.LTrigger5 = tr5AmokNonSilent;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6AmokNonSilent = new CLogicalStateTrigger();
            tr6AmokNonSilent.LogicalState = LogicalStatesTypes.Tamper;				                            // Burglary Tampered 
            tr6AmokNonSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                          // Internal system tamper alarm
            tr6AmokNonSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                           // Internal system tamper alarm
            tr6AmokNonSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                             // External system tamper alarm

            ptAmokNonSilent.LTrigger6 = tr6AmokNonSilent;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7AmokNonSilent = new CLogicalStateTrigger();
            tr7AmokNonSilent.LogicalState = LogicalStatesTypes.Missing;                                        // Burglary Missing  -  after the exit procedure
            tr7AmokNonSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                  // Internal system tamper alarm
            tr7AmokNonSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                   // Internal system tamper alarm
            tr7AmokNonSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                     // External system tamper alarm

            ptAmokNonSilent.LTrigger7 = tr7AmokNonSilent;


            //Add point type 213 to Panel
            panel.AddPointTypes(ptAmokNonSilent);
            ///////////////////////////////////////////////////////////////////////////////
            // End of  Point type 213(Amok alarm non silent)
            ///////////////////////////////////////////////////////////////////////////////////           

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 226(Amok alarm Silent)
            LSPointTypes ptAmokSilent = new LSPointTypes(LSBaseNameTypes.AmokSilent,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.AmokSilent), panel);
            // This must stay field-for-field equal to type 213 apart from the base name type.
            ptAmokSilent.ReadyToArm = YesNoTypes.Yes;       // Ready-to-arm = YES

            // Monitor types
            ptAmokSilent.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptAmokSilent.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1AmokSilent = new CLogicalStateTrigger();
            tr1AmokSilent.LogicalState = LogicalStatesTypes.InSystemTrouble;                                // InSystem trouble
            tr1AmokSilent.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr1AmokSilent.IParmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr1AmokSilent.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			                // External sys trouble 

            ptAmokSilent.LTrigger1 = tr1AmokSilent;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2AmokSilent = new CLogicalStateTrigger();
            tr2AmokSilent.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		            // Init Sys Trouble
            tr2AmokSilent.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr2AmokSilent.IParmedResponse = TriggerTypes.None;					                            // Ignore, do nothing
            tr2AmokSilent.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			        // External initialization sys trouble 

            ptAmokSilent.LTrigger2 = tr2AmokSilent;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3AmokSilent = new CLogicalStateTrigger();
            tr3AmokSilent.LogicalState = LogicalStatesTypes.Normal;			                                // Normal
            tr3AmokSilent.DisarmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr3AmokSilent.IParmedResponse = TriggerTypes.None;						                        // Ignore, do nothing
            tr3AmokSilent.ArmedResponse = TriggerTypes.None;							                        // Ignore, do nothing

            ptAmokSilent.LTrigger3 = tr3AmokSilent;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4AmokSilent = new CLogicalStateTrigger();
            tr4AmokSilent.LogicalState = LogicalStatesTypes.Active;						                    // Active
            tr4AmokSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;                     // External intrusion amok alarm
            tr4AmokSilent.IParmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;						// External intrusion amok alarm
            tr4AmokSilent.ArmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;			            // External intrusion amok alarm           

            ptAmokSilent.LTrigger4 = tr4AmokSilent;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5AmokSilent = new CLogicalStateTrigger();
            tr5AmokSilent.LogicalState = LogicalStatesTypes.Trouble;				                            // Trouble Burglary
            tr5AmokSilent.DisarmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;   // External intrusion amok alarm
            tr5AmokSilent.IParmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;   // External intrusion amok alarm
            tr5AmokSilent.ArmedResponse = TriggerTypes.ExternalIntrusionAmokAlarm;   // External intrusion amok alarm

            ptAmokSilent.LTrigger5 = tr5AmokSilent;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6AmokSilent = new CLogicalStateTrigger();
            tr6AmokSilent.LogicalState = LogicalStatesTypes.Tamper;				                            // Burglary Tampered 
            tr6AmokSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                          // Internal system tamper alarm
            tr6AmokSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                           // Internal system tamper alarm
            tr6AmokSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                             // External system tamper alarm

            ptAmokSilent.LTrigger6 = tr6AmokSilent;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7AmokSilent = new CLogicalStateTrigger();
            tr7AmokSilent.LogicalState = LogicalStatesTypes.Missing;                                        // Burglary Missing  -  after the exit procedure
            tr7AmokSilent.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                  // Internal system tamper alarm
            tr7AmokSilent.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;                   // Internal system tamper alarm
            tr7AmokSilent.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                     // External system tamper alarm

            ptAmokSilent.LTrigger7 = tr7AmokSilent;


            //Add point type 226 to Panel
            panel.AddPointTypes(ptAmokSilent);
            ///////////////////////////////////////////////////////////////////////////////
            // End of  Point type 226(Amok alarm Silent)
            ///////////////////////////////////////////////////////////////////////////////////           


            ///////////////////////////////////////////////////////////////////////////////
            // Point type 300 - Arming device 
            LSPointTypes ptArmingDevice = new LSPointTypes(LSBaseNameTypes.ArmingDevice,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.ArmingDevice), panel);                      
            //Add point type 300 to Panel
            panel.AddPointTypes(ptArmingDevice);
            ///////////////////////////////////////////////////////////////////////////////
            // End of  Point type 300 - Arming device 
            /////////////////////////////////////////////////////////////////////////////// 

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 35(Technical Bypassable NonLatching)
            // Always bypass YES
            //--Point type 35 - 492 Technical Bypassable Non Latching Bypassable YES
            //--493 Technical Bypassable Non Latching Retriggerable No
            //--494 Technical Bypassable Non Latching Latch No
            //--495 Technical Bypassable Non Latching Ready to arm No
            //--2886 Technical Bypassable Non Latching Monitor Type ID = 4 - 764 Monitor not user controllable
            //--2973 Technical Bypassable Non Latching Monitor Type ID = 5 - 765 Monitor user controllable 
            //--3047 Technical Bypassable Non Latching LD inactivity Monitor type ID = 10
            LSPointTypes ptTechBypassNonLatching = new LSPointTypes(LSBaseNameTypes.TechnicalBypassableNonLatching,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.TechnicalBypassableNonLatching), panel);
            // This is the same as type 33 except that Retriggerable is No.
            ptTechBypassNonLatching.ByPass = YesNoTypes.Yes;                  // Bypassable = Yes
            ptTechBypassNonLatching.Retriggerable = YesNoTypes.No;           // Retriggerable = No			
            ptTechBypassNonLatching.Latch = YesNoTypes.No;                    // Latch = No
            ptTechBypassNonLatching.ReadyToArm = YesNoTypes.No;               // Ready-to-arm = No

            // Monitor types
            ptTechBypassNonLatching.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptTechBypassNonLatching.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;       // Controllable
            ptTechBypassNonLatching.TriggerLDInactivity = GenricTriggerTypes.LDInactivity;                        // LD inactivity

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1TechBypassNonLatching = new CLogicalStateTrigger();
            tr1TechBypassNonLatching.LogicalState = LogicalStatesTypes.InSystemTrouble;                 // InSystem trouble
            tr1TechBypassNonLatching.DisarmedResponse = TriggerTypes.None;						         // Ignore, do nothing
            tr1TechBypassNonLatching.IParmedResponse = TriggerTypes.None;						             // Ignore, do nothing
            tr1TechBypassNonLatching.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			   // External sys trouble 

            ptTechBypassNonLatching.LTrigger1 = tr1TechBypassNonLatching;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2TechBypassNonLatching = new CLogicalStateTrigger();
            tr2TechBypassNonLatching.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		// Init Sys Trouble
            tr2TechBypassNonLatching.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr2TechBypassNonLatching.IParmedResponse = TriggerTypes.None;					                  // Ignore, do nothing
            tr2TechBypassNonLatching.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;        // External initialization sys trouble 

            ptTechBypassNonLatching.LTrigger2 = tr2TechBypassNonLatching;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3TechBypassNonLatching = new CLogicalStateTrigger();
            tr3TechBypassNonLatching.LogicalState = LogicalStatesTypes.Normal;			                   // Normal
            tr3TechBypassNonLatching.DisarmedResponse = TriggerTypes.None;						           // Ignore, do nothing
            tr3TechBypassNonLatching.IParmedResponse = TriggerTypes.None;						             // Ignore, do nothing
            tr3TechBypassNonLatching.ArmedResponse = TriggerTypes.None;							             // Ignore, do nothing

            ptTechBypassNonLatching.LTrigger3 = tr3TechBypassNonLatching;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4TechBypassNonLatching = new CLogicalStateTrigger();
            tr4TechBypassNonLatching.LogicalState = LogicalStatesTypes.Active;						       // Active
            // The trigger rows match types 33 and 223.
            tr4TechBypassNonLatching.DisarmedResponse = TriggerTypes.InternalTechnicalAlarm;                  // Internal technical alarm
            tr4TechBypassNonLatching.IParmedResponse = TriggerTypes.InternalTechnicalAlarm;				 // Internal technical alarm
            tr4TechBypassNonLatching.ArmedResponse = TriggerTypes.InternalTechnicalAlarm;                     // Internal technical alarm           

            ptTechBypassNonLatching.LTrigger4 = tr4TechBypassNonLatching;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5TechBypassNonLatching = new CLogicalStateTrigger();
            tr5TechBypassNonLatching.LogicalState = LogicalStatesTypes.Trouble;				               // Trouble Burglary
            tr5TechBypassNonLatching.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;               // External technical trouble
            tr5TechBypassNonLatching.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble
            tr5TechBypassNonLatching.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                  // External technical trouble

            ptTechBypassNonLatching.LTrigger5 = tr5TechBypassNonLatching;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6TechBypassNonLatching = new CLogicalStateTrigger();
            tr6TechBypassNonLatching.LogicalState = LogicalStatesTypes.Tamper;				                  // Burglary Tampered 
            tr6TechBypassNonLatching.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;               // External technical trouble
            tr6TechBypassNonLatching.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble
            tr6TechBypassNonLatching.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                  // External technical trouble

            ptTechBypassNonLatching.LTrigger6 = tr6TechBypassNonLatching;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7TechBypassNonLatching = new CLogicalStateTrigger();
            tr7TechBypassNonLatching.LogicalState = LogicalStatesTypes.Missing;                              // Burglary Missing  -  after the exit procedure
            tr7TechBypassNonLatching.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;               // External technical trouble
            tr7TechBypassNonLatching.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble
            tr7TechBypassNonLatching.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                  // External technical trouble

            ptTechBypassNonLatching.LTrigger7 = tr7TechBypassNonLatching;


            //Add point type 35 to Panel
            panel.AddPointTypes(ptTechBypassNonLatching);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 35(Technical Bypassable NonLatching)
            ///////////////////////////////////////////////////////////////////////////////
            ///////////////////////////////////////////////////////////////////////////////
            // Point Type 222(Trouble Bypassable NonLatching)
            // Always bypass YES
            //--Point type 222 - Trouble Bypassable Non Latching
            //--Trouble Bypassable Non Latching - 2207 - 499 Bypassable YES
            //--2208 - 501 Latch No
            //--2209 - 502 Ready to Arm YES Added
            //--2915 - 2920 Trouble Bypassable Non Latching Monitor type 19 Antimask n intrusion trouble Retriggered Logic
            //--2916 - 2921 Trouble Bypassable Non Latching Monitor type 20 Intrusion Muliti zone programming guard tour monitor Retriggered Logic
            //--3002 - 3008 Trouble Bypassable Non Latching Monitor Type ID = 5 - 765 Monitor user controllable Row - 1920
            //--3003 - 3009 Trouble Bypassable Non Latching Monitor Type ID = 4 - 764 Monitor not user controllable
            LSPointTypes ptTroubleBypassNonLatching = new LSPointTypes(LSBaseNameTypes.TroubleBypassableNonLatching,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.TroubleBypassableNonLatching), panel);
            // Latch is not assigned here, unlike type 211.
            ptTroubleBypassNonLatching.ByPass = YesNoTypes.Yes;                // Bypassable = YES
            ptTroubleBypassNonLatching.ReadyToArm = YesNoTypes.Yes;            // Ready-to-arm = YES

            // Monitor types
            ptTroubleBypassNonLatching.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable; // Controllable		    
            ptTroubleBypassNonLatching.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1TroubleBypassNonLatching = new CLogicalStateTrigger();
            tr1TroubleBypassNonLatching.LogicalState = LogicalStatesTypes.InSystemTrouble;              // InSystem trouble
            tr1TroubleBypassNonLatching.DisarmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr1TroubleBypassNonLatching.IParmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr1TroubleBypassNonLatching.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			          // External sys trouble 

            ptTroubleBypassNonLatching.LTrigger1 = tr1TroubleBypassNonLatching;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2TroubleBypassNonLatching = new CLogicalStateTrigger();
            tr2TroubleBypassNonLatching.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;	// Init Sys Trouble
            tr2TroubleBypassNonLatching.DisarmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr2TroubleBypassNonLatching.IParmedResponse = TriggerTypes.None;					                      // Ignore, do nothing
            tr2TroubleBypassNonLatching.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;			  // External sys trouble 

            ptTroubleBypassNonLatching.LTrigger2 = tr2TroubleBypassNonLatching;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3TroubleBypassNonLatching = new CLogicalStateTrigger();
            tr3TroubleBypassNonLatching.LogicalState = LogicalStatesTypes.Normal;			                  // Normal
            tr3TroubleBypassNonLatching.DisarmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr3TroubleBypassNonLatching.IParmedResponse = TriggerTypes.None;						                  // Ignore, do nothing
            tr3TroubleBypassNonLatching.ArmedResponse = TriggerTypes.None;							                  // Ignore, do nothing

            ptTroubleBypassNonLatching.LTrigger3 = tr3TroubleBypassNonLatching;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4TroubleBypassNonLatching = new CLogicalStateTrigger();
            tr4TroubleBypassNonLatching.LogicalState = LogicalStatesTypes.Active;						          // Active
            // The trigger rows match type 211.
            tr4TroubleBypassNonLatching.DisarmedResponse = TriggerTypes.ExternalSystemTrouble;               // External sys trouble
            tr4TroubleBypassNonLatching.IParmedResponse = TriggerTypes.ExternalSystemTrouble;				    // External sys trouble
            tr4TroubleBypassNonLatching.ArmedResponse = TriggerTypes.ExternalSystemTrouble;                  // External sys trouble           

            ptTroubleBypassNonLatching.LTrigger4 = tr4TroubleBypassNonLatching;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5TroubleBypassNonLatching = new CLogicalStateTrigger();
            tr5TroubleBypassNonLatching.LogicalState = LogicalStatesTypes.Trouble;				                // Trouble Burglary
            tr5TroubleBypassNonLatching.DisarmedResponse = TriggerTypes.ExternalSystemTrouble;
            tr5TroubleBypassNonLatching.IParmedResponse = TriggerTypes.ExternalSystemTrouble;
            tr5TroubleBypassNonLatching.ArmedResponse = TriggerTypes.ExternalSystemTrouble;

            ptTroubleBypassNonLatching.LTrigger5 = tr5TroubleBypassNonLatching;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6TroubleBypassNonLatching = new CLogicalStateTrigger();
            tr6TroubleBypassNonLatching.LogicalState = LogicalStatesTypes.Tamper;				                 // Burglary Tampered 
            tr6TroubleBypassNonLatching.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;           // Internal sys tamper alarm
            tr6TroubleBypassNonLatching.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;            // Internal sys tamper alarm
            tr6TroubleBypassNonLatching.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;              // External sys tamper alarm

            ptTroubleBypassNonLatching.LTrigger6 = tr6TroubleBypassNonLatching;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7TroubleBypassNonLatching = new CLogicalStateTrigger();
            tr7TroubleBypassNonLatching.LogicalState = LogicalStatesTypes.Missing;                             // Burglary Missing  -  after the exit procedure
            tr7TroubleBypassNonLatching.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;           // Internal sys tamper alarm
            tr7TroubleBypassNonLatching.IParmedResponse = TriggerTypes.InternalSystemTamperAlarm;            // Internal sys tamper alarm
            tr7TroubleBypassNonLatching.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;              // External sys tamper alarm

            ptTroubleBypassNonLatching.LTrigger7 = tr7TroubleBypassNonLatching;

            //Add point type 222 to Panel
            panel.AddPointTypes(ptTroubleBypassNonLatching);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point Type 222(Trouble Bypassable NonLatching)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 223(Technical Bypassable Latching)
            // Always bypass YES
            //--Point type 223 - Technical Bypassable Latching
            //--Technical Bypassable Latching - 2207 - 504 Bypassable YES
            //--2208 - 506 Latch YES
            //--2209 - 507 Ready to Arm No
            //--2889 Technical Bypassable Latching Monitor Type ID = 4 - 764 Monitor not user controllable
            //--2976 Technical Bypassable Latching Monitor Type ID = 5 - 765 Monitor user controllable 
            //--3048 Technical Bypassable Latching Monitor type 10 LD Inactivity
            LSPointTypes ptTechBypassLatching = new LSPointTypes(LSBaseNameTypes.TechnicalBypassableLatching,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.TechnicalBypassableLatching), panel);
            // Type 223 is the latching variant of type 35. It differs only in Latch being set to
            // Yes.
            ptTechBypassLatching.ByPass = YesNoTypes.Yes;                  // Bypassable = Yes
            ptTechBypassLatching.Retriggerable = YesNoTypes.No;           // Retriggerable = No			
            ptTechBypassLatching.Latch = YesNoTypes.Yes;                    // Latch = Yes
            ptTechBypassLatching.ReadyToArm = YesNoTypes.No;               // Ready-to-arm = No

            // Monitor types
            ptTechBypassLatching.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable; // Not controllable
            ptTechBypassLatching.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;       // Controllable
            ptTechBypassLatching.TriggerLDInactivity = GenricTriggerTypes.LDInactivity;                        // LD inactivity

            //1.1 InSystem trouble
            CLogicalStateTrigger tr1TechBypassLatching = new CLogicalStateTrigger();
            tr1TechBypassLatching.LogicalState = LogicalStatesTypes.InSystemTrouble;                 // InSystem trouble
            tr1TechBypassLatching.DisarmedResponse = TriggerTypes.None;						         // Ignore, do nothing
            tr1TechBypassLatching.IParmedResponse = TriggerTypes.None;						             // Ignore, do nothing
            tr1TechBypassLatching.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;			   // External sys trouble 

            ptTechBypassLatching.LTrigger1 = tr1TechBypassLatching;

            //1.2 Init Sys Trouble
            CLogicalStateTrigger tr2TechBypassLatching = new CLogicalStateTrigger();
            tr2TechBypassLatching.LogicalState = LogicalStatesTypes.InitializationSystemTrouble;		// Init Sys Trouble
            tr2TechBypassLatching.DisarmedResponse = TriggerTypes.None;						            // Ignore, do nothing
            tr2TechBypassLatching.IParmedResponse = TriggerTypes.None;					                  // Ignore, do nothing
            tr2TechBypassLatching.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble;        // External sys trouble 

            ptTechBypassLatching.LTrigger2 = tr2TechBypassLatching;

            /* 3. Normal->Normal, Ignore */
            CLogicalStateTrigger tr3TechBypassLatching = new CLogicalStateTrigger();
            tr3TechBypassLatching.LogicalState = LogicalStatesTypes.Normal;			                   // Normal
            tr3TechBypassLatching.DisarmedResponse = TriggerTypes.None;						           // Ignore, do nothing
            tr3TechBypassLatching.IParmedResponse = TriggerTypes.None;						             // Ignore, do nothing
            tr3TechBypassLatching.ArmedResponse = TriggerTypes.None;							             // Ignore, do nothing

            ptTechBypassLatching.LTrigger3 = tr3TechBypassLatching;

            /* 4. Active Burglary */
            CLogicalStateTrigger tr4TechBypassLatching = new CLogicalStateTrigger();
            tr4TechBypassLatching.LogicalState = LogicalStatesTypes.Active;						       // Active
            tr4TechBypassLatching.DisarmedResponse = TriggerTypes.InternalTechnicalAlarm;                  // Internal technical alarm
            tr4TechBypassLatching.IParmedResponse = TriggerTypes.InternalTechnicalAlarm;				 // Internal technical alarm
            tr4TechBypassLatching.ArmedResponse = TriggerTypes.InternalTechnicalAlarm;                     // Internal technical alarm           

            ptTechBypassLatching.LTrigger4 = tr4TechBypassLatching;

            /* 5. Trouble to Normal, Burglary */
            CLogicalStateTrigger tr5TechBypassLatching = new CLogicalStateTrigger();
            tr5TechBypassLatching.LogicalState = LogicalStatesTypes.Trouble;				               // Trouble Burglary
            tr5TechBypassLatching.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble
            tr5TechBypassLatching.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;                 // External technical trouble
            tr5TechBypassLatching.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                   // External technical trouble

            ptTechBypassLatching.LTrigger5 = tr5TechBypassLatching;

            /* Burglary Tampered */
            CLogicalStateTrigger tr6TechBypassLatching = new CLogicalStateTrigger();
            tr6TechBypassLatching.LogicalState = LogicalStatesTypes.Tamper;				                  // Burglary Tampered 
            tr6TechBypassLatching.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble
            tr6TechBypassLatching.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;                 // External technical trouble
            tr6TechBypassLatching.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                   // External technical trouble

            ptTechBypassLatching.LTrigger6 = tr6TechBypassLatching;

            /* 7. Burglary Missing */
            CLogicalStateTrigger tr7TechBypassLatching = new CLogicalStateTrigger();
            tr7TechBypassLatching.LogicalState = LogicalStatesTypes.Missing;                            // Burglary Missing  -  after the exit procedure
            tr7TechBypassLatching.DisarmedResponse = TriggerTypes.ExternalTechnicalTrouble;                // External technical trouble
            tr7TechBypassLatching.IParmedResponse = TriggerTypes.ExternalTechnicalTrouble;                 // External technical trouble
            tr7TechBypassLatching.ArmedResponse = TriggerTypes.ExternalTechnicalTrouble;                   // External technical trouble

            ptTechBypassLatching.LTrigger7 = tr7TechBypassLatching;


            //Add point type 223 to Panel
            panel.AddPointTypes(ptTechBypassLatching);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 223(Technical Bypassable Latching)
            ///////////////////////////////////////////////////////////////////////////////

            //Fire Points -- only bypassable for monitoring fire points.
            ///////////////////////////////////////////////////////////////////////////////
            // Point type 36( Fire bypassable)
            // Always bypass YES
            //-- Point type 36 - 513 Fire Bypassable  BYPASS YES
            //-- 514 Fire Bypassable  Retriggerable No
            //--515 Fire Bypassable  Latch YES
            //--516 Fire Bypassable  Ready to arm NO
            //--2892 Fire Bypassable  Monitor Type ID = 4 - 764 Monitor not user controllable
            //--2979 Fire Bypassable  Monitor Type ID = 5 - 765 Monitor user controllable 
            LSPointTypes ptFireBypassable = new LSPointTypes(LSBaseNameTypes.FireBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.FireBypassable), panel);
            // Fire types do not take part in the ready-to-arm check and do not retrigger, but they
            // latch.
            ptFireBypassable.ByPass = YesNoTypes.Yes;           // Bypassable = YES
            ptFireBypassable.Retriggerable = YesNoTypes.No;     // Retriggerable = No			
            ptFireBypassable.Latch = YesNoTypes.Yes;            // Latch = YES
            ptFireBypassable.ReadyToArm = YesNoTypes.No;        // Ready-to-arm = NO

            // Monitor types
            ptFireBypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;  // Not controllable
            ptFireBypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //1.1 Normal
            CLogicalStateTrigger tr1FireBypassable = new CLogicalStateTrigger();
            // On fire types, Normal occupies slot 1, whereas the intrusion-style types put it in
            // slot 3.
            tr1FireBypassable.LogicalState = LogicalStatesTypes.Normal;
            tr1FireBypassable.DisarmedResponse = TriggerTypes.None;
            // On all fire types, the partly armed response is None for every state, including fire
            // alarms.
            tr1FireBypassable.IParmedResponse = TriggerTypes.None;
            tr1FireBypassable.ArmedResponse = TriggerTypes.None;

            ptFireBypassable.LTrigger1 = tr1FireBypassable;

            //1.2 InSystem Trouble
            CLogicalStateTrigger tr2FireBypassable = new CLogicalStateTrigger();
            tr2FireBypassable.LogicalState = LogicalStatesTypes.InSystemTrouble; /* In System Trouble */
            tr2FireBypassable.DisarmedResponse = TriggerTypes.None;              /* Response type */
            tr2FireBypassable.IParmedResponse = TriggerTypes.None;               /* Response type */
            // In-system and initialization trouble follow the same armed-only reporting as the
            // other types.
            tr2FireBypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;         /* Response type */

            ptFireBypassable.LTrigger2 = tr2FireBypassable;

            //1.3 Init System Trouble
            CLogicalStateTrigger tr3FireBypassable = new CLogicalStateTrigger();
            tr3FireBypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble; /* Init System Trouble */
            tr3FireBypassable.DisarmedResponse = TriggerTypes.None;              /* Response type */
            tr3FireBypassable.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr3FireBypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble; /* Response type */

            ptFireBypassable.LTrigger3 = tr3FireBypassable;

            //1.4 Fire Trouble
            CLogicalStateTrigger tr4FireBypassable = new CLogicalStateTrigger();
            tr4FireBypassable.LogicalState = LogicalStatesTypes.Trouble;                           /* Fire Trouble */
            // Fire trouble is internal when disarmed and external when armed. The optical, thermal
            // and chemical troubles below follow the same pattern, each with its own specific
            // trigger type.
            tr4FireBypassable.DisarmedResponse = TriggerTypes.InternalFireTrouble;               /* Response type */
            tr4FireBypassable.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr4FireBypassable.ArmedResponse = TriggerTypes.ExternalFireTrouble;                 /* Response type */

            ptFireBypassable.LTrigger4 = tr4FireBypassable;

            //1.5 Optical Trouble
            CLogicalStateTrigger tr5FireBypassable = new CLogicalStateTrigger();
            tr5FireBypassable.LogicalState = LogicalStatesTypes.OpticalTrouble;                    /* Optical Trouble */
            tr5FireBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleOptical;               /* Response type */
            tr5FireBypassable.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr5FireBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleOptical;                 /* Response type */

            ptFireBypassable.LTrigger5 = tr5FireBypassable;

            //1.6 Thermal Trouble
            CLogicalStateTrigger tr6FireBypassable = new CLogicalStateTrigger();
            tr6FireBypassable.LogicalState = LogicalStatesTypes.ThermalTrouble;                       /* Thermal Trouble */
            tr6FireBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleThermal;                   /* Response type */
            tr6FireBypassable.IParmedResponse = TriggerTypes.None;                 /* Response type */
            tr6FireBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleThermal;                         /* Response type */

            ptFireBypassable.LTrigger6 = tr6FireBypassable;

            //1.7 Chemical Trouble
            CLogicalStateTrigger tr7FireBypassable = new CLogicalStateTrigger();
            tr7FireBypassable.LogicalState = LogicalStatesTypes.ChemicalTrouble;                      /* Chemical Trouble */
            tr7FireBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleChemical;                  /* Response type */
            tr7FireBypassable.IParmedResponse = TriggerTypes.None;                /* Response type */
            tr7FireBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleChemical;                        /* Response type */

            ptFireBypassable.LTrigger7 = tr7FireBypassable;

            //1.8 Active
            CLogicalStateTrigger tr8FireBypassable = new CLogicalStateTrigger();
            tr8FireBypassable.LogicalState = LogicalStatesTypes.Active;                             /* Active */
            // Every active fire state, whether generic, optical, thermal or chemical, maps to the
            // same fire alarm pair: internal when disarmed and external when armed.
            tr8FireBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;                  /* Response type */
            tr8FireBypassable.IParmedResponse = TriggerTypes.None;                  /* Response type */
            tr8FireBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;                      /* Response type */

            ptFireBypassable.LTrigger8 = tr8FireBypassable;

            //1.9 Optical Alarm
            CLogicalStateTrigger tr9FireBypassable = new CLogicalStateTrigger();
            tr9FireBypassable.LogicalState = LogicalStatesTypes.ActiveOptical;                               /* Optical Alarm */
            tr9FireBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;                  /* Response type */
            tr9FireBypassable.IParmedResponse = TriggerTypes.None;                  /* Response type */
            tr9FireBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;                      /* Response type */
            // Slots 9 to 12 are used only by the fire types. Intrusion types stop at slot 8 and
            // most other types at slot 7.
            ptFireBypassable.LTrigger9 = tr9FireBypassable;

            //1.10 Thermal Alarm
            CLogicalStateTrigger tr10FireBypassable = new CLogicalStateTrigger();
            tr10FireBypassable.LogicalState = LogicalStatesTypes.ActiveThermal;                           /* Thermal Alarm */
            tr10FireBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;                  /* Response type */
            tr10FireBypassable.IParmedResponse = TriggerTypes.None;                  /* Response type */
            tr10FireBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;                      /* Response type */

            ptFireBypassable.LTrigger10 = tr10FireBypassable;

            //1.11 Chemical Alarm
            CLogicalStateTrigger tr11FireBypassable = new CLogicalStateTrigger();
            tr11FireBypassable.LogicalState = LogicalStatesTypes.ActiveChemical;                  /* Chemical Alarm */
            tr11FireBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;                  /* Response type */
            tr11FireBypassable.IParmedResponse = TriggerTypes.None;                  /* Response type */
            tr11FireBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;                      /* Response type */

            ptFireBypassable.LTrigger11 = tr11FireBypassable;

            //1.12 Tamper
            CLogicalStateTrigger tr12FireBypassable = new CLogicalStateTrigger();
            tr12FireBypassable.LogicalState = LogicalStatesTypes.Tamper;                     /* Tamper */
            // Fire tamper follows the standard tamper pattern except when partly armed, where it
            // reports nothing.
            tr12FireBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;     /* Response type */
            tr12FireBypassable.IParmedResponse = TriggerTypes.None;                           /* Response type */
            tr12FireBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;        /* Response type */

            ptFireBypassable.LTrigger12 = tr12FireBypassable;

            /////////////////////////////////////
            //Add point type 36 to Panel
            panel.AddPointTypes(ptFireBypassable);
            /////////////////////////////////
            // End of Point type 36( Fire bypassable)
            /////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 37( Fire Not bypassable)
            // Always bypass NO
            //-- Point type 37 - 518 Fire Non Bypassable BYPASS NO
            //--519 Fire Non Bypassable RETRIGGERABLE NO
            //--520 Fire Non Bypassable LATCH YES
            //--521 Fire Non Bypassable READY TO ARM NO
            //--2893 Fire Non Bypassable  Monitor Type ID = 4 - 764 Monitor not user controllable
            //--2980 Fire Non Bypassable  Monitor Type ID = 5 - 765 Monitor user controllable
            LSPointTypes ptFirenonBypassable = new LSPointTypes(LSBaseNameTypes.FireNonBypassable,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.FireNonBypassable), panel);
            // This is the same as type 36 except that ByPass is No. All twelve trigger rows match
            // type 36.
            ptFirenonBypassable.ByPass = YesNoTypes.No;           // Bypassable = NO
            ptFirenonBypassable.Retriggerable = YesNoTypes.No;     // Retriggerable = No			
            ptFirenonBypassable.Latch = YesNoTypes.Yes;            // Latch = YES
            ptFirenonBypassable.ReadyToArm = YesNoTypes.No;        // Ready-to-arm = NO

            // Monitor types
            ptFirenonBypassable.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;  // Not controllable
            ptFirenonBypassable.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //2.1 Normal
            CLogicalStateTrigger tr1FirenonBypassable = new CLogicalStateTrigger();
            tr1FirenonBypassable.LogicalState = LogicalStatesTypes.Normal;
            tr1FirenonBypassable.DisarmedResponse = TriggerTypes.None;
            tr1FirenonBypassable.IParmedResponse = TriggerTypes.None;
            tr1FirenonBypassable.ArmedResponse = TriggerTypes.None;

            ptFirenonBypassable.LTrigger1 = tr1FirenonBypassable;

            //2.2 InSystem Trouble
            CLogicalStateTrigger tr2FirenonBypassable = new CLogicalStateTrigger();
            tr2FirenonBypassable.LogicalState = LogicalStatesTypes.InSystemTrouble; /* In System Trouble */
            tr2FirenonBypassable.DisarmedResponse = TriggerTypes.None;              /* Response type */
            tr2FirenonBypassable.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr2FirenonBypassable.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;         /* Response type */

            ptFirenonBypassable.LTrigger2 = tr2FirenonBypassable;

            //2.3 Init System Trouble
            CLogicalStateTrigger tr3FirenonBypassable = new CLogicalStateTrigger();
            tr3FirenonBypassable.LogicalState = LogicalStatesTypes.InitializationSystemTrouble; /* Init System Trouble */
            tr3FirenonBypassable.DisarmedResponse = TriggerTypes.None;              /* Response type */
            tr3FirenonBypassable.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr3FirenonBypassable.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble; /* Response type */

            ptFirenonBypassable.LTrigger3 = tr3FirenonBypassable;

            // 2.4 Fire Trouble
            CLogicalStateTrigger tr4FirenonBypassable = new CLogicalStateTrigger();
            tr4FirenonBypassable.LogicalState = LogicalStatesTypes.Trouble;                           /* Fire Trouble */
            tr4FirenonBypassable.DisarmedResponse = TriggerTypes.InternalFireTrouble;               /* Response type */
            tr4FirenonBypassable.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr4FirenonBypassable.ArmedResponse = TriggerTypes.ExternalFireTrouble;                 /* Response type */

            ptFirenonBypassable.LTrigger4 = tr4FirenonBypassable;

            // 2.5 Optical Trouble
            CLogicalStateTrigger tr5FirenonBypassable = new CLogicalStateTrigger();
            tr5FirenonBypassable.LogicalState = LogicalStatesTypes.OpticalTrouble;                    /* Optical Trouble */
            tr5FirenonBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleOptical;               /* Response type */
            tr5FirenonBypassable.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr5FirenonBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleOptical;                 /* Response type */

            ptFirenonBypassable.LTrigger5 = tr5FirenonBypassable;

            // 2.6 Thermal Trouble
            CLogicalStateTrigger tr6FirenonBypassable = new CLogicalStateTrigger();
            tr6FirenonBypassable.LogicalState = LogicalStatesTypes.ThermalTrouble;                       /* Thermal Trouble */
            tr6FirenonBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleThermal;                   /* Response type */
            tr6FirenonBypassable.IParmedResponse = TriggerTypes.None;                 /* Response type */
            tr6FirenonBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleThermal;                         /* Response type */

            ptFirenonBypassable.LTrigger6 = tr6FirenonBypassable;

            // 2.7 Chemical Trouble
            CLogicalStateTrigger tr7FirenonBypassable = new CLogicalStateTrigger();
            tr7FirenonBypassable.LogicalState = LogicalStatesTypes.ChemicalTrouble;                      /* Chemical Trouble */
            tr7FirenonBypassable.DisarmedResponse = TriggerTypes.InternalFireTroubleChemical;                  /* Response type */
            tr7FirenonBypassable.IParmedResponse = TriggerTypes.None;                /* Response type */
            tr7FirenonBypassable.ArmedResponse = TriggerTypes.ExternalFireTroubleChemical;                        /* Response type */

            ptFirenonBypassable.LTrigger7 = tr7FirenonBypassable;

            // 2.8 Active
            CLogicalStateTrigger tr8FirenonBypassable = new CLogicalStateTrigger();
            tr8FirenonBypassable.LogicalState = LogicalStatesTypes.Active;                             /* Active */
            tr8FirenonBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;                  /* Response type */
            tr8FirenonBypassable.IParmedResponse = TriggerTypes.None;                  /* Response type */
            tr8FirenonBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;                      /* Response type */

            ptFirenonBypassable.LTrigger8 = tr8FirenonBypassable;

            // 2.9 Optical Alarm
            CLogicalStateTrigger tr9FirenonBypassable = new CLogicalStateTrigger();
            tr9FirenonBypassable.LogicalState = LogicalStatesTypes.ActiveOptical;                               /* Optical Alarm */
            tr9FirenonBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;                  /* Response type */
            tr9FirenonBypassable.IParmedResponse = TriggerTypes.None;                  /* Response type */
            tr9FirenonBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;                      /* Response type */
            ptFirenonBypassable.LTrigger9 = tr9FirenonBypassable;

            // 2.10 Thermal Alarm
            CLogicalStateTrigger tr10FirenonBypassable = new CLogicalStateTrigger();
            tr10FirenonBypassable.LogicalState = LogicalStatesTypes.ActiveThermal;                           /* Thermal Alarm */
            tr10FirenonBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;                  /* Response type */
            tr10FirenonBypassable.IParmedResponse = TriggerTypes.None;                  /* Response type */
            tr10FirenonBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;                      /* Response type */

            ptFirenonBypassable.LTrigger10 = tr10FirenonBypassable;

            // 2.11 Chemical Alarm
            CLogicalStateTrigger tr11FirenonBypassable = new CLogicalStateTrigger();
            tr11FirenonBypassable.LogicalState = LogicalStatesTypes.ActiveChemical;                  /* Chemical Alarm */
            tr11FirenonBypassable.DisarmedResponse = TriggerTypes.InternalFireAlarm;                  /* Response type */
            tr11FirenonBypassable.IParmedResponse = TriggerTypes.None;                  /* Response type */
            tr11FirenonBypassable.ArmedResponse = TriggerTypes.ExternalFireAlarm;                      /* Response type */

            ptFirenonBypassable.LTrigger11 = tr11FirenonBypassable;

            // 2.12 Tamper
            CLogicalStateTrigger tr12FirenonBypassable = new CLogicalStateTrigger();
            tr12FirenonBypassable.LogicalState = LogicalStatesTypes.Tamper;                     /* Tamper */
            tr12FirenonBypassable.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;     /* Response type */
            tr12FirenonBypassable.IParmedResponse = TriggerTypes.None;                           /* Response type */
            tr12FirenonBypassable.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;        /* Response type */

            ptFirenonBypassable.LTrigger12 = tr12FirenonBypassable;


            //Add point type 37 to Panel
            panel.AddPointTypes(ptFirenonBypassable);
            ///////////////////////////////////////////////////////////////////////////////
            // End of Point type 37( Fire Not bypassable)
            ///////////////////////////////////////////////////////////////////////////////

            ///////////////////////////////////////////////////////////////////////////////
            // Point type 38( Fire Feedback)
            LSPointTypes ptFireFeedback = new LSPointTypes(LSBaseNameTypes.FireFeedback,
                                                        LSBaseNameOptions.ConvertToString(LSBaseNameTypes.FireFeedback), panel);

            // Always bypass YES
            //-- Point type 38 - 523 Fire Bypassable BYPASS YES
            //-- 524 Fire Bypassable  Retriggerable No
            //--525 Fire Bypassable  Latch YES
            //-- 526 Fire Bypassable  Ready to arm NO
            //-- 2893 Normal
            //-- 2894 In System
            //-- 2895 Init sys tounle
            //-- 2896 Trouble Fire Supervisory
            //-- 2897 Active
            //-- 2898 Tamper

            ptFireFeedback.ByPass = YesNoTypes.Yes;            // Bypassable = YES
            // Fire feedback shares the fire flags of type 36 but uses only six slots and has no
            // optical, thermal or chemical states.
            ptFireFeedback.Retriggerable = YesNoTypes.No;     // Retriggerable = No			
            ptFireFeedback.Latch = YesNoTypes.Yes;             // Latch = YES
            ptFireFeedback.ReadyToArm = YesNoTypes.No;         // Ready-to-arm = NO

            // Monitor types
            ptFireFeedback.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;  // Not controllable
            ptFireFeedback.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;        // Controllable

            //1.1 Normal
            CLogicalStateTrigger tr1FireFeedback = new CLogicalStateTrigger();
            tr1FireFeedback.LogicalState = LogicalStatesTypes.Normal;
            tr1FireFeedback.DisarmedResponse = TriggerTypes.None;
            tr1FireFeedback.IParmedResponse = TriggerTypes.None;
            tr1FireFeedback.ArmedResponse = TriggerTypes.None;

            ptFireFeedback.LTrigger1 = tr1FireFeedback;

            //1.2 InSystem Trouble
            CLogicalStateTrigger tr2FireFeedback = new CLogicalStateTrigger();
            tr2FireFeedback.LogicalState = LogicalStatesTypes.InSystemTrouble; /* In System Trouble */
            tr2FireFeedback.DisarmedResponse = TriggerTypes.None;              /* Response type */
            tr2FireFeedback.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr2FireFeedback.ArmedResponse = TriggerTypes.ExternalInSystemTrouble;         /* Response type */

            ptFireFeedback.LTrigger2 = tr2FireFeedback;

            //1.3 Init System Trouble
            CLogicalStateTrigger tr3FireFeedback = new CLogicalStateTrigger();
            tr3FireFeedback.LogicalState = LogicalStatesTypes.InitializationSystemTrouble; /* Init System Trouble */
            tr3FireFeedback.DisarmedResponse = TriggerTypes.None;              /* Response type */
            tr3FireFeedback.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr3FireFeedback.ArmedResponse = TriggerTypes.InitializationExternalSystemTrouble; /* Response type */

            ptFireFeedback.LTrigger3 = tr3FireFeedback;


            //1.4 Fire Supervisory Trouble
            CLogicalStateTrigger tr4FireFeedback = new CLogicalStateTrigger();
            tr4FireFeedback.LogicalState = LogicalStatesTypes.Trouble;                           /* Fire Trouble */
            // Trouble on a feedback point is reported as supervisory trouble rather than fire
            // trouble.
            tr4FireFeedback.DisarmedResponse = TriggerTypes.InternalFireSupervisoryTrouble;               /* Response type */
            tr4FireFeedback.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr4FireFeedback.ArmedResponse = TriggerTypes.ExternalFireSupervisoryTrouble;                 /* Response type */

            ptFireFeedback.LTrigger4 = tr4FireFeedback;

            //1.5 Active
            CLogicalStateTrigger tr5FireFeedback = new CLogicalStateTrigger();
            tr5FireFeedback.LogicalState = LogicalStatesTypes.Active;                    /* Active */
            // Activation of a feedback point raises nothing in any mode. Only its trouble and
            // tamper are reported.
            tr5FireFeedback.DisarmedResponse = TriggerTypes.None;               /* Response type */
            tr5FireFeedback.IParmedResponse = TriggerTypes.None;               /* Response type */
            tr5FireFeedback.ArmedResponse = TriggerTypes.None;                 /* Response type */
            ptFireFeedback.LTrigger5 = tr5FireFeedback;

            //1.6 Tamper
            CLogicalStateTrigger tr6FireFeedback = new CLogicalStateTrigger();
            tr6FireFeedback.LogicalState = LogicalStatesTypes.Tamper;                      /* Tamper */
            tr6FireFeedback.DisarmedResponse = TriggerTypes.InternalSystemTamperAlarm;                  /* Response type */
            tr6FireFeedback.IParmedResponse = TriggerTypes.None;                /* Response type */
            tr6FireFeedback.ArmedResponse = TriggerTypes.ExternalSystemTamperAlarm;                        /* Response type */

            ptFireFeedback.LTrigger6 = tr6FireFeedback;

            //Add point type 38 to Panel
            panel.AddPointTypes(ptFireFeedback);
            ///////////////////////////////////////////////////////////////////////////////
            // End of  Point type 38( Fire Feedback)
            ///////////////////////////////////////////////////////////////////////////////
        }
    }
}
