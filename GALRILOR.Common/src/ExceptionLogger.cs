/*
 * Appends timestamped lines to the file named by LogFilePath and creates its folder as needed.
 * With no path set, every call returns without writing. One lock orders writes from different
 * threads, and I/O and access failures are dropped so logging does not throw for them.
 */
using System;
using System.IO;

namespace GALRILOR.Common
{
    /// <summary>
    /// Appends exceptions and messages to a log file.
    /// </summary>
    public static class ExceptionLogger
    {
        private static readonly object _lock = new object();

        public static string LogFilePath { get; set; }

        public static void Log(Exception exc)
        {
            // A null exception writes nothing.
            if (exc != null)
                Log(exc.ToString());
        }

        public static void Log(string message)
        {
            if (string.IsNullOrEmpty(LogFilePath))
                return;

            lock (_lock)
            {
                try
                {
                    string folder = Path.GetDirectoryName(LogFilePath);
                    // A bare file name has no folder part, so nothing is created and the file is
                    // resolved against the current directory.
                    if (!string.IsNullOrEmpty(folder))
                        Directory.CreateDirectory(folder);
                    File.AppendAllText(LogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
