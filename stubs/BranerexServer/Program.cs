// Stand-in for the application server that PriteVik talks to, written from the client's code: BranerexServer.exe <port> <dataDir> <modulesDir>.
using System;
using System.Threading;

namespace BranerexServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            Server server = new Server(int.Parse(args[0]), args[1], args[2]);
            server.Start();
            Console.WriteLine("listening");
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            server.Stop();
        }
    }
}
