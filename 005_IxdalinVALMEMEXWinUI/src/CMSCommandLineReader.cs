/*
 * Loads the start-up parameters of a CMS launch from a text file of key=value lines into static
 * fields, which the properties expose to the rest of the UI. It then uses the chosen operation and
 * panel number to check for or delete a panel in the database through the NHibernate panel DAO.
 * ReadCMSCommandLine has to run first. DoesPanelExists and DeletePanel read m_sOperation and
 * m_iPanelID, which otherwise keep their defaults of New and 0, so both would return true without
 * touching the database. Failures show an error box, ask the application to exit and return false.
 * The exception is a parse error when ApplicationDetails.LaunchByCMS is false, which only returns
 * false.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using NHibernate;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Ixdalin.VALMEMEX.Win.UI
{
    using Application = System.Windows.Forms.Application;
    public static class CMSCommandLineReader
    {
        #region Variables

        private static string m_sUserName = "ACMSUser";
        private static string m_sPassword = "default";
        private static OperatorPrinterLanguageTypes m_sLanguage = OperatorPrinterLanguageTypes.DE;
        /// <summary>
        /// Stays New when the file has no "o" line, which makes DoesPanelExists and DeletePanel
        /// return true without opening a session.
        /// </summary>
        private static CMSOperation m_sOperation = CMSOperation.New;
        private static string m_sContractNumber = "";
        /// <summary>
        /// Panel number used by the database methods; it is 0 when the "pi" line is missing or its
        /// value is blank.
        /// </summary>
        private static int m_iPanelID = 0;
        private static string m_sCustomerName = "";
        private static string m_sCustomerEmail = "";
        private static string m_sCustomerTelephone = "";
        private static string m_sCustomerFax = "";
        private static string m_sCustomerCity = "";
        private static string m_sCustomerStreet = "";
        private static string m_sCustomerPostalCode = "";
        /// <summary>
        /// Filled only from the "np" line; it stays 0 when the file has none.
        /// </summary>
        private static int m_iPortNumber = 0;

        #endregion

        #region Enumeration

        /// <summary>
        /// These values match the integer written after "o=" in the file: 0 New, 1 Open, 2 Delete.
        /// Any other number is cast in as well and matches none of these names, so both database
        /// methods treat it like New and return true.
        /// </summary>
        public enum CMSOperation
        {
            New = 0,
            Open = 1,
            Delete = 2
        }
        #endregion

        #region Properties

        public static string UserName
        {
            set { m_sUserName = value; }
            get { return m_sUserName; }
        }
        public static string Password
        {
            set { m_sPassword = value; }
            get { return m_sPassword; }
        }
        /// <summary>
        /// Exposes the operation as its integer value; the setter casts without checking the range,
        /// the same as the "o" parsing.
        /// </summary>
        public static int Operation
        {
            get { return (int)m_sOperation; }
            set { m_sOperation = (CMSOperation)value; }
        }
        public static string ContractNumber
        {
            set { m_sContractNumber = value; }
            get { return m_sContractNumber; }
        }
        public static int PanelID
        {
            set { m_iPanelID = value; }
            get { return m_iPanelID; }
        }

        public static OperatorPrinterLanguageTypes Language
        {
            set { m_sLanguage = value; }
            get { return m_sLanguage; }
        }

        public static string CustomerName
        {
            set { m_sCustomerName = value; }
            get { return m_sCustomerName; }
        }
        public static string CustomerEmail
        {
            set { m_sCustomerEmail = value; }
            get { return m_sCustomerEmail; }
        }
        public static string CustomerTelephone
        {
            set { m_sCustomerTelephone = value; }
            get { return m_sCustomerTelephone; }
        }
        public static string CustomerFax
        {
            set { m_sCustomerFax = value; }
            get { return m_sCustomerFax; }
        }
        public static string CustomerCity
        {
            set { m_sCustomerCity = value; }
            get { return m_sCustomerCity; }
        }
        public static string CustomerStreet
        {
            set { m_sCustomerStreet = value; }
            get { return m_sCustomerStreet; }
        }
        public static string CustomerPostalCode
        {
            set { m_sCustomerPostalCode = value; }
            get { return m_sCustomerPostalCode; }
        }
        public static int PortNumber
        {
            set { m_iPortNumber = value; }
            get { return m_iPortNumber; }
        }

        #endregion

        #region Methods

        //If the file exists, this method will read all parameters from the file
        public static bool ReadCMSCommandLine(string m_sFileName)
        {
            try
            {
                // A missing file is reported to the user and ends the application rather than
                // falling back to the default field values.
                if (File.Exists(m_sFileName))
                {
                    StreamReader strmFile = new StreamReader(m_sFileName);
                    string strLine = "";
                    // Reads to the end of the file. Lines without "=" are ignored, and a key seen
                    // twice keeps its last value because each case simply overwrites its field.
                    while ((strLine = strmFile.ReadLine()) != null)
                    {
                        if (strLine.Contains("="))
                        {
                            // Splits at the first "=", so a value may itself contain "=": for
                            // example "cn=A=B" gives header "cn" and value "A=B".
                            int intIndex = strLine.IndexOf("=");
                            // The header is not trimmed and the match is case-sensitive, so "cn
                            // =x" or "CN=x" falls to default and is ignored.
                            string strHeader = strLine.Substring(0, intIndex);
                            string strValue = strLine.Substring(intIndex + 1); // Whether there is a value or no , it is set to blank value
                            strValue = strValue.Trim();
                            switch (strHeader)
                            {
                                // Any value containing "en" in any case selects EN, for example
                                // "EN" or "en-GB"; everything else, including an empty value,
                                // leaves DE.
                                case "l":
                                    m_sLanguage = OperatorPrinterLanguageTypes.DE;
                                    if (strValue.ToLower().Contains("en"))
                                        m_sLanguage = OperatorPrinterLanguageTypes.EN;
                                    break;
                                case "o":
                                    // A blank or non-numeric value, or one outside the Int16
                                    // range, throws and lands in the catch below; fields set by
                                    // earlier lines keep their values.
                                    m_sOperation = (CMSOperation)Convert.ToInt16(strValue.Trim());

                                    break;
                                case "cv":
                                    m_sContractNumber = strValue;
                                    // Long values are cut to a fixed maximum instead of being
                                    // rejected: a 25-character contract number keeps its first 20
                                    // characters.
                                    if(m_sContractNumber.Length > 20)
                                    {
                                        m_sContractNumber = m_sContractNumber.Substring(0, 20);
                                    }
                                    break;
                                case "pi":
                                    // A blank value gives panel 0; a non-numeric value or one
                                    // above 32767 throws because of the Int16 conversion.
                                    if (strValue.Trim() != "")
                                        m_iPanelID = Convert.ToInt16(strValue);
                                    else
                                        m_iPanelID = 0;
                                    break;
                                case "cn":
                                    m_sCustomerName = strValue;
                                    if (m_sCustomerName.Length > 60)
                                    {
                                        m_sCustomerName = m_sCustomerName.Substring(0, 60);
                                    }
                                    break;
                                case "ce":
                                    m_sCustomerEmail = strValue;
                                    if (m_sCustomerEmail.Length > 60)
                                    {
                                        m_sCustomerEmail = m_sCustomerEmail.Substring(0, 60);
                                    }
                                    break;
                                case "cf":
                                    // The "cf" key fills the telephone field, capped at 50
                                    // characters, while the fax number comes from "cx" with a cap
                                    // of 60.
                                    m_sCustomerTelephone = strValue;
                                    if (m_sCustomerTelephone.Length > 50)
                                    {
                                        m_sCustomerTelephone = m_sCustomerTelephone.Substring(0, 50);
                                    }
                                    break;
                                case "cx":
                                    m_sCustomerFax = strValue;
                                    if (m_sCustomerFax.Length > 60)
                                    {
                                        m_sCustomerFax = m_sCustomerFax.Substring(0, 60);
                                    }
                                    break;
                                case "cc":
                                    m_sCustomerCity = strValue;
                                    // City and street allow up to 255 characters; the other
                                    // customer fields allow 60 or less.
                                    if (m_sCustomerCity.Length > 255)
                                    {
                                        m_sCustomerCity = m_sCustomerCity.Substring(0, 255);
                                    }
                                    break;
                                case "cs":
                                    m_sCustomerStreet = strValue;
                                    if (m_sCustomerStreet.Length > 255)
                                    {
                                        m_sCustomerStreet = m_sCustomerStreet.Substring(0, 255);
                                    }
                                    break;
                                case "cp":
                                    m_sCustomerPostalCode = strValue;
                                    if (m_sCustomerPostalCode.Length > 60)
                                    {
                                        m_sCustomerPostalCode = m_sCustomerPostalCode.Substring(0, 60);
                                    }
                                    break;
                                case "np":
                                    // Parsed as Int32 so the full port range is accepted.
                                    m_iPortNumber = Convert.ToInt32(strValue);
                                    break;
                                // Unknown keys are skipped, so extra lines in the file do not
                                // cause an error.
                                default:
                                    break;
                            }
                        }
                    }
                    strmFile.Close();
                    // True means the file was read to its end; it says nothing about which keys
                    // were present.
                    return true;
                }
                else
                {
                    string strMessage = "CMS command line file does not exists ";
                    MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Exit only asks the message loop to end, so the method still returns false
                    // and the caller can stop its own work.
                    Application.Exit();
                    return false;
                }

                
            }
            catch (Exception ex)
            {
                // Only a CMS launch shows the parse error and exits; otherwise the exception is
                // dropped and the method falls through to return false.
                if (ApplicationDetails.LaunchByCMS)
                {
                    string strMessage = "CMS command line file is corrupt : " + "\n" + ex.Message;
                    MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return false;
                }
            }

            return false;
        }
        
        //Since user can forcefully delete any panel from DB, and then trigger CMS operation, this check has been added. 
        //If the panel has been deleted from DB prior to CMS operation, this method will return False
        public static bool DoesPanelExists()
        {
            try
            {
                // A new panel has nothing to look up yet, so only Open and Delete query the
                // database.
                if (m_sOperation == CMSOperation.Open || m_sOperation == CMSOperation.Delete)
                {
                    IDaoFactory factory = new NHibernateDaoFactory();
                    IPanelDao panelDao = factory.GetPanelDao();
                    // A fresh session is opened for this single check and disposed when the using
                    // block ends.
                    using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                    {

                        // Checks the panel number taken from the "pi" line.
                        return panelDao.DoesPanelExists(session, m_iPanelID);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any database error is handled as fatal: the message is shown, exit is requested,
                // and false is returned, the same value as for a missing panel.
                string strMessage = "Exception in DoesPanelExists() : " + ex.Message;
                MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }
        //For a CMS delete operation, VALMEMEX deletes the panel and associated log events
        //from the DB.
        public static bool DeletePanel()
        {
            try
            {
                // Open and New make no change and return true.
                if (m_sOperation == CMSOperation.Delete)
                {
                    IDaoFactory factory = new NHibernateDaoFactory();
                    IPanelDao panelDao = factory.GetPanelDao();
                    using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                    {
                        // Loading and deleting run inside one transaction, so a failure rolls back
                        // whatever the delete wrote before anything is committed.
                        using (ITransaction txn = session.BeginTransaction())
                        {
                            try
                            {
                                // The panel is loaded by PanelID in the same session and passed to
                                // the DAO's delete.
                                panelDao.DeletePanelAndEventHistory(session, panelDao.GetById(session,PanelID,false));                                
                                txn.Commit();
                            }
                            catch(Exception ex)
                            {
                                // Rolling back first leaves nothing pending when the using blocks
                                // dispose the transaction and the session. Only then is the error
                                // shown and exit requested.
                                txn.Rollback();
                                string strMessageEx = "Exception in DeletePanelAndEventHistory() : " + ex.Message;
                                MessageBox.Show(strMessageEx, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Application.Exit();
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Catches errors raised outside the transaction, such as failing to create the DAO
                // or to open the session.
                string strMessage = "Exception in DeletePanel() : " + ex.Message;
                MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
        }

        #endregion
    }
}
