// Stand-in for the game server (a game's server is not rebuilt): the table socket. Text lines, fields split by
// \t, each ending in \n. Cash tables play no-limit with the table's blinds (Omaha games deal four hole cards).
// Whoever joins a table finds a house player ("House") seated, so one person can play: the house player checks
// when it can and calls otherwise.
// MOVE goes only to the player to act; a player who does not act in time checks, or folds if he cannot check.
// Cards are 0-51: rank = card % 13 (0 = deuce ... 12 = ace), suit = card / 13.
// A club or private table plays once its owner sends STARTTABLE. A tournament's tables have no house player;
// TableServer.Tourney.cs tells how they play.
// SHOWDOWN RULE (its own, not poker's): a player scores 100 for each board card whose rank matches one of his
// hole cards, plus the rank of his higher hole card; the highest score takes the pot, equal scores split it.
// There are no side pots: a bet that nobody can match is given back before the pot is awarded.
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
    public partial class TableServer
    {
        /// <summary>One seat of a running table; Session is null for the house player.</summary>
        class Seat
        {
            public Session Session;
            public string Name;
            public long UserId;
            public double Stack, Bet, Committed, Pending;
            public int[] Cards;
            public bool InHand, Acted, SitOut, SitOutNextHand;
            public int TimeBanks = 3;
        }

        class Game
        {
            public GameTable Table;
            public readonly List<Session> Sessions = new List<Session>();
            public readonly Dictionary<int, Seat> Seats = new Dictionary<int, Seat>();
            public readonly List<int> Board = new List<int>();
            public List<int> Deck = new List<int>();
            public bool Running;
            public long Hand = 1000;
            public int Dealer, ToAct, Street, MoveId;
            public double Pot, CurrentBet, MinRaise;
            public Tournament Tourney;   // a tournament's table (TableServer.Tourney.cs)
        }

        const string HouseName = "House";
        // The client shows a hand's winner for 8 s; the next hand starts after that, leaving time to show or muck.
        const int HouseDelayMs = 800, NextHandDelayMs = 10000, TimeBankMs = 30000;
        /// <summary>The client hands its table commands to the layer just after it sends JOINTBL; the answer waits that long.</summary>
        public int JoinDelayMs = 300;

        readonly Store store;
        TcpListener listener;
        readonly Dictionary<long, Game> games = new Dictionary<long, Game>();
        readonly Dictionary<Session, Game> joined = new Dictionary<Session, Game>();
        readonly Random random = new Random();

        public TableServer(Store store) { this.store = store; }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(Accept);
        }

        public void Stop()
        {
            listener?.Stop();
            lock (joined) foreach (var s in joined.Keys.ToList()) s.Client.Close();
        }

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
            Game left;
            lock (joined) joined.TryGetValue(s, out left);
            if (left != null) lock (left) Leave(left, s);
            s.Client.Close();
        }

        void Handle(Session s, string[] cmd)
        {
            string Field(int i) => i < cmd.Length ? cmd[i] : "";
            if (cmd[0] == "JOINTBL")
            {
                Join(s, Field(1), long.TryParse(Field(3), out var id) ? id : 0);
                return;
            }
            Game g;
            lock (joined) joined.TryGetValue(s, out g);
            if (g == null) return;
            lock (g)
            {
                var mine = g.Seats.FirstOrDefault(p => p.Value.Session == s);
                int seat = mine.Key;
                Seat p = mine.Value;
                if (HandlePopup(g, s, seat, p, cmd))
                {
                    if (g.Tourney != null) TourneyAnswered(g, seat, p, cmd[0]);
                    return;
                }
                switch (cmd[0])
                {
                    case "RESERVE":
                        if (int.TryParse(Field(2), out int wanted) && !g.Seats.ContainsKey(wanted) && p == null)
                            Others(g, s, $"SEATRESERVED\t{wanted}");
                        break;
                    case "LOGIN":
                        if (g.Tourney == null) SitDown(g, s, Field(1), int.TryParse(Field(2), out int chosen) ? chosen : 0);
                        break;
                    case "CREDIT":
                        if (p != null) BuyIn(g, seat, p, double.TryParse(Field(2), out var amount) ? amount : 0);
                        break;
                    case "ASK_CREDIT":
                        if (p != null) s.Send(AskCredit(g, s));
                        break;
                    case "FOLD": case "CHECK": case "CALL": case "BET": case "RAISE":
                    case "ALLIN": case "ALLINR": case "ALLINB":
                        if (p != null && g.Running && g.ToAct == seat)
                            Act(g, seat, cmd[0], double.TryParse(Field(2), out var bet) ? bet : 0);
                        break;
                    case "SITOUT":
                        if (p == null) break;
                        if (p.InHand) p.SitOutNextHand = true;
                        else SitOut(g, seat, p);
                        break;
                    case "BACK":
                        if (p == null) break;
                        p.SitOut = p.SitOutNextHand = false;
                        All(g, $"IS_BACK\t{seat}");
                        StartHandSoon(g, 0);
                        break;
                    case "ACTIVATETIMEBANK":
                        if (p != null && g.Running && g.ToAct == seat && p.TimeBanks > 0)
                        {
                            p.TimeBanks--;
                            All(g, $"ACTIVATETIMEBANK\t{TimeBankMs}\t{seat}");
                            All(g, $"FEATUREDITEMCOUNT\t{seat}\t0\t{p.TimeBanks}");
                            TimeOut(g, seat, TimeBankMs);
                        }
                        break;
                    case "SHOWCARDS":
                        if (p?.Cards != null && !g.Running) All(g, $"ALLPLAYERCARDS\t{seat}\t{string.Join("\t", p.Cards)}");
                        break;
                    case "STARTTABLE":
                        if (s.User != null && s.User.Id == g.Table.OwnerId && !g.Table.IsStarted)
                        {
                            g.Table.IsStarted = true;
                            All(g, "STARTTABLE");
                            StartHandSoon(g, 0);
                        }
                        break;
                    case "LOGGEDOUTPLAYER":
                        Leave(g, s);
                        break;
                    case "AUTOPOSTBLINDON": case "AUTOMUCK": case "MUCKCARDS": case "RUNITTWICEACCEPT": case "RUNITTWICEREJECT":
                        break;
                    default:
                        Console.WriteLine("table: unknown command " + cmd[0]);
                        break;
                }
            }
        }

        /// <summary>JOINTBL: the table, my seat (0 = watching), every seat, the buy-in range and my chips.</summary>
        void Join(Session s, string name, long tableId)
        {
            GameTable t;
            lock (store.Lock)
            {
                s.User = store.FindUser(name);
                t = store.Table(tableId);
            }
            t = t ?? TourneyTable(tableId);
            if (t == null)
            {
                s.Send("MESSAGECST\tTable not found");
                return;
            }
            Game g;
            lock (games)
            {
                if (!games.TryGetValue(t.Id, out g))
                {
                    g = new Game { Table = t };
                    g.Seats[t.MaxPlayers / 2 + 1] = new Seat { Name = HouseName, Stack = t.MaxLimit };
                    lock (store.Lock) t.Seats[t.MaxPlayers / 2 + 1] = HouseName;
                    games[t.Id] = g;
                }
            }
            lock (joined) joined[s] = g;
            Task.Delay(JoinDelayMs).ContinueWith(_ =>
            {
                lock (g)
                {
                    g.Sessions.Add(s);
                    var sb = new StringBuilder();
                    sb.Append($"JOINTBL\t{t.Id}\t{t.GameId}\tx\tx\t{(t.GPSRestriction || t.IPRestriction ? 1 : 0)}\n");
                    sb.Append($"OK\t{t.Id}\t0\n");
                    sb.Append("SESSION\t1\n");
                    for (int seat = 1; seat <= t.MaxPlayers; seat++)
                        sb.Append(Players(g, seat) + "\n");
                    if (g.Running)
                    {
                        sb.Append($"THISHAND\t{g.Hand}\nDEALERBTN\t{g.Dealer}\n{PotAmount(g)}\n");
                        if (g.Board.Count > 0)
                            sb.Append($"TBLCARDS\t{string.Join("\t", Enumerable.Range(0, 5).Select(i => i < g.Board.Count ? g.Board[i] : -1))}\n");
                    }
                    sb.Append(MainCredit(g, s));
                    s.Send(sb.ToString());
                    if (g.Tourney != null) TourneyJoined(g, s);
                }
            });
        }

        void SitDown(Game g, Session s, string name, int seat)
        {
            if (g.Seats.Values.Any(p => p.Session == s) || seat < 1 || seat > g.Table.MaxPlayers)
                return;
            if (g.Seats.ContainsKey(seat))
            {
                s.Send("MESSAGECST\tThis seat is taken.");
                return;
            }
            if ((s.User?.Chips ?? 0) < g.Table.MinLimit)
            {
                s.Send("INSUFFICIENTCREDIT");
                return;
            }
            g.Seats[seat] = new Seat { Session = s, Name = name, UserId = s.User.Id };
            lock (store.Lock) g.Table.Seats[seat] = name;
            s.Send($"OK\t{g.Table.Id}\t{seat}");
            Others(g, s, $"SEATRESERVED\t{seat}");
            s.Send($"FEATUREDITEMCOUNT\t{seat}\t0\t{g.Seats[seat].TimeBanks}");
            s.Send(AskCredit(g, s));
        }

        /// <summary>CREDIT: chips from the player's account to his stack, within the table's buy-in range.</summary>
        void BuyIn(Game g, int seat, Seat p, double amount)
        {
            var user = p.Session.User;
            double room = g.Table.MaxLimit - p.Stack;
            lock (store.Lock)
            {
                amount = Math.Min(Math.Min(amount, room), user.Chips);
                if (amount <= 0 || p.Stack + amount < g.Table.MinLimit)
                {
                    p.Session.Send("INSUFFICIENTCREDIT");
                    return;
                }
                user.Chips -= amount;
                BoughtIn(g, p, amount);
            }
            // A top-up during a hand comes to the table when the hand is over.
            if (g.Running && p.InHand)
            {
                p.Pending += amount;
                return;
            }
            p.Stack += amount;
            All(g, Players(g, seat));
            All(g, $"CREDIT\t{p.Stack}\t{seat}");
            p.Session.Send(MainCredit(g, p.Session));
            StartHandSoon(g, 0);
        }

        void SitOut(Game g, int seat, Seat p)
        {
            p.SitOut = true;
            p.SitOutNextHand = false;
            All(g, $"IS_SITOUT\t{seat}");
        }

        /// <summary>A player leaves: he folds, his stack goes back to his account and his seat empties.</summary>
        void Leave(Game g, Session s)
        {
            if (g.Tourney != null)
            {
                TourneyLeave(g, s);
                return;
            }
            lock (joined) joined.Remove(s);
            var mine = g.Seats.FirstOrDefault(p => p.Value.Session == s);
            if (mine.Value != null)
            {
                int seat = mine.Key;
                bool wasToAct = g.Running && g.ToAct == seat && mine.Value.InHand;
                if (g.Running && mine.Value.InHand) Fold(g, seat);
                g.Pot += mine.Value.Bet;
                lock (store.Lock)
                {
                    if (s.User != null) s.User.Chips += mine.Value.Stack + mine.Value.Pending;
                    g.Table.Seats.Remove(seat);
                }
                All(g, $"LOGOUT\tx\tx\tx\t{seat}");
                g.Seats.Remove(seat);
                if (wasToAct || (g.Running && InHand(g).Count < 2)) Next(g);
            }
            g.Sessions.Remove(s);
        }

        void StartHandSoon(Game g, int delayMs)
        {
            long hand = g.Hand;
            Task.Delay(delayMs).ContinueWith(_ =>
            {
                lock (g) if (!g.Running && g.Hand == hand) StartHand(g);
            });
        }

        void StartHand(Game g)
        {
            foreach (var p in g.Seats.Where(p => p.Value.SitOutNextHand).ToList()) SitOut(g, p.Key, p.Value);
            var players = g.Seats.Where(p => p.Value.Stack > 0 && !p.Value.SitOut).Select(p => p.Key).OrderBy(k => k).ToList();
            if (players.Count < 2 || !g.Table.IsStarted || !players.Any(k => g.Seats[k].Session != null))
                return;
            g.Running = true;
            g.Hand++;
            g.Board.Clear();
            g.Pot = 0;
            g.Street = 0;
            g.Deck = Enumerable.Range(0, 52).OrderBy(_ => random.Next()).ToList();
            g.Dealer = NextOf(players, g.Dealer);
            foreach (var pair in g.Seats)
            {
                var p = pair.Value;
                p.InHand = players.Contains(pair.Key);
                p.Bet = p.Committed = 0;
                p.Acted = false;
                p.Cards = p.InHand ? Enumerable.Range(0, HoleCards(g)).Select(_ => Draw(g)).ToArray() : null;
            }
            All(g, "RESTART");
            All(g, $"THISHAND\t{g.Hand}");
            All(g, $"DEALERBTN\t{g.Dealer}");
            if (g.Tourney != null) TourneyLevel(g, players);
            // Heads-up the dealer posts the small blind.
            int small = players.Count == 2 ? g.Dealer : NextOf(players, g.Dealer);
            int big = NextOf(players, small);
            Put(g, small, g.Table.SmallBlind);
            Put(g, big, g.Table.BigBlind);
            g.CurrentBet = g.Table.BigBlind;
            g.MinRaise = g.Table.BigBlind;
            foreach (var s in g.Sessions)
            {
                var sb = new StringBuilder("PLAYERCARDS\t");
                foreach (int seat in players)
                {
                    var p = g.Seats[seat];
                    bool own = p.Session == s;
                    sb.Append($"{seat}&{string.Join("&", p.Cards.Select(c => own ? c : -1))}\t");
                }
                s.Send(sb.ToString());
                foreach (int seat in players)
                {
                    var p = g.Seats[seat];
                    s.Send($"PLAYERCARDSINGAME\t{seat}\t{g.Table.Id}\t{string.Join(" ", p.Cards.Select(c => p.Session == s ? c : -2))}");
                }
            }
            g.ToAct = NextOf(players, big);
            Ask(g);
        }

        /// <summary>Omaha games (2, 10, 11, 14) deal four hole cards, the others two.</summary>
        static int HoleCards(Game g) => new[] { 2, 10, 11, 14 }.Contains(g.Table.GameId) ? 4 : 2;

        int Draw(Game g)
        {
            int card = g.Deck[0];
            g.Deck.RemoveAt(0);
            return card;
        }

        /// <summary>The next seat after this one, going round the table.</summary>
        static int NextOf(List<int> seats, int after) => seats.Any(k => k > after) ? seats.First(k => k > after) : seats[0];

        List<int> InHand(Game g) => g.Seats.Where(p => p.Value.InHand).Select(p => p.Key).OrderBy(k => k).ToList();

        /// <summary>Chips from a stack into the seat's bet of this round.</summary>
        void Put(Game g, int seat, double amount)
        {
            var p = g.Seats[seat];
            amount = Math.Min(amount, p.Stack);
            p.Stack -= amount;
            p.Bet += amount;
            p.Committed += amount;
            All(g, $"VIEWCHIPS\t{seat}\t{p.Bet}");
            All(g, $"CREDIT\t{p.Stack}\t{seat}");
        }

        /// <summary>Tells the player to act what he may do; the others see his timer and may pre-select.</summary>
        void Ask(Game g)
        {
            var p = g.Seats[g.ToAct];
            double toCall = g.CurrentBet - p.Bet;
            string codes, values;
            if (toCall > 0)
            {
                double minRaise = toCall + g.MinRaise;
                codes = p.Stack > toCall ? "F,L,R" : "F,L";
                values = p.Stack > toCall ? $"{toCall},{Math.Min(minRaise, p.Stack)},{p.Stack}" : $"{p.Stack}";
            }
            else if (g.CurrentBet > 0)
            {
                codes = "F,K,R";
                values = $"{Math.Min(g.MinRaise, p.Stack)},{p.Stack}";
            }
            else
            {
                codes = "F,K,B";
                values = $"{Math.Min(g.Table.BigBlind, p.Stack)},{p.Stack}";
            }
            int ms = g.Table.TimeToAct * 1000;
            g.MoveId++;
            foreach (int seat in InHand(g).Where(k => k != g.ToAct && g.Seats[k].Session != null && g.Seats[k].Stack > 0))
            {
                double owed = g.CurrentBet - g.Seats[seat].Bet;
                g.Seats[seat].Session.Send(owed > 0 ? $"PREPLAYBTNS\t{seat}\tF,L,R\t0,{owed}" : $"PREPLAYBTNS\t{seat}\tF,K,R\t0,0");
            }
            // MOVE: [1] seat, [2] codes, [14] ms (tournaments), [15] ms, [16] amounts.
            string move = $"MOVE\t{g.ToAct}\t{codes}\t{string.Join("\t", Enumerable.Repeat("0", 11))}\t{ms}\t{ms}\t{values}";
            foreach (var s in g.Sessions)
                s.Send(s == p.Session ? move : $"PLAYERACTION\t{g.ToAct}\t{g.Table.Id}\t{ms}");
            if (p.Session == null)
            {
                int moveId = g.MoveId, seat = g.ToAct;
                Task.Delay(HouseDelayMs).ContinueWith(_ =>
                {
                    lock (g) if (g.Running && g.MoveId == moveId) Act(g, seat, toCall > 0 ? "CALL" : "CHECK", toCall);
                });
            }
            else
                TimeOut(g, g.ToAct, ms);
        }

        void TimeOut(Game g, int seat, int ms)
        {
            int moveId = g.MoveId;
            Task.Delay(ms + 1000).ContinueWith(_ =>
            {
                lock (g)
                    if (g.Running && g.MoveId == moveId && g.ToAct == seat)
                        Act(g, seat, g.CurrentBet > g.Seats[seat].Bet ? "FOLD" : "CHECK", 0);
            });
        }

        void Act(Game g, int seat, string action, double amount)
        {
            var p = g.Seats[seat];
            double toCall = g.CurrentBet - p.Bet;
            string status;
            switch (action)
            {
                case "FOLD":
                    Fold(g, seat);
                    Next(g);
                    return;
                case "CHECK":
                case "CALL":
                    if (toCall <= 0) { status = "Check"; break; }
                    Put(g, seat, toCall);
                    status = p.Stack == 0 ? "All-In" : "Call";
                    break;
                default:
                    // BET, RAISE and ALLIN: the amount is the chips put in now, at least a call and a minimum raise.
                    double chips = action.StartsWith("ALLIN") ? p.Stack : Math.Max(amount, toCall + g.MinRaise);
                    Put(g, seat, chips);
                    if (p.Bet > g.CurrentBet)
                    {
                        g.MinRaise = Math.Max(g.MinRaise, p.Bet - g.CurrentBet);
                        g.CurrentBet = p.Bet;
                        foreach (var other in g.Seats.Values) if (other != p) other.Acted = false;
                    }
                    status = p.Stack == 0 ? "All-In" : toCall > 0 || g.Street == 0 ? "Raise" : "Bet";
                    break;
            }
            p.Acted = true;
            All(g, $"PLAYERSTATUS\t{seat}\t{status}");
            Next(g);
        }

        void Fold(Game g, int seat)
        {
            g.Seats[seat].InHand = false;
            All(g, $"PLAYERSTATUS\t{seat}\tFold");
            All(g, $"REFOLD\tx\t{seat}");
        }

        /// <summary>The next player to act, or the next street, or the end of the hand.</summary>
        void Next(Game g)
        {
            var live = InHand(g);
            if (live.Count == 1)
            {
                EndHand(g, live, false);
                return;
            }
            var canAct = live.Where(k => g.Seats[k].Stack > 0).ToList();
            bool roundOver = canAct.All(k => g.Seats[k].Acted && g.Seats[k].Bet == g.CurrentBet)
                || (canAct.Count <= 1 && live.All(k => g.Seats[k].Stack == 0 || g.Seats[k].Bet >= g.CurrentBet));
            if (!roundOver)
            {
                g.ToAct = NextOf(canAct, g.ToAct);
                Ask(g);
                return;
            }
            CollectBets(g);
            while (g.Street < 3)
            {
                g.Street++;
                if (g.Street == 1)
                {
                    g.Board.AddRange(new[] { Draw(g), Draw(g), Draw(g) });
                    All(g, $"ROUND1\t{g.Board[0]}\t{g.Board[1]}\t{g.Board[2]}");
                }
                else
                {
                    g.Board.Add(Draw(g));
                    All(g, $"ROUND{g.Street}\t{g.Board.Last()}");
                }
                if (canAct.Count > 1)
                {
                    g.CurrentBet = 0;
                    g.MinRaise = g.Table.BigBlind;
                    foreach (var p in g.Seats.Values) p.Acted = false;
                    g.ToAct = NextOf(canAct, g.Dealer);
                    Ask(g);
                    return;
                }
            }
            EndHand(g, live, true);
        }

        /// <summary>The bets of a round go into the pot; a bet that nobody matched goes back first.</summary>
        void CollectBets(Game g)
        {
            var bets = g.Seats.Where(p => p.Value.Bet > 0).OrderByDescending(p => p.Value.Bet).ToList();
            if (bets.Count > 0)
            {
                double matched = bets.Skip(1).Select(p => p.Value.Bet).DefaultIfEmpty(0).Max();
                var top = bets[0].Value;
                if (top.Bet > matched)
                {
                    double back = top.Bet - matched;
                    top.Bet -= back;
                    top.Committed -= back;
                    top.Stack += back;
                    All(g, $"CREDIT\t{top.Stack}\t{bets[0].Key}");
                }
            }
            foreach (var p in g.Seats.Values)
            {
                g.Pot += p.Bet;
                p.Bet = 0;
            }
            All(g, PotAmount(g));
        }

        static int Rank(int card) => card % 13;

        /// <summary>The rule of this stand-in (see the top of the file).</summary>
        int Score(Game g, Seat p) => 100 * g.Board.Count(b => p.Cards.Any(c => Rank(c) == Rank(b))) + p.Cards.Max(Rank);

        void EndHand(Game g, List<int> live, bool showdown)
        {
            CollectBets(g);
            List<int> winners;
            string text;
            if (showdown)
            {
                foreach (int seat in live)
                    All(g, $"ALLPLAYERCARDS\t{seat}\t{string.Join("\t", g.Seats[seat].Cards)}");
                int best = live.Max(k => Score(g, g.Seats[k]));
                winners = live.Where(k => Score(g, g.Seats[k]) == best).ToList();
                var w = g.Seats[winners[0]];
                int pairs = best / 100;
                text = pairs == 0 ? "High card" : pairs == 1 ? "One match" : $"{pairs} matches";
                var cards = w.Cards.Concat(g.Board.Where(b => w.Cards.Any(c => Rank(c) == Rank(b))));
                All(g, $"CRDCOMBINATION\t{text}\t{string.Join(" ", cards)}\t{winners[0]}");
            }
            else
            {
                winners = live;
                text = "Uncontested";
            }
            double share = Math.Floor(g.Pot / winners.Count * 100) / 100;
            if (winners.Count > 1)
                foreach (int seat in winners) All(g, $"SPLIPLAYERCHIP\t{share}\t{seat}");
            All(g, $"WINNER\t{g.Table.Id}\tx\t{winners[0]}\t{g.Seats[winners[0]].Name} wins {share} ({text})#x");
            foreach (int seat in winners)
            {
                g.Seats[seat].Stack += share;
                All(g, $"CREDIT\t{g.Seats[seat].Stack}\t{seat}");
            }
            Record(g, live, winners, share, showdown);
            if (!showdown && g.Seats[winners[0]].Session != null)
                g.Seats[winners[0]].Session.Send($"SHOWMUCK\t{g.Table.Id}\t{g.Seats[winners[0]].Name}\t{winners[0]}");
            g.Pot = 0;
            g.Running = false;
            g.MoveId++;
            if (g.Tourney != null) TourneyHandEnded(g);
            foreach (var pair in g.Seats)
            {
                var p = pair.Value;
                p.InHand = false;
                if (p.Pending > 0)
                {
                    p.Stack += p.Pending;
                    p.Pending = 0;
                    All(g, $"CREDIT\t{p.Stack}\t{pair.Key}");
                }
                if (p.Session == null && p.Stack < g.Table.BigBlind)
                {
                    p.Stack = g.Table.MaxLimit;
                    All(g, $"CREDIT\t{p.Stack}\t{pair.Key}");
                }
                else if (p.Session != null && p.Stack == 0 && g.Tourney == null)
                    p.Session.Send(AskCredit(g, p.Session));
            }
            StartHandSoon(g, NextHandDelayMs);
        }

        // PLAYERS: [3] seat, [4] name, [5] dealer, [6] stack, [7] cards, [8] seated, [11] VIP level, [16] player id.
        string Players(Game g, int seat)
        {
            if (g.Tourney != null) return TourneyPlayers(g, seat);
            g.Seats.TryGetValue(seat, out var p);
            return $"PLAYERS\t{g.Table.Id}\t1\t{seat}\t{p?.Name}\t{(g.Running && g.Dealer == seat ? "True" : "False")}\t{p?.Stack ?? 0}\t-1 -1\t{(p != null ? "True" : "False")}\t\t\t0\t\t\t\t\t{p?.UserId ?? 0}";
        }

        // POTAMT: [1] the pot, [5] 1 = show it whole.
        static string PotAmount(Game g) => $"POTAMT\t{g.Pot}\t0\t0\t0\t1";

        // MAINCREDIT / ASK_CREDIT: [2] least buy-in, [3] most, [4] the player's chips.
        string MainCredit(Game g, Session s) => $"MAINCREDIT\t{g.Table.Id}\t{g.Table.MinLimit}\t{g.Table.MaxLimit}\t{s.User?.Chips ?? 0}";
        string AskCredit(Game g, Session s) => $"ASK_CREDIT\t{g.Table.Id}\t{g.Table.MinLimit}\t{g.Table.MaxLimit}\t{s.User?.Chips ?? 0}";

        static void All(Game g, string line)
        {
            Record(g, line);
            foreach (var s in g.Sessions) s.Send(line);
        }

        static void Others(Game g, Session me, string line)
        {
            foreach (var s in g.Sessions.Where(s => s != me)) s.Send(line);
        }
    }
}
