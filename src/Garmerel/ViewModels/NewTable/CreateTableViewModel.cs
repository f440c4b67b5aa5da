/*
 * Holds every field of the club create-table page's cash, SNG and MTT tabs as change-notifying
 * properties, and turns them into server requests. OnSubmitGameTables builds a CreateGamesTable,
 * while OnSubmitSNG and OnSubmitClubMTT build a CreateClubTournament with TournamentType "S" or
 * "M". All three check the name first and then go through SubmitTable, which shows a toast and
 * raises GameTables on a "1" reply. ShowBlindDetails builds the blind rows locally, and
 * CreatePrivateTableViewModel reuses the cash fields for its own submit.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Garmerel.ViewModels.NewTable
{
    /// <summary>
    /// View model of the club's CreateTable page (cash table, SNG and MTT tabs) and of the blind
    /// structure popup. The page fills the fields from its controls; the submits send them to the
    /// server and raise GameTables once the server answers "1".
    /// </summary>
    public class CreateTableViewModel : ChangePropertyClass
    {
        /// <summary>
        /// One row of the generic blind structures: LevelID "1" is Standard, "5" is Turbo.
        /// </summary>
        public class AllBlindList
        {
            /// <summary>
            /// Set by AddBlindLevels to the levelId it is given. Rows of both structures share one
            /// flat list and are told apart only by this value.
            /// </summary>
            public string LevelID { get; set; }
            /// <summary>
            /// The 1-based position within its own structure, as text.
            /// </summary>
            public string LevelNo { get; set; }
            /// <summary>
            /// Text in the form "sb/bb", with the big blind twice the small one, for example
            /// "25/50".
            /// </summary>
            public string Blinds { get; set; }
            /// <summary>
            /// Zero for the first four levels, then a fifth of the small blind, as text.
            /// </summary>
            public string Ante { get; set; }
            /// <summary>
            /// Gold for a row whose Blinds equals CurrentLevel, White otherwise.
            /// </summary>
            public Color BlindTextcolor { get; set; }
        }

        /// <summary>
        /// Raised by SubmitTable after a "1" reply to any of the three club submits, and never on
        /// failure.
        /// </summary>
        public event Action GameTables;

        // Slider positions index these arrays.
        public string[] ArrBlinds = { "1/2", "2/4", "5/10", "10/20", "25/50", "50/100", "100/200", "200/400", "500/1000", "1000/2000" };
        /// <summary>
        /// Twelve entries, so the valid indexes are 0 to 11: index 0 gives 20 and index 11 gives
        /// 500.
        /// </summary>
        public int[] ArrMinMaxLimit = { 20, 40, 50, 60, 80, 100, 150, 200, 250, 300, 400, 500 };
        public List<double> ArrTotalTime = new List<double>();
        /// <summary>
        /// Each of these arrays is fixed and indexed by a slider position, so the slider's top
        /// position must be the length minus one: 6 here, 7 for ArrMTTBlindUp, 10 for
        /// ArrMTTMinMaxPlayers and 8 for ArrMTTLateReg. A larger index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int[] ArrMTTStartingChips = { 1000, 2000, 3000, 5000, 10000, 20000, 50000 };
        public int[] ArrMTTBlindUp = { 3, 5, 6, 8, 10, 12, 15, 20 };
        public int[] ArrMTTMinMaxPlayers = { 2, 6, 9, 18, 27, 36, 45, 54, 90, 180, 500 };
        public int[] ArrMTTLateReg = { 0, 1, 2, 3, 4, 5, 6, 8, 10 };

        long _CurrentClubID;
        /// <summary>
        /// Stored as long. OnSubmitGameTables narrows it with Convert.ToInt32, which throws
        /// OverflowException above int.MaxValue, and that exception is only logged. The tournament
        /// submits send it as a long.
        /// </summary>
        public long CurrentClubID { get { return _CurrentClubID; } set { SetProperty(ref _CurrentClubID, value); } }
        string _AddOnFee;
        public string AddOnFee { get { return _AddOnFee; } set { SetProperty(ref _AddOnFee, value); } }
        string _AddOnFeeCon;
        public string AddOnFeeCon { get { return _AddOnFeeCon; } set { SetProperty(ref _AddOnFeeCon, value); } }
        string _CurrentLevel;
        public string CurrentLevel { get { return _CurrentLevel; } set { SetProperty(ref _CurrentLevel, value); } }
        string _GameType;
        /// <summary>
        /// Sent as the cash table's TableGameType. The SNG and MTT requests take their game type
        /// from SNGTypeLimit and MTTTypeLimit instead.
        /// </summary>
        public string GameType { get { return _GameType; } set { SetProperty(ref _GameType, value); } }
        string _MAddon;
        public string MAddon { get { return _MAddon; } set { SetProperty(ref _MAddon, value); } }
        string _MRebuyPeriod;
        public string MRebuyPeriod { get { return _MRebuyPeriod; } set { SetProperty(ref _MRebuyPeriod, value); } }
        string _MRebuyThreshold;
        public string MRebuyThreshold { get { return _MRebuyThreshold; } set { SetProperty(ref _MRebuyThreshold, value); } }
        string _MTTAddOn;
        /// <summary>
        /// Sent as the MTT's AddOn. The add-on's price goes from MTTTotalAddon and its chips from
        /// MTTAddonChips.
        /// </summary>
        public string MTTAddOn { get { return _MTTAddOn; } set { SetProperty(ref _MTTAddOn, value); } }
        string _MTTAddonAmount;
        public string MTTAddonAmount { get { return _MTTAddonAmount; } set { SetProperty(ref _MTTAddonAmount, value); } }
        string _MTTAddonChips;
        public string MTTAddonChips { get { return _MTTAddonChips; } set { SetProperty(ref _MTTAddonChips, value); } }
        string _MTTAddonChipsConverted;
        public string MTTAddonChipsConverted { get { return _MTTAddonChipsConverted; } set { SetProperty(ref _MTTAddonChipsConverted, value); } }
        string _MTTAddonFeeMinLimit;
        public string MTTAddonFeeMinLimit { get { return _MTTAddonFeeMinLimit; } set { SetProperty(ref _MTTAddonFeeMinLimit, value); } }
        string _MTTBlindStructure;
        /// <summary>
        /// Sent as the MTT's BlindStructure. SNGBlindStructure fills the same field for the SNG.
        /// </summary>
        public string MTTBlindStructure { get { return _MTTBlindStructure; } set { SetProperty(ref _MTTBlindStructure, value); } }
        string _MTTBlindUps;
        /// <summary>
        /// Sent unchanged as the MTT's BlindUp text, whatever the page wrote from its ArrMTTBlindUp
        /// slider.
        /// </summary>
        public string MTTBlindUps { get { return _MTTBlindUps; } set { SetProperty(ref _MTTBlindUps, value); } }
        string _MTTBounty;
        public string MTTBounty { get { return _MTTBounty; } set { SetProperty(ref _MTTBounty, value); } }
        string _MTTBountyType;
        public string MTTBountyType { get { return _MTTBountyType; } set { SetProperty(ref _MTTBountyType, value); } }
        string _MTTBreakAfterEvery;
        public string MTTBreakAfterEvery { get { return _MTTBreakAfterEvery; } set { SetProperty(ref _MTTBreakAfterEvery, value); } }
        string _MTTBreakForMinute;
        public string MTTBreakForMinute { get { return _MTTBreakForMinute; } set { SetProperty(ref _MTTBreakForMinute, value); } }
        string _MTTBuyInChips;
        public string MTTBuyInChips { get { return _MTTBuyInChips; } set { SetProperty(ref _MTTBuyInChips, value); } }
        string _MTTBuyInChipsCon;
        public string MTTBuyInChipsCon { get { return _MTTBuyInChipsCon; } set { SetProperty(ref _MTTBuyInChipsCon, value); } }
        string _MTTBuyInLower;
        /// <summary>
        /// Sent as the MTT's MinPlayers, as text.
        /// </summary>
        public string MTTBuyInLower { get { return _MTTBuyInLower; } set { SetProperty(ref _MTTBuyInLower, value); } }
        string _MTTBuyInUpper;
        /// <summary>
        /// Sent as the MTT's MaxPlayers through Convert.ToInt32. Null gives 0. Text that is not a
        /// whole number throws FormatException, which ends the submit with only a log entry.
        /// </summary>
        public string MTTBuyInUpper { get { return _MTTBuyInUpper; } set { SetProperty(ref _MTTBuyInUpper, value); } }
        string _MTTCustomeBuyIn;
        public string MTTCustomeBuyIn { get { return _MTTCustomeBuyIn; } set { SetProperty(ref _MTTCustomeBuyIn, value); } }
        string _MTTCustomeGTDPrizePool;
        /// <summary>
        /// Sent as the MTT's GTDPrizePool. The SNG fills the same field from SNGPrizePool.
        /// </summary>
        public string MTTCustomeGTDPrizePool { get { return _MTTCustomeGTDPrizePool; } set { SetProperty(ref _MTTCustomeGTDPrizePool, value); } }
        string _MTTGameType;
        /// <summary>
        /// Only the exact text "Omaha" picks game id 11. Any other value, null included, sends 9.
        /// </summary>
        public string MTTGameType { get { return _MTTGameType; } set { SetProperty(ref _MTTGameType, value); } }
        string _MTTLateRegistration;
        /// <summary>
        /// Sent as the MTT's LateRegLevels, as text. The SNG request sets no late registration.
        /// </summary>
        public string MTTLateRegistration { get { return _MTTLateRegistration; } set { SetProperty(ref _MTTLateRegistration, value); } }
        string _MTTLateRegistrationTime;
        public string MTTLateRegistrationTime { get { return _MTTLateRegistrationTime; } set { SetProperty(ref _MTTLateRegistrationTime, value); } }
        string _MTTRebuy;
        public string MTTRebuy { get { return _MTTRebuy; } set { SetProperty(ref _MTTRebuy, value); } }
        string _MTTRebuyAmount;
        public string MTTRebuyAmount { get { return _MTTRebuyAmount; } set { SetProperty(ref _MTTRebuyAmount, value); } }
        string _MTTRebuyFeeMinLimit;
        public string MTTRebuyFeeMinLimit { get { return _MTTRebuyFeeMinLimit; } set { SetProperty(ref _MTTRebuyFeeMinLimit, value); } }
        string _MTTRebuyValue;
        /// <summary>
        /// Sent as the MTT's Rebuys, while the rebuy's price goes from MTTTotalRebuy.
        /// </summary>
        public string MTTRebuyValue { get { return _MTTRebuyValue; } set { SetProperty(ref _MTTRebuyValue, value); } }
        string _MTTSaveStartDate;
        /// <summary>
        /// Must be non-blank for OnSubmitClubMTT, which sends it unchanged as StartDate, so any UTC
        /// conversion happens before it is set.
        /// </summary>
        public string MTTSaveStartDate { get { return _MTTSaveStartDate; } set { SetProperty(ref _MTTSaveStartDate, value); } }
        string _MTTStartChips;
        /// <summary>
        /// Sent unchanged as the MTT's StartingChips text.
        /// </summary>
        public string MTTStartChips { get { return _MTTStartChips; } set { SetProperty(ref _MTTStartChips, value); } }
        string _MTTStartChipsCon;
        public string MTTStartChipsCon { get { return _MTTStartChipsCon; } set { SetProperty(ref _MTTStartChipsCon, value); } }
        string _MTTStartDate;
        public string MTTStartDate { get { return _MTTStartDate; } set { SetProperty(ref _MTTStartDate, value); } }
        string _MTTStartDateTemp;
        public string MTTStartDateTemp { get { return _MTTStartDateTemp; } set { SetProperty(ref _MTTStartDateTemp, value); } }
        string _MTTStartTimeTemp;
        public string MTTStartTimeTemp { get { return _MTTStartTimeTemp; } set { SetProperty(ref _MTTStartTimeTemp, value); } }
        string _MTTTotalAddon;
        public string MTTTotalAddon { get { return _MTTTotalAddon; } set { SetProperty(ref _MTTTotalAddon, value); } }
        string _MTTTotalBuyIn;
        public string MTTTotalBuyIn { get { return _MTTTotalBuyIn; } set { SetProperty(ref _MTTTotalBuyIn, value); } }
        string _MTTTotalRebuy;
        /// <summary>
        /// Sent as the MTT's RebuyCost. The SNG counterpart is STotalRebuy.
        /// </summary>
        public string MTTTotalRebuy { get { return _MTTTotalRebuy; } set { SetProperty(ref _MTTTotalRebuy, value); } }
        string _MTTTourneyFee;
        /// <summary>
        /// Sent as the MTT's BuyIn.
        /// </summary>
        public string MTTTourneyFee { get { return _MTTTourneyFee; } set { SetProperty(ref _MTTTourneyFee, value); } }
        string _MTTTourneyFeeMinLimit;
        /// <summary>
        /// Sent as the MTT's Fee, alongside MTTTourneyFee as the BuyIn.
        /// </summary>
        public string MTTTourneyFeeMinLimit { get { return _MTTTourneyFeeMinLimit; } set { SetProperty(ref _MTTTourneyFeeMinLimit, value); } }
        string _MTTTypeLimit;
        public string MTTTypeLimit { get { return _MTTTypeLimit; } set { SetProperty(ref _MTTTypeLimit, value); } }
        string _RebuyFee;
        public string RebuyFee { get { return _RebuyFee; } set { SetProperty(ref _RebuyFee, value); } }
        string _RebuyFeeCon;
        public string RebuyFeeCon { get { return _RebuyFeeCon; } set { SetProperty(ref _RebuyFeeCon, value); } }
        string _RebuyPeriod;
        /// <summary>
        /// Sent by the MTT submit as its RebuyPeriod even though the name has no MTT prefix. The
        /// SNG uses SNGRebuyPeriod.
        /// </summary>
        public string RebuyPeriod { get { return _RebuyPeriod; } set { SetProperty(ref _RebuyPeriod, value); } }
        string _RebuyThreshold;
        /// <summary>
        /// Sent by the MTT submit as its RebuyThreshold. The SNG uses SNGRebuyThreshold.
        /// </summary>
        public string RebuyThreshold { get { return _RebuyThreshold; } set { SetProperty(ref _RebuyThreshold, value); } }
        string _SAddOnFee;
        public string SAddOnFee { get { return _SAddOnFee; } set { SetProperty(ref _SAddOnFee, value); } }
        string _SAddOnFeeCon;
        public string SAddOnFeeCon { get { return _SAddOnFeeCon; } set { SetProperty(ref _SAddOnFeeCon, value); } }
        string _SAddon;
        public string SAddon { get { return _SAddon; } set { SetProperty(ref _SAddon, value); } }
        string _SNGAddOn;
        public string SNGAddOn { get { return _SNGAddOn; } set { SetProperty(ref _SNGAddOn, value); } }
        string _SNGAddonAmount;
        public string SNGAddonAmount { get { return _SNGAddonAmount; } set { SetProperty(ref _SNGAddonAmount, value); } }
        string _SNGAddonChips;
        public string SNGAddonChips { get { return _SNGAddonChips; } set { SetProperty(ref _SNGAddonChips, value); } }
        string _SNGAddonChipsConverted;
        public string SNGAddonChipsConverted { get { return _SNGAddonChipsConverted; } set { SetProperty(ref _SNGAddonChipsConverted, value); } }
        string _SNGAddonCost;
        public string SNGAddonCost { get { return _SNGAddonCost; } set { SetProperty(ref _SNGAddonCost, value); } }
        string _SNGAddonFeeMinLimit;
        public string SNGAddonFeeMinLimit { get { return _SNGAddonFeeMinLimit; } set { SetProperty(ref _SNGAddonFeeMinLimit, value); } }
        string _SNGBlindStructure;
        public string SNGBlindStructure { get { return _SNGBlindStructure; } set { SetProperty(ref _SNGBlindStructure, value); } }
        string _SNGBlindUps;
        public string SNGBlindUps { get { return _SNGBlindUps; } set { SetProperty(ref _SNGBlindUps, value); } }
        string _SNGBounty;
        public string SNGBounty { get { return _SNGBounty; } set { SetProperty(ref _SNGBounty, value); } }
        string _SNGBountyType;
        public string SNGBountyType { get { return _SNGBountyType; } set { SetProperty(ref _SNGBountyType, value); } }
        string _SNGBreakAfterEvery;
        public string SNGBreakAfterEvery { get { return _SNGBreakAfterEvery; } set { SetProperty(ref _SNGBreakAfterEvery, value); } }
        string _SNGBreakForMinute;
        public string SNGBreakForMinute { get { return _SNGBreakForMinute; } set { SetProperty(ref _SNGBreakForMinute, value); } }
        string _SNGBuyIn;
        /// <summary>
        /// Sent as the SNG's TotalBuyIn.
        /// </summary>
        public string SNGBuyIn { get { return _SNGBuyIn; } set { SetProperty(ref _SNGBuyIn, value); } }
        string _SNGBuyInChips;
        public string SNGBuyInChips { get { return _SNGBuyInChips; } set { SetProperty(ref _SNGBuyInChips, value); } }
        string _SNGBuyInChipsConverter;
        public string SNGBuyInChipsConverter { get { return _SNGBuyInChipsConverter; } set { SetProperty(ref _SNGBuyInChipsConverter, value); } }
        string _SNGBuyInLower;
        /// <summary>
        /// Sent as the SNG's MinPlayers, as text.
        /// </summary>
        public string SNGBuyInLower { get { return _SNGBuyInLower; } set { SetProperty(ref _SNGBuyInLower, value); } }
        string _SNGGameType;
        /// <summary>
        /// Only the exact text "Omaha" picks game id 10. Anything else, null included, sends 8.
        /// </summary>
        public string SNGGameType { get { return _SNGGameType; } set { SetProperty(ref _SNGGameType, value); } }
        string _SNGPrizePool;
        /// <summary>
        /// Sent as the SNG's GTDPrizePool.
        /// </summary>
        public string SNGPrizePool { get { return _SNGPrizePool; } set { SetProperty(ref _SNGPrizePool, value); } }
        string _SNGRebuy;
        public string SNGRebuy { get { return _SNGRebuy; } set { SetProperty(ref _SNGRebuy, value); } }
        string _SNGRebuyCost;
        public string SNGRebuyCost { get { return _SNGRebuyCost; } set { SetProperty(ref _SNGRebuyCost, value); } }
        string _SNGRebuyPeriod;
        public string SNGRebuyPeriod { get { return _SNGRebuyPeriod; } set { SetProperty(ref _SNGRebuyPeriod, value); } }
        string _SNGRebuyThreshold;
        public string SNGRebuyThreshold { get { return _SNGRebuyThreshold; } set { SetProperty(ref _SNGRebuyThreshold, value); } }
        string _SNGRebuyValue;
        public string SNGRebuyValue { get { return _SNGRebuyValue; } set { SetProperty(ref _SNGRebuyValue, value); } }
        string _SNGStartChips;
        public string SNGStartChips { get { return _SNGStartChips; } set { SetProperty(ref _SNGStartChips, value); } }
        string _SNGStartChipsConverter;
        public string SNGStartChipsConverter { get { return _SNGStartChipsConverter; } set { SetProperty(ref _SNGStartChipsConverter, value); } }
        string _SNGTotalAddon;
        public string SNGTotalAddon { get { return _SNGTotalAddon; } set { SetProperty(ref _SNGTotalAddon, value); } }
        string _SNGTotalBuyIn;
        public string SNGTotalBuyIn { get { return _SNGTotalBuyIn; } set { SetProperty(ref _SNGTotalBuyIn, value); } }
        string _SNGTourneyFee;
        /// <summary>
        /// Sent as the SNG's BuyIn, and SNGTourneyFeeMinLimit goes as its Fee.
        /// </summary>
        public string SNGTourneyFee { get { return _SNGTourneyFee; } set { SetProperty(ref _SNGTourneyFee, value); } }
        string _SNGTourneyFeeMinLimit;
        public string SNGTourneyFeeMinLimit { get { return _SNGTourneyFeeMinLimit; } set { SetProperty(ref _SNGTourneyFeeMinLimit, value); } }
        string _SNGTypeLimit;
        public string SNGTypeLimit { get { return _SNGTypeLimit; } set { SetProperty(ref _SNGTypeLimit, value); } }
        string _SRebuyAmount;
        public string SRebuyAmount { get { return _SRebuyAmount; } set { SetProperty(ref _SRebuyAmount, value); } }
        string _SRebuyFee;
        public string SRebuyFee { get { return _SRebuyFee; } set { SetProperty(ref _SRebuyFee, value); } }
        string _SRebuyFeeCon;
        public string SRebuyFeeCon { get { return _SRebuyFeeCon; } set { SetProperty(ref _SRebuyFeeCon, value); } }
        string _SRebuyFeeMinLimit;
        public string SRebuyFeeMinLimit { get { return _SRebuyFeeMinLimit; } set { SetProperty(ref _SRebuyFeeMinLimit, value); } }
        string _SRebuyPeriod;
        public string SRebuyPeriod { get { return _SRebuyPeriod; } set { SetProperty(ref _SRebuyPeriod, value); } }
        string _SRebuyThreshold;
        public string SRebuyThreshold { get { return _SRebuyThreshold; } set { SetProperty(ref _SRebuyThreshold, value); } }
        string _STotalRebuy;
        /// <summary>
        /// Sent as the SNG's RebuyCost.
        /// </summary>
        public string STotalRebuy { get { return _STotalRebuy; } set { SetProperty(ref _STotalRebuy, value); } }
        string _TournamentAddonCost;
        public string TournamentAddonCost { get { return _TournamentAddonCost; } set { SetProperty(ref _TournamentAddonCost, value); } }
        string _TournamentBuyIn;
        /// <summary>
        /// Sent as the MTT's TotalBuyIn. The SNG takes its TotalBuyIn from SNGBuyIn.
        /// </summary>
        public string TournamentBuyIn { get { return _TournamentBuyIn; } set { SetProperty(ref _TournamentBuyIn, value); } }
        string _TournamentRebuyCost;
        public string TournamentRebuyCost { get { return _TournamentRebuyCost; } set { SetProperty(ref _TournamentRebuyCost, value); } }
        string _TournamentType;
        public string TournamentType { get { return _TournamentType; } set { SetProperty(ref _TournamentType, value); } }
        string _TbleName;
        /// <summary>
        /// Checked non-blank and trimmed by both cash submits, this club one and the private one.
        /// </summary>
        public string TbleName { get { return _TbleName; } set { SetProperty(ref _TbleName, value); } }
        string _MTTTournamentName;
        public string MTTTournamentName { get { return _MTTTournamentName; } set { SetProperty(ref _MTTTournamentName, value); } }
        string _SNGTableName;
        /// <summary>
        /// Checked non-blank and trimmed by OnSubmitSNG and sent as the TournamentName.
        /// </summary>
        public string SNGTableName { get { return _SNGTableName; } set { SetProperty(ref _SNGTableName, value); } }
        bool _AuthorizedTobuyIn;
        public bool AuthorizedTobuyIn { get { return _AuthorizedTobuyIn; } set { SetProperty(ref _AuthorizedTobuyIn, value); } }
        bool _Bounty0;
        public bool Bounty0 { get { return _Bounty0; } set { SetProperty(ref _Bounty0, value); } }
        bool _Bounty1;
        public bool Bounty1 { get { return _Bounty1; } set { SetProperty(ref _Bounty1, value); } }
        bool _Bounty2;
        public bool Bounty2 { get { return _Bounty2; } set { SetProperty(ref _Bounty2, value); } }
        bool _Bounty3;
        public bool Bounty3 { get { return _Bounty3; } set { SetProperty(ref _Bounty3, value); } }
        bool _GpsRestriction;
        /// <summary>
        /// GPS and IP restrictions go only into the club cash request and the SNG request. The MTT
        /// request and the private table request carry none.
        /// </summary>
        public bool GpsRestriction { get { return _GpsRestriction; } set { SetProperty(ref _GpsRestriction, value); } }
        bool _Insurance;
        public bool Insurance { get { return _Insurance; } set { SetProperty(ref _Insurance, value); } }
        bool _IpRestriction;
        public bool IpRestriction { get { return _IpRestriction; } set { SetProperty(ref _IpRestriction, value); } }
        bool _IsEnableButton;
        public bool IsEnableButton { get { return _IsEnableButton; } set { SetProperty(ref _IsEnableButton, value); } }
        bool _IsVisibleTab;
        public bool IsVisibleTab { get { return _IsVisibleTab; } set { SetProperty(ref _IsVisibleTab, value); } }
        bool _MTTAuthorisedToReg;
        public bool MTTAuthorisedToReg { get { return _MTTAuthorisedToReg; } set { SetProperty(ref _MTTAuthorisedToReg, value); } }
        bool _MTTBreakTime;
        public bool MTTBreakTime { get { return _MTTBreakTime; } set { SetProperty(ref _MTTBreakTime, value); } }
        bool _MTTIsFreeRoll;
        /// <summary>
        /// Read only by the MTT submit. The SNG request sets no free-roll value.
        /// </summary>
        public bool MTTIsFreeRoll { get { return _MTTIsFreeRoll; } set { SetProperty(ref _MTTIsFreeRoll, value); } }
        bool _MTTIsVisibleGTDPrizePool;
        public bool MTTIsVisibleGTDPrizePool { get { return _MTTIsVisibleGTDPrizePool; } set { SetProperty(ref _MTTIsVisibleGTDPrizePool, value); } }
        bool _MTTKOBounty;
        public bool MTTKOBounty { get { return _MTTKOBounty; } set { SetProperty(ref _MTTKOBounty, value); } }
        bool _SNGBreakTime;
        public bool SNGBreakTime { get { return _SNGBreakTime; } set { SetProperty(ref _SNGBreakTime, value); } }
        bool _SNGKOBounty;
        public bool SNGKOBounty { get { return _SNGKOBounty; } set { SetProperty(ref _SNGKOBounty, value); } }
        bool _SngAuthorizedTobuyIn;
        /// <summary>
        /// Sent as the SNG's AuthorisedToReg.
        /// </summary>
        public bool SngAuthorizedTobuyIn { get { return _SngAuthorizedTobuyIn; } set { SetProperty(ref _SngAuthorizedTobuyIn, value); } }
        bool _SngGpsRestriction;
        public bool SngGpsRestriction { get { return _SngGpsRestriction; } set { SetProperty(ref _SngGpsRestriction, value); } }
        bool _SngIpRestriction;
        public bool SngIpRestriction { get { return _SngIpRestriction; } set { SetProperty(ref _SngIpRestriction, value); } }
        double _MaxBlind;
        /// <summary>
        /// Sent as bigblind, while MinBlind goes as smallblind.
        /// </summary>
        public double MaxBlind { get { return _MaxBlind; } set { SetProperty(ref _MaxBlind, value); } }
        double _MaxLimit;
        public double MaxLimit { get { return _MaxLimit; } set { SetProperty(ref _MaxLimit, value); } }
        double _Maxrake;
        public double Maxrake { get { return _Maxrake; } set { SetProperty(ref _Maxrake, value); } }
        double _MinBlind;
        public double MinBlind { get { return _MinBlind; } set { SetProperty(ref _MinBlind, value); } }
        double _MinLimit;
        public double MinLimit { get { return _MinLimit; } set { SetProperty(ref _MinLimit, value); } }
        double _Rakepercent;
        public double Rakepercent { get { return _Rakepercent; } set { SetProperty(ref _Rakepercent, value); } }
        double _Tableshowtime;
        /// <summary>
        /// Sent as TableShowTime by both cash submits.
        /// </summary>
        public double Tableshowtime { get { return _Tableshowtime; } set { SetProperty(ref _Tableshowtime, value); } }
        double _ClubCredit;
        public double ClubCredit { get { return _ClubCredit; } set { SetProperty(ref _ClubCredit, value); } }
        int _GameId;
        public int GameId { get { return _GameId; } set { SetProperty(ref _GameId, value); } }
        int _MTTMaxPlayer;
        /// <summary>
        /// Sent as the MTT's TableSize, while its MaxPlayers comes from MTTBuyInUpper.
        /// </summary>
        public int MTTMaxPlayer { get { return _MTTMaxPlayer; } set { SetProperty(ref _MTTMaxPlayer, value); } }
        int _MTTTimeToAct;
        public int MTTTimeToAct { get { return _MTTTimeToAct; } set { SetProperty(ref _MTTTimeToAct, value); } }
        int _MaxPlayer;
        public int MaxPlayer { get { return _MaxPlayer; } set { SetProperty(ref _MaxPlayer, value); } }
        int _SNGMaxPlayer;
        /// <summary>
        /// Sent as both TableSize and MaxPlayers of the SNG.
        /// </summary>
        public int SNGMaxPlayer { get { return _SNGMaxPlayer; } set { SetProperty(ref _SNGMaxPlayer, value); } }
        int _SngTimeToAct;
        public int SngTimeToAct { get { return _SngTimeToAct; } set { SetProperty(ref _SngTimeToAct, value); } }
        int _TimeToAct;
        /// <summary>
        /// Each tab keeps its own time to act: TimeToAct for cash tables, SngTimeToAct and
        /// MTTTimeToAct for the tournaments.
        /// </summary>
        public int TimeToAct { get { return _TimeToAct; } set { SetProperty(ref _TimeToAct, value); } }

        /// <summary>
        /// The table's running time choices in hours (the page's 0.5 h ... 12 h labels).
        /// </summary>
        public List<double> TotalTime()
        {
            // Builds a new list on every call, so a caller may change it without affecting later
            // calls or ArrTotalTime.
            return new List<double> { 0.5, 1, 2, 3, 5, 8, 12 };
        }

        /// <summary>
        /// Creates the club's cash table from the cash tab.
        /// </summary>
        public async Task OnSubmitGameTables()
        {
            try
            {
                // A blank name gets a toast and a return, with no request and no event.
                if (string.IsNullOrWhiteSpace(TbleName))
                {
                    CustomToast.ShortMessage("Please enter table name");
                    return;
                }
                // The ClubId and IsPrivateTable false make this a club table. Convert.ToInt32 on
                // CurrentClubID can throw here before any request is made.
                CreateGamesTable objTable = new CreateGamesTable()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    ClubId = Convert.ToInt32(CurrentClubID),
                    tableName = TbleName.Trim(),
                    gameid = GameId,
                    MaxPlayers = MaxPlayer,
                    timetoact = TimeToAct,
                    TableGameType = GameType,
                    smallblind = MinBlind,
                    bigblind = MaxBlind,
                    minlimit = MinLimit,
                    maxlimit = MaxLimit,
                    RakePercent = Rakepercent,
                    MaxRake = Maxrake,
                    Insurance = Insurance,
                    AuthorizedToBuyIn = AuthorizedTobuyIn,
                    GPSRestriction = GpsRestriction,
                    IPRestriction = IpRestriction,
                    TableShowTime = Tableshowtime,
                    Mode = "Insert",
                    IsPrivateTable = false,
                };
                // SubmitTable has no catch of its own, so a failed call or parse lands in the
                // catch below.
                await SubmitTable("CreateGamesTable", objTable);
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the page gets no toast for it.
                ModCommon.TraceLog("Error NewTable-OnSubmitGameTables " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the club's MTT from the MTT tab; its start time is sent in UTC.
        /// </summary>
        public async Task OnSubmitClubMTT()
        {
            try
            {
                // Both the name and the start time must be non-blank. Each gap gets its own toast
                // and no request is sent.
                if (string.IsNullOrWhiteSpace(MTTTournamentName))
                {
                    CustomToast.ShortMessage("Please enter tournament name");
                    return;
                }
                if (string.IsNullOrWhiteSpace(MTTSaveStartDate))
                {
                    CustomToast.ShortMessage("Please set start time");
                    return;
                }
                // The values go in mixed types: ClubId as a long, MaxPlayers parsed from text, and
                // most of the rest as the page's strings.
                CreateClubTournament objTourney = new CreateClubTournament()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    ClubId = CurrentClubID,
                    TournamentName = MTTTournamentName.Trim(),
                    TournamentType = "M",
                    GameId = MTTGameType == "Omaha" ? 11 : 9,
                    GameType = MTTTypeLimit,
                    TableSize = MTTMaxPlayer,
                    MaxPlayers = Convert.ToInt32(MTTBuyInUpper),
                    TimeToAct = MTTTimeToAct,
                    StartDate = MTTSaveStartDate,
                    StartingChips = MTTStartChips,
                    BlindStructure = MTTBlindStructure,
                    BlindUp = MTTBlindUps,
                    MinPlayers = MTTBuyInLower,
                    LateRegLevels = MTTLateRegistration,
                    IsFreeRoll = MTTIsFreeRoll,
                    TotalBuyIn = TournamentBuyIn,
                    BuyIn = MTTTourneyFee,
                    Fee = MTTTourneyFeeMinLimit,
                    Rebuys = MTTRebuyValue,
                    RebuyCost = MTTTotalRebuy,
                    RebuyPeriod = RebuyPeriod,
                    RebuyThreshold = RebuyThreshold,
                    AddOn = MTTAddOn,
                    AddonCost = MTTTotalAddon,
                    AddonChips = MTTAddonChips,
                    BountyType = MTTBountyType,
                    Bounty = MTTBounty,
                    AuthorisedToReg = MTTAuthorisedToReg,
                    BreakAfterEvery = MTTBreakAfterEvery,
                    BreakForMinute = MTTBreakForMinute,
                    GTDPrizePool = MTTCustomeGTDPrizePool,
                };
                // Uses the same endpoint as the SNG. TournamentType "M" tells them apart in the
                // request.
                await SubmitTable("CreateTournament", objTourney);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnSubmitClubMTT " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the club's sit and go from the SNG tab; it starts once its seats are taken.
        /// </summary>
        public async Task OnSubmitSNG()
        {
            try
            {
                // Only the name is checked. The SNG sends no start date, so none is required.
                if (string.IsNullOrWhiteSpace(SNGTableName))
                {
                    CustomToast.ShortMessage("Please enter tournament name");
                    return;
                }
                // TournamentType "S". Unlike the MTT, this request does not set StartDate,
                // LateRegLevels or IsFreeRoll, but it does send the GPS and IP restrictions.
                CreateClubTournament objTourney = new CreateClubTournament()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    ClubId = CurrentClubID,
                    TournamentName = SNGTableName.Trim(),
                    TournamentType = "S",
                    GameId = SNGGameType == "Omaha" ? 10 : 8,
                    GameType = SNGTypeLimit,
                    TableSize = SNGMaxPlayer,
                    MaxPlayers = SNGMaxPlayer,
                    TimeToAct = SngTimeToAct,
                    StartingChips = SNGStartChips,
                    BlindStructure = SNGBlindStructure,
                    BlindUp = SNGBlindUps,
                    MinPlayers = SNGBuyInLower,
                    TotalBuyIn = SNGBuyIn,
                    BuyIn = SNGTourneyFee,
                    Fee = SNGTourneyFeeMinLimit,
                    Rebuys = SNGRebuyValue,
                    RebuyCost = STotalRebuy,
                    RebuyPeriod = SNGRebuyPeriod,
                    RebuyThreshold = SNGRebuyThreshold,
                    AddOn = SNGAddOn,
                    AddonCost = SNGTotalAddon,
                    AddonChips = SNGAddonChips,
                    BountyType = SNGBountyType,
                    Bounty = SNGBounty,
                    AuthorisedToReg = SngAuthorizedTobuyIn,
                    GPSRestriction = SngGpsRestriction,
                    IPRestriction = SngIpRestriction,
                    BreakAfterEvery = SNGBreakAfterEvery,
                    BreakForMinute = SNGBreakForMinute,
                    GTDPrizePool = SNGPrizePool,
                };
                await SubmitTable("CreateTournament", objTourney);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnSubmitSNG " + ex.Message);
            }
        }

        /// <summary>
        /// The shared tail of the three club submits. A null response, or any reply other than "1",
        /// shows "Creation failed". The reply is parsed as untyped JSON and turned to text, so 1
        /// and "1" both count as success.
        /// </summary>
        async Task SubmitTable(string functionName, object objTable)
        {
            var response = await WebServiceCall.CreateGameTable(functionName, objTable);
            if (response != null && JsonConvert.DeserializeObject(response).ToString() == "1")
            {
                CustomToast.ShortMessage("Created successfully");
                // Raised after the toast, only on success.
                GameTables?.Invoke();
            }
            else
            {
                CustomToast.ShortMessage("Creation failed");
            }
        }

        /// <summary>
        /// The generic Standard ("1") and Turbo ("5") blind levels; the level equal to
        /// CurrentLevel ("sb/bb") is coloured.
        /// </summary>
        public async Task<IEnumerable<AllBlindList>> ShowBlindDetails()
        {
            // Built locally with no server call, so the returned task is already complete. The
            // list holds all Standard rows first, then all Turbo rows.
            List<AllBlindList> blinds = new List<AllBlindList>();
            // Standard has 15 levels, from 10/20 to 500/1000.
            AddBlindLevels(blinds, "1", new[] { 10, 15, 20, 25, 30, 40, 50, 60, 80, 100, 150, 200, 300, 400, 500 });
            // Turbo has 10 levels over the same range, 10/20 to 500/1000, so it climbs in bigger
            // steps.
            AddBlindLevels(blinds, "5", new[] { 10, 20, 30, 50, 75, 100, 150, 200, 300, 500 });
            return blinds;
        }

        /// <summary>
        /// Appends one row per small blind, numbered from 1. For example, with levelId "5" at i = 4
        /// the small blind 75 gives Blinds "75/150", LevelNo "5" and Ante 75 / 5 = 15.
        /// </summary>
        void AddBlindLevels(List<AllBlindList> blinds, string levelId, int[] smallBlinds)
        {
            for (int i = 0; i < smallBlinds.Length; i++)
            {
                // The text must equal CurrentLevel exactly for the gold colour. "10/20" colours
                // level 1 of both structures, since both start at 10, and "100/200" colours
                // Standard level 10 and Turbo level 6.
                string blind = smallBlinds[i] + "/" + smallBlinds[i] * 2;
                // Ante uses integer division. Every small blind here is a multiple of 5, so
                // nothing is cut off: Standard index 4, small blind 30, gives 6.
                blinds.Add(new AllBlindList()
                {
                    LevelID = levelId,
                    LevelNo = (i + 1).ToString(),
                    Blinds = blind,
                    Ante = (i < 4 ? 0 : smallBlinds[i] / 5).ToString(),
                    BlindTextcolor = blind == CurrentLevel ? Color.Gold : Color.White,
                });
            }
        }
    }
}
