// Stand-in for the game server (a game's server is not rebuilt): what the tournament pages read beyond
// Api.Tourney.cs. The lists and the details page get their states as words (Registering/Running/Cancelled;
// for the player: Register, Unregister, Enter, Observe, Cancelled), a free buy-in reads "Freeroll", the lobby
// holds a house freeroll, and a player can leave a tournament before it starts (UNREGISTERPLAYER).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Api
    {
        void AddTournaments()
        {
            if (!store.Tournaments.Any(t => t.ClubId == 0))
                store.Tournaments.Add(new Tournament { Id = store.NextId(), Name = "Daily Freeroll", GameId = 9, MaxPlayers = 90 });
            Wrap("GetMttTables", (o, r) => ListRows(r["MTTGameTables"]));
            Wrap("TableListInClubNew", (o, r) => ListRows(r["MTTList"]));
            Wrap("GetTournamentInfo", (o, r) =>
            {
                var t = TourneyOf(o);
                bool joined = t.Players.Contains(L(o, "UserId"));
                r["TournamentState"] = t.Status == "C" ? "Cancelled" : t.Status == "A" ? (joined ? "Enter" : "Observe") : (joined ? "Unregister" : "Register");
                r["BuyIn"] = BuyInWord(t);
                r["TourType"] = r["TourneyType"];
            });
        }

        /// <summary>Runs a handler, then lets the reply be reworked (when it is an object).</summary>
        void Wrap(string name, System.Action<JObject, JObject> after)
        {
            var inner = Handlers[name];
            Handlers[name] = o =>
            {
                var reply = inner(o);
                if (reply is JObject r) after(o, r);
                return reply;
            };
        }

        void ListRows(JToken rows)
        {
            foreach (JObject row in rows ?? new JArray())
            {
                var t = store.Tournament((long)row["TourID"]);
                row["Status"] = t.Status == "C" ? "Cancelled" : t.Status == "A" ? "Running" : "Registering";
                row["BuyInPts"] = BuyInWord(t);
            }
        }

        string BuyInWord(Tournament t) => t.BuyIn + t.Fee == 0 ? "Freeroll" : BuyInText(t);

        /// <summary>Takes a player off a tournament that has not started and gives the buy-in back.</summary>
        public bool Unregister(Tournament t, User u)
        {
            if (t == null || u == null || t.Status != "R" || !t.Players.Remove(u.Id)) return false;
            u.Chips += t.BuyIn + t.Fee;
            return true;
        }
    }
}
