/*
 * Appends timestamped lines to one log file per process under the common application data folder.
 * The static fields are shared by every instance, so Trace, TraceException and direct static calls
 * all write to the same file. The first Log call names and creates that file. Failures while
 * creating or writing are only printed to the console, never thrown.
 */
using System;
using System.IO;

namespace AS.EntroScripter
{
    public class LoggingService : ILoggingService
    {
        private static string _filePath = string.Empty;
        private static string _folderPath = string.Empty;

        public void Trace(string msg)
        {
            Log(msg);
        }

        public void TraceException(string msg, Exception ex)
        {
            Log(string.Format("{0} Exception Details {1}", msg, ex.Message));
        }

        public static string FolderPath
        {
            get { return _folderPath; }
        }

        public static void Log(string logString)
        {
            LoggingService.Log("EntroScripter ", logString);
        }

        public static void Log(string component, string logString)
        {
            
            DateTime time = DateTime.Now;
            try
            {
                // The path is built once, using the first call's time in the pattern
                // yyyy_MM_dd_HH_mm_ss followed by "_Application.log".
                if (string.IsNullOrEmpty(_filePath))
                {
                    _folderPath = string.Format("{0}{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"\EntroScripter\Logs\");
                    Directory.CreateDirectory(_folderPath);
                    _filePath = string.Format(@"{0}{1}{2}_{3}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"\EntroScripter\Logs\", time.ToString("yyyy_MM_dd_HH_mm_ss"), "Application.log");
                }

                if (!File.Exists(_filePath))
                {
                    File.Create(_filePath).Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(string.Format("Error Creating File/Folder for log : {0}", ex.Message.ToString()));
            }

            try
            {
                using (StreamWriter sw = File.AppendText(_filePath))
                {
                    // A line reads as "dd-MM-yyyy HH:mm:ss | EntroScripter  >> text"; the default
                    // component already ends in a space, so two spaces appear.
                    sw.WriteLine(time.ToString("dd-MM-yyyy HH:mm:ss") + " | " + component + " >> " + logString);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }

    }
}
