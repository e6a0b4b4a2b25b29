/*
 * Each entry is the local time to the second, a level word and the text, written to standard
 * error; the two Exception overloads include the exception's full text.
 */
using System;

namespace VELVIVEX.LOG.Foundation
{
    /// <summary>
    /// Writes errors to the standard error stream, one time-stamped entry each.
    /// </summary>
    public static class LogMessages
    {
        private static readonly object _lock = new object();

        public static void Exception(Exception exc)
        {
            Write("EXCEPTION", exc.ToString());
        }

        public static void Exception(Exception exc, string message)
        {
            // The caller's message comes first, and the exception's text starts on the next line.
            Write("EXCEPTION", message + Environment.NewLine + exc);
        }

        public static void LogError(string message)
        {
            Write("ERROR", message);
        }

        private static void Write(string level, string message)
        {
            // The shared lock lets only one caller write an entry at a time.
            lock (_lock)
            {
                Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + message);
            }
        }
    }
}
