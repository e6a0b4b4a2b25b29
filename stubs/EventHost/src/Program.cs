// Stand-in for the event-manager server process: starts as App.config says, then reads one command
// a line from standard input until "quit" or its end.
using System;
using System.Configuration;

namespace EventHost
{
    static class Program
    {
        static void Main()
        {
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
