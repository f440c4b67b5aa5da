// Stand-in for the game server (a game's server is not rebuilt): starts Server on 127.0.0.1 with the ports of
// ModCommon (HTTP 4500, lobby 4510, tables 4520) or those given as arguments, then reads console lines:
// ADMINCHAT text | KICKED name | IPBANNED [name] are pushed to the lobby's clients; NOTICE image [url] adds a
// NOTICE tab banner, PROMOS text sets the promotions text, VERSION v the app version it publishes; DECK table
// cards... puts cards on top of that table's next deck; "quit" stops it.
using System;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int Port(int i, int fallback) => args.Length > i && int.TryParse(args[i], out var p) ? p : fallback;
            int httpPort = Port(0, 4500), lobbyPort = Port(1, 4510), tablePort = Port(2, 4520);
            var server = new Server();
            server.Start(httpPort, lobbyPort, tablePort);
            Console.WriteLine($"Game server stand-in: HTTP http://127.0.0.1:{httpPort}/, lobby 127.0.0.1:{lobbyPort}, tables 127.0.0.1:{tablePort}");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                server.Lobby.Console(line);
            // Without a console (input closed) it keeps serving until it is stopped.
            if (line == null) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            server.Stop();
        }
    }
}
