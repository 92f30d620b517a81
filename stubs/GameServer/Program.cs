// Starts the game server stand-in: `dotnet run --project stubs/GameServer [port]`. The port comes from the argument,
// else the setting GAME_SERVER_PORT, else 7777; the address from GAME_SERVER_IP, else 127.0.0.1. Runs until Ctrl+C.
using System;
using System.Threading;

namespace StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string ip = Environment.GetEnvironmentVariable("GAME_SERVER_IP");
            int port = args.Length > 0 ? int.Parse(args[0])
                : int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int setting) ? setting : GameServer.DefaultPort;
            var server = new GameServer(string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip, port);
            server.Start();
            Console.WriteLine("[server] listening on " + (string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip) + ":" + server.Port);
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.Wait();
            server.Stop();
        }
    }
}
