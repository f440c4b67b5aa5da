using System;
using System.IO;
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
            int http = FreePort(), lobby = FreePort(), table = FreePort();
            var server = new GameServer.Server();
            server.Start(http, lobby, table);
            ModCommon.ServerPath = "http://127.0.0.1:" + http + "/";
            ModCommon.PORT = lobby;
            ModCommon.TABLE_PORT = table;
            return server;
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
