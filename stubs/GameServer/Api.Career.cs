// Stand-in for the game server (a game's server is not rebuilt): the CAREER tab's call GetCareerTabData, answered
// from the hands the table socket played. At the end of each hand TableServer.Record keeps, for each dealt player,
// the chips he won less the chips he put in, and whether he reached and won the showdown.
// Club games ("C") are the hands at tables of a club, lobby games ("LG") those at the lobby's tables; NLH is the
// two-card games, PLO the Omaha ones. Tournaments are not played at these tables, so SNG, MTT and "T" have no hands.
// Figures: TotalHands, TotalGames (tables), WTSD (share of hands that reached the showdown), WSSD (share of those
// won), the chips won over the days asked (CarrerOverallAmount) and today (CarrerDailyAmount); the others stay 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GameServer
{
    public partial class TableServer
    {
        /// <summary>One player's result in one hand.</summary>
        public class HandResult
        {
            public long UserId;
            public int TableId;
            public bool Omaha, Showdown, Won;
            public double Balance;
            public DateTime At = DateTime.UtcNow;
        }

        static readonly ConditionalWeakTable<Store, List<HandResult>> played = new ConditionalWeakTable<Store, List<HandResult>>();

        /// <summary>The results the tables of this store recorded; lock the store to read them.</summary>
        public static List<HandResult> Played(Store store) => played.GetOrCreateValue(store);

        void Record(Game g, List<int> live, List<int> winners, double share, bool showdown)
        {
            lock (store.Lock)
                foreach (var pair in g.Seats.Where(p => p.Value.Session != null && p.Value.Cards != null))
                    Played(store).Add(new HandResult
                    {
                        UserId = pair.Value.UserId, TableId = g.Table.Id, Omaha = HoleCards(g) == 4,
                        Showdown = showdown && live.Contains(pair.Key), Won = winners.Contains(pair.Key),
                        Balance = (winners.Contains(pair.Key) ? share : 0) - pair.Value.Committed
                    });
        }
    }

    public partial class Api
    {
        void AddCareer()
        {
            Handlers["GetCareerTabData"] = o =>
            {
                string main = S(o, "MainType"), sub = S(o, "SubType"), type = S(o, "ReportType");
                DateTime Day(string name) => DateTime.TryParseExact(S(o, name), "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.Today;
                DateTime from = Day("StartDate"), to = Day("EndDate");
                var hands = TableServer.Played(store).Where(r => r.UserId == L(o, "UserId") && r.At.ToLocalTime().Date >= from && r.At.ToLocalTime().Date <= to)
                    .Select(r => (Result: r, Table: store.Table(r.TableId)))
                    .Where(h => h.Table != null && (main == "C" ? h.Table.ClubId != 0 : main == "LG" && h.Table.ClubId == 0)
                        && (sub == "NLH" ? !h.Result.Omaha : sub == "PLO" && h.Result.Omaha))
                    .ToList();
                string Num(double n) => n.ToString("0.##", CultureInfo.InvariantCulture);
                string Share(int n, int of) => of == 0 ? "0" : (100 * n / of).ToString();
                int showdowns = hands.Count(h => h.Result.Showdown);
                string Key(DateTime at)
                {
                    var day = at.ToLocalTime().Date;
                    if (type == "M") return day.ToString("yyyy-MM", CultureInfo.InvariantCulture);
                    if (type == "L") day = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
                    return day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                return J(new
                {
                    VIPI = "0", PFR = "0", BET3 = "0", CBET = "0", ROI = "0", Winner = "0", Fish = "0", RichMan = "0",
                    WTSD = Share(showdowns, hands.Count), WSSD = Share(hands.Count(h => h.Result.Showdown && h.Result.Won), showdowns),
                    TotalHands = hands.Count.ToString(), TotalGames = hands.Select(h => h.Table).Distinct().Count().ToString(),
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
            };
        }
    }
}
