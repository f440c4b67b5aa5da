/*
 * Declares plain data holders made of auto-properties, with no logic apart from a few setters that
 * call SetProperty. Filter-style classes carry identifiers such as SkinId, ClubId and UserId,
 * along with free-text mode strings. Result classes wrap named List subclasses whose elements are
 * detail rows. Some detail rows derive from ChangePropertyClass and send selected setters through
 * its SetProperty. No constructors are declared, so every reference-type property, including each
 * wrapped list, is null until something assigns it.
 */
using System;
using System.Collections.Generic;

namespace Garmerel.Models
{
    /// <summary>
    /// Property names differ in casing across classes, for example SkinID here and SkinId in most
    /// others, and C# member names are case-sensitive, so code that reads these values must use
    /// each class's own spelling.
    /// </summary>
    public class ListOfParameteres
    {
        public int SkinID { get; set; }
        public int TourID { get; set; }
        public string PlayerName { get; set; }
    }

    /// <summary>
    /// Groups four shop catalogues. All four hold ShopItemDetailsData, but each property has its
    /// own list type, and each is null until assigned.
    /// </summary>
    public class ShopItemsData
    {
        public ShopItemListData ItemList { get; set; }
        public ShopDiamondListData DiamondList { get; set; }
        public ShopChipListData ChipList { get; set; }
        public ClubVIPListData VIPList { get; set; }
    }

    /// <summary>
    /// These four classes add no members to List&lt;ShopItemDetailsData&gt;, so they behave exactly
    /// like it. Because they are distinct types, one cannot be assigned where another is expected:
    /// a ShopChipListData cannot go into DiamondList, though its items can be copied across.
    /// </summary>
    public class ShopItemListData : List<ShopItemDetailsData> { }
    public class ShopDiamondListData : List<ShopItemDetailsData> { }
    public class ShopChipListData : List<ShopItemDetailsData> { }
    public class ClubVIPListData : List<ShopItemDetailsData> { }

    /// <summary>
    /// One shop entry. Of these fields only Amount (double) and Chip_Value (long) are numeric.
    /// Value, ShowValue and Validity_Value are text and need parsing before any arithmetic.
    /// </summary>
    public class ShopItemDetailsData
    {
        public string ChipImage { get; set; }
        public string Value { get; set; }
        public double Amount { get; set; }
        public long Chip_Value { get; set; }
        public string Validity { get; set; }
        public string Validity_Value { get; set; }
        public bool ShowValidity { get; set; }
        public string ShopType { get; set; }
        public string PidPlayStore { get; set; }
        public string PidAppStore { get; set; }
        public string ShowValue { get; set; }
    }

    /// <summary>
    /// ClubId is an int while UserId is a long. Mode is plain text with no set of allowed values
    /// declared here.
    /// </summary>
    public class SendNotifications
    {
        public int SkinId { get; set; }
        public int ClubId { get; set; }
        public long UserId { get; set; }
        public string NotificationTitle { get; set; }
        public string NotificationContent { get; set; }
        public string Mode { get; set; }
    }

    /// <summary>
    /// Carries the same three identifiers that open SendNotifications and nothing else.
    /// </summary>
    public class DisbandCLub
    {
        public int SkinId { get; set; }
        public int ClubId { get; set; }
        public long UserId { get; set; }
    }

    /// <summary>
    /// Holds only the title and content text that SendNotifications also carries, without any
    /// identifiers.
    /// </summary>
    public class LastSavedNotification
    {
        public string NotificationTitle { get; set; }
        public string NotificationContent { get; set; }
    }


    /// <summary>
    /// OperationMode is declared with String, which is the same type as string. Like the other mode
    /// fields, it is unconstrained text.
    /// </summary>
    public class EmailTabFilter
    {
        public int SkinID { get; set; }
        public long UserId { get; set; }
        public int ClubId { get; set; }
        public int EmailId { get; set; }
        public String OperationMode { get; set; }
    }

    public class EmailTabItems
    {
        /// <summary>
        /// Null until assigned, so callers must create the list before adding rows.
        /// </summary>
        public EmailTabItemList ObjEmailTabItemList { get; set; }
    }

    public class EmailTabItemList : List<EmailTabDetails> { }

    public class EmailTabDetails
    {
        public int EmailId { get; set; }
        public string MsgFrom { get; set; }
        public string Email_Subject { get; set; }
        public string Email_Message { get; set; }
        /// <summary>
        /// The date is kept as text rather than DateTime, so sorting by it compares characters, not
        /// dates.
        /// </summary>
        public string MessageDate { get; set; }
        public bool IsReadEmail { get; set; }

    }

    /// <summary>
    /// Both lists use ClubMemberListDetails rows. TotalManager and TotalMember are separate ints,
    /// and nothing here keeps them equal to any list count.
    /// </summary>
    public class ShowMemberList
    {
        public ClubMemberList ObjClubMemberList { get; set; }
        public ClubNewMemberList ObjClubNewMemberList { get; set; }
        public int TotalManager { get; set; }
        public int TotalMember { get; set; }
    }

    public class ClubMemberList : List<ClubMemberListDetails> { }
    public class ClubNewMemberList : List<ClubMemberListDetails> { }

    /// <summary>
    /// Member row shared by ClubMemberList, ClubNewMemberList and AgentMemberList. Most members are
    /// auto-properties. Only the four opacity properties go through SetProperty inherited from
    /// ChangePropertyClass.
    /// </summary>
    public class ClubMemberListDetails : ChangePropertyClass
    {
        public string NickName { get; set; }
        public long UserId { get; set; }
        public double PlayerClubCredit { get; set; }
        public bool IsClubOwner { get; set; }
        /// <summary>
        /// Typed as object, so any value can be stored here and readers must cast it.
        /// ProfileImageURL is kept separately as a string.
        /// </summary>
        public Object ImageSource { get; set; }
        public bool IsClubMember { get; set; }
        public double Rake { get; set; }
        /// <summary>
        /// Winnings is text while the neighbouring amounts are doubles, so summing rows needs
        /// parsing for this one field.
        /// </summary>
        public string Winnings { get; set; }
        public double Hand { get; set; }
        public double Jackpot { get; set; }
        public double BuyIn { get; set; }
        public double ClaimBack { get; set; }
        public string Reason { get; set; }

        /// <summary>
        /// The three role flags are independent booleans, and nothing here prevents more than one
        /// from being true at once.
        /// </summary>
        public bool IsManager { get; set; }
        public bool IsAgent { get; set; }
        public bool IsUnderAgent { get; set; }

        public string ProfileImageURL { get; set; }


        /// <summary>
        /// The getter returns the field directly. The setter passes the field by ref to
        /// SetProperty, so SetProperty's handling applies only when this property is assigned, not
        /// when the public field imageOpacity1 is written directly.
        /// </summary>
        public int ImageOpacity1
        {
            get => imageOpacity1;
            set => SetProperty(ref imageOpacity1, value);
        }
        /// <summary>
        /// Starts at 1 while imageOpacity2 has no initializer and starts at 0, so a new row begins
        /// with opacity 1 for the first image and 0 for the second.
        /// </summary>
        public int imageOpacity1 = 1;
        public int ImageOpacity2
        {
            get => imageOpacity2;
            set => SetProperty(ref imageOpacity2, value);
        }
        public int imageOpacity2;

        /// <summary>
        /// Same pattern for a second pair of values: rbImageOpacity1 starts at 1 and
        /// rbImageOpacity2 at 0.
        /// </summary>
        public int RBImageOpacity1
        {
            get => rbImageOpacity1;
            set => SetProperty(ref rbImageOpacity1, value);
        }
        public int rbImageOpacity1 = 1;
        public int RBImageOpacity2
        {
            get => rbImageOpacity2;
            set => SetProperty(ref rbImageOpacity2, value);
        }
        public int rbImageOpacity2;
    }

    /// <summary>
    /// Carries only the skin identifier, with no club or user.
    /// </summary>
    public class NoticeTabFilter
    {
        public int SkinId { get; set; }
    }

    public class ShowNoticeList
    {
        public NoticeMemberList ObjNoticeMemberList { get; set; }
    }

    public class NoticeMemberList : List<NoticeMemberListDetails> { }

    /// <summary>
    /// Both values are plain strings, and no URL format is checked here.
    /// </summary>
    public class NoticeMemberListDetails
    {
        public string ImageName { get; set; }
        public string NoticeURL { get; set; }
    }

    /// <summary>
    /// Has the same identifier set as EmailTabFilter, minus EmailId.
    /// </summary>
    public class CommonFilter
    {
        public int SkinId { get; set; }
        public int ClubId { get; set; }
        public long UserId { get; set; }
        public string OperationMode { get; set; }
    }

    public class ShowDownLineList
    {
        public AgentDownLineList ObjAgentDownLineList { get; set; }
    }

    public class AgentDownLineList : List<AgentDownLineListDetails> { }

    /// <summary>
    /// Agent downline row. Unlike ClubMemberListDetails, neither opacity field has an initializer,
    /// so both start at 0. ChkImage also goes through SetProperty, and its public field chkImage
    /// starts as null.
    /// </summary>
    public class AgentDownLineListDetails : ChangePropertyClass
    {
        public string NickName { get; set; }
        public long UserId { get; set; }
        public double ClubCredit { get; set; }
        public Object ImageSource { get; set; }
        /// <summary>
        /// Both references are strings, whereas AddClubMembersUnderAgent.RefAgentId is a long.
        /// Moving a value between them needs parsing, which fails on empty or non-numeric text.
        /// </summary>
        public string RefManagerId { get; set; }
        public string RefAgentId { get; set; }
        public bool IsAlreadyDownline { get; set; }
        public string chkImage;
        public string ChkImage
        {
            get => chkImage;
            set => SetProperty(ref chkImage, value);
        }

        public int imageOpacity1;
        public int ImageOpacity1
        {
            get => imageOpacity1;
            set => SetProperty(ref imageOpacity1, value);
        }

        public int imageOpacity2;
        public int ImageOpacity2
        {
            get => imageOpacity2;
            set => SetProperty(ref imageOpacity2, value);
        }

        public string ProfileImageURL { get; set; }
    }

    /// <summary>
    /// Both id lists hold int elements while UserId elsewhere is a long. An id above 2147483647
    /// therefore cannot be added without a narrowing cast. Both lists are null until assigned.
    /// </summary>
    public class AddClubMembersUnderAgent
    {
        public int SkinId { get; set; }
        public int ClubId { get; set; }
        public long RefAgentId { get; set; }
        public List<int> ArrSelectedUserId { get; set; }
        public List<int> ArrUnSelectedUserId { get; set; }
    }

    /// <summary>
    /// ClubId is a long here but an int in the filter classes. The From/To fields come in pairs,
    /// one set for each side, each with its own current credit.
    /// </summary>
    public class SavePlayerTransactionHistory
    {
        public int SkinId { get; set; }
        public long ClubId { get; set; }
        public string FromType { get; set; }
        public string ToType { get; set; }
        public long FromID { get; set; }
        public long ToID { get; set; }
        public string TransType { get; set; }
        public double CreditAmount { get; set; }
        public string Details { get; set; }
        public string IP { get; set; }
        public double FromCurrentCredit { get; set; }
        public double ToCurrentCredit { get; set; }
        public string OperationType { get; set; }
        public long AgentUserId { get; set; }
    }

    /// <summary>
    /// Both credit totals are strings, so they need parsing before any comparison with the double
    /// amounts in the rows.
    /// </summary>
    public class ShowAgentTransactionHistory
    {
        public ClubAgentTransHistory TransHistory { get; set; }
        public string ClubCredit { get; set; }
        public string AgentCredit { get; set; }

    }
    public class ClubAgentTransHistory : List<TransHistoryDetails> { }

    /// <summary>
    /// FromID and ToID are strings here but longs in SavePlayerTransactionHistory, so converting
    /// between the two needs parsing.
    /// </summary>
    public class TransHistoryDetails
    {
        public string NickName { get; set; }
        public string Naration { get; set; }
        public double Amount { get; set; }
        public string CreditTransDate { get; set; }
        public string FromType { get; set; }
        public string ToType { get; set; }
        public string FromID { get; set; }
        public string ToID { get; set; }
    }

    public class ShowAgentMemberList
    {
        public AgentMemberList ObjAgentMemberList { get; set; }
    }

    public class AgentMemberList : List<ClubMemberListDetails> { }

    /// <summary>
    /// All four chart figures are text, including the player count.
    /// </summary>
    public class ClubAgentChartObj
    {
        public string TotalRake { get; set; }
        public string LastWeek { get; set; }
        public string ThisWeek { get; set; }
        public string AgentPlayerCount { get; set; }
    }


    /// <summary>
    /// Every setting is a double except ClubDefaultMemberCount, so values such as
    /// ClubChipsPerDiamond can hold fractions. The fields ending in 2 are separate values with no
    /// link here to their unsuffixed counterparts.
    /// </summary>
    public class CommonSettings
    {
        public double ClubSendOutCommPer { get; set; }
        public double DiamondCreateClub { get; set; }
        public double DiamondChangeClubName { get; set; }
        public double ClubChipsPerDiamond { get; set; }
        public double ClubAddChipsMaxPlayerLimit { get; set; }
        public double ExportClubData { get; set; }
        public double ExportClubTradeList { get; set; }
        public double ExportClubDiamondHistory { get; set; }
        public double ExportClubData2 { get; set; }
        public double ExportClubTradeList2 { get; set; }
        public double ExportClubDiamondHistory2 { get; set; }
        public int ClubDefaultMemberCount { get; set; }
        /// <summary>
        /// Versions are doubles, so comparisons are numeric: 1.10 is stored as 1.1 and compares
        /// less than 1.9.
        /// </summary>
        public double AndroidVersion { get; set; }
        public double IOSVersion { get; set; }
    }

    /// <summary>
    /// Repeats the transaction fields of SavePlayerTransactionHistory and adds a target list of
    /// long user ids, totals, a type and a percentage. Nothing here derives TotalDeductAmount or
    /// TotalCommission from CreditAmount, Percentage or the list size.
    /// </summary>
    public class SendOutClaimBackChipsByOwner
    {
        public int SkinId { get; set; }
        public long ClubId { get; set; }
        public string FromType { get; set; }
        public string ToType { get; set; }
        public long FromID { get; set; }
        public long ToID { get; set; }
        public string TransType { get; set; }
        public double CreditAmount { get; set; }
        public string Details { get; set; }
        public string IP { get; set; }
        public List<long> ArrUserId { get; set; }
        public double TotalDeductAmount { get; set; }
        public double TotalCommission { get; set; }
        public string Type { get; set; }
        public double Percentage { get; set; }
    }

    /// <summary>
    /// Holds both the old and new name, so a receiver can compare them.
    /// </summary>
    public class EditNickname
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string OldName { get; set; }
        public string NewName { get; set; }

    }
    /// <summary>
    /// The date range is passed as strings, so its format is not checked here. TableId is an int.
    /// </summary>
    public class ClubHandsDataFilter
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public int ClubId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int TableId { get; set; }
        public string Mode { get; set; }
    }

    /// <summary>
    /// The totals are text, and nothing here recomputes them from the rows in the list.
    /// </summary>
    public class ClubHandsData
    {
        public ClubHandsDataList ObjClubHandsDataList { get; set; }
        public string TotalRake { get; set; }
        public string HandsCount { get; set; }
    }
    public class ClubHandsDataList : List<ClubHandsDataDetails> { }

    public class ClubHandsDataDetails
    {
        public int TableID { get; set; }
        public string PlayInTime { get; set; }
        public string PlayDate { get; set; }
        public string Blinds { get; set; }
        public string RakePercent { get; set; }
        public string PlayerRake { get; set; }
        public string GameType { get; set; }
    }

    /// <summary>
    /// The rake field is spelled RakePecent here but RakePercent in ClubHandsDataDetails, and each
    /// must be used as spelled.
    /// </summary>
    public class ClubTableHandsData
    {
        public ClubTableHandsDataList ObjClubTableHandsList { get; set; }
        public string Blinds { get; set; }
        public string RakePecent { get; set; }
        public string TableShowTime { get; set; }
        public string BuyIn { get; set; }
        public string TotalRake { get; set; }
    }
    public class ClubTableHandsDataList : List<ClubTableHandsDataDetails> { }

    /// <summary>
    /// UserId is a string in this row, unlike the long ids in the member rows.
    /// </summary>
    public class ClubTableHandsDataDetails
    {
        public string NickName { get; set; }
        public string UserId { get; set; }
        public Object ImageSource { get; set; }
        public string HandsCount { get; set; }
        public string Winning { get; set; }
        public string BuyIn { get; set; }
        public string Rake { get; set; }
        public string ProfileImageURL { get; set; }
    }

    public class ChangePassword
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string Password { get; set; }
    }

    public class DailyLoginRewards
    {
        public DailyLoginRewardsList ObjRewardsList { get; set; }
    }
    public class DailyLoginRewardsList : List<DailyLoginRewardsDetails> { }

    /// <summary>
    /// Derives from ChangePropertyClass, but every member is an auto-property, so none of them
    /// calls SetProperty.
    /// </summary>
    public class DailyLoginRewardsDetails : ChangePropertyClass
    {
        public string Day { get; set; }
        public string Chips { get; set; }
        public string ChipImage { get; set; }
        public bool IsSelectedDay { get; set; }
        public bool IsTaken { get; set; }
    }

    /// <summary>
    /// Has the same credit fields as PurchaseItem without any From id. LoginDay is kept as text.
    /// </summary>
    public class SaveDailyLoginRewards
    {
        public int SkinId { get; set; }
        public string FromType { get; set; }
        public string ToType { get; set; }
        public long ToID { get; set; }
        public string TransType { get; set; }
        public double CreditAmount { get; set; }
        public string Details { get; set; }
        public string IP { get; set; }
        public double ToCurrentCredit { get; set; }

        public String LoginDay { get; set; }
    }


    public class EmailExists
    {
        public int SkinId { get; set; }
        public string Email { get; set; }
    }

    public class GetVerificationCode
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// VerficationCode is spelled as it stands and is held as text, so leading zeros in a code
    /// survive.
    /// </summary>
    public class CheckVerificationCode
    {
        public int SkinId { get; set; }
        public string VerficationCode { get; set; }
        public long UserId { get; set; }
    }

    public class UpdateMailBox
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string Email { get; set; }
        public string ValidCode { get; set; }
    }

    public class ClubAdminDetails
    {
        public string Games { get; set; }
        public string Rake { get; set; }
        public string Hands { get; set; }
    }



    /// <summary>
    /// The four status values are strings, not booleans, so any check compares text.
    /// </summary>
    public class ValidVerificationCode
    {
        public long UserId { get; set; }
        public string Email { get; set; }
        public string ExpActive { get; set; }
        public string UseActive { get; set; }
        public string ValidActive { get; set; }
        public string MainActive { get; set; }
    }

    /// <summary>
    /// IsSendMail is a separate flag, so the object can be built with it left false.
    /// </summary>
    public class VerificationCodeObj
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string Type { get; set; }
        public bool IsSendMail { get; set; }
    }

    /// <summary>
    /// Unlike CheckVerificationCode, the email is named EmailId here and a Type string is added.
    /// </summary>
    public class CheckVerificationCodeValid
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string EmailId { get; set; }
        public string VerficationCode { get; set; }
        public string Type { get; set; }
    }

    public class ChangeForgetPassword
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string Password { get; set; }
        public string EmailId { get; set; }
    }


    /// <summary>
    /// The three card flags and the three privilege texts run in parallel, matched by the digits 1
    /// to 3.
    /// </summary>
    public class VIPCardItems
    {
        public string FeatureName { get; set; }
        public bool ImageCard1 { get; set; }
        public bool ImageCard2 { get; set; }
        public bool ImageCard3 { get; set; }
        public string PrivilegeText1 { get; set; }
        public string PrivilegeText2 { get; set; }
        public string PrivilegeText3 { get; set; }
    }

    /// <summary>
    /// Quantity is a string while the credit and diamond amounts are doubles, so it must be parsed
    /// before multiplying.
    /// </summary>
    public class PurchaseItem
    {
        public int SkinId { get; set; }
        public string FromType { get; set; }
        public string ToType { get; set; }
        public long ToID { get; set; }
        public string TransType { get; set; }
        public double CreditAmount { get; set; }
        public string Details { get; set; }
        public string IP { get; set; }
        public double ToCurrentCredit { get; set; }
        public double TotalDiamonds { get; set; }
        public double CurrentDiamonds { get; set; }

        public string OperationType { get; set; }

        public string ShopType { get; set; }
        public string Quantity { get; set; }

    }


    /// <summary>
    /// Carries two separate date ranges, one for the report and one for the graph, both held as
    /// strings.
    /// </summary>
    public class CareerDataFilter
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string MainType { get; set; }
        public string SubType { get; set; }
        public string Nickname { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string ReportType { get; set; }
        public string GraphStartDate { get; set; }
        public string GraphEndDate { get; set; }
    }

    /// <summary>
    /// Every statistic is text. Both lists are null until assigned.
    /// </summary>
    public class GetCareerData
    {
        public string VIPI { get; set; }
        public string PFR { get; set; }
        public string WTSD { get; set; }
        public string WSSD { get; set; }
        public string BET3 { get; set; }
        public string CBET { get; set; }

        public string TotalGames { get; set; }
        public string TotalHands { get; set; }
        public string ROI { get; set; }
        public string Winner { get; set; }
        public string Fish { get; set; }
        public string RichMan { get; set; }

        public string CarrerDailyAmount { get; set; }
        public string CarrerOverallAmount { get; set; }

        public CareerClubGameData CareerClubGameList { get; set; }
        public CareerGraphData CareerGraphDataList { get; set; }
    }

    public class CareerClubGameData : List<CareerLobbyGameDetails> { }
    public class CareerGraphData : List<CareerGraphDetails> { }

    public class CareerLobbyGameDetails
    {
        public string ClubName { get; set; }
        public string ClubId { get; set; }
        public string TableName { get; set; }
        public string TableId { get; set; }
        public double Balance { get; set; }
        public string TableShowTime { get; set; }
        public string Blinds { get; set; }
        public string StartDate { get; set; }
        public string HandsCount { get; set; }
        public string Access { get; set; }

    }
    /// <summary>
    /// The graph points are stored in a list rather than a dictionary, so the same Key may appear
    /// more than once.
    /// </summary>
    public class CareerGraphDetails
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// SkinId is the only number. Every other value, including GMId, is a string.
    /// </summary>
    public class GmailUserDetails
    {
        public string UserName { get; set; }
        public string UserEmailId { get; set; }
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        public string UserPassword { get; set; }
        public int SkinId { get; set; }
        public string GMId { get; set; }
    }
}
