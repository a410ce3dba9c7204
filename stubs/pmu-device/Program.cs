// Stand-in for the real PMU device: starts PmuServer on 127.0.0.1 and runs until the process is ended.
// Usage: PmuDevice.exe [port] [firmware]   (defaults 4711, "PMU-FWP-4-0")
using System;
using System.Threading;

namespace PmuDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 4711;
            string firmware = args.Length > 1 ? args[1] : "PMU-FWP-4-0";
            PmuServer server = new PmuServer(port, firmware);
            server.Start();
            Console.WriteLine("PMU device stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
