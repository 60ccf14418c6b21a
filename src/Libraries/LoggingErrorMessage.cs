/*
 * Appends one line to a per-day text file named yyyyMMdd.txt under logPath, creating the folder
 * first if needed; each line is a timestamp, page, function and message separated by spaces.
 */
using System;
using System.IO;

namespace LoggingErrorMessage
{
    public class LoggingErrorMessage
    {
        public static void WriteErrorLog(string logPath, string pageName, string functionName, string message)
        {
            Directory.CreateDirectory(logPath);
            File.AppendAllText(Path.Combine(logPath, DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + pageName + " " + functionName + " " + message + Environment.NewLine);
        }
    }
}
