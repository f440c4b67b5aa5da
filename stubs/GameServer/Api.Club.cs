// Stand-in for the game server (a game's server is not rebuilt): the HTTP API's clubs and unions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Api
    {
        // A member's figures come from his hands at the club's tables, his buy-ins there and the credit claimed back from him.
        object MemberRow(Club c, Member m)
        {
            var u = store.User(m.UserId);
            var hands = Hands(null, t => t.ClubId == c.Id).Where(x => x.Result.UserId == m.UserId).ToList();
            double buyIn = store.Tables.Where(t => t.ClubId == c.Id).Sum(t => BuyInOf(TableServer.Extras(t).BuyIns, m.UserId));
            return new
            {
                NickName = u?.NickName, m.UserId, PlayerClubCredit = m.Credit, IsClubOwner = m.Role == "OWNER", IsClubMember = m.Accepted,
                IsManager = m.Role == "MANAGER", IsAgent = m.Role == "AGENT", IsUnderAgent = m.AgentId != 0,
                Rake = hands.Sum(x => x.Result.Rake), Winnings = Chips(hands.Sum(x => x.Result.Balance)), Hand = HandCount(hands), Jackpot = 0, BuyIn = buyIn,
                ClaimBack = c.Trans.Where(t => t["FromID"].ToString() == m.UserId.ToString() && (string)t["FromType"] == "PLAYER").Sum(t => (double)t["Amount"]),
                m.Reason, ProfileImageURL = ImageUrl("user" + m.UserId)
            };
        }

        /// <summary>What the user bought in for at a table (its buy-ins by player name).</summary>
        double BuyInOf(Dictionary<string, double> buyIns, long userId) => buyIns.Where(b => store.FindUser(b.Key)?.Id == userId).Sum(b => b.Value);

        JObject ClubCredits(Club c, long userId)
        {
            var m = c?.Member(userId);
            return new JObject { ["TransHistory"] = new JArray(), ["ClubCredit"] = (c?.Credit ?? 0).ToString(), ["AgentCredit"] = (m?.Credit ?? 0).ToString() };
        }

        void AddTrans(Club c, long fromId, long toId, string fromType, string toType, double amount, string details, long agentId)
        {
            c.Trans.Add(new JObject
            {
                ["NickName"] = store.User(toId == 0 ? fromId : toId)?.NickName ?? "", ["Naration"] = details ?? "", ["Amount"] = amount,
                ["CreditTransDate"] = DateTime.Now.ToString("MM/dd/yyyy HH:mm"), ["FromType"] = fromType, ["ToType"] = toType,
                ["FromID"] = fromId.ToString(), ["ToID"] = toId.ToString(), ["AgentId"] = agentId
            });
        }

        JObject TransList(Club c, Func<JObject, bool> which, long userId)
        {
            var r = ClubCredits(c, userId);
            if (c != null) r["TransHistory"] = new JArray(c.Trans.Where(which).Reverse().Select(t => t.DeepClone()));
            return r;
        }

        /// <summary>The clubs asking to join the union that this club owns.</summary>
        IEnumerable<Club> UnionRequests(Club c) => store.Unions.Where(n => c != null && n.OwnerClubId == c.Id)
            .SelectMany(n => n.Clubs.Where(kv => !kv.Value).Select(kv => store.Club(kv.Key))).Where(x => x != null);

        /// <summary>The results recorded at the tables chosen, from FromDate up to ToDate (not included) when asked.</summary>
        List<(TableServer.HandResult Result, GameTable Table)> Hands(JObject o, Func<GameTable, bool> which)
        {
            DateTime Day(string name, DateTime none) => DateTime.TryParseExact(o == null ? null : S(o, name), "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : none;
            DateTime from = Day("FromDate", DateTime.MinValue), to = Day("ToDate", DateTime.MaxValue);
            return TableServer.Played(store).Select(r => (Result: r, Table: store.Table(r.TableId)))
                .Where(x => x.Table != null && which(x.Table) && x.Result.At.ToLocalTime() >= from && x.Result.At.ToLocalTime() < to).ToList();
        }

        /// <summary>The rake the hands took, each hand once.</summary>
        static double RakeOf(IEnumerable<(TableServer.HandResult Result, GameTable Table)> hands) =>
            hands.GroupBy(x => (x.Result.TableId, x.Result.Hand)).Sum(g => g.First().Result.HandRake);

        static int HandCount(IEnumerable<(TableServer.HandResult Result, GameTable Table)> hands) => hands.Select(x => (x.Result.TableId, x.Result.Hand)).Distinct().Count();

        static string Chips(double n) => n.ToString("0.##", CultureInfo.InvariantCulture);

        /// <summary>0 for a time in this week (from Monday), -1 for last week, and so on.</summary>
        static int Week(DateTime at)
        {
            DateTime Monday(DateTime d) => d.Date.AddDays(-(((int)d.DayOfWeek + 6) % 7));
            return (int)Math.Floor((Monday(at.ToLocalTime()) - Monday(DateTime.Now)).TotalDays / 7);
        }

        void AddClub()
        {
            var h = Handlers;
            // The HOME tab's club list (HomePageViewModel.GetClubList): ClubFilter {SkinID, UserId, VIPTitle} -> ShowClub.
            h["GetClubList"] = o =>
            {
                long uid = L(o, "UserId");
                var mine = store.Clubs.Where(c => c.Member(uid)?.Accepted == true).ToList();
                // A VIP card allows 1 (silver), 2 (gold) or 3 (platinum) clubs of one's own (GetVIPPrivilegeList's limits).
                string vip = store.User(uid)?.VIPTitle ?? "";
                int allowed = vip.StartsWith("Silver") ? 1 : vip.StartsWith("Gold") ? 2 : vip.StartsWith("Platinum") ? 3 : 0, owned = mine.Count(c => c.OwnerId == uid);
                return J(new
                {
                    ClubListAll = mine.Select(c =>
                    {
                        var m = c.Member(uid);
                        bool admin = m.Role == "OWNER" || m.Role == "MANAGER";
                        return new
                        {
                            ClubId = c.Id, ClubName = c.Name, ImageSource = ImageUrl("club" + c.Id), c.OwnerId, ClubNotice = c.Notice,
                            IsMyClub = m.Role == "OWNER", IsAgent = m.Role == "AGENT", IsManager = m.Role == "MANAGER",
                            ClubCredit = admin ? c.Credit : m.Credit, ManagerCredit = m.Credit,
                            IsNotification = c.NoticeTitle != "" && !c.NoticeSeen.Contains(uid), IsNewRequest = admin && (c.Members.Any(x => !x.Accepted) || UnionRequests(c).Any()),
                            MemberCount = c.Members.Count(x => x.Accepted), ClubRatings = 0, ImageURL = ImageUrl("club" + c.Id),
                            IsUnion = c.UnionId != 0, ClubType = 0, c.UnionId, MainUnionClubId = store.Unions.FirstOrDefault(n => n.Id == c.UnionId)?.OwnerClubId ?? 0,
                            IsShowClubRatingNotification = false, ClubLevelExpDate = ""
                        };
                    }),
                    ClubCount = owned.ToString(), VIPClubCount = Math.Max(allowed - owned, 0).ToString(), TotalClub = allowed.ToString()
                });
            };
            h["CreateClub"] = o =>
            {
                var owner = store.User(L(o, "OwnerId"));
                string name = S(o, "ClubName")?.Trim();
                if (owner == null || string.IsNullOrEmpty(name)) return Zero;
                if (store.Clubs.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))) return Exists;
                if (owner.Diamonds < D(o, "DiamondDeduct")) return Zero;
                owner.Diamonds -= D(o, "DiamondDeduct");
                var club = new Club { Id = store.NextId(), Name = name, OwnerId = owner.Id, Notice = S(o, "ClubNotice") ?? "" };
                club.Members.Add(new Member { UserId = owner.Id, Role = "OWNER", Accepted = true });
                store.Clubs.Add(club);
                SaveImage("club" + club.Id, o);
                return One;
            };
            h["UpdateClub"] = o =>
            {
                var club = store.Club(L(o, "UpdateClubId"));
                var owner = store.User(L(o, "OwnerId"));
                string name = S(o, "ClubName")?.Trim();
                if (club == null || string.IsNullOrEmpty(name)) return Zero;
                if (store.Clubs.Any(c => c != club && string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))) return Exists;
                if (owner != null) owner.Diamonds -= Math.Min(owner.Diamonds, D(o, "DiamondDeduct"));
                club.Name = name;
                club.Notice = S(o, "ClubNotice") ?? club.Notice;
                return One;
            };
            h["UploadClubImage"] = o => SaveImage("club" + L(o, "ClubId"), o);
            h["SerachClubId"] = o =>
            {
                var c = int.TryParse(S(o, "ClubId"), out var id) ? store.Club(id) : null;
                return c == null ? null : J(new { ClubId = c.Id, ClubName = c.Name, ImageSource = ImageUrl("club" + c.Id), OwnerId = (int)c.OwnerId, OwnerName = store.User(c.OwnerId)?.NickName, ImageURL = ImageUrl("club" + c.Id) });
            };
            h["JoinClub"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                long uid = L(o, "UserId");
                if (c == null || store.User(uid) == null) return Zero;
                if (c.Member(uid) != null) return Exists;
                c.Members.Add(new Member { UserId = uid, Reason = S(o, "Reason") ?? "", Credit = D(o, "ClubCredit") });
                c.Mails.Add(new JObject
                {
                    ["EmailId"] = store.NextId(), ["MsgFrom"] = store.User(uid).NickName, ["Email_Subject"] = "Join request",
                    ["Email_Message"] = store.User(uid).NickName + " asks to join the club. " + (S(o, "Reason") ?? ""), ["MessageDate"] = DateTime.Now.ToString("MM/dd/yyyy HH:mm"), ["IsReadEmail"] = false
                });
                return One;
            };
            h["ClubDetailsCredit"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                var m = c?.Member(L(o, "UserId"));
                return J(new { ClubCredit = (c?.Credit ?? 0).ToString(), AgentCredit = (m?.Credit ?? 0).ToString(), PlayerCredit = (m?.Credit ?? 0).ToString() });
            };
            h["GetMyClubMembersListNew"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                var ms = c?.Members ?? new List<Member>();
                // A club asking to join the club's union is a request of its owner.
                var unionRequests = UnionRequests(c).Select(x => new Member { UserId = x.OwnerId, Reason = "Club " + x.Name + " asks to join the union" });
                return J(new
                {
                    ObjClubMemberList = ms.Where(m => m.Accepted).Select(m => MemberRow(c, m)),
                    ObjClubNewMemberList = ms.Where(m => !m.Accepted).Concat(unionRequests).Select(m => MemberRow(c, m)),
                    TotalManager = ms.Count(m => m.Accepted && m.Role == "MANAGER"), TotalMember = ms.Count(m => m.Accepted)
                });
            };
            h["ClubMemberAcceptOrReject"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                var m = c?.Member(L(o, "UserId"));
                var applying = m == null || m.Accepted ? UnionRequests(c).FirstOrDefault(x => x.OwnerId == L(o, "UserId")) : null;
                if (applying != null)
                {
                    // The union owner's club answers a club's request to join its union.
                    var n = store.Unions.First(x => x.OwnerClubId == c.Id);
                    n.Clubs.Remove(applying.Id);
                    if (S(o, "OperationMode") != "ACCEPT") return One;
                    if (applying.UnionId != 0) return Zero;   // it joined another union meanwhile
                    n.Clubs[applying.Id] = true;
                    applying.UnionId = n.Id;
                    return One;
                }
                if (m == null) return Zero;
                if (S(o, "OperationMode") == "ACCEPT") m.Accepted = true; else c.Members.Remove(m);
                return One;
            };
            h["OnSetPlayerRole"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                var m = c?.Member(L(o, "UserId"));
                if (m == null || m.Role == "OWNER") return Zero;
                switch (S(o, "OperationMode"))
                {
                    case "MANAGER": m.Role = "MANAGER"; break;
                    case "AGENT": m.Role = "AGENT"; break;
                    case "NONE": m.Role = "PLAYER"; break;
                    case "DELETE": c.Members.Remove(m); c.Credit += m.Credit; break;
                    default: return Zero;
                }
                foreach (var x in c.Members.Where(x => x.AgentId == m.UserId && m.Role != "AGENT")) x.AgentId = 0;
                return One;
            };
            h["GetAgentDownLineList"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                long agent = L(o, "UserId");
                var rows = (c?.Members ?? new List<Member>()).Where(m => m.Accepted && m.Role == "PLAYER" && (m.AgentId == 0 || m.AgentId == agent));
                return J(new
                {
                    ObjAgentDownLineList = rows.Select(m => new
                    {
                        NickName = store.User(m.UserId)?.NickName, m.UserId, ClubCredit = m.Credit, ProfileImageURL = ImageUrl("user" + m.UserId),
                        IsAlreadyDownline = m.AgentId == agent, RefAgentId = m.AgentId.ToString(), ImageOpacity1 = m.AgentId == agent ? 0 : 1, ImageOpacity2 = m.AgentId == agent ? 1 : 0
                    })
                });
            };
            h["OnAddMembersUnderAgent"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                if (c == null) return Zero;
                long agent = L(o, "RefAgentId");
                foreach (var id in (F(o, "ArrSelectedUserId") as JArray ?? new JArray()).Select(t => (long)t)) { var m = c.Member(id); if (m != null) m.AgentId = agent; }
                foreach (var id in (F(o, "ArrUnSelectedUserId") as JArray ?? new JArray()).Select(t => (long)t)) { var m = c.Member(id); if (m != null && m.AgentId == agent) m.AgentId = 0; }
                return One;
            };
            h["GetClubAgentMembersList"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                long agent = L(o, "UserId");
                return J(new { ObjAgentMemberList = (c?.Members ?? new List<Member>()).Where(m => m.Accepted && m.AgentId == agent).Select(m => MemberRow(c, m)) });
            };
            h["GetClubAgentChartDetails"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                long agent = L(o, "UserId");
                // The rake the agent's players paid at the club's tables.
                var paid = Hands(null, t => t.ClubId == c?.Id).Where(x => c.Member(x.Result.UserId)?.AgentId == agent).ToList();
                string Paid(int week) => Chips(paid.Where(x => Week(x.Result.At) == week).Sum(x => x.Result.Rake));
                return J(new { TotalRake = Chips(paid.Sum(x => x.Result.Rake)), LastWeek = Paid(-1), ThisWeek = Paid(0), AgentPlayerCount = (c?.Members.Count(m => m.AgentId == agent) ?? 0).ToString() });
            };
            // An agent sends ("S") chips to a player of theirs or takes ("R") them back.
            h["SavePlayerTransactionHistoryForAgent"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                long agentId = L(o, "AgentUserId") != 0 ? L(o, "AgentUserId") : L(o, "FromID");
                Member agent = c?.Member(agentId), player = c?.Member(S(o, "TransType") == "R" ? L(o, "FromID") : L(o, "ToID"));
                double amount = D(o, "CreditAmount");
                if (agent == null || player == null || amount <= 0) return null;
                Member from = S(o, "TransType") == "R" ? player : agent, to = from == agent ? player : agent;
                if (from.Credit < amount) return null;
                from.Credit -= amount;
                to.Credit += amount;
                AddTrans(c, from.UserId, to.UserId, S(o, "FromType"), S(o, "ToType"), amount, S(o, "Details"), agentId);
                return ClubCredits(c, agentId);
            };
            h["ListPlayerTransactionHistoryForAgent"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                long agent = L(o, "AgentUserId");
                return S(o, "OperationType") == "CounterList" ? TransList(c, t => true, agent) : TransList(c, t => (long)t["AgentId"] == agent, agent);
            };
            h["AgentTradeList"] = o => { long a = L(o, "AgentUserId"); return TransList(store.Club(L(o, "ClubId")), t => (long)t["AgentId"] == a, a); };
            h["PlayerTradeList"] = o => { long a = L(o, "AgentUserId"); return TransList(store.Club(L(o, "ClubId")), t => t["FromID"].ToString() == a.ToString() || t["ToID"].ToString() == a.ToString(), a); };
            // The counter: the owner/manager sends out ("S") club chips to members, with commission, or claims them
            // back ("R"); an agent does the same from their own credit, without commission.
            JToken SendOutClaimBack(JObject o, bool byAgent)
            {
                var c = store.Club(L(o, "ClubId"));
                long me = S(o, "TransType") == "R" ? L(o, "ToID") : L(o, "FromID");
                var agent = byAgent ? c?.Member(me) : null;
                double amount = D(o, "CreditAmount");
                var ids = (F(o, "ArrUserId") as JArray ?? new JArray()).Select(t => (long)t).ToList();
                if (c == null || amount <= 0 || ids.Count == 0 || (byAgent && agent == null)) return null;
                foreach (var id in ids)
                {
                    var m = c.Member(id);
                    if (m == null) continue;
                    if (S(o, "TransType") == "R")
                    {
                        double take = Math.Min(amount, m.Credit);
                        m.Credit -= take;
                        if (byAgent) agent.Credit += take; else c.Credit += take;
                        AddTrans(c, id, me, "PLAYER", S(o, "ToType"), take, S(o, "Details"), byAgent ? me : 0);
                    }
                    else
                    {
                        // The owner's or manager's send costs the club the commission too (GetCommonSettings' percentage).
                        double cost = byAgent ? amount : Math.Round(amount * (1 + SendOutCommPer / 100), 2);
                        if ((byAgent ? agent.Credit : c.Credit) < cost) return null;
                        if (byAgent) agent.Credit -= amount; else c.Credit -= cost;
                        m.Credit += amount;
                        AddTrans(c, me, id, S(o, "FromType"), "PLAYER", amount, S(o, "Details"), byAgent ? me : 0);
                    }
                }
                var r = ClubCredits(c, me);
                if (byAgent) r["ClubCredit"] = agent.Credit.ToString();
                return r;
            }
            h["SendOutClaimBackbyOwner"] = o => SendOutClaimBack(o, false);
            h["SendOutClaimBackbyAgent"] = o => SendOutClaimBack(o, true);
            h["BuyClubChips"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                var owner = c == null ? null : store.User(c.OwnerId);
                if (owner == null || owner.Diamonds < D(o, "DeductDiamonds")) return Zero;
                owner.Diamonds -= D(o, "DeductDiamonds");
                c.Credit += D(o, "CreditChips");
                return One;
            };
            h["SendNotificationToMembers"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                if (c == null) return Zero;
                if (S(o, "Mode") == "SEEN") c.NoticeSeen.Add(L(o, "UserId"));
                else { c.NoticeTitle = S(o, "NotificationTitle") ?? ""; c.NoticeContent = S(o, "NotificationContent") ?? ""; c.NoticeSeen.Clear(); c.NoticeSeen.Add(L(o, "UserId")); }
                return One;
            };
            h["LastNotification"] = o => { var c = store.Club(L(o, "ClubId")); return J(new { NotificationTitle = c?.NoticeTitle ?? "", NotificationContent = c?.NoticeContent ?? "" }); };
            h["DisbandMyClub"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                if (c == null || c.OwnerId != L(o, "UserId")) return Zero;
                store.Clubs.Remove(c);
                store.Tables.RemoveAll(t => t.ClubId == c.Id);
                return One;
            };
            h["EmailList"] = o => J(new { ObjEmailTabItemList = (JToken)new JArray(store.Club(L(o, "ClubId"))?.Mails.Select(m => m.DeepClone()) ?? new JToken[0]) });
            h["ClubEmailUpdateOrDelete"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                var mail = c?.Mails.FirstOrDefault(m => (long)m["EmailId"] == L(o, "EmailId"));
                if (mail == null) return Zero;
                if (S(o, "OperationMode") == "DELETE") c.Mails.Remove(mail); else mail["IsReadEmail"] = true;
                return One;
            };
            JToken Quit(JObject o, string role)
            {
                var c = store.Club(L(o, "ClubId"));
                var m = c?.Member(L(o, "UserId"));
                if (m == null || m.Role == "OWNER") return Zero;
                if (role == "PLAYER") { c.Members.Remove(m); c.Credit += m.Credit; }
                else m.Role = "PLAYER";
                foreach (var x in c.Members.Where(x => x.AgentId == m.UserId)) x.AgentId = 0;
                return One;
            }
            h["QuitClubAgent"] = o => Quit(o, "AGENT");
            h["QuitClubManager"] = o => Quit(o, "MANAGER");
            h["QuitClubPlayer"] = o => Quit(o, "PLAYER");
            // Club data: the hands played at the club's tables (at one table for GetClubGameData) on the days asked.
            h["ShowClubAdminDetails"] = o =>
            {
                var hands = Hands(null, t => t.ClubId == L(o, "ClubId"));
                return J(new { Games = store.Tables.Count(t => t.ClubId == L(o, "ClubId")).ToString(), Rake = Chips(RakeOf(hands)), Hands = HandCount(hands).ToString() });
            };
            h["GetClubTableHandsData"] = o =>
            {
                var hands = Hands(o, t => t.ClubId == L(o, "ClubId"));
                return J(new
                {
                    ObjClubHandsDataList = hands.GroupBy(x => x.Table).Select(g => new
                    {
                        TableID = g.Key.Id, PlayInTime = g.Min(x => x.Result.At).ToLocalTime().ToString("HH:mm"), PlayDate = g.Min(x => x.Result.At).ToLocalTime().ToString("MM/dd/yyyy"),
                        Blinds = Chips(g.Key.SmallBlind) + "/" + Chips(g.Key.BigBlind), RakePercent = Chips(g.Key.RakePercent), PlayerRake = Chips(RakeOf(g)), GameType = g.First().Result.Omaha ? "PLO" : "NLH"
                    }),
                    TotalRake = Chips(RakeOf(hands)), HandsCount = HandCount(hands).ToString()
                });
            };
            h["GetClubGameData"] = o =>
            {
                var t = store.Table(L(o, "TableId"));
                var hands = Hands(o, x => x == t);
                var buyIns = t == null ? new Dictionary<string, double>() : TableServer.Extras(t).BuyIns;   // kept under the store's lock
                return J(new
                {
                    ObjClubTableHandsList = hands.GroupBy(x => x.Result.UserId).Select(g => new
                    {
                        NickName = store.User(g.Key)?.NickName, UserId = g.Key.ToString(), HandsCount = g.Count().ToString(), Winning = Chips(g.Sum(x => x.Result.Balance)),
                        BuyIn = Chips(BuyInOf(buyIns, g.Key)), Rake = Chips(g.Sum(x => x.Result.Rake)), ProfileImageURL = ImageUrl("user" + g.Key)
                    }),
                    Blinds = t == null ? "" : Chips(t.SmallBlind) + "/" + Chips(t.BigBlind), RakePecent = Chips(t?.RakePercent ?? 0), TableShowTime = Chips(t?.ShowTime ?? 0),
                    BuyIn = Chips(buyIns.Values.Sum()), TotalRake = Chips(RakeOf(hands))
                });
            };
            h["ExportClubData"] = o =>
            {
                Console.WriteLine($"MAIL to {S(o, "EmailId")}: the data of club {L(o, "ClubId")} from {S(o, "StartDate")} to {S(o, "EndDate")}");
                return One;
            };

            // Unions: a club creates one, other clubs ask to join it; the union owner's club answers in its member
            // requests (GetMyClubMembersListNew, ClubMemberAcceptOrReject), and a member club may quit.
            object UnionResult(Union n) => n == null ? null : new
            {
                UnionID = n.Id, UnionName = n.Name, ClubId = n.OwnerClubId, OwnerName = store.User(store.Club(n.OwnerClubId)?.OwnerId ?? 0)?.NickName
            };
            h["UpdateClubToUnion"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                if (c == null) return "Club not found";
                if (c.UnionId != 0) return "Club is already in a union";
                var n = new Union { Id = store.NextId(), OwnerClubId = c.Id, Name = c.Name + " Union" };
                n.Clubs[c.Id] = true;
                store.Unions.Add(n);
                c.UnionId = n.Id;
                return "SUCCESSFULLY CREATED UNION";
            };
            h["GetUnionDetails"] = o => { var c = store.Club(L(o, "ClubId")); var r = UnionResult(store.Unions.FirstOrDefault(n => n.Id == c?.UnionId)); return r == null ? null : J(r); };
            h["SerachUnionId"] = o => { var r = UnionResult(store.Unions.FirstOrDefault(n => n.Id.ToString() == S(o, "ClubId"))); return r == null ? null : J(r); };
            h["JoinUnion"] = o =>
            {
                var n = store.Unions.FirstOrDefault(x => x.Id == L(o, "UnionId"));
                var c = store.Club(L(o, "ClubId"));
                if (n == null || c == null || c.UnionId != 0 || n.Clubs.ContainsKey(c.Id)) return Zero;
                n.Clubs[c.Id] = false;
                return One;
            };
            h["QuitUnion"] = o =>
            {
                var n = store.Unions.FirstOrDefault(x => x.Id == L(o, "UnionId"));
                var c = store.Club(L(o, "ClubId"));
                if (n == null || c == null || c.Id == n.OwnerClubId || !n.Clubs.Remove(c.Id)) return Zero;
                c.UnionId = 0;
                return One;
            };
            h["DisbandMyUnion"] = o =>
            {
                var n = store.Unions.FirstOrDefault(x => x.OwnerClubId == L(o, "ClubId") && store.Club(x.OwnerClubId)?.OwnerId == L(o, "UserId"));
                if (n == null) return Zero;
                foreach (var c in store.Clubs.Where(c => c.UnionId == n.Id)) c.UnionId = 0;
                store.Unions.Remove(n);
                return One;
            };
            IEnumerable<object> UnionClubs(long unionId)
            {
                var n = store.Unions.FirstOrDefault(x => x.Id == unionId);
                return (n?.Clubs.Where(kv => kv.Value) ?? Enumerable.Empty<KeyValuePair<int, bool>>()).Select(kv => store.Club(kv.Key)).Where(c => c != null).Select(c =>
                {
                    // The players' winnings and the rake of the hands at the club's tables: all, this week, last week.
                    var hands = Hands(null, t => t.ClubId == c.Id);
                    string Won(int? week) => Chips(hands.Where(x => week == null || Week(x.Result.At) == week).Sum(x => x.Result.Balance));
                    string Rake(int? week) => Chips(RakeOf(hands.Where(x => week == null || Week(x.Result.At) == week)));
                    return (object)new
                    {
                        ClubId = c.Id, c.Name, ClubName = c.Name, ImageSource = ImageUrl("club" + c.Id), Winnings = Won(null), Rake = Rake(null),
                        CWeekWinnings = Won(0), CWeekRake = Rake(0), LWeekWinnings = Won(-1), LWeekRake = Rake(-1)
                    };
                });
            }
            h["GetUnionMemberListData"] = o => J(UnionClubs(L(o, "UnionId")));
            h["GetUnionMemberListDataForClub"] = o => J(UnionClubs(L(o, "UnionId")).Where(c => ((dynamic)c).ClubId == L(o, "ClubId")));
            h["GetUnionMemberListDataForClubPlayer"] = o =>
            {
                var c = store.Club(L(o, "ClubId"));
                var hands = Hands(null, t => t.ClubId == c?.Id);
                return J((c?.Members ?? new List<Member>()).Where(m => m.Accepted).Select(m => new
                {
                    PlayerName = store.User(m.UserId)?.NickName, Winnings = hands.Where(x => x.Result.UserId == m.UserId).Sum(x => x.Result.Balance),
                    Rake = hands.Where(x => x.Result.UserId == m.UserId).Sum(x => x.Result.Rake)
                }));
            };
        }
    }
}
