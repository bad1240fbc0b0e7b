/*
 * Builds a tab-separated text file listing the devices on CALDELIO ports and the devices beneath
 * them, and asks the user where to save it. A caller can take a path from ShowSaveFileDialog and
 * pass it with the device list to WriteToMIDFile, which builds the whole text in memory before it
 * opens the file. Each row gets its type and sub-type columns from GetDeviceType, a code chosen by
 * device class. The type column keeps all but the code's last two hex digits, and GetSubType turns
 * those last two digits into a short hex string. Rows for connected children come from
 * GetChildInfo and follow their parent's row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Ixdalin.VALMEMEX.Domain;
using System.Reflection;
using log4net;
using System.Text;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public static partial class MidFileInfo
    {
        /// <summary>
        /// One logger for the class, named after its declaring type.
        /// </summary>
        private static readonly ILog m_Logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is not confirmed, so callers
        /// must test for empty before writing.
        /// </summary>
        public static string ShowSaveFileDialog(string gatewayName, string portName, string title)
        {
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Title = title;
            // The suggested name joins the fixed prefix, gateway and port, with any "/" in the
            // port name turned into "_": gateway "GW1" and port "1/2" give "MAP5000_GW1_1_2". A
            // null port name throws here.
            string fname = "MAP5000_" + gatewayName + "_" + portName.Replace("/", "_");
            saveFile.FileName = fname;
            saveFile.DefaultExt = "txt";
            saveFile.Filter = "txt files (*.txt)|*.txt";

            // The file name is read back in either case, but it is returned only after OK.
            DialogResult res = saveFile.ShowDialog();
            fname = saveFile.FileName;
            if (res == DialogResult.OK)
            {
                return fname;
            }
            return string.Empty;
        }

        /// <summary>
        /// The first matching class test wins, so a device that passes several of these tests gets
        /// the earliest code.
        /// </summary>
        private static ushort GetDeviceType(Device device)
        {

            if (device is ATx100Device)
                return 0xA500;
            else if (device is ATG420Device)
                return 0x3600;
            else if (device is ATB420Device)
                return 0x3700;
            else if (device is DS840Device)
                return 0x5280;
            else if (device is DS935Device)
                return 0xF400;
            else if (device is StdIntr53Device)
                return 0x5300;
            else if (device is StdIntr52Device)
                return 0x5200;
            else if (device is EMIL120Device)
                return 0x8100;
            else if (device is EMK36Device)
                return 0xFD00;
            else if (device is EMK36SDevice)
                return 0xFE00;
            else if (device is EV435Device)
                return 0x6000;
            else if (device is GBS2036Device)
                return 0xF700;
            else if (device is GM570Device)
                return 0x9700;
            else if (device is GM580Device)
                return 0x9B00;
            else if (device is IC400Device)
                return 0xF101;
            else if (device is IF100Device)
                return 0x7100;
            else if (device is StdIntr56Device)
                return 0x5600;
            else if (device is IR200Device)
                return 0xF000;
            else if (device is IR210Device)
                return 0x9000;
            else if (device is IR250Device)
                return 0x9300;
            else if (device is IR270Device)
                return 0x51C0;
            else if (device is KD55Device)
                return 0xA400;
            else if (device is KD551Device)
                return 0xFC00;
            else if (device is ND100Device)
                return 0xA100;
            else if (device is ND200Device)
                return 0xF800;
            else if (device is NEV300Device)
                return 0xF102;
            else if (device is NKK100Device)
                return 0x2700;
            else if (device is NKS100Device)
                return 0x9800;
            else if (device is NNK100Device)
                return 0xB000;
            else if (device is NTK100Device)
                return 0x2500;
            else if (device is NVK100Device)
                return 0xA000;
            else if (device is StdIntr51Device)
                return 0x5100;
            else if (device is StdIntr50Device)
                return 0x5000;
            else if (device is SE3x0Device)
                return 0xAC00;
            else if (device is SE2x0Device)
                return 0xA700;
            else if (device is SE1x0Device)
                return 0xA600;
            else if (device is SE0x0Device)
                return 0xA900;
            else if (device is StdIntr54Device)
                return 0x5400;
            else if (device is SKI100Device)
                return 0xFA00;
            else if (device is UP350Device)
                return 0x9200;
            else if (device is UP370Device)
                return 0x9600;
            else if (device is StdIntr55Device)
                return 0x5500;
            else if (device is CALDELIOProWA16KDevice)
                return 0x5180;
            else if (device is CALDELIOProWA18KDevice)
                return 0x5380;
            else if (device is FAPO420Device)
                return 0x1009;
            else if (device is FAPOT420Device)
                return 0x1007;
            else if (device is FAPOTC420Device)
                return 0x1006;
            else if (device is FAPO500Device)
                return 0x100E;
            else if (device is FAPOC500Device)
                return 0x0D00;
            else if (device is O400Device)
                return 0x0900;
            else if (device is OT400Device)
                return 0x0700;
            else if (device is OC410Device)
                return 0x0800;
            else if (device is OTC410Device)
                return 0x0600;
            else if (device is T400Device)
                return 0x0A00;
            else if (device is FAPO520Device)
                return 0x100C;
            else if (device is FAHT420Device)
                return 0x100A;
            else if (device is FAPOC520Device)
                return 0x100D;
            else if (device is FMC210Device)
                return 0xF900;
            else if (device is FNB420ABDevice)
                return 0x4100;
            else if (device is FNB420BSDevice)
                return 0x4000;
            else if (device is FNB420UBSDevice)
                return 0x4200;
            else if (device is FNB420UABDevice)
                return 0x4300;
            else if (device is FNS420RDevice)
                return 0xC800;
            else if (device is FLM420NACDevice)
                return 0x1800;
            else if (device is FLM420RHVDevice)
                return 0x1900;
            else if (device is FLM420RLV8Device)
                return 0x3200;
            else if (device is FLM420I8R1Device)
                return 0x3000;
            else if (device is FLM420O8I2Device)
                return 0x3100;

            // A device of any other class gets the same code as the first branch.
            return 0xA500;
        }

        /// <summary>
        /// Gives the low byte of the device code as a short hex string, or empty when that byte is
        /// zero or the code has fewer than four hex digits.
        /// </summary>
        private static string GetSubType(Device device)
        {
            // Traced: 0xF101 formats as "f101", keeps "01" and returns "0x1"; 0x5280 returns
            // "0x80"; 0xA500 ends in "00" and returns empty; 0x0D00 formats as "d00", fails the
            // length test and returns empty.
            string devicetype = string.Format("{0:x2}", GetDeviceType(device));
            if (devicetype.Length == 4)
            {
                String lastTwoBytes = devicetype.Substring(devicetype.Length - 2);
                if (lastTwoBytes == "00")
                {
                    return string.Empty;
                }
                else if (lastTwoBytes.StartsWith("0"))
                {
                    return "0x" + lastTwoBytes.Substring(1);
                }
                else
                {
                    return "0x" + lastTwoBytes;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Rows of the devices connected beneath a device (on its ports), addressed after it: the
        /// second device under the third gives "3.2". A device without ports gives no rows.
        /// </summary>
        private static string GetChildInfo(Device device)
        {
            StringBuilder childList = new StringBuilder();
            PortedDevice portedDevice = device as PortedDevice;
            if (portedDevice != null)
            {
                // The parent's address is its 1-based place in its own CALDELIO port's list, so
                // the parent must be connected to a CALDELIOPort; a device missing from that list
                // gives address 0.
                int address = (device.ConnectedTo as CALDELIOPort).ConnectedDeviceListPP.IndexOf(device) + 1;
                // The child number runs on across all ports instead of restarting: a parent at
                // address 2 with two children on one port and one on the next gives rows 2.1, 2.2
                // and 2.3.
                int child = 0;
                foreach (Port port in portedDevice.PortList)
                {
                    foreach (Device childDevice in port.ConnectedDeviceList)
                    {
                        child++;
                        // Dropping the last two characters keeps the upper part of the code:
                        // 0x5280 gives "0x5280", then "0x52"; 0x0900 gives "0x900", then "0x9".
                        string deviceType = string.Format("0x{0:x2}", GetDeviceType(childDevice));
                        deviceType = deviceType.Remove(deviceType.Length - 2);
                        // Child rows have the same columns as device rows, with the parent's
                        // address in the fourth column and the child's type name used as it
                        // stands.
                        childList.Append("\r\n"
                        + string.Format("{0}.{1}", address, child) + "\t"
                        + childDevice.DeviceTypeName + "\t"
                        + deviceType + "\t"
                        + address + "\t\t"
                        + GetSubType(childDevice) + "\t\t\t"
                        + 255 + "\t"
                        + childDevice.Name);
                    }
                }
            }
            return childList.ToString();
        }

        /// <summary>
        /// Writes a header and then one tab-separated line per device on its CALDELIO port. Every device
        /// must be connected to an CALDELIOPort, or the lookup below fails. Exceptions are caught,
        /// logged and shown to the user, not rethrown, and the file is opened only once every row
        /// is built.
        /// </summary>
        public static void WriteToMIDFile(List<Device> deviceList, string fileName)
        {
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("Start of Mid file write");
                }
                // The header line is written with AppendLine and the data marker is prefixed with
                // "\r\n", so one empty line separates them; every row also starts with "\r\n", so
                // the text has no final line break.
                StringBuilder continentsList = new StringBuilder();
                continentsList.Append("##HEADER");
                continentsList.AppendLine("\r\nMAP5000\tIntrusion\t\t\t");
                continentsList.Append("\r\n##DATEN");

                foreach (Device device in deviceList)
                {
                    // The type column keeps all but the last two hex digits of the code, the same
                    // way as for child rows.
                    string deviceType = string.Format("0x{0:x2}", GetDeviceType(device));
                    deviceType = deviceType.Remove(deviceType.Length - 2);
                    String deviceTypeName = device.DeviceTypeName;
                    // A trailing " CALDELIO" is stripped from the type name. For example, "ND100 CALDELIO"
                    // becomes "ND100".
                    if (deviceTypeName.EndsWith(" CALDELIO"))
                        deviceTypeName = deviceTypeName.Remove((deviceTypeName.Length - 4));

                    // The cast yields null for any other connection, and the row below then
                    // throws, which ends in the catch block with no file written.
                    CALDELIOPort caldelioPort = device.ConnectedTo as CALDELIOPort;

                    // For a device third in its port's list with code 0x5280 and name "Hall", the
                    // row reads "3.0", the type name, "0x52", "3", an empty column, "0x80", two
                    // empty columns, "255", then "Hall".
                    continentsList.Append("\r\n"
                    + string.Format("{0}.0", (caldelioPort.ConnectedDeviceListPP.IndexOf(device) + 1)) + "\t"
                    + deviceTypeName + "\t"
                    + deviceType + "\t"
                    + (caldelioPort.ConnectedDeviceListPP.IndexOf(device) + 1) + "\t\t"
                    + GetSubType(device) + "\t\t\t"
                    + 255 + "\t"
                    + device.Name);

                    continentsList.Append(GetChildInfo(device));
                }
                // FileMode.Create replaces any existing file, and FileShare.None keeps it locked
                // until the finally block closes it.
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                sw = new StreamWriter(fs);
                sw.Write(continentsList.ToString());
            }
            catch (Exception ex)
            {
                if(m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error writing Mid file",ex);
                }
                // The error is shown with no owner window, and the method returns normally, so
                // callers get no signal that the write failed.
                new Domain.MessageBox().Show(null, ex.Message, Program.ResourceManager.GetString("GenerateMIDFile"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally{
                    // The writer is closed first so its buffered text is flushed to the stream
                    // before the stream is closed.
                    if (sw != null)
                        sw.Close();
                    if (fs != null)
                        fs.Close();
            }
            // This end message is logged even after a failed write.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End of Mid file write");
            }
        }
    }
}
