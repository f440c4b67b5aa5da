// Stand-in for the game server (a game's server is not rebuilt): the table socket. Text lines, fields split by
// \t, each ending in \n. For now it seats nobody: JOINTBL answers the table's state for a watcher.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    public class TableServer
    {
        readonly Store store;
        TcpListener listener;

        public TableServer(Store store) { this.store = store; }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(Accept);
        }

        public void Stop() => listener?.Stop();

        async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
                _ = Task.Run(() => Serve(new Session { Client = client }));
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
            s.Client.Close();
        }

        void Handle(Session s, string[] cmd)
        {
            string Field(int i) => i < cmd.Length ? cmd[i] : "";
            switch (cmd[0])
            {
                case "JOINTBL":
                    {
                        // JOINTBL \t name \t GameID \t tableid ...: the table, no seat of mine, the seats, the buy-in range.
                        var sb = new StringBuilder();
                        lock (store.Lock)
                        {
                            s.User = store.FindUser(Field(1));
                            var t = store.Table(long.TryParse(Field(3), out var id) ? id : 0);
                            if (t == null)
                            {
                                s.Send("MESSAGECST\tTable not found");
                                return;
                            }
                            sb.Append($"JOINTBL\t{t.Id}\t{t.GameId}\tx\tx\t{(t.GPSRestriction || t.IPRestriction ? 1 : 0)}\n");
                            sb.Append($"OK\t{t.Id}\t0\n");
                            sb.Append("SESSION\t1\n");
                            for (int seat = 1; seat <= t.MaxPlayers; seat++)
                            {
                                bool taken = t.Seats.TryGetValue(seat, out var name);
                                sb.Append($"PLAYERS\t{t.Id}\t1\t{seat}\t{name}\tFalse\t0\t-1 -1\t{(taken ? "True" : "False")}\t\t\t0\t\t\t\t\t0\n");
                            }
                            sb.Append($"MAINCREDIT\t{t.Id}\t{t.MinLimit}\t{t.MaxLimit}\t{s.User?.Chips ?? 0}");
                        }
                        s.Send(sb.ToString());
                        break;
                    }
                default:
                    Console.WriteLine("table: unknown command " + cmd[0]);
                    break;
            }
        }
    }
}
