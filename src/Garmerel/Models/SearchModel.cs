using System;
using System.Collections.Generic;

using Garmerel.UtilityClasses;

namespace Garmerel.Models
{
    /// <summary>
    /// Account details paired with an FBId and a PictureURL. SkinId is the only non-string field.
    /// </summary>
    public class FBUserDetails
    {
        public string UserName { get; set; }
        public string UserEmailId { get; set; }
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        public string UserPassword { get; set; }
        public int SkinId { get; set; }
        public string FBId { get; set; }
        public string PictureURL { get; set; }
    }

    /// <summary>
    /// Settings for creating a table, held with numeric types, unlike the string-typed Table row.
    /// UserId is an Int64 while ClubId is an int, so a club id above int.MaxValue cannot be carried
    /// here.
    /// </summary>
    public class CreateGamesTable
    {
        public int SkinId { get; set; }
        public Int64 UserId { get; set; }
        public int ClubId { get; set; }
        public string tableName { get; set; }
        public int gameid { get; set; }
        public int MaxPlayers { get; set; }
        public int timetoact { get; set; }
        public string TableGameType { get; set; }
        /// <summary>
        /// smallblind, bigblind, minlimit and maxlimit are independent settable doubles with no
        /// checks in this class. Any combination can be stored, including a small blind larger than
        /// the big blind.
        /// </summary>
        public Double smallblind { get; set; }
        public Double bigblind { get; set; }
        public Double minlimit { get; set; }
        public Double maxlimit { get; set; }
        public Double RakePercent { get; set; }
        public Double MaxRake { get; set; }
        public bool Insurance { get; set; }
        public bool AuthorizedToBuyIn { get; set; }
        public bool GPSRestriction { get; set; }
        public bool IPRestriction { get; set; }
        public Double TableShowTime { get; set; }
        /// <summary>
        /// Mode is plain text. Nothing here restricts its values, so they are decided by the code
        /// that reads this object.
        /// </summary>
        public string Mode { get; set; }
        public bool IsPrivateTable { get; set; }
    }

    public class CreatedClubDetails
    {
        /// <summary>
        /// Int64 here, but SearchClubResult, JoinClub and ClubListDetails hold ClubId as an int.
        /// Copying a value above int.MaxValue into them needs an explicit cast, which can overflow.
        /// </summary>
        public Int64 ClubId { get; set; }
        public string ClubName { get; set; }
    }

    /// <summary>
    /// Data for creating a club or changing one. UpdateClubId and Mode travel with the other
    /// fields, and DiamondDeduct is a Double amount.
    /// </summary>
    public class CreateClub
    {
        public int SkinId { get; set; }
        public Int64 OwnerId { get; set; }
        public string ClubName { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Typed as Object, so any value, such as a string or a byte array, can be assigned.
        /// Readers must check the runtime type before using it.
        /// </summary>
        public Object ImageSource { get; set; }
        public string ClubNotice { get; set; }
        public string Mode { get; set; }
        public Int64 UpdateClubId { get; set; }
        public Double DiamondDeduct { get; set; }
        /// <summary>
        /// VIPTitle is a bool here, while ClubFilter carries a property of the same name as a
        /// string.
        /// </summary>
        public bool VIPTitle { get; set; }
    }

    public class SearchClubById
    {
        public int SkinId { get; set; }
        /// <summary>
        /// ClubId is a string in this request but an int in SearchClubResult. Callers must convert
        /// between the two and handle text that is not a number.
        /// </summary>
        public string ClubId { get; set; }
    }

    public class SearchClubResult
    {
        public int ClubId { get; set; }
        public string ClubName { get; set; }
        /// <summary>
        /// ImageSource and ImageURL are separate strings, so a result can carry either one, both or
        /// neither.
        /// </summary>
        public string ImageSource { get; set; }
        public int OwnerId { get; set; }
        public string OwnerName { get; set; }
        public string ImageURL { get; set; }
    }

    public class JoinClub
    {
        /// <summary>
        /// Request to join a club. ClubCredit, IsActive and Reason travel together with a Mode
        /// string.
        /// </summary>
        public int ClubId { get; set; }
        public int SkinId { get; set; }
        public Int64 UserId { get; set; }
        public Double ClubCredit { get; set; }
        public bool IsActive { get; set; }
        public string Reason { get; set; }
        public string Mode { get; set; }
    }

    /// <summary>
    /// Club list result. The three counts are strings, so they must be parsed before they can be
    /// compared or added up.
    /// </summary>
    public class ShowClub
    {
        public ClubListDetailsSub  ClubListAll { get; set; }
        public string ClubCount { get; set; }
        public string VIPClubCount { get; set; }
        public string TotalClub { get; set; }
    }

    /// <summary>
    /// Named List&lt;ClubListDetails&gt; with no added members. It is used as the property type of
    /// ShowClub.ClubListAll.
    /// </summary>
    public class ClubListDetailsSub : List<ClubListDetails>
    {
    }


    /// <summary>
    /// One club entry as a member sees it. IsMyClub, IsAgent, IsManager and IsUnion are independent
    /// bools, so any combination can be true at once. ClubLevelExpDate is kept as text, not a
    /// DateTime.
    /// </summary>
    public class ClubListDetails
    {
        public int ClubId { get; set; }
        public string ClubName { get; set; }
        public string ImageSource { get; set; }
        public Int64 OwnerId { get; set; }
        public string ClubNotice { get; set; }
        public bool IsMyClub { get; set; }
        public bool IsAgent { get; set; }
        public bool IsManager { get; set; }
        public double ClubCredit { get; set; }
        public double ManagerCredit { get; set; }
        public bool IsNotification { get; set; }
        public bool IsNewRequest { get; set; }
        public int MemberCount { get; set; }
        public int ClubRatings { get; set; }
        public string ImageURL { get; set; }
        public bool IsUnion { get; set; }
        public int ClubType { get; set; }
        public int UnionId { get; set; }
        public int MainUnionClubId { get; set; }
        public bool IsShowClubRatingNotification { get; set; }
        public string ClubLevelExpDate { get; set; }
    }
    /// <summary>
    /// One member's row in union club figures, with Winnings and Rake as doubles.
    /// </summary>
    public class UnionClubMemberData
    {
        public string PlayerName { get; set; }
        public double Winnings { get; set; }
        public double Rake { get; set; }
    }

    public class UnionClubMemberDataList : List<UnionClubMemberData>
    {

    }

    /// <summary>
    /// VIPTitle is a string here, unlike the bool of the same name in CreateClub.
    /// </summary>
    public class ClubFilter
    {
        public int SkinID { get; set; }
        public Int64 UserId { get; set; }
        public string VIPTitle { get; set; }
    }

    /// <summary>
    /// Tournament registration details held entirely as strings, including the counts, the fees and
    /// the ticket and bounty flags.
    /// </summary>
    public class TourRegData
    {
        public string TournamentType { get; set; }
        public string MinLimit { get; set; }
        public string EntryFees { get; set; }
        public string MoneyType { get; set; }
        public string TotalSeats { get; set; }
        public string BonusTime { get; set; }
        public string Chips { get; set; }
        public string State { get; set; }
        public string REGALWD { get; set; }
        public string REGCNT { get; set; }
        public string AcceptTicket { get; set; }
        public string WithOutTicket { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
        public string ViewStatus { get; set; }
        public string AllowWithTourneyChips { get; set; }
        public string AllowWithVIPPoints { get; set; }
        public string TourneyChips { get; set; }
        public string VIPPoints { get; set; }
        public string BountyType { get; set; }
        public string BountyFee { get; set; }
        public string BountyPlayer { get; set; }
        public string BountyDesc { get; set; }
        public string BountyPool { get; set; }
    }
    /// <summary>
    /// Named List&lt;BLINDSTRUCTURE&gt; with no added members.
    /// </summary>
    public class TourneyTablesBlindStructure : List<BLINDSTRUCTURE>
    {
    }
    public class BLINDSTRUCTURE
    {
        public string LevelNo { get; set; }
        public string SmallBlind { get; set; }
        public string BigBlind { get; set; }
        public string Ante { get; set; }

        /// <summary>
        /// Computed on every read and cannot be set. For SmallBlind "50" and BigBlind "100" it
        /// returns "50 / 100 " with a trailing space. A null blind formats as an empty string, for
        /// example " / 100 ".
        /// </summary>
        public string BBlinds
        {
            get
            {
                return string.Format("{0} / {1} ", SmallBlind, BigBlind);
            }
        }
    }

    public class TourneyTablesData : List<TourneyTables>
    {

    }
    /// <summary>
    /// One tournament table. MinChips and MaxChips are strings, but TTChips reads them as numbers.
    /// </summary>
    public class TourneyTables
    {

        public string TableID { get; set; }
        public string TableName { get; set; }
        public string Cnt { get; set; }
        public string MinChips { get; set; }
        public string MaxChips { get; set; }
        public string MaxPlayerPerTable { get; set; }


        public string TTChips
        {
            get
            {
                return string.Format("{0} / {1} ", ModCommon.ToKMB(Convert.ToDouble(MinChips)), ModCommon.ToKMB(Convert.ToDouble(MaxChips)));
            }
        }

    }

    /// <summary>
    /// Filter for the tournament lobby. SkinID is a string here but an int in ClubFilter and
    /// ClubTableFilter.
    /// </summary>
    public class TourneyLobbyFilter
    {
        public string TourId { get; set; }
        
        public string LoginName { get; set; }
        public Int64 UserId { get; set; }
        public string SkinID { get; set; }
        
        public string OperationMode { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so it reads as DateTime.MinValue until it is set. That default
        /// cannot be told apart from a date that was deliberately set to the same value.
        /// </summary>
        public DateTime NewStartDate { get; set; }
        public Int64 ClubId { get; set; }
    }


    /// <summary>
    /// Flat tournament detail record. Most fields are strings, with doubles for VipPoints,
    /// TourneyChips, AddOnFee, RebuyFee and AddonAmt. The computed Entries, Rebuy and Addon
    /// properties build display text from these fields.
    /// </summary>
    public class TournamentInfo
    {
        public string Tournamentid { get; set; }
        public string TournamentName { get; set; }
        public string Sponsorid { get; set; }
        public string RegOpenOn { get; set; }
        public string RegEndPeriod { get; set; }
        public string TourStart { get; set; }
        public string BlindIncreases { get; set; }
        public string RemainingPlayer { get; set; }
        public string TotalRegistrations { get; set; }
        public string MinRegistration { get; set; }
        public string TournamentState { get; set; }
        public string LateRegistration { get; set; }
        public string CurrentLevel { get; set; }
        public string NextLevel { get; set; }
        public string Description { get; set; }
        public string StartingChips { get; set; }
        public string TotalSeats { get; set; }
        public string TourType { get; set; }
        public string IsLatereg { get; set; }
        public string LateRegPeriod { get; set; }
        public string AllowLateReg { get; set; }
        public string SponsorName { get; set; }
        public string TotalPrize { get; set; }
        public string RebuyAmount { get; set; }
        public string ReBuyChips { get; set; }
        public string AddonCost { get; set; }
        public string AddonChips { get; set; }
        public string AddonBonus { get; set; }
        public string BuyIn { get; set; }
        public string AvarageStack { get; set; }
        public string Break { get; set; }
        public Int64 UserId { get; set; }
        public string TourneyStartTime { get; set; }
        /// <summary>
        /// Stored as a DateTime rather than a TimeSpan, and it is DateTime.MinValue when unset.
        /// </summary>
        public DateTime TournamentDuration { get; set; }
        public string MoneyType { get; set; }
        public string GameID { get; set; }
        public string StakeType { get; set; }
        public string TourneyIP { get; set; }
        public string TourneyPORT { get; set; }
        public string TourneyType { get; set; }
        public string Maxplayers { get; set; }
        public string TableID { get; set; }
        public string HeaderText { get; set; }
        public string AddonRebuyChips { get; set; }

        public Double AddonAmt { get; set; }
        public string AddonTime { get; set; }
        public string ClubId { get; set; }
        public bool IsClubOwner { get; set; }
        public bool IsStartTable { get; set; }
        public bool IsPrivateTable { get; set; }
        public bool IsBounty { get; set; }
        public string  tableid { get; set; }
        /// <summary>
        /// IsFreeRoll and IsFreeRole are two separate properties. Setting one does not change the
        /// other.
        /// </summary>
        public string IsFreeRoll { get; set; }
        public string IsFreeRole { get; set; }
        public bool IsAllowRegWithTournyChip { get; set; }
        public bool IsAllowRegWithVIPPoints { get; set; }
        public string WithOutTicket { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
        public double VipPoints { get; set; }
        public double TourneyChips { get; set; }
        public string AcceptTicket { get; set; }
        public double AddOnFee { get; set; }
        public double RebuyFee { get; set; }

        public string TotalBuyIns { get; set; }
        public string TotatRebuys { get; set; }
        public string TotalAddons { get; set; }
        public bool IsTwiseRebuy { get; set; }
        public string SmallestStack { get; set; }
        public string LargestStack { get; set; }


        public string LevelNo { get; set; }
        public string ReEntry { get; set; }
        public string MaxRebuys { get; set; }
        public string RebuyEndAfter { get; set; }
        public string RebuyThreshold { get; set; }
        public string CurrentPlacesPaid { get; set; }

        public string NextLevelNo { get; set; }
        public string GameType { get; set; }

        public string LevelTime { get; set; }
        public string PlayerPayout { get; set; }

        /// <summary>
        /// Joins two strings without parsing them. TotalRegistrations "37" and TotalSeats "100"
        /// give "37 / 100 " with a trailing space.
        /// </summary>
        public string Entries
        {
            get
            {
                return string.Format("{0} / {1} ", TotalRegistrations, TotalSeats);
            }
        }

        public string Rebuy
        {
            get
            {
                return string.Format("{0} / {1} ", RebuyAmount,  ModCommon.ToKMB(Convert.ToDouble(ReBuyChips)));
            }
        }

        /// <summary>
        /// Follows the same pattern as Rebuy. AddonCost is inserted as is, and AddonChips must
        /// parse as a number or be null, which becomes 0.
        /// </summary>
        public string Addon
        {
            get
            {
                return string.Format("{0} / {1} ", AddonCost,ModCommon.ToKMB(Convert.ToDouble(AddonChips)));
            }
        }
    }

    /// <summary>
    /// Details for opening a tournament table. Port is an Int32 here, while MTTTable and
    /// MTTListDetails hold Port as a string.
    /// </summary>
    public class TourTblOpnInfo
    {
        public Int32 TournamentID { get; set; }
        public string TournamentName { get; set; }
        public string TableName { get; set; }
        public string tableid { get; set; }
        public String MoneyType { get; set; }
        public String GameID { get; set; }
        public String Limit { get; set; }
        public String IP { get; set; }
        public Int32 Port { get; set; }
        public string TournamentType { get; set; }
        public string GameType { get; set; }
        public string Maxplayers { get; set; }
    }

    /// <summary>
    /// Named List&lt;TPlayerData&gt; with no added members.
    /// </summary>
    public class TourneyPlayersData : List<TPlayerData>
    { 
    
    }

    /// <summary>
    /// Display settings one player keeps about another: a colour, a tag text and a mute flag.
    /// </summary>
    public class PlayerNoteDetails
    {
        public string PlayerColorCode { get; set; }
        public string PlayerTagText { get; set; }
        public bool IsMutePlayer { get; set; }
    }

    /// <summary>
    /// One player row in a tournament. Almost everything is a string, except TableId, which is an
    /// Int64, and IsBounty, which is a bool.
    /// </summary>
    public class TPlayerData
    {
        public string RowNum { get; set; }
        public string NickName { get; set; }
        public string TKT { get; set; }
        public string UserId { get; set; }
        public string Sr { get; set; }
        public string Players { get; set; }
        public string Chips { get; set; }
        public string Payout { get; set; }
        public string Ticket { get; set; }
        public string PayoutValue { get; set; }
        public string TicketValue { get; set; }
        public string ProfileImageURL { get; set; }
        public string Bounty { get; set; }
        public Int64 TableId { get; set; }
        public bool IsBounty { get; set; }
        public string ShowTableId { get; set; }


        /// <summary>
        /// First joins PayoutValue and TicketValue to see whether either has text. It returns "-"
        /// only when both are null or empty. Otherwise it returns both values separated by two
        /// spaces, so PayoutValue "500" with a null TicketValue gives "500  ".
        /// </summary>
        public string TicketPayout { get
            {
                if(!String.IsNullOrEmpty( String.Format("{0}{1}", PayoutValue, TicketValue)))
                {
                        return string.Format("{0}  {1}", PayoutValue, TicketValue);
                    }
                return "-";
                }
        }
    }

    public class TourneyPayoutData : List<PayoutData>
    {
    }

    /// <summary>
    /// One payout row. It has the same members as RunningTourneyInfoPrize but is a separate type,
    /// so values must be copied across member by member.
    /// </summary>
    public class PayoutData
    {
        public string Rank { get; set; }
        public string PayoutPercentage { get; set; }
        public string Payout { get; set; }
        public string Rnk { get; set; }
        public string AwardType { get; set; }
        public string TicketValue { get; set; }

    }

    /// <summary>
    /// Multi-table tournament counterpart of RingTables, with a list plus OnlinePlayer and
    /// TableCount.
    /// </summary>
    public class MTTTables
    {
        public MTTTableList MTTGameTables { get; set; }
        public int OnlinePlayer { get; set; }
        public int TableCount { get; set; }
    }

    public class MTTTableList : List<MTTTable>
    {
    }

    /// <summary>
    /// One tournament row in the lobby. Parent, GameSpeed and LateRegPeriod are ints here, but the
    /// same fields are strings in MTTListDetails.
    /// </summary>
    public class MTTTable
    {
        public int TourID { get; set; }
        public string TourName { get; set; }
        public string Players { get; set; }
        public string Status { get; set; }
        public string BuyInPts { get; set; }
        public string Password { get; set; }
        public string StartDate { get; set; }
        public string RegDate { get; set; }
        public string IP { get; set; }
        public string Port { get; set; }
        public string IsSatelite { get; set; }
        public int Parent { get; set; }
        public int GameSpeed { get; set; }
        public string Limit { get; set; }
        public string GameID { get; set; }
        public string GameName { get; set; }
        public string IsLateReg { get; set; }
        public int LateRegPeriod { get; set; }
        public string AllowLateReg { get; set; }
        public string Images { get; set; }
        public string ColorCode { get; set; }
        public string MinPayOut { get; set; }
        public string StartTime { get; set; }
        public string ReBuys { get; set; }
        public string AddOns { get; set; }
        public bool IsJoined { get; set; }
        public string StartAndTime { get; set; }
        public string TableID { get; set; }
        public string Tournamentid { get; set; }
        public string TournamentName { get; set; }
        public string TourneyIP { get; set; }
        public string TourneyPORT { get; set; }
        public string CurrentLevel { get; set; }
        public string Maxplayers { get; set; }
        public string LevelID { get; set; }
        public string ClubId { get; set; }
        public bool IsClubOwner { get; set; }
        public bool IsStartTable { get; set; }
        public string TourneyType { get; set; }
    }

    /// <summary>
    /// Tournament lobby filter. The four arrays hold several selected values each, and the
    /// remaining strings hold single values.
    /// </summary>
    public class MTTFilter
    {
        public string[] GameSpeed { get; set; }
        public string[] Limit { get; set; }
        public string[] TourType { get; set; }
        public string[] TourStatus { get; set; }
        public string TableType { get; set; }
        public string IsReEntryFlag { get; set; }
        public string PVT { get; set; }
        public string LR { get; set; }
        public string HE { get; set; }
        public string HF { get; set; }
        public Int64 UserId { get; set; }
        public string SkinID { get; set; }
    }

    /// <summary>
    /// Both lists start as null until assigned, so a club with only one kind of game may leave the
    /// other list unset.
    /// </summary>
    public class ShowTablesInClub
    {
        public TableListInClub TableListAll { get; set; }
        public MTTListInClub MTTList { get; set; }
    }

    public class TableListInClub : List<TableListDetails>
    {
    }
    public class MTTListInClub : List<MTTListDetails>
    {
    }

    /// <summary>
    /// Club table row with numeric types where Table uses strings: ids and player counts are ints,
    /// and pot, limits, blinds and rake are doubles.
    /// </summary>
    public class TableListDetails
    {
        public int GameID { get; set; }

        public string GameName { get; set; }
        public int tableid { get; set; }

        public string TableName { get; set; }
        public int Maxplayers { get; set; }

        public int AvlPlayers { get; set; }
        public int WaitingPlrs { get; set; }

        public double AvgPot { get; set; }
        public string StakeType { get; set; }

        public string StakeAmt { get; set; }
        public string Blinds { get; set; }

        public double Min_Limit { get; set; }
        public double Max_Limit { get; set; }

        public string IsBadBeatJackpot { get; set; }
        public int GameSpeed { get; set; }

        public string Images { get; set; }
        public string Password { get; set; }

        public double SmallBlind { get; set; }
        public string MoneyType { get; set; }

        public double RPercent { get; set; }
        public double MRake { get; set; }

        public bool IsAnonymous { get; set; }

        public string ColorCode { get; set; }

        public bool IsForceFullyRIT { get; set; }

        /// <summary>
        /// The big blind as a double, named BigBilnds. Anything mapping this class must use that
        /// exact name.
        /// </summary>
        public double BigBilnds { get; set; }
        public double TableShowTime { get; set; }
        public string GameType { get; set; }
        public int OnlinePlayer { get; set; }
        public string TimeLeft { get; set; }
        public bool AuthorisedToBuyIn { get; set; }
        public bool GPSRestriction { get; set; }
        public bool IPRestriction { get; set; }
        public bool IsStartTable { get; set; }
        public bool IsPrivateTable { get; set; }
        public int UnionId { get; set; }

        public string Limit { get; set; }
    }

    /// <summary>
    /// Tournament row for a club view. Most values are strings, while IsJoined, tableid and
    /// Maxplayers are typed.
    /// </summary>
    public class MTTListDetails
    {
        public int TourID { get; set; }
        public string TourName { get; set; }
        public string Players { get; set; }
        public string Status { get; set; }
        public string BuyInPts { get; set; }
        public string TotalBuyIn { get; set; }
        public string Password { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string StartDateTime { get; set; }
        public string RegDate { get; set; }
        public string ReBuys { get; set; }
        public string AddOns { get; set; }
        public string IP { get; set; }
        public string Port { get; set; }
        public string IsSatellite { get; set; }
        public string Parent { get; set; }
        public string GameSpeed { get; set; }
        public string Limit { get; set; }
        public string GameID { get; set; }
        public string GameName { get; set; }
        public string IsLateReg { get; set; }
        public string LateRegPeriod { get; set; }
        public string AllowLateReg { get; set; }
        public string Images { get; set; }
        public string ColorCode { get; set; }
        public string MinPayOut { get; set; }
        public bool IsJoined { get; set; }

        public string LevelTime { get; set; }
        public string TotalReg { get; set; }
        public int tableid { get; set; }
        public int Maxplayers { get; set; }
    }

    /// <summary>
    /// Both SkinID and ClubId are ints here, while other filters carry the same ids as strings or
    /// Int64.
    /// </summary>
    public class ClubTableFilter
    {
        public int SkinID { get; set; }
        public int ClubId { get; set; }
    }


    /// <summary>
    /// Groups three shop lists that share the ShopItemDetails element type. Each list is null until
    /// assigned.
    /// </summary>
    public class ShopItems
    {
        public ShopItemList ItemList { get; set; }
        public ShopDiamondList DiamondList { get; set; }
        public ClubVIPList VIPList { get; set; }
    }

    public class ShopItemList : List<ShopItemDetails>
    {
    }
    
    public class ShopDiamondList : List<ShopItemDetails>
    {
    }
    public class ClubVIPList : List<ShopItemDetails>
    {
    }

    /// <summary>
    /// One shop entry. Validity is an int while Validity_Value is a separate string, and
    /// ShowValidity is its own flag, so the three can disagree.
    /// </summary>
    public class ShopItemDetails
    {
        public string ChipImage { get; set; }
        public string Value { get; set; }
        public Double Amount { get; set; }
        public int Validity { get; set; }
        public bool ShowValidity { get; set; }
        public string ShopType { get; set; }
        public string Validity_Value { get; set; }
    }

    /// <summary>
    /// Summary figures for a running tournament, all held as strings.
    /// </summary>
    public class RunningTourneyInfoList1
    {
        public string GameID { get; set; }
        public string TourneyID { get; set; }
        public string MyPosition { get; set; }
        public string LevelChangeTime { get; set; }
        public string LevelNo { get; set; }
        public string Entries { get; set; }
        public string CurrentLevel { get; set; }
        public string LateReg { get; set; }
        public string PrizePool { get; set; }
        public string NextLevel { get; set; }
        public string TourneyRunningTime { get; set; }
        public string AvgStack { get; set; }
        public string LargestStack { get; set; }
        public string SmallestStack { get; set; }
        public string TotalBuyIns { get; set; }
        public string Rebuys { get; set; }
        public string AddOns { get; set; }
    }

    public class TourneyList1 : List<RunningTourneyInfoList1>
    {
    }

    /// <summary>
    /// One ranking row. RebuyAddonCount is a single string for both counts.
    /// </summary>
    public class RunningTourneyInfoListRanking
    {
        public string PlayerRank { get; set; }
        public string PlayerName { get; set; }
        public string Chips { get; set; }
        public string RebuyAddonCount { get; set; }
    }
    public class TourneyListRanking : List<RunningTourneyInfoListRanking>
    {
    }

    /// <summary>
    /// Prize row with the same members as PayoutData.
    /// </summary>
    public class RunningTourneyInfoPrize
    {
        public string Rank { get; set; }
        public string PayoutPercentage { get; set; }
        public string Payout { get; set; }
        public string Rnk { get; set; }
        public string AwardType { get; set; }
        public string TicketValue { get; set; }
    }

    public class TourneyListPrize : List<RunningTourneyInfoPrize>
    {
    }

    /// <summary>
    /// One running tournament table. TableID is an int here but a string in TourneyTables, and no
    /// TTChips-style property is provided.
    /// </summary>
    public class RunningTourneyInfoTables
    {
        public int TableID { get; set; }
        public string TableName { get; set; }
        public string Players { get; set; }
        public string MaxChips { get; set; }
        public string MinChips { get; set; }
    }

    public class TourneyListTables : List<RunningTourneyInfoTables>
    {
    }


    /// <summary>
    /// Has the same fields as BLINDSTRUCTURE but no computed BBlinds property.
    /// </summary>
    public class RunningTourneyInfoBlinds
    {
        public string LevelNo { get; set; }
        public string SmallBlind { get; set; }
        public string BigBlind { get; set; }
        public string Ante { get; set; }
    }

    public class TourneyListBlinds : List<RunningTourneyInfoBlinds>
    {
    }

    /// <summary>
    /// Bundles the five running-tournament lists: summary, ranking, prizes, tables and blinds. Each
    /// property starts as null, so readers must check every list separately.
    /// </summary>
    public class RecdTourneyListFinalList
    {
        public TourneyList1 objTourneyListTopInfo { get; set; }
        public TourneyListRanking objTourneyListRanking { get; set; }
        public TourneyListPrize objTourneyListPrize { get; set; }
        public TourneyListTables objTourneyListTables { get; set; }
        public TourneyListBlinds objTourneyListBlinds { get; set; }
    }

}
