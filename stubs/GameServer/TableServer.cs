// Stand-in for the game server (a game's server is not rebuilt): the table socket. Text lines, fields split by
// \t, each ending in \n. Cash tables play no-limit with the table's blinds (Omaha games deal four hole cards).
// A buy-in (CREDIT) comes from the player's chips, at a club table from the club credit its list shows him (Chips).
// Whoever joins a table finds a house player ("House") seated, so one person can play: the house player checks
// when it can, folds when the call is larger than the pot (what is in the middle besides the part of the bet the
// call matches), and calls otherwise.
// MOVE goes only to the player to act; a player who does not act in time checks, or folds if he cannot check;
// his time bank (ACTIVATETIMEBANK) gives him TimeBankMs more instead.
// Cards are 0-51: rank = card % 13 (0 = deuce ... 12 = ace), suit = card / 13.
// A club or private table plays once its owner sends STARTTABLE. A tournament's tables have no house player;
// TableServer.Tourney.cs tells how they play.
// SHOWDOWN RULE (its own, not poker's): a player scores 100 for each board card whose rank matches one of his
// hole cards, plus the rank of his higher hole card; the highest score takes the pot, equal scores split it.
// A bet that nobody matched is given back; each all-in stake caps a pot (SIDEPOT 1.. the pots after the main
// one), and each pot goes to the best hand among those still in the hand who put that much in.
// Run It Multi-Times tables (GameID 13, 14): when the players are all in before the river, those in the hand are
// offered RUNITTWICEALLOW; if all accept within the turn's time, the rest of the board is dealt twice
// (RUNNINGTWICEROUND1-3) and each pot is split in halves, one to each board's best hand.
// A winner of an uncontested pot is offered to show or muck (SHOWMUCK); the next hand then waits ShowMuckMs more.
// The console's DECK (Deck) puts cards on top of a table's next deck: hole cards seat by seat, then the board as
// it is dealt (run twice: each street's cards for the first board, then for the second).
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
            public bool Running, Twice;
            public List<int> Stacked, Board2 = new List<int>();
            /// <summary>The players yet to answer the run-it-twice offer; null until it is made this hand.</summary>
            public HashSet<int> RunItTwice;
            public long Hand = 1000;
            public int Dealer, ToAct, Street, MoveId;
            public double Pot, CurrentBet, MinRaise;
            public Tournament Tourney;   // a tournament's table (TableServer.Tourney.cs)
            public DateTime Resumes;     // the end of the tournament's break that the table was told of
            public readonly List<Seat> Gone = new List<Seat>();   // the players who left during this hand, recorded with it
        }

        const string HouseName = "House";
        // The client shows a hand's winner for 8 s; the next hand starts after that, leaving time to show or muck.
        const int HouseDelayMs = 800, NextHandDelayMs = 10000, TimeBankMs = 30000, ShowMuckMs = 5000;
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
                            g.MoveId++;
                            All(g, $"ACTIVATETIMEBANK\t{TimeBankMs}\t{seat}");
                            All(g, FeaturedItems(seat, p));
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
                    case "RUNITTWICEACCEPT": case "RUNITTWICEREJECT":
                        if (g.Running && g.RunItTwice != null && g.RunItTwice.Remove(seat))
                            RunItTwiceAnswer(g, cmd[0] == "RUNITTWICEACCEPT");
                        break;
                    case "AUTOPOSTBLINDON": case "AUTOMUCK": case "MUCKCARDS":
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

        /// <summary>The console's DECK: the next hand at this table (opened by someone) deals these cards first.</summary>
        public void Deck(long tableId, IEnumerable<int> cards)
        {
            Game g;
            lock (games) games.TryGetValue(tableId, out g);
            if (g != null) lock (g) g.Stacked = cards.ToList();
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
            bool poor;
            lock (store.Lock) poor = s.User == null || Chips(g.Table, s.User) < g.Table.MinLimit;
            if (poor)
            {
                s.Send("INSUFFICIENTCREDIT");
                return;
            }
            g.Seats[seat] = new Seat { Session = s, Name = name, UserId = s.User.Id };
            lock (store.Lock) g.Table.Seats[seat] = name;
            s.Send($"OK\t{g.Table.Id}\t{seat}");
            Others(g, s, $"SEATRESERVED\t{seat}");
            s.Send(FeaturedItems(seat, g.Seats[seat]));
            s.Send(AskCredit(g, s));
        }

        /// <summary>CREDIT: chips from the player's account (Chips) to his stack, within the table's buy-in range.</summary>
        void BuyIn(Game g, int seat, Seat p, double amount)
        {
            var user = p.Session.User;
            double room = g.Table.MaxLimit - p.Stack;
            lock (store.Lock)
            {
                ref double chips = ref Chips(g.Table, user);
                amount = Math.Min(Math.Min(amount, room), chips);
                if (amount <= 0 || p.Stack + amount < g.Table.MinLimit)
                {
                    p.Session.Send("INSUFFICIENTCREDIT");
                    return;
                }
                chips -= amount;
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

        /// <summary>
        /// The chips a player buys in with: at a club table those the club list shows him as his club credit (the
        /// club's own for its owner or a manager, his own club chips for another member), elsewhere his chips. Lock the store.
        /// </summary>
        ref double Chips(GameTable t, User u)
        {
            var club = store.Club(t.ClubId);
            var m = club?.Member(u.Id);
            if (m == null || !m.Accepted) return ref u.Chips;
            if (m.Role == "OWNER" || m.Role == "MANAGER") return ref club.Credit;
            return ref m.Credit;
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
            Extras(g.Table).Requests.RemoveAll(r => r.Session == s);
            var mine = g.Seats.FirstOrDefault(p => p.Value.Session == s);
            if (mine.Value != null)
            {
                int seat = mine.Key;
                bool wasToAct = g.Running && g.ToAct == seat && mine.Value.InHand;
                if (g.Running && mine.Value.InHand) Fold(g, seat);
                if (g.Running && mine.Value.Cards != null) g.Gone.Add(mine.Value);
                g.Pot += mine.Value.Bet;
                lock (store.Lock)
                {
                    if (s.User != null) Chips(g.Table, s.User) += mine.Value.Stack + mine.Value.Pending;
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
            if (players.Count < 2 || !g.Table.IsStarted || !players.Any(k => g.Seats[k].Session != null) || OnBreak(g))
                return;
            g.Running = true;
            g.Hand++;
            g.Board.Clear();
            g.Board2.Clear();
            g.Gone.Clear();
            g.RunItTwice = null;
            g.Twice = false;
            g.Pot = 0;
            g.Street = 0;
            g.Deck = (g.Stacked ?? new List<int>()).Concat(Enumerable.Range(0, 52).Except(g.Stacked ?? new List<int>()).OrderBy(_ => random.Next())).ToList();
            g.Stacked = null;
            g.Dealer = NextOf(players, g.Dealer);
            foreach (var pair in g.Seats.OrderBy(p => p.Key))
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
                // The pot it would win besides its call: what is in the middle less the part of the bet it matches.
                string action = toCall <= 0 ? "CHECK" : toCall > g.Pot + g.Seats.Values.Sum(q => q.Bet) - toCall ? "FOLD" : "CALL";
                Task.Delay(HouseDelayMs).ContinueWith(_ =>
                {
                    lock (g) if (g.Running && g.MoveId == moveId) Act(g, seat, action, toCall);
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
            if (canAct.Count <= 1 && g.Street < 3 && OfferRunItTwice(g))
                return;
            while (g.Street < 3)
            {
                g.Street++;
                if (g.Street == 1)
                {
                    g.Board.AddRange(new[] { Draw(g), Draw(g), Draw(g) });
                    All(g, $"ROUND1\t{g.Board[0]}\t{g.Board[1]}\t{g.Board[2]}");
                    if (g.Twice)
                    {
                        g.Board2.AddRange(new[] { Draw(g), Draw(g), Draw(g) });
                        All(g, $"RUNNINGTWICEROUND1\t{g.Board2[0]}\t{g.Board2[1]}\t{g.Board2[2]}");
                    }
                }
                else
                {
                    g.Board.Add(Draw(g));
                    All(g, $"ROUND{g.Street}\t{g.Board.Last()}");
                    if (g.Twice)
                    {
                        g.Board2.Add(Draw(g));
                        All(g, $"RUNNINGTWICEROUND{g.Street}\t{g.Board2.Last()}");
                    }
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

        /// <summary>
        /// At a Run It Multi-Times table, the players in the hand are asked once whether to run the rest of the board
        /// twice; true while their answers are awaited (Next is called again when they are in, or the turn's time is up).
        /// </summary>
        bool OfferRunItTwice(Game g)
        {
            if (g.Table.GameId != 13 && g.Table.GameId != 14)
                return false;
            if (g.RunItTwice == null)
            {
                g.RunItTwice = new HashSet<int>(InHand(g).Where(k => g.Seats[k].Session != null));
                g.Twice = g.RunItTwice.Count > 0;
                g.CurrentBet = 0;
                g.MoveId++;
                foreach (int seat in g.RunItTwice) g.Seats[seat].Session.Send($"RUNITTWICEALLOW\t{g.Table.Id}");
                long hand = g.Hand;
                Task.Delay(g.Table.TimeToAct * 1000).ContinueWith(_ =>
                {
                    lock (g) if (g.Running && g.Hand == hand && g.RunItTwice.Count > 0) RunItTwiceAnswer(g, false);
                });
            }
            return g.RunItTwice.Count > 0;
        }

        /// <summary>An answer to the offer (no answer in time counts as a refusal); the board runs twice only if all accept.</summary>
        void RunItTwiceAnswer(Game g, bool accept)
        {
            if (!accept)
            {
                g.Twice = false;
                g.RunItTwice.Clear();
            }
            if (g.RunItTwice.Count > 0)
                return;
            if (g.Twice) g.Board2.AddRange(g.Board);
            Next(g);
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
            var pots = Pots(g);
            for (int i = 1; i < pots.Count; i++) All(g, $"SIDEPOT\t{i}\t{pots[i].Amount}");
        }

        static int Rank(int card) => card % 13;

        /// <summary>The rule of this stand-in (see the top of the file).</summary>
        static int Score(List<int> board, Seat p) => 100 * board.Count(b => p.Cards.Any(c => Rank(c) == Rank(b))) + p.Cards.Max(Rank);

        /// <summary>
        /// The pots, the main one first: each all-in stake of a player in the hand caps one, and those in the hand who
        /// put more in than the pot before it reached it. The chips of a player who left count in the main pot.
        /// </summary>
        List<(double Amount, List<int> Seats)> Pots(Game g)
        {
            var live = InHand(g);
            var caps = live.Where(k => g.Seats[k].Stack == 0).Select(k => g.Seats[k].Committed).Append(double.MaxValue).Distinct().OrderBy(c => c);
            var pots = new List<(double Amount, List<int> Seats)>();
            double below = 0;
            foreach (double cap in caps)
            {
                double amount = g.Seats.Values.Sum(p => Math.Max(0, Math.Min(p.Committed, cap) - below));
                var reached = live.Where(k => g.Seats[k].Committed > below).ToList();
                if (amount > 0 && reached.Count > 0) pots.Add((amount, reached));
                below = cap;
            }
            if (pots.Count == 0) pots.Add((0, live));
            pots[0] = (pots[0].Amount + g.Pot - pots.Sum(p => p.Amount), pots[0].Seats);
            return pots;
        }

        void EndHand(Game g, List<int> live, bool showdown)
        {
            CollectBets(g);
            List<int> winners;
            string text;
            if (showdown)
            {
                foreach (int seat in live)
                    All(g, $"ALLPLAYERCARDS\t{seat}\t{string.Join("\t", g.Seats[seat].Cards)}");
                int best = live.Max(k => Score(g.Board, g.Seats[k]));
                winners = live.Where(k => Score(g.Board, g.Seats[k]) == best).ToList();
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
            // Each pot, or each half of it when the board ran twice, goes to the best hand among those who reached it.
            var won = new Dictionary<int, double>();
            var pots = Pots(g);
            // Each pot pays its part of the table's rake.
            double rake = Rake(g);
            pots = pots.Select(p => (g.Pot > 0 ? p.Amount - rake * p.Amount / g.Pot : 0, p.Seats)).ToList();
            for (int i = 0; i < pots.Count; i++)
            {
                var part = new Dictionary<int, double>();
                foreach (var board in g.Twice ? new[] { g.Board, g.Board2 } : new[] { g.Board })
                {
                    int top = pots[i].Seats.Max(k => Score(board, g.Seats[k]));
                    var best = pots[i].Seats.Where(k => Score(board, g.Seats[k]) == top).ToList();
                    foreach (int seat in best)
                        part[seat] = (part.TryGetValue(seat, out var before) ? before : 0) + FloorCents(pots[i].Amount / (g.Twice ? 2 : 1) / best.Count);
                }
                if (i == 0 && part.Count > 1)
                    foreach (var pair in part) All(g, $"SPLIPLAYERCHIP\t{pair.Value}\t{pair.Key}");
                if (i > 0) All(g, $"MOVESIDEPOT\t{i}\t{part.Keys.First()}");
                foreach (var pair in part) won[pair.Key] = (won.TryGetValue(pair.Key, out var before) ? before : 0) + pair.Value;
            }
            double share = won[winners[0]];
            All(g, $"WINNER\t{g.Table.Id}\tx\t{winners[0]}\t{g.Seats[winners[0]].Name} wins {share} ({text})#x");
            foreach (var pair in won)
            {
                g.Seats[pair.Key].Stack += pair.Value;
                All(g, $"CREDIT\t{g.Seats[pair.Key].Stack}\t{pair.Key}");
            }
            Record(g, live, won, showdown);
            bool showMuck = !showdown && g.Seats[winners[0]].Session != null;
            if (showMuck)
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
            StartHandSoon(g, NextHandDelayMs + (showMuck ? ShowMuckMs : 0));
        }

        // PLAYERS: [3] seat, [4] name, [5] dealer, [6] stack, [7] cards, [8] seated, [11] VIP level, [16] player id.
        string Players(Game g, int seat)
        {
            if (g.Tourney != null) return TourneyPlayers(g, seat);
            g.Seats.TryGetValue(seat, out var p);
            return $"PLAYERS\t{g.Table.Id}\t1\t{seat}\t{p?.Name}\t{(g.Running && g.Dealer == seat ? "True" : "False")}\t{p?.Stack ?? 0}\t-1 -1\t{(p != null ? "True" : "False")}\t\t\t0\t\t\t\t\t{p?.UserId ?? 0}";
        }

        // POTAMT: [1] the pot, [3] what the side pots hold, [5] 0 = show the pot less that.
        string PotAmount(Game g) => $"POTAMT\t{g.Pot}\t0\t{Pots(g).Skip(1).Sum(p => p.Amount)}\t0\t0";

        // MAINCREDIT / ASK_CREDIT: [2] least buy-in, [3] most, [4] the player's chips.
        string MainCredit(Game g, Session s) => $"MAINCREDIT\t{g.Table.Id}\t{g.Table.MinLimit}\t{g.Table.MaxLimit}\t{Credit(g, s)}";
        string AskCredit(Game g, Session s) => $"ASK_CREDIT\t{g.Table.Id}\t{g.Table.MinLimit}\t{g.Table.MaxLimit}\t{Credit(g, s)}";

        double Credit(Game g, Session s)
        {
            lock (store.Lock) return s.User == null ? 0 : Chips(g.Table, s.User);
        }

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
