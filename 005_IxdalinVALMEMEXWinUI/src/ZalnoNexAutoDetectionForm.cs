/*
 * Shows the auto-detection results held in a DiagnosticBlockCollection as two editable grids and
 * writes the user's device-type choices back into the detection elements. LoadGateway walks the
 * blocks in order and wraps each auto-detection element in a BindingDevice. Each element goes into
 * the loop list, or into the Stub 2 list from the first element whose previous communication
 * address is byte.MaxValue onward, and its reported device code is mapped to one device class or
 * to a set of candidates. The grids are bound in the constructor, so LoadGateway fills lists whose
 * handlers are already attached. On OK every row must hold a type, which is translated back into a
 * device code on the same element object.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using log4net;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.Utilities.Reflection;


namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class ZalnoNexAutoDetectionForm : Ixdalin.VALMEMEX.Domain.IxdalinForm
    {
        /// <summary>
        /// Shared by every instance; it is written to only from the two grids' DataError handlers,
        /// and only when error logging is enabled.
        /// </summary>
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType); 
             


        /// <summary>
        /// Rows of the left grid, bound as its DataSource in the constructor. Because it is a
        /// BindingList, the Clear and Add calls in LoadGateway refresh the grid without rebinding.
        /// It holds loop devices, or Stub 1 devices when a Stub 2 is detected.
        /// </summary>
        private System.ComponentModel.BindingList<BindingDevice> m_LoopDevices = new BindingList<BindingDevice>();

        /// <summary>
        /// Rows of the right grid. It stays empty unless LoadGateway meets an element whose
        /// previous communication address is byte.MaxValue.
        /// </summary>
        private System.ComponentModel.BindingList<BindingDevice> m_Stub2Devices = new BindingList<BindingDevice>();

        /// <summary>
        /// Set by LoadGateway. OnOkButtonClick changes the elements inside these blocks in place,
        /// so the collection read back through the property carries the user's choices.
        /// </summary>
        private DiagnosticBlockCollection m_DiagnosticBlockCollection;

        /// <summary>
        /// Returns the same collection that was passed to LoadGateway, not a copy. It is null until
        /// LoadGateway has run.
        /// </summary>
        public DiagnosticBlockCollection DiagnosticBlockCollection
        {
            get { return m_DiagnosticBlockCollection; }
        }

        #region BindingDevice

        /// <summary>
        /// One grid row. The grid binds its image column to UnknownImage and its combo column to
        /// DeviceType. The block and the candidate types stay private and are read back by the form
        /// when it edits the combo list and when it writes the chosen type.
        /// </summary>
        private class BindingDevice
        {
            /// <summary>
            /// Display name of the chosen type, not the Type itself. It stays null until
            /// SetDeviceType runs or the user picks a value in the grid. A null or empty value
            /// means no choice has been made yet.
            /// </summary>
            private string m_Type;

            /// <summary>
            /// Stays null until SetValidTypes runs. LoadGateway calls SetValidTypes for every
            /// element it adds, so each bound row ends up with an image.
            /// </summary>
            private Bitmap m_UnknownImage;

            /// <summary>
            /// The source block. UpdateDeviceType later reads its Structure as a
            /// DiagnosticAutoDetectionElementClassic and overwrites the DeviceType code on it.
            /// </summary>
            private DiagnosticBlock m_Block;

            public Bitmap UnknownImage
            {
                get { return m_UnknownImage; }
                set { m_UnknownImage = value; }
            }

            public string DeviceType
            {
                get { return m_Type; }
                set { m_Type = value; }
            }

            /// <summary>
            /// Maps display name to device class. Being sorted, it gives the combo box its
            /// alphabetical order. Display names must be unique, because SortedList.Add throws an
            /// ArgumentException on a duplicate key.
            /// </summary>
            private SortedList<string, Type> m_ValidTypes = new SortedList<string, Type>();

            public BindingDevice(DiagnosticBlock block)
            {
                m_Block = block;
            }

            public DiagnosticBlock GetDiagnosticBlock()
            {
                return m_Block;
            }

            /// <summary>
            /// Fixes the row to a single known type: it sets the visible name and reduces the
            /// candidates to that one class. That makes SetValidTypes choose the blank image, and
            /// the DataBindingComplete handler then makes the row read-only.
            /// </summary>
            public void SetDeviceType(Type deviceType)
            {
                this.DeviceType = DisplayInfo.GetDisplayName(deviceType);
                SetValidTypes(new List<Type>(new Type[] { deviceType }));
            }

            /// <summary>
            /// Replaces all candidates and picks the marker image from how many remain. It does not
            /// touch DeviceType, so a row given several candidates keeps an empty type until the
            /// user chooses one.
            /// </summary>
            public void SetValidTypes(List<Type> validTypes)
            {
                m_ValidTypes.Clear();
                foreach (Type type in validTypes)
                {
                    m_ValidTypes.Add(DisplayInfo.GetDisplayName(type), type);
                }

                // Exactly one candidate gets a 1x1 bitmap, which shows as an empty cell. Two or
                // more candidates, or zero, get the help symbol to flag that the user must decide.
                if (m_ValidTypes.Count == 1)
                {
                    this.UnknownImage = new Bitmap(1, 1);
                }
                else
                {
                    this.UnknownImage = Resources.Symbol_Help;
                }
            }

            /// <summary>
            /// Hands out the live list, not a copy. The editing handler copies its keys, and
            /// UpdateDeviceType looks up the chosen display name in it.
            /// </summary>
            public SortedList<string, Type> GetValidTypes()
            {
                return m_ValidTypes;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Localize must run after InitializeComponent, because it overwrites texts that the
        /// designer code sets.
        /// </summary>
        public ZalnoNexAutoDetectionForm()
        {
            InitializeComponent();

            Localize();

            // A cell value that the grid cannot convert or format is logged with the exception and
            // shown to the user as a message box instead of the grid's default error dialog.
            m_LoopDataGridView.DataError += delegate(object sender,
                                                                DataGridViewDataErrorEventArgs e)
                                            {
                                                if (m_Logger.IsErrorEnabled)
                                                {
                                                    m_Logger.Error("", e.Exception);
                                                }

                                                ShowMessageBox(e.Exception.Message,
                                                                Program.ResourceManager.GetString("ErrorMessageCaption"),
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Hand);
                                            };

            // The column's own list holds every device name. Here the combo box that opens for
            // editing is narrowed to the current row's candidates. For example, an IC_400_1 row
            // offers only its two classes.
            m_LoopDataGridView.EditingControlShowing += delegate(object sender,
                                                                 DataGridViewEditingControlShowingEventArgs e)
            {
                if (m_LoopDataGridView.CurrentCell != null)
                {
                    ComboBox cell = e.Control as ComboBox;

                    if (cell != null)
                    {
                        // The keys are copied into a new List because SortedList.Keys is a live
                        // view of the row's candidates, not a standalone list.
                        cell.DataSource = new List<string>(m_LoopDevices[m_LoopDataGridView.CurrentCell.RowIndex].GetValidTypes().Keys);
                    }
                }
            };

            // Runs after each binding pass. Row index i matches list index i only because
            // AllowUserToAddRows is false, so the grid has no extra new-row line.
            m_LoopDataGridView.DataBindingComplete += delegate(object sender,
                                                               DataGridViewBindingCompleteEventArgs e)
            {
                for (int i = 0; i < m_LoopDevices.Count; i++)
                {
                    // A row with one candidate has nothing to choose, so it is locked. A row with
                    // several candidates stays editable.
                    bool readOnly = (m_LoopDevices[i].GetValidTypes().Count == 1);
                    m_LoopDataGridView.Rows[i].ReadOnly = readOnly;
                }
            };
        

            // Same error handling as the loop grid, so both grids report bad cell values the same
            // way.
            m_Stub2DataGridView.DataError += delegate(object sender,
                                                                DataGridViewDataErrorEventArgs e)
                                            {
                                                if (m_Logger.IsErrorEnabled)
                                                {
                                                    m_Logger.Error("", e.Exception);
                                                }

                                                ShowMessageBox(e.Exception.Message,
                                                                Program.ResourceManager.GetString("ErrorMessageCaption"),
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Hand);
                                            };

            // Same narrowing as for the loop grid, but it indexes the Stub 2 list with the Stub 2
            // grid's current row.
            m_Stub2DataGridView.EditingControlShowing += delegate(object sender,
                                                                 DataGridViewEditingControlShowingEventArgs e)
            {
                if (m_Stub2DataGridView.CurrentCell != null)
                {
                    ComboBox cell = e.Control as ComboBox;

                    if (cell != null)
                    {
                        cell.DataSource = new List<string>(m_Stub2Devices[m_Stub2DataGridView.CurrentCell.RowIndex].GetValidTypes().Keys);
                    }
                }
            };

            // Same locking rule as for the loop grid, applied to the Stub 2 rows.
            m_Stub2DataGridView.DataBindingComplete += delegate(object sender,
                                                               DataGridViewBindingCompleteEventArgs e)
            {
                for (int i = 0; i < m_Stub2Devices.Count; i++)
                {
                    bool readOnly = (m_Stub2Devices[i].GetValidTypes().Count == 1);
                    m_Stub2DataGridView.Rows[i].ReadOnly = readOnly;
                }
            };

            // Every name a row can hold, whether set by the code or chosen in the combo box, comes
            // from the display names of ILSNDevice classes. Giving the columns the full list lets
            // any such value be shown without a DataError.
            List<string> types = new List<string>();
            foreach (Type type in Reflection.GetInterfaceClassList(typeof(ILSNDevice)))
            {
                types.Add(DisplayInfo.GetDisplayName(type));
            }

            // Both columns share one list instance, so a change to it affects both grids.
            m_DeviceType1Column.DataSource = types;
            m_DeviceType2Column.DataSource = types;

            // Binding is done last so that the handlers above are already attached when the lists
            // are first filled.
            m_LoopDataGridView.DataSource = m_LoopDevices;
            m_Stub2DataGridView.DataSource = m_Stub2Devices;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the designer's texts with resource strings. The left label gets the Stub 1 text
        /// here, and LoadGateway changes it to Loop when no Stub 2 is found.
        /// </summary>
        private void Localize()
        {
            this.Text = Program.ResourceManager.GetString("ZalnoNexAutoDetectionFormTitle");

            m_InfoLabel.Text = Program.ResourceManager.GetString("ZalnoNexAutoDetectionFormInfo");

            m_LoopLabel.Text = Program.ResourceManager.GetString("Stub 1");
            m_Stub2Label.Text = Program.ResourceManager.GetString("Stub 2");

            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        /// <summary>
        /// Must be called on a constructed form before it is shown. It clears both lists, so a
        /// second call replaces the rows rather than appending to them. Blocks that are neither
        /// diagnostic values nor auto-detection elements are skipped.
        /// </summary>
        public void LoadGateway(DiagnosticBlockCollection diagnosticBlockCollection)
        {
            m_DiagnosticBlockCollection = diagnosticBlockCollection;

            m_LoopDevices.Clear();
            m_Stub2Devices.Clear();

            // Starts on the loop and only ever switches to Stub 2. Every element after the first
            // Stub 2 marker is placed on Stub 2, even if its own address is not the marker.
            CALDELIOTopologyOptions partition = CALDELIOTopologyOptions.LOOP;
            // It stays 0 when no such value block exists or when parsing fails, because
            // byte.TryParse writes 0 on failure. It only matters if it ends up as 255, checked
            // after the loop.
            byte previousCommunicationAddress = 0;

            foreach (DiagnosticBlock block in diagnosticBlockCollection)
            {
                if (block.StructureType == CaldelioDiagnosticStructureTypes.DIAGNOSTIC_VALUE)
                {
                    DiagnosticValue value = block.Structure as DiagnosticValue;
                    // If several value blocks carry this ID, the last one parsed wins.
                    if (value.ValueID == DiagnosticValueIDs.PREVIOUS_COMMUNICATION_ADDRESS)
                    {
                        // Just get a default value low enough that it will not trigger a Stub2 scenario.
                        byte.TryParse(value.ValueString, out previousCommunicationAddress);
                    }
                }
                else if (block.StructureType == CaldelioDiagnosticStructureTypes.AUTODETECTION_ELEMENT)
                {
                    DiagnosticAutoDetectionElementClassic element = block.Structure as DiagnosticAutoDetectionElementClassic;

                    // The row is created before its type is known. It is added to a list first and
                    // given its candidates below, so the BindingList already holds it while the
                    // switch runs.
                    BindingDevice device = new BindingDevice(block);

                    // This is how the panel differentiates devices on the Stub 2
                    if (element.PreviousCommunicationAddress == byte.MaxValue)
                    {
                        // The switch is one-way: nothing resets the partition to LOOP later in the
                        // loop.
                        partition = CALDELIOTopologyOptions.STUB2;
                    }

                    if (partition == CALDELIOTopologyOptions.LOOP)
                    {
                        m_LoopDevices.Add(device);
                    }
                    else
                    {
                        m_Stub2Devices.Add(device);
                    }

                    // Try to get the actual device type
                    switch (element.DeviceType)
                    {
                        // Each recognised code with a single matching class fixes the row to that
                        // class. Unlisted codes leave DeviceType empty and fall through to the
                        // STDINTR check below.
                        case CaldelioDiagnosticDeviceTypes.ATX_100:
                            device.SetDeviceType(typeof(ATx100Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.ATG_420:
                            device.SetDeviceType(typeof(ATG420Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.ATB_420:
                            device.SetDeviceType(typeof(ATB420Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.DS_840:
                            // A DS_840 code whose required current is not 24 gets no type here. It
                            // then goes through the mask check and, if still unmatched, is offered
                            // every device class.
                            if (element.ElementRequiredCurrent == 24) // mA Standby
                            {
                                device.SetDeviceType(typeof(DS840Device));
                            }
                            break;
                        case CaldelioDiagnosticDeviceTypes.DS_935:
                            device.SetDeviceType(typeof(DS935Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.EMIL_120:
                            device.SetDeviceType(typeof(EMIL120Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.EMK36:
                            device.SetDeviceType(typeof(EMK36Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.EMK36S:
                            device.SetDeviceType(typeof(EMK36SDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.EV435:
                            device.SetDeviceType(typeof(EV435Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.GBS_2036:
                            device.SetDeviceType(typeof(GBS2036Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.GM_570:
                            device.SetDeviceType(typeof(GM570Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.GM_580:
                            device.SetDeviceType(typeof(GM580Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.IC_400:
                            device.SetDeviceType(typeof(IC400Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.IF_100:
                            device.SetDeviceType(typeof(IF100Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.IR_200:
                            device.SetDeviceType(typeof(IR200Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.IR_210:
                            device.SetDeviceType(typeof(IR210Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.IR_250:
                            device.SetDeviceType(typeof(IR250Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.IR_270:
                            // As with DS_840, an IR_270 code counts only when the required current
                            // is 13. Otherwise it goes through the same fallbacks.
                            if (element.ElementRequiredCurrent == 13)
                            {
                                device.SetDeviceType(typeof(IR270Device));
                            }
                            break;
                        case CaldelioDiagnosticDeviceTypes.KD_55:
                            device.SetDeviceType(typeof(KD55Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.KD_55_1:
                            device.SetDeviceType(typeof(KD551Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.ND_100:
                            device.SetDeviceType(typeof(ND100Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.ND_200:
                            device.SetDeviceType(typeof(ND200Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.NEV_300:
                            device.SetDeviceType(typeof(NEV300Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.NKK_100:
                            device.SetDeviceType(typeof(NKK100Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.NKS_100:
                            device.SetDeviceType(typeof(NKS100Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.NNK_100:
                            device.SetDeviceType(typeof(NNK100Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.NTK_100:
                            device.SetDeviceType(typeof(NTK100Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.NVK_100:
                            device.SetDeviceType(typeof(NVK100Device));
                            break;
                        // Both SE1x0 variants map to one class. On OK that class is written back
                        // as SE1x0_SPRK, so an APPL detection returns as SPRK.
                        case CaldelioDiagnosticDeviceTypes.SE1x0_APPL:
                        case CaldelioDiagnosticDeviceTypes.SE1x0_SPRK:
                            device.SetDeviceType(typeof(SE1x0Device));
                            break;
                        // As with SE1x0, both variants share a class, and UpdateDeviceType writes
                        // back SE2x0_SPRK.
                        case CaldelioDiagnosticDeviceTypes.SE2x0_APPL:
                        case CaldelioDiagnosticDeviceTypes.SE2x0_SPRK:
                            device.SetDeviceType(typeof(SE2x0Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.SE3x0_APPL:
                            device.SetDeviceType(typeof(SE3x0Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.SE0x0_APPL:
                            device.SetDeviceType(typeof(SE0x0Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.SKI_100:
                            device.SetDeviceType(typeof(SKI100Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.UP_350:
                            device.SetDeviceType(typeof(UP350Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.UP_370:
                            device.SetDeviceType(typeof(UP370Device));
                            break;
                        // This code is ambiguous. The row gets two candidates and no type, shows
                        // the help symbol, stays editable, and blocks OK until the user picks one.
                        case CaldelioDiagnosticDeviceTypes.IC_400_1:
                            device.SetValidTypes(new List<Type>(new Type[] { typeof(IC400Device), typeof(NEV300Device) }));
                            break;
                        case CaldelioDiagnosticDeviceTypes.LSNPRO_WA16K:
                            device.SetDeviceType(typeof(CALDELIOProWA16KDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.LSNPRO_WA18K:
                            device.SetDeviceType(typeof(CALDELIOProWA18KDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FAPO_420:
                            device.SetDeviceType(typeof(FAPO420Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FAPOT_420:
                            device.SetDeviceType(typeof(FAPOT420Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FAPOTC_420:
                            device.SetDeviceType(typeof(FAPOTC420Device));
                            break;
                        // O420_1 and O420_5 both map to FAPO500Device. UpdateDeviceType writes
                        // that class back as O420_1, so an O420_5 detection returns as O420_1.
                        case CaldelioDiagnosticDeviceTypes.O420_1:
                            device.SetDeviceType(typeof(FAPO500Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.O420_5:
                            device.SetDeviceType(typeof(FAPO500Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.O420_C5:
                            device.SetDeviceType(typeof(FAPOC500Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.O400:
                            device.SetDeviceType(typeof(O400Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.OT400:
                            device.SetDeviceType(typeof(OT400Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.OC410:
                            device.SetDeviceType(typeof(OC410Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.OTC410:
                            device.SetDeviceType(typeof(OTC410Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.T400:
                            device.SetDeviceType(typeof(T400Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FAPO_520:
                            device.SetDeviceType(typeof(FAPO520Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FAHT_420:
                            device.SetDeviceType(typeof(FAHT420Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FAPOC_520:
                            device.SetDeviceType(typeof(FAPOC520Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FMC_210:
                            device.SetDeviceType(typeof(FMC210Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FNB_420_AB:
                            device.SetDeviceType(typeof(FNB420ABDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FNB_420_BS:
                            device.SetDeviceType(typeof(FNB420BSDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FNB_420_UBS:
                            device.SetDeviceType(typeof(FNB420UBSDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FNB_420_UAB:
                            device.SetDeviceType(typeof(FNB420UABDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FNS_420_R:
                            device.SetDeviceType(typeof(FNS420RDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FLM_420_NAC:
                            device.SetDeviceType(typeof(FLM420NACDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FLM_420_RHV:
                            device.SetDeviceType(typeof(FLM420RHVDevice));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FLM_420_RLV8:
                            device.SetDeviceType(typeof(FLM420RLV8Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FLM_420_I8R1:
                            device.SetDeviceType(typeof(FLM420I8R1Device));
                            break;
                        case CaldelioDiagnosticDeviceTypes.FLM_420_O8_I2:
                            device.SetDeviceType(typeof(FLM420O8I2Device));
                            break;
                    }

                    
                    // Only rows that no case above resolved reach this. That includes the DS_840
                    // and IR_270 cases whose current did not match, and codes with no case at all.
                    if (String.IsNullOrEmpty(device.DeviceType))
                    {
                        // Masking keeps only the bits selected by STDINTR_MASK. The result is
                        // compared with each STDINTR value, so codes that differ only outside the
                        // mask resolve to the same class.
                        CaldelioDiagnosticDeviceTypes type = element.DeviceType & CaldelioDiagnosticDeviceTypes.STDINTR_MASK;
                        if (type == CaldelioDiagnosticDeviceTypes.STDINTR_50)
                        {
                            device.SetDeviceType(typeof(StdIntr50Device));
                        }
                        else if (type == CaldelioDiagnosticDeviceTypes.STDINTR_51)
                        {
                            device.SetDeviceType(typeof(StdIntr51Device));
                        }
                        else if (type == CaldelioDiagnosticDeviceTypes.STDINTR_52)
                        {
                            device.SetDeviceType(typeof(StdIntr52Device));
                        }
                        else if (type == CaldelioDiagnosticDeviceTypes.STDINTR_53)
                        {
                            device.SetDeviceType(typeof(StdIntr53Device));
                        }
                        else if (type == CaldelioDiagnosticDeviceTypes.STDINTR_54)
                        {
                            device.SetDeviceType(typeof(StdIntr54Device));
                        }
                        else if (type == CaldelioDiagnosticDeviceTypes.STDINTR_55)
                        {
                            device.SetDeviceType(typeof(StdIntr55Device));
                        }
                        else if (type == CaldelioDiagnosticDeviceTypes.STDINTR_56)
                        {
                            device.SetDeviceType(typeof(StdIntr56Device));
                        }
                    }

                    // If the type is still unknown, provide a list of all devices.
                    if (String.IsNullOrEmpty(device.DeviceType) && device.GetValidTypes().Count == 0)
                    {
                        // Every device class becomes a candidate, so the row shows the help symbol
                        // and stays editable. Its type is still empty, so OK rejects it until a
                        // choice is made. The IC_400_1 row already has two candidates and so skips
                        // this step.
                        device.SetValidTypes(Reflection.GetInterfaceClassList(typeof(ILSNDevice)));
                    }
                }
            }

            // A previous communication address of 255 in a value block also selects the Stub 2
            // layout. It does not move any device: the loop and Stub 2 lists were already filled
            // above.
            if (previousCommunicationAddress == 255)
            {
                partition = CALDELIOTopologyOptions.STUB2;
            }

            // Only two stubs allowed
            if (partition == CALDELIOTopologyOptions.LOOP)
            {
                // If on the loop vs. Stub 1
                m_LoopLabel.Text = Program.ResourceManager.GetString("Loop");
                // With no Stub 2, the right-hand label and grid are hidden and the left grid is
                // centred. The form's minimum and maximum width are both 609, so the left position
                // is (609 - 274) / 2 = 167, and the label is moved to the same position.
                m_Stub2Label.Visible = false;
                m_Stub2DataGridView.Visible = false;
                
                // Center the grid and align the label with it.
                m_LoopDataGridView.Left = (this.Width - m_LoopDataGridView.Width) / 2;
                m_LoopLabel.Left = m_LoopDataGridView.Left;
            }
            else
            {
                // With a Stub 2 present, both grids stay visible and the left one is labelled as
                // Stub 1, matching the text set by Localize.
                m_LoopLabel.Text = Program.ResourceManager.GetString("Stub 1");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Checks the left rows first, then the Stub 2 rows, writing each chosen type into its
        /// element as it goes. It stops at the first row without a type. Rows already written keep
        /// their new codes even when the dialog stays open.
        /// </summary>
        private void OnOkButtonClick(object sender,
                                        EventArgs e)
        {
            // Sanity check to make sure all devices on the loop have been filled.
            int deviceCounter = 0;
            // The counter is the 1-based row position shown in the message. For example, if the
            // third row is empty, the message is formatted with 3.
            foreach (var device in m_LoopDevices)
            {
                deviceCounter++;
                if (!UpdateDeviceType(device))
                {
                    // The Stub 2 grid's visibility, set by LoadGateway, decides whether the user
                    // is told the row is on the loop or on Stub 1.
                    if (!m_Stub2DataGridView.Visible)
                    {
                        ShowMessageBox(String.Format(Program.ResourceManager.GetString("DeviceTypeRequiredOnLoopErrorText"), deviceCounter),
                                            Program.ResourceManager.GetString("DeviceTypeRequiredErrorCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                    }
                    else
                    {
                        ShowMessageBox(String.Format(Program.ResourceManager.GetString("DeviceTypeRequiredOnStub1ErrorText"), deviceCounter),
                                            Program.ResourceManager.GetString("DeviceTypeRequiredErrorCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                    }

                    // The dialog stays open with DialogResult unset, so the user can fill the row
                    // and press OK again.
                    return;
                }
            }

            // Counting restarts so that the Stub 2 messages number rows within that grid. For
            // example, the first Stub 2 row is reported as 1, not as the left-grid count plus 1.
            deviceCounter = 0;
            foreach (var device in m_Stub2Devices)
            {
                deviceCounter++;
                if (!UpdateDeviceType(device))
                {
                    ShowMessageBox(String.Format(Program.ResourceManager.GetString("DeviceTypeRequiredOnStub2ErrorText"), deviceCounter),
                                        Program.ResourceManager.GetString("DeviceTypeRequiredErrorCaption"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);

                    return;
                }
            }

            // Setting DialogResult and hiding the form ends the dialog without disposing it, so
            // the caller can still read DiagnosticBlockCollection.
            DialogResult = DialogResult.OK;
            this.Hide();
        }

        /// <summary>
        /// Returns false only when the row has no chosen type. Otherwise it finds the chosen class
        /// by its display name among the row's candidates and overwrites the element's DeviceType
        /// code with the matching value. The element is changed in place inside the block.
        /// </summary>
        private bool UpdateDeviceType(BindingDevice device)
        {
            // Sanity check for blank devices
            if (String.IsNullOrEmpty(device.DeviceType))
            {
                return false;
            }

            // The lookup uses this row's own candidates. A name outside them would make the
            // SortedList indexer throw a KeyNotFoundException. The combo box is limited to these
            // names, and rows fixed by SetDeviceType hold the single key.
            Type deviceType = device.GetValidTypes()[device.DeviceType];

            // The block came from an AUTODETECTION_ELEMENT entry in LoadGateway, so its Structure
            // is read here as the same element class used there.
            DiagnosticAutoDetectionElementClassic element = device.GetDiagnosticBlock().Structure as DiagnosticAutoDetectionElementClassic;

            // This chain is the reverse of the switch in LoadGateway. Where several detected codes
            // share one class, it writes back a single code. For example, both SE1x0 variants
            // return as SE1x0_SPRK.
            if (deviceType == typeof(ATx100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.ATX_100;
            }
            else if (deviceType == typeof(ATG420Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.ATG_420;
            }
            else if (deviceType == typeof(ATB420Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.ATB_420;
            }
            else if (deviceType == typeof(DS840Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.DS_840;
            }
            else if (deviceType == typeof(DS935Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.DS_935;
            }
            else if (deviceType == typeof(StdIntr53Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.STDINTR_53;
            }
            else if (deviceType == typeof(StdIntr52Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.STDINTR_52;
            }
            else if (deviceType == typeof(EMIL120Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.EMIL_120;
            }
            else if (deviceType == typeof(EMK36Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.EMK36;
            }
            else if (deviceType == typeof(EMK36SDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.EMK36S;
            }
            else if (deviceType == typeof(EV435Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.EV435;
            }
            else if (deviceType == typeof(GBS2036Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.GBS_2036;
            }
            else if (deviceType == typeof(GM570Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.GM_570;
            }
            else if (deviceType == typeof(GM580Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.GM_580;
            }
            else if (deviceType == typeof(IC400Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.IC_400;
            }
            else if (deviceType == typeof(IF100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.IF_100;
            }
            else if (deviceType == typeof(StdIntr56Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.STDINTR_56;
            }
            else if (deviceType == typeof(IR200Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.IR_200;
            }
            else if (deviceType == typeof(IR210Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.IR_210;
            }
            else if (deviceType == typeof(IR250Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.IR_250;
            }
            else if (deviceType == typeof(IR270Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.IR_270;
            }
            else if (deviceType == typeof(KD55Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.KD_55;
            }
            else if (deviceType == typeof(KD551Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.KD_55_1;
            }
            else if (deviceType == typeof(ND100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.ND_100;
            }
            else if (deviceType == typeof(ND200Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.ND_200;
            }
            else if (deviceType == typeof(NEV300Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.NEV_300;
            }
            else if (deviceType == typeof(NKK100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.NKK_100;
            }
            else if (deviceType == typeof(NKS100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.NKS_100;
            }
            else if (deviceType == typeof(NNK100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.NNK_100;
            }
            else if (deviceType == typeof(NTK100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.NTK_100;
            }
            else if (deviceType == typeof(NVK100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.NVK_100;
            }
            else if (deviceType == typeof(StdIntr51Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.STDINTR_51;
            }
            else if (deviceType == typeof(StdIntr50Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.STDINTR_50;
            }
            else if (deviceType == typeof(SE1x0Device))
            {
                // Whether the element was detected as SE1x0_APPL or SE1x0_SPRK, choosing
                // SE1x0Device always stores SE1x0_SPRK.
                element.DeviceType = CaldelioDiagnosticDeviceTypes.SE1x0_SPRK;
            }
            else if (deviceType == typeof(SE2x0Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.SE2x0_SPRK;
            }
            else if (deviceType == typeof(SE3x0Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.SE3x0_APPL;
            }
            else if (deviceType == typeof(SE0x0Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.SE0x0_APPL;
            }
            else if (deviceType == typeof(StdIntr54Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.STDINTR_54;
            }
            else if (deviceType == typeof(SKI100Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.SKI_100;
            }
            else if (deviceType == typeof(UP350Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.UP_350;
            }
            else if (deviceType == typeof(UP370Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.UP_370;
            }
            else if (deviceType == typeof(StdIntr55Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.STDINTR_55;
            }
            else if (deviceType == typeof(CALDELIOProWA16KDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.LSNPRO_WA16K;
            }
            else if (deviceType == typeof(CALDELIOProWA18KDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.LSNPRO_WA18K;
            }
            else if (deviceType == typeof(FAPO420Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FAPO_420;
            }
            else if (deviceType == typeof(FAPOT420Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FAPOT_420;
            }
            else if (deviceType == typeof(FAPOTC420Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FAPOTC_420;
            }
            else if (deviceType == typeof(FAPO500Device))
            {
                // FAPO500Device is written back as O420_1 even when the element was detected as
                // O420_5.
                element.DeviceType = CaldelioDiagnosticDeviceTypes.O420_1;
            }
            else if (deviceType == typeof(FAPOC500Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.O420_C5;
            }
            else if (deviceType == typeof(O400Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.O400;
            }
            else if (deviceType == typeof(OT400Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.OT400;
            }
            else if (deviceType == typeof(OC410Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.OC410;
            }
            else if (deviceType == typeof(OTC410Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.OTC410;
            }
            else if (deviceType == typeof(T400Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.T400;
            }
            else if (deviceType == typeof(FAPO520Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FAPO_520;
            }
            else if (deviceType == typeof(FAHT420Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FAHT_420;
            }
            else if (deviceType == typeof(FAPOC520Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FAPOC_520;
            }
            else if (deviceType == typeof(FMC210Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FMC_210;
            }
            else if (deviceType == typeof(FNB420ABDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FNB_420_AB;
            }
            else if (deviceType == typeof(FNB420BSDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FNB_420_BS;
            }
            else if (deviceType == typeof(FNB420UBSDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FNB_420_UBS;
            }
            else if (deviceType == typeof(FNB420UABDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FNB_420_UAB;
            }
            else if (deviceType == typeof(FNS420RDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FNS_420_R;
            }
            else if (deviceType == typeof(FLM420NACDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FLM_420_NAC;
            }
            else if (deviceType == typeof(FLM420RHVDevice))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FLM_420_RHV;
            }
            else if (deviceType == typeof(FLM420RLV8Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FLM_420_RLV8;
            }
            else if (deviceType == typeof(FLM420I8R1Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FLM_420_I8R1;
            }
            else if (deviceType == typeof(FLM420O8I2Device))
            {
                element.DeviceType = CaldelioDiagnosticDeviceTypes.FLM_420_O8_I2;
            }

            // True is returned whenever a type was chosen, even if the class matches no branch
            // above and the element's code is left as detected.
            return true;
        }

        #endregion
    }
}
