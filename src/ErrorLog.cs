/*
 * Writes error records as tab-separated local time, class, method and message; the OleDbException
 * overload logs just the exception's message.
 */
using System;
using System.Data.OleDb;
using System.IO;

namespace SMSConfigurator
{
    /// <summary>
    /// Appends one line per error to ErrorLog.txt in the program's folder.
    /// </summary>
    public static class ErrorLog
    {
        public static void Add(string className, string methodName, string message)
        {
            // The file sits beside the assembly, not in the working directory; AppendAllText
            // creates it when absent, and a message holding line breaks spans several lines.
            string path = Path.Combine(Path.GetDirectoryName(typeof(ErrorLog).Assembly.Location), "ErrorLog.txt");
            File.AppendAllText(path, String.Format("{0}\t{1}\t{2}\t{3}{4}", DateTime.Now, className, methodName, message, Environment.NewLine));
        }

        public static void Add(string className, string methodName, OleDbException ex)
        {
            Add(className, methodName, ex.Message);
        }
    }
}
