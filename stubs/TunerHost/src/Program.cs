// Stand-in for the tuning application (the host) that loads the wizard plug-in: it starts the
// plug-in as the host does, then runs the host's menu commands (HostCommands) given as arguments
// and typed one a line.
using System;

namespace TunerHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            HostCommands.Start();
            HostCommands.Out.WriteLine(HostCommands.Usage);
            foreach (string command in args)
            {
                if (!HostCommands.Execute(command))
                {
                    return 0;
                }
            }
            // The end of the input quits as the quit command does.
            while (HostCommands.Execute(Console.ReadLine() ?? "quit"))
            {
            }
            return 0;
        }
    }
}
