/*
 * Backs a club screen. It loads the club's cash tables and tournaments into Items, builds an admin
 * menu for each role, and sends member, notification, email, chip-transfer and report requests
 * through WebServiceCall.GetDataFromAPI, reading the JSON replies with Newtonsoft. Almost every
 * request combines SkinID and UserId from App.objMainUserViewModel with CurrentClubID, and
 * member-targeted calls also read PlayerId, so callers set those before invoking. Results return
 * in one of three ways: as properties (only those routed through SetProperty raise
 * PropertyChanged); as cached private objects that the fetch methods return; or as Action
 * callbacks, MessagingCenter messages sent on the App and REFRESHDATA socket commands. Exceptions
 * are caught and written with ModCommon.TraceLog, never rethrown.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Garmerel.WebCall;
using Garmerel.Models;
using Newtonsoft.Json;
using Garmerel.UtilityClasses;
using Garmerel.Views;

namespace Garmerel.ViewModels.Club
{
    /// <summary>
    /// Implements INotifyPropertyChanged, but only properties whose setters call SetProperty raise
    /// the event. The many plain get/set properties update silently, so a bound view only sees
    /// their new values when it rereads them.
    /// </summary>
    public class ClubHomeViewModel : INotifyPropertyChanged
    {
        #region Clubs General
        /// <summary>
        /// Public backing field. Writing it directly skips the change notification that the
        /// ImageSource setter raises.
        /// </summary>
        public string _ImageSource;
        public string ImageSource
        {
            get { return _ImageSource; }
            set { SetProperty(ref _ImageSource, value); }
        }

        public string ClubName { get; set; }
        public string ClubID { get; set; }
        public int CurrentClubID { get; set; }

        /// <summary>
        /// Read by ReloadTableData together with IsClubManager to decide whether the add-table tile
        /// is shown, and copied into each table row's IsClubOwner. It does not notify, so set it
        /// before reloading.
        /// </summary>
        private Boolean _isMyClub;
        public Boolean IsMyClub
        {
            get
            {
                return _isMyClub;
            }
            set
            {
                _isMyClub = value;
            }
        }

        /// <summary>
        /// Plain flag with no notification, like the other Boolean role flags beside it.
        /// </summary>
        private Boolean _isClubAgent;
        public Boolean IsClubAgent
        {
            get
            {
                return _isClubAgent;
            }
            set
            {
                _isClubAgent = value;
            }
        }

        private Boolean _isClubManager;
        public Boolean IsClubManager
        {
            get
            {
                return _isClubManager;
            }
            set
            {
                _isClubManager = value;
            }
        }

        private string _ShowClubNotice;
        public string ShowClubNotice
        {
            get
            {
                return _ShowClubNotice;
            }
            set
            {
                _ShowClubNotice = value;
            }
        }

        /// <summary>
        /// Defaulted to true by the constructor, which also sets FormTitleClub to "Club".
        /// </summary>
        private Boolean _IsBackVisibleClub;
        public Boolean IsBackVisibleClub
        {
            get
            {
                return _IsBackVisibleClub;
            }
            set
            {
                _IsBackVisibleClub = value;
            }
        }

        private string _FormTitleClub;
        public string FormTitleClub
        {
            get
            {
                return _FormTitleClub;
            }
            set
            {
                _FormTitleClub = value;
            }
        }
        private Boolean _IsShareVisible;
        public Boolean IsShareVisible
        {
            get { return _IsShareVisible; }
            set { _IsShareVisible = value; }
        }
        /// <summary>
        /// Replaced as a whole by ReloadTableData rather than edited in place. Being a field, the
        /// swap raises no PropertyChanged, so consumers read it after awaiting the reload.
        /// </summary>
        public ObservableCollection<ItemModel> Items;
        /// <summary>
        /// Backing field of ClubCredit. Assigning it directly bypasses SetProperty and its
        /// notification.
        /// </summary>
        public double clubCredit;
        /// <summary>
        /// Refreshed from the server after every send-out, claim-back and history fetch. Most paths
        /// round it to two decimals and copy it to ClubCommon.ClubCredit, but
        /// ClubAgentTransactionHistoryList does neither.
        /// </summary>
        public double ClubCredit
        {
            get
            {
                return clubCredit;
            }
            set
            {
                SetProperty(ref clubCredit, value);
            }
        }

        public string clubCreditDisplay;
        public string ClubCreditDisplay
        {
            get
            {
                return clubCreditDisplay;
            }
            set
            {
                SetProperty(ref clubCreditDisplay, value);
            }
        }
        /// <summary>
        /// Role string compared against "OWNER", "MANAGER", "AGENT" and "PLAYER" to pick endpoints
        /// and as the Mode of report requests. SendOutbyOwner and ClaimBackbyOwner call ToLower on
        /// it, so a null value ends those calls in the logged catch.
        /// </summary>
        public string ClubAccess { get; set; }
        public Boolean IsClubPlayer { get; set; }
        private Boolean _isNotification;
        public Boolean IsNotification
        {
            get
            {
                return _isNotification;
            }
            set
            {
                _isNotification = value;
            }
        }
        private Boolean _isNewMemRequest;
        public Boolean IsNewMemRequest
        {
            get
            {
                return _isNewMemRequest;
            }
            set
            {
                _isNewMemRequest = value;
            }
        }
        public int ClubMemberListCount { get; set; }
        public Boolean IsUnionIconAvailable { get; set; }
        public Boolean IsUnion { get; set; }

        #region <<<=== Clubs Admin Panel Variables (Starts) ===>>>
        /// <summary>
        /// Rebuilt from scratch by whichever of the four Show*List methods runs last. Each entry's
        /// ID is the key that identifies the menu item.
        /// </summary>
        public ObservableCollection<AdminMenu> AdminMenuList;

        public string title;
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }
        public string content;
        public string Content
        {
            get { return content; }
            set { SetProperty(ref content, value); }
        }
        private Boolean _isBtnNotification;
        public Boolean IsBtnNotification
        {
            get
            {
                return _isBtnNotification;
            }
            set
            {
                _isBtnNotification = value;
            }
        }

        /// <summary>
        /// The text the owner types to confirm a disband. OnOpenConfirmPage_Disband compares it
        /// character for character with CurrentClubID.ToString().
        /// </summary>
        private string _disbandClubId;
        public string DisbandClubId
        {
            get
            {
                return _disbandClubId;
            }
            set
            {
                _disbandClubId = value;
            }
        }

        /// <summary>
        /// Set to false in the constructor and otherwise only written by code outside this class.
        /// </summary>
        private Boolean _isBtnDisband;
        public Boolean IsBtnDisband
        {
            get
            {
                return _isBtnDisband;
            }
            set
            {
                _isBtnDisband = value;
            }
        }

        /// <summary>
        /// Callbacks supplied by the view. They are invoked without a null check, so each one that
        /// a reachable path calls must be assigned, or that path ends in an exception.
        /// </summary>
        public Action AcceptMemberRequest;
        public Action RejectMemberRequest;
        public Action CompulsaryFields;
        public Action SendSuccessfully;
        public Action OpenConfirmPage;
        public Action ValidClubId;
        public Action DisbandSuccessfully;
        public Action DeleteMemberSuccessfully;
        public Action QuitClubSuccessfully;
        public Action ActionShowIsPlayerClub;

        /// <summary>
        /// Cached replies shared between methods. Each fetch method stores its reply here and
        /// returns the field, so a call that throws returns whatever an earlier call left (null if
        /// none). ObjTransHistory is shared by five transfer methods, and ObjAllTransHistory by
        /// three list methods.
        /// </summary>
        private ShowDownLineList ObjShowDownLineList;
        private ShowAgentTransactionHistory ObjTransHistory;
        private ShowAgentMemberList ObjAgentMembers;
        private ClubAgentChartObj ObjAgentChart;
        private ShowAgentTransactionHistory ObjAllTransHistory;
        private ClubHandsData ObjClubHistory;
        private ClubTableHandsData ObjClubTableHistory;
        private ClubAdminDetails ObjClubAdminDetails;
        private ClubCreditDetails ObjClubCredit;

        #region Email & History
        /// <summary>
        /// Identifies the email that OnEmailUpdateOrDelete acts on; it must be set before that
        /// call.
        /// </summary>
        public int EmailId { get; set; }
        public string MsgFrom { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string MessageDate { get; set; }
        public Boolean IsReadEmail { get; set; }
        /// <summary>
        /// Holds unread emails, while HistoryList holds read ones; ShowEmailAndHistoryListDetails
        /// replaces both together.
        /// </summary>
        public ObservableCollection<EmailTab> EmailList;
        public ObservableCollection<EmailTab> HistoryList;
        public Action EmailReadUpdateSuccessfully;
        #endregion

        #region AcceptRejectManagerPopup

        /// <summary>
        /// Search box text with notification; nothing in this class filters on it.
        /// </summary>
        public string searchPlayerName;
        public string SearchPlayerName
        {
            get { return searchPlayerName; }
            set { SetProperty(ref searchPlayerName, value); }
        }

        public string searchDownLineName;
        public string SearchDownLineName
        {
            get { return searchDownLineName; }
            set { SetProperty(ref searchDownLineName, value); }
        }
        public string searchAgentMemName;
        public string SearchAgentMemName
        {
            get { return searchAgentMemName; }
            set { SetProperty(ref searchAgentMemName, value); }
        }
        public string clubMemberCount;
        public string ClubMemberCount
        {
            get { return clubMemberCount; }
            set { SetProperty(ref clubMemberCount, value); }
        }

        /// <summary>
        /// The member a popup is acting on. It is sent as UserId, ToID, FromID, RefAgentId or
        /// AgentUserId by the role, downline, agent transfer, agent list and chart calls.
        /// </summary>
        public long PlayerId { get; set; }
        /// <summary>
        /// Sent as the target name in the REFRESHDATA socket lines after role changes and agent
        /// transfers.
        /// </summary>
        public string PlayerName { get; set; }
        public string PlayerNameAndId { get; set; }
        public double MemberHands { get; set; }
        public double MemberRake { get; set; }
        public double MemberJackpot { get; set; }
        public double MemberClaimBack { get; set; }
        public double MemberBuyIn { get; set; }
        public string MemberWinnings { get; set; }
        public Boolean IsBtnConfirmManager { get; set; }
        public Boolean IsManager { get; set; }
        public Boolean IsAgent { get; set; }
        /// <summary>
        /// Blocks OnChangeGrantAuthority when true: players recruited by an agent cannot be given
        /// authority.
        /// </summary>
        public Boolean IsUnderAgent { get; set; }
        public Boolean IsBtnDeleteMember { get; set; }
        public Action CloseManagerRoleConfirmPopup;
        /// <summary>
        /// Flipped by OnChangeGrantAuthority after the GrantAuthority callback has run.
        /// </summary>
        public bool isAuthorityEnable;
        public Boolean IsAuthorityEnable
        {
            get { return isAuthorityEnable; }
            set { SetProperty(ref isAuthorityEnable, value); }
        }
        public Action GrantAuthority;
        #endregion

        #region SendOut ClaimBack Popup

        public int iconTextCross;
        public int IconTextCross
        {
            get { return iconTextCross; }
            set { SetProperty(ref iconTextCross, value); }
        }
        public string sendOutAmount;
        public string SendOutAmount
        {
            get { return sendOutAmount; }
            set { SetProperty(ref sendOutAmount, value); }
        }

        public string claimBackAmount;
        public string ClaimBackAmount
        {
            get { return claimBackAmount; }
            set { SetProperty(ref claimBackAmount, value); }
        }

        /// <summary>
        /// The agent's balance. It comes from each agent transfer or history reply and is sent back
        /// as the agent side's current credit on the next transfer.
        /// </summary>
        public double agentClubCredit;
        public double AgentClubCredit
        {
            get
            {
                return agentClubCredit;
            }
            set
            {
                SetProperty(ref agentClubCredit, value);
            }
        }
        #endregion

        #region SendOutClaimBack Chips PopUp
        public string searchTradeName;
        public string SearchTradeName
        {
            get { return searchTradeName; }
            set { SetProperty(ref searchTradeName, value); }
        }
        public string searchVIPName;
        public string SearchVIPName
        {
            get { return searchVIPName; }
            set { SetProperty(ref searchVIPName, value); }
        }
        public string searchTradeRecordName;
        public string SearchTradeRecordName
        {
            get { return searchTradeRecordName; }
            set { SetProperty(ref searchTradeRecordName, value); }
        }

        public int iconTextCrossVIP;
        public int IconTextCrossVIP
        {
            get { return iconTextCrossVIP; }
            set { SetProperty(ref iconTextCrossVIP, value); }
        }
        public int iconTextCrossTradeRec;
        public int IconTextCrossTradeRec
        {
            get { return iconTextCrossTradeRec; }
            set { SetProperty(ref iconTextCrossTradeRec, value); }
        }
        /// <summary>
        /// Per-player amount used as CreditAmount by SendOutbyOwner and cleared after success.
        /// OwnerClaimBackAmount plays the same role for ClaimBackbyOwner.
        /// </summary>
        public string ownerSendOutAmount;
        public string OwnerSendOutAmount
        {
            get { return ownerSendOutAmount; }
            set { SetProperty(ref ownerSendOutAmount, value); }
        }
        public string ownerClaimBackAmount;
        public string OwnerClaimBackAmount
        {
            get { return ownerClaimBackAmount; }
            set { SetProperty(ref ownerClaimBackAmount, value); }
        }
        public int ownerSendOutCount;
        public int OwnerSendOutCount
        {
            get { return ownerSendOutCount; }
            set { SetProperty(ref ownerSendOutCount, value); }
        }
        public double ownerTotalSendOutAmount;
        public double OwnerTotalSendOutAmount
        {
            get { return ownerTotalSendOutAmount; }
            set { SetProperty(ref ownerTotalSendOutAmount, value); }
        }
        public double DefaultComm { get; set; }
        public double totalCommissionAmt;
        public double TotalCommissionAmt
        {
            get { return totalCommissionAmt; }
            set { SetProperty(ref totalCommissionAmt, value); }
        }
        public int ownerClaimBackCount;
        public int OwnerClaimBackCount
        {
            get { return ownerClaimBackCount; }
            set { SetProperty(ref ownerClaimBackCount, value); }
        }
        public double maxClaimBack;
        public double MaxClaimBack
        {
            get { return maxClaimBack; }
            set { SetProperty(ref maxClaimBack, value); }
        }
        #endregion

        #region ClubChart Popup
        /// <summary>
        /// Filled only by GetAgentChartDetails. These are plain properties, so read them after
        /// awaiting that call.
        /// </summary>
        public string TotalRake { get; set; }
        public string LastWeek { get; set; }
        public string ThisWeek { get; set; }
        public string AgentPlayerCount { get; set; }
        #endregion

        #region ClubData Popup
        /// <summary>
        /// Free text parsed with DateTime.Parse in the current culture by GetClubData and
        /// GetClubGameData. A value that does not parse makes those calls return their previous
        /// cached result.
        /// </summary>
        public string cD_FromDate;
        public string CD_FromDate
        {
            get { return cD_FromDate; }
            set { SetProperty(ref cD_FromDate, value); }
        }
        public string cD_ToDate;
        public string CD_ToDate
        {
            get { return cD_ToDate; }
            set { SetProperty(ref cD_ToDate, value); }
        }
        public string cD_GameCount;
        public string CD_GameCount
        {
            get { return cD_GameCount; }
            set { SetProperty(ref cD_GameCount, value); }
        }
        public string cD_TotalRake;
        public string CD_TotalRake
        {
            get { return cD_TotalRake; }
            set { SetProperty(ref cD_TotalRake, value); }
        }
        public string cD_HandsCount;
        public string CD_HandsCount
        {
            get { return cD_HandsCount; }
            set { SetProperty(ref cD_HandsCount, value); }
        }

        /// <summary>
        /// Selects the table whose data GetClubGameData requests.
        /// </summary>
        public int gD_TableId;
        public int GD_TableId
        {
            get { return gD_TableId; }
            set { SetProperty(ref gD_TableId, value); }
        }
        public int gD_PlayerCount;
        public int GD_PlayerCount
        {
            get { return gD_PlayerCount; }
            set { SetProperty(ref gD_PlayerCount, value); }
        }
        public string gD_Blinds;
        public string GD_Blinds
        {
            get { return gD_Blinds; }
            set { SetProperty(ref gD_Blinds, value); }
        }
        public string gD_RakePecent;
        public string GD_RakePecent
        {
            get { return gD_RakePecent; }
            set { SetProperty(ref gD_RakePecent, value); }
        }
        public string gD_TableShowTime;
        public string GD_TableShowTime
        {
            get { return gD_TableShowTime; }
            set { SetProperty(ref gD_TableShowTime, value); }
        }
        public string gD_BuyIn;
        public string GD_BuyIn
        {
            get { return gD_BuyIn; }
            set { SetProperty(ref gD_BuyIn, value); }
        }
        public string gD_TotalRake;
        public string GD_TotalRake
        {
            get { return gD_TotalRake; }
            set { SetProperty(ref gD_TotalRake, value); }
        }
        public string gD_GameType;
        public string GD_GameType
        {
            get { return gD_GameType; }
            set { SetProperty(ref gD_GameType, value); }
        }
        #endregion

        public Boolean IsBtnQuitClub { get; set; }

        #region Club Admin Details
        /// <summary>
        /// Public backing field. ShowClubAdminPageDetails writes through the AdminGames property,
        /// which notifies, with a ToKMB-formatted string.
        /// </summary>
        public string Admingames;
        public string AdminGames
        {
            get { return Admingames; }
            set { SetProperty(ref Admingames, value); }
        }
        public string Adminrake;
        public string AdminRake
        {
            get { return Adminrake; }
            set { SetProperty(ref Adminrake, value); }
        }
        public string Adminhands;
        public string AdminHands
        {
            get { return Adminhands; }
            set { SetProperty(ref Adminhands, value); }
        }
        #endregion
        #endregion
        #endregion

        #region <<<=== Clubs Admin Panel Methods (Starts) ===>>>
        #region ICommand
        /// <summary>
        /// Bound command surface. The constructor assigns every command except ItemTappedCommand
        /// and LastTappedItem; the setters are protected.
        /// </summary>
        public ICommand ItemTappedCommand { get; protected set; }
        public ICommand LastTappedItem { get; protected set; }
        public ICommand SendNotifications { get; protected set; }
        public ICommand SendNotificationsConfirmPage { get; protected set; }
        public ICommand DisbandClub { get; protected set; }
        public ICommand DisbandClubConfirmPage { get; protected set; }
        public ICommand ChangeGrantAuthority { get; protected set; }
        public ICommand ManagerRole { get; protected set; }
        public ICommand DeleteClubMember { get; protected set; }
        public ICommand SaveDownLineList { get; protected set; }
        public ICommand QuitClub { get; protected set; }
        public ICommand ShowIsPlayerClub { get; protected set; }
        public ICommand SeenNotification { get; protected set; }
        #endregion



        #region Constructor
        /// <summary>
        /// Sets visibility defaults and wraps each handler in a Xamarin.Forms Command. Handlers
        /// declared async void run fire-and-forget, so the command returns before the request
        /// finishes.
        /// </summary>
        public ClubHomeViewModel()
        {
            IsBackVisibleClub = true;
            IsBtnDisband = false;
            IsBtnNotification = false;
            IsBtnQuitClub = false;
            FormTitleClub = "Club";
            SendNotifications = new Command(OnSendNotification);
            SendNotificationsConfirmPage = new Command(OnOpenConfirmPage_Notification);
            DisbandClub = new Command(OnDisbandClub);
            DisbandClubConfirmPage = new Command(OnOpenConfirmPage_Disband);
            ChangeGrantAuthority = new Command(OnChangeGrantAuthority);
            ManagerRole = new Command(OnConfirmManager);
            DeleteClubMember = new Command(DeleteMemberFromClub);
            SaveDownLineList = new Command(SaveAgentDownLineList);
            // One command serves agents, managers and players; QuitClubByAgentOrAgent picks the
            // endpoint from ClubAccess.
            QuitClub = new Command(QuitClubByAgentOrAgent);
            ShowIsPlayerClub = new Command(ShowPlayerDetails);
            SeenNotification = new Command(OnNotificationSeen);
        }

        #endregion

        #region ReloadTableData
        /// <summary>
        /// Rebuilds the lobby list. For an owner or manager, an add-table tile comes first, then
        /// each cash table, then each MTT/SNG entry. For example, an owner whose club has two
        /// tables and one tournament gets four items. Items is assigned only at the end, so a
        /// failure anywhere leaves the previous list untouched.
        /// </summary>
        public async Task ReloadTableData()
        {
            try
            {
                CommonFilter _commonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId,
                };
                var objShowTable = Newtonsoft.Json.JsonConvert.DeserializeObject<ShowTablesInClub>(await WebServiceCall.GetDataFromAPI("TableListInClubNew", _commonFilter));

                ObservableCollection<ItemModel> ClubObjWithTable = new ObservableCollection<ItemModel>();
                // The add-table tile is added before the request result is examined. An owner
                // therefore still gets a one-item list when the reply is null or holds no tables.
                if (IsMyClub || IsClubManager)
                {
                    ItemModel objNewTable = new ItemModel()
                    {
                        ImageUrl = "AddTableInClub.png",
                        NewTable = true,
                        IsVisibleDetails = false,
                    };
                    ClubObjWithTable.Add(objNewTable);
                }
                if (objShowTable != null)
                {
                    if (objShowTable.TableListAll != null)
                    {
                        foreach (TableListDetails objItem in objShowTable.TableListAll)
                        {
                            // A UnionId above zero selects the union table image.
                            // ShowActivePlayers joins available and maximum players, e.g. 3 and 9
                            // become "3/9". TimeLeft goes through DateTime.Parse, so one row with
                            // an unparsable or null value aborts the whole reload into the catch.
                            ItemModel tableDetails = new ItemModel()
                            {
                                NewTable = false,
                                IsTable = true,
                                ImageUrl = Convert.ToInt32(objItem.UnionId) > 0 ? "showuniontable.png" : "ShowClubTables.png",
                                GameID = Convert.ToString(objItem.GameID),
                                tableid = Convert.ToString(objItem.tableid),
                                TableName = objItem.TableName,
                                SmallBlind = Convert.ToDouble(objItem.SmallBlind),
                                BigBlind = Convert.ToDouble(objItem.BigBilnds),
                                TableShowTime = Convert.ToString(objItem.TableShowTime),
                                GameType = objItem.GameType,
                                ShowGameType = SetGameType(objItem.GameType, objItem.GameID),
                                ActivePlayer = objItem.AvlPlayers,
                                Maxplayers = Convert.ToString(objItem.Maxplayers),
                                ShowActivePlayers = Convert.ToString(objItem.AvlPlayers) + '/' + objItem.Maxplayers,
                                IsVisibleDetails = true,
                                GameName = objItem.GameName,
                                AvlPlayers = Convert.ToString(objItem.AvlPlayers),
                                WaitingPlrs = Convert.ToString(objItem.WaitingPlrs),
                                AvgPot = Convert.ToString(objItem.AvgPot),
                                StakeType = objItem.StakeType,
                                StakeAmt = objItem.StakeAmt,
                                Blinds = objItem.Blinds,
                                Min_Limit = Convert.ToString(objItem.Min_Limit),
                                Max_Limit = Convert.ToString(objItem.Max_Limit),
                                IsBadBeatJackpot = objItem.IsBadBeatJackpot,
                                GameSpeed = Convert.ToString(objItem.GameSpeed),
                                Images = objItem.Images,
                                Password = objItem.Password,
                                MoneyType = objItem.MoneyType,
                                RPercent = Convert.ToString(objItem.RPercent),
                                MRake = Convert.ToString(objItem.MRake),
                                IsAnonymous = Convert.ToString(objItem.IsAnonymous),
                                ColorCode = objItem.ColorCode,
                                ClubId = Convert.ToString(CurrentClubID),
                                IsForceFullyRIT = Convert.ToString(objItem.IsForceFullyRIT),
                                TimeLeft = DateTime.Parse(objItem.TimeLeft),
                                IsClubOwner = IsMyClub,
                                AuthorisedToBuyIn = objItem.AuthorisedToBuyIn,
                                GPSRestriction = objItem.GPSRestriction,
                                IPRestriction = objItem.IPRestriction,
                                IsStartTable = objItem.IsStartTable,
                                IsPrivateTable = objItem.IsPrivateTable,
                                UnionId = objItem.UnionId,
                                Limit = objItem.Limit,
                            };
                            ClubObjWithTable.Add(tableDetails);
                        };
                    }
                    #region MTT_SNG
                    if (objShowTable.MTTList != null)
                    {
                        foreach (MTTListDetails objItem in objShowTable.MTTList)
                        {
                            // GameID is a string here. "9" or "11" marks an MTT with the MTT
                            // image; "8" or "10" marks an SNG. Any other ID sets neither flag and
                            // uses the ordinary table image. CurrentLevel and LevelID start empty.
                            ItemModel tourDetails = new ItemModel()
                            {
                                NewTable = false,
                                IsTourney = (objItem.GameID == "9" || objItem.GameID == "11") ? true : false,
                                IsVisibleDetails = true,
                                IsSNGTourney = (objItem.GameID == "8" || objItem.GameID == "10") ? true : false,
                                ImageUrl = (objItem.GameID == "9" || objItem.GameID == "11") ? "ShowClubMTT.png" : "ShowClubTables.png",
                                TourID = objItem.TourID,
                                TourName = objItem.TourName,
                                Players = objItem.Players,
                                Status = objItem.Status,
                                BuyInPts = objItem.BuyInPts,
                                TotalBuyIn = objItem.TotalBuyIn,
                                Password = objItem.Password,
                                StartDate = objItem.StartDate,
                                StartTime = objItem.StartTime,
                                StartDateTime = objItem.StartDateTime,
                                RegDate = objItem.RegDate,
                                ReBuys = objItem.ReBuys,
                                AddOns = objItem.AddOns,
                                IP = objItem.IP,
                                Port = objItem.Port,
                                IsSatellite = objItem.IsSatellite,
                                Parent = objItem.Parent,
                                GameSpeed = objItem.GameSpeed,
                                Limit = objItem.Limit,
                                GameID = objItem.GameID,
                                GameName = objItem.GameName,
                                IsLateReg = objItem.IsLateReg,
                                LateRegPeriod = objItem.LateRegPeriod,
                                AllowLateReg = objItem.AllowLateReg,
                                Images = objItem.Images,
                                ColorCode = objItem.ColorCode,
                                MinPayOut = objItem.MinPayOut,
                                IsJoined = objItem.IsJoined,
                                LevelTime = objItem.LevelTime,
                                TotalReg = objItem.TotalReg,
                                ShowStartDateTime = objItem.StartDateTime,
                                tableid = Convert.ToString(objItem.tableid),
                                Maxplayers = Convert.ToString(objItem.Maxplayers),
                                CurrentLevel = "",
                                LevelID = ""
                            };
                            ClubObjWithTable.Add(tourDetails);
                        };
                    }
                    #endregion
                }
                // The new collection replaces the old reference in one step, after every row has
                // been built.
                Items = ClubObjWithTable;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-ReloadTableData " + ex.Message);
            }
        }

        #endregion

        #region SetGameType
        /// <summary>
        /// Appends a suffix by game ID: 1 or 13 append "H", 2 or 14 append "O", and any other ID
        /// returns GameType unchanged. For example, "ab" with ID 14 gives "abO". A null GameType
        /// with a matching ID yields just the suffix, since string concatenation treats null as
        /// empty.
        /// </summary>
        public string SetGameType(string GameType, int GameId)
        {
            string typeGame = GameType;
            if (GameId == 1 || GameId == 13)
            {
                typeGame = GameType + "H";
            }
            else if (GameId == 2 || GameId == 14)
            {
                typeGame = GameType + "O";
            }
            return typeGame;

        }
        #endregion

        #region ShowAdminList
        /// <summary>
        /// Owner menu: five fixed entries, plus Union Data and Quit Union only when
        /// UnionCommon.CurrentUnionID is above zero. The chips subtitle is ClubCredit formatted by
        /// ModCommon.ToKMB. It contains no await, so it completes synchronously.
        /// </summary>
        public async Task ShowAdminList()
        {
            var tempLst = new ObservableCollection<AdminMenu>();

            #region Chips,Notification,ClubRating,Jackpot,Disband Club
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Garmerel Chips",
                AdminMenuSubName = ModCommon.ToKMB(Convert.ToDouble(ClubCredit)),
                ID = "CHIPS"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Notifications",
                AdminMenuSubName = "",
                ID = "NOTIFICATIONS"
            });
            // The rating subtitle reads the shared ClubCommon.ClubRatings, so it shows whatever
            // value was loaded last.
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Club Rating",
                AdminMenuSubName = "L.V." + ClubCommon.ClubRatings,
                ID = "CLUBRATING"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Jackpot",
                AdminMenuSubName = "",
                ID = "JACKPOT"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Disband the Club",
                AdminMenuSubName = "",
                ID = "DISBANDCLUB"
            });
            #endregion
            if (UnionCommon.CurrentUnionID > 0)
            {
                tempLst.Add(new AdminMenu
                {
                    AdminMenuName = "Union Data",
                    AdminMenuSubName = "",
                    ID = "UNIONDATA"
                });
                tempLst.Add(new AdminMenu
                {
                    AdminMenuName = "Quit Union",
                    AdminMenuSubName = "",
                    ID = "EXITUNION"
                });
            }
            AdminMenuList = tempLst;
        }
        #endregion

        #region ShowManagerList
        /// <summary>
        /// Manager menu: it shares the first four entries with the owner menu, but shows the chip
        /// subtitle as the raw Convert.ToString of ClubCredit rather than ToKMB. Quit replaces
        /// Disband and carries ID QUITCLUBMANAGER; there are no union entries.
        /// </summary>
        public async Task ShowManagerList()
        {
            ObservableCollection<AdminMenu> tempLst = new ObservableCollection<AdminMenu>();
            #region Chips,Notification,ClubRating,Jackpot,Quit Club
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Garmerel Chips",
                AdminMenuSubName = Convert.ToString(ClubCredit),
                ID = "CHIPS"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Notifications",
                AdminMenuSubName = "",
                ID = "NOTIFICATIONS"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Club Rating",
                AdminMenuSubName = "L.V." + ClubCommon.ClubRatings,
                ID = "CLUBRATING"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Jackpot",
                AdminMenuSubName = "",
                ID = "JACKPOT"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Quit the Club",
                ID = "QUITCLUBMANAGER"
            });
            #endregion
            AdminMenuList = tempLst;
        }
        #endregion

        #region ShowAgentAdminList
        /// <summary>
        /// Agent menu with three entries. None sets AdminMenuSubName, so their subtitles stay null.
        /// </summary>
        public async Task ShowAgentAdminList()
        {
            var tempLst = new ObservableCollection<AdminMenu>();
            #region GrantCredit,Jackpot,QuitClub
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Grant Credit",
                ID = "GRANTCREDIT"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Jackpot",
                ID = "JACKPOT"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Quit the Club",
                ID = "QUITCLUB"
            });
            #endregion
            AdminMenuList = tempLst;
        }
        #endregion

        #region ShowPlayerAdminList
        /// <summary>
        /// Player menu. Its quit entry carries QUITCLUBPLAYER so it can be told apart from the
        /// agent's QUITCLUB. The credit entry's ID is AMUZUCREDIT.
        /// </summary>
        public async Task ShowPlayerAdminList()
        {
            var tempLst = new ObservableCollection<AdminMenu>();
            #region Garmerel Credit,Jackpot,QuitClub
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Garmerel Credit",
                ID = "AMUZUCREDIT"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Jackpot",
                ID = "JACKPOT"
            });
            tempLst.Add(new AdminMenu
            {
                AdminMenuName = "Quit the Club",
                ID = "QUITCLUBPLAYER"
            });
            #endregion
            AdminMenuList = tempLst;
        }
        #endregion

        #region Click Methods

        #region OnOpenConfirmPage_Notification
        /// <summary>
        /// First step of the two-step notification flow. OpenConfirmPage is also used by the
        /// disband flow, so the view decides which confirm page to open. The SendNotifications
        /// command performs the actual send.
        /// </summary>
        public void OnOpenConfirmPage_Notification()
        {
            try
            {
                if (IsValidSendNotification())
                {
                    OpenConfirmPage();
                }
                else
                {
                    CompulsaryFields();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnOpenConfirmPage_Notification " + ex.Message.ToString());
            }
        }
        #endregion

        #region OnSendNotification
        /// <summary>
        /// Sends Title and Content with Mode "SEND". The reply is deserialized to an object, and
        /// only the text "1" counts as success; any other reply does nothing visible. On success
        /// the club list reload is broadcast before the SendSuccessfully callback runs.
        /// </summary>
        public async void OnSendNotification()
        {
            try
            {
                SendNotifications _sendNotify = new SendNotifications()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId,
                    NotificationTitle = Title,
                    NotificationContent = Content,
                    Mode = "SEND"
                };
                var SendResult = JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("SendNotificationToMembers", _sendNotify)).ToString();
                if (SendResult == "1")
                {
                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ReloadClubList");
                    SendSuccessfully();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnSendNotification " + ex.Message.ToString());
            }
        }
        #endregion

        #region OnOpenConfirmPage_Disband
        /// <summary>
        /// Two checks before confirming: the typed ID must be non-blank, then it must equal
        /// CurrentClubID exactly. For club 1042, a typed " 1042" passes the blank check but fails
        /// the comparison because the space is not trimmed, so ValidClubId fires.
        /// </summary>
        public void OnOpenConfirmPage_Disband()
        {
            try
            {
                if (IsValidDisbandClub())
                {
                    if (CurrentClubID.ToString() == DisbandClubId)
                    {
                        OpenConfirmPage();
                    }
                    else
                    {
                        ValidClubId();
                    }
                }
                else
                {
                    CompulsaryFields();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnOpenConfirmPage_Disband " + ex.Message.ToString());
            }
        }
        #endregion

        #region OnDisbandClub
        /// <summary>
        /// Runs after the confirm page. On a "1" reply it invokes DisbandSuccessfully before
        /// broadcasting ReloadClubList, the reverse of the order in the notification send.
        /// </summary>
        public async void OnDisbandClub()
        {
            try
            {
                DisbandCLub _DisbandClub = new DisbandCLub()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId
                };
                var DisbandResult = JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("DisbandMyClub", _DisbandClub)).ToString();
                if (DisbandResult == "1")
                {
                    DisbandSuccessfully();
                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ReloadClubList");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnDisbandClub " + ex.Message.ToString());
            }
        }
        #endregion

        #region GetLastSavedNotification
        /// <summary>
        /// Reuses the DisbandCLub request shape only for its SkinId, ClubId and UserId fields. It
        /// prefills Title and Content with the last saved notification; a null reply leaves
        /// whatever the form already held.
        /// </summary>
        public async Task GetLastSavedNotification()
        {
            try
            {
                DisbandCLub _DisbandClub = new DisbandCLub()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId
                };
                var result = JsonConvert.DeserializeObject<LastSavedNotification>(await WebServiceCall.GetDataFromAPI("LastNotification", _DisbandClub));
                if (result != null)
                {
                    Title = result.NotificationTitle;
                    Content = result.NotificationContent;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetLastSavedNotification " + ex.Message.ToString());
            }
        }
        #endregion
        #endregion

        #region IsValid Methods

        #region IsValidSendNotification
        /// <summary>
        /// Invalid when either Title or Content is null, empty or whitespace; Title is checked
        /// first.
        /// </summary>
        public bool IsValidSendNotification()
        {
            bool isValid = true;
            try
            {
                if (string.IsNullOrWhiteSpace(Title))
                {
                    isValid = false;
                }
                else if (string.IsNullOrWhiteSpace(Content))
                {
                    isValid = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-IsValidSendNotification " + ex.Message.ToString());
            }
            return isValid;
        }
        #endregion

        #region IsValidDisbandClub
        public bool IsValidDisbandClub()
        {
            bool isValid = true;
            try
            {
                if (string.IsNullOrWhiteSpace(DisbandClubId))
                {
                    isValid = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-IsValidDisbandClub " + ex.Message.ToString());
            }
            return isValid;
        }
        #endregion

        #endregion

        #region Email & History
        /// <summary>
        /// Splits the club's emails by IsReadEmail: unread ones go to EmailList, read ones to
        /// HistoryList, copied with Email_Subject mapped to Subject. A null reply throws on the
        /// ObjEmailTabItemList access, which ends in the catch with both lists unchanged.
        /// </summary>
        public async Task ShowEmailAndHistoryListDetails()
        {
            try
            {
                var TempEmaillist = new ObservableCollection<EmailTab>();
                var TempHistorylist = new ObservableCollection<EmailTab>();
                EmailTabFilter _emailTabFilter = new EmailTabFilter()
                {
                    SkinID = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID
                };
                var result = JsonConvert.DeserializeObject<EmailTabItems>(await WebServiceCall.GetDataFromAPI("EmailList", _emailTabFilter));
                if (result.ObjEmailTabItemList != null)
                {
                    foreach (var item in result.ObjEmailTabItemList)
                    {
                        if (item.IsReadEmail == false)
                        {
                            var emailTabDetails = new EmailTab()
                            {
                                EmailId = item.EmailId,
                                MsgFrom = item.MsgFrom,
                                Subject = item.Email_Subject,
                                Message = item.Email_Message,
                                MessageDate = item.MessageDate,
                                IsReadEmail = item.IsReadEmail
                            };
                            TempEmaillist.Add(emailTabDetails);
                        }
                        else
                        {
                            var emailTabHistoryDetails = new EmailTab()
                            {
                                EmailId = item.EmailId,
                                MsgFrom = item.MsgFrom,
                                Subject = item.Email_Subject,
                                Message = item.Email_Message,
                                MessageDate = item.MessageDate,
                                IsReadEmail = item.IsReadEmail
                            };
                            TempHistorylist.Add(emailTabHistoryDetails);
                        }
                    }
                }
                EmailList = TempEmaillist;
                HistoryList = TempHistorylist;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-ShowEmailAndHistoryListDetails " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Mode is forwarded as OperationMode. Only a "1" reply to "DELETE" triggers
        /// EmailReadUpdateSuccessfully; success for any other mode is silent.
        /// </summary>
        public async Task OnEmailUpdateOrDelete(string Mode)
        {
            try
            {
                EmailTabFilter _emailTabFilter = new EmailTabFilter()
                {
                    SkinID = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    EmailId = EmailId,
                    OperationMode = Mode
                };
                var result = JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("ClubEmailUpdateOrDelete", _emailTabFilter)).ToString();
                if (result == "1" && Mode == "DELETE")
                {
                    EmailReadUpdateSuccessfully();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnEmailUpdateOrDelete " + ex.Message.ToString());
            }
        }
        #endregion

        #region GetClubMemberList
        /// <summary>
        /// Starts from an empty list, so a request that throws returns that empty object, while a
        /// reply that deserializes to null returns null. On success it also stores the manager and
        /// member totals in ClubCommon for the rating screen.
        /// </summary>
        public async Task<ShowMemberList> GetClubMemberList()
        {
            ShowMemberList ObjMemberList = new ShowMemberList();
            try
            {
                CommonFilter _commonFilter1 = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID
                };
                ObjMemberList = JsonConvert.DeserializeObject<ShowMemberList>(await WebServiceCall.GetDataFromAPI("GetMyClubMembersListNew", _commonFilter1));
                if (ObjMemberList != null)
                {
                    ClubCommon.ClubRatingManagerCount = ObjMemberList.TotalManager;
                    ClubCommon.ClubRatingMemberCount = ObjMemberList.TotalMember;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetClubMemberList " + ex.Message.ToString());
            }
            return ObjMemberList;
        }
        #endregion

        #region OnAcceptOrRejectRequest
        /// <summary>
        /// ObjData is dynamic: it needs UserId and NickName members, resolved at run time. A
        /// missing member throws a binder exception that is caught and logged. On ACCEPT it calls
        /// back, broadcasts the reload and sends a tab-separated REFRESHDATA line with "CLUB", the
        /// user's email and the nickname; on REJECT it broadcasts, then calls back.
        /// </summary>
        public async Task OnAcceptOrRejectRequest(dynamic ObjData, string Mode)
        {
            try
            {
                EmailTabFilter _emailTabFilter = new EmailTabFilter()
                {
                    SkinID = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = ObjData.UserId
                };
                _emailTabFilter.OperationMode = Mode;
                var result = JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("ClubMemberAcceptOrReject", _emailTabFilter)).ToString();
                if (result == "1")
                {
                    if (Mode == "ACCEPT")
                    {
                        AcceptMemberRequest();
                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ReloadClubList");
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "CLUB", App.objMainUserViewModel.UserEmail, ObjData.NickName, ""));
                    }
                    else if (Mode == "REJECT")
                    {
                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ReloadClubList");
                        RejectMemberRequest();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnAcceptOrRejectRequest " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The confirm popup is closed before the request, so it closes whether or not the role
        /// change succeeds.
        /// </summary>
        public async void OnConfirmManager()
        {
            CloseManagerRoleConfirmPopup();
            await OnSetManagerOrAdminOrDelete("MANAGER");
        }

        /// <summary>
        /// Deletes the member in PlayerId through the shared role endpoint, with no confirmation at
        /// this level.
        /// </summary>
        public async void DeleteMemberFromClub()
        {
            await OnSetManagerOrAdminOrDelete("DELETE");
        }

        /// <summary>
        /// Mode "MANAGER", "AGENT", "NONE" or "DELETE" is sent as OperationMode for PlayerId. On a
        /// "1" reply the matching IsManager/IsAgent flags are set (DELETE calls back instead).
        /// Every successful mode then broadcasts RefreshMemberList and sends a REFRESHCLUB socket
        /// line naming PlayerName.
        /// </summary>
        public async Task OnSetManagerOrAdminOrDelete(string Mode)
        {
            try
            {
                CommonFilter _commonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = PlayerId,
                    OperationMode = Mode
                };
                var result = JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("OnSetPlayerRole", _commonFilter)).ToString();
                if (result == "1")
                {
                    if (Mode == "MANAGER")
                    {
                        // Only the manager promotion posts this extra message, before the flags
                        // change.
                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "OnConfirmManagerRole");
                        IsManager = true;
                        IsAgent = false;
                    }
                    else if (Mode == "AGENT")
                    {
                        IsManager = false;
                        IsAgent = true;
                    }
                    else if (Mode == "NONE")
                    {
                        IsManager = false;
                        IsAgent = false;
                    }
                    else if (Mode == "DELETE")
                    {
                        DeleteMemberSuccessfully();
                    }
                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshMemberList");
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "REFRESHCLUB", App.objMainUserViewModel.UserEmail, PlayerName, ""));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnSetManagerOrAdminOrDelete " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Allowed only when the shared ClubCommon.ClubAccess, not this instance's ClubAccess, is
        /// "OWNER", and the member is not recruited by an agent. GrantAuthority runs before the
        /// flag flips, so the callback sees the old value of IsAuthorityEnable.
        /// </summary>
        public void OnChangeGrantAuthority()
        {
            try
            {
                if (ClubCommon.ClubAccess == "OWNER")
                {
                    if (!IsUnderAgent)
                    {
                        GrantAuthority();
                        if (IsAuthorityEnable)
                        {
                            IsAuthorityEnable = false;
                        }
                        else
                        {
                            IsAuthorityEnable = true;
                        }
                    }
                    else
                    {
                        CustomToast.LongMessage("Cannot grant authority to players recruited by agent.");
                    }
                }
                else
                {
                    CustomToast.LongMessage("Only club owner can change grant authority.");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnChangeGrantAuthority " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Stores the reply in ObjShowDownLineList, which SaveAgentDownLineList reads later, so
        /// this must run first for the same PlayerId. If it throws, it returns the earlier list.
        /// </summary>
        public async Task<ShowDownLineList> GetAgentDownLineList()
        {
            try
            {
                CommonFilter _commonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = PlayerId
                };
                ObjShowDownLineList = JsonConvert.DeserializeObject<ShowDownLineList>(await WebServiceCall.GetDataFromAPI("GetAgentDownLineList", _commonFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetAgentDownLineList " + ex.Message.ToString());
            }
            return ObjShowDownLineList;
        }

        /// <summary>
        /// Splits the cached downline into selected rows (imageOpacity2 == 1) and unselected rows
        /// (imageOpacity1 == 1, checked only when not selected); rows with neither are left out.
        /// For example, rows 5 (opacity2), 7 (opacity1) and 9 (opacity2) send [5, 9] and [7].
        /// Without a prior fetch, the cache is null and the save ends in the catch.
        /// </summary>
        public async void SaveAgentDownLineList()
        {
            try
            {
                string Userid = "";
                string RemainedUserid = "";
                List<int> selectedUserId = new List<int>();
                List<int> notSelectedUserId = new List<int>();
                if (ObjShowDownLineList.ObjAgentDownLineList != null)
                {
                    foreach (var objData in ObjShowDownLineList.ObjAgentDownLineList)
                    {
                        if (objData.imageOpacity2 == 1)
                        {
                            Userid = Userid + objData.UserId + ",";
                        }
                        else if (objData.imageOpacity1 == 1)
                        {
                            RemainedUserid = RemainedUserid + objData.UserId + ",";
                        }
                    }
                    if (Userid != "")
                    {
                        // The trailing comma is removed first, because splitting "5,9," would
                        // yield an empty piece that int.Parse rejects.
                        Userid = Userid.Remove(Userid.Length - 1);
                        selectedUserId = Userid.Split(',').Select(int.Parse).ToList();
                    }
                    if (RemainedUserid != "")
                    {
                        RemainedUserid = RemainedUserid.Remove(RemainedUserid.Length - 1);
                        notSelectedUserId = RemainedUserid.Split(',').Select(int.Parse).ToList();
                    }
                    AddClubMembersUnderAgent objConfirmAddMem = new AddClubMembersUnderAgent()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        ClubId = CurrentClubID,
                        RefAgentId = PlayerId,
                        ArrSelectedUserId = selectedUserId,
                        ArrUnSelectedUserId = notSelectedUserId
                    };
                    // Saves both lists under the agent in PlayerId. Only a "1" reply shows the
                    // toast and refreshes the member list.
                    if (JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("OnAddMembersUnderAgent", objConfirmAddMem)).ToString() == "1")
                    {
                        CustomToast.ShortMessage("Save successfully");
                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshMemberList");
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-SaveAgentDownLineList " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Moves SendOutAmount from the owner to the agent in PlayerId as transaction type "S",
        /// sending both sides' current balances. Both balances are then taken from the reply: for
        /// example, a club credit of 1234.5678 becomes 1234.57 before it is mirrored to ClubCommon
        /// and broadcast.
        /// </summary>
        public async Task SaveSendOutToAgent()
        {
            try
            {
                if (Convert.ToDouble(SendOutAmount) > 0)
                {
                    SavePlayerTransactionHistory obj = new SavePlayerTransactionHistory()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        ClubId = CurrentClubID,
                        FromType = "OWNER",
                        ToType = "AGENT",
                        FromID = App.objMainUserViewModel.UserId,
                        ToID = PlayerId,
                        TransType = "S",
                        CreditAmount = Convert.ToDouble(SendOutAmount),
                        Details = "Credit from club Owner",
                        IP = ModCommon.MyIPAddress,
                        FromCurrentCredit = Convert.ToDouble(ClubCredit),
                        ToCurrentCredit = Convert.ToDouble(AgentClubCredit),
                        AgentUserId = PlayerId,
                        OperationType = "Insert"
                    };
                    ObjTransHistory = JsonConvert.DeserializeObject<ShowAgentTransactionHistory>(await WebServiceCall.GetDataFromAPI("SavePlayerTransactionHistoryForAgent", obj));
                    if (ObjTransHistory != null)
                    {
                        CustomToast.ShortMessage("Send successfully");
                        SendOutAmount = "";

                        // Assigned twice: the first assignment notifies with the unrounded value,
                        // and the second notifies again only if rounding changed it.
                        ClubCredit = Convert.ToDouble(ObjTransHistory.ClubCredit);
                        ClubCredit = Math.Round(ClubCredit, 2);
                        ClubCommon.ClubCredit = ClubCredit;
                        AgentClubCredit = Convert.ToDouble(ObjTransHistory.AgentCredit);

                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshHistory");

                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "UpdateClubCredit", ClubCredit);
                        // Tells the agent's client, through the socket, to refresh its club
                        // credit.
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "UPDATECLUBCREDIT", App.objMainUserViewModel.UserEmail, PlayerName, ""));
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-SaveSendOutToAgent " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Mirror of SaveSendOutToAgent: agent to owner as type "R", with the From and To balances
        /// swapped. A non-null reply updates both balances and broadcasts exactly as the send does.
        /// </summary>
        public async Task SaveClaimBackFromAgent()
        {
            try
            {
                if (Convert.ToDouble(ClaimBackAmount) > 0)
                {
                    SavePlayerTransactionHistory obj = new SavePlayerTransactionHistory()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        ClubId = CurrentClubID,
                        FromType = "AGENT",
                        ToType = "OWNER",
                        FromID = PlayerId,
                        ToID = App.objMainUserViewModel.UserId,
                        TransType = "R",
                        CreditAmount = Convert.ToDouble(ClaimBackAmount),
                        Details = "Deduct from club Owner",
                        IP = ModCommon.MyIPAddress,
                        FromCurrentCredit = Convert.ToDouble(AgentClubCredit),
                        ToCurrentCredit = Convert.ToDouble(ClubCredit),
                        AgentUserId = PlayerId,
                        OperationType = "Insert"
                    };
                    ObjTransHistory = JsonConvert.DeserializeObject<ShowAgentTransactionHistory>(await WebServiceCall.GetDataFromAPI("SavePlayerTransactionHistoryForAgent", obj));
                    if (ObjTransHistory != null)
                    {
                        CustomToast.ShortMessage("Point Claim Back successfully");
                        ClaimBackAmount = "";

                        ClubCredit = Convert.ToDouble(ObjTransHistory.ClubCredit);
                        ClubCredit = Math.Round(ClubCredit, 2);
                        ClubCommon.ClubCredit = ClubCredit;
                        AgentClubCredit = Convert.ToDouble(ObjTransHistory.AgentCredit);
                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshHistory");
                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "UpdateClubCredit", ClubCredit);
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "UPDATECLUBCREDIT", App.objMainUserViewModel.UserEmail, PlayerName, ""));
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-SaveClaimBackFromAgent " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Fetches the owner–agent history for PlayerId and resets both amount boxes. Here
        /// ClubCredit is taken unrounded and not copied to ClubCommon.
        /// </summary>
        public async Task<ShowAgentTransactionHistory> ClubAgentTransactionHistoryList()
        {
            try
            {
                SavePlayerTransactionHistory obj = new SavePlayerTransactionHistory()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    AgentUserId = PlayerId,
                    OperationType = "List"
                };
                ObjTransHistory = JsonConvert.DeserializeObject<ShowAgentTransactionHistory>(await WebServiceCall.GetDataFromAPI("ListPlayerTransactionHistoryForAgent", obj));
                if (ObjTransHistory != null)
                {
                    SendOutAmount = "";
                    ClaimBackAmount = "";
                    ClubCredit = Convert.ToDouble(ObjTransHistory.ClubCredit);
                    AgentClubCredit = Convert.ToDouble(ObjTransHistory.AgentCredit);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-ClubAgentTransactionHistoryList " + ex.Message.ToString());
            }
            return ObjTransHistory;
        }
        /// <summary>
        /// Fetches the members under the agent in PlayerId. On failure it returns the previously
        /// cached list.
        /// </summary>
        public async Task<ShowAgentMemberList> GetAgentMemberList()
        {
            try
            {
                CommonFilter _commonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = PlayerId
                };
                ObjAgentMembers = JsonConvert.DeserializeObject<ShowAgentMemberList>(await WebServiceCall.GetDataFromAPI("GetClubAgentMembersList", _commonFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetAgentMemberList " + ex.Message.ToString());
            }
            return ObjAgentMembers;
        }

        /// <summary>
        /// Fills the four chart strings. A null reply throws at the first property read, leaving
        /// all four at their old values; being plain properties, they raise no notification either
        /// way.
        /// </summary>
        public async Task GetAgentChartDetails()
        {
            try
            {
                CommonFilter _commonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = PlayerId
                };
                ObjAgentChart = JsonConvert.DeserializeObject<ClubAgentChartObj>(await WebServiceCall.GetDataFromAPI("GetClubAgentChartDetails", _commonFilter));
                TotalRake = ObjAgentChart.TotalRake;
                LastWeek = ObjAgentChart.LastWeek;
                ThisWeek = ObjAgentChart.ThisWeek;
                AgentPlayerCount = ObjAgentChart.AgentPlayerCount;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetAgentChartDetails " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Requests the "CounterList" view of the history, with the signed-in user as AgentUserId.
        /// Unlike the per-agent list, it rounds ClubCredit and mirrors it to ClubCommon.
        /// </summary>
        public async Task<ShowAgentTransactionHistory> ClubAllTransactionHistoryList()
        {
            try
            {
                SavePlayerTransactionHistory obj = new SavePlayerTransactionHistory()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    AgentUserId = App.objMainUserViewModel.UserId,
                    OperationType = "CounterList"
                };
                ObjAllTransHistory = JsonConvert.DeserializeObject<ShowAgentTransactionHistory>(await WebServiceCall.GetDataFromAPI("ListPlayerTransactionHistoryForAgent", obj));
                if (ObjAllTransHistory != null)
                {
                    ClubCredit = Convert.ToDouble(ObjAllTransHistory.ClubCredit);
                    ClubCredit = Math.Round(ClubCredit, 2);
                    ClubCommon.ClubCredit = ClubCredit;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-ClubAllTransactionHistoryList " + ex.Message.ToString());
            }
            return ObjAllTransHistory;
        }

        /// <summary>
        /// A failure is only logged. ArrToUserId goes to the
        /// service, while ArrToUserNames only drives the per-name socket lines; the two lists are
        /// not checked against each other. TotalDeductAmount and TotalCommission are sent as the
        /// caller set them, and nothing here derives them.
        /// </summary>
        public async Task SendOutbyOwner(List<long> ArrToUserId, List<string> ArrToUserNames)
        {
            try
            {
                // The From side is whatever role ClubAccess holds, so managers and agents send
                // from their own balance; Type "C" and ModCommon.ClubSendOutCommPer accompany the
                // transfer.
                SendOutClaimBackChipsByOwner obj = new SendOutClaimBackChipsByOwner()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    FromType = ClubAccess,
                    ToType = "PLAYER",
                    FromID = App.objMainUserViewModel.UserId,
                    TransType = "S",
                    CreditAmount = Convert.ToDouble(OwnerSendOutAmount),
                    Details = "Credit from club " + ClubAccess.ToLower(),
                    IP = ModCommon.MyIPAddress,
                    ArrUserId = ArrToUserId,
                    TotalDeductAmount = OwnerTotalSendOutAmount,
                    TotalCommission = TotalCommissionAmt,
                    Type = "C",
                    Percentage = ModCommon.ClubSendOutCommPer
                };
                string data = null;
                // OWNER and MANAGER share one endpoint and AGENT uses another. Any other role
                // leaves data null, and deserializing null throws into the catch, so nothing is
                // sent.
                if (ClubAccess == "OWNER" || ClubAccess == "MANAGER")
                {
                    data = await WebServiceCall.GetDataFromAPI("SendOutClaimBackbyOwner", obj);
                }
                else if (ClubAccess == "AGENT")
                {
                    data = await WebServiceCall.GetDataFromAPI("SendOutClaimBackbyAgent", obj);
                }
                ObjTransHistory = JsonConvert.DeserializeObject<ShowAgentTransactionHistory>(data);
                if (ObjTransHistory != null)
                {
                    CustomToast.ShortMessage("Send successfully");
                    OwnerSendOutAmount = "";

                    ClubCredit = Convert.ToDouble(ObjTransHistory.ClubCredit);
                    ClubCredit = Math.Round(ClubCredit, 2);
                    ClubCommon.ClubCredit = ClubCredit;

                    // Three broadcasts follow a success: refresh the counter list, push the new
                    // credit, and close the send popup.
                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshCounterList");

                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "UpdateClubCredit", ClubCredit);

                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "UnloadPopupSend");
                    // One socket line per name so each recipient's client refreshes its credit; an
                    // empty name list sends none.
                    for (int i = 0; i < ArrToUserNames.Count; ++i)
                    {
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "UPDATECLUBCREDIT", App.objMainUserViewModel.UserEmail, ArrToUserNames[i], ""));
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-SendOutbyOwner " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reverse of SendOutbyOwner: players to the caller's role as type "R", crediting the
        /// signed-in user. It sets no FromID, totals, commission or percentage. It uses the same
        /// endpoint choice by ClubAccess and closes the claim popup on success.
        /// </summary>
        public async Task ClaimBackbyOwner(List<long> ArrToUserId, List<string> ArrToUserNames)
        {
            try
            {
                SendOutClaimBackChipsByOwner obj = new SendOutClaimBackChipsByOwner()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    FromType = "PLAYER",
                    ToType = ClubAccess,
                    ToID = App.objMainUserViewModel.UserId,
                    TransType = "R",
                    CreditAmount = Convert.ToDouble(OwnerClaimBackAmount),
                    Details = "Deduct from club " + ClubAccess.ToLower(),
                    IP = ModCommon.MyIPAddress,
                    ArrUserId = ArrToUserId
                };
                string data = null;
                if (ClubAccess == "OWNER" || ClubAccess == "MANAGER")
                {
                    data = await WebServiceCall.GetDataFromAPI("SendOutClaimBackbyOwner", obj);
                }
                else if (ClubAccess == "AGENT")
                {
                    data = await WebServiceCall.GetDataFromAPI("SendOutClaimBackbyAgent", obj);
                }
                ObjTransHistory = JsonConvert.DeserializeObject<ShowAgentTransactionHistory>(data);
                if (ObjTransHistory != null)
                {
                    CustomToast.ShortMessage("Claim-Back successfull");
                    OwnerClaimBackAmount = "";

                    ClubCredit = Convert.ToDouble(ObjTransHistory.ClubCredit);
                    ClubCredit = Math.Round(ClubCredit, 2);
                    ClubCommon.ClubCredit = ClubCredit;

                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshCounterList");

                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "UpdateClubCredit", ClubCredit);
                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "UnloadPopupClaim");
                    for (int i = 0; i < ArrToUserNames.Count; ++i)
                    {
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "UPDATECLUBCREDIT", App.objMainUserViewModel.UserEmail, ArrToUserNames[i], ""));
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-ClaimBackbyOwner " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Requests hands data for the caller's role over a date range. The end date is moved
        /// forward one day before sending, so a range picked as day D to day E goes out as D and
        /// E+1. A failure returns the previous cached result.
        /// </summary>
        public async Task<ClubHandsData> GetClubData()
        {
            try
            {
                // DateTime.Parse follows the device culture, so the same text can read as
                // different days on differently configured devices.
                DateTime FromDate = DateTime.Parse(CD_FromDate);
                // The invariant culture keeps the slashes of month/day/year whatever the device's
                // date separator.
                string FDate = FromDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime EndDate = DateTime.Parse(CD_ToDate);
                EndDate = EndDate.AddDays(1);
                string TDate = EndDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                ClubHandsDataFilter _clubHandData = new ClubHandsDataFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    ClubId = CurrentClubID,
                    FromDate = FDate,
                    ToDate = TDate,
                    Mode = ClubAccess
                };
                ObjClubHistory = JsonConvert.DeserializeObject<ClubHandsData>(await WebServiceCall.GetDataFromAPI("GetClubTableHandsData", _clubHandData));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetClubData " + ex.Message.ToString());
            }
            return ObjClubHistory;
        }

        /// <summary>
        /// Same date handling as GetClubData, but restricted to the table in GD_TableId and sent to
        /// a separate endpoint.
        /// </summary>
        public async Task<ClubTableHandsData> GetClubGameData()
        {
            try
            {
                DateTime FromDate = DateTime.Parse(CD_FromDate);
                string FDate = FromDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime EndDate = DateTime.Parse(CD_ToDate);
                EndDate = EndDate.AddDays(1);
                string TDate = EndDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                ClubHandsDataFilter _clubHandData = new ClubHandsDataFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    TableId = GD_TableId,
                    FromDate = FDate,
                    ToDate = TDate,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId,
                    Mode = ClubAccess
                };
                ObjClubTableHistory = JsonConvert.DeserializeObject<ClubTableHandsData>(await WebServiceCall.GetDataFromAPI("GetClubGameData", _clubHandData));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetClubGameData " + ex.Message.ToString());
            }
            return ObjClubTableHistory;
        }

        /// <summary>
        /// Picks the quit endpoint from ClubAccess: AGENT, MANAGER or PLAYER. Any other role,
        /// owners included, sends no request and never reaches the success branch. On a "1" reply
        /// it calls back, then broadcasts the club list reload.
        /// </summary>
        public async void QuitClubByAgentOrAgent()
        {
            try
            {
                CommonFilter _commonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId
                };
                string data = "";
                if (ClubAccess == "AGENT")
                {
                    data = await WebServiceCall.GetDataFromAPI("QuitClubAgent", _commonFilter);
                }
                else if (ClubAccess == "MANAGER")
                {
                    data = await WebServiceCall.GetDataFromAPI("QuitClubManager", _commonFilter);
                }
                else if (ClubAccess == "PLAYER")
                {
                    data = await WebServiceCall.GetDataFromAPI("QuitClubPlayer", _commonFilter);
                }
                if (JsonConvert.DeserializeObject(data).ToString() == "1")
                {
                    QuitClubSuccessfully();
                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ReloadClubList");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-QuitClubByAgentOrAgent " + ex.Message.ToString());
            }
        }
        #endregion


        #region GetAgentTardeList
        /// <summary>
        /// Trade list for the signed-in user as agent. It shares ObjAllTransHistory with the
        /// counter list and player trade list, so a later call overwrites the others' cached
        /// result.
        /// </summary>
        public async Task<ShowAgentTransactionHistory> GetAgentTardeList()
        {
            try
            {
                SavePlayerTransactionHistory obj = new SavePlayerTransactionHistory()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    AgentUserId = App.objMainUserViewModel.UserId
                };
                ObjAllTransHistory = JsonConvert.DeserializeObject<ShowAgentTransactionHistory>(await WebServiceCall.GetDataFromAPI("AgentTradeList", obj));

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetAgentTardeList " + ex.Message.ToString());
            }
            return ObjAllTransHistory;
        }
        #endregion

        #region GetPlayerTardeList
        /// <summary>
        /// Same request shape as GetAgentTardeList, sent to the player trade endpoint.
        /// </summary>
        public async Task<ShowAgentTransactionHistory> GetPlayerTardeList()
        {
            try
            {
                SavePlayerTransactionHistory obj = new SavePlayerTransactionHistory()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    AgentUserId = App.objMainUserViewModel.UserId
                };
                ObjAllTransHistory = JsonConvert.DeserializeObject<ShowAgentTransactionHistory>(await WebServiceCall.GetDataFromAPI("PlayerTradeList", obj));

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-GetPlayerTardeList " + ex.Message.ToString());
            }
            return ObjAllTransHistory;
        }
        #endregion

        #region ShowPlayerDetails
        /// <summary>
        /// Only forwards the command to the view's ActionShowIsPlayerClub callback.
        /// </summary>
        public void ShowPlayerDetails()
        {
            ActionShowIsPlayerClub();
        }
        #endregion

        #region ShowClubAdminPageDetails
        /// <summary>
        /// Mode is passed as OperationMode. Games, rake and hands come back and are shown in ToKMB
        /// form; a null reply leaves the previous strings.
        /// </summary>
        public async Task ShowClubAdminPageDetails(string Mode)
        {
            try
            {
                CommonFilter _commonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId,
                    OperationMode = Mode
                };
                ObjClubAdminDetails = JsonConvert.DeserializeObject<ClubAdminDetails>(await WebServiceCall.GetDataFromAPI("ShowClubAdminDetails", _commonFilter));
                if (ObjClubAdminDetails != null)
                {
                    AdminGames = ModCommon.ToKMB(Convert.ToDouble(ObjClubAdminDetails.Games));
                    AdminRake = ModCommon.ToKMB(Convert.ToDouble(ObjClubAdminDetails.Rake));
                    AdminHands = ModCommon.ToKMB(Convert.ToDouble(ObjClubAdminDetails.Hands));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-ShowClubAdminPageDetails " + ex.Message.ToString());
            }
        }
        #endregion

        #region OnNotificationSeen
        /// <summary>
        /// Reuses the notification endpoint with Mode "SEEN" and no title or content. Success fires
        /// the same reload and SendSuccessfully callback as a send. Its trace entries carry the
        /// OnSendNotification tag, so log lines from the two paths look alike.
        /// </summary>
        public async void OnNotificationSeen()
        {
            try
            {
                SendNotifications _sendNotify = new SendNotifications()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId,
                    Mode = "SEEN"
                };
                var SeenResult = JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("SendNotificationToMembers", _sendNotify)).ToString();
                if (SeenResult == "1")
                {
                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ReloadClubList");
                    SendSuccessfully();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnSendNotification " + ex.Message.ToString());
            }
        }
        #endregion

        #region OnUpdateClubCredit
        /// <summary>
        /// Returns the club's credit details without applying them to ClubCredit; the caller
        /// decides what to update. On failure it returns the earlier cached value.
        /// </summary>
        public async Task<ClubCreditDetails> OnUpdateClubCredit()
        {
            try
            {
                CommonFilter _commonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    UserId = App.objMainUserViewModel.UserId
                };
                ObjClubCredit = JsonConvert.DeserializeObject<ClubCreditDetails>(await WebServiceCall.GetDataFromAPI("ClubDetailsCredit", _commonFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnUpdateClubCredit " + ex.Message.ToString());
            }
            return ObjClubCredit;
        }
        #endregion

        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Returns false and raises nothing when the new value equals the stored one. Setting
        /// ClubCredit to 10.5 twice therefore notifies only once. Otherwise it stores the value,
        /// runs onChanged, then raises PropertyChanged with the caller's name.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The handler is copied to a local so that a handler unsubscribing between the null
            // check and the call cannot leave a null to invoke.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Models
        /// <summary>
        /// One row type serves the add-table tile, cash tables and tournaments, told apart by
        /// NewTable, IsTable, IsTourney and IsSNGTourney. TimeLeftShow is the only member here that
        /// notifies through SetProperty.
        /// </summary>
        public class ItemModel : Table
        {
            public bool IsTable { get; set; }
            public bool NewTable { get; set; }
            public bool IsVisibleDetails { get; set; }
            public string ImageUrl { get; set; }
            public string ShowActivePlayers { get; set; }
            public string ShowGameType { get; set; }
            public int ActivePlayer { get; set; }
            public string Maxplayers { get; set; }
            public string BigBilnds { get; set; }
            public string TableShowTime { get; set; }
            public string GameType { get; set; }
            public DateTime TimeLeft { get; set; }
            private string _TimeLeftShow;
            public string TimeLeftShow
            {
                get { return _TimeLeftShow; }
                set { SetProperty(ref _TimeLeftShow, value); }
            }
            public int UnionId { get; set; }
            public bool IsTourney { get; set; }
            public int TourID { get; set; }
            public string TourName { get; set; }
            public string Players { get; set; }
            public string Status { get; set; }
            public string BuyInPts { get; set; }
            public string TotalBuyIn { get; set; }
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
            public string Limit { get; set; }
            public string IsLateReg { get; set; }
            public string LateRegPeriod { get; set; }
            public string AllowLateReg { get; set; }
            public string MinPayOut { get; set; }
            public bool IsJoined { get; set; }
            public string LevelTime { get; set; }
            public string TotalReg { get; set; }
            public string ShowStartDateTime { get; set; }
            public string CurrentLevel { get; set; }
            public string LevelID { get; set; }
            public bool IsSNGTourney { get; set; }
            public string tableid { get; set; }
        }

        /// <summary>
        /// One menu row: the display name, an optional subtitle, and the ID the menu builders
        /// assign.
        /// </summary>
        public class AdminMenu
        {
            public string AdminMenuName { get; set; }
            public string AdminMenuSubName { get; set; }
            public string ID { get; set; }
        }

        /// <summary>
        /// Row shape shared by the unread list and the history list; IsReadEmail records which list
        /// it was sorted into.
        /// </summary>
        public class EmailTab
        {
            public int EmailId { get; set; }
            public string MsgFrom { get; set; }
            public string Subject { get; set; }
            public string Message { get; set; }
            public string MessageDate { get; set; }
            public bool IsReadEmail { get; set; }
        }
        #endregion
    }
}
