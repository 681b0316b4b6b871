// Stands in for the hardware serial-to-Ethernet module on this machine; not part of the tool.
using System;
using System.Threading;

namespace ModuleStandIn
{
    public static class Program
    {
        /// <summary>
        /// ModuleStandIn.exe [--address 127.0.0.2] [--port 1092] [--old]
        /// Answers as two modules until the process is killed; it does not read stdin.
        /// </summary>
        public static int Main(string[] args)
        {
            string address = "127.0.0.2";
            int port = 1092;
            bool old = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--address" && i + 1 < args.Length)
                {
                    address = args[++i];
                }
                else if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port))
                {
                    i++;
                }
                else if (args[i] == "--old")
                {
                    old = true;
                }
                else
                {
                    Console.Error.WriteLine("usage: ModuleStandIn.exe [--address 127.0.0.2] [--port 1092] [--old]");
                    return 2;
                }
            }
            ModuleStandIn standIn = new ModuleStandIn(address, port, old);
            standIn.Start();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
