// Stand-in for the game server (a game's server is not rebuilt): what the tournament pages read beyond
// Api.Tourney.cs. The lists and the details page get their states as words (Registering/Running/Finished/Cancelled;
// for the player: Register, Unregister, Enter, Late Reg., Observe, Finished, Cancelled), a free buy-in reads "Freeroll", the lobby
// holds a house freeroll, and a player can leave a tournament before it starts (UNREGISTERPLAYER).
// A tournament's rules come from its create request (Tournament.Settings, see below).
using System;
using System.Collections.Generic;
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
                r["TournamentState"] = t.Status == "C" ? "Cancelled" : t.Status == "F" ? "Finished" : t.Status == "A"
                    ? (joined && !t.Out.Contains(L(o, "UserId")) ? "Enter" : !joined && t.LateRegOpen ? "Late Reg." : "Observe") : (joined ? "Unregister" : "Register");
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
                row["Status"] = t.Status == "C" ? "Cancelled" : t.Status == "F" ? "Finished" : t.Status == "A" ? "Running" : "Registering";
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

    /// <summary>
    /// The rules a tournament's creator chose (CreateClubTournament's fields), each with the value that a
    /// tournament made without them (the house freeroll) plays by.
    /// </summary>
    public partial class Tournament
    {
        public double Setting(string name, double fallback) =>
            double.TryParse(Settings.GetValue(name, StringComparison.OrdinalIgnoreCase)?.ToString(), System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out var v) && v > 0 ? v : fallback;

        public bool IsSng => GameId == 8 || GameId == 10;
        /// <summary>NL, PL or BL, as the creator chose (GameType).</summary>
        public string Limit => Settings.GetValue("GameType", StringComparison.OrdinalIgnoreCase)?.ToString() is string limit && limit != "" ? limit : "NL";
        public double LevelMinutes => Setting("BlindUp", 10);
        public int MinPlayers => (int)Setting("MinPlayers", 2);
        public int LateLevels => (int)Setting("LateRegLevels", 0);
        public int TableSize => Math.Min(9, Math.Max(2, (int)Setting("TableSize", 9)));
        public int TimeToAct => (int)Setting("TimeToAct", 15);
        /// <summary>
        /// Rebuys a player may take (0 none, 1000 unlimited), each for RebuyCost, while the level is within RebuyPeriod
        /// (else the late registration's levels, at least 1).
        /// </summary>
        public int RebuysAllowed => (int)Setting("Rebuys", 0);
        public double RebuyCost => Setting("RebuyCost", BuyIn + Fee);
        public int RebuyLevels => (int)Setting("RebuyPeriod", Math.Max(1, LateLevels));
        /// <summary>A player at or below these chips is offered a rebuy.</summary>
        public double RebuyThreshold => Setting("RebuyThreshold", 0);
        /// <summary>The fee within a rebuy's cost: the share that the fee takes of the buy-in.</summary>
        public double RebuyFee => BuyIn + Fee == 0 ? 0 : Math.Floor(RebuyCost * Fee / (BuyIn + Fee));
        /// <summary>The add-on ("1.2x": 1.2 x AddonChips for AddonCost), offered once when the rebuy period is over.</summary>
        public double AddOnChips => double.TryParse(Settings.GetValue("AddOn", StringComparison.OrdinalIgnoreCase)?.ToString().TrimEnd('x'), System.Globalization.NumberStyles.Any,
            System.Globalization.CultureInfo.InvariantCulture, out var factor) ? factor * Setting("AddonChips", StartingChips) : 0;
        public double AddOnCost => Setting("AddonCost", BuyIn + Fee);

        /// <summary>Standard ("1") or turbo ("5") levels: the small blinds the app's blind popup shows; antes from level 5.</summary>
        public List<(int Level, double Sb, double Bb, double Ante)> Blinds()
        {
            var sbs = Setting("BlindStructure", 1) == 5 ? new[] { 10, 20, 30, 50, 75, 100, 150, 200, 300, 500 }
                : new[] { 10, 15, 20, 25, 30, 40, 50, 60, 80, 100, 150, 200, 300, 400, 500 };
            return sbs.Select((sb, i) => (i + 1, (double)sb, sb * 2.0, i < 4 ? 0 : Math.Floor(sb / 5.0))).ToList();
        }

        /// <summary>The level that the time since the start has reached (1 before it starts).</summary>
        public int Level => Started == default ? 1 : Math.Min(Blinds().Count, 1 + (int)((DateTime.UtcNow - Started).TotalMinutes / LevelMinutes));
        public double LevelSecondsLeft => Started == default ? LevelMinutes * 60 : LevelMinutes * 60 - (DateTime.UtcNow - Started).TotalSeconds % (LevelMinutes * 60);
        public bool LateRegOpen => Status == "A" && Level <= LateLevels;

        /// <summary>While a break is on (BreakForMinute after every BreakAfterEvery minutes since the start), its seconds left; else 0.</summary>
        public double BreakSecondsLeft
        {
            get
            {
                double play = Setting("BreakAfterEvery", 0) * 60, pause = Setting("BreakForMinute", 5) * 60;
                double into = Started == default ? 0 : (DateTime.UtcNow - Started).TotalSeconds % (play + pause);
                return play > 0 && into >= play ? play + pause - into : 0;
            }
        }

        public int RebuyCount => Rebuys.Values.Sum();
        /// <summary>The buy-ins (without fees), rebuys and add-ons that the prizes share; at least the guaranteed pool.</summary>
        public double Pool => Math.Max(Setting("GTDPrizePool", 0), BuyIn * Players.Count + RebuyCost * RebuyCount + AddOnCost * AddOns.Count);
        /// <summary>Places 1-3 take 50/30/20 % of the pool; a share that no place reached goes to the winner.</summary>
        public static readonly int[] Shares = { 50, 30, 20 };

        public List<long> Left => Players.Where(id => !Out.Contains(id)).ToList();
        /// <summary>Those still playing by their chips, then those out, the last out first.</summary>
        public List<long> Ranking => Left.OrderByDescending(id => Chips.TryGetValue(id, out var c) ? c : StartingChips).Concat(Enumerable.Reverse(Out)).ToList();
    }
}
