// Starts the example host, the stand-in for NI SystemDesigner, on a script of commands.
using System;
using System.IO;

namespace XnetHost
{
    /// <summary>
    /// Starts the host on the script file named on the command line, or on standard input.
    /// </summary>
    public static class Program
    {
        /// <summary>Runs the script.</summary>
        public static int Main(string[] args)
        {
            using (var script = args.Length > 0 ? new StreamReader(args[0]) : Console.In)
            {
                new Host(Console.Out).Run(script);
            }

            return 0;
        }
    }
}
