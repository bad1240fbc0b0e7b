/*
 * Appends timestamped lines to a log file in a fixed folder, and quietly drops the message if the
 * write fails.
 */
using System;
using System.IO;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class LogCaimInfo
    {
        private static string _Path = string.Empty;

        public static void WriteLog(string msg)
        {
            // File.AppendText creates the file but not the folder, so a missing folder throws and
            // the message is lost.
            _Path = @"C:\VALMEMEXMapLogs";
            try
            {
                using (StreamWriter w = File.AppendText(Path.Combine(_Path, "fwupdatelog.txt")))
                {
                    Log(msg, w);
                }
            }
            catch (Exception)
            {
            }
        }

        private static void Log(string msg, TextWriter w)
        {
            try
            {
                // Day, month and year are joined by colons, and HH gives a 24-hour clock.
                w.Write(DateTime.Now.ToString("dd:MM:yyyy HH:mm:ss"));
                w.Write("-");
                w.WriteLine(" {0}", msg);
            }
            catch (Exception)
            {
            }
        }
    }
}
