// Stand-in for the game server (a game's server is not rebuilt): the CAREER tab's call GetCareerTabData, answered
// from the hands the table socket played. At the end of each hand TableServer.Record keeps, for each dealt player,
// the chips he won less the chips he put in, and whether he reached and won the showdown.
// Club games ("C") are the hands at tables of a club, lobby games ("LG") those at the lobby's tables; NLH is the
// two-card games, PLO the Omaha ones; SNG and MTT are the hands at the tables of the club's tournaments of that kind,
// and "T" those of the lobby's tournaments.
// Figures: TotalHands, TotalGames (tables), WTSD (share of hands that reached the showdown), WSSD (share of those
// won), the chips won over the days asked (CarrerOverallAmount) and today (CarrerDailyAmount), and from the actions
// recorded in each hand (GetHandDetailsData's rounds): VIPI (share of hands he called or raised before the flop),
// PFR (raised before the flop), BET3 (made the second raise before the flop, of the hands another player raised
// first), CBET (bet first on the flop, of the hands he made the last raise before it and saw the flop); the others
// stay 0. A table takes RakePercent of each pot, at most MaxRake big blinds when that is set; the winners pay it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class TableServer
    {
        /// <summary>One player's result in one hand.</summary>
        public class HandResult
        {
            public long UserId, Hand;
            public int TableId;
            public bool Omaha, Showdown, Won;
            public double Balance, Rake, HandRake;   // his part of the rake, the hand's rake
            public DateTime At = DateTime.UtcNow;
            public GameTable Table;      // a table of the store, or of a tournament (no table of the store)
            public Tournament Tourney;
        }

        static readonly ConditionalWeakTable<Store, List<HandResult>> played = new ConditionalWeakTable<Store, List<HandResult>>();

        /// <summary>The results the tables of this store recorded; lock the store to read them.</summary>
        public static List<HandResult> Played(Store store) => played.GetOrCreateValue(store);

        /// <summary>The rake of the pot as it stands at the end of the hand.</summary>
        static double Rake(Game g) => FloorCents(Math.Min(g.Pot * g.Table.RakePercent / 100, g.Table.MaxRake > 0 ? g.Table.MaxRake * g.Table.BigBlind : g.Pot));

        /// <summary>Down to the cent, after the rounding noise of the sums (38.8 stays 38.8).</summary>
        static double FloorCents(double chips) => Math.Floor(Math.Round(chips * 100, 6)) / 100;

        void Record(Game g, List<int> live, Dictionary<int, double> won, bool showdown)
        {
            double rake = Rake(g);
            lock (store.Lock)
                foreach (var pair in g.Seats.Concat(g.Gone.Select(p => new KeyValuePair<int, Seat>(0, p))).Where(p => p.Value.Session != null && p.Value.Cards != null))
                    Played(store).Add(new HandResult
                    {
                        UserId = pair.Value.UserId, TableId = g.Table.Id, Table = g.Table, Tourney = g.Tourney, Omaha = HoleCards(g) == 4, Hand = g.Hand, HandRake = rake,
                        Rake = won.ContainsKey(pair.Key) ? rake / won.Count : 0,
                        Showdown = showdown && live.Contains(pair.Key), Won = won.ContainsKey(pair.Key),
                        Balance = (won.TryGetValue(pair.Key, out var share) ? share : 0) - pair.Value.Committed
                    });
        }
    }

    public partial class Api
    {
        /// <summary>The figures of a player's hands (see the top of the file), as the career and profile replies name them.</summary>
        JObject Figures(long userId, List<TableServer.HandResult> hands)
        {
            string id = userId.ToString();
            int vpip = 0, pfr = 0, bet3 = 0, bet3Chances = 0, cbet = 0, cbetChances = 0, showdowns = hands.Count(h => h.Showdown);
            // The raises of a round: each action that puts the seat's bet above every bet before it (blinds excepted).
            List<string> Raises(JToken round)
            {
                double top = 0;
                var raisers = new List<string>();
                foreach (var a in round?["GHH"] ?? new JArray())
                {
                    int type = (int)a["ActionType"];
                    if ((double)a["ActionAmount"] > top && type != 1 && type != 2) raisers.Add((string)a["Userid"]);
                    top = Math.Max(top, (double)a["ActionAmount"]);
                }
                return raisers;
            }
            foreach (var h in hands)
            {
                var t = h.Table;
                JArray rounds = null;
                if (t != null) lock (TableServer.Extras(t)) TableServer.Extras(t).Hands.TryGetValue(h.Hand, out rounds);
                var pre = rounds?.FirstOrDefault(r => (string)r["GameStatus"] == "1");
                var flop = rounds?.FirstOrDefault(r => (string)r["GameStatus"] == "2");
                List<string> preRaises = Raises(pre), flopRaises = Raises(flop);
                if ((pre?["GHH"] ?? new JArray()).Any(a => (string)a["Userid"] == id && new[] { 7, 8, 9, 13 }.Contains((int)a["ActionType"]))) vpip++;
                if (preRaises.Contains(id)) pfr++;
                if (preRaises.Count > 0 && preRaises[0] != id) { bet3Chances++; if (preRaises.Count > 1 && preRaises[1] == id) bet3++; }
                if (preRaises.LastOrDefault() == id && (flop?["GHH"] ?? new JArray()).Any(a => (string)a["Userid"] == id)) { cbetChances++; if (flopRaises.FirstOrDefault() == id) cbet++; }
            }
            string Share(int n, int of) => of == 0 ? "0" : (100 * n / of).ToString();
            return new JObject
            {
                ["TotalHands"] = hands.Count.ToString(), ["TotalGames"] = hands.Select(h => h.TableId).Distinct().Count().ToString(),
                ["WTSD"] = Share(showdowns, hands.Count), ["WSSD"] = Share(hands.Count(h => h.Showdown && h.Won), showdowns),
                ["VIPI"] = Share(vpip, hands.Count), ["PFR"] = Share(pfr, hands.Count), ["BET3"] = Share(bet3, bet3Chances), ["CBET"] = Share(cbet, cbetChances)
            };
        }

        void AddCareer()
        {
            Handlers["GetCareerTabData"] = o =>
            {
                string main = S(o, "MainType"), sub = S(o, "SubType"), type = S(o, "ReportType");
                DateTime Day(string name) => DateTime.TryParseExact(S(o, name), "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.Today;
                DateTime from = Day("StartDate"), to = Day("EndDate");
                var hands = TableServer.Played(store).Where(r => r.UserId == L(o, "UserId") && r.At.ToLocalTime().Date >= from && r.At.ToLocalTime().Date <= to)
                    .Select(r => (Result: r, Table: r.Table))
                    .Where(h => (main == "C" ? h.Table.ClubId != 0 : h.Table.ClubId == 0 && (main == "LG" || main == "T"))
                        && (sub == "SNG" || sub == "MTT" ? h.Result.Tourney?.IsSng == (sub == "SNG") : h.Result.Tourney == null && (sub == "NLH" ? !h.Result.Omaha : sub == "PLO" && h.Result.Omaha)))
                    .ToList();
                string Num(double n) => n.ToString("0.##", CultureInfo.InvariantCulture);
                string Key(DateTime at)
                {
                    var day = at.ToLocalTime().Date;
                    if (type == "M") return day.ToString("yyyy-MM", CultureInfo.InvariantCulture);
                    if (type == "L") day = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
                    return day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                var reply = (JObject)J(new
                {
                    ROI = "0", Winner = "0", Fish = "0", RichMan = "0",
                    CarrerOverallAmount = Num(hands.Sum(h => h.Result.Balance)),
                    CarrerDailyAmount = Num(hands.Where(h => h.Result.At.ToLocalTime().Date == DateTime.Today).Sum(h => h.Result.Balance)),
                    CareerClubGameList = hands.GroupBy(h => h.Table).Select(g =>
                    {
                        var t = g.Key;
                        var club = store.Club(t.ClubId);
                        return new
                        {
                            ClubName = club?.Name ?? "", ClubId = t.ClubId.ToString(), TableName = t.Name, TableId = t.Id.ToString(),
                            Balance = g.Sum(h => h.Result.Balance), TableShowTime = Num(t.ShowTime), Blinds = Num(t.SmallBlind) + "/" + Num(t.BigBlind),
                            StartDate = g.Min(h => h.Result.At).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), HandsCount = g.Count().ToString(),
                            Access = club?.Member(L(o, "UserId"))?.Role ?? ""
                        };
                    }),
                    CareerGraphDataList = hands.GroupBy(h => Key(h.Result.At)).OrderBy(g => g.Key).Select(g => new { Key = g.Key, Value = Num(g.Sum(h => h.Result.Balance)) })
                });
                reply.Merge(Figures(L(o, "UserId"), hands.Select(h => h.Result).ToList()));
                return reply;
            };
        }
    }
}
