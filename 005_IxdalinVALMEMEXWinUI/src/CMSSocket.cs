using System;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    internal class CMSSocket
    {
        #region Variables

        /// <summary>
        /// Lazily created and not thread-safe; all sends share one socket and one sequence counter.
        /// </summary>
        private static CMSSocket m_soCMSSocket;
        private Socket m_oSocket;
        private IPEndPoint m_oIPEndPoint;

        /// <summary>
        /// Wraps from 255 to 0. Each message sent increments it, even if the send then fails.
        /// </summary>
        private byte iSequenceNumber = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new instance of the CMSSocket class.
        /// </summary>
        private CMSSocket()
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Gets an instance of the CMSSocket object.
        /// </summary>
        /// <returns>CMSSocket object.</returns>
        public static CMSSocket GetInstance()
        {
            if (m_soCMSSocket == null)
            {
                m_soCMSSocket = new CMSSocket();
            }
            return m_soCMSSocket;
        }

        /// <summary>
        /// Opens a TCP connection to the local host on the specified port.
        /// </summary>
        /// <param name="sIP">Host name or IP address.</param>
        /// <param name="sPort">Host port number.</param>
        /// <returns>True if connection established, otherwise false.</returns>
        public bool OpenConnection(String sIP, String sPort)
        {
            try
            {
                String hostName = Dns.GetHostName();
                // Connects to the first address the local host name resolves to, not to sIP; sIP
                // is ignored.
                IPAddress localAddr = IPAddress.Parse(Dns.Resolve(hostName).AddressList[0].ToString());

                // The port is parsed as Int32, so a port outside the valid range throws and the
                // method returns false.
                m_oIPEndPoint = new IPEndPoint(localAddr, Convert.ToInt32(sPort));

                m_oSocket = new Socket(m_oIPEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                m_oSocket.Connect(m_oIPEndPoint);
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ConnectCallBackMethod(IAsyncResult oResult)
        {
            try
            {
                if ((Socket)oResult.AsyncState == m_oSocket)
                {
                    m_oSocket.EndConnect(oResult);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes the TCP connection.
        /// </summary>
        /// <returns>True if connection closed, otherwise false.</returns>
        public bool CloseConnection()
        {
            try
            {
                if (m_oSocket != null)
                {
                    m_oSocket.Close();
                    m_oSocket = null;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a start message to CMS using the opened socket.
        /// </summary>
        public void SendVALMEMEXStart()
        {
            try
            {
                //Message and Sequence Number
                byte byTemp = 0x7F;

                byte byMessageType = 0x30;
                // The 0x7F mask clears the top bit, so every message type fits in 7 bits.
                byMessageType = (byte)(byMessageType & byTemp);

                byte bySequenceNumber = iSequenceNumber;
                iSequenceNumber++;

                // A start message has no payload, so its length bytes stay zero.
                byte[] byLength = new byte[2];

                byte[] byBuffer = new byte[4] { byMessageType, bySequenceNumber, byLength[0], byLength[1] };

                // Throws when no connection is open, because m_oSocket is then null; the error is
                // only shown in a message box.
                m_oSocket.Send(byBuffer);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends a stop message to CMS using the opened socket.
        /// </summary>
        public void SendVALMEMEXStop()
        {
            try
            {
                //Message and Sequence Number
                byte byTemp = 0x7F;

                byte byMessageType = 0x31;
                byMessageType = (byte)(byMessageType & byTemp);

                byte bySequenceNumber = iSequenceNumber;
                iSequenceNumber++;

                byte[] byLength = new byte[2];

                byte[] byBuffer = new byte[4] { byMessageType, bySequenceNumber, byLength[0], byLength[1] };

                m_oSocket.Send(byBuffer);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the account operation information to CMS using the opened socket.
        /// </summary>
        /// <param name="msgType">CMS Message types.</param>
        /// <param name="bySuccess">Operation status.</param>
        /// <param name="sContractID">Contract Number.</param>
        /// <param name="sPanelID">Assigned panel number.</param>
        public void SendVALMEMEXAccountOperation(MessageTypes msgType, byte bySuccess, String sContractID, String sPanelID)
        {
            try
            {
                //Message and Sequence Number
                byte byTemp = 0x7F;

                byte byMessageType = (byte)msgType;
                byMessageType = (byte)(byMessageType & byTemp);

                byte bySequenceNumber = iSequenceNumber;
                iSequenceNumber++;

                //Payload
                /*
                 *  success    : 1
                 *  ContractID : x 
                 *  PanelID    : w
                */

                byte[] byLength = new byte[2];//1 + x(contract string) + w(panel string)

                // Each string field is sent as its 2-byte length followed by its bytes.
                byte[] abyContractIDLength = CMessageRules.GetLengthOfString(sContractID);
                byte[] abyContractID = CMessageRules.WriteObject(sContractID);

                byte[] abyPanelIDLength = CMessageRules.GetLengthOfString(sPanelID);
                byte[] abyPanelID = CMessageRules.WriteObject(sPanelID);

                // The payload is 1 success byte plus each string's length prefix and its bytes.
                // For example, a contract ID of 3 bytes and a panel ID of 2 bytes give 1+2+3+2+2 =
                // 10 bytes.
                short iPayLoad = Convert.ToInt16(1
                            + abyContractIDLength.Length + abyContractID.Length
                            + abyPanelIDLength.Length + abyPanelID.Length);

                byLength = CMessageRules.WriteObject(iPayLoad);

                // A 4-byte header comes first: the type, the sequence number and the payload
                // length.
                byte[] byBuffer = new byte[iPayLoad + 4];

                byBuffer[0] = byMessageType;
                byBuffer[1] = bySequenceNumber;
                // Index 1 is written before index 0, so the length goes out in the reverse of the
                // order WriteObject returns it.
                byBuffer[2] = byLength[1];
                byBuffer[3] = byLength[0];

                //Payload
                byBuffer[4] = bySuccess;

                int i = 5; byBuffer[i++] = abyContractIDLength[1]; byBuffer[i++] = abyContractIDLength[0];
                foreach (byte byTemp1 in abyContractID)
                {
                    byBuffer[i] = byTemp1;
                    i++;
                }

                byBuffer[i] = abyPanelIDLength[1]; i++; byBuffer[i] = abyPanelIDLength[0]; i++;
                foreach (byte bypanel in abyPanelID)
                {
                    byBuffer[i] = bypanel;
                    i++;
                }

                m_oSocket.Send(byBuffer);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void SendVALMEMEXAccountSaved(byte bySuccess, String sContractID, String sPanelID,String sPanelName)
        {
            try
            {
                //Message and Sequence Number
                byte byTemp = 0x7F;

                // 0x37 is MessageTypes.VALMEMEXAccountSaved.
                byte byMessageType = (byte)0x37;
                byMessageType = (byte)(byMessageType & byTemp);

                byte bySequenceNumber = iSequenceNumber;
                iSequenceNumber++;

                //Payload
                /*
                 *  success    : 1
                 *  ContractID : w
                 *  PanelID    : x
                 *  PanelName  : y
                */

                byte[] byLength = new byte[2];//1 + w(contract string) + x(panel string) + y(panel name string)

                byte[] abyContractIDLength = CMessageRules.GetLengthOfString(sContractID);
                byte[] abyContractID = CMessageRules.WriteObject(sContractID);

                byte[] abyPanelIDLength = CMessageRules.GetLengthOfString(sPanelID);
                byte[] abyPanelID = CMessageRules.WriteObject(sPanelID);

                byte[] abyPanelNameLength = CMessageRules.GetLengthOfString(sPanelName);
                byte[] abyPanelName = CMessageRules.WriteObject(sPanelName);

                // This is the same layout as the account operation message, with the panel name
                // added as a third length-prefixed string.
                short iPayLoad = Convert.ToInt16(1
                            + abyContractIDLength.Length + abyContractID.Length
                            + abyPanelIDLength.Length + abyPanelID.Length 
                            + abyPanelNameLength.Length + abyPanelName.Length);

                byLength = CMessageRules.WriteObject(iPayLoad);

                byte[] byBuffer = new byte[iPayLoad + 4];

                byBuffer[0] = byMessageType;
                byBuffer[1] = bySequenceNumber;
                byBuffer[2] = byLength[1];
                byBuffer[3] = byLength[0];

                //Payload
                byBuffer[4] = bySuccess;

                int i = 5; byBuffer[i++] = abyContractIDLength[1]; byBuffer[i++] = abyContractIDLength[0];
                foreach (byte byTemp1 in abyContractID)
                {
                    byBuffer[i] = byTemp1;
                    i++;
                }

                byBuffer[i] = abyPanelIDLength[1]; i++; byBuffer[i] = abyPanelIDLength[0]; i++;
                foreach (byte bypanel in abyPanelID)
                {
                    byBuffer[i] = bypanel;
                    i++;
                }
                byBuffer[i] = abyPanelNameLength[1]; i++; byBuffer[i] = abyPanelNameLength[0]; i++;
                foreach (byte bypanelname in abyPanelName)
                {
                    byBuffer[i] = bypanelname;
                    i++;
                }

                m_oSocket.Send(byBuffer);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Sends the log information to CMS using the opened socket.
        /// </summary>
        /// <param name="log">Log type.</param>
        /// <param name="sText">Log description.</param>
        public void SendVALMEMEXLogs(CMSStatusLog log, String sText)
        {
            try
            {
                //Message and Sequence Number
                byte byTemp = 0x7F;

                byte byMessageType = 0x32;
                byMessageType = (byte)(byMessageType & byTemp);

                byte bySequenceNumber = iSequenceNumber;
                iSequenceNumber++;

                //Payload
                /*
                 *  LogType : 2
                 *  Text    : w
                */

                byte[] byLength = new byte[2];//2 + 2 + w

                byte[] abyTextLength = CMessageRules.GetLengthOfString(sText);//2
                byte[] abyText = CMessageRules.WriteObject(sText);

                // The 2 is the log type, sent as a 16-bit value in the same reversed byte order as
                // the lengths.
                short iPayLoad = Convert.ToInt16(2
                            + abyTextLength.Length + abyText.Length);

                byLength = CMessageRules.WriteObject(iPayLoad);

                byte[] byBuffer = new byte[iPayLoad + 4];

                byBuffer[0] = byMessageType;
                byBuffer[1] = bySequenceNumber;
                byBuffer[2] = byLength[1];
                byBuffer[3] = byLength[0];

                //Payload
                byte[] abyCMSStatusLog = CMessageRules.WriteObject((short)log);
                // The log type's two bytes are written byte-swapped, like the length fields.
                byBuffer[4] = abyCMSStatusLog[1];
                byBuffer[5] = abyCMSStatusLog[0];

                int i = 6; byBuffer[i++] = abyTextLength[1]; byBuffer[i++] = abyTextLength[0];
                foreach (byte byTemp1 in abyText)
                {
                    byBuffer[i] = byTemp1;
                    i++;
                }

                m_oSocket.Send(byBuffer);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Enumeration

        /// <summary>
        /// Enum of all types of status logs to be sent to CMS.
        /// </summary>
        public enum CMSStatusLog : ushort
        {
            CR_LOGTEXT = 0x00, //Writes only the text information to the statuslog with VALMEMEX Message.
            CR_CONFIG_DOWNLOADED = 0x01, // Configuration downloaded
            CR_CONFIG_UPLOADED = 0x02, // Configuration uploaded
            CR_SOFTWARE_DOWNLOADED = 0x03, // Software downloaded
            CR_CONNECTION_ESTABLISHED = 0x04 // Connection established
        }

        /// <summary>
        /// Enum of all CMS message types.
        /// </summary>
        public enum MessageTypes : byte
        {
            VALMEMEXStart = 0x30,
            VALMEMEXStop = 0x31,

            VALMEMEXAccountSaved = 0x37,
            VALMEMEXAccountDeleted = 0x38,
            VALMEMEXAccountCreated = 0x39,
            /// <summary>
            /// The values follow the order of the message types list above; 0x40 comes directly
            /// after 0x39.
            /// </summary>
            VALMEMEXAccountOpened = 0x40,
            VALMEMEXStatusMessages = 0x32,
        }

        /// <summary>
        /// Result byte of an account operation sent to CMS (1 = done, 0 = failed).
        /// </summary>
        public enum CMSStatus : byte
        {
            CR_OK = 0x01
        }

        /// <summary>
        /// Result byte of an account save sent to CMS (1 = saved).
        /// </summary>
        public enum CMSAccountSavedStatus : byte
        {
            Upadted = 0x01
        }
        #endregion
    }
}
