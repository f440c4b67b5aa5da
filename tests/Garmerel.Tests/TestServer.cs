using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Garmerel.UtilityClasses;

namespace Garmerel.Tests
{
    /// <summary>
    /// The game server stand-in started in-process on free ports, with the app's settings pointed at
    /// it and its saved settings kept in a temporary file.
    /// </summary>
    public static class TestServer
    {
        public static GameServer.Server Start()
        {
            if (Environment.GetEnvironmentVariable("GARMEREL_SETTINGS") == null)
                Environment.SetEnvironmentVariable("GARMEREL_SETTINGS", Path.Combine(Path.GetTempPath(), "garmerel-tests-settings-" + Environment.ProcessId + ".json"));
            // A free port can be taken by another socket before the server binds it; then it tries other ports.
            for (int attempt = 1; ; attempt++)
            {
                int http = FreePort(), lobby = FreePort(), table = FreePort();
                var server = new GameServer.Server();
                try
                {
                    server.Start(http, lobby, table);
                }
                catch (Exception) when (attempt < 5)
                {
                    server.Stop();
                    continue;
                }
                ModCommon.ServerPath = "http://127.0.0.1:" + http + "/";
                ModCommon.PORT = lobby;
                ModCommon.TABLE_PORT = table;
                return server;
            }
        }

        /// <summary>The user joins the table on this connection and takes seat 1 with 100.</summary>
        public static StreamReader Sit(TcpClient client, string email, long tableId, out StreamWriter writer)
        {
            var reader = new StreamReader(client.GetStream());
            writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
            writer.WriteLine($"JOINTBL\t{email}\t0\t{tableId}");
            string line;
            while ((line = reader.ReadLine()) != null && !line.StartsWith("MAINCREDIT\t")) { }
            writer.WriteLine($"LOGIN\t{email}\t1");
            writer.WriteLine($"CREDIT\t{email}\t100");
            return reader;
        }

        /// <summary>The user takes seat 1 with 100 and folds his small blind to the house player's big blind; returns
        /// when the server has recorded the hand.</summary>
        public static void PlayAndFold(GameServer.Server server, string email, long tableId)
        {
            using (var client = new TcpClient("127.0.0.1", ModCommon.TABLE_PORT))
            {
                var reader = Sit(client, email, tableId, out var writer);
                string line;
                while ((line = reader.ReadLine()) != null && !line.StartsWith("MOVE\t1\t")) { }
                writer.WriteLine($"FOLD\t{email}\t0");
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while (clock.Elapsed.TotalSeconds < 15)
                {
                    lock (server.Store.Lock) if (GameServer.TableServer.Played(server.Store).Any(r => r.TableId == tableId)) return;
                    System.Threading.Thread.Sleep(50);
                }
                throw new TimeoutException("the hand at table " + tableId + " was not recorded");
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
