// Replacement for the outside logging library (Cisco.Utility.Logger), which can't be had here:
// only the members the program calls. Writes a log file, counts "(error)" and "(warning)" lines,
// and can show a line to the user. Thread-safe: the program logs from a worker task.
using System;
using System.IO;
using System.Windows.Forms;

namespace Cisco.Utility
{
    public static class Logger
    {
        private static readonly object Sync = new object();
        private static StreamWriter _writer;

        public static string CurrentLogFileName { get; private set; } = "";
        public static int ErrorCount { get; private set; }
        public static int WarningCount { get; private set; }

        /// <summary>
        /// Opens the day's log file for the application; an empty folder means a default folder
        /// in the user's local application data.
        /// </summary>
        public static void StartLogging(string pApplicationName, string pLogFolder, long pReserved)
        {
            if (string.IsNullOrEmpty(pLogFolder))
            {
                pLogFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), pApplicationName, "Logs");
            }
            Directory.CreateDirectory(pLogFolder);
            lock (Sync)
            {
                _writer?.Dispose();
                CurrentLogFileName = Path.Combine(pLogFolder, pApplicationName + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                _writer = new StreamWriter(CurrentLogFileName, true) { AutoFlush = true };
            }
        }

        /// <summary>
        /// Writes a line, time-stamped unless pTimeStamp is false; with pShowUser the line is also
        /// shown to the user in a message box. The other flags are taken and not used.
        /// </summary>
        public static void Log(string pLine, bool pTimeStamp = true, bool pFlag2 = true, bool pFlag3 = false, bool pFlag4 = false,
            bool pShowUser = false, bool pFlag6 = false, bool pFlag7 = false)
        {
            lock (Sync)
            {
                if (pLine.Contains("(error)")) ErrorCount++;
                if (pLine.Contains("(warning)")) WarningCount++;
                _writer?.WriteLine(pTimeStamp ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : " + pLine : pLine);
            }
            if (pShowUser)
            {
                MessageBox.Show(pLine);
            }
        }

        public static void ClearErrorAndWarningCounts()
        {
            lock (Sync)
            {
                ErrorCount = 0;
                WarningCount = 0;
            }
        }

        public static void FlushLogging()
        {
            lock (Sync)
            {
                _writer?.Flush();
            }
        }

        public static void StopLogging()
        {
            lock (Sync)
            {
                _writer?.Dispose();
                _writer = null;
            }
        }
    }
}
