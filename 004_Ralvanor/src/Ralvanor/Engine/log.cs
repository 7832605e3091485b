using System;
using System.Diagnostics;
using System.IO;

namespace Ralvanor.Engine
{
    public enum LogType
    {
        Info,
        Error
    }

	/// <summary>
	/// Delegate for use with NewLogRow event - notification that a row is being added to the log
	/// </summary>
	/// <param name="msg">row text</param>
	public delegate void LogEvent(LogType type, string msg);

	/// <summary>
	/// Log class for engine. It is based on the Trace class, but also using the NewLogRow event it will notify listeners who wish to write the rows elsewhere
	/// </summary>
	public class Log
	{
		/// <summary>
		/// The NewLogRow event is sent when there new lines of text added to the log.
		/// </summary>
		public static event LogEvent NewLogRow;

        /// <summary>
		/// Write an information message to the logs
		/// </summary>
		/// <param name="x">information message</param>
		public static void Info(string x)
		{
		    string s = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ": " + x;
			Trace.WriteLine(s);
            // Listeners get the bare message, without the timestamp written to trace.
            if (NewLogRow != null)
                NewLogRow(LogType.Info, x);
		}

        /// <summary>
        /// Write an error message to the logs
        /// </summary>
        /// <param name="x">error message</param>
        public static void Error(string x)
        {
            string s = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ": *ERROR* " + x;
            Trace.WriteLine(s);
            // Listeners get the text without the *ERROR* marker; only LogType tells it apart from
            // Info.
            if (NewLogRow != null)
                NewLogRow(LogType.Error, x);
        }
    }

    /// <summary>
    /// Implements a log writing rows to a file. Each row is appended to the file as it arrives.
    /// </summary>
    public class LogFile
    {
        public string Filename = "configlog.txt";
        
        public LogFile(string filename)
        {
            Filename = filename;
            FileInfo fi = new FileInfo(Filename);
            if (fi.Exists)
            {
                // The size cap is checked only here. A file over 110000 bytes is deleted, and
                // while running it can grow past that.
                if (fi.Length > 110000)
                {
                    fi.Delete();
                }
            }
            Log.NewLogRow += Log_NewLogRow;
        }

        /// <summary>
        /// Static, so appends from every LogFile instance are serialized.
        /// </summary>
        protected static object _lock = new object();
        private void Log_NewLogRow(LogType type, string str)
        {
            lock (_lock)
            {
                try
                {
                    File.AppendAllText(Filename, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "| " + str + "\n");
                }
                catch (Exception ex)
                {
                	// Write failures go only to trace and never reach callers of Log.Info or
                	// Log.Error.
                	Trace.WriteLine("Failed to write to log." + ex.Message);
                }
            }
        }
    }
}
