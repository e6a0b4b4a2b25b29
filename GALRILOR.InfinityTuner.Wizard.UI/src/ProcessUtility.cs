/*
 * Starts files or programs without blocking the caller, and counts running processes by name. Both
 * StartProcessAsync overloads hand the shared delegate to a worker thread, which shows an error
 * message box if the start fails.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{

    public static class ProcessUtility
    {
        internal delegate void StartProcessDelegate(string fileName, string arguments);

        /// <summary>
        /// BeginInvoke runs this delegate off the calling thread, so a start failure cannot reach
        /// the caller; the catch reports it in a modal error box instead.
        /// </summary>
        private static StartProcessDelegate _startProcess = delegate(string dgFileName, string dgArguments)
        {
            try
            {
                Process.Start(dgFileName, dgArguments);
            }
            catch(Exception ex)
            {
                string header = "Failed To Open File";
                string message = String.Format("The program cannot open this file:\n\n{0}\n\nPlease try to open it manually.\nExtra Information:\n{1}", dgFileName, ex.Message);
                MessageBox.Show(message, header, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        };

        public static void StartProcessAsync(string fileName)
        {
            StartProcessAsync(fileName, string.Empty);
        }


        public static void StartProcessAsync(string fileName, string arguments)
        {
            _startProcess.BeginInvoke(fileName, arguments, null, null);
        }


        public static bool IsMoreThanOneProcessOpened(string processName)
        {

            var count = 0;
            var processes = Process.GetProcesses();
            // Matching is by substring: if two running processes have names containing
            // processName, count reaches 2 and the method returns true.
            foreach(var p in processes)
            {
                if(p.ProcessName.Contains(processName))
                {
                    count++;
                }
            }

            return count > 1;
        }
    }
}
