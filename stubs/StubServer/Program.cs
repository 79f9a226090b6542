// Entry point of the stand-in server for servers these machines lack: the document server's
// REST API, the drive agent, the Beamer what's-new API, and a network's captive portal.
using System;
using System.Threading;

namespace StubServer
{
    /// <summary>Runs <see cref="StubHttpServer"/> from the command line.</summary>
    public static class Program
    {
        /// <summary>Usage: StubServer.exe [port (default 8085)] [data.json path].</summary>
        /// <param name="args">Optional port and data path.</param>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
            string dataPath = args.Length > 1 ? args[1] : null;
            using (var server = new StubHttpServer(port, dataPath))
            {
                server.Start();
                Console.WriteLine("stub server on " + server.BaseUrl);
                if (Console.IsInputRedirected || Console.In.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
