// Stand-in for the event-manager server process: starts as App.config says, then reads one command
// a line from standard input until "quit" or its end. With argument "dialog", the dashboard instead.
using System;
using System.Configuration;
using System.Windows.Forms;
using VELVIVEX.GALRILOR.UI;

namespace EventHost
{
    static class Program
    {
        static void Main(string[] args)
        {
            // "EventHost.exe dialog": the dashboard's Event Manager dialog, a client of the running server.
            if (args.Length > 0 && args[0] == "dialog")
            {
                Application.Run(new AceEventManagerForm());
                return;
            }
            Commands commands = Commands.Start(ConfigurationManager.AppSettings, Console.Out);
            Console.WriteLine("Type help for the commands.");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0)
                    Console.WriteLine(commands.Execute(line));
            }
            commands.Manager.Stop();
            // The EEU and GD monitor threads are foreground threads that never end by themselves.
            Environment.Exit(0);
        }
    }
}
