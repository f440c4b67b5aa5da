// Stand-in for the game server (a game's server is not rebuilt): the HTTP API's HOME tab calls. The cash lobby
// lists the tables of one game (TableFilter.TableType "TX" Hold'em, "OH" Omaha, else all); Play Now picks the
// lobby table with a free seat that has the most players; a private table (CreateGamesTable with IsPrivateTable)
// is found by its number while its time (TableShowTime hours from its creation) lasts, and waits for its owner's Start.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Api
    {
        static bool OfGame(GameTable t, string tableType) =>
            tableType == "TX" ? t.GameId == 1 || t.GameId == 13 : tableType == "OH" ? t.GameId == 2 || t.GameId == 14 : true;

        static TimeSpan TimeLeft(GameTable t) => t.Created.AddHours(t.ShowTime) - DateTime.Now;

        GameTable PrivateTable(long id) => store.Tables.FirstOrDefault(t => t.Id == id && t.IsPrivate && TimeLeft(t) > TimeSpan.Zero);

        void AddHome()
        {
            var h = Handlers;
            h["GetPlayNowTable"] = o =>
            {
                var t = store.Tables.Where(x => x.ClubId == 0 && !x.IsPrivate && x.Seats.Count < x.MaxPlayers).OrderByDescending(x => x.Seats.Count).FirstOrDefault();
                return t == null ? null : J(LobbyTableRow(t, L(o, "UserId")));
            };
            // The player's own private table that is still running, with the time it has left ("H:mm:ss").
            h["GetHomeGamesData"] = o =>
            {
                var t = store.Tables.LastOrDefault(x => x.OwnerId == L(o, "UserId") && PrivateTable(x.Id) != null);
                if (t == null) return null;
                var row = (JObject)J(LobbyTableRow(t, L(o, "UserId")));
                row["TimeLeft"] = TimeLeft(t).ToString(@"h\:mm\:ss");
                return row;
            };
            h["GetJoinPrivateTableData"] = o =>
            {
                var t = PrivateTable(L(o, "TableId"));
                return t == null ? null : J(LobbyTableRow(t, L(o, "UserId")));
            };
        }
    }
}
