/*
 * Folds one batch of diagnostic blocks reported for a device SIID into the panel model and the UI.
 * Function blocks are recorded per SIID in m_AvailableCaldelioFunctions and mirrored as diagnostic
 * actions on the matching DiagnosticObject. Every other block is kept for the diagnostics view.
 * When a ZalnoNexDevice reports a supported bus type, ConvertCaldelioDeviceTypes returns OK and
 * the user answers Yes, the gateway's connected devices are destroyed and rebuilt from the
 * auto-detection elements, and then its topology and device identifiers are brought in line.
 * Afterwards the property grid is refreshed if the affected object is selected, and the SIID may
 * leave the auto-detection tracking set, which hides the progress bar once that set is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Reporting;

using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;

using Syncfusion.Schedule;
using Syncfusion.Windows.Forms.Tools;

using log4net;
using log4net.Core;
using SmartkeyDevice = Ixdalin.VALMEMEX.Domain.SmartkeyDevice;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Private Methods
        /// <summary>
        /// isStatus chooses the log wording and whether a new diagnostic request is sent. status
        /// drives the BufferReady handling and the removal from auto-detection tracking. blocks may
        /// mix function, value and auto-detection element structures, and is walked twice when
        /// auto-detection runs.
        /// </summary>
        private void ProcessDiagnosticDataReceived (string deviceSiid, MAP.Communication.Common.DiagnosticBlockCollection blocks, MAP.Communication.Common.CaldelioDiagnosticStatusTypes status, bool isStatus)
        {
            // Read once per batch. When it is set, the batch summary also goes to the output pane
            // as well as to the log.
            bool showExtraMessages = Program.ApplicationOverrides.ShowExtraOutputMessages;
            // The function dictionary, m_Status and m_AutoDetectionSIIDs are all looked up with
            // this mapped SIID, not with the raw deviceSiid passed in, so new code here must use
            // finalDeviceSiid for those lookups as well.
            string finalDeviceSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(deviceSiid);

            // This may be null. Each use of it as a diagnostic object is guarded. The
            // auto-detection branch needs no guard, because isAutoDetection is only set when this
            // is an ZalnoNexDevice.
            DiagnosticObject loraActionItem = PanelHelper.FindDiagnosticObject(finalDeviceSiid);
            // Both branches report the block count and the SIID. Only the non-status branch
            // appends the status in brackets, e.g. "Received 4 diagnostic values for <siid>
            // [BufferReady]". The log line needs Info enabled in log4net, and the output message
            // needs showExtraMessages.
            if (isStatus)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Received {0} diagnostic values for {1}", blocks.Count, finalDeviceSiid);
                }
                if (showExtraMessages)
                {
                    AddOutputMessage(string.Format("Received {0} diagnostic values for {1}", blocks.Count, finalDeviceSiid), true);
                }
            }
            else
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Received {0} diagnostic values for {1} [{2}]", blocks.Count, finalDeviceSiid, status);
                }
                if (showExtraMessages)
                {
                    AddOutputMessage(string.Format("Received {0} diagnostic values for {1} [{2}]", blocks.Count, finalDeviceSiid, status), true);
                }
            }

            // A non-status batch triggers SendCaldelioDiagRequest before any of its blocks are
            // processed. The request therefore goes out even when processing below stops early at
            // a rejected bus type.
            if ( ! isStatus)
            {
                SendCaldelioDiagRequest();
            }

            // Collects every block that is not a DiagnosticFunction. It reaches
            // RefreshCaldelioDiagnostics only at the end, and only when the batch held no accepted
            // function.
            List<MAP.Communication.Common.DiagnosticBlock> diagnostics = new List<MAP.Communication.Common.DiagnosticBlock>();
            // Becomes true once at least one function block gets past the SE3x0 filter. It gates
            // the Default cleanup and the action-list refresh further down.
            bool availableLsns = false;
            bool isAutoDetection = false;
            // Starts as Loop and becomes Stub only when a NewTypeTopology value of 255 arrives. It
            // decides the gateway's final topology after the auto-detection rebuild.
            CALDELIOTopologyOptions new_topology = CALDELIOTopologyOptions.Loop;

            // The lock spans the whole batch, including message boxes, the auto-detection rebuild
            // and the UI refreshes. Another thread locking m_AvailableCaldelioFunctions waits
            // until the user has answered any dialog shown here.
            lock (m_AvailableCaldelioFunctions)
            {
                // An empty list is created for an unseen SIID so that the indexer lookups below
                // find an entry. The list is never cleared in this method, so functions reported
                // in earlier batches stay recorded.
                if ( ! m_AvailableCaldelioFunctions.ContainsKey(finalDeviceSiid))
                {
                    m_AvailableCaldelioFunctions.Add(finalDeviceSiid, new List<CaldelioDiagnosticFunctionID>());
                }

                // A single pass both records functions and scans values. A rejected bus type ends
                // it early.
                foreach (MAP.Communication.Common.DiagnosticBlock block in blocks)
                {
                    if (block.StructureType == CaldelioDiagnosticStructureTypes.DiagnosticFunction)
                    {
                        MAP.Communication.Common.CaldelioDiagnosticFunctionID functionID = (block.Structure as MAP.Communication.Common.DiagnosticFunction).FunctionID;
                        // For an SE3x0Device these two function IDs are dropped entirely: they are
                        // not recorded, not offered as actions, and do not set availableLsns. A
                        // batch holding only these two functions therefore leaves the action list
                        // as it was.
                        if ((functionID == CaldelioDiagnosticFunctionID.CancelSE3x0BSMD || functionID == CaldelioDiagnosticFunctionID.Led1RemoteSignalReceiptChkBox) &&
                            loraActionItem is SE3x0Device)
                        {
                            continue;
                        }
                        // Each function ID is kept in the list at most once, even when the same ID
                        // arrives in several batches.
                        if ( ! m_AvailableCaldelioFunctions[finalDeviceSiid].Contains(functionID))
                        {
                            m_AvailableCaldelioFunctions[finalDeviceSiid].Add(functionID);
                        }
                        // The dictionary is updated even when no DiagnosticObject matches the
                        // SIID. Only the object's action list needs the guard.
                        if (loraActionItem != null)
                        {
                            // The action name uses the "CaldelioDiagnosticFunctionID.<name>" form. The
                            // Default removal further down builds the same form.
                            loraActionItem.AddAvailableDiagnosticAction(string.Format("CaldelioDiagnosticFunctionID.{0}", functionID));
                        }
                        // Reached only for functions that passed the SE3x0 filter above.
                        availableLsns = true;
                    }
                    else
                    {
                        // The block is added before the auto-detection checks. A bus type value
                        // that triggers the break below is therefore still in the diagnostics
                        // list.
                        diagnostics.Add(block);
                        // Bus type and topology values are interpreted only for a ZalnoNexDevice.
                        // For any other object, or none, they stay plain diagnostics.
                        if (loraActionItem is ZalnoNexDevice)
                        {
                            if (block.StructureType == CaldelioDiagnosticStructureTypes.DiagnosticValue)
                            {
                                MAP.Communication.Common.DiagnosticValue value = block.Structure as MAP.Communication.Common.DiagnosticValue;
                                if (value.ValueID == CaldelioDiagnosticValueID.BusType)
                                {
                                    // A bus type value marks this batch as an auto-detection
                                    // result. The flag is cleared again when the bus type is
                                    // rejected below.
                                    isAutoDetection = true;
                                    uint busType = 0;
                                    // A failed parse leaves busType at 0, so an unparsable string
                                    // counts as the supported bus type. Only a parsed non-zero
                                    // value, e.g. "2", rejects the batch.
                                    uint.TryParse(value.ValueString, out busType);
                                    if (busType != 0)
                                    {
                                        // unsupported bus type
                                        ShowMessageBox(Program.ResourceManager.GetString("UnsupportedBusTypeText"), Program.ResourceManager.GetString("UnsupportedBusTypeCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                        isAutoDetection = false;
                                        // Leaves the foreach over blocks. Blocks after the bus
                                        // type are neither recorded as functions nor added to
                                        // diagnostics, and the rebuild below does not run.
                                        break;
                                    }
                                }
                                else if (value.ValueID == CaldelioDiagnosticValueID.NewTypeTopology)
                                {
                                    byte topology = 0;
                                    // Only a parsed 255 selects Stub. Any other value keeps Loop,
                                    // and so does a failed parse, which leaves 0. "256", for
                                    // example, does not fit a byte and fails to parse.
                                    byte.TryParse(value.ValueString, out topology);
                                    if (topology == 255)
                                    {
                                        new_topology = CALDELIOTopologyOptions.Stub;
                                    }
                                }
                            }
                        }
                    }
                }

                // The && short-circuits, so ConvertCaldelioDeviceTypes runs only for an accepted
                // auto-detection batch. Any result other than OK ends auto-detection without
                // touching the gateway.
                if (isAutoDetection && ConvertCaldelioDeviceTypes(blocks, finalDeviceSiid) == DialogResult.OK)
                {
                    // Any answer other than Yes also leaves the gateway as it was. Everything
                    // inside this branch replaces its connected devices.
                    if (ShowMessageBox(Program.ResourceManager.GetString("AutoDetectWarningText"), Program.ResourceManager.GetString("ContinueQuestionCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ZalnoNexDevice gateway = loraActionItem as ZalnoNexDevice;

                        if (gateway.Topology == CALDELIOTopologyOptions.Loop)
                        {
                            // Counting down from the last index keeps the indices still to visit
                            // valid, even if Destroy takes the device out of this list.
                            for (int index = gateway.Loop.ConnectedDeviceListPP.Count - 1; index >= 0; --index)
                            {
                                gateway.Loop.ConnectedDeviceListPP[index].Destroy();
                            }
                        }
                        else
                        {
                            // In a stub topology both stubs are emptied, SecondStub first and then
                            // FirstStub.
                            for (int index = gateway.SecondStub.ConnectedDeviceListPP.Count - 1; index >= 0; --index)
                            {
                                gateway.SecondStub.ConnectedDeviceListPP[index].Destroy();
                            }
                            for (int index = gateway.FirstStub.ConnectedDeviceListPP.Count - 1; index >= 0; --index)
                            {
                                gateway.FirstStub.ConnectedDeviceListPP[index].Destroy();
                            }
                        }

                        // Clearing happens before the switch, so the topology change runs on an
                        // empty gateway and the rebuild starts from Loop. New devices go to
                        // gateway.Loop until a 0xFF element is seen.
                        if (gateway.Topology != CALDELIOTopologyOptions.Loop)
                        {
                            // auto detection always puts a device into Loop topology
                            gateway.ChangeToLoopTopology();
                        }

                        // A second pass over the same blocks. Only Auto_Detection_Element_Classic
                        // structures are used here, in the order they arrive, and each one adds at
                        // most one device.
                        foreach (MAP.Communication.Common.DiagnosticBlock block in blocks)
                        {
                            if (block.StructureType == CaldelioDiagnosticStructureTypes.Auto_Detection_Element_Classic)
                            {
                                MAP.Communication.Common.DiagnosticAutoDetectionElementClassic value = block.Structure as MAP.Communication.Common.DiagnosticAutoDetectionElementClassic;

                                Device tempDevice = null;
                                // Maps the reported device type to its domain class. A type with
                                // no case leaves tempDevice null, so no device is added for it,
                                // although the 0xFF topology check below still runs. SE1x0New and
                                // SE2x0New share classes with SE1x0 and SE2x0.
                                switch (value.DeviceType)
                                {
                                    case CaldelioDiagnosticDeviceTypes.ATx100:
                                        tempDevice = new ATx100Device(DisplayInfo.GetDisplayName(typeof(ATx100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.ATG420:
                                        tempDevice = new ATG420Device(DisplayInfo.GetDisplayName(typeof(ATG420Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.ATB420:
                                        tempDevice = new ATB420Device(DisplayInfo.GetDisplayName(typeof(ATB420Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.DS840:
                                        tempDevice = new DS840Device(DisplayInfo.GetDisplayName(typeof(DS840Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.StdIntr53:
                                        // ElementRequiredCurrent is converted by a plain enum
                                        // cast, here and in the other StdIntr cases. A number with
                                        // no named CaldelioChipCurrentTypes member is stored
                                        // unchanged.
                                        tempDevice = new StdIntr53Device(DisplayInfo.GetDisplayName(typeof(StdIntr53Device)), ValmemexSession.CurrentPanel);
                                        (tempDevice as StdIntr53Device).CaldelioChipCurrent = (CaldelioChipCurrentTypes)value.ElementRequiredCurrent;
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.StdIntr52:
                                        tempDevice = new StdIntr52Device(DisplayInfo.GetDisplayName(typeof(StdIntr52Device)), ValmemexSession.CurrentPanel);
                                        (tempDevice as StdIntr52Device).CaldelioChipCurrent = (CaldelioChipCurrentTypes)value.ElementRequiredCurrent;
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.EMIL120:
                                        tempDevice = new EMIL120Device(DisplayInfo.GetDisplayName(typeof(EMIL120Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.EV435:
                                        tempDevice = new EV435Device(DisplayInfo.GetDisplayName(typeof(EV435Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.GM570:
                                        tempDevice = new GM570Device(DisplayInfo.GetDisplayName(typeof(GM570Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.GM580:
                                        tempDevice = new GM580Device(DisplayInfo.GetDisplayName(typeof(GM580Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.IC400:
                                        tempDevice = new IC400Device(DisplayInfo.GetDisplayName(typeof(IC400Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.IF100:
                                        tempDevice = new IF100Device(DisplayInfo.GetDisplayName(typeof(IF100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.StdIntr56:
                                        tempDevice = new StdIntr56Device(DisplayInfo.GetDisplayName(typeof(StdIntr56Device)), ValmemexSession.CurrentPanel);
                                        (tempDevice as StdIntr56Device).CaldelioChipCurrent = (CaldelioChipCurrentTypes)value.ElementRequiredCurrent;
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.IR200:
                                        tempDevice = new IR200Device(DisplayInfo.GetDisplayName(typeof(IR200Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.IR210:
                                        tempDevice = new IR210Device(DisplayInfo.GetDisplayName(typeof(IR210Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.IR250:
                                        tempDevice = new IR250Device(DisplayInfo.GetDisplayName(typeof(IR250Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.IR270:
                                        tempDevice = new IR270Device(DisplayInfo.GetDisplayName(typeof(IR270Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.KD55:
                                        tempDevice = new KD55Device(DisplayInfo.GetDisplayName(typeof(KD55Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.ND100:
                                        tempDevice = new ND100Device(DisplayInfo.GetDisplayName(typeof(ND100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.NEV300:
                                        tempDevice = new NEV300Device(DisplayInfo.GetDisplayName(typeof(NEV300Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.NKK100:
                                        tempDevice = new NKK100Device(DisplayInfo.GetDisplayName(typeof(NKK100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.NKS100:
                                        tempDevice = new NKS100Device(DisplayInfo.GetDisplayName(typeof(NKS100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.NNK100:
                                        tempDevice = new NNK100Device(DisplayInfo.GetDisplayName(typeof(NNK100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.NTK100:
                                        tempDevice = new NTK100Device(DisplayInfo.GetDisplayName(typeof(NTK100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.NVK100:
                                        tempDevice = new NVK100Device(DisplayInfo.GetDisplayName(typeof(NVK100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.StdIntr51:
                                        tempDevice = new StdIntr51Device(DisplayInfo.GetDisplayName(typeof(StdIntr51Device)), ValmemexSession.CurrentPanel);
                                        (tempDevice as StdIntr51Device).CaldelioChipCurrent = (CaldelioChipCurrentTypes)value.ElementRequiredCurrent;
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.StdIntr50:
                                        tempDevice = new StdIntr50Device(DisplayInfo.GetDisplayName(typeof(StdIntr50Device)), ValmemexSession.CurrentPanel);
                                        (tempDevice as StdIntr50Device).CaldelioChipCurrent = (CaldelioChipCurrentTypes)value.ElementRequiredCurrent;
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.SE1x0:
                                    case CaldelioDiagnosticDeviceTypes.SE1x0New:
                                        tempDevice = new SE1x0Device(DisplayInfo.GetDisplayName(typeof(SE1x0Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.SE2x0:
                                    case CaldelioDiagnosticDeviceTypes.SE2x0New:
                                        tempDevice = new SE2x0Device(DisplayInfo.GetDisplayName(typeof(SE2x0Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.SE3x0:
                                        tempDevice = new SE3x0Device(DisplayInfo.GetDisplayName(typeof(SE3x0Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.SE0x0:
                                        tempDevice = new SE0x0Device(DisplayInfo.GetDisplayName(typeof(SE0x0Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.StdIntr54:
                                        tempDevice = new StdIntr54Device(DisplayInfo.GetDisplayName(typeof(StdIntr54Device)), ValmemexSession.CurrentPanel);
                                        (tempDevice as StdIntr54Device).CaldelioChipCurrent = (CaldelioChipCurrentTypes)value.ElementRequiredCurrent;
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.UP350:
                                        tempDevice = new UP350Device(DisplayInfo.GetDisplayName(typeof(UP350Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.UP370:
                                        tempDevice = new UP370Device(DisplayInfo.GetDisplayName(typeof(UP370Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.StdIntr55:
                                        tempDevice = new StdIntr55Device(DisplayInfo.GetDisplayName(typeof(StdIntr55Device)), ValmemexSession.CurrentPanel);
                                        (tempDevice as StdIntr55Device).CaldelioChipCurrent = (CaldelioChipCurrentTypes)value.ElementRequiredCurrent;
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.CALDELIOProWA16K:
                                        tempDevice = new CALDELIOProWA16KDevice(DisplayInfo.GetDisplayName(typeof(CALDELIOProWA16KDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.CALDELIOProWA18K:
                                        tempDevice = new CALDELIOProWA18KDevice(DisplayInfo.GetDisplayName(typeof(CALDELIOProWA18KDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FAPO420:
                                        tempDevice = new FAPO420Device(DisplayInfo.GetDisplayName(typeof(FAPO420Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FAPOT420:
                                        tempDevice = new FAPOT420Device(DisplayInfo.GetDisplayName(typeof(FAPOT420Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FAPOTC420:
                                        tempDevice = new FAPOTC420Device(DisplayInfo.GetDisplayName(typeof(FAPOTC420Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FAPO500:
                                        tempDevice = new FAPO500Device(DisplayInfo.GetDisplayName(typeof(FAPO500Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FAPOC500:
                                        tempDevice = new FAPOC500Device(DisplayInfo.GetDisplayName(typeof(FAPOC500Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.O400:
                                        tempDevice = new O400Device(DisplayInfo.GetDisplayName(typeof(O400Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.OT400:
                                        tempDevice = new OT400Device(DisplayInfo.GetDisplayName(typeof(OT400Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.OC410:
                                        tempDevice = new OC410Device(DisplayInfo.GetDisplayName(typeof(OC410Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.OTC410:
                                        tempDevice = new OTC410Device(DisplayInfo.GetDisplayName(typeof(OTC410Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.T400:
                                        tempDevice = new T400Device(DisplayInfo.GetDisplayName(typeof(T400Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FAPO520:
                                        tempDevice = new FAPO520Device(DisplayInfo.GetDisplayName(typeof(FAPO520Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FAHT420:
                                        tempDevice = new FAHT420Device(DisplayInfo.GetDisplayName(typeof(FAHT420Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FAPOC520:
                                        tempDevice = new FAPOC520Device(DisplayInfo.GetDisplayName(typeof(FAPOC520Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FNB420AB:
                                        tempDevice = new FNB420ABDevice(DisplayInfo.GetDisplayName(typeof(FNB420ABDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FNB420BS:
                                        tempDevice = new FNB420BSDevice(DisplayInfo.GetDisplayName(typeof(FNB420BSDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FNB420UBS:
                                        tempDevice = new FNB420UBSDevice(DisplayInfo.GetDisplayName(typeof(FNB420UBSDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FNB420UAB:
                                        tempDevice = new FNB420UABDevice(DisplayInfo.GetDisplayName(typeof(FNB420UABDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FNS420R:
                                        tempDevice = new FNS420RDevice(DisplayInfo.GetDisplayName(typeof(FNS420RDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FLM420NAC:
                                        tempDevice = new FLM420NACDevice(DisplayInfo.GetDisplayName(typeof(FLM420NACDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FLM420RHV:
                                        tempDevice = new FLM420RHVDevice(DisplayInfo.GetDisplayName(typeof(FLM420RHVDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FLM420RLV8:
                                        tempDevice = new FLM420RLV8Device(DisplayInfo.GetDisplayName(typeof(FLM420RLV8Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FLM420I8R1:
                                        tempDevice = new FLM420I8R1Device(DisplayInfo.GetDisplayName(typeof(FLM420I8R1Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FLM420O8I2:
                                        tempDevice = new FLM420O8I2Device(DisplayInfo.GetDisplayName(typeof(FLM420O8I2Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.DS935:
                                        tempDevice = new DS935Device(DisplayInfo.GetDisplayName(typeof(DS935Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.EMK36:
                                        tempDevice = new EMK36Device(DisplayInfo.GetDisplayName(typeof(EMK36Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.EMK36S:
                                        tempDevice = new EMK36SDevice(DisplayInfo.GetDisplayName(typeof(EMK36SDevice)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.GBS2036:
                                        tempDevice = new GBS2036Device(DisplayInfo.GetDisplayName(typeof(GBS2036Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.KD551:
                                        tempDevice = new KD551Device(DisplayInfo.GetDisplayName(typeof(KD551Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.ND200:
                                        tempDevice = new ND200Device(DisplayInfo.GetDisplayName(typeof(ND200Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.SKI100:
                                        tempDevice = new SKI100Device(DisplayInfo.GetDisplayName(typeof(SKI100Device)), ValmemexSession.CurrentPanel);
                                        break;
                                    case CaldelioDiagnosticDeviceTypes.FMC210:
                                        tempDevice = new FMC210Device(DisplayInfo.GetDisplayName(typeof(FMC210Device)), ValmemexSession.CurrentPanel);
                                        break;
                                }

                                // An element whose PreviousCommunicationAddress is 0xFF switches
                                // the gateway to Stub before this element's device is connected.
                                // The call receives the index of the last device already on the
                                // loop: with three connected, it gets 2. This device and later
                                // ones then go to SecondStub, and once the gateway is in Stub this
                                // check is skipped.
                                if (value.PreviousCommunicationAddress == 0xFF && gateway.Topology != CALDELIOTopologyOptions.Stub)
                                {
                                    // currently Loop topology, so it's a stub
                                    gateway.ChangeToStubTopology(gateway.Loop.ConnectedDeviceListPP.Count - 1);
                                }
                                    
                                // Device found, connect things up
                                if (tempDevice != null)
                                {
                                    // The name is generated before the device is connected. The
                                    // device then goes to Loop or, in Stub topology, to
                                    // SecondStub, and never to FirstStub.
                                    tempDevice.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(tempDevice);
                                    if (gateway.Topology == CALDELIOTopologyOptions.Loop)
                                    {
                                        tempDevice.ConnectTo(gateway.Loop);
                                    }
                                    else
                                    {
                                        tempDevice.ConnectTo(gateway.SecondStub);
                                    }

                                    // Default ports are populated only for PortedDevice types, and
                                    // only after the device is connected.
                                    if (tempDevice is PortedDevice)
                                    {
                                        (tempDevice as PortedDevice).PopulateDefaultPorts();
                                    }

                                    // A ToolboxItem is built from the first entry of
                                    // GetAllowedDeviceTypeList and connected to the smartkey
                                    // through CreateConnect. The list is read three times and must
                                    // hold at least one entry.
                                    if (tempDevice is SmartkeyDevice)
                                    {
                                        SmartkeyDevice smartkey = tempDevice as SmartkeyDevice;
                                        ToolboxItem tempItem = new ToolboxItem(DisplayInfo.GetDisplayName(smartkey.GetAllowedDeviceTypeList()[0]), DisplayInfo.GetDisplayToolTip(smartkey.GetAllowedDeviceTypeList()[0]), smartkey.GetAllowedDeviceTypeList()[0]);
                                        tempItem.CreateConnect(smartkey);
                                    }
                                }
                            }
                        }

                        // Reconciles the topology reached while connecting with the one reported
                        // by NewTypeTopology. Example: a 0xFF element switched the gateway to
                        // Stub, but no 255 value arrived. new_topology is still Loop, so the
                        // gateway is changed back to Loop here.
                        if (gateway.Topology != new_topology)
                        {
                            if (new_topology == CALDELIOTopologyOptions.Stub)
                            {
                                // gateway loop to stub
                                gateway.ChangeToStubTopology(gateway.Loop.ConnectedDeviceListPP.Count - 1);
                            }
                            else
                            {
                                // gateway stub to loop
                                gateway.ChangeToLoopTopology();
                            }
                        }

                        // regen all ID's to try to create IDs for Smartkeys
                        gateway.GenerateAllDeviceIdentifiers();
                        // Walks the devices on the first port. For a device connected directly to
                        // a ZalnoNexDevice, that gateway regenerates identifiers. For a device
                        // connected to an ILSNDevice, the code goes one level further up, to the
                        // ZalnoNexDevice that the ILSNDevice is connected to. In both cases all
                        // identifiers are regenerated first, then those of the single device, and
                        // this repeats for every device in the list.
                        foreach (Device device in gateway.GetCALDELIOPortList()[0].ConnectedDeviceList)
                        {
                            if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is ZalnoNexDevice)
                            {
                                (device.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                                (device.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(device);
                            }
                            else if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is ILSNDevice)
                            {
                                ((device.ConnectedTo.ParentDevice as Device).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                                ((device.ConnectedTo.ParentDevice as Device).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(device);
                            }
                        }
                        // The second port is walked only in Stub topology, from the last index
                        // down, with the same parent handling as above.
                        if (gateway.Topology == CALDELIOTopologyOptions.Stub)
                        {
                            // The count comes from SecondStub, but the devices are indexed through
                            // GetCALDELIOPortList()[1].
                            for (int index = gateway.SecondStub.ConnectedDeviceList.Count - 1; index >= 0; --index)
                            {
                                Device device = gateway.GetCALDELIOPortList()[1].ConnectedDeviceList[index];
                                if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is ZalnoNexDevice)
                                {
                                    (device.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                                    (device.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(device);
                                }
                                else if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is ILSNDevice)
                                {
                                    ((device.ConnectedTo.ParentDevice as Device).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                                    ((device.ConnectedTo.ParentDevice as Device).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(device);
                                }
                            }
                        }

                        // The views are refreshed only after the devices and identifiers are
                        // complete: the gateway first, then areas, inputs and outputs.
                        RefreshDevice(gateway);
                        RefreshAreas();
                        RefreshInputs();
                        RefreshOutputs();
                    }
                }
            }

            // Runs after the lock has been released and reads the same per-SIID list that was
            // filled inside it.
            if (availableLsns)
            {
                if (m_AvailableCaldelioFunctions[finalDeviceSiid].Contains(CaldelioDiagnosticFunctionID.Default))
                {
                    // Default leaves the recorded list once any accepted function arrives.
                    // Removing it from the object's action list is a separate step, done only when
                    // a DiagnosticObject was found.
                    m_AvailableCaldelioFunctions[finalDeviceSiid].Remove(CaldelioDiagnosticFunctionID.Default);
                }
                if (loraActionItem != null)
                {
                    loraActionItem.RemoveAvailableDiagnosticAction(string.Format("CaldelioDiagnosticFunctionID.{0}", CaldelioDiagnosticFunctionID.Default));

                    // "Cancel CALDELIO" is removed before it is re-added, so it is never listed twice.
                    // When every reported function was filtered out, "Unavailable CALDELIO" is added
                    // instead.
                    loraActionItem.RemoveAvailableDiagnosticAction("Cancel CALDELIO");
                    // Count is taken after Default is removed and includes functions from earlier
                    // batches. If Default is the only function ever recorded for this SIID, the
                    // list is now empty and "Unavailable CALDELIO" is offered instead of "Cancel
                    // CALDELIO".
                    if (m_AvailableCaldelioFunctions[finalDeviceSiid].Count > 0)
                    {
                        loraActionItem.AddAvailableDiagnosticAction("Cancel CALDELIO");
                    }
                    else
                    {
                        loraActionItem.AddAvailableDiagnosticAction("Unavailable CALDELIO");
                    }
                }
            }

            // an arming unit stands for its arming device
            object selectedObject = m_PropertyPageView.PropGrid.SelectedObject;
            // When an arming unit is selected, its arming device counts as the selection, but only
            // if that device's type is CaldelioArmingUnit.
            if (selectedObject is CaldelioArmingUnit && (selectedObject as CaldelioArmingUnit).ArmingDevice != null && (selectedObject as CaldelioArmingUnit).ArmingDevice.DeviceType == Device.DeviceTypes.CaldelioArmingUnit)
            {
                // From here on, the arming device is what gets compared with loraActionItem.
                selectedObject = (selectedObject as CaldelioArmingUnit).ArmingDevice;
            }

            // if item is currently selected then refresh
            if (loraActionItem != null && selectedObject == loraActionItem)
            {
                if (availableLsns)
                {
                    // The action list is refreshed only when this batch brought accepted
                    // functions.
                    RefreshAvailableDiagnosticActions(finalDeviceSiid, loraActionItem.ToString());
                }
                // Only a BufferReady batch with a stored m_Status entry for this SIID replaces the
                // shown diagnostics object. The raw values are pushed only when no functions came
                // in, so a BufferReady batch that mixes functions and values shows the status
                // object but not the values.
                if (status == CaldelioDiagnosticStatusTypes.BufferReady &&
                    m_Status.ContainsKey(finalDeviceSiid))
                {
                    SetDiagnosticsObject(m_Status[finalDeviceSiid]);
                    if (!availableLsns)
                    {
                        RefreshCaldelioDiagnostics(diagnostics);
                    }
                }
            }

            // remove the siid from autoDetection tracking list
            if (!isStatus && status != CaldelioDiagnosticStatusTypes.BufferReady && m_AutoDetectionSIIDs.Contains(finalDeviceSiid))
            {
                m_AutoDetectionSIIDs.Remove(finalDeviceSiid);
                if (m_AutoDetectionSIIDs.Count == 0)
                {
                    HideProgressBar();
                }
            }
        }
        #endregion
    }
}
