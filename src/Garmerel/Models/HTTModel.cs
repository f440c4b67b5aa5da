/*
 * Holds the data shapes for the table lobby: Table describes one ring-game or tournament table
 * row, RingTableList and RingTables bundle rows with player and table counts,
 * TournamentRebuyAddOnData carries rebuy and add-on figures, and TableFilter carries lobby filter
 * choices. None of these classes has any logic. Most table values, including counts, amounts and
 * limits, are held as strings, so any parsing is left to whoever reads them. The flags are the
 * exception and are held as bools.
 */
using System.Collections.Generic;

namespace Garmerel.Models
{
    /// <summary>
    /// One lobby row that extends GameTableDetail. It mixes ring-game fields with tournament fields
    /// (TourneyID through RunningLevelTime), so a single type can describe either kind of table,
    /// and the fields that do not apply stay null.
    /// </summary>
    public class Table: GameTableDetail
    {
        public string GameID { get; set; }
        public string GameName { get; set; }
        public string tableid { get; set; }
        public string TableName { get; set; }
        public string Maxplayers { get; set; }
        public string AvlPlayers { get; set; }
        public string WaitingPlrs { get; set; }
        public string AvgPot { get; set; }
        public string StakeType { get; set; }
        public string GameType { get; set; }
        public string StakeAmt { get; set; }
        public string Blinds { get; set; }
        public string Min_Limit { get; set; }
        public string Max_Limit { get; set; }
        public string IsBadBeatJackpot { get; set; }
        public string GameSpeed { get; set; }
        public string Images { get; set; }
        public string Password { get; set; }
        public string MoneyType { get; set; }
        public string Limit { get; set; }
        public string RPercent { get; set; }
        public string MRake { get; set; }

        public string IsAnonymous { get; set; }
        public string ColorCode { get; set; }
        public string IsForceFullyRIT { get; set; }
        public string ClubId { get; set; }
        public string TotalPlayers { get; set; }

        public bool IsClubOwner { get; set; }
        public bool AuthorisedToBuyIn { get; set; }
        public bool GPSRestriction { get; set; }
        public bool IPRestriction { get; set; }
        public bool IsStartTable { get; set; }
        public bool IsPrivateTable { get; set; }

        public string TourneyID { get; set; }
        public string TourneyName { get; set; }
        public string TourneyIP { get; set; }
        public string TourneyPORT { get; set; }
        public string TourneyType { get; set; }
        public string RunningLevelTime { get; set; }
    }

    /// <summary>
    /// Named subclass of List&lt;Table&gt; that adds no members, so it behaves exactly like the
    /// generic list.
    /// </summary>
    public class RingTableList : List<Table>
    {
    }

    public class RingTables
    {
        /// <summary>
        /// Starts as null until assigned, so readers must allow for a missing list even when
        /// TableCount is set.
        /// </summary>
        public RingTableList RingGameTables { get; set; }
        public int OnlinePlayer { get; set; }
        public int TableCount { get; set; }
    }

    public class TournamentRebuyAddOnData
    {
        public string HeaderText { get; set; }
        public string TotalTime { get; set; }
        public string EligibleBalance { get; set; }
        public string RubuyCost { get; set; }
        public string ChipsToAdded { get; set; }
        public string TotalRebuys { get; set; }
        public string AddOnChips { get; set; }
        public string AddOnAmount { get; set; }

        public bool IsDeactivateRebuy { get; set; }

        /// <summary>
        /// The empty constructor sets nothing, so every string starts null and IsDeactivateRebuy
        /// starts false.
        /// </summary>
        public TournamentRebuyAddOnData()
        {

        }
    }

    public class TableFilter
    {
        /// <summary>
        /// The array properties hold several selected values each, while PT, HE, HF and the other
        /// strings hold single values.
        /// </summary>
        public string[] GameSpeed { get; set; }
        public string[] Limit { get; set; }
        public string[] Players { get; set; }
        public string[] Stakes { get; set; }
        public string PT { get; set; }
        public string HE { get; set; }
        public string HF { get; set; }
        public string TableType { get; set; }
        public string MoneyType { get; set; }
        public int SkinID { get; set; }
        public string BB { get; set; }
        public string PlayerName { get; set; }
        public string Anonym { get; set; }
    }

}
