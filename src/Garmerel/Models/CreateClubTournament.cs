using System;

namespace Garmerel.Models
{
    /// <summary>
    /// Request of CreateTournament: a club MTT or SNG as CreateTable's tabs set it up. BuyIn goes to
    /// the prize pool and Fee to the house (TotalBuyIn is both); MaxPlayers is the most entries and
    /// TableSize the seats of a table. StartDate is "MM/dd/yyyy HH:mm" in UTC (MTT only).
    /// </summary>
    public class CreateClubTournament
    {
        public int SkinId { get; set; }
        public Int64 UserId { get; set; }
        public Int64 ClubId { get; set; }
        public string TournamentName { get; set; }
        public string TournamentType { get; set; }
        public int GameId { get; set; }
        public string GameType { get; set; }
        public int TableSize { get; set; }
        public int MaxPlayers { get; set; }
        public int TimeToAct { get; set; }
        public string StartDate { get; set; }
        public string StartingChips { get; set; }
        public string BlindStructure { get; set; }
        public string BlindUp { get; set; }
        public string MinPlayers { get; set; }
        public string LateRegLevels { get; set; }
        public bool IsFreeRoll { get; set; }
        public string TotalBuyIn { get; set; }
        public string BuyIn { get; set; }
        public string Fee { get; set; }
        public string Rebuys { get; set; }
        public string RebuyCost { get; set; }
        public string RebuyPeriod { get; set; }
        public string RebuyThreshold { get; set; }
        public string AddOn { get; set; }
        public string AddonCost { get; set; }
        public string AddonChips { get; set; }
        public string BountyType { get; set; }
        public string Bounty { get; set; }
        public bool AuthorisedToReg { get; set; }
        public bool GPSRestriction { get; set; }
        public bool IPRestriction { get; set; }
        public string BreakAfterEvery { get; set; }
        public string BreakForMinute { get; set; }
        public string GTDPrizePool { get; set; }
    }
}
