/*
 * Holds the plain data classes passed to and from the app's server calls and bound to its rows,
 * grouped by region: sign-in and app version, profile, club, shop, tournament, union, game table
 * and registration. Request classes usually carry SkinId together with a UserId or ClubId next to
 * the call's own fields. Many counts, amounts and dates are strings, while diamond balances and
 * prices are doubles. Unlike the ChangePropertyClass models, none of these raises PropertyChanged,
 * so a property changed after a row is shown does not refresh the view.
 */
using System.Collections.Generic;

namespace Garmerel.Models
{
    #region Sign-in and app
    /// <summary>
    /// The account a Google sign-in returns.
    /// </summary>
    public class GoogleUser
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// The account a Facebook sign-in returns; Picture is the picture's URL.
    /// </summary>
    public class FacebookUser
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Picture { get; set; }
    }

    /// <summary>
    /// GetAppVersion reply: the store versions and whether each store still reviews them.
    /// </summary>
    public class AppVesrionData
    {
        /// <summary>
        /// The versions are text, so any comparison with the installed version must parse them
        /// first.
        /// </summary>
        public string AndroidVersion { get; set; }
        public string IOSVersion { get; set; }
        /// <summary>
        /// There is one review flag per store, set apart from the version strings.
        /// </summary>
        public bool IsAndroidInReview { get; set; }
        public bool IsIOSInReview { get; set; }
    }
    #endregion

    #region Profile
    /// <summary>
    /// GetProfileImage reply: the avatar as a URL or Base64 text.
    /// </summary>
    public class ProfileImage
    {
        /// <summary>
        /// A reader must tell the URL form from the Base64 form before making an image.
        /// </summary>
        public string ImageSource { get; set; }
    }

    public class UploadProfilePicture
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// Raw bytes here, while UploadClubImage types its ImageData as object.
        /// </summary>
        public byte[] ImageData { get; set; }
    }

    /// <summary>
    /// ProfileData reply: a player's career statistics.
    /// </summary>
    public class GetProfileData
    {
        /// <summary>
        /// Every statistic is a string, so values must be parsed before any arithmetic.
        /// </summary>
        public string VIPI { get; set; }
        public string TotalGames { get; set; }
        public string TotalHands { get; set; }
        public string VIPStatus { get; set; }
        public string WTSD { get; set; }
        public string WSSD { get; set; }
        public string CBET { get; set; }
        public string BET3 { get; set; }
        public string PFR { get; set; }
        public string Winner { get; set; }
        public string Fish { get; set; }
    }

    /// <summary>
    /// A colour tag and note on another player.
    /// </summary>
    public class PlayerColorNote
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// Typed as object, so it holds whatever id value the caller sets, and nothing here checks
        /// its type.
        /// </summary>
        public object OtherUserId { get; set; }
        public string Tag { get; set; }
        public string ColorCode { get; set; }
    }
    #endregion

    #region Club
    /// <summary>
    /// ClubDetailsCredit reply: the credit of the club, of its agent and of the player.
    /// </summary>
    public class ClubCreditDetails
    {
        public string ClubCredit { get; set; }
        public string AgentCredit { get; set; }
        public string PlayerCredit { get; set; }
    }

    public class ClubRatingData
    {
        /// <summary>
        /// This list stays null until it is assigned, so readers should handle null as well as an
        /// empty list.
        /// </summary>
        public List<ClubRatingDetails> ClubRatingList { get; set; }
    }

    /// <summary>
    /// A rating tier as ClubRating lists it and OnSubmitClubRatings buys it.
    /// </summary>
    public class ClubRatingDetails
    {
        public int ClubRatingId { get; set; }
        public string Validity { get; set; }
        /// <summary>
        /// The price of the tier in diamonds, a double like the diamond balances in the purchase
        /// requests.
        /// </summary>
        public double Diamonds { get; set; }
        public int MemberCount { get; set; }
    }

    public class JackpotSettingsData
    {
        /// <summary>
        /// The NLH and PLO lists hold rows by reward level, and CoolerJackpot holds its own row
        /// shape.
        /// </summary>
        public List<JackpotLevelReward> NLHJackpot { get; set; }
        public List<JackpotLevelReward> PLOJackpot { get; set; }
        public List<CoolerJackpotReward> CoolerJackpot { get; set; }
    }

    /// <summary>
    /// A row of ClubJackpotPopup's high-hand lists.
    /// </summary>
    public class JackpotLevelReward
    {
        public string RewardLevel { get; set; }
        public string Quads { get; set; }
        public string StraightFlush { get; set; }
        public string RoyalFlush { get; set; }
    }

    public class CoolerJackpotReward
    {
        /// <summary>
        /// One cooler row holds the NLH and PLO amounts side by side.
        /// </summary>
        public string NLH { get; set; }
        public string PLO { get; set; }
    }

    public class UploadClubImage
    {
        public int SkinId { get; set; }
        public int ClubId { get; set; }
        /// <summary>
        /// Typed as object, unlike the byte[] ImageData of UploadProfilePicture.
        /// </summary>
        public object ImageData { get; set; }
    }

    public class ExportClubDataFilter
    {
        public int SkinId { get; set; }
        public int ClubId { get; set; }
        public long UserId { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// Two flags select which list the export covers, and the dates stay as text.
        /// </summary>
        public bool IsTradeList { get; set; }
        public bool IsDiamondList { get; set; }
        public string TotalPrize { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string UserName { get; set; }
        public double CurrentDiamonds { get; set; }
        public string ClubName { get; set; }
    }

    public class BuyClubChips
    {
        public int SkinId { get; set; }
        public int ClubId { get; set; }
        public string FromType { get; set; }
        public string ToType { get; set; }
        public long ToID { get; set; }
        public string TransType { get; set; }
        /// <summary>
        /// CreditChips is the chip amount credited, and DeductDiamonds is the diamond amount
        /// deducted, both doubles.
        /// </summary>
        public double CreditChips { get; set; }
        public string Details { get; set; }
        public string IP { get; set; }
        public double DeductDiamonds { get; set; }
    }

    public class ClubRatingsFilter
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public int ClubId { get; set; }
        /// <summary>
        /// The id and Validity of the chosen ClubRatingDetails tier go here.
        /// </summary>
        public int ClubRatingsId { get; set; }
        public string Validity { get; set; }
        public double Prize { get; set; }
        public double CurrentDiamonds { get; set; }
    }

    /// <summary>
    /// ExtendTableFilter derives from this class, so a field added here also appears in that
    /// request.
    /// </summary>
    public class UpdateClubTableFilter
    {
        public int SkinId { get; set; }
        public long TableId { get; set; }
        public string OperationMode { get; set; }
        public bool IsAuthorisedBuyIn { get; set; }
    }
    #endregion

    #region Shop
    /// <summary>
    /// GetVIPPrivilegeList reply: one entry per VIP card (silver, gold, platinum).
    /// </summary>
    public class VipPrivilegeData
    {
        /// <summary>
        /// Holds one entry per VIP card.
        /// </summary>
        public List<VipPrivilege> VIPPrivilegeList { get; set; }
    }

    public class VipPrivilege
    {
        /// <summary>
        /// The bool fields are features a card turns on. The string fields hold counts, limits and
        /// the Prize.
        /// </summary>
        public bool RabbitHunting { get; set; }
        public bool ExculsiveLogo { get; set; }
        public bool MoreLoginReward { get; set; }
        public bool ReportDetail { get; set; }
        public bool RivalDataDisplay { get; set; }
        public string ExclusiveEmoji { get; set; }
        public string ClubCreationLimit { get; set; }
        public string FreeEmoji { get; set; }
        public string FreeTimeBank { get; set; }
        public string Prize { get; set; }
    }

    public class PrivilegeFilter
    {
        /// <summary>
        /// SkinId is a string here, where the other requests use int.
        /// </summary>
        public string SkinId { get; set; }
        public string ValidityDays { get; set; }
    }

    /// <summary>
    /// Repeats each VipPrivilege field and adds the card type, validity and balance, so a new
    /// privilege must be added to both classes.
    /// </summary>
    public class PurchaseVIPCard
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string VIPCard_Type { get; set; }
        public string Validity { get; set; }
        public bool RabbitHunting { get; set; }
        public bool ExculsiveLogo { get; set; }
        public bool MoreLoginReward { get; set; }
        public bool ReportDetail { get; set; }
        public bool RivalDataDisplay { get; set; }
        public string ExclusiveEmoji { get; set; }
        public string ClubCreationLimit { get; set; }
        public string FreeEmoji { get; set; }
        public string FreeTimeBank { get; set; }
        public string Prize { get; set; }
        public double CurrentDiamonds { get; set; }
    }

    public class SendVIPCardToPlayer
    {
        public int SkinId { get; set; }
        /// <summary>
        /// The card goes from FromUserId to ToUserId, with Prize and CurrentDiamonds as in
        /// PurchaseVIPCard.
        /// </summary>
        public long FromUserId { get; set; }
        public long ToUserId { get; set; }
        public string VIPCard_Type { get; set; }
        public string Validity { get; set; }
        public string Prize { get; set; }
        public double CurrentDiamonds { get; set; }
    }

    public class SubmitInappPurchaseDetails
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// Diamonds and TransactionAmount are doubles, and the store's ids and status travel as
        /// text.
        /// </summary>
        public double Diamonds { get; set; }
        public string Reason { get; set; }
        public string Details { get; set; }
        public double CurrentDiamonds { get; set; }
        public double TransactionAmount { get; set; }
        public string TransId { get; set; }
        public string ProductId { get; set; }
        public string PurchaseId { get; set; }
        public string Status { get; set; }
        public string TokenId { get; set; }
        public string State { get; set; }
        public string Device { get; set; }
        public string IP { get; set; }
    }
    #endregion

    #region Tournament
    /// <summary>
    /// GetBannerList reply: the banners of the tournament lobby.
    /// </summary>
    public class AdvertiseBanner
    {
        public List<AdvertiseBannerItem> BannerListData { get; set; }
    }

    public class AdvertiseBannerItem
    {
        /// <summary>
        /// Each banner holds only its image URL.
        /// </summary>
        public string ImageURL { get; set; }
    }

    /// <summary>
    /// A row of the tournament lists (payouts, blinds, entries, tables, ranking).
    /// </summary>
    public class TournamentMenu
    {
        /// <summary>
        /// One flat class serves every tournament list, and each list fills only the fields it
        /// shows. The rest stay null.
        /// </summary>
        public string SmlBlindCont { get; set; }
        public string TounamentIcon { get; set; }
        public string Scorenumber { get; set; }
        public string Scorenumber1 { get; set; }
        public string Scorenumber2 { get; set; }
        public string Scorenumber3 { get; set; }
        public string Scorenumber4 { get; set; }
        public string Scorenumber5 { get; set; }
        public bool isSelected { get; set; }
        public string ImageUrl { get; set; }
        public string Entryname { get; set; }
        public string BackgrounImage { get; set; }
        public string TotalCount { get; set; }
        /// <summary>
        /// RankNumber and Ranknumber differ only by case, so they are two separate properties.
        /// </summary>
        public string RankNumber { get; set; }
        public string EntryID { get; set; }
        public string LevelCont { get; set; }
        public string BigBlindCnt { get; set; }
        public string BoxColor { get; set; }
        public string TableIcon { get; set; }
        public string TableCount { get; set; }
        public string TablePalyerCount { get; set; }
        public string Tablechip { get; set; }
        public string TablePalyerCountDetails { get; set; }
        public string Tablenxt { get; set; }
        public string Ranknumber { get; set; }
        public string Chip1 { get; set; }
        public string Chip2 { get; set; }
        public string AwardChip1 { get; set; }
        public string AwardChip2 { get; set; }
    }
    #endregion

    #region Union
    public class SearchUnionResult
    {
        public int UnionID { get; set; }
        public string UnionName { get; set; }
        public string OwnerName { get; set; }
    }

    /// <summary>
    /// The union whose member clubs are asked for (GetUnionMemberListData).
    /// </summary>
    public class SearchUnion
    {
        /// <summary>
        /// Holds only the union id, since that is all the member-list request needs.
        /// </summary>
        public int UnionId { get; set; }
    }

    public class CreateUnion
    {
        /// <summary>
        /// Holds only the club's id and no union name.
        /// </summary>
        public int ClubId { get; set; }
    }

    public class JoinUnionFilter
    {
        public int ClubId { get; set; }
        public int UnionId { get; set; }
    }

    public class DisbandUnion
    {
        public int SkinId { get; set; }
        public int ClubId { get; set; }
        public int UnionId { get; set; }
    }

    /// <summary>
    /// The clubs of a union with their winnings and rake (all, this week, last week); a row is a UnionMemberList
    /// (the union pages' field type).
    /// </summary>
    public class UnionMemberDataList : List<UnionMemberList> { }

    /// <summary>
    /// Winnings and Rake appear in three pairs: all time, then CWeek and LWeek. All are strings.
    /// </summary>
    public class UnionMemberList
    {
        public string ImageSource { get; set; }
        public string ClubName { get; set; }
        public int ClubId { get; set; }
        public string Winnings { get; set; }
        public string Rake { get; set; }
        public string CWeekWinnings { get; set; }
        public string CWeekRake { get; set; }
        public string LWeekWinnings { get; set; }
        public string LWeekRake { get; set; }
    }
    #endregion

    #region Game table
    /// <summary>
    /// A chat line of the table chat.
    /// </summary>
    public class Message
    {
        public string Text { get; set; }
        /// <summary>
        /// True puts the row on the left with the dark bubble in MyDataTemplateSelector, and false
        /// puts it on the right.
        /// </summary>
        public bool IsIncoming { get; set; }
        /// <summary>
        /// Shown above the bubble as one string that is already formatted.
        /// </summary>
        public string TimeNPlayerName { get; set; }
        public string PlayerAvatar { get; set; }
    }

    /// <summary>
    /// A chat line the table kept while the chat was closed.
    /// </summary>
    public class PreviousChatListMessage
    {
        /// <summary>
        /// Has the same three fields as Message except PlayerAvatar.
        /// </summary>
        public string Text { get; set; }
        public bool IsIncoming { get; set; }
        public string TimeNPlayerName { get; set; }
    }

    /// <summary>
    /// The buy-in the table server offers: the player's credit, the table's limits and the chips
    /// already on the table.
    /// </summary>
    public class AskCreditData
    {
        public string Email { get; set; }
        public double Credit { get; set; }
        public double RemainCredit { get; set; }
        /// <summary>
        /// The buy-in must fall between Min_Limit and Max_Limit. TableCredit holds the chips
        /// already on the table.
        /// </summary>
        public double Min_Limit { get; set; }
        public double Max_Limit { get; set; }
        public double TableCredit { get; set; }
        public bool Status { get; set; }
        public bool IsManually { get; set; }
    }
    #endregion

    /// <summary>
    /// A new account from the register page (LoginViewModel.RegisterUser).
    /// </summary>
    public class RegisterUserData
    {
        public int SkinId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// The password is kept as a plain string field of the request.
        /// </summary>
        public string Password { get; set; }
    }
}
