using System;
using System.IO;

namespace MileVio
{
    /// <summary>
    /// Appends the messages of one part of the program to a daily log file
    /// named after its prefix, such as IPM_20261210.log, in the log folder
    /// </summary>
    internal class Logger
    {
        string strLogLocation;
        string strPrefix;

        public Logger(string strLogLocation, string strPrefix)
        {
            this.strLogLocation = strLogLocation;
            this.strPrefix = strPrefix;
            // Creates the folder and any missing parent folders; a folder that already exists
            // raises no error.
            Directory.CreateDirectory(strLogLocation);
        }

        /// <summary>
        /// Append one line, the time and then the message, to the day's log file
        /// </summary>
        /// <param name="strMsg"></param>
        public void LogMsg(string strMsg)
        {
            // One reading of the clock names both the file and the line, so a message at
            // 23:59:59.999 still goes into that day's file.
            DateTime dtNow = DateTime.Now;
            string strLogFile = Path.Combine(strLogLocation, strPrefix + "_" + dtNow.ToString("yyyyMMdd") + ".log");
            File.AppendAllText(strLogFile, dtNow.ToString("HH:mm:ss.fff") + " " + strMsg + Environment.NewLine);
        }
    }
}
