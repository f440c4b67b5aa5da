// Stand-in for the game server (a game's server is not rebuilt): the HTTP API's notice banners (NOTICE tab) and
// daily login rewards. Notices are what was added to Notices (nothing at start). The reward of login day N (the
// lobby socket counts the days, 1 to 7) is N x 1000 chips, and it can be claimed once a day; once it is taken, the
// login answers day 0, so the app does not offer it again that day.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Api
    {
        /// <summary>The notice banners: the banner's image and the page it opens ("" for none).</summary>
        public readonly List<(string ImageName, string NoticeURL)> Notices = new List<(string, string)>();
        // User id -> the day its reward was last claimed.
        readonly Dictionary<long, DateTime> rewardTaken = new Dictionary<long, DateTime>();

        static double Reward(int day) => day * 1000;

        public bool RewardTakenToday(User u) => rewardTaken.TryGetValue(u.Id, out var day) && day == DateTime.Now.Date;

        void AddProfile()
        {
            var h = Handlers;
            h["GetNotifyBannerData"] = o => J(new { ObjNoticeMemberList = Notices.Select(n => new { n.ImageName, n.NoticeURL }) });
            h["ShowDailyRewardsList"] = o =>
            {
                var user = store.User(L(o, "UserId"));
                if (user == null || user.LoginDay == 0) return J(new { ObjRewardsList = (object)null });
                bool taken = RewardTakenToday(user);
                return J(new
                {
                    ObjRewardsList = Enumerable.Range(1, 7).Select(d => new
                    {
                        Day = d.ToString(), Chips = Reward(d).ToString(), ChipImage = "Chip" + d,
                        IsSelectedDay = d == user.LoginDay, IsTaken = d < user.LoginDay || (d == user.LoginDay && taken)
                    })
                });
            };
            h["SaveDailyLoginRewards"] = o =>
            {
                // Credits the reward of the player's own login day, whatever amount the request names, once a day.
                var user = store.User(L(o, "ToID"));
                if (user == null || user.LoginDay == 0 || S(o, "LoginDay") != user.LoginDay.ToString() || RewardTakenToday(user)) return Zero;
                user.Chips += Reward(user.LoginDay);
                rewardTaken[user.Id] = DateTime.Now.Date;
                return One;
            };
        }
    }
}
