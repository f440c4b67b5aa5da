// Stand-in for the game server (a game's server is not rebuilt): the table socket's part for the table's popups.
// CHAT and EMOJI go to everyone at the table, CHAT under the name the sender sits with (a watcher's nickname, which
// the app takes as its name at login). TABLEINFOPLAYER (each player's buy-in and winnings) and
// TABLEINFOWATCHER follow every new hand. At a table whose buy-ins need the host (AuthorisedToBuyIn) a seat is
// only a request until the owner answers AUTHORISEPLAYER (a player who leaves drops his); the owner is told ISAUTHORISED. REBUYOK and ADDONCHIPS
// take the rebuy or add-on that Offer made to the seat. Each hand's rounds are recorded from the lines the table
// sends, for GetHandDetailsData (Api.Popups.cs); a hand is found by its number, the latest table's first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>What the popups' calls need of one table.</summary>
    public class TableExtras
    {
        public readonly Dictionary<long, JArray> Hands = new Dictionary<long, JArray>();
        public readonly List<(Session Session, string Name, int Seat)> Requests = new List<(Session, string, int)>();
        public readonly Dictionary<string, double> BuyIns = new Dictionary<string, double>();
        public readonly Dictionary<int, (double Cost, double Chips)> Offers = new Dictionary<int, (double, double)>();
        public Action Close;
        internal JArray Hand;
        internal JObject Round;
        internal string Board = "";
        internal int Dealer, Blinds;
        internal readonly Dictionary<int, double> Bets = new Dictionary<int, double>(), Stacks = new Dictionary<int, double>();
        internal readonly Dictionary<int, int> Positions = new Dictionary<int, int>();
    }

    public partial class TableServer
    {
        static readonly ConditionalWeakTable<GameTable, TableExtras> extras = new ConditionalWeakTable<GameTable, TableExtras>();
        public static TableExtras Extras(GameTable t) => extras.GetValue(t, _ => new TableExtras());

        // GameActionStatus and GameActionType of the client (Enum.cs).
        const int Preflop = 1, Small = 1, Big = 2;
        static readonly Dictionary<string, int> ActionCodes = new Dictionary<string, int>
        {
            ["Check"] = 6, ["Bet"] = 7, ["Raise"] = 8, ["Call"] = 9, ["Fold"] = 10, ["All-In"] = 13
        };

        /// <summary>The popups' commands; false leaves the command to the game.</summary>
        bool HandlePopup(Game g, Session s, int seat, Seat p, string[] cmd)
        {
            string Field(int i) => i < cmd.Length ? cmd[i] : "";
            var x = Extras(g.Table);
            x.Close = () => { lock (g) CloseTable(g); };
            bool isOwner = s.User != null && s.User.Id == g.Table.OwnerId;
            switch (cmd[0])
            {
                case "CHAT":
                    All(g, $"CHAT\t{p?.Name ?? s.User?.NickName}>{Field(1)}\t{seat}");
                    return true;
                case "EMOJI":
                    if (p != null) { All(g, $"EMOJI\t{p.Name}\t{Field(1)}\t{Field(2)}\t{seat}"); UseEmoji(g, seat, p); }
                    return true;
                case "LOGIN":
                    if (!g.Table.AuthorisedToBuyIn || isOwner || s.User == null) return false;
                    if (!x.Requests.Any(r => r.Session == s))
                        x.Requests.Add((s, Field(1), int.TryParse(Field(2), out int wanted) ? wanted : 0));
                    s.Send("MESSAGECST\tWaiting for the host to approve your buy-in.");
                    foreach (var owner in g.Sessions.Where(o => o.User?.Id == g.Table.OwnerId)) owner.Send("ISAUTHORISED\t1");
                    return true;
                case "AUTHORISEPLAYER":
                    var request = x.Requests.FirstOrDefault(r => r.Session.User?.Id.ToString() == Field(2));
                    if (!isOwner || request.Session == null) return true;
                    x.Requests.Remove(request);
                    if (Field(1) == "1") SitDown(g, request.Session, request.Name, request.Seat);
                    else request.Session.Send("MESSAGECST\tThe host declined your buy-in.");
                    return true;
                case "AUTHORISETABLE":
                    if (!isOwner) return true;
                    lock (store.Lock) g.Table.AuthorisedToBuyIn = Field(1) == "1";
                    s.Send($"ISAUTHORISED\t{(g.Table.AuthorisedToBuyIn ? 1 : 0)}");
                    return true;
                case "REBUYOK":
                case "ADDONCHIPS":
                    if (p == null || Field(1) != "Y" || !x.Offers.TryGetValue(seat, out var offer)) return true;
                    x.Offers.Remove(seat);
                    double times = cmd[0] == "REBUYOK" && Field(2) == "2" ? 2 : 1;
                    lock (store.Lock)
                    {
                        if (s.User == null || s.User.Chips < offer.Cost * times) { s.Send("INSUFFICIENTBALANCE"); return true; }
                        s.User.Chips -= offer.Cost * times;
                    }
                    p.Stack += offer.Chips * times;
                    All(g, $"CREDIT\t{p.Stack}\t{seat}");
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A rebuy (REBUYBREAK) or add-on (ADDONCHIPS) offered to a seat for `seconds`; the tournament's table makes it.
        /// </summary>
        public void Offer(long tableId, int seat, bool addOn, double cost, double chips, int seconds)
        {
            Game g;
            lock (games) games.TryGetValue(tableId, out g);
            if (g == null) return;
            lock (g)
            {
                if (!g.Seats.TryGetValue(seat, out var p) || p.Session == null) return;
                Extras(g.Table).Offers[seat] = (cost, chips);
                p.Session.Send(addOn ? $"ADDONCHIPS\t{cost}\t{chips}\t{seconds}" : RebuyBreak(g, cost, chips, seconds));
            }
        }

        /// <summary>REBUYBREAK: [3] the chips, [4] the cost less its fee, [5] the fee (a tournament's share), [6] the seconds.</summary>
        static string RebuyBreak(Game g, double cost, double chips, int seconds)
        {
            double fee = g.Tourney?.RebuyFee ?? 0;
            return $"REBUYBREAK\tx\tx\t{chips}\t{cost - fee}\t{fee}\t{seconds}";
        }

        /// <summary>A buy-in counts towards the player's results at the table.</summary>
        void BoughtIn(Game g, Seat p, double amount)
        {
            var buyIns = Extras(g.Table).BuyIns;
            buyIns[p.Name] = (buyIns.TryGetValue(p.Name, out var before) ? before : 0) + amount;
        }

        /// <summary>The host disbanded the table: everyone leaves it with his chips.</summary>
        void CloseTable(Game g)
        {
            All(g, "CLOSETABLE");
            foreach (var s in g.Sessions.ToList()) Leave(g, s);
            lock (store.Lock) store.Tables.Remove(g.Table);
        }

        /// <summary>Keeps the hand's rounds from what the table tells everyone, and sends the results when a hand starts.</summary>
        static void Record(Game g, string line)
        {
            var f = line.Split('\t');
            var x = Extras(g.Table);
            int Seat1() => f.Length > 2 && int.TryParse(f[1], out int n) ? n : 0;
            double Num(int i) => i < f.Length && double.TryParse(f[i], NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v : 0;
            lock (x)
                switch (f[0])
                {
                    case "THISHAND":
                        x.Hand = new JArray();
                        x.Hands[(long)Num(1)] = x.Hand;
                        x.Board = "";
                        x.Blinds = 0;
                        x.Bets.Clear();
                        x.Positions.Clear();
                        NewRound(x, Preflop);
                        foreach (var info in TableInfo(g)) All(g, info);
                        break;
                    case "DEALERBTN":
                        x.Dealer = (int)Num(1);
                        break;
                    case "VIEWCHIPS":
                        x.Bets[Seat1()] = Num(2);
                        break;
                    case "CREDIT":
                        x.Stacks[(int)Num(2)] = Num(1);
                        // The first two bets of a hand are its blinds.
                        if (x.Hand != null && x.Blinds < 2 && x.Bets.ContainsKey((int)Num(2)) && x.Round.Value<int>("GameStatus") == Preflop)
                        {
                            int blind = ++x.Blinds == 1 ? Small : Big;
                            x.Positions[(int)Num(2)] = blind + 1;   // SB 2, BB 3 (PlayerGamePosition)
                            Act(g, x, (int)Num(2), blind);
                        }
                        break;
                    case "PLAYERSTATUS":
                        if (x.Hand != null && ActionCodes.TryGetValue(f[2], out int code)) Act(g, x, Seat1(), code);
                        break;
                    case "ROUND1":
                    case "ROUND2":
                    case "ROUND3":
                        if (x.Hand == null) break;
                        x.Board += (x.Board.Length > 0 ? "," : "") + string.Join(",", f.Skip(1));
                        x.Bets.Clear();
                        NewRound(x, f[0][5] - '0' + 1);
                        break;
                    case "POTAMT":
                        if (x.Round != null) x.Round["ActionAmount"] = Num(1);
                        break;
                    case "WINNER":
                        x.Hand = null;
                        break;
                }
        }

        static void NewRound(TableExtras x, int status)
        {
            x.Round = new JObject
            {
                ["GameStatus"] = status.ToString(), ["ActionValues"] = x.Board, ["ActionAmount"] = 0,
                ["TransDate"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"), ["GHH"] = new JArray()
            };
            x.Hand.Add(x.Round);
        }

        static void Act(Game g, TableExtras x, int seat, int code)
        {
            g.Seats.TryGetValue(seat, out var p);
            int position = x.Positions.TryGetValue(seat, out int blind) ? blind : seat == x.Dealer ? 1 : 0;
            ((JArray)x.Round["GHH"]).Add(new JObject
            {
                ["Userid"] = (p?.UserId ?? 0).ToString(), ["Nickname"] = p?.Name, ["PlayerPosition"] = position.ToString(),
                ["PlayerCurrentCredit"] = x.Stacks.TryGetValue(seat, out var stack) ? stack : 0,
                ["ActionType"] = code.ToString(), ["ActionAmount"] = x.Bets.TryGetValue(seat, out var bet) ? bet : 0
            });
        }

        /// <summary>TABLEINFOPLAYER: name~buy-in~winnings of each seated player; TABLEINFOWATCHER: the others' names.</summary>
        static IEnumerable<string> TableInfo(Game g)
        {
            var buyIns = Extras(g.Table).BuyIns;
            var players = g.Seats.Values.Where(p => p.Session != null)
                .Select(p => { double bought = buyIns.TryGetValue(p.Name, out var b) ? b : 0; return $"{p.Name}~{bought}~{p.Stack + p.Pending - bought}"; });
            var watchers = g.Sessions.Where(s => !g.Seats.Values.Any(p => p.Session == s)).Select(s => s.User?.UserName);
            // The client reads the fields between the command and the last one.
            yield return string.Join("\t", new[] { "TABLEINFOPLAYER" }.Concat(players).Concat(new[] { "" }));
            yield return string.Join("\t", new[] { "TABLEINFOWATCHER" }.Concat(watchers).Concat(new[] { "" }));
        }
    }
}
