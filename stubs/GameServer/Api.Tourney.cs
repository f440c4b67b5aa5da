// Stand-in for the game server (a game's server is not rebuilt): the HTTP API's cash tables and tournaments.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Api
    {
        public int TablePort = 4520;
        static readonly string[] GameNames = { "", "Texas Hold'em", "Omaha", "", "", "", "", "", "SNG Hold'em", "MTT Hold'em", "SNG Omaha", "MTT Omaha", "", "Hold'em Run It Twice", "Omaha Run It Twice" };
        static string GameName(int id) => id > 0 && id < GameNames.Length ? GameNames[id] : "";
        static string Num(double d) => d.ToString(System.Globalization.CultureInfo.InvariantCulture);

        // A club's table row (TableListDetails).
        object ClubTableRow(GameTable t) => new
        {
            GameID = t.GameId, GameName = GameName(t.GameId), tableid = t.Id, TableName = t.Name, Maxplayers = t.MaxPlayers, AvlPlayers = t.Seats.Count, WaitingPlrs = 0,
            AvgPot = 0, StakeType = t.GameType, StakeAmt = Num(t.SmallBlind) + "/" + Num(t.BigBlind), Blinds = Num(t.SmallBlind) + "/" + Num(t.BigBlind),
            Min_Limit = t.MinLimit, Max_Limit = t.MaxLimit, IsBadBeatJackpot = "0", GameSpeed = t.TimeToAct, Images = "", Password = "", t.SmallBlind, MoneyType = "RM",
            RPercent = t.RakePercent, MRake = t.MaxRake, IsAnonymous = false, ColorCode = "", IsForceFullyRIT = false, BigBilnds = t.BigBlind, TableShowTime = t.ShowTime,
            t.GameType, OnlinePlayer = t.Seats.Count, TimeLeft = t.Created.AddHours(t.ShowTime).ToString("yyyy-MM-dd HH:mm:ss"), AuthorisedToBuyIn = t.AuthorisedToBuyIn,
            t.GPSRestriction, t.IPRestriction, IsStartTable = t.IsStarted, IsPrivateTable = t.IsPrivate, UnionId = store.Club(t.ClubId)?.UnionId ?? 0, Limit = t.GameType
        };

        // A lobby table row (Models.Table, all strings); IsClubOwner tells the table's owner (lobby tables have none) that he hosts it.
        object LobbyTableRow(GameTable t, long userId) => new
        {
            GameID = t.GameId.ToString(), GameName = GameName(t.GameId), tableid = t.Id.ToString(), TableName = t.Name, Maxplayers = t.MaxPlayers.ToString(), AvlPlayers = t.Seats.Count.ToString(),
            WaitingPlrs = "0", AvgPot = "0", StakeType = t.GameType, GameType = t.GameType, StakeAmt = Num(t.SmallBlind) + "/" + Num(t.BigBlind), Blinds = Num(t.SmallBlind) + "/" + Num(t.BigBlind),
            Min_Limit = Num(t.MinLimit), Max_Limit = Num(t.MaxLimit), IsBadBeatJackpot = "0", GameSpeed = t.TimeToAct.ToString(), Images = "", Password = "", MoneyType = "RM", Limit = t.GameType,
            RPercent = Num(t.RakePercent), MRake = Num(t.MaxRake), IsAnonymous = "False", ColorCode = "", IsForceFullyRIT = "False", ClubId = t.ClubId.ToString(), TotalPlayers = t.Seats.Count.ToString(),
            IsClubOwner = t.OwnerId != 0 && t.OwnerId == userId, t.AuthorisedToBuyIn, t.GPSRestriction, t.IPRestriction, IsStartTable = t.IsStarted, IsPrivateTable = t.IsPrivate
        };

        string BuyInText(Tournament t) => Num(t.BuyIn) + "+" + Num(t.Fee);

        object TourneyRow(Tournament t, long userId) => new
        {
            TourID = t.Id, TourName = t.Name, TournamentName = t.Name, Tournamentid = t.Id.ToString(), Players = t.Players.Count.ToString(), TotalReg = t.Players.Count.ToString(), Status = t.Status,
            BuyInPts = BuyInText(t), TotalBuyIn = Num(t.BuyIn + t.Fee), Password = "", StartDate = t.Start.ToString("MM/dd/yyyy"), StartTime = t.Start.ToString("HH:mm"),
            StartDateTime = t.Start.ToString("yyyy-MM-dd HH:mm:ss"), StartAndTime = t.Start.ToString("yyyy-MM-dd HH:mm:ss"), RegDate = t.Start.ToString("MM/dd/yyyy"),
            ReBuys = t.RebuysAllowed.ToString(), AddOns = t.AddOnChips > 0 ? "1" : "0", IP = "127.0.0.1", Port = TablePort.ToString(), TourneyIP = "127.0.0.1", TourneyPORT = TablePort.ToString(), IsSatellite = "N", IsSatelite = "N", Parent = 0,
            GameSpeed = 0, Limit = t.Limit, GameID = t.GameId.ToString(), GameName = GameName(t.GameId), IsLateReg = t.LateLevels > 0 ? "Y" : "N", LateRegPeriod = t.LateLevels, AllowLateReg = t.LateRegOpen ? "Y" : "N", Images = "", ColorCode = "",
            MinPayOut = "0", IsJoined = t.Players.Contains(userId), LevelTime = Num(t.LevelMinutes), tableid = TableOf(t, userId), TableID = TableOf(t, userId).ToString(), Maxplayers = t.MaxPlayers, ClubId = t.ClubId.ToString(),
            IsClubOwner = t.OwnerId != 0 && t.OwnerId == userId, IsStartTable = t.Status == "A", TourneyType = t.IsSng ? "S" : "M", CurrentLevel = t.Level.ToString(), LevelID = Num(t.Setting("BlindStructure", 1))
        };

        /// <summary>The table the player sits at in a running tournament, else its first table left (first the tournament's id).</summary>
        static int TableOf(Tournament t, long userId) => t.TableOf.TryGetValue(userId, out int table) ? table : t.TableOf.Values.DefaultIfEmpty(t.Id).Min();

        IEnumerable<object> Payouts(Tournament t) => Tournament.Shares.Select((p, i) => new
        {
            Rank = (i + 1).ToString(), Rnk = (i + 1).ToString(), PayoutPercentage = p.ToString(), Payout = Num((t?.Pool ?? 0) * p / 100), AwardType = "C", TicketValue = ""
        });

        /// <summary>A running tournament's tables with their players and the least and most chips at each.</summary>
        IEnumerable<object> TourneyTables(Tournament t) => t.TableOf.GroupBy(p => p.Value).OrderBy(x => x.Key).Select(x =>
        {
            var chips = x.Select(p => t.Chips.TryGetValue(p.Key, out var c) ? c : t.StartingChips).ToList();
            return new
            {
                TableID = x.Key.ToString(), TableName = t.Name, Cnt = x.Count().ToString(), Players = x.Count().ToString(), MinChips = Num(chips.Min()), MaxChips = Num(chips.Max()),
                MaxPlayerPerTable = t.TableSize.ToString()
            };
        });

        Tournament TourneyOf(JObject o) => store.Tournament(L(o, "TourId") != 0 ? L(o, "TourId") : L(o, "TourID"));

        /// <summary>Registers a player for a tournament and takes its buy-in; false when it can't.</summary>
        public bool Register(Tournament t, User u, bool realMoney)
        {
            if (t == null || u == null || (t.Status != "R" && !t.LateRegOpen) || t.Players.Contains(u.Id) || t.Players.Count >= t.MaxPlayers) return false;
            if (realMoney)
            {
                if (u.Chips < t.BuyIn + t.Fee) return false;
                u.Chips -= t.BuyIn + t.Fee;
            }
            t.Players.Add(u.Id);
            return true;
        }

        void AddTourney()
        {
            var h = Handlers;
            h["GetRingGameTables"] = o =>
            {
                var rows = store.Tables.Where(t => t.ClubId == 0 && !t.IsPrivate && OfGame(t, S(o, "TableType"))).ToList();
                return J(new { RingGameTables = rows.Select(t => LobbyTableRow(t, L(o, "UserId"))), OnlinePlayer = rows.Sum(t => t.Seats.Count), TableCount = rows.Count });
            };
            // A club (or private) cash table: Models.CreateGamesTable. Like a club table, a private table waits for its owner's Start.
            h["CreateGamesTable"] = o =>
            {
                if (store.User(L(o, "UserId")) == null || string.IsNullOrWhiteSpace(S(o, "tableName"))) return Zero;
                var t = new GameTable
                {
                    Id = store.NextId(), ClubId = (int)L(o, "ClubId"), OwnerId = L(o, "UserId"), Name = S(o, "tableName").Trim(), GameId = (int)Math.Max(1, L(o, "gameid")),
                    MaxPlayers = (int)(L(o, "MaxPlayers") > 0 ? L(o, "MaxPlayers") : 9), TimeToAct = (int)(L(o, "timetoact") > 0 ? L(o, "timetoact") : 15), GameType = S(o, "TableGameType") ?? "NL",
                    SmallBlind = D(o, "smallblind"), BigBlind = D(o, "bigblind"), MinLimit = D(o, "minlimit"), MaxLimit = D(o, "maxlimit"), RakePercent = D(o, "RakePercent"), MaxRake = D(o, "MaxRake"),
                    AuthorisedToBuyIn = B(o, "AuthorizedToBuyIn"), GPSRestriction = B(o, "GPSRestriction"), IPRestriction = B(o, "IPRestriction"),
                    ShowTime = D(o, "TableShowTime") > 0 ? D(o, "TableShowTime") : 1, IsPrivate = B(o, "IsPrivateTable"), IsStarted = L(o, "ClubId") == 0 && !B(o, "IsPrivateTable")
                };
                store.Tables.Add(t);
                return One;
            };
            h["TableListInClubNew"] = o =>
            {
                long club = L(o, "ClubId"), uid = L(o, "UserId");
                return J(new
                {
                    TableListAll = store.Tables.Where(t => t.ClubId == club && t.ClubId != 0).Select(ClubTableRow),
                    MTTList = store.Tournaments.Where(t => t.ClubId == club && t.ClubId != 0 && t.Status != "C").Select(t => TourneyRow(t, uid))
                });
            };
            // A club SNG or MTT: the create request is kept as sent; these fields are read from it.
            h["CreateTournament"] = o =>
            {
                string name = S(o, "TournamentName") ?? S(o, "TourName") ?? S(o, "tableName");
                if (store.User(L(o, "UserId")) == null || string.IsNullOrWhiteSpace(name)) return Zero;
                var t = new Tournament
                {
                    Id = store.NextId(), ClubId = (int)L(o, "ClubId"), OwnerId = L(o, "UserId"), Name = name.Trim(), GameId = (int)(L(o, "gameid") > 0 ? L(o, "gameid") : L(o, "GameID") > 0 ? L(o, "GameID") : 9),
                    MaxPlayers = (int)(L(o, "MaxPlayers") > 0 ? L(o, "MaxPlayers") : 9), BuyIn = D(o, "BuyIn"), Fee = D(o, "Fee"), StartingChips = D(o, "StartingChips") > 0 ? D(o, "StartingChips") : 1500,
                    Settings = (JObject)o.DeepClone()
                };
                if (DateTime.TryParse(S(o, "StartDate"), null, System.Globalization.DateTimeStyles.AdjustToUniversal, out var start)) t.Start = start;
                store.Tournaments.Add(t);
                return One;
            };
            h["GetMttTables"] = o =>
            {
                var rows = store.Tournaments.Where(t => t.ClubId == 0 && t.Status != "C").ToList();
                return J(new { MTTGameTables = rows.Select(t => TourneyRow(t, L(o, "UserId"))), OnlinePlayer = rows.Sum(t => t.Players.Count), TableCount = rows.Count });
            };
            h["GetBannerList"] = o => J(new { BannerListData = new object[0] });
            h["GetRegAllowedStatus"] = o =>
            {
                var t = TourneyOf(o);
                var u = store.FindUser(S(o, "LoginName")) ?? store.User(L(o, "UserId"));
                if (t == null) return null;
                bool allowed = (t.Status == "R" || t.LateRegOpen) && u != null && !t.Players.Contains(u.Id) && t.Players.Count < t.MaxPlayers;
                return J(new
                {
                    TournamentType = t.GameId == 8 || t.GameId == 10 ? "S" : "M", MinLimit = Num(t.BuyIn + t.Fee), EntryFees = Num(t.Fee), MoneyType = "RM", TotalSeats = t.MaxPlayers.ToString(),
                    Chips = Num(t.StartingChips), State = t.Status, REGALWD = allowed ? "Y" : "N", REGCNT = t.Players.Count.ToString(), AcceptTicket = "N", WithOutTicket = "Y"
                });
            };
            h["GetTournamentInfo"] = o =>
            {
                var t = TourneyOf(o);
                if (t == null) return null;
                var b = t.Blinds();
                var lv = b[t.Level - 1];
                string Next() => t.Level < b.Count ? $"{Num(b[t.Level].Sb)}/{Num(b[t.Level].Bb)}/{Num(b[t.Level].Ante)}" : "";
                var left = t.Left;
                return J(new
                {
                    Tournamentid = t.Id.ToString(), TournamentName = t.Name, TourStart = t.Start.ToString("yyyy-MM-dd HH:mm:ss"), TourneyStartTime = t.Start.ToString("yyyy-MM-dd HH:mm:ss"),
                    RegOpenOn = "", RegEndPeriod = t.LateLevels.ToString(), BlindIncreases = Num(t.LevelMinutes), TournamentState = t.Status, LateRegistration = t.LateLevels > 0 ? "Y" : "N", StartingChips = Num(t.StartingChips),
                    TotalRegistrations = t.Players.Count.ToString(), RemainingPlayer = left.Count.ToString(), TotalSeats = t.MaxPlayers.ToString(), MinRegistration = t.MinPlayers.ToString(),
                    TotalPrize = Num(t.Pool), RebuyAmount = t.RebuysAllowed > 0 ? Num(t.RebuyCost) : "0", ReBuyChips = t.RebuysAllowed > 0 ? Num(t.StartingChips) : "0",
                    AddonCost = t.AddOnChips > 0 ? Num(t.AddOnCost) : "0", AddonChips = Num(t.AddOnChips), AddonBonus = "0", AddonAmt = 0,
                    BuyIn = BuyInText(t), AvarageStack = Num(left.Count == 0 ? t.StartingChips : Math.Round(left.Sum(id => t.Chips.TryGetValue(id, out var c) ? c : t.StartingChips) / left.Count)),
                    Break = Num(t.Setting("BreakAfterEvery", 0)), UserId = t.OwnerId, TournamentDuration = t.Start, GameID = t.GameId.ToString(), MoneyType = "RM",
                    TourneyIP = "127.0.0.1", TourneyPORT = TablePort.ToString(), TourneyType = t.IsSng ? "S" : "M", Maxplayers = t.TableSize.ToString(), StakeType = t.Limit,
                    TableID = TableOf(t, L(o, "UserId")).ToString(), tableid = TableOf(t, L(o, "UserId")).ToString(), ClubId = t.ClubId.ToString(), IsClubOwner = t.OwnerId != 0 && t.OwnerId == L(o, "UserId"), IsStartTable = t.Status == "A",
                    IsFreeRoll = t.BuyIn + t.Fee == 0 ? "Y" : "N", AcceptTicket = "N", WithOutTicket = "Y", AddOnFee = 0, RebuyFee = 0, TotalBuyIns = t.Players.Count.ToString(),
                    TotatRebuys = t.RebuyCount.ToString(), TotalAddons = t.AddOns.Count.ToString(), CurrentLevel = $"{Num(lv.Sb)}/{Num(lv.Bb)}/{Num(lv.Ante)}", NextLevel = Next(), LevelNo = t.Level.ToString(),
                    RebuyEndAfter = t.RebuyLevels.ToString(), RebuyThreshold = Num(t.Setting("RebuyThreshold", 0)), CurrentPlacesPaid = Math.Min(Tournament.Shares.Length, t.Players.Count).ToString(), ReEntry = "0", GameType = t.Limit, LevelTime = Num(t.LevelMinutes)
                });
            };
            h["GetTourneyBlindStructure"] = o => J((TourneyOf(o)?.Blinds() ?? new Tournament().Blinds()).Select(b => new { LevelNo = b.Level.ToString(), SmallBlind = Num(b.Sb), BigBlind = Num(b.Bb), Ante = Num(b.Ante) }));
            // The tables of a running tournament: each table's players and their chips.
            h["GetTourneyTables"] = o =>
            {
                var t = TourneyOf(o);
                return t == null || t.Status != "A" ? new JArray() : J(TourneyTables(t));
            };
            h["GetPayoutInfo"] = o => J(Payouts(TourneyOf(o)));
            // The entries in their ranking: the players' chips while it runs, and the prizes when it is over.
            h["GetTourneyPlayers"] = o =>
            {
                var t = TourneyOf(o);
                return J((t?.Ranking ?? new List<long>()).Select((id, i) => new
                {
                    RowNum = (i + 1).ToString(), Sr = (i + 1).ToString(), NickName = store.User(id)?.NickName, UserId = id.ToString(), Players = store.User(id)?.NickName,
                    Chips = Num(t.Chips.TryGetValue(id, out var c) ? c : t.StartingChips), PayoutValue = t.Prizes.TryGetValue(id, out var prize) ? Num(prize) : "", TicketValue = "",
                    ProfileImageURL = ImageUrl("user" + id), Bounty = "0", IsBounty = false, ShowTableId = t.TableOf.TryGetValue(id, out int table) ? table.ToString() : ""
                }));
            };
            h["GetTourneyOpeningInfo"] = o =>
            {
                var t = TourneyOf(o);
                return t == null ? null : J(new
                {
                    TournamentID = t.Id, TournamentName = t.Name, TableName = t.Name, tableid = TableOf(t, L(o, "UserId")).ToString(), MoneyType = "RM", GameID = t.GameId.ToString(), Limit = t.Limit,
                    IP = "127.0.0.1", Port = TablePort, TournamentType = t.IsSng ? "S" : "M", GameType = t.Limit, Maxplayers = t.TableSize.ToString()
                });
            };
            // RunningTourneyInfo: the level, the stacks, the ranking, the prizes, the tables and the blinds.
            h["ActionGetRecdTourneyListFinalList"] = o =>
            {
                var t = TourneyOf(o);
                if (t == null) return null;
                var b = t.Blinds();
                var me = store.FindUser(S(o, "LoginName")) ?? store.User(L(o, "UserId"));
                var stacks = t.Left.Select(id => t.Chips.TryGetValue(id, out var c) ? c : t.StartingChips).DefaultIfEmpty(t.StartingChips).ToList();
                string Lv(int i) => i < b.Count ? $"{Num(b[i].Sb)}/{Num(b[i].Bb)}({Num(b[i].Ante)})" : "";
                return J(new
                {
                    objTourneyListTopInfo = new[] { new
                    {
                        GameID = t.GameId.ToString(), TourneyID = t.Id.ToString(), MyPosition = me == null ? "0" : (t.Ranking.IndexOf(me.Id) + 1).ToString(), LevelChangeTime = ((int)t.LevelSecondsLeft).ToString(),
                        LevelNo = t.Level.ToString(), Entries = t.Players.Count.ToString(), CurrentLevel = Lv(t.Level - 1), LateReg = t.LateRegOpen ? "Y" : "N", PrizePool = Num(t.Pool), NextLevel = Lv(t.Level),
                        TourneyRunningTime = (t.Started == default ? t.Start : t.Started).ToString("yyyy-MM-dd HH:mm:ss"), AvgStack = Num(Math.Round(stacks.Average())), LargestStack = Num(stacks.Max()),
                        SmallestStack = Num(stacks.Min()), TotalBuyIns = t.Players.Count.ToString(), Rebuys = t.RebuyCount.ToString(), AddOns = t.AddOns.Count.ToString()
                    } },
                    objTourneyListRanking = t.Ranking.Select((id, i) => new
                    {
                        PlayerRank = (i + 1).ToString(), PlayerName = store.User(id)?.NickName, Chips = Num(t.Chips.TryGetValue(id, out var c) ? c : t.StartingChips),
                        RebuyAddonCount = ((t.Rebuys.TryGetValue(id, out int r) ? r : 0) + (t.AddOns.Contains(id) ? 1 : 0)).ToString()
                    }),
                    objTourneyListPrize = Payouts(t),
                    objTourneyListTables = TourneyTables(t),
                    objTourneyListBlinds = b.Select(x => new { LevelNo = x.Level.ToString(), SmallBlind = Num(x.Sb), BigBlind = Num(x.Bb), Ante = Num(x.Ante) })
                });
            };
            h["GetClubTourneyStatusUpdateAPI"] = o =>
            {
                var t = TourneyOf(o);
                if (t == null || t.Status != "R") return Zero;
                if (S(o, "OperationMode") == "Cancel")
                {
                    t.Status = "C";
                    foreach (var u in t.Players.Select(store.User).Where(u => u != null)) u.Chips += t.BuyIn + t.Fee;
                }
                else if (S(o, "OperationMode") == "StartTime") t.Start = ((DateTime)F(o, "NewStartDate")).ToUniversalTime();
                else return Zero;
                return One;
            };
        }
    }
}
