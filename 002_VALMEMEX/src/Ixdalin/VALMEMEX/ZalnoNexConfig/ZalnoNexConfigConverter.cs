using System;
using System.IO;
using System.Reflection;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{
    public class ZalnoNexConfigConverter
    {
        static Assembly fromInstall;
        static object obj;
        static MethodInfo methodInfo;

        /// <summary>
        /// The intention of the method is to load the converter dll
        /// according to the CALDELIO gateway Device firmware version.
        /// If flag is true, then the XmlConfigReader is used to convert XML to bin
        /// else the XmlConfigWriter is used to convert bin to XML
        /// </summary>
        public static void LoadCaldelioDllDynamically(LSNGWFirmwareVersionTypes caldelioDllType, bool flag)
        {
            if ((caldelioDllType == LSNGWFirmwareVersionTypes.Type1_1_9_0 ||
                    caldelioDllType == LSNGWFirmwareVersionTypes.Type1_1_9_31))
            {
#if DEBUG
                //for dev alone
                if (File.Exists(@"C:\ZalnoNex.Config.dll"))
                {
                    fromInstall = Assembly.LoadFile(@"C:\ZalnoNex.Config.dll");
                }
                else
#endif
                    fromInstall = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + @"\CALDELIODllS\ZalnoNex.Config.dll");

            }
            else if (caldelioDllType == LSNGWFirmwareVersionTypes.GW_1_2_5)
            {
#if DEBUG
                //for dev alone
                if (File.Exists(@"C:\ZalnoNex.Config_1.2.5.dll"))
                {
                    fromInstall = Assembly.LoadFile(@"C:\ZalnoNex.Config_1.2.5.dll");
                }
                else
#endif
                    fromInstall = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + @"\CALDELIODllS\ZalnoNex.Config_1.2.5.dll");
            }
            else if (caldelioDllType == LSNGWFirmwareVersionTypes.GW_1_3_0)
            {
#if DEBUG
                //for dev alone
                if (File.Exists(@"C:\ZalnoNex.Config_1.3.0.dll"))
                {
                    fromInstall = Assembly.LoadFile(@"C:\ZalnoNex.Config_1.3.0.dll");
                }
                else
#endif
                    fromInstall = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + @"\CALDELIODllS\ZalnoNex.Config_1.3.0.dll");
            }
            else if (caldelioDllType == LSNGWFirmwareVersionTypes.GW_1_3_12)
            {
#if DEBUG
                //for dev alone
                if (File.Exists(@"C:\ZalnoNex.Config_1.3.12.dll"))
                {
                    fromInstall = Assembly.LoadFile(@"C:\ZalnoNex.Config_1.3.12.dll");
                }
                else
#endif
                {
                    fromInstall = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + @"\CALDELIODllS\ZalnoNex.Config_1.3.12.dll");
                }
            }
            else if (caldelioDllType == LSNGWFirmwareVersionTypes.GW_1_3_16)
            {
#if DEBUG
                //for dev alone
                if (File.Exists(@"C:\ZalnoNex.Config_1.3.16.dll"))
                {
                    fromInstall = Assembly.LoadFile(@"C:\ZalnoNex.Config_1.3.16.dll");
                }
                else
#endif
                {
                    fromInstall = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + @"\CALDELIODllS\ZalnoNex.Config_1.3.16.dll");
                }
            }
            else
            {
#if DEBUG
                //for dev alone
                if (File.Exists(@"C:\ZalnoNex.Config_1.4.0.dll"))
                {
                    fromInstall = Assembly.LoadFile(@"C:\ZalnoNex.Config_1.4.0.dll");
                }
                else
#endif
                {
                    fromInstall = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + @"\CALDELIODllS\ZalnoNex.Config_1.4.0.dll");
                }
            }

            if (flag == true)
            {
                obj = fromInstall.CreateInstance("ZalnoNex.Config.XmlConfigReader", true);
                methodInfo = fromInstall.GetType("ZalnoNex.Config.XmlConfigReader").GetMethod("Read", new Type[] { typeof(string) });
            }
            else
            {
                obj = fromInstall.CreateInstance("ZalnoNex.Config.XmlConfigWriter", true);
                methodInfo = fromInstall.GetType("ZalnoNex.Config.XmlConfigWriter").GetMethod("Write", new Type[] { typeof(byte[]), typeof(string), typeof(System.Text.Encoding) });

            }
        }

        /// <summary>
        /// To Convert XML file to Bin by using ZalnoNex.Config.XmlConfigReader.Read method 
        /// </summary>
        /// <param name="xmlFilePath"></param>
        public static void ConvertToBin(string xmlFilePath)
        {
            methodInfo.Invoke(obj, new object[] { xmlFilePath });
        }
        /// <summary>
        /// To Convert Bin file to XML by using ZalnoNex.Config.XmlConfigWriter.Write method 
        /// </summary>
        /// <param name="binFilePath"></param>
        /// <param name="xmlFilePath"></param>

        public static void ConvertToXml(string binFilePath, string xmlFilePath)
        {
            FileStream fileStream = new FileStream(binFilePath, FileMode.Open);
            BinaryReader binRead = new BinaryReader(fileStream);
            int fileLength = binRead.ReadInt32();
            byte[] databaseBuffer = binRead.ReadBytes(fileLength);
            binRead.Close();
            fileStream.Close();
            methodInfo.Invoke(obj, new object[] { databaseBuffer, xmlFilePath, System.Text.Encoding.UTF8 });
        }
    }
}
