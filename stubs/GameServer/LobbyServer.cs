// Stand-in for the game server (a game's server is not rebuilt): the lobby socket. Text lines, fields split by
// \t, each ending in \n. It answers LOGIN, CREDITINFO, LOGOUT, REFRESHDATA (relayed to the named user) and
// REGISTERPLAYER, and pushes KICKED, LOGOUT, MTOURNAMENTSTARTED, ADMINCHAT and IPBANNED. The server's console lines
// come here too (Console).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>One client connection: a socket and the user logged in on it.</summary>
    public class Session
    {
        public TcpClient Client;
        public User User;

        public void Send(string line)
        {
            var bytes = Encoding.UTF8.GetBytes(line + "\n");
            try { lock (this) Client.GetStream().Write(bytes, 0, bytes.Length); }
            catch (Exception) { }
        }
    }

    public class LobbyServer
    {
        readonly Store store;
        readonly Api api;
        TcpListener listener;
        readonly List<Session> sessions = new List<Session>();

        public LobbyServer(Store store, Api api) { this.store = store; this.api = api; }
        /// <summary>The table socket, for the console's DECK.</summary>
        public TableServer Tables;

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(Accept);
        }

        public void Stop()
        {
            listener?.Stop();
            lock (sessions) foreach (var s in sessions) s.Client.Close();
        }

        async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
                var s = new Session { Client = client };
                lock (sessions) sessions.Add(s);
                _ = Task.Run(() => Serve(s));
            }
        }

        void Serve(Session s)
        {
            try
            {
                var reader = new StreamReader(s.Client.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.TrimEnd('\r');
                    if (line.Length > 0) Handle(s, line.Split('\t'));
                }
            }
            catch (Exception) { }
            lock (sessions) sessions.Remove(s);
            s.Client.Close();
        }

        static string CreditInfo(User u) => $"CREDITINFO\t{u.Id}\t{u.Chips}\t{u.NickName}\t{u.Diamonds}";

        void Handle(Session s, string[] cmd)
        {
            string Field(int i) => i < cmd.Length ? cmd[i] : "";
            switch (cmd[0])
            {
                case "LOGIN":
                    {
                        User u;
                        int day;
                        List<Session> older;
                        lock (store.Lock)
                        {
                            u = store.FindUser(Field(1));
                            if (u == null || u.Password != Field(2))
                            {
                                s.Send("USERINFO\tINVALID");
                                return;
                            }
                            var today = DateTime.Now.Date;
                            if (u.LastLogin.Date != today) u.LoginDay = u.LastLogin.Date == today.AddDays(-1) && u.LoginDay < 7 ? u.LoginDay + 1 : 1;
                            u.LastLogin = DateTime.Now;
                            // Day 0 tells the app that there is no reward to offer (today's is taken).
                            day = api.RewardTakenToday(u) ? 0 : u.LoginDay;
                        }
                        lock (sessions) older = sessions.Where(x => x != s && x.User == u).ToList();
                        foreach (var x in older)
                        {
                            x.Send("KICKED\t" + u.NickName);
                            x.User = null;
                        }
                        s.User = u;
                        s.Send($"USERINFO\tOK\t{u.UserName}\t{Field(3)}\t{u.Chips}\t{u.NickName}\t{u.Id}\t{day}\t{u.Email}\t{u.VIPTitle}");
                        s.Send(CreditInfo(u));
                        break;
                    }
                case "CREDITINFO":
                    if (s.User != null) lock (store.Lock) s.Send(CreditInfo(s.User));
                    break;
                case "LOGOUT":
                    if (s.User != null)
                    {
                        s.Send("LOGOUT\t" + Field(1));
                        s.User = null;
                    }
                    break;
                case "REFRESHDATA":
                    {
                        User to;
                        lock (store.Lock) to = store.FindUser(Field(3));
                        if (to != null) SendTo(to.Id, $"REFRESHDATA\t{Field(1)}\t{Field(4)}");
                        break;
                    }
                case "REGISTERPLAYER":
                    lock (store.Lock)
                    {
                        var t = store.Tournament(long.TryParse(Field(1), out var id) ? id : 0);
                        var u = s.User ?? store.FindUser(Field(2));
                        api.Register(t, u, Field(7) == "RM");
                    }
                    break;
                case "UNREGISTERPLAYER":
                    lock (store.Lock) api.Unregister(store.Tournament(long.TryParse(Field(1), out var tourId) ? tourId : 0), s.User ?? store.FindUser(Field(2)));
                    break;
                default:
                    System.Console.WriteLine("lobby: unknown command " + cmd[0]);
                    break;
            }
        }

        /// <summary>Sends a line to every connection that the user is logged in on.</summary>
        public void SendTo(long userId, string line)
        {
            List<Session> to;
            lock (sessions) to = sessions.Where(x => x.User?.Id == userId).ToList();
            foreach (var x in to) x.Send(line);
        }

        public void SendAll(string line)
        {
            List<Session> to;
            lock (sessions) to = sessions.Where(x => x.User != null).ToList();
            foreach (var x in to) x.Send(line);
        }

        /// <summary>A line typed on the console: ADMINCHAT text | KICKED name | IPBANNED [name] (pushed to the clients);
        /// NOTICE image [url] (a NOTICE tab banner) | PROMOS text (the promotions text) | VERSION v (the app version
        /// the server publishes) | DECK table cards... (the cards that table's next hand deals first).</summary>
        public void Console(string line)
        {
            var parts = line.Trim().Split(new[] { ' ', '\t' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            User u;
            lock (store.Lock) u = store.FindUser(arg);
            switch (parts[0].ToUpperInvariant())
            {
                case "ADMINCHAT":
                    SendAll("ADMINCHAT\t" + arg);
                    break;
                case "KICKED":
                    if (u != null) SendTo(u.Id, "KICKED\t" + u.NickName);
                    else System.Console.WriteLine("no such user: " + arg);
                    break;
                case "IPBANNED":
                    if (u != null) SendTo(u.Id, "IPBANNED");
                    else SendAll("IPBANNED");
                    break;
                case "NOTICE":
                    var notice = arg.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (notice.Length == 0) goto default;
                    lock (store.Lock) api.Notices.Add((notice[0], notice.Length > 1 ? notice[1].Trim() : ""));
                    break;
                case "PROMOS":
                    lock (store.Lock) store.PromosText = arg;
                    break;
                case "VERSION":
                    if (!double.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _)) goto default;
                    lock (store.Lock) store.AppVersion = arg;
                    break;
                case "DECK":
                    // DECK table card card ...: the cards (0-51) the table's next hand deals first (TableServer.cs).
                    var deck = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (deck.Length == 0 || !long.TryParse(deck[0], out long table)) goto default;
                    Tables.Deck(table, deck.Skip(1).Select(c => int.TryParse(c, out int card) ? card : -1).Where(c => c >= 0 && c < 52));
                    break;
                case "":
                    break;
                default:
                    System.Console.WriteLine("commands: ADMINCHAT text | KICKED name | IPBANNED [name] | NOTICE image [url] | PROMOS text | VERSION v | DECK table cards...");
                    break;
            }
        }
    }
}
