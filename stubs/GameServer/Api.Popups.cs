// Stand-in for the game server (a game's server is not rebuilt): the HTTP calls of the table's popups. Hands and
// buy-in requests come from the table socket (TableServer.Popups.cs). A player's career figures are counted from
// the hands the tables recorded: VIPI the share of hands he put chips in before the flop of his own will, PFR the
// share he raised before the flop; the other figures stay 0.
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
                string id = L(o, "UserId").ToString();
                int hands = 0, voluntary = 0, raised = 0, tables = 0;
                foreach (var t in store.Tables)
                {
                    var x = TableServer.Extras(t);
                    lock (x)
                    {
                        var mine = x.Hands.Values.Select(r => r.First?["GHH"]?.Where(a => (string)a["Userid"] == id).Select(a => (int)a["ActionType"]).ToList())
                            .Where(a => a != null && a.Count > 0).ToList();
                        hands += mine.Count;
                        tables += mine.Count > 0 ? 1 : 0;
                        voluntary += mine.Count(a => a.Any(code => code == 7 || code == 8 || code == 9 || code == 13));
                        raised += mine.Count(a => a.Any(code => code == 8 || code == 13));
                    }
                }
                string Share(int n) => hands == 0 ? "0" : (100 * n / hands).ToString();
                return J(new
                {
                    VIPI = Share(voluntary), TotalGames = tables.ToString(), TotalHands = hands.ToString(), VIPStatus = store.User(L(o, "UserId"))?.VIPTitle ?? "",
                    WTSD = "0", WSSD = "0", CBET = "0", BET3 = "0", PFR = Share(raised), Winner = "0", Fish = "0"
                });
            };
        }
    }
}
