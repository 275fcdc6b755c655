// Stand-in for the app's backend: the command line start of BackendServer.

using System;
using System.IO;
using System.Threading;

namespace BackendStandIn
{
    /// <summary>
    /// Server [--port N] [--data DIR] [--ca DIR]: port 0 (the default) takes any free port; the data folder is
    /// data/ beside the program; the CA folder defaults to obj/ca beside the data folder. Prints
    /// "listening 127.0.0.1:PORT" as its first line and "ca {file of the CA certificate}" as its second, then
    /// serves until Ctrl+C or the process is ended.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = 0;
            var dataDir = Path.Combine(AppContext.BaseDirectory, "data");
            string caDir = null;
            for (var i = 0; i < args.Length; i++)
            {
                var value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(value);
                        i++;
                        break;
                    case "--data":
                        dataDir = value;
                        i++;
                        break;
                    case "--ca":
                        caDir = value;
                        i++;
                        break;
                    default:
                        Console.Error.WriteLine("usage: Server [--port N] [--data DIR] [--ca DIR]");
                        return 2;
                }
            }
            using (var server = BackendServer.Start(dataDir, port, caDir))
            using (var stopped = new ManualResetEventSlim())
            {
                Console.WriteLine("listening 127.0.0.1:" + server.Port);
                Console.WriteLine("ca " + server.CaCertificatePath);
                Console.Out.Flush();
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stopped.Set();
                };
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => stopped.Set();
                stopped.Wait();
            }
            return 0;
        }
    }
}
