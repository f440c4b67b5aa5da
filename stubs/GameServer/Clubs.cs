// Stand-in for the game server (a game's server is not rebuilt): the club calls that Api.Club.cs answers with an
// empty shape, answered here. Club ratings are bought with the owner's diamonds and last their validity in days (the
// club list then shows the rating and, near or past its end, the expiry notice; the member list, the members and
// managers it allows); jackpot rewards are fixed settings; the owner sends credit to an agent and claims it back.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Api
    {
        class Rating { public int Id; public DateTime End; }

        readonly Dictionary<int, Rating> clubRatings = new Dictionary<int, Rating>();

        static readonly object[] RatingTiers =
        {
            new { ClubRatingId = 1, Validity = 30, Diamonds = 50.0, MemberCount = 100, ManagerCount = 1 },
            new { ClubRatingId = 2, Validity = 30, Diamonds = 100.0, MemberCount = 300, ManagerCount = 3 },
            new { ClubRatingId = 3, Validity = 30, Diamonds = 200.0, MemberCount = 500, ManagerCount = 5 }
        };

        void AddClubs()
        {
            var h = Handlers;
            h["GetClubRatings"] = o => J(new { ClubRatingList = RatingTiers });
            h["SubmitClubRatings"] = o =>
            {
                var club = store.Club(L(o, "ClubId"));
                var user = store.User(L(o, "UserId"));
                var tier = RatingTiers.Select(J).FirstOrDefault(t => (long)t["ClubRatingId"] == L(o, "ClubRatingsId"));
                if (club == null || user == null || tier == null || user.Diamonds < (double)tier["Diamonds"]) return Zero;
                user.Diamonds -= (double)tier["Diamonds"];
                clubRatings[club.Id] = new Rating { Id = (int)tier["ClubRatingId"], End = DateTime.UtcNow.AddDays((int)tier["Validity"]) };
                return One;
            };
            h["GetJackpotSettings"] = o => J(new
            {
                NLHJackpot = new[] { Level("Level 1", 500, 1000, 2000), Level("Level 2", 1000, 2000, 5000) },
                PLOJackpot = new[] { Level("Level 1", 300, 800, 1500), Level("Level 2", 800, 1500, 4000) },
                CoolerJackpot = new[] { new { NLH = "1000", PLO = "800" } }
            });

            // Credit between the club (its owner or manager) and an agent; what passes between an agent and his
            // players is left to Api.Club.cs.
            var agentTrade = h["SavePlayerTransactionHistoryForAgent"];
            h["SavePlayerTransactionHistoryForAgent"] = o =>
            {
                string fromType = S(o, "FromType"), toType = S(o, "ToType");
                bool send = fromType == "OWNER" && toType == "AGENT";
                if (!send && !(fromType == "AGENT" && toType == "OWNER")) return agentTrade(o);
                var club = store.Club(L(o, "ClubId"));
                var agent = club?.Member(L(o, "AgentUserId"));
                double amount = D(o, "CreditAmount");
                if (agent == null || amount <= 0 || (send ? club.Credit : agent.Credit) < amount) return null;
                club.Credit += send ? -amount : amount;
                agent.Credit += send ? amount : -amount;
                AddTrans(club, L(o, "FromID"), L(o, "ToID"), fromType, toType, amount, S(o, "Details"), agent.UserId);
                return ClubCredits(club, agent.UserId);
            };

            // A VIP card sent to a member (ShopItemDetails) carries its validity in days as a number.
            var vipCards = h["SendVIPCardList"];
            h["SendVIPCardList"] = o =>
            {
                var cards = vipCards(o);
                foreach (JObject card in cards["VIPList"] ?? new JArray())
                    card["Validity"] = int.TryParse(card["Validity_Value"]?.ToString(), out var days) ? days : 0;
                return cards;
            };

            // The club list carries each club's rating and, from three days before its end, the expiry notice.
            var clubList = h["GetClubList"];
            h["GetClubList"] = o =>
            {
                var list = clubList(o);
                foreach (JObject row in list["ClubListAll"] ?? new JArray())
                {
                    if (!clubRatings.TryGetValue((int)row["ClubId"], out var rating)) continue;
                    row["ClubRatings"] = rating.End > DateTime.UtcNow ? rating.Id : 0;
                    row["IsShowClubRatingNotification"] = (bool)row["IsMyClub"] && rating.End < DateTime.UtcNow.AddDays(3);
                    row["ClubLevelExpDate"] = rating.End.ToString("yyyy-MM-dd HH:mm:ss");
                }
                return list;
            };

            // The member list carries what the club's rating allows: TotalMember members, TotalManager more managers.
            var memberList = h["GetMyClubMembersListNew"];
            h["GetMyClubMembersListNew"] = o =>
            {
                var list = memberList(o);
                var club = store.Club(L(o, "ClubId"));
                var tier = club != null && clubRatings.TryGetValue(club.Id, out var rating) && rating.End > DateTime.UtcNow
                    ? J(RatingTiers[rating.Id - 1]) : null;
                list["TotalMember"] = tier == null ? 0 : (int)tier["MemberCount"];
                list["TotalManager"] = tier == null ? 0 : Math.Max(0, (int)tier["ManagerCount"] - club.Members.Count(m => m.Accepted && m.Role == "MANAGER"));
                return list;
            };
        }

        static object Level(string level, int quads, int straightFlush, int royalFlush) =>
            new { RewardLevel = level, Quads = quads.ToString(), StraightFlush = straightFlush.ToString(), RoyalFlush = royalFlush.ToString() };
    }
}
