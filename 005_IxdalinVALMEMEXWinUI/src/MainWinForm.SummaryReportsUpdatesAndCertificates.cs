/*
 * Builds summary and walk-test reports for the report viewer, reacts to update checks and to panel
 * packets, and fetches the TLS certificate of the connected host. Each report helper adds
 * ReportingSummary rows, which hold a section, an object name and up to four named columns. A
 * viewer form gets its report file, is loaded, and only then gets its data source. Packet handlers
 * read fixed byte offsets, change device status under a lock on m_Status, and use Invoke to send
 * visible changes to the form's thread. Certificate retrieval makes an HTTPS request and saves the
 * certificate that the handshake leaves on the request's ServicePoint. The Invoke-guarded helpers
 * let dialogs and messages be raised from other threads.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using log4net;
using NHibernate;
using Syncfusion.Windows.Forms.Tools;
using VisualHint.SmartPropertyGrid;
using MessageBox = Ixdalin.VALMEMEX.Domain.MessageBox;
using Area = Ixdalin.VALMEMEX.Domain.Area;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Methods

        /// <summary>
        /// Adds one IP transmission path row for the device to the caller's list and returns that
        /// same list, so calls can be chained over many devices. The Area column is left empty when
        /// the device has no area, so a device without an area still gets a row.
        /// </summary>
        private List<ReportingSummary> GenerateTransmissionPathSummaryReport(Device device, List<ReportingSummary> summaryList)
        {
            ReportingSummary summary = new ReportingSummary();
            summary.Section = Program.ResourceManager.GetString("IPTransmissionPath").ToUpper();
            summary.ObjectName = device.ToString();
            summary.Column1Name = Program.ResourceManager.GetString("Device");
            summary.Column2Name = Program.ResourceManager.GetString("Area");
            summary.Column3Name = Program.ResourceManager.GetString("SIID");
            summary.Column1Value = device.ToString();
            summary.Column2Value = device.Area != null ? device.Area.ToString() : string.Empty;
            summary.Column3Value = device.SIID;
            summaryList.Add(summary);

            return summaryList;
        }

        /// <summary>
        /// Works like the transmission path helper but labels the row with the user supervision
        /// section. It adds one row to the given list and returns the same list.
        /// </summary>
        private List<ReportingSummary> GenerateSupervisionLDSummaryReport(Device device, List<ReportingSummary> summaryList)
        {
            ReportingSummary summary = new ReportingSummary();
            summary.Section = Program.ResourceManager.GetString("UserSupervisionLD").ToUpper();
            summary.ObjectName = device.ToString();
            summary.Column1Name = Program.ResourceManager.GetString("Device");
            summary.Column2Name = Program.ResourceManager.GetString("Area");
            summary.Column3Name = Program.ResourceManager.GetString("SIID");
            summary.Column1Value = device.ToString();
            summary.Column2Value = device.Area != null ? device.Area.ToString() : string.Empty;
            summary.Column3Value = device.SIID;
            summaryList.Add(summary);

            return summaryList;
        }

        /// <summary>
        /// Builds one row per Smartkey user. Rows are grouped by area through Section and by
        /// profile through ObjectName, and the finished list is shown in a non-modal report viewer.
        /// For example, an area with three users, two on profile P and one on Q, gives three rows:
        /// each row's Section shows 3 users, and the P rows' ObjectName shows a count of 2.
        /// </summary>
        private void ShowSmartkeyUserSummaryReport(List<Area> areas)
        {
            this.Cursor = Cursors.WaitCursor;
            List<ReportingSummary> summaryList = new List<ReportingSummary>();
            List<PanelUser> userList;
            int currentUsersInArea;
            int maxUsersInArea;
            Dictionary<SmartkeyProfile, List<PanelUser>> smartkeyProfilesDictionary;

            foreach (Area area in areas)
            {
                // get panel users for selected areas
                userList = area.GetSmartkeyUsersInArea();
                currentUsersInArea = userList.Count;
                maxUsersInArea = area.GetMaxSmartkeyUsersForArea();
                // The dictionary is new for each area, so the per-profile counts only cover the
                // current area. CurrentSmartkeyProfile is used as a key, so it must not be null.
                smartkeyProfilesDictionary = new Dictionary<SmartkeyProfile, List<PanelUser>>();

                // First pass: count users per profile. The second pass needs each profile's full
                // count when it writes a row's ObjectName, so the counting must finish first.
                if (currentUsersInArea > 0)
                {
                    // create dictionary object for Smartkey profiles with a list of users
                    foreach (PanelUser user in userList)
                    {
                        if (!smartkeyProfilesDictionary.ContainsKey(user.CurrentSmartkeyProfile))
                        {
                            smartkeyProfilesDictionary.Add(user.CurrentSmartkeyProfile, new List<PanelUser>());
                        }
                        smartkeyProfilesDictionary[user.CurrentSmartkeyProfile].Add(user);
                    }

                    // create sub lists based on area and Smartkey profile
                    foreach (PanelUser user in userList)
                    {
                        ReportingSummary summary = new ReportingSummary();
                        // A maximum above zero picks the "n of max" header text. Zero or a
                        // negative value picks the header without a limit.
                        if (maxUsersInArea > 0)
                        {
                            summary.Section = string.Format(Program.ResourceManager.GetString("SmartkeyUsersReportingAreaDetails"), area, currentUsersInArea, maxUsersInArea);
                        }
                        else
                        {
                            summary.Section = string.Format(Program.ResourceManager.GetString("SmartkeyUsersReportingAreaNoLimitDetails"), area, currentUsersInArea);
                        }
                        summary.ObjectName = string.Format(Program.ResourceManager.GetString("SmartkeyUsersReportingSmartkeyProfileDetails"), user.CurrentSmartkeyProfile, smartkeyProfilesDictionary[user.CurrentSmartkeyProfile].Count);
                        summary.Column1Name = Program.ResourceManager.GetString("User Name");
                        summary.Column2Name = Program.ResourceManager.GetString("User Login");
                        summary.Column3Name = Program.ResourceManager.GetString("User Type");
                        summary.Column4Name = Program.ResourceManager.GetString("Active");
                        summary.Column1Value = user.ToString(); // get name
                        summary.Column2Value = user.UserLoginIdString;
                        summary.Column3Value = PanelUserOptions.ConvertToString(user.UserType);
                        summary.Column4Value = Program.ResourceManager.GetString(user.Active ? "Yes" : "No");
                        summaryList.Add(summary);
                    }
                }
                else  // no user in area summary list
                {
                    ReportingSummary summary = new ReportingSummary();
                    if (maxUsersInArea > 0)
                    {
                        summary.Section = string.Format(Program.ResourceManager.GetString("SmartkeyUsersReportingAreaDetails"), area, currentUsersInArea, maxUsersInArea);
                    }
                    else
                    {
                        summary.Section = string.Format(Program.ResourceManager.GetString("SmartkeyUsersReportingAreaNoLimitDetails"), area, currentUsersInArea);
                    }
                    summary.Column1Name = Program.ResourceManager.GetString("User Name");
                    summary.Column1Name = Program.ResourceManager.GetString("User Name");
                    summary.Column2Name = Program.ResourceManager.GetString("User Login");
                    summary.Column3Name = Program.ResourceManager.GetString("User Type");
                    summary.Column4Name = Program.ResourceManager.GetString("Active");
                    summaryList.Add(summary);
                }
            }

            // The same PanelSummary.rpt layout serves several summary reports. Only the name and
            // the rows differ.
            ReportViewerForm reportViewerForm = new ReportViewerForm();
            reportViewerForm.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
            reportViewerForm.ReportFileName = "PanelSummary.rpt";
            // The data source is attached only after the report is loaded.
            reportViewerForm.SetReportViewer(string.Empty);
            reportViewerForm.ReportName = "Smartkey User Summary Report";
            reportViewerForm.Panel = Domain.ValmemexSession.CurrentPanel;
            reportViewerForm.SetDataSource(summaryList);
            reportViewerForm.DisplayGroupTree = true;
            reportViewerForm.Show(this);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Gives the product name alone when no panel is loaded. Otherwise it gives "Product -
        /// ConfigurationName", joined by a spaced hyphen.
        /// </summary>
        private string GetFormTitle()
        {
            string title = string.Empty;

            if (ValmemexSession.CurrentPanel == null)
            {
                title = ApplicationDetails.ProductName;
            }
            else
            {
                title = string.Format("{0} - {1}", ApplicationDetails.ProductName, ValmemexSession.CurrentPanel.PanelConfigurationName);
            }

            return title;
        }

        /// <summary>
        /// Puts the localized untitled prefix in square brackets, so a prefix X gives "[X]".
        /// </summary>
        private string UntitledConfigurationName()
        {
            return string.Format("[{0}]", Program.ResourceManager.GetString("ConfigurationNameForm.UntitledPanelConfigurationNamePrefix"));
        }

        /// <summary>
        /// Adds or removes the predefined-panel split button depending on the developer override.
        /// The Contains checks mean that repeated calls never add the button twice and never try to
        /// remove it when it is absent.
        /// </summary>
        private void UpdateOfficeMenu()
        {
            if (Program.DeveloperOverrides.ShowPredefinedPanels)
            {
                // if enabled, then add the office menu.
                if (!m_MainRibbon.OfficeMenu.Items.Contains(m_NewPredefinedSplitButton))
                {
                    // Places the button right after the New button. If that button is missing,
                    // IndexOf gives -1 and the insert goes to position 0.
                    m_MainRibbon.OfficeMenu.Items.Insert(m_MainRibbon.OfficeMenu.Items.IndexOf(m_NewToolStripButton) + 1, m_NewPredefinedSplitButton);
                }
            }
            else
            {
                if (m_MainRibbon.OfficeMenu.Items.Contains(m_NewPredefinedSplitButton))
                {
                    m_MainRibbon.OfficeMenu.Items.Remove(m_NewPredefinedSplitButton);
                }
            }
        }

        /// <summary>
        /// Completion handler for the ClickOnce update check. Any exception, whether from reading
        /// the result or from the UI call, is logged and not passed on.
        /// </summary>
        private void OnCheckForUpdateCompleted(object sender, CheckForUpdateCompletedEventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("CheckForUpdate Completed");
            }

            try
            {
                // Install if there is an update
                if (e.UpdateAvailable)
                {
                    // Invoke runs the toaster on the form's thread and waits for it to finish.
                    Invoke(new CheckForUpdateCompletedEventArgsParameterDelegate(ShowUpdateAvailableToaster), e);
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Check for Update failed", ex);
                }
            }
            finally
            {
                // Unsubscribing in finally means this handler runs once per subscription, and
                // repeated update checks do not pile up handlers.
                ApplicationDetails.CurrentDeployment.CheckForUpdateCompleted -= new CheckForUpdateCompletedEventHandler(OnCheckForUpdateCompleted);
            }
        }

        /// <summary>
        /// Shows the update splash with the installed version and the version on offer.
        /// </summary>
        private void ShowUpdateAvailableToaster(CheckForUpdateCompletedEventArgs e)
        {
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Showing splash");
            }
            HiddenApplicationUpdateForm hiddenApplicationUpdateForm = new HiddenApplicationUpdateForm();
            hiddenApplicationUpdateForm.ShowSplash(Program.ResourceManager.GetString("MainWinForm.UpdateAvailable"), ApplicationDetails.ProductVersion, e.AvailableVersion);
        }
        
        /// <summary>
        /// Lets the user pick a built-in base point type and a name, then adds a custom point type
        /// copied from that base.
        /// </summary>
        private void CreateLSPointTypes()
        {
            // Create new panel point type
            // Get base point type based on current base type
            var createLSPointTypesForm = new CreateLSPointTypes();
            // The dialog is shown modally with Parent as owner. Cancel ends the method before
            // anything is created.
            if (createLSPointTypesForm.ShowDialog(Parent) == DialogResult.Cancel)
            {
                return;
            }
            string basePointType = createLSPointTypesForm.GetBaseType();
            string pointName = createLSPointTypesForm.PointName;

            // use contrll panel base point instance to create points 
            LSPointTypes baseLSPointType =
                ValmemexSession.CurrentPanel.PointTypesListPP.Find(p => LSBaseNameOptions.ConvertToString(p.LSBaseName) == basePointType.ToString() && !p.Custom);
            var custLSPointType = new LSPointTypes(baseLSPointType, pointName);
            try
            {
                // A non-null result means the type was added. Only then are the views refreshed
                // and focus moved back to the work area.
                if (m_PanelExplorerView.AddPointTypes(custLSPointType) != null) // add to folder and save 
                {
                    RefreshControls(custLSPointType);
                    m_WorkArea.Select();
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error Adding Point Type", ex);
                }
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("MaximumPointTypeCountExceededMessage")),
                    Program.ResourceManager.GetString("CouldNotAddPointTypeCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Reads two bytes as a big-endian 16-bit number: the first byte is the high part. For
        /// example, {0x01, 0x0A} gives "1" + "0A" = "10A" in hex, which is 266. The array needs at
        /// least two elements.
        /// </summary>
        private int ConvertByteToVersion(byte[] tempByte)
        {
            string highByte = tempByte[0].ToString("X");
            string lowByte = tempByte[1].ToString("X");

            // The low byte must always take two hex digits. Without padding, {0x01, 0x0A} would
            // become "1A", which is 26. The high byte needs no padding because leading zeros do
            // not change the value.
            if (lowByte.Length == 1)
                lowByte = "0" + lowByte;

            string version = highByte + lowByte;
            return System.Convert.ToInt32(version, 16);
        }

        /// <summary>
        /// Process the device BDB information from the panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeviceBDBInformationReceived(object sender, PacketReceivedEventArgs e)
        {
            DeviceStatusBase deviceStatus;
            byte[] siidBytes = new byte[8];
            // The first 8 bytes of the packet hold the device SIID. It is normalized with
            // GetSiidForDatabase so it matches the keys in m_Status.
            Array.Copy(e.Packet.Data, 0, siidBytes, 0, 8);
            string siid = Ixdalin.MAP.Communication.Protocol.Convert.ByteArrayToSiid(siidBytes);
            var compareSIID = ValmemexSession.CurrentPanel.GetSiidForDatabase(siid);
            // m_Status is shared with other status handlers. The lock keeps the lookup and the
            // version update together.
            lock (m_Status)
            {
                if (m_Status.ContainsKey(compareSIID) == true)
                {
                    deviceStatus = m_Status[compareSIID] as DeviceStatusBase;

                    // Byte 8 says which kind of information the packet carries. Only kinds 1 and 3
                    // are handled, and the others are ignored.
                    ushort requestedStatus = System.Convert.ToUInt16(e.Packet.Data[8]);

                    switch (requestedStatus)
                    {
                        case 0:
                            break;
                        case 1:
                            // Kind 1 holds three 16-bit fields at offsets 10, 12 and 14, joined
                            // with dots. For example, the bytes 00 02 00 01 00 0A give "2.1.10".
                            string sVersion = "";
                            byte[] bytes = new byte[2];
                            Array.Copy(e.Packet.Data, 10, bytes, 0, 2);
                            sVersion = ConvertByteToVersion(bytes).ToString();

                            Array.Copy(e.Packet.Data, 12, bytes, 0, 2);
                            sVersion += "." + ConvertByteToVersion(bytes).ToString();

                            Array.Copy(e.Packet.Data, 14, bytes, 0, 2);
                            sVersion += "." + ConvertByteToVersion(bytes).ToString();

                            deviceStatus.SoftwareVersion = sVersion;
                            break;
                        // Type 3 carries a 40-byte UTF-8 text at offset 22 that ends with a NUL;
                        // only the part before the first NUL is kept as the version.
                        case 3:
                            byte[] tempByte = new byte[40];
                            Array.Copy(e.Packet.Data, 22, tempByte, 0, 40);
                            string m_softwareVersionZalnoNex = Encoding.UTF8.GetString(tempByte);
                            m_softwareVersionZalnoNex = m_softwareVersionZalnoNex.Substring(0, m_softwareVersionZalnoNex.IndexOf("\0"));
                            deviceStatus.SoftwareVersion = m_softwareVersionZalnoNex;

                            ShowMultipleLSNGWDllMessage(compareSIID, m_softwareVersionZalnoNex);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // For a SIID without a status entry, only kind 3 is used, so the gateway
                    // firmware check still runs even though no status is stored.
                    ushort requestedStatus = System.Convert.ToUInt16(e.Packet.Data[8]);
                    if (requestedStatus == 3)
                    {
                        byte[] tempByte = new byte[40];
                        Array.Copy(e.Packet.Data, 22, tempByte, 0, 40);
                        string m_softwareVersionZalnoNex = Encoding.UTF8.GetString(tempByte);
                        m_softwareVersionZalnoNex = m_softwareVersionZalnoNex.Substring(0, m_softwareVersionZalnoNex.IndexOf("\0"));
                        ShowMultipleLSNGWDllMessage(compareSIID, m_softwareVersionZalnoNex);
                    }
                }
            }
            
            // The status update and the grid refresh happen outside the lock. The refresh goes
            // through Invoke so it runs on the form's thread.
            UpdateDiagStatus(compareSIID);

            // explicitly refresh diagnostics page after the software version has been retrieved.
            Invoke(new MethodInvoker(m_DiagnosticsView.PropGrid.Refresh));
        }

        /// <summary>
        /// Stores the firmware type that the version string maps to on the matching connected
        /// gateway. The first type seen is kept form-wide, and a warning appears the first time a
        /// different type that is not None arrives.
        /// </summary>
        private void ShowMultipleLSNGWDllMessage(string siid1, string m_softwareVersionZalnoNex)
        {
            // Check for LSNG GW firmware version
            Device gateway = ValmemexSession.CurrentPanel.GetConnectedZalnoNexList().Find(l => ValmemexSession.CurrentPanel.GetSiidForDatabase(l.SIID) == siid1);
            if (gateway != null && gateway is ZalnoNexDevice)
            {
                var zalnonex = gateway as ZalnoNexDevice;
                zalnonex.LSNGWFirmwareVersionType = LSNGWFirmwareVersionOptions.ConvertFromString(m_softwareVersionZalnoNex);
                // If the first gateway reports None, the form-wide value stays None, and the next
                // gateway's type takes its place.
                if (m_LSNGWFirmwareVersionType == LSNGWFirmwareVersionTypes.None)
                {
                    m_LSNGWFirmwareVersionType = zalnonex.LSNGWFirmwareVersionType;
                }
                else if (m_LSNGWFirmwareVersionType != zalnonex.LSNGWFirmwareVersionType
                    && zalnonex.LSNGWFirmwareVersionType != LSNGWFirmwareVersionTypes.None
                    && m_bShowMultipleGWDLLWarning)
                {
                    m_bShowMultipleGWDLLWarning = false;
                    ShowNonBlockingMessageBox(Program.ResourceManager.GetString("MultipleLSNGWFirmwareWarningText"),
                        Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// The first data byte is cast directly to the threshold enum. Only OverThreshold shows a
        /// warning, and it does not block the form.
        /// </summary>
        private void OnUserDatabaseSizeThresholdValueReceived(object sender, PacketReceivedEventArgs e)
        {
            UserDatabaseValueThreshTypes reachStatus = (UserDatabaseValueThreshTypes)e.Packet.Data[0];

            if (reachStatus == UserDatabaseValueThreshTypes.OverThreshold)
            {
                ShowNonBlockingMessageBox(Program.ResourceManager.GetString("UserdbOverThresholdWarningText"),
                      Program.ResourceManager.GetString("Warning"),
                      MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Turns on or off, as one group, the toolbar items that need a panel connection. The
        /// action button view is updated only if it exists.
        /// </summary>
        private void EnableDisableToolStripButtons(bool enableFlag)
        {
            EnableToolStipItem(m_RefreshDiagToolStripButton, enableFlag);
            EnableToolStipItem(m_GetCertificateToolStripButton, enableFlag);
            EnableToolStipItem(m_SendToolStripButton, enableFlag);
            EnableToolStipItem(m_ReceiveToolStripButton, enableFlag);
            EnableToolStipItem(m_GetCurrentHistoryToolStripButton, enableFlag);
            EnableToolStipItem(m_CheckSyncToolStripButton, enableFlag);
            EnableToolStipItem(m_ChangePasscodeToolStripButton, enableFlag);
            EnableToolStipItem(m_UpdateSoftwareToolStripButton, enableFlag);
            EnableToolStipItem(m_ChangeKPLogoMenuItem, enableFlag);

            // update buttons in the properties view.
            if (m_ActionButtonView != null) m_ActionButtonView.EnableButtons(enableFlag);
        }

        /// <summary>
        /// Gets the certificate that the connected host presents over HTTPS and lets the user save
        /// it as .cer, .pfx or .p7c.
        /// </summary>
        private void OnGetCertificateToolStripButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled while the work runs, so a second click cannot start a
                // second request. The outer finally turns it back on.
                m_GetCertificateToolStripButton.Enabled = false;
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("Start OnGetCertificateToolStripButtonClick");

                // Firmware older than Version14 is refused only while connected. When not
                // connected, the method goes on to the connection check.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Version14)
                    if (ValmemexSession.Connected)
                    {
                        MessageBox messageBox = new MessageBox();
                        messageBox.Show(this, GlobalizedResourceManager.GetString("SupportedInMapOneDotFourTwoFirmware"),
                            GlobalizedResourceManager.GetString("GetCertificateTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }


                if (m_Connection != null)
                {
                    // ServicePointManager.SecurityProtocol is a process-wide setting, so this
                    // choice also applies to every later request in the process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    string hostname = String.Format("https://{0}", m_Connection.Hostname);
                    HttpWebRequest request = null;
                    string exceptionMessage = string.Empty;

                    try
                    {
                        // The request is made only to finish a TLS handshake. The response body is
                        // never read, and the Timeout is in milliseconds, so this is 30 seconds.
                        request = (HttpWebRequest)WebRequest.Create(hostname);
                        request.Timeout = 30000;
                        this.Cursor = Cursors.WaitCursor;
                        using (WebResponse response = request.GetResponse())
                        { }
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsErrorEnabled)
                            m_Logger.Error("The WebResponse/request.GetResponse() received Failed", ex);
                        exceptionMessage = ex.Message;
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                        // A certificate is present only if a handshake took place. Without one,
                        // the user sees the failure text, and the exception message in it is empty
                        // if no exception was thrown.
                        if (request != null && request.ServicePoint != null && request.ServicePoint.Certificate != null)
                        {
                            X509Certificate cert = request.ServicePoint.Certificate;
                            X509ContentType contentType = X509ContentType.Cert;

                            using (var dialog = new SaveFileDialog())
                            {
                                dialog.Title = Program.ResourceManager.GetString("CertificateFileSelectionTitle");
                                dialog.FileName = ValmemexSession.CurrentPanel.SerialNumber;
                                dialog.Filter = String.Format("{0} (*.cer)|*.cer|{1} (*.pfx)|*.pfx|{2} (*.p7c)|*.p7c", Program.ResourceManager.GetString("X509ContentType.Cert"),
                                                                                                               Program.ResourceManager.GetString("X509ContentType.Pfx"),
                                                                                                               Program.ResourceManager.GetString("X509ContentType.Pkcs7"));
                                // FilterIndex counts from 1: 1 is .cer, 2 is .pfx and 3 is .p7c.
                                // The switch below maps the choice back to an X509ContentType.
                                dialog.FilterIndex = 1;
                   
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    switch (dialog.FilterIndex)
                                    {
                                        case 1:
                                            contentType = X509ContentType.Cert;
                                            break;
                                        case 2:
                                            contentType = X509ContentType.Pfx;
                                            break;
                                        case 3:
                                            contentType = X509ContentType.Pkcs7;
                                            break;
                                    }
                                    // A PKCS #7 export goes through a certificate collection, so
                                    // the single certificate is wrapped in an
                                    // X509Certificate2Collection before it is exported.
                                    if (contentType == X509ContentType.Pkcs7)
                                    {
                                        var certificate2 = new X509Certificate2(cert);
                                        var certificatePcks7 = new X509Certificate2Collection(certificate2);
                                        var pkcs7Bytes = certificatePcks7.Export(contentType);
                                        File.WriteAllBytes(dialog.FileName, pkcs7Bytes);
                                    }
                                    else
                                    {
                                        byte[] data = cert.Export(contentType);
                                        File.WriteAllBytes(dialog.FileName, data);
                                    }
                                    if (m_Logger.IsErrorEnabled)
                                        m_Logger.Error("Certificate saved successfully");
                                }
                            }
                        }
                        else
                        {
                            if (m_Logger.IsErrorEnabled)
                                m_Logger.Error("Certificate not received");
                            MessageBox messageBox = new MessageBox();
                            messageBox.Show(this, string.Format(GlobalizedResourceManager.GetString("GetCertificateFailedInfoText"), exceptionMessage),
                                GlobalizedResourceManager.GetString("GetCertificateTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("End OnGetCertificateToolStripButtonClick");
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("Error while OnGetCertificateToolStripButtonClick");
                MessageBox messageBox = new MessageBox();
                messageBox.Show(this, string.Format(GlobalizedResourceManager.GetString("GetCertificateFailedInfoText"), ex.Message),
                            GlobalizedResourceManager.GetString("GetCertificateTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // The button is turned back on only while a connection exists. Without one it
                // stays disabled.
                if (m_Connection != null)
                {
                    m_GetCertificateToolStripButton.Enabled = true;
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// One-shot watchdog: it first disables its own timer and then kills the certificate
        /// process if that is still running, which limits how long the process can run.
        /// </summary>
        private void certificateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            certificateTimer.Enabled = false;
            if (getCertificateProcess != null && !getCertificateProcess.HasExited)
            {
                getCertificateProcess.Kill();
                if (m_Logger.IsInfoEnabled)
                    m_Logger.Info("openssl.exe process killed");
            }
        }

        /// <summary>
        /// Only logs the exit. Any handling of the result happens elsewhere.
        /// </summary>
        private void getCertificateProcesss_Exited(object sender, EventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info("openssl.exe process Exited");
        }

        /// <summary>
        /// Asks for a save path for a .cer or .pem file. The call is sent to the form's thread if
        /// needed, because a dialog must be shown there. It returns null when the user cancels.
        /// </summary>
        private SaveFileDialog ShowCertificatePath()
        {
            if (this.InvokeRequired)
            {
                return (SaveFileDialog)Invoke(new ShowCertificatePathHandler(ShowCertificatePath));
            }
            else
            {
                SaveFileDialog dialog = null;
                using (var d = new SaveFileDialog())
                {
                    d.Title = Program.ResourceManager.GetString("CertificateFileSelectionTitle");
                    d.FileName = ValmemexSession.CurrentPanel.SerialNumber;
                    d.Filter = String.Format("{0} (*.cer)|*.cer|{1} (*.pem)|*.pem", Program.ResourceManager.GetString("X509ContentType.Cert"),
                                                                                    Program.ResourceManager.GetString("X509ContentType.Pem"));
                    d.FilterIndex = 1;
                    if (d.ShowDialog(this) == DialogResult.OK)
                    {
                        dialog = d;
                    }
                }
                return dialog;
            }
        }

        /// <summary>
        /// Shows the certificate success message on the form's thread, using Invoke when called
        /// from another thread.
        /// </summary>
        private void CertificateSuccessMessage()
        {
            if (this.InvokeRequired)
            {
                Invoke(new CertificateSuccessMessageHandler(CertificateSuccessMessage));
            }
            else
            {
                MessageBox messageBox = new MessageBox();
                messageBox.Show(this, GlobalizedResourceManager.GetString("GetCertificateCompletedInfoText"), GlobalizedResourceManager.GetString("GetCertificateTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shows the certificate failure template with messageText inserted, on the form's thread.
        /// The text is passed through Invoke as the delegate's argument.
        /// </summary>
        private void CertificateFailureMessage(string messageText)
        {
            if (this.InvokeRequired)
            {
                Invoke(new CertificateFailureMessageHandler(CertificateFailureMessage), messageText);
            }
            else
            {
                MessageBox messageBox = new MessageBox();
                messageBox.Show(this, string.Format(GlobalizedResourceManager.GetString("GetCertificateFailedInfoText"), messageText),
                        GlobalizedResourceManager.GetString("GetCertificateTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Walks every nested property under propEnum. It shows the three IP-communicator
        /// properties only when the agency standard is ANSI and hides them for any other standard.
        /// </summary>
        private void SetIPCPropertyVisible(PropertyEnumerator propEnum)
        {
            PropertyEnumerator deepenum = propEnum.GetDeepEnumerator();
            PropertyEnumerator pEnum = null;
            if (deepenum != null)
                pEnum = deepenum.MoveFirst();

            // The walk stops at the first entry with no property or no parent grid, as well as at
            // the end of the enumeration.
            while (pEnum != null && pEnum.Property != null && pEnum.Property.ParentGrid != null)
            {
                if (pEnum.Property.Name == "SimultaneousSupervision"
                 || pEnum.Property.Name == "IPCProcedureTypeString"
                 || pEnum.Property.Name == "IPReceiverForShutdownReporting")
                {
                    pEnum.Property.ParentGrid.ShowProperty(pEnum, ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.ANSI);
                }
                pEnum = deepenum.MoveNext();
            }
        }

        /// <summary>
        /// Opens a non-modal report of the current panel's walk-test events, sorted by ascending
        /// EventId.
        /// </summary>
        private void OnWalkTestReportToolStripButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            ReportViewerForm reportViewerForm = new ReportViewerForm();
            reportViewerForm.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
            reportViewerForm.Panel = ValmemexSession.CurrentPanel;
            reportViewerForm.ReportFileName = OnePanelAllEvents.ReportFilename;
            reportViewerForm.SetReportViewer(string.Empty);
            reportViewerForm.ReportName = Program.ResourceManager.GetString("WalktestHistoryReportName");

            // A fresh NHibernate session is used only for this query and is disposed after the
            // data source is set.
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                List<PanelEvent> idlist = (new NHibernateDaoFactory()).GetPanelEventDao().GetOnePanelsAllEventsAfterPanelEventIdWalkTest(session, ValmemexSession.CurrentPanel.Id, -1);

                if (idlist != null)
                {
                    // The list is sorted by property name through GenericComparer. A null result
                    // is not sorted and is passed to the viewer as it is.
                    idlist.Sort(new GenericComparer<PanelEvent>("EventId", GenericComparer<PanelEvent>.SortOrder.Ascending));
                }

                reportViewerForm.SetDataSource(idlist);
            }
            // The group tree is hidden here, while the Smartkey summary report shows it.
            reportViewerForm.DisplayGroupTree = false;
            reportViewerForm.Show(this);

            this.Cursor = Cursors.Default;
        }

        #endregion
    }
}
