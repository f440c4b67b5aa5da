/*
 * Backs a tournament lobby screen. Most fetch methods follow the same path: they fill a filter
 * from TourID and the signed-in user in App.objMainUserViewModel, send it through
 * WebServiceCall.GetDataFromAPI, deserialize the JSON with Newtonsoft, and keep the result in a
 * field that they also return. BindDetailsData is the fetch that spreads its result across many
 * properties; these store through SetProperty, so bound views update. The constructor starts the
 * opening-info request without awaiting it, and it wires four refresh commands to Action callbacks
 * that the view supplies. CancelTournament and ResetTime send status updates and report the
 * outcome with toasts, while the Show methods fill ObservableCollections with fixed rows. Most
 * methods catch every exception, log it through ModCommon.TraceLog and return instead of
 * rethrowing.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Collections.Generic;
using Xamarin.Forms;
using Garmerel.Models;
using System.Threading.Tasks;
using Garmerel.UtilityClasses;
using Newtonsoft.Json;
using Garmerel.WebCall;
using System.Collections.ObjectModel;

namespace Garmerel.ViewModels.Tournament
{
    /// <summary>
    /// Holds one tournament's lobby state for data binding. Most fetches key on the TourID given to
    /// the constructor, but RunningTourneyInfoData reads the TourneyID string and
    /// GetTournamentRegStatus takes its id as a parameter, so those two can point at a different
    /// tournament.
    /// </summary>
    public class TournamentViewModel : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Cache for the blind-structure result. It is overwritten when a fetch succeeds and
        /// returned unchanged when a later fetch fails, so callers may get stale data rather than
        /// an error.
        /// </summary>
        TourneyTablesBlindStructure empObj;
        /// <summary>
        /// Last result of GetAllMTTTables. Like the other caches, a failed call hands back this
        /// previous value, or null if no call has succeeded yet.
        /// </summary>
        MTTTables mTTTables;
        public object Profileimagesource;
        /// <summary>
        /// Last table list. BindTableTournamentData also reads its first row to set FirstTableID.
        /// </summary>
        TourneyTablesData tourneyTables;
        /// <summary>
        /// These public fields each hold the latest result of one fetch method, and that method
        /// returns the field. After a failed call the old object comes back, or null if none has
        /// arrived yet.
        /// </summary>
        public RecdTourneyListFinalList objRecdTourneyListFinalList;
        public TournamentInfo tournamentInfo;
        public TourneyPayoutData payoutData;
        public TourneyPlayersData playerDatas;
        public TourTblOpnInfo tourneyOpeningInfo;
        public AdvertiseBanner BannerList;
        public TourRegData playerRegStatus;

        /// <summary>
        /// The view supplies these. The refresh handlers call them synchronously between setting
        /// IsRefreshing and clearing it. If one is left null, calling it throws, and the handler
        /// logs the exception.
        /// </summary>
        public Action UpdateEntryList;
        public Action UpdateTableList;
        public Action UpdateRewardList;
        public Action UpdateBStructList;

        /// <summary>
        /// Starts false, so no list shows as refreshing until a refresh handler sets it.
        /// </summary>
        private bool _isRefreshing = false;
        public string gameID;
        public string tourneyID;
        public string status;
        public string myPosition;
        public string levelChangeTime;
        public string levelNo;
        public string _LevelID;
        public string entries;
        public string currentLevel;
        public string cLevel;
        public string lateReg;
        public bool lateRegister;
        public bool _LabelVisible;
        public string prizePool;
        public string nextLevel;
        public string tourneyRunningTime;
        public string avgStack;
        public string largestStack;
        public string smallestStack;
        public string totalBuyIns;
        public string rebuys;
        private string _IsFreeRoll;
        private string _WithOutTicket;
        private bool _IsAllowRegWithTournyChip;
        private bool _IsAllowRegWithVIPPoints;
        private string _GenericTicket;
        private string _SpecificTicket;
        private double _VipPoints;
        private double _TourneyChips;
        private string _AcceptTicket;
        private double _AddOnFee;
        private double _RebuyFee;
        private string _TotalTournyBuyIns;
        private string _TotalRebuys;
        private string _TotalAddons;
        private string _AddonBonus;
        private string _TournyAddonChips;
        private string _IsTwiseRebuy;
        private string _TourNameID;
        private string _TournyNextLevel;
        private double _TourFeeTotal;
        private string _MaxRebuys;
        private string _CurrentPlacePaid;
        private string _RebuyEndAfter;
        private string _ReEntry;
        private string _RebuyThreshold;
        private string _RemainingPlayer;
        private string _IsBounty;

        public string addOns;
        public string _FreerollTourReg;
        public string _RegistartionNote;
        public string MTTstartdate; // constains currently selected mtt tourney start date from calendar control - for actual time don't use this variable
        public string MTTSavestartdate; // constains currently selected mtt tourney start date from calendar control - for actual time don't use this variable

        public string moneyType;
        public string tourneyIP;
        public string tourneyPORT;
        public string tourneyType;
        public string maxplayers;
        public string stakeType;
        public string tableID;
        public string tournamentname;
        public string tourneyStartTime;
        public string blindincreases;
        public string tournamentstate;
        public string Lateregistration;
        public string startingChips;
        public string totalSeats;
        public string totalRegistrations;
        public string minRegistration;
        public string totalPrize;
        public string rebuyAmount;
        public string reBuyChips;
        public string addonCost;
        public string addonChips;
        /// <summary>
        /// Declared as double because BindDetailsData copies TournamentInfo.AddonAmt into it
        /// without any conversion, unlike the string add-on fields around it.
        /// </summary>
        public double _AddonAmt;
        public string buyIn;
        public string avarageStack;
        public string breaK;
        public string currentlevel;
        public string regEndPeriod;
        public string tourStart;
        public string tourStarttime;
        public DateTime tournamentDuration;
        public DateTime _TournamentDurationAfter;
        public DateTime differenceTime;
        /// <summary>
        /// Filled by BindTableTournamentData from the first table row. BindDetailsData uses it as
        /// TableID when the server sends an empty or non-positive table id.
        /// </summary>
        public string firsttableID;
        private string tournamentTimeLeftShow;
        private string _BountyType;
        private string _BountyPlayer;
        private string _BountyDesc;
        private string _BountyPool;
        private string _BountyFees;
        private string _Description;

        private bool _IsEnableButton;

        /// <summary>
        /// Back IsBusy and the two list counts. The counts come from the Count of the player and
        /// table results.
        /// </summary>
        bool isBusy;
        int listViewCount = 0;
        private int tablelistViewCount;
        private bool _IsBackVisible;
        /// <summary>
        /// The public field Profileimagesource can also be written directly, which skips the
        /// PropertyChanged that this setter raises.
        /// </summary>
        public object ProfileImageSource
        {
            get
            {
                return Profileimagesource;
            }
            set
            {
                SetProperty(ref Profileimagesource, value);
            }
        }
        /// <summary>
        /// This is the command triggered when View issues a refresh request
        /// </summary>
        public ICommand EntryRefreshCommand { get; protected set; }
        /// <summary>
        /// These are created in the constructor together with EntryRefreshCommand. Each wraps one
        /// handler that brackets a view callback with IsRefreshing.
        /// </summary>
        public ICommand TableRefreshCommand { get; protected set; }
        public ICommand RewardsRefreshCommand { get; protected set; }
        public ICommand BStructureRefreshCommand { get; protected set; }

        #endregion

        #region Properties

        /// <summary>
        /// Set once in the constructor from the dynamic argument. The detail, blind, table, reward,
        /// entry, opening-info, cancel and reset calls all send it as the filter's TourId string.
        /// </summary>
        public int TourID { get; set; }

        /// <summary>
        /// This is bound to ListView's
        /// IsRefreshing property.
        /// </summary>
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { SetProperty(ref _isRefreshing, value); }
        }

        public string GameID
        {
            get { return gameID; }
            set { SetProperty(ref gameID, value); }
        }

        /// <summary>
        /// RunningTourneyInfoData converts this string with Convert.ToInt32. Null yields 0, and
        /// text that is not a number throws inside that method's try.
        /// </summary>
        public string TourneyID
        {
            get { return tourneyID; }
            set { SetProperty(ref tourneyID, value); }
        }

        public string Status
        {
            get { return status; }
            set { SetProperty(ref status, value); }
        }

        public string MyPosition
        {
            get { return myPosition; }
            set { SetProperty(ref myPosition, value); }
        }


        public string LevelChangeTime
        {
            get { return levelChangeTime; }
            set { SetProperty(ref levelChangeTime, value); }
        }

        public string LevelNo
        {
            get { return levelNo; }
            set { SetProperty(ref levelNo, value); }
        }

        public string LevelID
        {
            get { return _LevelID; }
            set { SetProperty(ref _LevelID, value); }
        }

        public string Entries
        {
            get { return entries; }
            set { SetProperty(ref entries, value); }
        }

        /// <summary>
        /// Holds the formatted three-part level text that BindDetailsData builds, while CLevel
        /// keeps the raw server string it was built from.
        /// </summary>
        public string CurrentLevel
        {
            get { return currentLevel; }
            set { SetProperty(ref currentLevel, value); }
        }

        public string CLevel
        {
            get { return cLevel; }
            set { SetProperty(ref cLevel, value); }
        }

        public string LateReg
        {
            get { return lateReg; }
            set { SetProperty(ref lateReg, value); }
        }

        public bool LateRegister
        {
            get { return lateRegister; }
            set { SetProperty(ref lateRegister, value); }
        }

        public bool LabelVisible
        {
            get { return _LabelVisible; }
            set { SetProperty(ref _LabelVisible, value); }
        }

        public string PrizePool
        {
            get { return prizePool; }
            set { SetProperty(ref prizePool, value); }
        }

        public string NextLevel
        {
            get { return nextLevel; }
            set { SetProperty(ref nextLevel, value); }
        }

        public string TourneyRunningTime
        {
            get { return tourneyRunningTime; }
            set { SetProperty(ref tourneyRunningTime, value); }
        }

        public string AvgStack
        {
            get { return avgStack; }
            set { SetProperty(ref avgStack, value); }
        }

        public string LargestStack
        {
            get { return largestStack; }
            set { SetProperty(ref largestStack, value); }
        }

        public string SmallestStack
        {
            get { return smallestStack; }
            set { SetProperty(ref smallestStack, value); }
        }

        public string TotalBuyIns
        {
            get { return totalBuyIns; }
            set { SetProperty(ref totalBuyIns, value); }
        }

        public string Rebuys
        {
            get { return rebuys; }
            set { SetProperty(ref rebuys, value); }
        }

        /// <summary>
        /// Free-roll and ticket flags stay strings exactly as the server sends them, while the two
        /// IsAllowRegWith flags below are bools.
        /// </summary>
        public string IsFreeRoll
        {
            get { return _IsFreeRoll; }
            set { SetProperty(ref _IsFreeRoll, value); }
        }

        public string WithOutTicket
        {
            get { return _WithOutTicket; }
            set { SetProperty(ref _WithOutTicket, value); }
        }

        public bool IsAllowRegWithTournyChip
        {
            get { return _IsAllowRegWithTournyChip; }
            set { SetProperty(ref _IsAllowRegWithTournyChip, value); }
        }

        public bool IsAllowRegWithVIPPoints
        {
            get { return _IsAllowRegWithVIPPoints; }
            set { SetProperty(ref _IsAllowRegWithVIPPoints, value); }
        }

        public string GenericTicket
        {
            get { return _GenericTicket; }
            set { SetProperty(ref _GenericTicket, value); }
        }

        public string SpecificTicket
        {
            get { return _SpecificTicket; }
            set { SetProperty(ref _SpecificTicket, value); }
        }

        public double VipPoints
        {
            get { return _VipPoints; }
            set { SetProperty(ref _VipPoints, value); }
        }

        public double TourneyChips
        {
            get { return _TourneyChips; }
            set { SetProperty(ref _TourneyChips, value); }
        }

        public string AcceptTicket
        {
            get { return _AcceptTicket; }
            set { SetProperty(ref _AcceptTicket, value); }
        }

        public double AddOnFee
        {
            get { return _AddOnFee; }
            set { SetProperty(ref _AddOnFee, value); }
        }

        public double RebuyFee
        {
            get { return _RebuyFee; }
            set { SetProperty(ref _RebuyFee, value); }
        }

        public string TotalTournyBuyIns
        {
            get { return _TotalTournyBuyIns; }
            set { SetProperty(ref _TotalTournyBuyIns, value); }
        }

        public string TotalRebuys
        {
            get { return _TotalRebuys; }
            set { SetProperty(ref _TotalRebuys, value); }
        }

        public string TotalAddons
        {
            get { return _TotalAddons; }
            set { SetProperty(ref _TotalAddons, value); }
        }

        public string AddonBonus
        {
            get { return _AddonBonus; }
            set { SetProperty(ref _AddonBonus, value); }
        }

        public string TournyAddonChips
        {
            get { return _TournyAddonChips; }
            set { SetProperty(ref _TournyAddonChips, value); }
        }

        /// <summary>
        /// Display text, either "Yes" or "No", derived from a bool in BindDetailsData. IsBounty
        /// follows the same rule.
        /// </summary>
        public string IsTwiseRebuy
        {
            get { return _IsTwiseRebuy; }
            set { SetProperty(ref _IsTwiseRebuy, value); }
        }
        
        /// <summary>
        /// Combines name and id for display. For example, name "Sunday Cup" with Tournamentid 42
        /// becomes "Sunday Cup (42)".
        /// </summary>
        public string TourNameID
        {
            get { return _TourNameID; }
            set { SetProperty(ref _TourNameID, value); }
        }

        public string TournyNextLevel
        {
            get { return _TournyNextLevel; }
            set { SetProperty(ref _TournyNextLevel, value); }
        }

        public double TourFeeTotal
        {
            get { return _TourFeeTotal; }
            set { SetProperty(ref _TourFeeTotal, value); }
        }

        public string MaxRebuys
        {
            get { return _MaxRebuys; }
            set { SetProperty(ref _MaxRebuys, value); }
        }

        /// <summary>
        /// Shows "N/A" when the server sends null. An empty string is kept as it is.
        /// RebuyThreshold, RemainingPlayer and ReEntry follow the same rule, while RebuyEndAfter
        /// tests for a single space instead.
        /// </summary>
        public string CurrentPlacePaid
        {
            get { return _CurrentPlacePaid; }
            set { SetProperty(ref _CurrentPlacePaid, value); }
        }

        public string RebuyEndAfter
        {
            get { return _RebuyEndAfter; }
            set { SetProperty(ref _RebuyEndAfter, value); }
        }

        public string ReEntry
        {
            get { return _ReEntry; }
            set { SetProperty(ref _ReEntry, value); }
        }

        public string RebuyThreshold
        {
            get { return _RebuyThreshold; }
            set { SetProperty(ref _RebuyThreshold, value); }
        }

        public string RemainingPlayer
        {
            get { return _RemainingPlayer; }
            set { SetProperty(ref _RemainingPlayer, value); }
        }

        public string IsBounty
        {
            get { return _IsBounty; }
            set { SetProperty(ref _IsBounty, value); }
        }

        public string AddOns
        {
            get
            {
                return addOns;
            }
            set
            {
                SetProperty(ref addOns, value);
            }
        }

        public string FreerollTourReg
        {
            get
            {
                return _FreerollTourReg;
            }
            set
            {
                SetProperty(ref _FreerollTourReg, value);
            }
        }

        public string RegistartionNote
        {
            get
            {
                return _RegistartionNote;
            }
            set
            {
                SetProperty(ref _RegistartionNote, value);
            }
        }

        /// <summary>
        /// Plain auto-properties, so writing any of these MTT date and time values raises no
        /// PropertyChanged, and a bound control does not see later changes.
        /// </summary>
        public DateTime MTTMinDate { get; set; }
        public DateTime MTTStartMinDate { get; set; }
        public DateTime MTTMaxDate { get; set; }
        /// <summary>
        /// ResetTime sends this as the new start. Set it before calling ResetTime, because the
        /// value is read when the filter is built.
        /// </summary>
        public DateTime MTTResetTime { get; set; }
        public DateTime MTTDisplayResetTime { get; set; }
        public TimeSpan MTTTodayTime { get; set; }
        public string MTTStartTimeTemp { get; set; }
        public string MTTStartDateTemp { get; set; }

        public string MTTStartDate // constains currently selected mtt tourney start date from calendar control - for actual time don't use this variable
        {
            get
            {
                return MTTstartdate;
            }
            set
            {
                SetProperty(ref MTTstartdate, value);
            }
        }

        public string MTTSaveStartDate // constains currently selected mtt tourney start date from calendar control - for actual time don't use this variable
        {
            get
            {
                return MTTSavestartdate;
            }
            set
            {
                SetProperty(ref MTTSavestartdate, value);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Parses the id, starts the opening-info fetch for a positive id, and creates the four
        /// refresh commands. An exception anywhere in the body is swallowed without a log entry.
        /// </summary>
        public TournamentViewModel(dynamic tourID)
        {
            try
            {
                // Written to the field directly, so no change notice fires during construction.
                _IsBackVisible = false;
                // Convert.ToInt32 on a dynamic argument accepts numbers and numeric strings. If it
                // throws, the catch below leaves TourID at 0 and the four commands unset.
                TourID = Convert.ToInt32(tourID);

                // Only a positive id triggers the fetch. The returned Task is not awaited, so the
                // constructor may finish before tourneyOpeningInfo is set, and fetch failures are
                // logged inside GetTourneyInfoData.
                if (TourID > 0)
                    GetTourneyInfoData();

                // Uses Xamarin.Forms Command overloads. OnBStructRefreshTap receives the command
                // parameter, and the other three handlers take none.
                EntryRefreshCommand = new Command(OnRefreshTap);
                TableRefreshCommand = new Command(OnTableRefreshTap);
                RewardsRefreshCommand = new Command(OnRewardRefreshTap);
                BStructureRefreshCommand = new Command(OnBStructRefreshTap);

            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Refreshing Blind Structure Tournament Details List Data
        /// </summary>
        public async void OnBStructRefreshTap(object obj)
        {
            try
            {
                // IsRefreshing is cleared only after UpdateBStructList returns. If the callback
                // throws, the line that clears it is skipped, so the flag stays true while the
                // catch logs the error.
                IsRefreshing = true;
                UpdateBStructList();
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-OnBStructRefreshTap " + ex.Message);
            }
        }

        /// <summary>
        /// Refreshing Entry List Data
        /// </summary>
        public async void OnRefreshTap()
        {
            try
            {
                // Same bracket as the other handlers: flag on, then UpdateEntryList, then flag
                // off. Because the callback is called synchronously, any async reload it starts
                // may still be running when the flag drops.
                IsRefreshing = true;
                UpdateEntryList();
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-GetTournamentRegStatus " + ex.Message);
            }
        }

        /// <summary>
        /// Refreshing Table Tournament Details List Data
        /// </summary>
        public async void OnTableRefreshTap()
        {
            try
            {
                // Brackets the table callback the same way. A throwing or null UpdateTableList
                // leaves IsRefreshing set to true.
                IsRefreshing = true;
                UpdateTableList();
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-OnTableRefreshTap " + ex.Message);
            }
        }

        /// <summary>
        /// Refreshing Payout List Data
        /// </summary>
        public async void OnRewardRefreshTap()
        {
            try
            {
                // Brackets the payout callback the same way. A throwing or null UpdateRewardList
                // leaves IsRefreshing set to true.
                IsRefreshing = true;
                UpdateRewardList();
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-OnRewardRefreshTap " + ex.Message);
            }
        }

        /// <summary>
        /// Getting Banner contents
        /// </summary>
        public async Task<AdvertiseBanner> BannerData()
        {
            try
            {
                // Banners are requested by skin only, so the result does not depend on this
                // tournament or the signed-in user id.
                CommonFilter filter = new CommonFilter();
                filter.SkinId = App.objMainUserViewModel.SkinID;
                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetBannerList", filter);
                BannerList = JsonConvert.DeserializeObject<AdvertiseBanner>(jsonResponse);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-BannerData " + ex.Message);
            }
            // Returned even after a failure, when BannerList still holds the last successful
            // result or null.
            return BannerList;
        }

        /// <summary>
        /// Getting Tournament Registeration Status
        /// </summary>
        public async Task<TourRegData> GetTournamentRegStatus(long tourid)
        {
            try
            {
                TourneyLobbyFilter tourneyLobbyFilter = new TourneyLobbyFilter();
                // Takes the id from the argument rather than TourID, so this can query a
                // tournament other than the one this view model was built for.
                tourneyLobbyFilter.TourId = tourid.ToString();
                tourneyLobbyFilter.UserId = App.objMainUserViewModel.UserId;
                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetRegAllowedStatus", tourneyLobbyFilter);
                // A failed deserialization leaves playerRegStatus at its previous value, which is
                // then returned.
                playerRegStatus = JsonConvert.DeserializeObject<TourRegData>(jsonResponse);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-GetTournamentRegStatus " + ex.Message);
            }
            return playerRegStatus;
        }

        /// <summary>
        /// When clicked 'Start' button inside a running tournament's info popup , Tournament Registeration happens.
        /// This will do the 2nd api access in order to determine the game type and call/action the corresponding tournament client.
        /// </summary>
        public async Task<RecdTourneyListFinalList> RunningTourneyInfoData()
        {
            try
            {
                ListOfParameteres param = new ListOfParameteres();
                param.SkinID = App.objMainUserViewModel.SkinID;
                // Reads the TourneyID string, not TourID. A non-numeric value throws here, and the
                // method returns the previous objRecdTourneyListFinalList.
                param.TourID = Convert.ToInt32(TourneyID);
                // This request identifies the player by the signed-in user's email in PlayerName.
                param.PlayerName = App.objMainUserViewModel.UserEmail;
                var jsonResponse = await WebServiceCall.GetDataFromAPI("ActionGetRecdTourneyListFinalList", param);
                objRecdTourneyListFinalList = JsonConvert.DeserializeObject<RecdTourneyListFinalList>(jsonResponse);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-_OpenTournament_ConfirmBox " + ex.Message);
            }
            return objRecdTourneyListFinalList;
        }

        /// <summary>
        /// This is to get basic details about the tournament.
        /// This will get called when tournament details page is loaded/opened.
        /// This will populate the data in the Details tab.
        /// </summary>
        public async Task BindDetailsData()
        {
            try
            {
                // This fetch identifies the user by UserId, while the tab fetches further down
                // send the email as LoginName.
                TourneyLobbyFilter filter = new TourneyLobbyFilter();
                filter.TourId = TourID.ToString();
                filter.UserId = App.objMainUserViewModel.UserId;
                filter.SkinID = App.objMainUserViewModel.SkinID.ToString();

                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetTournamentInfo", filter);

                // If deserialization yields null, the next line throws, so none of the properties
                // below change and the catch only logs.
                tournamentInfo = JsonConvert.DeserializeObject<TournamentInfo>(jsonResponse);

                #region Tournament Details Tab

                // These two flags are set on the model itself after deserialization, replacing
                // whatever the server sent for them.
                tournamentInfo.IsStartTable = true;
                tournamentInfo.IsPrivateTable = false;
                
                TournamentName = tournamentInfo.TournamentName;
                TourStart = tournamentInfo.TourStart;
                BlindIncreases = tournamentInfo.BlindIncreases;
                TournamentState = tournamentInfo.TournamentState;
                LateRegistration = tournamentInfo.LateRegistration;
                StartingChips = ModCommon.ToKMB(Convert.ToDouble(tournamentInfo.StartingChips));
                // TotalSeats takes the server's Entries value, not a seat count field.
                TotalSeats = tournamentInfo.Entries;
                TotalRegistrations = tournamentInfo.TotalRegistrations;
                MinRegistration = tournamentInfo.MinRegistration;
                TotalPrize = ModCommon.ToKMB(Convert.ToDouble(tournamentInfo.TotalPrize));
                RebuyAmount = tournamentInfo.Rebuy;
                ReBuyChips = tournamentInfo.ReBuyChips;
                AddonChips = tournamentInfo.Addon;
                AddonAmt = tournamentInfo.AddonAmt;
                AddonCost = tournamentInfo.AddonCost;
                BuyIn = tournamentInfo.BuyIn;
                AvarageStack = ModCommon.ToKMB(Convert.ToDouble(tournamentInfo.AvarageStack));
                Break = tournamentInfo.Break;
                RegEndPeriod = tournamentInfo.RegEndPeriod;
                TourneyStartTime = tournamentInfo.TourneyStartTime;
                GameID = tournamentInfo.GameID;
                MoneyType = tournamentInfo.MoneyType;
                TourneyIP = tournamentInfo.TourneyIP;
                TourneyPORT = tournamentInfo.TourneyPORT;
                TourneyType = tournamentInfo.TourneyType;
                Maxplayers = tournamentInfo.Maxplayers;
                StakeType = tournamentInfo.StakeType;
                TableID = tournamentInfo.TableID;

                // Falls back when the id is empty or not positive. For example, "" or "0" becomes
                // FirstTableID, while "abc" makes int.Parse throw and ends the copying in the
                // catch. FirstTableID is only filled if BindTableTournamentData ran first.
                if (string.IsNullOrEmpty(TableID) || int.Parse(TableID) <= 0)
                {
                    TableID = FirstTableID;
                }

                IsFreeRoll = tournamentInfo.IsFreeRoll;
                IsAllowRegWithVIPPoints = tournamentInfo.IsAllowRegWithVIPPoints;
                IsAllowRegWithTournyChip = tournamentInfo.IsAllowRegWithTournyChip;
                GenericTicket = tournamentInfo.GenericTicket;
                SpecificTicket = tournamentInfo.SpecificTicket;
                WithOutTicket = tournamentInfo.WithOutTicket;
                VipPoints = tournamentInfo.VipPoints;
                TourneyChips = tournamentInfo.TourneyChips;
                AcceptTicket = tournamentInfo.AcceptTicket;
                AddOnFee = tournamentInfo.AddOnFee;
                RebuyFee = tournamentInfo.RebuyFee;
                TotalTournyBuyIns = tournamentInfo.TotalBuyIns;
                TotalRebuys = tournamentInfo.TotatRebuys;
                TotalAddons = tournamentInfo.TotalAddons;
                AddonBonus = tournamentInfo.AddonBonus;
                TournyAddonChips = tournamentInfo.AddonChips;
                // Turns the bool into display text: true gives "Yes", and false gives "No".
                IsTwiseRebuy = tournamentInfo.IsTwiseRebuy ? "Yes" : "No";

                IsBounty = tournamentInfo.IsBounty ? "Yes" : "No";
                
                TourNameID = tournamentInfo.TournamentName + " (" + tournamentInfo.Tournamentid + ")";
                TournyNextLevel = tournamentInfo.NextLevel;

                // Only a single space maps to "N/A" here. For example, " " becomes "N/A", but null
                // is copied through as null.
                RebuyEndAfter = tournamentInfo.RebuyEndAfter != " " ? tournamentInfo.RebuyEndAfter : "N/A";
                // These four map null to "N/A", and any other value, including "", is copied
                // unchanged.
                CurrentPlacePaid = tournamentInfo.CurrentPlacesPaid != null ? tournamentInfo.CurrentPlacesPaid : "N/A";
                RebuyThreshold = tournamentInfo.RebuyThreshold != null ? tournamentInfo.RebuyThreshold : "N/A";
                RemainingPlayer = tournamentInfo.RemainingPlayer != null ? tournamentInfo.RemainingPlayer : "N/A";
                ReEntry = tournamentInfo.ReEntry != null ? tournamentInfo.ReEntry : "N/A";

                // CLevel keeps the raw text. A single space marks that there is no level, and only
                // that value skips the formatting. Null is not excluded, so it fails at Split and
                // lands in the catch.
                CLevel = tournamentInfo.CurrentLevel;
                if (CLevel != " ")
                {
                    string[] Separatelvls = tournamentInfo.CurrentLevel.Split('/');
                    // Expects at least three numeric parts separated by '/'. For example,
                    // "100/200/25" becomes ToKMB(100) + " / " + ToKMB(200) + " /" + ToKMB(25).
                    // With fewer parts the index throws, and the catch leaves CurrentLevel at its
                    // old value.
                    CurrentLevel = ModCommon.ToKMB(Convert.ToDouble(Separatelvls[0])) + " / " + ModCommon.ToKMB(Convert.ToDouble(Separatelvls[1])) + " /" + ModCommon.ToKMB(Convert.ToDouble(Separatelvls[2]));
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception stops the copying part way: properties assigned before it keep
                // their new values, and those after it keep their old ones.
                ModCommon.TraceLog("Error Tourney-BindDetailsData " + ex.Message);
            }
        }

        public string MoneyType
        {
            get { return moneyType; }
            set { SetProperty(ref moneyType, value); }
        }

        public string TourneyIP
        {
            get { return tourneyIP; }
            set { SetProperty(ref tourneyIP, value); }
        }

        public string TourneyPORT
        {
            get { return tourneyPORT; }
            set { SetProperty(ref tourneyPORT, value); }
        }

        public string TourneyType
        {
            get { return tourneyType; }
            set { SetProperty(ref tourneyType, value); }
        }

        public string Maxplayers
        {
            get { return maxplayers; }
            set { SetProperty(ref maxplayers, value); }
        }

        public string StakeType
        {
            get { return stakeType; }
            set { SetProperty(ref stakeType, value); }
        }

        /// <summary>
        /// May hold FirstTableID instead of the server's value. See the fallback in
        /// BindDetailsData.
        /// </summary>
        public string TableID
        {
            get { return tableID; }
            set { SetProperty(ref tableID, value); }
        }

        public string TournamentName
        {
            get { return tournamentname; }
            set { SetProperty(ref tournamentname, value); }
        }

        public string TourneyStartTime
        {
            get { return tourneyStartTime; }
            set { SetProperty(ref tourneyStartTime, value); }
        }
                
        public string BlindIncreases
        {
            get { return blindincreases; }
            set { SetProperty(ref blindincreases, value); }
        }

        public string TournamentState
        {
            get { return tournamentstate; }
            set { SetProperty(ref tournamentstate, value); }
        }

        public string LateRegistration
        {
            get { return Lateregistration; }
            set { SetProperty(ref Lateregistration, value); }
        }

        public string StartingChips
        {
            get { return startingChips; }
            set { SetProperty(ref startingChips, value); }
        }

        public string TotalSeats
        {
            get { return totalSeats; }
            set { SetProperty(ref totalSeats, value); }
        }

        public string TotalRegistrations
        {
            get { return totalRegistrations; }
            set { SetProperty(ref totalRegistrations, value); }
        }

        public string MinRegistration
        {
            get { return minRegistration; }
            set { SetProperty(ref minRegistration, value); }
        }
                      
        public string TotalPrize
        {
            get { return totalPrize; }
            set { SetProperty(ref totalPrize, value); }
        }

        public string RebuyAmount
        {
            get { return rebuyAmount; }
            set { SetProperty(ref rebuyAmount, value); }
        }

        public string ReBuyChips
        {
            get { return reBuyChips; }
            set { SetProperty(ref reBuyChips, value); }
        }

        public string AddonCost
        {
            get { return addonCost; }
            set { SetProperty(ref addonCost, value); }
        }

        public string AddonChips
        {
            get { return addonChips; }
            set { SetProperty(ref addonChips, value); }
        }

        public double AddonAmt
        {
            get { return _AddonAmt; }
            set { SetProperty(ref _AddonAmt, value); }
        }

        public string BuyIn
        {
            get { return buyIn; }
            set { SetProperty(ref buyIn, value); }
        }

        public string AvarageStack
        {
            get { return avarageStack; }
            set { SetProperty(ref avarageStack, value); }
        }

        public string Break
        {
            get { return breaK; }
            set { SetProperty(ref breaK, value); }
        }

        /// <summary>
        /// Backed by currentlevel, a different field from the one behind CurrentLevel.
        /// BindDetailsData does not assign it.
        /// </summary>
        public string MyCurrentLevel
        {
            get { return currentlevel; }
            set { SetProperty(ref currentlevel, value); }
        }

        public string RegEndPeriod
        {
            get { return regEndPeriod; }
            set { SetProperty(ref regEndPeriod, value); }
        }

        public string TourStart
        {
            get { return tourStart; }
            set { SetProperty(ref tourStart, value); }
        }

        public string TourStartTime
        {
            get { return tourStarttime; }
            set { SetProperty(ref tourStarttime, value); }
        }

        public DateTime TournamentDuration
        {
            get { return tournamentDuration; }
            set { SetProperty(ref tournamentDuration, value); }
        }


        public DateTime TournamentDurationAfter
        {
            get { return _TournamentDurationAfter; }
            set { SetProperty(ref _TournamentDurationAfter, value); }
        }

        public DateTime DifferenceTime
        {
            get { return differenceTime; }
            set { SetProperty(ref differenceTime, value); }
        }

        public string FirstTableID
        {
            get { return firsttableID; }
            set { SetProperty(ref firsttableID, value); }
        }

        public string TournamentTimeLeftShow
        {
            get { return tournamentTimeLeftShow; }
            set { SetProperty(ref tournamentTimeLeftShow, value); }
        }

        public string BountyType
        {
            get { return _BountyType; }
            set { SetProperty(ref _BountyType, value); }
        }

        public string BountyPlayer
        {
            get { return _BountyPlayer; }
            set { SetProperty(ref _BountyPlayer, value); }
        }

        public string BountyDesc
        {
            get { return _BountyDesc; }
            set { SetProperty(ref _BountyDesc, value); }
        }

        public string BountyPool
        {
            get { return _BountyPool; }
            set { SetProperty(ref _BountyPool, value); }
        }

        public string BountyFees
        {
            get { return _BountyFees; }
            set { SetProperty(ref _BountyFees, value); }
        }

        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }

        public bool IsEnableButton
        {
            get { return _IsEnableButton; }
            set { SetProperty(ref _IsEnableButton, value); }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                SetProperty(ref isBusy, value);
            }
        }

        /// <summary>
        /// Set from the player list count in BindEntryData. A null player result leaves it
        /// unchanged.
        /// </summary>
        public int ListViewCount
        {
            get { return listViewCount; }
            set
            {
                SetProperty(ref listViewCount, value);
            }
        }

        public int TableListViewCount
        {
            get { return tablelistViewCount; }
            set
            {
                SetProperty(ref tablelistViewCount, value);
            }
        }

        #region Methodes

        #region Bind datas into blind details TAB 

        /// <summary>
        /// Fetches the blind structure for TourID, identifying the user by email in LoginName, and
        /// caches it in empObj. A failure is logged and returns the previous empObj or null.
        /// </summary>
        public async Task<TourneyTablesBlindStructure> BindDataToBlindListView()
        {

            try
            {
                TourneyLobbyFilter filter = new TourneyLobbyFilter();
                filter.TourId = TourID.ToString();
                filter.LoginName = App.objMainUserViewModel.UserEmail;
                filter.SkinID = App.objMainUserViewModel.SkinID.ToString();

                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetTourneyBlindStructure", filter);

                empObj = JsonConvert.DeserializeObject<TourneyTablesBlindStructure>(jsonResponse);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-BindDataToBlindListView " + ex.Message);

            }
            return empObj;
        }
        #endregion

        #region Table Binddata
        /// <summary>
        /// Fetches this tournament's tables, records how many there are, and remembers the first
        /// table's id in FirstTableID. Call it before BindDetailsData when that method's table id
        /// fallback matters.
        /// </summary>
        public async Task<TourneyTablesData> BindTableTournamentData()
        {
            try
            {
                TourneyLobbyFilter filter = new TourneyLobbyFilter();
                filter.TourId = TourID.ToString();
                filter.LoginName = App.objMainUserViewModel.UserEmail;
                filter.SkinID = App.objMainUserViewModel.SkinID.ToString();

                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetTourneyTables", filter);

                tourneyTables = JsonConvert.DeserializeObject<TourneyTablesData>(jsonResponse);

                // This runs before the null check below. A null result throws here, and the outer
                // catch returns null without touching FirstTableID.
                TableListViewCount = tourneyTables.Count;

                try
                {
                    // With two rows whose TableIDs are "12" and "15", FirstTableID becomes "12".
                    // An empty list leaves FirstTableID at its previous value.
                    if (tourneyTables != null && tourneyTables.Count > 0)
                    {
                        FirstTableID = tourneyTables[0].TableID;
                    }


                }
                catch (IndexOutOfRangeException ex)
                {
                    ModCommon.TraceLog("Error Tourney-TableId " + ex.Message);
                    // The exception thrown here is caught by the outer handler and logged a second
                    // time, and the method still returns tourneyTables.
                    throw new ArgumentOutOfRangeException("index parameter is out of range.", ex);
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-BindTableTournamentData " + ex.Message);

            }
            return tourneyTables;
        }
        #endregion

        #region MTT Tables Binddata
        /// <summary>
        /// Lists MTT tables for the signed-in user and skin using the fixed filter below. Nothing
        /// in this request depends on TourID.
        /// </summary>
        public async Task<MTTTables> GetAllMTTTables()
        {
            try
            {
                // Each array lists every value sent for its category. The flag fields are sent as
                // the text "False", not as bools.
                MTTFilter mttFilter = new MTTFilter
                {
                    GameSpeed = new string[] { "NT", "TT", "ST" },
                    Limit = new string[] { "NL", "PL", "BL" },
                    TourType = new string[] { "IF", "IG", "ING" },
                    TourStatus = new string[] { "R", "P", "F", "C", "A" },
                    UserId = App.objMainUserViewModel.UserId,
                    TableType = "AT",
                    IsReEntryFlag = "False",
                    PVT = "False",
                    LR = "False", // Late Registration Filter
                    HE = "False",
                    HF = "False",
                    SkinID = App.objMainUserViewModel.SkinID.ToString(),
                };

                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetMttTables", mttFilter);

                mTTTables = JsonConvert.DeserializeObject<MTTTables>(jsonResponse);


            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-GetAllMTTTables " + ex.Message);

            }
            return mTTTables;
        }
        #endregion

        #region Reward Binddata
        /// <summary>
        /// Fetches payout data for TourID with the same filter shape as the blind and table
        /// fetches, and caches it in payoutData. A failure returns the previous value or null.
        /// </summary>
        public async Task<TourneyPayoutData> BindRewardData()
        {
            try
            {
                TourneyLobbyFilter filter = new TourneyLobbyFilter();
                filter.TourId = TourID.ToString();
                filter.LoginName = App.objMainUserViewModel.UserEmail;
                filter.SkinID = App.objMainUserViewModel.SkinID.ToString();

                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetPayoutInfo", filter);


                // No count is taken from this result, unlike the entry and table fetches.
                payoutData = JsonConvert.DeserializeObject<TourneyPayoutData>(jsonResponse);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-BindRewardData " + ex.Message);

            }
            return payoutData;
        }
        #endregion

        #endregion

        public async Task<TourneyPlayersData> BindEntryData()
        {
            try
            {
                // The braces that follow form an ordinary statement block, not an object
                // initializer. The properties are set on the filter already created on this line.
                TourneyLobbyFilter filter = new TourneyLobbyFilter();
                {
                    filter.TourId = TourID.ToString();
                    filter.LoginName = App.objMainUserViewModel.UserEmail;
                    filter.SkinID = App.objMainUserViewModel.SkinID.ToString();
                };

                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetTourneyPlayers", filter);

                playerDatas = JsonConvert.DeserializeObject<TourneyPlayersData>(jsonResponse);
                // A null result throws here. The catch then returns null, and ListViewCount keeps
                // its old value.
                ListViewCount = playerDatas.Count;


            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-BindEntryData " + ex.Message);
            }
            return playerDatas;
        }

        /// <summary>
        /// The constructor starts this without awaiting it. The result is stored in
        /// tourneyOpeningInfo and is also returned to any caller that awaits it directly.
        /// </summary>
        public async Task<TourTblOpnInfo> GetTourneyInfoData()
        {
            try
            {
                TourneyLobbyFilter filter = new TourneyLobbyFilter();
                {
                    filter.TourId = TourID.ToString();
                    filter.LoginName = App.objMainUserViewModel.UserEmail;
                    filter.SkinID = App.objMainUserViewModel.SkinID.ToString();
                };

                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetTourneyOpeningInfo", filter);

                tourneyOpeningInfo = JsonConvert.DeserializeObject<TourTblOpnInfo>(jsonResponse);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-BindEntryData " + ex.Message);
            }
            return tourneyOpeningInfo;
        }
        #endregion

        /// <summary>
        /// This is to cancel the tournament. Only owner of the tournament can cancel the tournament.
        /// Will withdraw all the users balances first, if buyin was paid (only real money).
        /// After withdrawing will cancel the tournamnet.
        /// </summary>
        public async Task CancelTournament()
        {

            try
            {

                // OperationMode "Cancel" plus the current club id from ClubCommon form the cancel
                // request to the status-update endpoint that ResetTime also calls.
                TourneyLobbyFilter filter = new TourneyLobbyFilter();
                {
                    filter.TourId = TourID.ToString();
                    filter.SkinID = App.objMainUserViewModel.SkinID.ToString();
                    filter.ClubId = ClubCommon.CurrentClubID;
                    filter.OperationMode = "Cancel";
                };


                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetClubTourneyStatusUpdateAPI", filter);
                // DeserializeObject without a type gives a JSON token. For example, a body of 1 or
                // "1" both yield the text "1". A null or unparsable body throws, so the catch logs
                // and no toast appears.
                string cancelResult = JsonConvert.DeserializeObject(jsonResponse).ToString();

                // Any other text, such as "0", shows the failure toast instead.
                if (cancelResult == "1")
                {
                    CustomToast.ShortMessage("Tournament Cancelled !!");
                }
                else
                {
                    CustomToast.ShortMessage("Tournament Cancel failed");
                }

            }

            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-CancelTournament " + ex.Message);

            }
        }

        /// <summary>
        /// This method id used to reset the tournament start time.By calling ' #next_reg_time "tournament" action' .
        /// This api will get triggered when host apply their tournament time.
        /// </summary>
        public async Task ResetTime()
        {

            try
            {
                TourneyLobbyFilter filter = new TourneyLobbyFilter();
                {
                    filter.TourId = TourID.ToString();
                    filter.SkinID = App.objMainUserViewModel.SkinID.ToString();
                    // Sends MTTResetTime as the new start. This request sends no ClubId, unlike
                    // the cancel request.
                    filter.NewStartDate = MTTResetTime;
                    filter.OperationMode = "StartTime";
                };

                var jsonResponse = await WebServiceCall.GetDataFromAPI("GetClubTourneyStatusUpdateAPI", filter);

                // Parsed the same way as in CancelTournament, so 1 and "1" both count as success.
                string resetresult = JsonConvert.DeserializeObject(jsonResponse).ToString();

                // Only success is announced. Any other result ends without a toast or a log entry.
                if (resetresult == "1")
                {
                    CustomToast.ShortMessage("Tournament Time is reset !!");
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-CancelTournament " + ex.Message);

            }
        }

        #region ********BINDING Methodes*******

        /// <summary>
        /// Builds four fixed rows and assigns them to TableList. ShowTableList and ShowRewardList
        /// also write TableList, so the last of the three to be called decides what the list shows.
        /// </summary>
        public async Task ShowPayoutList()
        {


            ObservableCollection<TournamentMenu> fruit1 = new ObservableCollection<TournamentMenu>();
            // The first row carries the column label in SmlBlindCont and has isSelected set to
            // true, unlike the three ranked rows that follow.
            fruit1.Add(new TournamentMenu()
            {
                SmlBlindCont = "Ranking/ Entrants",
                TounamentIcon = "50-100",
                Scorenumber = "10-2",
                Scorenumber1 = "10-20",
                Scorenumber2 = "50-100",
                Scorenumber3 = "25-41",
                Scorenumber4 = "17-54",
                Scorenumber5 = "57-45",
                isSelected = true

            });

            fruit1.Add(new TournamentMenu()
            {

                SmlBlindCont = "1st",
                TounamentIcon = "52",
                Scorenumber = "4",
                Scorenumber1 = "45",
                Scorenumber2 = "50",
                Scorenumber3 = "25",
                Scorenumber4 = "17",
                Scorenumber5 = "45",
                isSelected = false
            });

            fruit1.Add(new TournamentMenu()
            {
                SmlBlindCont = "2nd",
                TounamentIcon = "52",
                Scorenumber = "4",
                Scorenumber1 = "45",
                Scorenumber2 = "50",
                Scorenumber3 = "25",
                Scorenumber4 = "17",
                Scorenumber5 = "45",
                isSelected = false
            });

            fruit1.Add(new TournamentMenu()
            {
                SmlBlindCont = "3rd",
                TounamentIcon = "52",
                Scorenumber = "4",
                Scorenumber1 = "45",
                Scorenumber2 = "50",
                Scorenumber3 = "25",
                Scorenumber4 = "17",
                Scorenumber5 = "45",
                isSelected = false
            });

            TableList = fruit1;

        }

        /// <summary>
        /// Builds four level rows, numbered 1 to 4, with identical values and assigns them to
        /// BlindStructureList.
        /// </summary>
        public async Task ShowBlindStructureList()
        {


            ObservableCollection<TournamentMenu> fruit5 = new ObservableCollection<TournamentMenu>();
            fruit5.Add(new TournamentMenu()
            { 
                SmlBlindCont = "1",
                TounamentIcon = "label_a",
                ImageUrl = "label_r",
                Entryname = "100/1000",
                Scorenumber = "384"

            });
            fruit5.Add(new TournamentMenu()
            {
                SmlBlindCont = "2",
                TounamentIcon = "label_a",
                ImageUrl = "label_r",
                Entryname = "100/1000",
                Scorenumber = "384"
            });
            fruit5.Add(new TournamentMenu()
            {
                SmlBlindCont = "3",
                TounamentIcon = "label_a",
                ImageUrl = "label_r",
                Entryname = "100/1000",
                Scorenumber = "384"
            });
            fruit5.Add(new TournamentMenu()
            {
                SmlBlindCont = "4",
                TounamentIcon = "label_a",
                ImageUrl = "label_r",
                Entryname = "100/1000",
                Scorenumber = "384"
            });

            BlindStructureList = fruit5;

        }

        /// <summary>
        /// Builds five rows. The first three use the gold, silver and bronze backgrounds with
        /// badges, TotalCount "--" and isSelected true. Rows 4 and 5 use row_default with a
        /// RankNumber instead of a badge.
        /// </summary>
        public async Task ShowTournamentList()
        {


            ObservableCollection<TournamentMenu> fruit5 = new ObservableCollection<TournamentMenu>();
            fruit5.Add(new TournamentMenu()
            {
                BackgrounImage = "row_gold",
                TounamentIcon = "badge_1",
                ImageUrl = "Avatar_icon",
                Entryname = "smallfish110",
                Scorenumber = "384",
                TotalCount = "--",
                isSelected = true

            });

            fruit5.Add(new TournamentMenu()
            {
                BackgrounImage = "row_silver",
                TounamentIcon = "badge_2",
                ImageUrl = "Avatar_icon",
                Entryname = "smallfish111",
                Scorenumber = "300",
                TotalCount = "--",
                isSelected = true
            });

            fruit5.Add(new TournamentMenu()
            {
                BackgrounImage = "row_bronze",
                TounamentIcon = "badge_3",
                ImageUrl = "Avatar_icon",
                Entryname = "smallfish113",
                Scorenumber = "290",
                TotalCount = "--",
                isSelected = true
            });

            fruit5.Add(new TournamentMenu()
            {
                BackgrounImage = "row_default",
                RankNumber = "4",
                ImageUrl = "Avatar_icon",
                Entryname = "smallfish114",
                Scorenumber = "250",
                TotalCount = "54",
                isSelected = false
            });

            fruit5.Add(new TournamentMenu()
            {
                BackgrounImage = "row_default",
                RankNumber = "5",
                ImageUrl = "Avatar_icon",
                Entryname = "smallfish115",
                Scorenumber = "240",
                TotalCount = "45",
                isSelected = false
            });

            TournamentList = fruit5;

        }

        /// <summary>
        /// Builds two entry rows, each with a name and an EntryID, and assigns them to EntryList.
        /// </summary>
        public async Task ShowEntryList()
        {

            ObservableCollection<TournamentMenu> fruit3 = new ObservableCollection<TournamentMenu>();
            fruit3.Add(new TournamentMenu()
            {
                ImageUrl = "Avatar_icon",
                Entryname = "smallfish111",
                EntryID = "200"
            });

            fruit3.Add(new TournamentMenu()
            {
                ImageUrl = "Avatar_icon",
                Entryname = "smallfish112",
                EntryID = "102"
            });

            EntryList = fruit3;

        }

        /// <summary>
        /// Builds six levels whose BoxColor alternates between two values, with odd levels taking
        /// the first, and assigns them to BlindList.
        /// </summary>
        public async Task ShowBlindList()
        {

            ObservableCollection<TournamentMenu> fruit2 = new ObservableCollection<TournamentMenu>();
            fruit2.Add(new TournamentMenu()
            {
                LevelCont = "1",
                SmlBlindCont = "200",
                BigBlindCnt = "100",
                BoxColor = "#282B40"

            });

            fruit2.Add(new TournamentMenu()
            {
                LevelCont = "2",
                SmlBlindCont = "200",
                BigBlindCnt = "100",
                BoxColor = "#1A202E"

            });

            fruit2.Add(new TournamentMenu()
            {
                LevelCont = "3",
                SmlBlindCont = "200",
                BigBlindCnt = "100",
                BoxColor = "#282B40"
            });

            fruit2.Add(new TournamentMenu()
            {
                LevelCont = "4",
                SmlBlindCont = "200",
                BigBlindCnt = "100",
                BoxColor = "#1A202E"
            });

            fruit2.Add(new TournamentMenu()
            {
                LevelCont = "5",
                SmlBlindCont = "200",
                BigBlindCnt = "100",
                BoxColor = "#282B40"
            });

            fruit2.Add(new TournamentMenu()
            {
                LevelCont = "6",
                SmlBlindCont = "200",
                BigBlindCnt = "100",
                BoxColor = "#1A202E"
            });

            BlindList = fruit2;

        }

        /// <summary>
        /// Builds two table rows that differ only in TableCount and assigns them to TableList.
        /// </summary>
        public async Task ShowTableList()
        {

            ObservableCollection<TournamentMenu> fruit4 = new ObservableCollection<TournamentMenu>();
            fruit4.Add(new TournamentMenu()
            {
                TableIcon = "ShowClubTables",
                TableCount = "No:1",
                ImageUrl = "profile",
                TablePalyerCount = "25",
                Tablechip = "chip",
                TablePalyerCountDetails = "1542/4582",
                Tablenxt = "IconrightArrow"
            });

            fruit4.Add(new TournamentMenu()
            {
                TableIcon = "ShowClubTables",
                TableCount = "No:13",
                ImageUrl = "profile",
                TablePalyerCount = "25",
                Tablechip = "chip",
                TablePalyerCountDetails = "1542/4582",
                Tablenxt = "IconrightArrow"
            });

            TableList = fruit4;

        }

        /// <summary>
        /// Builds three reward rows, ranks 1 to 3, and assigns them to TableList as well.
        /// </summary>
        public async Task ShowRewardList()
        {

            ObservableCollection<TournamentMenu> fruit = new ObservableCollection<TournamentMenu>();


            fruit.Add(new TournamentMenu()
            {
                Ranknumber = "1",
                Chip1 = "Chips",
                Chip2 = "Chips",
                AwardChip1 = "1x",
                AwardChip2 = "2x",
                Scorenumber = "100"
            });

            fruit.Add(new TournamentMenu()
            {
                Ranknumber = "2",
                Chip1 = "Chips",
                Chip2 = "Chips",
                AwardChip1 = "1x",
                AwardChip2 = "2x",
                Scorenumber = "100"
            });

            fruit.Add(new TournamentMenu()
            {
                Ranknumber = "3",
                Chip1 = "Chips",
                Chip2 = "Chips",
                AwardChip1 = "1x",
                AwardChip2 = "2x",
                Scorenumber = "100"
            });


            TableList = fruit;
        }

        #endregion


        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Returns false and raises nothing when the new value equals the old one under
        /// EqualityComparer&lt;T&gt;.Default, which for strings is ordinal value equality, so
        /// setting the same text twice notifies once. Otherwise it stores the value, runs
        /// onChanged, raises PropertyChanged with the caller's member name and returns true.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [System.Runtime.CompilerServices.CallerMemberName]string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            // onChanged runs before the event, so event handlers that read state updated by
            // onChanged see the new values.
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // Copying the delegate first means that a handler removed on another thread between
            // the null check and the call cannot leave a null to invoke.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        /// <summary>
        /// Unlike the other properties, the setter stores the value without raising
        /// PropertyChanged, so bindings only see a new value when they next read it.
        /// </summary>
        public bool IsBackVisible
        {
            get { return _IsBackVisible; }
            set
            {
                _IsBackVisible = value;
            }
        }

        public double PlayerChip { get; set; }
        public object UserProfile { get; set; }

        #region *******property*******
        /// <summary>
        /// The setters are private, so only this class replaces these collections. Code that holds
        /// one can still add or remove items, and the ObservableCollection reports those changes
        /// itself.
        /// </summary>
        public ObservableCollection<TournamentMenu> TournamentList { get; private set; }
        public ObservableCollection<TournamentMenu> EntryList { get; private set; }
        public ObservableCollection<TournamentMenu> BlindList { get; private set; }
        public ObservableCollection<TournamentMenu> TableList { get; private set; }
        public ObservableCollection<TournamentMenu> BlindStructureList { get; private set; }
        public ObservableCollection<TournamentMenu> PayoutList { get; private set; }

        #endregion
    }
}
