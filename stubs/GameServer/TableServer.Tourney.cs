// Stand-in for the game server (a game's server is not rebuilt): the table socket's tournament tables. When a
// tournament starts (Server.cs) its players are seated with the starting chips at tables of its table size, the
// first under the tournament's id, and the hands begin; a player who has not entered (or left) is folded when his
// time runs out, and gets his seat back when he enters. Others may watch. Each hand plays at the blinds of the level
// that the time since the start has reached (LEVEL, LEVELTIME), with antes (MOVEANTE) where the level has them;
// no hand starts during the creator's breaks (BREAKTIME). A player at or below the rebuy threshold is offered a
// rebuy (Offer, for OfferSeconds) while the tournament's rebuys and rebuy period allow; one out of chips without
// it is out; when the rebuy period is over each player is offered the add-on once. A late
// registrant takes a free seat after a hand. When the players of a table fit at the others, it breaks and they move
// (NEWTABLEID). The last player left wins; places 1-3 take 50/30/20 % of the pool (the winner also what no place
// reached), paid to their chips, and the tables get TOURNAMENTFINISHED.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GameServer
{
    public partial class TableServer
    {
        /// <summary>How long a rebuy or add-on offer waits for the player.</summary>
        public int OfferSeconds = 20;
        // The open offers: add-on or rebuy, the seat's stack before it, and which offer it is.
        readonly Dictionary<Seat, (bool AddOn, double Before, object Token)> pending = new Dictionary<Seat, (bool, double, object)>();

        /// <summary>Opens the tournament's tables and seats its players with the starting chips.</summary>
        public void OpenTourney(Tournament t)
        {
            var opened = new List<Game>();
            lock (store.Lock)
            {
                t.Started = DateTime.UtcNow;
                var players = t.Players.OrderBy(_ => random.Next()).ToList();
                int tables = (players.Count + t.TableSize - 1) / t.TableSize;
                for (int i = 0; i < tables; i++)
                    opened.Add(new Game { Tourney = t, Table = TourneyTableOf(t, i == 0 ? t.Id : store.NextId()) });
                for (int i = 0; i < players.Count; i++)
                    SeatPlayer(opened[i % tables], store.User(players[i]), t.StartingChips);
            }
            lock (games) foreach (var g in opened) games[g.Table.Id] = g;
            foreach (var g in opened) lock (g) StartHandSoon(g, 0);
        }

        GameTable TourneyTableOf(Tournament t, int id)
        {
            var b = t.Blinds()[0];
            return new GameTable { Id = id, ClubId = t.ClubId, GameId = t.GameId, Name = t.Name, MaxPlayers = t.TableSize, TimeToAct = t.TimeToAct, SmallBlind = b.Sb, BigBlind = b.Bb, MinLimit = 0, MaxLimit = 0, GameType = t.Limit };
        }

        /// <summary>Seats a player at the first free seat; until he enters, his seat has a session that reaches nobody.</summary>
        void SeatPlayer(Game g, User u, double chips)
        {
            int seat = Enumerable.Range(1, g.Table.MaxPlayers).First(k => !g.Seats.ContainsKey(k));
            g.Seats[seat] = new Seat { Session = new Session { User = u }, Name = u.NickName ?? u.UserName, UserId = u.Id, Stack = chips };
            g.Table.Seats[seat] = g.Seats[seat].Name;
            g.Tourney.Chips[u.Id] = chips;
            g.Tourney.TableOf[u.Id] = g.Table.Id;
        }

        /// <summary>A running tournament's table, for JOINTBL.</summary>
        GameTable TourneyTable(long id)
        {
            lock (games) return games.TryGetValue(id, out var g) && g.Tourney != null ? g.Table : null;
        }

        /// <summary>After JOINTBL: a player of the table takes his seat back (and a rebuy he was offered); all see the level.</summary>
        void TourneyJoined(Game g, Session s)
        {
            var mine = g.Seats.FirstOrDefault(p => s.User != null && p.Value.UserId == s.User.Id);
            if (mine.Value != null)
            {
                mine.Value.Session = s;
                s.Send($"OK\t{g.Table.Id}\t{mine.Key}");
                bool rebuy;
                lock (pending) rebuy = pending.TryGetValue(mine.Value, out var open) && !open.AddOn;
                if (Extras(g.Table).Offers.TryGetValue(mine.Key, out var offer) && rebuy)
                    s.Send($"{RebuyCount(g.Tourney, s.User.Id)}\n{RebuyBreak(g, offer.Cost, offer.Chips, OfferSeconds)}");
                else if (offer.Chips > 0)
                    s.Send($"ADDONCHIPS\t{offer.Cost}\t{offer.Chips}\t{OfferSeconds}");
            }
            foreach (var line in LevelLines(g)) s.Send(line);
        }

        /// <summary>A player who leaves keeps his seat: his cards are folded when his time runs out.</summary>
        void TourneyLeave(Game g, Session s)
        {
            lock (joined) joined.Remove(s);
            foreach (var p in g.Seats.Values.Where(p => p.Session == s)) p.Session = new Session { User = s.User };
            g.Sessions.Remove(s);
        }

        IEnumerable<string> LevelLines(Game g)
        {
            var t = g.Tourney;
            var b = t.Blinds()[t.Level - 1];
            yield return $"LEVEL\t{b.Sb}\t{b.Bb}\t{b.Ante}";
            yield return $"LEVELTIME\t{(int)t.LevelSecondsLeft}";
            if (t.BreakSecondsLeft > 0) yield return $"BREAKTIME\t{(int)t.BreakSecondsLeft}";
        }

        // PLAYERS at a tournament table: [21] is the player id.
        string TourneyPlayers(Game g, int seat)
        {
            g.Seats.TryGetValue(seat, out var p);
            return $"PLAYERS\t{g.Table.Id}\t1\t{seat}\t{p?.Name}\t{(g.Running && g.Dealer == seat ? "True" : "False")}\t{p?.Stack ?? 0}\t-1 -1\t{(p != null ? "True" : "False")}\t\t0\t\t0\t\t\t\t\tN\t\t\t0\t{p?.UserId ?? 0}";
        }

        /// <summary>When a hand starts: the blinds of the level (told when they rise), and the antes.</summary>
        void TourneyLevel(Game g, List<int> players)
        {
            var t = g.Tourney;
            var b = t.Blinds()[t.Level - 1];
            if (g.Table.BigBlind != b.Bb)
            {
                g.Table.SmallBlind = b.Sb;
                g.Table.BigBlind = b.Bb;
                foreach (var line in LevelLines(g)) All(g, line);
            }
            if (b.Ante <= 0) return;
            foreach (int seat in players)
            {
                var p = g.Seats[seat];
                double ante = Math.Min(b.Ante, p.Stack);
                p.Stack -= ante;
                p.Committed += ante;
                g.Pot += ante;
                All(g, $"CREDIT\t{p.Stack}\t{seat}");
            }
            All(g, $"MOVEANTE\t{g.Pot}");
        }

        /// <summary>When a hand is over: the chips are noted, the busted offered a rebuy or out, the add-on offered, late registrants seated.</summary>
        void TourneyHandEnded(Game g)
        {
            var t = g.Tourney;
            bool rebuyTime = t.Level <= t.RebuyLevels;
            lock (store.Lock)
            {
                foreach (var p in g.Seats.Values) t.Chips[p.UserId] = p.Stack;
                foreach (var id in t.Left.Where(id => !t.TableOf.ContainsKey(id)).ToList())
                    if (g.Seats.Count < g.Table.MaxPlayers) SeatPlayer(g, store.User(id), t.StartingChips);
            }
            foreach (var pair in g.Seats.Where(p => p.Value.Stack <= t.RebuyThreshold).ToList())
            {
                bool open;
                lock (pending) open = pending.ContainsKey(pair.Value);
                if (open) continue;
                if ((t.Rebuys.TryGetValue(pair.Value.UserId, out int used) ? used : 0) < t.RebuysAllowed && rebuyTime)
                    OfferThenCheck(g, pair.Key, pair.Value, false, t.RebuyCost, t.StartingChips, RebuyCount(t, pair.Value.UserId));
                else if (pair.Value.Stack == 0)
                    Bust(g, pair.Key);
            }
            if (!rebuyTime && t.AddOnChips > 0)
                foreach (var pair in g.Seats.Where(p => p.Value.Stack > 0 && !t.AddOnsOffered.Contains(p.Value.UserId)).ToList())
                {
                    lock (store.Lock) t.AddOnsOffered.Add(pair.Value.UserId);
                    OfferThenCheck(g, pair.Key, pair.Value, true, t.AddOnCost, t.AddOnChips, null);
                }
            if (t.Status == "A") Task.Run(() => BreakTable(t));
        }

        /// <summary>During the creator's break no hand starts: the table is told once, and the next hand waits for its end.</summary>
        bool OnBreak(Game g)
        {
            double left = g.Tourney?.BreakSecondsLeft ?? 0;
            if (left <= 0) return false;
            if (g.Resumes < DateTime.UtcNow)
            {
                g.Resumes = DateTime.UtcNow.AddSeconds(left);
                All(g, $"BREAKTIME\t{(int)left}");
                StartHandSoon(g, (int)(left * 1000) + 500);
            }
            return true;
        }

        // REBUYCOUNT: [1] the rebuys taken, [2] those allowed.
        static string RebuyCount(Tournament t, long userId) => $"REBUYCOUNT\t{(t.Rebuys.TryGetValue(userId, out int used) ? used : 0)}\t{t.RebuysAllowed}";

        /// <summary>Offers a rebuy or add-on; it is settled when the player answers (TourneyAnswered) or when its time is over.</summary>
        void OfferThenCheck(Game g, int seat, Seat p, bool addOn, double cost, double chips, string first)
        {
            var offer = (addOn, p.Stack, new object());
            lock (pending) pending[p] = offer;
            Task.Run(() =>
            {
                if (first != null) p.Session.Send(first);
                Offer(g.Table.Id, seat, addOn, cost, chips, OfferSeconds);
            });
            Task.Delay(OfferSeconds * 1000).ContinueWith(_ =>
            {
                lock (g)
                    if (g.Seats.TryGetValue(seat, out var now) && now == p && Settle(p, offer.Item3))
                        Settled(g, seat, p, addOn, false);
            });
        }

        /// <summary>Takes the seat's open offer if it is this one.</summary>
        bool Settle(Seat p, object token)
        {
            lock (pending)
            {
                if (!pending.TryGetValue(p, out var offer) || offer.Token != token) return false;
                pending.Remove(p);
            }
            return true;
        }

        /// <summary>After REBUYOK or ADDONCHIPS at a tournament's table: the offer is settled, taken if it brought chips.</summary>
        void TourneyAnswered(Game g, int seat, Seat p, string command)
        {
            (bool AddOn, double Before, object Token) offer;
            lock (pending) if (p == null || !pending.TryGetValue(p, out offer) || command != (offer.AddOn ? "ADDONCHIPS" : "REBUYOK")) return;
            if (Settle(p, offer.Token)) Settled(g, seat, p, offer.AddOn, p.Stack > offer.Before);
        }

        void Settled(Game g, int seat, Seat p, bool addOn, bool taken)
        {
            var t = g.Tourney;
            Extras(g.Table).Offers.Remove(seat);
            lock (store.Lock)
                if (!addOn && taken) t.Rebuys[p.UserId] = (t.Rebuys.TryGetValue(p.UserId, out int n) ? n : 0) + 1;
                else if (addOn && taken) t.AddOns.Add(p.UserId);
            if (!addOn && !taken && p.Stack == 0) Bust(g, seat);
            else StartHandSoon(g, 0);
        }

        /// <summary>A player out of chips leaves the tournament in the place after those still in; the last one left wins.</summary>
        void Bust(Game g, int seat)
        {
            var t = g.Tourney;
            var p = g.Seats[seat];
            int place;
            lock (store.Lock)
            {
                place = t.Left.Count;
                t.Out.Add(p.UserId);
                t.Chips[p.UserId] = 0;
                t.TableOf.Remove(p.UserId);
                g.Table.Seats.Remove(seat);
            }
            All(g, $"LOGOUT\tx\tx\tx\t{seat}");
            g.Seats.Remove(seat);
            p.Session.Send($"MESSAGECST\tYou finished in place {place} of {t.Players.Count}.");
            if (place == 2) Finish(t);
        }

        /// <summary>The tournament is over: the prizes are paid and every table of it closes.</summary>
        void Finish(Tournament t)
        {
            lock (store.Lock)
            {
                if (t.Status != "A") return;
                t.Status = "F";
                var ranking = t.Ranking;
                for (int i = 0; i < ranking.Count && i < Tournament.Shares.Length; i++)
                    t.Prizes[ranking[i]] = Math.Floor(t.Pool * Tournament.Shares[i] / 100);
                t.Prizes[ranking[0]] += t.Pool * Tournament.Shares.Skip(ranking.Count).Sum() / 100;
                foreach (var prize in t.Prizes) store.User(prize.Key).Chips += prize.Value;
                t.TableOf.Clear();
            }
            List<Game> closing;
            lock (games)
            {
                closing = games.Values.Where(x => x.Tourney == t).ToList();
                foreach (var x in closing) games.Remove(x.Table.Id);
            }
            var winner = store.User(t.Ranking[0]);
            foreach (var x in closing)
                foreach (var s in x.Sessions.ToList())
                {
                    s.Send($"MESSAGECST\t{winner?.NickName} wins {t.Name}.");
                    s.Send("TOURNAMENTFINISHED");
                }
        }

        /// <summary>When the players of the tournament's smallest table fit at its other tables, it breaks: they move there with their watchers.</summary>
        void BreakTable(Tournament t)
        {
            List<Game> others;
            lock (games) others = games.Values.Where(x => x.Tourney == t).ToList();
            if (others.Count < 2) return;
            var counts = others.ToDictionary(x => x, x => { lock (x) return x.Seats.Count; });
            var g = others.OrderBy(x => counts[x]).First();
            others.Remove(g);
            List<Seat> moving;
            List<Session> watching;
            lock (g)
            {
                if (g.Running || g.Seats.Count > others.Sum(x => x.Table.MaxPlayers - counts[x])) return;
                lock (pending) if (g.Seats.Values.Any(pending.ContainsKey)) return;
                lock (games) games.Remove(g.Table.Id);
                moving = g.Seats.Values.ToList();
                watching = g.Sessions.Where(s => !moving.Any(p => p.Session == s)).ToList();
                g.Seats.Clear();
                g.Sessions.Clear();
            }
            foreach (var p in moving)
            {
                var to = others.Where(x => x.Seats.Count < x.Table.MaxPlayers).OrderBy(x => x.Seats.Count).First();
                lock (to)
                {
                    lock (store.Lock) SeatPlayer(to, store.User(p.UserId), p.Stack);
                    var seat = to.Seats.First(x => x.Value.UserId == p.UserId);
                    seat.Value.Session = p.Session;
                    Others(to, p.Session, Players(to, seat.Key));
                    MoveTo(to, p.Session, seat.Key);
                    StartHandSoon(to, 0);
                }
            }
            foreach (var s in watching) lock (others[0]) MoveTo(others[0], s, 0);
        }

        /// <summary>A session moves to another table of the tournament: it gets the new table's seats as at JOINTBL.</summary>
        void MoveTo(Game to, Session s, int seat)
        {
            if (s.Client == null) return;
            lock (joined) joined[s] = to;
            to.Sessions.Add(s);
            s.Send($"NEWTABLEID\t{to.Table.Id}");
            s.Send("RESTART");
            for (int k = 1; k <= to.Table.MaxPlayers; k++) s.Send(Players(to, k));
            s.Send($"OK\t{to.Table.Id}\t{seat}");
        }
    }
}
