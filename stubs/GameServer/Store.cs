// Stand-in for the game server (a game's server is not rebuilt): the in-memory store that the HTTP API,
// the lobby socket and the table socket share. Nothing is saved; a restart starts empty.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class User
    {
        public long Id;
        public string UserName, Password, NickName, Email = "", VIPTitle = "", ProfileImage = "";
        public double Chips = 10000, Diamonds = 100;
        public int LoginDay, NickChanges;
        public DateTime LastLogin;
        public Dictionary<string, int> Items = new Dictionary<string, int>();
    }

    public class Member
    {
        public long UserId;
        public string Role = "PLAYER";          // OWNER, MANAGER, AGENT, PLAYER
        public bool Accepted;
        public double Credit;
        public long AgentId;
        public string Reason = "";
    }

    public class Club
    {
        public int Id, UnionId;
        public long OwnerId;
        public string Name, Notice = "", Image = "";
        public double Credit = 10000;           // the club's own chips, sent out to members
        public List<Member> Members = new List<Member>();
        public string NoticeTitle = "", NoticeContent = "";
        public HashSet<long> NoticeSeen = new HashSet<long>();
        public List<JObject> Mails = new List<JObject>();
        public List<JObject> Trans = new List<JObject>();
        public Member Member(long userId) => Members.FirstOrDefault(m => m.UserId == userId);
    }

    public class Union
    {
        public int Id, OwnerClubId;
        public string Name;
        public Dictionary<int, bool> Clubs = new Dictionary<int, bool>();   // club id -> accepted
    }

    public class GameTable
    {
        public int Id, ClubId, GameId = 1, MaxPlayers = 9, TimeToAct = 15;
        public long OwnerId;
        public string Name, GameType = "NL";    // NL, PL, BL
        public double SmallBlind = 1, BigBlind = 2, MinLimit = 100, MaxLimit = 1000, RakePercent, MaxRake, ShowTime = 1;
        public bool IsPrivate, IsStarted = true, AuthorisedToBuyIn, GPSRestriction, IPRestriction;
        public DateTime Created = DateTime.Now;
        public Dictionary<int, string> Seats = new Dictionary<int, string>();   // seat -> player name (the table socket fills it)
    }

    public partial class Tournament
    {
        public int Id, ClubId, GameId = 9, MaxPlayers = 9;
        public long OwnerId;
        public string Name, Status = "R";       // R registering, A running, F finished, C cancelled
        public double BuyIn, Fee, StartingChips = 1500;
        public DateTime Start = DateTime.UtcNow.AddHours(1), Started;
        public List<long> Players = new List<long>();
        public JObject Settings = new JObject();   // the create request as sent
        // While it runs (TableServer.Tourney.cs): each player's chips and table, who is out (first out first),
        // the rebuys and add-ons taken (and the add-ons offered), and the prizes paid.
        public Dictionary<long, double> Chips = new Dictionary<long, double>();
        public Dictionary<long, int> TableOf = new Dictionary<long, int>();
        public List<long> Out = new List<long>();
        public Dictionary<long, int> Rebuys = new Dictionary<long, int>();
        public HashSet<long> AddOns = new HashSet<long>(), AddOnsOffered = new HashSet<long>();
        public Dictionary<long, double> Prizes = new Dictionary<long, double>();
    }

    public class Store
    {
        public readonly object Lock = new object();
        public List<User> Users = new List<User>();
        public List<Club> Clubs = new List<Club>();
        public List<Union> Unions = new List<Union>();
        public List<GameTable> Tables = new List<GameTable>();
        public List<Tournament> Tournaments = new List<Tournament>();
        // Codes it would mail: key = e-mail or user id, value = (code, sent at, used).
        public Dictionary<string, (string Code, DateTime Sent, bool Used)> Codes = new Dictionary<string, (string, DateTime, bool)>();
        public Dictionary<string, byte[]> Images = new Dictionary<string, byte[]>();
        public HashSet<string> TransIds = new HashSet<string>();
        public string AppVersion = "1.0", PromosText = "";
        int nextId = 1000;

        public Store()
        {
            // The lobby's own cash tables (not in a club).
            Tables.Add(new GameTable { Id = NextId(), Name = "Hold'em 1/2", GameId = 1 });
            Tables.Add(new GameTable { Id = NextId(), Name = "Omaha 1/2", GameId = 2 });
        }

        public int NextId() => ++nextId;

        public User FindUser(string name) => string.IsNullOrEmpty(name) ? null : Users.FirstOrDefault(u =>
            string.Equals(u.UserName, name, StringComparison.OrdinalIgnoreCase) ||
            string.Equals(u.NickName, name, StringComparison.OrdinalIgnoreCase) ||
            (u.Email != "" && string.Equals(u.Email, name, StringComparison.OrdinalIgnoreCase)));

        public User User(long id) => Users.FirstOrDefault(u => u.Id == id);
        public Club Club(long id) => Clubs.FirstOrDefault(c => c.Id == id);
        public GameTable Table(long id) => Tables.FirstOrDefault(t => t.Id == id);
        public Tournament Tournament(long id) => Tournaments.FirstOrDefault(t => t.Id == id);

        public User AddUser(string userName, string password, string email)
        {
            var u = new User { Id = NextId(), UserName = userName, NickName = userName, Password = password, Email = email ?? "" };
            Users.Add(u);
            return u;
        }

        /// <summary>Makes a code it would mail, prints it on the console, and keeps it under the key.</summary>
        public string SendCode(string key, string email)
        {
            string code = new Random().Next(100000, 999999).ToString();
            Codes[key.ToLowerInvariant()] = (code, DateTime.UtcNow, false);
            Console.WriteLine($"MAIL to {email}: your verification code is {code}");
            return code;
        }

        /// <summary>Checks a code: the ValidVerificationCode flags ("Y"/"N"), MainActive "Y" when it may be used.</summary>
        public JObject CheckCode(string key, string code, bool use)
        {
            key = (key ?? "").ToLowerInvariant();
            bool known = Codes.TryGetValue(key, out var c);
            bool valid = known && c.Code == (code ?? "").Trim();
            bool fresh = !known || DateTime.UtcNow - c.Sent < TimeSpan.FromMinutes(10);
            bool unused = !known || !c.Used;
            bool ok = valid && fresh && unused;
            if (ok && use) Codes[key] = (c.Code, c.Sent, true);
            string F(bool b) => b ? "Y" : "N";
            return new JObject { ["MainActive"] = F(ok), ["ExpActive"] = F(fresh), ["UseActive"] = F(unused), ["ValidActive"] = F(valid) };
        }
    }
}
