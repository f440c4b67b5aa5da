// Stand-in for the game server (a game's server is not rebuilt): the club calls Api.Club.cs answers with an
// empty shape. Club ratings are bought with the owner's diamonds and last their validity in days (the club
// list then shows the rating and, near or past its end, the expiry notice); jackpot rewards are fixed settings.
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
            new { ClubRatingId = 1, Validity = 30, Diamonds = 50.0, MemberCount = 100 },
            new { ClubRatingId = 2, Validity = 30, Diamonds = 100.0, MemberCount = 300 },
            new { ClubRatingId = 3, Validity = 30, Diamonds = 200.0, MemberCount = 500 }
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
        }

        static object Level(string level, int quads, int straightFlush, int royalFlush) =>
            new { RewardLevel = level, Quads = quads.ToString(), StraightFlush = straightFlush.ToString(), RoyalFlush = royalFlush.ToString() };
    }
}
