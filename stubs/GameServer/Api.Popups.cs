// Stand-in for the game server (a game's server is not rebuilt): the HTTP calls of the table's popups. Hands and
// buy-in requests come from the table socket (TableServer.Popups.cs). A player's career figures (ProfileData) are
// those of the CAREER tab (Api.Career.cs) over all the hands he played; Winner and Fish stay 0. The table's count of
// a seat's emoji (FEATUREDITEMCOUNT) is what its user bought in the shop (PurchaseItem) less what he sent.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Api
    {
        /// <summary>Colour notes: (user, other user) -> (tag, colour).</summary>
        public readonly Dictionary<(long, long), (string Tag, string Color)> ColorNotes = new Dictionary<(long, long), (string, string)>();

        void AddPopups()
        {
            var h = Handlers;
            h["GetHandDetailsData"] = o =>
            {
                foreach (var t in Enumerable.Reverse(store.Tables))
                {
                    var x = TableServer.Extras(t);
                    lock (x)
                        if (x.Hands.TryGetValue(L(o, "HandId"), out var rounds))
                            return new JObject { ["ObjGamestatus"] = rounds.DeepClone() };
                }
                return J(new { ObjGamestatus = new object[0] });
            };
            h["GetAuthorisedPlayerList"] = o =>
            {
                var t = store.Table(L(o, "TableId"));
                var requests = t == null ? new List<(Session Session, string Name, int Seat)>() : TableServer.Extras(t).Requests.ToList();
                return J(new { PlayerList = requests.Select(r => new { UserId = r.Session.User.Id.ToString(), NickName = r.Session.User.NickName ?? r.Session.User.UserName, ProfileImageURL = ImageUrl("user" + r.Session.User.Id) }) });
            };
            h["UpdateClubTable"] = o =>
            {
                var t = store.Table(L(o, "TableId"));
                if (t == null) return Zero;
                switch (S(o, "OperationMode"))
                {
                    case "STARTTABLE": t.IsStarted = true; break;
                    case "AUTHORISEDBUYIN": t.AuthorisedToBuyIn = B(o, "IsAuthorisedBuyIn"); break;
                    case "EXTENDTABLEDURATION":
                        if (D(o, "TableShowTime") <= 0) return Zero;
                        t.ShowTime += D(o, "TableShowTime");
                        break;
                    case "DISBANDTABLE":
                        var close = TableServer.Extras(t).Close;
                        if (close != null) System.Threading.Tasks.Task.Run(close);
                        else store.Tables.Remove(t);
                        break;
                }
                return One;
            };
            h["PlayerColorNote"] = o =>
            {
                if (store.User(L(o, "UserId")) == null || store.User(L(o, "OtherUserId")) == null) return Zero;
                ColorNotes[(L(o, "UserId"), L(o, "OtherUserId"))] = (S(o, "Tag") ?? "", S(o, "ColorCode") ?? "");
                return One;
            };
            h["ProfileData"] = o =>
            {
                var figures = Figures(L(o, "UserId"), TableServer.Played(store).Where(r => r.UserId == L(o, "UserId")).ToList());
                figures.Merge(J(new { VIPStatus = store.User(L(o, "UserId"))?.VIPTitle ?? "", Winner = "0", Fish = "0" }));
                return figures;
            };
        }
    }

    public partial class TableServer
    {
        /// <summary>FEATUREDITEMCOUNT: the emoji the seat's user bought in the shop and has not used yet, and his time banks.</summary>
        string FeaturedItems(int seat, Seat p)
        {
            lock (store.Lock) return $"FEATUREDITEMCOUNT\t{seat}\t{(p.Session?.User?.Items.TryGetValue("Emoji", out var n) == true ? n : 0)}\t{p.TimeBanks}";
        }

        /// <summary>An emoji sent at the table uses one of those bought; the table sees the count left.</summary>
        void UseEmoji(Game g, int seat, Seat p)
        {
            lock (store.Lock)
                if (p.Session?.User?.Items.TryGetValue("Emoji", out var n) == true && n > 0) p.Session.User.Items["Emoji"] = n - 1;
            All(g, FeaturedItems(seat, p));
        }
    }
}
