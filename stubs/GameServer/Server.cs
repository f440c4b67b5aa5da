// Stand-in for the game server (a game's server is not rebuilt): one in-memory store behind the HTTP API
// (POST /{FunctionName}, JSON in and out), the lobby socket and the table socket, all on 127.0.0.1.
// Tests start it in-process: new Server().Start(httpPort, lobbyPort, tablePort) ... Stop().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server
    {
        public readonly Store Store = new Store();
        public readonly Api Api;
        public readonly LobbyServer Lobby;
        public readonly TableServer Tables;
        HttpListener http;
        Timer clock;

        public Server()
        {
            Api = new Api(Store);
            Lobby = new LobbyServer(Store, Api);
            Tables = new TableServer(Store);
            Lobby.Tables = Tables;
        }

        public void Start(int httpPort = 4500, int lobbyPort = 4510, int tablePort = 4520)
        {
            Api.BaseUrl = $"http://127.0.0.1:{httpPort}/";
            Api.TablePort = tablePort;
            http = new HttpListener();
            http.Prefixes.Add(Api.BaseUrl);
            http.Start();
            Task.Run(Accept);
            Lobby.Start(lobbyPort);
            Tables.Start(tablePort);
            clock = new Timer(_ => StartTournaments(), null, 1000, 1000);
        }

        public void Stop()
        {
            clock?.Dispose();
            try { http?.Close(); } catch (ObjectDisposedException) { }
            Lobby.Stop();
            Tables.Stop();
        }

        /// <summary>
        /// Starts each registering SNG that is full and each MTT whose start time has come with its least entries, tells
        /// its players, and opens its tables.
        /// </summary>
        void StartTournaments()
        {
            List<Tournament> starting;
            lock (Store.Lock)
            {
                starting = Store.Tournaments.Where(t => t.Status == "R" && t.Players.Count >= Math.Max(2, t.MinPlayers)
                    && (t.IsSng ? t.Players.Count >= t.MaxPlayers : t.Start <= DateTime.UtcNow)).ToList();
                foreach (var t in starting)
                {
                    t.Status = "A";
                    foreach (var id in t.Players) Lobby.SendTo(id, $"MTOURNAMENTSTARTED\t{t.Id}\t{t.Name}");
                }
            }
            foreach (var t in starting) Tables.OpenTourney(t);
        }

        async Task Accept()
        {
            while (http.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await http.GetContextAsync(); } catch (Exception) { return; }
                _ = Task.Run(() => Answer(ctx));
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            var res = ctx.Response;
            try
            {
                string path = ctx.Request.Url.AbsolutePath.Trim('/');
                byte[] body;
                if (ctx.Request.HttpMethod == "GET")
                {
                    body = Get(path, res);
                }
                else
                {
                    string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    JObject request;
                    try { request = JToken.Parse(text) as JObject ?? new JObject(); } catch (JsonReaderException) { request = new JObject(); }
                    var reply = Api.Call(path, request);
                    if (reply == null)
                    {
                        Console.WriteLine("http: unknown function " + path);
                        res.StatusCode = 404;
                    }
                    res.ContentType = "application/json";
                    body = Encoding.UTF8.GetBytes(reply?.ToString(Formatting.None) ?? "null");
                }
                res.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine("http: " + ex.Message);
                res.StatusCode = 500;
            }
            try { res.Close(); } catch (Exception) { }
        }

        byte[] Get(string path, HttpListenerResponse res)
        {
            var parts = path.Split('/');
            if (parts.Length == 4 && parts[0] == "HandHistory" && parts[1] == "GetLastHandHistoryDetail")
            {
                // JSONResult: Result holds the last hand as JSON text, null while no hand was played.
                res.ContentType = "application/json";
                return Encoding.UTF8.GetBytes(new JObject { ["Result"] = null }.ToString(Formatting.None));
            }
            if (parts.Length == 2 && parts[0] == "Image")
            {
                lock (Store.Lock)
                    if (Store.Images.TryGetValue(parts[1], out var image))
                    {
                        res.ContentType = "image/png";
                        return image;
                    }
            }
            res.StatusCode = 404;
            return new byte[0];
        }
    }
}
